namespace Folha.forms
{
    partial class frmListWebMsgFunc
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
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
        private void InitializeComponent()
        {
            this.listaServ = new System.Windows.Forms.ListView();
            this.colCPF = new System.Windows.Forms.ColumnHeader();
            this.colNome = new System.Windows.Forms.ColumnHeader();
            this.btnAddDest = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(246, 4);
            this.btnOk.Size = new System.Drawing.Size(157, 23);
            this.btnOk.Text = "&Remover selecionado(s)";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(403, 4);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnAddDest);
            this.panel2.Location = new System.Drawing.Point(4, 536);
            this.panel2.Size = new System.Drawing.Size(484, 32);
            this.panel2.Controls.SetChildIndex(this.btnAddDest, 0);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listaServ);
            this.panel1.Size = new System.Drawing.Size(484, 526);
            // 
            // listaServ
            // 
            this.listaServ.CheckBoxes = true;
            this.listaServ.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCPF,
            this.colNome});
            this.listaServ.FullRowSelect = true;
            this.listaServ.Location = new System.Drawing.Point(6, 5);
            this.listaServ.Name = "listaServ";
            this.listaServ.Size = new System.Drawing.Size(471, 514);
            this.listaServ.TabIndex = 1;
            this.listaServ.UseCompatibleStateImageBehavior = false;
            this.listaServ.View = System.Windows.Forms.View.Details;
            // 
            // colCPF
            // 
            this.colCPF.Text = "CPF";
            this.colCPF.Width = 130;
            // 
            // colNome
            // 
            this.colNome.Text = "Nome do Funcionário";
            this.colNome.Width = 320;
            // 
            // btnAddDest
            // 
            this.btnAddDest.Location = new System.Drawing.Point(87, 4);
            this.btnAddDest.Name = "btnAddDest";
            this.btnAddDest.Size = new System.Drawing.Size(158, 23);
            this.btnAddDest.TabIndex = 2;
            this.btnAddDest.Text = "Adicionar destinatário(s)";
            this.btnAddDest.UseVisualStyleBackColor = true;
            this.btnAddDest.Click += new System.EventHandler(this.btnAddDest_Click);
            // 
            // frmListWebMsgFunc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(492, 572);
            this.Name = "frmListWebMsgFunc";
            this.Text = "Relação de servidores";
            this.Shown += new System.EventHandler(this.frmListWebMsgFunc_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmListWebMsgFunc_FormClosing);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listaServ;
        private System.Windows.Forms.ColumnHeader colCPF;
        private System.Windows.Forms.ColumnHeader colNome;
        private System.Windows.Forms.Button btnAddDest;
    }
}
