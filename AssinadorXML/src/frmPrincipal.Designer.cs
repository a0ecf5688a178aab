namespace AssinadorXML {
    partial class FrmPrincipal {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button bntAssinar;
        private System.Windows.Forms.Button btnValidarAssinatura;
        private System.Windows.Forms.Label lblCaminho;
        private System.Windows.Forms.OpenFileDialog ofdArquivoXML;
        private System.Windows.Forms.Label lblRetEnv;
        private System.Windows.Forms.Label lblRetProcess;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnVerRetorn;
        private System.Windows.Forms.DataGridView listEnvios;
        private System.Windows.Forms.Button btnVerDiret;
        private System.Windows.Forms.Label lblArqCurr;
        private System.Windows.Forms.DataGridView listOcorrenc;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ProgressBar progresso;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lblStatus;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">verdade se for necessário descartar os recursos gerenciados; caso contrário, falso.</param>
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
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.bntAssinar = new System.Windows.Forms.Button();
            this.btnValidarAssinatura = new System.Windows.Forms.Button();
            this.lblCaminho = new System.Windows.Forms.Label();
            this.ofdArquivoXML = new System.Windows.Forms.OpenFileDialog();
            this.lblRetEnv = new System.Windows.Forms.Label();
            this.lblRetProcess = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnVerRetorn = new System.Windows.Forms.Button();
            this.listEnvios = new System.Windows.Forms.DataGridView();
            this.btnVerDiret = new System.Windows.Forms.Button();
            this.lblArqCurr = new System.Windows.Forms.Label();
            this.listOcorrenc = new System.Windows.Forms.DataGridView();
            this.label3 = new System.Windows.Forms.Label();
            this.progresso = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblStatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.listEnvios)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listOcorrenc)).BeginInit();
            this.SuspendLayout();
            // 
            // bntAssinar
            // 
            this.bntAssinar.Location = new System.Drawing.Point(936, 227);
            this.bntAssinar.Margin = new System.Windows.Forms.Padding(4);
            this.bntAssinar.Name = "bntAssinar";
            this.bntAssinar.Size = new System.Drawing.Size(100, 28);
            this.bntAssinar.TabIndex = 0;
            this.bntAssinar.TabStop = false;
            this.bntAssinar.Text = "Assinar";
            this.bntAssinar.UseVisualStyleBackColor = true;
            this.bntAssinar.Click += new System.EventHandler(this.bntAssinar_Click);
            // 
            // btnValidarAssinatura
            // 
            this.btnValidarAssinatura.Location = new System.Drawing.Point(277, -11);
            this.btnValidarAssinatura.Margin = new System.Windows.Forms.Padding(4);
            this.btnValidarAssinatura.Name = "btnValidarAssinatura";
            this.btnValidarAssinatura.Size = new System.Drawing.Size(136, 28);
            this.btnValidarAssinatura.TabIndex = 1;
            this.btnValidarAssinatura.Text = "Validar Assinatura";
            this.btnValidarAssinatura.UseVisualStyleBackColor = true;
            this.btnValidarAssinatura.Visible = false;
            this.btnValidarAssinatura.Click += new System.EventHandler(this.btnValidarAssinatura_Click);
            // 
            // lblCaminho
            // 
            this.lblCaminho.AutoSize = true;
            this.lblCaminho.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCaminho.Location = new System.Drawing.Point(18, 8);
            this.lblCaminho.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCaminho.Name = "lblCaminho";
            this.lblCaminho.Size = new System.Drawing.Size(162, 21);
            this.lblCaminho.TabIndex = 3;
            this.lblCaminho.Text = "Arquivos para envio:";
            // 
            // ofdArquivoXML
            // 
            this.ofdArquivoXML.FileName = "evento.xml";
            // 
            // lblRetEnv
            // 
            this.lblRetEnv.Location = new System.Drawing.Point(18, 281);
            this.lblRetEnv.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRetEnv.Name = "lblRetEnv";
            this.lblRetEnv.Size = new System.Drawing.Size(410, 37);
            this.lblRetEnv.TabIndex = 171;
            this.lblRetEnv.Text = "Status do Envio";
            // 
            // lblRetProcess
            // 
            this.lblRetProcess.Location = new System.Drawing.Point(436, 281);
            this.lblRetProcess.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRetProcess.Name = "lblRetProcess";
            this.lblRetProcess.Size = new System.Drawing.Size(600, 37);
            this.lblRetProcess.TabIndex = 172;
            this.lblRetProcess.Text = "Status do processamento";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(18, 262);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 17);
            this.label1.TabIndex = 174;
            this.label1.Text = "Status do Envio:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(436, 262);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(198, 17);
            this.label2.TabIndex = 175;
            this.label2.Text = "Status do Processamento:";
            // 
            // btnVerRetorn
            // 
            this.btnVerRetorn.Location = new System.Drawing.Point(797, 227);
            this.btnVerRetorn.Name = "btnVerRetorn";
            this.btnVerRetorn.Size = new System.Drawing.Size(140, 28);
            this.btnVerRetorn.TabIndex = 177;
            this.btnVerRetorn.TabStop = false;
            this.btnVerRetorn.Text = "Buscar retornos";
            this.btnVerRetorn.UseVisualStyleBackColor = true;
            this.btnVerRetorn.Click += new System.EventHandler(this.btnVerRetorn_Click);
            // 
            // listEnvios
            // 
            this.listEnvios.AllowUserToAddRows = false;
            this.listEnvios.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listEnvios.Location = new System.Drawing.Point(21, 33);
            this.listEnvios.Margin = new System.Windows.Forms.Padding(4);
            this.listEnvios.Name = "listEnvios";
            this.listEnvios.ReadOnly = true;
            this.listEnvios.RowHeadersWidth = 25;
            this.listEnvios.Size = new System.Drawing.Size(1015, 189);
            this.listEnvios.TabIndex = 178;
            this.listEnvios.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.listEnvios_CellEnter);
            // 
            // btnVerDiret
            // 
            this.btnVerDiret.Enabled = false;
            this.btnVerDiret.Location = new System.Drawing.Point(21, 227);
            this.btnVerDiret.Margin = new System.Windows.Forms.Padding(4);
            this.btnVerDiret.Name = "btnVerDiret";
            this.btnVerDiret.Size = new System.Drawing.Size(100, 28);
            this.btnVerDiret.TabIndex = 179;
            this.btnVerDiret.TabStop = false;
            this.btnVerDiret.Text = "Abrir pasta";
            this.btnVerDiret.UseVisualStyleBackColor = true;
            this.btnVerDiret.Click += new System.EventHandler(this.btnVerDiret_Click);
            // 
            // lblArqCurr
            // 
            this.lblArqCurr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArqCurr.Location = new System.Drawing.Point(128, 222);
            this.lblArqCurr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblArqCurr.Name = "lblArqCurr";
            this.lblArqCurr.Size = new System.Drawing.Size(672, 34);
            this.lblArqCurr.TabIndex = 180;
            this.lblArqCurr.Text = "Status do Envio:";
            this.lblArqCurr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listOcorrenc
            // 
            this.listOcorrenc.AllowUserToAddRows = false;
            this.listOcorrenc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listOcorrenc.Location = new System.Drawing.Point(21, 326);
            this.listOcorrenc.Margin = new System.Windows.Forms.Padding(4);
            this.listOcorrenc.Name = "listOcorrenc";
            this.listOcorrenc.ReadOnly = true;
            this.listOcorrenc.RowHeadersWidth = 25;
            this.listOcorrenc.Size = new System.Drawing.Size(1015, 235);
            this.listOcorrenc.TabIndex = 181;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(19, 305);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(101, 17);
            this.label3.TabIndex = 182;
            this.label3.Text = "Ocorrências:";
            // 
            // progresso
            // 
            this.progresso.ForeColor = System.Drawing.Color.Blue;
            this.progresso.Location = new System.Drawing.Point(210, 4);
            this.progresso.Name = "progresso";
            this.progresso.Size = new System.Drawing.Size(756, 23);
            this.progresso.TabIndex = 184;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.Color.Green;
            this.lblStatus.Location = new System.Drawing.Point(21, 568);
            this.lblStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(1015, 19);
            this.lblStatus.TabIndex = 185;
            this.lblStatus.Text = "Aguardando a assinatura com certificado digital";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1049, 592);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.progresso);
            this.Controls.Add(this.listEnvios);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.listOcorrenc);
            this.Controls.Add(this.lblArqCurr);
            this.Controls.Add(this.btnVerDiret);
            this.Controls.Add(this.btnVerRetorn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblRetProcess);
            this.Controls.Add(this.lblRetEnv);
            this.Controls.Add(this.lblCaminho);
            this.Controls.Add(this.btnValidarAssinatura);
            this.Controls.Add(this.bntAssinar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPrincipal";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SYRELIN Soluções - Assinador XML";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPrincipal_FormClosing);
            this.Shown += new System.EventHandler(this.FrmPrincipal_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.listEnvios)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listOcorrenc)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
