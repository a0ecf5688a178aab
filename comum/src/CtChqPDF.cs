/*
 * Builds a PDF of payslips with Root.Reports from two DataTables: tblDados holds one row of header
 * data per slip, and tblItens holds pay items, matched to a slip by CODIG_FOLHA plus either
 * CODIG_VINCU or CODIG_RESUM. getCtChqPDF is the entry point. It creates the report and the shared
 * font, skips rows already marked as sent, and lays out each slip in one of two ways: two 140 x
 * 204 mm pages (montVlrFixo1, then montVersFix1), or a larger block (montVlrFixo2) placed in the
 * upper or lower half of a page. Every layout method shares the mutable FDrop font and sets its
 * size and bold flag before each helper call. preenItem, preenItem2 and criaCxText each draw a
 * small table at an absolute position in millimetres. The static getValidCC and ValidLetCC build
 * and check a control code of digits and letters made from the resum, folha and serv keys.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Data;
using System.IO;
using Root.Reports;

using System.Windows.Forms;

using comum;
using System;

namespace comum
{
    public class CtChqPDF
    {
        /// <summary>
        /// Created at the start of getCtChqPDF; the layout methods need it (and FDrop) to exist, so
        /// they are only usable through that method.
        /// </summary>
        FontDef FDef;
        /// <summary>
        /// Shared font properties for almost all text. Helpers read rSizeMM and bBold at the moment
        /// they add a string, so callers set them just before a call and reset them afterwards.
        /// </summary>
        FontProp FDrop;
        /// <summary>
        /// Slip header rows; getCtChqPDF walks them in order, and the layout methods read columns
        /// such as TIT1-TIT3 and LINHA1FUNC-LINHA3FUNC from the current row.
        /// </summary>
        DataTable tblDados;
        /// <summary>
        /// Pay item rows; for each slip they are filtered by a Select expression built in
        /// getCtChqPDF.
        /// </summary>
        DataTable tblItens;

        /// <summary>
        /// Subtitle printed only by montVersFix1; the constructor replaces it when natJur is
        /// "1066".
        /// </summary>
        string FSubTit = "Secretaria Municipal de Administração";

        /// <summary>
        /// Optional images set by the caller before getCtChqPDF. A null stream leaves that image
        /// out, and the same stream is reused for every slip, twice per page in montVersFix1.
        /// </summary>
        public MemoryStream LogoEsq = null;
        public MemoryStream LogoDir = null;
        public MemoryStream LogoMarcDag = null;

        /// <summary>
        /// Message printed in white on the coloured band that montVersFix1 draws; empty unless the
        /// caller sets it.
        /// </summary>
        public String msgContChq = "";

        /// <summary>
        /// CNPJ as given to the constructor; montVersFix1 prints it through Funcoes.FmtCNPJ_CPF.
        /// </summary>
        private String FCNPJDec = "";

        /// <summary>
        /// Read only when modelo is 1. True prints each slip twice on one page, at y 10 and y 155;
        /// false lets two consecutive slips share a page.
        /// </summary>
        public Boolean DuasVias = true;

        /// <summary>
        /// Stores both tables without copying or checking them. natJur must not be null, because
        /// Equals is called on it.
        /// </summary>
        public CtChqPDF(DataTable tblDados, DataTable tblItens, String natJur, String cnpjDec)
        {
            this.tblDados = tblDados;
            this.tblItens = tblItens;
            if (natJur.Equals("1066"))
                FSubTit = "Poder Legislativo Municipal";

            FCNPJDec = cnpjDec;
        }

        /// <summary>
        /// Draws one row of the five-column item grid for montVlrFixo1 as its own single-row table
        /// at (margInic, Ry). The loop in montVlrFixo1 calls it once per item, and it is also used
        /// for the header and totals rows, so vertical spacing is entirely up to the caller's Ry.
        /// </summary>
        private void preenItem(double margInic, ref Report objPDF, ref Page ObjPagPDF,
                               double Ry, String codEvt, String descEvto, String refer, String vcto, String desc)
        {
            ListLayoutManager objPDFTls;

            using (objPDFTls = new ListLayoutManager(objPDF))
            {
                // Zero-width pens, so the table draws no borders of its own; the column separators
                // in montVlrFixo1 are separate rotated lines whose x offsets match these column
                // edges.
                PenProp objPDFLK = new Root.Reports.PenPropMM(objPDF, 0);
                PenProp objPDFLK1 = new Root.Reports.PenPropMM(objPDF, 0);
                objPDFTls.tlmColumnDef_Default.penProp_BorderH = objPDFLK;
                objPDFTls.tlmCellDef_Default.penProp_Line = objPDFLK1;

                // Widths 11, 60, 16, 20 and 20 mm add up to 127 mm, the frame width in
                // montVlrFixo1. The code is centred, the description sits top-left, and the three
                // value columns sit bottom-right, so numbers line up on their right edges.
                TlmColumn objPDFColCod = new TlmColumnMM(objPDFTls, 11);
                objPDFColCod.tlmCellDef_Default.rAlignH = 0.5;
                objPDFColCod.tlmCellDef_Default.rAlignV = 0.5;
                objPDFColCod.tlmCellDef_Default.penProp_LineLeft = objPDFLK;

                TlmColumn objPDFColDescEvto = new TlmColumnMM(objPDFTls, 60);
                objPDFColDescEvto.tlmCellDef_Default.rAlignH = 0.0;
                objPDFColDescEvto.tlmCellDef_Default.rAlignV = 0.0;
                objPDFColDescEvto.tlmCellDef_Default.penProp_LineLeft = objPDFLK;

                TlmColumn objPDFColRefer = new TlmColumnMM(objPDFTls, 16);
                objPDFColRefer.tlmCellDef_Default.rAlignH = 1.0;
                objPDFColRefer.tlmCellDef_Default.rAlignV = 1.0;
                objPDFColRefer.tlmCellDef_Default.penProp_LineLeft = objPDFLK;

                TlmColumn objPDFColVcto = new TlmColumnMM(objPDFTls, 20);
                objPDFColVcto.tlmCellDef_Default.rAlignH = 1.0;
                objPDFColVcto.tlmCellDef_Default.rAlignV = 1.0;
                objPDFColVcto.tlmCellDef_Default.penProp_LineLeft = objPDFLK;

                TlmColumn objPDFColDesc = new TlmColumnMM(objPDFTls, 20);
                objPDFColDesc.tlmCellDef_Default.rAlignH = 1.0;
                objPDFColDesc.tlmCellDef_Default.rAlignV = 1.0;
                objPDFColDesc.tlmCellDef_Default.penProp_LineLeft = objPDFLK;

                // The container must be placed before NewRow and Add; its top-left corner is
                // (margInic, Ry) in millimetres.
                objPDFTls.container_CreateMM(ObjPagPDF, margInic, Ry);

                //--- Linha
                objPDFTls.NewRow();

                // Context Columns
                objPDFColCod.Add(new RepString(FDrop, codEvt));
                objPDFColDescEvto.Add(new RepString(FDrop, descEvto));
                objPDFColRefer.Add(new RepString(FDrop, refer));
                objPDFColVcto.Add(new RepString(FDrop, vcto));
                objPDFColDesc.Add(new RepString(FDrop, desc));
            }
        }

        /// <summary>
        /// Same single-row grid as preenItem but for montVlrFixo2. Columns are 11, 95, 22, 26 and
        /// 26 mm (180 mm in all), and the left edge is fixed at 15 mm instead of coming from a
        /// parameter.
        /// </summary>
        private void preenItem2(ref Report objPDF, ref Page ObjPagPDF,
                               double Ry, String codEvt, String descEvto, String refer, String vcto, String desc)
        {
            ListLayoutManager objPDFTls;

            using (objPDFTls = new ListLayoutManager(objPDF))
            {
                PenProp objPDFLK = new Root.Reports.PenPropMM(objPDF, 0);
                PenProp objPDFLK1 = new Root.Reports.PenPropMM(objPDF, 0);
                objPDFTls.tlmColumnDef_Default.penProp_BorderH = objPDFLK;
                objPDFTls.tlmCellDef_Default.penProp_Line = objPDFLK1;

                TlmColumn objPDFColCod = new TlmColumnMM(objPDFTls, 11);
                objPDFColCod.tlmCellDef_Default.rAlignH = 0.5;
                objPDFColCod.tlmCellDef_Default.rAlignV = 0.5;
                objPDFColCod.tlmCellDef_Default.penProp_LineLeft = objPDFLK;

                TlmColumn objPDFColDescEvto = new TlmColumnMM(objPDFTls, 95);
                objPDFColDescEvto.tlmCellDef_Default.rAlignH = 0.0;
                objPDFColDescEvto.tlmCellDef_Default.rAlignV = 0.0;
                objPDFColDescEvto.tlmCellDef_Default.penProp_LineLeft = objPDFLK;

                TlmColumn objPDFColRefer = new TlmColumnMM(objPDFTls, 22);
                objPDFColRefer.tlmCellDef_Default.rAlignH = 1.0;
                objPDFColRefer.tlmCellDef_Default.rAlignV = 1.0;
                objPDFColRefer.tlmCellDef_Default.penProp_LineLeft = objPDFLK;

                TlmColumn objPDFColVcto = new TlmColumnMM(objPDFTls, 26);
                objPDFColVcto.tlmCellDef_Default.rAlignH = 1.0;
                objPDFColVcto.tlmCellDef_Default.rAlignV = 1.0;
                objPDFColVcto.tlmCellDef_Default.penProp_LineLeft = objPDFLK;

                TlmColumn objPDFColDesc = new TlmColumnMM(objPDFTls, 26);
                objPDFColDesc.tlmCellDef_Default.rAlignH = 1.0;
                objPDFColDesc.tlmCellDef_Default.rAlignV = 1.0;
                objPDFColDesc.tlmCellDef_Default.penProp_LineLeft = objPDFLK;

                // x is always 15 mm here, independent of the margin montVlrFixo2 uses for its own
                // frames.
                objPDFTls.container_CreateMM(ObjPagPDF, 15, Ry);

                //--- Linha
                objPDFTls.NewRow();

                // Context Columns
                objPDFColCod.Add(new RepString(FDrop, codEvt));
                objPDFColDescEvto.Add(new RepString(FDrop, descEvto));
                objPDFColRefer.Add(new RepString(FDrop, refer));
                objPDFColVcto.Add(new RepString(FDrop, vcto));
                objPDFColDesc.Add(new RepString(FDrop, desc));
            }
        }

        /// <summary>
        /// Draws a one-column box Taman mm wide at (PosX, PosY) holding an optional title row above
        /// the value row. Callers often place several boxes at the same PosX with growing widths
        /// and right alignment, so each value ends at PosX + Taman and the boxes read side by side.
        /// </summary>
        private void criaCxText(Boolean comBord, double Taman, ref Report objPDF, ref Page ObjPagPDF, char alinh,
            double PosX, double PosY, String TitCpo, String VlrCpo)
        {
            ListLayoutManager objPDFTls;

            using (objPDFTls = new ListLayoutManager(objPDF))
            {
                // With comBord the pen width is 0.03 mm and the box shows thin lines; otherwise
                // both pens have zero width.
                double vWid = 0.0;
                if (comBord)
                    vWid = 0.03;

                PenProp objPDFLK = new Root.Reports.PenPropMM(objPDF, vWid);
                PenProp objPDFLK1 = new Root.Reports.PenPropMM(objPDF, vWid);
                objPDFTls.tlmColumnDef_Default.penProp_BorderH = objPDFLK;
                objPDFTls.tlmCellDef_Default.penProp_Line = objPDFLK1;

                TlmColumn objPDFCol;
                objPDFCol = new TlmColumnMM(objPDFTls, Taman);

                // 'C' centres both ways and 'E' aligns top-left; any other character, such as the
                // 'D' callers pass, aligns bottom-right.
                if (alinh.ToString().Equals("C"))
                {
                    objPDFCol.tlmCellDef_Default.rAlignH = 0.5;
                    objPDFCol.tlmCellDef_Default.rAlignV = 0.5;
                }
                else if (alinh.ToString().Equals("E"))
                {
                    objPDFCol.tlmCellDef_Default.rAlignH = 0.0;
                    objPDFCol.tlmCellDef_Default.rAlignV = 0.0;
                }
                else
                {
                    objPDFCol.tlmCellDef_Default.rAlignH = 1.0;
                    objPDFCol.tlmCellDef_Default.rAlignV = 1.0;
                }

                objPDFCol.tlmCellDef_Default.penProp_LineLeft = objPDFLK;

                objPDFTls.container_CreateMM(ObjPagPDF, PosX, PosY);

                // A blank or all-space title adds no title row, so the value row starts at PosY
                // instead of one row lower. TitCpo must not be null, because Trim is called on it.
                if (!TitCpo.Trim().Equals(""))
                {
                    objPDFTls.NewRow();

                    // Context Columns
                    objPDFCol.Add(new RepString(FDrop, TitCpo));
                }

                //--- Linha
                objPDFTls.NewRow();

                // Context Columns
                objPDFCol.Add(new RepString(FDrop, VlrCpo));
            }
        }

        /// <summary>
        /// Lays out the front page of the two-page format on a 140 x 204 mm page: header frame,
        /// titles, employee lines, item grid, totals, bank message, base boxes and signature line.
        /// Most y positions are fixed millimetre values; only the item rows advance from Ry.
        /// </summary>
        private void montVlrFixo1(DataRow regDados, ref Report objPDF, ref Page ObjPagPDF, DataRow[] ItensFcAtu)
        {
            // 0.2 mm pen used only for the vertical separator lines drawn at the end.
            PenProp objPDFLK = new Root.Reports.PenPropMM(objPDF, 0.2);
            double Ry, Rx;


            Ry = 5.0;
            Rx = 0.0;
            double margx = 7.0;

            // Logos sit at y 16 inside the header frame, the left one at margx + 1 and the right
            // one at margx + 116, both 10 x 10 mm.
            if (LogoEsq != null)
                ObjPagPDF.AddMM(margx + 1, 16, new RepImageMM(LogoEsq, 10, 10));
            if (LogoDir != null)
                ObjPagPDF.AddMM(margx + 116, 16, new RepImageMM(LogoDir, 10, 10));
            // The 70 x 70 mm image is placed at y 135 before the item grid, so everything drawn
            // afterwards is added on top of it.
            if (LogoMarcDag != null)
                ObjPagPDF.AddMM(35, Ry + 130, new RepImageMM(LogoMarcDag, 70, 70));

            // FGTS boxes show values only when the optional APLIC_FGTS column exists and holds
            // "1"; in every other case they show "0,00".
            Boolean FGTS = false;
            if (Funcoes.columExist(regDados, "APLIC_FGTS"))
                if (regDados["APLIC_FGTS"].ToString().Equals("1"))
                    FGTS = true;

            ListLayoutManager objPDFTls = null;
            double valVant, valDesc, SomVant, SomDesc;
            String str1, str2;
            double Vlr;

            //--- Corpo
            using (objPDFTls = new ListLayoutManager(objPDF))
            {
                // Header frame 127 mm wide at (margx, 5): two empty rows whose heights follow
                // FDrop sizes 10 and 15 set just before each NewRow. Empty strings at a chosen
                // font size are how every frame in this class gets its row heights.
                PenProp objPDFLK3 = new Root.Reports.PenPropMM(objPDF, 0.1);
                PenProp objPDFLK4 = new Root.Reports.PenPropMM(objPDF, 0.1);

                objPDFTls.tlmColumnDef_Default.penProp_BorderH = objPDFLK3;
                objPDFTls.tlmCellDef_Default.penProp_Line = objPDFLK4;

                TlmColumn objPDFCol;
                objPDFCol = new TlmColumnMM(objPDFTls, 127);
                objPDFCol.tlmCellDef_Default.rAlignH = 0.5;
                objPDFCol.tlmCellDef_Default.rAlignV = 0.5;

                objPDFTls.container_CreateMM(ObjPagPDF, margx, Ry);

                //--- Linha
                FDrop.rSizeMM = 10;
                objPDFTls.NewRow();

                // Context Columns
                objPDFCol.Add(new RepString(FDrop, ""));

                //--- Linha
                FDrop.rSizeMM = 15;
                objPDFTls.NewRow();

                // Context Columns
                objPDFCol.Add(new RepString(FDrop, ""));
            }


            //--- Linha
            using (objPDFTls = new ListLayoutManager(objPDF))
            {
                PenProp objPDFLK5 = new Root.Reports.PenPropMM(objPDF, 0);
                PenProp objPDFLK6 = new Root.Reports.PenPropMM(objPDF, 0);

                objPDFTls.tlmColumnDef_Default.penProp_BorderH = objPDFLK5;
                objPDFTls.tlmCellDef_Default.penProp_Line = objPDFLK6;

                TlmColumn objPDFCol;
                objPDFCol = new TlmColumnMM(objPDFTls, 127);
                objPDFCol.tlmCellDef_Default.rAlignH = 0.0;
                objPDFCol.tlmCellDef_Default.rAlignV = 0.0;

                // The titles start 11 mm to the right of the frame edge, which clears the 10 mm
                // left logo at margx + 1.
                objPDFTls.container_CreateMM(ObjPagPDF, margx + 11, Ry);

                //--- Linha
                FDrop.rSizeMM = 2;
                objPDFTls.NewRow();

                // Context Columns
                objPDFCol.Add(new RepString(FDrop, regDados["TIT1"].ToString()));

                //--- Linha
                objPDFTls.NewRow();

                // Context Columns
                objPDFCol.Add(new RepString(FDrop, regDados["TIT2"].ToString()));

                //--- Linha
                objPDFTls.NewRow();

                // Context Columns
                objPDFCol.Add(new RepString(FDrop, regDados["TIT3"].ToString()));
            }

            // Bold centred heading, then the three LINHA*FUNC rows left-aligned. Alignment is
            // switched on the column defaults between rows, so it applies to the rows created
            // after the change.
            Ry = 17.5;
            //--- Corpo
            using (objPDFTls = new ListLayoutManager(objPDF))
            {
                PenProp objPDFLK3 = new Root.Reports.PenPropMM(objPDF, 0);
                PenProp objPDFLK4 = new Root.Reports.PenPropMM(objPDF, 0);

                objPDFTls.tlmColumnDef_Default.penProp_BorderH = objPDFLK3;
                objPDFTls.tlmCellDef_Default.penProp_Line = objPDFLK4;

                TlmColumn objPDFCol;
                objPDFCol = new TlmColumnMM(objPDFTls, 127);

                objPDFTls.container_CreateMM(ObjPagPDF, margx, Ry);

                //--- Linha
                FDrop.bBold = true;
                objPDFCol.tlmCellDef_Default.rAlignH = 0.5;
                objPDFCol.tlmCellDef_Default.rAlignV = 0.5;
                objPDFTls.NewRow();

                // Context Columns
                objPDFCol.Add(new RepString(FDrop, "COMPROVANTE DE PAGAMENTO"));

                // Bold must be turned off here because FDrop is shared and the employee lines and
                // later helpers would otherwise inherit it.
                FDrop.bBold = false;

                objPDFCol.tlmCellDef_Default.rAlignH = 0.0;
                objPDFCol.tlmCellDef_Default.rAlignV = 0.0;
                objPDFTls.NewRow();

                objPDFCol.tlmCellDef_Default.rAlignV = 0.0;
                objPDFCol.Add(new RepString(FDrop, regDados["LINHA1FUNC"].ToString()));

                objPDFTls.NewRow();
                objPDFCol.Add(new RepString(FDrop, regDados["LINHA2FUNC"].ToString()));

                objPDFTls.NewRow();
                objPDFCol.Add(new RepString(FDrop, regDados["LINHA3FUNC"].ToString()));
            }

            // Main frame from y 35.3 with rows of 3, 124, 4, 5, 5 and 11 mm, ending at 187.3. The
            // item header at 35.8, the totals at 167.5, the bank message at 174 and the bases at
            // 179.5 fall into the first, fourth, fifth and sixth of these rows.
            Ry = 35.3;
            //--- Corpo
            using (objPDFTls = new ListLayoutManager(objPDF))
            {
                PenProp objPDFLK7 = new Root.Reports.PenPropMM(objPDF, 0.1);
                PenProp objPDFLK8 = new Root.Reports.PenPropMM(objPDF, 0.1);

                objPDFTls.tlmColumnDef_Default.penProp_BorderH = objPDFLK7;
                objPDFTls.tlmCellDef_Default.penProp_Line = objPDFLK8;

                TlmColumn objPDFCol;
                objPDFCol = new TlmColumnMM(objPDFTls, 127);
                objPDFCol.tlmCellDef_Default.rAlignH = 0.5;
                objPDFCol.tlmCellDef_Default.rAlignV = 0.5;

                objPDFTls.container_CreateMM(ObjPagPDF, margx, Ry);

                //--- Linha
                FDrop.rSizeMM = 3;
                objPDFTls.NewRow();

                // Context Columns
                objPDFCol.Add(new RepString(FDrop, ""));

                //--- Linha
                FDrop.rSizeMM = 124;
                objPDFTls.NewRow();

                // Context Columns
                objPDFCol.Add(new RepString(FDrop, ""));

                //--- Linha
                FDrop.rSizeMM = 4;
                objPDFTls.NewRow();

                // Context Columns
                objPDFCol.Add(new RepString(FDrop, ""));

                //--- Linha
                FDrop.rSizeMM = 5;
                objPDFTls.NewRow();

                // Context Columns
                objPDFCol.Add(new RepString(FDrop, ""));

                //--- Linha
                FDrop.rSizeMM = 5;
                objPDFTls.NewRow();

                // Context Columns
                objPDFCol.Add(new RepString(FDrop, ""));

                //--- Linha
                FDrop.rSizeMM = 11;
                objPDFTls.NewRow();

                // Context Columns
                objPDFCol.Add(new RepString(FDrop, ""));
            }

            // After the frame, FDrop goes back to 2 mm for the grid. The header row sits 0.5 mm
            // below the frame top, and the first item is 5 mm below the header.
            FDrop.rSizeMM = 2;
            Ry += 0.5;
            preenItem(margx, ref objPDF, ref ObjPagPDF, Ry, "Cod.", "Descrição", "Referência", "Vencimentos", "Descontos");

            Ry += 5;
            SomVant = 0.0;
            SomDesc = 0.0;
            // Each item takes one preenItem row 3.5 mm below the previous one. The first item is
            // at 40.8, so the 37th starts at 166.8, against the totals fixed at 167.5.
            foreach (DataRow regItens in ItensFcAtu)
            {
                valVant = 0.0;
                valDesc = 0.0;
                str1 = "";
                str2 = "";
                // If parsing fails, TryParse leaves 0, so unreadable amounts show as blank and add
                // nothing to the sums.
                double.TryParse(Funcoes.fmtNum(regItens["VANTAGEM"].ToString()), out valVant);
                double.TryParse(Funcoes.fmtNum(regItens["DESCONTO"].ToString()), out valDesc);
                // A vantagem is printed when it is positive or when the event code is exactly "1",
                // so event 1 shows its value even at zero. A desconto is printed only when it is
                // positive.
                if ((valVant > 0) || (regItens["CODEVENTO"].ToString().Equals("1")))
                    str1 = valVant.ToString("n");
                if (valDesc > 0)
                    str2 = valDesc.ToString("n");
                // Event codes are left-padded to three digits, e.g. "7" becomes "007"; longer
                // codes are left unchanged.
                preenItem(margx, ref objPDF, ref ObjPagPDF, Ry, regItens["CODEVENTO"].ToString().PadLeft(3, '0'),
                          regItens["DESCEVENTO"].ToString(), regItens["REFERENCIA"].ToString(), str1, str2);
                // The sums add every parsed value, including values the display rule above left
                // blank.
                SomVant = SomVant + valVant;
                SomDesc = SomDesc + valDesc;
                Ry += 3.5;
            }

            // Totals go at a fixed y, whatever the number of items.
            Ry = 167.5;
            FDrop.bBold = true;
            // Net value is SomVant minus SomDesc, e.g. 2,000.00 - 350.00 gives 1,650.00, drawn
            // bold in a centred 73 mm box at margx + 7, in the same strip as the column totals.
            criaCxText(false, 73, ref objPDF, ref ObjPagPDF, 'C', margx + 7, Ry, "", "Valor Líquido >>> " + (SomVant - SomDesc).ToString("n"));
            FDrop.bBold = false;
            // Empty code and description cells put the two sums under the Vencimentos and
            // Descontos columns.
            preenItem(margx, ref objPDF, ref ObjPagPDF, Ry, "", "", "", SomVant.ToString("n"), SomDesc.ToString("n"));

            Ry = 174;
            criaCxText(false, 125, ref objPDF, ref ObjPagPDF, 'C', margx + 1, Ry, "", regDados["MENS_BANCO"].ToString());

            Ry = 179.5;
            // Base boxes use a 1.5 mm font; size 2 is restored after the last of them.
            FDrop.rSizeMM = 1.5;
            double d1;
            double.TryParse(Funcoes.fmtNum(regDados["SALARBASE"].ToString()), out Vlr);
            // All base boxes start at margx and differ only in width (22, 44, 66, 88, 110, 127
            // mm). Because they are right-aligned, the on-page order follows width, not call
            // order: Base IRRF (66) appears between Base Previdência and Base FGTS.
            criaCxText(false, 22, ref objPDF, ref ObjPagPDF, 'D', margx, Ry, "Salário Base:", Vlr.ToString("n"));
            double.TryParse(Funcoes.fmtNum(regDados["BASEINSS"].ToString()), out Vlr);
            criaCxText(false, 44, ref objPDF, ref ObjPagPDF, 'D', margx, Ry, "Base Previdência:", Vlr.ToString("n"));
            if (FGTS)
            {
                // The FGTS base reuses Vlr as parsed from BASEINSS. The deposit is 8 % rounded to
                // cents, e.g. 1,500.00 gives 120.00.
                criaCxText(false, 88, ref objPDF, ref ObjPagPDF, 'D', margx, Ry, "Base FGTS:", Vlr.ToString("n"));

                d1 = Math.Round((Vlr * 8) / 100, 2);
                criaCxText(false, 110, ref objPDF, ref ObjPagPDF, 'D', margx, Ry, "Dep. FGTS:", d1.ToString("n"));
            }
            else
            {
                // Without FGTS, fixed "0,00" strings are printed instead of culture-formatted
                // numbers.
                criaCxText(false, 88, ref objPDF, ref ObjPagPDF, 'D', margx, Ry, "Base FGTS:", "0,00");
                criaCxText(false, 110, ref objPDF, ref ObjPagPDF, 'D', margx, Ry, "Dep. FGTS:", "0,00");
            }
            double.TryParse(Funcoes.fmtNum(regDados["BASEIRRF"].ToString()), out Vlr);
            criaCxText(false, 66, ref objPDF, ref ObjPagPDF, 'D', margx, Ry, "Base IRRF:", Vlr.ToString("n"));
            double.TryParse(Funcoes.fmtNum(regDados["ALIQIRRF"].ToString()), out Vlr);
            criaCxText(false, 127, ref objPDF, ref ObjPagPDF, 'D', margx, Ry, "Alíq. IRRF:", Vlr.ToString("n"));
            FDrop.rSizeMM = 2;

            Ry = 187;
            criaCxText(false, 125, ref objPDF, ref ObjPagPDF, 'C', margx + 1, Ry, "", "Recebi o valor especificado");

            Ry = 195;
            criaCxText(false, 125, ref objPDF, ref ObjPagPDF, 'C', margx + 1, Ry, "", "Em: _______/_______/____________           ____________________________________________");

            // Four vertical separators, made by rotating a 131 or 137 mm line by 90 degrees. Their
            // x offsets from margx, 11, 71, 87 and 107, are the running column edges of preenItem
            // (11, 11+60, +16, +20). The last two are 6 mm longer and anchored 3 mm lower.
            FDrop.rSizeMM = 2;
            RepLineMM objPDFBr = new RepLineMM(objPDFLK, 0, 0);
            objPDFBr.rHeightMM = 0.03;
            objPDFBr.rWidthMM = 131;
            objPDFBr.RotateTransform(90);
            ObjPagPDF.AddCB_MM(margx + 11, 100.9, objPDFBr);

            objPDFBr = null;
           // Linha
            objPDFBr = new RepLineMM(objPDFLK, 0, 0);
            objPDFBr.rHeightMM = 0.03;
            objPDFBr.rWidthMM = 131;
            objPDFBr.RotateTransform(90);
            ObjPagPDF.AddCB_MM(margx + 71, 100.9, objPDFBr);

            objPDFBr = null;
            // Linha
            objPDFBr = new RepLineMM(objPDFLK, 0, 0);
            objPDFBr.rHeightMM = 0.03;
            objPDFBr.rWidthMM = 137;
            objPDFBr.RotateTransform(90);
            ObjPagPDF.AddCB_MM(margx + 87, 103.9, objPDFBr);

            objPDFBr = null;
            // Linha
            objPDFBr = new RepLineMM(objPDFLK, 0, 0);
            objPDFBr.rHeightMM = 0.03;
            objPDFBr.rWidthMM = 137;
            objPDFBr.RotateTransform(90);
            ObjPagPDF.AddCB_MM(margx + 107, 103.9, objPDFBr);

            objPDFBr = null;
            // Five 7 mm separators at margx + 22, 44, 66, 88 and 110, the right edges of the first
            // five base boxes, so the boxes appear divided.
            Rx = margx + 22;
            int seq;
            for (seq = 0; seq < 5; seq++)
            {
                // Linha
                objPDFBr = new RepLineMM(objPDFLK, 0, 0);
                objPDFBr.rHeightMM = 0.03;
                objPDFBr.rWidthMM = 7;
                objPDFBr.RotateTransform(90);
                ObjPagPDF.AddCB_MM(Rx, 182.9, objPDFBr);
                Rx += 22;
                objPDFBr = null;
            }
        }

        /// <summary>
        /// Lays out the second 140 x 204 mm page for the same slip. It has logos and title text
        /// rotated 180 degrees near the top edge, a coloured band with msgContChq, an upright
        /// header block at y 26, the employee name lines rotated at the lower part, and an empty
        /// frame at y 125. It draws no pay items.
        /// </summary>
        private void montVersFix1(DataRow regDados, ref Report objPDF, ref Page ObjPagPDF)
        {
            PenProp objPDFLK = new Root.Reports.PenPropMM(objPDF, 0.2);
            double Ry;

            Ry = 2.0;
            double margx = 7.0;

            // Each logo appears twice: rotated 180 degrees at y 6 and upright at y 37.
            if (LogoEsq != null)
            {
                RepImageMM objPDFImg = new RepImageMM(LogoEsq, 10, 10);
                objPDFImg.RotateTransform(180);
                ObjPagPDF.AddMM(margx + 122, 6, objPDFImg);

                ObjPagPDF.AddMM(margx + 1, 37, new RepImageMM(LogoEsq, 10, 10));
            }

            if (LogoDir != null)
            {
                RepImageMM objPDFImg = new RepImageMM(LogoDir, 10, 10);
                objPDFImg.RotateTransform(180);
                ObjPagPDF.AddMM(margx + 15, 6, objPDFImg);

                ObjPagPDF.AddMM(margx + 116, 37, new RepImageMM(LogoDir, 10, 10));
            }


            ListLayoutManager objPDFTls = null;

            Ry = 44;

            //--- Corpo
            FontProp FDropMy = new FontProp(FDef, 6);
            // The band uses its own font object, so the colour changes below leave FDrop's colour
            // alone.
            FDropMy.rSizeMM = 2;

            using (objPDFTls = new ListLayoutManager(objPDF))
            {
                PenProp objPDFLK3 = new Root.Reports.PenPropMM(objPDF, 0);
                PenProp objPDFLK4 = new Root.Reports.PenPropMM(objPDF, 0);

                objPDFTls.tlmColumnDef_Default.penProp_BorderH = objPDFLK3;
                objPDFTls.tlmCellDef_Default.penProp_Line = objPDFLK4;

                TlmColumn objPDFCol;
                // A 1 mm single-line cell holding only spaces and a 126 mm message cell, both with
                // the same fixed ARGB background, together span the usual 127 mm width.
                objPDFCol = new TlmColumnMM(objPDFTls, 1);
                objPDFCol.tlmCellDef_Default.tlmTextMode = TlmTextMode.SingleLine;

                TlmColumn objPDFColMsg = new TlmColumnMM(objPDFTls, 126);
                objPDFCol.tlmCellDef_Default.rAlignH = 0.5;
                objPDFCol.tlmCellDef_Default.rAlignV = 0.5;

                int objPDFColor = -13816531;

                objPDFCol.tlmCellDef_Default.brushProp_Back = new BrushProp(objPDF, System.Drawing.Color.FromArgb(objPDFColor));
                objPDFTls.tlmCellDef_Default.penProp_LineTop = objPDFLK4;

                objPDFColMsg.tlmCellDef_Default.tlmTextMode = TlmTextMode.SingleLine;
                objPDFColMsg.tlmCellDef_Default.rAlignH = 0.5;
                objPDFColMsg.tlmCellDef_Default.rAlignV = 0.5;
                objPDFColMsg.tlmCellDef_Default.brushProp_Back = new BrushProp(objPDF, System.Drawing.Color.FromArgb(objPDFColor));

                objPDFTls.container_CreateMM(ObjPagPDF, margx, Ry);

                //--- Linha
                objPDFTls.NewRow();

                // Context Columns
                objPDFCol.Add(new RepString(FDropMy, "                  "));

                // The message is drawn in white on that background; the colour is set back to
                // black right after it is added.
                FDropMy.color = System.Drawing.Color.White;
                FDropMy.rSizeMM = 2;
                objPDFColMsg.Add(new RepString(FDropMy, (msgContChq)));
                FDropMy.color = System.Drawing.Color.Black;
            }

            // Top frame 127 mm wide with one empty 16 mm row, drawn behind the rotated titles.
            Ry = 2.0;
            //--- Corpo
            using (objPDFTls = new ListLayoutManager(objPDF))
            {
                PenProp objPDFLK3 = new Root.Reports.PenPropMM(objPDF, 0.1);
                PenProp objPDFLK4 = new Root.Reports.PenPropMM(objPDF, 0.1);

                objPDFTls.tlmColumnDef_Default.penProp_BorderH = objPDFLK3;
                objPDFTls.tlmCellDef_Default.penProp_Line = objPDFLK4;

                TlmColumn objPDFCol;
                objPDFCol = new TlmColumnMM(objPDFTls, 127);
                objPDFCol.tlmCellDef_Default.rAlignH = 0.5;
                objPDFCol.tlmCellDef_Default.rAlignV = 0.5;

                objPDFTls.container_CreateMM(ObjPagPDF, margx, Ry);

                //--- Linha
                FDrop.rSizeMM = 16;
                objPDFTls.NewRow();

                // Context Columns
                objPDFCol.Add(new RepString(FDrop, ""));
            }

            // Three strings at x margx + 109 and y 13, 10 and 7, each rotated 180 degrees, so they
            // read upside down relative to the rest of the page.
            FDrop.rSizeMM = 2;
            RepString objPDFRep = new RepString(FDrop, regDados["TIT1"].ToString());
            objPDFRep.RotateTransform(180);
            ObjPagPDF.AddMM(margx + 109, 13, objPDFRep);

            // The CNPJ line uses FCNPJDec, formatted by Funcoes.FmtCNPJ_CPF.
            objPDFRep = new RepString(FDrop, "CNPJ: " + Funcoes.FmtCNPJ_CPF(FCNPJDec));
            objPDFRep.RotateTransform(180);
            ObjPagPDF.AddMM(margx + 109, 10, objPDFRep);

            objPDFRep = new RepString(FDrop, FSubTit);
            objPDFRep.RotateTransform(180);
            ObjPagPDF.AddMM(margx + 109, 7, objPDFRep);

            // Only LINHA1FUNC (bold) and LINHA3FUNC are printed here, both rotated, at y 163 and
            // 159.
            FDrop.bBold = true;
            objPDFRep = new RepString(FDrop, regDados["LINHA1FUNC"].ToString());
            objPDFRep.RotateTransform(180);
            ObjPagPDF.AddMM(margx + 120, 163, objPDFRep);

            FDrop.bBold = false;
            objPDFRep = new RepString(FDrop, regDados["LINHA3FUNC"].ToString());
            objPDFRep.RotateTransform(180);
            ObjPagPDF.AddMM(margx + 120, 159, objPDFRep);

            // Upright header block starting 12 mm right of the margin; its middle line is the
            // subtitle field, where montVlrFixo1 prints TIT2.
            Ry = 26.0;
            using (objPDFTls = new ListLayoutManager(objPDF))
            {
                PenProp objPDFLK3 = new Root.Reports.PenPropMM(objPDF, 0.0);
                PenProp objPDFLK4 = new Root.Reports.PenPropMM(objPDF, 0.0);

                objPDFTls.tlmColumnDef_Default.penProp_BorderH = objPDFLK3;
                objPDFTls.tlmCellDef_Default.penProp_Line = objPDFLK4;

                TlmColumn objPDFCol;
                objPDFCol = new TlmColumnMM(objPDFTls, 127);
                objPDFCol.tlmCellDef_Default.rAlignH = 0.0;
                objPDFCol.tlmCellDef_Default.rAlignV = 0.0;

                objPDFTls.container_CreateMM(ObjPagPDF, margx + 12, Ry);

                FDrop.rSizeMM = 2;
                //--- Linha
                objPDFTls.NewRow();

                // Context Columns
                objPDFCol.Add(new RepString(FDrop, regDados["TIT1"].ToString()));

                //--- Linha
                objPDFTls.NewRow();

                // Context Columns
                objPDFCol.Add(new RepString(FDrop, FSubTit));

                //--- Linha
                objPDFTls.NewRow();

                // Context Columns
                objPDFCol.Add(new RepString(FDrop, regDados["TIT3"].ToString()));
            }

            Ry = 44.0;

            // Final frame at y 125 with one empty row 58 mm tall.
            Ry = 125;
            using (objPDFTls = new ListLayoutManager(objPDF))
            {
                PenProp objPDFLK3 = new Root.Reports.PenPropMM(objPDF, 0.1);
                PenProp objPDFLK4 = new Root.Reports.PenPropMM(objPDF, 0.1);

                objPDFTls.tlmColumnDef_Default.penProp_BorderH = objPDFLK3;
                objPDFTls.tlmCellDef_Default.penProp_Line = objPDFLK4;

                TlmColumn objPDFCol;
                objPDFCol = new TlmColumnMM(objPDFTls, 127);
                objPDFCol.tlmCellDef_Default.rAlignH = 0.5;
                objPDFCol.tlmCellDef_Default.rAlignV = 0.5;

                objPDFTls.container_CreateMM(ObjPagPDF, margx, Ry);

                //--- Linha
                FDrop.rSizeMM = 58;
                objPDFTls.NewRow();

                // Context Columns
                objPDFCol.Add(new RepString(FDrop, ""));
            }
        }

        /// <summary>
        /// Lays out one slip of the larger format as a block whose top is PosInic: header, title,
        /// employee lines, item grid, totals, messages, base and margin boxes, signature and
        /// optional footer. getCtChqPDF calls it with 10 or 155, so two blocks fit on one page.
        /// Every y after the header is derived from the running Linha, so the block moves as a
        /// whole.
        /// </summary>
        private void montVlrFixo2(double PosInic, DataRow regDados, ref Report objPDF, ref Page ObjPagPDF, DataRow[] ItensFcAtu)
        {
            // Line width shared by the frames and the vertical lines at the end.
            double LineW = 0.3;
            PenPropMM objPDFLK = new Root.Reports.PenPropMM(objPDF, LineW);
            double Linha = PosInic;

            double margx = 13;

            // The left logo and the 90 x 90 mm image are offset by PosInic and Linha, so they
            // follow the block position.
            if (LogoEsq != null)
                ObjPagPDF.AddMM(margx, 11 + PosInic, new RepImageMM(LogoEsq, 10, 10));
            if (LogoDir != null)
                ObjPagPDF.AddMM(153, 16, new RepImageMM(LogoDir, 10, 10));
            if (LogoMarcDag != null)
                ObjPagPDF.AddMM(60, Linha + 110, new RepImageMM(LogoMarcDag, 90, 90));

            ListLayoutManager objPDFTls = null;
            Boolean FGTS = false;

            if (Funcoes.columExist(regDados, "APLIC_FGTS"))
                if (regDados["APLIC_FGTS"].ToString().Equals("1"))
                    FGTS = true;

            //--- Corpo
            using (objPDFTls = new ListLayoutManager(objPDF))
            {
                // Header frame 185 mm wide at margx - 1 with empty rows of 10 and 12 mm.
                PenProp objPDFLK3 = new Root.Reports.PenPropMM(objPDF, LineW);
                PenProp objPDFLK4 = new Root.Reports.PenPropMM(objPDF, LineW);

                objPDFTls.tlmColumnDef_Default.penProp_BorderH = objPDFLK3;
                objPDFTls.tlmCellDef_Default.penProp_Line = objPDFLK4;

                TlmColumn objPDFCol;
                objPDFCol = new TlmColumnMM(objPDFTls, 185);
                objPDFCol.tlmCellDef_Default.rAlignH = 0.5;
                objPDFCol.tlmCellDef_Default.rAlignV = 0.5;

                objPDFTls.container_CreateMM(ObjPagPDF, margx - 1, Linha);

                //--- Linha
                FDrop.rSizeMM = 10;
                objPDFTls.NewRow();

                // Context Columns
                objPDFCol.Add(new RepString(FDrop, ""));

                //--- Linha
                FDrop.rSizeMM = 12;
                objPDFTls.NewRow();

                // Context Columns
                objPDFCol.Add(new RepString(FDrop, ""));
            }

            String Emiss = "";

            //--- Linha
            using (objPDFTls = new ListLayoutManager(objPDF))
            {
                PenProp objPDFLK5 = new Root.Reports.PenPropMM(objPDF, 0);
                PenProp objPDFLK6 = new Root.Reports.PenPropMM(objPDF, 0);

                objPDFTls.tlmColumnDef_Default.penProp_BorderH = objPDFLK5;
                objPDFTls.tlmCellDef_Default.penProp_Line = objPDFLK6;

                TlmColumn objPDFCol;
                objPDFCol = new TlmColumnMM(objPDFTls, 180);
                objPDFCol.tlmCellDef_Default.rAlignH = 0.0;
                objPDFCol.tlmCellDef_Default.rAlignV = 0.0;

                objPDFTls.container_CreateMM(ObjPagPDF, margx + 10, Linha);

                // TIT1 and TIT2 are bold and TIT3 is regular, all at 2 mm, starting 10 mm right of
                // the margin to clear the logo.
                FDrop.rSizeMM = 2;
                FDrop.bBold = true;
                //--- Linha
                objPDFTls.NewRow();

                // Context Columns
                objPDFCol.Add(new RepString(FDrop, regDados["TIT1"].ToString()));

                //--- Linha
                objPDFTls.NewRow();

                // Context Columns
                objPDFCol.Add(new RepString(FDrop, regDados["TIT2"].ToString()));

                FDrop.bBold = false;

                //--- Linha
                objPDFTls.NewRow();

                // Context Columns
                Emiss = regDados["TIT3"].ToString();
                // When "Emiss" appears after position 0 in TIT3, the text from "Emiss" on stays in
                // the header list and the text before it moves under the main title. For example,
                // "ABC Emissão X" prints "Emissão X" here and "ABC" under the title. If "Emiss" is
                // missing or at position 0, the whole TIT3 stays here and nothing goes under the
                // title.
                String Tit3 = regDados["TIT3"].ToString();

                if (Emiss.IndexOf("Emiss") > 0)
                {
                    Tit3 = Tit3.Substring(Tit3.IndexOf("Emiss"));
                    Tit3 = Tit3.Trim();

                    Emiss = Emiss.Remove(Emiss.IndexOf("Emiss"));
                    Emiss = Emiss.Trim();
                }
                else
                    Emiss = "";

                objPDFCol.Add(new RepString(FDrop, Tit3));
            }

            Linha = Linha + 2;
            FDrop.rSizeMM = 2.3;
            FDrop.bBold = true;
                // Bold 2.3 mm title, right-aligned in a 100 mm box at x 94, so it ends at x 194.
                criaCxText(false, 100, ref objPDF, ref ObjPagPDF, 'D', 94, Linha, "", (
                    "Demonstrativo de Pagamento de Salário"));

            // Both branches advance Linha by 10 in total, so the employee block starts 12 mm below
            // PosInic whether or not the extra line was printed.
            if (!Emiss.Equals(""))
            {
                Linha = Linha + 4;
                criaCxText(false, 100, ref objPDF, ref ObjPagPDF, 'D', 94, Linha, "", Emiss);

                Linha = Linha + 6;
            }
            else
               Linha = Linha + 10;

             FDrop.bBold = false;
             FDrop.rSizeMM = 2;

             // Bold is set on the first, empty row, which receives no text; alignment is then
             // switched to top-left for the three employee lines.
             using (objPDFTls = new ListLayoutManager(objPDF))
             {
                 PenProp objPDFLK7 = new Root.Reports.PenPropMM(objPDF, 0);
                 PenProp objPDFLK8 = new Root.Reports.PenPropMM(objPDF, 0);

                 objPDFTls.tlmColumnDef_Default.penProp_BorderH = objPDFLK7;
                 objPDFTls.tlmCellDef_Default.penProp_Line = objPDFLK8;

                 TlmColumn objPDFCol;
                 objPDFCol = new TlmColumnMM(objPDFTls, 180);

                 objPDFTls.container_CreateMM(ObjPagPDF, margx + 2, Linha);

                 //--- Linha
                 FDrop.bBold = true;
                 objPDFCol.tlmCellDef_Default.rAlignH = 1.0;
                 objPDFCol.tlmCellDef_Default.rAlignV = 1.0;
                 objPDFTls.NewRow();

                 FDrop.bBold = false;

                 //--- Linha
                 objPDFCol.tlmCellDef_Default.rAlignH = 0.0;
                 objPDFCol.tlmCellDef_Default.rAlignV = 0.0;
                 objPDFTls.NewRow();

                objPDFCol.tlmCellDef_Default.rAlignV = 0.0;
                 objPDFCol.Add(new RepString(FDrop, regDados["LINHA1FUNC"].ToString()));

                 objPDFTls.NewRow();
                 objPDFCol.Add(new RepString(FDrop, regDados["LINHA2FUNC"].ToString()));

                 objPDFTls.NewRow();
                 objPDFCol.Add(new RepString(FDrop, regDados["LINHA3FUNC"].ToString()));
             }
             // 15 mm leaves room for the empty row and the three lines before the item frame.
             Linha += 15;

                 // Item frame 185 mm wide with empty rows of 3, 67 and 30 mm, 100 mm in all.
                 using (objPDFTls = new ListLayoutManager(objPDF))
                 {
                     PenProp objPDFLK3 = new Root.Reports.PenPropMM(objPDF, LineW);
                     PenProp objPDFLK4 = new Root.Reports.PenPropMM(objPDF, LineW);

                     objPDFTls.tlmColumnDef_Default.penProp_BorderH = objPDFLK3;
                     objPDFTls.tlmCellDef_Default.penProp_Line = objPDFLK4;

                     TlmColumn objPDFCol;
                     objPDFCol = new TlmColumnMM(objPDFTls, 185);
                     objPDFCol.tlmCellDef_Default.rAlignH = 0.5;
                     objPDFCol.tlmCellDef_Default.rAlignV = 0.5;

                     objPDFTls.container_CreateMM(ObjPagPDF, margx - 1, Linha);

                     //--- Linha
                     FDrop.rSizeMM = 3;
                     objPDFTls.NewRow();

                     // Context Columns
                     objPDFCol.Add(new RepString(FDrop, ""));

                     //--- Linha
                     FDrop.rSizeMM = 67;
                     objPDFTls.NewRow();

                     // Context Columns
                     objPDFCol.Add(new RepString(FDrop, ""));

                     //--- Linha
                     FDrop.rSizeMM = 30;
                     objPDFTls.NewRow();

                     // Context Columns
                     objPDFCol.Add(new RepString(FDrop, ""));
                 }

                 FDrop.rSizeMM = 2;
                 Linha += 0.5;
                 // The header row sits 0.5 mm into the frame, and items follow 5 mm below it.
                 preenItem2(ref objPDF, ref ObjPagPDF, Linha, "Cod.", "Descrição", "Referência", "Vencimentos", "Descontos");

                 Linha += 5;
                 double SomVant = 0.0;
                 double SomDesc = 0.0;
                 double valVant;
                 double valDesc;
                 String str1;
                 String str2;
                 // Same parsing, display and summing rules as in montVlrFixo1, using preenItem2
                 // and 3.5 mm steps.
                 foreach (DataRow regItens in ItensFcAtu)
                 {
                     valVant = 0.0;
                     valDesc = 0.0;
                     str1 = "";
                     str2 = "";
                     double.TryParse(Funcoes.fmtNum(regItens["VANTAGEM"].ToString()), out valVant);
                     double.TryParse(Funcoes.fmtNum(regItens["DESCONTO"].ToString()), out valDesc);

                     if ((valVant > 0) || (regItens["CODEVENTO"].ToString().Equals("1")))
                         str1 = valVant.ToString("n");
                     if (valDesc > 0)
                         str2 = valDesc.ToString("n");

                     preenItem2(ref objPDF, ref ObjPagPDF, Linha, regItens["CODEVENTO"].ToString().PadLeft(3, '0'),
                                regItens["DESCEVENTO"].ToString(), regItens["REFERENCIA"].ToString(), str1, str2);

                     SomVant = SomVant + valVant;
                     SomDesc = SomDesc + valDesc;
                     Linha += 3.5;
                 }

                 // Pads the remaining space up to 20 item rows, so with 0 to 20 items the cursor
                 // ends 70 mm below the first item row and the totals land in a fixed place. With
                 // more than 20 items nothing is added and everything below moves down.
                 for (int Seq = ItensFcAtu.Length; Seq < 20; Seq++)
                 {
                     Linha += 3.5;
                 }
                 
                 // Optional EXCED_DIARI line, shown only when it parses to a positive amount, is
                 // drawn 6 mm above the cursor, inside the padded item area.
                 if ((Funcoes.columExist(regDados, "EXCED_DIARI")) &&
                     (Funcoes.StrToCurrDef(regDados["EXCED_DIARI"].ToString(), 0.0) > 0.0))
                 {
                     preenItem2(ref objPDF, ref ObjPagPDF, (Linha - 6), "", "Valor tributável do INSS sobre as Diárias: " + regDados["EXCED_DIARI"].ToString(),
                                "", "", "");
                 }

                 Linha += 0.5;
                 // Column sums go under Vencimentos and Descontos. The next row puts the "Líquido
                 // >>> " label in the Vencimentos column and SomVant minus SomDesc in bold under
                 // Descontos.
                 preenItem2(ref objPDF, ref ObjPagPDF, Linha, "", "", "", SomVant.ToString("n"), SomDesc.ToString("n"));
                 Linha += 5;
                 FDrop.bBold = true;
                 preenItem2(ref objPDF, ref ObjPagPDF, Linha, "", "", "", "Líquido >>> ", (SomVant - SomDesc).ToString("n"));
                 FDrop.bBold = false;


                 FDrop.rSizeMM = 1.5;
                 Linha += 1;
                 // Three 1.5 mm left-aligned messages at Linha - 7, Linha - 3.5 and Linha, next to
                 // the totals rows.
                 criaCxText(false, 125, ref objPDF, ref ObjPagPDF, 'E', margx + 2, Linha - 7, "", regDados["MENS1_CTCHQ"].ToString());
                 criaCxText(false, 125, ref objPDF, ref ObjPagPDF, 'E', margx + 2, Linha - 3.5, "", regDados["MENS2_CTCHQ"].ToString());
                 criaCxText(false, 125, ref objPDF, ref ObjPagPDF, 'E', margx + 2, Linha, "", regDados["MENS_BANCO"].ToString());


                 Linha += 4;
                 double d1;
                 double.TryParse(Funcoes.fmtNum(regDados["SALARBASE"].ToString()), out d1);
                 // Bordered boxes all start at margx - 1 with widths 20, 40, 80, 100, 60, 120,
                 // 143, 163 and 185 mm. Right alignment places each value at margx - 1 + width;
                 // the widest ends at the frame's right edge (12 + 185 = 197).
                 criaCxText(true, 20, ref objPDF, ref ObjPagPDF, 'D', margx - 1, Linha, "Salário Base:", d1.ToString("n"));
                 double.TryParse(Funcoes.fmtNum(regDados["BASEINSS"].ToString()), out d1);
                 criaCxText(true, 40, ref objPDF, ref ObjPagPDF, 'D', margx - 1, Linha, "Base Previdência:", d1.ToString("n"));
                 if (FGTS)
                 {
                     // As in montVlrFixo1, the FGTS base reuses the BASEINSS value, and the
                     // deposit is 8 % of it rounded to cents.
                     criaCxText(true, 80, ref objPDF, ref ObjPagPDF, 'D', margx - 1, Linha, "Base FGTS:", d1.ToString("n"));

                     d1 = Math.Round((d1 * 8) / 100, 2);
                     criaCxText(true, 100, ref objPDF, ref ObjPagPDF, 'D', margx - 1, Linha, "Dep. FGTS:", d1.ToString("n"));
                 }
                 else
                 {
                     criaCxText(true, 80, ref objPDF, ref ObjPagPDF, 'D', margx - 1, Linha, "Base FGTS:", "0,00");
                     criaCxText(true, 100, ref objPDF, ref ObjPagPDF, 'D', margx - 1, Linha, "Dep. FGTS:", "0,00");
                 }
                 double.TryParse(Funcoes.fmtNum(regDados["BASEIRRF"].ToString()), out d1);
                 criaCxText(true, 60, ref objPDF, ref ObjPagPDF, 'D', margx - 1, Linha, "Base IRRF:", d1.ToString("n"));
                 double.TryParse(Funcoes.fmtNum(regDados["ALIQIRRF"].ToString()), out d1);
                 criaCxText(true, 120, ref objPDF, ref ObjPagPDF, 'D', margx - 1, Linha, "Alíq. IRRF:", d1.ToString("n"));

                 // Each margin column is optional. When a column is missing, d1 stays 0, and a
                 // total of zero or less makes all three margin boxes show "Indisponível".
                 d1 = 0;
                 if (Funcoes.columExist(regDados, "MARGEM_TOTAL"))
                    double.TryParse(Funcoes.fmtNum(regDados["MARGEM_TOTAL"].ToString()), out d1);

                 String tstr1 = d1.ToString("n");
                 double lTotMargem = d1;
                 if (lTotMargem <= 0)
                     tstr1 = "Indisponível";

                 criaCxText(true, 143, ref objPDF, ref ObjPagPDF, 'D', margx - 1, Linha, "Margem consignável:", tstr1);

                 d1 = 0;
                 if (Funcoes.columExist(regDados, "MARGEM_UTILI"))
                     double.TryParse(Funcoes.fmtNum(regDados["MARGEM_UTILI"].ToString()), out d1);

                 // The used margin is shown whenever the total is positive, even when it is zero.
                 if (lTotMargem <= 0)
                     tstr1 = "Indisponível";
                 else
                     tstr1 = d1.ToString("n");
                 
                 criaCxText(true, 163, ref objPDF, ref ObjPagPDF, 'D', margx - 1, Linha, "Margem utilizada:", tstr1);

                 d1 = 0;
                 if (Funcoes.columExist(regDados, "MARGEM_DISPO"))
                     double.TryParse(Funcoes.fmtNum(regDados["MARGEM_DISPO"].ToString()), out d1);

                 // The available margin needs both a positive total and a positive value, and only
                 // then is it bold. Bold and size are reset right after the box.
                 if ((lTotMargem <= 0) || (d1 <= 0))
                     tstr1 = "Indisponível";
                 else
                 {
                     tstr1 = d1.ToString("n");
                     FDrop.bBold = true;
                 }

                 criaCxText(true, 185, ref objPDF, ref ObjPagPDF, 'D', margx - 1, Linha, "Margem disponível:", tstr1);

                 FDrop.rSizeMM = 2;
                 FDrop.bBold = false;

                 Linha = Linha + 7;
                 criaCxText(false, 170, ref objPDF, ref ObjPagPDF, 'E', margx + 2, Linha, "", ("DECLARO TER RECEBIDO A IMPORTÂNCIA LÍQUIDA DISCRIMINADA NESTE RECIBO"));

                 Linha = Linha + 9;
                 criaCxText(false, 170, ref objPDF, ref ObjPagPDF, 'D', margx + 2, Linha, "", "Em: _______/_______/____________           ____________________________________________");

                 FDrop.rSizeMM = 2;
                 // Vertical lines are anchored relative to the final Linha (Linha - 65 and Linha -
                 // 59), so they stay aligned with the frame wherever the block starts. The last
                 // line is horizontal and is drawn without rotation.
                 RepLineMM objPDFBr = new RepLineMM(objPDFLK, 0, 0);
                 objPDFBr.rHeightMM = LineW;
                 objPDFBr.rWidthMM = 74;
                 objPDFBr.RotateTransform(90);

                 ObjPagPDF.AddCB_MM(margx + 12 + 1, (Linha - 65), objPDFBr);

                 objPDFBr = null;
                 // Linha areas
                 objPDFBr = new RepLineMM(objPDFLK, 0, 0);
                 objPDFBr.rHeightMM = LineW;
                 objPDFBr.rWidthMM = 74;
                 objPDFBr.RotateTransform(90);
                 ObjPagPDF.AddCB_MM(margx + 111 + 1, (Linha - 65), objPDFBr);

                 objPDFBr = null;
                 // Linha areas
                 objPDFBr = new RepLineMM(objPDFLK, 0, 0);
                 objPDFBr.rHeightMM = LineW;
                 objPDFBr.rWidthMM = 86;
                 objPDFBr.RotateTransform(90);
                 ObjPagPDF.AddCB_MM(margx + 13 + 116 + 2, (Linha - 59), objPDFBr);

                 objPDFBr = null;
                 // Linha areas
                 objPDFBr = new RepLineMM(objPDFLK, 0, 0);
                 objPDFBr.rHeightMM = LineW;
                 objPDFBr.rWidthMM = 86;
                 objPDFBr.RotateTransform(90);
                 ObjPagPDF.AddCB_MM(margx + 13 + 143 + 2, (Linha - 59), objPDFBr);

                 objPDFBr = null;
                 // Linha areas
                 objPDFBr = new RepLineMM(objPDFLK, 0, 0);
                 objPDFBr.rHeightMM = LineW;
                 objPDFBr.rWidthMM = 53;
                 ObjPagPDF.AddCB_MM(margx + 157 + 0.5, (Linha - 21.7), objPDFBr);

                 objPDFBr = null;
                 Linha += 5;

                 // The footer is added only when tblDados has a RODAPE column; it is centred in a
                 // 183 mm box 5 mm below the signature line.
                 if (Funcoes.columExist(tblDados, "RODAPE"))
                     criaCxText(false, 183, ref objPDF, ref ObjPagPDF, 'C', 13, Linha, "", regDados["RODAPE"].ToString());

                 
        }

        /// <summary>
        /// Builds and returns the whole report; nothing is written to disk here. modelo 2 gives two
        /// pages per slip, modelo 1 gives montVlrFixo2 blocks, and any other value adds no pages.
        /// The page stays null until a slip creates one, so every slip that reaches drawing creates
        /// a page first.
        /// </summary>
        public Report getCtChqPDF(int modelo)
        {
            Report objPDF;
            Page objPDFPag;
            objPDF = new Report(new Root.Reports.PdfFormatter());

            objPDFPag = null;
            // Font objects must exist before any layout method runs, because every helper reads
            // FDrop.
            FDef = new FontDef(objPDF, FontDef.StandardFont.TimesRoman);
            FDrop = new FontProp(FDef, 6);

            DataRow[] ItemAtu;

            // Vertical start of the next montVlrFixo2 block: 10 means top half of a new page, 155
            // means bottom half of the current page.
            double vlinha = 10;

            // Items are linked by CODIG_RESUM when tblDados has that column, otherwise by
            // CODIG_VINCU; the same column name is used in both tables.
            String pVincu = "CODIG_VINCU";
            if (Funcoes.columExist(tblDados, "CODIG_RESUM"))
                pVincu = "CODIG_RESUM";

            foreach (DataRow regAtu in tblDados.Rows)
            {
                // Rows whose ENVIO_OK is "1" are skipped entirely and do not toggle vlinha.
                if (regAtu["ENVIO_OK"].ToString().Equals("1"))
                    continue;

                try
                {
                    // The filter is built by concatenating the row values inside quotes. If Select
                    // throws, for example on a quote inside a value, the catch sets ItemAtu to
                    // null. A slip with no items is also set to null, and either way the slip is
                    // skipped.
                    ItemAtu = tblItens.Select("CODIG_FOLHA = '" + regAtu["CODIG_FOLHA"].ToString() + "' and " +
                                pVincu + " = '" + regAtu[pVincu].ToString() + "'");
                    if (ItemAtu.Length == 0)
                        ItemAtu = null;

                }
                catch
                {
                    ItemAtu = null;
                }

                if (ItemAtu != null)
                {
                    // Two separate pages per slip: the values page, then the montVersFix1 page.
                    if (modelo == 2)
                    {
                        // Valor Fixo
                        objPDFPag = new Page(objPDF);
                        objPDFPag.rHeightMM = 204;
                        objPDFPag.rWidthMM = 140;

                        //	Página
                        montVlrFixo1(regAtu, ref objPDF, ref objPDFPag, ItemAtu);

                        //--- Versão Fixa de Valor
                        objPDFPag = new Page(objPDF);
                        objPDFPag.rHeightMM = 204;
                        objPDFPag.rWidthMM = 140;

                        //	Página
                        montVersFix1(regAtu, ref objPDF, ref objPDFPag);
                    }
                    else if (modelo == 1)
                    {
                        // A new page is started only when the block goes to the top half. With
                        // DuasVias the second copy is drawn at 155 on the same page.
                        if (vlinha == 10)
                            objPDFPag = new Page(objPDF);
                        montVlrFixo2(vlinha, regAtu, ref objPDF, ref objPDFPag, ItemAtu);
                        
                        if (DuasVias)
                        {
                            vlinha = 155;
                            montVlrFixo2(vlinha, regAtu, ref objPDF, ref objPDFPag, ItemAtu);
                        }
                    }

                    // Toggles after each drawn slip. With DuasVias, vlinha is 155 after the copies
                    // and becomes 10, so the next slip gets a new page. Without it, slips
                    // alternate top and bottom on shared pages.
                    if (vlinha == 10)
                        vlinha = 155;
                    else
                        vlinha = 10;
                }
            }

            ItemAtu = null;
            return objPDF;
	    }

        /// <summary>
        /// Derives the two letter pairs of the control code. Each letter comes from one decimal
        /// digit used as an index into validos, so only its first ten letters can appear. str1 uses
        /// the last digit of the resum and folha values, and str2 uses the first digit of the resum
        /// value and the last digit of the serv value.
        /// </summary>
        private static void
        setStr1e2(long codResumCalc, long codFolCalc, long chavServCalc, ref String str1, ref String str2)
        {
            String validos = "DEFGJLPQRSTVX";
            long codFol2 = codFolCalc;
            long codResum2 = codResumCalc;
            long chavServ2 = chavServCalc;

            // The last character of the number's text must be a digit 0-9; a negative number still
            // ends in a digit.
            int posic = int.Parse(codResum2.ToString().Substring(codResum2.ToString().Length - 1, 1));
            str1 = validos.Substring(posic, 1);

            posic = int.Parse(codFol2.ToString().Substring(codFol2.ToString().Length - 1, 1));
            str1 += validos.Substring(posic, 1);

            // For a negative codResum the first character is '-', so int.Parse throws here.
            posic = int.Parse(codResum2.ToString().Substring(0, 1));
            str2 = validos.Substring(posic, 1);

            posic = int.Parse(chavServ2.ToString().Substring(chavServ2.ToString().Length - 1, 1));
            str2 += validos.Substring(posic, 1);
        }

        // Gera codigo de controle com o codFol e codHolerite(resume) recebido por parametros.

        public static String getValidCC(int codResum, int codFol, int chavServ)
        {
            String str1 = "", str2 = "";
            // Folha is multiplied by 30, and serv becomes (serv + resum) * 2, computed in int
            // before widening to long. For example, resum 123, folha 4 and serv 7 give 123, 120
            // and 260.
            long codFol2 = (Convert.ToInt64(codFol) * 30);
            long codResum2 = Convert.ToInt64(codResum);
            long chavServ2 = ((chavServ + codResum) * 2);

            setStr1e2(codResum2, codFol2, chavServ2, ref str1, ref str2);
            // The code is resum digits, str1, folha digits, str2, serv digits. The example above
            // gives letters G,D and E,D, so the result is "123GD120ED260".
            return codResum2.ToString() + str1 + codFol2.ToString() + str2 + chavServ2.ToString();
        }

        // Verifica se codigo de controle de leitura é valido, e caso verdadeiro retorna o codigo de controle do holerite(codResum) 
        public static bool
        ValidLetCC(String strValid, ref long codResum, ref long codFol, ref long chavServ)
        {
            bool retValid = false;
            String itemNums = "";
            String itemValid = "";
            String str1 = "";
            String str2 = "";
            long tCod;

            // Outputs start at -1, so a string without two complete letter pairs leaves codResum
            // or codFol at -1 and the method returns false.
            char[] campValor = strValid.Trim().ToCharArray();
            codResum = -1;
            codFol = -1;
            chavServ = -1;

            // Digits gather into a number, and every two non-digit characters close the number
            // read before them. The first pair sets codResum and str1, and the second sets codFol
            // and str2. Later pairs are read and discarded.
            for (int Seq = 0; Seq < campValor.Length; Seq++)
            {
                if (Char.IsNumber(campValor[Seq]))
                    itemNums += campValor[Seq].ToString();
                else
                {
                    itemValid += campValor[Seq].ToString();
                    if (itemValid.Length == 2)
                    {
                        tCod = 0;
                        long.TryParse(itemNums, out tCod);

                        if (codResum == -1)
                        {
                            codResum = tCod;
                            str1 = itemValid;
                        }
                        else if (codFol == -1)
                        {
                            codFol = tCod;
                            str2 = itemValid;
                        }
                        itemNums = "";
                        itemValid = "";
                    }
                }
            }

            // Digits after the last pair become chavServ. If there are none, it is 0 and
            // validation fails.
            tCod = 0;
            long.TryParse(itemNums, out tCod);
            chavServ = tCod;

            // The letter pairs are recomputed from the parsed numbers and compared exactly, case
            // included. "123GD120ED260" parses to 123, 120 and 260, produces GD and ED again, and
            // is accepted.
            if ((codResum > 0) && (codFol > 0) && (chavServ > 0))
            {
                String str1x = "", str2x = "";
                setStr1e2(codResum, codFol, chavServ, ref str1x, ref str2x);
                retValid = (((str1x.Equals(str1)) && (str2x.Equals(str2))));
                // The encoding is reversed for any positive input, even when the letters did not
                // match: 120 / 30 gives folha 4 and 260 / 2 - 123 gives serv 7. Integer division
                // drops any remainder.
                codFol = (codFol / 30);
                chavServ = ((chavServ / 2) - codResum);
            }

            return retValid;
        }
    }
}
