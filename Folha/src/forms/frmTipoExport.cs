/*
 * Dialog for choosing an export format from five radio buttons, with PDF checked by default. When
 * shown, it locks the choice to PDF if frmPrincipal.FBloqDir is set or the extra setting
 * BLOQU_BKEXP reads "1". Otherwise it passes the group to utils.getRBPadr. On closing,
 * utils.setRBPadr receives the group under the same key, this.Name + groupBox10.Name, which is
 * "frmTipoExportgroupBox10".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using comum;
using Folha.classes;

namespace Folha.forms
{
    public class frmTipoExport : global::Folha.forms.frmDialogo
    {
        public System.Windows.Forms.RadioButton rbExp_ArqCSV;
        public System.Windows.Forms.RadioButton rbExp_HTML;
        public System.Windows.Forms.RadioButton rbExp_Txt;
        private System.Windows.Forms.GroupBox groupBox10;
        public System.Windows.Forms.RadioButton rbExp_PDF;
        public System.Windows.Forms.RadioButton rbExp_Excel;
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
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.rbExp_Excel = new System.Windows.Forms.RadioButton();
			this.rbExp_PDF = new System.Windows.Forms.RadioButton();
			this.rbExp_ArqCSV = new System.Windows.Forms.RadioButton();
			this.rbExp_HTML = new System.Windows.Forms.RadioButton();
			this.rbExp_Txt = new System.Windows.Forms.RadioButton();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(430, 5);
			this.btnOk.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
			// 
			// btnFechar
			// 
			this.btnFechar.Location = new System.Drawing.Point(530, 5);
			this.btnFechar.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
			// 
			// panel2
			// 
			this.panel2.Location = new System.Drawing.Point(5, 104);
			this.panel2.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
			this.panel2.Size = new System.Drawing.Size(636, 38);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.groupBox10);
			this.panel1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
			this.panel1.Size = new System.Drawing.Size(636, 92);
			// 
			// groupBox10
			// 
			this.groupBox10.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.groupBox10.Controls.Add(this.rbExp_Excel);
			this.groupBox10.Controls.Add(this.rbExp_PDF);
			this.groupBox10.Controls.Add(this.rbExp_ArqCSV);
			this.groupBox10.Controls.Add(this.rbExp_HTML);
			this.groupBox10.Controls.Add(this.rbExp_Txt);
			this.groupBox10.Location = new System.Drawing.Point(9, 13);
			this.groupBox10.Margin = new System.Windows.Forms.Padding(4);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Padding = new System.Windows.Forms.Padding(4);
			this.groupBox10.Size = new System.Drawing.Size(616, 57);
			this.groupBox10.TabIndex = 7;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "Selecione o formato do arquivo:";
			// 
			// rbExp_Excel
			// 
			this.rbExp_Excel.AutoSize = true;
			this.rbExp_Excel.Location = new System.Drawing.Point(75, 24);
			this.rbExp_Excel.Margin = new System.Windows.Forms.Padding(4);
			this.rbExp_Excel.Name = "rbExp_Excel";
			this.rbExp_Excel.Size = new System.Drawing.Size(70, 25);
			this.rbExp_Excel.TabIndex = 4;
			this.rbExp_Excel.Text = "Excel";
			this.rbExp_Excel.UseVisualStyleBackColor = true;
			// 
			// rbExp_PDF
			// 
			this.rbExp_PDF.AutoSize = true;
			this.rbExp_PDF.Checked = true;
			this.rbExp_PDF.Location = new System.Drawing.Point(8, 24);
			this.rbExp_PDF.Margin = new System.Windows.Forms.Padding(4);
			this.rbExp_PDF.Name = "rbExp_PDF";
			this.rbExp_PDF.Size = new System.Drawing.Size(61, 25);
			this.rbExp_PDF.TabIndex = 3;
			this.rbExp_PDF.TabStop = true;
			this.rbExp_PDF.Text = "PDF";
			this.rbExp_PDF.UseVisualStyleBackColor = true;
			// 
			// rbExp_ArqCSV
			// 
			this.rbExp_ArqCSV.AutoSize = true;
			this.rbExp_ArqCSV.Location = new System.Drawing.Point(419, 24);
			this.rbExp_ArqCSV.Margin = new System.Windows.Forms.Padding(4);
			this.rbExp_ArqCSV.Name = "rbExp_ArqCSV";
			this.rbExp_ArqCSV.Size = new System.Drawing.Size(191, 25);
			this.rbExp_ArqCSV.TabIndex = 2;
			this.rbExp_ArqCSV.Text = "Arquivo CSV(Del. \"|\")";
			this.rbExp_ArqCSV.UseVisualStyleBackColor = true;
			// 
			// rbExp_HTML
			// 
			this.rbExp_HTML.AutoSize = true;
			this.rbExp_HTML.Location = new System.Drawing.Point(288, 24);
			this.rbExp_HTML.Margin = new System.Windows.Forms.Padding(4);
			this.rbExp_HTML.Name = "rbExp_HTML";
			this.rbExp_HTML.Size = new System.Drawing.Size(134, 25);
			this.rbExp_HTML.TabIndex = 1;
			this.rbExp_HTML.Text = "Arquivo HTML";
			this.rbExp_HTML.UseVisualStyleBackColor = true;
			// 
			// rbExp_Txt
			// 
			this.rbExp_Txt.AutoSize = true;
			this.rbExp_Txt.Location = new System.Drawing.Point(154, 24);
			this.rbExp_Txt.Margin = new System.Windows.Forms.Padding(4);
			this.rbExp_Txt.Name = "rbExp_Txt";
			this.rbExp_Txt.Size = new System.Drawing.Size(134, 25);
			this.rbExp_Txt.TabIndex = 0;
			this.rbExp_Txt.Text = "Arquivo Texto";
			this.rbExp_Txt.UseVisualStyleBackColor = true;
			// 
			// frmTipoExport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(647, 147);
			this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.Name = "frmTipoExport";
			this.Text = "Assistente de Exportação";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTipoExport_FormClosing);
			this.Shown += new System.EventHandler(this.frmTipoExport_Shown);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.groupBox10.ResumeLayout(false);
			this.groupBox10.PerformLayout();
			this.ResumeLayout(false);

        }
		#endregion
		#endregion

        public frmTipoExport()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void frmTipoExport_Shown(object sender, System.EventArgs e)
        {
            bool _lBloqDir = frmPrincipal.FBloqDir;
            if (!_lBloqDir)
                _lBloqDir = utils.getCfgExtra("BLOQU_BKEXP", -1, "2").Equals("1");

            if (_lBloqDir)
            {
                foreach (Control _obj in groupBox10.Controls)
                    if (_obj.GetType().ToString().Equals("System.Windows.Forms.RadioButton"))
                        if (((RadioButton)_obj).Checked)
                            ((RadioButton)_obj).Enabled = false;
                // After the loop, PDF is checked and enabled, so a locked dialog always ends on
                // PDF.
                rbExp_PDF.Checked = true;
                rbExp_PDF.Enabled = true;
            }
            else
                utils.getRBPadr(groupBox10, this.Name + groupBox10.Name);
        }

        private void frmTipoExport_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Runs on any close, locked mode included, so the current group state is always passed
            // to setRBPadr.
            utils.setRBPadr(groupBox10, this.Name + groupBox10.Name);
        }
    }
}
