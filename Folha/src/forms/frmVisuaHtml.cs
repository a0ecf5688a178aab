using System;
using System.IO;
using System.Windows.Forms;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Shows an HTML document made from a template (personnel file, requests, terms...) and
    /// prints it through the browser's print dialog. With comSalvar the document can also be
    /// saved as a copy, under the template name nomDoc by default.
    /// </summary>
    public partial class frmVisuaHtml : frmDialogo
    {
        private string FArqHtml, FNomDoc;
        private bool FComSalvar;

        public frmVisuaHtml(string arqHtml, bool comSalvar, string nomDoc)
        {
            InitializeComponent();
            FArqHtml = arqHtml;
            FComSalvar = comSalvar;
            FNomDoc = nomDoc ?? "";
            this.Text = "Visualização - " + FNomDoc;
        }

        private void frmVisuaHtml_Shown(object sender, EventArgs e)
        {
            btnSalvar.Visible = FComSalvar;
            if (File.Exists(FArqHtml))
                navHtml.Navigate(new Uri(Path.GetFullPath(FArqHtml)));
            else
                MessageBox.Show("Arquivo não localizado: " + FArqHtml);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            navHtml.ShowPrintDialog();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Documento HTML (*.html)|*.html";
            dlg.FileName = FNomDoc.ToLower() + ".html";
            if (dlg.ShowDialog() == DialogResult.OK)
                File.Copy(FArqHtml, dlg.FileName, true);
            dlg.Dispose();
        }
    }
}
