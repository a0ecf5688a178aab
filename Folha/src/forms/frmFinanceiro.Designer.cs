namespace Folha.forms
{
    partial class frmFinanceiro
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblServ = new System.Windows.Forms.Label();
            this.lblAviso = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.PagPrincipal = new System.Windows.Forms.TabPage();
            this.PagFoto = new System.Windows.Forms.TabPage();
            this.lblPeriodo = new System.Windows.Forms.Label();
            this.cbPeriodo = new System.Windows.Forms.ComboBox();
            this.lblCompet = new System.Windows.Forms.Label();
            this.edtCompet = new System.Windows.Forms.MaskedTextBox();
            this.btnConsultar = new System.Windows.Forms.Button();
            this.listResumos = new System.Windows.Forms.DataGridView();
            this.listItens = new System.Windows.Forms.DataGridView();
            this.lblTotais = new System.Windows.Forms.Label();
            this.btnCtChq = new System.Windows.Forms.Button();
            this.btnExcel = new System.Windows.Forms.Button();
            this.btnSelecRF = new System.Windows.Forms.Button();
            this.picFoto = new System.Windows.Forms.PictureBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.PagPrincipal.SuspendLayout();
            this.PagFoto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listResumos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listItens)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFoto)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Visible = false;
            // 
            // btnFechar
            // 
            this.btnFechar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFechar.Location = new System.Drawing.Point(700, 5);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnSelecRF);
            this.panel2.Location = new System.Drawing.Point(4, 524);
            this.panel2.Size = new System.Drawing.Size(792, 38);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblServ);
            this.panel1.Controls.Add(this.lblAviso);
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Size = new System.Drawing.Size(792, 514);
            // 
            // lblServ
            // 
            this.lblServ.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblServ.Location = new System.Drawing.Point(8, 6);
            this.lblServ.Name = "lblServ";
            this.lblServ.Size = new System.Drawing.Size(776, 20);
            this.lblServ.Text = "";
            // 
            // lblAviso
            // 
            this.lblAviso.ForeColor = System.Drawing.Color.Red;
            this.lblAviso.Location = new System.Drawing.Point(8, 40);
            this.lblAviso.Name = "lblAviso";
            this.lblAviso.Size = new System.Drawing.Size(776, 40);
            this.lblAviso.Text = "O usuário não tem permissão para consultar o financeiro dos servidores!";
            this.lblAviso.Visible = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.PagPrincipal);
            this.tabControl1.Controls.Add(this.PagFoto);
            this.tabControl1.Location = new System.Drawing.Point(6, 30);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(780, 478);
            this.tabControl1.TabIndex = 0;
            // 
            // PagPrincipal
            // 
            this.PagPrincipal.Controls.Add(this.lblPeriodo);
            this.PagPrincipal.Controls.Add(this.cbPeriodo);
            this.PagPrincipal.Controls.Add(this.lblCompet);
            this.PagPrincipal.Controls.Add(this.edtCompet);
            this.PagPrincipal.Controls.Add(this.btnConsultar);
            this.PagPrincipal.Controls.Add(this.listResumos);
            this.PagPrincipal.Controls.Add(this.listItens);
            this.PagPrincipal.Controls.Add(this.lblTotais);
            this.PagPrincipal.Controls.Add(this.btnCtChq);
            this.PagPrincipal.Controls.Add(this.btnExcel);
            this.PagPrincipal.Name = "PagPrincipal";
            this.PagPrincipal.Padding = new System.Windows.Forms.Padding(3);
            this.PagPrincipal.Text = "Financeiro";
            this.PagPrincipal.UseVisualStyleBackColor = true;
            // 
            // PagFoto
            // 
            this.PagFoto.Controls.Add(this.picFoto);
            this.PagFoto.Name = "PagFoto";
            this.PagFoto.Padding = new System.Windows.Forms.Padding(3);
            this.PagFoto.Text = "Foto";
            this.PagFoto.UseVisualStyleBackColor = true;
            // 
            // lblPeriodo
            // 
            this.lblPeriodo.AutoSize = true;
            this.lblPeriodo.Location = new System.Drawing.Point(6, 12);
            this.lblPeriodo.Name = "lblPeriodo";
            this.lblPeriodo.Text = "Período:";
            // 
            // cbPeriodo
            // 
            this.cbPeriodo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPeriodo.Items.AddRange(new object[] { "Competência", "Exercício", "Todo o histórico" });
            this.cbPeriodo.Location = new System.Drawing.Point(70, 8);
            this.cbPeriodo.Name = "cbPeriodo";
            this.cbPeriodo.Size = new System.Drawing.Size(160, 24);
            this.cbPeriodo.TabIndex = 0;
            this.cbPeriodo.SelectedIndexChanged += new System.EventHandler(this.cbPeriodo_SelectedIndexChanged);
            // 
            // lblCompet
            // 
            this.lblCompet.AutoSize = true;
            this.lblCompet.Location = new System.Drawing.Point(244, 12);
            this.lblCompet.Name = "lblCompet";
            this.lblCompet.Text = "Competência:";
            // 
            // edtCompet
            // 
            this.edtCompet.Location = new System.Drawing.Point(334, 8);
            this.edtCompet.Mask = "00/0000";
            this.edtCompet.Name = "edtCompet";
            this.edtCompet.Size = new System.Drawing.Size(70, 23);
            this.edtCompet.TabIndex = 1;
            // 
            // btnConsultar
            // 
            this.btnConsultar.Location = new System.Drawing.Point(414, 6);
            this.btnConsultar.Name = "btnConsultar";
            this.btnConsultar.Size = new System.Drawing.Size(110, 27);
            this.btnConsultar.TabIndex = 2;
            this.btnConsultar.Text = "&Consultar";
            this.btnConsultar.UseVisualStyleBackColor = true;
            this.btnConsultar.Click += new System.EventHandler(this.btnConsultar_Click);
            // 
            // listResumos
            // 
            this.listResumos.AllowUserToAddRows = false;
            this.listResumos.AllowUserToDeleteRows = false;
            this.listResumos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listResumos.Location = new System.Drawing.Point(6, 40);
            this.listResumos.MultiSelect = false;
            this.listResumos.Name = "listResumos";
            this.listResumos.ReadOnly = true;
            this.listResumos.RowHeadersWidth = 25;
            this.listResumos.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listResumos.Size = new System.Drawing.Size(760, 180);
            this.listResumos.TabIndex = 3;
            this.listResumos.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.listResumos_CellEnter);
            // 
            // listItens
            // 
            this.listItens.AllowUserToAddRows = false;
            this.listItens.AllowUserToDeleteRows = false;
            this.listItens.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listItens.Location = new System.Drawing.Point(6, 226);
            this.listItens.MultiSelect = false;
            this.listItens.Name = "listItens";
            this.listItens.ReadOnly = true;
            this.listItens.RowHeadersWidth = 25;
            this.listItens.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.listItens.Size = new System.Drawing.Size(760, 170);
            this.listItens.TabIndex = 4;
            // 
            // lblTotais
            // 
            this.lblTotais.Location = new System.Drawing.Point(6, 402);
            this.lblTotais.Name = "lblTotais";
            this.lblTotais.Size = new System.Drawing.Size(760, 20);
            this.lblTotais.Text = "";
            // 
            // btnCtChq
            // 
            this.btnCtChq.Location = new System.Drawing.Point(436, 424);
            this.btnCtChq.Name = "btnCtChq";
            this.btnCtChq.Size = new System.Drawing.Size(160, 27);
            this.btnCtChq.TabIndex = 5;
            this.btnCtChq.Text = "Contra-c&heque (PDF)";
            this.btnCtChq.UseVisualStyleBackColor = true;
            this.btnCtChq.Click += new System.EventHandler(this.btnCtChq_Click);
            // 
            // btnExcel
            // 
            this.btnExcel.Location = new System.Drawing.Point(606, 424);
            this.btnExcel.Name = "btnExcel";
            this.btnExcel.Size = new System.Drawing.Size(160, 27);
            this.btnExcel.TabIndex = 6;
            this.btnExcel.Text = "E&xportar p/ Excel";
            this.btnExcel.UseVisualStyleBackColor = true;
            this.btnExcel.Click += new System.EventHandler(this.btnExcel_Click);
            // 
            // btnSelecRF
            // 
            this.btnSelecRF.Location = new System.Drawing.Point(520, 5);
            this.btnSelecRF.Name = "btnSelecRF";
            this.btnSelecRF.Size = new System.Drawing.Size(170, 27);
            this.btnSelecRF.TabIndex = 7;
            this.btnSelecRF.Text = "&Selecionar esse resumo";
            this.btnSelecRF.UseVisualStyleBackColor = true;
            this.btnSelecRF.Visible = false;
            this.btnSelecRF.Click += new System.EventHandler(this.btnSelecRF_Click);
            // 
            // picFoto
            // 
            this.picFoto.Location = new System.Drawing.Point(20, 20);
            this.picFoto.Name = "picFoto";
            this.picFoto.Size = new System.Drawing.Size(240, 300);
            this.picFoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picFoto.TabStop = false;
            // 
            // frmFinanceiro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 566);
            this.Name = "frmFinanceiro";
            this.Text = "Financeiro do Servidor";
            this.Shown += new System.EventHandler(this.frmFinanceiro_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.PagPrincipal.ResumeLayout(false);
            this.PagPrincipal.PerformLayout();
            this.PagFoto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listResumos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listItens)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFoto)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblServ;
        public System.Windows.Forms.Label lblAviso;
        private System.Windows.Forms.TabControl tabControl1;
        public System.Windows.Forms.TabPage PagPrincipal;
        private System.Windows.Forms.TabPage PagFoto;
        private System.Windows.Forms.Label lblPeriodo;
        private System.Windows.Forms.ComboBox cbPeriodo;
        private System.Windows.Forms.Label lblCompet;
        private System.Windows.Forms.MaskedTextBox edtCompet;
        private System.Windows.Forms.Button btnConsultar;
        private System.Windows.Forms.DataGridView listResumos;
        private System.Windows.Forms.DataGridView listItens;
        private System.Windows.Forms.Label lblTotais;
        private System.Windows.Forms.Button btnCtChq;
        private System.Windows.Forms.Button btnExcel;
        public System.Windows.Forms.Button btnSelecRF;
        private System.Windows.Forms.PictureBox picFoto;
    }
}
