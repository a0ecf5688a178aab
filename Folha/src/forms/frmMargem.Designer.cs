namespace Folha.forms
{
    partial class frmMargem
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbOpc = new System.Windows.Forms.GroupBox();
            this.edtCompet = new System.Windows.Forms.MaskedTextBox();
            this.rb_folha = new System.Windows.Forms.RadioButton();
            this.rb_evtFixo = new System.Windows.Forms.RadioButton();
            this.btnEfetCalc = new System.Windows.Forms.Button();
            this.listDetalhes = new System.Windows.Forms.DataGridView();
            this.btnExpExcel = new System.Windows.Forms.Button();
            this.btnEvtConfMarg = new System.Windows.Forms.Button();
            this.btnSetConfMarg = new System.Windows.Forms.Button();
            this.chBxEnvZerad = new System.Windows.Forms.CheckBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbOpc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listDetalhes)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(684, 5);
            this.btnOk.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.btnOk.Size = new System.Drawing.Size(200, 27);
            this.btnOk.Text = "&Enviar ao servidor";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(887, 5);
            this.btnFechar.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.btnFechar.Size = new System.Drawing.Size(97, 27);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chBxEnvZerad);
            this.panel2.Controls.Add(this.btnExpExcel);
            this.panel2.Location = new System.Drawing.Point(5, 564);
            this.panel2.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.panel2.Size = new System.Drawing.Size(990, 38);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.btnExpExcel, 0);
            this.panel2.Controls.SetChildIndex(this.chBxEnvZerad, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSetConfMarg);
            this.panel1.Controls.Add(this.btnEvtConfMarg);
            this.panel1.Controls.Add(this.listDetalhes);
            this.panel1.Controls.Add(this.btnEfetCalc);
            this.panel1.Controls.Add(this.gbOpc);
            this.panel1.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.panel1.Size = new System.Drawing.Size(990, 551);
            // 
            // gbOpc
            // 
            this.gbOpc.Controls.Add(this.edtCompet);
            this.gbOpc.Controls.Add(this.rb_folha);
            this.gbOpc.Controls.Add(this.rb_evtFixo);
            this.gbOpc.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbOpc.Location = new System.Drawing.Point(9, 7);
            this.gbOpc.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbOpc.Name = "gbOpc";
            this.gbOpc.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbOpc.Size = new System.Drawing.Size(398, 50);
            this.gbOpc.TabIndex = 96;
            this.gbOpc.TabStop = false;
            this.gbOpc.Text = "Calcular a margem através:";
            // 
            // edtCompet
            // 
            this.edtCompet.Location = new System.Drawing.Point(311, 16);
            this.edtCompet.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.edtCompet.Mask = "99/9999";
            this.edtCompet.Name = "edtCompet";
            this.edtCompet.Size = new System.Drawing.Size(80, 27);
            this.edtCompet.TabIndex = 21;
            // 
            // rb_folha
            // 
            this.rb_folha.AutoSize = true;
            this.rb_folha.Checked = true;
            this.rb_folha.Location = new System.Drawing.Point(175, 21);
            this.rb_folha.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rb_folha.Name = "rb_folha";
            this.rb_folha.Size = new System.Drawing.Size(136, 25);
            this.rb_folha.TabIndex = 1;
            this.rb_folha.TabStop = true;
            this.rb_folha.Text = "Folha do mês:";
            this.rb_folha.UseVisualStyleBackColor = true;
            // 
            // rb_evtFixo
            // 
            this.rb_evtFixo.AutoSize = true;
            this.rb_evtFixo.Location = new System.Drawing.Point(11, 21);
            this.rb_evtFixo.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rb_evtFixo.Name = "rb_evtFixo";
            this.rb_evtFixo.Size = new System.Drawing.Size(162, 25);
            this.rb_evtFixo.TabIndex = 0;
            this.rb_evtFixo.Text = "Dos eventos fixos";
            this.rb_evtFixo.UseVisualStyleBackColor = true;
            // 
            // btnEfetCalc
            // 
            this.btnEfetCalc.Location = new System.Drawing.Point(416, 22);
            this.btnEfetCalc.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnEfetCalc.Name = "btnEfetCalc";
            this.btnEfetCalc.Size = new System.Drawing.Size(115, 27);
            this.btnEfetCalc.TabIndex = 97;
            this.btnEfetCalc.Text = "Calcular";
            this.btnEfetCalc.UseVisualStyleBackColor = true;
            this.btnEfetCalc.Click += new System.EventHandler(this.btnEfetCalc_Click);
            // 
            // listDetalhes
            // 
            this.listDetalhes.AllowUserToAddRows = false;
            this.listDetalhes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listDetalhes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listDetalhes.Location = new System.Drawing.Point(9, 62);
            this.listDetalhes.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.listDetalhes.Name = "listDetalhes";
            this.listDetalhes.ReadOnly = true;
            this.listDetalhes.RowHeadersWidth = 25;
            this.listDetalhes.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.listDetalhes.Size = new System.Drawing.Size(974, 482);
            this.listDetalhes.TabIndex = 98;
            // 
            // btnExpExcel
            // 
            this.btnExpExcel.Enabled = false;
            this.btnExpExcel.Location = new System.Drawing.Point(9, 5);
            this.btnExpExcel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnExpExcel.Name = "btnExpExcel";
            this.btnExpExcel.Size = new System.Drawing.Size(197, 27);
            this.btnExpExcel.TabIndex = 98;
            this.btnExpExcel.Text = "Exportar a Relação";
            this.btnExpExcel.UseVisualStyleBackColor = true;
            this.btnExpExcel.Click += new System.EventHandler(this.btnExpExcel_Click);
            // 
            // btnEvtConfMarg
            // 
            this.btnEvtConfMarg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEvtConfMarg.Location = new System.Drawing.Point(663, 4);
            this.btnEvtConfMarg.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnEvtConfMarg.Name = "btnEvtConfMarg";
            this.btnEvtConfMarg.Size = new System.Drawing.Size(321, 27);
            this.btnEvtConfMarg.TabIndex = 99;
            this.btnEvtConfMarg.TabStop = false;
            this.btnEvtConfMarg.Text = "Eventos configuráveis como Margem";
            this.btnEvtConfMarg.UseVisualStyleBackColor = true;
            this.btnEvtConfMarg.Click += new System.EventHandler(this.btnEvtConfMarg_Click);
            // 
            // btnSetConfMarg
            // 
            this.btnSetConfMarg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetConfMarg.Location = new System.Drawing.Point(663, 30);
            this.btnSetConfMarg.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSetConfMarg.Name = "btnSetConfMarg";
            this.btnSetConfMarg.Size = new System.Drawing.Size(321, 27);
            this.btnSetConfMarg.TabIndex = 100;
            this.btnSetConfMarg.TabStop = false;
            this.btnSetConfMarg.Text = "Vínculos configurados para exibir";
            this.btnSetConfMarg.UseVisualStyleBackColor = true;
            this.btnSetConfMarg.Click += new System.EventHandler(this.btnSetConfMarg_Click);
            // 
            // chBxEnvZerad
            // 
            this.chBxEnvZerad.AutoSize = true;
            this.chBxEnvZerad.Checked = true;
            this.chBxEnvZerad.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBxEnvZerad.Location = new System.Drawing.Point(223, 6);
            this.chBxEnvZerad.Name = "chBxEnvZerad";
            this.chBxEnvZerad.Size = new System.Drawing.Size(427, 25);
            this.chBxEnvZerad.TabIndex = 99;
            this.chBxEnvZerad.Text = "Enviar zerados e/ou negativos no arquivo de margem";
            this.chBxEnvZerad.UseVisualStyleBackColor = true;
            // 
            // frmMargem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1001, 606);
            this.Margin = new System.Windows.Forms.Padding(7);
            this.MaximizeBox = true;
            this.Name = "frmMargem";
            this.Text = "Assistente para ajuste de margem";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMargem_FormClosing);
            this.Shown += new System.EventHandler(this.frmMargem_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMargem_KeyDown);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.gbOpc.ResumeLayout(false);
            this.gbOpc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listDetalhes)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
