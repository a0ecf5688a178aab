/*
 * Dialog offering five radio-button choices, the first checked by default.
 */
using System.Windows.Forms;

namespace Folha.forms
{
    public partial class frmOpcoes5 : frmDialogo
    {
        public frmOpcoes5()
        {
            InitializeComponent();
        }
    }
}
