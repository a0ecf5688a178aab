/*
 * Builds a PDF with Root.Reports that holds a contribution-time declaration for each row of the
 * table given to the constructor. getCTCPdf adds three text columns to that table and loads each
 * row's item lines and summary strings through ModelPers.getTblCTC. It then calls montVlrFixo once
 * per page. montVlrFixo draws the fixed header, the employee identification rows and a frequency
 * table of at most 45 item lines per page; on the last page only, it adds the total line, the
 * certification text and the signature lines. getCTCPdf must set the font fields and the logo
 * first, because montVlrFixo only changes size and style on the shared FDrop.
 */
using Root.Reports;
using System;
using System.Data;
using System.IO;

namespace Folha.classes
{
    public class CTCInssPdf
    {

        /// <summary>
        /// Rows to certify; getCTCPdf adds the STR_PERIODO, STR_TOTAL and STR_EXTENSO columns to
        /// this table and fills them in.
        /// </summary>
        private DataTable tblDados;
        private FontDef FDef;
        /// <summary>
        /// Shared font property for every string in the report; montVlrFixo changes its size, bold
        /// and italic before each string that needs a different look.
        /// </summary>
        private FontProp FDrop;
        /// <summary>
        /// Period used for every row when not null; otherwise each row gets a new Periodo.
        /// </summary>
        private Periodo FPeriodPadrao;
        /// <summary>
        /// Logo image; when it is null, no logo is drawn.
        /// </summary>
        private MemoryStream FLogoEsq = null;

        public CTCInssPdf(DataTable tblDados, Periodo periodPadrao)
        {
            this.tblDados = tblDados;
            FPeriodPadrao = periodPadrao;
        }

        /// <summary>
        /// Draws one page for regCTC: qtdPag is this record's page count and pagCurr the page being
        /// drawn, both counted from 1. Together they choose which item rows appear and whether the
        /// closing block is drawn. Every table is placed at x = 14.1 mm and is 185 mm wide, with
        /// each block's column widths summing to 185.
        /// </summary>
        private void montVlrFixo(DataRow regCTC, ref Report objPDF, ref Page ObjPagPDF, DataTable tblItem, int qtdPag, int pagCurr, DateTime dtAssinat)
        {

            // Top of the next block in millimetres; it moves down by fixed steps to 10, 25, 32.1,
            // 39.2, 48.7 and 55.8, and on the last page to 241.8.
            double rPosY = 10;
            FDrop.rSizeMM = 1.9;

            // The logo goes at x = 16 mm, inside the 14 mm first column of the header block (14.1
            // to 28.1 mm), which receives no text.
            if (FLogoEsq != null)
                ObjPagPDF.AddMM(16, 21.6, new RepImageMM(FLogoEsq, 10, 10));

            // Bold stays on until after the company name below, so the page number and the name
            // share it.
            FDrop.bBold = true;
            ObjPagPDF.AddMM(185, 13, new RepString(FDrop, "Página " + pagCurr.ToString() + "/" + qtdPag.ToString()));

            // Each using block below creates a new manager and disposes it at the block's end, so
            // each table gets its own container at the current rPosY.
            ListLayoutManager LayMan = null;
            double ralturaLin = 9;

            using (LayMan = new ListLayoutManager(objPDF))
            {

                // All three pens are 0.2 mm: penBorder draws the horizontal borders and the outer
                // left edge, and penBorderCel draws the lines between columns.
                PenProp penBorder = new PenPropMM(objPDF, 0.2);
                PenProp penLine = new PenPropMM(objPDF, 0.2);
                PenProp penBorderCel = new PenPropMM(objPDF, 0.2);

                LayMan.tlmColumnDef_Default.penProp_BorderH = penBorder;
                LayMan.tlmCellDef_Default.penProp_Line = penLine;

                TlmColumn L1C1 = new TlmColumnMM(LayMan, 14);
                L1C1.tlmCellDef_Default.rAlignH = 0.5;
                L1C1.tlmCellDef_Default.rAlignV = 0.5;
                L1C1.tlmCellDef_Default.penProp_LineLeft = penBorder;
                L1C1.tlmCellDef_Default.penProp_LineRight = penBorderCel;

                TlmColumn L1C2 = new TlmColumnMM(LayMan, 171);
                L1C2.tlmCellDef_Default.rAlignH = 0.0;
                L1C2.tlmCellDef_Default.rAlignV = 0.0;
                L1C2.tlmCellDef_Default.penProp_LineLeft = penBorderCel;

                LayMan.container_CreateMM(ObjPagPDF, 14.1, rPosY);
                LayMan.NewRow();

                // The name is bold, the CNPJ line italic and the title bold again; FDrop is
                // switched just before each of these strings.
                L1C2.Add(new RepString(FDrop, Empresa.Nome));
                L1C2.NewLine(ralturaLin);

                FDrop.bBold = false;
                FDrop.bItalic = true;

                L1C2.Add(new RepString(FDrop, "CNPJ: " + Componentes.SYRELIN.Bases.Funcao.FmtCNPJ_CPF(Empresa.Cnpj)));
                L1C2.NewLine(ralturaLin);

                FDrop.bBold = true;
                FDrop.bItalic = false;
                L1C2.Add(new RepString(FDrop, "DECLARAÇÃO DE TEMPO DE CONTRIBUIÇÃO para os efeitos da Lei nº 6.226/75, com as alterações da Lei nº 6.864/80"));
                FDrop.bBold = false;
                FDrop.bItalic = true;

                L1C2.NewLine(ralturaLin);
                // STR_PERIODO is filled in by getCTCPdf before this method runs.
                L1C2.Add(new RepString(FDrop, "Fonte de informação: Departamento de Recursos Humanos        Período compreendido: "
                    + regCTC["STR_PERIODO"].ToString()));

            }

            // A 15 mm step clears the four-line header block.
            rPosY += 15;

            FDrop.bItalic = false;
            FDrop.bBold = false;

            using (LayMan = new ListLayoutManager(objPDF))
            {

                PenProp penBorder = new PenPropMM(objPDF, 0.2);
                PenProp penLine = new PenPropMM(objPDF, 0.2);
                PenProp penBorderCel = new PenPropMM(objPDF, 0.2);

                LayMan.tlmColumnDef_Default.penProp_BorderH = penBorder;
                LayMan.tlmCellDef_Default.penProp_Line = penLine;

                TlmColumn LC1 = new TlmColumnMM(LayMan, 22);
                LC1.tlmCellDef_Default.rAlignH = 0.0;
                LC1.tlmCellDef_Default.rAlignV = 0.0;
                LC1.tlmCellDef_Default.penProp_LineLeft = penBorder;
                LC1.tlmCellDef_Default.penProp_LineRight = penBorderCel;

                TlmColumn LC2 = new TlmColumnMM(LayMan, 115);
                LC2.tlmCellDef_Default.rAlignH = 0.0;
                LC2.tlmCellDef_Default.rAlignV = 0.0;
                LC2.tlmCellDef_Default.penProp_LineLeft = penBorderCel;

                TlmColumn LC3 = new TlmColumnMM(LayMan, 24);
                LC3.tlmCellDef_Default.rAlignH = 0.0;
                LC3.tlmCellDef_Default.rAlignV = 0.0;
                LC3.tlmCellDef_Default.penProp_LineLeft = penBorderCel;

                TlmColumn LC4 = new TlmColumnMM(LayMan, 24);
                LC4.tlmCellDef_Default.rAlignH = 0.0;
                LC4.tlmCellDef_Default.rAlignV = 0.0;
                LC4.tlmCellDef_Default.penProp_LineLeft = penBorderCel;

                LayMan.container_CreateMM(ObjPagPDF, 14.1, rPosY);
                LayMan.NewRow();
                // Labels go on the first line of all four columns; then each column in turn gets
                // NewLine and its value, so every value sits on a second line under its label.
                LC1.Add(new RepString(FDrop, "Matrícula:"));
                LC2.Add(new RepString(FDrop, "Nome:"));
                LC3.Add(new RepString(FDrop, "CPF:"));
                LC4.Add(new RepString(FDrop, "Pis/Pasep:"));
                LC1.NewLine(ralturaLin);

                LC1.Add(new RepString(FDrop, regCTC["CODIG_VINCU"].ToString()));
                LC2.NewLine(ralturaLin);

                LC2.Add(new RepString(FDrop, regCTC["NOMES_SERVI"].ToString()));
                LC3.NewLine(ralturaLin);

                LC3.Add(new RepString(FDrop, Componentes.SYRELIN.Bases.Funcao.FmtCNPJ_CPF(regCTC["CPF_SERVI"].ToString())));
                LC4.NewLine(ralturaLin);

                LC4.Add(new RepString(FDrop, Componentes.SYRELIN.Bases.Funcao.FmtPasep(regCTC["PASEP_SERVI"].ToString())));

            }

            // Each two-line identification block takes 7.1 mm.
            rPosY += 7.1;

            using (LayMan = new ListLayoutManager(objPDF))
            {

                PenProp penBorder = new PenPropMM(objPDF, 0.2);
                PenProp penLine = new PenPropMM(objPDF, 0.2);
                PenProp penBorderCel = new PenPropMM(objPDF, 0.2);

                LayMan.tlmColumnDef_Default.penProp_BorderH = penBorder;
                LayMan.tlmCellDef_Default.penProp_Line = penLine;

                TlmColumn LC1 = new TlmColumnMM(LayMan, 22);
                LC1.tlmCellDef_Default.rAlignH = 0.0;
                LC1.tlmCellDef_Default.rAlignV = 0.0;
                LC1.tlmCellDef_Default.penProp_LineLeft = penBorder;
                LC1.tlmCellDef_Default.penProp_LineRight = penBorderCel;

                TlmColumn LC2 = new TlmColumnMM(LayMan, 81.5);
                LC2.tlmCellDef_Default.rAlignH = 0.0;
                LC2.tlmCellDef_Default.rAlignV = 0.0;
                LC2.tlmCellDef_Default.penProp_LineLeft = penBorderCel;

                TlmColumn LC3 = new TlmColumnMM(LayMan, 81.5);
                LC3.tlmCellDef_Default.rAlignH = 0.0;
                LC3.tlmCellDef_Default.rAlignV = 0.0;
                LC3.tlmCellDef_Default.penProp_LineLeft = penBorderCel;

                LayMan.container_CreateMM(ObjPagPDF, 14.1, rPosY);
                LayMan.NewRow();
                LC1.Add(new RepString(FDrop, "Dt. Nascimento:"));
                LC2.Add(new RepString(FDrop, "Cargo:"));
                LC3.Add(new RepString(FDrop, "Função:"));
                LC1.NewLine(ralturaLin);

                // The birth date is parsed with StrToDate and printed as dd/MM/yyyy.
                LC1.Add(new RepString(FDrop, comum.Funcoes.StrToDate(regCTC["DTNAS_SERVI"].ToString()).ToString("dd/MM/yyyy")));
                LC2.NewLine(ralturaLin);

                LC2.Add(new RepString(FDrop, regCTC["CARGO"].ToString()));
                LC3.NewLine(ralturaLin);

                LC3.Add(new RepString(FDrop, regCTC["FUNCAO"].ToString()));

            }

            rPosY = rPosY + 7.1;

            using (LayMan = new ListLayoutManager(objPDF))
            {

                PenProp penBorder = new PenPropMM(objPDF, 0.2);
                PenProp penLine = new PenPropMM(objPDF, 0.2);
                PenProp penBorderCel = new PenPropMM(objPDF, 0.2);

                LayMan.tlmColumnDef_Default.penProp_BorderH = penBorder;
                LayMan.tlmCellDef_Default.penProp_Line = penLine;

                TlmColumn LC1 = new TlmColumnMM(LayMan, 55);
                LC1.tlmCellDef_Default.rAlignH = 0.0;
                LC1.tlmCellDef_Default.rAlignV = 0.0;
                LC1.tlmCellDef_Default.penProp_LineLeft = penBorder;
                LC1.tlmCellDef_Default.penProp_LineRight = penBorderCel;

                TlmColumn LC2 = new TlmColumnMM(LayMan, 65);
                LC2.tlmCellDef_Default.rAlignH = 0.0;
                LC2.tlmCellDef_Default.rAlignV = 0.0;
                LC2.tlmCellDef_Default.penProp_LineLeft = penBorderCel;

                TlmColumn LC3 = new TlmColumnMM(LayMan, 65);
                LC3.tlmCellDef_Default.rAlignH = 0.0;
                LC3.tlmCellDef_Default.rAlignV = 0.0;
                LC3.tlmCellDef_Default.penProp_LineLeft = penBorderCel;

                LayMan.container_CreateMM(ObjPagPDF, 14.1, rPosY);
                LayMan.NewRow();
                LC1.Add(new RepString(FDrop, "Regime de Trabalho:"));
                LC2.Add(new RepString(FDrop, "Unidade Lotação:"));
                LC3.Add(new RepString(FDrop, "Departamento:"));
                LC1.NewLine(ralturaLin);

                LC1.Add(new RepString(FDrop, regCTC["DESCR_SETOR"].ToString()));
                LC2.NewLine(ralturaLin);

                LC2.Add(new RepString(FDrop, regCTC["DESCR_SECRE"].ToString()));
                LC3.NewLine(ralturaLin);

                LC3.Add(new RepString(FDrop, regCTC["DESCR_SECAO"].ToString()));

            }

            // The section title is larger (3 mm), bold and italic, and centred in one 185 mm
            // column.
            rPosY = rPosY + 9.5;
            FDrop.rSizeMM = 3;
            FDrop.bItalic = true;
            FDrop.bBold = true;

            using (LayMan = new ListLayoutManager(objPDF))
            {

                PenProp penBorder = new PenPropMM(objPDF, 0.2);
                PenProp penLine = new PenPropMM(objPDF, 0.2);
                PenProp penBorderCel = new PenPropMM(objPDF, 0.2);

                LayMan.tlmColumnDef_Default.penProp_BorderH = penBorder;
                LayMan.tlmCellDef_Default.penProp_Line = penLine;

                TlmColumn LC1 = new TlmColumnMM(LayMan, 185);
                LC1.tlmCellDef_Default.rAlignH = 0.5;
                LC1.tlmCellDef_Default.rAlignV = 0.5;
                LC1.tlmCellDef_Default.penProp_LineLeft = penBorder;
                LC1.tlmCellDef_Default.penProp_LineRight = penBorderCel;

                LayMan.container_CreateMM(ObjPagPDF, 14.1, rPosY);
                LayMan.NewRow();
                LC1.Add(new RepString(FDrop, "F R E Q U Ê N C I A"));

            }
            // The frequency table returns to the 1.9 mm plain style.
            rPosY += 7.1;
            FDrop.rSizeMM = 1.9;
            FDrop.bItalic = false;
            FDrop.bBold = false;

            using (LayMan = new ListLayoutManager(objPDF))
            {

                PenProp penBorder = new PenPropMM(objPDF, 0.2);
                PenProp penLine = new PenPropMM(objPDF, 0.2);
                PenProp penBorderCel = new PenPropMM(objPDF, 0.2);

                LayMan.tlmColumnDef_Default.penProp_BorderH = penBorder;
                LayMan.tlmCellDef_Default.penProp_Line = penLine;

                // There are seven columns (40+82+12+12+12+15+12 = 185 mm); the five numeric
                // columns are centred.
                TlmColumn LC1 = new TlmColumnMM(LayMan, 40);
                LC1.tlmCellDef_Default.rAlignH = 0.0;
                LC1.tlmCellDef_Default.rAlignV = 0.0;
                LC1.tlmCellDef_Default.penProp_LineLeft = penBorder;
                LC1.tlmCellDef_Default.penProp_LineRight = penBorderCel;

                TlmColumn LC2 = new TlmColumnMM(LayMan, 82);
                LC2.tlmCellDef_Default.rAlignH = 0.0;
                LC2.tlmCellDef_Default.rAlignV = 0.0;
                LC2.tlmCellDef_Default.penProp_LineLeft = penBorderCel;

                TlmColumn LC3 = new TlmColumnMM(LayMan, 12);
                LC3.tlmCellDef_Default.rAlignH = 0.5;
                LC3.tlmCellDef_Default.rAlignV = 0.5;
                LC3.tlmCellDef_Default.penProp_LineLeft = penBorderCel;

                TlmColumn LC4 = new TlmColumnMM(LayMan, 12);
                LC4.tlmCellDef_Default.rAlignH = 0.5;
                LC4.tlmCellDef_Default.rAlignV = 0.5;
                LC4.tlmCellDef_Default.penProp_LineLeft = penBorderCel;

                TlmColumn LC5 = new TlmColumnMM(LayMan, 12);
                LC5.tlmCellDef_Default.rAlignH = 0.5;
                LC5.tlmCellDef_Default.rAlignV = 0.5;
                LC5.tlmCellDef_Default.penProp_LineLeft = penBorderCel;

                TlmColumn LC6 = new TlmColumnMM(LayMan, 15);
                LC6.tlmCellDef_Default.rAlignH = 0.5;
                LC6.tlmCellDef_Default.rAlignV = 0.5;
                LC6.tlmCellDef_Default.penProp_LineLeft = penBorderCel;

                TlmColumn LC7 = new TlmColumnMM(LayMan, 12);
                LC7.tlmCellDef_Default.rAlignH = 0.5;
                LC7.tlmCellDef_Default.rAlignV = 0.5;
                LC7.tlmCellDef_Default.penProp_LineLeft = penBorderCel;

                LayMan.container_CreateMM(ObjPagPDF, 14.1, rPosY);
                LayMan.NewRow();
                LC1.Add(new RepString(FDrop, "ANO (Período)"));
                LC2.Add(new RepString(FDrop, "Função no exercício"));
                LC3.Add(new RepString(FDrop, "Faltas"));
                LC4.Add(new RepString(FDrop, "Licença"));
                LC5.Add(new RepString(FDrop, "Férias"));
                LC6.Add(new RepString(FDrop, "Lic.Prêmio"));
                LC7.Add(new RepString(FDrop, "Total"));

                // Item lines per page; page p shows items (p−1)·45+1 through p·45.
                int qtdLinhas = 45;
                bool naEscreve;
                int qtdLinEscr = 0;
                string varFuncao = "";

                // The first non-empty FUNCAO in the item table is kept as the fallback for rows
                // whose FUNCAO is blank.
                foreach (DataRow reg in tblItem.Rows)
                {
                    if (!reg["FUNCAO"].ToString().Equals(""))
                    {
                        varFuncao = reg["FUNCAO"].ToString();
                        break;
                    }
                }

                // The counter grows for every item, skipped or drawn, and the loop stops when it
                // reaches pagCurr·45, so page 1 ends at item 45 and page 2 at item 90.
                foreach (DataRow RowItem in tblItem.Rows)
                {

                    naEscreve = false;
                    qtdLinEscr += 1;

                    // On page 2, naEscreve is true for the first 45 items, which page 1 drew, so
                    // they are skipped; on page 1 nothing is skipped.
                    if (pagCurr == 2)
                        naEscreve = qtdLinEscr <= qtdLinhas;

                    if (!naEscreve)
                    {

                        // The fallback is written back into tblItem, so this row already holds it
                        // if it is read again for the next page.
                        if (RowItem["FUNCAO"].ToString().Equals(""))
                            RowItem["FUNCAO"] = varFuncao;

                        LayMan.NewRow();

                        LC1.Add(new RepString(FDrop, RowItem["EXERCICIO"].ToString() + " (" + RowItem["INICIO"].ToString() + "-" + RowItem["FIM"].ToString() + ")"));
                        LC2.Add(new RepString(FDrop, RowItem["FUNCAO"].ToString()));
                        // The absences column always shows "0".
                        LC3.Add(new RepString(FDrop, "0"));
                        LC4.Add(new RepString(FDrop, RowItem["LIC_SEMVCTO"].ToString()));
                        LC5.Add(new RepString(FDrop, RowItem["FERIAS"].ToString()));
                        LC6.Add(new RepString(FDrop, RowItem["LIC_PREMIO"].ToString()));
                        LC7.Add(new RepString(FDrop, RowItem["TOTAL"].ToString()));

                    }

                    if (qtdLinEscr == (pagCurr * qtdLinhas))
                    {
                        break;
                    }
                }

                // Pads the page with dash rows up to pagCurr·45 minus the counter. With 30 items
                // on a one-page record, that gives 45 − 30 = 15 dash rows. With 60 items on page
                // 2, 90 − 60 = 30 dash rows follow the 15 drawn items, filling 45 lines.
                for(int x3 = 0; x3 < ((qtdLinhas * pagCurr) - qtdLinEscr); x3++)
                {

                    LayMan.NewRow();

                    LC1.Add(new RepString(FDrop, "-"));
                    LC2.Add(new RepString(FDrop, "-"));
                    LC3.Add(new RepString(FDrop, "-"));
                    LC4.Add(new RepString(FDrop, "-"));
                    LC5.Add(new RepString(FDrop, "-"));
                    LC6.Add(new RepString(FDrop, "-"));
                    LC7.Add(new RepString(FDrop, "-"));

                }

                // Only the last page gets the total row, with the label in the first column and
                // STR_TOTAL in the last.
                if (qtdPag == pagCurr)
                {

                    LayMan.NewRow();

                    FDrop.bBold = true;
                    LC1.Add(new RepString(FDrop, "TOTAL"));
                    LC7.Add(new RepString(FDrop, regCTC["STR_TOTAL"].ToString()));

                }

            }

            // The closing block is drawn only on the last page, with rPosY moved 186 mm down to
            // 241.8 mm.
            if (qtdPag == pagCurr)
            {

                FDrop.rSizeMM = 2.3;
                FDrop.bBold = false;
                rPosY += 186;


                using (LayMan = new ListLayoutManager(objPDF))
                {

                    PenProp penBorder = new PenPropMM(objPDF, 0.2);
                    PenProp penLine = new PenPropMM(objPDF, 0.2);
                    PenProp penBorderCel = new PenPropMM(objPDF, 0.2);

                    LayMan.tlmColumnDef_Default.penProp_BorderH = penBorder;
                    LayMan.tlmCellDef_Default.penProp_Line = penLine;

                    TlmColumn LC1 = new TlmColumnMM(LayMan, 185);
                    LC1.tlmCellDef_Default.rAlignH = 0.0;
                    LC1.tlmCellDef_Default.rAlignV = 0.0;
                    LC1.tlmCellDef_Default.penProp_LineLeft = penBorder;
                    LC1.tlmCellDef_Default.penProp_LineRight = penBorderCel;
                    // Multi-line mode lets the long certification sentence run onto more lines
                    // within the 185 mm column.
                    LC1.tlmCellDef_Default.tlmTextMode = TlmTextMode.MultiLine;

                    LayMan.container_CreateMM(ObjPagPDF, 14.1, rPosY);
                    LayMan.NewRow();

                    LC1.Add(new RepString(FDrop, "CERTIFICO em face ao apurado que o interessado conta do efetivo exercício, o tempo liquido de " + regCTC["STR_EXTENSO"].ToString() + " no serviço público municipal."));
                    LC1.NewLine(ralturaLin);
                    // Empty strings after NewLine leave blank lines as vertical spacing.
                    LC1.Add(new RepString(FDrop, ""));

                    LC1.NewLine(ralturaLin);

                    LC1.Add(new RepString(FDrop, "Lavrei a Certidão"));
                    LC1.NewLine(ralturaLin);
                    // City and state pass through getPrimMaiusc, and the date prints as "dd de
                    // MMMM de yyyy". The month name comes from the current culture, and dtAssinat
                    // is the period's Data2.
                    LC1.Add(new RepString(FDrop, comum.Funcoes.getPrimMaiusc(Empresa.Cidade, true, ' ', true) + "/" + comum.Funcoes.getPrimMaiusc(Empresa.Estado, true, ' ', true) + ", "
                        + dtAssinat.ToString("dd") + " de " + dtAssinat.ToString("MMMM") + " de " + dtAssinat.ToString("yyyy")));
                    LC1.NewLine(ralturaLin);
                    LC1.Add(new RepString(FDrop, ""));

                    LC1.NewLine(ralturaLin);
                    LC1.Add(new RepString(FDrop, ""));
                    LC1.NewLine(ralturaLin);
                    LC1.Add(new RepString(FDrop, ""));

                    LC1.NewLine(ralturaLin);
                    // Two signature lines side by side; the caption line below uses runs of spaces
                    // to sit each caption under its line.
                    LC1.Add(new RepString(FDrop, "_______________________________________________                      _______________________________________________"));
                    LC1.NewLine(ralturaLin);
                    LC1.Add(new RepString(FDrop, "                            Assinatura do Servidor                                                                Carimbo e assinatura do Dirigente do Órgão"));
                    LC1.NewLine(ralturaLin);
                    LC1.Add(new RepString(FDrop, ""));
                }
            }
        }

        /// <summary>
        /// Builds the whole report, one or two pages per row of tblDados, and returns it.
        /// DataColumnCollection.Add throws when a column name already exists, so this can run only
        /// once on the same table.
        /// </summary>
        public Report getCTCPdf()
        {

            utils.inicParada("Aguarde, montando o CTC...");

            Report objPDF = new Report(new PdfFormatter());
            Page ObjPagPDF = null;

            // Logo and fonts are set before any page is drawn, since montVlrFixo reads FLogoEsq
            // and FDrop; montVlrFixo then sets FDrop's size to 1.9 mm.
            FLogoEsq = infoBD.getMSModelo("BRASAO_BRASIL");
            FDef = new FontDef(objPDF, FontDef.StandardFont.TimesRoman);
            FDrop = new FontProp(FDef, 6);

            ModelPers regTras;
            DataTable tblItem;

            // These receive, through ref, the period text, the total and the written-out total for
            // the current row from getTblCTC.
            string varPeridStr = "";
            string varTotal = "";
            string varExtenso = "";

            tblDados.Columns.Add("STR_PERIODO");
            tblDados.Columns.Add("STR_TOTAL");
            tblDados.Columns.Add("STR_EXTENSO");

            foreach (DataRow regCTC in tblDados.Rows)
            {

                // The record's first page is created before its items are loaded.
                ObjPagPDF = new Page(objPDF);

                regTras = new ModelPers();
                regTras.CodigVincu = regCTC["CODIG_VINCU"].ToString();

                Periodo per;
                if (FPeriodPadrao != null)
                    per = FPeriodPadrao;
                else
                {
                    per = new Periodo();
                }

                // getTblCTC returns the item rows, and its three strings are copied into regCTC,
                // where montVlrFixo reads them.
                tblItem = regTras.getTblCTC(per, ref varPeridStr, ref varTotal, ref varExtenso);

                regCTC["STR_PERIODO"] = varPeridStr;
                regCTC["STR_TOTAL"] = varTotal;
                regCTC["STR_EXTENSO"] = varExtenso;

                // A span of up to 16380 days between Data1 and Data2 gets one page; a longer span
                // gets two. The second page is a new Page drawn from the same item table, and both
                // pages use per.Data2 as the signing date.
                if ((per.Data2 - per.Data1).TotalDays <= 16380)
                    montVlrFixo(regCTC, ref objPDF, ref ObjPagPDF, tblItem, 1, 1, per.Data2);
                else
                {
                    montVlrFixo(regCTC, ref objPDF, ref ObjPagPDF, tblItem, 2, 1, per.Data2);

                    ObjPagPDF = new Page(objPDF);
                    montVlrFixo(regCTC, ref objPDF, ref ObjPagPDF, tblItem, 2, 2, per.Data2);
                }

                regTras = null;

            }

            // This closes the wait message opened by inicParada at the start.
            utils.finalParada();

            return objPDF;
        }
    }
}
