/*
 * Extends the competence dialog with a control-unit field. The user types a unit code, or picks
 * one through BtnUC. Leaving the code box looks the unit up and shows its name in the read-only
 * description box. The inherited edtCompet box is moved below the unit fields, and the inherited
 * lblInform is hidden.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using comum;
using Folha.classes;

namespace Folha.forms
{
    #region frmCompUC
    public class frmCompUC : global::Folha.forms.frmCompet
    {
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox edtCodUCImp;
        private System.Windows.Forms.TextBox edtDescUCImp;
        private SYRELINBtnCons BtnUC;
        private System.Windows.Forms.Label label1;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCompUC));
			this.BtnUC = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
			this.edtDescUCImp = new System.Windows.Forms.TextBox();
			this.edtCodUCImp = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// edtCompet
			// 
			this.edtCompet.Location = new System.Drawing.Point(13, 92);
			this.edtCompet.TabIndex = 2;
			// 
			// lblInform
			// 
			this.lblInform.Location = new System.Drawing.Point(7, 3);
			this.lblInform.Size = new System.Drawing.Size(11, 10);
			this.lblInform.Visible = false;
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(127, 4);
			this.btnOk.TabStop = false;
			// 
			// btnFechar
			// 
			this.btnFechar.Location = new System.Drawing.Point(205, 4);
			// 
			// panel2
			// 
			this.panel2.Location = new System.Drawing.Point(4, 145);
			this.panel2.Size = new System.Drawing.Size(287, 32);
			this.panel2.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.BtnUC);
			this.panel1.Controls.Add(this.edtDescUCImp);
			this.panel1.Controls.Add(this.edtCodUCImp);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Size = new System.Drawing.Size(287, 135);
			this.panel1.Controls.SetChildIndex(this.lblInform, 0);
			this.panel1.Controls.SetChildIndex(this.edtCompet, 0);
			this.panel1.Controls.SetChildIndex(this.label6, 0);
			this.panel1.Controls.SetChildIndex(this.edtCodUCImp, 0);
			this.panel1.Controls.SetChildIndex(this.edtDescUCImp, 0);
			this.panel1.Controls.SetChildIndex(this.BtnUC, 0);
			this.panel1.Controls.SetChildIndex(this.label1, 0);
			// 
			// BtnUC
			// 
			this.BtnUC.CpoCodigo = null;
			this.BtnUC.CpoDescricao = null;
			this.BtnUC.Image = ((System.Drawing.Image)(resources.GetObject("BtnUC.Image")));
			this.BtnUC.IndxCpoCodRet = 0;
			this.BtnUC.IndxCpoDescRet = 0;
			this.BtnUC.Location = new System.Drawing.Point(138, 8);
			this.BtnUC.Name = "BtnUC";
			this.BtnUC.ObjConsSimples = null;
			this.BtnUC.ObjConsulta = null;
			this.BtnUC.Objetos = null;
			this.BtnUC.Size = new System.Drawing.Size(23, 23);
			this.BtnUC.TabIndex = 90;
			this.BtnUC.TabStop = false;
			this.BtnUC.UseVisualStyleBackColor = true;
			this.BtnUC.WherCons = "";
			this.BtnUC.Click += new System.EventHandler(this.BtnUC_Click);
			// 
			// edtDescUCImp
			// 
			this.edtDescUCImp.Location = new System.Drawing.Point(48, 33);
			this.edtDescUCImp.Name = "edtDescUCImp";
			this.edtDescUCImp.ReadOnly = true;
			this.edtDescUCImp.Size = new System.Drawing.Size(227, 23);
            this.edtDescUCImp.TabIndex = 1;
            this.edtDescUCImp.TabStop = false;
			// 
			// edtCodUCImp
			// 
			this.edtCodUCImp.Location = new System.Drawing.Point(15, 33);
			this.edtCodUCImp.Name = "edtCodUCImp";
			this.edtCodUCImp.Size = new System.Drawing.Size(34, 23);
			this.edtCodUCImp.TabIndex = 0;
			this.edtCodUCImp.Leave += new System.EventHandler(this.edtCodUCImp_Leave);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(13, 13);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(129, 16);
			this.label6.TabIndex = 87;
			this.label6.Text = "Unidade de Controle:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 73);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(87, 16);
			this.label1.TabIndex = 91;
			this.label1.Text = "Competência:";
			// 
			// frmCompUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(295, 181);
			this.Name = "frmCompUC";
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

        public frmCompUC()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

		#region Eventos Gerenciais
        private void BtnUC_Click(object sender, EventArgs e)
        {
            UnidControl _objUC = new UnidControl();
            // Consultar is called with an empty filter. The code box is changed only when
            // Funcao.chavNula returns false for _objUC; otherwise the current code stays.
            _objUC.Consultar("");

            if (!Funcao.chavNula(_objUC))
                edtCodUCImp.Text = _objUC.Chave.Value.ToString();

            _objUC = null;
        }

        private void edtCodUCImp_Leave(object sender, EventArgs e)
        {
            int _vlrCod = comum.Funcoes.StrToIntDef(edtCodUCImp.Text, 0);

            // The text is parsed with 0 as the default, so only a positive number is looked up.
            // The name is shown only when setVlrObjChave returns true.
            if (_vlrCod > 0)
            {
                UnidControl _objUC = new UnidControl();
                _objUC.Chave.Value = _vlrCod.ToString();

                if (_objUC.setVlrObjChave())
                    edtDescUCImp.Text = _objUC.Nome.Value.ToString();
                else
                {
                    Funcao.msgErroSimpl("Unidade de controle inexistente!!!");
                    // Focus returns to the code box so the user can correct the code.
                    edtCodUCImp.Focus();
                }

                _objUC = null;
            }
            else
            {
                // An empty box passes without a message, but any other text that yields 0, such as
                // "0", is reported as a missing unit.
                if (!edtCodUCImp.Text.Equals(""))
                {
                    Funcao.msgErroSimpl("Unidade de controle inexistente!!!");
                    edtCodUCImp.Focus();
                }
            }
        }
		#endregion
    }
    #endregion
}
