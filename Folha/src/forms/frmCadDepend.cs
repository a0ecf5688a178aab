/*
 * Edits one Dependente record on top of the frmCadastro base form. The constructor keeps the code
 * it receives and hooks three base-form events. Before the form shows, showCadast binds each
 * control to a record field. On New, clicNovo fills in defaults and the record keys. Before a
 * save, antClicSalv checks the name, birth date and CPF, and can cancel the save. When the form
 * opens for insert, it runs clicNovo itself. Otherwise it fills an empty eSocial classification
 * from the relationship code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using static Componentes.SYRELIN.Bases.Tipos;
using Folha.classes;


namespace Folha.forms
  {
  public class frmCadDepend : frmCadastro
    {
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Holds the code passed to the constructor, which clicNovo writes into ChavServi of each
    /// record it starts.
    /// </summary>
    int FCodServ = 0;

    protected override void Dispose(bool disposing)
      {
      // Only the designer container is disposed here, and only on an explicit dispose; the base
      // form is always disposed afterwards.
      if (disposing)
        {
        if (components != null)
          {
          components.Dispose();
          }
        }
      base.Dispose(disposing);
      }



    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCadDepend));
      this.edtNome = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
      this.label2 = new System.Windows.Forms.Label();
      this.edtNasc_Data = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
      this.label17 = new System.Windows.Forms.Label();
      this.grBxParent = new System.Windows.Forms.GroupBox();
      this.rbPar_Out = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
      this.rbPar_Espos = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
      this.rbPar_Filho = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
      this.chBxUniver = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
      this.chBxDefic = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.chBxDepIRRF = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
      this.chBxDepSalFam = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
      this.edtCPF = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
      this.label4 = new System.Windows.Forms.Label();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.rbSexo_Femin = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
      this.rbSexo_Masc = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
      this.btnTipoESocial = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
      this.label8 = new System.Windows.Forms.Label();
      this.edtTipoEsoc = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.grBxParent.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnSalvar
      // 
      this.btnSalvar.Location = new System.Drawing.Point(238, 5);
      this.btnSalvar.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
      // 
      // btnNovo
      // 
      this.btnNovo.Location = new System.Drawing.Point(146, 5);
      this.btnNovo.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
      // 
      // btnCancelar
      // 
      this.btnCancelar.Location = new System.Drawing.Point(331, 5);
      this.btnCancelar.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
      // 
      // btnExcluir
      // 
      this.btnExcluir.Location = new System.Drawing.Point(97, -12);
      this.btnExcluir.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
      this.btnExcluir.Visible = false;
      // 
      // btnLocalizar
      // 
      this.btnLocalizar.Location = new System.Drawing.Point(189, -12);
      this.btnLocalizar.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
      this.btnLocalizar.Visible = false;
      // 
      // btnFechar
      // 
      this.btnFechar.Location = new System.Drawing.Point(423, 5);
      this.btnFechar.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.btnTipoESocial);
      this.panel1.Controls.Add(this.label8);
      this.panel1.Controls.Add(this.edtTipoEsoc);
      this.panel1.Controls.Add(this.groupBox2);
      this.panel1.Controls.Add(this.edtCPF);
      this.panel1.Controls.Add(this.label4);
      this.panel1.Controls.Add(this.groupBox1);
      this.panel1.Controls.Add(this.chBxDefic);
      this.panel1.Controls.Add(this.chBxUniver);
      this.panel1.Controls.Add(this.grBxParent);
      this.panel1.Controls.Add(this.edtNasc_Data);
      this.panel1.Controls.Add(this.label17);
      this.panel1.Controls.Add(this.edtNome);
      this.panel1.Controls.Add(this.label2);
      this.panel1.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
      this.panel1.Size = new System.Drawing.Size(533, 376);
      // 
      // panel2
      // 
      this.panel2.Location = new System.Drawing.Point(4, 388);
      this.panel2.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
      this.panel2.Size = new System.Drawing.Size(533, 38);
      // 
      // edtNome
      // 
      this.edtNome.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
      this.edtNome.DataField = null;
      this.edtNome.Location = new System.Drawing.Point(14, 40);
      this.edtNome.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.edtNome.Name = "edtNome";
      this.edtNome.ObjSource = null;
      this.edtNome.Size = new System.Drawing.Size(389, 27);
      this.edtNome.TabIndex = 0;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(11, 16);
      this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(59, 21);
      this.label2.TabIndex = 105;
      this.label2.Text = "Nome:";
      // 
      // edtNasc_Data
      // 
      this.edtNasc_Data.DataField = null;
      this.edtNasc_Data.Location = new System.Drawing.Point(414, 40);
      this.edtNasc_Data.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.edtNasc_Data.Mask = "99/99/9999";
      this.edtNasc_Data.Name = "edtNasc_Data";
      this.edtNasc_Data.ObjSource = null;
      this.edtNasc_Data.RemMask = false;
      this.edtNasc_Data.Size = new System.Drawing.Size(94, 27);
      this.edtNasc_Data.TabIndex = 1;
      // 
      // label17
      // 
      this.label17.AutoSize = true;
      this.label17.Location = new System.Drawing.Point(412, 16);
      this.label17.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label17.Name = "label17";
      this.label17.Size = new System.Drawing.Size(85, 21);
      this.label17.TabIndex = 106;
      this.label17.Text = "Dt. Nasc.:";
      // 
      // grBxParent
      // 
      this.grBxParent.Controls.Add(this.rbPar_Out);
      this.grBxParent.Controls.Add(this.rbPar_Espos);
      this.grBxParent.Controls.Add(this.rbPar_Filho);
      this.grBxParent.Location = new System.Drawing.Point(185, 81);
      this.grBxParent.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.grBxParent.Name = "grBxParent";
      this.grBxParent.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.grBxParent.Size = new System.Drawing.Size(320, 50);
      this.grBxParent.TabIndex = 3;
      this.grBxParent.TabStop = false;
      this.grBxParent.Text = "Grau de Parentesco:";
      // 
      // rbPar_Out
      // 
      this.rbPar_Out.AutoSize = true;
      this.rbPar_Out.DataField = null;
      this.rbPar_Out.Location = new System.Drawing.Point(223, 21);
      this.rbPar_Out.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.rbPar_Out.Name = "rbPar_Out";
      this.rbPar_Out.ObjSource = null;
      this.rbPar_Out.Size = new System.Drawing.Size(81, 25);
      this.rbPar_Out.TabIndex = 2;
      this.rbPar_Out.TabStop = true;
      this.rbPar_Out.Text = "Outros";
      this.rbPar_Out.UseVisualStyleBackColor = true;
      this.rbPar_Out.VlrChecked = "3";
      // 
      // rbPar_Espos
      // 
      this.rbPar_Espos.AutoSize = true;
      this.rbPar_Espos.DataField = null;
      this.rbPar_Espos.Location = new System.Drawing.Point(110, 21);
      this.rbPar_Espos.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.rbPar_Espos.Name = "rbPar_Espos";
      this.rbPar_Espos.ObjSource = null;
      this.rbPar_Espos.Size = new System.Drawing.Size(107, 25);
      this.rbPar_Espos.TabIndex = 1;
      this.rbPar_Espos.TabStop = true;
      this.rbPar_Espos.Text = "Esposo(a)";
      this.rbPar_Espos.UseVisualStyleBackColor = true;
      this.rbPar_Espos.VlrChecked = "2";
      // 
      // rbPar_Filho
      // 
      this.rbPar_Filho.AutoSize = true;
      this.rbPar_Filho.DataField = null;
      this.rbPar_Filho.Location = new System.Drawing.Point(13, 21);
      this.rbPar_Filho.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.rbPar_Filho.Name = "rbPar_Filho";
      this.rbPar_Filho.ObjSource = null;
      this.rbPar_Filho.Size = new System.Drawing.Size(89, 25);
      this.rbPar_Filho.TabIndex = 0;
      this.rbPar_Filho.TabStop = true;
      this.rbPar_Filho.Text = "Filho(a)";
      this.rbPar_Filho.UseVisualStyleBackColor = true;
      this.rbPar_Filho.VlrChecked = "1";
      // 
      // chBxUniver
      // 
      this.chBxUniver.AutoSize = true;
      this.chBxUniver.DataField = null;
      this.chBxUniver.Location = new System.Drawing.Point(21, 200);
      this.chBxUniver.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.chBxUniver.Name = "chBxUniver";
      this.chBxUniver.ObjSource = null;
      this.chBxUniver.Size = new System.Drawing.Size(408, 25);
      this.chBxUniver.TabIndex = 6;
      this.chBxUniver.Text = "É Universitário(a) ou cursa Escola Técnica 2º Grau";
      this.chBxUniver.UseVisualStyleBackColor = true;
      this.chBxUniver.VlrChecked = "1";
      this.chBxUniver.VlrUnChecked = "2";
      // 
      // chBxDefic
      // 
      this.chBxDefic.AutoSize = true;
      this.chBxDefic.DataField = null;
      this.chBxDefic.Location = new System.Drawing.Point(21, 234);
      this.chBxDefic.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.chBxDefic.Name = "chBxDefic";
      this.chBxDefic.ObjSource = null;
      this.chBxDefic.Size = new System.Drawing.Size(205, 25);
      this.chBxDefic.TabIndex = 7;
      this.chBxDefic.Text = "Possui deficiência fìsica";
      this.chBxDefic.UseVisualStyleBackColor = true;
      this.chBxDefic.VlrChecked = "1";
      this.chBxDefic.VlrUnChecked = "2";
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.chBxDepIRRF);
      this.groupBox1.Controls.Add(this.chBxDepSalFam);
      this.groupBox1.Location = new System.Drawing.Point(10, 265);
      this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.groupBox1.Size = new System.Drawing.Size(458, 73);
      this.groupBox1.TabIndex = 8;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Configuração:";
      // 
      // chBxDepIRRF
      // 
      this.chBxDepIRRF.AutoSize = true;
      this.chBxDepIRRF.DataField = null;
      this.chBxDepIRRF.Location = new System.Drawing.Point(11, 21);
      this.chBxDepIRRF.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.chBxDepIRRF.Name = "chBxDepIRRF";
      this.chBxDepIRRF.ObjSource = null;
      this.chBxDepIRRF.Size = new System.Drawing.Size(365, 25);
      this.chBxDepIRRF.TabIndex = 111;
      this.chBxDepIRRF.Text = "Utilizar como dependente no cálculo do IRRF";
      this.chBxDepIRRF.UseVisualStyleBackColor = true;
      this.chBxDepIRRF.VlrChecked = "1";
      this.chBxDepIRRF.VlrUnChecked = "2";
      // 
      // chBxDepSalFam
      // 
      this.chBxDepSalFam.AutoSize = true;
      this.chBxDepSalFam.DataField = null;
      this.chBxDepSalFam.Location = new System.Drawing.Point(11, 43);
      this.chBxDepSalFam.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.chBxDepSalFam.Name = "chBxDepSalFam";
      this.chBxDepSalFam.ObjSource = null;
      this.chBxDepSalFam.Size = new System.Drawing.Size(337, 25);
      this.chBxDepSalFam.TabIndex = 110;
      this.chBxDepSalFam.Text = "Dependente no cálculo do Salário Família";
      this.chBxDepSalFam.UseVisualStyleBackColor = true;
      this.chBxDepSalFam.VlrChecked = "1";
      this.chBxDepSalFam.VlrUnChecked = "2";
      // 
      // edtCPF
      // 
      this.edtCPF.BackColor = System.Drawing.Color.Yellow;
      this.edtCPF.DataField = null;
      this.edtCPF.Location = new System.Drawing.Point(16, 98);
      this.edtCPF.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.edtCPF.Mask = "999\\.999\\.999-99";
      this.edtCPF.Name = "edtCPF";
      this.edtCPF.ObjSource = null;
      this.edtCPF.RemMask = true;
      this.edtCPF.Size = new System.Drawing.Size(141, 27);
      this.edtCPF.TabIndex = 2;
      this.edtCPF.Leave += new System.EventHandler(this.edtCPF_Leave);
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(11, 78);
      this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(44, 21);
      this.label4.TabIndex = 113;
      this.label4.Text = "CPF:";
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.rbSexo_Femin);
      this.groupBox2.Controls.Add(this.rbSexo_Masc);
      this.groupBox2.Location = new System.Drawing.Point(241, 139);
      this.groupBox2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.groupBox2.Size = new System.Drawing.Size(267, 48);
      this.groupBox2.TabIndex = 5;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Sexo:";
      // 
      // rbSexo_Femin
      // 
      this.rbSexo_Femin.DataField = null;
      this.rbSexo_Femin.Location = new System.Drawing.Point(140, 19);
      this.rbSexo_Femin.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.rbSexo_Femin.Name = "rbSexo_Femin";
      this.rbSexo_Femin.ObjSource = null;
      this.rbSexo_Femin.Size = new System.Drawing.Size(119, 27);
      this.rbSexo_Femin.TabIndex = 0;
      this.rbSexo_Femin.TabStop = true;
      this.rbSexo_Femin.Text = "Feminino";
      this.rbSexo_Femin.UseVisualStyleBackColor = true;
      this.rbSexo_Femin.VlrChecked = "2";
      // 
      // rbSexo_Masc
      // 
      this.rbSexo_Masc.DataField = null;
      this.rbSexo_Masc.Location = new System.Drawing.Point(13, 19);
      this.rbSexo_Masc.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.rbSexo_Masc.Name = "rbSexo_Masc";
      this.rbSexo_Masc.ObjSource = null;
      this.rbSexo_Masc.Size = new System.Drawing.Size(119, 25);
      this.rbSexo_Masc.TabIndex = 0;
      this.rbSexo_Masc.TabStop = true;
      this.rbSexo_Masc.Text = "Masculino";
      this.rbSexo_Masc.UseVisualStyleBackColor = true;
      this.rbSexo_Masc.VlrChecked = "1";
      // 
      // btnTipoESocial
      // 
      this.btnTipoESocial.CpoCodigo = null;
      this.btnTipoESocial.CpoDescricao = null;
      this.btnTipoESocial.Image = ((System.Drawing.Image)(resources.GetObject("btnTipoESocial.Image")));
      this.btnTipoESocial.IndxCpoCodRet = 0;
      this.btnTipoESocial.IndxCpoDescRet = 0;
      this.btnTipoESocial.Location = new System.Drawing.Point(16, 162);
      this.btnTipoESocial.Margin = new System.Windows.Forms.Padding(4);
      this.btnTipoESocial.Name = "btnTipoESocial";
      this.btnTipoESocial.ObjConsSimples = null;
      this.btnTipoESocial.ObjConsulta = null;
      this.btnTipoESocial.Objetos = null;
      this.btnTipoESocial.Size = new System.Drawing.Size(30, 27);
      this.btnTipoESocial.TabIndex = 119;
      this.btnTipoESocial.TabStop = false;
      this.btnTipoESocial.UseVisualStyleBackColor = true;
      this.btnTipoESocial.WherCons = "";
      this.btnTipoESocial.Click += new System.EventHandler(this.btnTipoESocial_Click);
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(16, 139);
      this.label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(191, 21);
      this.label8.TabIndex = 118;
      this.label8.Text = "Classificação do eSocial:";
      // 
      // edtTipoEsoc
      // 
      this.edtTipoEsoc.BackColor = System.Drawing.SystemColors.Window;
      this.edtTipoEsoc.DataField = null;
      this.edtTipoEsoc.Location = new System.Drawing.Point(50, 163);
      this.edtTipoEsoc.Margin = new System.Windows.Forms.Padding(4);
      this.edtTipoEsoc.Name = "edtTipoEsoc";
      this.edtTipoEsoc.ObjSource = null;
      this.edtTipoEsoc.ReadOnly = true;
      this.edtTipoEsoc.Size = new System.Drawing.Size(66, 27);
      this.edtTipoEsoc.TabIndex = 4;
      // 
      // frmCadDepend
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(542, 430);
      this.Margin = new System.Windows.Forms.Padding(7);
      this.Name = "frmCadDepend";
      this.Text = "Cadastro de Dependentes";
      this.Shown += new System.EventHandler(this.FrmCadDependShown);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.panel2.ResumeLayout(false);
      this.grBxParent.ResumeLayout(false);
      this.grBxParent.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.ResumeLayout(false);

      }


    JalvoTix edtNome;
    SYRELINRadioButton rbPar_Out;
    SYRELINRadioButton rbPar_Espos;
    SYRELINRadioButton rbPar_Filho;
    SYRELINCheckBox chBxUniver;
    SYRELINCheckBox chBxDefic;
    Label label17;
    SYRELINMaskEdit edtNasc_Data;
    GroupBox grBxParent;
    Label label2;
    GroupBox groupBox1;
    SYRELINCheckBox chBxDepIRRF;
    SYRELINCheckBox chBxDepSalFam;
    SYRELINMaskEdit edtCPF;
    Label label4;
    GroupBox groupBox2;
    SYRELINRadioButton rbSexo_Femin;
    SYRELINRadioButton rbSexo_Masc;
    SYRELINBtnCons btnTipoESocial;
    Label label8;
    JalvoTix edtTipoEsoc;
    public
    frmCadDepend(int codServ)
      {
      // Runs first because cpoDescr and the event hooks below need controls that
      // InitializeComponent creates; otherwise cpoDescr would get null.
      this.InitializeComponent();
      cpoDescr = this.edtNome;
      FCodServ = codServ;
      BefShowCad += new BefShowCadEventHandler(showCadast);
      btnNovo.Click += new EventHandler(clicNovo);
      BefCcSalv += new BefCcSalvEventHandler(antClicSalv);
      }



  /// <summary>
  /// Resets the controls to a child with no student or disability flags. It then links the record
  /// to FCodServ and takes its Chave from infoBD.getSequencial for that field.
  /// </summary>
  private void clicNovo(object sender, EventArgs e)
    {
    edtNome.Focus();
    this.rbPar_Filho.Checked = true;
    this.chBxUniver.Checked = false;
    this.chBxDefic.Checked = false;
    // For this one company number, new dependents start with both calculation flags off; all
    // others start with both on.
    if (Empresa.Cnpj.Equals("22980999000115"))
      {
      this.chBxDepSalFam.Checked = false;
      this.chBxDepIRRF.Checked = false;
      }
    else
      {
      this.chBxDepSalFam.Checked = true;
      this.chBxDepIRRF.Checked = true;
      }
    ((Dependente)Objeto).ChavServi.Value = FCodServ;
    ((Dependente)Objeto).Chave.Value = infoBD.getSequencial(((Dependente)Objeto).Chave, null);
    }

  /// <summary>
  /// Returns an empty string when the name is acceptable; otherwise it returns the first failing
  /// rule's message. A name with no space is rejected as lacking a surname, so "ANA" fails while
  /// "ANA SILVA" passes.
  /// </summary>
  public static string valNomDep(string nome)
    {
    string MAux = "";
    // The checks run in order, so a name such as "ANA, 2" reports only the comma.
    if (nome.Trim().Equals(""))
      MAux = "O nome do dependente deverá ser preenchido!";
    else if (nome.Trim().Contains(","))
      MAux = "No nome do dependente não pode conter vírgula!";
    else if (nome.Trim().Contains(":"))
      MAux = "No nome do dependente não pode dois pontos!";
    else if (nome.Trim().Contains(";"))
      MAux = "No nome do dependente não pode ponto e vírgula!";
    else if (!Funcao.soNumero(nome).Equals(""))
      MAux = "O nome do dependente não pode conter número!";
    else if (!nome.Trim().Contains(" "))
      MAux = "No nome do dependente não consta um sobrenome!";
    return MAux;
    }

  /// <summary>
  /// Returns true when saving must stop for lack of a valid CPF, and shows the reason. A CPF that
  /// passes validation never blocks the save. With only the family-allowance flag ticked, a missing
  /// CPF is accepted at any age.
  /// </summary>
  private bool forcCPF()
    {
    if (Funcao.cpf_cnpjOK(edtCPF.Text)) return false;
    else
      {
      bool Mret = false;
      string AuxMen = "";
      // lAux1 is true only when both calculation flags are off; only in that case does the age
      // rule apply.
      bool lAux1 = (!chBxDepIRRF.Checked && !chBxDepSalFam.Checked);
      // Age is measured from the typed birth date to the current clock. It is computed even when
      // the flags make it irrelevant.
      int idade = utils.getIdade(comum.Funcoes.StrToDate(edtNasc_Data.Text), DateTime.Now);
      // With either flag on, only the IRRF flag blocks the save. With IRRF off and family
      // allowance on, Mret stays false.
      if (!lAux1)
        {
        if (chBxDepIRRF.Checked)
          {
          Mret = true;
          AuxMen = "Para dependente IRRF será necessário informar um CPF válido!";
          }
        }
      else
        if (idade >= 18)
        {
        Mret = true;
        AuxMen = "Para alimentando com 18 anos ou mais será necessário informar um CPF válido!";
        }
      // A message is shown only when a rule blocked the save, so both outcomes stay silent when
      // false is returned.
      if (!AuxMen.Equals("")) Funcao.msgErroSimpl(AuxMen);
      return Mret;
      }
    }

  private void antClicSalv(ref bool cancel)
    {
    // The CPF check runs only when the name and date both pass.
    string MAux = valNomDep(edtNome.Text);
    if (!MAux.Equals(""))
      {
      Funcao.msgErroSimpl(MAux);
      cancel = true;
      }
    else if (!Funcao.valData(edtNasc_Data.Text))
      {
      // An invalid date does not cancel the save. It clears both flags to "2", the unchecked value
      // these checkboxes use, on the record and on screen.
      Funcao.msgErroSimpl("Data de nascimento inválida. O sistema permite, porém, ficará sem poder ser utilizado no Salário Família ou IRRF.");
      ((Dependente)Objeto).EhDepIRRF.Value = "2";
      ((Dependente)Objeto).EhDepSALF.Value = "2";
      chBxDepIRRF.Checked = false;
      chBxDepSalFam.Checked = false;
      }
    else
      if (forcCPF()) cancel = true;
    // Clearing the active control lets the pending edit leave its field before the record is
    // stored.
    if (!cancel) ActiveControl = null;
    }


  /// <summary>
  /// The radio buttons in each group share one field, and each writes its own checked value to it.
  /// </summary>
  private void showCadast()
    {
    // Runs on each show, before the DataField assignments that tie every control to its Dependente
    // field.
    utils.setObjSrcRPMControl(Objeto, this);
    edtNome.DataField = ((Dependente)Objeto).Nome;
    edtNasc_Data.DataField = ((Dependente)Objeto).DatNasc;
    rbPar_Filho.DataField = ((Dependente)Objeto).Parent;
    rbPar_Espos.DataField = ((Dependente)Objeto).Parent;
    rbPar_Out.DataField = ((Dependente)Objeto).Parent;
    chBxUniver.DataField = ((Dependente)Objeto).Univers;
    chBxDefic.DataField = ((Dependente)Objeto).Defic;
    chBxDepIRRF.DataField = ((Dependente)Objeto).EhDepIRRF;
    chBxDepSalFam.DataField = ((Dependente)Objeto).EhDepSALF;
    edtCPF.DataField = ((Dependente)Objeto).Cpf;
    rbSexo_Masc.DataField = ((Dependente)Objeto).Sexo;
    rbSexo_Femin.DataField = ((Dependente)Objeto).Sexo;
    edtTipoEsoc.DataField = ((Dependente)Objeto).TipEsocial;
    }


  private void FrmCadDependShown(object sender, EventArgs e)
    {
    // Opening for insert behaves as if New had been pressed.
    if (TpAbert == ShowFormCad.tpInserir)
      clicNovo(null, null);
    else
      {
      // Only records with an empty classification are changed. For example, Parent "2" gives "1",
      // and any value other than "1" or "2" gives "99".
      if (((Dependente)Objeto).TipEsocial.Value.ToString().Equals(""))
        {
        if (((Dependente)Objeto).Parent.Value.ToString().Equals("1"))
          ((Dependente)Objeto).TipEsocial.Value = "3";//filho(a)
        else if (((Dependente)Objeto).Parent.Value.ToString().Equals("2"))
          ((Dependente)Objeto).TipEsocial.Value = "1";//conjuge
        else
          ((Dependente)Objeto).TipEsocial.Value = "99";//outros
        // The read-only box is refreshed by hand so it shows the value just set on the record.
        edtTipoEsoc.Text=((Dependente)Objeto).TipEsocial.Value.ToString();
        }
      }
    }

  private void edtCPF_Leave(object sender, EventArgs e)
    {
    // An empty or digit-free field is left for the save check, and leaving while cancelling is
    // ignored.
    if (this.taCancelando() || Funcao.soNumero(edtCPF.Text).Equals(""))
      return;
    // The CPF is checked only while inserting or altering, and focus is returned to the field when
    // it is invalid.
    if (((Dependente)Objeto).State == State.dsInsert || ((Dependente)Objeto).State == State.dsEdit)
      {
      if (!Funcao.cpf_cnpjOK(edtCPF.Text))
        {
        edtCPF.Focus();
        // Focus goes back to the field before the message, so the user returns to the invalid CPF.
        MessageBox.Show("CPF Inválido!!!", "Sistemas Exemplo");
        }
      }
    }

  private void btnTipoESocial_Click(object sender, EventArgs e)
    {
    // The lookup receives the current trimmed code, and its first returned element is the chosen
    // code.
    var ret=ESocial.getRegTab7(edtTipoEsoc.Text.Trim());
    // An empty first element means nothing was picked, so the current code is kept.
    if (!ret[0].Equals(""))
      edtTipoEsoc.Text = ret[0];
    }
  }  
}
