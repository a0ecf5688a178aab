using System;
using System.IO;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Sends the income statements (Cédula C) of a year to the employee portal: the mail-merge
    /// spreadsheet (frmMigraDirf's MalaDiretaDIRF.xls, ModelPers.gerMalCedC's MalaDiretaN.xls) goes
    /// through DadFixoCedC.gerArqBkpCed with the year's complementary data and the signature.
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
            // an institution with its own portal (URL_PORTAL in listBD.xml) receives CedulaC.mdb in its web folder,
            // the others the rows of the portal's MySQL base, as popRemCedC removes them
            bool temPortal = false;
            auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc, ref temPortal);
            DadFixoCedC.gerArqBkpCed(edtArquivo.Text, exerc, !temPortal);
            this.DialogResult = DialogResult.OK;
        }
    }
}
