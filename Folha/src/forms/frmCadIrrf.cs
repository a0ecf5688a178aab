using System;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// One band of the income tax (IRRF) table: start date, upper limit, rate and deduction, plus the deduction per dependant, the simplified deduction and the 65-year deduction of that table.
    /// </summary>
    public partial class frmCadIrrf : frmCadastro
    {
        public frmCadIrrf()
        {
            InitializeComponent();
            cpoDescr = null;
            ultCpo = edtDed65Anos;
            BefShowCad += new BefShowCadEventHandler(showCadast);
            BefCcSalv += new BefCcSalvEventHandler(antClicSalv);
        }

        private void showCadast()
        {
            Irrf obj = (Irrf)Objeto;
            utils.setObjSrcRPMControl(obj, this);
            edtInicio.DataField = obj.DatInicio;
            edtLimite.DataField = obj.Limite;
            edtPercent.DataField = obj.Percent;
            edtDeducao.DataField = obj.Deducao;
            edtDepend.DataField = obj.Depend;
            edtDedSimpl.DataField = obj.DedSimpl;
            edtDed65Anos.DataField = obj.Ded65Anos;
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
