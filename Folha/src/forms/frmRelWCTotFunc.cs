/*
 * A dialog built on frmCompet for choosing an employee and printing that employee's card
 * statements. The registration box is filled either by typing it and leaving the field or through
 * the lookup button; both paths use the same Funcao helpers, which fill the registration and name
 * boxes. The radio buttons control whether the competence can be edited. The form then hands
 * itself to RelWebCard for printing, opens the financial view on F6, or prints a detailed
 * statement by CPF through Conta.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Componentes.SYRELIN.Bases.Controle;

namespace Folha.forms
{
	/// <summary>
	/// Dialog that picks an employee, chooses pending or month authorizations and prints the card
	/// statement; F6 opens the employee's financial view.
	/// </summary>
	public class frmRelWCTotFunc : frmCompet
	{
		/// <summary>
		/// This field is public, as are edtMatricula and chBxExbParcFut, so code that receives this
		/// form can read the user's choices from them.
		/// </summary>
		public RadioButton rbAut_Fech;
	//==================================================
		private RadioButton	  rbAut_Pend;
		private GroupBox	  groupBox1;
		private Label		  label9;
		private TextBox	      edtDescFunc;
		private SYRELINBtnCons    btnFunc;
	//==================================================	
		System.ComponentModel.IContainer components = null;
		
		public TextBox edtMatricula;

		public CheckBox chBxExbParcFut;

		private Label label1;

		private Label label2;

		private Button btnDetalham;
	//==================================================

		protected override void Dispose(bool disposing)
		{
			if(disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	//==================================================
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRelWCTotFunc));
			this.label1 = new System.Windows.Forms.Label();
			this.edtMatricula = new System.Windows.Forms.TextBox();
			this.btnFunc = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
			this.edtDescFunc = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chBxExbParcFut = new System.Windows.Forms.CheckBox();
			this.rbAut_Pend = new System.Windows.Forms.RadioButton();
			this.rbAut_Fech = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.btnDetalham = new System.Windows.Forms.Button();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// edtCompet
			// 
			this.edtCompet.BackColor = System.Drawing.SystemColors.Control;
			this.edtCompet.Location = new System.Drawing.Point(17, 107);
			this.edtCompet.Margin = new System.Windows.Forms.Padding(5);
			this.edtCompet.ReadOnly = true;
			this.edtCompet.TabIndex = 0;
			// 
			// lblInform
			// 
			this.lblInform.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.lblInform.Size = new System.Drawing.Size(530, 56);
			this.lblInform.Text = "Informe a Competência e o Funcionário ou deixe o funcionário em branco p/ imprimi" +
				"r todos:";
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnOk.Location = new System.Drawing.Point(336, 5);
			this.btnOk.Margin = new System.Windows.Forms.Padding(6);
			this.btnOk.Visible = false;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnFechar
			// 
			this.btnFechar.Location = new System.Drawing.Point(436, 5);
			this.btnFechar.Margin = new System.Windows.Forms.Padding(6);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.label2);
			this.panel2.Location = new System.Drawing.Point(5, 309);
			this.panel2.Margin = new System.Windows.Forms.Padding(6);
			this.panel2.Size = new System.Drawing.Size(545, 38);
			this.panel2.Controls.SetChildIndex(this.btnOk, 0);
			this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
			this.panel2.Controls.SetChildIndex(this.label2, 0);
			// 
			// panel1
			// 
			
			this.panel1.Controls.Add(this.btnDetalham);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.edtMatricula);
			this.panel1.Controls.Add(this.btnFunc);
			this.panel1.Controls.Add(this.edtDescFunc);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Margin = new System.Windows.Forms.Padding(6);
			this.panel1.Size = new System.Drawing.Size(545, 296);
			this.panel1.Controls.SetChildIndex(this.label1, 0);
			this.panel1.Controls.SetChildIndex(this.edtCompet, 0);
			this.panel1.Controls.SetChildIndex(this.lblInform, 0);
			this.panel1.Controls.SetChildIndex(this.label9, 0);
			this.panel1.Controls.SetChildIndex(this.edtDescFunc, 0);
			this.panel1.Controls.SetChildIndex(this.btnFunc, 0);
			this.panel1.Controls.SetChildIndex(this.edtMatricula, 0);
			this.panel1.Controls.SetChildIndex(this.groupBox1, 0);
			this.panel1.Controls.SetChildIndex(this.btnDetalham, 0);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 82);
			this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(78, 21);
			this.label1.TabIndex = 22;
			this.label1.Text = "Compet.:";
			// 
			// edtMatricula
			// 
			this.edtMatricula.Location = new System.Drawing.Point(21, 190);
			this.edtMatricula.Margin = new System.Windows.Forms.Padding(4);
			this.edtMatricula.Name = "edtMatricula";
			this.edtMatricula.Size = new System.Drawing.Size(86, 27);
			this.edtMatricula.TabIndex = 2;
			this.edtMatricula.Leave += new System.EventHandler(this.EdtMatriculaLeave);
			// 
			// btnFunc
			// 
			this.btnFunc.CpoCodigo = null;
			this.btnFunc.CpoDescricao = null;
			this.btnFunc.Image = ((System.Drawing.Image)(resources.GetObject("btnFunc.Image")));
			this.btnFunc.IndxCpoCodRet = 0;
			this.btnFunc.IndxCpoDescRet = 0;
			this.btnFunc.Location = new System.Drawing.Point(114, 160);
			this.btnFunc.Margin = new System.Windows.Forms.Padding(4);
			this.btnFunc.Name = "btnFunc";
			this.btnFunc.ObjConsSimples = null;
			this.btnFunc.ObjConsulta = null;
			this.btnFunc.Objetos = null;
			this.btnFunc.Size = new System.Drawing.Size(30, 27);
			this.btnFunc.TabIndex = 124;
			this.btnFunc.TabStop = false;
			this.btnFunc.UseVisualStyleBackColor = true;
			this.btnFunc.WherCons = "";
			this.btnFunc.Click += new System.EventHandler(this.BtnFuncClick);
			// 
			// edtDescFunc
			// 
			this.edtDescFunc.Location = new System.Drawing.Point(107, 190);
			this.edtDescFunc.Margin = new System.Windows.Forms.Padding(4);
			this.edtDescFunc.Name = "edtDescFunc";
			this.edtDescFunc.ReadOnly = true;
			this.edtDescFunc.Size = new System.Drawing.Size(418, 27);
			this.edtDescFunc.TabIndex = 3;
			this.edtDescFunc.TabStop = false;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(18, 166);
			this.label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(101, 21);
			this.label9.TabIndex = 123;
			this.label9.Text = "Funcionário:";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chBxExbParcFut);
			this.groupBox1.Controls.Add(this.rbAut_Pend);
			this.groupBox1.Controls.Add(this.rbAut_Fech);
			this.groupBox1.Location = new System.Drawing.Point(108, 80);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(4);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding(4);
			this.groupBox1.Size = new System.Drawing.Size(417, 83);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Selecione uma opção:";
			// 
			// chBxExbParcFut
			// 
			this.chBxExbParcFut.Location = new System.Drawing.Point(217, 50);
			this.chBxExbParcFut.Margin = new System.Windows.Forms.Padding(4);
			this.chBxExbParcFut.Name = "chBxExbParcFut";
			this.chBxExbParcFut.Size = new System.Drawing.Size(198, 24);
			this.chBxExbParcFut.TabIndex = 125;
			this.chBxExbParcFut.Text = "Exibir parcelas futuras";
			this.chBxExbParcFut.UseVisualStyleBackColor = true;
			// 
			// rbAut_Pend
			// 
			this.rbAut_Pend.AutoSize = true;
			this.rbAut_Pend.Checked = true;
			this.rbAut_Pend.Location = new System.Drawing.Point(10, 50);
			this.rbAut_Pend.Margin = new System.Windows.Forms.Padding(4);
			this.rbAut_Pend.Name = "rbAut_Pend";
			this.rbAut_Pend.Size = new System.Drawing.Size(209, 25);
			this.rbAut_Pend.TabIndex = 1;
			this.rbAut_Pend.TabStop = true;
			this.rbAut_Pend.Text = "Autorizações Pendentes";
			this.rbAut_Pend.UseVisualStyleBackColor = true;
			this.rbAut_Pend.Click += new System.EventHandler(this.RbAut_PendClick);
			// 
			// rbAut_Fech
			// 
			this.rbAut_Fech.AutoSize = true;
			this.rbAut_Fech.Location = new System.Drawing.Point(10, 23);
			this.rbAut_Fech.Margin = new System.Windows.Forms.Padding(4);
			this.rbAut_Fech.Name = "rbAut_Fech";
			this.rbAut_Fech.Size = new System.Drawing.Size(329, 25);
			this.rbAut_Fech.TabIndex = 0;
			this.rbAut_Fech.Text = "Autorizações efetuadas na Competência";
			this.rbAut_Fech.UseVisualStyleBackColor = true;
			this.rbAut_Fech.Click += new System.EventHandler(this.RbAut_FechClick);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label2.Location = new System.Drawing.Point(15, 8);
			this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 21);
			this.label2.TabIndex = 23;
			this.label2.Text = "F6 - Financeiro";
			// 
			// btnDetalham
			// 
			this.btnDetalham.Location = new System.Drawing.Point(122, 241);
			this.btnDetalham.Margin = new System.Windows.Forms.Padding(4);
			this.btnDetalham.Name = "btnDetalham";
			this.btnDetalham.Size = new System.Drawing.Size(401, 27);
			this.btnDetalham.TabIndex = 125;
			this.btnDetalham.Text = "Detalhamento dos Lançamentos WEBCARD";
			this.btnDetalham.UseVisualStyleBackColor = true;
			this.btnDetalham.Click += new System.EventHandler(this.btnDetalham_Click);
			// 
			// frmRelWCTotFunc
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(555, 352);
			this.Margin = new System.Windows.Forms.Padding(6, 7, 6, 7);
			this.Name = "frmRelWCTotFunc";
			this.Text = "WebCard - Fechamento";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmRelWCTotFunc_KeyDown);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

	//==================================================
		public frmRelWCTotFunc() 
		{
			InitializeComponent();
		}

		private void EdtMatriculaLeave(object sender, EventArgs e)
		{
			// A blank registration skips the lookup and leaves the previous description in place.
			if (edtMatricula.Text.Trim().Equals("")) return;
			// These are the same arguments BtnFuncClick passes, so typing a registration and
			// picking one through the lookup fill the same pair of boxes. The returned object is
			// cast and then discarded.
			Servidor serv = (Servidor)Funcao.saiCpoCod(new Servidor(),edtMatricula,edtDescFunc,1,3);
			serv = null;
		}
		
		void BtnFuncClick(object sender, EventArgs e)
		{
			Funcao.clicBtnCons(new Servidor(),edtMatricula,edtDescFunc,1,3);	
		}
	
		void RbAut_PendClick(object sender, EventArgs e)
		{
			// Pending authorizations are not tied to a competence, so the field is locked and
			// future instalments can be shown.
			edtCompet.ReadOnly = true;
			chBxExbParcFut.Enabled = true;
			// Copying the form's colour makes the locked field look inactive; RbAut_FechClick
			// switches it back to white when the field becomes editable.
			edtCompet.BackColor = this.BackColor;
		}
		
		void RbAut_FechClick(object sender, EventArgs e)
		{
			// Month authorizations depend on the competence, so it becomes editable and the
			// future-instalment option is disabled.
			edtCompet.ReadOnly = false;	
			chBxExbParcFut.Enabled = false;
			edtCompet.BackColor = Color.White;
		}
		
		void btnOk_Click(object sender, EventArgs e)
		{
			// btnOk starts hidden, but the check still requires an employee before printing.
			if(edtMatricula.Text.Trim().Equals(""))
			{
				MessageBox.Show("O campo Funcionário é obrigatório!!!");
				edtMatricula.Focus();
			}else	
			{    RelWebCard wc = new RelWebCard();
				// The form itself is passed in, so the report takes its inputs from the form's
				// public controls rather than from separate arguments.
				wc.impFuncAnl(this);
				wc = null;
			}
		}	
		
		void frmRelWCTotFunc_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F6) 
			{
				 // Only an empty registration is refused here; the text is passed on without
				 // further checking.
				 if(!edtMatricula.Text.Equals(""))
				 {
					ServiVincul servid = new ServiVincul();
					servid.CodVincul.Value = edtMatricula.Text;
					// The key value is set from the typed registration before the object is handed
					// over. The name shown is whatever edtDescFunc currently holds.
					servid.setVlrObjChave();
					utils.exibFinanc(servid,edtDescFunc.Text,2,"",false,0);
					servid = null;
				 }else
					 MessageBox.Show("Matrícula inválida!!!");
			}
		}

		private void btnDetalham_Click(object sender, EventArgs e)
		{
			Servidor Vinculo = new Servidor();

			// With no description filled in, the user is asked to pick an employee through a
			// lookup; an empty registration afterwards means nothing was chosen.
			if(edtDescFunc.Text.Equals(""))
				Vinculo.Consultar("");
			else
			{
				Vinculo.Matricula.Value = edtMatricula.Text;
				Vinculo.setVlrObjChave();
			}

			// After a cancelled lookup the registration stays empty, so nothing is printed and the
			// boxes keep their previous contents.
			if(!Vinculo.Matricula.Value.ToString().Equals(""))
			{
				edtMatricula.Text = Vinculo.Matricula.Value.ToString();
				edtDescFunc.Text = Vinculo.Nome.Value.ToString();

				// The account is built for the current calendar year, read from the clock.
				Conta ct = new Conta(DateTime.Now.Year);
				DialogResult r = MessageBox.Show("Deseja exibir no Extrato as compras após o fechamento da última fatura?", "Sistemas Exemplo", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 );
				// The year argument counts years since 2007, e.g. 2024 gives 17; the answer
				// decides whether purchases after the last invoice closing are included.
				ct.impLctoDetCPF(Vinculo.Cpf.Value.ToString(), DateTime.Now.Year-2007, r == DialogResult.Yes);
			}
			Vinculo = null;
		}
	}
}
