/*
 * Builds a PDF of payment slips from XML rows, and also maps the GPS table through a
 * SYRELINClassBD field list with a four-part key. getGPSPDF loads a stored template image and
 * reads the XML into a DataSet. For each row of the first table it adds a page with that image and
 * writes every value at two positions. Every value is drawn by preechCpoPadr with the shared FDrop
 * font, so getGPSPDF must create FDef and FDrop before any drawing call. setCompDTGPS is a
 * standalone helper that normalises a competence string and derives a date from it.
 */
using System;
using System.Text;
using Componentes.SYRELIN.Bases;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Root.Reports;
using Folha.classes;

namespace Folha
{
    public class GPS: SYRELINClassBD
    {
        /// <summary>
        /// The first four fields form the composite primary key set in atualCampos; the other four
        /// are plain value columns.
        /// </summary>
        private IntSYRELINField chavFol = new IntSYRELINField("GPS");
        private StrSYRELINField tpGPS = new StrSYRELINField("GPS","(1)");
        private IntSYRELINField vincGPS = new IntSYRELINField("GPS");
        private IntSYRELINField chavCodig = new IntSYRELINField("GPS");
        private DoubSYRELINField vlrLiquid = new DoubSYRELINField("GPS");
        private DateTimeSYRELINField datPgto = new DateTimeSYRELINField("GPS");
        private DoubSYRELINField vlrPago = new DoubSYRELINField("GPS");
        private DoubSYRELINField vlrJuro = new DoubSYRELINField("GPS");
        /// <summary>
        /// Font objects shared by all drawing calls of one getGPSPDF run. They stay null until
        /// getGPSPDF creates them, so preechCpoPadr cannot be called before that.
        /// </summary>
        Root.Reports.FontDef FDef = null;
        Root.Reports.FontProp FDrop = null;

        public GPS(){
            
            // The executor is bound to the connection held in infoBD; atualCampos then gives each
            // field its column name.
            this.ExecBco = new Componentes.SYRELIN.Bases.ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        private void atualCampos() {
            chavFol.NomField = "CHAVE_FOLHA";
            chavFol.isChavPrim = true;
            tpGPS.NomField = "TIPO_GPS";
            tpGPS.isChavPrim = true;
            vincGPS.NomField = "VINCU_GPS";
            vincGPS.isChavPrim = true;
            chavCodig.NomField = "CHAVE_CODIG";
            chavCodig.isChavPrim = true;
            vlrLiquid.NomField = "VALOR_LIQUI";
            datPgto.NomField = "DATA_PAGTO";
            vlrPago.NomField = "VALOR_PAGO";
            vlrJuro.NomField = "VALOR_JUROS";

            // Registers the eight fields with the base class through Campos; a field left out of
            // this array is not registered.
            SYRELINField[] campos = { chavFol, tpGPS, vincGPS, chavCodig, vlrLiquid, datPgto, vlrPago, vlrJuro};
            this.Campos = campos;
        }
        public override void Consultar(string wherAux)
        {
            Consulta cons = new Consulta(this);
            cons.getConsulta();

        }

        /// <summary>
        /// Copies CompFol into compAux, brings it to "MM/YYYY" form and sets DtAux from day 20 of
        /// it. For an ordinary "MMYYYY", a slash goes in at index 2 and one month is added. With
        /// cpt13, "13YYYY" becomes "12YYYY", then "12/YYYY". The date is then built from
        /// "20/12/YYYY" with nothing added, and compAux ends as "13/YYYY".
        /// </summary>
        public static void setCompDTGPS(bool cpt13, string CompFol, ref string compAux, ref DateTime DtAux) {
            compAux = CompFol;
            int nav = 1;
            if (cpt13) {
                compAux = compAux.Substring(2);
                compAux = "12" + compAux;
                nav = 0;
            }
            // The slash is inserted only when it is absent, so input already in "MM/YYYY" form
            // passes through unchanged.
            if (compAux.IndexOf("/") < 0) compAux = compAux.Insert(2, "/");
            DtAux = comum.Funcoes.StrToDate("20/" + compAux).AddMonths(nav);
            // Puts back the "13" prefix after the date was taken from month 12; the slash stays.
            if (cpt13) {
                compAux = compAux.Substring(2);
                compAux = "13" + compAux;
            }

        }

        /// <summary>
        /// Draws one text value as a single-cell table at PosX, PosY in millimetres, with column
        /// width Largur, using the shared FDrop. alinh 'C' centres the text, 'E' sets both
        /// alignments to 0, and any other character, such as the 'D' the callers pass, sets them to
        /// 1.
        /// </summary>
        private void preechCpoPadr(ref Root.Reports.Report objPDF, ref Root.Reports.Page ObjPagPDF, char alinh, double PosX, double PosY, double Largur, string VlrCpo) {
            using (Root.Reports.ListLayoutManager objTabPDF = new ListLayoutManager(objPDF))
            {
                PenPropMM Penlarg0 = new PenPropMM(objPDF, 0);
                PenPropMM Penlarg0Noline = new PenPropMM(objPDF, 0);
                objTabPDF.tlmColumnDef_Default.penProp_BorderH = Penlarg0;
                objTabPDF.tlmCellDef_Default.penProp_Line = Penlarg0Noline;
                Root.Reports.TlmColumn colPDF = new TlmColumnMM(objTabPDF, Largur);
                if (alinh.ToString().Equals("C"))
                {
                    colPDF.tlmCellDef_Default.rAlignH = 0.5;
                    colPDF.tlmCellDef_Default.rAlignV = 0.5;
                }
                else if (alinh.ToString().Equals("E")){
                    colPDF.tlmCellDef_Default.rAlignH = 0;
                    colPDF.tlmCellDef_Default.rAlignV = 0;
                }
                else
                {
                    colPDF.tlmCellDef_Default.rAlignH = 1;
                    colPDF.tlmCellDef_Default.rAlignV = 1;
                }
                
                colPDF.tlmCellDef_Default.penProp_LineLeft = Penlarg0;
                objTabPDF.container_CreateMM(ObjPagPDF, PosX, PosY);
                // Bold is cleared on the shared FDrop just before the text is added, and it stays
                // false after the call returns.
                FDrop.bBold = false;
                objTabPDF.NewRow();
                colPDF.Add(new Root.Reports.RepString(FDrop, VlrCpo));
            }
        }

        /// <summary>
        /// Writes a label and its amount on one line at PosY: the label with 'E' at X 23 in a 30 mm
        /// column, and the value with 'D' at X 50 in a 20 mm column.
        /// </summary>
        private void addObs(ref Root.Reports.Report objPDF, ref Root.Reports.Page ObjPagPDF, string titulo, string valor, double PosY) {
            preechCpoPadr(ref objPDF, ref ObjPagPDF, 'E', 23, PosY, 30, titulo);
            preechCpoPadr(ref objPDF, ref ObjPagPDF, 'D', 50, PosY, 20, valor);
        }

        /// <summary>
        /// Returns one page per row of the first table in xmlDados. If the template image is
        /// missing, it shows a message box and returns null instead. Each row must have SECRE_GPS,
        /// BASE_CALCU, VALOR_PATRO, VALOR_CONSI, VALOR_SAFAM, VALOR_SAMAT, VALOR_LIQUI, VALOR_ATM
        /// and VALOR_TOTAL, because the DataRow indexer throws for an absent column.
        /// </summary>
        public Report getGPSPDF(DadFixGPS dadFixo, string xmlDados) {

            // The image is fetched by the key "GPS", and this one stream serves as the background
            // of every page.
            System.IO.MemoryStream GPSBase = infoBD.getMSModelo("GPS");
            if (GPSBase == null) {
                MessageBox.Show("Erro ao tentar carregar a imagem da GPS. Eetue uma atualização dessa base de Dados!!!"); 
                return null;
            }
            Report objPDF = new Report(new PdfFormatter());
            // FDrop's size and bold flag are then changed in place while each page is filled.
            FDef = new FontDef(objPDF, FontDef.StandardFont.TimesRoman);
            FDrop = new FontProp(FDef, 6);

            // The XML text is turned into bytes with Encoding.Default for ReadXml, and the stream
            // is disposed right after parsing.
            MemoryStream memoryGPS = new MemoryStream(System.Text.Encoding.Default.GetBytes(xmlDados));
            Root.Reports.Page ObjPagPDF;
            DataSet dsGPS = new DataSet();
            dsGPS.ReadXml(memoryGPS);
            memoryGPS.Dispose();
            memoryGPS = null;
            foreach (DataRow reg in dsGPS.Tables[0].Rows)
            {
                // The template image is placed at (17, 235) mm with a size of 180 x 222 mm.
                ObjPagPDF = new Root.Reports.Page(objPDF);
                ObjPagPDF.AddMM(17, 235, new RepImageMM(GPSBase, 180, 222));
                FDrop.rSizeMM = 2.1;
                FDrop.bBold = true;
                // Paired Y positions such as 67 and 173.5, or 46 and 152.5, always differ by 106.5
                // mm; keep that offset when moving a field.
                preechCpoPadr(ref objPDF, ref ObjPagPDF, 'E', 50, 67, 77, dadFixo.Vcto);
                preechCpoPadr(ref objPDF, ref ObjPagPDF, 'E', 50, 173.5, 77, dadFixo.Vcto);
                
                // SitFunc must not be null, since Equals is called on it; when it is empty, no
                // situation line is drawn.
                if(!dadFixo.SitFunc.Equals(""))
                {
                    preechCpoPadr(ref objPDF, ref ObjPagPDF, 'E', 67, 67, 105, "SIT. FUNCIONAL: " + dadFixo.SitFunc);
                    preechCpoPadr(ref objPDF, ref ObjPagPDF, 'E', 67, 173.5, 105, "SIT. FUNCIONAL: " + dadFixo.SitFunc);
                }
                FDrop.bBold = false;
                preechCpoPadr(ref objPDF, ref ObjPagPDF, 'E', 23, 46, 105, dadFixo.Descr);
                preechCpoPadr(ref objPDF, ref ObjPagPDF, 'E', 23, 152.5, 105, dadFixo.Descr);

                preechCpoPadr(ref objPDF, ref ObjPagPDF, 'E', 23, 50, 105, "LOT.: " + reg["SECRE_GPS"].ToString());
                preechCpoPadr(ref objPDF, ref ObjPagPDF, 'E', 23, 156.5, 105, "LOT.: " + reg["SECRE_GPS"].ToString());

                preechCpoPadr(ref objPDF, ref ObjPagPDF, 'E', 23, 54, 105, dadFixo.Lin1Ender);
                preechCpoPadr(ref objPDF, ref ObjPagPDF, 'E', 23, 160.5, 105, dadFixo.Lin1Ender);
                preechCpoPadr(ref objPDF, ref ObjPagPDF, 'E', 23, 58, 105, dadFixo.Lin2Ender);
                preechCpoPadr(ref objPDF, ref ObjPagPDF, 'E', 23, 164.5, 105, dadFixo.Lin2Ender);

                // The five label/amount lines of the calculation block use a 1.7 mm font and sit 4
                // mm apart (74.5, 78.5 … 90.5); the size goes back to 2.1 mm afterwards.
                FDrop.rSizeMM = 1.7;
                // Amounts go through StrToCurr and are formatted with "n", which groups digits
                // according to the current culture.
                addObs(ref objPDF, ref ObjPagPDF, "Base de Cálculo:", comum.Funcoes.StrToCurr(reg["BASE_CALCU"].ToString()).ToString("n"), 74.5);
                addObs(ref objPDF, ref ObjPagPDF, "Base de Cálculo:", comum.Funcoes.StrToCurr(reg["BASE_CALCU"].ToString()).ToString("n"), 181);

                addObs(ref objPDF, ref ObjPagPDF, "Patronal(+):", comum.Funcoes.StrToCurr(reg["VALOR_PATRO"].ToString()).ToString("n"), 78.5);
                addObs(ref objPDF, ref ObjPagPDF, "Patronal(+):", comum.Funcoes.StrToCurr(reg["VALOR_PATRO"].ToString()).ToString("n"), 185);

                addObs(ref objPDF, ref ObjPagPDF, "Segurados(+):", comum.Funcoes.StrToCurr(reg["VALOR_CONSI"].ToString()).ToString("n"), 82.5);
                addObs(ref objPDF, ref ObjPagPDF, "Segurados(+):", comum.Funcoes.StrToCurr(reg["VALOR_CONSI"].ToString()).ToString("n"), 189);

                addObs(ref objPDF, ref ObjPagPDF, "Salário Família(-):", comum.Funcoes.StrToCurr(reg["VALOR_SAFAM"].ToString()).ToString("n"), 86.5);
                addObs(ref objPDF, ref ObjPagPDF, "Salário Família(-):", comum.Funcoes.StrToCurr(reg["VALOR_SAFAM"].ToString()).ToString("n"), 193);

                addObs(ref objPDF, ref ObjPagPDF, "Salário Maternidade(-):", comum.Funcoes.StrToCurr(reg["VALOR_SAMAT"].ToString()).ToString("n"), 90.5);
                addObs(ref objPDF, ref ObjPagPDF, "Salário Maternidade(-):", comum.Funcoes.StrToCurr(reg["VALOR_SAMAT"].ToString()).ToString("n"), 197);

                FDrop.rSizeMM = 2.1;
                preechCpoPadr(ref objPDF, ref ObjPagPDF, 'E', 165, 20, 28, "2402");
                preechCpoPadr(ref objPDF, ref ObjPagPDF, 'E', 165, 126.5, 28, "2402");
                preechCpoPadr(ref objPDF, ref ObjPagPDF, 'E', 165, 27.6, 28, dadFixo.Compet);
                preechCpoPadr(ref objPDF, ref ObjPagPDF, 'E', 165, 134.1, 28, dadFixo.Compet);
                preechCpoPadr(ref objPDF, ref ObjPagPDF, 'E', 165, 35.3, 28, dadFixo.Cnpj);
                preechCpoPadr(ref objPDF, ref ObjPagPDF, 'E', 165, 141.8, 28, dadFixo.Cnpj);


                // These right-hand amounts go through Funcao.fmtNum before StrToCurr, unlike the
                // calculation block above.
                preechCpoPadr(ref objPDF, ref ObjPagPDF, 'D', 165, 43, 28, comum.Funcoes.StrToCurr(Funcao.fmtNum(reg["VALOR_LIQUI"].ToString())).ToString("n"));
                preechCpoPadr(ref objPDF, ref ObjPagPDF, 'D', 165, 149.5, 28, comum.Funcoes.StrToCurr(Funcao.fmtNum(reg["VALOR_LIQUI"].ToString())).ToString("n"));
                preechCpoPadr(ref objPDF, ref ObjPagPDF, 'D', 165, 76.5, 28, comum.Funcoes.StrToCurr(Funcao.fmtNum(reg["VALOR_ATM"].ToString())).ToString("n"));
                preechCpoPadr(ref objPDF, ref ObjPagPDF, 'D', 165, 183, 28, comum.Funcoes.StrToCurr(Funcao.fmtNum(reg["VALOR_ATM"].ToString())).ToString("n"));
                preechCpoPadr(ref objPDF, ref ObjPagPDF, 'D', 165, 87, 28, comum.Funcoes.StrToCurr(Funcao.fmtNum(reg["VALOR_TOTAL"].ToString())).ToString("n"));
                preechCpoPadr(ref objPDF, ref ObjPagPDF, 'D', 165, 193.5, 28, comum.Funcoes.StrToCurr(Funcao.fmtNum(reg["VALOR_TOTAL"].ToString())).ToString("n"));
            }
            dsGPS.Dispose();
            dsGPS = null;
            return objPDF;
        }

        #region "Property Public"

        /// <summary>
        /// Each property hands out the field object itself; callers read or set its Value through
        /// it.
        /// </summary>
        public IntSYRELINField ChavFol {
            get { return chavFol; }
            set { chavFol = value; }
        }

        public StrSYRELINField TpGPS
        {
            get { return tpGPS; }
            set { tpGPS = value; }
        }

        public IntSYRELINField VincGPS
        {
            get { return vincGPS; }
            set { vincGPS = value; }
        }
        public IntSYRELINField ChavCodig
        {
            get { return chavCodig; }
            set { chavCodig = value; }
        }
        public DoubSYRELINField VlrLiquid
        {
            get { return vlrLiquid; }
            set { vlrLiquid = value; }
        }

        public DateTimeSYRELINField DatPgto
        {
            get { return datPgto; }
            set { datPgto = value; }
        }

        public DoubSYRELINField VlrPago
        {
            get { return vlrPago; }
            set { vlrPago = value; }

        }

        public DoubSYRELINField VlrJuro
        {
            get { return vlrJuro; }
            set { vlrJuro = value; }

        }

        #endregion //"Property Public"

    }
}
