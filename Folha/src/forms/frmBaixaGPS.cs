namespace Folha.forms
{
    /// <summary>
    /// Settles one GPS slip: payment date, amount paid and the interest/fine (ATM); the list of
    /// slips reads the three fields after OK.
    /// </summary>
    public partial class frmBaixaGPS : frmDialogo
    {
        public frmBaixaGPS()
        {
            InitializeComponent();
        }
    }
}
