namespace Folha.forms
{
    partial class frmOpcoes6
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.RadioButton rbOpcao_6;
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
            this.rbOpcao_5 = new System.Windows.Forms.RadioButton();
            this.rbOpcao_4 = new System.Windows.Forms.RadioButton();
            this.rbOpcao_3 = new System.Windows.Forms.RadioButton();
            this.rbOpcao_2 = new System.Windows.Forms.RadioButton();
            this.rbOpcao_1 = new System.Windows.Forms.RadioButton();
            this.rbOpcao_6 = new System.Windows.Forms.RadioButton();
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
            this.panel2.Location = new System.Drawing.Point(5, 233);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbOpcao_6);
            this.panel1.Controls.Add(this.rbOpcao_5);
            this.panel1.Controls.Add(this.rbOpcao_4);
            this.panel1.Controls.Add(this.rbOpcao_3);
            this.panel1.Controls.Add(this.rbOpcao_2);
            this.panel1.Controls.Add(this.rbOpcao_1);
            this.panel1.Size = new System.Drawing.Size(533, 221);
            // 
            // rbOpcao_5
            // 
            this.rbOpcao_5.AutoSize = true;
            this.rbOpcao_5.Location = new System.Drawing.Point(19, 147);
            this.rbOpcao_5.Margin = new System.Windows.Forms.Padding(4);
            this.rbOpcao_5.Name = "rbOpcao_5";
            this.rbOpcao_5.Size = new System.Drawing.Size(159, 25);
            this.rbOpcao_5.TabIndex = 18;
            this.rbOpcao_5.Text = "Texto da opção 5";
            this.rbOpcao_5.UseVisualStyleBackColor = true;
            // 
            // rbOpcao_4
            // 
            this.rbOpcao_4.AutoSize = true;
            this.rbOpcao_4.Location = new System.Drawing.Point(19, 114);
            this.rbOpcao_4.Margin = new System.Windows.Forms.Padding(4);
            this.rbOpcao_4.Name = "rbOpcao_4";
            this.rbOpcao_4.Size = new System.Drawing.Size(159, 25);
            this.rbOpcao_4.TabIndex = 17;
            this.rbOpcao_4.Text = "Texto da opção 4";
            this.rbOpcao_4.UseVisualStyleBackColor = true;
            // 
            // rbOpcao_3
            // 
            this.rbOpcao_3.AutoSize = true;
            this.rbOpcao_3.Location = new System.Drawing.Point(19, 81);
            this.rbOpcao_3.Margin = new System.Windows.Forms.Padding(4);
            this.rbOpcao_3.Name = "rbOpcao_3";
            this.rbOpcao_3.Size = new System.Drawing.Size(159, 25);
            this.rbOpcao_3.TabIndex = 16;
            this.rbOpcao_3.Text = "Texto da opção 3";
            this.rbOpcao_3.UseVisualStyleBackColor = true;
            // 
            // rbOpcao_2
            // 
            this.rbOpcao_2.AutoSize = true;
            this.rbOpcao_2.Location = new System.Drawing.Point(19, 48);
            this.rbOpcao_2.Margin = new System.Windows.Forms.Padding(4);
            this.rbOpcao_2.Name = "rbOpcao_2";
            this.rbOpcao_2.Size = new System.Drawing.Size(159, 25);
            this.rbOpcao_2.TabIndex = 15;
            this.rbOpcao_2.Text = "Texto da opção 2";
            this.rbOpcao_2.UseVisualStyleBackColor = true;
            // 
            // rbOpcao_1
            // 
            this.rbOpcao_1.AutoSize = true;
            this.rbOpcao_1.Checked = true;
            this.rbOpcao_1.Location = new System.Drawing.Point(19, 14);
            this.rbOpcao_1.Margin = new System.Windows.Forms.Padding(4);
            this.rbOpcao_1.Name = "rbOpcao_1";
            this.rbOpcao_1.Size = new System.Drawing.Size(159, 25);
            this.rbOpcao_1.TabIndex = 14;
            this.rbOpcao_1.TabStop = true;
            this.rbOpcao_1.Text = "Texto da opção 1";
            this.rbOpcao_1.UseVisualStyleBackColor = true;
            // 
            // rbOpcao_6
            // 
            this.rbOpcao_6.AutoSize = true;
            this.rbOpcao_6.Location = new System.Drawing.Point(19, 180);
            this.rbOpcao_6.Margin = new System.Windows.Forms.Padding(4);
            this.rbOpcao_6.Name = "rbOpcao_6";
            this.rbOpcao_6.Size = new System.Drawing.Size(159, 25);
            this.rbOpcao_6.TabIndex = 19;
            this.rbOpcao_6.Text = "Texto da opção 6";
            this.rbOpcao_6.UseVisualStyleBackColor = true;
            // 
            // frmOpcoes6
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 276);
            this.Name = "frmOpcoes6";
            this.Text = "Selecione uma opção:";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
