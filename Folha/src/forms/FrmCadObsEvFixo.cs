/*
 * Dialog for entering an uppercase observation of up to 150 characters; OK starts disabled and,
 * once enabled by typing, closes with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Folha.forms
{
	public class frmCadObsEvFixo : frmDialogo
	{
		private IContainer components;

		private Label label48;

		public TextBox edtObs;

		private void InitializeComponent()
		{
			this.label48 = new Label();
			this.edtObs = new TextBox();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			this.btnOk.DialogResult = DialogResult.OK;
			this.btnOk.Enabled = false;
			this.btnOk.Location = new System.Drawing.Point(305, 4);
			this.btnFechar.Location = new System.Drawing.Point(383, 4);
			this.panel2.Location = new System.Drawing.Point(4, 184);
			this.panel2.Size = new System.Drawing.Size(464, 32);
			this.panel1.Controls.Add(this.edtObs);
			this.panel1.Controls.Add(this.label48);
			this.panel1.Size = new System.Drawing.Size(464, 174);
			this.label48.AutoSize = true;
			this.label48.Location = new System.Drawing.Point(6, 7);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(80, 16);
			this.label48.TabIndex = 68;
			this.label48.Text = "Observação:";
			this.edtObs.CharacterCasing = CharacterCasing.Upper;
			this.edtObs.Location = new System.Drawing.Point(9, 27);
			this.edtObs.MaxLength = 150;
			this.edtObs.Multiline = true;
			this.edtObs.Name = "edtObs";
			this.edtObs.Size = new System.Drawing.Size(447, 138);
			this.edtObs.TabIndex = 69;
			this.edtObs.TextChanged += new EventHandler(edtObs_TextChanged);
			this.AutoScaleDimensions = new SizeF(7f, 16f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(472, 220);
			this.Name = "frmCadObsEvFixo";
			this.Text = "Evento Fixo";
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}

		public frmCadObsEvFixo()
		{
			this.InitializeComponent();
		}

		private void edtObs_TextChanged(object sender, EventArgs e)
		{
			// Nothing here disables it again, so clearing the text leaves OK enabled.
			this.btnOk.Enabled = true;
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
