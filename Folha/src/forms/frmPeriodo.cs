using System;
using System.Windows.Forms;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Asks for a period (two dates, dd/MM/yyyy); lblInform tells what the period is for. Ok
    /// closes only with two valid dates, the first not after the second. frmRelFolPer builds on
    /// it.
    /// </summary>
    public partial class frmPeriodo : frmDialogo
    {
        public frmPeriodo()
        {
            InitializeComponent();
        }

        private void frmPeriodo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK) return;
            DateTime d1, d2;
            if (!DateTime.TryParse(edtData1.Text, out d1))
            {
                MessageBox.Show("Data inicial inválida!!!");
                edtData1.Focus();
                e.Cancel = true;
            }
            else if (!DateTime.TryParse(edtData2.Text, out d2))
            {
                MessageBox.Show("Data final inválida!!!");
                edtData2.Focus();
                e.Cancel = true;
            }
            else if (d1 > d2)
            {
                MessageBox.Show("A data inicial é maior que a data final!!!");
                edtData1.Focus();
                e.Cancel = true;
            }
        }
    }
}
