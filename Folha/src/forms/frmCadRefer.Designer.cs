namespace Folha.forms {
    partial class frmCadRefer {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.edtComp = new Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.lblFormResc = new System.Windows.Forms.Label();
            this.edtRefer = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label1 = new System.Windows.Forms.Label();
            this.edtDescr = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSalvar
            // 
            this.btnSalvar.Location = new System.Drawing.Point(3, 4);
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(3, -11);
            this.btnNovo.Visible = false;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(74, 4);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Location = new System.Drawing.Point(145, 4);
            // 
            // btnLocalizar
            // 
            this.btnLocalizar.Location = new System.Drawing.Point(218, -11);
            this.btnLocalizar.Visible = false;
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(216, 4);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.edtDescr);
            this.panel1.Controls.Add(this.lblFormResc);
            this.panel1.Controls.Add(this.edtRefer);
            this.panel1.Controls.Add(this.edtComp);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Size = new System.Drawing.Size(297, 198);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 207);
            this.panel2.Size = new System.Drawing.Size(297, 32);
            // 
            // edtComp
            // 
            this.edtComp.DataField = null;
            this.edtComp.Location = new System.Drawing.Point(11, 28);
            this.edtComp.Mask = "99/9999";
            this.edtComp.Name = "edtComp";
            this.edtComp.ObjSource = null;
            this.edtComp.RemMask = true;
            this.edtComp.Size = new System.Drawing.Size(61, 23);
            this.edtComp.TabIndex = 100;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 9);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(87, 16);
            this.label4.TabIndex = 101;
            this.label4.Text = "Competência:";
            // 
            // lblFormResc
            // 
            this.lblFormResc.AutoSize = true;
            this.lblFormResc.Location = new System.Drawing.Point(98, 9);
            this.lblFormResc.Name = "lblFormResc";
            this.lblFormResc.Size = new System.Drawing.Size(157, 16);
            this.lblFormResc.TabIndex = 103;
            this.lblFormResc.Text = "Referência personalizada:";
            // 
            // edtRefer
            // 
            this.edtRefer.DataField = null;
            this.edtRefer.Location = new System.Drawing.Point(98, 28);
            this.edtRefer.Name = "edtRefer";
            this.edtRefer.ObjSource = null;
            this.edtRefer.Size = new System.Drawing.Size(81, 23);
            this.edtRefer.TabIndex = 102;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 16);
            this.label1.TabIndex = 105;
            this.label1.Text = "Descrição do Evento:";
            // 
            // edtDescr
            // 
            this.edtDescr.DataField = null;
            this.edtDescr.Location = new System.Drawing.Point(11, 82);
            this.edtDescr.Name = "edtDescr";
            this.edtDescr.ObjSource = null;
            this.edtDescr.Size = new System.Drawing.Size(276, 23);
            this.edtDescr.TabIndex = 104;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(11, 108);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(282, 39);
            this.label2.TabIndex = 106;
            this.label2.Text = "Obs1.: Com a competência preenchida a referência personalizada será a própria comp" +
    "etência.";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(11, 150);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(282, 39);
            this.label3.TabIndex = 107;
            this.label3.Text = "Obs1.: O valor informado em Descrição do Evento, assumirá o campo descrição do ev" +
    "ento nos Contra-cheques.";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmCadRefer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 243);
            this.Name = "frmCadRefer";
            this.Text = "Referência personalizada";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
