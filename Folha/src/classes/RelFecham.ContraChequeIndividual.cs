/*
 * Builds one employee's pay slip from the event rows of a single link and sends it to one of three
 * outputs: printed report lines with layout markers, a pipe-delimited text file (kitCtChq.ArqTxt),
 * or rows in kitCtChq.TblItens and TblDados. Header data come from the first row and from optional
 * payroll summary and configuration records. Each event row then adds to total earnings and
 * deductions and to the INSS and IRRF bases. Totals, bases and a consignable margin are emitted
 * last. The caller's ctaCtCHQ counter and kitCtChq carry state between calls: the counter decides
 * when a report title is printed, and the kit holds the header lines.
 */
using comum;
using Componentes.SYRELIN.Bases;
using System;
using System.Windows.Forms;
using Folha.forms;
using System.Data;

namespace Folha.classes
{
    public partial class RelFecham
    {
        //imprime conta corrente - cheque - uma coluna
        private void CtChDirInd(DataRow[] linhas, ref int ctaCtCHQ, ref KitContChq kitCtChq, String compWC, bool impDtADM)
        {
            // A first row without the CODIG_RESUM column means there is no payroll summary record.
            // Every block guarded by !FEhFol then skips the summary lookup, the bank text and the
            // INSS/IRRF base arithmetic.
            bool FEhFol = !Funcoes.columExist(linhas[0], "CODIG_RESUM");
            // linha1 starts every printed line. The RPMCFnn-L/-R suffixes after each text are
            // layout markers passed to report.linhNormal, and file and table output leaves them
            // out.
            string linha1 = " RPMCF2-L|";
            string c1 = "";
            string c1Grfo = "";
            string c3Grfo = "";
            string codEvent, vl;
            int ctaLinha = 0;
            string qtdCIRRF = "0", somaCIRRF = "0,00";
            string nomEvent = "", mesAnoFol = "";
            // somaBFGTS is reused as a scratch value: first a summary base, then each event's
            // signed value, then the IRRF quantity written on each file line.
            double somaProv = 0, somaDesc = 0, somaBINSS = 0, somaBIRRF = 0, somaBFGTS = 0, somaEvent, somaEvIRRF, limitEv;
            // When the kit turns off the institution header, ctChChq blanks the header texts, but
            // the header lines are still emitted.
            bool ctChChq = !kitCtChq.ImpCabInst;
            // ctaLante starts as the number of event rows and is reduced at each continuation
            // break. At the end it holds the number of events in the last printed block, which
            // sets the blank padding.
            int ctaLante = linhas.Length;
            double bsInsMF = 0;
            string c4Grfo;
            Cargo cargo = new Cargo();
            ServiVincul vinculo = new ServiVincul();
            // j1 selects text-file output and j2 table output. With neither set, the slip is
            // printed.
            bool j1 = kitCtChq.ArqTxt != null;
            bool j2 = kitCtChq.TblItens != null;
            DataRow linhaItem = null, linhaMarg = null;
            double SalRef = 0;

            Configuracao conf = new Configuracao();
            // Configuration key 1 supplies the two message lines of the slip. It is only loaded
            // through setVlrObjChave in the non-complementary summary branch.
            conf.Chave.Value = 1;

            int codFol = 0;
            Nivel nivel;
            double exDiar = 0;
            double BVTSB;

            double MargTot, MargUtiliz;
            ResumoFolha regResum;
            if (!FEhFol)
            {
                regResum = new ResumoFolha();
                // The summary record found by CODIG_RESUM supplies the payroll code and the daily
                // excess value. Without a summary, codFol stays 0.
                regResum.Chave.Value = linhas[0]["CODIG_RESUM"].ToString();
                regResum.setVlrObjChave();
                codFol = Funcoes.StrToInt(regResum.ChavFol.Value.ToString());
                exDiar = Funcoes.StrToCurrDef(regResum.ExcedDiar.Value.ToString(), 0);
                // On a complementary payroll the messages show the month's accumulated INSS and
                // IRRF bases. A non-numeric base shows 0, because TryParse sets SalRef to 0 when
                // it fails.
                if (kitCtChq.EhCompl)
                {
                    SalRef = 0;
                    Double.TryParse(regResum.BaseINSS.Value.ToString(), out SalRef);
                    conf.Mens1.Value = "BASE INSS ACUMULADA NO MES: " + SalRef.ToString("n");
                    SalRef = 0;
                    Double.TryParse(regResum.BaseIRRF.Value.ToString(), out SalRef);
                    conf.Mens2.Value = "BASE IRRF ACUMULADA NO MES: " + SalRef.ToString("n");
                }
                else
                {
                    conf.setVlrObjChave();
                    // Graphic model 2 shows no configured messages.
                    if (kitCtChq.ModGraf.Equals("2"))
                    {
                        conf.Mens1.Value = "";
                        conf.Mens2.Value = "";
                    }

                }
                regResum = null;
            }

            c4Grfo = "";
            if (!FEhFol)
            {

                // When bank data exist, c4Grfo carries the credit account text. It is reused later
                // for the net-pay line and for the table's MENS_BANCO.
                if (linhas[0]["BANCO_SERVI"].ToString().Equals(""))
                    c4Grfo = linha1 + "RPMCF50-L|";
                else
                    c4Grfo = linha1 + "CRED.: Banco: " + linhas[0]["BANCO_SERVI"].ToString() + " Ag.: " + linhas[0]["AGENC_SERVI"].ToString() + " Conta: " + linhas[0]["CONTA_SERVI"].ToString() + "RPMCF50-L|";

            }
            else
                c4Grfo = linha1 + "RPMCF50-L|";


            if (ctaLante > 0)
            {
                // ctaCtCHQ counts slip blocks already emitted. When it is 0 or 2, it restarts at 0
                // and a new report title is printed.
                if (ctaCtCHQ == 2 || ctaCtCHQ == 0)
                {
                    ctaCtCHQ = 0;
                    report.titulo();
                }
                mesAnoFol = linhas[0]["MES_FOLHA"].ToString();
                // Inserting at index 2 turns a value shaped MMyyyy into MM/yyyy. This is the form
                // used in the competence text and in the salary date lookups.
                mesAnoFol = mesAnoFol.Insert(2, "/");

                c1 = Empresa.Nome;
                // The company name is kept in the kit for file and table output. It is printed
                // whenever no text file is set, including in table mode, unlike the next two
                // header lines.
                if (j1 || j2)
                    kitCtChq.Linh1Tit = c1;
                // A block that is not the first on the title, once the report's page counter is
                // above 1, is preceded by one blank line.
                if (ctaCtCHQ == 1 && report.CtaPagina > 1)
                    report.linhBranco(1);
                if (!j1)
                {
                    if (ctChChq)
                        c1 = "";
                    report.linhNormal(linha1 + c1 + "RPMCF77-L|", "");
                }
                c1 = Empresa.Lograd + " - CNPJ: " + Funcao.FmtCNPJ_CPF(Empresa.Cnpj);
                if (j1 || j2) kitCtChq.Linh2Tit = c1;
                else
                {
                    if (ctChChq)
                        c1 = "";
                    report.linhNormal(linha1 + c1 + "RPMCF77-L|", "");
                }
                // For the 13th-salary run, the competence shows 13 and the payroll year instead of
                // the month.
                if (!EhCpt13)
                    c1 = "Competencia: " + mesAnoFol;
                else
                    c1 = "Competencia: 13/" + Funcoes.StrToDate(linhas[0]["DATA_FOLHA"].ToString()).ToString("yyyy");
                c1 = c1 + " Emissao: " + Funcoes.StrToDate(linhas[0]["DATA_FOLHA"].ToString()).ToString("dd/MM/yyyy");
                // One employer, matched by CNPJ, leaves the sector description off this line.
                if (!Empresa.Cnpj.Equals("22980999000115"))
                    c1 = c1 + " - " + linhas[0]["DESCR_SETOR"].ToString();
                if (j1 || j2) kitCtChq.Linh3Tit = c1;
                else
                {
                    if (ctChChq)
                        c1 = "";
                    report.linhNormal(linha1 + c1 + "RPMCF77-L|", "");
                }
                if (!j1)
                report.linhBranco(1);


                // c1Grfo starts the pipe-separated employee fields that are repeated at the start
                // of every text-file line.
                c1 = linhas[0]["CODIG_VINCU"].ToString() + " " + linhas[0]["NOMES_SERVI"].ToString() + " - " + linhas[0]["DESCR_CARGO"].ToString();
                c1Grfo = c1 + "|";

                // Table mode and graphic model 3 build a header row, but it is only added to
                // TblDados at the end when j2 is set.
                if (j2 || kitCtChq.ModGraf.Equals("3"))
                {
                    linhaItem = kitCtChq.TblDados.NewRow();
                    linhaItem["CPF"] = Funcao.FmtCNPJ_CPF(linhas[0]["CPF_SERVI"].ToString());
                    if (kitCtChq.ModGraf.Equals("3"))
                    {
                        if (!EhCpt13)
                            linhaItem["COMPETENCIA"] = mesAnoFol;
                        else
                            linhaItem["COMPETENCIA"] = "13/" + Funcoes.StrToDate(linhas[0]["DATA_FOLHA"].ToString()).ToString("yyyy");
                        linhaItem["DATA_CRIACAO_FOLHA"] = Funcoes.StrToDate(linhas[0]["DATA_FOLHA"].ToString()).ToString("dd/MM/yyyy");
                        linhaItem["NOME"] = linhas[0]["NOMES_SERVI"].ToString();
                        linhaItem["PIS_PASEP"] = Funcao.FmtPasep(linhas[0]["PASEP_SERVI"].ToString());
                        linhaItem["IDENT_NUMERO"] = linhas[0]["IDENT_SERVI"].ToString();
                        // An empty admission date gives an empty field instead of a parse attempt.
                        linhaItem["ADMISSAO"] = linhas[0]["DTADM_SERVI"].ToString().Trim().Equals("") ? "" : Funcoes.StrToDate(linhas[0]["DTADM_SERVI"].ToString()).ToString("dd/MM/yyyy");
                        linhaItem["SECRETARIA_NOME"] = linhas[0]["DESCR_SECRE"].ToString();
                        linhaItem["DEPARTAMENTO_NOME"] = linhas[0]["DESCR_SECAO"].ToString();
                        linhaItem["FUNCAO_NOME"] = linhas[0]["DESCR_CARGO"].ToString();
                        linhaItem["SIT_FUNCIONAL"] = linhas[0]["DESCR_SETOR"].ToString();

                    }
                    else
                    {
                        // The other table models get the header titles and the first employee
                        // line, with accents removed.
                        linhaItem["ENVIO_OK"] = "2";
                        linhaItem["TIT1"] = Funcoes.RemoveAcento(kitCtChq.Linh1Tit, true);
                        linhaItem["TIT2"] = Funcoes.RemoveAcento(kitCtChq.Linh2Tit, true);
                        linhaItem["TIT3"] = Funcoes.RemoveAcento(kitCtChq.Linh3Tit, true);
                        linhaItem["LINHA1FUNC"] = Funcoes.RemoveAcento(c1, true);
                    }
                    linhaItem["CODIG_FOLHA"] = codFol.ToString();
                    linhaItem["CODIG_VINCU"] = linhas[0]["CODIG_VINCU"].ToString();
                    linhaItem["MENS1_CTCHQ"] = conf.Mens1.Value.ToString();
                    linhaItem["MENS2_CTCHQ"] = conf.Mens2.Value.ToString();
                    if (!FEhFol)
                    {
                        // The validation code and the summary key are written only if the
                        // destination table defines those columns.
                        if (Funcoes.columExist(kitCtChq.TblDados, "CODIG_VALID"))
                            linhaItem["CODIG_VALID"] = CtChqPDF.getValidCC(Funcoes.StrToInt(linhas[0]["CODIG_RESUM"].ToString()), codFol, Funcoes.StrToInt(linhas[0]["CODIG_SERVI"].ToString()));
                        if (Funcoes.columExist(kitCtChq.TblDados, "CODIG_RESUM"))
                            linhaItem["CODIG_RESUM"] = linhas[0]["CODIG_RESUM"].ToString();
                    }

                }


                if (!j1)
                    report.linhNormal(linha1 + c1 + "RPMCF77-L|", "");
                c1 = "CPF: " + Funcao.FmtCNPJ_CPF(linhas[0]["CPF_SERVI"].ToString()) + " - RG " + linhas[0]["IDENT_SERVI"].ToString() + " - PASEP: " + Funcao.FmtPasep(linhas[0]["PASEP_SERVI"].ToString());
                // The admission date is added only when impDtADM asks for it and the row has one.
                if (impDtADM && !linhas[0]["DTADM_SERVI"].ToString().Trim().Equals(""))
                    c1 = c1 + " DT.ADM: " + Funcoes.StrToDate(linhas[0]["DTADM_SERVI"].ToString()).ToString("dd/MM/yyyy");
                if (j2 && !kitCtChq.ModGraf.Equals("3"))
                    linhaItem["LINHA2FUNC"] = c1;
                c1Grfo += c1 + "|";
                if (!j1)
                    report.linhNormal(linha1 + c1 + "RPMCF77-L|", "");
                vinculo.CodVincul.Value = linhas[0]["CODIG_VINCU"].ToString();
                // When FEhFolOld is false, the base salary and the level/progression text come
                // from the link's job data. Otherwise they are taken straight from the row.
                if (!FEhFolOld)
                {
                    vinculo.setVlrObjChave();
                    // A level and a progression count present in the row override the values
                    // loaded for the link, before the salary lookup uses them.
                    if (Funcoes.columExist(linhas[0], "QTPRO_SERVI")) vinculo.QtdProgres.Value = linhas[0]["QTPRO_SERVI"].ToString();
                    if (Funcoes.columExist(linhas[0], "NIVEL_SERVI")) vinculo.Nivel.Value = linhas[0]["NIVEL_SERVI"].ToString();
                    double progAr = 0;
                    // The base salary is looked up for the first day of the competence month.
                    bsInsMF = cargo.getSalBasMens(vinculo, Funcoes.StrToDate("01/" + mesAnoFol), false, false, 1);
                    // An hourly worker with a 200-hour month has the base doubled; for example,
                    // 1500 becomes 3000.
                    if (vinculo.Horista.Value.ToString().Equals("1") && Funcoes.StrToCurr(vinculo.HoraMes.Value.ToString()) == 200)
                        bsInsMF *= 2;
                    // cargo.ProgExib is read after these calls. An empty value adds no level or
                    // progression to the section line.
                    cargo.getQtdProg(vinculo, mesAnoFol, out progAr);

                    c1 = "Sec.: " + linhas[0]["DESCR_SECRE"].ToString() + " Depto: " + linhas[0]["DESCR_SECAO"].ToString();

                    if (!cargo.ProgExib.Equals(""))
                    {
                        // FModProg chooses the format. Mode 1 shows level/progression. Mode 2,
                        // automatic progression or main-form option 3 shows the class and the
                        // named level. Mode 3 shows band and progression in parentheses.
                        if (FModProg.ToString().Equals("1"))
                            c1 += " Niv/Prog: " + cargo.getNivServ(linhas[0]["CODIG_VINCU"].ToString(), false, mesAnoFol) + "/" + cargo.ProgExib;
                        else if (FModProg.ToString().Equals("2") || cargo.ProgAut.Value.ToString().Equals("1") || frmPrincipal.OpcEvtProg.ToString().Equals("3"))
                        {
                            c1 += " - Classe: \"" + cargo.ProgExib + "\"";
                            // The level name is appended only for a positive level key whose
                            // record is found.
                            if (Funcoes.StrToIntDef(vinculo.Nivel.Value.ToString(), 0) > 0)
                            {
                                nivel = new Nivel();
                                nivel.Chave.Value = vinculo.Nivel.Value.ToString();
                                if (nivel.setVlrObjChave())
                                    c1 += "/Nível: " + nivel.Nome.Value.ToString();
                                nivel = null;
                            }
                        }
                        else if (FModProg.ToString().Equals("3"))
                        {
                            if (Funcoes.StrToIntDef(vinculo.Nivel.Value.ToString(), 0) > 0 || !cargo.ProgExib.Equals(""))
                            {
                                // In mode 3 the level text is put before the progression. A result
                                // of just "A" counts as no progression.
                                if (!cargo.ProgExib.Equals(""))
                                    cargo.ProgExib = cargo.getNivServ(linhas[0]["CODIG_VINCU"].ToString(), false, "") + " " + cargo.ProgExib;
                                cargo.ProgExib = cargo.ProgExib.Trim();
                                if (cargo.ProgExib.Equals("A"))
                                    cargo.ProgExib = "";
                                nivel = new Nivel();
                                nivel.Chave.Value = vinculo.Nivel.Value.ToString();
                                // The parentheses are written when the level record loads or a
                                // progression remains. When chavNula reports the level key as
                                // null, only the progression is shown.
                                if (nivel.setVlrObjChave() || !cargo.ProgExib.Equals(""))
                                {
                                    c1 += " (";
                                    if (!Funcao.chavNula(nivel))
                                    {
                                        if (!cargo.ProgExib.Equals(""))
                                            c1 += "Faixa: " + nivel.Nome.Value.ToString() + " - Progressao: " + cargo.ProgExib;
                                        else
                                            c1 += "Faixa Salarial: " + nivel.Nome.Value.ToString();
                                    }
                                    else
                                        c1 += "Progressao: " + cargo.ProgExib;
                                    c1 += ")";
                                }
                                nivel = null;
                            }
                        }
                    }
                }
                else
                {
                    // Without the link lookup, the base salary is the row's VALOR_CARGO, or 0 if
                    // that value does not parse.
                    Double.TryParse(linhas[0]["VALOR_CARGO"].ToString(), out bsInsMF);
                    // An empty department is replaced with a fixed name in the row itself, so
                    // later reads of linhas[0] see the new name too.
                    if (linhas[0]["DESCR_SECAO"].ToString().Trim().Equals(""))
                        linhas[0]["DESCR_SECAO"] = "CAMARA MUNICIPAL";
                    c1 = "Sec.: " + linhas[0]["DESCR_SECRE"].ToString() + " Depto: " + linhas[0]["DESCR_SECAO"].ToString();
                }
                c1Grfo += c1 + "|";

                if (j2 && !kitCtChq.ModGraf.Equals("3"))
                    linhaItem["LINHA3FUNC"] = c1;
                if (!j1 && !j2)
                {
                    report.linhNormal(linha1 + c1 + "RPMCF77-L|", "");
                    report.linhBranco(1);
                }
                else
                {
                    // In file and table mode the bank text loses its markers. It is appended to
                    // c1Grfo together with both messages, so every text-file line repeats the
                    // messages and the bank data.
                    c4Grfo = c4Grfo.Replace(linha1, "");
                    c4Grfo = c4Grfo.Replace("RPMCF50-L|", "");
                    c1Grfo = c1Grfo + conf.Mens1.Value.ToString() + "|" + conf.Mens2.Value.ToString() + "|" + c4Grfo + "|";
                }
            }

            qtdCIRRF = "0"; somaCIRRF = "0,00";
            // When a summary exists, a positive BASE_IRRF from the row seeds the IRRF base.
            // Text-file mode writes this seed on its first event line.
            if (linhas.Length > 0 && !FEhFol)
            {
                somaBFGTS = 0;
                Double.TryParse(linhas[0]["BASE_IRRF"].ToString(), out somaBFGTS);
                if (somaBFGTS > 0)
                    somaBIRRF = somaBFGTS;
            }
            BVTSB = 0;

            somaEvent = 0;
            somaEvIRRF = 0;
            codEvent = "1";

            foreach (DataRow r in linhas)
            {

                // A printed block holds 16 event lines. The 17th event starts a continuation
                // block, which counts as another slip in ctaCtCHQ and repeats the employee's code
                // and name.
                if (ctaLinha >= 16 && !j1 && !j2)
                {
                    ctaCtCHQ++;
                    // ctaLante keeps only the events still to be printed, so the later padding
                    // fills just the last block.
                    ctaLante -= ctaLinha;
                    ctaLinha = 0;
                    report.linhBranco(9);
                    report.linhBranco(1);
                    report.linhNormal(linha1 + "CONTINUACAO...RPMCF77-L|", "");

                    c1 = linhas[0]["CODIG_VINCU"].ToString() + " " + linhas[0]["NOMES_SERVI"].ToString();

                    report.linhNormal(linha1 + c1 + "RPMCF77-L|", "");

                    report.linhBranco(5);
                }

                somaEvent = 0;
                somaEvIRRF = 0;
                nomEvent = r["DESCR_TIPEV"].ToString();
                // Event type 41 is renamed to a web-card label carrying the compWC text. The meal
                // label is used when the description contains ALIM.
                if (r["EVVIN_TIPEV"].ToString().Equals("41"))
                {
                    if (nomEvent.ToUpper().Contains("ALIM"))
                        nomEvent = "WEB.ALIM(" + compWC + ")";
                    else
                        nomEvent = "WEBCARD (" + compWC + ")";
                }
                // getRefer returns the reference column and may change nomEvent through ref.
                vl = getRefer(r, mesAnoFol, ref nomEvent);
                if (j1)
                {
                    c3Grfo = c1Grfo;
                    // Text-file line layout: employee fields, three-digit event code, name and
                    // reference, then earning, deduction, base salary, INSS part, IRRF part and
                    // IRRF quantity.
                    c3Grfo += r["CODIG_EVENT"].ToString().PadLeft(3, '0') + "|" + nomEvent + "|" + vl + "|";

                }
                else if (j2)
                {
                    linhaMarg = kitCtChq.TblItens.NewRow();
                    linhaMarg["CODIG_FOLHA"] = codFol.ToString();
                    linhaMarg["CODIG_VINCU"] = r["CODIG_VINCU"].ToString();
                    if (Funcoes.columExist(kitCtChq.TblItens, "CODIG_RESUM"))
                        linhaMarg["CODIG_RESUM"] = linhas[0]["CODIG_RESUM"].ToString();
                    linhaMarg["CODEVENTO"] = r["CODIG_EVENT"].ToString();
                    linhaMarg["DESCEVENTO"] = nomEvent;
                    linhaMarg["REFERENCIA"] = vl;

                }
                else
                    c1 = linha1 + r["CODIG_EVENT"].ToString().PadLeft(3, '0') + " " + nomEvent + "RPMCF26-L|" + vl + "RPMCF15-R|";
                // A value that does not parse counts as 0.
                somaBFGTS = Funcoes.StrToCurrDef(r["VALOR_EVENT"].ToString(), 0);
                // Type V is an earning and any other type is a deduction. codEvent then holds 1 or
                // 2 so it can be compared with APLIC_PREVI and APLIC_IRRF.
                if (r["TIPO_EVENT"].ToString().Equals("V"))
                {
                    if (ehSB(r["EVVIN_TIPEV"].ToString(), false))
                        BVTSB = somaBFGTS;//valor total salario base
                    codEvent = "1";
                    somaProv += somaBFGTS;
                    c1 += somaBFGTS.ToString("n") + "RPMCF14-R|";
                    if (j1)
                        c3Grfo += somaBFGTS.ToString() + "|0|";
                    else if (j2)
                    {
                        linhaMarg["VANTAGEM"] = somaBFGTS.ToString();
                        linhaMarg["DESCONTO"] = "0";
                    }
                }
                else
                {
                    codEvent = "2";
                    somaDesc += somaBFGTS;
                    c1 += somaBFGTS.ToString("n") + "RPMCF27-R|";
                    if (j1)
                        c3Grfo += "0|" + somaBFGTS.ToString() + "|";
                    else if (j2)
                    {
                        linhaMarg["VANTAGEM"] = "0";
                        linhaMarg["DESCONTO"] = somaBFGTS.ToString();
                    }
                    // Event type 10 supplies the quantity later written as ALIQIRRF and the IRRF
                    // value shown with the bases.
                    if (r["EVVIN_TIPEV"].ToString().Equals("10"))
                    {
                        qtdCIRRF = r["QUANT_EVENT"].ToString();
                        somaCIRRF = somaBFGTS.ToString("n");
                    }
                    // Deductions are negated so the base sums subtract them. For example, an
                    // earning of 1000 and a deduction of 100, both flagged for INSS, give an INSS
                    // base of 900.
                    somaBFGTS = somaBFGTS * -1;
                }
                if (!FEhFol)
                {
                    if (r["APLIC_PREVI"].ToString().Equals(codEvent))
                    {
                        somaBINSS += somaBFGTS;
                        somaEvent = somaBFGTS;
                    }
                    // In text-file mode the IRRF column does not follow each event. The first line
                    // carries the running IRRF base and later lines carry 0.
                    if (r["APLIC_IRRF"].ToString().Equals(codEvent) && !j1)
                    {
                        somaBIRRF += somaBFGTS;
                        somaEvIRRF = somaBFGTS;
                    }
                    else
                        if (j1)
                    {
                        if (ctaLinha == 0)
                            somaEvIRRF = somaBIRRF;
                        else
                            somaEvIRRF = 0;
                    }
                }
                ctaLinha++;
                // The quantity field is nonzero only on the type-10 line; every other line writes
                // 0.
                Double.TryParse(qtdCIRRF, out somaBFGTS);
                if (!r["EVVIN_TIPEV"].ToString().Equals("10"))
                    somaBFGTS = 0;

                // In table mode the item row is added. Otherwise the event line is printed when no
                // text file is set, or written to the file.
                if (j2)
                    kitCtChq.TblItens.Rows.Add(linhaMarg);
                else
                    if (!j1)
                    report.linhNormal(c1, "");
                else
                {
                    kitCtChq.ArqTxt.WriteLine(c3Grfo + bsInsMF.ToString() + "|" + somaEvent.ToString() + "|" + somaEvIRRF.ToString() + "|" + somaBFGTS.ToString());
                }
                c3Grfo = "";
            }

            // The finished slip counts toward the title rule in ctaCtCHQ.
            ctaCtCHQ++;
            // Filler lines in the file carry zeros in the per-event base fields.
            if (j1)
            {
                somaEvent = 0;
                somaEvIRRF = 0;
                somaBFGTS = 0;
            }
            // The event area is 17 lines high, or 33 for graphic model 2. With 5 events, a printed
            // slip gets 12 blank lines, and the text file gets 12 filler lines with event code -1.
            limitEv = 17;
            if (kitCtChq.ModGraf.Equals("2"))
                limitEv = 33;
            if (ctaLinha < limitEv)
                if (!j1)
                    report.linhBranco(Convert.ToInt32(limitEv - ctaLante));
                else
                    for (; ctaLinha < limitEv; ctaLinha++)
                    {
                        kitCtChq.ArqTxt.WriteLine(c1Grfo + "-1|||0|0|" + bsInsMF.ToString() + "|" + somaEvent.ToString() + "|" + somaEvIRRF.ToString() + "|" + somaBFGTS.ToString());
                    }
            // Totals are printed as Mens1 beside total earnings and deductions, then Mens2 alone,
            // then the bank text with net pay. For example, earnings of 3000 and deductions of 450
            // give a net of 2550.
            c1 = linha1 + conf.Mens1.Value.ToString() + "RPMCF39-L|" + somaProv.ToString("n") + "RPMCF16-R|" + somaDesc.ToString("n") + "RPMCF13-R|";
            if (!j1)
                report.linhNormal(c1, "");
            c1 = linha1 + conf.Mens2.Value.ToString() + "RPMCF39-L|";
            if (!j1)
                report.linhNormal(c1, "");
            c1 = c4Grfo + (somaProv - somaDesc).ToString("n") + "RPMCF18-R|";

            if (!j1)
            {
                report.linhNormal(c1, "");

                report.linhBranco(1);
            }
            if (mesAnoFol.IndexOf("/") < 0)
                mesAnoFol = mesAnoFol.Insert(2, "/");
            if (linhas.Length > 0 && !FEhFol)
            {
                // For a link with VINCU_PRINC 2, the INSS and IRRF bases are shown as 0.
                // Otherwise, positive bases in the row replace the sums built from the events.
                if (linhas[0]["VINCU_PRINC"].ToString().Equals("2"))
                {
                    somaBIRRF = 0;
                    somaBINSS = 0;
                }
                else
                {
                    somaBFGTS = 0;
                    Double.TryParse(linhas[0]["BASE_IRRF"].ToString(), out somaBFGTS);
                    if (somaBFGTS > 0)
                        somaBIRRF = somaBFGTS;
                    somaBFGTS = 0;
                    Double.TryParse(linhas[0]["BASE_INSS"].ToString(), out somaBFGTS);
                    if (somaBFGTS > 0)
                        somaBINSS = somaBFGTS;

                }
            }
            // Negative sums occur when flagged deductions exceed flagged earnings, and are shown
            // as 0.
            if (somaBINSS < 0)
                somaBINSS = 0;
            if (somaBIRRF < 0)
                somaBIRRF = 0;
            MargTot = 0;
            MargUtiliz = 0;


            // The consignable margin is looked up only when the kit has a positive margin
            // percentage and FExbMargCtChq is set. Otherwise every margin field is 0.
            if (kitCtChq.PercMarCons > 0 && FExbMargCtChq)
            {
                bool j3 = false;
                // For one principal employer, a slip that contains an event of type 23 takes its
                // margin from the previous month.
                if (Empresa.CnpjPrinc.Equals("05421300000168"))
                {
                    foreach (DataRow r in linhas)
                        if (r["EVVIN_TIPEV"].ToString().Equals("23"))
                        {
                            j3 = true;
                            break;
                        }
                }
                frmMargem margem;
                // The filter embeds CODIG_VINCU with single quotes doubled, so the value stays
                // inside its quoted literal.
                if (!j3)
                    margem = new frmMargem("2", "RF.CODIG_VINCU = '" + linhas[0]["CODIG_VINCU"].ToString().Replace("'", "''") + "'", linhas[0]["MES_FOLHA"].ToString());
                else
                {
                    string mespag = linhas[0]["MES_FOLHA"].ToString();
                    if (!mespag.Contains("/"))
                        mespag = mespag.Insert(2, "/");
                    // The previous month is computed from the first day of the competence minus
                    // one month, formatted MM/yyyy, so January rolls back to December of the year
                    // before.
                    mespag = Funcoes.StrToDate("01/" + mespag).AddMonths(-1).ToString("MM/yyyy");
                    margem = new frmMargem("2", "RF.CODIG_VINCU = '" + linhas[0]["CODIG_VINCU"].ToString().Replace("'", "''") + "'", mespag);
                }
                // Only the first returned row is read; when there is none, both margins stay 0.
                DataTable tbl = margem.getTblMargem(false, 0, false, null, false);
                margem.Dispose();
                if (tbl.Rows.Count > 0)
                {
                    MargTot = Funcoes.StrToCurrDef(tbl.Rows[0]["VALOR_MARGEM"].ToString(), 0);
                    MargUtiliz = Funcoes.StrToCurrDef(tbl.Rows[0]["VALOR_UTILIZ"].ToString(), 0);
                }
                tbl.Dispose();
                tbl = null;
            }
            else
            {
                MargTot = 0;
                MargUtiliz = 0;
            }

            if (j2)
            {
                // APLIC_FGTS is written as 1 or 2 from the kit flag.
                if (kitCtChq.AplicFGTS)
                    linhaItem["APLIC_FGTS"] = "1";
                else
                    linhaItem["APLIC_FGTS"] = "2";
                linhaItem["MENS_BANCO"] = c4Grfo;
                linhaItem["SALARBASE"] = bsInsMF.ToString();
                linhaItem["BASEINSS"] = somaBINSS.ToString();
                linhaItem["BASEIRRF"] = somaBIRRF.ToString();
                linhaItem["ALIQIRRF"] = qtdCIRRF;
                linhaItem["VALORIRRF"] = somaCIRRF;
                linhaItem["MARGEM_TOTAL"] = MargTot.ToString("n");
                linhaItem["MARGEM_UTILI"] = MargUtiliz.ToString("n");
                // The available margin is total minus used; for example, 800 minus 300 gives 500.
                linhaItem["MARGEM_DISPO"] = (MargTot - MargUtiliz).ToString("n");
                linhaItem["EXCED_DIARI"] = exDiar.ToString("n");
                kitCtChq.TblDados.Rows.Add(linhaItem);
            }
            else
                if (!j1)
            {
                // The printed bases line holds base salary, INSS base, two fixed 0,00 columns,
                // IRRF base and the IRRF quantity.
                c1 = bsInsMF.ToString("n") + "RPMCF13-R|" + somaBINSS.ToString("n") + "RPMCF11-R|0,00RPMCF13-R|0,00RPMCF11-R|" + somaBIRRF.ToString("n") + "RPMCF14-R|" + qtdCIRRF + "RPMCF7-R|";
                report.linhNormal(c1, "");
                report.linhBranco(2);
            }
            linhaItem = null;
            linhaMarg = null;
            vinculo = null;
            cargo = null;
            conf = null;
        }
    }
}
