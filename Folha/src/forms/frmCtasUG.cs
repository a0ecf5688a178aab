/*
 * Edits one ContasUG record: the constructor hooks its setup onto the base form's BefShowCad event
 * and keeps a default CNPJ, and showCadast then binds each field control to a ContasUG field and
 * sets up the bank lookup button. When a record loads, the bank name is fetched through Banco, and
 * when the object takes text from the controls, its Cnpj value is rewritten by Funcao.soNumero. In
 * insert mode, the Shown event runs the same new-record setup as the Novo button, which the layout
 * hides.
 */
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using static Componentes.SYRELIN.Bases.Tipos;
using System;
using System.Windows.Forms;
using Folha.classes;

namespace Folha.forms
{
    public partial class frmCtasUG : global::Folha.forms.frmCadastro
    {
        public frmCtasUG(string cnpjPadrao)
        {
            InitializeComponent();
            // Makes the bank code field the form's cpoDescr.
            this.cpoDescr = this.edtCodBco;
            BefShowCad += new BefShowCadEventHandler(this.showCadast);
            this.btnNovo.Click += new EventHandler(this.clicNovo);
            FCNPJPadr = cnpjPadrao;
        }

        /// <summary>
        /// Default CNPJ, copied into edtCNPJ only when a new record is started.
        /// </summary>
        private string FCNPJPadr = "";

        private void showCadast()
        {
            utils.setObjSrcRPMControl(this.Objeto, this);
            this.lblCodigo.DataField = (this.Objeto as ContasUG).Chave;
            this.edtCodBco.DataField = (this.Objeto as ContasUG).ChavBanco;
            this.edtAgencia.DataField = (this.Objeto as ContasUG).Agencia;
            this.edtConta.DataField = (this.Objeto as ContasUG).Conta;
            this.edtConvConta.DataField = (this.Objeto as ContasUG).Convenio;
            this.edtConvCartao.DataField = (this.Objeto as ContasUG).ConvCart;
            this.edtCodOrgao.DataField = (this.Objeto as ContasUG).NrOrgao;
            this.edtUltRemess.DataField = (this.Objeto as ContasUG).Remessa;
            this.edtCNPJ.DataField = (this.Objeto as ContasUG).Cnpj;
            this.edtObs.DataField = (this.Objeto as ContasUG).Observ;
            // Lookup results fill the code field from column 0 and the description field from
            // column 1.
            this.btnBanco.ObjConsulta = new Banco();
            this.btnBanco.IndxCpoCodRet = 0;
            this.btnBanco.IndxCpoDescRet = 1;
            this.btnBanco.CpoCodigo = this.edtCodBco;
            this.btnBanco.CpoDescricao = this.edtDescBanco;
            (this.Objeto as ContasUG).OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(this.aoCarrObjeto);
            (this.Objeto as ContasUG).OnSetText += new SYRELINClassBD.OnSetTextEventHandler(this.limpMascaras);
        }

        private void clicNovo(object sender, EventArgs e)
        {
            this.edtCodBco.Focus();
            (this.Objeto as ContasUG).Chave.Value = infoBD.getSequencial((this.Objeto as ContasUG).Chave);
            this.edtCNPJ.Text = FCNPJPadr;
        }

        private void limpMascaras()
        {
            (this.Objeto as ContasUG).Cnpj.Value = Funcao.soNumero((this.Objeto as ContasUG).Cnpj.Value.ToString());
        }

        private void aoCarrObjeto()
        {
            // With an empty bank key, no lookup runs and edtDescBanco keeps its text.
            if (!(this.Objeto as ContasUG).ChavBanco.Value.ToString().Equals(""))
            {
                Banco obj = new Banco();
                // Because the key passes through int, leading zeros are lost: code 1 is set on
                // Banco as "1", not "001".
                int iCodBanco = comum.Funcoes.StrToInt((this.Objeto as ContasUG).ChavBanco.Value.ToString());
                obj.Chave.Value = iCodBanco.ToString();
                obj.setVlrObjChave();
                this.edtDescBanco.Text = obj.Nome.Value.ToString();
                obj = null;
            }
        }

        private void edtCodBco_Leave(object sender, EventArgs e)
        {
            // Codes shorter than three characters are padded to three with '0', so "1" becomes
            // three characters long.
            if (this.edtCodBco.Text.Length < 3) this.edtCodBco.Text = Funcao.inserCarac(Align.left, this.edtCodBco.Text, 3, '0');
        }

        private void frmCtasUG_Shown(object sender, EventArgs e)
        {
            // btnNovo is hidden, so this call is how insert mode gets its key and default CNPJ.
            if (this.TpAbert == ShowFormCad.tpInserir) this.clicNovo(null, null);
        }
    }
}
