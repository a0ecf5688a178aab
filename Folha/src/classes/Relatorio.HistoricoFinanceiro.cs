/*
 * Builds two payroll reports: a printed history of one servant's bond, and a yearly spreadsheet of
 * chosen payroll events per servant, broken down by month. impHistor reads the bond header once.
 * It then fills one RPMReport section by section, each section from its own query, and shows the
 * report. impFinanAnuPorEvt chains three dialogs (save file, advanced filter, event list) into one
 * SQL filter and runs it on two queries. It turns the monthly sums into month columns, totals each
 * row and exports the table to Excel. Both methods keep their long work between utils.inicParada
 * and utils.finalParada.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Folha.forms;
using Componentes.SYRELIN.Bases;
using comum;

namespace Folha.classes
{
    public partial class Relatorio
    {
        /// <summary>
        /// The header query selects one bond by serv.Matricula. Every section query except
        /// qualifications reaches the person through SERVI_VINCU and SERVIDOR by serv.Chave, so
        /// sections list rows from all of that person's bonds, which is why each row prints its own
        /// CODIG_VINCU.
        /// </summary>
        public void impHistor(Servidor serv)
        {
            utils.inicParada("Aguarde, montando a impressão...");
            RPMReport relat = new RPMReport("", false);
            string sql = "select SV.CODIG_VINCU, S.NOMES_SERVI, S.CPF_SERVI, S.DTNAS_SERVI, S.PASEP_SERVI, SEC.DESCR_SECRE, SC.DESCR_SECAO," +
                " CG.DESCR_CARGO as CARGO, FC.DESCR_CARGO as FUNCAO, SV.DTADM_SERVI from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI" +
                " join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO"+
                " join CARGO CG on SV.CODIG_CARGO = CG.CODIG_CARGO join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO" +
                " where SV.CODIG_VINCU = '" + ((SYRELINField)serv.Matricula).Value.ToString() + "'";
            DataSet dstVinc = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            // If the bond is not found, the wait indicator is closed and the method returns
            // without showing any report.
            if (dstVinc.Tables[0].Rows.Count == 0)
            {
                dstVinc.Dispose();
                utils.finalParada();
                return;
            }
            DateTime dataNasc;
            // When the text does not parse, dataNasc stays at DateTime.MinValue and prints as
            // 01/01/0001.
            DateTime.TryParse(dstVinc.Tables[0].Rows[0]["DTNAS_SERVI"].ToString(), out dataNasc);
            // These title lines are filled from the single header row and are set before
            // titulo(false) is called.
            relat.LinTitulo = new string[] {"HISTORICO DO SERVIDOR" + "RPMCF30-L|RPMCF49-R|",
                  "Nome: " + dstVinc.Tables[0].Rows[0]["CODIG_VINCU"].ToString() + " " + dstVinc.Tables[0].Rows[0]["NOMES_SERVI"].ToString() + "RPMCF59-L|" +
                  "Admissao: " + Funcoes.StrToDate(dstVinc.Tables[0].Rows[0]["DTADM_SERVI"].ToString()).ToString("dd/MM/yyyy") + "RPMCF20-R|",
                  "CPF........: " + Funcao.FmtCNPJ_CPF(dstVinc.Tables[0].Rows[0]["CPF_SERVI"].ToString()) + "RPMCF27-L|" +
                  "Pasep: " + Funcao.FmtPasep(dstVinc.Tables[0].Rows[0]["PASEP_SERVI"].ToString()) + "RPMCF32-C|" +
                  "Dt.Nasc.: " + dataNasc.ToString("dd/MM/yyyy") + "RPMCF20-R|",
                  "Secretaria.: " + dstVinc.Tables[0].Rows[0]["DESCR_SECRE"].ToString() + "RPMCF40-L|" +
                  "Setor: " + dstVinc.Tables[0].Rows[0]["DESCR_SECAO"].ToString() + "RPMCF39-R|",
                  "Cargo......: " + dstVinc.Tables[0].Rows[0]["CARGO"].ToString() + "RPMCF40-L|" +
                  "Funcao: " + dstVinc.Tables[0].Rows[0]["FUNCAO"].ToString() + "RPMCF39-R|"
           };
            relat.titulo(false);
            relat.tracos(true);
            relat.linhNormal(">>>>>  FERIAS  <<<<<" + "RPMCF79-C|", "ID_ITALICID_BOLD");
            relat.linhNormal("Matricula" + "RPMCF15-L|" + "Periodo Aquisitivo" + "RPMCF30-L|" + "Periodo do Gozo" + "RPMCF34-L|", "ID_BOLD");
            // The header DataSet is released only here, after the title lines have copied its
            // values; the variable is then reused for each section query.
            dstVinc.Dispose();
            sql = "select FER.CODIG_VINCU, FER.AQUIS_INICI, FER.AQUIS_FINAL, FER.CODIG_RESUM, FER.PERIO_ATIVO, RF.CODIG_FOLHA, FER.GOZO_INICI, FER.GOZO_FINAL, FER.OBSER_FERIA from FERIAS FER" +
                " left join RESUMO_FOLHA RF on FER.CODIG_RESUM = RF.CODIG_RESUM" +
                " join SERVI_VINCU SV on FER.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI" +
                " where S.CODIG_SERVI = '" + ((SYRELINField)serv.Chave).Value.ToString() + "' order by FER.AQUIS_INICI";
            dstVinc = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            string txtFer = "";
            
            if (dstVinc.Tables[0].Rows.Count == 0)
                relat.linhNormal("-------------  Sem movimento  -------------" + "RPMCF79-C|", "");
            else
            {
                foreach (DataRow reg in dstVinc.Tables[0].Rows)
                {
                    // Reset on every row so a gozo period never carries over from the previous
                    // vacation.
                    txtFer = "";
                    // The gozo period is shown only when the vacation is linked to a payroll
                    // summary (CODIG_RESUM is empty when the left join finds none) or PERIO_ATIVO
                    // is "2"; otherwise that column stays blank.
                    if (!reg["CODIG_RESUM"].ToString().Equals("") || reg["PERIO_ATIVO"].ToString().Equals("2"))
                        txtFer = Funcoes.StrToDate(reg["GOZO_INICI"].ToString()).ToString("dd/MM/yyyy") + "-" + Funcoes.StrToDate(reg["GOZO_FINAL"].ToString()).ToString("dd/MM/yyyy");
                    relat.linhNormal(reg["CODIG_VINCU"].ToString() + "RPMCF15-L|" +
                        Funcoes.StrToDate(reg["AQUIS_INICI"].ToString()).ToString("dd/MM/yyyy") + "-" + Funcoes.StrToDate(reg["AQUIS_FINAL"].ToString()).ToString("dd/MM/yyyy") + "RPMCF30-L|" +
                        txtFer + "RPMCF34-L|", "");
                    // ultLinha(3) follows every data row in every section of this report.
                    relat.ultLinha(3);
                }
            }
            dstVinc.Dispose();
            relat.tracos(true);
            relat.linhNormal(">>>>>  LICENCAS/AFASTAMENTOS  <<<<<" + "RPMCF79-C|", "ID_ITALICID_BOLD");
            sql = "select AF.* from AFAST_MATERNIDADE AF" +
                " join SERVI_VINCU SV on AF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI" +
                " where S.CODIG_SERVI = '" + ((SYRELINField)serv.Chave).Value.ToString() + "' order by AF.INICI_MATER";
            dstVinc = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            relat.linhNormal("Matricula" + "RPMCF15-L|" + "Periodo" + "RPMCF22-L|" + "Tipo" + "RPMCF42-L|", "ID_BOLD");
            // One TipoAfastam2 is reused for all rows: setting Chave and calling setDesObj loads
            // the description read through tp.Nome on the next line.
            TipoAfastam2 tp = new TipoAfastam2();
            if (dstVinc.Tables[0].Rows.Count == 0)
                relat.linhNormal("-------------  Sem movimento  -------------" + "RPMCF79-C|", "");
            else
            {
                foreach (DataRow reg in dstVinc.Tables[0].Rows)
                {
                    tp.Chave = Funcoes.StrToInt(reg["TIPOS_AFAST"].ToString());
                    tp.setDesObj();
                    relat.linhNormal(reg["CODIG_VINCU"].ToString() + "RPMCF15-L|" +
                        Funcoes.StrToDate(reg["INICI_MATER"].ToString()).ToString("dd/MM/yyyy") + "-" + Funcoes.StrToDate(reg["FINAL_MATER"].ToString()).ToString("dd/MM/yyyy") + "RPMCF22-L|" +
                        tp.Nome + "RPMCF42-L|", "");
                    relat.ultLinha(3);
                }
            }
            tp = null;
            dstVinc.Dispose();
            relat.tracos(true);
            relat.linhNormal(">>>>>  MOVIMENTACAO DE LOTACAO  <<<<<" + "RPMCF79-C|", "ID_ITALICID_BOLD");
            relat.linhNormal("Periodo" + "RPMCF16-L|" + "Unidade Orcamentaria" + "RPMCF30-L|" + "Departamento" + "RPMCF33-L|", "ID_BOLD");
            // The placement table comes from frmPerfilServi.getTblMovim rather than a query. It is
            // wrapped in a new DataSet so it is disposed the same way as the other sections.
            dstVinc = new DataSet();
            dstVinc.Tables.Add(forms.frmPerfilServi.getTblMovim(((SYRELINField)serv.Chave).Value.ToString())); //Retorna a tabela de movimentação de lotação
            // Sorting the DefaultView does not reorder Rows, so ToTable() below makes a copy in
            // SEQUENCIA order. An empty table prints only the header, with no "Sem movimento"
            // line.
            dstVinc.Tables[0].DefaultView.Sort = "SEQUENCIA";
            foreach (DataRow reg in dstVinc.Tables[0].DefaultView.ToTable().Rows)
            {
                relat.linhNormal(reg["CPT_INICIAL"].ToString() + "-" + reg["CPT_FINAL"].ToString() + "RPMCF16-L|" +
                    reg["UN_ORCAMENTARIA"].ToString() + "RPMCF29-L|" + " " + "RPMCF1-L|" +
                    reg["DEPARTAMENTO"].ToString() + "RPMCF33-L|", "");
                relat.ultLinha(3);
            }
            dstVinc.Dispose();

            relat.tracos(true);
            relat.linhNormal(">>>>>  MOVIMENTACAO DE FUNCAO  <<<<<" + "RPMCF79-C|", "ID_ITALICID_BOLD");
            relat.linhNormal("Matricula" + "RPMCF15-L|" + "Periodo" + "RPMCF16-L|" + "Funcao" + "RPMCF48-L|", "ID_BOLD");
            dstVinc = new DataSet();
            dstVinc.Tables.Add(forms.frmPerfilServi.getTblMovimFunc(((SYRELINField)serv.Chave).Value.ToString())); //Retorna a tabela de movimentação de função
            // Same sort-and-copy step as the placement section, applied to the function movement
            // table.
            dstVinc.Tables[0].DefaultView.Sort = "SEQUENCIA";
            foreach (DataRow reg in dstVinc.Tables[0].DefaultView.ToTable().Rows)
            {
                relat.linhNormal(reg["MATRICULA"].ToString() + "RPMCF15-L|" + reg["CPT_INICIAL"].ToString() + "-" + reg["CPT_FINAL"].ToString() +
                    "RPMCF16-L|" + reg["FUNCAO"].ToString() + "RPMCF48-L|", "");
                relat.ultLinha(3);
            }
            dstVinc.Dispose();
            
            relat.tracos(true);
            relat.linhNormal(">>>>>  PENALIDADES  <<<<<" + "RPMCF79-C|", "ID_ITALICID_BOLD");
            relat.linhNormal("Matricula" + "RPMCF15-L|" + "Data" + "RPMCF11-L|" + "Penalidade" + "RPMCF53-L|", "ID_BOLD");
            sql = "select FP.CODIG_VINCU, PEN.DESCR_PENAL, FP.DATA_PENAL from FUNC_PENAL FP" +
                " join PENALIDADE PEN on FP.CODIG_PENAL = PEN.CODIG_PENAL" +
                " join SERVI_VINCU SV on FP.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI" +
                " where S.CODIG_SERVI = '" + ((SYRELINField)serv.Chave).Value.ToString() + "' order by FP.DATA_PENAL";
            dstVinc = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            if (dstVinc.Tables[0].Rows.Count == 0)
                relat.linhNormal("-------------  Sem movimento  -------------" + "RPMCF79-C|", "");
            else
            {
                foreach (DataRow reg in dstVinc.Tables[0].Rows)
                {
                    relat.linhNormal(reg["CODIG_VINCU"].ToString() + "RPMCF15-L|" +
                        Funcoes.StrToDate(reg["DATA_PENAL"].ToString()).ToString("dd/MM/yyyy") + "RPMCF11-L|" +
                        reg["DESCR_PENAL"].ToString() + "RPMCF42-L|", "");
                    relat.ultLinha(3);
                }
            }
            dstVinc.Dispose();
            relat.tracos(true);
            relat.linhNormal(">>>>>  CAPACITACOES/QUALIFICACOES  <<<<<" + "RPMCF79-C|", "ID_ITALICID_BOLD");
            relat.linhNormal("Periodo" + "RPMCF22-L|" + "Descricao" + "RPMCF53-L|", "ID_BOLD");
            // Qualifications are matched directly on SERVI_CURSO against the servant key, with no
            // bond join, so their rows carry no bond code.
            sql = "select Q.DESCR_CURSO, Q.INICI_CURSO, Q.FINAL_CURSO from QUALIFICACAO Q" +
                " where Q.SERVI_CURSO = '" + ((SYRELINField)serv.Chave).Value.ToString() + "' order by Q.INICI_CURSO";
            dstVinc = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            if (dstVinc.Tables[0].Rows.Count == 0)
                relat.linhNormal("-------------  Sem movimento  -------------" + "RPMCF79-C|", "");
            else
            {
                foreach (DataRow reg in dstVinc.Tables[0].Rows)
                {
                    relat.linhNormal(Funcoes.StrToDate(reg["INICI_CURSO"].ToString()).ToString("dd/MM/yyyy") + "-" + Funcoes.StrToDate(reg["FINAL_CURSO"].ToString()).ToString("dd/MM/yyyy") + "RPMCF22-L|" +
                        reg["DESCR_CURSO"].ToString() + "RPMCF53-L|", "");
                    relat.ultLinha(3);
                }
            }
            dstVinc.Dispose();
            relat.tracos(true);
            relat.linhNormal(">>>>>  AVALIACOES  <<<<<" + "RPMCF79-C|", "ID_ITALICID_BOLD");
            relat.linhNormal("Data" + "RPMCF11-L|" + "Periodo" + "RPMCF22-L|" + "Descricao" + "RPMCF46-L|", "ID_BOLD");
            sql = "select AV.CODIG_VINCU, TPA.DESCR_TPAVA, AV.DATA_AVALI, AV.DTINI_AVALI, AV.DTFIM_AVALI from AVALIACAO AV" +
                " join TIPO_AVALIACAO TPA on AV.TIPO_AVALI = TPA.CODIG_TPAVA" +
                " join SERVI_VINCU SV on AV.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI" +
                " where S.CODIG_SERVI = '" + ((SYRELINField)serv.Chave).Value.ToString() + "' order by AV.DATA_AVALI";
            dstVinc = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            if (dstVinc.Tables[0].Rows.Count == 0)
                relat.linhNormal("-------------  Sem movimento  -------------" + "RPMCF79-C|", "");
            else
            {
                foreach (DataRow reg in dstVinc.Tables[0].Rows)
                {
                    relat.linhNormal(Funcoes.StrToDate(reg["DATA_AVALI"].ToString()).ToString("dd/MM/yyyy") + "RPMCF11-L|" +
                        Funcoes.StrToDate(reg["DTINI_AVALI"].ToString()).ToString("dd/MM/yyyy") + "-" + Funcoes.StrToDate(reg["DTFIM_AVALI"].ToString()).ToString("dd/MM/yyyy") + "RPMCF22-L|" +
                        reg["DESCR_TPAVA"].ToString() + "RPMCF46-L|", "");
                    relat.ultLinha(3);
                }
            }
            dstVinc.Dispose();
            relat.tracos(true);

            // The wait indicator is closed before the preview opens.
            utils.finalParada();
            relat.TipImpr = '2';
            relat.visualiza();
        }

        /// <summary>
        /// Nothing runs unless the save dialog is confirmed; the dialog is disposed at the end.
        /// </summary>
        public void impFinanAnuPorEvt(int exercicio)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = "FinanceiroEvt" + exercicio.ToString() + ".xls";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The year limits cover the whole exercicio, from 1 January to 31 December.
                DateTime datLimIni = Funcoes.StrToDate("01/01/" + exercicio.ToString());
                DateTime datLimFin = Funcoes.StrToDate("31/12/" + exercicio.ToString());
                
                ExecBanco ex = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
                // filtExer is the shared WHERE clause for the event list, the servant query and
                // the value query. It starts as the year range on F.DATA_FOLHA, with dates
                // formatted by ExecBanco.
                string filtExer = "F.DATA_FOLHA between '" + ex.getFormDatSQL(datLimIni) + "' and '" + ex.getFormDatSQL(datLimFin) + "'";
                frmFilAvancado frm = new frmFilAvancado(infoBD.frmPrin.AuxFiltAvanc, "2");
                frm.ChBxApenAtiv.Visible = false;
                frm.tabControl1.TabPages.Remove(frm.tabAfast);
                // The advanced filter is appended with "and" only when the dialog is confirmed and
                // its clause is not blank; cancelling keeps the year-only filter.
                if (frm.ShowDialog() == DialogResult.OK)
                    if (!infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim().Equals(""))
                        filtExer += " and " + infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim();
                frm.Dispose();

                //Faz a busca quais os códigos dos eventos disponíveis
                frmListEvent frmLisEv = new frmListEvent("select TP.CODIG_TIPEV, TP.DESCR_TIPEV from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV"+
                " join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU"+
                " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE"+
                " join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR "+
                " where " + filtExer + " group by TP.CODIG_TIPEV, TP.DESCR_TIPEV order by TP.CODIG_TIPEV", "", false);
                // getEvtos returns the codes the user picked as one comma-separated string, from a
                // list of events that have items under filtExer.
                string codEvtos = frmLisEv.getEvtos();
                frmLisEv.Dispose();

                //Vai montar as colunas que serão usadas nas informações de antes dos eventos
                string[] tit = codEvtos.Trim().Split(new char[] { ',' });
                // Slot 0 holds the group caption over the event columns, and slots from 1 on
                // receive one caption per chosen event in the loop below.
                string[] antesEvto = new string[tit.Length + 2];
                antesEvto[0] = "RELAÇÃO ANUAL POR EVENTO(S)"; //Nome agrupado na primeira coluna das colunas dos eventos
                // codEvtos is rebuilt with pipes, e.g. "|5|12|", so the later Contains("|" + code
                // + "|") matches whole codes only: code 1 does not match inside "|12|".
                codEvtos = "|";
                string sql = "";
                foreach (string codEvt in tit)
                    codEvtos += codEvt.Trim() + "|";
                // A result from Funcao.soNumero that equals an empty string is treated as no event
                // chosen, and the method stops with a message.
                if (Funcao.soNumero(codEvtos).Equals(""))
                {
                    Funcao.msgErroSimpl("Nenhum evento foi selecionado!");
                    return;
                }
                sql = "select CODIG_TIPEV, TIPO_TIPEV, DESCR_TIPEV from TIPO_EVENTO";
                DataSet dstEvt = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                string tpEvt = "";
                DataRow reg;
                int cont = 1;
                // Each chosen code gets a caption such as "005 - description" (code padded to 3
                // digits). The loop also requires all chosen events to share one TIPO_TIPEV, and
                // the first mismatch marks "ERRO" and stops.
                foreach (string cd in tit)
                {
                    reg = utils.getLinhaTBL(dstEvt.Tables[0], "CODIG_TIPEV", cd.Trim());
                    antesEvto[cont] = reg["CODIG_TIPEV"].ToString().PadLeft(3, '0') + " - " + reg["DESCR_TIPEV"].ToString();
                    cont++;
                    if (tpEvt.Equals(""))
                        tpEvt = reg["TIPO_TIPEV"].ToString();
                    else
                        if (!tpEvt.Equals(reg["TIPO_TIPEV"].ToString()))
                        {
                            tpEvt = "ERRO";
                            break;
                        }
                }
                dstEvt.Dispose();
                if (tpEvt.Equals("ERRO"))
                {
                    Funcao.msgErroSimpl("Nessa consulta não é permitida eventos com Vantagens e Descontos juntos!");
                    return;
                }
                //Monta o SQL que pega as informações de CPF|NOME|RG|ORGAO_RG
                sql = "select S.CPF_SERVI as CPF, S.NOMES_SERVI as NOME, S.IDENT_SERVI as RG, S.ORGAO_IDENT as ORGAO_RG" +
                " from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM"+
                " join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI"+
                " join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA"+
                " join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE"+
                " join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR"+
                " join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV"+
                " where " + filtExer + " group by S.CPF_SERVI, S.NOMES_SERVI, S.IDENT_SERVI, S.ORGAO_IDENT order by S.CPF_SERVI";
                ex = null;

                utils.inicParada("Aguarde, montando a planilha...");
                // One row per servant with any item under filtExer, grouped by CPF, name, RG and
                // organ. The chosen events are applied only later when values are copied, so a
                // servant may end up with blank months.
                DataSet dstPlan = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                //Adiciona as colunas de mes
                string filtCol = "|";
                for (int mes = 1; mes <= 12; mes++)
                {
                    sql = "01/" + mes.ToString().PadLeft(2, '0') + "/" + exercicio.ToString();
                    sql = Funcao.RemoveAcento(Funcoes.StrToDate(sql).ToString("MMMM").ToUpper());
                    dstPlan.Tables[0].Columns.Add(sql);
                    filtCol += sql + "|";
                }
                //Adiciona também a coluna com o total
                dstPlan.Tables[0].Columns.Add("TOTAL");
                filtCol += "TOTAL|";

                //Agora faz a busca dos valores por mês e evento
                sql = "select S.CPF_SERVI, F.MES_FOLHA, IT.CODIG_EVENT, sum(IT.VALOR_EVENT) as TOTAL from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM"+
                " join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI"+
                " join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA"+
                " join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE"+
                " join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR"+
                " join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV"+
                " where " + filtExer + " group by S.CPF_SERVI, F.MES_FOLHA, IT.CODIG_EVENT order by S.CPF_SERVI, F.MES_FOLHA";
                ex = null;
                // Sums per CPF, month and event for all events under filtExer; the chosen codes
                // are checked row by row below.
                DataSet dstValo = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                foreach (DataRow reg2 in dstPlan.Tables[0].Rows)
                {
                    utils.cancParada(dstPlan.Tables[0].Rows.Count);
                    // Rows of the value query whose CPF_SERVI equals this servant's CPF.
                    DataRow[] ln = dstValo.Tables[0].Select("CPF_SERVI = '" + reg2["CPF"].ToString() + "'");
                    foreach (DataRow regV in ln)
                        if (codEvtos.Contains("|" + regV["CODIG_EVENT"].ToString() + "|"))
                        {
                            // MES_FOLHA gets "/" after its first two characters and "01/" in
                            // front, so those two characters are read as the month. For example, a
                            // value starting with 03 lands in the column built for month 3.
                            sql = regV["MES_FOLHA"].ToString();
                            sql = sql.Insert(2, "/");
                            sql = Funcao.RemoveAcento(Funcoes.StrToDate("01/" + sql).ToString("MMMM").ToUpper());
                            // The first value for a month is stored as text. A later value for the
                            // same month, from another chosen event, is added through StrToCurr,
                            // so 100 and 50 give 150.
                            if (reg2[sql].ToString().Equals(""))
                                reg2[sql] = regV["TOTAL"].ToString();
                            else
                                reg2[sql] = (Funcoes.StrToCurr(reg2[sql].ToString()) + Funcoes.StrToCurr(regV["TOTAL"].ToString())).ToString();
                        }
                }
                dstValo.Dispose();
                utils.finalParada();

                //Faz o calculo do total de cada um dos servidores
                utils.inicParada("Aguarde, totalizando as colunas...");
                // Each servant's TOTAL sums only the columns listed in filtCol, which skips CPF,
                // NOME, RG and ORGAO_RG. The loop stops before the last column, TOTAL itself.
                // TOTAL is written only when the sum is positive; otherwise it stays blank.
                foreach (DataRow reg2 in dstPlan.Tables[0].Rows)
                {
                    utils.cancParada(dstPlan.Tables[0].Rows.Count);
                    double tot = 0f;
                    for (int col = 0; col < dstPlan.Tables[0].Columns.Count - 1; col++)
                        if (filtCol.Contains("|" + dstPlan.Tables[0].Columns[col].ColumnName + "|"))
                            tot += Funcoes.StrToCurr(reg2[dstPlan.Tables[0].Columns[col].ColumnName].ToString());
                    if (tot > 0f)
                        reg2["TOTAL"] = tot.ToString();
                }
                utils.finalParada();

                // The table goes to the file the user chose, with filtCol and antesEvto passed
                // along, and the file is then opened.
                ModelPers.getExcelTbl(dstPlan.Tables[0], dlg.FileName, true, filtCol, true, antesEvto);
                dstPlan.Dispose();
                utils.abreArquiv(dlg.FileName);
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Caption such as "0007 description (+)": code padded to 4 digits, "(+)" when TIPO_EVENT
        /// is "V" and "(-)" for any other value.
        /// </summary>
        private string getColunaDescEvto(DataRow reg)
        {
            string result = reg["CODIG_EVENT"].ToString().PadLeft(4, '0') + " " + reg["DESCR_TIPEV"].ToString();
            if (reg["TIPO_EVENT"].ToString().Equals("V"))
                result += " (+)";
            else
                result += " (-)";
            return result;
        }

        /// <summary>
        /// The abbreviated month name in the current culture, uppercased.
        /// </summary>
        private string getColMesFmt(DateTime data)
        {
            return data.ToString("MMM").ToUpper();
        }
    }
}
