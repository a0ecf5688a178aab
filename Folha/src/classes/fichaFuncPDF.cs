/*
 * Builds a landscape PDF registration sheet for each employee row in a DataTable, one page per
 * row. getFichaPDF creates the report and the shared font, then calls preencText once per row.
 * preencText draws the header and the job, personal and document blocks, and it looks up extra
 * data for each row: the service bond, salary, bank, photo, education and dependents. It hands the
 * dependents to carrTblDep, which draws them as two tables side by side. All text shares the
 * mutable FDrop font property, so its size and bold settings must be set again before each group
 * of strings, and getFichaPDF must create it before preencText runs.
 */
using System;
using System.Linq;
using System.Data;
using System.IO;

using comum;

using Componentes.SYRELIN.Bases;

using Folha.forms;

using Root.Reports;

namespace Folha.classes
{
    /// <summary>
    /// One instance serves one report run: tblDados comes in through the constructor, and
    /// getFichaPDF fills FLogoEsq, FDef and FDrop before any page is drawn.
    /// </summary>
    public class fichaFuncPDF
    {
        /// <summary>
        /// Source rows, each producing one page; preencText reads its columns by name and may
        /// overwrite the bank columns.
        /// </summary>
        DataTable tblDados;

        FontDef FDef;
        /// <summary>
        /// Single font property shared by every string; its size and bold flag are changed in place
        /// between strings, so code that adds text must set the size it wants first.
        /// </summary>
        FontProp FDrop;
        /// <summary>
        /// Logo image stream; when it is null the header is drawn without a logo.
        /// </summary>
        MemoryStream FLogoEsq = null;

        String FDescrInst = "";
        String FCnpjInst = "";

        public fichaFuncPDF(DataTable tblDados)
        {
            this.tblDados = tblDados;
        }

        /// <summary>
        /// Draws one dependents table at vertical position Ry: Tabela 1 goes at x=14 mm and any
        /// other value at x=150 mm, so both tables sit inside the two 135 mm cells of the frame
        /// preencText draws first. The column widths are 70+27+23+12 = 132 mm, which fits inside
        /// one 135 mm cell. The method writes a header row, then one row for each dependent whose
        /// TABELA value matches Tabela.
        /// </summary>
        private void carrTblDep(int Tabela, Double Ry, DataTable tblComDep, ref Report objPDF, ref Page ObjPagPDF)
        {
            // Rx is 0, so the grid lines of this table use a 0 mm pen.
            Double Rx = 0;
            ListLayoutManager dLPrinc = null;

            PenProp PenPropTabela = new PenPropMM(objPDF, Rx);
            PenProp PenPropSemBord = new PenPropMM(objPDF, 0);

            // Disposing the layout manager at the end of the using block finishes the table, so
            // every row must be added inside it.
            using (dLPrinc = new ListLayoutManager(objPDF))
            {

                dLPrinc.tlmColumnDef_Default.penProp_BorderH = PenPropTabela;
                dLPrinc.tlmCellDef_Default.penProp_Line = PenPropTabela;

                // rAlignH 0 left-aligns the cells and rAlignV 0.5 centres them vertically; the
                // same pattern repeats for each column here and in preencText.
                TlmColumn colId = new TlmColumnMM(dLPrinc, 70);
                colId.tlmCellDef_Default.rAlignH = 0;
                colId.tlmCellDef_Default.rAlignV = 0.5;
                TlmColumn colVinc = new TlmColumnMM(dLPrinc, 27);
                colVinc.tlmCellDef_Default.rAlignH = 0;
                colVinc.tlmCellDef_Default.rAlignV = 0.5;
                TlmColumn colAdm = new TlmColumnMM(dLPrinc, 23);
                colAdm.tlmCellDef_Default.rAlignH = 0;
                colAdm.tlmCellDef_Default.rAlignV = 0.5;
                TlmColumn colSit = new TlmColumnMM(dLPrinc, 12);
                colSit.tlmCellDef_Default.rAlignH = 0;
                colSit.tlmCellDef_Default.rAlignV = 0.5;

                // Both tables share the same Ry and differ only in x, which is what places them
                // side by side.
                if (Tabela == 1)
                    dLPrinc.container_CreateMM(ObjPagPDF, 14, Ry);
                else
                    dLPrinc.container_CreateMM(ObjPagPDF, 150, Ry);
                // The header row is drawn even when no dependent matches, so an empty table still
                // shows its titles.
                dLPrinc.NewRow();
                colId.Add(new RepString(FDrop, "Nome"));
                colVinc.Add(new RepString(FDrop, "Vínculo"));
                colAdm.Add(new RepString(FDrop, "Nasc."));
                colSit.Add(new RepString(FDrop, "Univ."));
                foreach (DataRow reg in tblComDep.Rows)
                {
                    // Both sides are compared as strings; the TABELA column holds "1" or "2", as
                    // assigned in preencText.
                    if (reg["TABELA"].ToString().Equals(Tabela.ToString()))
                    {
                        String strPar = "";
                        // Kinship code "1" maps to child and "2" to spouse; every other value,
                        // including empty, maps to OUTROS.
                        switch (reg["PAREN_DEPEN"].ToString())
                        {
                            case "1":
                                strPar = "FILHO(A)";
                                break;
                            case "2":
                                strPar = "ESPOSO(A)";
                                break;
                            default:
                                strPar = "OUTROS";
                                break;
                        }
                        String strUnive = "";
                        // Only the exact value "1" prints Sim; empty or any other value prints
                        // Não.
                        if (reg["UNIVE_DEPEN"].ToString().Equals("1"))
                            strUnive = "Sim";
                        else
                            strUnive = "Não";
                        dLPrinc.NewRow();
                        colId.Add(new RepString(FDrop, reg["NOMES_DEPEN"].ToString()));
                        colVinc.Add(new RepString(FDrop, strPar));
                        colAdm.Add(new RepString(FDrop, Funcoes.StrToDate(reg["NASCI_DEPEN"].ToString()).ToString("dd/MM/yyyy")));
                        colSit.Add(new RepString(FDrop, strUnive));
                    }
                }
            }

        }

        /// <summary>
        /// Draws a whole page for one row. R=15 mm is the top offset and RLin is the running
        /// vertical position in mm, advanced block by block: 15+23=38 job data, +21=59 personal
        /// data, +21=80 documents, +16=96 Dependentes label, +4.9=100.9 dependents frame and
        /// tables, +41=141.9 blank box, +10=151.9 fill-in lines, +30=181.9 signature row.
        /// </summary>
        private void preencText(DataRow reg, ref Report objPDF, ref Page ObjPagPDF)
        {
            // Pen width in mm for the table grids on this page; it is set to 0 near the end,
            // before the signature row.
            Double Rx = 0.3;
            int R = 15;

            Double RLin = R;
            // The logo is 25x25 mm at x=13, y=R+15=30, to the left of the header text that starts
            // at x=40.
            if (FLogoEsq != null)
                ObjPagPDF.AddMM(13, R+15, new RepImageMM(FLogoEsq, 25, 25));

            FDrop.rSizeMM =4;
            FDrop.bBold = true;
            ObjPagPDF.AddMM(40, R, new RepString(FDrop, Empresa.Nome));
            FDrop.bBold = false;
            FDrop.rSizeMM = 3;
            ObjPagPDF.AddMM(40, R+5, new RepString(FDrop, "SECRETARIA MUNICIPAL DE ADMINISTRAÇÃO"));
            ObjPagPDF.AddMM(40, R+10, new RepString(FDrop, "Departamento de Pessoal"));
            FDrop.rSizeMM = 5;
            FDrop.bBold = true;
            ObjPagPDF.AddMM(100, R+19, new RepString(FDrop, "FICHA DE CADASTRO"));
            FDrop.bBold = false;

            ListLayoutManager dLPrinc = null;

            PenProp PenPropTabela = new PenPropMM(objPDF, Rx);
            PenProp PenPropSemBord = new PenPropMM(objPDF, 0);

            RLin += 23;
            FDrop.rSizeMM = 2.7;
            // The service bond is loaded by its CODIG_VINCU key, and its Admissao, Posse, HoraMes
            // and Horista values feed the job block below.
            ServiVincul Serv = new ServiVincul();
            Serv.CodVincul.Value = reg["CODIG_VINCU"].ToString();
            Serv.setVlrObjChave();

            Double salBas = 0;
            Cargo cargo = new Cargo();
            // The base salary is taken as of the admission date, so the printed contractual salary
            // is the one in force at admission.
            DateTime dVigSal = Funcoes.StrToDate(Serv.Admissao.Value.ToString());
            salBas = cargo.getSalBasMens(Serv, dVigSal, false, false, 1);

            // When a complementary record exists and its bank is not empty, its bank, branch and
            // account overwrite the columns of reg itself, so the change stays in the caller's
            // DataTable after this call.
            if (!Funcao.chavNula(Serv.SvExtra))
            {
                if (!Serv.SvExtra.Banco.Value.ToString().Equals(""))
                {//Busca dos dados bancários que estão na tabela complementar...
                    reg["BANCO_SERVI"] = Serv.SvExtra.Banco.Value.ToString();
                    reg["AGENC_SERVI"] = Serv.SvExtra.Agencia.Value.ToString();
                    reg["CONTA_SERVI"] = Serv.SvExtra.Conta.Value.ToString();
                }
            }
            String strBanco = "";
            // The bank name is looked up from the bank code now in reg, which may be the
            // overwritten one, and is printed in the Banco cell.
            Banco bk = new Banco();
            bk.Chave.Value = reg["BANCO_SERVI"].ToString();
            bk.setVlrObjChave();
            strBanco = bk.Nome.Value.ToString();
            bk = null;
            // The three nested ifs have no braces, so the rescale runs only when the main CNPJ
            // matches this value, the servant is hourly ("1") and HoraMes is above 0. For example,
            // salBas 1500 and HoraMes 120 give 1500/100*120 = 1800.00.
            if (Empresa.CnpjPrinc.Equals("11222333000181"))

                if (Serv.Horista.Value.ToString().Equals("1"))
                    if (Funcoes.StrToCurrDef(Serv.HoraMes.Value.ToString(), 0) > 0)
                    {
                        salBas = (salBas / 100) * Funcoes.StrToCurrDef(Serv.HoraMes.Value.ToString(), 0);
                        salBas = Math.Round(salBas, 2);
                    }

            // Job block of three columns, 50+60+120 = 230 mm wide, starting at x=12 and four rows
            // tall.
            using (dLPrinc = new ListLayoutManager(objPDF))
            {
                dLPrinc.tlmColumnDef_Default.penProp_BorderH = PenPropTabela;
                dLPrinc.tlmCellDef_Default.penProp_Line = PenPropTabela;

                TlmColumn colPrinc = new TlmColumnMM(dLPrinc, 50);
                colPrinc.tlmCellDef_Default.rAlignH = 0;
                colPrinc.tlmCellDef_Default.rAlignV = 0.5;

                TlmColumn colSal = new TlmColumnMM(dLPrinc, 60);
                colSal.tlmCellDef_Default.rAlignH = 0;
                colSal.tlmCellDef_Default.rAlignV = 0.5;

                TlmColumn col3 = new TlmColumnMM(dLPrinc, 120);
                col3.tlmCellDef_Default.rAlignH = 0;
                col3.tlmCellDef_Default.rAlignV = 0.5;

                dLPrinc.container_CreateMM(ObjPagPDF, 12, RLin);
                dLPrinc.NewRow();
                colPrinc.Add(new RepString(FDrop, "Matricula: " + Serv.CodVincul.Value.ToString()));
                colSal.Add(new RepString(FDrop, "Sal.Contratual: " + salBas.ToString("n")));
                col3.Add(new RepString(FDrop, "Cargo: " + reg["CARGO"].ToString()));
                dLPrinc.NewRow();
                colPrinc.Add(new RepString(FDrop, "Admissão: " + Funcoes.StrToDate(Serv.Admissao.Value.ToString()).ToString("dd/MM/yyyy")));
                // Weekly hours are monthly hours divided by 5; for example, HoraMes 200 prints 40.
                colSal.Add(new RepString(FDrop, "Jornada de Trabalho Semanal: " + (Funcoes.StrToCurr(Serv.HoraMes.Value.ToString())/5).ToString()));
                col3.Add(new RepString(FDrop, "Secretaria: " + reg["DESCR_SECRE"].ToString()));
                dLPrinc.NewRow();
                colPrinc.Add(new RepString(FDrop, "Posse: " + Funcoes.StrToDate(Serv.Posse.Value.ToString()).ToString("dd/MM/yyyy")));
                colSal.Add(new RepString(FDrop, "Jornada de Trabalho Mensal: " + Serv.HoraMes.Value.ToString()));
                col3.Add(new RepString(FDrop, "Departamento: " + reg["DESCR_SECAO"].ToString()));
                dLPrinc.NewRow();
                colPrinc.Add(new RepString(FDrop, ""));
                colSal.Add(new RepString(FDrop, "Banco: " + strBanco));
                col3.Add(new RepString(FDrop, "Agencia: " + reg["AGENC_SERVI"].ToString() + "  Conta: " + reg["CONTA_SERVI"].ToString()));
            }

            cargo = null;

            // The photo comes from a separate connection when one is open. It is looked up by the
            // digits-only CPF and drawn 32x43 mm at x=250, y=R+40=55, but only when the lookup
            // returns true.
            Foto foto = new Foto();
            if (infoBD.ConnFot != null)
                foto.ExecBco = new ExecBanco(infoBD.ObjConeFot, ref infoBD.ConnFot);
            foto.Cpf.Value = Funcao.soNumero(reg["CPF_SERVI"].ToString());
            if (foto.setVlrObjChave())
            {
                MemoryStream muFoto = new MemoryStream(foto.ImagFoto.CodBinario);
                ObjPagPDF.AddMM(250, R + 40, new RepImageMM(muFoto, 32, 43));
                muFoto = null;
            }
            foto = null;

            RLin += 21;
            String strNumero = reg["NRRES_SERVI"].ToString();
            // A house number that converts to 0 prints as "S/N".
            if (Funcoes.StrToInt(strNumero) == 0)
                strNumero = "S/N";
            String strEnder = "";
            // When the street is empty the whole address stays empty, so the house number is not
            // printed on its own.
            if (!reg["LOGRA_SERVI"].ToString().Equals(""))
                strEnder = Funcoes.getPrimMaiusc(reg["LOGRA_SERVI"].ToString(), true, ' ', true) + ", " + strNumero;
            using (dLPrinc = new ListLayoutManager(objPDF))
            {
                dLPrinc.tlmColumnDef_Default.penProp_BorderH = PenPropTabela;
                dLPrinc.tlmCellDef_Default.penProp_Line = PenPropTabela;

                // A single 270 mm column holds each line as one string. Because the font is
                // Courier, which is fixed-width, the PadRight widths keep the labels in line from
                // row to row.
                TlmColumn colPrinc = new TlmColumnMM(dLPrinc, 270);
                colPrinc.tlmCellDef_Default.rAlignH = 0;
                colPrinc.tlmCellDef_Default.rAlignV = 0.5;

                dLPrinc.container_CreateMM(ObjPagPDF, 12, RLin);
                dLPrinc.NewRow();

                // The education description is fetched from the GRINS_SERVI code and capitalised
                // before printing.
                InstrucaoDir instDir = new InstrucaoDir();
                instDir.Chave = Funcoes.StrToInt(reg["GRINS_SERVI"].ToString());
                instDir.setDesObj();
                colPrinc.Add(new RepString(FDrop, "Nome Completo: " + reg["NOMES_SERVI"].ToString().PadRight(80, ' ') + "Escolaridade: " + Funcoes.getPrimMaiusc(instDir.Nome, true, ' ', true)));
                instDir = null;
                dLPrinc.NewRow();
                colPrinc.Add(new RepString(FDrop, "Endereço: " + strEnder.PadRight(80, ' ') + "Bairro: " + Funcoes.getPrimMaiusc(reg["BAIRR_SERVI"].ToString(), true, ' ', true).PadRight(40, ' ') +
                    "Cidade: " + Funcoes.getPrimMaiusc(reg["CIDAD_SERVI"].ToString(), true, ' ', true).PadRight(50, ' ') + "UF: " + reg["ESTAD_SERVI"].ToString()));
                dLPrinc.NewRow();
                colPrinc.Add(new RepString(FDrop, "Dt. Nasc.: " + Funcoes.StrToDate(reg["DTNAS_SERVI"].ToString()).ToString("dd/MM/yyyy") +
                    "     Local Nascimento: " + Funcoes.getPrimMaiusc(reg["CIDAD_NASCI"].ToString(), true, ' ', true).PadRight(50, ' ') + "UF: " + reg["ESTAD_NASCI"].ToString().PadRight(10, ' ') +
                    "Nascionalidade: Brasileira      " + frmServi.getDescEstCivil(reg["CIVIL_SERVI"].ToString())));
                dLPrinc.NewRow();
                colPrinc.Add(new RepString(FDrop, "Nome da Mãe: " + Funcoes.getPrimMaiusc(reg["MAE_SERVI"].ToString(), true, ' ', true).PadRight(100, ' ') +
                    "Nome do Pai:"+ Funcoes.getPrimMaiusc(reg["PAI_SERVI"].ToString(), true, ' ', true)));
            }

            RLin += 21;
            using (dLPrinc = new ListLayoutManager(objPDF))
            {
                // The CTPS issue date is formatted only when present, while the identity issue
                // date below is always passed to StrToDate.
                String strEmiss = "";
                if (!reg["EMISS_CTPS"].ToString().Equals(""))
                    strEmiss = Funcoes.StrToDate(reg["EMISS_CTPS"].ToString()).ToString("dd/MM/yyyy");
                dLPrinc.tlmColumnDef_Default.penProp_BorderH = PenPropTabela;
                dLPrinc.tlmCellDef_Default.penProp_Line = PenPropTabela;

                TlmColumn colPrinc = new TlmColumnMM(dLPrinc, 270);
                colPrinc.tlmCellDef_Default.rAlignH = 0;
                colPrinc.tlmCellDef_Default.rAlignV = 0.5;

                dLPrinc.container_CreateMM(ObjPagPDF, 12, RLin);
                dLPrinc.NewRow();
                colPrinc.Add(new RepString(FDrop, "Identidade: " + reg["IDENT_SERVI"].ToString().PadRight(30, ' ') + "Expedição: " + Funcoes.StrToDate(reg["EXPED_IDENT"].ToString()).ToString("dd/MM/yyyy").PadRight(30, ' ') + "Órgão: " + reg["ORGAO_IDENT"].ToString().PadRight(20, ' ')
                    + "CTPS: " + reg["NUMER_CTPS"].ToString().PadRight(30, ' ') + "DRT: " + reg["DRT_CTPS"].ToString().PadRight(10, ' ') + "Emissão: " + strEmiss));
                dLPrinc.NewRow();
                colPrinc.Add(new RepString(FDrop, "CPF: " + Funcao.FmtCNPJ_CPF(reg["CPF_SERVI"].ToString()).PadRight(20, ' ') + "PIS/PASEP: " + Funcao.FmtPasep(reg["PASEP_SERVI"].ToString()).PadRight(20, ' ') + "Certidão: " + reg["NUMER_REGIS"].ToString().PadRight(20, ' ')
                    + "Livro: " + reg["LIVRO_REGIS"].ToString().PadRight(20, ' ') + "Folha: " + reg["FOLHA_REGIS"].ToString().PadRight(10, ' ') + "Habilitação: " + reg["NUMER_CNH"].ToString().PadRight(30, ' ') + "Categoria: " + reg["CATEG_CNH"].ToString()));
                dLPrinc.NewRow();
                colPrinc.Add(new RepString(FDrop, "Título de Eleitor: " + reg["NUMER_TITUL"].ToString().PadRight(70, ' ') + "Zona: " + reg["ZONA_TITUL"].ToString().PadRight(30, ' ') + "Seção: " + reg["SECAO_TITUL"].ToString().PadRight(30, ' ') + "Reservista: " + reg["RESER_SERVI"].ToString()));
            }

            RLin += 16;
            using (dLPrinc = new ListLayoutManager(objPDF))
            {
                dLPrinc.tlmColumnDef_Default.penProp_BorderH = PenPropTabela;
                dLPrinc.tlmCellDef_Default.penProp_Line = PenPropTabela;

                TlmColumn colPrinc = new TlmColumnMM(dLPrinc, 270);
                colPrinc.tlmCellDef_Default.rAlignH = 0;
                colPrinc.tlmCellDef_Default.rAlignV = 0.5;

                dLPrinc.container_CreateMM(ObjPagPDF, 12, RLin);
                dLPrinc.NewRow();
                colPrinc.Add(new RepString(FDrop, "Dependentes "));
            }

            // The label row sits 4.9 mm above this frame. At size 37, the " " string makes the two
            // 135 mm cells tall enough to form the box that the dependents tables are drawn into.
            RLin += 4.9;
            FDrop.rSizeMM = 37;
            using (dLPrinc = new ListLayoutManager(objPDF))
            {
                dLPrinc.tlmColumnDef_Default.penProp_BorderH = PenPropTabela;
                dLPrinc.tlmCellDef_Default.penProp_Line = PenPropTabela;

                TlmColumn colTb1 = new TlmColumnMM(dLPrinc, 135);
                colTb1.tlmCellDef_Default.rAlignH = 0;
                colTb1.tlmCellDef_Default.rAlignV = 0.5;
                TlmColumn colTb2 = new TlmColumnMM(dLPrinc, 135);
                colTb2.tlmCellDef_Default.rAlignH = 0;
                colTb2.tlmCellDef_Default.rAlignV = 0.5;

                dLPrinc.container_CreateMM(ObjPagPDF, 12, RLin);
                dLPrinc.NewRow();
                colTb1.Add(new RepString(FDrop, " "));
            }

            FDrop.rSizeMM = 2.7;

            // Single quotes in the key are doubled so the value stays inside one SQL string
            // literal.
            DataSet tblFuncDep = infoBD.ObjConexao.getDataSet("select * from DEPENDENTE where CODIG_SERVI = '" + Serv.ChavServi.Value.ToString().Replace("'", "''") + "'", ref infoBD.Conn);//Seleciona os itens...
            // TABELA splits the dependents: the first 7 go to the left table and all the rest to
            // the right. For example, 10 dependents give 7 on the left and 3 on the right, and the
            // right table has no upper limit.
            tblFuncDep.Tables[0].Columns.Add("TABELA");
            int nDep = 1;
            foreach (DataRow regTab in tblFuncDep.Tables[0].Rows)
            {
                if (nDep <= 7)
                    regTab["TABELA"] = "1";
                else
                    regTab["TABELA"] = "2";
                nDep++;
            }
            // Both calls use the same RLin, so the two tables are drawn over the frame drawn just
            // above.
            carrTblDep(1, RLin, tblFuncDep.Tables[0], ref objPDF, ref ObjPagPDF);
            carrTblDep(2, RLin, tblFuncDep.Tables[0], ref objPDF, ref ObjPagPDF);

            tblFuncDep.Dispose();
            tblFuncDep = null;

            Serv = null;

            //Fim do cabeçalho


            RLin += 41;

            // Size 25 with a single space draws an empty bordered box 270 mm wide.
            FDrop.rSizeMM = 25;
            using (dLPrinc = new ListLayoutManager(objPDF))
            {
                dLPrinc.tlmColumnDef_Default.penProp_BorderH = PenPropTabela;
                dLPrinc.tlmCellDef_Default.penProp_Line = PenPropTabela;

                TlmColumn colPrinc = new TlmColumnMM(dLPrinc, 270);
                colPrinc.tlmCellDef_Default.rAlignH = 0;
                colPrinc.tlmCellDef_Default.rAlignV = 0.5;

                dLPrinc.container_CreateMM(ObjPagPDF, 12, RLin);
                dLPrinc.NewRow();
                colPrinc.Add(new RepString(FDrop, " "));
            }

            FDrop.rSizeMM = 2.7;

            RLin += 10;
            // The fill-in lines are placed directly on the page, 10 mm apart, not inside a table.
            ObjPagPDF.AddMM(25, RLin, new RepString(FDrop, "Cabelos: _______________________________________ Altura: ______________________ Sinais: ______________________________________"));
            ObjPagPDF.AddMM(25, RLin + 10, new RepString(FDrop, "Contribui para outra previdência: ___________ Qual? ____________________________ Apresentou declaração de antecedentes criminais? ______"));
            RLin += 30;
            FDrop.rSizeMM = 2;
            // Setting the pen to 0 mm changes PenPropTabela in place, so the signature table below
            // is drawn with it.
            PenPropTabela.rWidthMM = 0;

            using (dLPrinc = new ListLayoutManager(objPDF))
            {
                dLPrinc.tlmColumnDef_Default.penProp_BorderH = PenPropTabela;
                dLPrinc.tlmCellDef_Default.penProp_Line = PenPropTabela;

                // Three centred 90 mm columns give three signature lines. The servant's name and
                // "Cadastrado(a)" are printed only under the first.
                TlmColumn colLin1 = new TlmColumnMM(dLPrinc, 90);
                colLin1.tlmCellDef_Default.rAlignH = 0.5;
                colLin1.tlmCellDef_Default.rAlignV = 0.5;
                TlmColumn colLin2 = new TlmColumnMM(dLPrinc, 90);
                colLin2.tlmCellDef_Default.rAlignH = 0.5;
                colLin2.tlmCellDef_Default.rAlignV = 0.5;
                TlmColumn colLin3 = new TlmColumnMM(dLPrinc, 90);
                colLin3.tlmCellDef_Default.rAlignH = 0.5;
                colLin3.tlmCellDef_Default.rAlignV = 0.5;

                dLPrinc.container_CreateMM(ObjPagPDF, 12, RLin);
                dLPrinc.NewRow();
                colLin1.Add(new RepString(FDrop, "________________________________________________"));
                colLin2.Add(new RepString(FDrop, "________________________________________________"));
                colLin3.Add(new RepString(FDrop, "________________________________________________"));
                dLPrinc.NewRow();
                colLin1.Add(new RepString(FDrop, reg["NOMES_SERVI"].ToString()));
                dLPrinc.NewRow();
                colLin1.Add(new RepString(FDrop, "Cadastrado(a)"));
            }
        }

        /// <summary>
        /// Returns the finished report with one landscape page per row of tblDados, or null when
        /// the user cancels through the progress display. The caller renders or saves the returned
        /// Report.
        /// </summary>
        public Report getFichaPDF()
        {
            utils.inicParada("Aguarde, montando o PDF...");
            // The logo is loaded once per run and reused on every page.
            FLogoEsq = frmEnvCtChqEmail.getImagLogo("LG_RELAT");

            Report objPDF = new Report(new PdfFormatter());
            Page objPagPDF = null;

            // The font must exist before preencText runs, because every string it draws uses
            // FDrop.
            FDef = new FontDef(objPDF, FontDef.StandardFont.CourierOblique);
            FDrop = new FontProp(FDef, 6);
            bool fCancel = false;
            foreach (DataRow reg in tblDados.Rows)
            {
                // The cancel check runs before each page. On cancel the loop stops, and the pages
                // already built are dropped because null is returned.
                if (utils.cancParada(tblDados.Rows.Count, true))
                {
                    fCancel = true;
                    break;
                }
                // A new page is created and switched to landscape before drawing, since preencText
                // places items up to about x=282 mm.
                objPagPDF = new Page(objPDF);
                objPagPDF.SetLandscape();
                preencText(reg, ref objPDF, ref objPagPDF);
            }
            // The progress display is closed on both the completed and the cancelled path.
            utils.finalParada();
            if (!fCancel)
                return objPDF;
            else
                return null;
        }
    }
}
