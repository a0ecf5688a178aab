namespace Folha.forms
{
    partial class frmEvrAfast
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEvrAfast));
            this.edtDescAfast = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.btnAfast = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtCodAfast = new System.Windows.Forms.TextBox();
            this.listaEvent = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.listaRPMEvent = new System.Windows.Forms.DataGridView();
            this.btnConfEvt = new System.Windows.Forms.Button();
            this.btnConfCodInter = new System.Windows.Forms.Button();
            this.gbDetFolhas = new System.Windows.Forms.GroupBox();
            this.rbTpCalc_Media = new System.Windows.Forms.RadioButton();
            this.rbTpCalc_Compet = new System.Windows.Forms.RadioButton();
            this.rbTpCalc_EvFixo = new System.Windows.Forms.RadioButton();
            this.btnConfAjuCust = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.listaAjuCust = new System.Windows.Forms.DataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbExib_NaoMod = new System.Windows.Forms.RadioButton();
            this.rbExib_SubVct = new System.Windows.Forms.RadioButton();
            this.rbExib_EvtUnic = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnAbCad = new System.Windows.Forms.Button();
            this.btnSalvAlter = new System.Windows.Forms.Button();
            this.chBxIgnParc = new System.Windows.Forms.CheckBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listaEvent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listaRPMEvent)).BeginInit();
            this.gbDetFolhas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listaAjuCust)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(803, 5);
            this.btnOk.Visible = false;
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(903, 5);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(5, 613);
            this.panel2.Size = new System.Drawing.Size(1007, 38);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.btnConfAjuCust);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.listaAjuCust);
            this.panel1.Controls.Add(this.btnConfCodInter);
            this.panel1.Controls.Add(this.btnConfEvt);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.listaRPMEvent);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.listaEvent);
            this.panel1.Size = new System.Drawing.Size(1007, 722);
            // 
            // edtDescAfast
            // 
            this.edtDescAfast.Location = new System.Drawing.Point(86, 43);
            this.edtDescAfast.Margin = new System.Windows.Forms.Padding(4);
            this.edtDescAfast.Name = "edtDescAfast";
            this.edtDescAfast.ReadOnly = true;
            this.edtDescAfast.Size = new System.Drawing.Size(519, 27);
            this.edtDescAfast.TabIndex = 103;
            this.edtDescAfast.TabStop = false;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(7, 20);
            this.label37.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(171, 21);
            this.label37.TabIndex = 104;
            this.label37.Text = "Tipo de Afastamento:";
            // 
            // btnAfast
            // 
            this.btnAfast.CpoCodigo = null;
            this.btnAfast.CpoDescricao = null;
            this.btnAfast.Image = ((System.Drawing.Image)(resources.GetObject("btnAfast.Image")));
            this.btnAfast.IndxCpoCodRet = 0;
            this.btnAfast.IndxCpoDescRet = 0;
            this.btnAfast.Location = new System.Drawing.Point(179, 14);
            this.btnAfast.Margin = new System.Windows.Forms.Padding(4);
            this.btnAfast.Name = "btnAfast";
            this.btnAfast.ObjConsSimples = null;
            this.btnAfast.ObjConsulta = null;
            this.btnAfast.Objetos = null;
            this.btnAfast.Size = new System.Drawing.Size(30, 27);
            this.btnAfast.TabIndex = 105;
            this.btnAfast.TabStop = false;
            this.btnAfast.UseVisualStyleBackColor = true;
            this.btnAfast.WherCons = "";
            this.btnAfast.Click += new System.EventHandler(this.btnAfast_Click);
            // 
            // edtCodAfast
            // 
            this.edtCodAfast.Location = new System.Drawing.Point(12, 43);
            this.edtCodAfast.Margin = new System.Windows.Forms.Padding(4);
            this.edtCodAfast.Name = "edtCodAfast";
            this.edtCodAfast.ReadOnly = true;
            this.edtCodAfast.Size = new System.Drawing.Size(75, 27);
            this.edtCodAfast.TabIndex = 106;
            this.edtCodAfast.TabStop = false;
            // 
            // listaEvent
            // 
            this.listaEvent.AllowUserToAddRows = false;
            this.listaEvent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listaEvent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listaEvent.Location = new System.Drawing.Point(11, 234);
            this.listaEvent.Margin = new System.Windows.Forms.Padding(4);
            this.listaEvent.MultiSelect = false;
            this.listaEvent.Name = "listaEvent";
            this.listaEvent.ReadOnly = true;
            this.listaEvent.RowHeadersWidth = 25;
            this.listaEvent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.listaEvent.Size = new System.Drawing.Size(314, 333);
            this.listaEvent.TabIndex = 115;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 207);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(277, 21);
            this.label1.TabIndex = 116;
            this.label1.Text = "Eventos que ficarão fora do Cálculo:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(342, 207);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(262, 21);
            this.label2.TabIndex = 118;
            this.label2.Text = "Códigos Internos que ficarão fora:";
            // 
            // listaRPMEvent
            // 
            this.listaRPMEvent.AllowUserToAddRows = false;
            this.listaRPMEvent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listaRPMEvent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listaRPMEvent.Location = new System.Drawing.Point(343, 234);
            this.listaRPMEvent.Margin = new System.Windows.Forms.Padding(4);
            this.listaRPMEvent.MultiSelect = false;
            this.listaRPMEvent.Name = "listaRPMEvent";
            this.listaRPMEvent.ReadOnly = true;
            this.listaRPMEvent.RowHeadersWidth = 25;
            this.listaRPMEvent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.listaRPMEvent.Size = new System.Drawing.Size(314, 333);
            this.listaRPMEvent.TabIndex = 117;
            // 
            // btnConfEvt
            // 
            this.btnConfEvt.Enabled = false;
            this.btnConfEvt.Location = new System.Drawing.Point(195, 572);
            this.btnConfEvt.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnConfEvt.Name = "btnConfEvt";
            this.btnConfEvt.Size = new System.Drawing.Size(131, 27);
            this.btnConfEvt.TabIndex = 119;
            this.btnConfEvt.Text = "Configurar";
            this.btnConfEvt.UseVisualStyleBackColor = true;
            this.btnConfEvt.Click += new System.EventHandler(this.btnConfEvt_Click);
            // 
            // btnConfCodInter
            // 
            this.btnConfCodInter.Enabled = false;
            this.btnConfCodInter.Location = new System.Drawing.Point(527, 572);
            this.btnConfCodInter.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnConfCodInter.Name = "btnConfCodInter";
            this.btnConfCodInter.Size = new System.Drawing.Size(131, 27);
            this.btnConfCodInter.TabIndex = 120;
            this.btnConfCodInter.Text = "Configurar";
            this.btnConfCodInter.UseVisualStyleBackColor = true;
            this.btnConfCodInter.Click += new System.EventHandler(this.btnConfCodInter_Click);
            // 
            // gbDetFolhas
            // 
            this.gbDetFolhas.Controls.Add(this.rbTpCalc_Media);
            this.gbDetFolhas.Controls.Add(this.rbTpCalc_Compet);
            this.gbDetFolhas.Controls.Add(this.rbTpCalc_EvFixo);
            this.gbDetFolhas.Location = new System.Drawing.Point(12, 70);
            this.gbDetFolhas.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbDetFolhas.Name = "gbDetFolhas";
            this.gbDetFolhas.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbDetFolhas.Size = new System.Drawing.Size(958, 39);
            this.gbDetFolhas.TabIndex = 121;
            this.gbDetFolhas.TabStop = false;
            // 
            // rbTpCalc_Media
            // 
            this.rbTpCalc_Media.AutoSize = true;
            this.rbTpCalc_Media.Checked = true;
            this.rbTpCalc_Media.Location = new System.Drawing.Point(676, 11);
            this.rbTpCalc_Media.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbTpCalc_Media.Name = "rbTpCalc_Media";
            this.rbTpCalc_Media.Size = new System.Drawing.Size(266, 25);
            this.rbTpCalc_Media.TabIndex = 2;
            this.rbTpCalc_Media.TabStop = true;
            this.rbTpCalc_Media.Text = "Calcular pela média de 6 meses";
            this.rbTpCalc_Media.UseVisualStyleBackColor = true;
            this.rbTpCalc_Media.Click += new System.EventHandler(this.rbTpCalc_EvFixo_Click);
            // 
            // rbTpCalc_Compet
            // 
            this.rbTpCalc_Compet.AutoSize = true;
            this.rbTpCalc_Compet.Location = new System.Drawing.Point(388, 11);
            this.rbTpCalc_Compet.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbTpCalc_Compet.Name = "rbTpCalc_Compet";
            this.rbTpCalc_Compet.Size = new System.Drawing.Size(280, 25);
            this.rbTpCalc_Compet.TabIndex = 1;
            this.rbTpCalc_Compet.Text = "Calcular pela Última Competência";
            this.rbTpCalc_Compet.UseVisualStyleBackColor = true;
            this.rbTpCalc_Compet.Click += new System.EventHandler(this.rbTpCalc_EvFixo_Click);
            // 
            // rbTpCalc_EvFixo
            // 
            this.rbTpCalc_EvFixo.AutoSize = true;
            this.rbTpCalc_EvFixo.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.rbTpCalc_EvFixo.Location = new System.Drawing.Point(8, 11);
            this.rbTpCalc_EvFixo.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbTpCalc_EvFixo.Name = "rbTpCalc_EvFixo";
            this.rbTpCalc_EvFixo.Size = new System.Drawing.Size(359, 25);
            this.rbTpCalc_EvFixo.TabIndex = 0;
            this.rbTpCalc_EvFixo.Text = "Calcular o valor com base nos Eventos Fixos";
            this.rbTpCalc_EvFixo.UseVisualStyleBackColor = true;
            this.rbTpCalc_EvFixo.Click += new System.EventHandler(this.rbTpCalc_EvFixo_Click);
            // 
            // btnConfAjuCust
            // 
            this.btnConfAjuCust.Enabled = false;
            this.btnConfAjuCust.Location = new System.Drawing.Point(859, 572);
            this.btnConfAjuCust.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnConfAjuCust.Name = "btnConfAjuCust";
            this.btnConfAjuCust.Size = new System.Drawing.Size(131, 27);
            this.btnConfAjuCust.TabIndex = 124;
            this.btnConfAjuCust.Text = "Configurar";
            this.btnConfAjuCust.UseVisualStyleBackColor = true;
            this.btnConfAjuCust.Click += new System.EventHandler(this.btnConfAjuCust_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(674, 207);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(198, 21);
            this.label3.TabIndex = 123;
            this.label3.Text = "Códigos Internos fixados:";
            // 
            // listaAjuCust
            // 
            this.listaAjuCust.AllowUserToAddRows = false;
            this.listaAjuCust.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listaAjuCust.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listaAjuCust.Location = new System.Drawing.Point(675, 234);
            this.listaAjuCust.Margin = new System.Windows.Forms.Padding(4);
            this.listaAjuCust.MultiSelect = false;
            this.listaAjuCust.Name = "listaAjuCust";
            this.listaAjuCust.ReadOnly = true;
            this.listaAjuCust.RowHeadersWidth = 25;
            this.listaAjuCust.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.listaAjuCust.Size = new System.Drawing.Size(314, 333);
            this.listaAjuCust.TabIndex = 122;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbExib_NaoMod);
            this.groupBox1.Controls.Add(this.rbExib_SubVct);
            this.groupBox1.Controls.Add(this.rbExib_EvtUnic);
            this.groupBox1.Location = new System.Drawing.Point(12, 108);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox1.Size = new System.Drawing.Size(958, 54);
            this.groupBox1.TabIndex = 125;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Na exibição dos eventos:";
            // 
            // rbExib_NaoMod
            // 
            this.rbExib_NaoMod.AutoSize = true;
            this.rbExib_NaoMod.Checked = true;
            this.rbExib_NaoMod.Location = new System.Drawing.Point(639, 25);
            this.rbExib_NaoMod.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbExib_NaoMod.Name = "rbExib_NaoMod";
            this.rbExib_NaoMod.Size = new System.Drawing.Size(306, 25);
            this.rbExib_NaoMod.TabIndex = 2;
            this.rbExib_NaoMod.TabStop = true;
            this.rbExib_NaoMod.Text = "Não modificar a exibição dos eventos";
            this.rbExib_NaoMod.UseVisualStyleBackColor = true;
            this.rbExib_NaoMod.Click += new System.EventHandler(this.rbExib_EvtUnic_Click);
            // 
            // rbExib_SubVct
            // 
            this.rbExib_SubVct.AutoSize = true;
            this.rbExib_SubVct.Location = new System.Drawing.Point(311, 25);
            this.rbExib_SubVct.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbExib_SubVct.Name = "rbExib_SubVct";
            this.rbExib_SubVct.Size = new System.Drawing.Size(320, 25);
            this.rbExib_SubVct.TabIndex = 1;
            this.rbExib_SubVct.Text = "Substituir apenas o evento Vencimento";
            this.rbExib_SubVct.UseVisualStyleBackColor = true;
            this.rbExib_SubVct.Click += new System.EventHandler(this.rbExib_EvtUnic_Click);
            // 
            // rbExib_EvtUnic
            // 
            this.rbExib_EvtUnic.AutoSize = true;
            this.rbExib_EvtUnic.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.rbExib_EvtUnic.Location = new System.Drawing.Point(8, 25);
            this.rbExib_EvtUnic.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.rbExib_EvtUnic.Name = "rbExib_EvtUnic";
            this.rbExib_EvtUnic.Size = new System.Drawing.Size(298, 25);
            this.rbExib_EvtUnic.TabIndex = 0;
            this.rbExib_EvtUnic.Text = "Acumular o cálculo em evento único";
            this.rbExib_EvtUnic.UseVisualStyleBackColor = true;
            this.rbExib_EvtUnic.Click += new System.EventHandler(this.rbExib_EvtUnic_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chBxIgnParc);
            this.groupBox2.Controls.Add(this.btnAbCad);
            this.groupBox2.Controls.Add(this.btnSalvAlter);
            this.groupBox2.Controls.Add(this.groupBox1);
            this.groupBox2.Controls.Add(this.gbDetFolhas);
            this.groupBox2.Controls.Add(this.edtDescAfast);
            this.groupBox2.Controls.Add(this.label37);
            this.groupBox2.Controls.Add(this.btnAfast);
            this.groupBox2.Controls.Add(this.edtCodAfast);
            this.groupBox2.Location = new System.Drawing.Point(11, 0);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBox2.Size = new System.Drawing.Size(978, 201);
            this.groupBox2.TabIndex = 126;
            this.groupBox2.TabStop = false;
            // 
            // btnAbCad
            // 
            this.btnAbCad.Enabled = false;
            this.btnAbCad.Image = ((System.Drawing.Image)(resources.GetObject("btnAbCad.Image")));
            this.btnAbCad.Location = new System.Drawing.Point(208, 14);
            this.btnAbCad.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAbCad.Name = "btnAbCad";
            this.btnAbCad.Size = new System.Drawing.Size(29, 27);
            this.btnAbCad.TabIndex = 145;
            this.btnAbCad.TabStop = false;
            this.btnAbCad.UseVisualStyleBackColor = true;
            this.btnAbCad.Click += new System.EventHandler(this.btnAbCad_Click);
            // 
            // btnSalvAlter
            // 
            this.btnSalvAlter.Enabled = false;
            this.btnSalvAlter.Location = new System.Drawing.Point(726, 163);
            this.btnSalvAlter.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSalvAlter.Name = "btnSalvAlter";
            this.btnSalvAlter.Size = new System.Drawing.Size(238, 27);
            this.btnSalvAlter.TabIndex = 126;
            this.btnSalvAlter.Text = "Salvar as alterações";
            this.btnSalvAlter.UseVisualStyleBackColor = true;
            this.btnSalvAlter.Click += new System.EventHandler(this.btnSalvAlter_Click);
            // 
            // chBxIgnParc
            // 
            this.chBxIgnParc.AutoSize = true;
            this.chBxIgnParc.Location = new System.Drawing.Point(18, 167);
            this.chBxIgnParc.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chBxIgnParc.Name = "chBxIgnParc";
            this.chBxIgnParc.Size = new System.Drawing.Size(505, 25);
            this.chBxIgnParc.TabIndex = 147;
            this.chBxIgnParc.Text = "Lançar os fixos caso o afastamento seja parcial na competência";
            this.chBxIgnParc.UseVisualStyleBackColor = true;
            this.chBxIgnParc.Click += new System.EventHandler(this.chBxIgnParc_Click);
            // 
            // frmEvrAfast
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1018, 656);
            this.Name = "frmEvrAfast";
            this.Text = "Configuração de Eventos para Afastamentos";
            this.Shown += new System.EventHandler(this.frmEvrAfast_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listaEvent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listaRPMEvent)).EndInit();
            this.gbDetFolhas.ResumeLayout(false);
            this.gbDetFolhas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listaAjuCust)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnAfast;
        private System.Windows.Forms.TextBox edtDescAfast;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox edtCodAfast;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView listaRPMEvent;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView listaEvent;
        private System.Windows.Forms.Button btnConfCodInter;
        private System.Windows.Forms.Button btnConfEvt;
        private System.Windows.Forms.GroupBox gbDetFolhas;
        private System.Windows.Forms.RadioButton rbTpCalc_Media;
        private System.Windows.Forms.RadioButton rbTpCalc_Compet;
        private System.Windows.Forms.RadioButton rbTpCalc_EvFixo;
        private System.Windows.Forms.Button btnConfAjuCust;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridView listaAjuCust;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbExib_NaoMod;
        private System.Windows.Forms.RadioButton rbExib_SubVct;
        private System.Windows.Forms.RadioButton rbExib_EvtUnic;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnSalvAlter;
        private System.Windows.Forms.Button btnAbCad;
        private System.Windows.Forms.CheckBox chBxIgnParc;
    }
}
