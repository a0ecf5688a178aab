/*
 * Registers or edits a digitized document for the record keyed by chavServ. It stores a
 * description, the place where the paper original is kept, and the PDF bytes. When the dialog is
 * shown, ajustConfig reads the scanner program path and the scan folder from configuration and
 * builds the target PDF path from the key and the record's CPF. The user can save in two ways:
 * btnOk runs the scanner program and then requires the file to exist, while btnSalvDirect stores a
 * PDF picked with the file dialog. Both call salvPDF, which validates the input, loads the file
 * into a CopiaDocto, writes it through gravCopDcto and closes the dialog.
 */
using Componentes.SYRELIN.Bases;
using comum;
using Folha.classes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases.Controle;

namespace Folha.forms
{
    public class frmCadDoctDig : frmDialogo
    {
        private int FChavServ;
        /// <summary>
        /// Description the document had when the dialog opened. In edit mode it locates the stored
        /// row and is kept as OldValue while the description changes.
        /// </summary>
        private string FDescOrig = "";
        private bool FEhInclus = false;
        /// <summary>
        /// Stays false until the constructor finishes, so the TextChanged events raised while
        /// existing values load do not enable btnOk.
        /// </summary>
        private bool FIniciou = false;
        /// <summary>
        /// Scanner executable path from the PATH_SCANTO setting; empty means it is not configured.
        /// </summary>
        private string FPathScanTo = "";
        /// <summary>
        /// File name built as key, underscore, soNumero of the CPF, then ".pdf". It is placed on
        /// the clipboard before scanning.
        /// </summary>
        private string FNomPDF = "";
        private IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox edtFiscDoct;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnLocArq;
        private System.Windows.Forms.TextBox edtArquivo;
        public System.Windows.Forms.TextBox edtDescDocto;
        private System.Windows.Forms.Button btnConfig;
        private System.Windows.Forms.Button btnSalvDirect;

        public frmCadDoctDig(int chavServ, string descOrig, bool ehInclus)
        {
            InitializeComponent();
            FChavServ = chavServ;
            FEhInclus = ehInclus;
            FDescOrig = descOrig;
            // Edit mode loads the stored row by key plus original description and fills the boxes
            // only if setVlrObjChave returns true.
            if (!ehInclus)
            {
                CopiaDocto lCop = new CopiaDocto();
                lCop.ChavServi.Value = chavServ.ToString();
                lCop.DescrDcto.Value = descOrig;
                if (lCop.setVlrObjChave())
                {
                    edtDescDocto.Text = lCop.DescrDcto.Value.ToString();
                    edtFiscDoct.Text = lCop.FisicDcto.Value.ToString();
                    // salvPDF looks for "POSSUI " in this text to mean "keep the stored PDF", so
                    // rewording it changes save behaviour.
                    edtArquivo.Text = "Possui PDF vinculado. Para alterar, localize outro arquivo --->";
                }
                lCop = null;
            }

            FIniciou = true;
        }

        /// <summary>
        /// Returns false at the first failure and shows one message: empty path, missing file, or
        /// an extension other than .pdf. The extension test ignores case, so "doc.Pdf" becomes
        /// ".PDF" and passes.
        /// </summary>
        private bool validPDF()
        {
            bool lRetorno = true;
            if (edtArquivo.Text.Trim().Equals(""))
            {
                MessageBox.Show("Caminho do arquivo PDF vazio. Verifique...",
                    "Sistema de Folha", MessageBoxButtons.OK, MessageBoxIcon.Error);
                lRetorno = false;
            }
            else
                if (!File.Exists(edtArquivo.Text.Trim()))
                {
                    MessageBox.Show("Arquivo PDF não encontrado. Verifique...",
                        "Sistema de Folha", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    lRetorno = false;                
                }
            if (lRetorno)
                if (!Path.GetExtension(edtArquivo.Text).ToUpper().Equals(".PDF"))
                {
                    MessageBox.Show("O arquivo não é PDF. Verifique...",
                        "Sistema de Folha", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    lRetorno = false;
                }
            return lRetorno;
        }

        private void salvPDF(bool chamaScanner)
        {
            bool lErro = false;
            // Accents are removed before the emptiness checks, and these stripped values are what
            // gets stored.
            string lDescDocto = Funcoes.RemoveAcento(edtDescDocto.Text);
            string lLocFisicDocto = Funcoes.RemoveAcento(edtFiscDoct.Text);
            bool ehArqPdf = true;
            if (lDescDocto.Equals(""))
            {
                MessageBox.Show("Descrição inválida. Verifique...",
                    "Sistema de Folha", MessageBoxButtons.OK, MessageBoxIcon.Error);
                lErro = true;
                edtDescDocto.Focus();
            }
            else
                if (lLocFisicDocto.Equals(""))
                {
                    MessageBox.Show("Local de arquivamento do original inválido. Verifique...",
                        "Sistema de Folha", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    lErro = true;
                    edtFiscDoct.Focus();
                }
                else
                    if (chamaScanner)
                        if (!File.Exists(FPathScanTo))
                        {
                            MessageBox.Show("Arquivo executável do ScanTo não encontrado. Verifique as configurações...",
                                "Sistema de Folha", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            lErro = true;
                        }
            if (!lErro)
            {
                if (chamaScanner)
                {
                    // The old file is deleted first, so the existence check after the scanner run
                    // shows that a new file was written.
                    if (File.Exists(edtArquivo.Text))                        
                        File.Delete(edtArquivo.Text);
                    Clipboard.SetDataObject(FNomPDF);
                    classes.utils.abreArqEAgu(FPathScanTo, "");
                    if (!File.Exists(edtArquivo.Text))
                    {
                        MessageBox.Show("O arquivo PDF não foi salvo!!!", "Sistema de Folha", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }                
            }
            else
                return;


            // A new document always needs a valid PDF. An edit whose path box still holds the
            // "Possui" text sets ehArqPdf false, keeps the stored bytes and skips validation.
            if (FEhInclus)
                lErro = (!validPDF());
            else
            {
                if (!(edtArquivo.Text.ToUpper().IndexOf("POSSUI ") < 0))
                    ehArqPdf = false;
                else
                    lErro = (!validPDF());
            }

            if (!lErro)
            {
                CopiaDocto lCop = new CopiaDocto();
                lCop.ChavServi.Value = FChavServ.ToString();
                // The row is first loaded with the original description. Value is then replaced by
                // the new text while OldValue keeps the original one.
                if (!FEhInclus)
                {
                    lCop.DescrDcto.Value = FDescOrig;
                    lCop.setVlrObjChave();
                    lCop.DescrDcto.OldValue = FDescOrig;
                }
                lCop.DescrDcto.Value = lDescDocto;
                lCop.FisicDcto.Value = lLocFisicDocto;

                if (ehArqPdf)
                {
                    FileStream fs = new FileStream(edtArquivo.Text, FileMode.Open, FileAccess.Read);
                    BinaryReader br = new BinaryReader(fs);

                    // The whole file is read in one call, and the Int32 cast caps its length at
                    // about 2 GB.
                    lCop.BinDcto.CodBinario = br.ReadBytes((Int32)fs.Length);

                    br.Close();                    
                    fs.Dispose();
                    fs = null;
                    // On inclusion OldValue takes the typed description, which still has its
                    // accents, not the stripped lDescDocto.
                    if (FEhInclus)
                        lCop.DescrDcto.OldValue = edtDescDocto.Text;
                }

                // ehArqPdf tells the write whether new bytes are present. The dialog closes only
                // after this call.
                CopiaDocto.gravCopDcto(infoBD.ObjConeDig.BancoDados, lCop, ehArqPdf);
                lCop = null;
                Close();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            salvPDF(true);
        }

        /// <summary>
        /// Picking a file switches the dialog to direct save: btnOk is disabled and btnSalvDirect
        /// enabled. The TextChanged handler tests btnSalvDirect.Enabled, so later typing does not
        /// enable btnOk again.
        /// </summary>
        private void btnLocArq_Click(object sender, EventArgs e)
        {
            OpenFileDialog lOpenDial = new OpenFileDialog();
            lOpenDial.Filter = "Arquivos PDF|*.pdf";
            if (lOpenDial.ShowDialog() == DialogResult.OK)
            {
                edtArquivo.Text = lOpenDial.FileName;
                btnOk.Enabled = false;
                btnSalvDirect.Enabled = true;
            }
            lOpenDial.Dispose();
        }

        /// <summary>
        /// Both text boxes share this handler, so a change to either one enables scanning unless
        /// direct save is active.
        /// </summary>
        private void edtDescDocto_TextChanged(object sender, EventArgs e)
        {
            if (FIniciou && !btnSalvDirect.Enabled)
                btnOk.Enabled = true;
        }

        /// <summary>
        /// If DIR_PDFSCAN is empty, it creates StartupPath\temp\Scan and saves that as the setting.
        /// For key 42 and folder D:\Scan the path box becomes D:\Scan\42_ followed by the soNumero
        /// CPF text and ".pdf". This overwrites whatever the path box held before.
        /// </summary>
        private void ajustConfig()
        {
            FPathScanTo = classes.utils.getVlrConfig(Application.StartupPath, "PATH_SCANTO", "");
            string lDirPd = classes.utils.getVlrConfig(Application.StartupPath, "DIR_PDFSCAN", "");
            if (lDirPd.Equals(""))
            {
                lDirPd = Application.StartupPath + @"\temp\Scan";
                if (!Directory.Exists(lDirPd))
                    Directory.CreateDirectory(lDirPd);
                classes.utils.setVlrConfig(Application.StartupPath, "DIR_PDFSCAN", lDirPd, false);
            }

            // With no ScanTo path, the configuration dialog opens once and the path is read
            // again after the dialog closes.
            if (FPathScanTo.Equals(""))
            {
                frmConfScan lFrm = new frmConfScan();
                lFrm.ShowDialog();
                lFrm.Dispose();
                FPathScanTo = classes.utils.getVlrConfig(Application.StartupPath, "PATH_SCANTO", "");
            }
            // If no scanner path is set even after the configuration dialog, the form closes.
            if (FPathScanTo.Equals(""))
                Close();
            else
            {
                Servidor lServ = new Servidor();
                lServ = lServ.getServidor(FChavServ);
                lServ.setVlrObjChave();
                FNomPDF = FChavServ.ToString() + "_" + Funcao.soNumero(lServ.Cpf.Value.ToString()) + ".pdf";
                edtArquivo.Text = lDirPd + @"\" + FNomPDF;
                lServ = null;
            }            
        }

        /// <summary>
        /// The work runs on Shown rather than in the constructor, so the configuration dialog opens
        /// over a visible form and Close can take effect.
        /// </summary>
        private void frmCadDoctDig_Shown(object sender, EventArgs e)
        {
            ajustConfig();
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            frmConfScan lFrm = new frmConfScan();
            lFrm.ShowDialog();
            lFrm.Dispose();
            // Recomputing after the dialog also resets the path box to the scan-folder file.
            ajustConfig();
        }

        private void btnSalvDirect_Click(object sender, EventArgs e)
        {
            salvPDF(false);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnOk starts disabled, and both text boxes force upper case. edtArquivo is read-only, so
        /// its path comes only from the file picker or ajustConfig.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCadDoctDig));
            this.label1 = new System.Windows.Forms.Label();
            this.edtDescDocto = new System.Windows.Forms.TextBox();
            this.edtFiscDoct = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnLocArq = new System.Windows.Forms.Button();
            this.edtArquivo = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnConfig = new System.Windows.Forms.Button();
            this.btnSalvDirect = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Size = new System.Drawing.Size(138, 23);
            this.btnOk.Text = "&Digitalizar e Salvar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(395, 4);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnSalvDirect);
            this.panel2.Controls.Add(this.btnConfig);
            this.panel2.Location = new System.Drawing.Point(4, 223);
            this.panel2.Size = new System.Drawing.Size(476, 32);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.btnConfig, 0);
            this.panel2.Controls.SetChildIndex(this.btnSalvDirect, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.btnLocArq);
            this.panel1.Controls.Add(this.edtArquivo);
            this.panel1.Controls.Add(this.edtFiscDoct);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtDescDocto);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(476, 213);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(355, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Documento digitalizado: (exemplo: IDENTIDADE, CPF, CTPS)";
            // 
            // edtDescDocto
            // 
            this.edtDescDocto.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtDescDocto.Location = new System.Drawing.Point(14, 32);
            this.edtDescDocto.Name = "edtDescDocto";
            this.edtDescDocto.Size = new System.Drawing.Size(447, 23);
            this.edtDescDocto.TabIndex = 1;
            this.edtDescDocto.TextChanged += new System.EventHandler(this.edtDescDocto_TextChanged);
            // 
            // edtFiscDoct
            // 
            this.edtFiscDoct.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtFiscDoct.Location = new System.Drawing.Point(14, 99);
            this.edtFiscDoct.Name = "edtFiscDoct";
            this.edtFiscDoct.Size = new System.Drawing.Size(447, 23);
            this.edtFiscDoct.TabIndex = 3;
            this.edtFiscDoct.TextChanged += new System.EventHandler(this.edtDescDocto_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(330, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Local onde o documento original encontra-se arquivado:";
            // 
            // btnLocArq
            // 
            this.btnLocArq.Image = ((System.Drawing.Image)(resources.GetObject("btnLocArq.Image")));
            this.btnLocArq.Location = new System.Drawing.Point(440, 173);
            this.btnLocArq.Name = "btnLocArq";
            this.btnLocArq.Size = new System.Drawing.Size(21, 21);
            this.btnLocArq.TabIndex = 6;
            this.btnLocArq.TabStop = false;
            this.btnLocArq.UseVisualStyleBackColor = true;
            this.btnLocArq.Click += new System.EventHandler(this.btnLocArq_Click);
            // 
            // edtArquivo
            // 
            this.edtArquivo.Location = new System.Drawing.Point(14, 172);
            this.edtArquivo.Name = "edtArquivo";
            this.edtArquivo.ReadOnly = true;
            this.edtArquivo.Size = new System.Drawing.Size(447, 23);
            this.edtArquivo.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 153);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(233, 16);
            this.label3.TabIndex = 7;
            this.label3.Text = "Arquivo em PDF que será armazenado:";
            // 
            // btnConfig
            // 
            this.btnConfig.Location = new System.Drawing.Point(14, 4);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(108, 23);
            this.btnConfig.TabIndex = 23;
            this.btnConfig.TabStop = false;
            this.btnConfig.Text = "&Configurações";
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // btnSalvDirect
            // 
            this.btnSalvDirect.Enabled = false;
            this.btnSalvDirect.Location = new System.Drawing.Point(147, 4);
            this.btnSalvDirect.Name = "btnSalvDirect";
            this.btnSalvDirect.Size = new System.Drawing.Size(108, 23);
            this.btnSalvDirect.TabIndex = 24;
            this.btnSalvDirect.TabStop = false;
            this.btnSalvDirect.Text = "&Salvar arquivo";
            this.btnSalvDirect.UseVisualStyleBackColor = true;
            this.btnSalvDirect.Click += new System.EventHandler(this.btnSalvDirect_Click);
            // 
            // frmCadDoctDig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 259);
            this.Name = "frmCadDoctDig";
            this.Text = "Cadastro de documento digitalizado";
            this.Shown += new System.EventHandler(this.frmCadDoctDig_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
