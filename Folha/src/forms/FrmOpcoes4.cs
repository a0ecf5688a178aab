/*
 * Dialog with four radio-button choices that, once shown, disables OK if the caller has left none
 * of the choices enabled.
 */
using System;
using System.Windows.Forms;

namespace Folha.forms
{
    public partial class frmOpcoes4 : frmDialogo
    {
       
        public frmOpcoes4()
        {
            InitializeComponent();
        }

        private void frmOpcoes4_Shown(object sender, EventArgs e)
        {
            int iBtn = 0;
            RadioButton[] rbTemp = new RadioButton[] { rbOpcao_1, rbOpcao_2, rbOpcao_3, rbOpcao_4 };
            foreach (RadioButton rb in rbTemp)
                if (rb.Enabled)
                    iBtn++;

            // With DialogResult set to None, OK cannot close the dialog even if it is triggered,
            // not just clicked.
            if (iBtn == 0)
            {
                this.btnOk.DialogResult = DialogResult.None;
                this.btnOk.Enabled = false;
                this.btnFechar.TabStop = false;
            }

        }

       
    }
}
