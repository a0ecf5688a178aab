namespace Folha.forms
{
    partial class frmListBD
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.listBDs = new System.Windows.Forms.DataGridView();
            this.btnAlterar = new System.Windows.Forms.Button();
            this.btnNovo = new System.Windows.Forms.Button();
            this.btnExcluir = new System.Windows.Forms.Button();
            this.btnRestBkpOrac = new System.Windows.Forms.Button();
            this.btnLocalizar = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btnDelArqTempCNPJ = new System.Windows.Forms.Button();
            this.btnAltIDUser = new System.Windows.Forms.Button();
            this.btnBaixCortWC = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBDs)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(878, 5);
            this.btnOk.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(880, -16);
            this.btnFechar.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.btnFechar.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnDelArqTempCNPJ);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.btnLocalizar);
            this.panel2.Controls.Add(this.btnRestBkpOrac);
            this.panel2.Controls.Add(this.btnExcluir);
            this.panel2.Controls.Add(this.btnAlterar);
            this.panel2.Controls.Add(this.btnNovo);
            this.panel2.Location = new System.Drawing.Point(5, 515);
            this.panel2.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.panel2.Size = new System.Drawing.Size(981, 38);
            this.panel2.Controls.SetChildIndex(this.btnNovo, 0);
            this.panel2.Controls.SetChildIndex(this.btnAlterar, 0);
            this.panel2.Controls.SetChildIndex(this.btnExcluir, 0);
            this.panel2.Controls.SetChildIndex(this.btnRestBkpOrac, 0);
            this.panel2.Controls.SetChildIndex(this.btnLocalizar, 0);
            this.panel2.Controls.SetChildIndex(this.button1, 0);
            this.panel2.Controls.SetChildIndex(this.btnDelArqTempCNPJ, 0);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnBaixCortWC);
            this.panel1.Controls.Add(this.btnAltIDUser);
            this.panel1.Controls.Add(this.listBDs);
            this.panel1.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.panel1.Size = new System.Drawing.Size(981, 503);
            // 
            // listBDs
            // 
            this.listBDs.AllowUserToAddRows = false;
            this.listBDs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listBDs.Location = new System.Drawing.Point(4, 3);
            this.listBDs.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.listBDs.MultiSelect = false;
            this.listBDs.Name = "listBDs";
            this.listBDs.ReadOnly = true;
            this.listBDs.RowHeadersWidth = 25;
            this.listBDs.Size = new System.Drawing.Size(1162, 492);
            this.listBDs.TabIndex = 9;
            this.listBDs.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.listBDs_CellDoubleClick);
            this.listBDs.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.listBDs_CellEnter);
            // 
            // btnAlterar
            // 
            this.btnAlterar.Enabled = false;
            this.btnAlterar.Location = new System.Drawing.Point(110, 5);
            this.btnAlterar.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAlterar.Name = "btnAlterar";
            this.btnAlterar.Size = new System.Drawing.Size(119, 27);
            this.btnAlterar.TabIndex = 20;
            this.btnAlterar.TabStop = false;
            this.btnAlterar.Text = "Alterar atual";
            this.btnAlterar.UseVisualStyleBackColor = true;
            this.btnAlterar.Click += new System.EventHandler(this.btnAlterar_Click);
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(7, 5);
            this.btnNovo.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnNovo.Name = "btnNovo";
            this.btnNovo.Size = new System.Drawing.Size(103, 27);
            this.btnNovo.TabIndex = 19;
            this.btnNovo.TabStop = false;
            this.btnNovo.Text = "Novo";
            this.btnNovo.UseVisualStyleBackColor = true;
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Enabled = false;
            this.btnExcluir.Location = new System.Drawing.Point(227, 5);
            this.btnExcluir.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnExcluir.Name = "btnExcluir";
            this.btnExcluir.Size = new System.Drawing.Size(119, 27);
            this.btnExcluir.TabIndex = 21;
            this.btnExcluir.TabStop = false;
            this.btnExcluir.Text = "Excluir atual";
            this.btnExcluir.UseVisualStyleBackColor = true;
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // btnRestBkpOrac
            // 
            this.btnRestBkpOrac.Location = new System.Drawing.Point(347, 5);
            this.btnRestBkpOrac.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnRestBkpOrac.Name = "btnRestBkpOrac";
            this.btnRestBkpOrac.Size = new System.Drawing.Size(254, 27);
            this.btnRestBkpOrac.TabIndex = 22;
            this.btnRestBkpOrac.TabStop = false;
            this.btnRestBkpOrac.Text = "Restaurar um Back-Up Oracle";
            this.btnRestBkpOrac.UseVisualStyleBackColor = true;
            this.btnRestBkpOrac.Click += new System.EventHandler(this.btnRestBkpOrac_Click);
            // 
            // btnLocalizar
            // 
            this.btnLocalizar.Location = new System.Drawing.Point(603, 5);
            this.btnLocalizar.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnLocalizar.Name = "btnLocalizar";
            this.btnLocalizar.Size = new System.Drawing.Size(97, 27);
            this.btnLocalizar.TabIndex = 23;
            this.btnLocalizar.Text = "Localizar";
            this.btnLocalizar.UseVisualStyleBackColor = true;
            this.btnLocalizar.Click += new System.EventHandler(this.btnLocalizar_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(748, 7);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 24;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnDelArqTempCNPJ
            // 
            this.btnDelArqTempCNPJ.Location = new System.Drawing.Point(362, -53);
            this.btnDelArqTempCNPJ.Name = "btnDelArqTempCNPJ";
            this.btnDelArqTempCNPJ.Size = new System.Drawing.Size(416, 69);
            this.btnDelArqTempCNPJ.TabIndex = 10;
            this.btnDelArqTempCNPJ.Text = "Deletar os arquivos temporários do CNPJ para copiar os diretórios na migração de servidor";
            this.btnDelArqTempCNPJ.UseVisualStyleBackColor = true;
            this.btnDelArqTempCNPJ.Visible = false;
            this.btnDelArqTempCNPJ.Click += new System.EventHandler(this.btnDelArqTempCNPJ_Click);
            // 
            // btnAltIDUser
            // 
            this.btnAltIDUser.Location = new System.Drawing.Point(298, 414);
            this.btnAltIDUser.Name = "btnAltIDUser";
            this.btnAltIDUser.Size = new System.Drawing.Size(416, 69);
            this.btnAltIDUser.TabIndex = 11;
            this.btnAltIDUser.Text = "Alterar o usuário Oracle do CNPJ principal para o Alternativo para consulta";
            this.btnAltIDUser.UseVisualStyleBackColor = true;
            this.btnAltIDUser.Visible = false;
            this.btnAltIDUser.Click += new System.EventHandler(this.btnAltIDUser_Click);
            // 
            // btnBaixCortWC
            // 
            this.btnBaixCortWC.Location = new System.Drawing.Point(506, 331);
            this.btnBaixCortWC.Name = "btnBaixCortWC";
            this.btnBaixCortWC.Size = new System.Drawing.Size(356, 48);
            this.btnBaixCortWC.TabIndex = 12;
            this.btnBaixCortWC.Text = "Baixar corte WEBCard pelo CNPJ";
            this.btnBaixCortWC.UseVisualStyleBackColor = true;
            this.btnBaixCortWC.Visible = false;
            this.btnBaixCortWC.Click += new System.EventHandler(this.btnBaixCortWC_Click);
            // 
            // frmListBD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1182, 558);
            this.Margin = new System.Windows.Forms.Padding(7);
            this.Name = "frmListBD";
            this.Text = "Listagem das Bases de Dados";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmListBD_FormClosed);
            this.Shown += new System.EventHandler(this.frmListBD_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmListBD_KeyDown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listBDs)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnExcluir;
        private System.Windows.Forms.Button btnAlterar;
        private System.Windows.Forms.Button btnNovo;
        public System.Windows.Forms.DataGridView listBDs;
        private System.Windows.Forms.Button btnRestBkpOrac;
        private System.Windows.Forms.Button btnLocalizar;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnDelArqTempCNPJ;
        private System.Windows.Forms.Button btnAltIDUser;
        private System.Windows.Forms.Button btnBaixCortWC;
    }
}
