using System;
using System.Windows.Forms;

namespace Folha.forms
{
    /// <summary>
    /// Edits the long message printed on the payslips (CONF_EXTRAS MSG_CTCHQ, saved by the caller
    /// when Ok is chosen).
    /// </summary>
    public partial class frmMsgCtChq : frmDialogo
    {
        public frmMsgCtChq()
        {
            InitializeComponent();
        }
    }
}
