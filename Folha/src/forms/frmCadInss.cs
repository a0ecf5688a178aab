using System;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// One band of the INSS table (INSS): start date, upper limit of the band and rate; opened by the INSS table screen with the Inss in Objeto.
    /// </summary>
    public partial class frmCadInss : frmCadastro
    {
        public frmCadInss()
        {
            InitializeComponent();
            cpoDescr = null;
            ultCpo = edtPercent;
            BefShowCad += new BefShowCadEventHandler(showCadast);
            BefCcSalv += new BefCcSalvEventHandler(antClicSalv);
        }

        private void showCadast()
        {
            Inss obj = (Inss)Objeto;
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
