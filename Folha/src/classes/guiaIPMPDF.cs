/*
 * Builds a PDF report of municipal pension payment guides from a DataTable, with one page per row
 * that holds two identical copies of the guide, the second 145 mm below the first. getGuiaPDF
 * first makes sure the institute description and CNPJ are configured. For each copy it then calls
 * preencBordas to draw the box grid and logo, and preencText to fill in labels and values from the
 * same vertical origin. All drawing helpers share the FDrop font property and change its size and
 * bold flag as they go, so each step sets the size it needs before drawing. preencText may write
 * the supplementary employer cost back into the row, and the second copy then reads those updated
 * values.
 */
using System;
using System.Data;
using Root.Reports;
using comum;
using Componentes.SYRELIN.Bases;
using System.IO;

namespace Folha.classes
{
    public class guiaIPMPDF
    {
        /// <summary>
        /// Each row becomes one page; preencText reads its columns by name and may overwrite
        /// VALOR_BRUTO and VALOR_LIQUI.
        /// </summary>
        private DataTable tblDados;
        private FontDef FDef;
        /// <summary>
        /// Shared, mutable font property: size and bold changes made by one helper carry over to
        /// the next drawing call unless reset.
        /// </summary>
        private FontProp FDrop;
        /// <summary>
        /// Stays null when no logo is found, in which case preencBordas skips the image.
        /// </summary>
        private MemoryStream FLogoEsq = null;
        /// <summary>
        /// Filled from configuration in getGuiaPDF and printed in the header block of every copy.
        /// </summary>
        private String FDescrInst = "";
        private String FCnpjInst = "";

        public guiaIPMPDF(DataTable tblDados)
        {
            this.tblDados = tblDados;
        }

        /// <summary>
        /// Draws the empty grid for one guide copy whose top edge is PosInic; text is placed over
        /// it afterwards by preencText using the same origin.
        /// </summary>
        private void preencBordas(double PosInic, ref Report objPDF, ref Page ObjPagPDF)
        {
            // Used as the pen width of the visible lines, not as padding.
            double CELL_PAD_MM = 0.3;
            double ry = PosInic;
            // Logo sits at x 13, 30 x 30 mm, and preencText starts its header text at x 45 so the
            // two do not overlap.
            if (FLogoEsq != null)
                ObjPagPDF.AddMM(13, PosInic + 31, new RepImageMM( FLogoEsq, 30, 30));
            ListLayoutManager lm = null;
            var LMP = new PenPropMM(objPDF, CELL_PAD_MM); // grossura da linha
            var LMPE = new PenPropMM(objPDF, 0); // apenas para alguns lados da celula

            using (lm = new ListLayoutManager(objPDF))
            {
                lm.tlmColumnDef_Default.penProp_BorderH = LMP;
                lm.tlmCellDef_Default.penProp_Line = LMP;
                var lc1 = new TlmColumnMM(lm, 120);
                lc1.tlmCellDef_Default.rAlignH = 0.5;
                lc1.tlmCellDef_Default.rAlignV = 0.5;
                var lc2 = new TlmColumnMM(lm, 37);
                lc2.tlmCellDef_Default.rAlignH = 0.5;
                lc2.tlmCellDef_Default.rAlignV = 0.5;
                var lc3 = new TlmColumnMM(lm, 33);
                lc3.tlmCellDef_Default.rAlignH = 0.5;
                lc3.tlmCellDef_Default.rAlignV = 0.5;
                // Outer grid is 120 + 37 + 33 = 190 mm wide, starting at x 12.
                lm.container_CreateMM(ObjPagPDF, 12, ry);
                // Row height follows the font size, so empty strings at 30 mm produce three tall
                // rows without any visible text.
                FDrop.rSizeMM = 30;
                lm.NewRow(); lc1.Add(new RepString(FDrop, "")); //3 linhas
                lm.NewRow(); lc1.Add(new RepString(FDrop, "")); // folga
                lm.NewRow(); lc1.Add(new RepString(FDrop, "")); // para
                // separar se necessario
            }
            ry = PosInic;
            // Three passes, 32 mm apart, each adding three 8.65 mm rows at x 132 = 12 + 120,
            // subdividing the right 70 mm of the outer grid into the nine cells that hold fields 3
            // to 11.
            for (int i=0; i <= 2; i++)
            {
                using (lm = new ListLayoutManager(objPDF))
                {
                    lm.tlmColumnDef_Default.penProp_BorderH = LMPE;
                    lm.tlmCellDef_Default.penProp_Line = LMP;
                    var lc1 = new TlmColumnMM(lm, 70);
                    lc1.tlmCellDef_Default.rAlignH = 0.5;
                    lc1.tlmCellDef_Default.rAlignV = 0.5;
                    lc1.tlmCellDef_Default.penProp_LineLeft = LMPE;
                    lc1.tlmCellDef_Default.penProp_LineRight = LMPE;
                    lm.container_CreateMM(ObjPagPDF, 132, ry);
                    FDrop.rSizeMM = 8.65;
                    lm.NewRow(); lc1.Add(new RepString(FDrop, "")); // 3 linhas
                    lm.NewRow(); lc1.Add(new RepString(FDrop, "")); // folga
                    lm.NewRow(); lc1.Add(new RepString(FDrop, "")); // para
                    // separar
                    }
                // On the last pass ry is PosInic + 64; this splits the left 120 mm into 32 + 88 mm
                // columns, with row height coming from the 8.65 mm size left in FDrop by the loop.
                if (i == 2)
                {
                    using (lm = new ListLayoutManager(objPDF))
                    {
                        lm.tlmColumnDef_Default.penProp_BorderH = LMP;
                        lm.tlmCellDef_Default.penProp_Line = LMP;
                        var lc1 = new TlmColumnMM(lm, 32);
                        lc1.tlmCellDef_Default.rAlignH = 0.5;
                        lc1.tlmCellDef_Default.rAlignV = 0.5;
                        lc1.tlmCellDef_Default.penProp_LineRight = LMP;
                        var lc2 = new TlmColumnMM(lm, 88);
                        lc2.tlmCellDef_Default.rAlignH = 0.5;
                        lc2.tlmCellDef_Default.rAlignV = 0.5;
                        lc2.tlmCellDef_Default.penProp_LineLeft = LMPE;
                        lc2.tlmCellDef_Default.penProp_LineRight = LMPE;
                        lm.container_CreateMM(ObjPagPDF, 12, ry);
                        lm.NewRow(); lc1.Add(new RepString(FDrop, ""));
                    }
                }
                ry += 32;
            }
        }

        /// <summary>
        /// Writes one numbered field into the right-hand cells: a small top-left title and a larger
        /// right-aligned value.
        /// </summary>
        private void addColVlr(double ry, string titul, string valor, ref Report objPDF, ref Page ObjPagPDF)
        {
            using (ListLayoutManager lm = new ListLayoutManager(objPDF))
            {
                var LMPE = new PenPropMM(objPDF, 0); // apenas para alguns lados da celula
                lm.tlmColumnDef_Default.penProp_BorderH = LMPE;
                lm.tlmCellDef_Default.penProp_Line = LMPE;
                lm.tlmCellDef_Default.tlmTextMode = TlmTextMode.WordWrapWithoutLimit;
                var lc1 = new TlmColumnMM(lm, 37);
                lc1.tlmCellDef_Default.rAlignH = 0;
                lc1.tlmCellDef_Default.rAlignV = 0;
                lc1.tlmCellDef_Default.penProp_LineLeft = LMPE;
                lc1.tlmCellDef_Default.rIndentV_MM = 2;
                var lc2 = new TlmColumnMM(lm, 32);
                lc2.tlmCellDef_Default.rAlignH = 1;
                lc2.tlmCellDef_Default.rAlignV = 0.5;
                lc2.tlmCellDef_Default.penProp_LineLeft = LMPE;

                // Placed at x 132 to line up with the subdivided column; 37 + 32 = 69 mm fits
                // inside its 70 mm.
                lm.container_CreateMM(ObjPagPDF, 132, ry);
                FDrop.rSizeMM = 1.70;
                lm.NewRow();
                lc1.Add(new RepString(FDrop, titul));
                // FDrop is left at 2.20 mm after this call.
                FDrop.rSizeMM = 2.20;
                lc2.Add(new RepString(FDrop, valor));
            }
        }


        /// <summary>
        /// Writes one label/value pair of the calculation summary at column colInic; unlike
        /// addColVlr it does not set a size and draws with whatever size FDrop already has.
        /// </summary>
        private void addColBases(double colInic, double ry, string titul, string valor, ref Report objPDF, ref Page ObjPagPDF)
        {
            using (ListLayoutManager lm = new ListLayoutManager(objPDF))
            {
                var LMPE = new PenPropMM(objPDF, 0); // apenas para alguns lados da celula
                lm.tlmColumnDef_Default.penProp_BorderH = LMPE;
                lm.tlmCellDef_Default.penProp_Line = LMPE;
                lm.tlmCellDef_Default.tlmTextMode = TlmTextMode.WordWrapWithoutLimit;
                var lc1 = new TlmColumnMM(lm, 30);
                lc1.tlmCellDef_Default.rAlignH = 0;
                lc1.tlmCellDef_Default.rAlignV = 0;
                lc1.tlmCellDef_Default.penProp_LineLeft = LMPE;
                lc1.tlmCellDef_Default.rIndentV_MM = 2;
                var lc2 = new TlmColumnMM(lm, 20);
                lc2.tlmCellDef_Default.rAlignH = 1;
                lc2.tlmCellDef_Default.rAlignV = 0.5;
                lc2.tlmCellDef_Default.penProp_LineLeft = LMPE;
                lm.container_CreateMM(ObjPagPDF, colInic, ry);
                lm.NewRow();
                lc1.Add(new RepString(FDrop, titul));
                lc2.Add(new RepString(FDrop, valor));
            }
        }

        /// <summary>
        /// Fills one guide copy: institute header, title, field 1 (address), field 2 (due date),
        /// the calculation summary, and fields 3 to 12 on the right.
        /// </summary>
        private void preencText(DataRow reg, double PosInic, ref Report objPDF, ref Page ObjPagPDF )
        {
            double sx = 45;
            double ry = PosInic + 2.2;
            // Replaces the shared font object and resets its bold flag; the second preencBordas
            // call on the page then draws with this new object.
            FDrop = new FontProp(FDef, 6.0);
            FDrop.rSizeMM = 2.20;

            using (ListLayoutManager lmI = new ListLayoutManager(objPDF))
            {
                var LMPE = new PenPropMM(objPDF, 0); // apenas para alguns lados da celula
                var LMPE2 = new PenPropMM(objPDF, 0); 
                lmI.tlmColumnDef_Default.penProp_BorderH = LMPE;
                lmI.tlmCellDef_Default.penProp_Line = LMPE2;
                var lc1 = new TlmColumnMM(lmI, 85);
                lc1.tlmCellDef_Default.rAlignH = 0;
                lc1.tlmCellDef_Default.rAlignV = 0;
                lc1.tlmCellDef_Default.penProp_LineLeft = LMPE;
                lc1.tlmCellDef_Default.tlmTextMode = TlmTextMode.WordWrapWithoutLimit;
                // Header text starts at x 45, just right of the logo, which ends at x 43.
                lmI.container_CreateMM(ObjPagPDF, sx, ry + 2);
                lmI.NewRow();
                lc1.Add(new RepString(FDrop, FDescrInst));
                lmI.NewRow();
                lc1.Add(new RepString(FDrop, "CNPJ: " + Funcao.FmtCNPJ_CPF(FCnpjInst)));
            }

            FDrop.rSizeMM = 3;
            FDrop.bBold = true;
            ObjPagPDF.AddMM(sx, ry+25, new RepString(FDrop, "GUIA DE PREVIDÊNCIA MUNICIPAL"));
            FDrop.bBold = false;
            FDrop.rSizeMM = 1.70;
            // Moves down to the field 1 block; the next 32 mm are used by its address rows.
            ry += 33;
            ObjPagPDF.AddMM(13, ry, new RepString(FDrop, "1 - NOME OU RAZÃO SOCIAL/ENDEREÇO/TELEFONE"));
            ry += 1.2;
            FDrop.rSizeMM = 2.20;

            using (ListLayoutManager lmI = new ListLayoutManager(objPDF))
            {
                var LMPE = new PenPropMM(objPDF, 0); // apenas para alguns lados da celula
                var LMPE2 = new PenPropMM(objPDF, 0); // apenas para alguns lados da celula
                lmI.tlmColumnDef_Default.penProp_BorderH = LMPE;
                lmI.tlmCellDef_Default.penProp_Line = LMPE2;
                var lc1 = new TlmColumnMM(lmI, 118);
                lc1.tlmCellDef_Default.rAlignH = 0;
                lc1.tlmCellDef_Default.rAlignV = 0;
                lc1.tlmCellDef_Default.penProp_LineLeft = LMPE;
                lc1.tlmCellDef_Default.tlmTextMode = TlmTextMode.WordWrapWithoutLimit;
                lmI.container_CreateMM(ObjPagPDF, 13, ry+2);
                lmI.NewRow();
                lc1.Add(new RepString(FDrop, reg["NOME_INSTITUICAO"].ToString()));
                lmI.NewRow();
                string nr = reg["NUMERO"].ToString();
                // A street number of "0" or blank prints as "S/N".
                if ( (nr.Trim().Equals("0")) || (nr.Trim().Equals("")) )
                    nr = "S/N";
                lc1.Add(new RepString(FDrop, reg["LOGRADOURO"].ToString() + ", " + nr + " - " + reg["BAIRRO"].ToString()));
                lmI.NewRow();
                lc1.Add(new RepString(FDrop, reg["CIDADE"].ToString() + "/" + reg["ESTADO"].ToString()));
                lmI.NewRow();
                lc1.Add(new RepString(FDrop, ""));
                lmI.NewRow();
                lc1.Add(new RepString(FDrop, "Unidade: " + reg["SECRE_GPS"].ToString()));

            }
            // Skips past the address rows to field 2.
            ry += 32;

            FDrop.rSizeMM = 1.70;
            ObjPagPDF.AddMM(13, ry, new RepString(FDrop, "2 - VENCIMENTO"));
            ry += 3;
            ObjPagPDF.AddMM(13, ry, new RepString(FDrop, "(Uso exclusivo do Instituto)"));
            FDrop.rSizeMM = 2.20;
            FDrop.bBold = true;
            ObjPagPDF.AddMM(48, ry-1.2, new RepString(FDrop, reg["VENCIMENTO"].ToString()));
            FDrop.bBold = false;
            ry += 5.0 - 2.5;
            FDrop.rSizeMM = 1.90;
            double vPatrComplem, taxPatrCompl;
            vPatrComplem = 0;
            // The rate is applied as a percentage: a base of 10,000.00 with a rate of 2 gives
            // 200.00.
            taxPatrCompl = utils.getPatrCompl();
            if (taxPatrCompl > 0)
            {
                vPatrComplem = Funcoes.StrToCurr(reg["BASE_CALCU"].ToString()) * (taxPatrCompl / 100);
                // Only the first copy (PosInic 10) adds the cost; the second copy (PosInic 155)
                // reads the already increased values, so both copies show the same totals. The
                // changed values stay in the table after the method returns.
                if (PosInic <= 30)
                {
                    reg["VALOR_BRUTO"] = (Funcoes.StrToCurr(reg["VALOR_BRUTO"].ToString()) + vPatrComplem).ToString("n");
                    reg["VALOR_LIQUI"] = (Funcoes.StrToCurr(reg["VALOR_LIQUI"].ToString()) + vPatrComplem).ToString("n");
                }
            }
            addColBases(13, ry, "Base de Cálculo:", reg["BASE_CALCU"].ToString(), ref objPDF, ref ObjPagPDF);
            addColBases(82, ry, "Licença Médica(-):", reg["TOTAL_AFAST"].ToString(), ref objPDF, ref ObjPagPDF);
            ry += 2.8;
            addColBases(13, ry, "Qtde de Servidores:", reg["QUANT_FUNCI"].ToString(), ref objPDF, ref ObjPagPDF);
            addColBases(82, ry, "Auxílio Reclusão(-):", reg["VALOR_RECLU"].ToString(), ref objPDF, ref ObjPagPDF);
            ry += 2.8;
            addColBases(13, ry, "Patronal(+):", reg["VALOR_PATRO"].ToString(), ref objPDF, ref ObjPagPDF);
            addColBases(82, ry, "Valor Total Bruto(+):", reg["VALOR_BRUTO"].ToString(), ref objPDF, ref ObjPagPDF);
            ry += 2.8;
            addColBases(13, ry, "Custo Suplementar(+):", vPatrComplem.ToString("n"), ref objPDF, ref ObjPagPDF);
            // Deductions are derived as gross minus net, with unparseable values counted as 0:
            // 5,200.00 - 4,800.00 gives 400.00.
            addColBases(82, ry, "Total das Deduções(-):", (Funcoes.StrToCurrDef(reg["VALOR_BRUTO"].ToString(), 0)-Funcoes.StrToCurrDef(reg["VALOR_LIQUI"].ToString(), 0)).ToString("n"), ref objPDF, ref ObjPagPDF);
            ry += 2.8;
            addColBases(13, ry, "Segurados(+):", reg["VALOR_CONSI"].ToString(), ref objPDF, ref ObjPagPDF);
            addColBases(82, ry, "Valor Líquido(=):", reg["VALOR_LIQUI"].ToString(), ref objPDF, ref ObjPagPDF);
            ry += 2.8;
            addColBases(13, ry, "Salário Família(-):", reg["VALOR_SAFAM"].ToString(), ref objPDF, ref ObjPagPDF);
            ry += 2.8;
            addColBases(13, ry, "Salário Maternidade(-):", reg["VALOR_SAMAT"].ToString(), ref objPDF, ref ObjPagPDF);
            ry += 2.8;

            // Returns to the top of the copy to fill the right-hand column of fields 3 to 11, with
            // steps of about 10.7 mm matching the nine cells drawn by preencBordas.
            ry = PosInic+2.2;
            // The payment code is a fixed literal, not read from the row.
            addColVlr(ry, "3 - CODIGO DE PAGAMENTO", "999", ref objPDF, ref ObjPagPDF);
            ry += 10.8;
            addColVlr(ry, "4 - COMPETÊNCIA", reg["COMPETENCIA"].ToString(), ref objPDF, ref ObjPagPDF);
            ry += 10.8;
            addColVlr(ry, "5 - IDENTIFICADOR", reg["CNPJ_INSTITUICAO"].ToString(), ref objPDF, ref ObjPagPDF);
            ry += 10.8;
            addColVlr(ry, "6 - VALOR", reg["VALOR_LIQUI"].ToString(), ref objPDF, ref ObjPagPDF);
            ry += 10.6;
            addColVlr(ry, "7 - ", "", ref objPDF, ref ObjPagPDF);
            ry += 10.7;
            addColVlr(ry, "8 - ", "", ref objPDF, ref ObjPagPDF);
            ry += 10.6;
            addColVlr(ry, "9 - OUTRAS ENTIDADES", "", ref objPDF, ref ObjPagPDF);
            ry += 10.7;
            addColVlr(ry, "10 - ATM/MULTAS E JUROS", "", ref objPDF, ref ObjPagPDF);
            ry += 10.8;
            // The total is parsed and reformatted with the "n" format, so it follows the current
            // culture's number style.
            addColVlr(ry, "11 - TOTAL", Funcoes.StrToCurr(reg["VALOR_LIQUI"].ToString()).ToString("n"), ref objPDF, ref ObjPagPDF);

            FDrop.rSizeMM = 1.70;
            ry += 11;
            // Field 12 only has a label, placed below the nine-cell column.
            ObjPagPDF.AddMM(148, ry, new RepString(FDrop, "12 - AUTENTICAÇÃO BANCÁRIA"));
        }

        /// <summary>
        /// Returns the assembled report, or null if the institute data is still missing after the
        /// configuration dialog closes.
        /// </summary>
        public Report getGuiaPDF()
        {
            Report objPDF;
            Page ObjPagPDF = null;
            double PosInic;
            FDescrInst = utils.getCfgExtra("IPM_DESCRICAO", -1, "");
            FCnpjInst = utils.getCfgExtra("IPM_CNPJ", -1, "");
            // The CNPJ counts as missing when Funcao.soNumero leaves nothing of it.
            if ( (FDescrInst.Trim().Equals("")) || (Funcao.soNumero(FCnpjInst).Equals("")) ) {
                Funcao.msgErroSimpl("Para imprimir nesse modelo, é necessário configurar os dados do Instituto. Clique em Ok para prosseguir.");
                // Opens the configuration form modally, then reads the settings again so any
                // values entered there are used.
                global::Folha.forms.frmIpm fr = new global::Folha.forms.frmIpm();
                fr.ShowDialog();
                fr.Dispose();
                FDescrInst = utils.getCfgExtra("IPM_DESCRICAO", -1, "");
                FCnpjInst = utils.getCfgExtra("IPM_CNPJ", -1, "");
                if ((FDescrInst.Trim().Equals("")) || (Funcao.soNumero(FCnpjInst).Equals("")))
                    return null;
            }
            // May return null, and preencBordas then draws no logo.
            FLogoEsq = global::Folha.forms.frmEnvCtChqEmail.getImagLogo("LG_IPM_ESQUE");
            objPDF = new Report(new PdfFormatter());
            // The first copy starts at 10 mm, which is at or below the 30 mm threshold preencText
            // uses to decide when to add the supplementary cost.
            PosInic = 10;

            // FDef and FDrop must exist before the first preencBordas call, because it sets
            // FDrop.rSizeMM before preencText creates its own FontProp.
            FDef = new FontDef(objPDF, FontDef.StandardFont.CourierOblique);
            FDrop = new FontProp(FDef, 6.0);

            // An empty table yields a report with no pages.
            foreach (DataRow reg in tblDados.Rows)
            {
                    ObjPagPDF = new Page(objPDF);
                    preencBordas(PosInic, ref objPDF, ref ObjPagPDF);
                    preencText(reg, PosInic, ref objPDF, ref ObjPagPDF);
                    // The second copy is offset by 145 mm on the same page, and it draws after the
                    // first preencText call has already updated the row.
                    preencBordas(PosInic+145, ref objPDF, ref ObjPagPDF);
                    preencText(reg, PosInic + 145, ref objPDF, ref ObjPagPDF);
            }

            return objPDF;
        }


    }
}
