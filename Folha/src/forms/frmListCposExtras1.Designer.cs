using System;
namespace Folha.forms
{
    public partial class frmListCposExtras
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
            this.listCpos = new System.Windows.Forms.DataGridView();
            this.btnNovCampo = new System.Windows.Forms.Button();
            this.btnExcCampo = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listCpos)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(420, 5);
            this.btnOk.Size = new System.Drawing.Size(175, 27);
            this.btnOk.Text = "&Alterar selecionado";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(599, 5);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnExcCampo);
            this.panel2.Controls.Add(this.btnNovCampo);
            this.panel2.Location = new System.Drawing.Point(5, 388);
            this.panel2.Size = new System.Drawing.Size(703, 38);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.btnNovCampo, 0);
            this.panel2.Controls.SetChildIndex(this.btnExcCampo, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listCpos);
            this.panel1.Size = new System.Drawing.Size(703, 376);
            // 
            // listCpos
            // 
            this.listCpos.AllowUserToAddRows = false;
            this.listCpos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listCpos.Location = new System.Drawing.Point(4, 3);
            this.listCpos.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.listCpos.MultiSelect = false;
            this.listCpos.Name = "listCpos";
            this.listCpos.ReadOnly = true;
            this.listCpos.RowHeadersWidth = 25;
            this.listCpos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.listCpos.Size = new System.Drawing.Size(693, 368);
            this.listCpos.TabIndex = 20;
            this.listCpos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.listCpos_CellDoubleClick);
            // 
            // btnNovCampo
            // 
            this.btnNovCampo.Location = new System.Drawing.Point(4, 4);
            this.btnNovCampo.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnNovCampo.Name = "btnNovCampo";
            this.btnNovCampo.Size = new System.Drawing.Size(152, 27);
            this.btnNovCampo.TabIndex = 24;
            this.btnNovCampo.Text = "Novo/Alt Campo";
            this.btnNovCampo.UseVisualStyleBackColor = true;
            this.btnNovCampo.Click += new System.EventHandler(this.btnNovCampo_Click);
            // 
            // btnExcCampo
            // 
            this.btnExcCampo.Enabled = false;
            this.btnExcCampo.Location = new System.Drawing.Point(152, 4);
            this.btnExcCampo.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnExcCampo.Name = "btnExcCampo";
            this.btnExcCampo.Size = new System.Drawing.Size(152, 27);
            this.btnExcCampo.TabIndex = 25;
            this.btnExcCampo.Text = "Excluir Campo";
            this.btnExcCampo.UseVisualStyleBackColor = true;
            this.btnExcCampo.Click += new System.EventHandler(this.btnExcCampo_Click);
            // 
            // frmListCposExtras
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(714, 431);
            this.Name = "frmListCposExtras";
            this.Text = "Assistente de Campos Extras";
            this.Shown += new System.EventHandler(this.frmListCposExtras_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listCpos)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView listCpos;
        private System.Windows.Forms.Button btnNovCampo;
        private System.Windows.Forms.Button btnExcCampo;
    }
}
