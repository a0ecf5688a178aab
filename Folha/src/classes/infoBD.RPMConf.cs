/*
 * Builds an in-memory DataSet of fixed payroll reference tables: banks, bond types, job
 * categories, payroll events with formula text, termination reasons, an account plan, leave types
 * and work modes. Every table is filled from literal string arrays through setRegRPM, and callers
 * reach each table by the name given to Tables.Add. Only the leave-type table depends on outside
 * state. Before it is built, the method resolves Empresa.CnpjPrinc from a pointer XML file and a
 * configura.xml settings file, and keeps the result in that static member for later calls. The
 * leave rows also pass RPM_EVENTO codes to TipoEvento.getEvByEvVinc, so the event numbering and
 * the leave rows have to stay in step.
 */
using System;
using System.Data;
using System.IO;

namespace Folha.classes
{
    public partial class infoBD
    {
        /// <summary>
        /// Builds one DataSet of fixed reference tables on every call, with no database access. All
        /// columns are added by name only, so every column is a string column, and codes such as
        /// "001" keep their leading zeros. Each value array lists its values in the order the
        /// table's columns were added.
        /// </summary>
        public static DataSet getRPMConf()
        {
            // Nothing is kept between calls, so each call rebuilds every table from the literals
            // below. A table is found only by the name passed to Tables.Add, so renaming one makes
            // the DataSet's name lookup return null for the old name.
            DataSet ds = new DataSet();

            // The bank codes are the numeric bank numbers as strings, without leading zeros.
            ds.Tables.Add("BANCO");
            // The layout is code first, then description, and every array passed to setRegRPM for
            // this table holds those two values in that order.
            ds.Tables["BANCO"].Columns.Add("CODIG_BANCO");
            ds.Tables["BANCO"].Columns.Add("DESCR_BANCO");
            // Nineteen rows follow in ascending numeric order from 1 to 748, and the codes are not
            // contiguous.
            setRegRPM(ds.Tables["BANCO"], new string[] { "1", "BANCO DO BRASIL" });
            setRegRPM(ds.Tables["BANCO"], new string[] { "3", "BANCO DA AMAZONIA - BASA" } );
            setRegRPM(ds.Tables["BANCO"], new string[] { "33", "BANCO SANTANDER S.A." });
            setRegRPM(ds.Tables["BANCO"], new string[] { "37", "BANPARA" });
            setRegRPM(ds.Tables["BANCO"], new string[] { "104", "CAIXA ECONOMICA FEDERAL" });
            setRegRPM(ds.Tables["BANCO"], new string[] { "208", "BANCO BTG PACTUAL S.A." });
            setRegRPM(ds.Tables["BANCO"], new string[] { "237", "BANCO BRADESCO" });
            setRegRPM(ds.Tables["BANCO"], new string[] { "260", "NUBANK" });
            setRegRPM(ds.Tables["BANCO"], new string[] { "275", "BANCO REAL" });
            setRegRPM(ds.Tables["BANCO"], new string[] { "318", "BANCO BMG" });
            setRegRPM(ds.Tables["BANCO"], new string[] { "341", "ITAU" });
            setRegRPM(ds.Tables["BANCO"], new string[] { "399", "HSBC" });
            setRegRPM(ds.Tables["BANCO"], new string[] { "409", "UNIBANCO" });
            setRegRPM(ds.Tables["BANCO"], new string[] { "422", "BANCO SAFRA S.A." });
            setRegRPM(ds.Tables["BANCO"], new string[] { "477", "BANCO CITIBANK N.A." });
            setRegRPM(ds.Tables["BANCO"], new string[] { "502", "SANTANDER" });
            setRegRPM(ds.Tables["BANCO"], new string[] { "623", "BANCO PANAMERICANO S.A." });
            setRegRPM(ds.Tables["BANCO"], new string[] { "655", "BANCO VOTORANTIM" });
            // Unlike the later tables, the bank table has no catch-all row, so a code not listed
            // here has no entry.
            setRegRPM(ds.Tables["BANCO"], new string[] { "748", "SICREDI" });


            // The bond codes run from 1 to 9, plus 999 for all other bond types.
            ds.Tables.Add("RPM_SETOR");
            // This uses the same two-column layout as BANCO, with the code first and the
            // description second.
            ds.Tables["RPM_SETOR"].Columns.Add("CODIG_SETOR");
            ds.Tables["RPM_SETOR"].Columns.Add("DESCR_SETOR");
            setRegRPM(ds.Tables["RPM_SETOR"], new string[] { "1", "VEREADOR" });
            setRegRPM(ds.Tables["RPM_SETOR"], new string[] { "2", "EFETIVO CONCURSADO" });
            setRegRPM(ds.Tables["RPM_SETOR"], new string[] { "3", "TEMPORARIO" });
            setRegRPM(ds.Tables["RPM_SETOR"], new string[] { "4", "COMISSIONADO" });
            setRegRPM(ds.Tables["RPM_SETOR"], new string[] { "5", "INATIVO" });
            setRegRPM(ds.Tables["RPM_SETOR"], new string[] { "6", "PENSIONISTA" });
            setRegRPM(ds.Tables["RPM_SETOR"], new string[] { "7", "AGENTE POLITICO" });
            setRegRPM(ds.Tables["RPM_SETOR"], new string[] { "8", "CELETISTA" });
            // Codes 1 to 9 are contiguous, and after them the table jumps straight to 999, so
            // codes 10 to 998 are unassigned.
            setRegRPM(ds.Tables["RPM_SETOR"], new string[] { "9", "ESTAGIARIO" });
            // 999 is the catch-all bond for any type not listed above.
            setRegRPM(ds.Tables["RPM_SETOR"], new string[] { "999", "DEMAIS VINCULOS" });

            // RPMCARGO is the only one of the first three tables with a third column, so each of
            // its arrays holds three values.
            ds.Tables.Add("RPMCARGO");
            ds.Tables["RPMCARGO"].Columns.Add("CODIG_CARGO");
            ds.Tables["RPMCARGO"].Columns.Add("DESCR_CARGO");
            // FUNDE_CARGO is "1" or "2" in every row.
            ds.Tables["RPMCARGO"].Columns.Add("FUNDE_CARGO");
            // FUNDE_CARGO is "1" on six rows, codes 4, 7, 8, 9, 13 and 14, and "2" on the other
            // fifteen, including both catch-all rows.
            setRegRPM(ds.Tables["RPMCARGO"], new string[] { "1", "PREFEITO", "2" });
            setRegRPM(ds.Tables["RPMCARGO"], new string[] { "2", "VICE-PREFEITO", "2" });
            setRegRPM(ds.Tables["RPMCARGO"], new string[] { "3", "VEREADOR", "2" });
            setRegRPM(ds.Tables["RPMCARGO"], new string[] { "4", "PROFESSOR", "1" });
            setRegRPM(ds.Tables["RPMCARGO"], new string[] { "5", "PRESIDENTE DE CAMARA", "2" });
            setRegRPM(ds.Tables["RPMCARGO"], new string[] { "6", "TECNICO EM RADIOLOGIA", "2" });
            setRegRPM(ds.Tables["RPMCARGO"], new string[] { "7", "COORDENADOR UNIDADE DE ENSINO", "1" });
            setRegRPM(ds.Tables["RPMCARGO"], new string[] { "8", "DIRETOR DE UNIDADE DE ENSINO", "1" });
            setRegRPM(ds.Tables["RPMCARGO"], new string[] { "9", "VICE DIRETOR DE UNIDADE DE ENSINO", "1" });
            setRegRPM(ds.Tables["RPMCARGO"], new string[] { "10", "VIGILANTES", "2" });
            setRegRPM(ds.Tables["RPMCARGO"], new string[] { "11", "SECRETARIADO", "2" });
            setRegRPM(ds.Tables["RPMCARGO"], new string[] { "12", "PROCURADORES", "2" });
            setRegRPM(ds.Tables["RPMCARGO"], new string[] { "13", "MERENDEIRAS", "1" });
            setRegRPM(ds.Tables["RPMCARGO"], new string[] { "14", "PROFISSIONAIS DE SECRETARIAS ESCOLARES", "1" });
            setRegRPM(ds.Tables["RPMCARGO"], new string[] { "15", "ESPECIALISTA EM MEIO AMBIENTE", "2" });
            setRegRPM(ds.Tables["RPMCARGO"], new string[] { "16", "GESTAO GOVERNAMENTAL", "2" });
            setRegRPM(ds.Tables["RPMCARGO"], new string[] { "17", "DESENVOLVIMENTO RURAL", "2" });
            setRegRPM(ds.Tables["RPMCARGO"], new string[] { "18", "ENGENHEIROS", "2" });
            // Code 19 ends the contiguous run from 1 to 19, and the two catch-all codes follow it.
            setRegRPM(ds.Tables["RPMCARGO"], new string[] { "19", "CONSELHO TUTELAR", "2" });
            // 888 and 999 are catch-all categories that sit after the numbered ones.
            setRegRPM(ds.Tables["RPMCARGO"], new string[] { "888", "SEM VINCULO COM A INSTITUICAO", "2" });
            setRegRPM(ds.Tables["RPMCARGO"], new string[] { "999", "DEMAIS CATEGORIAS", "2" });

            // Formula strings use a comma as the decimal separator, for example "1,5" and
            // "33,3333%". In each EVTVC reference, the number that follows matches an event code
            // in this same table. A formula is an empty string when the event has no built-in
            // formula.
            ds.Tables.Add("RPM_EVENTO");
            // There are four string columns: code, description, type and formula. Nothing in this
            // method parses or validates the formula text. It is stored exactly as written.
            ds.Tables["RPM_EVENTO"].Columns.Add("CODIG_RPMEV");
            ds.Tables["RPM_EVENTO"].Columns.Add("DESCR_RPMEV");
            ds.Tables["RPM_EVENTO"].Columns.Add("TIPO_RPMEV");
            // FORMU_RPMEV is added last, so the formula is the fourth value in each row array.
            ds.Tables["RPM_EVENTO"].Columns.Add("FORMU_RPMEV");
            // TIPO_RPMEV holds "V" for pay events and "D" for deductions. A few rows leave it
            // empty and have no type.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "1", "VENCIMENTO", "V", "" });
            // (SB/30)*QTD30 spreads the amount over a 30-day month. For example, an SB of 3.000,00
            // gives 100,00 per unit. The SLMT-based rows use the same 30-day split.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "2", "SUBSIDIO", "V", "(SB/30)*QTD30" });
            // This event takes its base from event 1 (VENCIMENTO) through EVTVC1 rather than from
            // SB. Its quantity part, (QTANSVd3)*3, is the same text as in event 4.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "3", "AD.TEMPO SERVICO", "V", "(EVTVC1)*QTDF((QTANSVd3)*3)%" });
            // Events 4 and 5 share one shape. The triennium formula uses 3 in both places and the
            // quinquennium formula uses 5.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "4", "TRIENIO", "V", "(SB)*QTDF((QTANSVd3)*3)%" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "5", "QUINQUENIO", "V", "(SB)*QTDF((QTANSVd5)*5)%" });
            // Among the deduction ("D") rows, only codes 28, 30, 32, 36 and 79 carry a formula.
            // The rest, this one included, have an empty formula string.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "6", "PENSAO ALIMENTICIA", "D", "" });
            // Events 7 and 15 carry the identical formula (VLSF*DPSF), so only their codes and
            // descriptions tell them apart.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "7", "SALARIO FAMILIA - INSS", "V", "(VLSF*DPSF)" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "8", "INSS", "D", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "9", "IPM", "D", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "10", "IRRF", "D", "" });
            // BSDEC/12 gives one twelfth per unit. For example, 2.400,00 gives 200,00 per unit
            // under QTD12.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "11", "13 SALARIO", "V", "(BSDEC/12)*QTD12" });
            // A 50% overtime rate uses the factor 1,5 and a 100% rate uses 2. For example, with SB
            // of 2.200,00 and HM of 220, one unit is 10,00 and pays 15,00 here and 20,00 in the
            // next row.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "12", "HORAS EXTRAS 50%", "V", "((SB/HM)*1,5)*QTD1" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "13", "HORAS EXTRAS 100%", "V", "((SB/HM)*2)*QTD1" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "14", "REPOUSO REMUNERADO", "V",  "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "15", "SALARIO FAMILIA - IPM", "V", "(VLSF*DPSF)" });
            // 40% of BSDEC is taken as the advance. For example, 2.000,00 gives 800,00.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "16", "ANTEC. 13 SALARIO", "V", "(BSDEC)*QTD40%" });
            // Code 17 has an empty description, type and formula. Keeping the row leaves codes 1
            // to 95 contiguous, with no gap.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "17", "", "", "" });
            // 33,3333% approximates one third. On a base of 3.000,00 it gives 999,999, about
            // 1.000,00. Events 31 and 34 apply the same percentage to events 22 and 33.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "18", "1/3 FERIAS", "V", "(BSFER)*QTDF33,3333%" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "19", "GRATIFICACAO POR FUNCAO", "V", "" });
            // This is the same 30-day split as event 2 but over SLMT. For example, an SLMT of
            // 1.500,00 gives 50,00 per unit. Codes 62, 72, 80, 82, 84, 90 and 91 reuse this exact
            // formula.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "20", "SALARIO MATERNIDADE", "V", "(SLMT/30)*QTD30" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "21", "DESC.DECIMO ANTECIPADO", "D", "" });
            // Dividing BSFER by 12 gives the per-unit amount, so a BSFER of 2.400,00 gives 200,00.
            // Event 31 takes its one third from this event's value through EVTVC22.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "22", "FERIAS PROPORCIONAIS", "V", "(BSFER/12)*QTD1" });
            // Full holidays divide BSFER by 30 instead of 12, so a base of 3.000,00 gives 100,00
            // per unit under QTD30.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "23", "FERIAS", "V", "(BSFER/30)*QTD30" });
            // A coefficient of 1 makes the amount equal to the quantity. For example, a quantity
            // of 150 yields 150.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "24", "VALE TRANSPORTE(CRED)", "V", "(1)*QTD1" });
            // The difference is divided by 30 to get a per-unit amount under QTD30. For example,
            // with VLCG? at 3.600,00, VLBT at 3.000,00 and events 24 and 25 at zero, the
            // difference is 600,00 and one unit is 20,00.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "25", "DIFERENCA DE FUNCAO", "V", "((VLCG?-(VLBT-EVTVC24-EVTVC25))/30)*QTD30" });
            // A zero coefficient makes the computed value zero, whatever the quantity. The same
            // applies to the other "(0)*QTD1" rows. These events are present so that other tables
            // can reference them, not to produce an amount.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "26", "BENINSS", "V", "(0)*QTD1" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "27", "INSS SOBRE 13 RESCISAO", "D", "" });
            // 6% of SB. For example, 2.000,00 gives 120,00.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "28", "VALE TRANSPORTE(DEB)", "D", "(SB)*QTDF6%" });
            // The numerator is event 20's value divided by 12, so 2.400,00 in event 20 gives
            // 200,00. Event 54 uses the same pattern with event 53.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "29", "13 SAL.MATERNIDADE", "V", "(EVTVC20/12)QTDF1" });
            // The daily rate adds events 25, 4 and 5 to SB before dividing by 30. With SB at
            // 3.000,00 and those events at zero, one unit is 100,00. With a combined total of
            // 3.300,00, one unit is 110,00.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "30", "FALTAS", "D", "((SB+EVTVC25+EVTVC4+EVTVC5)/30)*QTD1" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "31", "1/3 FERIAS PROPORCIONAIS", "V", "(EVTVC22)*QTDF33,3333%" });
            // 3,3333% is about one thirtieth of SB. For example, 3.000,00 gives roughly 100,00.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "32", "CONT.SIND.ANUAL", "D", "(SB)*QTDF3,3333%" });
            // Event 33 has no formula of its own, yet event 34 takes its one third from it through
            // EVTVC33.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "33", "FERIAS VENCIDAS", "V", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "34", "1/3 FERIAS VENCIDAS", "V", "(EVTVC33)*QTDF33,3333%" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "35", "VENCIMENTO RETROATIVO", "V", "" });
            // 5% of VLBT. For example, 4.000,00 gives 200,00.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "36", "ISS", "D", "(VLBT)*QTDF5%" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "37", "DOACOES", "D", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "38", "FINANCIAMENTOS", "D", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "39", "SEGUROS DE VIDA", "D", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "40", "PLANO DE SAUDE", "D", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "41", "WEBCARD", "D", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "42", "ABONOS", "V", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "43", "INSALUBRIDADE", "V", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "44", "ADICIONAL NOTURNO", "V", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "45", "PLANTAO MEDICO", "V", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "46", "DIF.REMUNERACAO", "V", "" });
            // Events 47 and 48 hold single tokens instead of the base-times-quantity expressions
            // used elsewhere, and event 49 wraps a single name, DFULRJ, in parentheses.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "47", "PERDA SALARIAL", "V", "PDCG?01102008_31102008" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "48", "PROGRESSAO SALARIAL", "V", "PROGSAL" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "49", "DIF.ULTIMO REAJUSTE", "V", "(DFULRJ)" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "50", "IRRF SOBRE 13 RESCISAO", "D", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "51", "INTERINIDADE", "D", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "52", "CREDITOS EXTERNOS", "D", "" });
            // Event 53 has an empty formula, but event 54 derives its value from it through
            // EVTVC53.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "53", "PRORROGACAO DE LIC.MATERNIDADE", "V", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "54", "13 SAL.MAT.PRORROGACAO", "V", "(EVTVC53/12)QTDF1" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "55", "DESC.PGTO INDEVIDO", "D", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "56", "PROGRESSAO RETROATIVA", "V", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "57", "RECIBO DE LOCACAO", "V", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "58", "PROCESSO JUDICIAL", "V", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "59", "PLANO ODONTOLOGICO", "D", "" });
            // Codes 60 and 61 are deductions. Leave type 81 in TIPOAFASTAM links event 61.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "60", "ABONO PECUNIARIO", "D", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "61", "ATESTADO MEDICO", "D", "" });
            // This is the same formula as event 20 under a separate code. No leave row links event
            // 62.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "62", "MATERNIDADE IPM", "V", "(SLMT/30)*QTD30" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "63", "AFAST.DOENCA IPM", "V", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "64", "PRORR LIC.MATERNIDADE IPM", "V", "" });
            // Leave type 82 (LICENCA PRÊMIO) links this event.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "65", "LICENCA PREMIO", "V", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "66", "AUXILIO ALIMENTACAO", "V", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "67", "EXTORNO DE PAGAMENTO", "D", "" });
            // Codes 68, 69 and 70 all use the zero coefficient. Leave types 1, 83 and 80 link
            // them, in that order.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "68", "LICENCA SEM VENCIMENTO", "V", "(0)*QTD1" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "69", "CEDIDO COM ONUS", "V", "(0)*QTD1" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "70", "SUSP. DE PGTO", "V", "(0)*QTD1" });
            // Code 71 has neither a type nor a formula, the same as code 17 and the catch-all 999.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "71", "RETROATIVOS DIVERSOS", "", "" });
            // Leave type 86 links this event.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "72", "LIC. P/ CONCORRER ELEICAO", "V", "(SLMT/30)*QTD30" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "73", "OUTROS DESCONTOS-RECIBO", "D", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "74", "HORA AULA", "V", "" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "75", "HORA ATIVIDADE", "V", "" });
            // Leave type 85 links this event.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "76", "LICENCA DOENCA NA FAMILIA", "V", "" });

            // This event has a zero coefficient, and leave type 90 (AUXILIO RECLUSAO) links it.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "77", "AUXILIO RECLUSAO", "V", "(0)*QTD1" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "78", "AUXILIO SAUDE", "V", "" });
            // The fixed amount 33763,00 is subtracted inside the formula itself. For example, a
            // VLBT of 40.000,00 with EVTVC24 and EVTVC66 both zero gives 6.237,00 before the QTDF1
            // factor. Changing the ceiling means editing this string.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "79", "REDUTOR DE TETO", "D", "(VLBT-EVTVC24-EVTVC66-33763,00)*QTDF1" });
            // Leave type 51 links event 80, and leave type 52 links event 81 on the next row.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "80", "SALARIO PATERNIDADE", "V", "(SLMT/30)*QTD30" });
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "81", "SALARIO MATERNIDADE ADOCAO", "V", "(0)*QTD1" });
            // Leave type 91 links this event.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "82", "AFASTAMENTO MEDIDA CAUTELAR", "V", "(SLMT/30)*QTD30" });
            
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "83", "LICENCA CLASSISTA", "V", "" });
             // Leave type 98 links this event.
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "84", "OUTRAS LICENCAS REMUNERADAS", "V", "(SLMT/30)*QTD30" });
             // This event has a zero coefficient. The VACANCIA leave row, code 88, gives "0" as
             // its event instead of linking this code.
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "85", "VACANCIA", "V", "(0)*QTD1" });
             // Leave type 92 links this event.
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "86", "APOSENTADORIA POR INVALIDEZ", "V", "(0)*QTD1" });
             // Unlike its SLMT-based neighbours, this event divides SB by 30, so an SB of 3.000,00
             // gives 100,00 per unit.
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "87", "AUXILIO RECLUSAO PREV. MUNICIPAL", "V", "(SB/30)*QTD30" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "88", "AJUDA DE CUSTO", "V", "" }); 
             // Leave type 89 links this event, and both rows carry the same code in their own
             // tables.
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "89", "AFASTAMENTO PARA MANDATO ELETIVO", "V", "(0)*QTD1" });
             // Only the employer-specific leave row 53 links this event.
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "90", "AFASTAMENTO GESTANTE", "V", "(SLMT/30)*QTD30" });
             // Only the employer-specific leave row 97 links this event.
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "91", "LICENCA AP. PROF. MAGISTERIO", "V", "(SLMT/30)*QTD30" });
             // Only the employer-specific leave row 96 links this event.
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "92", "LICENCA P/EXERCER CARGO EM COMISSAO", "V", "(0)*QTD1" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "93", "AUXILIO UNIFORME", "V", "" });
             // The formula is empty here, unlike events 29 and 54, which each compute a twelfth of
             // another event.
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "94", "13 SALARIO SAL.MATERNIDADE", "V", ""});
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "95", "LICENCA PREMIO INDENIZADA", "V", "" });
                                                                                         
             // The codes from 901 to 928 form a separate block from the sequential codes 1 to 95.
             // The catch-all code 999 stays last.
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "901", "ESocial DIARIAS", "V", "" });
             // Every row in the 901 block has an empty formula and a type of either "V" or "D".
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "902", "ESocial ANTECIPACAO DE FERIAS", "V", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "903", "ESocial ANT. 1/3 DE FERIAS", "V", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "904", "ESocial PROVISAO DE DESC. INSS", "D", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "905", "ESocial DESC. DO IRRF FERIAS", "D", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "906", "ESocial FERIAS MES GOZO", "V", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "907", "ESocial 1/3 FERIAS MES GOZO", "V", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "908", "ESocial DESC. AD. LIQ. FERIAS", "D", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "909", "ESocial DESC.PROVISAO DO INSS", "D", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "910", "ESocial DESC.PROVISAO DO IRRF", "D", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "911", "ESocial AD. ABONO PECUNIARIO", "V", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "912", "ESocial AB.PEC. MES GOZO", "V", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "913", "ESocial DESC. AB. PEC. MES GOZO", "D", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "914", "ESocial PROVISAO P.ALIMENTICIA", "D", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "915", "ESocial PROVISAO OUTROS DESC.", "D", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "916", "ESocial DESC. PROVISAO PENSAO", "D", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "917", "ESocial DESC. PROVISAO OUTROS", "D", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "918", "ESocial DECIMO RESCISAO", "V", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "919", "ESocial PROVISAO ABATE TETO", "D", "" }); 
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "920", "ESocial DESC. PROV. ABATE TETO", "D", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "921", "ESocial DIARIAS EXCEDENTES", "V", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "922", "ESocial INSS 13 SALARIO", "D", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "923", "ESocial IRRF 13 SALARIO", "D", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "924", "ESocial IPM 13 SALARIO", "D", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "925", "ESocial Pensao 13 SALARIO", "D", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "926", "ESocial Abate teto 13 SALARIO", "D", "" });
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "927", "ESocial Isencao 65 anos", "V", "" });
             // The block ends at 928. The only code after it is the catch-all 999, which brings
             // the table to 124 rows.
             setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "928", "ESocial Isencao Dec 65 anos", "V", "" });
            // Code 999 is the catch-all event, as it is in the other tables that use 999.
            setRegRPM(ds.Tables["RPM_EVENTO"], new string[] { "999", "DEMAIS EVENTOS", "", "" });

            // Termination codes are not contiguous, so any lookup has to match the exact code
            // rather than an index.
            ds.Tables.Add("DESLIGAMENTO");
            // Two columns, code then description, as in the bank table.
            ds.Tables["DESLIGAMENTO"].Columns.Add("CODIG_DESLIG");
            ds.Tables["DESLIGAMENTO"].Columns.Add("DESCR_DESLIG");
            // Codes are grouped in tens, 10 to 12 and then 20 to 22, followed by single codes from
            // 30 upward, for 18 rows in all.
            setRegRPM(ds.Tables["DESLIGAMENTO"], new string[] { "10", "RESCISAO COM JUSTA CAUSA POR INICIATIVA DO EMPREGADOR OU SERVIDOR DEMITIDO" });
            setRegRPM(ds.Tables["DESLIGAMENTO"], new string[] { "11", "RESCISAO SEM JUSTA CAUSA POR INICIATIVA DO EMPREGADOR OU EXONERACAO DE OFICIO" });
            setRegRPM(ds.Tables["DESLIGAMENTO"], new string[] { "12", "TERMINO DO CONTRATO DE TRABALHO" });
            setRegRPM(ds.Tables["DESLIGAMENTO"], new string[] { "20", "RESCISAO COM JUSTA CAUSA POR INICIATIVA DO EMPREGADO (RESCISAO INDIRETA)" });
            setRegRPM(ds.Tables["DESLIGAMENTO"], new string[] { "21", "RESCISAO SEM JUSTA CAUSA POR INICIATIVA DO EMPREGADO OU EXONERACAO A PEDIDO" });
            setRegRPM(ds.Tables["DESLIGAMENTO"], new string[] { "22", "VACANCIA" });
            setRegRPM(ds.Tables["DESLIGAMENTO"], new string[] { "30", "TRANSFERENCIA/MOVIMENTACAO DO EMPREGADO/SERVIDOR ENTRE ESTABELECIMENTOS DA MESMA EMPRESA/ENTIDADE, OU PARA OUTRA EMPRESA/ENTIDADE." });
            setRegRPM(ds.Tables["DESLIGAMENTO"], new string[] { "40", "MUDANCA DE REGIME TRABALHISTA" });
            setRegRPM(ds.Tables["DESLIGAMENTO"], new string[] { "60", "FALECIMENTO" });
            setRegRPM(ds.Tables["DESLIGAMENTO"], new string[] { "75", "APOSENTADORIA COMPULSORIA" });
            setRegRPM(ds.Tables["DESLIGAMENTO"], new string[] { "79", "APOSENTADORIA ESPECIAL, COM RESCISAO CONTRATUAL" });
            setRegRPM(ds.Tables["DESLIGAMENTO"], new string[] { "80", "APOSENTADORIA ESPECIAL, SEM RESCISAO CONTRATUAL" });
            // Every other description in this table is upper case, so a text comparison against
            // this row needs the exact mixed case.
            setRegRPM(ds.Tables["DESLIGAMENTO"], new string[] { "90", "Desligamento por Acordo entre empregado e empregador , art. 484-A da Lei 13.467/17" });
            setRegRPM(ds.Tables["DESLIGAMENTO"], new string[] { "95", "TERMINO DE MANDATO ELEITORAL" });
            setRegRPM(ds.Tables["DESLIGAMENTO"], new string[] { "96", "MANDATO ELETIVO" });
            setRegRPM(ds.Tables["DESLIGAMENTO"], new string[] { "97", "EXONERACAO DE CARGO COMISSIONADO" });
            setRegRPM(ds.Tables["DESLIGAMENTO"], new string[] { "98", "ABANDONO DE EMPREGO" });
            // Code 99 has the same description as event 68 in RPM_EVENTO, but nothing in this
            // method links the two tables.
            setRegRPM(ds.Tables["DESLIGAMENTO"], new string[] { "99", "LICENCA SEM VENCIMENTO" });

            // The account table mixes two kinds of rows. TIPO_PLANO "2" marks the three-digit
            // withholding accounts, and "1" marks the ten-digit budget expense codes. Codes are
            // strings, so "001" and the ten-digit values both keep their exact digits.
            ds.Tables.Add("PLANOFOLHA");
            // The columns are code, type and description, in that order. In the other tables the
            // description follows the code, so each array below has to keep this order or the type
            // and description swap places.
            ds.Tables["PLANOFOLHA"].Columns.Add("CODIG_PLANO");
            ds.Tables["PLANOFOLHA"].Columns.Add("TIPO_PLANO");
            ds.Tables["PLANOFOLHA"].Columns.Add("DESCR_PLANO");
            // The withholding codes 001 to 010 are contiguous and are followed by the catch-all
            // 999, giving eleven rows of type "2".
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "001", "2", "PENSAO ALIMENTICIA" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "002", "2", "IRRF SERV. TEMPORARIOS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "003", "2", "IRRF SERV. EFETIVOS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "004", "2", "INSS-SERV. EFETIVOS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "005", "2", "INSS-SERV. TEMPORARIOS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "006", "2", "IPM-SERV. EFETIVOS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "007", "2", "IPM-SERV. TEMPORARIOS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "008", "2", "CONTRIB. SINDICAL ANUAL" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "009", "2", "VALE TRANSPORTES(DEB)" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "010", "2", "WEBCARD" });
            // 999 is the withholding account for deductions that have no configured account.
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "999", "2", "CONSIG. SEM CONFIGURACAO" });

            // The ten-digit codes are listed in ascending order and grouped by their leading
            // digits.
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190010000", "1", "APOSENT. RPPS, RESERVA REMUN. E REFORM." });
            // Descriptions are not unique. OBRIGACOES PATRONAIS, 13 SALARIO, SALARIO FAMILIA and
            // GRATIFICACAO TEMPO INTEGRAL each appear under more than one code, so rows should be
            // found by CODIG_PLANO.
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190030000", "1", "PENSOES DO RPPS E DO MILITAR" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190040000", "1", "CONTRATAÇÃO POR TEMPO DETERMINADO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190040404", "1", "OBRIGACOES PATRONAIS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190049001", "1", "VENCIMENTO BASE" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190049002", "1", "TRIENIO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190049003", "1", "GRATIFICACAO DE NIVEL SUPERIOR" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190049004", "1", "CONTRIBUICAO TEMPO DETERMINADO - AUXILIO DOENCA" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190049005", "1", "ABONO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190049006", "1", "1/3 DE FERIAS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190049007", "1", "GRATIFICACAO DE ATIVIDADE DE MOTORISTA" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190049008", "1", "ARTIGO 135 LEI Nr 5.810" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190049010", "1", "GRATIFICACAO ATO MESA 34/96" });
            // Some descriptions carry accented characters and others do not, so matching by text
            // depends on the exact form stored here.
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190049011", "1", "GRATIFICAÇÃO PELO EXERCÍCIO DA FUNÇÃO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190049012", "1", "13 SALARIO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190049013", "1", "COMPLEMENTAÇÃO OU DIFERENÇA SALARIAL" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190049014", "1", "GRATIFICAÇÃO PELA ESCOLARIDADE" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190049015", "1", "ADICIONAL TEMPO DE SERVIÇO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190049016", "1", "GRATIFICAÇÃO TEMPO INTEGRAL" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190049017", "1", "DEVOLUÇÃO DESCONTO FALTA" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190049018", "1", "HORA-EXTRA" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190049019", "1", "PIS/PASEP" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190049020", "1", "SALÁRIO FAMÍLIA" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190049021", "1", "ADICIONAL DE FÉRIAS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190049022", "1", "OUTRAS REMUNERAÇÕES" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190049900", "1", "OUTRAS VANTAGENS CONTRATOS TEMPORÁRIOS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190080099", "1", "OUTROS BENEFICIOS ASSISTENCIAIS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190110000", "1", "VENCIMENTOS E VANTAGENS FIXAS - PESSOAL CIVIL" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190110100", "1", "VENCIMENTOS E SALÁRIOS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190110400", "1", "ADICIONAL NOTURNO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190110500", "1", "INCORPORAÇÕES" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190110700", "1", "ABONO DE PERMANÊNCIA" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190110800", "1", "ADIANTAMENTO PECUNIÁRIO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190110900", "1", "ADICIONAL DE PERICULOSIDADE" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190111000", "1", "ADICIONAL DE INSALUBRIDADE" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190111100", "1", "ADICIONAL DE ATIVIDADES PENOSAS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190111200", "1", "INDENIZAÇAO ANISTIADOS POLÍTICOS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190111300", "1", "INCENTIVO A QUALIFICAÇÃO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190111400", "1", "ADICIONAL DE TRANSFERÊNCIA - ART 469/CLT" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190112200", "1", "RETR. ADICIONAL VARIÁVEL E PRO-LABORE (LEI 7711/88)" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190112300", "1", "RETRIBUIÇÃO VARIÁVEL SUPERINTENDÊNCIA SEGURO PRIVADO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190112800", "1", "VANTAGEM PECUNIÁRIA INDIVIDUAL" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190113000", "1", "ABONO PROVISÓRIO - PESSOAL CIVIL" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190113100", "1", "GRATIFICAÇÃO POR EXERCÍCIO DE CARGOS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190113200", "1", "INCREMENTO PLANO DE CARGOS E SALÁRIOS JUDICIÁRIO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190113300", "1", "GRATIFICAÇÃO POR EXERCÍCIO DE FUNÇÕES" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190113500", "1", "INDENIZAÇÃO DE LOCALIZAÇÃO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190113700", "1", "GRATIFICAÇÃO DE TEMPO DE SERVIÇO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190113900", "1", "GRATIFICAÇÃO P/ ENCARGO DE CURSO OU CONCURSO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190114000", "1", "GRATIFICAÇÕES ESPECIAIS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190114001", "1", "GRATIFICAÇÃO DE ESTíMULO FISCALIZAÇÃO E ARRECADAÇÃO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190114002", "1", "GRATIFICAÇÃO DE ATIVIDADE DE FISCAL E INSPEÇÃO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190114003", "1", "GRATIFICAÇÃO DE DESEMPENHO AUDITORIA FISCAL/PROCURADORES" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190114004", "1", "GRATIFICAÇÃO DE NÍVEL SUPERIOR" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190114005", "1", "GRATIFICAÇÃO DE PRODUTIVIDADE" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190114006", "1", "GRATIFICAÇÃO POR DIFERENÇA DE CAIXA" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190114007", "1", "GRATIFICAÇÃO DE MAGISTÉRIO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190114008", "1", "GRATIFICAÇÃO TEMPO INTEGRAL" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190114009", "1", "GRATIFICAÇÃO CONSTITUCIONAL" });
            // Codes ending in 99 close a subgroup. This one closes the 31901140 entries, and
            // 3190117499 does the same for the 31901174 entries.
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190114099", "1", "OUTRAS GRATIFICAÇÕES ESPECIAIS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190114100", "1", "GRATIFICAÇÕES POR ATIVIDADES EXPOSTAS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190114200", "1", "FÉRIAS INDENIZADAS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190114300", "1", "13º SALÁRIO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190114400", "1", "FÉRIAS - ABONO PECUNIÁRIO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190114500", "1", "FÉRIAS - ABONO CONSTITUCIONAL" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190114600", "1", "FÉRIAS - PAGTO ANTECIPADO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190114700", "1", "LICENÇA-PRÊMIO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190114900", "1", "LICENÇA CAPACITAÇÃO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190117100", "1", "REMUNERAÇÃO DE DIRETORES" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190117300", "1", "REMUNERAÇÃO PARTICIPATIVA ÓRGÃOS DELIBERAÇÃO COLETIVA" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190117400", "1", "SUBSÍDIOS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190117401", "1", "SUBSÍDIOS FIXOS/DEPUTADOS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190117402", "1", "SUBSÍDIOS ADICIONAIS/DEPUTADOS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190117403", "1", "SUBSIDIOS VARIÁVEIS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190117404", "1", "SUBSÍDIOS DE VEREADORES" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190117405", "1", "SUBSÍDIO DE PREFEITO E VICE-PREFEITO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190117406", "1", "SUBSÍDIO DE SECRETÁRIOS MUNICIPAIS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190117499", "1", "OUTRAS FORMAS DE SUBSÍDIOS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190117500", "1", "REPRESENTAÇÃO MENSAL" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190117700", "1", "REMUNERAÇÃO DE PESSOAL EM DISPONIBILIDADE" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190118400", "1", "INTEGRAÇÃO DE DADOS ESTADOS E MUNICÍPIOS - SAFEM" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190118700", "1", "COMPLEMENTAÇÃO SALARIAL - PESSOAL CIVIL" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190119000", "1", "INTEGRAÇÃO DE DADOS ÓRGÃOS E ENTIDADES PARCIAIS - SIAFI" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190119600", "1", "VENCIMENTOS E VANTAGENS - PAGTO ANTECIPADO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190119900", "1", "OUTRAS DESPESAS FIXAS - PESSOAL CIVIL" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190130000", "1", "OBRIGAÇÕES PATRONAIS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190130200", "1", "CONTRIBUIÇÕES PREVIDENCIÁRIAS - INSTITUTO NACIONAL DE SEGURO SOCIAL - INSS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190160000", "1", "OUTRAS DESPESAS VARIÁVEIS - PESSOAL CIVIL" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190164400", "1", "SERVICOS EXTRAORDINARIOS" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3190164401", "1", "HORA ATIVIDADE" });
            // From here the codes leave the 3190 prefix: four rows start with 3390 and the last
            // row starts with 3191.
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3390390000", "1", "OUTROS SERVIÇOS DE TERCEIROS - PESSOA JURÍDICA" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3390397200", "1", "VALE-TRANSPORTE" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3390460000", "1", "AUXILIO ALIMENTAÇÃO" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3390490000", "1", "AUXILIO TRANSPORTE" });
            setRegRPM(ds.Tables["PLANOFOLHA"], new string[] { "3191090000", "1", "SALÁRIO FAMÍLIA" });

            // The main employer's tax number decides which leave-type rows are added below, so it
            // has to be resolved here, before the TIPOAFASTAM table is built. It is read only when
            // Empresa.CnpjPrinc is still null. Once set, later calls skip the file reads and reuse
            // the cached value.
            string pathFol = "\\pathFol.xml";
            // Empresa.CnpjPrinc is static shared state. Any non-null value, whether set here or
            // elsewhere, skips this whole block. The value is also read by the two string.Equals
            // checks that shape the leave rows.
            if (Empresa.CnpjPrinc == null)
            {
                // A separate DataSet holds the pointer file, so its tables never end up in the
                // returned result.
                DataSet dsp = new DataSet();
                // The leading backslash roots the pointer file at the top of the current drive, so
                // the working directory does not change which file is read.
                if (File.Exists(pathFol))
                {
                    // The pointer file is expected to hold a first table whose first row has a
                    // PATH column naming the folder that contains configura.xml.
                    dsp.ReadXml(pathFol);

                    // pathFol is cleared before the row check, so a pointer file with no rows
                    // leaves it empty. The existence check below then looks for "\configura.xml",
                    // which is rooted at the current drive and not at the fixed settings path.
                    pathFol = "";
                    // ReadXml has to produce at least one table, and a non-empty first table needs
                    // a PATH column. Otherwise the indexers throw, and the exception leaves this
                    // method before any leave row is added.
                    if (dsp.Tables[0].Rows.Count > 0)
                        pathFol = dsp.Tables[0].Rows[0]["PATH"].ToString();
                }
                // The pointer DataSet is used only to read the folder path, so it is disposed as
                // soon as that path has been taken.
                dsp.Dispose();
                // Setting the local to null after Dispose keeps the disposed DataSet from being
                // used again in this block.
                dsp = null;
                // Empresa.CnpjPrinc is assigned only when configura.xml exists in the resolved
                // folder. Otherwise it stays null and the next call tries again. With a null value
                // both string.Equals checks below are false, so only the common leave rows are
                // added and VACANCIA gets situation 10.
                if (File.Exists(pathFol + "\\configura.xml"))
                    Empresa.CnpjPrinc = utils.getVlrConfig(pathFol, "CNPJ_MASTER", "");
            }

            // Each leave row holds six values in column order: code, description, linked event,
            // RAIS flag, suspension flag and situation code. The RAIS and suspension flags use
            // only 1 or 2 here. The situation codes range from 2 to 15, with 999 on the
            // employer-specific rows and the preventive row.
            ds.Tables.Add("TIPOAFASTAM");
            ds.Tables["TIPOAFASTAM"].Columns.Add("CODIG_TIPAF");
            ds.Tables["TIPOAFASTAM"].Columns.Add("DESCR_TIPAF");
            // The linked-event column is third, so the third value of each array is either a
            // ToString result from getEvByEvVinc or the literal "0".
            ds.Tables["TIPOAFASTAM"].Columns.Add("CODIG_TIPEV");
            ds.Tables["TIPOAFASTAM"].Columns.Add("RAIS_TIPAF");
            ds.Tables["TIPOAFASTAM"].Columns.Add("SUSPE_TIPAF");
            // SITUA_TIPAF is stored as text, so sorting it as a string puts "10" before "2" and
            // "999" after "9".
            ds.Tables["TIPOAFASTAM"].Columns.Add("SITUA_TIPAF");

            // The number passed to TipoEvento.getEvByEvVinc is a code from the RPM_EVENTO table
            // built above. Here 68 is LICENCA SEM VENCIMENTO, 26 is BENINSS and 20 is SALARIO
            // MATERNIDADE. Renumbering an RPM_EVENTO row changes which event these leave types
            // point at. Rows given "0" in CODIG_TIPEV carry no linked event.
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "1", "LICENCA NAO REMUNERADA(INTERESSE PARTICULAR)", TipoEvento.getEvByEvVinc(68).ToString(), "1", "1", "4" });
            // Leave types 10, 20, 30 and 40 all link event 26, whose formula has a zero
            // coefficient. They also share RAIS flag 1, suspension flag 1 and situation 3.
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "10", "ACIDENTE DO TRABALHO TÍPICO", TipoEvento.getEvByEvVinc(26).ToString(), "1", "1", "3" });
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "20", "ACIDENTE DO TRABALHO DE TRAJETO", TipoEvento.getEvByEvVinc(26).ToString(), "1", "1", "3" });
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "30", "DOENÇA RELACIONADA AO TRABALHO", TipoEvento.getEvByEvVinc(26).ToString(), "1", "1", "3" });
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "40", "DOENÇA NÃO RELACIONADA AO TRABALHO", TipoEvento.getEvByEvVinc(26).ToString(), "1", "1", "3" });
            // Maternity links event 20 and adoption (code 52) links event 81, and both use
            // situation 2. Paternity (code 51) links event 80 and uses situation 14.
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "50", "LICENÇA MATERNIDADE", TipoEvento.getEvByEvVinc(20).ToString(), "1", "1", "2" });
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "51", "LICENÇA PATERNIDADE", TipoEvento.getEvByEvVinc(80).ToString(), "1", "1", "14" });
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "52", "LICENÇA MATERNIDADE ADOCAO", TipoEvento.getEvByEvVinc(81).ToString(), "1", "1", "2" });
            // string.Equals with two strings returns false when Empresa.CnpjPrinc is null, so no
            // null check is needed. The three rows inside are added only for this exact tax
            // number, compared as plain digits without punctuation.
            if (string.Equals(Empresa.CnpjPrinc, "22980999000115"))
            {
                // The getEvByEvVinc calls inside this branch run only when the tax number matches,
                // so events 90, 92 and 91 are looked up only then. The table has 30 rows in that
                // case and 27 otherwise.
                setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "53", "AFASTAMENTO GESTANTE PMP", TipoEvento.getEvByEvVinc(90).ToString(), "2", "1", "999" });
                setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "96", "LICENCA P/EXERCER CARGO EM COMISSAO", TipoEvento.getEvByEvVinc(92).ToString(), "2", "2", "999" });
                setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "97", "LICENCA APRIMORAMENTO PROFISSIONAL MAGISTERIO", TipoEvento.getEvByEvVinc(91).ToString(), "2", "2", "999" });
            }
            // This row carries no linked event, since "0" is given in place of a TipoEvento
            // lookup.
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "60", "SERVIÇO MILITAR OBRIGATÓRIO", "0", "1", "1", "3" });
            // Code 79 has no linked event and is the first unconditional row with RAIS flag 2.
            // Every row after it also uses 2, and every unconditional row before it uses 1.
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "79", "AFASTAMENTO DE CARGO ELETIVO PARA COMISSIONADO", "0", "2", "2", "9" });
            // This row links event 70, which has a zero coefficient, and uses situation 5 with
            // suspension flag 1.
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "80", "SUSPENSÃO DE PAGAMENTO", TipoEvento.getEvByEvVinc(70).ToString(), "2", "1", "5" });
            // The linked event 61 is typed as a deduction ("D") in RPM_EVENTO rather than as a pay
            // event.
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "81", "ATESTADO MÉDICO", TipoEvento.getEvByEvVinc(61).ToString(), "2", "2", "6" });
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "82", "LICENCA PRÊMIO", TipoEvento.getEvByEvVinc(65).ToString(), "2", "2", "7" });
            // Codes 83 and 84 differ in both the linked event (69 against "0") and the situation
            // (3 against 8).
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "83", "CEDIDO COM ÔNUS PARA O DESTINO", TipoEvento.getEvByEvVinc(69).ToString(), "2", "2", "3" });
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "84", "CEDIDO SEM ÔNUS PARA O DESTINO", "0", "2", "2", "8" });
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "85", "LICENCA POR MOTIVO DE DOENCA NA FAMILIA", TipoEvento.getEvByEvVinc(76).ToString(), "2", "2", "7" });
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "86", "LICENCA PARA CONCORRER A CARGO ELETIVO", TipoEvento.getEvByEvVinc(72).ToString(), "2", "2", "9" });
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "87", "LICENCA DESEMPENHO DE MANDATO CLASSISTA", "0", "2", "2", "3" });
            // Both branches add code 88. Only the SITUA_TIPAF value differs, 11 for this tax
            // number and 10 otherwise, so code 88 is never duplicated.
            if (string.Equals(Empresa.CnpjPrinc, "01613321000124"))
                setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "88", "VACANCIA", "0", "2", "1","11" });
            else
                setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "88", "VACANCIA", "0", "2", "1","10" });
            // Situation 9 is shared by codes 79, 86 and 89.
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "89", "AFASTAMENTO PARA MANDATO ELETIVO", TipoEvento.getEvByEvVinc(89).ToString(), "2", "2","9" });
            // This row links event 77, and situation 12 appears on no other row.
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "90", "AUXILIO RECLUSAO", TipoEvento.getEvByEvVinc(77).ToString(), "2", "1","12" });
            // Situation 13 is shared with code 98, which links event 84.
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "91", "AFASTAMENTO MEDIDA CAUTELAR", TipoEvento.getEvByEvVinc(82).ToString(), "2", "1","13" });
            // Situation 15 appears only here and is the top of the 2 to 15 range.
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "92", "APOSENTADORIA POR INVALIDEZ", TipoEvento.getEvByEvVinc(86).ToString(), "2", "1","15" });
            // This row has no linked event, and situation 8 is shared with code 84.
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "93", "GRUPO DE RISCO/Pandemia Covid 19", "0", "2", "1", "8" });
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "98", "OUTRAS LICENÇAS REMUNERADAS", TipoEvento.getEvByEvVinc(84).ToString(), "2", "2", "13" });
            // Code 99 uses situation 3, the same as the accident and illness rows.
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "99", "OUTROS AFASTAMENTOS", "0", "2", "1","3" });
            // Code 500 lies outside the 1 to 99 range used by the other leave types.
            setRegRPM(ds.Tables["TIPOAFASTAM"], new string[] { "500", "AFASTAMENTO PREVENTIVO", "0", "2", "2", "999" });


            // This table holds a single work mode.
            ds.Tables.Add("MOD_TRABALHO");
            // Two columns, code then description, as in the bank table.
            ds.Tables["MOD_TRABALHO"].Columns.Add("CODIG_MODAL");
            ds.Tables["MOD_TRABALHO"].Columns.Add("DESCR_MODAL");
            // Code 1 is the only row, so looking up any other work-mode code finds nothing.
            setRegRPM(ds.Tables["MOD_TRABALHO"], new string[] { "1", "TELETRABALHO" });



            // A new DataSet is created on every call, and the caller owns it.
            return ds;
        }
    }
}
