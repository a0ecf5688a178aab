namespace Folha.forms
{
    partial class frmListEvent
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Label lblTxtCfg;
        public System.Windows.Forms.ListView listEvt;
        private System.Windows.Forms.Button btnMarcar;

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
            this.lblTxtCfg = new System.Windows.Forms.Label();
            this.listEvt = new System.Windows.Forms.ListView();
            this.btnMarcar = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.ClientSize = new System.Drawing.Size(540, 410);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnMarcar);
            this.panel2.Location = new System.Drawing.Point(4, 374);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listEvt);
            this.panel1.Controls.Add(this.lblTxtCfg);
            this.panel1.Size = new System.Drawing.Size(532, 364);
            // 
            // lblTxtCfg
            // 
            this.lblTxtCfg.Text = "";
            this.lblTxtCfg.Location = new System.Drawing.Point(4, 4);
            this.lblTxtCfg.Name = "lblTxtCfg";
            this.lblTxtCfg.Size = new System.Drawing.Size(500, 20);
            this.lblTxtCfg.TabIndex = 0;
            // 
            // listEvt
            // 
            this.listEvt.View = System.Windows.Forms.View.Details;
            this.listEvt.Columns.Add("Código", 80);
            this.listEvt.Columns.Add("Descrição", 400);
            this.listEvt.CheckBoxes = true;
            this.listEvt.FullRowSelect = true;
            this.listEvt.GridLines = true;
            this.listEvt.HideSelection = false;
            this.listEvt.Location = new System.Drawing.Point(4, 26);
            this.listEvt.Name = "listEvt";
            this.listEvt.Size = new System.Drawing.Size(520, 330);
            this.listEvt.TabIndex = 1;
            this.listEvt.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listEvt_ItemChecked);
            // 
            // btnMarcar
            // 
            this.btnMarcar.Text = "&Marcar/desmarcar todos";
            this.btnMarcar.UseVisualStyleBackColor = true;
            this.btnMarcar.Location = new System.Drawing.Point(4, 3);
            this.btnMarcar.Name = "btnMarcar";
            this.btnMarcar.Size = new System.Drawing.Size(150, 25);
            this.btnMarcar.TabIndex = 2;
            this.btnMarcar.Click += new System.EventHandler(this.btnMarcar_Click);
            // 
            // frmListEvent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmListEvent";
            this.Text = "Selecione o(s) Evento(s)";
            this.Shown += new System.EventHandler(this.frmListEvent_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
