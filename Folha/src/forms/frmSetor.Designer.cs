namespace Folha.forms
{
	partial class frmSetor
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
			if (disposing) {
				if ((components != null)) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(frmSetor));
			this.label1 = new global::System.Windows.Forms.Label();
			this.label2 = new global::System.Windows.Forms.Label();
			this.edtDescricao = new global::Componentes.SYRELIN.Bases.Controle.JalvoTix();
			this.lblCodigo = new global::Componentes.SYRELIN.Bases.Controle.SYRELINLabel();
			this.edtDescSetVc = new global::System.Windows.Forms.TextBox();
			this.btnSetVinc = new global::Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
			this.edtCodSetVc = new global::Componentes.SYRELIN.Bases.Controle.JalvoTix();
			this.label5 = new global::System.Windows.Forms.Label();
			this.btnCategSfp = new global::Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
			this.edtDescCatSefip = new global::System.Windows.Forms.TextBox();
			this.label42 = new global::System.Windows.Forms.Label();
			this.edtCodCatSefip = new global::Componentes.SYRELIN.Bases.Controle.JalvoTix();
			this.chBxUtMargCons = new global::Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
			this.gbOnus = new global::System.Windows.Forms.GroupBox();
			this.rbTipEsoc_2400 = new global::Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
			this.rbTipEsoc_2300 = new global::Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
			this.rbTipEsoc_2200 = new global::Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
			this.label4 = new global::System.Windows.Forms.Label();
			this.edtCNPJSind = new global::Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.gbOnus.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Anchor = global::System.Windows.Forms.AnchorStyles.None;
			this.panel1.Controls.Add(this.edtCNPJSind);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.gbOnus);
			this.panel1.Controls.Add(this.chBxUtMargCons);
			this.panel1.Controls.Add(this.btnCategSfp);
			this.panel1.Controls.Add(this.edtDescCatSefip);
			this.panel1.Controls.Add(this.label42);
			this.panel1.Controls.Add(this.edtCodCatSefip);
			this.panel1.Controls.Add(this.edtDescSetVc);
			this.panel1.Controls.Add(this.btnSetVinc);
			this.panel1.Controls.Add(this.edtCodSetVc);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.lblCodigo);
			this.panel1.Controls.Add(this.edtDescricao);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Location = new global::System.Drawing.Point(4, 9);
			this.panel1.Margin = new global::System.Windows.Forms.Padding(7, 5, 7, 5);
			this.panel1.Size = new global::System.Drawing.Size(562, 343);
			// 
			// panel2
			// 
			this.panel2.Anchor = global::System.Windows.Forms.AnchorStyles.None;
			this.panel2.Location = new global::System.Drawing.Point(4, 363);
			this.panel2.Margin = new global::System.Windows.Forms.Padding(7, 5, 7, 5);
			this.panel2.Size = new global::System.Drawing.Size(562, 38);
			this.btnNovo.Location = new global::System.Drawing.Point(3, 5);
			this.btnSalvar.Location = new global::System.Drawing.Point(94, 5);
			this.btnCancelar.Location = new global::System.Drawing.Point(185, 5);
			this.btnExcluir.Location = new global::System.Drawing.Point(276, 5);
			this.btnLocalizar.Location = new global::System.Drawing.Point(367, 5);
			this.btnFechar.Location = new global::System.Drawing.Point(458, 5);
			// 
			// label1
			// 
			this.label1.Location = new global::System.Drawing.Point(25, 19);
			this.label1.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label1.Name = "label1";
			this.label1.Size = new global::System.Drawing.Size(128, 25);
			this.label1.TabIndex = 0;
			this.label1.Text = "Código:";
			// 
			// label2
			// 
			this.label2.Location = new global::System.Drawing.Point(25, 225);
			this.label2.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label2.Name = "label2";
			this.label2.Size = new global::System.Drawing.Size(128, 24);
			this.label2.TabIndex = 1;
			this.label2.Text = "Descrição:";
			// 
			// edtDescricao
			// 
			this.edtDescricao.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Upper;
			this.edtDescricao.DataField = null;
			this.edtDescricao.Location = new global::System.Drawing.Point(29, 250);
			this.edtDescricao.Margin = new global::System.Windows.Forms.Padding(4, 3, 4, 3);
			this.edtDescricao.Name = "edtDescricao";
			this.edtDescricao.ObjSource = null;
			this.edtDescricao.Size = new global::System.Drawing.Size(501, 27);
			this.edtDescricao.TabIndex = 5;
			// 
			// lblCodigo
			// 
			this.lblCodigo.DataField = null;
			this.lblCodigo.Font = new global::System.Drawing.Font("Tahoma", 9.75F, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCodigo.Location = new global::System.Drawing.Point(29, 44);
			this.lblCodigo.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblCodigo.Name = "lblCodigo";
			this.lblCodigo.ObjSource = null;
			this.lblCodigo.Size = new global::System.Drawing.Size(128, 21);
			this.lblCodigo.TabIndex = 4;
			this.lblCodigo.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// edtDescSetVc
			// 
			this.edtDescSetVc.Location = new global::System.Drawing.Point(105, 90);
			this.edtDescSetVc.Margin = new global::System.Windows.Forms.Padding(4, 3, 4, 3);
			this.edtDescSetVc.Name = "edtDescSetVc";
			this.edtDescSetVc.ReadOnly = true;
			this.edtDescSetVc.Size = new global::System.Drawing.Size(425, 27);
			this.edtDescSetVc.TabIndex = 1;
			this.edtDescSetVc.TabStop = false;
			// 
			// btnSetVinc
			// 
			this.btnSetVinc.CpoCodigo = null;
			this.btnSetVinc.CpoDescricao = null;
			this.btnSetVinc.Image = ((global::System.Drawing.Image)(resources.GetObject("btnSetVinc.Image")));
			this.btnSetVinc.IndxCpoCodRet = 0;
			this.btnSetVinc.IndxCpoDescRet = 0;
			this.btnSetVinc.Location = new global::System.Drawing.Point(167, 62);
			this.btnSetVinc.Margin = new global::System.Windows.Forms.Padding(4, 3, 4, 3);
			this.btnSetVinc.Name = "btnSetVinc";
			this.btnSetVinc.ObjConsSimples = null;
			this.btnSetVinc.ObjConsulta = null;
			this.btnSetVinc.Objetos = null;
			this.btnSetVinc.Size = new global::System.Drawing.Size(29, 27);
			this.btnSetVinc.TabIndex = 99;
			this.btnSetVinc.TabStop = false;
			this.btnSetVinc.UseVisualStyleBackColor = true;
			this.btnSetVinc.WherCons = "";
			// 
			// edtCodSetVc
			// 
			this.edtCodSetVc.CharacterCasing = global::System.Windows.Forms.CharacterCasing.Upper;
			this.edtCodSetVc.DataField = null;
			this.edtCodSetVc.Location = new global::System.Drawing.Point(29, 90);
			this.edtCodSetVc.Margin = new global::System.Windows.Forms.Padding(4, 3, 4, 3);
			this.edtCodSetVc.Name = "edtCodSetVc";
			this.edtCodSetVc.ObjSource = null;
			this.edtCodSetVc.Size = new global::System.Drawing.Size(76, 27);
			this.edtCodSetVc.TabIndex = 0;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new global::System.Drawing.Point(27, 68);
			this.label5.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label5.Name = "label5";
			this.label5.Size = new global::System.Drawing.Size(145, 21);
			this.label5.TabIndex = 97;
			this.label5.Text = "Código Vinc. TCM:";
			// 
			// btnCategSfp
			// 
			this.btnCategSfp.CpoCodigo = null;
			this.btnCategSfp.CpoDescricao = null;
			this.btnCategSfp.Image = ((global::System.Drawing.Image)(resources.GetObject("btnCategSfp.Image")));
			this.btnCategSfp.IndxCpoCodRet = 0;
			this.btnCategSfp.IndxCpoDescRet = 0;
			this.btnCategSfp.Location = new global::System.Drawing.Point(153, 124);
			this.btnCategSfp.Margin = new global::System.Windows.Forms.Padding(4, 3, 4, 3);
			this.btnCategSfp.Name = "btnCategSfp";
			this.btnCategSfp.ObjConsSimples = null;
			this.btnCategSfp.ObjConsulta = null;
			this.btnCategSfp.Objetos = null;
			this.btnCategSfp.Size = new global::System.Drawing.Size(29, 27);
			this.btnCategSfp.TabIndex = 104;
			this.btnCategSfp.TabStop = false;
			this.btnCategSfp.UseVisualStyleBackColor = true;
			this.btnCategSfp.WherCons = "";
			// 
			// edtDescCatSefip
			// 
			this.edtDescCatSefip.Location = new global::System.Drawing.Point(106, 152);
			this.edtDescCatSefip.Margin = new global::System.Windows.Forms.Padding(4, 3, 4, 3);
			this.edtDescCatSefip.Name = "edtDescCatSefip";
			this.edtDescCatSefip.ReadOnly = true;
			this.edtDescCatSefip.Size = new global::System.Drawing.Size(425, 27);
			this.edtDescCatSefip.TabIndex = 3;
			this.edtDescCatSefip.TabStop = false;
			// 
			// label42
			// 
			this.label42.AutoSize = true;
			this.label42.Location = new global::System.Drawing.Point(29, 131);
			this.label42.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label42.Name = "label42";
			this.label42.Size = new global::System.Drawing.Size(128, 21);
			this.label42.TabIndex = 103;
			this.label42.Text = "Categoria Sefip:";
			// 
			// edtCodCatSefip
			// 
			this.edtCodCatSefip.DataField = null;
			this.edtCodCatSefip.Location = new global::System.Drawing.Point(31, 152);
			this.edtCodCatSefip.Margin = new global::System.Windows.Forms.Padding(4, 3, 4, 3);
			this.edtCodCatSefip.Name = "edtCodCatSefip";
			this.edtCodCatSefip.ObjSource = null;
			this.edtCodCatSefip.Size = new global::System.Drawing.Size(76, 27);
			this.edtCodCatSefip.TabIndex = 2;
			// 
			// chBxUtMargCons
			// 
			this.chBxUtMargCons.AutoSize = true;
			this.chBxUtMargCons.DataField = null;
			this.chBxUtMargCons.Location = new global::System.Drawing.Point(33, 197);
			this.chBxUtMargCons.Margin = new global::System.Windows.Forms.Padding(4, 3, 4, 3);
			this.chBxUtMargCons.Name = "chBxUtMargCons";
			this.chBxUtMargCons.ObjSource = null;
			this.chBxUtMargCons.Size = new global::System.Drawing.Size(369, 25);
			this.chBxUtMargCons.TabIndex = 4;
			this.chBxUtMargCons.Text = "Exibir Margem Consignável no Contra-Cheque";
			this.chBxUtMargCons.UseVisualStyleBackColor = true;
			this.chBxUtMargCons.VlrChecked = "1";
			this.chBxUtMargCons.VlrUnChecked = "2";
			// 
			// gbOnus
			// 
			this.gbOnus.Controls.Add(this.rbTipEsoc_2400);
			this.gbOnus.Controls.Add(this.rbTipEsoc_2300);
			this.gbOnus.Controls.Add(this.rbTipEsoc_2200);
			this.gbOnus.Font = new global::System.Drawing.Font("Tahoma", 10.2F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gbOnus.Location = new global::System.Drawing.Point(430, 197);
			this.gbOnus.Margin = new global::System.Windows.Forms.Padding(4);
			this.gbOnus.Name = "gbOnus";
			this.gbOnus.Padding = new global::System.Windows.Forms.Padding(4);
			this.gbOnus.Size = new global::System.Drawing.Size(498, 106);
			this.gbOnus.TabIndex = 105;
			this.gbOnus.TabStop = false;
			this.gbOnus.Text = "Tipo de classificação para o envio do ESocial:";
			this.gbOnus.Visible = false;
			// 
			// rbTipEsoc_2400
			// 
			this.rbTipEsoc_2400.AutoSize = true;
			this.rbTipEsoc_2400.DataField = null;
			this.rbTipEsoc_2400.Location = new global::System.Drawing.Point(13, 72);
			this.rbTipEsoc_2400.Margin = new global::System.Windows.Forms.Padding(4);
			this.rbTipEsoc_2400.Name = "rbTipEsoc_2400";
			this.rbTipEsoc_2400.ObjSource = null;
			this.rbTipEsoc_2400.Size = new global::System.Drawing.Size(446, 25);
			this.rbTipEsoc_2400.TabIndex = 2;
			this.rbTipEsoc_2400.Text = "Evento S-2400 Cadastro de Beneficiário - Entes Públicos";
			this.rbTipEsoc_2400.UseVisualStyleBackColor = true;
			this.rbTipEsoc_2400.VlrChecked = "3";
			// 
			// rbTipEsoc_2300
			// 
			this.rbTipEsoc_2300.AutoSize = true;
			this.rbTipEsoc_2300.DataField = null;
			this.rbTipEsoc_2300.Location = new global::System.Drawing.Point(13, 48);
			this.rbTipEsoc_2300.Margin = new global::System.Windows.Forms.Padding(4);
			this.rbTipEsoc_2300.Name = "rbTipEsoc_2300";
			this.rbTipEsoc_2300.ObjSource = null;
			this.rbTipEsoc_2300.Size = new global::System.Drawing.Size(343, 25);
			this.rbTipEsoc_2300.TabIndex = 1;
			this.rbTipEsoc_2300.Text = "Evento S-2300 - Sem vínculo empregatício";
			this.rbTipEsoc_2300.UseVisualStyleBackColor = true;
			this.rbTipEsoc_2300.VlrChecked = "2";
			// 
			// rbTipEsoc_2200
			// 
			this.rbTipEsoc_2200.AutoSize = true;
			this.rbTipEsoc_2200.DataField = null;
			this.rbTipEsoc_2200.Location = new global::System.Drawing.Point(13, 24);
			this.rbTipEsoc_2200.Margin = new global::System.Windows.Forms.Padding(4);
			this.rbTipEsoc_2200.Name = "rbTipEsoc_2200";
			this.rbTipEsoc_2200.ObjSource = null;
			this.rbTipEsoc_2200.Size = new global::System.Drawing.Size(441, 25);
			this.rbTipEsoc_2200.TabIndex = 0;
			this.rbTipEsoc_2200.Text = "Evento S-2200 - Vínculo empregatício com a Instituição";
			this.rbTipEsoc_2200.UseVisualStyleBackColor = true;
			this.rbTipEsoc_2200.VlrChecked = "1";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new global::System.Drawing.Point(30, 308);
			this.label4.Margin = new global::System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label4.Name = "label4";
			this.label4.Size = new global::System.Drawing.Size(247, 21);
			this.label4.TabIndex = 106;
			this.label4.Text = "CNPJ do Sindicato da Categoria:";
			this.label4.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// edtCNPJSind
			// 
			this.edtCNPJSind.DataField = null;
			this.edtCNPJSind.Location = new global::System.Drawing.Point(280, 302);
			this.edtCNPJSind.Margin = new global::System.Windows.Forms.Padding(4);
			this.edtCNPJSind.Mask = "99\\.999\\.999/9999-99";
			this.edtCNPJSind.Name = "edtCNPJSind";
			this.edtCNPJSind.ObjSource = null;
			this.edtCNPJSind.RemMask = false;
			this.edtCNPJSind.Size = new global::System.Drawing.Size(169, 27);
			this.edtCNPJSind.TabIndex = 107;
			// 
			// frmSetor
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(9F, 19F);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new global::System.Drawing.Size(571, 401);
			this.Margin = new global::System.Windows.Forms.Padding(7);
			this.Name = "frmSetor";
			this.Text = "Cadastro de Situações Funcionais";
			this.Shown += new global::System.EventHandler(this.frmSetorShown);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.gbOnus.ResumeLayout(false);
			this.gbOnus.PerformLayout();
			this.ResumeLayout(false);
		}
		private global::System.Windows.Forms.Label label5;
		private global::Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodSetVc;
		private global::Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnSetVinc;
		private global::System.Windows.Forms.TextBox edtDescSetVc;
		private global::Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblCodigo;
		private global::Componentes.SYRELIN.Bases.Controle.JalvoTix edtDescricao;
		private global::System.Windows.Forms.Label label1;
		private global::System.Windows.Forms.Label label2;
		private global::Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnCategSfp;
		private global::System.Windows.Forms.TextBox edtDescCatSefip;
		private global::System.Windows.Forms.Label label42;
		private global::Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodCatSefip;
		private global::Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxUtMargCons;
		private global::System.Windows.Forms.GroupBox gbOnus;
		private global::Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbTipEsoc_2300;
		private global::Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbTipEsoc_2200;
		private global::Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbTipEsoc_2400;
		private global::System.Windows.Forms.Label label4;
		private global::Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtCNPJSind;
		#endregion
	}
}
