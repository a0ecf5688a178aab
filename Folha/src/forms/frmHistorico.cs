using System;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Register of the standard history texts (HISTORICO): a code and two lines of up to 80
    /// characters, used on receipts.
    /// </summary>
    public partial class frmHistorico : frmCadastro
    {
        private Historico historico = new Historico();

        public frmHistorico()
        {
            InitializeComponent();
            Objeto = historico;
            ultCpo = edtLinha2;
            cpoDescr = edtLinha1;
            utils.setObjSrcRPMControl(historico, this);
            lblCodigo.DataField = historico.Chave;
            edtLinha1.DataField = historico.Linha1;
            edtLinha2.DataField = historico.Linha2;
        }

        private void antInserir()
        {
            historico.Chave.Value = infoBD.getSequencial(historico.Chave);
        }

        private void antClicNov()
        {
            edtLinha1.Focus();
        }

        private void frmHistoricoShown(object sender, EventArgs e)
        {
            historico.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
            BefCcNov += new frmCadastro.BefCcNovEventHandler(antClicNov);
        }
    }
}
