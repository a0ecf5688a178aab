/*
 * Lists the payroll consignment deductions of one competence month and compares them with the
 * contract records in an Access file reached through the web, then sends the missing or differing
 * contracts back. frmMargContr_Shown fills the month with the latest FOLHA having TIPO_FOLHA '1'
 * and SUBTP_FOLHA '1'. btnListar_Click builds a grid row per CPF, event and conveniado, derives
 * the start and end competences, marks rows absent from the web (WEB "N") or with differing fields
 * (CAMPOS_MODIF), and counts them in FQtdPendSincr. btnOk_Click, enabled only when that count is
 * positive, reads the hidden grid columns to insert or update each pending row, so a listing must
 * come first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using comum;
using Folha.classes;
using Componentes.SYRELIN.Bases;
using static global::Folha.classes.infoBD;

namespace Folha.forms
{
    public partial class frmMargContr : global::Folha.forms.frmDialogo
    {
        /// <summary>
        /// Web Access file named after Empresa.CnpjPrinc, set when the form is built; both the
        /// fetch in btnListar_Click and the writes in btnOk_Click use it, so they read and write
        /// the same file.
        /// </summary>
        private string FFinalNomAcess = Empresa.CnpjPrinc + @"\SYRELINConsig.mdb";
        /// <summary>
        /// Pending row count: reset by each listing, raised once per pending row and lowered once
        /// per successful write; it drives lblQtPend and btnOk.Enabled.
        /// </summary>
        private int FQtdPendSincr = 0;

        public frmMargContr()
        {
            InitializeComponent();
        }

        private void frmMargContr_Shown(object sender, EventArgs e)
        {
            // Clears the "label2" text from the designer so nothing shows before a listing.
            lblQtPend.Text = "";

            string VSql = "select max(DATA_FOLHA) from FOLHA where TIPO_FOLHA = '1' and SUBTP_FOLHA = '1'";

            DataSet VDados = ObjConexao.getDataSet(VSql, ref Conn);
            // With no matching FOLHA, max() still returns one row holding null, so the empty-text
            // check is what keeps StrToDate from running and leaves edtCompet untouched.
            if (VDados.Tables[0].Rows.Count > 0)
                if (!(VDados.Tables[0].Rows[0][0].ToString().Trim().Equals("")))
                    edtCompet.Text =  Funcoes.StrToDate(VDados.Tables[0].Rows[0][0].ToString()).ToString("MM/yyyy");

            VDados.Dispose();
            VDados = null;
        }

        private void attQtdPend()
        {
            // An empty text hides the red warning when nothing is pending.
            if (FQtdPendSincr == 0)
                lblQtPend.Text = "";
            else
                lblQtPend.Text = "Quantidade pendente de Envio para a Web: " + FQtdPendSincr.ToString();
        }

        private void btnListar_Click(object sender, EventArgs e)
        {
            // Blocks a second click during the listing; both exits, the web-error return and the
            // normal end, enable the button again.
            btnListar.Enabled = false;
            FQtdPendSincr = 0;
            attQtdPend();

            string VSql = "select CODIG_CONVE, CPF_CONSIG, SITUA_CONTRA, COMPE_INICI, COMPE_FINAL, SINCR_FOLHA from CONTRATOS";
            // A null result means the web fetch failed; it is checked below before any local query
            // runs, so on failure the grid keeps its previous content.
            DataSet VDWEBContr = auxFolWeb.getDSAcess("Aguarde, buscando na Web!!!", FFinalNomAcess, VSql, auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc));

            // Sums the 'D' events per CPF, event and conveniado for the month, leaving out events
            // whose TIPO_EVENTO has MARGE_EVENT '2' and events with no conveniado. The month
            // filter is the digits of edtCompet, so "03/2024" becomes '032024'.
            VSql = "select S.CPF_SERVI, S.NOMES_SERVI, IT.CODIG_EVENT, CV.CODIG_CONVE, CV.DESCR_CONVE, sum(IT.VALOR_EVENT) as TOT_EVENT " + 
                   "from RESUMO_FOLHA RF " +
                   "join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM " +
                   "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                   "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                   "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                   "join CONVENIADO CV on IT.CODIG_EVENT = CV.CODIG_EVENT " +
                   "join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR " +
                   "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                   "where F.TIPO_FOLHA = '1' and F.SUBTP_FOLHA = '1' and F.MES_FOLHA = '" + Funcao.soNumero(edtCompet.Text) + "' and IT.TIPO_EVENT = 'D' and " +
                   "TP.MARGE_EVENT <> '2' and CV.CODIG_CONVE is not null " +
                   "group by S.CPF_SERVI, S.NOMES_SERVI, IT.CODIG_EVENT, CV.CODIG_CONVE, CV.DESCR_CONVE " +
                   "order by S.NOMES_SERVI";

            if (VDWEBContr == null)
            {
                Funcao.msgErroSimpl("Erro ao tentar buscar na WEB!!!");
                btnListar.Enabled = true;
                return;
            }

            utils.inicParada("Aguarde, montando a relação...");

            DataSet VDados = ObjConexao.getDataSet(VSql, ref Conn);

            // REFER_EVENT text per CPF and event in the month, read below to derive the competence
            // range of each contract.
            VSql = "select S.CPF_SERVI, RR.CODIG_EVENT, RR.REFER_EVENT from REFER_RESUMO RR " + 
                   "join RESUMO_FOLHA RF on RR.CODIG_RESUM = RF.CODIG_RESUM " + 
                   "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " + 
                   "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " + 
                   "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " + 
                   "where RR.REFER_EVENT is not null and F.MES_FOLHA = '" + Funcao.soNumero(edtCompet.Text) + "' " + 
                   "group by S.CPF_SERVI, RR.CODIG_EVENT, RR.REFER_EVENT";

            DataSet VSRefEven = ObjConexao.getDataSet(VSql, ref Conn);

            // COD_CONVEN, WEB and CAMPOS_MODIF are hidden in the grid later but are read back by
            // btnOk_Click, so their names must match in both methods.
            DataTable VDTCons = new DataTable();

            VDTCons.Columns.Add("COD_CONVEN");
            VDTCons.Columns.Add("CONVENIADO");
            VDTCons.Columns.Add("CPF");
            VDTCons.Columns.Add("NOME");
            VDTCons.Columns.Add("VALOR", typeof(double));
            VDTCons.Columns.Add("COMP_INICIAL");
            VDTCons.Columns.Add("COMP_FINAL");
            VDTCons.Columns.Add("CAMPOS_MODIF");
            VDTCons.Columns.Add("WEB");

            DataRow VLinha, VRowRef;
            foreach (DataRow VD in VDados.Tables[0].Rows)
            {
                utils.cancParada(VDados.Tables[0].Rows.Count);
                VLinha = VDTCons.NewRow();
                VLinha["COD_CONVEN"] = VD["CODIG_CONVE"].ToString();
                VLinha["CONVENIADO"] = VD["DESCR_CONVE"].ToString();
                VLinha["CPF"] = Componentes.SYRELIN.Bases.Funcao.FmtCNPJ_CPF(VD["CPF_SERVI"].ToString());
                VLinha["NOME"] = VD["NOMES_SERVI"].ToString();
                // TOT_EVENT arrives as text and the typed double column converts it when assigned.
                VLinha["VALOR"] = VD["TOT_EVENT"].ToString();

                // Verifica se este eventoo tem competencia vinculada.
                VRowRef = utils.getLinhaTBL(VSRefEven.Tables[0], "CPF_SERVI", "CODIG_EVENT", VD["CPF_SERVI"].ToString(), VD["CODIG_EVENT"].ToString());
                if (VRowRef != null)
                {
                    // comp1/comp2
                    if (VRowRef["REFER_EVENT"].ToString().Contains("/"))
                    {
                        // Splits "n/m" into n and m; with no "/" both cells stay DBNull, which
                        // reads as "", and the fixed-event lookup below takes over.
                        VLinha["COMP_INICIAL"] = VRowRef["REFER_EVENT"].ToString().Remove(VRowRef["REFER_EVENT"].ToString().IndexOf("/"));
                        VLinha["COMP_FINAL"] = VRowRef["REFER_EVENT"].ToString().Substring(VRowRef["REFER_EVENT"].ToString().IndexOf("/")+1);

                        // A first part of 99 clears both cells; StrToInt("") then matches neither
                        // branch below, and the empty start leads to the fixed-event lookup.
                        if (Funcoes.StrToInt(VLinha["COMP_INICIAL"].ToString()) == 99)
                        {
                            VLinha["COMP_INICIAL"] = "";
                            VLinha["COMP_FINAL"] = "";
                        }

                        if (Funcoes.StrToInt(VLinha["COMP_INICIAL"].ToString()) == 1)
                            VLinha["COMP_INICIAL"] = edtCompet.Text;
                        else if (Funcoes.StrToInt(VLinha["COMP_INICIAL"].ToString()) > 1)
                        {
                            // Goes back n-1 months from the chosen month: with competence 03/2024
                            // and REFER_EVENT "3/10", VMeses is -2 and the start becomes 01/2024.
                            int VMeses = Funcoes.StrToInt(VLinha["COMP_INICIAL"].ToString()) - 1;
                            VMeses = VMeses * (-1);
                            VLinha["COMP_INICIAL"] = Funcoes.StrToDate("01/" + edtCompet.Text).AddMonths(VMeses).ToString("MM/yyyy");
                        }

                        // The end is counted from the start: 01/2024 plus (10 - 1) months gives
                        // 10/2024.
                        if (!VLinha["COMP_INICIAL"].ToString().Equals(""))
                            VLinha["COMP_FINAL"] = Funcoes.StrToDate("01/" + VLinha["COMP_INICIAL"].ToString()).AddMonths(Funcoes.StrToInt(VLinha["COMP_FINAL"].ToString()) - 1).ToString("MM/yyyy");
                    }
                }

                if (VLinha["COMP_INICIAL"].ToString().Trim().Equals(""))
                {
                    // Fallback when no reference gave a start: the fixed event of the same CPF and
                    // event code, of which only the first row is read.
                    VSql = "select EF.COMP1_EVENT, EF.COMP2_EVENT from EVEN_FIXO EF join SERVI_VINCU SV on EF.CODIG_VINCU = SV.CODIG_VINCU "+
                           "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where S.CPF_SERVI = '" + VD["CPF_SERVI"].ToString() + "' and "+
                           "EF.CODIG_EVENT = '" + VD["CODIG_EVENT"].ToString() + "'";
                    DataSet VDCom = ObjConexao.getDataSet(VSql, ref Conn);
                    if (VDCom.Tables[0].Rows.Count > 0)
                        if (!VDCom.Tables[0].Rows[0][0].ToString().Equals(""))
                        {
                            // COMP1_EVENT and COMP2_EVENT are stored as digits, so Insert(2, "/")
                            // turns "012024" into "01/2024"; an empty COMP2_EVENT leaves the end
                            // blank.
                            VLinha["COMP_INICIAL"] = VDCom.Tables[0].Rows[0]["COMP1_EVENT"].ToString().Insert(2, "/");
                            VLinha["COMP_FINAL"] = VDCom.Tables[0].Rows[0]["COMP2_EVENT"].ToString().Equals("") ? "" : VDCom.Tables[0].Rows[0]["COMP2_EVENT"].ToString().Insert(2, "/");
                        }
                    VDCom.Dispose();
                }


                // An empty web DataSet marks every row as absent from the web, and each row counts
                // as pending.
                if (VDWEBContr.Tables.Count == 0)
                    VLinha["WEB"] = "N";
                else
                {
                    // Matches on the unformatted CPF_SERVI, since the CPF cell of the grid holds
                    // the formatted value.
                    VRowRef = utils.getLinhaTBL(VDWEBContr.Tables[0], "CPF_CONSIG", "CODIG_CONVE", VD["CPF_SERVI"].ToString(), VD["CODIG_CONVE"].ToString());
                    if (VRowRef == null)
                        VLinha["WEB"] = "N";
                    else
                    {
                        VLinha["WEB"] = "S";
                        string VCampMod = "";
                        if (!VRowRef["SINCR_FOLHA"].Equals("S"))
                            VCampMod += "SINCR_FOLHA|";
                        if (!VRowRef["SITUA_CONTRA"].Equals("A"))
                            VCampMod += "SITUA_CONTRA|";

                        // The grid holds MM/yyyy while the web holds yyyyMM, so each field is
                        // converted ("01/2024" to "202401") before it is flagged.
                        if ((!VLinha["COMP_INICIAL"].ToString().Equals(VRowRef["COMPE_INICI"].ToString())) ||
                            (!VLinha["COMP_FINAL"].ToString().Equals(VRowRef["COMPE_FINAL"].ToString())))
                        {
                            if (!Funcoes.StrToDate("01/" + VLinha["COMP_INICIAL"].ToString()).ToString("yyyyMM").Equals(VRowRef["COMPE_INICI"].ToString()))
                                VCampMod += "COMPE_INICI|";
                            if (!(VLinha["COMP_FINAL"].ToString().Equals("") ? "" : Funcoes.StrToDate("01/" + VLinha["COMP_FINAL"].ToString()).ToString("yyyyMM")).Equals(VRowRef["COMPE_FINAL"].ToString()))
                                VCampMod += "COMPE_FINAL|";
                        }

                        // Builds "|SINCR_FOLHA|COMPE_INICI|"-style text, later passed to
                        // getSqlUpdateAccess to name the fields to update.
                        if (!VCampMod.Equals(""))
                            VLinha["CAMPOS_MODIF"] = "|" + VCampMod;
                    }
                }


                // Same pending test that btnOk_Click uses to choose rows, which keeps the counter
                // and the synced rows in step.
                if ((VLinha["WEB"].ToString().Equals("N")) || (!VLinha["CAMPOS_MODIF"].ToString().Equals("")))
                    FQtdPendSincr++;

                VDTCons.Rows.Add(VLinha);
            }
            VDados.Dispose();
            VDWEBContr.Dispose();
            VSRefEven.Dispose();

            listDetalhes.DataSource = VDTCons;

            // Column settings come after DataSource because the grid creates its columns from
            // VDTCons when it is bound.
            listDetalhes.Columns["COD_CONVEN"].Visible = false;
            listDetalhes.Columns["WEB"].Visible = false;
            listDetalhes.Columns["CAMPOS_MODIF"].Visible = false;
            listDetalhes.Columns["NOME"].Width = 360;
            listDetalhes.Columns["CONVENIADO"].Width = 200;
            listDetalhes.Columns["VALOR"].HeaderText = "Vlr Consig";
            listDetalhes.Columns["VALOR"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            listDetalhes.Columns["VALOR"].DefaultCellStyle.Format = "n";

            utils.finalParada();

            // Sync is possible only when the listing found pending rows.
            btnOk.Enabled = (FQtdPendSincr > 0);
            attQtdPend();

            if (FQtdPendSincr > 0)
            {
                Componentes.SYRELIN.Bases.Funcao.msgInfoSimpl("Qtde de Lancamentos faltando sincronizar: " + FQtdPendSincr.ToString() + "!");
            }

            btnListar.Enabled = true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            utils.inicParada("Aguarde, sincronizando eventos...");

            // Used only to create rows of the CONTRATOS shape for the SQL builders; rows are never
            // added to it.
            DataTable VDTSincr = new DataTable();
            VDTSincr.Columns.Add("CODIG_CONVE", typeof(int));
            VDTSincr.Columns.Add("CPF_CONSIG");
            VDTSincr.Columns.Add("CODIG_USUAR");
            VDTSincr.Columns.Add("DATA_APPEN", typeof(DateTime));
            VDTSincr.Columns.Add("SITUA_CONTRA");
            VDTSincr.Columns.Add("VALOR_PARCE", typeof(double));
            VDTSincr.Columns.Add("COMPE_INICI");
            VDTSincr.Columns.Add("COMPE_FINAL");
            VDTSincr.Columns.Add("SINCR_FOLHA");

            DataRow VLinha;
            string VSql = "";
            for (int Vi = 0; Vi < listDetalhes.Rows.Count; Vi++)
            {
                utils.cancParada(listDetalhes.Rows.Count);
                // Reads the hidden WEB and CAMPOS_MODIF cells filled by btnListar_Click.
                if ((listDetalhes.Rows[Vi].Cells["WEB"].Value.ToString().Equals("N")) || (!listDetalhes.Rows[Vi].Cells["CAMPOS_MODIF"].Value.ToString().Equals("")))
                {
                    VLinha = VDTSincr.NewRow();
                    // With no start competence both COMPE fields stay DBNull in the row.
                    if (!listDetalhes.Rows[Vi].Cells["COMP_INICIAL"].Value.ToString().Equals(""))
                    {
                        VLinha["COMPE_INICI"] = Funcoes.StrToDate("01/" + listDetalhes.Rows[Vi].Cells["COMP_INICIAL"].Value.ToString()).ToString("yyyyMM");
                        VLinha["COMPE_FINAL"] = listDetalhes.Rows[Vi].Cells["COMP_FINAL"].Value.ToString().Equals("") ? "" : Funcoes.StrToDate("01/" + listDetalhes.Rows[Vi].Cells["COMP_FINAL"].Value.ToString()).ToString("yyyyMM");
                    }
                    VLinha["CODIG_CONVE"] = listDetalhes.Rows[Vi].Cells["COD_CONVEN"].Value.ToString();
                    VLinha["CPF_CONSIG"] = Funcao.soNumero(listDetalhes.Rows[Vi].Cells["CPF"].Value.ToString());
                    // Always sends SITUA_CONTRA "A" and SINCR_FOLHA "S", the values the listing
                    // checks for on the web side.
                    VLinha["SITUA_CONTRA"] = "A";
                    VLinha["SINCR_FOLHA"] = "S";
                    VLinha["VALOR_PARCE"] = Funcao.fmtNum(listDetalhes.Rows[Vi].Cells["VALOR"].Value.ToString());

                    // Rows absent from the web are inserted with user code "999999" and the
                    // current time; the others are updated keyed on CODIG_CONVE and CPF_CONSIG,
                    // limited to the fields listed in CAMPOS_MODIF.
                    if (listDetalhes.Rows[Vi].Cells["WEB"].Value.ToString().Equals("N"))
                    {
                        VLinha["CODIG_USUAR"] = "999999";
                        VLinha["DATA_APPEN"] = DateTime.Now.ToString();
                        VSql = frmFinanceiro.getSqlInsertAccess(null, VLinha, "CONTRATOS");
                    }
                    else
                        VSql = frmFinanceiro.getSqlUpdateAccess(VLinha, "CONTRATOS", new string[] { "CODIG_CONVE", "CPF_CONSIG" }, listDetalhes.Rows[Vi].Cells["CAMPOS_MODIF"].Value.ToString());

                    // Only a successful write clears the row's flags and lowers the count, so a
                    // failed row stays pending and is sent again on the next click.
                    if (auxFolWeb.execSQL(FFinalNomAcess, VSql, auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc)))
                    {
                        listDetalhes.Rows[Vi].Cells["CAMPOS_MODIF"].Value = "";
                        listDetalhes.Rows[Vi].Cells["WEB"].Value = "S";
                        FQtdPendSincr--;
                        attQtdPend();
                    }

                }
            }

            VDTSincr.Dispose();

            utils.finalParada();
        }
    }
}
