using System;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Register of the institutions (INSTITUICAO): name, CNPJ, address, municipality, CNAE,
    /// legal nature, FPAS, TCM body and the act of the positions. Opened from the menu and, on a
    /// new installation, before the first use; the institution data of the system (Empresa) is
    /// reloaded after saving.
    /// </summary>
    public partial class frmInsti : frmCadastro
    {
        private Instituicao instituicao;

        /// <param name="instInic">Institution to open for editing, or null</param>
        public frmInsti(Instituicao instInic)
        {
            InitializeComponent();
            instituicao = instInic == null ? new Instituicao() : instInic;
            Objeto = instituicao;
            ultCpo = edtLeiData;
            cpoDescr = edtNome;
            utils.setObjSrcRPMControl(instituicao, this);
            lblCodigo.DataField = instituicao.Chave;
            edtNome.DataField = instituicao.Nome;
            edtCNPJ.DataField = instituicao.Cnpj;
            edtLogra.DataField = instituicao.End_rua;
            edtNumero.DataField = instituicao.End_numer;
            edtBairro.DataField = instituicao.End_bairro;
            edtUF.DataField = instituicao.End_estado;
            edtCEP.DataField = instituicao.End_cep;
            edtFone.DataField = instituicao.Telefone;
            edtCodMunic.DataField = instituicao.CodMunic;
            edtCnae.DataField = instituicao.Cnae;
            edtNatJurid.DataField = instituicao.NatJurid;
            edtFpas.DataField = instituicao.Fpas;
            edtOrgaoTCM.DataField = instituicao.OrgaoTCM;
            edtTipoUG.DataField = instituicao.TipoUG;
            edtMatOrdDesp.DataField = instituicao.MatOrdDesp;
            edtMatChefRH.DataField = instituicao.MatChefRH;
            edtLeiNumer.DataField = instituicao.LeiCarg_numer;
            edtLeiData.DataField = instituicao.LeiCarg_data;
            if (instInic != null && !Funcao.chavNula(instInic))
                TpAbert = Tipos.ShowFormCad.tpAlterar;
        }

        public static int getSequenc(Instituicao inst)
        {
            return infoBD.getSequencial(inst.Chave);
        }

        private void antInserir()
        {
            instituicao.Chave.Value = getSequenc(instituicao);
        }

        private void limpMascaras()
        {
            instituicao.Cnpj.Value = Funcao.soNumero(instituicao.Cnpj.Value.ToString());
            instituicao.End_cep.Value = Funcao.soNumero(instituicao.End_cep.Value.ToString());
            instituicao.Telefone.Value = Funcao.soNumero(instituicao.Telefone.Value.ToString());
        }

        private void antClicNov()
        {
            edtNome.Focus();
        }

        private void antClicSalv(ref bool cancel)
        {
            this.ActiveControl = null;
            if (!Funcao.cpf_cnpjOK(edtCNPJ.Text) || Funcao.soNumero(edtCNPJ.Text).Length != 14)
            {
                cancel = true;
                Funcao.msgErroSimpl("CNPJ inválido!!!");
                edtCNPJ.Focus();
            }
            else if (!Funcao.soNumero(edtLeiData.Text).Equals("") && !Funcao.valData(edtLeiData.Text))
            {
                cancel = true;
                Funcao.msgErroSimpl("Data do ato inválida!!!");
                edtLeiData.Focus();
            }
        }

        private void aposClicSalv()
        {
            // The system's institution data follows the institution just saved when it is the
            // one in use (or none is set up yet).
            string cnpj = Funcao.soNumero(instituicao.Cnpj.Value.ToString());
            if (Empresa.Cnpj == null || Empresa.Cnpj.Equals("") || Empresa.Cnpj.Equals("NEW") || Empresa.Cnpj.Equals(cnpj))
                frmPrincipal.carrDadInsti(cnpj, null);
        }

        private void frmInstiShown(object sender, EventArgs e)
        {
            instituicao.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
            instituicao.OnSetText += new SYRELINClassBD.OnSetTextEventHandler(limpMascaras);
            BefCcNov += new frmCadastro.BefCcNovEventHandler(antClicNov);
            BefCcSalv += new frmCadastro.BefCcSalvEventHandler(antClicSalv);
            AftCcSalv += new frmCadastro.AftCcSalvEventHandler(aposClicSalv);
            // A new installation has no institution yet: the form starts a new record.
            if (Empresa.Cnpj != null && Empresa.Cnpj.Equals("NEW") && TpAbert != Tipos.ShowFormCad.tpAlterar)
                BtnNovoClick(null, null);
        }
    }
}
