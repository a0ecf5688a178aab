namespace Folha.forms {
  partial class frmExibMsgBolVc {
    /// <summary>
    /// Variável de designer necessária.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Limpar todos os recursos em uso.
    /// </summary>
    /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Código gerado pelo Windows Form Designer

    /// <summary>
    /// Método necessário para suporte ao Designer - não modifique 
    /// o conteúdo deste método com o editor de código.
    /// </summary>
    private void InitializeComponent() {
      this.lblMens = new System.Windows.Forms.Label();
      this.btnExibNFPend = new System.Windows.Forms.Button();
      this.btnEnvEmail = new System.Windows.Forms.Button();
      this.panel2.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnOk
      // 
      this.btnOk.Visible = false;
      // 
      // panel2
      // 
      this.panel2.Location = new System.Drawing.Point(5, 364);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.btnEnvEmail);
      this.panel1.Controls.Add(this.btnExibNFPend);
      this.panel1.Controls.Add(this.lblMens);
      this.panel1.Size = new System.Drawing.Size(533, 352);
      // 
      // lblMens
      // 
      this.lblMens.BackColor = System.Drawing.SystemColors.Control;
      this.lblMens.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold);
      this.lblMens.ForeColor = System.Drawing.Color.Red;
      this.lblMens.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblMens.Location = new System.Drawing.Point(10, 7);
      this.lblMens.Name = "lblMens";
      this.lblMens.Size = new System.Drawing.Size(511, 252);
      this.lblMens.TabIndex = 5;
      this.lblMens.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // btnExibNFPend
      // 
      this.btnExibNFPend.Location = new System.Drawing.Point(15, 281);
      this.btnExibNFPend.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.btnExibNFPend.Name = "btnExibNFPend";
      this.btnExibNFPend.Size = new System.Drawing.Size(506, 27);
      this.btnExibNFPend.TabIndex = 23;
      this.btnExibNFPend.Text = "Imprimir as NFs correspondentes para entregar no Financeiro";
      this.btnExibNFPend.UseVisualStyleBackColor = true;
      this.btnExibNFPend.Click += new System.EventHandler(this.btnExibNFPend_Click);
      // 
      // btnEnvEmail
      // 
      this.btnEnvEmail.Location = new System.Drawing.Point(15, 311);
      this.btnEnvEmail.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.btnEnvEmail.Name = "btnEnvEmail";
      this.btnEnvEmail.Size = new System.Drawing.Size(506, 27);
      this.btnEnvEmail.TabIndex = 24;
      this.btnEnvEmail.Text = "Mandar um e-mail para justificar as pendências";
      this.btnEnvEmail.UseVisualStyleBackColor = true;
      this.btnEnvEmail.Click += new System.EventHandler(this.btnEnvEmail_Click);
      // 
      // frmExibMsgBolVc
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(544, 407);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "frmExibMsgBolVc";
      this.Text = "frmExibMsgBolVc";
      this.panel2.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Label lblMens;
    private System.Windows.Forms.Button btnEnvEmail;
    private System.Windows.Forms.Button btnExibNFPend;
  }
}
