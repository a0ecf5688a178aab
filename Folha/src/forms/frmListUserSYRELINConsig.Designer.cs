namespace Folha.forms
{
    partial class frmListUserSYRELINConsig
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.listUsers = new System.Windows.Forms.DataGridView();
            this.btnAltUsuar = new System.Windows.Forms.Button();
            this.btnNovUsuar = new System.Windows.Forms.Button();
            this.btnExcUsuar = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.listConvUser = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSincConv = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listConvUser)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Enabled = false;
            this.btnOk.Location = new System.Drawing.Point(904, 5);
            this.btnOk.Margin = new System.Windows.Forms.Padding(5);
            this.btnOk.Size = new System.Drawing.Size(103, 27);
            this.btnOk.Visible = false;
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(1014, 5);
            this.btnFechar.Margin = new System.Windows.Forms.Padding(5);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(5, 504);
            this.panel2.Margin = new System.Windows.Forms.Padding(5);
            this.panel2.Size = new System.Drawing.Size(1118, 38);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSincConv);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.listConvUser);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btnExcUsuar);
            this.panel1.Controls.Add(this.btnAltUsuar);
            this.panel1.Controls.Add(this.btnNovUsuar);
            this.panel1.Controls.Add(this.listUsers);
            this.panel1.Margin = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(1118, 491);
            // 
            // listUsers
            // 
            this.listUsers.AllowUserToAddRows = false;
            this.listUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listUsers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listUsers.Location = new System.Drawing.Point(8, 30);
            this.listUsers.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.listUsers.Name = "listUsers";
            this.listUsers.ReadOnly = true;
            this.listUsers.RowHeadersWidth = 25;
            this.listUsers.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.listUsers.Size = new System.Drawing.Size(681, 422);
            this.listUsers.TabIndex = 99;
            this.listUsers.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.listUsers_CellClick);
            // 
            // btnAltUsuar
            // 
            this.btnAltUsuar.Enabled = false;
            this.btnAltUsuar.Location = new System.Drawing.Point(449, 457);
            this.btnAltUsuar.Margin = new System.Windows.Forms.Padding(4);
            this.btnAltUsuar.Name = "btnAltUsuar";
            this.btnAltUsuar.Size = new System.Drawing.Size(118, 27);
            this.btnAltUsuar.TabIndex = 101;
            this.btnAltUsuar.TabStop = false;
            this.btnAltUsuar.Text = "Alterar atual";
            this.btnAltUsuar.UseVisualStyleBackColor = true;
            this.btnAltUsuar.Click += new System.EventHandler(this.btnAltUsuar_Click);
            // 
            // btnNovUsuar
            // 
            this.btnNovUsuar.Location = new System.Drawing.Point(342, 457);
            this.btnNovUsuar.Margin = new System.Windows.Forms.Padding(4);
            this.btnNovUsuar.Name = "btnNovUsuar";
            this.btnNovUsuar.Size = new System.Drawing.Size(103, 27);
            this.btnNovUsuar.TabIndex = 100;
            this.btnNovUsuar.TabStop = false;
            this.btnNovUsuar.Text = "Novo";
            this.btnNovUsuar.UseVisualStyleBackColor = true;
            this.btnNovUsuar.Click += new System.EventHandler(this.btnNovUsuar_Click);
            // 
            // btnExcUsuar
            // 
            this.btnExcUsuar.Enabled = false;
            this.btnExcUsuar.Location = new System.Drawing.Point(571, 457);
            this.btnExcUsuar.Margin = new System.Windows.Forms.Padding(4);
            this.btnExcUsuar.Name = "btnExcUsuar";
            this.btnExcUsuar.Size = new System.Drawing.Size(118, 27);
            this.btnExcUsuar.TabIndex = 102;
            this.btnExcUsuar.TabStop = false;
            this.btnExcUsuar.Text = "Excluir atual";
            this.btnExcUsuar.UseVisualStyleBackColor = true;
            this.btnExcUsuar.Click += new System.EventHandler(this.btnExcUsuar_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(703, 6);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(236, 21);
            this.label2.TabIndex = 105;
            this.label2.Text = "Convênio(s) associado(s):";
            // 
            // listConvUser
            // 
            this.listConvUser.AllowUserToAddRows = false;
            this.listConvUser.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listConvUser.Location = new System.Drawing.Point(703, 30);
            this.listConvUser.Margin = new System.Windows.Forms.Padding(4);
            this.listConvUser.Name = "listConvUser";
            this.listConvUser.ReadOnly = true;
            this.listConvUser.RowHeadersWidth = 25;
            this.listConvUser.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.listConvUser.Size = new System.Drawing.Size(404, 422);
            this.listConvUser.TabIndex = 106;
            this.listConvUser.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.listConvUser_CellClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(181, 21);
            this.label1.TabIndex = 107;
            this.label1.Text = "Relação de usuários";
            // 
            // btnSincConv
            // 
            this.btnSincConv.Enabled = false;
            this.btnSincConv.Location = new System.Drawing.Point(888, 457);
            this.btnSincConv.Margin = new System.Windows.Forms.Padding(4);
            this.btnSincConv.Name = "btnSincConv";
            this.btnSincConv.Size = new System.Drawing.Size(219, 27);
            this.btnSincConv.TabIndex = 108;
            this.btnSincConv.TabStop = false;
            this.btnSincConv.Text = "&Sincronizar os convênios";
            this.btnSincConv.UseVisualStyleBackColor = true;
            this.btnSincConv.Click += new System.EventHandler(this.btnSincConv_Click);
            // 
            // frmListUserSYRELINConsig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1129, 546);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "frmListUserSYRELINConsig";
            this.Text = "Usuários do SYRELIN Consignação On-Line";
            this.Shown += new System.EventHandler(this.frmListUserSYRELINConsig_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listConvUser)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView listUsers;
        private System.Windows.Forms.Button btnExcUsuar;
        private System.Windows.Forms.Button btnAltUsuar;
        private System.Windows.Forms.Button btnNovUsuar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView listConvUser;
        private System.Windows.Forms.Button btnSincConv;
        private System.Windows.Forms.Label label1;
    }
}
