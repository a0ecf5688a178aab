using System.Windows.Forms;

namespace Folha.forms
{
    partial class frmLctEvtExcel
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
            this.listExcel = new System.Windows.Forms.DataGridView();
            this.RGCpoChave = new System.Windows.Forms.GroupBox();
            this.rbCpoChav_CPF = new System.Windows.Forms.RadioButton();
            this.rbCpoChav_Matric = new System.Windows.Forms.RadioButton();
            this.RGAssColuna = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbValor = new System.Windows.Forms.ComboBox();
            this.lblRefer = new System.Windows.Forms.Label();
            this.cbRefer = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.CbEvento = new System.Windows.Forms.ComboBox();
            this.lblIdServ = new System.Windows.Forms.Label();
            this.CbMatric = new System.Windows.Forms.ComboBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listExcel)).BeginInit();
            this.RGCpoChave.SuspendLayout();
            this.RGAssColuna.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(765, 5);
            this.btnOk.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(865, 5);
            this.btnFechar.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(5, 636);
            this.panel2.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.panel2.Size = new System.Drawing.Size(969, 38);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.RGAssColuna);
            this.panel1.Controls.Add(this.RGCpoChave);
            this.panel1.Controls.Add(this.listExcel);
            this.panel1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.panel1.Size = new System.Drawing.Size(969, 624);
            // 
            // listExcel
            // 
            this.listExcel.AllowUserToAddRows = false;
            this.listExcel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listExcel.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listExcel.Location = new System.Drawing.Point(4, 87);
            this.listExcel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.listExcel.Name = "listExcel";
            this.listExcel.ReadOnly = true;
            this.listExcel.RowHeadersWidth = 25;
            this.listExcel.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.listExcel.Size = new System.Drawing.Size(960, 532);
            this.listExcel.TabIndex = 116;
            // 
            // RGCpoChave
            // 
            this.RGCpoChave.Controls.Add(this.rbCpoChav_CPF);
            this.RGCpoChave.Controls.Add(this.rbCpoChav_Matric);
            this.RGCpoChave.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RGCpoChave.Location = new System.Drawing.Point(9, 7);
            this.RGCpoChave.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.RGCpoChave.Name = "RGCpoChave";
            this.RGCpoChave.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.RGCpoChave.Size = new System.Drawing.Size(179, 75);
            this.RGCpoChave.TabIndex = 117;
            this.RGCpoChave.TabStop = false;
            this.RGCpoChave.Text = "Campo identificador:";
            // 
            // rbCpoChav_CPF
            // 
            this.rbCpoChav_CPF.AutoSize = true;
            this.rbCpoChav_CPF.Location = new System.Drawing.Point(9, 45);
            this.rbCpoChav_CPF.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbCpoChav_CPF.Name = "rbCpoChav_CPF";
            this.rbCpoChav_CPF.Size = new System.Drawing.Size(53, 21);
            this.rbCpoChav_CPF.TabIndex = 1;
            this.rbCpoChav_CPF.Text = "CPF";
            this.rbCpoChav_CPF.UseVisualStyleBackColor = true;
            // 
            // rbCpoChav_Matric
            // 
            this.rbCpoChav_Matric.AutoSize = true;
            this.rbCpoChav_Matric.Checked = true;
            this.rbCpoChav_Matric.Location = new System.Drawing.Point(9, 23);
            this.rbCpoChav_Matric.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbCpoChav_Matric.Name = "rbCpoChav_Matric";
            this.rbCpoChav_Matric.Size = new System.Drawing.Size(155, 21);
            this.rbCpoChav_Matric.TabIndex = 0;
            this.rbCpoChav_Matric.TabStop = true;
            this.rbCpoChav_Matric.Text = "Matrícula do servidor";
            this.rbCpoChav_Matric.UseVisualStyleBackColor = true;
            // 
            // RGAssColuna
            // 
            this.RGAssColuna.Controls.Add(this.label3);
            this.RGAssColuna.Controls.Add(this.cbValor);
            this.RGAssColuna.Controls.Add(this.lblRefer);
            this.RGAssColuna.Controls.Add(this.cbRefer);
            this.RGAssColuna.Controls.Add(this.label1);
            this.RGAssColuna.Controls.Add(this.CbEvento);
            this.RGAssColuna.Controls.Add(this.lblIdServ);
            this.RGAssColuna.Controls.Add(this.CbMatric);
            this.RGAssColuna.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RGAssColuna.Location = new System.Drawing.Point(208, 7);
            this.RGAssColuna.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.RGAssColuna.Name = "RGAssColuna";
            this.RGAssColuna.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.RGAssColuna.Size = new System.Drawing.Size(750, 75);
            this.RGAssColuna.TabIndex = 118;
            this.RGAssColuna.TabStop = false;
            this.RGAssColuna.Text = "Associações das colunas com campos envolvidos na rotina:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(339, 50);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(175, 17);
            this.label3.TabIndex = 7;
            this.label3.Text = "Valor do Evento: (opcional)";
            // 
            // cbValor
            // 
            this.cbValor.FormattingEnabled = true;
            this.cbValor.Location = new System.Drawing.Point(522, 46);
            this.cbValor.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cbValor.Name = "cbValor";
            this.cbValor.Size = new System.Drawing.Size(208, 25);
            this.cbValor.TabIndex = 6;
            // 
            // lblRefer
            // 
            this.lblRefer.AutoSize = true;
            this.lblRefer.Location = new System.Drawing.Point(339, 25);
            this.lblRefer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRefer.Name = "lblRefer";
            this.lblRefer.Size = new System.Drawing.Size(175, 17);
            this.lblRefer.TabIndex = 5;
            this.lblRefer.Text = "Referência/Qtde: (opcional)";
            // 
            // cbRefer
            // 
            this.cbRefer.FormattingEnabled = true;
            this.cbRefer.Location = new System.Drawing.Point(522, 21);
            this.cbRefer.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cbRefer.Name = "cbRefer";
            this.cbRefer.Size = new System.Drawing.Size(208, 25);
            this.cbRefer.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 50);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 17);
            this.label1.TabIndex = 3;
            this.label1.Text = "Cód. Evento:";
            // 
            // CbEvento
            // 
            this.CbEvento.FormattingEnabled = true;
            this.CbEvento.Location = new System.Drawing.Point(111, 44);
            this.CbEvento.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.CbEvento.Name = "CbEvento";
            this.CbEvento.Size = new System.Drawing.Size(208, 25);
            this.CbEvento.TabIndex = 2;
            // 
            // lblIdServ
            // 
            this.lblIdServ.AutoSize = true;
            this.lblIdServ.Location = new System.Drawing.Point(12, 25);
            this.lblIdServ.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblIdServ.Name = "lblIdServ";
            this.lblIdServ.Size = new System.Drawing.Size(95, 17);
            this.lblIdServ.TabIndex = 1;
            this.lblIdServ.Text = "Matrícula/CPF:";
            // 
            // CbMatric
            // 
            this.CbMatric.FormattingEnabled = true;
            this.CbMatric.Location = new System.Drawing.Point(111, 19);
            this.CbMatric.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.CbMatric.Name = "CbMatric";
            this.CbMatric.Size = new System.Drawing.Size(208, 25);
            this.CbMatric.TabIndex = 0;
            // 
            // frmLctEvtExcel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(980, 679);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "frmLctEvtExcel";
            this.Text = "Lancamento de evento de planilha do MS-Excel";
            this.Shown += new System.EventHandler(this.frmLctEvtExcel_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listExcel)).EndInit();
            this.RGCpoChave.ResumeLayout(false);
            this.RGCpoChave.PerformLayout();
            this.RGAssColuna.ResumeLayout(false);
            this.RGAssColuna.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
