using System;

namespace Folha.forms
{
    /// <summary>
    /// Shows a (possibly long) message text, read only, in a dialog.
    /// </summary>
    public partial class frmExibMens : frmDialogo
    {
        public frmExibMens(string mensagem)
        {
            InitializeComponent();
            edtMensagem.Text = (mensagem ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n");
            edtMensagem.SelectionStart = 0;
            edtMensagem.SelectionLength = 0;
        }
    }
}
