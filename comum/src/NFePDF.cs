/*
 * Builds a PDF of service invoices from a table of RPS rows, giving each row its own page.
 * getNfPDF sets up the report, the Helvetica font and the optional image streams, then calls
 * montVlrFixo once per row. montVlrFixo lays out the page: stacked ListLayoutManager text blocks,
 * absolutely placed rectangles and lines, and many small labelled boxes drawn by preechCpo30mm.
 * All text shares the single mutable FontProp FDrop, so every block sets size and bold just before
 * it adds strings. FDef and FDrop are created only in getNfPDF, so the private layout methods
 * depend on it having run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using Root.Reports;
using System.Windows.Forms;
using System.Drawing;

namespace comum
{
    /// <summary>
    /// Holds the RPS table, the issuer data and the image paths. A caller sets Prestador and the
    /// paths before calling getNfPDF, which returns the finished Report.
    /// </summary>
    public class NFePDF
    {
        /// <summary>
        /// Helvetica font definition created in getNfPDF; FDrop is built on it.
        /// </summary>
        private FontDef FDef;
        /// <summary>
        /// Font properties shared by every string on every page. Size and bold are reassigned
        /// throughout the layout, so the order of those assignments decides how each string looks.
        /// </summary>
        private FontProp FDrop;
        /// <summary>
        /// Source rows, one invoice page each. Also passed to Funcoes.columExist to check whether
        /// the optional CPOEXTRA and CONTRATO columns exist.
        /// </summary>
        private DataTable tblRPS;
        /// <summary>
        /// Issuer data printed in the provider block and in the receipt sentence at the bottom of
        /// each page.
        /// </summary>
        private Prestador prestador = new Prestador();
        /// <summary>
        /// Relative file name of the image drawn top left. It is opened only if File.Exists finds
        /// it.
        /// </summary>
        private String pathBrasao = "MELBEREN.jpg";
        /// <summary>
        /// The empty default makes File.Exists return false, so no logo is drawn unless a caller
        /// sets a path.
        /// </summary>
        private String pathLogo = "";
        /// <summary>
        /// Read streams opened in getNfPDF when the files exist; null means the image is skipped on
        /// every page.
        /// </summary>
        private FileStream FFsMELBEREN = null;
        private FileStream FFsLogo = null;
        public bool EhRPM = false;
        /// <summary>
        /// Keeps a reference to the table, not a copy; montVlrFixo can write back into its rows
        /// (see INSCR_PESSO).
        /// </summary>
        public NFePDF(DataTable tblRPS)
        {
            this.tblRPS = tblRPS;
        }
        public Prestador Prestador
        {
            get { return prestador; }
            set { prestador = value; }
        }
        public String PathLogo
        {
            get { return pathLogo; }
            set { pathLogo = value; }
        }
        public String PathBrasao
        {
            get { return pathBrasao; }
            set { pathBrasao = value; }
        }
        /// <summary>
        /// Draws one 30 mm wide labelled box at (PosX, PosY) mm: a regular-weight title row with a
        /// bold value row under it. alinh 'C' centers both axes, 'E' aligns to 0, and any other
        /// character, such as the 'D' used by callers, aligns to 1. It changes FDrop's size and
        /// bold and leaves bold set to true, so callers reset FDrop before their next text.
        /// </summary>
        private void preechCpo30mm(ref Report objPDF, ref Page ObjPagPDF, Char alinh, double PosX, double PosY, String TitCpo, String VlrCpo)
        {
            // Zero-width pens serve as border and line pens, so the table draws no visible grid.
            PenProp penSemBordaTlmL = new PenPropMM(objPDF, 0);
            PenProp penSemBordaTlmR = new PenPropMM(objPDF, 0);
            using (ListLayoutManager tlmNFTomador = new ListLayoutManager(objPDF))
            {
                // Sets rSize, not the rSizeMM used elsewhere, so the label size here is set in a
                // different unit from the other blocks.
                FDrop.rSize = 5;
                tlmNFTomador.tlmColumnDef_Default.penProp_BorderH = penSemBordaTlmL;
                tlmNFTomador.tlmCellDef_Default.penProp_Line = penSemBordaTlmR;
                TlmColumn clInscricaoNFTomador = new TlmColumnMM(tlmNFTomador, 30);
                // Compares the character through its string form; for example 'D' matches neither
                // "C" nor "E" and falls into the last branch, giving alignment 1.
                if (alinh.ToString().Equals("C"))
                {
                    clInscricaoNFTomador.tlmCellDef_Default.rAlignH = 0.5;
                    clInscricaoNFTomador.tlmCellDef_Default.rAlignV = 0.5;
                }
                else if (alinh.ToString().Equals("E"))
                {
                    clInscricaoNFTomador.tlmCellDef_Default.rAlignH = 0;
                    clInscricaoNFTomador.tlmCellDef_Default.rAlignV = 0;
                }
                else
                {
                    clInscricaoNFTomador.tlmCellDef_Default.rAlignH = 1;
                    clInscricaoNFTomador.tlmCellDef_Default.rAlignV = 1;
                }
                clInscricaoNFTomador.tlmCellDef_Default.penProp_LineLeft = penSemBordaTlmL;
                // The container is created after the column is defined, at the caller's position
                // in millimetres.
                tlmNFTomador.container_CreateMM(ObjPagPDF, PosX, PosY);
                // The title is regular weight and the value below it is bold.
                FDrop.bBold = false;
                tlmNFTomador.NewRow();
                clInscricaoNFTomador.Add(new RepString(FDrop, TitCpo));
                FDrop.bBold = true;
                tlmNFTomador.NewRow();
                clInscricaoNFTomador.Add(new RepString(FDrop, VlrCpo));
            }
        }
        /// <summary>
        /// Lays out one complete invoice page for regRPS. It has a header with images, title lines
        /// and four ID boxes, then the provider and taker blocks, the service item table, the tax
        /// boxes, the service code with payment data or observations, the authorization text, and a
        /// receipt stub that repeats the ID boxes. Column values are read with ToString and parsed,
        /// so DATA_RPS or CHAVE_RPS values that won't parse make DateTime.Parse or int.Parse throw
        /// and stop the whole report.
        /// </summary>
        private void montVlrFixo(DataRow regRPS, ref Report objPDF, ref Page ObjPagPDF)
        {
            // TIPO_RPS "999999" marks the RPM variant. It changes the address format, where the
            // description, observations, code and tax type come from, and whether codes are
            // translated to text.
            bool EhRPM = regRPS["TIPO_RPS"].ToString().Equals("999999");
            String NumNota = regRPS["NOTA_RPS"].ToString();
            // Keeps only the part before the first comma, so "1234,00" becomes "1234". A comma at
            // position 0 is left alone because the test needs PosLine > 0.
            int PosLine = NumNota.IndexOf(",");
            if (PosLine > 0) NumNota = NumNota.Remove(PosLine);
            // The "n" format adds group and decimal separators from the current culture, and the
            // text is then cut at the first comma. In a culture with "." for groups and "," for
            // decimals, 1234 becomes "1.234,00" and then "1.234".
            String NumRPS = int.Parse(regRPS["CHAVE_RPS"].ToString()).ToString("n");
            PosLine = NumRPS.IndexOf(",");
            if (PosLine > 0) NumRPS = NumRPS.Remove(PosLine);
            PenPropMM objPenRect = new PenPropMM(objPDF, 0.2);
            // montar o num.nota, num.rps, data emiss. e cod.verificao
            double posV = 12;
            double posH = 0;
            // The images are drawn only when getNfPDF managed to open their streams; the same
            // streams are reused for every page.
            if (FFsMELBEREN != null) ObjPagPDF.AddMM(17, 36, new RepImageMM(FFsMELBEREN, 23.9, 23.9));
            if (FFsLogo != null) ObjPagPDF.AddMM(17, 62.5, new RepImageMM(FFsLogo, 20, 20));
            // Four ID boxes at X 162 mm, 8 mm apart (Y 8, 16, 24, 32). The outlines drawn by the
            // loop below go around them.
            preechCpo30mm(ref objPDF, ref ObjPagPDF, 'C', 162, 8, "Número da Nota", NumNota);
            preechCpo30mm(ref objPDF, ref ObjPagPDF, 'C', 162, 16, "Número RPS", NumRPS);
            preechCpo30mm(ref objPDF, ref ObjPagPDF, 'C', 162, 24, "Data de Emissão", DateTime.Parse(regRPS["DATA_RPS"].ToString()).ToString("dd/MM/yyyy"));
            preechCpo30mm(ref objPDF, ref ObjPagPDF, 'C', 162, 32, "Código de Verificação", regRPS["CODIG_VERIF"].ToString());
            // Centered title block beginning at (37, 12) mm. The 0.1 mm empty rows act as small
            // vertical spacers between the title lines.
            using (ListLayoutManager tlmNFDescricao = new ListLayoutManager(objPDF))
            {
                PenProp penSemBordaTlmL = new PenPropMM(objPDF, 0);
                PenProp penSemBordaTlmR = new PenPropMM(objPDF, 0);
                tlmNFDescricao.tlmColumnDef_Default.penProp_BorderH = penSemBordaTlmL;
                tlmNFDescricao.tlmCellDef_Default.penProp_Line = penSemBordaTlmR;
                TlmColumn clEspaco = new TlmColumnMM(tlmNFDescricao, 120);
                clEspaco.tlmCellDef_Default.rAlignH = 0.5;
                clEspaco.tlmCellDef_Default.rAlignV = 0.5;
                clEspaco.tlmCellDef_Default.penProp_LineLeft = penSemBordaTlmL;
                tlmNFDescricao.container_CreateMM(ObjPagPDF, 37, posV);
                FDrop.rSizeMM = 2.9;
                FDrop.bBold = true;
                tlmNFDescricao.NewRow();
                clEspaco.Add(new RepString(FDrop, "PREFEITURA MUNICIPAL DE ELNENOR"));
                FDrop.bBold = false;
                FDrop.rSizeMM = 0.1;
                tlmNFDescricao.NewRow();
                clEspaco.Add(new RepString(FDrop, ""));
                FDrop.rSizeMM = 2;
                tlmNFDescricao.NewRow();
                clEspaco.Add(new RepString(FDrop, "SECRETARIA MUNICIPAL DA FAZENDA"));
                FDrop.rSizeMM = 0.1;
                tlmNFDescricao.NewRow();
                clEspaco.Add(new RepString(FDrop, ""));
                FDrop.rSizeMM = 2;
                tlmNFDescricao.NewRow();
                clEspaco.Add(new RepString(FDrop, "DAM - Departamento de Arrecadação Municipal"));
                FDrop.rSizeMM = 0.1;
                tlmNFDescricao.NewRow();
                clEspaco.Add(new RepString(FDrop, ""));
                FDrop.rSizeMM = 0.1;
                tlmNFDescricao.NewRow();
                clEspaco.Add(new RepString(FDrop, ""));
                FDrop.rSizeMM = 2.5;
                FDrop.bBold = true;
                tlmNFDescricao.NewRow();
                clEspaco.Add(new RepString(FDrop, "NOTA FISCAL ELETRÔNICA DE SERVIÇOS - NF-e"));
            }
            FDrop.rSizeMM = 2.2;
            FDrop.bBold = true;
            // AddCB_MM places the section heading horizontally centered at Y 44 mm; a later
            // heading uses Y 69.
            ObjPagPDF.AddCB_MM(44, new RepString(FDrop, "PRESTADOR DE SERVIÇOS"));
            FDrop.bBold = false;
            posV = 47;
            using (ListLayoutManager tlmNFPrestador = new ListLayoutManager(objPDF))
            {
                PenProp penSemBordaTlmL = new PenPropMM(objPDF, 0);
                PenProp penSemBordaTlmR = new PenPropMM(objPDF, 0);
                tlmNFPrestador.tlmColumnDef_Default.penProp_BorderH = penSemBordaTlmL;
                tlmNFPrestador.tlmCellDef_Default.penProp_Line = penSemBordaTlmR;
                TlmColumn clNFPrestador = new TlmColumnMM(tlmNFPrestador, 200);
                clNFPrestador.tlmCellDef_Default.rAlignH = 0;
                clNFPrestador.tlmCellDef_Default.rAlignV = 0;
                clNFPrestador.tlmCellDef_Default.penProp_LineLeft = penSemBordaTlmL;
                tlmNFPrestador.container_CreateMM(ObjPagPDF, 37, posV);
                FDrop.rSizeMM = 2;
                tlmNFPrestador.NewRow();
                // Provider data comes only from the Prestador object, never from the row.
                // Funcoes.FmtCNPJ_CPF formats the document number.
                clNFPrestador.Add(new RepString(FDrop, "CPF/CNPJ: " + Funcoes.FmtCNPJ_CPF(prestador.Cnpj) + "     Insc.Est.:" + prestador.InscEstad + "     Insc. Mun.: " + prestador.InscMunic));
                tlmNFPrestador.NewRow();
                clNFPrestador.Add(new RepString(FDrop, "Nome/Razão Social: " + prestador.RazSoc));
                tlmNFPrestador.NewRow();
                clNFPrestador.Add(new RepString(FDrop, "Endereço: " + prestador.Ender));
                tlmNFPrestador.NewRow();
                clNFPrestador.Add(new RepString(FDrop, "Município: ELNENOR                               UF: PA"));
            }
            FDrop.rSizeMM = 2.2;
            FDrop.bBold = true;
            ObjPagPDF.AddCB_MM(69, new RepString(FDrop, "TOMADOR DE SERVIÇOS"));
            FDrop.bBold = false;
            posV = 71;
            using (ListLayoutManager tlmNFTomador = new ListLayoutManager(objPDF))
            {
                PenProp penSemBordaTlmL = new PenPropMM(objPDF, 0);
                PenProp penSemBordaTlmR = new PenPropMM(objPDF, 0);
                tlmNFTomador.tlmColumnDef_Default.penProp_BorderH = penSemBordaTlmL;
                tlmNFTomador.tlmCellDef_Default.penProp_Line = penSemBordaTlmR;
                TlmColumn clNFTomador = new TlmColumnMM(tlmNFTomador, 200);
                clNFTomador.tlmCellDef_Default.rAlignH = 0;
                clNFTomador.tlmCellDef_Default.rAlignV = 0;
                clNFTomador.tlmCellDef_Default.penProp_LineLeft = penSemBordaTlmL;
                // Unlike the provider block at X 37, this block starts at X 15, to the left of the
                // image column.
                tlmNFTomador.container_CreateMM(ObjPagPDF, 15, posV);
                FDrop.rSizeMM = 2;
                tlmNFTomador.NewRow();
                clNFTomador.Add(new RepString(FDrop, "Nome/Razão Social: " + regRPS["DESCR_PESSO"].ToString()));
                tlmNFTomador.NewRow();
                // Writes the "-X-X-" placeholder back into the caller's DataRow when the state
                // registration is blank, so the table itself is changed.
                if (regRPS["INSCR_PESSO"].ToString().Trim().Equals("")) regRPS["INSCR_PESSO"] = "-X-X-";
                clNFTomador.Add(new RepString(FDrop, "CPF/CNPJ: " + Funcoes.FmtCNPJ_CPF(regRPS["CNPJ_RESPO"].ToString()) + "                                        Insc.Est.:" + regRPS["INSCR_PESSO"].ToString() + "                                        Insc. Mun.: -X-X-"));
                string EnderecoRepr = regRPS["LOGRA_PESSO"].ToString();
                // Only for non-RPM rows, the number is appended after ", ". A value that won't
                // parse, or is zero or negative, shows as "S/N". For example "Rua A" with
                // NRRES_PESSO "0" and district "Centro" becomes "Rua A, S/N - Centro". RPM rows
                // keep LOGRA_PESSO as it is.
                if (!EhRPM)
                {
                    int numrEndRepr = 0;
                    int.TryParse(regRPS["NRRES_PESSO"].ToString(), out numrEndRepr);
                    EnderecoRepr += ", ";
                    if (numrEndRepr > 0)
                        EnderecoRepr += numrEndRepr.ToString();
                    else
                        EnderecoRepr += "S/N";
                }
                EnderecoRepr = EnderecoRepr + " - " + regRPS["BAIRR_PESSO"].ToString();
                tlmNFTomador.NewRow();
                clNFTomador.Add(new RepString(FDrop, "Endereço: " + EnderecoRepr));
                tlmNFTomador.NewRow();
                // Funcoes.fmtCEP formats the postal code; the runs of spaces spread the three
                // values across the line.
                clNFTomador.Add(new RepString(FDrop, "Município: " + regRPS["DESCR_MUNIC"].ToString() + "                                                              UF: " + regRPS["ESTAD_MUNIC"].ToString() + "                        CEP: " + Funcoes.fmtCEP(regRPS["CEP_MUNIC"].ToString())));
            }
            // Invoice body rectangle, 182 mm wide. That is also the sum of the item table's column
            // widths (142+10+15+15).
            ObjPagPDF.AddCB_MM(194, new RepRectMM(objPenRect, 182, 186));    //rect corpo NF
            posV = 16;
            // Four 38.2 x 8 mm outlines at Y 16, 24, 32 and 40, one step of 8 mm each, around the
            // four header ID boxes.
            for (int cont = 0; cont <= 3; cont++)
            {
                ObjPagPDF.AddCB_MM(177, posV, new RepRectMM(objPenRect, 38.2, 8));
                posV = posV + 8;
            }
            // Full-width separator lines between the header, provider, taker and service sections.
            ObjPagPDF.AddCB_MM(40, new RepLineMM(objPenRect, 182, 0));       //rEC 1º caixa
            ObjPagPDF.AddCB_MM(65.5, new RepLineMM(objPenRect, 182, 0));       //rEC INF/PRESTADOR
            ObjPagPDF.AddCB_MM(88, new RepLineMM(objPenRect, 182, 0));       //rEC INF/TOMADOR
            ObjPagPDF.AddCB_MM(92, new RepLineMM(objPenRect, 182, 0));       //rEC INF/TOMADOR
            double ValTotServNF = 0;
            double ValPis = 0;
            double ValCofins = 0;
            double ValIr = 0;
            double ValCsll = 0;
            // The total is parsed without an empty check. If parsing fails, TryParse leaves 0 and
            // the invoice shows zero values.
            double.TryParse(regRPS["VALOR_RPS"].ToString(), out ValTotServNF);
            // Each withheld tax stays 0 when its column is empty or doesn't parse, and prints as 0
            // formatted with "n".
            if (!regRPS["PIS_RPS"].ToString().Equals("")) double.TryParse(regRPS["PIS_RPS"].ToString(), out ValPis);
            if (!regRPS["COFIN_RPS"].ToString().Equals("")) double.TryParse(regRPS["COFIN_RPS"].ToString(), out ValCofins);
            if (!regRPS["IR_RPS"].ToString().Equals("")) double.TryParse(regRPS["IR_RPS"].ToString(), out ValIr);
            if (!regRPS["CSSL_RPS"].ToString().Equals("")) double.TryParse(regRPS["CSSL_RPS"].ToString(), out ValCsll);
            // Three 57.5 mm lines rotated 90° form vertical rules at X 156, 167 and 181, which
            // split the item area into the quantity, unit and total columns.
            RepLineMM objlinePreenc = new RepLineMM(objPenRect, 0, 0);
            objlinePreenc.rHeightMM = 0.03;
            objlinePreenc.rWidthMM = 57.5;
            objlinePreenc.RotateTransform(90);
            ObjPagPDF.AddCB_MM(156, 117, objlinePreenc);
            objlinePreenc = new RepLineMM(objPenRect, 0, 0);
            objlinePreenc.rHeightMM = 0.03;
            objlinePreenc.rWidthMM = 57.5;
            objlinePreenc.RotateTransform(90);
            ObjPagPDF.AddCB_MM(167, 117, objlinePreenc);
            objlinePreenc = new RepLineMM(objPenRect, 0, 0);
            objlinePreenc.rHeightMM = 0.03;
            objlinePreenc.rWidthMM = 57.5;
            objlinePreenc.RotateTransform(90);
            ObjPagPDF.AddCB_MM(181, 117, objlinePreenc);
            String HistMulti = "";
            String ObsMulti = "";
            String CodServ = "";
            String TpRet = "";
            // Starts as a one-element array so that DetServico[0] can be filled in before any
            // split on '|'.
            String[] DetServico = { "" };
            // Non-RPM rows get their description from Funcoes.getHistNFe, which also fills
            // ObsMulti, CodServ, HistMulti and TpRet by reference. RPM rows read all four directly
            // from the row's XML-named columns.
            if (!EhRPM)
            {
                //consultar historico multiplo
                DetServico[0] = Funcoes.getHistNFe(regRPS, ref ObsMulti, ref CodServ, ref HistMulti, ref TpRet);
                // The optional columns are checked first, so tables without CPOEXTRA or CONTRATO
                // don't fail. CPOEXTRA "1" removes a fixed phrase from the description.
                if (Funcoes.columExist(tblRPS, "CPOEXTRA"))
                    if (regRPS["CPOEXTRA"].ToString().Trim().Equals("1"))
                        DetServico[0] = DetServico[0].Replace(" - CARTAO ALIMENTACAO", "");
                // Every '#' in the description is printed as '.'.
                DetServico[0] = DetServico[0].Replace("#", ".");
                if (Funcoes.columExist(tblRPS, "CONTRATO"))
                    if (!regRPS["CONTRATO"].ToString().Trim().Equals(""))
                        DetServico[0] += " " + regRPS["CONTRATO"].ToString().Trim();
            }
            else
            {
                DetServico[0] = regRPS["DESCR_RPS"].ToString();
                ObsMulti = regRPS["OBS_XML"].ToString();
                CodServ = regRPS["ATIV_XML"].ToString();
                TpRet = regRPS["TPREC_XML"].ToString();
            }
            // A non-empty HISTORICO column replaces the description for both variants. It also
            // discards any CONTRATO suffix appended above.
            if (Funcoes.columExist(regRPS, "HISTORICO"))
                if (!regRPS["HISTORICO"].ToString().Equals(""))
                    DetServico[0] = regRPS["HISTORICO"].ToString();
            // '|' separates description lines. For example "A|B|C" becomes three entries, each
            // printed on its own row of the item table.
            if (DetServico[0].Contains("|"))
                DetServico = DetServico[0].Split('|');
            // Two short vertical dividers, 60.5 mm apart (X 75 and 135.5), separate the tax boxes
            // at Y 156.5; a second pair at X 44.5 and 105 sits at Y 160.
            posH = 75;
            //// preencher as 2 linhas indicador de preencheimento
            for (int fim = 0; fim < 2; fim++)
            {
                objlinePreenc = new RepLineMM(objPenRect, 0, 0);
                objlinePreenc.rHeightMM = 0.03;
                objlinePreenc.rWidthMM = 21;
                objlinePreenc.RotateTransform(90);
                ObjPagPDF.AddCB_MM(posH, 156.5, objlinePreenc);
                posH = posH + 60.5;
            }
            posH = 44.5;
            for (int fim = 0; fim < 2; fim++)
            {
                objlinePreenc = new RepLineMM(objPenRect, 0, 0);
                objlinePreenc.rHeightMM = 0.03;
                objlinePreenc.rWidthMM = 14;
                objlinePreenc.RotateTransform(90);
                ObjPagPDF.AddCB_MM(posH, 160, objlinePreenc);
                posH = posH + 60.5;
            }
            posV = 88;
            // Item table at (14.1, 88) mm. Its four columns match the vertical rules drawn above.
            // noExtendWithNoChars on the description column governs long text and keeps the row
            // from being extended to fit it.
            using (ListLayoutManager tlmNFInformac = new ListLayoutManager(objPDF))
            {
                PenProp penSemBordaTlmL = new PenPropMM(objPDF, 0);
                PenProp penSemBordaTlmR = new PenPropMM(objPDF, 0);
                tlmNFInformac.tlmColumnDef_Default.penProp_BorderH = penSemBordaTlmL;
                tlmNFInformac.tlmCellDef_Default.penProp_Line = penSemBordaTlmR;
                TlmColumn clDescrServ = new TlmColumnMM(tlmNFInformac, 142);
                clDescrServ.tlmCellDef_Default.rAlignH = 0.5;
                clDescrServ.tlmCellDef_Default.rAlignV = 0.5;
                clDescrServ.tlmCellDef_Default.penProp_LineLeft = penSemBordaTlmL;
                clDescrServ.tlmCellDef_Default.tlmTextMode = TlmTextMode.noExtendWithNoChars;
                TlmColumn clQtde = new TlmColumnMM(tlmNFInformac, 10);
                clQtde.tlmCellDef_Default.rAlignH = 0.5;
                clQtde.tlmCellDef_Default.rAlignV = 0.5;
                clQtde.tlmCellDef_Default.penProp_LineLeft = penSemBordaTlmL;
                TlmColumn clValUnit = new TlmColumnMM(tlmNFInformac, 15);
                clValUnit.tlmCellDef_Default.rAlignH = 0.5;
                clValUnit.tlmCellDef_Default.rAlignV = 0.5;
                clValUnit.tlmCellDef_Default.penProp_LineLeft = penSemBordaTlmL;
                TlmColumn clVlrTotal = new TlmColumnMM(tlmNFInformac, 15);
                clVlrTotal.tlmCellDef_Default.rAlignH = 0.5;
                clVlrTotal.tlmCellDef_Default.rAlignV = 0.5;
                clVlrTotal.tlmCellDef_Default.penProp_LineLeft = penSemBordaTlmL;
                tlmNFInformac.container_CreateMM(ObjPagPDF, 14.1, posV);
                FDrop.rSizeMM = 1.9;
                tlmNFInformac.NewRow();
                clDescrServ.Add(new RepString(FDrop, "Discriminação dos Serviços"));
                clQtde.Add(new RepString(FDrop, "Qtde"));
                clValUnit.Add(new RepString(FDrop, "Unitário"));
                clVlrTotal.Add(new RepString(FDrop, "Total"));
                // The header cells are added with centered defaults. The defaults are then
                // switched to left for the description and right for the values before the item
                // rows start.
                FDrop.rSizeMM = 1.7;
                clDescrServ.tlmCellDef_Default.rAlignH = 0;
                clDescrServ.tlmCellDef_Default.rAlignV = 0;
                clValUnit.tlmCellDef_Default.rAlignH = 1;
                clValUnit.tlmCellDef_Default.rAlignV = 1;
                clVlrTotal.tlmCellDef_Default.rAlignH = 1;
                clVlrTotal.tlmCellDef_Default.rAlignV = 1;
                tlmNFInformac.NewRow();
                FDrop.bBold = false;
                // Only the first description line carries quantity 1,00 and the unit and total
                // value; unit and total are both the full invoice value.
                clDescrServ.Add(new RepString(FDrop, DetServico[0]));
                clQtde.Add(new RepString(FDrop, "1,00"));
                clValUnit.Add(new RepString(FDrop, ValTotServNF.ToString("n")));
                clVlrTotal.Add(new RepString(FDrop, ValTotServNF.ToString("n")));
                // Every later line from the '|' split gets its own row with only the description
                // column filled.
                if (DetServico.Length > 1)
                {
                    for (int x = 1; x < DetServico.Length; x++)
                    {
                        tlmNFInformac.NewRow();
                        clDescrServ.Add(new RepString(FDrop, DetServico[x]));
                    }
                }
            }
            // Four horizontal lines at Y 146, 153, 160 and 167 (a 7 mm step), which frame the
            // three rows of tax boxes.
            posH = 146;
            for (int cont = 0; cont <= 3; cont++)
            {
                ObjPagPDF.AddCB_MM(posH, new RepLineMM(objPenRect, 182, 0));
                posH = posH + (10 - 3);   //rec.isentos SUB
            }
            //montar infos fixos sub/DETALHES
            if (!EhRPM)
            {
                // Translates the tax-type code into the label shown under "Forma de Tributação".
                // Codes other than 00, 01, 03 and 04 are left as they are, and RPM rows skip this
                // translation.
                if (TpRet.Equals("00")) TpRet = "NORMAL";
                if (TpRet.Equals("01")) TpRet = "RETIDO NA FONTE";
                if (TpRet.Equals("03")) TpRet = "DEVIDO A OUTRO MUNICÍPIO";
                if (TpRet.Equals("04")) TpRet = "SEM RECOLHIMENTO";
            }
            // ISS is a fixed 5% of the total; for example 1000 gives 50, printed with "n". Any
            // TpRet text that doesn't contain "NORMAL" zeroes both the rate and the value.
            String AlqIss = "5,00%";
            String VlrIss = (ValTotServNF * 5 / 100).ToString("n");
            if (!TpRet.Contains("NORMAL"))
            {
                AlqIss = "0"; VlrIss = "0,00";
            }
            //campos do item-4
            preechCpo30mm(ref objPDF, ref ObjPagPDF, 'D', 43, 146, "Total do Serviço", ValTotServNF.ToString("n"));
            // Discount, deductions and INSS are printed as fixed zeros. Base of calculation and
            // note total equal the service total.
            preechCpo30mm(ref objPDF, ref ObjPagPDF, 'D', 103.5, 146, "Desconto", "0,00");
            preechCpo30mm(ref objPDF, ref ObjPagPDF, 'D', 164, 146, "Valor Total da Nota", ValTotServNF.ToString("n"));
            //campos do item-5
            preechCpo30mm(ref objPDF, ref ObjPagPDF, 'D', 12.5, 152.8, "Total das Deduções", "0,00");
            preechCpo30mm(ref objPDF, ref ObjPagPDF, 'D', 43, 152.8, "Base de Cálculo", ValTotServNF.ToString("n"));
            preechCpo30mm(ref objPDF, ref ObjPagPDF, 'D', 74, 152.8, "Alíquota", AlqIss);
            preechCpo30mm(ref objPDF, ref ObjPagPDF, 'D', 103.5, 152.8, "Valor do ISSQN", VlrIss);
            preechCpo30mm(ref objPDF, ref ObjPagPDF, 'D', 164, 152.8, "Forma de Tributação", TpRet);
            //campos do item-6
            preechCpo30mm(ref objPDF, ref ObjPagPDF, 'D', 12.5, 159.6, "PIS", ValPis.ToString("n"));
            preechCpo30mm(ref objPDF, ref ObjPagPDF, 'D', 43, 159.6, "COFINS", ValCofins.ToString("n"));
            preechCpo30mm(ref objPDF, ref ObjPagPDF, 'D', 74, 159.6, "INSS", "0,00");
            preechCpo30mm(ref objPDF, ref ObjPagPDF, 'D', 103.5, 159.6, "IR", ValIr.ToString("n"));
            preechCpo30mm(ref objPDF, ref ObjPagPDF, 'D', 164, 159.6, "CSLL", ValCsll.ToString("n"));

            // For non-RPM rows, codes 1042 and 1702 get a text description appended. Every non-RPM
            // code then has a '.' inserted after its first two characters, so "1042" becomes
            // "10.42 - SERVICOS DIVERSOS". A code shorter than two characters makes Insert throw.
            if (!EhRPM)
            {
                if (CodServ.Equals("1042")) CodServ = CodServ + " - SERVICOS DIVERSOS";
                if (CodServ.Equals("1702")) CodServ = CodServ + " - OUTRAS ATIVIDADES DE SERV. PREST. PRINCIPALMENTE AS EMPRESAS NAO ESPECIFICADAS ANTERIORMENTE";
                CodServ = CodServ.Insert(2, ".");
            }
            posV = 168;
            using (ListLayoutManager tlmNFInstPagamento = new ListLayoutManager(objPDF))
            {
                PenProp penSemBordaTlmL = new PenPropMM(objPDF, 0);
                PenProp penSemBordaTlmR = new PenPropMM(objPDF, 0);
                tlmNFInstPagamento.tlmColumnDef_Default.penProp_BorderH = penSemBordaTlmL;
                tlmNFInstPagamento.tlmCellDef_Default.penProp_Line = penSemBordaTlmR;
                TlmColumn clInstPagamento = new TlmColumnMM(tlmNFInstPagamento, 179);
                clInstPagamento.tlmCellDef_Default.rAlignH = 0;
                clInstPagamento.tlmCellDef_Default.rAlignV = 0;
                clInstPagamento.tlmCellDef_Default.penProp_LineLeft = penSemBordaTlmL;
                clInstPagamento.tlmCellDef_Default.tlmTextMode = TlmTextMode.noExtendWithNoChars;
                tlmNFInstPagamento.container_CreateMM(ObjPagPDF, 14.1, posV);
                FDrop.rSizeMM = 1.7;
                FDrop.bBold = true;
                tlmNFInstPagamento.NewRow();
                clInstPagamento.Add(new RepString(FDrop, "Código do Serviço"));
                FDrop.bBold = false;
                tlmNFInstPagamento.NewRow();
                clInstPagamento.Add(new RepString(FDrop, CodServ));
                tlmNFInstPagamento.NewRow();
                clInstPagamento.Add(new RepString(FDrop, ""));
                // TIPO_RPS "1" prints fixed bank data in place of the observations; any other type
                // prints ObsMulti under "Observações".
                if (regRPS["TIPO_RPS"].ToString().Equals("1"))
                {
                    FDrop.bBold = true;
                    tlmNFInstPagamento.NewRow();
                    clInstPagamento.Add(new RepString(FDrop, "DADOS BANCÁRIOS:"));
                    FDrop.bBold = false;
                    tlmNFInstPagamento.tlmRow_New();
                    clInstPagamento.Add(new RepString(FDrop, "Banco: 001 - BANCO DO BRASIL"));
                    tlmNFInstPagamento.tlmRow_New();
                    clInstPagamento.Add(new RepString(FDrop, "Agencia: 3245-X"));
                    tlmNFInstPagamento.tlmRow_New();
                    clInstPagamento.Add(new RepString(FDrop, "Conta Corrente: 24471-6"));
                }
                else
                {
                    FDrop.bBold = true;
                    tlmNFInstPagamento.NewRow();
                    clInstPagamento.Add(new RepString(FDrop, "Observações"));
                    FDrop.bBold = false;
                    TlmRow row = tlmNFInstPagamento.tlmRow_New();
                    clInstPagamento.Add(new RepString(FDrop, ObsMulti));
                }
            }
            posV = 200;
            using (ListLayoutManager tlmNFMsgAutoriz = new ListLayoutManager(objPDF))
            {
                PenProp penSemBordaTlmL = new PenPropMM(objPDF, 0);
                PenProp penSemBordaTlmR = new PenPropMM(objPDF, 0);
                tlmNFMsgAutoriz.tlmColumnDef_Default.penProp_BorderH = penSemBordaTlmL;
                tlmNFMsgAutoriz.tlmCellDef_Default.penProp_Line = penSemBordaTlmR;
                TlmColumn clMsgAutoriz = new TlmColumnMM(tlmNFMsgAutoriz, 179);
                clMsgAutoriz.tlmCellDef_Default.rAlignH = 0;
                clMsgAutoriz.tlmCellDef_Default.rAlignV = 0;
                clMsgAutoriz.tlmCellDef_Default.penProp_LineLeft = penSemBordaTlmL;
                tlmNFMsgAutoriz.container_CreateMM(ObjPagPDF, 14.1, posV);
                FDrop.rSizeMM = 1.9;
                FDrop.bBold = true;
                tlmNFMsgAutoriz.NewRow();
                // The authorization number is included only when STRING_AUTOR isn't blank after
                // trimming.
                if (!regRPS["STRING_AUTOR"].ToString().Trim().Equals(""))
                    clMsgAutoriz.Add(new RepString(FDrop, "Prefeitura Municipal de Elnenor - Pará - Autorização nº " + regRPS["STRING_AUTOR"].ToString().Trim() + "."));
                else
                    clMsgAutoriz.Add(new RepString(FDrop, "Prefeitura Municipal de Elnenor - Pará"));
                FDrop.bBold = false;
                tlmNFMsgAutoriz.NewRow();
                clMsgAutoriz.Add(new RepString(FDrop, "Esta Nota Fiscal Eletrônica deverá obrigatoriamente ser validada no site da Prefeitura de Elnenor(www.elnenor.pa.gov.br)."));
            }
            posV = 217;
            using (ListLayoutManager tlmNFMsgRecebi = new ListLayoutManager(objPDF))
            {
                PenProp penSemBordaTlmL = new PenPropMM(objPDF, 0);
                PenProp penSemBordaTlmR = new PenPropMM(objPDF, 0);
                tlmNFMsgRecebi.tlmColumnDef_Default.penProp_BorderH = penSemBordaTlmL;
                tlmNFMsgRecebi.tlmCellDef_Default.penProp_Line = penSemBordaTlmR;
                TlmColumn clMsgRecebi = new TlmColumnMM(tlmNFMsgRecebi, 144);
                clMsgRecebi.tlmCellDef_Default.rAlignH = 0;
                clMsgRecebi.tlmCellDef_Default.rAlignV = 0;
                clMsgRecebi.tlmCellDef_Default.penProp_LineLeft = penSemBordaTlmL;
                clMsgRecebi.tlmCellDef_Default.tlmTextMode = TlmTextMode.noExtendWithNoChars;
                tlmNFMsgRecebi.container_CreateMM(ObjPagPDF, 14.1, posV);
                FDrop.rSizeMM = 2.4;
                tlmNFMsgRecebi.NewRow();
                // Receipt stub at Y 217 mm. The 144 mm column leaves room on the right for the
                // repeated ID boxes, and the empty rows act as spacing for the handwritten date
                // and signature.
                TlmRow row = tlmNFMsgRecebi.tlmRow_New();
                clMsgRecebi.Add(new RepString(FDrop, "Recebi(emos) de " + prestador.RazSoc + ", os serviços constante desta NOTA FISCAL ELETRÔNICA de Prestação de Serviços - Série A"));
                tlmNFMsgRecebi.NewRow();
                clMsgRecebi.Add(new RepString(FDrop, ""));
                FDrop.rSizeMM = 2;
                tlmNFMsgRecebi.NewRow();
                clMsgRecebi.Add(new RepString(FDrop, "Em_____de___________________________de___________"));
                tlmNFMsgRecebi.NewRow();
                clMsgRecebi.Add(new RepString(FDrop, ""));
                tlmNFMsgRecebi.NewRow();
                clMsgRecebi.Add(new RepString(FDrop, "Empresa/Tomador: " + regRPS["DESCR_PESSO"].ToString()));
                tlmNFMsgRecebi.NewRow();
                clMsgRecebi.Add(new RepString(FDrop, ""));
                tlmNFMsgRecebi.NewRow();
                clMsgRecebi.Add(new RepString(FDrop, ""));
                tlmNFMsgRecebi.NewRow();
                clMsgRecebi.Add(new RepString(FDrop, "Assinatura: ____________________________________________________"));
            }
            // Repeats the note number, RPS number, date and code in the stub and adds the note
            // total, stepping 7.5 mm from Y 217.
            preechCpo30mm(ref objPDF, ref ObjPagPDF, 'C', 162, 217, "Número da Nota", NumNota);
            preechCpo30mm(ref objPDF, ref ObjPagPDF, 'C', 162, 224.5, "Número RPS", NumRPS);
            preechCpo30mm(ref objPDF, ref ObjPagPDF, 'C', 162, 232, "Data de Emissão", DateTime.Parse(regRPS["DATA_RPS"].ToString()).ToString("dd/MM/yyyy"));
            preechCpo30mm(ref objPDF, ref ObjPagPDF, 'C', 162, 239.5, "Valor Total da Nota", ValTotServNF.ToString("n"));
            preechCpo30mm(ref objPDF, ref ObjPagPDF, 'C', 162, 247, "Código de Verificação", regRPS["CODIG_VERIF"].ToString());
            // Five 38.2 x 7.5 mm outlines at Y 224.5, 232, 239.5, 247 and 254.5, one for each
            // repeated stub box.
            posV = 224.5;
            for (int cont = 0; cont <= 4; cont++)
            {
                ObjPagPDF.AddCB_MM(177, posV, new RepRectMM(objPenRect, 38.2, 7.5));
                posV = posV + 7.5;
            }
            // Gray dashed pen, 9 units drawn and 5 skipped, used for the line at Y 214 that
            // separates the invoice body from the stub.
            PenPropMM objPenTrace = new PenPropMM(objPDF, 0.1, Color.Gray);
            objPenTrace.rPatternOff = 5;
            objPenTrace.rPatternOn = 9;
            ObjPagPDF.AddCB_MM(214, new RepLineMM(objPenTrace, 182, 0));       //rec.isentos
            // Stub rectangle, 37.5 mm tall, whose bottom sits at Y 254.5, matching the last ID
            // box.
            ObjPagPDF.AddCB_MM(254.5, new RepRectMM(objPenRect, 182, 37.5));    //rect corpo RPS
        }

        /// <summary>
        /// Builds the whole document and returns it without writing it anywhere; the caller decides
        /// how to output it. An empty table yields a report with no pages.
        /// </summary>
        public Report getNfPDF()
        {
            // The report uses the PDF formatter; the font definition and the shared FontProp at
            // size 6 must exist before any layout method runs.
            Report objPDF = new Report(new PdfFormatter());
            FDef = new FontDef(objPDF, FontDef.StandardFont.Helvetica);
            FDrop = new FontProp(FDef, 6);
            // Each image is optional. A missing file leaves its stream null, and montVlrFixo then
            // skips that image on every page.
            if (System.IO.File.Exists(pathBrasao))
                FFsMELBEREN = new FileStream(pathBrasao, System.IO.FileMode.Open, FileAccess.Read);
            if (System.IO.File.Exists(pathLogo))
                FFsLogo = new FileStream(pathLogo, System.IO.FileMode.Open, FileAccess.Read);
            // Each row gets a new Page, which montVlrFixo fills, so pages follow the table's row
            // order.
            foreach (DataRow regRPS in tblRPS.Rows)
            {
                Page ObjPagPDF = new Page(objPDF);
                montVlrFixo(regRPS, ref objPDF, ref ObjPagPDF);
            }
            return objPDF;
        }
    }
}
