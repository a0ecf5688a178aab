namespace Folha.forms
{
    /// <summary>
    /// Asks the new due date of an overdue GPS slip and the correction percentage applied to
    /// its net value (frmFolha reads edtVcto and edtPercCorr after OK).
    /// </summary>
    public partial class frmAjustVctoGPS : frmDialogo
    {
        public frmAjustVctoGPS()
        {
            InitializeComponent();
        }
    }
}
