/*
 * Dialog for choosing one of three listing orders. On Shown it asks utils.getRBPadr to restore the
 * saved choice into the group, and on FormClosed it hands the group to utils.setRBPadr under the
 * same key. The stored value therefore survives between openings only while both handlers build
 * that key identically.
 */
using System;
using System.Drawing;
using Componentes.SYRELIN.Bases;
using System.Windows.Forms;
using comum;
using Folha.classes;

namespace Folha.forms
{
    #region frmOrdem
    /// <summary>
    /// Dialog picking the listing order; the caller reads which radio button is checked, and "Ordem
    /// de Conferência" is the designer default.
    /// </summary>
    public class frmOrdem : global::Folha.forms.frmDialogo
    {
        public System.Windows.Forms.RadioButton rbOrd_Fech;
        public System.Windows.Forms.RadioButton rbOrd_Alfab;
        /// <summary>
        /// All three buttons sit in groupBox10, so checking one unchecks the others and at most one
        /// is checked when the caller reads them.
        /// </summary>
        public System.Windows.Forms.RadioButton rbOrd_Conf;
        private System.Windows.Forms.GroupBox groupBox10;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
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
			// Runs on both paths, including when disposing is false, so the base dialog always
			// releases its own resources.
			base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.rbOrd_Fech = new System.Windows.Forms.RadioButton();
            this.rbOrd_Conf = new System.Windows.Forms.RadioButton();
            this.rbOrd_Alfab = new System.Windows.Forms.RadioButton();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(212, 4);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(290, 4);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 105);
            this.panel2.Size = new System.Drawing.Size(373, 32);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox10);
            this.panel1.Size = new System.Drawing.Size(373, 95);
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.rbOrd_Fech);
            this.groupBox10.Controls.Add(this.rbOrd_Conf);
            this.groupBox10.Controls.Add(this.rbOrd_Alfab);
            this.groupBox10.Location = new System.Drawing.Point(8, 22);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(355, 47);
            this.groupBox10.TabIndex = 8;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Selecione a Ordem para Exibição:";
            // 
            // rbOrd_Fech
            // 
            this.rbOrd_Fech.AutoSize = true;
            this.rbOrd_Fech.Location = new System.Drawing.Point(247, 21);
            this.rbOrd_Fech.Name = "rbOrd_Fech";
            this.rbOrd_Fech.Size = new System.Drawing.Size(96, 20);
            this.rbOrd_Fech.TabIndex = 2;
            this.rbOrd_Fech.Text = "Fechamento";
            this.rbOrd_Fech.UseVisualStyleBackColor = true;
            // 
            // rbOrd_Conf
            // 
            this.rbOrd_Conf.AutoSize = true;
            this.rbOrd_Conf.Checked = true;
            this.rbOrd_Conf.Location = new System.Drawing.Point(90, 21);
            this.rbOrd_Conf.Name = "rbOrd_Conf";
            this.rbOrd_Conf.Size = new System.Drawing.Size(155, 20);
            this.rbOrd_Conf.TabIndex = 1;
            this.rbOrd_Conf.TabStop = true;
            this.rbOrd_Conf.Text = "Ordem de Conferência";
            this.rbOrd_Conf.UseVisualStyleBackColor = true;
            // 
            // rbOrd_Alfab
            // 
            this.rbOrd_Alfab.AutoSize = true;
            this.rbOrd_Alfab.Location = new System.Drawing.Point(8, 21);
            this.rbOrd_Alfab.Name = "rbOrd_Alfab";
            this.rbOrd_Alfab.Size = new System.Drawing.Size(82, 20);
            this.rbOrd_Alfab.TabIndex = 0;
            this.rbOrd_Alfab.Text = "Alfabética";
            this.rbOrd_Alfab.UseVisualStyleBackColor = true;
            // 
            // frmOrdem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(381, 141);
            this.Name = "frmOrdem";
            this.Text = "SYRELIN Soluções";
            this.Shown += new System.EventHandler(this.frmOrdem_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmOrdem_FormClosed);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
		#endregion

        public frmOrdem()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void frmOrdem_Shown(object sender, System.EventArgs e)
        {
            // Restores the last choice under the key form name plus group name, so renaming either
            // one loses the saved choice.
            utils.getRBPadr(groupBox10, this.Name + groupBox10.Name);
        }

        /// <summary>
        /// Saved on close whether or not OK was pressed.
        /// </summary>
        private void frmOrdem_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            utils.setRBPadr(groupBox10, this.Name + groupBox10.Name);
        }
    }
    #endregion
}
