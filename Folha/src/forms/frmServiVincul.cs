using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Register of the bonds (employment links) of an employee (SERVI_VINCU): position, function, level, units, dates and flags, situation (gBSituacao) and pension scheme (gbTpPrev). Opened from frmServi with the employee's key (chavServ), the base date and the current payroll (chavFol).
    /// </summary>
    public partial class frmServiVincul : frmCadastro
    {
        private ServiVincul servivincul = new ServiVincul();

        public frmServiVincul(ServiVincul objVinc, int chavServ, DateTime dtBase, int chavFol)
        {
            InitializeComponent();
            if (objVinc != null) servivincul = objVinc;
            FChavServ = chavServ;
            FDtBase = dtBase;
            FChavFol = chavFol;
            if (!Funcao.chavNula(servivincul) && servivincul.setVlrObjChave())
                TpAbert = Tipos.ShowFormCad.tpAlterar;
            else if (objVinc != null)
            {
                // A new bond of the employee: the caller gave the employee's key.
                if (chavServ > 0) servivincul.ChavServi.Value = chavServ;
                TpAbert = Tipos.ShowFormCad.tpInserir;
            }
            Objeto = servivincul;
            ultCpo = chBxAposEspec;
            cpoDescr = null;
            utils.setObjSrcRPMControl(servivincul, this);
            edtMatricula.DataField = servivincul.CodVincul;
            edtAdmissao.DataField = servivincul.Admissao;
            edtSecretaria.DataField = servivincul.Secretaria;
            edtPosse.DataField = servivincul.Posse;
            edtSetor.DataField = servivincul.Setor;
            edtDemissao.DataField = servivincul.Demissao;
            edtSecao.DataField = servivincul.Secao;
            edtPerAquis.DataField = servivincul.PerAquis;
            edtCargo.DataField = servivincul.Cargo;
            edtDtTrien.DataField = servivincul.DtTrien;
            edtFuncao.DataField = servivincul.Funcao;
            edtFimContr.DataField = servivincul.FimContr;
            edtNivel.DataField = servivincul.Nivel;
            edtHoraMes.DataField = servivincul.HoraMes;
            edtQtdProgres.DataField = servivincul.QtdProgres;
            edtQtdVale.DataField = servivincul.QtdVale;
            edtSalBasPadr.DataField = servivincul.SalBasPadr;
            edtDescSalBas.DataField = servivincul.DescSalBas;
            gBSituacao_1.DataField = servivincul.Situacao;
            gBSituacao_2.DataField = servivincul.Situacao;
            gBSituacao_3.DataField = servivincul.Situacao;
            gbTpPrev_1.DataField = servivincul.TipPrevid;
            gbTpPrev_2.DataField = servivincul.TipPrevid;
            chBxHorista.DataField = servivincul.Horista;
            chBxSalFamAut.DataField = servivincul.SalFamAut;
            chBxTrienAut.DataField = servivincul.TrienAut;
            chBxQuinqAut.DataField = servivincul.QuinqAut;
            chBxPerAquisMan.DataField = servivincul.PerAquisMan;
            chBxEhVincPrinc.DataField = servivincul.EhVincPrinc;
            chBxProfCD.DataField = servivincul.ProfCD;
            chBxAposEspec.DataField = servivincul.AposEspec;
            // Attached here: a new bond (tpInserir) runs Novo, and a bond opened (tpAlterar) is loaded, when the form shows, before its own Shown handler.
            BefCcNov += new frmCadastro.BefCcNovEventHandler(antClicNov);
            BefCcSalv += new frmCadastro.BefCcSalvEventHandler(antClicSalv);
            servivincul.OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrObjeto);
        }

        private void antInserir()
        {
            // The key is taken when the record is saved, as in frmSetor/frmEspecialidade.
            servivincul.CodVincul.Value = servivincul.CodVincul.Value.ToString().Trim().Equals("") ? getMatrSeq("") : servivincul.CodVincul.Value.ToString();
        }

        private void frmServiVincul_Shown(object sender, EventArgs e)
        {
            servivincul.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
            btnSecretaria.ObjConsulta = new UnidOrcam();
            btnSecretaria.IndxCpoCodRet = 0;
            btnSecretaria.IndxCpoDescRet = 1;
            btnSecretaria.CpoCodigo = edtSecretaria;
            btnSecretaria.CpoDescricao = edtDescSecretaria;
            btnSetor.ObjConsulta = new Setor();
            btnSetor.IndxCpoCodRet = 0;
            btnSetor.IndxCpoDescRet = 1;
            btnSetor.CpoCodigo = edtSetor;
            btnSetor.CpoDescricao = edtDescSetor;
            btnSecao.ObjConsulta = new Secao();
            btnSecao.IndxCpoCodRet = 0;
            btnSecao.IndxCpoDescRet = 1;
            btnSecao.CpoCodigo = edtSecao;
            btnSecao.CpoDescricao = edtDescSecao;
            btnCargo.ObjConsulta = new Cargo();
            btnCargo.IndxCpoCodRet = 0;
            btnCargo.IndxCpoDescRet = 1;
            btnCargo.CpoCodigo = edtCargo;
            btnCargo.CpoDescricao = edtDescCargo;
            btnFuncao.ObjConsulta = new Cargo();
            btnFuncao.IndxCpoCodRet = 0;
            btnFuncao.IndxCpoDescRet = 1;
            btnFuncao.CpoCodigo = edtFuncao;
            btnFuncao.CpoDescricao = edtDescFuncao;
            btnNivel.ObjConsulta = new Nivel();
            btnNivel.IndxCpoCodRet = 0;
            btnNivel.IndxCpoDescRet = 1;
            btnNivel.CpoCodigo = edtNivel;
            btnNivel.CpoDescricao = edtDescNivel;
            btnCpoExtra.Enabled = !Funcao.chavNula(servivincul);
        }

        private void aoCarrObjeto()
        {
            UnidOrcam objSecretaria = new UnidOrcam();
            objSecretaria.Chave.Value = servivincul.Secretaria.Value.ToString();
            edtDescSecretaria.Text = objSecretaria.setVlrObjChave() ? objSecretaria.Nome.Value.ToString() : "";
            Setor objSetor = new Setor();
            objSetor.Chave.Value = servivincul.Setor.Value.ToString();
            edtDescSetor.Text = objSetor.setVlrObjChave() ? objSetor.Nome.Value.ToString() : "";
            Secao objSecao = new Secao();
            objSecao.Chave.Value = servivincul.Secao.Value.ToString();
            edtDescSecao.Text = objSecao.setVlrObjChave() ? objSecao.Nome.Value.ToString() : "";
            Cargo objCargo = new Cargo();
            objCargo.Chave.Value = servivincul.Cargo.Value.ToString();
            edtDescCargo.Text = objCargo.setVlrObjChave() ? objCargo.Nome.Value.ToString() : "";
            Cargo objFuncao = new Cargo();
            objFuncao.Chave.Value = servivincul.Funcao.Value.ToString();
            edtDescFuncao.Text = objFuncao.setVlrObjChave() ? objFuncao.Nome.Value.ToString() : "";
            Nivel objNivel = new Nivel();
            objNivel.Chave.Value = servivincul.Nivel.Value.ToString();
            edtDescNivel.Text = objNivel.setVlrObjChave() ? objNivel.Nome.Value.ToString() : "";
        }

        private int FChavServ;
        private DateTime FDtBase;
        private int FChavFol;

        private void antClicNov()
        {
            servivincul.ChavServi.Value = FChavServ;
            edtMatricula.Text = getMatrSeq("");
            edtAdmissao.Text = (FDtBase > DateTime.MinValue ? FDtBase : DateTime.Now).ToString("dd/MM/yyyy");
            gBSituacao_1.Checked = true;
            gbTpPrev_1.Checked = true;
            chBxEhVincPrinc.Checked = true;
            chBxSalFamAut.Checked = true;
            edtSecretaria.Focus();
        }

        private void antClicSalv(ref bool cancel)
        {
            this.ActiveControl = null;
            if (servivincul.ChavServi.Value.ToString().Equals("") && FChavServ > 0)
                servivincul.ChavServi.Value = FChavServ;
            if (!Funcao.valData(edtAdmissao.Text))
            {
                cancel = true;
                MessageBox.Show("Data de admissão inválida!!!", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Error);
                edtAdmissao.Focus();
            }
            else if (servivincul.Situacao.Value.ToString().Equals("2") && !Funcao.valData(edtDemissao.Text))
            {
                cancel = true;
                MessageBox.Show("Informe a data de demissão!!!", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Error);
                edtDemissao.Focus();
            }
        }

        private void btnCpoExtra_Click(object sender, EventArgs e)
        {
            abreCpoExtra(servivincul.CodVincul.Value.ToString(), "");
        }

        /// <summary>
        /// Opens the extra data of the bond (frmServiVincuEX); with tabPagManter only that page
        /// ("tabSiope", "tabESocial").
        /// </summary>
        public static void abreCpoExtra(string matricula, string tabPagManter)
        {
            if ((matricula ?? "").Trim().Equals("")) return;
            frmServiVincuEX frm = new frmServiVincuEX(matricula, tabPagManter);
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// Next bond number: one more than the largest numeric matrícula in SERVI_VINCU and in
        /// tblUsadas (column CODIG_VINCU, numbers given out but not yet saved), padded with zeros
        /// to the length of that matrícula or of matrBase.
        /// </summary>
        public static string getMatrSeq(string matrBase, DataTable tblUsadas = null)
        {
            long maior = 0;
            int tam = (matrBase ?? "").Trim().Length;
            DataSet ds = infoBD.ObjConexao.getDataSet("select CODIG_VINCU from SERVI_VINCU", ref infoBD.Conn);
            System.Collections.Generic.List<string> matrs = new System.Collections.Generic.List<string>();
            if (ds.Tables.Count > 0)
                foreach (DataRow dr in ds.Tables[0].Rows) matrs.Add(dr[0].ToString().Trim());
            ds.Dispose();
            if (tblUsadas != null && tblUsadas.Columns.Contains("CODIG_VINCU"))
                foreach (DataRow dr in tblUsadas.Rows) matrs.Add(dr["CODIG_VINCU"].ToString().Trim());
            foreach (string m in matrs)
            {
                long n;
                if (!m.Equals("") && long.TryParse(m, out n) && n > maior)
                {
                    maior = n;
                    if (m.Length > tam) tam = m.Length;
                }
            }
            return (maior + 1).ToString().PadLeft(tam, '0');
        }

        /// <summary>
        /// Contract limit (UN_GESTORA.MAXCT_UNGES) of the management unit of the budget unit
        /// codSecre; 0 = no limit. codSecr receives the unit the contracts are counted on (the
        /// linked unit UOVIN_SECRE when there is one) and qtdCont the contracts already counted
        /// by the caller (none here).
        /// </summary>
        public static int getLimitContr(string codSecre, ref int codSecr, ref int qtdCont)
        {
            qtdCont = 0;
            codSecr = comum.Funcoes.StrToIntDef(codSecre, 0);
            DataTable tbl = utils.getTblParam("select SEC.UOVIN_SECRE, UG.MAXCT_UNGES from SECRETARIA SEC " +
                "left join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES where SEC.CODIG_SECRE = @p0", codSecr);
            int limite = 0;
            if (tbl.Rows.Count > 0)
            {
                int uoVinc = comum.Funcoes.StrToIntDef(tbl.Rows[0]["UOVIN_SECRE"].ToString(), 0);
                if (uoVinc > 0) codSecr = uoVinc;
                limite = comum.Funcoes.StrToIntDef(tbl.Rows[0]["MAXCT_UNGES"].ToString(), 0);
            }
            tbl.Dispose();
            return limite;
        }


        /// <summary>
        /// Removes what depends on the bond matricula (vacations, leaves, certificates, fixed
        /// events, functions, health and accident records, extra data...) so that it can go;
        /// with comVincul also the bonds of the employee themselves (before the employee is
        /// deleted). A bond with history (payrolls, receipts, terminations, orders) is kept and
        /// false is returned.
        /// </summary>
        public static bool delDependVincul(string matricula, bool comVincul)
        {
            ServiVincul sv = new ServiVincul();
            sv.CodVincul.Value = matricula;
            if (!sv.setVlrObjChave()) return true;
            System.Collections.Generic.List<string> vincs = new System.Collections.Generic.List<string>();
            if (comVincul)
            {
                DataTable tv = utils.getTblParam("select CODIG_VINCU from SERVI_VINCU where CODIG_SERVI = @p0", comum.Funcoes.StrToIntDef(sv.ChavServi.Value.ToString(), 0));
                foreach (DataRow dr in tv.Rows) vincs.Add(dr[0].ToString());
            }
            else vincs.Add(matricula);

            string[] tblsHist = { "RESUMO_FOLHA", "RECIBO", "RESCISAO", "PORTARIA" };
            foreach (string v in vincs)
                foreach (string t in tblsHist)
                    if (utils.getTblParam("select CODIG_VINCU from " + t + " where CODIG_VINCU = @p0", v).Rows.Count > 0)
                    {
                        Funcao.msgErroSimpl("O vínculo " + v + " possui movimentação (" + t + ") e não pode ser excluído!!!");
                        return false;
                    }

            string[] tblsDep = { "FERIAS", "AFAST_MATERNIDADE", "ATESTADO", "AVALIACAO", "MOV_FUNCAO", "EVEN_FIXO", "CAT",
                                 "CAT_AGNOCIV", "MONIT_SAUDE", "FUNC_ESPEC", "FUNC_PENAL", "FUNC_MODTRAB", "SERVI_VINCU_SIAP" };
            foreach (string v in vincs)
            {
                foreach (string t in tblsDep)
                    utils.execParam("delete from " + t + " where CODIG_VINCU = @p0", v);
                utils.execParam("delete from SERVI_VINCU_EX where CODIG_VINEX = @p0", v);
                if (comVincul)
                    utils.execParam("delete from SERVI_VINCU where CODIG_VINCU = @p0", v);
            }
            return true;
        }

        /// <summary>
        /// Reprocesses, in the payroll chavFol, the other bonds of the employee (chavServ; when 0
        /// it is read from the bond matricula) that are in it, so that values shared between bonds
        /// (INSS ceiling, bases) settle after matricula was processed (ehExclusao: after its
        /// summary was deleted).
        /// </summary>
        public static void procOutVinc(int chavServ, int chavFol, string matricula, bool ehExclusao)
        {
            if (chavServ == 0)
            {
                ServiVincul sv = new ServiVincul();
                sv.CodVincul.Value = matricula;
                if (!sv.setVlrObjChave()) return;
                chavServ = comum.Funcoes.StrToIntDef(sv.ChavServi.Value.ToString(), 0);
            }
            global::Folha.Folha fol = new global::Folha.Folha();
            fol.Chave.Value = chavFol;
            if (!fol.setVlrObjChave()) return;
            DataTable tbl = utils.getTblParam("select SV.CODIG_VINCU from RESUMO_FOLHA RF join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                "where RF.CODIG_FOLHA = @p0 and SV.CODIG_SERVI = @p1 and SV.CODIG_VINCU <> @p2", chavFol, chavServ, matricula);
            foreach (DataRow dr in tbl.Rows)
            {
                ServiVincul outro = new ServiVincul();
                outro.CodVincul.Value = dr["CODIG_VINCU"].ToString();
                if (!outro.setVlrObjChave()) continue;
                outro.remVlrVar("TEM2VINCU");
                fol.Processar(outro, null, null, null, null, true);
            }
            tbl.Dispose();
        }
    }
}
