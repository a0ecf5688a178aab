using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Register of the work modalities (table MOD_TRABALHO), chosen in frmCadModTrab.
    /// </summary>
    public partial class frmModTrabalho : frmCadastro
    {
        private ModTrabalho modtrabalho = new ModTrabalho();

        public frmModTrabalho()
        {
            InitializeComponent();
            Objeto = modtrabalho;
            ultCpo = edtDescricao;
            cpoDescr = edtDescricao;
            utils.setObjSrcRPMControl(modtrabalho, this);
            lblCodigo.DataField = modtrabalho.Chave;
            edtDescricao.DataField = modtrabalho.Nome;
        }

        private void antInserir()
        {
            // The key is taken when the record is saved, as in frmSetor/frmEspecialidade.
            modtrabalho.Chave.Value = infoBD.getSequencial(modtrabalho.Chave, null);
        }

        private void frmModTrabalho_Shown(object sender, EventArgs e)
        {
            modtrabalho.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
        }
    }
}
