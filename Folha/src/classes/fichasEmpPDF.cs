/*
 * Builds PDF reports with the Root.Reports library from the rows of a DataTable given to the
 * constructor. getFichasPDF merges rows that share an IDENTIFICACAO into one small card each and
 * places eight cards per page, in a grid of two columns and four rows. getFichasExtra draws one
 * full page per row, with a header, the party, the amounts and a history text. Each public method
 * creates the report and sets the shared font field FDrop, which the private fill methods then
 * use, so those fill methods can only run after a public method has set it. FTipo, set in the
 * constructor, picks the suffix of the history text.
 */
using System;
using System.Data;
using System.IO;
using comum;

namespace Folha.classes
{
    public class fichasEmpPDF
    {
        /// <summary>
        /// Source rows for both reports; each getter reads its columns by name, so it needs only
        /// the columns that its own report uses.
        /// </summary>
        private DataTable tblDados = null;
        private String FTitFolha;
        private String FDescDeptContab;
        /// <summary>
        /// Payroll type code. The constructor sets it to "4" when it is empty and the title
        /// contains "FERIA".
        /// </summary>
        private String FTipo;

        Root.Reports.FontDef FDef;
        /// <summary>
        /// Font used for every string. It is null until getFichasPDF (size 7) or getFichasExtra
        /// (size 10) creates it.
        /// </summary>
        private Root.Reports.FontProp FDrop;

        public fichasEmpPDF(DataTable tblDados, string titFolha, string tipo)
        {
            this.tblDados = tblDados;
            FTitFolha = titFolha;
            FTipo = tipo;
            // titFolha and tipo must not be null, because both are dereferenced here.
            if (FTipo.Equals("") && FTitFolha.Contains("FERIA"))
                FTipo = "4";
            FDescDeptContab = "ÓRGÃO GESTOR DO ENSINO EXEMPLO";
        }

        /// <summary>
        /// Draws one card with its top-left corner at (ColInic, PosInic) in millimetres. A single
        /// 91 mm column holds four header rows, and below it an item table has columns of 21 + 45 +
        /// 25 mm, which matches the same 91 mm width.
        /// </summary>
        private void preencFicha(double PosInic, double ColInic, ref Root.Reports.Report objPDF, ref Root.Reports.Page ObjPagPDF,
            DataRow reg, DataRow[] regItens)
        {
            int dec;
            double PosY;
            // Minimum number of item rows, so that cards with few items keep the same height and
            // fit the grid spacing in getFichasPDF.
            double qtdLinhasMin = 8;
            PosY = PosInic;
            Root.Reports.ListLayoutManager TLM = null;
            double FLtBorda = 0.30;
            double medExtCel = 91;
            //Tabela com Ficha
            Root.Reports.PenProp penPropBord = new Root.Reports.PenPropMM(objPDF, FLtBorda);
            Root.Reports.PenProp penPropBLim = new Root.Reports.PenPropMM(objPDF, 0.0);
            using (TLM = new Root.Reports.ListLayoutManager(objPDF))
            {
                //Formatação do Borda vertical e do fundo da tabela listagem
                TLM.tlmColumnDef_Default.penProp_BorderH = penPropBord;
                TLM.tlmCellDef_Default.penProp_Line = penPropBord;

                Root.Reports.TlmColumn colF = new Root.Reports.TlmColumnMM(TLM, medExtCel);
                colF.tlmCellDef_Default.rAlignH = 0.0;
                colF.tlmCellDef_Default.rAlignV = 0.0;
                
                TLM.container_CreateMM(ObjPagPDF, ColInic, PosY);

                TLM.NewRow();
                colF.Add(new Root.Reports.RepString(FDrop, FTitFolha));

                TLM.NewRow();
                colF.Add(new Root.Reports.RepString(FDrop, "Projeto/Atividade: " + comum.Funcoes.FmtPjtAtiv(reg["FICHA"].ToString())));

                TLM.NewRow();
                colF.Add(new Root.Reports.RepString(FDrop, reg["DESCR_SECRE"].ToString()));

                TLM.NewRow();
                colF.Add(new Root.Reports.RepString(FDrop, reg["OBSERVACAO"].ToString()));
            }
            // The fixed 17.8 mm offset assumes the height of the four header rows at the size-7
            // font. Changing that font size or the number of header rows means changing this
            // offset.
            PosY += 17.8;
            //Itens da Ficha
            using (TLM = new Root.Reports.ListLayoutManager(objPDF))
            {
                //Formatação do Borda vertical e do fundo da tabela listagem
                TLM.tlmColumnDef_Default.penProp_BorderH = penPropBord;
                TLM.tlmCellDef_Default.penProp_Line = penPropBord;

                Root.Reports.TlmColumn colE = new Root.Reports.TlmColumnMM(TLM, 21.0);
                colE.tlmCellDef_Default.rAlignH = 0.0;
                colE.tlmCellDef_Default.rAlignV = 0.0;

                Root.Reports.TlmColumn colD = new Root.Reports.TlmColumnMM(TLM, 45.0);
                colD.tlmCellDef_Default.rAlignH = 0.0;
                colD.tlmCellDef_Default.rAlignV = 0.0;
                Root.Reports.TlmColumn colDotac = new Root.Reports.TlmColumnMM(TLM, 25.0);
                colDotac.tlmCellDef_Default.rAlignH = 1.0;
                colDotac.tlmCellDef_Default.rAlignV = 1.0;

                TLM.container_CreateMM(ObjPagPDF, ColInic, PosY);
                // dec counts the rows still needed to reach the minimum. Each item decrements it,
                // so with 3 items it ends at 5.
                dec = (int)qtdLinhasMin;
                foreach (DataRow dr in regItens)
                {
                    TLM.NewRow();
                    colE.Add(new Root.Reports.RepString(FDrop, comum.Funcoes.FmtElement_8(dr["ELEMENTO"].ToString())));
                    colD.Add(new Root.Reports.RepString(FDrop, dr["DESCRICAO"].ToString()));
                    // VALOR is parsed to currency and formatted with "n", which gives group
                    // separators and two decimals in the current culture.
                    colDotac.Add(new Root.Reports.RepString(FDrop, comum.Funcoes.StrToCurr(dr["VALOR"].ToString()).ToString("n")));
                    dec--;
                }

                // Fills the card with blank rows up to the minimum, e.g. 5 empty rows after 3
                // items. With 8 or more items dec is zero or negative, so no row is added.
                for (; dec > 0; dec--)
                {
                    TLM.NewRow();
                    colE.Add(new Root.Reports.RepString(FDrop, ""));
                }
            }
        }

        /// <summary>
        /// Builds the card report. Cards are laid out left to right and top to bottom, eight to a
        /// page.
        /// </summary>
        public Root.Reports.Report getFichasPDF()
        {
            Root.Reports.Report objpdf;
            Root.Reports.Page objpagpdf = null;
            objpdf = new Root.Reports.Report(new Root.Reports.PdfFormatter());
            FDef = new Root.Reports.FontDef(objpdf, Root.Reports.FontDef.StandardFont.TimesRoman);
            FDrop = new Root.Reports.FontProp(FDef, 7);
            // Temporary table that holds one row per distinct IDENTIFICACAO. The first source row
            // seen for each identification supplies its FICHA, DESCR_SECRE and OBSERVACAO.
            DataTable dtDados = new DataTable();
            dtDados.Columns.Add("IDENTIFICACAO");
            dtDados.Columns.Add("FICHA");
            dtDados.Columns.Add("DESCR_SECRE");
            dtDados.Columns.Add("OBSERVACAO");
            DataRow linFC;
            foreach (DataRow dr in tblDados.Rows)
            {
                // A null result means this identification has no card yet, so a card row is added.
                linFC = utils.getLinhaTBL(dtDados, "IDENTIFICACAO", dr["IDENTIFICACAO"].ToString());
                if (linFC == null)
                    dtDados.Rows.Add(new object[] { dr["IDENTIFICACAO"].ToString(), dr["FICHA"].ToString(), dr["DESCR_SECRE"].ToString(), dr["OBSERVACAO"].ToString() });
            }
            DataRow[] linsDados;
            double posLinha = 10.0;
            double colBase = 12.0;
            int qtdCol = 2;
            int qtdLin = 8;
            foreach (DataRow dr in dtDados.Rows)
            {
                // qtdLin is 8 only before the first card of a page, so a new page is opened
                // exactly every eight cards.
                if (qtdLin == 8)
                    objpagpdf = new Root.Reports.Page(objpdf);

                // Gathers every source row of this identification as the card's items. Single
                // quotes are doubled so that a value containing an apostrophe does not break the
                // filter expression.
                linsDados = tblDados.Select("IDENTIFICACAO = '" + dr["IDENTIFICACAO"].ToString().Replace("'", "''") + "'");
                preencFicha(posLinha, colBase, ref objpdf, ref objpagpdf, dr, linsDados);

                //Controla se imprimirá fila de talões na página atual ou na página nova
                qtdCol--;
                // Cards advance 100 mm to the right. After the second card of a row, the position
                // goes back to x = 12 and moves 73 mm down.
                colBase = colBase + 100.0;
                if (qtdCol == 0)
                {
                    posLinha += 73;
                    qtdCol = 2;
                    colBase = 12.0;
                }
                // Worked example: cards 1–2 sit at y = 10 (x = 12 and 112), cards 3–4 at y = 83,
                // cards 5–6 at y = 156 and cards 7–8 at y = 229. After card 8, y resets to 10 and
                // the ninth card starts a new page.
                qtdLin--;
                if (qtdLin == 0)
                {
                    qtdLin = 8;
                    posLinha = 10.0;
                }
            }
            // The grouping table is only used for layout, so it is disposed before the report is
            // returned.
            dtDados.Dispose();
            return objpdf;
        }
        //Extrato de recolhimento
        private void preencExtra(double PosInic, ref Root.Reports.Report objPDF, ref Root.Reports.Page ObjPagPDF, DataRow reg, string tpRetorn)
            
        {
            // Draws one collection statement for the row reg on the page ObjPagPDF. It stacks a
            // logo and a rule, a centred header, the unit and party lines, the amounts, and a
            // multi-line history, each block placed at a fixed offset below the previous one.
            MemoryStream img;
            double PosY = PosInic;
            //Imagem
            img = global::Folha.forms.frmEnvCtChqEmail.getImagLogo("LG_RELAT");
            Root.Reports.PenPropMM GL_CORRETO = new Root.Reports.PenPropMM(objPDF, 0.2);
            if (img != null)
                ObjPagPDF.AddMM(17, PosY + 21.0, new Root.Reports.RepImageMM(img, 20.0, 20.0));
            // Horizontal rule 182 mm long, centred on the page, 24 mm below the start position.
            ObjPagPDF.AddCB_MM(PosY + 24.0, new Root.Reports.RepLineMM(GL_CORRETO, 182.00, 0.0));
            Root.Reports.ListLayoutManager TLM = null;
            double FLtBorda = 0.0;
            //Tabela com Ficha
            Root.Reports.PenProp penPropBord = new Root.Reports.PenPropMM(objPDF, FLtBorda);
            Root.Reports.PenProp penPropBLim = new Root.Reports.PenPropMM(objPDF, 0.0);
            PosY += 3.0;
            using (TLM = new Root.Reports.ListLayoutManager(objPDF))
            {
                //Formatação do Borda vertical e do fundo da tabela listagem
                TLM.tlmColumnDef_Default.penProp_BorderH = penPropBord;
                TLM.tlmCellDef_Default.penProp_Line = penPropBord;

                Root.Reports.TlmColumn col1 = new Root.Reports.TlmColumnMM(TLM, 170.0);
                col1.tlmCellDef_Default.rAlignH = 0.50;
                col1.tlmCellDef_Default.rAlignV = 0.50;

                // The 170 mm column with 0.5 alignment centres the three header lines.
                TLM.container_CreateMM(ObjPagPDF, 30.0, PosY);

                TLM.NewRow();
                col1.Add(new Root.Reports.RepString(FDrop, Empresa.Nome));

                TLM.NewRow();
                col1.Add(new Root.Reports.RepString(FDrop, FDescDeptContab));

                TLM.NewRow();
                col1.Add(new Root.Reports.RepString(FDrop, "SETOR DE CONTABILIDADE"));
            }
            PosY = PosY + 40.0;
            string dados;
            using (TLM = new Root.Reports.ListLayoutManager(objPDF))
            {
                //Formatação do Borda vertical e do fundo da tabela listagem
                TLM.tlmColumnDef_Default.penProp_BorderH = penPropBord;
                TLM.tlmCellDef_Default.penProp_Line = penPropBord;

                Root.Reports.TlmColumn col1 = new Root.Reports.TlmColumnMM(TLM, 250.0);
                col1.tlmCellDef_Default.rAlignH = 0.0;
                col1.tlmCellDef_Default.rAlignV = 0.0;

                TLM.container_CreateMM(ObjPagPDF, 14.0, PosY);

                TLM.NewRow();
                col1.Add(new Root.Reports.RepString(FDrop, "Consignados da Unidade: " + reg["UNIDADE"].ToString()));

                TLM.NewRow();
                dados = "";
                // tpRetorn "1" prints the creditor and "2" prints the employee for a pension. Any
                // other value leaves this row blank.
                if(tpRetorn.Equals("1"))
                    dados = "Credor: " + reg["CREDOR"].ToString();
                else if (tpRetorn.Equals("2"))
                    dados = "Servidor: " + reg["NOMES_SERVI"].ToString();
                col1.Add(new Root.Reports.RepString(FDrop, dados));
            }
            PosY = PosY + 40.0;
            using (TLM = new Root.Reports.ListLayoutManager(objPDF))
            {
                //Formatação do Borda vertical e do fundo da tabela listagem
                TLM.tlmColumnDef_Default.penProp_BorderH = penPropBord;
                TLM.tlmCellDef_Default.penProp_Line = penPropBord;

                Root.Reports.TlmColumn col1 = new Root.Reports.TlmColumnMM(TLM, 70.0);
                col1.tlmCellDef_Default.rAlignH = 0.0;
                col1.tlmCellDef_Default.rAlignV = 0.0;

                Root.Reports.TlmColumn col2 = new Root.Reports.TlmColumnMM(TLM, 50.0);
                col2.tlmCellDef_Default.rAlignH = 1.0;
                col2.tlmCellDef_Default.rAlignV = 1.0;

                TLM.container_CreateMM(ObjPagPDF, 43.0, PosY);

                TLM.NewRow();
                // Amounts are printed as the column values' own ToString, without the "n"
                // formatting used on the cards. Blank col1 rows add spacing between the three
                // figures for type "1".
                if (tpRetorn.Equals("1"))
                {
                    col1.Add(new Root.Reports.RepString(FDrop, "Valor bruto"));
                    col2.Add(new Root.Reports.RepString(FDrop, reg["VALOR_BRUTO"].ToString()));

                    TLM.NewRow();
                    col1.Add(new Root.Reports.RepString(FDrop, ""));

                    TLM.NewRow();
                    col1.Add(new Root.Reports.RepString(FDrop, "Taxa de administração"));
                    col2.Add(new Root.Reports.RepString(FDrop, reg["VALOR_TXADM"].ToString()));

                    TLM.NewRow();
                    col1.Add(new Root.Reports.RepString(FDrop, ""));

                    TLM.NewRow();
                    col1.Add(new Root.Reports.RepString(FDrop, "Valor líquido"));
                    col2.Add(new Root.Reports.RepString(FDrop, reg["VALOR_LIQUIDO"].ToString()));
                }
                else if (tpRetorn.Equals("2"))
                {
                    col1.Add(new Root.Reports.RepString(FDrop, "Valor da pensão"));
                    col2.Add(new Root.Reports.RepString(FDrop, reg["VALOR_PENSAO"].ToString()));
                }
            }
            PosY = PosY + 50.0;
            dados = "";
            using (TLM = new Root.Reports.ListLayoutManager(objPDF))
            {
                //Formatação do Borda vertical e do fundo da tabela listagem
                TLM.tlmColumnDef_Default.penProp_BorderH = penPropBord;
                TLM.tlmCellDef_Default.penProp_Line = penPropBord;

                Root.Reports.TlmColumn col1 = new Root.Reports.TlmColumnMM(TLM, 170.0);
                col1.tlmCellDef_Default.rAlignH = 0.0;
                col1.tlmCellDef_Default.rAlignV = 0.0;
                // MultiLine lets the long history sentence wrap inside the 170 mm width instead of
                // running past it.
                col1.tlmCellDef_Default.tlmTextMode = Root.Reports.TlmTextMode.MultiLine;

                TLM.container_CreateMM(ObjPagPDF, 14.0, PosY);

                TLM.NewRow();
                col1.Add(new Root.Reports.RepString(FDrop, "Histórico:"));

                TLM.NewRow();
                col1.Add(new Root.Reports.RepString(FDrop, ""));

                TLM.NewRow();

                if (tpRetorn.Equals("1"))
                {
                    dados = "RECOLHIMENTO DE CONSIGNAÇÃO DE SERVIDORES DA FOPAG, RELATIVO AO PAGAMENTO DA COMPETÊNCIA: " + reg["COMPETENCIA"].ToString();
                    // Only numeric codes above 1 add a suffix. For example, FTipo "4" gives "
                    // (FÉRIAS)", while "1", empty or non-numeric codes, and codes above 5 add
                    // nothing.
                    if (comum.Funcoes.StrToIntDef(FTipo, 0) > 1) {
                        if (FTipo.Equals("2")) dados += " (ANTECIPACAO DO DECIMO)";
                        if (FTipo.Equals("3")) dados += " (DECIMO TERCEIRO)";
                        if (FTipo.Equals("4")) dados += " (FÉRIAS)";
                        if (FTipo.Equals("5")) dados += " (RESCISÃO)";
                    }
                }
                else if (tpRetorn.Equals("2"))
                    dados = "RECOLHIMENTO DE PENSÃO ALIMENTÍCIA DEDUZIDA DO SERVIDOR: " + reg["NOMES_SERVI"].ToString() + ", RELATIVO AO PAGAMENTO DA COMPETÊNCIA: " + reg["COMPE_PENSAO"].ToString();
                // The period is appended in every case, so an unrecognised tpRetorn yields a
                // history of just ".".
                dados = dados + ".";
                col1.Add(new Root.Reports.RepString(FDrop, dados));
            }
        }

        /// <summary>
        /// Builds the statement report at font size 10, with one page per source row and no
        /// grouping. tpRetorn chooses which columns are read, so the table must contain the columns
        /// for that type.
        /// </summary>
        public Root.Reports.Report getFichasExtra(string tpRetorn)
        {
            Root.Reports.Report objpdf;
            Root.Reports.Page objpagpdf = null;
            objpdf = new Root.Reports.Report(new Root.Reports.PdfFormatter());
            FDef = new Root.Reports.FontDef(objpdf, Root.Reports.FontDef.StandardFont.TimesRoman);
            FDrop = new Root.Reports.FontProp(FDef, 10);
            double posLinha = 10.0;
            foreach (DataRow dr in tblDados.Rows)
            {
                // Each row gets a fresh page, and every statement starts at y = 10 mm.
                objpagpdf = new Root.Reports.Page(objpdf);
                preencExtra(posLinha, ref objpdf, ref objpagpdf, dr, tpRetorn);
            }
            return objpdf;
        }
    }
}
