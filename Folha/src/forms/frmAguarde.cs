using System;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;

namespace Folha.forms
{
    /// <summary>
    /// Wait screen driven by utils.inicParada/cancParada/finalParada: a message, a progress bar
    /// with a cancel button, a line with the count, and three extra bars for work split in
    /// threads. Built with a URL and a file name, it downloads the file showing the progress and
    /// closes when done (utils.efetDownload).
    /// </summary>
    public partial class frmAguarde : Form
    {
        private bool FCancelou = false;
        private DateTime FInicio = DateTime.Now;
        private string FUrl = "";
        private string FPathDest = "";
        private WebClient FWebClient = null;

        public frmAguarde(string texto)
        {
            InitializeComponent();
            lblAguarde.Text = texto;
        }

        public frmAguarde(string url, string pathDest)
        {
            InitializeComponent();
            FUrl = url;
            FPathDest = pathDest;
            lblRest.Text = "";
            Shown += new EventHandler(frmAguarde_ShownDownload);
        }

        /// <summary>
        /// True once the user pressed Cancelar.
        /// </summary>
        public bool Cancelou
        {
            get { return FCancelou; }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            FCancelou = true;
            if (FWebClient != null)
                FWebClient.CancelAsync();
        }

        /// <summary>
        /// Until the progress bar takes over, shows how long the wait has lasted.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            TimeSpan tempo = DateTime.Now - FInicio;
            if (lblRest.Visible)
                lblRest.Text = "Tempo decorrido: " + tempo.ToString(@"hh\:mm\:ss");
        }

        private void frmAguarde_ShownDownload(object sender, EventArgs e)
        {
            progresso.Visible = true;
            progresso.Maximum = 100;
            progresso.Value = 0;
            btnCancelar.Visible = true;
            FWebClient = new WebClient();
            FWebClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(download_ProgressChanged);
            FWebClient.DownloadFileCompleted += new AsyncCompletedEventHandler(download_Completed);
            try
            {
                FWebClient.DownloadFileAsync(new Uri(FUrl), FPathDest);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao efetuar o download: " + ex.Message, "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        private void download_ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            progresso.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage));
            lblRest.Text = "Baixados: " + (e.BytesReceived / 1024).ToString("n0") + " KB" +
                (e.TotalBytesToReceive > 0 ? " de " + (e.TotalBytesToReceive / 1024).ToString("n0") + " KB" : "");
        }

        private void download_Completed(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Cancelled)
                FCancelou = true;
            else if (e.Error != null)
                MessageBox.Show("Erro ao efetuar o download: " + e.Error.Message, "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Error);
            FWebClient.Dispose();
            FWebClient = null;
            Close();
        }
    }
}
