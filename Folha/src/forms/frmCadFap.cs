using System;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// FAP (accident prevention factor) of an institution from a start date; opened by the FAP screen with the Fap in Objeto and the institution key.
    /// </summary>
    public partial class frmCadFap : frmCadastro
    {
        private int FChavInsti;

        public frmCadFap(int chavInsti)
        {
            InitializeComponent();
            FChavInsti = chavInsti;
            cpoDescr = null;
            ultCpo = edtValor;
            BefShowCad += new BefShowCadEventHandler(showCadast);
            BefCcSalv += new BefCcSalvEventHandler(antClicSalv);
        }

        private void showCadast()
        {
            Fap obj = (Fap)Objeto;
            utils.setObjSrcRPMControl(obj, this);
            edtInicio.DataField = obj.Inicio;
            edtValor.DataField = obj.Valor;
            if (obj.ChavInsti.Value.ToString().Equals(""))
                obj.ChavInsti.Value = FChavInsti;
        }

        private void antClicSalv(ref bool cancel)
        {
            ActiveControl = null;
            if (!Funcao.valData(edtInicio.Text))
            {
                Funcao.msgErroSimpl("Data de início inválida!");
                edtInicio.Focus();
                cancel = true;
            }
            ((Fap)Objeto).ChavInsti.Value = FChavInsti;
        }
    }
}
