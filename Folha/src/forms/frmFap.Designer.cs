using System.Windows.Forms;
namespace Folha.forms
{
    partial class frmFap
    {
        private System.Windows.Forms.DataGridView lista;
        private System.Windows.Forms.Button btnExcFx;
        private System.Windows.Forms.Button btnAlterar;
        private System.Windows.Forms.Button btnNovFap;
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
            this.lista = new System.Windows.Forms.DataGridView();
            this.btnNovFap = new System.Windows.Forms.Button();
            this.btnAlterar = new System.Windows.Forms.Button();
            this.btnExcFx = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lista)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(382, -18);
            this.btnOk.Margin = new System.Windows.Forms.Padding(5);
            this.btnOk.Visible = false;
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(523, 5);
            this.btnFechar.Margin = new System.Windows.Forms.Padding(5);
            this.btnFechar.Size = new System.Drawing.Size(102, 27);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnExcFx);
            this.panel2.Controls.Add(this.btnAlterar);
            this.panel2.Controls.Add(this.btnNovFap);
            this.panel2.Location = new System.Drawing.Point(5, 310);
            this.panel2.Margin = new System.Windows.Forms.Padding(5);
            this.panel2.Size = new System.Drawing.Size(632, 39);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.btnNovFap, 0);
            this.panel2.Controls.SetChildIndex(this.btnAlterar, 0);
            this.panel2.Controls.SetChildIndex(this.btnExcFx, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lista);
            this.panel1.Margin = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(632, 295);
            // 
            // lista
            // 
            this.lista.AllowUserToAddRows = false;
            this.lista.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lista.Location = new System.Drawing.Point(6, 7);
            this.lista.Margin = new System.Windows.Forms.Padding(4);
            this.lista.MultiSelect = false;
            this.lista.Name = "lista";
            this.lista.ReadOnly = true;
            this.lista.RowHeadersWidth = 25;
            this.lista.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.lista.Size = new System.Drawing.Size(618, 278);
            this.lista.TabIndex = 11;
            this.lista.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.lista_CellFormatting);
            // 
            // btnNovFap
            // 
            this.btnNovFap.Location = new System.Drawing.Point(215, 5);
            this.btnNovFap.Margin = new System.Windows.Forms.Padding(4);
            this.btnNovFap.Name = "btnNovFap";
            this.btnNovFap.Size = new System.Drawing.Size(102, 27);
            this.btnNovFap.TabIndex = 21;
            this.btnNovFap.Text = "Nova FAP";
            this.btnNovFap.UseVisualStyleBackColor = true;
            this.btnNovFap.Click += new System.EventHandler(this.btnNovFap_Click);
            // 
            // btnAlterar
            // 
            this.btnAlterar.Location = new System.Drawing.Point(319, 5);
            this.btnAlterar.Margin = new System.Windows.Forms.Padding(4);
            this.btnAlterar.Name = "btnAlterar";
            this.btnAlterar.Size = new System.Drawing.Size(102, 27);
            this.btnAlterar.TabIndex = 23;
            this.btnAlterar.Text = "Alterar";
            this.btnAlterar.UseVisualStyleBackColor = true;
            this.btnAlterar.Click += new System.EventHandler(this.btnAlterar_Click);
            // 
            // btnExcFx
            // 
            this.btnExcFx.Location = new System.Drawing.Point(421, 5);
            this.btnExcFx.Margin = new System.Windows.Forms.Padding(4);
            this.btnExcFx.Name = "btnExcFx";
            this.btnExcFx.Size = new System.Drawing.Size(102, 27);
            this.btnExcFx.TabIndex = 24;
            this.btnExcFx.Text = "Excluir";
            this.btnExcFx.UseVisualStyleBackColor = true;
            this.btnExcFx.Click += new System.EventHandler(this.btnExcFx_Click);
            // 
            // frmFap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(643, 356);
            this.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.Name = "frmFap";
            this.Text = "Tabela de FAPs Local";
            this.Shown += new System.EventHandler(this.frmFap_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lista)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
