/*
 * Changes a password in one of two modes, chosen by whether a Servidor is passed in. With none,
 * the logged-in user's current password is checked against USUARIO and the new one is stored
 * encrypted. With one, the current-password field is hidden, entries are capped at 6 characters
 * and filtered through Funcao.soNumero, and the new password goes to auxFolWeb.envSenhEmail. OK
 * routes to the matching path, and the login path closes the form after saving.
 */
using System;
using System.Web;
using System.Data;
using System.Security.Cryptography;
using Componentes.SYRELIN.Bases;
using static Componentes.SYRELIN.Bases.Tipos;
using comum;
using Folha.classes;
using System.Net.Mail;
using Folha.forms;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Folha.forms
{
	/// <summary>
	/// Descrição resumida de frmAltSenha.
	/// </summary>
	public class frmAltSenha : frmDialogo
	{
		private TextBox edtSenhaAtual;
		private Label lblSenhAtual;
		private TextBox edtSenha2;
		private Label label3;
		private TextBox edtSenha1;
		private Label label2;
		private Label lblSenhPortServ;
		/// <summary>
		/// Null selects login-password mode. It is set once by the constructor and read by the OK,
		/// Shown and TextChanged handlers.
		/// </summary>
		private Servidor FServ = null;
		/// <summary>
		/// Variável de designer necessária.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmAltSenha(Servidor serv)
		{
			// FServ is assigned before InitializeComponent, but nothing reads it until the Shown
			// and TextChanged handlers run.
			FServ = serv;
			//
			// Necessário para suporte ao Designer do Windows Forms
			//
			InitializeComponent();
		}

		private void altUserFolha()
		{
			// Looks up the logged-in user by encrypted name and encrypted current password, with
			// quotes doubled for the SQL literals. If nothing matches, vlrec stays 0 and nothing
			// more happens.
			string vls = "select CODIG_USUAR from USUARIO where NOMES_USUAR = '" + Funcao.getEncript(global::Folha.classes.infoBD.ObjConexao.NomUsLog).Replace("'", "''") + "' and SENHA_USUAR = '" + Funcao.encripSenha(edtSenhaAtual.Text).Replace("'", "''") + "'";
			DataSet tmpStatusDS = global::Folha.classes.infoBD.ObjConexao.getDataSet(vls, ref global::Folha.classes.infoBD.Conn);

			// vlrec holds the user code. TryParse leaves it 0 when the value is not numeric, and
			// the check below treats 0 as no match.
			int vlrec = 0;
			if (tmpStatusDS.Tables[0].Rows.Count > 0)
				int.TryParse(tmpStatusDS.Tables[0].Rows[0][0].ToString(), out vlrec);
			else
			{
				MessageBox.Show("Senha atual inválida!!!");
				edtSenhaAtual.Focus();
			}
			tmpStatusDS.Dispose();
			tmpStatusDS = null;
			// The new password is validated only after the current one matched, so a wrong current
			// password reports only that error.
			if (vlrec > 0)
			{
				if (edtSenha1.Text.Trim().Equals(""))
				{
					MessageBox.Show("Senha em branco!!!");
					edtSenha1.Focus();
				}
				else if (!edtSenha1.Text.Equals(edtSenha2.Text))
				{
					MessageBox.Show("Senhas diferentes!!!");
					edtSenha1.Focus();
				}
				else
				{
					Usuario vlobj = new global::Folha.Usuario();
					// setVlrObjChave loads the full record by this key, so the other fields are
					// kept when alterar saves the new password.
					vlobj.Chave.Value = vlrec;
					// The form closes only when the user record loads; otherwise it stays open
					// with no message.
					if (vlobj.setVlrObjChave())
					{
						vlobj.Senha.Value = Funcao.encripSenha(edtSenha1.Text);
						vlobj.alterar();
						vlobj = null;
						this.Close();
					}
				}
			}
		}

		/// <summary>
		/// Unlike altUserFolha, both checks run one after the other. For example, two empty fields
		/// show the blank message and then pass the equality test, but vlSenh stays empty, so
		/// nothing is sent.
		/// </summary>
		private void altPortServ()
		{
			string vlSenh = "";
			if (edtSenha1.Text.Trim().Equals(""))
			{
				MessageBox.Show("Senha em branco!!!");
				edtSenha1.Focus();
			}
			if (!edtSenha1.Text.Equals(edtSenha2.Text))
			{
				MessageBox.Show("Senhas diferentes!!!");
				edtSenha1.Focus();
			}
			else
				vlSenh = edtSenha1.Text;
			// Nothing is sent unless both entries are equal, because vlSenh is set only then.
			if (!vlSenh.Equals(""))
                auxFolWeb.envSenhEmail(FServ, vlSenh, auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc));
        }

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// A null Servidor changes the login password; otherwise the portal password of that
			// Servidor is set.
			if (FServ == null)
				altUserFolha(); else
				altPortServ();
		}

		private void frmAltSenha_Shown(object sender, System.EventArgs e)
		{
			// The portal password is set without checking a current one, so that field is hidden.
			if (FServ != null)
			{
				// These visibility changes run on Shown, after InitializeComponent, so they
				// override the designer defaults.
				lblSenhAtual.Visible = false;
				edtSenhaAtual.Visible = false;
				lblSenhPortServ.Visible = true;
				// The portal password keeps its 6 digits; the login password takes the length frmUsuario and frmLogin take.
				edtSenha1.MaxLength = 6;
				edtSenha2.MaxLength = 6;
			}
		}

		private void edtSenha1_TextChanged(object sender, System.EventArgs e)
		{
			// Both new-password boxes share this handler. In portal mode their text passes through
			// Funcao.soNumero on every change.
			if (FServ != null)
				((TextBox)sender).Text = Funcao.soNumero(((TextBox)sender).Text);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Designer generated code

		/// <summary>
		/// Method necessário para suporte ao Designer - não se preocupar o seu conteúdo 
		/// o conteúdo desse método com o editor de código.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblSenhAtual = new System.Windows.Forms.Label();
            this.edtSenhaAtual = new System.Windows.Forms.TextBox();
            this.edtSenha1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.edtSenha2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblSenhPortServ = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(132, 6);
            this.btnOk.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(255, 6);
            this.btnFechar.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(6, 254);
            this.panel2.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.panel2.Size = new System.Drawing.Size(382, 47);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblSenhPortServ);
            this.panel1.Controls.Add(this.edtSenha2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtSenha1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.edtSenhaAtual);
            this.panel1.Controls.Add(this.lblSenhAtual);
            this.panel1.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.panel1.Size = new System.Drawing.Size(382, 238);
            // 
            // lblSenhAtual
            // 
            this.lblSenhAtual.AutoSize = true;
            this.lblSenhAtual.Location = new System.Drawing.Point(75, 32);
            this.lblSenhAtual.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblSenhAtual.Name = "lblSenhAtual";
            this.lblSenhAtual.Size = new System.Drawing.Size(123, 24);
            this.lblSenhAtual.TabIndex = 0;
            this.lblSenhAtual.Text = "Senha atual:";
            this.lblSenhAtual.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtSenhaAtual
            // 
            this.edtSenhaAtual.Location = new System.Drawing.Point(201, 24);
            this.edtSenhaAtual.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.edtSenhaAtual.Name = "edtSenhaAtual";
            this.edtSenhaAtual.PasswordChar = '#';
            this.edtSenhaAtual.Size = new System.Drawing.Size(152, 31);
            this.edtSenhaAtual.TabIndex = 1;
            // 
            // edtSenha1
            // 
            this.edtSenha1.Location = new System.Drawing.Point(201, 98);
            this.edtSenha1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.edtSenha1.Name = "edtSenha1";
            this.edtSenha1.PasswordChar = '#';
            this.edtSenha1.Size = new System.Drawing.Size(152, 31);
            this.edtSenha1.TabIndex = 3;
            this.edtSenha1.TextChanged += new System.EventHandler(this.edtSenha1_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(75, 105);
            this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(123, 24);
            this.label2.TabIndex = 2;
            this.label2.Text = "Nova Senha:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // edtSenha2
            // 
            this.edtSenha2.Location = new System.Drawing.Point(201, 171);
            this.edtSenha2.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.edtSenha2.Name = "edtSenha2";
            this.edtSenha2.PasswordChar = '#';
            this.edtSenha2.Size = new System.Drawing.Size(152, 31);
            this.edtSenha2.TabIndex = 5;
            this.edtSenha2.TextChanged += new System.EventHandler(this.edtSenha1_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 178);
            this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(175, 24);
            this.label3.TabIndex = 4;
            this.label3.Text = "Confirme a Senha:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSenhPortServ
            // 
            this.lblSenhPortServ.ForeColor = System.Drawing.Color.Red;
            this.lblSenhPortServ.Location = new System.Drawing.Point(4, 26);
            this.lblSenhPortServ.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lblSenhPortServ.Name = "lblSenhPortServ";
            this.lblSenhPortServ.Size = new System.Drawing.Size(374, 36);
            this.lblSenhPortServ.TabIndex = 6;
            this.lblSenhPortServ.Text = "Senha do Portal do Servidor:";
            this.lblSenhPortServ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSenhPortServ.Visible = false;
            // 
            // frmAltSenha
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(396, 308);
            this.Margin = new System.Windows.Forms.Padding(8, 9, 8, 9);
            this.Name = "frmAltSenha";
            this.Text = "Alteração da Senha";
            this.Shown += new System.EventHandler(this.frmAltSenha_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
