/*
 * Dialog form offering payroll-processing scope options and a checkable employee list.
 */
using System.Windows.Forms;

namespace Folha.forms {
    public partial class frmProcessFol : frmDialogo {
        public frmProcessFol() {
            // Builds the layout; the OK button returns DialogResult.OK.
            InitializeComponent();
        }
    }
}
