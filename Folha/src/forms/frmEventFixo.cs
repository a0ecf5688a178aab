/*
 * Edits a recurring pay item. It adds an optional start and end month, an active status and the
 * payroll runs the item is included in. Everything is wired when the form is shown. The object is
 * taken from Objeto, the controls are bound to its fields, and three hooks are attached.
 * antClicSalv can cancel a save, antSalvar completes a half-filled period before posting, and
 * limpMascaras strips mask characters when text is set. Objeto must already hold an EventFixo
 * before the form is shown. In insert mode the form starts a new record with defaults; otherwise
 * it loads the object and puts it in edit state.
 */
using comum;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Folha.forms
{
/// <summary>
/// Form for recurring pay items. It adds a period in MM/yyyy, an active status and the payroll runs
/// the item applies to, on top of the base event form.
/// </summary>
public
class frmEventFixo : frmCadEventPadr
{
    /// <summary>
    /// The end month, paired with edtComp1 as the start month. Text keeps the slash of the 99/9999
    /// mask, so it is prefixed with 01/ for date checks and reduced to digits for storage.
    /// </summary>
    private SYRELINMaskEdit edtComp2;
    private SYRELINMaskEdit edtComp1;
    private SYRELINRadioButton rbAtivo_Sim;
    private SYRELINRadioButton rbAtivo_Nao;
    private SYRELINRadioButton rbAtivo_Susp;
    private GroupBox groupBox3;
    private Label label5;
    private Label label4;
    /// <summary>
    /// Each checkbox marks one payroll run the item is included in, and antClicSalv requires at
    /// least one.
    /// </summary>
    private SYRELINCheckBox chBxAddDecim;
    private SYRELINCheckBox chBxAddResc;
    private SYRELINCheckBox chBxAddFer;
    private SYRELINCheckBox chBxAddNorm;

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
        this.edtComp1 =
        new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
        this.edtComp2 =
        new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
        this.label4 = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.groupBox3 = new System.Windows.Forms.GroupBox();
        this.rbAtivo_Nao =
        new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
        this.rbAtivo_Sim =
        new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
        this.rbAtivo_Susp =
        new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
        this.chBxAddFer =
        new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
        this.chBxAddResc =
        new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
        this.chBxAddDecim =
        new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
        this.chBxAddNorm =
        new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
        this.panel1.SuspendLayout();
        this.panel2.SuspendLayout();
        this.groupBox3.SuspendLayout();
        this.SuspendLayout();
        //
        // btnEvento
        //
        ((System.Windows.Forms.Control)(this.btnEvento)).Location =
        new System.Drawing.Point(72,
                                  40);
        ((System.Windows.Forms.Control)(this.btnEvento)).Margin =
        new System.Windows.Forms.Padding(5,
                                          5,
                                          5,
                                          5);
        //
        // edtValor
        //
        ((System.Windows.Forms.Control)(this.edtValor)).Location =
        new System.Drawing.Point(297,
                                  252);
        ((System.Windows.Forms.Control)(this.edtValor)).Margin =
        new System.Windows.Forms.Padding(5,
                                          5,
                                          5,
                                          5);
        ((System.Windows.Forms.Control)(this.edtValor)).Size =
        new System.Drawing.Size(124,
                                27);
        ((System.Windows.Forms.Control)(this.edtValor)).TabIndex =
        8;
        //
        // edtDescEvto
        //
        this.edtDescEvto.Location =
        new System.Drawing.Point(59,
                                  71);
        this.edtDescEvto.Margin =
        new System.Windows.Forms.Padding(5,
                                          5,
                                          5,
                                          5);
        this.edtDescEvto.Size =
        new System.Drawing.Size(361,
                                27);
        //
        // edtCodEvto
        //
        ((System.Windows.Forms.Control)(this.edtCodEvto)).Location =
        new System.Drawing.Point(15,
                                  71);
        ((System.Windows.Forms.Control)(this.edtCodEvto)).Margin =
        new System.Windows.Forms.Padding(5,
                                          5,
                                          5,
                                          5);
        ((System.Windows.Forms.Control)(this.edtCodEvto)).TabIndex =
        0;
        //
        // edtRef
        //
        ((System.Windows.Forms.Control)(this.edtRef)).Location =
        new System.Drawing.Point(199,
                                  252);
        ((System.Windows.Forms.Control)(this.edtRef)).Margin =
        new System.Windows.Forms.Padding(5,
                                          5,
                                          5,
                                          5);
        ((System.Windows.Forms.Control)(this.edtRef)).Size =
        new System.Drawing.Size(57,
                                27);
        ((System.Windows.Forms.Control)(this.edtRef)).TabIndex =
        7;
        //
        // label2
        //
        this.label2.Location =
        new System.Drawing.Point(195,
                                 228);
        this.label2.Margin =
        new System.Windows.Forms.Padding(5,
                                         0,
                                         5,
                                         0);
        this.label2.Size =
        new System.Drawing.Size(53,
                                24);
        //
        // label1
        //
        this.label1.Location =
        new System.Drawing.Point(13,
                                 45);
        this.label1.Margin =
        new System.Windows.Forms.Padding(5,
                                         0,
                                         5,
                                         0);
        //
        // label3
        //
        this.label3.Location =
        new System.Drawing.Point(297,
                                 228);
        this.label3.Margin =
        new System.Windows.Forms.Padding(5,
                                         0,
                                         5,
                                         0);
        //
        // btnSalvar
        //
        this.btnSalvar.Location =
        new System.Drawing.Point(154,
                                 5);
        this.btnSalvar.Margin =
        new System.Windows.Forms.Padding(6,
                                         6,
                                         6,
                                         6);
        //
        // btnNovo
        //
        this.btnNovo.Location =
        new System.Drawing.Point(63,
                                 5);
        this.btnNovo.Margin =
        new System.Windows.Forms.Padding(6,
                                         6,
                                         6,
                                         6);
        //
        // btnCancelar
        //
        this.btnCancelar.Location =
        new System.Drawing.Point(246,
                                 5);
        this.btnCancelar.Margin =
        new System.Windows.Forms.Padding(6,
                                         6,
                                         6,
                                         6);
        //
        // btnFechar
        //
        this.btnFechar.Location =
        new System.Drawing.Point(338,
                                 5);
        this.btnFechar.Margin =
        new System.Windows.Forms.Padding(6,
                                         6,
                                         6,
                                         6);
        //
        // panel1
        //
        this.panel1.Controls.Add((System.Windows.Forms.Control)(this.chBxAddNorm
                                 ));
        this.panel1.Controls.Add((System.Windows.Forms.Control)(this.chBxAddDecim
                                 ));
        this.panel1.Controls.Add((System.Windows.Forms.Control)(this.chBxAddResc
                                 ));
        this.panel1.Controls.Add((System.Windows.Forms.Control)(this.chBxAddFer
                                 ));
        this.panel1.Controls.Add((System.Windows.Forms.Control)(this.groupBox3
                                 ));
        this.panel1.Controls.Add((System.Windows.Forms.Control)(this.label5));
        this.panel1.Controls.Add((System.Windows.Forms.Control)(this.label4));
        this.panel1.Controls.Add((System.Windows.Forms.Control)(this.edtComp2));
        this.panel1.Controls.Add((System.Windows.Forms.Control)(this.edtComp1));
        this.panel1.Margin =
        new System.Windows.Forms.Padding(6,
                                         6,
                                         6,
                                         6);
        this.panel1.Size =
        new System.Drawing.Size(439,
                                345);
        this.panel1.Controls.SetChildIndex((System.Windows.Forms.Control)(this
                                                                          .label2
                                           ),
                                           0);
        this.panel1.Controls.SetChildIndex((System.Windows.Forms.Control)(this
                                                                          .edtRef
                                           ),
                                           0);
        this.panel1.Controls.SetChildIndex((System.Windows.Forms.Control)(this
                                                                          .edtCodEvto
                                           ),
                                           0);
        this.panel1.Controls.SetChildIndex((System.Windows.Forms.Control)(this
                                                                          .edtDescEvto
                                           ),
                                           0);
        this.panel1.Controls.SetChildIndex((System.Windows.Forms.Control)(this
                                                                          .label1
                                           ),
                                           0);
        this.panel1.Controls.SetChildIndex((System.Windows.Forms.Control)(this
                                                                          .label3
                                           ),
                                           0);
        this.panel1.Controls.SetChildIndex((System.Windows.Forms.Control)(this
                                                                          .edtValor
                                           ),
                                           0);
        this.panel1.Controls.SetChildIndex((System.Windows.Forms.Control)(this
                                                                          .edtComp1
                                           ),
                                           0);
        this.panel1.Controls.SetChildIndex((System.Windows.Forms.Control)(this
                                                                          .edtComp2
                                           ),
                                           0);
        this.panel1.Controls.SetChildIndex((System.Windows.Forms.Control)(this
                                                                          .label4
                                           ),
                                           0);
        this.panel1.Controls.SetChildIndex((System.Windows.Forms.Control)(this
                                                                          .label5
                                           ),
                                           0);
        this.panel1.Controls.SetChildIndex((System.Windows.Forms.Control)(this
                                                                          .btnEvento
                                           ),
                                           0);
        this.panel1.Controls.SetChildIndex((System.Windows.Forms.Control)(this
                                                                          .groupBox3
                                           ),
                                           0);
        this.panel1.Controls.SetChildIndex((System.Windows.Forms.Control)(this
                                                                          .chBxAddFer
                                           ),
                                           0);
        this.panel1.Controls.SetChildIndex((System.Windows.Forms.Control)(this
                                                                          .chBxAddResc
                                           ),
                                           0);
        this.panel1.Controls.SetChildIndex((System.Windows.Forms.Control)(this
                                                                          .chBxAddDecim
                                           ),
                                           0);
        this.panel1.Controls.SetChildIndex((System.Windows.Forms.Control)(this
                                                                          .chBxAddNorm
                                           ),
                                           0);
        //
        // panel2
        //
        this.panel2.Location =
        new System.Drawing.Point(4,
                                 357);
        this.panel2.Margin =
        new System.Windows.Forms.Padding(6,
                                         6,
                                         6,
                                         6);
        this.panel2.Size =
        new System.Drawing.Size(439,
                                38);
        //
        // edtComp1
        //
        this.edtComp1.DataField = null;
        ((System.Windows.Forms.Control)(this.edtComp1)).Location =
        new System.Drawing.Point(15,
                                  252);
        ((System.Windows.Forms.Control)(this.edtComp1)).Margin =
        new System.Windows.Forms.Padding(4,
                                         4,
                                         4,
                                         4);
        ((System.Windows.Forms.MaskedTextBox)(this.edtComp1)).Mask =
        "99/9999";
        ((System.Windows.Forms.Control)(this.edtComp1)).Name =
        "edtComp1";
        this.edtComp1.ObjSource = null;
        this.edtComp1.RemMask =
        false;
        ((System.Windows.Forms.Control)(this.edtComp1)).Size =
        new System.Drawing.Size(72,
                                27);
        ((System.Windows.Forms.Control)(this.edtComp1)).TabIndex =
        5;
        ((System.Windows.Forms.Control)(this.edtComp1)).Leave +=
        new System.EventHandler(this.EdtComp1Leave);
        //
        // edtComp2
        //
        this.edtComp2.DataField = null;
        ((System.Windows.Forms.Control)(this.edtComp2)).Location =
        new System.Drawing.Point(87,
                                  252);
        ((System.Windows.Forms.Control)(this.edtComp2)).Margin =
        new System.Windows.Forms.Padding(4,
                                         4,
                                         4,
                                         4);
        ((System.Windows.Forms.MaskedTextBox)(this.edtComp2)).Mask =
        "99/9999";
        ((System.Windows.Forms.Control)(this.edtComp2)).Name =
        "edtComp2";
        this.edtComp2.ObjSource = null;
        this.edtComp2.RemMask =
        false;
        ((System.Windows.Forms.Control)(this.edtComp2)).Size =
        new System.Drawing.Size(72,
                                27);
        ((System.Windows.Forms.Control)(this.edtComp2)).TabIndex =
        6;
        ((System.Windows.Forms.Control)(this.edtComp2)).Leave +=
        new System.EventHandler(this.EdtComp1Leave);
        //
        // label4
        //
        this.label4.Location =
        new System.Drawing.Point(13,
                                 227);
        this.label4.Margin =
        new System.Windows.Forms.Padding(4,
                                         0,
                                         4,
                                         0);
        this.label4.Name =
        "label4";
        this.label4.Size =
        new System.Drawing.Size(161,
                                21);
        this.label4.TabIndex =
        106;
        this.label4.Text =
        "Fixo no Período:";
        //
        // label5
        //
        this.label5.ForeColor =
        System.Drawing.SystemColors.ActiveCaption;
        this.label5.Location =
        new System.Drawing.Point(14,
                                 0);
        this.label5.Margin =
        new System.Windows.Forms.Padding(4,
                                         0,
                                         4,
                                         0);
        this.label5.Name =
        "label5";
        this.label5.Size =
        new System.Drawing.Size(406,
                                40);
        this.label5.TabIndex =
        107;
        this.label5.Text =
        "ATENÇÃO!!! Para Evento permanente, ignore o preenchimento dos campos \"Fixo no Período\".";
        this.label5.TextAlign =
        System.Drawing.ContentAlignment.MiddleLeft;
        //
        // groupBox3
        //
        this.groupBox3.Controls.Add((System.Windows.Forms.Control)(this.rbAtivo_Nao
                                    ));
        this.groupBox3.Controls.Add((System.Windows.Forms.Control)(this.rbAtivo_Sim
                                    ));
        this.groupBox3.Controls.Add((System.Windows.Forms.Control)(this.rbAtivo_Susp
                                    ));
        this.groupBox3.Location =
        new System.Drawing.Point(13,
                                 286);
        this.groupBox3.Margin =
        new System.Windows.Forms.Padding(4,
                                         4,
                                         4,
                                         4);
        this.groupBox3.Name =
        "groupBox3";
        this.groupBox3.Padding =
        new System.Windows.Forms.Padding(4,
                                         4,
                                         4,
                                         4);
        this.groupBox3.Size =
        new System.Drawing.Size(409,
                                50);
        this.groupBox3.TabIndex =
        1;
        this.groupBox3.TabStop =
        false;
        this.groupBox3.Text =
        "Ativo?";
        //
        // rbAtivo_Nao
        //
        this.rbAtivo_Nao.DataField = null;
        ((System.Windows.Forms.Control)(this.rbAtivo_Nao)).Location =
        new System.Drawing.Point(73,
                                 20);
        ((System.Windows.Forms.Control)(this.rbAtivo_Nao)).Margin =
        new System.Windows.Forms.Padding(4,
                                         4,
                                         4,
                                         4);
        ((System.Windows.Forms.Control)(this.rbAtivo_Nao)).Name =
        "rbAtivo_Nao";
        this.rbAtivo_Nao.ObjSource = null;
        ((System.Windows.Forms.Control)(this.rbAtivo_Nao)).Size =
        new System.Drawing.Size(62,
                                24);
        ((System.Windows.Forms.Control)(this.rbAtivo_Nao)).TabIndex =
        1;
        ((System.Windows.Forms.Control)(this.rbAtivo_Nao)).Text =
        "Não";
        ((System.Windows.Forms.ButtonBase)(this.rbAtivo_Nao)).UseVisualStyleBackColor =
        true;
        this.rbAtivo_Nao.VlrChecked =
        "2";
        //
        // rbAtivo_Sim
        //
        ((System.Windows.Forms.Control)(this.rbAtivo_Sim)).AutoSize =
        true;
        this.rbAtivo_Sim.DataField = null;
        ((System.Windows.Forms.Control)(this.rbAtivo_Sim)).Location =
        new System.Drawing.Point(10,
                                 20);
        ((System.Windows.Forms.Control)(this.rbAtivo_Sim)).Margin =
        new System.Windows.Forms.Padding(4,
                                         4,
                                         4,
                                         4);
        ((System.Windows.Forms.Control)(this.rbAtivo_Sim)).Name =
        "rbAtivo_Sim";
        this.rbAtivo_Sim.ObjSource = null;
        ((System.Windows.Forms.Control)(this.rbAtivo_Sim)).Size =
        new System.Drawing.Size(58,
                                25);
        ((System.Windows.Forms.Control)(this.rbAtivo_Sim)).TabIndex =
        0;
        ((System.Windows.Forms.Control)(this.rbAtivo_Sim)).Text =
        "Sim";
        ((System.Windows.Forms.ButtonBase)(this.rbAtivo_Sim)).UseVisualStyleBackColor =
        true;
        this.rbAtivo_Sim.VlrChecked =
        "1";
        //
        // rbAtivo_Susp
        //
        ((System.Windows.Forms.Control)(this.rbAtivo_Susp)).AutoSize =
        true;
        this.rbAtivo_Susp.DataField = null;
        ((System.Windows.Forms.Control)(this.rbAtivo_Susp)).Location =
        new System.Drawing.Point(136,
                                 20);
        ((System.Windows.Forms.Control)(this.rbAtivo_Susp)).Margin =
        new System.Windows.Forms.Padding(4,
                                         4,
                                         4,
                                         4);
        ((System.Windows.Forms.Control)(this.rbAtivo_Susp)).Name =
        "rbAtivo_Susp";
        this.rbAtivo_Susp.ObjSource = null;
        ((System.Windows.Forms.Control)(this.rbAtivo_Susp)).Size =
        new System.Drawing.Size(260,
                                25);
        ((System.Windows.Forms.Control)(this.rbAtivo_Susp)).TabIndex =
        3;
        ((System.Windows.Forms.Control)(this.rbAtivo_Susp)).Text =
        "Retornar apenas manualmente";
        ((System.Windows.Forms.ButtonBase)(this.rbAtivo_Susp)).UseVisualStyleBackColor =
        true;
        this.rbAtivo_Susp.VlrChecked =
        "3";
        //
        // chBxAddFer
        //
        ((System.Windows.Forms.Control)(this.chBxAddFer)).AutoSize =
        true;
        this.chBxAddFer.DataField = null;
        ((System.Windows.Forms.Control)(this.chBxAddFer)).Location =
        new System.Drawing.Point(17,
                                 140);
        ((System.Windows.Forms.Control)(this.chBxAddFer)).Margin =
        new System.Windows.Forms.Padding(4,
                                         4,
                                         4,
                                         4);
        ((System.Windows.Forms.Control)(this.chBxAddFer)).Name =
        "chBxAddFer";
        this.chBxAddFer.ObjSource = null;
        ((System.Windows.Forms.Control)(this.chBxAddFer)).Size =
        new System.Drawing.Size(313,
                                25);
        ((System.Windows.Forms.Control)(this.chBxAddFer)).TabIndex =
        2;
        ((System.Windows.Forms.Control)(this.chBxAddFer)).Text =
        "Incluir esse evento na Folha de Férias";
        ((System.Windows.Forms.ButtonBase)(this.chBxAddFer)).UseVisualStyleBackColor =
        true;
        this.chBxAddFer.VlrChecked =
        "1";
        this.chBxAddFer.VlrUnChecked =
        "2";
        //
        // chBxAddResc
        //
        ((System.Windows.Forms.Control)(this.chBxAddResc)).AutoSize =
        true;
        this.chBxAddResc.DataField = null;
        ((System.Windows.Forms.Control)(this.chBxAddResc)).Location =
        new System.Drawing.Point(17,
                                 169);
        ((System.Windows.Forms.Control)(this.chBxAddResc)).Margin =
        new System.Windows.Forms.Padding(4,
                                         4,
                                         4,
                                         4);
        ((System.Windows.Forms.Control)(this.chBxAddResc)).Name =
        "chBxAddResc";
        this.chBxAddResc.ObjSource = null;
        ((System.Windows.Forms.Control)(this.chBxAddResc)).Size =
        new System.Drawing.Size(321,
                                25);
        ((System.Windows.Forms.Control)(this.chBxAddResc)).TabIndex =
        3;
        ((System.Windows.Forms.Control)(this.chBxAddResc)).Text =
        "Incluir esse evento na Folha Rescisória";
        ((System.Windows.Forms.ButtonBase)(this.chBxAddResc)).UseVisualStyleBackColor =
        true;
        this.chBxAddResc.VlrChecked =
        "1";
        this.chBxAddResc.VlrUnChecked =
        "2";
        //
        // chBxAddDecim
        //
        ((System.Windows.Forms.Control)(this.chBxAddDecim)).AutoSize =
        true;
        this.chBxAddDecim.DataField = null;
        ((System.Windows.Forms.Control)(this.chBxAddDecim)).Location =
        new System.Drawing.Point(17,
                                 197);
        ((System.Windows.Forms.Control)(this.chBxAddDecim)).Margin =
        new System.Windows.Forms.Padding(4,
                                         4,
                                         4,
                                         4);
        ((System.Windows.Forms.Control)(this.chBxAddDecim)).Name =
        "chBxAddDecim";
        this.chBxAddDecim.ObjSource = null;
        ((System.Windows.Forms.Control)(this.chBxAddDecim)).Size =
        new System.Drawing.Size(349,
                                25);
        ((System.Windows.Forms.Control)(this.chBxAddDecim)).TabIndex =
        4;
        ((System.Windows.Forms.Control)(this.chBxAddDecim)).Text =
        "Incluir esse evento na Folha do 13º Salário";
        ((System.Windows.Forms.ButtonBase)(this.chBxAddDecim)).UseVisualStyleBackColor =
        true;
        this.chBxAddDecim.VlrChecked =
        "1";
        this.chBxAddDecim.VlrUnChecked =
        "2";
        //
        // chBxAddNorm
        //
        ((System.Windows.Forms.Control)(this.chBxAddNorm)).AutoSize =
        true;
        this.chBxAddNorm.DataField = null;
        ((System.Windows.Forms.Control)(this.chBxAddNorm)).Location =
        new System.Drawing.Point(17,
                                 112);
        ((System.Windows.Forms.Control)(this.chBxAddNorm)).Margin =
        new System.Windows.Forms.Padding(4,
                                         4,
                                         4,
                                         4);
        ((System.Windows.Forms.Control)(this.chBxAddNorm)).Name =
        "chBxAddNorm";
        this.chBxAddNorm.ObjSource = null;
        ((System.Windows.Forms.Control)(this.chBxAddNorm)).Size =
        new System.Drawing.Size(298,
                                25);
        ((System.Windows.Forms.Control)(this.chBxAddNorm)).TabIndex =
        143;
        ((System.Windows.Forms.Control)(this.chBxAddNorm)).Text =
        "Incluir esse evento na Folha Normal";
        ((System.Windows.Forms.ButtonBase)(this.chBxAddNorm)).UseVisualStyleBackColor =
        true;
        this.chBxAddNorm.VlrChecked =
        "1";
        this.chBxAddNorm.VlrUnChecked =
        "2";
        //
        // frmEventFixo
        //
        this.AutoScaleDimensions =
        new System.Drawing.SizeF(9F,
                                 19F);
        this.AutoScaleMode =
        System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize =
        new System.Drawing.Size(449,
                                398);
        this.Margin =
        new System.Windows.Forms.Padding(6,
                                         7,
                                         6,
                                         7);
        this.Name =
        "frmEventFixo";
        this.Text =
        "Cadastro de Eventos Fixos";
        this.Shown +=
        new System.EventHandler(this.FrmEventFixoShown);
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.panel2.ResumeLayout(false);
        this.groupBox3.ResumeLayout(false);
        this.groupBox3.PerformLayout();
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Assigned from Objeto in FrmEventFixoShown. antSalvar and limpMascaras use it, and both are
    /// subscribed only after the assignment in that handler.
    /// </summary>
    private EventFixo objEvto;

    private System.ComponentModel.IContainer components = null;

    public frmEventFixo() => InitializeComponent();

    /// <summary>
    /// In insert mode this is called right after BtnNovoClick, so these defaults are the last
    /// values set on a new record.
    /// </summary>
    private void clicNovo(
    object sender,
    EventArgs e)
    {
        // These are the defaults for a new record. Only the regular payroll run is ticked, so the
        // rule in antClicSalv that at least one run is required holds from the start.
        this.rbAtivo_Sim.Checked =
        true;
        this.chBxAddNorm.Checked =
        true;
        this.chBxAddFer.Checked =
        false;
        this.chBxAddResc.Checked =
        false;
        this.chBxAddDecim.Checked =
        false;
    }

    /// <summary>
    /// Raised through BefCcSalv. Setting cancel to true stops the save. Checks run in order
    /// (payroll runs, start month, end month), and one failure skips the rest, so only one message
    /// is shown. For example, a start of 13/2030 becomes 01/13/2030, fails valData and cancels the
    /// save. A blank mask reduces to an empty string and is not checked.
    /// </summary>
    private void antClicSalv(ref System.Boolean cancel)
    {
        // At least one payroll run must be ticked. Otherwise the item would never apply to any
        // run.
        if(!this.chBxAddNorm.Checked &&
           !this.chBxAddFer.Checked &&
           !this.chBxAddResc.Checked && !this.chBxAddDecim.Checked)
        {
            cancel =
            true;
            Funcao.msgErroSimpl("Tem que selecionar uma opcão de folha para lançamento!!!");
            this.edtComp1.Focus();
        }
        else
        if(!Funcao.soNumero(this.edtComp1.Text.Trim()).Equals(""))
        {
            // The mask holds only MM/yyyy. Prepending day 01 turns it into a full date that can be
            // checked.
            if(!Funcao.valData("01/" + this.edtComp1.Text))
            {
                cancel =
                true;
                Funcao.msgErroSimpl("A competência inicial é invalida!!!");
                this.edtComp1.Focus();
            }
        }
        // The end month is checked only if nothing earlier cancelled, which also covers a cancel
        // flag that was already true on entry.
        if(!cancel &&
           !Funcao.soNumero(this.edtComp2.Text.Trim()).Equals(""))
        if(!Funcao.valData("01/" + this.edtComp2.Text))
        {
            cancel =
            true;
            Funcao.msgErroSimpl("A competência final é invalida!!!");
            this.edtComp2.Focus();
        }
    }

    /// <summary>
    /// Runs on objEvto.BeforePost. The field values it sets are digits only, matching what
    /// limpMascaras produces.
    /// </summary>
    private void antSalvar()
    {
        // The period is compared as digits only. A mask with nothing typed therefore counts as
        // empty.
        System.String s1 = Funcao.soNumero(this.edtComp1.Text.Trim());

        System.String s2 = Funcao.soNumero(this.edtComp2.Text.Trim());

        // If only the end month is filled, the start takes the same month, making the period a
        // single month. Both the field and the text box are updated so they stay in step.
        if(s1.Equals("") && !s2.Equals(""))
        {
            ((SYRELINField)this.objEvto.Comp1).Value =
            Funcao.soNumero(edtComp2.Text);
            this.edtComp1.Text =
            this.edtComp2.Text;
        }
        // If only the start month is filled, the end is set to the same month. If both are empty,
        // the item is permanent and nothing is changed.
        if(s2.Equals("") && !s1.Equals(""))
        {
            ((SYRELINField)this.objEvto.Comp2).Value =
            Funcao.soNumero(edtComp1.Text);
            // For example, a start of 03/2031 with a blank end gives Comp2 the value 032031 and
            // the end box the text 03/2031.
            this.edtComp2.Text =
            this.edtComp1.Text;
        }
    }

    /// <summary>
    /// Strips mask characters from the stored values, so a value like 07/2030 is kept as 072030.
    /// </summary>
    private void limpMascaras()
    {
        ((SYRELINField)this.objEvto.Comp1).Value =
        Funcao.soNumero(((SYRELINField)this.objEvto.Comp1).Value.ToString());

        ((SYRELINField)this.objEvto.Comp2).Value =
        Funcao.soNumero(((SYRELINField)this.objEvto.Comp2).Value.ToString());
    }

    /// <summary>
    /// All wiring runs here because it needs Objeto cast to EventFixo.
    /// </summary>
    private void FrmEventFixoShown(
    object sender,
    EventArgs e)
    {
        // Shown is raised only the first time the form is displayed, so each handler here is
        // attached once.
        this.btnNovo.Click +=
        new EventHandler(this.clicNovo);
        this.objEvto =
        (EventFixo)Objeto;
        this.objEvto.BeforePost +=
        new SYRELINClassBD.BeforePostEventHandler(this.antSalvar);
        this.objEvto.OnSetText +=
        new SYRELINClassBD.OnSetTextEventHandler(this.limpMascaras);
        this.BefCcSalv +=
        new frmCadastro.BefCcSalvEventHandler(this.antClicSalv);
        global::Folha.classes.utils.setObjSrcRPMControl(objEvto,
                                                this);
        this.edtComp1.DataField =
        (SYRELINField)this.objEvto.Comp1;
        this.edtComp2.DataField =
        (SYRELINField)this.objEvto.Comp2;
        // All three radio buttons write the same Ativo field. The stored value is 1 for yes, 2 for
        // no and 3 for return only manually.
        this.rbAtivo_Sim.DataField =
        (SYRELINField)this.objEvto.Ativo;
        this.rbAtivo_Nao.DataField =
        (SYRELINField)this.objEvto.Ativo;
        this.rbAtivo_Susp.DataField =
        (SYRELINField)this.objEvto.Ativo;
        // The checkboxes store 1 when ticked and 2 when not.
        this.chBxAddNorm.DataField =
        (SYRELINField)this.objEvto.AddNorm;
        this.chBxAddFer.DataField =
        (SYRELINField)this.objEvto.AddFer;
        this.chBxAddResc.DataField =
        (SYRELINField)this.objEvto.AddResc;
        this.chBxAddDecim.DataField =
        (SYRELINField)this.objEvto.AddDec;
        // When opened for insertion, a new record starts with defaults. In every other case, the
        // loaded record is edited directly and New is hidden.
        if(this.TpAbert ==
           Tipos.ShowFormCad.tpInserir)
        {
            // The base new-record handler runs first, and then clicNovo applies this form's
            // defaults.
            this.BtnNovoClick(null, null);
            this.clicNovo(null, null);
        }
        else
        {
            this.btnNovo.Visible =
            false;
            // Outside insert mode, the controls are filled from the object, the object is switched
            // to edit state, and then the fields are enabled for typing.
            this.objEvto.setControlObjeto(this);
            this.objEvto.State =
            Tipos.State.dsEdit;
            global::Folha.classes.utils.setEnabCampos(this,
                                              true);
        }
    }

    private void EdtComp1Leave(
    object sender,
    EventArgs e)
    {
        // This handler is shared by both period boxes. An empty mask is accepted, and anything
        // else must parse as a date with day 01.
        if(!Funcao.soNumero(((SYRELINMaskEdit)sender).Text).Equals(""))
        {
            try
            {
                // The parsed date is discarded. Only whether parsing throws matters. For example,
                // 02/2030 becomes 01/02/2030 and passes, while 13/2030 throws.
                Funcoes.StrToDate("01/" + ((SYRELINMaskEdit)sender).Text);
            }
            catch
            {
                // Focus returns to the box but the text is left unchanged, and antClicSalv checks
                // it again when saving.
                MessageBox.Show("Competência inválida!!!");
                ((SYRELINMaskEdit)sender).Focus();
            }
        }
    }
}
}
