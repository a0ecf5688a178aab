namespace Folha.forms
{
    partial class frmOpcoes5
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.RadioButton rbOpcao_5;
        public System.Windows.Forms.RadioButton rbOpcao_4;
        public System.Windows.Forms.RadioButton rbOpcao_3;
        public System.Windows.Forms.RadioButton rbOpcao_2;
        public System.Windows.Forms.RadioButton rbOpcao_1;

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
            this.rbOpcao_4 = new System.Windows.Forms.RadioButton();
            this.rbOpcao_3 = new System.Windows.Forms.RadioButton();
            this.rbOpcao_2 = new System.Windows.Forms.RadioButton();
            this.rbOpcao_1 = new System.Windows.Forms.RadioButton();
            this.rbOpcao_5 = new System.Windows.Forms.RadioButton();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 169);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbOpcao_5);
            this.panel1.Controls.Add(this.rbOpcao_4);
            this.panel1.Controls.Add(this.rbOpcao_3);
            this.panel1.Controls.Add(this.rbOpcao_2);
            this.panel1.Controls.Add(this.rbOpcao_1);
            this.panel1.Size = new System.Drawing.Size(415, 159);
            // 
            // rbOpcao_4
            // 
            this.rbOpcao_4.AutoSize = true;
            this.rbOpcao_4.Location = new System.Drawing.Point(8, 96);
            this.rbOpcao_4.Name = "rbOpcao_4";
            this.rbOpcao_4.Size = new System.Drawing.Size(125, 20);
            this.rbOpcao_4.TabIndex = 12;
            this.rbOpcao_4.Text = "Texto da opção 4";
            this.rbOpcao_4.UseVisualStyleBackColor = true;
            // 
            // rbOpcao_3
            // 
            this.rbOpcao_3.AutoSize = true;
            this.rbOpcao_3.Location = new System.Drawing.Point(8, 68);
            this.rbOpcao_3.Name = "rbOpcao_3";
            this.rbOpcao_3.Size = new System.Drawing.Size(125, 20);
            this.rbOpcao_3.TabIndex = 11;
            this.rbOpcao_3.Text = "Texto da opção 3";
            this.rbOpcao_3.UseVisualStyleBackColor = true;
            // 
            // rbOpcao_2
            // 
            this.rbOpcao_2.AutoSize = true;
            this.rbOpcao_2.Location = new System.Drawing.Point(8, 40);
            this.rbOpcao_2.Name = "rbOpcao_2";
            this.rbOpcao_2.Size = new System.Drawing.Size(125, 20);
            this.rbOpcao_2.TabIndex = 10;
            this.rbOpcao_2.Text = "Texto da opção 2";
            this.rbOpcao_2.UseVisualStyleBackColor = true;
            // 
            // rbOpcao_1
            // 
            this.rbOpcao_1.AutoSize = true;
            this.rbOpcao_1.Checked = true;
            this.rbOpcao_1.Location = new System.Drawing.Point(8, 12);
            this.rbOpcao_1.Name = "rbOpcao_1";
            this.rbOpcao_1.Size = new System.Drawing.Size(125, 20);
            this.rbOpcao_1.TabIndex = 9;
            this.rbOpcao_1.TabStop = true;
            this.rbOpcao_1.Text = "Texto da opção 1";
            this.rbOpcao_1.UseVisualStyleBackColor = true;
            // 
            // rbOpcao_5
            // 
            this.rbOpcao_5.AutoSize = true;
            this.rbOpcao_5.Location = new System.Drawing.Point(8, 124);
            this.rbOpcao_5.Name = "rbOpcao_5";
            this.rbOpcao_5.Size = new System.Drawing.Size(125, 20);
            this.rbOpcao_5.TabIndex = 13;
            this.rbOpcao_5.Text = "Texto da opção 4";
            this.rbOpcao_5.UseVisualStyleBackColor = true;
            // 
            // frmOpcoes5
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(423, 205);
            this.Name = "frmOpcoes5";
            this.Text = "Selecione uma opção:";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
