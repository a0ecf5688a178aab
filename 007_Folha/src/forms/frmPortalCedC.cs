using System;
using System.IO;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Sends the income statements (Cédula C) of a year to the employee portal: the mail-merge
    /// spreadsheet made by frmMigraDirf (MalaDiretaDIRF.xls) goes, as cedulac.xls, to the folder
    /// of the year of the institution on the portal (auxFolWeb.envArqByte).
    /// </summary>
    public partial class frmPortalCedC : frmDialogo
    {
        public frmPortalCedC(int exercicio, string arquivo)
        {
            InitializeComponent();
            edtExerc.Text = (exercicio > 0 ? exercicio : DateTime.Now.Year - 1).ToString();
            edtArquivo.Text = arquivo ?? "";
        }

        private void btnLocArq_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Planilha (*.xls)|*.xls|Todos os arquivos (*.*)|*.*";
            if (dlg.ShowDialog() == DialogResult.OK) edtArquivo.Text = dlg.FileName;
            dlg.Dispose();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            int exerc = comum.Funcoes.StrToIntDef(edtExerc.Text, 0);
            if (exerc < 2000)
            {
                MessageBox.Show("Exercício inválido!!!");
                edtExerc.Focus();
                return;
            }
            if (!File.Exists(edtArquivo.Text))
            {
                MessageBox.Show("Arquivo não encontrado!!!");
                edtArquivo.Focus();
                return;
            }
            string msg = "";
            int status = 0;
            auxFolWeb aux = new auxFolWeb(true);
            aux.UrlCtChq = auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc);
            if (aux.envArqByte(edtArquivo.Text, "cedulac.xls", exerc.ToString(), true, ref msg, ref status))
            {
                Funcao.msgInfoSimpl("Cédulas C de " + exerc.ToString() + " enviadas ao Portal do Servidor!");
                this.DialogResult = DialogResult.OK;
            }
            else
                Funcao.msgErroSimpl("O arquivo não foi enviado. " + msg);
        }
    }
}
