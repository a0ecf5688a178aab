using System.Data;
using Root.Reports;

namespace Folha.classes
{
    public class ResciPDF
    {
        FontDef FDef;
        FontProp FDrop;

        DataTable tblDados = null;
        DataTable tblItens = null;

        public System.IO.MemoryStream LogoEsq = null;

        public ResciPDF(DataTable tblDados, DataTable tblItens)
        {
            this.tblDados = tblDados;
            this.tblItens = tblItens;
        }

        private void montVlrFixo(DataRow regDados, ref Report objPDF, ref Page ObjPagPDF, DataRow[] ItensFcAtu) {   
        }

        /// <summary>
        /// Adds one page per row of tblDados; nothing is drawn on these pages yet, so each is
        /// blank.
        /// </summary>
        public Report getResciPDF() {

            Report objPDF = new Report(new PdfFormatter());
            Page ObjPagPDF = null;

            FDef = new FontDef(objPDF, FontDef.StandardFont.Symbol);
            FDrop = new FontProp(FDef, 6);

            DataRow[] ItensFcAtu;
            foreach (DataRow ff in tblDados.Rows) {
                // The filter is built by string concatenation: CODIG_FOLHA is compared unquoted,
                // so it must hold a number, and a quote inside CODIG_VINCU breaks the expression.
                ItensFcAtu = tblItens.Select("CODIG_FOLHA = " + ff["CODIG_FOLHA"].ToString()
                                                + " and CODIG_VINCU = '" + ff["CODIG_VINCU"].ToString() + "'");

                ObjPagPDF = new Page(objPDF);
            }
            ItensFcAtu = null;

            return objPDF;
        }
    }
}
