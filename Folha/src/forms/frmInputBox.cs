/*
 * Input dialog exposing a prompt label, an uppercase text box and a hidden date box.
 */
using System.Windows.Forms;

namespace Folha.forms
{
    public partial class frmInputBox : frmDialogo
    {
        public frmInputBox()
        {
            InitializeComponent();
        }
    }
}
