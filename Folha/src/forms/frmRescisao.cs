using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Termination record (RESCISAO) created by the processing of a termination payroll: date, reason, last pay, observation; printing of the TRCT (impRescisao, ResciPDF). With impDirect the record is printed when the form is made. Statics for the WEBCard discount and the eSocial rectification used by the payroll routines.
    /// </summary>
    public partial class frmRescisao : frmCadastro
    {
        private Rescisao rescisao = new Rescisao();

        public frmRescisao(Rescisao objResc, bool impDirect)
        {
            InitializeComponent();
            if (objResc != null && !Funcao.chavNula(objResc))
            {
                rescisao = objResc;
                TpAbert = Tipos.ShowFormCad.tpAlterar;
            }
            FImpDirect = impDirect;
            // Direct printing (frmFolha.CheckListRecalculo) prints the termination without showing the form.
            if (impDirect) impRescisao(rescisao);
            Objeto = rescisao;
            ultCpo = chBxBloqResc;
            cpoDescr = null;
            utils.setObjSrcRPMControl(rescisao, this);
            lblCodigo.DataField = rescisao.Chave;
            lblVincul.DataField = rescisao.CodVincul;
            edtData.DataField = rescisao.Data;
            edtDataPgt.DataField = rescisao.DataPgt;
            edtDeslig.DataField = rescisao.Deslig;
            edtUltRemun.DataField = rescisao.UltRemun;
            edtSalBase.DataField = rescisao.SalBase;
            edtMesAverb.DataField = rescisao.MesAverb;
            edtCompContab.DataField = rescisao.CompContab;
            edtObservacao.DataField = rescisao.Observacao;
            chBxCompl.DataField = rescisao.Compl;
            chBxBloqResc.DataField = rescisao.BloqResc;
        }

        private void antInserir()
        {
            // The key is taken when the record is saved, as in frmSetor/frmEspecialidade.
            rescisao.Chave.Value = infoBD.getSequencial(rescisao.Chave, null);
        }

        private void frmRescisao_Shown(object sender, EventArgs e)
        {
            rescisao.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
            rescisao.OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrObjeto);
            btnDeslig.ObjConsulta = new Desligamento();
            btnDeslig.IndxCpoCodRet = 0;
            btnDeslig.IndxCpoDescRet = 1;
            btnDeslig.CpoCodigo = edtDeslig;
            btnDeslig.CpoDescricao = edtDescDeslig;
            rescisao.OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrVincul);
            // Terminations are created by the termination payroll, not here.
            btnNovo.Visible = false;
            if (!Funcao.chavNula(rescisao)) aoCarrVincul();
        }

        private void aoCarrObjeto()
        {
            Desligamento objDeslig = new Desligamento();
            objDeslig.Chave.Value = rescisao.Deslig.Value.ToString();
            edtDescDeslig.Text = objDeslig.setVlrObjChave() ? objDeslig.Nome.Value.ToString() : "";
        }

        private bool FImpDirect;

        private void aoCarrVincul()
        {
            Servidor s = new Servidor();
            s = s.getServidor(rescisao.CodVincul.Value.ToString());
            edtDescVincul.Text = Funcao.chavNula(s) ? "" : s.Nome.Value.ToString();
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            impRescisao(rescisao);
        }

        /// <summary>
        /// Prints the termination (TRCT) of the record with ResciPDF: the termination, bond and
        /// payroll data and the items of its payroll summary; the PDF goes to the temporary folder
        /// and is opened.
        /// </summary>
        public static void impRescisao(Rescisao resc)
        {
            if (Funcao.chavNula(resc)) return;
            int codResum = comum.Funcoes.StrToIntDef(resc.ChavResum.Value.ToString(), 0);
            DataTable tblDados = utils.getTblParam("select RS.*, RF.CODIG_FOLHA, RF.VALOR_SERVI, RF.DATA_PGTO, F.MES_FOLHA, S.NOMES_SERVI, S.CPF_SERVI, S.PASEP_SERVI, " +
                "SV.DTADM_SERVI, D.DESCR_DESLIG from RESCISAO RS join RESUMO_FOLHA RF on RS.CODIG_RESUM = RF.CODIG_RESUM " +
                "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join SERVI_VINCU SV on RS.CODIG_VINCU = SV.CODIG_VINCU " +
                "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI left join DESLIGAMENTO D on RS.DESLI_RESCI = D.CODIG_DESLIG " +
                "where RS.CODIG_RESCI = @p0", comum.Funcoes.StrToIntDef(resc.Chave.Value.ToString(), 0));
            DataTable tblItens = utils.getTblParam("select IT.*, RF.CODIG_FOLHA, RF.CODIG_VINCU, TP.DESCR_TIPEV from ITENS_RESUMO IT " +
                "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                "where IT.CODIG_RESUM = @p0 order by IT.TIPO_EVENT desc, IT.CODIG_EVENT", codResum);
            if (tblDados.Rows.Count == 0)
            {
                Funcao.msgErroSimpl("A rescisão não está associada a uma folha de rescisão processada!!!");
                return;
            }
            Root.Reports.Report rep = new ResciPDF(tblDados, tblItens).getResciPDF();
            string arq = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Rescisao_" + resc.CodVincul.Value.ToString() + ".pdf");
            rep.Save(arq);
            utils.abreArquiv(arq);
        }

        /// <summary>
        /// The WEBCard agreement is kept with internal accounts (base CONTA.GDB, path PATH_CONTAWC
        /// set) rather than through the monthly spreadsheet.
        /// </summary>
        public static bool WCComConta()
        {
            return !utils.getCfgExtra("PATH_CONTAWC", -1, "").Trim().Equals("");
        }

        /// <summary>
        /// Sets the WEBCard discount (event codEvt, linked event 41) in the payroll summary
        /// codResum of the bond: the CPF's debt of the competence in RESWC (ResWC.setResWC). A
        /// debt of zero removes the item. Only normal ("1") and termination ("5") payrolls take
        /// it.
        /// </summary>
        public static void incWebCard(int codEvt, string matricula, string compet, string codResum, string tipoFolha)
        {
            if (codEvt <= 0 || !(tipoFolha.Equals("1") || tipoFolha.Equals("5"))) return;
            string cpt = Funcao.soNumero(compet);
            if (cpt.Length >= 6) cpt = cpt.Substring(0, 2) + "/" + cpt.Substring(2, 4);
            Servidor s = new Servidor();
            s = s.getServidor(matricula);
            if (Funcao.chavNula(s)) return;
            DataTable tbl = utils.getTblParam("select sum(VALOR_RESUM) as VALOR from RESWC where CPF_RESUM = @p0 and MES_RESUM = @p1",
                Funcao.soNumero(s.Cpf.Value.ToString()), cpt);
            double vlr = tbl.Rows.Count > 0 ? comum.Funcoes.StrToCurrDef(tbl.Rows[0]["VALOR"].ToString(), 0) : 0;
            tbl.Dispose();
            ItemFolha it = new ItemFolha();
            it.ChavResumo.Value = codResum;
            it.CodEvent.Value = codEvt;
            bool existe = it.setVlrObjChave();
            if (vlr <= 0)
            {
                if (existe) it.excluir();
                return;
            }
            it.ChavResumo.Value = codResum;
            it.CodEvent.Value = codEvt;
            it.Matricula.Value = matricula;
            it.Qtde.Value = "1";
            it.Valor.Value = vlr.ToString();
            it.Tipo.Value = "D";
            it.InfCompl.Value = "41";
            if (existe) it.alterar();
            else it.inserir();
        }

        /// <summary>
        /// After a bond is reprocessed in a competence (MM/yyyy) already sent to eSocial, its
        /// summaries of that competence that have a receipt are marked for rectification
        /// (IDENT_ENVIO = frmESocial.getCodRetif()).
        /// </summary>
        public static void aplicRetESocial(ServiVincul sv, string compet, bool comMsg)
        {
            string codRetif = frmESocial.getCodRetif();
            DataTable tbl = utils.getTblParam("select RF.CODIG_RESUM, RF.IDENT_ENVIO from RESUMO_FOLHA RF join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                "where RF.CODIG_VINCU = @p0 and F.MES_FOLHA = @p1", sv.CodVincul.Value.ToString(), Funcao.soNumero(compet));
            int qt = 0;
            foreach (DataRow dr in tbl.Rows)
            {
                string id = dr["IDENT_ENVIO"].ToString();
                if (id.Trim().Equals("") || id.Equals(codRetif)) continue;
                ResumoFolha rf = new ResumoFolha();
                rf.Chave.Value = dr["CODIG_RESUM"].ToString();
                if (!rf.setVlrObjChave()) continue;
                rf.IdEnvio.Value = codRetif;
                rf.ExecBco.alterBD(rf.montSQLAlterObj(rf));
                qt++;
            }
            tbl.Dispose();
            if (comMsg && qt > 0)
                Funcao.msgInfoSimpl(qt.ToString() + " resumo(s) marcado(s) para retificação no eSocial.");
        }
    }
}
