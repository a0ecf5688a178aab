/*
 * Builds a Root.Reports PDF of payment receipts, one receipt layout per row of the data table
 * given to the constructor. getRecibPDF creates the report and the shared font, then for each row
 * either draws two identical copies of the receipt on one page (mode "1", via montVlrFixo at Y
 * offsets 10 and 155 mm) or one taller copy on its own page (any other mode, via montVlrFixo2).
 * Both drawing methods place absolutely positioned tables for the title, amounts, receipt text,
 * place and date, and payee, and use criaCxText for single-cell captions. All of them share the
 * mutable FDrop font and set its size, bold and italic before each block, so the style of each
 * block depends on the order of those assignments. Logo and signature images come from the two
 * public streams, and each is skipped when its stream is null.
 */
using System.IO;
using System.Data;
using Root.Reports;
using System;


namespace comum
{
    public class ReciboPDF
    {
        /// <summary>
        /// Helvetica font definition created in getRecibPDF; FDrop is built on it.
        /// </summary>
        private FontDef FDef;
        /// <summary>
        /// Shared font properties used by every RepString in this class; methods change rSizeMM,
        /// bBold and bItalic in place, so whatever a block sets stays in effect for the next block
        /// until something resets it.
        /// </summary>
        private FontProp FDrop;
        /// <summary>
        /// Rows to render; each row produces one receipt (two copies in mode "1"), read by column
        /// name such as TIT1, BRUTO, ISS and HISTORICO.
        /// </summary>
        private DataTable tblDados;
        /// <summary>
        /// Optional logo image stream; when set before getRecibPDF it is drawn as a 10x10 mm image
        /// near the top left of every receipt copy.
        /// </summary>
        public MemoryStream LogoEsq = null;
        /// <summary>
        /// Optional signature image stream, drawn as a 100x40 mm image above the signature line of
        /// every copy when not null.
        /// </summary>
        public MemoryStream ImagAss = null;
        /// <summary>
        /// Layout mode: "1" selects two copies per page with montVlrFixo, and any other value
        /// selects one copy per page with montVlrFixo2.
        /// </summary>
        private string FMod = "1";


        /// <summary>
        /// Only modRec and tblDados are kept; modRec decides the layout in getRecibPDF, and a null
        /// modRec makes the FMod.Equals calls there throw a NullReferenceException.
        /// </summary>
        public ReciboPDF(DataTable tblDados, DataTable tblItens, string natJur, string cnpjDec, string modRec)
        {
            FMod = modRec;
            this.tblDados = tblDados;
        }

        /// <summary>
        /// Draws a one-column table at (PosX, PosY) mm with width Taman mm, holding an optional
        /// title row and a value row, both in the current FDrop style. Callers set FDrop size and
        /// bold before calling and restore them afterwards.
        /// </summary>
        private void criaCxText(bool comBord, double Taman, ref Report objPDF, 
            ref Page ObjPagPDF, char alinh, double PosX, double PosY, string TitCpo, string VlrCpo)
        {
            using (ListLayoutManager layManTable = new ListLayoutManager(objPDF))
            {
                // Border pen width is 0.03 mm when comBord is true, otherwise 0; the same width is
                // used for the horizontal border, the cell lines and the left line.
                double TamBor = 0;
                if (comBord)
                    TamBor = 0.03;

                PenProp penPropBorder = new PenPropMM(objPDF, TamBor);
                PenProp penPropLine = new PenPropMM(objPDF, TamBor);
                layManTable.tlmColumnDef_Default.penProp_BorderH = penPropBorder;
                layManTable.tlmCellDef_Default.penProp_Line = penPropLine;

                TlmColumn clm = new TlmColumnMM(layManTable, Taman);
                // 'C' centres the text, 'E' puts it at the left and top (0), and any other
                // character, including the 'D' the callers pass, puts it at the right and bottom
                // (1).
                if (alinh.ToString().Equals("C"))
                {
                    clm.tlmCellDef_Default.rAlignH = 0.5;
                    clm.tlmCellDef_Default.rAlignV = 0.5;
                }
                else if (alinh.ToString().Equals("E"))
                {
                    clm.tlmCellDef_Default.rAlignH = 0;
                    clm.tlmCellDef_Default.rAlignV = 0;
                }
                else
                {
                    clm.tlmCellDef_Default.rAlignH = 1;
                    clm.tlmCellDef_Default.rAlignV = 1;
                }
                clm.tlmCellDef_Default.penProp_LineLeft = penPropBorder;
            
                // The container must be placed on the page after the columns are defined and
                // before rows are added, the same order every table in this class follows.
                layManTable.container_CreateMM(ObjPagPDF, PosX, PosY);

                // The title row is added only when TitCpo is not blank after trimming, so "" or
                // spaces give a single value row; a null TitCpo would throw on Trim.
                if(!TitCpo.Trim().Equals(""))
                {
                    layManTable.NewRow();
                    clm.Add(new RepString(FDrop, TitCpo));
                }
                
                layManTable.NewRow();
                clm.Add(new RepString(FDrop, VlrCpo));
            }
        }

        /// <summary>
        /// Draws one complete receipt copy of the two-per-page layout, starting at Y = PosInic mm.
        /// The Y cursor PosPagY advances by fixed steps, so each block's position is PosInic plus a
        /// constant. For PosInic 10, the caption is at Y 13, amounts at 22, text at 57, place and
        /// date at 92 and the payee block at 115. The border box is drawn last from PosInic.
        /// </summary>
        private void montVlrFixo(double PosInic, DataRow regDados, ref Report objPDF, ref Page ObjPagPDF)
        {
            double TamBord = 0.3;
            PenPropMM penBordBox = new PenPropMM(objPDF, TamBord);

            // PosPagY is the running vertical position in mm; every block below is placed relative
            // to it, and it is reset to PosInic before the outer box.
            double PosPagY = PosInic;

            // The logo sits at X 13 mm, 11 mm below the top of the copy.
            if(LogoEsq != null)
                ObjPagPDF.AddMM(13.0f, (float)PosInic + 11f,
                    new RepImageMM(LogoEsq, 10.0f, 10.0f));

            // The signature image sits 125 mm below the top of the copy, over the signature line
            // of the payee block.
            if (ImagAss != null)
                ObjPagPDF.AddMM(30f, (float)PosInic + 125,
                    new RepImageMM(ImagAss, 100.0f, 40.0f));

            //--------------------- Titulo----------------------
            using (ListLayoutManager layManTable = new ListLayoutManager(objPDF))
            {
                PenProp penPropBorder = new PenPropMM(objPDF, 0);
                PenProp penPropLine = new PenPropMM(objPDF, 0);
                layManTable.tlmColumnDef_Default.penProp_BorderH = penPropBorder;
                layManTable.tlmCellDef_Default.penProp_Line = penPropLine;
                TlmColumn clm = new TlmColumnMM(layManTable, 180);
                clm.tlmCellDef_Default.rAlignH = 0;
                clm.tlmCellDef_Default.rAlignV = 0;

                // The title column starts at X 23 mm, to the right of the 10 mm logo at X 13.
                layManTable.container_CreateMM(ObjPagPDF, 23, PosPagY);

                // The title lines are 2 mm high; TIT1 and TIT2 are bold and TIT3 is regular.
                FDrop.rSizeMM = 2;
                FDrop.bBold = true;
                layManTable.NewRow();
                clm.Add(new RepString(FDrop, regDados["TIT1"].ToString()));
                layManTable.NewRow();
                clm.Add(new RepString(FDrop, regDados["TIT2"].ToString()));
                FDrop.bBold = false;
                layManTable.NewRow();
                clm.Add(new RepString(FDrop, regDados["TIT3"].ToString()));
            }
            //--------------------- FIM Titulo----------------------
            
            PosPagY += 2;
            FDrop.rSizeMM = 4;
            FDrop.bBold = true;
            // The caption is 4 mm bold; with 'D' it is right-aligned inside a 100 mm cell at X 94
            // mm, so it ends at about X 194.
            criaCxText(false, 100, ref objPDF, ref ObjPagPDF, 'D', 94, PosPagY + 1, "", "RECIBO");
            FDrop.bBold = false;
            FDrop.rSizeMM = 2;

            //---------------------- RET INSS E INFOS VALORES ---------------
            PosPagY += 10;
            using (ListLayoutManager layManTable = new ListLayoutManager(objPDF))
            {
                PenProp penPropBorder = new PenPropMM(objPDF, 0);
                PenProp penPropLine = new PenPropMM(objPDF, 0);
                layManTable.tlmColumnDef_Default.penProp_BorderH = penPropBorder;
                layManTable.tlmCellDef_Default.penProp_Line = penPropLine;
                TlmColumn clmItem = new TlmColumnMM(layManTable, 27);
                TlmColumn clmValor = new TlmColumnMM(layManTable, 17);

                // The amounts table sits at the right edge: X 149 mm with 27 mm label and 17 mm
                // value columns, ending at 193 mm.
                layManTable.container_CreateMM(ObjPagPDF, 149, PosPagY);

                FDrop.bBold = true;
                clmItem.tlmCellDef_Default.rAlignH = 0;
                clmItem.tlmCellDef_Default.rAlignV = 0;
                clmValor.tlmCellDef_Default.rAlignH = 1;
                // Labels are aligned to the left and values to the right, so the numbers line up
                // on the right edge.
                clmValor.tlmCellDef_Default.rAlignV = 1;

                //--------------------- RET INSS ----------------------
                double VlrDesc = Funcoes.StrToCurrDef(regDados["ISS"].ToString(), 0)
                    + Funcoes.StrToCurrDef(regDados["PREVI"].ToString(), 0)
                    + Funcoes.StrToCurrDef(regDados["IRRF"].ToString(), 0)
                    + Funcoes.StrToCurrDef(regDados["OUTROS"].ToString(), 0);
                
                FDrop.bBold = false;
                // When the sum of ISS, PREVI, IRRF and OUTROS is above zero, each deduction is
                // itemised and the net value is BRUTO minus that sum. Example: BRUTO 1000, ISS 50,
                // PREVI 110 and the rest 0 give VlrDesc 160 and "Liquido a Receber" 840.00 in "n"
                // format. A sum of zero or less shows only the gross value.
                if (VlrDesc > 0)
                {

                    layManTable.NewRow();
                    clmItem.Add(new RepString(FDrop, "Valor Bruto"));
                    clmValor.Add(new RepString(FDrop, Funcoes.StrToCurrDef(regDados["BRUTO"].ToString(), 0).ToString("n")));

                    layManTable.NewRow();
                    clmItem.Add(new RepString(FDrop, "ISS"));
                    clmValor.Add(new RepString(FDrop, Funcoes.StrToCurrDef(regDados["ISS"].ToString(), 0).ToString("n")));

                    layManTable.NewRow();
                    clmItem.Add(new RepString(FDrop, "Previdencia Oficial"));
                    clmValor.Add(new RepString(FDrop, Funcoes.StrToCurrDef(regDados["PREVI"].ToString(), 0).ToString("n")));

                    layManTable.NewRow();
                    clmItem.Add(new RepString(FDrop, "IRRF"));
                    clmValor.Add(new RepString(FDrop, Funcoes.StrToCurrDef(regDados["IRRF"].ToString(), 0).ToString("n")));

                    layManTable.NewRow();
                    clmItem.Add(new RepString(FDrop, "Outros Descontos"));
                    clmValor.Add(new RepString(FDrop, Funcoes.StrToCurrDef(regDados["OUTROS"].ToString(), 0).ToString("n")));

                    layManTable.NewRow();
                    clmItem.Add(new RepString(FDrop, "Liquido a Receber"));
                    clmValor.Add(new RepString(FDrop, 
                        (Funcoes.StrToCurrDef(regDados["BRUTO"].ToString(), 0) - VlrDesc).ToString("n")));
                }
                else
                {
                    // Without deductions the value column is widened to 30 mm and the label column
                    // narrowed to 4 mm, keeping the same 149 mm start. The gross value appears in
                    // bold italic 3 mm text as "R$ " plus the amount, on the third of six rows.
                    // The empty-string rows only take up vertical space.
                    clmItem.rWidthMM = 4;
                    clmValor.rWidthMM = 30;
                    FDrop.bBold = true;
                    FDrop.bItalic = true;
                    FDrop.rSizeMM = 3;
                    layManTable.NewRow();
                    clmItem.Add(new RepString(FDrop, ""));

                    layManTable.NewRow();
                    clmItem.Add(new RepString(FDrop, ""));

                    layManTable.NewRow();
                    clmValor.Add(new RepString(FDrop, "R$ " + Funcoes.StrToCurrDef(regDados["BRUTO"].ToString(), 0).ToString("n")));

                    layManTable.NewRow();
                    clmItem.Add(new RepString(FDrop, ""));

                    layManTable.NewRow();
                    clmItem.Add(new RepString(FDrop, ""));

                    layManTable.NewRow();
                    clmItem.Add(new RepString(FDrop, ""));
                }
            }
            //---------------------- FIM INFOS VALORES ---------------

            PosPagY += 35;
            // Clears the italic and 3 mm size that the no-deduction branch may have set, so the
            // receipt text is not drawn in that style.
            FDrop.bBold = false;
            FDrop.bItalic = false;
            FDrop.rSizeMM = 2;
            //--------------------- CONTEUDO----------------------
            using (ListLayoutManager layManTable = new ListLayoutManager(objPDF))
            {
                PenProp penPropBorder = new PenPropMM(objPDF, 0);
                PenProp penPropLine = new PenPropMM(objPDF, 0);
                layManTable.tlmColumnDef_Default.penProp_BorderH = penPropBorder;
                layManTable.tlmCellDef_Default.penProp_Line = penPropLine;
                TlmColumn clm = new TlmColumnMM(layManTable, 170);
                clm.tlmCellDef_Default.rAlignH = 0;
                clm.tlmCellDef_Default.rAlignV = 0;
                clm.tlmCellDef_Default.penProp_LineLeft = penPropBorder;
                // BreakWords wraps the long sentences inside the 170 mm column; the leading spaces
                // in each string indent the first line.
                clm.tlmCellDef_Default.tlmTextMode = TlmTextMode.BreakWords;

                layManTable.container_CreateMM(ObjPagPDF, 20, PosPagY);

                // Builds the body sentence from TIT1, BRUTO formatted with "n", the result of
                // Funcoes.getExtenso for the same BRUTO value in parentheses, and HISTORICO.
                // DataRow.ToString on a DBNull value gives an empty string, and a missing column
                // name throws.
                layManTable.NewRow();
                clm.Add(new RepString(FDrop, "                                                     Recebi(emos) da Tesouraria da "
                    + regDados["TIT1"].ToString() + ", a importância supra mencionada de " 
                    + Funcoes.StrToCurrDef(regDados["BRUTO"].ToString(), 0).ToString("n") + " (" 
                    + Funcoes.getExtenso(Funcoes.StrToCurrDef(regDados["BRUTO"].ToString(), 0)) + "), "
                    + regDados["HISTORICO"].ToString() + "."));

                // The empty row works as a blank line between the two paragraphs.
                layManTable.NewRow();
                clm.Add(new RepString(FDrop, ""));


                layManTable.NewRow();
                clm.Add(new RepString(FDrop, "                                                     Por ser verdade firmo(amos), o presente RECIBO em duas(02) vias de igual teor e forma, para uma só"
                    + " validade, dando plena e total quitação."));
            }

            PosPagY += 35;
            FDrop.rSizeMM = 2;
            FDrop.bBold = false;
            // Place and date text from LOCAL_DATA with a period added, right-aligned in a 170 mm
            // cell at X 20, so it ends near the right margin.
            criaCxText(false, 170, ref objPDF, ref ObjPagPDF, 'D', 20, PosPagY, "", regDados["LOCAL_DATA"].ToString() + ".");
            FDrop.bBold = false;
            FDrop.rSizeMM = 2;

            // The payee block begins 23 mm below the place and date: a row of underscores forms
            // the signature line, followed by label and value rows for name, CNPJ/CPF, address and
            // phone.
            PosPagY += 23;
            using (ListLayoutManager layManTable = new ListLayoutManager(objPDF))
            {
                PenProp penPropBorder = new PenPropMM(objPDF, 0);
                PenProp penPropLine = new PenPropMM(objPDF, 0);
                layManTable.tlmColumnDef_Default.penProp_BorderH = penPropBorder;
                layManTable.tlmCellDef_Default.penProp_Line = penPropLine;
                TlmColumn clm1 = new TlmColumnMM(layManTable, 20);
                TlmColumn clm2 = new TlmColumnMM(layManTable, 200);
                layManTable.container_CreateMM(ObjPagPDF, 20, PosPagY);
                FDrop.bBold = true;
                clm1.tlmCellDef_Default.rAlignH = 0;
                clm1.tlmCellDef_Default.rAlignV = 0;
                clm2.tlmCellDef_Default.rAlignH = 0;
                clm2.tlmCellDef_Default.rAlignV = 0;

                FDrop.bBold = false;
                layManTable.NewRow();
                clm1.Add(new RepString(FDrop, ""));
                clm2.Add(new RepString(FDrop, "____________________________________________________"));

                layManTable.NewRow();
                clm1.Add(new RepString(FDrop, "Favorecido:"));
                clm2.Add(new RepString(FDrop, regDados["DESCR_FAVOR"].ToString()));

                layManTable.NewRow();
                clm1.Add(new RepString(FDrop, "CNPJ/CPF:"));
                clm2.Add(new RepString(FDrop, regDados["CNPJ_FAVOR"].ToString()));
                
                layManTable.NewRow();
                clm1.Add(new RepString(FDrop, "Endereço:"));
                clm2.Add(new RepString(FDrop, regDados["ENDER_FAVOR"].ToString()));

                layManTable.NewRow();
                clm1.Add(new RepString(FDrop, "Telefone:"));
                clm2.Add(new RepString(FDrop, regDados["FONE_FAVOR"].ToString()));
            }
            //--------------------- FIM CONTEUDO----------------------

            PosPagY = (float)PosInic;
            // The outer frame is drawn after the content, at the top of the copy. It is a 185 mm
            // column at X 12 with 0.3 mm pens, and its three empty rows at font sizes 10, 22 and
            // 90 set the row heights, so horizontal lines divide the title, caption and body
            // areas.
            using (ListLayoutManager layManTable = new ListLayoutManager(objPDF))
            {
                PenProp penPropBorder = new PenPropMM(objPDF, TamBord);
                PenProp penPropLine = new PenPropMM(objPDF, TamBord);
                layManTable.tlmColumnDef_Default.penProp_BorderH = penPropBorder;
                layManTable.tlmCellDef_Default.penProp_Line = penPropLine;
                TlmColumn clm = new TlmColumnMM(layManTable, 185);
                clm.tlmCellDef_Default.rAlignH = 0.5f;
                clm.tlmCellDef_Default.rAlignV = 0.5f;

                layManTable.container_CreateMM(ObjPagPDF, 12, PosPagY);

                FDrop.rSizeMM = 10;
                layManTable.NewRow();
                clm.Add(new RepString(FDrop, ""));
                FDrop.rSizeMM = 22;
                layManTable.NewRow();
                clm.Add(new RepString(FDrop, ""));
                FDrop.rSizeMM = 90;
                layManTable.NewRow();
                clm.Add(new RepString(FDrop, ""));
            }
        }

        /// <summary>
        /// Draws the one-per-page receipt layout, which has the same blocks as montVlrFixo with
        /// larger gaps. It adds the receipt number to the caption, puts the address on two rows,
        /// and uses a frame with a single 18 mm row around the header. For PosInic 10, the title is
        /// at Y 14, caption at 40, amounts at 64, text at 109, place and date at 164 and payee
        /// block at 217.
        /// </summary>
        private void montVlrFixo2(double PosInic, DataRow regDados, ref Report objPDF, ref Page ObjPagPDF)
        {
            double TamBord = 0.3;
            PenPropMM penBordBox = new PenPropMM(objPDF, TamBord);

            // This layout starts its content 4 mm below PosInic, so the title sits inside the 18
            // mm frame drawn at the end.
            double PosPagY = PosInic + 4;

            if (LogoEsq != null)
                ObjPagPDF.AddMM(18.0f, (float)PosInic + 15f,
                    new RepImageMM(LogoEsq, 10.0f, 10.0f));

            // The signature image is 228 mm down, lining up with the signature line of the lower
            // payee block in this layout.
            if (ImagAss != null)
                ObjPagPDF.AddMM(30f, (float)PosInic + 228,
                    new RepImageMM(ImagAss, 100.0f, 40.0f));

            //--------------------- Titulo----------------------
            using (ListLayoutManager layManTable = new ListLayoutManager(objPDF))
            {
                PenProp penPropBorder = new PenPropMM(objPDF, 0);
                PenProp penPropLine = new PenPropMM(objPDF, 0);
                layManTable.tlmColumnDef_Default.penProp_BorderH = penPropBorder;
                layManTable.tlmCellDef_Default.penProp_Line = penPropLine;
                TlmColumn clm = new TlmColumnMM(layManTable, 180);
                clm.tlmCellDef_Default.rAlignH = 0;
                clm.tlmCellDef_Default.rAlignV = 0;

                layManTable.container_CreateMM(ObjPagPDF, 28, PosPagY);

                FDrop.rSizeMM = 2;
                FDrop.bBold = true;
                layManTable.NewRow();
                clm.Add(new RepString(FDrop, regDados["TIT1"].ToString()));
                layManTable.NewRow();
                clm.Add(new RepString(FDrop, regDados["TIT2"].ToString()));
                FDrop.bBold = false;
                layManTable.NewRow();
                clm.Add(new RepString(FDrop, regDados["TIT3"].ToString()));
            }
            //--------------------- FIM Titulo----------------------

            PosPagY += 25;
            FDrop.rSizeMM = 4;
            FDrop.bBold = true;
            // The caption is centred ('C') across the 185 mm width at X 12, matching the frame,
            // and includes NUMER_RECIB after "RECIBO Nº ".
            criaCxText(false,185, ref objPDF, ref ObjPagPDF, 'C', 12, PosPagY + 1, "",
                "RECIBO Nº " + regDados["NUMER_RECIB"].ToString());
            FDrop.bBold = false;
            FDrop.rSizeMM = 2;

            //---------------------- RET INSS E INFOS VALORES ---------------
            PosPagY += 25;
            using (ListLayoutManager layManTable = new ListLayoutManager(objPDF))
            {
                PenProp penPropBorder = new PenPropMM(objPDF, 0);
                PenProp penPropLine = new PenPropMM(objPDF, 0);
                layManTable.tlmColumnDef_Default.penProp_BorderH = penPropBorder;
                layManTable.tlmCellDef_Default.penProp_Line = penPropLine;
                TlmColumn clmItem = new TlmColumnMM(layManTable, 27);
                TlmColumn clmValor = new TlmColumnMM(layManTable, 17);

                layManTable.container_CreateMM(ObjPagPDF, 149, PosPagY);

                FDrop.bBold = true;
                clmItem.tlmCellDef_Default.rAlignH = 0;
                clmItem.tlmCellDef_Default.rAlignV = 0;
                clmValor.tlmCellDef_Default.rAlignH = 1;
                clmValor.tlmCellDef_Default.rAlignV = 1;

                //--------------------- RET INSS ----------------------
                double VlrDesc = Funcoes.StrToCurrDef(regDados["ISS"].ToString(), 0)
                    + Funcoes.StrToCurrDef(regDados["PREVI"].ToString(), 0)
                    + Funcoes.StrToCurrDef(regDados["IRRF"].ToString(), 0)
                    + Funcoes.StrToCurrDef(regDados["OUTROS"].ToString(), 0);

                FDrop.bBold = false;
                // This branch works as in montVlrFixo: it itemises the deductions and shows the
                // net value when their sum is above zero; otherwise it shows only "R$ " plus the
                // gross value in bold italic.
                if (VlrDesc > 0)
                {

                    layManTable.NewRow();
                    clmItem.Add(new RepString(FDrop, "Valor Bruto"));
                    clmValor.Add(new RepString(FDrop, Funcoes.StrToCurrDef(regDados["BRUTO"].ToString(), 0).ToString("n")));

                    layManTable.NewRow();
                    clmItem.Add(new RepString(FDrop, "ISS"));
                    clmValor.Add(new RepString(FDrop, Funcoes.StrToCurrDef(regDados["ISS"].ToString(), 0).ToString("n")));

                    layManTable.NewRow();
                    clmItem.Add(new RepString(FDrop, "Previdencia Oficial"));
                    clmValor.Add(new RepString(FDrop, Funcoes.StrToCurrDef(regDados["PREVI"].ToString(), 0).ToString("n")));

                    layManTable.NewRow();
                    clmItem.Add(new RepString(FDrop, "IRRF"));
                    clmValor.Add(new RepString(FDrop, Funcoes.StrToCurrDef(regDados["IRRF"].ToString(), 0).ToString("n")));

                    layManTable.NewRow();
                    clmItem.Add(new RepString(FDrop, "Outros Descontos"));
                    clmValor.Add(new RepString(FDrop, Funcoes.StrToCurrDef(regDados["OUTROS"].ToString(), 0).ToString("n")));

                    layManTable.NewRow();
                    clmItem.Add(new RepString(FDrop, "Liquido a Receber"));
                    clmValor.Add(new RepString(FDrop,
                        (Funcoes.StrToCurrDef(regDados["BRUTO"].ToString(), 0) - VlrDesc).ToString("n")));
                }
                else
                {
                    clmItem.rWidthMM = 4;
                    clmValor.rWidthMM = 30;
                    FDrop.bBold = true;
                    FDrop.bItalic = true;
                    FDrop.rSizeMM = 3;
                    layManTable.NewRow();
                    clmItem.Add(new RepString(FDrop, ""));

                    layManTable.NewRow();
                    clmItem.Add(new RepString(FDrop, ""));

                    layManTable.NewRow();
                    clmValor.Add(new RepString(FDrop, "R$ " + Funcoes.StrToCurrDef(regDados["BRUTO"].ToString(), 0).ToString("n")));

                    layManTable.NewRow();
                    clmItem.Add(new RepString(FDrop, ""));

                    layManTable.NewRow();
                    clmItem.Add(new RepString(FDrop, ""));

                    layManTable.NewRow();
                    clmItem.Add(new RepString(FDrop, ""));
                }
            }
            //---------------------- FIM INFOS VALORES ---------------

            PosPagY += 45;
            // Resets the italic and size changes from the no-deduction branch before the body
            // text.
            FDrop.bBold = false;
            FDrop.bItalic = false;
            FDrop.rSizeMM = 2;
            //--------------------- CONTEUDO----------------------
            using (ListLayoutManager layManTable = new ListLayoutManager(objPDF))
            {
                PenProp penPropBorder = new PenPropMM(objPDF, 0);
                PenProp penPropLine = new PenPropMM(objPDF, 0);
                layManTable.tlmColumnDef_Default.penProp_BorderH = penPropBorder;
                layManTable.tlmCellDef_Default.penProp_Line = penPropLine;
                TlmColumn clm = new TlmColumnMM(layManTable, 170);
                clm.tlmCellDef_Default.rAlignH = 0;
                clm.tlmCellDef_Default.rAlignV = 0;
                clm.tlmCellDef_Default.penProp_LineLeft = penPropBorder;
                clm.tlmCellDef_Default.tlmTextMode = TlmTextMode.BreakWords;

                layManTable.container_CreateMM(ObjPagPDF, 20, PosPagY);

                layManTable.NewRow();
                clm.Add(new RepString(FDrop, "                                                     Recebi(emos) da Tesouraria da "
                    + regDados["TIT1"].ToString() + ", a importância supra mencionada de "
                    + Funcoes.StrToCurrDef(regDados["BRUTO"].ToString(), 0).ToString("n") + " ("
                    + Funcoes.getExtenso(Funcoes.StrToCurrDef(regDados["BRUTO"].ToString(), 0)) + "), "
                    + regDados["HISTORICO"].ToString() + "."));

                layManTable.NewRow();
                clm.Add(new RepString(FDrop, ""));


                layManTable.NewRow();
                clm.Add(new RepString(FDrop, "                                                     Por ser verdade firmo(amos), o presente RECIBO em duas(02) vias de igual teor e forma, para uma só"
                    + " validade, dando plena e total quitação."));
            }

            // Place and date go 55 mm below the body start, leaving room for the wrapped
            // paragraphs in this taller layout.
            PosPagY += 55;
            FDrop.rSizeMM = 2;
            FDrop.bBold = false;
            criaCxText(false, 170, ref objPDF, ref ObjPagPDF, 'D', 20, PosPagY, "", regDados["LOCAL_DATA"].ToString() + ".");
            FDrop.bBold = false;
            FDrop.rSizeMM = 2;

            PosPagY += 53;
            using (ListLayoutManager layManTable = new ListLayoutManager(objPDF))
            {
                PenProp penPropBorder = new PenPropMM(objPDF, 0);
                PenProp penPropLine = new PenPropMM(objPDF, 0);
                layManTable.tlmColumnDef_Default.penProp_BorderH = penPropBorder;
                layManTable.tlmCellDef_Default.penProp_Line = penPropLine;
                TlmColumn clm1 = new TlmColumnMM(layManTable, 20);
                TlmColumn clm2 = new TlmColumnMM(layManTable, 200);
                layManTable.container_CreateMM(ObjPagPDF, 20, PosPagY);
                FDrop.bBold = true;
                clm1.tlmCellDef_Default.rAlignH = 0;
                clm1.tlmCellDef_Default.rAlignV = 0;
                clm2.tlmCellDef_Default.rAlignH = 0;
                clm2.tlmCellDef_Default.rAlignV = 0;

                FDrop.bBold = false;
                layManTable.NewRow();
                clm1.Add(new RepString(FDrop, ""));
                clm2.Add(new RepString(FDrop, "____________________________________________________"));

                layManTable.NewRow();
                clm1.Add(new RepString(FDrop, "Favorecido:"));
                clm2.Add(new RepString(FDrop, regDados["DESCR_FAVOR"].ToString()));

                layManTable.NewRow();
                clm1.Add(new RepString(FDrop, "CNPJ/CPF:"));
                clm2.Add(new RepString(FDrop, regDados["CNPJ_FAVOR"].ToString()));

                layManTable.NewRow();
                clm1.Add(new RepString(FDrop, "Endereço:"));
                // The address uses two columns here, ENDER1_FAVOR and ENDER2_FAVOR. The second is
                // on an unlabelled row, so the row's DataTable needs both columns, unlike the
                // two-per-page layout, which reads ENDER_FAVOR.
                clm2.Add(new RepString(FDrop, regDados["ENDER1_FAVOR"].ToString()));

                layManTable.NewRow();
                clm1.Add(new RepString(FDrop, ""));
                clm2.Add(new RepString(FDrop, regDados["ENDER2_FAVOR"].ToString()));

                layManTable.NewRow();
                clm1.Add(new RepString(FDrop, "Telefone:"));
                clm2.Add(new RepString(FDrop, regDados["FONE_FAVOR"].ToString()));
            }
            //--------------------- FIM CONTEUDO----------------------

            PosPagY = (float)PosInic;
            using (ListLayoutManager layManTable = new ListLayoutManager(objPDF))
            {
                PenProp penPropBorder = new PenPropMM(objPDF, TamBord);
                PenProp penPropLine = new PenPropMM(objPDF, TamBord);
                layManTable.tlmColumnDef_Default.penProp_BorderH = penPropBorder;
                layManTable.tlmCellDef_Default.penProp_Line = penPropLine;
                TlmColumn clm = new TlmColumnMM(layManTable, 185);
                clm.tlmCellDef_Default.rAlignH = 0.5f;
                clm.tlmCellDef_Default.rAlignV = 0.5f;

                layManTable.container_CreateMM(ObjPagPDF, 12, PosPagY);

                // A single empty row at font size 18 sets the frame height around the logo and
                // title.
                FDrop.rSizeMM = 18;
                layManTable.NewRow();
                clm.Add(new RepString(FDrop, ""));
            }
        }


        /// <summary>
        /// Returns the built, unsaved Report; the caller saves or streams it. LogoEsq and ImagAss
        /// must be set before the call, because they are read during the drawing. An empty table
        /// gives a report with no pages.
        /// </summary>
        public Report getRecibPDF()
        {
            Report objPDF = new Report(new PdfFormatter());
            Page ObjPagPDF = null;
            // The font and font properties are recreated on each call, so state left from an
            // earlier call does not carry over.
            FDef = new FontDef(objPDF, FontDef.StandardFont.Helvetica);
            // The size given here is replaced before any text is added, because both drawing
            // methods set FDrop.rSizeMM at the start of their title block.
            FDrop = new FontProp(FDef, 6);

            // InicLin is the top Y in mm of the next copy; it is 10 at the start of every row
            // because mode "1" sets it back to 10 after the second copy.
            double InicLin = 10;

            foreach (DataRow regDados in tblDados.Rows)
            {
                // Because InicLin is 10 at every check, each data row starts a new page in both
                // modes.
                if(InicLin == 10 || FMod.Equals("2"))
                    ObjPagPDF = new Page(objPDF);
                
                // In mode "1" the same row is drawn twice on one page, at Y 10 and Y 155, which
                // gives the two copies of the receipt.
                if (FMod.Equals("1"))
                {
                    montVlrFixo(InicLin, regDados, ref objPDF, ref ObjPagPDF);
                    InicLin = 155;
                    montVlrFixo(InicLin, regDados, ref objPDF, ref ObjPagPDF);
                    InicLin = 10;
                }
                else
                    montVlrFixo2(InicLin, regDados, ref objPDF, ref ObjPagPDF);
            }

            // Pages and drawing objects were added to objPDF as the rows were processed, so the
            // report is complete at this point.
            return objPDF;
        }
    }
}
