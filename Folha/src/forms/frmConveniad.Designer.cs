namespace Folha.forms
{
    partial class frmConveniad
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.lbl_lblCodigo = new System.Windows.Forms.Label();
            this.lblCodigo = new Componentes.SYRELIN.Bases.Controle.SYRELINLabel();
            this.lbl_edtNome = new System.Windows.Forms.Label();
            this.edtNome = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtTipConv = new System.Windows.Forms.Label();
            this.edtTipConv = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtCodEvent = new System.Windows.Forms.Label();
            this.edtCodEvent = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtTipIdent = new System.Windows.Forms.Label();
            this.edtTipIdent = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtCampID = new System.Windows.Forms.Label();
            this.edtCampID = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtCampVlr = new System.Windows.Forms.Label();
            this.edtCampVlr = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtCampDet = new System.Windows.Forms.Label();
            this.edtCampDet = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtVlrDet = new System.Windows.Forms.Label();
            this.edtVlrDet = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.lbl_edtCampRef = new System.Windows.Forms.Label();
            this.edtCampRef = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.chBxAcumVlr = new Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_lblCodigo);
            this.panel1.Controls.Add(this.lblCodigo);
            this.panel1.Controls.Add(this.lbl_edtNome);
            this.panel1.Controls.Add(this.edtNome);
            this.panel1.Controls.Add(this.lbl_edtTipConv);
            this.panel1.Controls.Add(this.edtTipConv);
            this.panel1.Controls.Add(this.lbl_edtCodEvent);
            this.panel1.Controls.Add(this.edtCodEvent);
            this.panel1.Controls.Add(this.lbl_edtTipIdent);
            this.panel1.Controls.Add(this.edtTipIdent);
            this.panel1.Controls.Add(this.lbl_edtCampID);
            this.panel1.Controls.Add(this.edtCampID);
            this.panel1.Controls.Add(this.lbl_edtCampVlr);
            this.panel1.Controls.Add(this.edtCampVlr);
            this.panel1.Controls.Add(this.lbl_edtCampDet);
            this.panel1.Controls.Add(this.edtCampDet);
            this.panel1.Controls.Add(this.lbl_edtVlrDet);
            this.panel1.Controls.Add(this.edtVlrDet);
            this.panel1.Controls.Add(this.lbl_edtCampRef);
            this.panel1.Controls.Add(this.edtCampRef);
            this.panel1.Controls.Add(this.chBxAcumVlr);
            this.panel1.Size = new System.Drawing.Size(520, 524);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(3, 532);
            this.panel2.Size = new System.Drawing.Size(520, 32);
            // 
            // lbl_lblCodigo
            // 
            this.lbl_lblCodigo.AutoSize = true;
            this.lbl_lblCodigo.Location = new System.Drawing.Point(10, 8);
            this.lbl_lblCodigo.Size = new System.Drawing.Size(80, 16);
            this.lbl_lblCodigo.TabIndex = 1;
            this.lbl_lblCodigo.Text = "Código:";
            this.lbl_lblCodigo.Name = "lbl_lblCodigo";
            // 
            // lblCodigo
            // 
            this.lblCodigo.DataField = null;
            this.lblCodigo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodigo.Location = new System.Drawing.Point(12, 26);
            this.lblCodigo.ObjSource = null;
            this.lblCodigo.Size = new System.Drawing.Size(120, 21);
            this.lblCodigo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCodigo.Name = "lblCodigo";
            // 
            // lbl_edtNome
            // 
            this.lbl_edtNome.AutoSize = true;
            this.lbl_edtNome.Location = new System.Drawing.Point(10, 54);
            this.lbl_edtNome.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtNome.TabIndex = 2;
            this.lbl_edtNome.Text = "Descrição do conveniado:";
            this.lbl_edtNome.Name = "lbl_edtNome";
            // 
            // edtNome
            // 
            this.edtNome.DataField = null;
            this.edtNome.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtNome.Location = new System.Drawing.Point(12, 72);
            this.edtNome.ObjSource = null;
            this.edtNome.Size = new System.Drawing.Size(480, 23);
            this.edtNome.TabIndex = 3;
            this.edtNome.Name = "edtNome";
            // 
            // lbl_edtTipConv
            // 
            this.lbl_edtTipConv.AutoSize = true;
            this.lbl_edtTipConv.Location = new System.Drawing.Point(10, 102);
            this.lbl_edtTipConv.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtTipConv.TabIndex = 4;
            this.lbl_edtTipConv.Text = "Tipo (1-Desconto em folha, 2-Crédito/cartão):";
            this.lbl_edtTipConv.Name = "lbl_edtTipConv";
            // 
            // edtTipConv
            // 
            this.edtTipConv.DataField = null;
            this.edtTipConv.Location = new System.Drawing.Point(12, 120);
            this.edtTipConv.ObjSource = null;
            this.edtTipConv.Size = new System.Drawing.Size(40, 23);
            this.edtTipConv.TabIndex = 5;
            this.edtTipConv.Name = "edtTipConv";
            // 
            // lbl_edtCodEvent
            // 
            this.lbl_edtCodEvent.AutoSize = true;
            this.lbl_edtCodEvent.Location = new System.Drawing.Point(10, 150);
            this.lbl_edtCodEvent.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtCodEvent.TabIndex = 6;
            this.lbl_edtCodEvent.Text = "Evento da folha:";
            this.lbl_edtCodEvent.Name = "lbl_edtCodEvent";
            // 
            // edtCodEvent
            // 
            this.edtCodEvent.DataField = null;
            this.edtCodEvent.Location = new System.Drawing.Point(12, 168);
            this.edtCodEvent.ObjSource = null;
            this.edtCodEvent.Size = new System.Drawing.Size(80, 23);
            this.edtCodEvent.TabIndex = 7;
            this.edtCodEvent.Name = "edtCodEvent";
            // 
            // lbl_edtTipIdent
            // 
            this.lbl_edtTipIdent.AutoSize = true;
            this.lbl_edtTipIdent.Location = new System.Drawing.Point(10, 198);
            this.lbl_edtTipIdent.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtTipIdent.TabIndex = 8;
            this.lbl_edtTipIdent.Text = "Identificação do servidor (1-Matrícula, 2-CPF):";
            this.lbl_edtTipIdent.Name = "lbl_edtTipIdent";
            // 
            // edtTipIdent
            // 
            this.edtTipIdent.DataField = null;
            this.edtTipIdent.Location = new System.Drawing.Point(12, 216);
            this.edtTipIdent.ObjSource = null;
            this.edtTipIdent.Size = new System.Drawing.Size(40, 23);
            this.edtTipIdent.TabIndex = 9;
            this.edtTipIdent.Name = "edtTipIdent";
            // 
            // lbl_edtCampID
            // 
            this.lbl_edtCampID.AutoSize = true;
            this.lbl_edtCampID.Location = new System.Drawing.Point(10, 246);
            this.lbl_edtCampID.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtCampID.TabIndex = 10;
            this.lbl_edtCampID.Text = "Campo/posição da identificação no arquivo:";
            this.lbl_edtCampID.Name = "lbl_edtCampID";
            // 
            // edtCampID
            // 
            this.edtCampID.DataField = null;
            this.edtCampID.Location = new System.Drawing.Point(12, 264);
            this.edtCampID.ObjSource = null;
            this.edtCampID.Size = new System.Drawing.Size(200, 23);
            this.edtCampID.TabIndex = 11;
            this.edtCampID.Name = "edtCampID";
            // 
            // lbl_edtCampVlr
            // 
            this.lbl_edtCampVlr.AutoSize = true;
            this.lbl_edtCampVlr.Location = new System.Drawing.Point(10, 294);
            this.lbl_edtCampVlr.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtCampVlr.TabIndex = 12;
            this.lbl_edtCampVlr.Text = "Campo/posição do valor:";
            this.lbl_edtCampVlr.Name = "lbl_edtCampVlr";
            // 
            // edtCampVlr
            // 
            this.edtCampVlr.DataField = null;
            this.edtCampVlr.Location = new System.Drawing.Point(12, 312);
            this.edtCampVlr.ObjSource = null;
            this.edtCampVlr.Size = new System.Drawing.Size(200, 23);
            this.edtCampVlr.TabIndex = 13;
            this.edtCampVlr.Name = "edtCampVlr";
            // 
            // lbl_edtCampDet
            // 
            this.lbl_edtCampDet.AutoSize = true;
            this.lbl_edtCampDet.Location = new System.Drawing.Point(10, 342);
            this.lbl_edtCampDet.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtCampDet.TabIndex = 14;
            this.lbl_edtCampDet.Text = "Campo/posição de detecção da linha:";
            this.lbl_edtCampDet.Name = "lbl_edtCampDet";
            // 
            // edtCampDet
            // 
            this.edtCampDet.DataField = null;
            this.edtCampDet.Location = new System.Drawing.Point(12, 360);
            this.edtCampDet.ObjSource = null;
            this.edtCampDet.Size = new System.Drawing.Size(200, 23);
            this.edtCampDet.TabIndex = 15;
            this.edtCampDet.Name = "edtCampDet";
            // 
            // lbl_edtVlrDet
            // 
            this.lbl_edtVlrDet.AutoSize = true;
            this.lbl_edtVlrDet.Location = new System.Drawing.Point(10, 390);
            this.lbl_edtVlrDet.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtVlrDet.TabIndex = 16;
            this.lbl_edtVlrDet.Text = "Valor que identifica a linha:";
            this.lbl_edtVlrDet.Name = "lbl_edtVlrDet";
            // 
            // edtVlrDet
            // 
            this.edtVlrDet.DataField = null;
            this.edtVlrDet.Location = new System.Drawing.Point(12, 408);
            this.edtVlrDet.ObjSource = null;
            this.edtVlrDet.Size = new System.Drawing.Size(120, 23);
            this.edtVlrDet.TabIndex = 17;
            this.edtVlrDet.Name = "edtVlrDet";
            // 
            // lbl_edtCampRef
            // 
            this.lbl_edtCampRef.AutoSize = true;
            this.lbl_edtCampRef.Location = new System.Drawing.Point(10, 438);
            this.lbl_edtCampRef.Size = new System.Drawing.Size(80, 16);
            this.lbl_edtCampRef.TabIndex = 18;
            this.lbl_edtCampRef.Text = "Campo/posição da referência:";
            this.lbl_edtCampRef.Name = "lbl_edtCampRef";
            // 
            // edtCampRef
            // 
            this.edtCampRef.DataField = null;
            this.edtCampRef.Location = new System.Drawing.Point(12, 456);
            this.edtCampRef.ObjSource = null;
            this.edtCampRef.Size = new System.Drawing.Size(200, 23);
            this.edtCampRef.TabIndex = 19;
            this.edtCampRef.Name = "edtCampRef";
            // 
            // chBxAcumVlr
            // 
            this.chBxAcumVlr.AutoSize = true;
            this.chBxAcumVlr.DataField = null;
            this.chBxAcumVlr.Location = new System.Drawing.Point(12, 490);
            this.chBxAcumVlr.ObjSource = null;
            this.chBxAcumVlr.Size = new System.Drawing.Size(480, 20);
            this.chBxAcumVlr.TabIndex = 20;
            this.chBxAcumVlr.Text = "Acumular os valores do mesmo servidor";
            this.chBxAcumVlr.UseVisualStyleBackColor = true;
            this.chBxAcumVlr.VlrChecked = "1";
            this.chBxAcumVlr.VlrUnChecked = "2";
            this.chBxAcumVlr.Name = "chBxAcumVlr";
            // 
            // frmConveniad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(526, 568);
            this.Name = "frmConveniad";
            this.Text = "Cadastro de Conveniados";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbl_lblCodigo;
        private Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblCodigo;
        private System.Windows.Forms.Label lbl_edtNome;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtNome;
        private System.Windows.Forms.Label lbl_edtTipConv;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtTipConv;
        private System.Windows.Forms.Label lbl_edtCodEvent;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodEvent;
        private System.Windows.Forms.Label lbl_edtTipIdent;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtTipIdent;
        private System.Windows.Forms.Label lbl_edtCampID;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtCampID;
        private System.Windows.Forms.Label lbl_edtCampVlr;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtCampVlr;
        private System.Windows.Forms.Label lbl_edtCampDet;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtCampDet;
        private System.Windows.Forms.Label lbl_edtVlrDet;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtVlrDet;
        private System.Windows.Forms.Label lbl_edtCampRef;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtCampRef;
        private Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chBxAcumVlr;
    }
}
