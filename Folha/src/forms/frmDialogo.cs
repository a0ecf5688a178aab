using System;
using System.Windows.Forms;

namespace Folha.forms
{
    /// <summary>
    /// Base dialog of the system: panel1 holds the form's own controls, panel2 the buttons
    /// btnOk and btnFechar. Each dialog sets btnOk's text, DialogResult or Click handler itself;
    /// btnFechar closes the dialog.
    /// </summary>
    public partial class frmDialogo : frmPadrao
    {
        public frmDialogo()
        {
            InitializeComponent();
        }

        private void BtnFecharClick(object sender, EventArgs e)
        {
            Close();
        }
    }
}
