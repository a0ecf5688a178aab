using System;
using System.Windows.Forms;

namespace Folha.forms
{
    /// <summary>
    /// Warning shown after 30 idle minutes: the system locks when the countdown ends or on
    /// "Bloquear" (DialogResult OK); "Continuar" (Cancel) keeps working.
    /// </summary>
    public partial class frmAvisBloq : frmDialogo
    {
        private int FSegundos = 30;

        public frmAvisBloq()
        {
            InitializeComponent();
            atuaTexto();
        }

        private void atuaTexto()
        {
            lblAviso.Text = "O sistema está sem uso há 30 minutos e será bloqueado em " + FSegundos.ToString() + " segundos.";
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            FSegundos--;
            atuaTexto();
            if (FSegundos <= 0)
            {
                timer1.Enabled = false;
                DialogResult = DialogResult.OK;
            }
        }

        private void frmAvisBloq_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer1.Enabled = false;
        }
    }
}
