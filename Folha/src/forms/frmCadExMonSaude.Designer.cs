namespace Folha.forms
{
  partial class frmCadExMonSaude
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCadExMonSaude));
      this.edtDtExame = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
      this.label1 = new System.Windows.Forms.Label();
      this.edtDescrProcDiag = new System.Windows.Forms.TextBox();
      this.btnProcDiag = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
      this.label2 = new System.Windows.Forms.Label();
      this.edtCodProcDiag = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.rbOrdem_Sequenc = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
      this.rbOrdem_Inicial = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
      this.gbIndResultado = new System.Windows.Forms.GroupBox();
      this.rbResult_Agrav = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
      this.rbResult_Estav = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
      this.rbResult_Alter = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
      this.rbResult_Normal = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
      this.label3 = new System.Windows.Forms.Label();
      this.edtObserv = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.gbIndResultado.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnSalvar
      // 
      this.btnSalvar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnSalvar.Location = new System.Drawing.Point(468, 5);
      // 
      // btnNovo
      // 
      this.btnNovo.Location = new System.Drawing.Point(4, -13);
      this.btnNovo.Visible = false;
      // 
      // btnCancelar
      // 
      this.btnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancelar.Location = new System.Drawing.Point(559, 5);
      // 
      // btnExcluir
      // 
      this.btnExcluir.Location = new System.Drawing.Point(278, -13);
      this.btnExcluir.Visible = false;
      // 
      // btnLocalizar
      // 
      this.btnLocalizar.Location = new System.Drawing.Point(369, -13);
      this.btnLocalizar.Visible = false;
      // 
      // btnFechar
      // 
      this.btnFechar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnFechar.Location = new System.Drawing.Point(650, 5);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.label3);
      this.panel1.Controls.Add(this.edtObserv);
      this.panel1.Controls.Add(this.gbIndResultado);
      this.panel1.Controls.Add(this.groupBox1);
      this.panel1.Controls.Add(this.edtDescrProcDiag);
      this.panel1.Controls.Add(this.btnProcDiag);
      this.panel1.Controls.Add(this.label2);
      this.panel1.Controls.Add(this.edtCodProcDiag);
      this.panel1.Controls.Add(this.edtDtExame);
      this.panel1.Controls.Add(this.label1);
      this.panel1.Size = new System.Drawing.Size(749, 353);
      // 
      // panel2
      // 
      this.panel2.Location = new System.Drawing.Point(4, 364);
      this.panel2.Size = new System.Drawing.Size(749, 38);
      // 
      // edtDtExame
      // 
      this.edtDtExame.DataField = null;
      this.edtDtExame.Location = new System.Drawing.Point(11, 41);
      this.edtDtExame.Margin = new System.Windows.Forms.Padding(4);
      this.edtDtExame.Mask = "99/99/9999";
      this.edtDtExame.Name = "edtDtExame";
      this.edtDtExame.ObjSource = null;
      this.edtDtExame.RemMask = false;
      this.edtDtExame.Size = new System.Drawing.Size(94, 27);
      this.edtDtExame.TabIndex = 161;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(8, 19);
      this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(130, 21);
      this.label1.TabIndex = 162;
      this.label1.Text = "Data do Exame:";
      // 
      // edtDescrProcDiag
      // 
      this.edtDescrProcDiag.Location = new System.Drawing.Point(229, 43);
      this.edtDescrProcDiag.Name = "edtDescrProcDiag";
      this.edtDescrProcDiag.ReadOnly = true;
      this.edtDescrProcDiag.Size = new System.Drawing.Size(503, 27);
      this.edtDescrProcDiag.TabIndex = 164;
      this.edtDescrProcDiag.TabStop = false;
      // 
      // btnProcDiag
      // 
      this.btnProcDiag.CpoCodigo = null;
      this.btnProcDiag.CpoDescricao = null;
      this.btnProcDiag.Image = ((System.Drawing.Image)(resources.GetObject("btnProcDiag.Image")));
      this.btnProcDiag.IndxCpoCodRet = 0;
      this.btnProcDiag.IndxCpoDescRet = 0;
      this.btnProcDiag.Location = new System.Drawing.Point(435, 15);
      this.btnProcDiag.Margin = new System.Windows.Forms.Padding(4);
      this.btnProcDiag.Name = "btnProcDiag";
      this.btnProcDiag.ObjConsSimples = null;
      this.btnProcDiag.ObjConsulta = null;
      this.btnProcDiag.Objetos = null;
      this.btnProcDiag.Size = new System.Drawing.Size(30, 27);
      this.btnProcDiag.TabIndex = 166;
      this.btnProcDiag.TabStop = false;
      this.btnProcDiag.UseVisualStyleBackColor = true;
      this.btnProcDiag.WherCons = "";
      this.btnProcDiag.Click += new System.EventHandler(this.btnProcDiag_Click);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(156, 19);
      this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(284, 21);
      this.label2.TabIndex = 165;
      this.label2.Text = "Código do procedimento diagnóstico:";
      // 
      // edtCodProcDiag
      // 
      this.edtCodProcDiag.BackColor = System.Drawing.SystemColors.Window;
      this.edtCodProcDiag.DataField = null;
      this.edtCodProcDiag.Location = new System.Drawing.Point(160, 43);
      this.edtCodProcDiag.Margin = new System.Windows.Forms.Padding(4);
      this.edtCodProcDiag.Name = "edtCodProcDiag";
      this.edtCodProcDiag.ObjSource = null;
      this.edtCodProcDiag.ReadOnly = true;
      this.edtCodProcDiag.Size = new System.Drawing.Size(70, 27);
      this.edtCodProcDiag.TabIndex = 163;
      this.edtCodProcDiag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edtCodProcDiag_KeyDown);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.rbOrdem_Sequenc);
      this.groupBox1.Controls.Add(this.rbOrdem_Inicial);
      this.groupBox1.Location = new System.Drawing.Point(18, 90);
      this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
      this.groupBox1.Size = new System.Drawing.Size(212, 50);
      this.groupBox1.TabIndex = 167;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Ordem do exame:";
      // 
      // rbOrdem_Sequenc
      // 
      this.rbOrdem_Sequenc.AutoSize = true;
      this.rbOrdem_Sequenc.DataField = null;
      this.rbOrdem_Sequenc.Location = new System.Drawing.Point(100, 19);
      this.rbOrdem_Sequenc.Margin = new System.Windows.Forms.Padding(4);
      this.rbOrdem_Sequenc.Name = "rbOrdem_Sequenc";
      this.rbOrdem_Sequenc.ObjSource = null;
      this.rbOrdem_Sequenc.Size = new System.Drawing.Size(110, 25);
      this.rbOrdem_Sequenc.TabIndex = 1;
      this.rbOrdem_Sequenc.TabStop = true;
      this.rbOrdem_Sequenc.Text = "Sequencial";
      this.rbOrdem_Sequenc.UseVisualStyleBackColor = true;
      this.rbOrdem_Sequenc.VlrChecked = "2";
      // 
      // rbOrdem_Inicial
      // 
      this.rbOrdem_Inicial.AutoSize = true;
      this.rbOrdem_Inicial.DataField = null;
      this.rbOrdem_Inicial.Location = new System.Drawing.Point(13, 19);
      this.rbOrdem_Inicial.Margin = new System.Windows.Forms.Padding(4);
      this.rbOrdem_Inicial.Name = "rbOrdem_Inicial";
      this.rbOrdem_Inicial.ObjSource = null;
      this.rbOrdem_Inicial.Size = new System.Drawing.Size(75, 25);
      this.rbOrdem_Inicial.TabIndex = 0;
      this.rbOrdem_Inicial.TabStop = true;
      this.rbOrdem_Inicial.Text = "Inicial";
      this.rbOrdem_Inicial.UseVisualStyleBackColor = true;
      this.rbOrdem_Inicial.VlrChecked = "1";
      // 
      // gbIndResultado
      // 
      this.gbIndResultado.Controls.Add(this.rbResult_Agrav);
      this.gbIndResultado.Controls.Add(this.rbResult_Estav);
      this.gbIndResultado.Controls.Add(this.rbResult_Alter);
      this.gbIndResultado.Controls.Add(this.rbResult_Normal);
      this.gbIndResultado.Location = new System.Drawing.Point(250, 90);
      this.gbIndResultado.Margin = new System.Windows.Forms.Padding(4);
      this.gbIndResultado.Name = "gbIndResultado";
      this.gbIndResultado.Padding = new System.Windows.Forms.Padding(4);
      this.gbIndResultado.Size = new System.Drawing.Size(482, 50);
      this.gbIndResultado.TabIndex = 168;
      this.gbIndResultado.TabStop = false;
      this.gbIndResultado.Text = "Indicação do resultado:";
      // 
      // rbResult_Agrav
      // 
      this.rbResult_Agrav.AutoSize = true;
      this.rbResult_Agrav.DataField = null;
      this.rbResult_Agrav.Location = new System.Drawing.Point(333, 19);
      this.rbResult_Agrav.Margin = new System.Windows.Forms.Padding(4);
      this.rbResult_Agrav.Name = "rbResult_Agrav";
      this.rbResult_Agrav.ObjSource = null;
      this.rbResult_Agrav.Size = new System.Drawing.Size(130, 25);
      this.rbResult_Agrav.TabIndex = 3;
      this.rbResult_Agrav.TabStop = true;
      this.rbResult_Agrav.Text = "Agravamento";
      this.rbResult_Agrav.UseVisualStyleBackColor = true;
      this.rbResult_Agrav.VlrChecked = "4";
      // 
      // rbResult_Estav
      // 
      this.rbResult_Estav.AutoSize = true;
      this.rbResult_Estav.DataField = null;
      this.rbResult_Estav.Location = new System.Drawing.Point(227, 19);
      this.rbResult_Estav.Margin = new System.Windows.Forms.Padding(4);
      this.rbResult_Estav.Name = "rbResult_Estav";
      this.rbResult_Estav.ObjSource = null;
      this.rbResult_Estav.Size = new System.Drawing.Size(85, 25);
      this.rbResult_Estav.TabIndex = 2;
      this.rbResult_Estav.TabStop = true;
      this.rbResult_Estav.Text = "Estável";
      this.rbResult_Estav.UseVisualStyleBackColor = true;
      this.rbResult_Estav.VlrChecked = "3";
      // 
      // rbResult_Alter
      // 
      this.rbResult_Alter.AutoSize = true;
      this.rbResult_Alter.DataField = null;
      this.rbResult_Alter.Location = new System.Drawing.Point(116, 19);
      this.rbResult_Alter.Margin = new System.Windows.Forms.Padding(4);
      this.rbResult_Alter.Name = "rbResult_Alter";
      this.rbResult_Alter.ObjSource = null;
      this.rbResult_Alter.Size = new System.Drawing.Size(94, 25);
      this.rbResult_Alter.TabIndex = 1;
      this.rbResult_Alter.TabStop = true;
      this.rbResult_Alter.Text = "Alterado";
      this.rbResult_Alter.UseVisualStyleBackColor = true;
      this.rbResult_Alter.VlrChecked = "2";
      // 
      // rbResult_Normal
      // 
      this.rbResult_Normal.AutoSize = true;
      this.rbResult_Normal.DataField = null;
      this.rbResult_Normal.Location = new System.Drawing.Point(13, 19);
      this.rbResult_Normal.Margin = new System.Windows.Forms.Padding(4);
      this.rbResult_Normal.Name = "rbResult_Normal";
      this.rbResult_Normal.ObjSource = null;
      this.rbResult_Normal.Size = new System.Drawing.Size(84, 25);
      this.rbResult_Normal.TabIndex = 0;
      this.rbResult_Normal.TabStop = true;
      this.rbResult_Normal.Text = "Normal";
      this.rbResult_Normal.UseVisualStyleBackColor = true;
      this.rbResult_Normal.VlrChecked = "1";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(9, 162);
      this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(430, 21);
      this.label3.TabIndex = 170;
      this.label3.Text = "Observação sobre o procedimento diagnóstico realizado:";
      // 
      // edtObserv
      // 
      this.edtObserv.DataField = null;
      this.edtObserv.Location = new System.Drawing.Point(12, 185);
      this.edtObserv.Margin = new System.Windows.Forms.Padding(4);
      this.edtObserv.Multiline = true;
      this.edtObserv.Name = "edtObserv";
      this.edtObserv.ObjSource = null;
      this.edtObserv.Size = new System.Drawing.Size(720, 149);
      this.edtObserv.TabIndex = 169;
      // 
      // frmCadExMonSaude
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(758, 407);
      this.Name = "frmCadExMonSaude";
      this.Text = "Cadastro do Monitoramento da Saúde do Trabalhador - S-2220";
      this.Shown += new System.EventHandler(this.frmCadExMonSaude_Shown);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.panel2.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.gbIndResultado.ResumeLayout(false);
      this.gbIndResultado.PerformLayout();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.GroupBox groupBox1;
    private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbOrdem_Sequenc;
    private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbOrdem_Inicial;
    private System.Windows.Forms.TextBox edtDescrProcDiag;
    private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnProcDiag;
    private System.Windows.Forms.Label label2;
    private Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodProcDiag;
    private Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit edtDtExame;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.GroupBox gbIndResultado;
    private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbResult_Agrav;
    private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbResult_Estav;
    private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbResult_Alter;
    private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbResult_Normal;
    private System.Windows.Forms.Label label3;
    private Componentes.SYRELIN.Bases.Controle.JalvoTix edtObserv;
  }
}
