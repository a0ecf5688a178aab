/*
 * Base dialog that asks for a competence as month and year. edtCompet uses the mask "99/9999".
 * When the dialog is first shown, the box is prefilled with the date from Funcao.getData,
 * formatted "MM/yyyy" to fit that mask. btnOk closes the dialog with DialogResult.OK, and derived
 * forms such as frmCompUC reposition the public edtCompet and lblInform.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using comum;
using Folha.classes;

namespace Folha.forms
{
    #region frmCompet
    public class frmCompet : global::Folha.forms.frmDialogo
    {
        public System.Windows.Forms.MaskedTextBox edtCompet;
        public System.Windows.Forms.Label lblInform;
        private System.ComponentModel.IContainer components = null;
        
        #region Visao Designer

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
			base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.edtCompet = new System.Windows.Forms.MaskedTextBox();
			this.lblInform = new System.Windows.Forms.Label();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(167, 4);
			// 
			// btnFechar
			// 
			this.btnFechar.Location = new System.Drawing.Point(245, 4);
			// 
			// panel2
			// 
			this.panel2.Location = new System.Drawing.Point(4, 164);
			this.panel2.Size = new System.Drawing.Size(326, 32);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblInform);
			this.panel1.Controls.Add(this.edtCompet);
			this.panel1.Size = new System.Drawing.Size(326, 154);
			// 
			// edtCompet
			// 
			this.edtCompet.Location = new System.Drawing.Point(13, 91);
			this.edtCompet.Mask = "99/9999";
			this.edtCompet.Name = "edtCompet";
			this.edtCompet.Size = new System.Drawing.Size(63, 23);
			this.edtCompet.TabIndex = 20;
			// 
			// lblInform
			// 
			this.lblInform.Location = new System.Drawing.Point(11, 11);
			this.lblInform.Name = "lblInform";
			this.lblInform.Size = new System.Drawing.Size(300, 47);
			this.lblInform.TabIndex = 21;
			this.lblInform.Text = "Informe a Competência:";
			this.lblInform.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// frmCompet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(334, 200);
			this.Name = "frmCompet";
			this.Text = "SYRELIN Soluções";
			this.Shown += new System.EventHandler(this.FrmCompetShown);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

        public frmCompet()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

		private void FrmCompetShown(object sender, System.EventArgs e)
		{
			// The prefill runs only when infoBD.frmPrin is set; otherwise the box keeps its empty
			// mask.
			if (infoBD.frmPrin != null)
				edtCompet.Text = Funcao.getData(new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn)).ToString("MM/yyyy");
		}
    }
    #endregion
}
