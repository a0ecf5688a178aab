using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Register of the sectors/departments (table SECAO).
    /// </summary>
    public partial class frmSecao : frmCadastro
    {
        private Secao secao = new Secao();

        public frmSecao(Secao objSecao)
        {
            InitializeComponent();
            if (objSecao != null) secao = objSecao;
            Objeto = secao;
            ultCpo = chBxAtivo;
            cpoDescr = edtDescricao;
            utils.setObjSrcRPMControl(secao, this);
            lblCodigo.DataField = secao.Chave;
            edtDescricao.DataField = secao.Nome;
            edtSiope.DataField = secao.ChavSiope;
            chBxAtivo.DataField = secao.Situac;
        }

        private void antInserir()
        {
            // The key is taken when the record is saved, as in frmSetor/frmEspecialidade.
            secao.Chave.Value = getSeqSecao();
        }

        private void frmSecao_Shown(object sender, EventArgs e)
        {
            secao.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
        }

        /// <summary>
        /// Next key of SECAO (table SEQUENCIAL); used by the register and by the migrations.
        /// </summary>
        public static int getSeqSecao()
        {
            return infoBD.getSequencial(new Secao().Chave, null);
        }
    }
}
