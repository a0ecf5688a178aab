/*
 * Edits a per-employee custom formula record on top of the shared registration form. Before the
 * record is shown, showCadast binds the registration and formula boxes to the EventPerson fields
 * and subscribes aoCarrObjeto, which fills the read-only name box after each load. When the form
 * appears, the lookup button is wired to fill registration and name, and focus is set by how the
 * form was opened.
 */
using Componentes.SYRELIN.Bases;
using static Componentes.SYRELIN.Bases.Tipos;
using Folha.classes;
using System.ComponentModel;
using System.Windows.Forms;

namespace Folha.forms
{
	public class frmEventPerson : frmCadastro
	{
		private IContainer components = null;

		private Componentes.SYRELIN.Bases.Controle.JalvoTix edtMatricula;

		private Componentes.SYRELIN.Bases.Controle.JalvoTix edtFormula;

		private Label label1;

		private TextBox edtDescFunc;

		private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnFunc;

		private Label label9;

		public frmEventPerson()
		{
			InitializeComponent();
			ultCpo = edtFormula;
			cpoDescr = edtDescFunc;
			BefShowCad += showCadast;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::Folha.forms.frmEventPerson));
			btnFunc = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
			edtDescFunc = new System.Windows.Forms.TextBox();
			label9 = new System.Windows.Forms.Label();
			edtFormula = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
			label1 = new System.Windows.Forms.Label();
			edtMatricula = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
			panel1.SuspendLayout();
			panel2.SuspendLayout();
			base.SuspendLayout();
			btnSalvar.Location = new System.Drawing.Point(216, 4);
			btnNovo.Location = new System.Drawing.Point(79, -12);
			btnNovo.Visible = false;
			btnCancelar.Location = new System.Drawing.Point(287, 4);
			btnExcluir.Location = new System.Drawing.Point(132, -12);
			btnExcluir.Visible = false;
			btnLocalizar.Location = new System.Drawing.Point(203, -12);
			btnLocalizar.Visible = false;
			panel1.Controls.Add(edtMatricula);
			panel1.Controls.Add(label1);
			panel1.Controls.Add(edtFormula);
			panel1.Controls.Add(btnFunc);
			panel1.Controls.Add(edtDescFunc);
			panel1.Controls.Add(label9);
			panel1.Size = new System.Drawing.Size(435, 229);
			panel2.Location = new System.Drawing.Point(3, 238);
			panel2.Size = new System.Drawing.Size(435, 33);
			btnFunc.CpoCodigo = null;
			btnFunc.CpoDescricao = null;
			btnFunc.Image = (System.Drawing.Image)resources.GetObject("btnFunc.Image");
			btnFunc.IndxCpoCodRet = 0;
			btnFunc.IndxCpoDescRet = 0;
			btnFunc.Location = new System.Drawing.Point(89, 6);
			btnFunc.Name = "btnFunc";
			btnFunc.ObjConsSimples = null;
			btnFunc.ObjConsulta = null;
			btnFunc.Objetos = null;
			btnFunc.Size = new System.Drawing.Size(23, 23);
			btnFunc.TabIndex = 100;
			btnFunc.TabStop = false;
			btnFunc.UseVisualStyleBackColor = true;
			edtDescFunc.Location = new System.Drawing.Point(83, 31);
			edtDescFunc.Name = "edtDescFunc";
			edtDescFunc.ReadOnly = true;
			edtDescFunc.Size = new System.Drawing.Size(334, 23);
			edtDescFunc.TabIndex = 1;
			edtDescFunc.TabStop = false;
			label9.AutoSize = true;
			label9.Location = new System.Drawing.Point(14, 11);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(79, 16);
			label9.TabIndex = 99;
			label9.Text = "Funcionário:";
			edtFormula.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			edtFormula.DataField = null;
			edtFormula.Location = new System.Drawing.Point(16, 89);
			edtFormula.Multiline = true;
			edtFormula.Name = "edtFormula";
			edtFormula.ObjSource = null;
			edtFormula.Size = new System.Drawing.Size(401, 120);
			edtFormula.TabIndex = 2;
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(14, 66);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(143, 16);
			label1.TabIndex = 103;
			label1.Text = "Fórmula Personalizada:";
			edtMatricula.DataField = null;
			edtMatricula.Location = new System.Drawing.Point(16, 31);
			edtMatricula.Name = "edtMatricula";
			edtMatricula.ObjSource = null;
			edtMatricula.Size = new System.Drawing.Size(68, 23);
			edtMatricula.TabIndex = 0;
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 16f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(442, 274);
			base.Name = "frmEventPerson";
			Text = "Manutenção de Fórmula Personalizada";
			base.Shown += new System.EventHandler(FrmEventPersonShown);
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			panel2.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		private void showCadast()
		{
			utils.setObjSrcRPMControl(Objeto, this);
			edtMatricula.DataField = ((EventPerson)Objeto).CodVincul;
			edtFormula.DataField = ((EventPerson)Objeto).Formul;
			// aoCarrObjeto then runs after each load of Objeto, so the name box follows the bound
			// registration number.
			Objeto.OnAfterLoadControl += aoCarrObjeto;
		}

		private void aoCarrObjeto()
		{
			// An empty registration number clears the name box instead of looking up an employee.
			if (!((EventPerson)Objeto).CodVincul.Value.ToString().Equals(""))
			{
				Servidor servidor = new Servidor();
				servidor.getServidor(((EventPerson)Objeto).CodVincul.Value.ToString());
				edtDescFunc.Text = servidor.Nome.Value.ToString();
				servidor = null;
			}
			else
			{
				edtDescFunc.Text = "";
			}
		}

		private void FrmEventPersonShown(object sender, System.EventArgs e)
		{
			// Once the form is shown, the lookup fills both the registration box and the read-only
			// name box.
			btnFunc.ObjConsulta = new Servidor();
			// A chosen lookup row sends column 1 to the registration box and column 3 to the name
			// box.
			btnFunc.IndxCpoCodRet = 1;
			btnFunc.IndxCpoDescRet = 3;
			btnFunc.CpoCodigo = edtMatricula;
			btnFunc.CpoDescricao = edtDescFunc;
			if (TpAbert == ShowFormCad.tpAlterar)
			{
				edtMatricula.Focus();
			}
			else
			{
				edtFormula.Focus();
			}
			// The designer sets upper casing, but switching to Normal once the form is shown lets
			// the formula keep the case the user types.
			edtFormula.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
		}
	}
}
