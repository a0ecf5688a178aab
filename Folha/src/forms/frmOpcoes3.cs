using System.Windows.Forms;

namespace Folha.forms
{
    public partial class frmOpcoes3 : frmDialogo
    {
        /// <summary>
        /// Three radio choices; rbOpcao_1 starts checked and OK returns DialogResult.OK.
        /// </summary>
        public frmOpcoes3()
        {
            InitializeComponent();
        }
    }
}
