using System;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// One band of the municipal pension (IPM) table: start date, upper limit and rate; opened by the IPM table screen with the Ipm in Objeto.
    /// </summary>
    public partial class frmCadIpm : frmCadastro
    {
        public frmCadIpm()
        {
            InitializeComponent();
            cpoDescr = null;
            ultCpo = edtPercent;
            BefShowCad += new BefShowCadEventHandler(showCadast);
            BefCcSalv += new BefCcSalvEventHandler(antClicSalv);
        }

        private void showCadast()
        {
            Ipm obj = (Ipm)Objeto;
            utils.setObjSrcRPMControl(obj, this);
            edtInicio.DataField = obj.DatInicio;
            edtLimite.DataField = obj.Limite;
            edtPercent.DataField = obj.Percent;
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

        }
    }
}
