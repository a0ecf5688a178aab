/*
 * Builds the organisational tree in ListEstrut when the form is first shown. FCodFol selects one
 * of three queries. A positive value reads the structure of one payroll from RESUMO_FOLHA. -999999
 * reads management units, organ codes and secretariats from current links. Any other value reads
 * control unit, secretariat, section and sector from current links. Rows are walked in sorted
 * order, and a parent or child node is added whenever its code differs from the previous row's.
 * Deeper levels are gathered by filtering the whole table again, and addNodSetor adds deduplicated
 * sector leaves.
 */
using Componentes.SYRELIN.Bases;
using comum;
using Folha.classes;
using System;
using System.Data;
using System.Windows.Forms;

namespace Folha.forms
{
    public partial class frmListEstrut : frmDialogo
    {
        /// <summary>
        /// Zero and negative values other than -999999 fall through to the current-links query.
        /// </summary>
        private int FCodFol = 0;

        public frmListEstrut(int CodFol)
        {
            InitializeComponent();
            FCodFol = CodFol;
        }
        
        /// <summary>
        /// Adds one child under nodPai for each distinct CODIG_SETOR among the rows matching
        /// wherSelect, using DESCR_SETOR as text and "ST_" plus the code as name. codSet keeps the
        /// codes already added between bars, e.g. "|5|12|", so searching for "|5|" cannot match 15
        /// or 51.
        /// </summary>
        private void addNodSetor(DataTable tblDados, TreeNode nodPai, String wherSelect)
        {
            DataRow[] setores = tblDados.Select(wherSelect);
            TreeNode nodFilho = null;
            string codSet = "|";
            foreach (DataRow setReg in setores)
            {
                if (codSet.IndexOf("|" + setReg["CODIG_SETOR"].ToString() + "|") < 0)
                {
                    nodFilho = nodPai.Nodes.Add(setReg["DESCR_SETOR"].ToString());
                    nodFilho.Name = "ST_" + setReg["CODIG_SETOR"].ToString();
                    codSet = codSet + setReg["CODIG_SETOR"].ToString() + "|";
                }
            }
            nodFilho = null;
        }

        private void frmListEstrut_Shown(object sender, EventArgs e)
        {
            // Starts a wait indicator that utils.finalParada closes at the end; utils.cancParada
            // is called once per row in between.
            utils.inicParada("Aguarde, montando a estrutura...");
            Configuracao parametros = new Configuracao();
            parametros.Chave.Value = 1;
            parametros.setVlrObjChave();
            // sitFunc is true when configuration record 1 has JtSitDemais equal to "1"; it later
            // merges sectors.
            bool sitFunc = parametros.JtSitDemais.Value.ToString().Equals("1");
            parametros = null;

            string sqlGrid = "";
            // -999999 is a mode marker rather than a payroll key; it selects the management-unit
            // query and the separate branch in the loop.
            bool estO = FCodFol == -999999;
            if (FCodFol > 0)
                sqlGrid = "select UC.ORDEM_FOLHA, UC.CODIG_CONTR, UC.DESCR_CONTR, SEC.CODIG_SECRE, SEC.DESCR_SECRE, "
                              + "       SC.CODIG_SECAO, SC.DESCR_SECAO, ST.CODIG_SETOR, ST.DESCR_SETOR "
                              + "  from RESUMO_FOLHA RF "
                              + "  join SECRETARIA SEC on (RF.EMPRE_SERVI = SEC.CODIG_SECRE) "
                              + "  join UNID_CONTROLE UC on (SEC.UNCON_SECRE = UC.CODIG_CONTR) "
                              + "  join SECAO SC on (RF.SECAO_SERVI = SC.CODIG_SECAO) "
                              + "  join SETOR ST on (RF.SETOR_SERVI = ST.CODIG_SETOR) "
                              + " where RF.CODIG_FOLHA = '" + FCodFol.ToString() + "'"
                              + " group by UC.ORDEM_FOLHA, UC.CODIG_CONTR, UC.DESCR_CONTR, SEC.CODIG_SECRE, SEC.DESCR_SECRE, "
                              + "          SC.CODIG_SECAO, SC.DESCR_SECAO, ST.CODIG_SETOR, ST.DESCR_SETOR "
                              + " order by UC.ORDEM_FOLHA, UC.CODIG_CONTR, SEC.CODIG_SECRE, SC.CODIG_SECAO, ST.CODIG_SETOR";
            else if (estO)
                sqlGrid = "select UG.CODIG_UNGES, UG.DESCR_UNGES, SEC.ORGAO_SECRE, SEC.CODIG_SECRE, SEC.DESCR_SECRE, UG.ORGAO_UNGES "
                              + "  from SERVI_VINCU SV "
                              + "  join SECRETARIA SEC on (SV.CODIG_EMPRE = SEC.CODIG_SECRE) "
                              + "  join UN_GESTORA UG on (SEC.GESTO_SECRE= UG.CODIG_UNGES) "
                              + " where SV.SITUA_SERVI <> '2'  and SV.CODIG_CARGO <> 999999 "
                              + " group by UG.CODIG_UNGES, UG.DESCR_UNGES, SEC.ORGAO_SECRE, SEC.CODIG_SECRE, SEC.DESCR_SECRE, UG.ORGAO_UNGES "
                              + " order by UG.CODIG_UNGES, SEC.ORGAO_SECRE, SEC.CODIG_SECRE";
            else
                sqlGrid = "select UC.ORDEM_FOLHA, UC.CODIG_CONTR, UC.DESCR_CONTR, SEC.CODIG_SECRE, SEC.DESCR_SECRE, "
                              + "       SC.CODIG_SECAO, SC.DESCR_SECAO, ST.CODIG_SETOR, ST.DESCR_SETOR "
                              + "  from SERVI_VINCU SV "
                              + "  join SECRETARIA SEC on (SV.CODIG_EMPRE = SEC.CODIG_SECRE) "
                              + "  join UNID_CONTROLE UC on (SEC.UNCON_SECRE = UC.CODIG_CONTR) "
                              + "  join SECAO SC on (SV.SECAO_SERVI = SC.CODIG_SECAO) "
                              + "  join SETOR ST on (SV.CODIG_SETOR = ST.CODIG_SETOR) "
                              + " where SV.SITUA_SERVI <> '2'  and SV.CODIG_CARGO <> 999999 "
                              + " group by UC.ORDEM_FOLHA, UC.CODIG_CONTR, UC.DESCR_CONTR, SEC.CODIG_SECRE, SEC.DESCR_SECRE, "
                              + "          SC.CODIG_SECAO, SC.DESCR_SECAO, ST.CODIG_SETOR, ST.DESCR_SETOR "
                              + " order by UC.ORDEM_FOLHA, UC.CODIG_CONTR, SEC.CODIG_SECRE, SC.CODIG_SECAO, ST.CODIG_SETOR";
            // The grouped queries return one row per distinct combination, ordered so that rows
            // sharing a parent code are adjacent.
            DataSet dtsLay = infoBD.ObjConexao.getDataSet(sqlGrid, ref infoBD.Conn);
            bool OrdSet = true;

            TreeNode nodPai = null;
            TreeNode nodFilho = null;
            TreeNode nodNeto = null;
            Int32 codPai = 0;
            Int32 codFil = 0;
            DataRow[] setores;
            String codSet = "";
            Instituicao obj = null;
            int contFil = 0;
            // Before the tree is built, this mode rewrites rows in place. Rows with ORDEM_FOLHA
            // "3" take their section code and description as the secretariat, so the section
            // becomes the child level. With sitFunc, every sector other than "2" becomes sector
            // "3" CONTRATADO, which addNodSetor's duplicate check then collapses into a single
            // leaf.
            if (!estO)
            {
                foreach (DataRow linha in dtsLay.Tables[0].Rows)
                    if (linha["ORDEM_FOLHA"].ToString().Equals("3"))
                    {
                        linha["CODIG_SECRE"] = linha["CODIG_SECAO"].ToString();
                        linha["DESCR_SECRE"] = linha["DESCR_SECAO"].ToString();
                    }
                if (sitFunc)
                {
                    foreach (DataRow linha in dtsLay.Tables[0].Rows)
                    {
                        if (!linha["CODIG_SETOR"].ToString().Equals("2"))
                        {
                            linha["CODIG_SETOR"] = "3";
                            linha["DESCR_SETOR"] = "CONTRATADO";
                        }
                    }
                }
            }
            else
            {
                // Institution record "1" is read for its OrgaoTCM, which fills empty ORGAO_UNGES
                // values.
                obj = new Instituicao();
                obj.Chave.Value = "1";
                obj.setVlrObjChave();
            }
            // An empty OrgaoTCM becomes "0" so the fill below never writes an empty value.
            if (obj != null) if (obj.OrgaoTCM.Value.ToString().Equals("")) obj.OrgaoTCM.Value = "0";
            // An empty filter returns all rows. Outside management-unit mode they are sorted by
            // the hierarchy columns after the rewrite, so rows with substituted secretariat codes
            // sort by those codes; management-unit mode passes no sort.
            foreach (DataRow linha in dtsLay.Tables[0].Select("", estO ? "" : "ORDEM_FOLHA, CODIG_CONTR, CODIG_SECRE, CODIG_SECAO, CODIG_SETOR"))
            {
                utils.cancParada(dtsLay.Tables[0].Rows.Count, false);
                if (estO)
                {
                    if (linha["ORGAO_UNGES"].ToString().Equals("")) linha["ORGAO_UNGES"] = obj.OrgaoTCM.Value.ToString();
                    // A blank organ code becomes "0" so that StrToInt and the Select filter below
                    // get a number; such rows land under "Órgão: 0".
                    if (linha["ORGAO_SECRE"].ToString().Equals("")) linha["ORGAO_SECRE"] = "0";
                    // codPai starts at 0, so the first row opens a root unless its unit code
                    // converts to 0.
                    if (codPai != Funcoes.StrToInt(linha["CODIG_UNGES"].ToString()))
                    {
                        nodPai = ListEstrut.Nodes.Add("Unidade Gestora: " + linha["DESCR_UNGES"].ToString());
                        nodPai.Name = "UG_" + linha["CODIG_UNGES"].ToString();
                    }
                    // A new organ node is added when none exists yet, when the current one belongs
                    // to an earlier unit, or when the organ code changed; the Parent check makes
                    // the same organ under a new unit start a fresh node.
                    if (nodFilho == null || nodFilho.Parent != nodPai || codFil != Funcoes.StrToInt(linha["ORGAO_SECRE"].ToString()))
                    {
                        nodFilho = nodPai.Nodes.Add("Órgão: " + linha["ORGAO_SECRE"].ToString());
                        nodFilho.Name = "UO_" + linha["ORGAO_SECRE"].ToString();
                        contFil = 0;
                        codSet = "|";
                        // The filter uses ORGAO_SECRE only, so every secretariat with that organ
                        // code is listed, whatever its management unit.
                        setores = dtsLay.Tables[0].Select("ORGAO_SECRE = " + linha["ORGAO_SECRE"].ToString());
                        foreach (DataRow setReg in setores)
                        {
                            if (codSet.IndexOf("|" + setReg["CODIG_SECRE"].ToString() + "|") < 0)
                            {
                                nodNeto = nodFilho.Nodes.Add(setReg["CODIG_SECRE"].ToString().PadLeft(4, '0') + "-" + setReg["DESCR_SECRE"].ToString());
                                nodNeto.Name = "SC_" + setReg["CODIG_SECRE"].ToString();
                                codSet = codSet + setReg["CODIG_SECRE"].ToString() + "|";
                                contFil = contFil + 1;
                            }
                        }
                        // The count of distinct secretariats is appended to the text, e.g. three
                        // give "Órgão: 7 Qtde de U.O. vinculada(s): 3".
                        nodFilho.Text = nodFilho.Text + " Qtde de U.O. vinculada(s): " + contFil.ToString();
                    }
                    codPai = Funcoes.StrToInt(linha["CODIG_UNGES"].ToString());
                    codFil = Funcoes.StrToInt(linha["ORGAO_SECRE"].ToString());
                    // Skips the control-unit logic below.
                    continue;
                }
                // With ORDEM_FOLHA "2", a section level sits between secretariat and sector; with
                // any other value, sectors hang directly under the secretariat node.
                OrdSet = (linha["ORDEM_FOLHA"].ToString().Equals("2"));
                if (linha["ORDEM_FOLHA"].ToString().Equals("3"))
                {
                    linha["CODIG_SECRE"] = linha["CODIG_SECAO"].ToString();
                    linha["DESCR_SECRE"] = linha["DESCR_SECAO"].ToString();
                }
                if (codPai != Funcoes.StrToInt(linha["CODIG_CONTR"].ToString()))
                {
                    nodPai = ListEstrut.Nodes.Add(linha["DESCR_CONTR"].ToString());
                    nodPai.Name = "UC_" + linha["CODIG_CONTR"].ToString();
                }
                // Same rule as for organs: a new secretariat node when none exists, when the
                // parent changed, or when the code differs from the previous row's.
                if (nodFilho == null || nodFilho.Parent != nodPai || codFil != Funcoes.StrToInt(linha["CODIG_SECRE"].ToString()))
                {
                    nodFilho = nodPai.Nodes.Add(linha["CODIG_SECRE"].ToString().PadLeft(3, '0') + "-" + linha["DESCR_SECRE"].ToString());
                    nodFilho.Name = "UO_" + linha["CODIG_SECRE"].ToString();
                    if (OrdSet)
                    {
                        codSet = "|";
                        // Each distinct section under this control unit and secretariat gets a
                        // node, and its sectors come from addNodSetor with the section added to
                        // the filter. The codes are written unquoted into these filter
                        // expressions, so they must be numeric.
                        setores = dtsLay.Tables[0].Select("CODIG_CONTR = " + linha["CODIG_CONTR"].ToString() + " and CODIG_SECRE = " + linha["CODIG_SECRE"].ToString());
                        foreach (DataRow secReg in setores)
                        {
                            if (codSet.IndexOf("|" + secReg["CODIG_SECAO"].ToString() + "|") < 0)
                            {
                                nodNeto = nodFilho.Nodes.Add(secReg["CODIG_SECAO"].ToString().PadLeft(4, '0') + "-" + secReg["DESCR_SECAO"].ToString());
                                nodNeto.Name = "SC_" + secReg["CODIG_SECAO"].ToString();
                                addNodSetor(dtsLay.Tables[0], nodNeto, "CODIG_CONTR = " + linha["CODIG_CONTR"].ToString() + " and CODIG_SECRE = " + linha["CODIG_SECRE"].ToString() + " and CODIG_SECAO = " + secReg["CODIG_SECAO"].ToString());
                                codSet = codSet + secReg["CODIG_SECAO"].ToString() + "|";
                            }
                        }
                    }
                    else
                        addNodSetor(dtsLay.Tables[0], nodFilho, "CODIG_CONTR = " + linha["CODIG_CONTR"].ToString() + " and CODIG_SECRE = " + linha["CODIG_SECRE"].ToString());
                }
                // These codes are compared against the next row to decide whether new nodes are
                // needed.
                codPai = Funcoes.StrToInt(linha["CODIG_CONTR"].ToString());
                codFil = Funcoes.StrToInt(linha["CODIG_SECRE"].ToString());
            }
            dtsLay.Dispose();
            dtsLay = null;
            obj = null;
            utils.finalParada();
        }
    }
}
