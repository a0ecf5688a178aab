using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Register of the evaluation types (table TIPO_AVALIACAO), chosen in frmCadAval.
    /// </summary>
    public partial class frmTpAval : frmCadastro
    {
        private TipoAvaliacao tipoavaliacao = new TipoAvaliacao();

        public frmTpAval()
        {
            InitializeComponent();
            Objeto = tipoavaliacao;
            ultCpo = edtDescricao;
            cpoDescr = edtDescricao;
            utils.setObjSrcRPMControl(tipoavaliacao, this);
            lblCodigo.DataField = tipoavaliacao.Chave;
            edtDescricao.DataField = tipoavaliacao.Nome;
        }

        private void antInserir()
        {
            // The key is taken when the record is saved, as in frmSetor/frmEspecialidade.
            tipoavaliacao.Chave.Value = infoBD.getSequencial(tipoavaliacao.Chave, null);
        }

        private void frmTpAval_Shown(object sender, EventArgs e)
        {
            tipoavaliacao.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
        }
    }
}
