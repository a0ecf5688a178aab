namespace Folha.forms
{
    partial class frmOpcoes
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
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
            this.rbOpcao_2 = new System.Windows.Forms.RadioButton();
            this.rbOpcao_1 = new System.Windows.Forms.RadioButton();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(428, 127);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 91);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbOpcao_2);
            this.panel1.Controls.Add(this.rbOpcao_1);
            this.panel1.Size = new System.Drawing.Size(420, 81);
            // 
            // rbOpcao_2
            // 
            this.rbOpcao_2.AutoSize = true;
            this.rbOpcao_2.Location = new System.Drawing.Point(15, 40);
            this.rbOpcao_2.Name = "rbOpcao_2";
            this.rbOpcao_2.Size = new System.Drawing.Size(130, 20);
            this.rbOpcao_2.TabIndex = 6;
            this.rbOpcao_2.Text = "Texto da opção 2";
            this.rbOpcao_2.UseVisualStyleBackColor = true;
            // 
            // rbOpcao_1
            // 
            this.rbOpcao_1.AutoSize = true;
            this.rbOpcao_1.Checked = true;
            this.rbOpcao_1.Location = new System.Drawing.Point(15, 12);
            this.rbOpcao_1.Name = "rbOpcao_1";
            this.rbOpcao_1.Size = new System.Drawing.Size(130, 20);
            this.rbOpcao_1.TabIndex = 5;
            this.rbOpcao_1.TabStop = true;
            this.rbOpcao_1.Text = "Texto da opção 1";
            this.rbOpcao_1.UseVisualStyleBackColor = true;
            // 
            // frmOpcoes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmOpcoes";
            this.Text = "Selecione uma opção:";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
