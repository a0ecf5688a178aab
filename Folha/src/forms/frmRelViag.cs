/*
 * Lays out a dialog whose inherited panel1 holds a label and a 454x275 multiline box. Below it,
 * panel2 holds the inherited buttons, set to OK and Cancel so ShowDialog reports which one closed
 * it.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Folha.classes;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using static Componentes.SYRELIN.Bases.Tipos;

namespace Folha.forms
{
    /// <summary>
    /// Dialog whose only input is the multiline edtDetal; it is public so the caller reads the
    /// report text after ShowDialog returns OK.
    /// </summary>
    public class frmRelViag : frmDialogo
    {


        private IContainer components = null;

        public TextBox edtDetal;
        private Label label1;

        public frmRelViag()
        {
            InitializeComponent();
        }

        /// <summary>
        /// components stays null because InitializeComponent never creates it, so base.Dispose does
        /// the real cleanup.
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

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.edtDetal = new System.Windows.Forms.TextBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(313, 4);
            // 
            // btnFechar
            // 
            this.btnFechar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnFechar.Location = new System.Drawing.Point(391, 4);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 321);
            this.panel2.Size = new System.Drawing.Size(474, 32);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.edtDetal);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(474, 311);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Detalhamento:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // edtDetal
            // 
            this.edtDetal.Location = new System.Drawing.Point(11, 25);
            this.edtDetal.Multiline = true;
            this.edtDetal.Name = "edtDetal";
            this.edtDetal.Size = new System.Drawing.Size(454, 275);
            this.edtDetal.TabIndex = 1;
            // 
            // frmRelViag
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(482, 357);
            this.Name = "frmRelViag";
            this.Text = "Relatório de Viagem";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
