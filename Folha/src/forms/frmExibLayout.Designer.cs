namespace Folha.forms {
    partial class frmExibLayout {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExibLayout));
            this.btnLocArqTxt = new System.Windows.Forms.Button();
            this.edtArquivoTxt = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnLocArqPlan = new System.Windows.Forms.Button();
            this.edtArquivoPlan = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.edtIdLinha = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.listDetalhes = new System.Windows.Forms.DataGridView();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listDetalhes)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(860, 5);
            this.btnOk.Text = "&Listar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(960, 5);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(5, 542);
            this.panel2.Size = new System.Drawing.Size(1064, 38);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listDetalhes);
            this.panel1.Controls.Add(this.edtIdLinha);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btnLocArqPlan);
            this.panel1.Controls.Add(this.edtArquivoPlan);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnLocArqTxt);
            this.panel1.Controls.Add(this.edtArquivoTxt);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Size = new System.Drawing.Size(1064, 530);
            // 
            // btnLocArqTxt
            // 
            this.btnLocArqTxt.Image = ((System.Drawing.Image)(resources.GetObject("btnLocArqTxt.Image")));
            this.btnLocArqTxt.Location = new System.Drawing.Point(499, 31);
            this.btnLocArqTxt.Margin = new System.Windows.Forms.Padding(4);
            this.btnLocArqTxt.Name = "btnLocArqTxt";
            this.btnLocArqTxt.Size = new System.Drawing.Size(27, 25);
            this.btnLocArqTxt.TabIndex = 106;
            this.btnLocArqTxt.UseVisualStyleBackColor = true;
            this.btnLocArqTxt.Click += new System.EventHandler(this.btnLocArqTxt_Click);
            // 
            // edtArquivoTxt
            // 
            this.edtArquivoTxt.Location = new System.Drawing.Point(9, 30);
            this.edtArquivoTxt.Margin = new System.Windows.Forms.Padding(4);
            this.edtArquivoTxt.Name = "edtArquivoTxt";
            this.edtArquivoTxt.Size = new System.Drawing.Size(517, 27);
            this.edtArquivoTxt.TabIndex = 108;
            this.edtArquivoTxt.Text = "D:\\C#\\WebSites\\cf\\WebCardDF\\NFes\\Remessa\\NfsEnviar.txt";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 7);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(268, 21);
            this.label3.TabIndex = 107;
            this.label3.Text = "Arquivo texto com as informações:";
            // 
            // btnLocArqPlan
            // 
            this.btnLocArqPlan.Image = ((System.Drawing.Image)(resources.GetObject("btnLocArqPlan.Image")));
            this.btnLocArqPlan.Location = new System.Drawing.Point(1025, 31);
            this.btnLocArqPlan.Margin = new System.Windows.Forms.Padding(4);
            this.btnLocArqPlan.Name = "btnLocArqPlan";
            this.btnLocArqPlan.Size = new System.Drawing.Size(27, 25);
            this.btnLocArqPlan.TabIndex = 109;
            this.btnLocArqPlan.UseVisualStyleBackColor = true;
            this.btnLocArqPlan.Click += new System.EventHandler(this.btnLocArqPlan_Click);
            // 
            // edtArquivoPlan
            // 
            this.edtArquivoPlan.Location = new System.Drawing.Point(535, 30);
            this.edtArquivoPlan.Margin = new System.Windows.Forms.Padding(4);
            this.edtArquivoPlan.Name = "edtArquivoPlan";
            this.edtArquivoPlan.Size = new System.Drawing.Size(517, 27);
            this.edtArquivoPlan.TabIndex = 111;
            this.edtArquivoPlan.Text = "D:\\C#\\Folha\\bin\\Debug\\temp\\ConfRPSPMP.xls";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(534, 7);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(412, 21);
            this.label1.TabIndex = 110;
            this.label1.Text = "Planilha com as colunas \"DE\", \"ATE\" e \"DESCRICAO\":";
            // 
            // edtIdLinha
            // 
            this.edtIdLinha.Location = new System.Drawing.Point(9, 88);
            this.edtIdLinha.Margin = new System.Windows.Forms.Padding(4);
            this.edtIdLinha.Name = "edtIdLinha";
            this.edtIdLinha.Size = new System.Drawing.Size(517, 27);
            this.edtIdLinha.TabIndex = 113;
            this.edtIdLinha.Text = "RPS2";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 65);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(467, 21);
            this.label2.TabIndex = 112;
            this.label2.Text = "Caracteres que identifica o início da linha ou número da linha:";
            // 
            // listDetalhes
            // 
            this.listDetalhes.AllowUserToAddRows = false;
            this.listDetalhes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listDetalhes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listDetalhes.Location = new System.Drawing.Point(9, 125);
            this.listDetalhes.Margin = new System.Windows.Forms.Padding(4);
            this.listDetalhes.MultiSelect = false;
            this.listDetalhes.Name = "listDetalhes";
            this.listDetalhes.ReadOnly = true;
            this.listDetalhes.RowHeadersWidth = 25;
            this.listDetalhes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.listDetalhes.Size = new System.Drawing.Size(1043, 395);
            this.listDetalhes.TabIndex = 114;
            // 
            // frmExibLayout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1075, 585);
            this.MaximizeBox = true;
            this.Name = "frmExibLayout";
            this.Text = "Assistente para análise de Arquivo Txt";
            this.Shown += new System.EventHandler(this.frmExibLayout_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listDetalhes)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnLocArqPlan;
        private System.Windows.Forms.TextBox edtArquivoPlan;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnLocArqTxt;
        private System.Windows.Forms.TextBox edtArquivoTxt;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox edtIdLinha;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView listDetalhes;
    }
}
