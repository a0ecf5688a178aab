/*
 * Provides the penalty registration form, built on the frmCadastro base. The constructor hands one
 * Penalidade object to the base form and binds its key and name to a label and an editor. Once the
 * form is shown, each insert first takes the record's key from the sequence.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Folha.classes;
using Componentes.SYRELIN.Bases;

namespace Folha.forms
{
	public class frmPenalidade : global::Folha.forms.frmCadastro
	{
		private Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblCodigo;
		private Componentes.SYRELIN.Bases.Controle.JalvoTix edtDescricao;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// The single record object for the form's lifetime, shared by the bindings, the base form
		/// and the before-insert handler.
		/// </summary>
		private Penalidade penal = new Penalidade();
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Binds the Penalidade object's key and name to the label and editor.
		/// </summary>
		public frmPenalidade()
		{
			InitializeComponent();

			this.Objeto   = penal;
			ultCpo        = edtDescricao;
			cpoDescr      = edtDescricao;

			global::Folha.classes.utils.setObjSrcRPMControl(penal, this);

			// These lines must run after InitializeComponent, which sets both DataField values to
			// null and would otherwise erase the bindings.
			lblCodigo.DataField   = penal.Chave;
			edtDescricao.DataField = penal.Nome;
		}

		/// <summary>
		/// The key is taken from the sequence just before each insert.
		/// </summary>
		private void antInserir()
		{
			penal.Chave.Value = global::Folha.classes.infoBD.getSequencial(penal.Chave);
		}

		/// <summary>
		/// Shown fires once per form, so the handler is attached only once.
		/// </summary>
		private void frmPenalidade_Shown(object sender, System.EventArgs e)
		{
			penal.OnBeforeInsert += new Componentes.SYRELIN.Bases.SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblCodigo = new Componentes.SYRELIN.Bases.Controle.SYRELINLabel();
			this.edtDescricao = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblCodigo);
			this.panel1.Controls.Add(this.edtDescricao);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Size = new System.Drawing.Size(435, 143);
			// 
			// panel2
			// 
			this.panel2.Location = new System.Drawing.Point(3, 152);
			// 
			// lblCodigo
			// 
			this.lblCodigo.DataField = null;
			this.lblCodigo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCodigo.Location = new System.Drawing.Point(23, 34);
			this.lblCodigo.Name = "lblCodigo";
			this.lblCodigo.ObjSource = null;
			this.lblCodigo.Size = new System.Drawing.Size(100, 17);
			this.lblCodigo.TabIndex = 10;
			this.lblCodigo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// edtDescricao
			// 
			this.edtDescricao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.edtDescricao.DataField = null;
			this.edtDescricao.Location = new System.Drawing.Point(23, 97);
			this.edtDescricao.Name = "edtDescricao";
			this.edtDescricao.ObjSource = null;
			this.edtDescricao.Size = new System.Drawing.Size(390, 23);
			this.edtDescricao.TabIndex = 9;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(20, 74);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 20);
			this.label2.TabIndex = 8;
			this.label2.Text = "Descrição:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(20, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 21);
			this.label1.TabIndex = 7;
			this.label1.Text = "Código:";
			// 
			// frmPenalidade
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(442, 188);
			this.Name = "frmPenalidade";
			this.Text = "Cadastro de penalidades";
			this.Shown += new System.EventHandler(this.frmPenalidade_Shown);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
