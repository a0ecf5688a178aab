namespace Folha.forms
{
    partial class frmCFAltFunc
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl_edtMatric = new System.Windows.Forms.Label();
            this.edtMatric = new System.Windows.Forms.TextBox();
            this.btnLocaliz = new System.Windows.Forms.Button();
            this.lblNome = new System.Windows.Forms.Label();
            this.lbl_edtNome = new System.Windows.Forms.Label();
            this.edtNome = new System.Windows.Forms.TextBox();
            this.lbl_edtDepen = new System.Windows.Forms.Label();
            this.edtDepen = new System.Windows.Forms.TextBox();
            this.lbl_edtLimite = new System.Windows.Forms.Label();
            this.edtLimite = new System.Windows.Forms.TextBox();
            this.lblSitua = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(298, 4);
            this.btnOk.Text = "&Alterar";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(380, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_edtMatric);
            this.panel1.Controls.Add(this.edtMatric);
            this.panel1.Controls.Add(this.btnLocaliz);
            this.panel1.Controls.Add(this.lblNome);
            this.panel1.Controls.Add(this.lbl_edtNome);
            this.panel1.Controls.Add(this.edtNome);
            this.panel1.Controls.Add(this.lbl_edtDepen);
            this.panel1.Controls.Add(this.edtDepen);
            this.panel1.Controls.Add(this.lbl_edtLimite);
            this.panel1.Controls.Add(this.edtLimite);
            this.panel1.Controls.Add(this.lblSitua);
            this.panel1.Size = new System.Drawing.Size(464, 222);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 230);
            this.panel2.Size = new System.Drawing.Size(464, 34);
            // 
            // lbl_edtMatric
            // 
            this.lbl_edtMatric.AutoSize = true;
            this.lbl_edtMatric.Location = new System.Drawing.Point(10, 12);
            this.lbl_edtMatric.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtMatric.TabIndex = 1;
            this.lbl_edtMatric.Text = "Matrícula:";
            this.lbl_edtMatric.Name = "lbl_edtMatric";
            // 
            // edtMatric
            // 
            this.edtMatric.Location = new System.Drawing.Point(90, 8);
            this.edtMatric.Size = new System.Drawing.Size(110, 23);
            this.edtMatric.TabIndex = 2;
            this.edtMatric.Leave += new System.EventHandler(this.edtMatric_Leave);
            this.edtMatric.Name = "edtMatric";
            // 
            // btnLocaliz
            // 
            this.btnLocaliz.Location = new System.Drawing.Point(210, 7);
            this.btnLocaliz.Size = new System.Drawing.Size(170, 25);
            this.btnLocaliz.TabIndex = 3;
            this.btnLocaliz.Text = "&Localizar servidor...";
            this.btnLocaliz.UseVisualStyleBackColor = true;
            this.btnLocaliz.Click += new System.EventHandler(this.btnLocaliz_Click);
            this.btnLocaliz.Name = "btnLocaliz";
            // 
            // lblNome
            // 
            this.lblNome.AutoSize = true;
            this.lblNome.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNome.Location = new System.Drawing.Point(10, 42);
            this.lblNome.Size = new System.Drawing.Size(10, 16);
            this.lblNome.TabIndex = 4;
            this.lblNome.Name = "lblNome";
            // 
            // lbl_edtNome
            // 
            this.lbl_edtNome.AutoSize = true;
            this.lbl_edtNome.Location = new System.Drawing.Point(10, 72);
            this.lbl_edtNome.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtNome.TabIndex = 5;
            this.lbl_edtNome.Text = "Nome no cartão:";
            this.lbl_edtNome.Name = "lbl_edtNome";
            // 
            // edtNome
            // 
            this.edtNome.Location = new System.Drawing.Point(12, 90);
            this.edtNome.Size = new System.Drawing.Size(440, 23);
            this.edtNome.TabIndex = 6;
            this.edtNome.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtNome.Name = "edtNome";
            // 
            // lbl_edtDepen
            // 
            this.lbl_edtDepen.AutoSize = true;
            this.lbl_edtDepen.Location = new System.Drawing.Point(10, 120);
            this.lbl_edtDepen.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtDepen.TabIndex = 7;
            this.lbl_edtDepen.Text = "Dependente:";
            this.lbl_edtDepen.Name = "lbl_edtDepen";
            // 
            // edtDepen
            // 
            this.edtDepen.Location = new System.Drawing.Point(12, 138);
            this.edtDepen.Size = new System.Drawing.Size(440, 23);
            this.edtDepen.TabIndex = 8;
            this.edtDepen.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtDepen.Name = "edtDepen";
            // 
            // lbl_edtLimite
            // 
            this.lbl_edtLimite.AutoSize = true;
            this.lbl_edtLimite.Location = new System.Drawing.Point(10, 168);
            this.lbl_edtLimite.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtLimite.TabIndex = 9;
            this.lbl_edtLimite.Text = "Limite do cartão:";
            this.lbl_edtLimite.Name = "lbl_edtLimite";
            // 
            // edtLimite
            // 
            this.edtLimite.Location = new System.Drawing.Point(12, 186);
            this.edtLimite.Size = new System.Drawing.Size(120, 23);
            this.edtLimite.TabIndex = 10;
            this.edtLimite.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.edtLimite.Name = "edtLimite";
            // 
            // lblSitua
            // 
            this.lblSitua.AutoSize = true;
            this.lblSitua.Location = new System.Drawing.Point(150, 190);
            this.lblSitua.Size = new System.Drawing.Size(10, 16);
            this.lblSitua.TabIndex = 11;
            this.lblSitua.Name = "lblSitua";
            // 
            // frmCFAltFunc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 268);
            this.Name = "frmCFAltFunc";
            this.Text = "Cartão convênio - alterar funcionário";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbl_edtMatric;
        private System.Windows.Forms.TextBox edtMatric;
        private System.Windows.Forms.Button btnLocaliz;
        private System.Windows.Forms.Label lblNome;
        private System.Windows.Forms.Label lbl_edtNome;
        private System.Windows.Forms.TextBox edtNome;
        private System.Windows.Forms.Label lbl_edtDepen;
        private System.Windows.Forms.TextBox edtDepen;
        private System.Windows.Forms.Label lbl_edtLimite;
        private System.Windows.Forms.TextBox edtLimite;
        private System.Windows.Forms.Label lblSitua;
    }
}
