namespace Folha.forms
{
    partial class frmMascara
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary>
        /// Método necessário para suporte ao Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMascara));
            this.edtTxtAntes = new global::Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label2 = new System.Windows.Forms.Label();
            this.edtQtdeSeque = new global::Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label1 = new System.Windows.Forms.Label();
            this.edtTxtApos = new global::Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.edtResultMatr = new System.Windows.Forms.TextBox();
            this.edtDescSetor = new System.Windows.Forms.TextBox();
            this.edtCodSetor = new global::Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label6 = new System.Windows.Forms.Label();
            this.btnSetor = new global::Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtObserv = new global::Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label5 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.edtObserv);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.edtDescSetor);
            this.panel1.Controls.Add(this.btnSetor);
            this.panel1.Controls.Add(this.edtCodSetor);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.edtResultMatr);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.edtTxtApos);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.edtQtdeSeque);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtTxtAntes);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Size = new System.Drawing.Size(435, 213);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 222);
            // 
            // edtTxtAntes
            // 
            this.edtTxtAntes.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtTxtAntes.DataField = null;
            this.edtTxtAntes.Location = new System.Drawing.Point(10, 34);
            this.edtTxtAntes.Name = "edtTxtAntes";
            this.edtTxtAntes.ObjSource = null;
            this.edtTxtAntes.Size = new System.Drawing.Size(75, 23);
            this.edtTxtAntes.TabIndex = 8;
            this.edtTxtAntes.Leave += new System.EventHandler(this.edtTxtAntes_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 16);
            this.label2.TabIndex = 9;
            this.label2.Text = "Texto Antes:";
            // 
            // edtQtdeSeque
            // 
            this.edtQtdeSeque.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtQtdeSeque.DataField = null;
            this.edtQtdeSeque.Location = new System.Drawing.Point(97, 34);
            this.edtQtdeSeque.Name = "edtQtdeSeque";
            this.edtQtdeSeque.ObjSource = null;
            this.edtQtdeSeque.Size = new System.Drawing.Size(75, 23);
            this.edtQtdeSeque.TabIndex = 10;
            this.edtQtdeSeque.Leave += new System.EventHandler(this.edtTxtAntes_Leave);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(95, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 16);
            this.label1.TabIndex = 11;
            this.label1.Text = "Qtd Sequência:";
            // 
            // edtTxtApos
            // 
            this.edtTxtApos.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtTxtApos.DataField = null;
            this.edtTxtApos.Location = new System.Drawing.Point(199, 34);
            this.edtTxtApos.Name = "edtTxtApos";
            this.edtTxtApos.ObjSource = null;
            this.edtTxtApos.Size = new System.Drawing.Size(75, 23);
            this.edtTxtApos.TabIndex = 12;
            this.edtTxtApos.Leave += new System.EventHandler(this.edtTxtAntes_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(197, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 16);
            this.label3.TabIndex = 13;
            this.label3.Text = "Texto Após:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(296, 15);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 16);
            this.label4.TabIndex = 14;
            this.label4.Text = "Resultado:";
            // 
            // edtResultMatr
            // 
            this.edtResultMatr.Location = new System.Drawing.Point(299, 34);
            this.edtResultMatr.Name = "edtResultMatr";
            this.edtResultMatr.ReadOnly = true;
            this.edtResultMatr.Size = new System.Drawing.Size(117, 23);
            this.edtResultMatr.TabIndex = 103;
            // 
            // edtDescSetor
            // 
            this.edtDescSetor.Location = new System.Drawing.Point(63, 103);
            this.edtDescSetor.Name = "edtDescSetor";
            this.edtDescSetor.ReadOnly = true;
            this.edtDescSetor.Size = new System.Drawing.Size(353, 23);
            this.edtDescSetor.TabIndex = 106;
            // 
            // edtCodSetor
            // 
            this.edtCodSetor.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtCodSetor.DataField = null;
            this.edtCodSetor.Location = new System.Drawing.Point(10, 103);
            this.edtCodSetor.Name = "edtCodSetor";
            this.edtCodSetor.ObjSource = null;
            this.edtCodSetor.Size = new System.Drawing.Size(54, 23);
            this.edtCodSetor.TabIndex = 105;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 80);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(157, 16);
            this.label6.TabIndex = 104;
            this.label6.Text = "Vínculo padrão(Opcional):";
            // 
            // btnSetor
            // 
            this.btnSetor.CpoCodigo = null;
            this.btnSetor.CpoDescricao = null;
            this.btnSetor.Image = ((System.Drawing.Image)(resources.GetObject("btnSetor.Image")));
            this.btnSetor.IndxCpoCodRet = 0;
            this.btnSetor.IndxCpoDescRet = 0;
            this.btnSetor.Location = new System.Drawing.Point(160, 75);
            this.btnSetor.Name = "btnSetor";
            this.btnSetor.ObjConsSimples = null;
            this.btnSetor.ObjConsulta = null;
            this.btnSetor.Objetos = null;
            this.btnSetor.Size = new System.Drawing.Size(23, 23);
            this.btnSetor.TabIndex = 107;
            this.btnSetor.TabStop = false;
            this.btnSetor.UseVisualStyleBackColor = true;
            this.btnSetor.WherCons = "";
            // 
            // edtObserv
            // 
            this.edtObserv.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtObserv.DataField = null;
            this.edtObserv.Location = new System.Drawing.Point(10, 166);
            this.edtObserv.Name = "edtObserv";
            this.edtObserv.ObjSource = null;
            this.edtObserv.Size = new System.Drawing.Size(406, 23);
            this.edtObserv.TabIndex = 108;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 147);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 16);
            this.label5.TabIndex = 109;
            this.label5.Text = "Observação:";
            // 
            // frmMascara
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(442, 258);
            this.Name = "frmMascara";
            this.Text = "Cadastro de máscaras para matrícula";
            this.Shown += new System.EventHandler(this.frmMascara_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label4;
        private global::Componentes.SYRELIN.Bases.Controle.JalvoTix edtTxtApos;
        private System.Windows.Forms.Label label3;
        private global::Componentes.SYRELIN.Bases.Controle.JalvoTix edtQtdeSeque;
        private System.Windows.Forms.Label label1;
        private global::Componentes.SYRELIN.Bases.Controle.JalvoTix edtTxtAntes;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox edtResultMatr;
        private System.Windows.Forms.TextBox edtDescSetor;
        private global::Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnSetor;
        private global::Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodSetor;
        private System.Windows.Forms.Label label6;
        private global::Componentes.SYRELIN.Bases.Controle.JalvoTix edtObserv;
        private System.Windows.Forms.Label label5;
    }
}
