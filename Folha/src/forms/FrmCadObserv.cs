/*
 * Edits one multiline note held in an Obs_Servidor record, on top of frmCadastro with btnNovo,
 * btnExcluir and btnLocalizar hidden. Nothing touches the record until showCadast runs. That
 * method makes the record take a sequential key before insert, adds the empty-note check before
 * save, and binds the editor to the Observacao field. When the form opens in insert mode, focus
 * lands on the editor.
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
	public class frmCadObserv : frmCadastro
	{
		private IContainer components;

		private Label label1;

		private JalvoTix edtObserv;

		private void InitializeComponent()
		{
			this.edtObserv = new JalvoTix();
			this.label1 = new Label();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			this.btnSalvar.Location = new System.Drawing.Point(336, 4);
			this.btnNovo.Location = new System.Drawing.Point(3, -13);
			this.btnNovo.Visible = false;
			this.btnCancelar.Location = new System.Drawing.Point(407, 4);
			this.btnExcluir.Location = new System.Drawing.Point(216, -13);
			this.btnExcluir.Visible = false;
			this.btnLocalizar.Location = new System.Drawing.Point(287, -13);
			this.btnLocalizar.Visible = false;
			this.btnFechar.Location = new System.Drawing.Point(478, 4);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.edtObserv);
			this.panel1.Size = new System.Drawing.Size(556, 376);
			this.panel2.Location = new System.Drawing.Point(3, 385);
			this.panel2.Size = new System.Drawing.Size(556, 32);
			this.edtObserv.BackColor = System.Drawing.Color.Yellow;
			this.edtObserv.DataField = (SYRELINField)null;
			this.edtObserv.Location = new System.Drawing.Point(8, 27);
			this.edtObserv.Multiline = true;
			this.edtObserv.Name = "edtObserv";
			this.edtObserv.ObjSource = (SYRELINClassBD)null;
			this.edtObserv.Size = new System.Drawing.Size(542, 344);
			this.edtObserv.TabIndex = 64;
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(7, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 65;
			this.label1.Text = "Observação:";
			this.AutoScaleDimensions = new SizeF(7f, 16f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(563, 421);
			this.Name = "frmCadObserv";
			this.Text = "Cadastro de Observações";
			this.Shown += new EventHandler(frmCadObserv_Shown);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		public frmCadObserv()
		{
			this.InitializeComponent();
			this.ultCpo = this.edtObserv;
			this.cpoDescr = this.edtObserv;
			// Registering on BefShowCad puts off every use of Objeto until the base raises that
			// event; the constructor itself never reads the record.
			this.BefShowCad += new frmCadastro.BefShowCadEventHandler(showCadast);
			this.btnNovo.Click += new EventHandler(clicNovo);
		}

		/// <summary>
		/// Runs just before insert and gives the record the next sequential key, so the new note
		/// never reuses an existing key.
		/// </summary>
		private void antInserir()
		{
			((Obs_Servidor)Objeto).Chave.Value = (object)infoBD.getSequencial(((Obs_Servidor)Objeto).Chave, (int[])null);
		}

		private void clicNovo(object sender, EventArgs e)
		{
			this.edtObserv.Focus();
		}

		private void showCadast()
		{
			((Obs_Servidor)Objeto).OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
			this.BefCcSalv += new frmCadastro.BefCcSalvEventHandler(antClicSalv);
			utils.setObjSrcRPMControl(Objeto, this);
			this.edtObserv.DataField = ((Obs_Servidor)Objeto).Observacao;
		}

		private void antClicSalv(ref bool cancel)
		{
			// Clearing the active control moves focus out of the editor, so its leave handling
			// runs before the text is checked.
			this.ActiveControl = (Control)null;
			// Text made only of spaces counts as empty; setting cancel stops the save.
			if (this.edtObserv.Text.Trim().Equals(""))
			{
				Funcao.msgErroSimpl("Favor preencher a observação!!!");
				cancel = true;
				this.edtObserv.Focus();
			}
		}

		private void frmCadObserv_Shown(object sender, EventArgs e)
		{
			// Focus goes to the note only when the form is opened to insert a new one.
			if (TpAbert == ShowFormCad.tpInserir)
			{
				// clicNovo ignores its arguments, so passing nulls is enough to reuse it here.
				clicNovo(null, null);
			}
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
