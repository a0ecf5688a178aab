using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Register of the budget projects/activities (PROJATIV): code and description; the accounting integration links them to the budget units.
    /// </summary>
    public partial class frmCadProjAtiv : frmCadastro
    {
        public frmCadProjAtiv(ProjAtiv projAtiv)
        {
            InitializeComponent();
            Objeto = projAtiv ?? new ProjAtiv();
            if (projAtiv != null && !Funcao.chavNula(projAtiv))
                TpAbert = Tipos.ShowFormCad.tpAlterar;
            iniciar();
        }

        private void iniciar()
        {
            cpoDescr = edtDescricao;
            ultCpo = edtDescricao;
            BefShowCad += new BefShowCadEventHandler(showCadast);
            btnNovo.Click += new EventHandler(clicNovo);
        }

        private void showCadast()
        {
            ProjAtiv obj = (ProjAtiv)Objeto;
            utils.setObjSrcRPMControl(obj, this);
            edtCodigo.DataField = obj.Chave;
            edtDescricao.DataField = obj.Nome;


        }

        private void clicNovo(object sender, EventArgs e)
        {

            edtCodigo.Focus();
        }


    }
}
