using System.Windows.Forms;

namespace Folha.forms
{
    public partial class frmOpcoes : frmDialogo
    {
        /// <summary>
        /// Two radio choices; rbOpcao_1 starts checked and OK returns DialogResult.OK.
        /// </summary>
        public frmOpcoes()
        {
            InitializeComponent();
        }
    }
}
