/*
 * Keeps and publishes the institution logo used for the portal. On show it fills the name and
 * formatted CNPJ labels and loads the stored logo from a Foto record under a fixed key. The file
 * button stores the file's raw bytes under that same key and displays a copy resized to 65. OK
 * saves the displayed image as a JPEG in the temp folder and uploads it with auxFolWeb to the URL
 * from getUrlServCtChq. The uploaded JPEG is the resized image, not the stored bytes.
 */
using System;
using System.Windows.Forms;
using Folha.classes;
using Folha.forms;
using Componentes.SYRELIN.Bases;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing;

namespace Folha.forms {
   public class frmLogoCtChqPort : frmDialogo {
      public frmLogoCtChqPort() {
         InitializeComponent();
      }

      #region Funções do dialogo

      /// <summary>
      /// Any failure, either a missing record or bytes that are not an image, hides the picture
      /// box.
      /// </summary>
      private void frmLogoCtChqPort_Shown(object sender, EventArgs e) {
         lblDescrInsti.Text = Empresa.Nome;
         lblCNPJPrinc.Text = "CNPJ: " + Funcao.FmtCNPJ_CPF(Empresa.CnpjPrinc);

         try {
            Foto Fot = new Foto();
            Fot.Cpf.Value = "LG_CTCHQ_ESQUE";
            if (Fot.setVlrObjChave()) {
               logoChqPort.Visible = true;
               // The stream is not disposed because Image.FromStream needs it open for as long as
               // the image is used.
               MemoryStream ms = new MemoryStream(Fot.ImagFoto.CodBinario);
               logoChqPort.Image = System.Drawing.Image.FromStream(ms);
            } else
               logoChqPort.Visible = false;
         } catch {
            logoChqPort.Visible = false;
         }
      }

      private void btnSalvLogo_Click(object sender, EventArgs e) {
         OpenFileDialog openFileDialog = new OpenFileDialog();

         if (openFileDialog.ShowDialog() == DialogResult.OK) {
            // The size 65 matches the "Logomarca 65 x 65" label; the file is then read again in
            // full for storage.
            logoChqPort.Image = frmConfigura.AjustTamImg(65, Image.FromFile(openFileDialog.FileName));

            FileStream fileStream = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read);
            BinaryReader br = new BinaryReader(fileStream);
            System.Byte[] img = br.ReadBytes((Int32)fileStream.Length);

            infoBD.gravFoto(img, "LG_CTCHQ_ESQUE");

            br.Close();
            fileStream.Close();

            br = null;
            fileStream = null;

            logoChqPort.Visible = true;
         }
      }

      private void btnOk_Click(object sender, EventArgs e) {
         // The file name carries only the digits of the main CNPJ, so punctuation from formatting
         // never reaches the remote file name.
         string fnImg = "brasaoCtChq" + Funcao.soNumero(Empresa.CnpjPrinc) + ".jpg";
         string objPathArq = frmFolha.getPathTemp("") + "\\" + fnImg;

         // the image library writes the file itself (outside the runtime's path mapping): the path with this system's separator
         logoChqPort.Image.Save(objPathArq.Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Jpeg);

         auxFolWeb falFw = new auxFolWeb();
         falFw.UrlCtChq = auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc);
         falFw.CNPJInsti = "PATH_DIRETO";
         string objMsg = "";
         int objVlrStatus = 0;
         // The third argument is the destination folder given to envArqByte. Only the boolean
         // result and objMsg are checked.
         bool statusArq = falFw.envArqByte(objPathArq, fnImg, "E:\\Home\\brarebex3\\Web\\wc\\img", true, ref objMsg, ref objVlrStatus);
         falFw = null;

         if (statusArq)
            Funcao.msgInfoSimpl("Arquivo enviado com sucesso");
         else
            Funcao.msgErroSimpl("Mensagem de erro retornada: " + objMsg);
      }


      #endregion  

      #region WindowsFormDesigner gerado código

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing ) {
         if( disposing && components != null ) {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogoCtChqPort));
         this.lblDescrInsti = new System.Windows.Forms.Label();
         this.lblCNPJPrinc = new System.Windows.Forms.Label();
         this.logoChqPort = new System.Windows.Forms.PictureBox();
         this.label1 = new System.Windows.Forms.Label();
         this.btnSalvLogo = new System.Windows.Forms.Button();
         this.panel2.SuspendLayout();
         this.panel1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.logoChqPort)).BeginInit();
         this.SuspendLayout();
         // 
         // btnOk
         // 
         this.btnOk.TabStop = false;
         this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
         // 
         // panel2
         // 
         this.panel2.Location = new System.Drawing.Point(6, 189);
         // 
         // panel1
         // 
         this.panel1.Controls.Add(this.btnSalvLogo);
         this.panel1.Controls.Add(this.label1);
         this.panel1.Controls.Add(this.logoChqPort);
         this.panel1.Controls.Add(this.lblCNPJPrinc);
         this.panel1.Controls.Add(this.lblDescrInsti);
         this.panel1.Size = new System.Drawing.Size(651, 173);
         // 
         // lblDescrInsti
         // 
         this.lblDescrInsti.AutoSize = true;
         this.lblDescrInsti.Location = new System.Drawing.Point(17, 18);
         this.lblDescrInsti.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
         this.lblDescrInsti.Name = "lblDescrInsti";
         this.lblDescrInsti.Size = new System.Drawing.Size(71, 24);
         this.lblDescrInsti.TabIndex = 4;
         this.lblDescrInsti.Text = "Órgão:";
         this.lblDescrInsti.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // lblCNPJPrinc
         // 
         this.lblCNPJPrinc.AutoSize = true;
         this.lblCNPJPrinc.Location = new System.Drawing.Point(17, 49);
         this.lblCNPJPrinc.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
         this.lblCNPJPrinc.Name = "lblCNPJPrinc";
         this.lblCNPJPrinc.Size = new System.Drawing.Size(61, 24);
         this.lblCNPJPrinc.TabIndex = 5;
         this.lblCNPJPrinc.Text = "CNPJ:";
         this.lblCNPJPrinc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // logoChqPort
         // 
         this.logoChqPort.BackColor = System.Drawing.Color.White;
         this.logoChqPort.Image = ((System.Drawing.Image)(resources.GetObject("logoChqPort.Image")));
         this.logoChqPort.Location = new System.Drawing.Point(208, 99);
         this.logoChqPort.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
         this.logoChqPort.Name = "logoChqPort";
         this.logoChqPort.Size = new System.Drawing.Size(55, 52);
         this.logoChqPort.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
         this.logoChqPort.TabIndex = 44;
         this.logoChqPort.TabStop = false;
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point(17, 126);
         this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(187, 24);
         this.label1.TabIndex = 46;
         this.label1.Text = "Logomarca 65 x 65:";
         this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // btnSalvLogo
         // 
         this.btnSalvLogo.Location = new System.Drawing.Point(273, 120);
         this.btnSalvLogo.Name = "btnSalvLogo";
         this.btnSalvLogo.Size = new System.Drawing.Size(253, 33);
         this.btnSalvLogo.TabIndex = 47;
         this.btnSalvLogo.TabStop = false;
         this.btnSalvLogo.Text = "Buscar de arquivo JPG";
         this.btnSalvLogo.UseVisualStyleBackColor = true;
         this.btnSalvLogo.Click += new System.EventHandler(this.btnSalvLogo_Click);
         // 
         // frmLogoCtChqPort
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(665, 243);
         this.Name = "frmLogoCtChqPort";
         this.Text = "Envio da Logo para Portal do Servidor/Transparência";
         this.Shown += new System.EventHandler(this.frmLogoCtChqPort_Shown);
         this.panel2.ResumeLayout(false);
         this.panel1.ResumeLayout(false);
         this.panel1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.logoChqPort)).EndInit();
         this.ResumeLayout(false);

      }

      #endregion


      #endregion

      private System.Windows.Forms.Label lblCNPJPrinc;
      private System.Windows.Forms.Label lblDescrInsti;
      private System.Windows.Forms.Button btnSalvLogo;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.PictureBox logoChqPort;
      private System.ComponentModel.IContainer components = null;
   }
}
