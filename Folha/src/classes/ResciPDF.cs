/*
 * Produces a PDF, through Root.Reports, with one termination term per row of tblDados. Each page
 * lists the items of that row taken from tblItens. The constructor only stores the two tables.
 * getResciPDF creates the report and its font, then for each data row selects the matching items,
 * opens a new page and has montVlrFixo draw the page. The font properties are shared mutable
 * state: montVlrFixo changes their size and bold flag as it writes.
 */
using System.Data;
using Root.Reports;

namespace Folha.classes
{
    public class ResciPDF
    {
        /// <summary>
        /// Created in getResciPDF for the report being built, so montVlrFixo only works after that
        /// method has set them.
        /// </summary>
        FontDef FDef;
        FontProp FDrop;

        /// <summary>
        /// Kept by reference from the constructor; getResciPDF reads them each time it is called.
        /// </summary>
        DataTable tblDados = null;
        DataTable tblItens = null;

        public System.IO.MemoryStream LogoEsq = null;

        public ResciPDF(DataTable tblDados, DataTable tblItens)
        {
            this.tblDados = tblDados;
            this.tblItens = tblItens;
        }

        /// <summary>
        /// Writes the termination term (TRCT) of one bond on its page: the employer, the employee
        /// and the termination data of regDados, then its payroll items (earnings and deductions),
        /// their totals, the net amount and the signature lines.
        /// </summary>
        private void montVlrFixo(DataRow regDados, ref Report objPDF, ref Page ObjPagPDF, DataRow[] ItensFcAtu) {
            // Positions are in millimetres from the page top. y moves down by a fixed step after
            // each block and by 5 per item line.
            PenProp pen = new PenPropMM(objPDF, 0.2);
            double y = 15;
            FDrop.rSizeMM = 3.5;
            FDrop.bBold = true;
            ObjPagPDF.AddCB_MM(y, new RepString(FDrop, "TERMO DE RESCISÃO DO CONTRATO DE TRABALHO"));
            FDrop.rSizeMM = 2.5;
            y += 10;
            ObjPagPDF.AddMM(15, y, new RepString(FDrop, "EMPREGADOR"));
            FDrop.bBold = false;
            ObjPagPDF.AddMM(15, y + 5, new RepString(FDrop, Empresa.Nome + " - CNPJ: " + Componentes.SYRELIN.Bases.Funcao.FmtCNPJ_CPF(Empresa.Cnpj)));
            y += 14;
            FDrop.bBold = true;
            ObjPagPDF.AddMM(15, y, new RepString(FDrop, "EMPREGADO"));
            FDrop.bBold = false;
            ObjPagPDF.AddMM(15, y + 5, new RepString(FDrop, "Matrícula: " + regDados["CODIG_VINCU"].ToString() + " - " + regDados["NOMES_SERVI"].ToString()));
            ObjPagPDF.AddMM(15, y + 10, new RepString(FDrop, "CPF: " + Componentes.SYRELIN.Bases.Funcao.FmtCNPJ_CPF(regDados["CPF_SERVI"].ToString()) +
                "   PIS/PASEP: " + regDados["PASEP_SERVI"].ToString()));
            y += 19;
            FDrop.bBold = true;
            ObjPagPDF.AddMM(15, y, new RepString(FDrop, "DADOS DO CONTRATO"));
            FDrop.bBold = false;
            ObjPagPDF.AddMM(15, y + 5, new RepString(FDrop, "Admissão: " + dataTxt(regDados["DTADM_SERVI"]) + "   Afastamento: " + dataTxt(regDados["DATA_RESCI"]) +
                "   Pagamento: " + dataTxt(regDados["DATA_PGTO"]) + "   Competência: " + regDados["MES_FOLHA"].ToString().Insert(2, "/")));
            ObjPagPDF.AddMM(15, y + 10, new RepString(FDrop, "Causa do afastamento: " + regDados["DESLI_RESCI"].ToString() + " - " + regDados["DESCR_DESLIG"].ToString()));
            ObjPagPDF.AddMM(15, y + 15, new RepString(FDrop, "Remuneração para fins rescisórios: " + vlrTxt(regDados["ULTRM_RESCI"]) +
                "   Salário base: " + vlrTxt(regDados["SABAS_RESCI"])));
            y += 24;
            FDrop.bBold = true;
            ObjPagPDF.AddMM(15, y, new RepString(FDrop, "DISCRIMINAÇÃO DAS VERBAS RESCISÓRIAS"));
            ObjPagPDF.AddMM(15, y + 6, new RepString(FDrop, "Cód."));
            ObjPagPDF.AddMM(28, y + 6, new RepString(FDrop, "Descrição"));
            ObjPagPDF.AddRT_MM(135, y + 6, new RepString(FDrop, "Referência"));
            ObjPagPDF.AddRT_MM(165, y + 6, new RepString(FDrop, "Proventos"));
            ObjPagPDF.AddRT_MM(195, y + 6, new RepString(FDrop, "Descontos"));
            FDrop.bBold = false;
            ObjPagPDF.AddMM(15, y + 10, new RepLineMM(pen, 180, 0));
            y += 12;
            // Items with TIPO_EVENT "V" are summed as earnings and printed at 165; all others are
            // deductions printed at 195. The net is totVant minus totDesc: 1000 in earnings and
            // 200 in deductions print 800. A value that does not parse counts as 0.
            double totVant = 0, totDesc = 0;
            foreach (DataRow it in ItensFcAtu)
            {
                double vlr = comum.Funcoes.StrToCurrDef(it["VALOR_EVENT"].ToString(), 0);
                bool ehVant = it["TIPO_EVENT"].ToString().Equals("V");
                if (ehVant) totVant += vlr; else totDesc += vlr;
                ObjPagPDF.AddMM(15, y, new RepString(FDrop, it["CODIG_EVENT"].ToString().PadLeft(3, '0')));
                ObjPagPDF.AddMM(28, y, new RepString(FDrop, it["DESCR_TIPEV"].ToString()));
                ObjPagPDF.AddRT_MM(135, y, new RepString(FDrop, comum.Funcoes.StrToCurrDef(it["QUANT_EVENT"].ToString(), 0).ToString("n")));
                ObjPagPDF.AddRT_MM(ehVant ? 165 : 195, y, new RepString(FDrop, vlr.ToString("n")));
                y += 5;
            }
            ObjPagPDF.AddMM(15, y, new RepLineMM(pen, 180, 0));
            FDrop.bBold = true;
            ObjPagPDF.AddMM(28, y + 2, new RepString(FDrop, "TOTAIS"));
            ObjPagPDF.AddRT_MM(165, y + 2, new RepString(FDrop, totVant.ToString("n")));
            ObjPagPDF.AddRT_MM(195, y + 2, new RepString(FDrop, totDesc.ToString("n")));
            ObjPagPDF.AddMM(28, y + 8, new RepString(FDrop, "VALOR LÍQUIDO"));
            ObjPagPDF.AddRT_MM(195, y + 8, new RepString(FDrop, (totVant - totDesc).ToString("n")));
            FDrop.bBold = false;
            // The observation line is drawn only when OBSER_RESCI is not blank.
            if (!regDados["OBSER_RESCI"].ToString().Trim().Equals(""))
                ObjPagPDF.AddMM(15, y + 16, new RepString(FDrop, "Observação: " + regDados["OBSER_RESCI"].ToString()));
            // The signature lines go 40 mm below the totals, which leaves room for the optional
            // observation.
            y += 40;
            ObjPagPDF.AddMM(15, y, new RepLineMM(pen, 80, 0));
            ObjPagPDF.AddMM(115, y, new RepLineMM(pen, 80, 0));
            ObjPagPDF.AddCT_MM(55, y + 2, new RepString(FDrop, "Empregador"));
            ObjPagPDF.AddCT_MM(155, y + 2, new RepString(FDrop, regDados["NOMES_SERVI"].ToString()));
        }

        private static string dataTxt(object data)
        {
            // A blank value returns an empty string without parsing; anything else is shown as
            // dd/MM/yyyy.
            return data.ToString().Trim().Equals("") ? "" : comum.Funcoes.StrToDate(data.ToString()).ToString("dd/MM/yyyy");
        }

        private static string vlrTxt(object vlr)
        {
            // Text that does not parse is shown as 0 in the "n" number format of the current
            // culture.
            return comum.Funcoes.StrToCurrDef(vlr.ToString(), 0).ToString("n");
        }

        /// <summary>
        /// One page per row of tblDados: the termination term of that bond with its items.
        /// </summary>
        public Report getResciPDF() {

            Report objPDF = new Report(new PdfFormatter());
            Page ObjPagPDF = null;

            // The font definition belongs to this objPDF, so it is rebuilt for every report.
            FDef = new FontDef(objPDF, FontDef.StandardFont.Helvetica);
            FDrop = new FontProp(FDef, 6);

            DataRow[] ItensFcAtu;
            foreach (DataRow ff in tblDados.Rows) {
                // The filter is built by string concatenation: CODIG_FOLHA is compared unquoted,
                // so it must hold a number, and a quote inside CODIG_VINCU breaks the expression.
                ItensFcAtu = tblItens.Select("CODIG_FOLHA = " + ff["CODIG_FOLHA"].ToString()
                                                + " and CODIG_VINCU = '" + ff["CODIG_VINCU"].ToString() + "'");

                // A new page for each data row, so an empty tblDados gives a report with no pages.
                ObjPagPDF = new Page(objPDF);
                montVlrFixo(ff, ref objPDF, ref ObjPagPDF, ItensFcAtu);
            }
            ItensFcAtu = null;

            return objPDF;
        }
    }
}
