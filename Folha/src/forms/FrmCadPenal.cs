/*
 * Edits one FuncPenal penalty record tied to the two keys given to the constructor, on top of
 * frmCadastro with btnNovo, btnExcluir and btnLocalizar hidden. When BefShowCad fires, showCadast
 * adds the date check before save and attaches handlers to the record. One handler fills the
 * penalty description after load. Two others call FuncPenal.addRemPenalAfast after post or delete
 * when a blocking start date is present. Each editor is then bound to its field. On Shown, insert
 * mode fills in a default date, and the lookup button is wired to Penalidade so it fills the code
 * and description boxes.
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
	public class frmCadPenal : frmCadastro
	{
		private IContainer components;

		private SYRELINBtnCons btnPenal;

		private TextBox edtDescPenal;

		private Label label37;

		private JalvoTix edtCodPenal;

		private SYRELINMaskEdit edtData;

		private Label label14;

		private Label label48;

		private JalvoTix edtObserv;

		private SYRELINMaskEdit edtBloqFinal;

		private SYRELINMaskEdit edtBloqInic;

		private Label label1;

		private Label label4;

		private JalvoTix edtAto;

		private Label label3;

		private JalvoTix edtRegistro;

		private Label label2;

		private JalvoTix edtCausa;

		/// <summary>
		/// Stays 0 until the constructor assigns it; both keys are read only by aposSalvar and
		/// aposExcluir.
		/// </summary>
		private int FChavServ = 0;

		private int FChavFol = 0;

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmCadPenal));
			this.edtDescPenal = new TextBox();
			this.label37 = new Label();
			this.edtCodPenal = new JalvoTix();
			this.edtData = new SYRELINMaskEdit();
			this.label14 = new Label();
			this.label48 = new Label();
			this.edtObserv = new JalvoTix();
			this.edtBloqInic = new SYRELINMaskEdit();
			this.label1 = new Label();
			this.edtBloqFinal = new SYRELINMaskEdit();
			this.label2 = new Label();
			this.edtCausa = new JalvoTix();
			this.label3 = new Label();
			this.edtRegistro = new JalvoTix();
			this.label4 = new Label();
			this.edtAto = new JalvoTix();
			this.btnPenal = new SYRELINBtnCons();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			this.btnSalvar.Location = new System.Drawing.Point(317, 4);
			this.btnNovo.Location = new System.Drawing.Point(104, -14);
			this.btnNovo.Visible = false;
			this.btnCancelar.Location = new System.Drawing.Point(388, 4);
			this.btnExcluir.Location = new System.Drawing.Point(317, -14);
			this.btnExcluir.Visible = false;
			this.btnLocalizar.Location = new System.Drawing.Point(388, -14);
			this.btnLocalizar.Visible = false;
			this.btnFechar.Location = new System.Drawing.Point(459, 4);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.edtAto);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.edtRegistro);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.edtCausa);
			this.panel1.Controls.Add(this.edtBloqFinal);
			this.panel1.Controls.Add(this.edtBloqInic);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.label48);
			this.panel1.Controls.Add(this.edtObserv);
			this.panel1.Controls.Add(this.edtData);
			this.panel1.Controls.Add(this.label14);
			this.panel1.Controls.Add(this.btnPenal);
			this.panel1.Controls.Add(this.edtDescPenal);
			this.panel1.Controls.Add(this.label37);
			this.panel1.Controls.Add(this.edtCodPenal);
			this.panel1.Size = new System.Drawing.Size(544, 312);
			this.panel2.Location = new System.Drawing.Point(3, 321);
			this.panel2.Size = new System.Drawing.Size(544, 32);
			this.edtDescPenal.Location = new System.Drawing.Point(177, 34);
			this.edtDescPenal.Name = "edtDescPenal";
			this.edtDescPenal.ReadOnly = true;
			this.edtDescPenal.Size = new System.Drawing.Size(354, 23);
			this.edtDescPenal.TabIndex = 2;
			this.label37.AutoSize = true;
			this.label37.Location = new System.Drawing.Point(133, 16);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(122, 16);
			this.label37.TabIndex = 114;
			this.label37.Text = "Tipo de Penalidade:";
			this.edtCodPenal.DataField = (SYRELINField)null;
			this.edtCodPenal.Location = new System.Drawing.Point(136, 34);
			this.edtCodPenal.Name = "edtCodPenal";
			this.edtCodPenal.ObjSource = (SYRELINClassBD)null;
			this.edtCodPenal.Size = new System.Drawing.Size(42, 23);
			this.edtCodPenal.TabIndex = 1;
			this.edtData.DataField = (SYRELINField)null;
			this.edtData.Location = new System.Drawing.Point(12, 34);
			this.edtData.Mask = "99/99/9999";
			this.edtData.Name = "edtData";
			this.edtData.ObjSource = (SYRELINClassBD)null;
			this.edtData.RemMask = false;
			this.edtData.Size = new System.Drawing.Size(74, 23);
			this.edtData.TabIndex = 0;
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(10, 16);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(123, 16);
			this.label14.TabIndex = 117;
			this.label14.Text = "Data da penalidade:";
			this.label48.AutoSize = true;
			this.label48.Location = new System.Drawing.Point(11, 175);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(80, 16);
			this.label48.TabIndex = 120;
			this.label48.Text = "Observação:";
			this.edtObserv.BackColor = System.Drawing.Color.Yellow;
			this.edtObserv.DataField = (SYRELINField)null;
			this.edtObserv.Location = new System.Drawing.Point(12, 196);
			this.edtObserv.Multiline = true;
			this.edtObserv.Name = "edtObserv";
			this.edtObserv.ObjSource = (SYRELINClassBD)null;
			this.edtObserv.Size = new System.Drawing.Size(519, 102);
			this.edtObserv.TabIndex = 8;
			this.edtBloqInic.DataField = (SYRELINField)null;
			this.edtBloqInic.Location = new System.Drawing.Point(13, 89);
			this.edtBloqInic.Mask = "99/99/9999";
			this.edtBloqInic.Name = "edtBloqInic";
			this.edtBloqInic.ObjSource = (SYRELINClassBD)null;
			this.edtBloqInic.RemMask = false;
			this.edtBloqInic.Size = new System.Drawing.Size(77, 23);
			this.edtBloqInic.TabIndex = 3;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(11, 71);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(174, 16);
			this.label1.TabIndex = 122;
			this.label1.Text = "Período bloqueio(se houver):";
			this.edtBloqFinal.DataField = (SYRELINField)null;
			this.edtBloqFinal.Location = new System.Drawing.Point(87, 89);
			this.edtBloqFinal.Mask = "99/99/9999";
			this.edtBloqFinal.Name = "edtBloqFinal";
			this.edtBloqFinal.ObjSource = (SYRELINClassBD)null;
			this.edtBloqFinal.RemMask = false;
			this.edtBloqFinal.Size = new System.Drawing.Size(77, 23);
			this.edtBloqFinal.TabIndex = 4;
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(191, 71);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 125;
			this.label2.Text = "Causa:";
			this.edtCausa.DataField = (SYRELINField)null;
			this.edtCausa.Location = new System.Drawing.Point(194, 89);
			this.edtCausa.Name = "edtCausa";
			this.edtCausa.ObjSource = (SYRELINClassBD)null;
			this.edtCausa.Size = new System.Drawing.Size(337, 23);
			this.edtCausa.TabIndex = 5;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(11, 122);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 16);
			this.label3.TabIndex = 127;
			this.label3.Text = "Registro:";
			this.edtRegistro.DataField = (SYRELINField)null;
			this.edtRegistro.Location = new System.Drawing.Point(14, 140);
			this.edtRegistro.Name = "edtRegistro";
			this.edtRegistro.ObjSource = (SYRELINClassBD)null;
			this.edtRegistro.Size = new System.Drawing.Size(233, 23);
			this.edtRegistro.TabIndex = 6;
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(262, 122);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 16);
			this.label4.TabIndex = 129;
			this.label4.Text = "Ato:";
			this.edtAto.DataField = (SYRELINField)null;
			this.edtAto.Location = new System.Drawing.Point(265, 140);
			this.edtAto.Name = "edtAto";
			this.edtAto.ObjSource = (SYRELINClassBD)null;
			this.edtAto.Size = new System.Drawing.Size(266, 23);
			this.edtAto.TabIndex = 7;
			this.btnPenal.CpoCodigo = (JalvoTix)null;
			this.btnPenal.CpoDescricao = (TextBox)null;
			this.btnPenal.Image = (Image)componentResourceManager.GetObject("btnPenal.Image");
			this.btnPenal.IndxCpoCodRet = 0;
			this.btnPenal.IndxCpoDescRet = 0;
			this.btnPenal.Location = new System.Drawing.Point(251, 10);
			this.btnPenal.Name = "btnPenal";
			this.btnPenal.ObjConsSimples = (SYRELINConsSimples)null;
			this.btnPenal.ObjConsulta = (SYRELINClassBD)null;
			this.btnPenal.Objetos = (SYRELINConsSimples[])null;
			this.btnPenal.Size = new System.Drawing.Size(23, 23);
			this.btnPenal.TabIndex = 115;
			this.btnPenal.TabStop = false;
			this.btnPenal.UseVisualStyleBackColor = true;
			this.btnPenal.WherCons = "";
			this.AutoScaleDimensions = new SizeF(7f, 16f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(551, 357);
			this.Name = "frmCadPenal";
			this.Text = "Cadastro de Penalidades";
			this.Shown += new EventHandler(frmCadPenal_Shown);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public frmCadPenal(int chavServ, int chavFol)
		{
			this.InitializeComponent();
			// These keys are passed on to addRemPenalAfast after save and delete.
			this.FChavServ = chavServ;
			this.FChavFol = chavFol;
			this.ultCpo = this.edtObserv;
			this.cpoDescr = this.edtCodPenal;
			this.BefShowCad += new frmCadastro.BefShowCadEventHandler(showCadast);
			this.btnNovo.Click += new EventHandler(clicNovo);
		}

		private void aoCarrObjeto()
		{
			// An empty penalty code shows a blank description; otherwise the penalty is loaded by
			// key to show its name.
			if (!((FuncPenal)Objeto).CodPenal.Value.ToString().Equals(""))
			{
				Penalidade val = new Penalidade();
				// The record's penalty code becomes the key of a fresh Penalidade, so the
				// description always follows whatever code is currently loaded.
				val.Chave.Value = ((FuncPenal)Objeto).CodPenal.Value;
				val.setVlrObjChave();
				this.edtDescPenal.Text = val.Nome.Value.ToString();
				val = null;
			}
			else
			{
				this.edtDescPenal.Text = "";
			}
		}

		private void clicNovo(object sender, EventArgs e)
		{
			// Focus goes to the penalty code, while the date defaults to the value Funcao.getData
			// returns for the record's ExecBco.
			this.edtCodPenal.Focus();
			// The default date is formatted dd/MM/yyyy to match the 99/99/9999 mask.
			this.edtData.Text = Funcao.getData(((FuncPenal)Objeto).ExecBco).ToString("dd/MM/yyyy");
		}

		private void aposSalvar()
		{
			// Leave records change only when the blocking start holds digits; a penalty without a
			// blocking period leaves them alone.
			if (!Funcao.soNumero(this.edtBloqInic.Text).Equals(""))
			{
				FuncPenal.addRemPenalAfast((FuncPenal)Objeto, this.FChavServ, false, this.FChavFol);
			}
		}

		private void aposExcluir(out SYRELINClassBD objRet)
		{
			// The out parameter has to be set before the leave records are updated.
			objRet = (FuncPenal)Objeto;
			// After a delete the blocking start comes from the record, not from the form field;
			// the third argument is true here and false after save.
			if (!Funcao.soNumero(((FuncPenal)Objeto).BloqInici.Value.ToString()).Equals(""))
			{
				FuncPenal.addRemPenalAfast((FuncPenal)Objeto, this.FChavServ, true, this.FChavFol);
			}
		}

		private void showCadast()
		{
			this.BefCcSalv += new frmCadastro.BefCcSalvEventHandler(antClicSalv);
			((FuncPenal)Objeto).OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrObjeto);
			((FuncPenal)Objeto).AfterPost += new SYRELINClassBD.AfterPostEventHandler(aposSalvar);
			((FuncPenal)Objeto).AfterDelete += new SYRELINClassBD.AfterDeletEventHandler(aposExcluir);
			utils.setObjSrcRPMControl(Objeto, this);
			this.edtData.DataField = ((FuncPenal)Objeto).Data;
			this.edtBloqInic.DataField = ((FuncPenal)Objeto).BloqInici;
			this.edtBloqFinal.DataField = ((FuncPenal)Objeto).BloqFinal;
			this.edtCausa.DataField = ((FuncPenal)Objeto).Causa;
			this.edtRegistro.DataField = ((FuncPenal)Objeto).Regist;
			this.edtAto.DataField = ((FuncPenal)Objeto).Ato;
			this.edtCodPenal.DataField = ((FuncPenal)Objeto).CodPenal;
			this.edtObserv.DataField = ((FuncPenal)Objeto).Observ;
		}

		private void antClicSalv(ref bool cancel)
		{
			this.ActiveControl = (Control)null;
			// Only the penalty date is checked; the code and blocking dates are not.
			if (!Funcao.valData(this.edtData.Text))
			{
				MessageBox.Show("Favor preencher a data da penalidade!!!");
				cancel = true;
				this.edtData.Focus();
			}
		}

		private void frmCadPenal_Shown(object sender, EventArgs e)
		{
			if (TpAbert == ShowFormCad.tpInserir)
			{
				// Null sender and args are enough because clicNovo uses neither.
				clicNovo(null, null);
			}
			// Lookup results map column 0 to the code field and column 1 to the description.
			this.btnPenal.ObjConsulta = (SYRELINClassBD)new Penalidade();
			this.btnPenal.IndxCpoCodRet = 0;
			this.btnPenal.IndxCpoDescRet = 1;
			this.btnPenal.CpoCodigo = this.edtCodPenal;
			this.btnPenal.CpoDescricao = this.edtDescPenal;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
