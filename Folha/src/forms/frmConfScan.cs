/*
 * Edits two settings for this station, kept in the configuration under the application's startup
 * folder: the ScanTo program path and the folder for scanned PDFs. The constructor loads both, the
 * browse buttons only fill the text boxes, and OK writes them back and closes.
 */
using System;
using System.Windows.Forms;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Scanner settings of this station (configura.xml): the ScanTo program that digitizes the
    /// documents (PATH_SCANTO) and the folder where the scanned PDFs are written (DIR_PDFSCAN).
    /// </summary>
    public partial class frmConfScan : frmDialogo
    {
        public frmConfScan()
        {
            InitializeComponent();
            edtPathScanTo.Text = utils.getVlrConfig(Application.StartupPath, "PATH_SCANTO", "");
            edtDirPDF.Text = utils.getVlrConfig(Application.StartupPath, "DIR_PDFSCAN", "");
        }

        private void btnLocScanTo_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Programas|*.exe|Todos os arquivos|*.*";
            if (dlg.ShowDialog() == DialogResult.OK)
                edtPathScanTo.Text = dlg.FileName;
            dlg.Dispose();
        }

        private void btnLocDir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            // Starting from the current text lets the browser open on the folder that is already
            // configured.
            dlg.SelectedPath = edtDirPDF.Text;
            if (dlg.ShowDialog() == DialogResult.OK)
                edtDirPDF.Text = dlg.SelectedPath;
            dlg.Dispose();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The program path is always saved, even when empty, so clearing the field clears the
            // setting.
            utils.setVlrConfig(Application.StartupPath, "PATH_SCANTO", edtPathScanTo.Text.Trim(), false);
            // An empty folder is never saved, so clearing the field keeps the previously stored
            // folder.
            if (!edtDirPDF.Text.Trim().Equals(""))
                utils.setVlrConfig(Application.StartupPath, "DIR_PDFSCAN", edtDirPDF.Text.Trim(), false);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
