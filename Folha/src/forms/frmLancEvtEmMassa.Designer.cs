namespace Folha.forms
{
    partial class frmLancEvtEmMassa
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox edtEvento;
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnEvento;
        private System.Windows.Forms.TextBox edtDescEvento;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox edtQtde;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox edtValor;
        public System.Windows.Forms.CheckBox ChBxLcNosPend;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox edtMatriculas;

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
            this.label1 = new System.Windows.Forms.Label();
            this.edtEvento = new System.Windows.Forms.TextBox();
            this.btnEvento = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDescEvento = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.edtQtde = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.edtValor = new System.Windows.Forms.TextBox();
            this.ChBxLcNosPend = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.edtMatriculas = new System.Windows.Forms.TextBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(528, 340);
            // 
            // btnOk
            // 
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 304);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.edtMatriculas);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.ChBxLcNosPend);
            this.panel1.Controls.Add(this.edtValor);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtQtde);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtDescEvento);
            this.panel1.Controls.Add(this.btnEvento);
            this.panel1.Controls.Add(this.edtEvento);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(520, 294);
            // 
            // label1
            // 
            this.label1.Text = "Evento:";
            this.label1.Location = new System.Drawing.Point(10, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.TabIndex = 0;
            // 
            // edtEvento
            // 
            this.edtEvento.Location = new System.Drawing.Point(100, 12);
            this.edtEvento.Name = "edtEvento";
            this.edtEvento.Size = new System.Drawing.Size(70, 23);
            this.edtEvento.TabIndex = 1;
            this.edtEvento.Leave += new System.EventHandler(this.edtEvento_Leave);
            // 
            // btnEvento
            // 
            this.btnEvento.Text = "...";
            this.btnEvento.TabStop = false;
            this.btnEvento.UseVisualStyleBackColor = true;
            this.btnEvento.Location = new System.Drawing.Point(172, 11);
            this.btnEvento.Name = "btnEvento";
            this.btnEvento.Size = new System.Drawing.Size(28, 25);
            this.btnEvento.TabIndex = 2;
            this.btnEvento.Click += new System.EventHandler(this.btnEvento_Click);
            // 
            // edtDescEvento
            // 
            this.edtDescEvento.ReadOnly = true;
            this.edtDescEvento.TabStop = false;
            this.edtDescEvento.Location = new System.Drawing.Point(202, 12);
            this.edtDescEvento.Name = "edtDescEvento";
            this.edtDescEvento.Size = new System.Drawing.Size(300, 23);
            this.edtDescEvento.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Text = "Quantidade:";
            this.label2.Location = new System.Drawing.Point(10, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 20);
            this.label2.TabIndex = 4;
            // 
            // edtQtde
            // 
            this.edtQtde.Location = new System.Drawing.Point(100, 46);
            this.edtQtde.Name = "edtQtde";
            this.edtQtde.Size = new System.Drawing.Size(80, 23);
            this.edtQtde.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Text = "Valor:";
            this.label3.Location = new System.Drawing.Point(200, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 20);
            this.label3.TabIndex = 6;
            // 
            // edtValor
            // 
            this.edtValor.Location = new System.Drawing.Point(262, 46);
            this.edtValor.Name = "edtValor";
            this.edtValor.Size = new System.Drawing.Size(100, 23);
            this.edtValor.TabIndex = 7;
            // 
            // ChBxLcNosPend
            // 
            this.ChBxLcNosPend.Text = "Lançar também nos servidores pendentes";
            this.ChBxLcNosPend.UseVisualStyleBackColor = true;
            this.ChBxLcNosPend.Location = new System.Drawing.Point(10, 80);
            this.ChBxLcNosPend.Name = "ChBxLcNosPend";
            this.ChBxLcNosPend.Size = new System.Drawing.Size(400, 22);
            this.ChBxLcNosPend.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.Text = "Somente as matrículas (uma por linha; vazio = todos da folha):";
            this.label4.Location = new System.Drawing.Point(10, 110);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(490, 20);
            this.label4.TabIndex = 9;
            // 
            // edtMatriculas
            // 
            this.edtMatriculas.Multiline = true;
            this.edtMatriculas.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.edtMatriculas.Location = new System.Drawing.Point(10, 132);
            this.edtMatriculas.Name = "edtMatriculas";
            this.edtMatriculas.Size = new System.Drawing.Size(490, 140);
            this.edtMatriculas.TabIndex = 10;
            // 
            // frmLancEvtEmMassa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmLancEvtEmMassa";
            this.Text = "Lançamento de evento em massa";
            this.Shown += new System.EventHandler(this.frmLancEvtEmMassa_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
