/*
 * Dialog offering six radio-button choices, the first checked by default.
 */
using System.Windows.Forms;

namespace Folha.forms
{
    public partial class frmOpcoes6 : frmDialogo
    {
        public frmOpcoes6()
        {
            InitializeComponent();
        }
    }
}
