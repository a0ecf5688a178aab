/*
 * Shows a checkable two-column list of rows, taken either from a SQL query run when the form is
 * shown or from a table passed to the constructor, and returns the user's choice. Codes given in
 * CodsCheck start checked. On OK, the checked keys replace CodsCheck, Descricoes gets a readable
 * joined text, and SelTudo tells whether every row was checked. The "Tudo" check box checks or
 * unchecks all rows at once. auxCampos is a plain name/value holder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Folha.forms
{
	/// <summary>
	/// Descrição resumida de frmListFolhas.
	/// </summary>
	public class frmListFolhas : global::Folha.forms.frmDialogo
	{
		/// <summary>
		/// On input, the codes to pre-check. After a confirmed OK, the chosen keys, or null when
		/// all rows were chosen from a SQL source.
		/// </summary>
		public string[] CodsCheck ;

		private string FSql = ""	;
		/// <summary>
		/// Index of the row column matched against CodsCheck. On OK, 0 returns each row's first
		/// column and any other value returns the second.
		/// </summary>
		private int FPosCpoChave = 0;
		private DataTable FTblDados = null	;

		public System.Windows.Forms.ListView lista;

		private System.Windows.Forms.ColumnHeader colCodigo;
		private System.Windows.Forms.ColumnHeader colNome;
		private System.Windows.Forms.CheckBox chBxTudo;

		public frmListFolhas(string[] codsCheck, string sql)
		{
			InitializeComponent();

			FSql = sql ;
			CodsCheck = codsCheck ;
		}
		
		public frmListFolhas(string[] codsCheck, DataTable tblComDados, int posCpoChav)
		{
			InitializeComponent();

			FTblDados = tblComDados ;
			CodsCheck = codsCheck ;
			FPosCpoChave = posCpoChav;
		}

		#region Métodos de manipulação da lista

		/// <summary>
		/// Métodos de verificação de um determinado código passdo .
		/// </summary>
		private bool checaItem(string codFol)
		{
			bool c = false ;
			// A null list leaves every row unchecked.
			if (CodsCheck == null) return false;
			foreach (string cod in CodsCheck)
			{
				if(cod == codFol)
				{
					c = true ;
					break;
				}
			}
			return c;
		}

        #endregion
        
        private void frmListFolhas_Shown(object sender, System.EventArgs e)
        {
            DataSet ds = null;
            
			// Only the SQL constructor leaves FTblDados null, so the query runs only in that case.
			if (FTblDados == null) {
                ds = global::Folha.classes.infoBD.ObjConexao.getDataSet(FSql, ref global::Folha.classes.infoBD.Conn);
                FTblDados = ds.Tables[0];
			}

			ListViewItem item;
            int qtdChecados = 0;
            foreach (DataRow rCon in FTblDados.Rows) {
                item = new ListViewItem(rCon[0].ToString());
                item.Checked = checaItem(rCon[FPosCpoChave].ToString());
                if (item.Checked) qtdChecados++;
                lista.Items.Add(item);
                item.SubItems.Add(rCon[1].ToString());
            }
            item = null;
            
			if (ds != null) ds.Dispose();
			ds = null;

			if(FTblDados != null) FTblDados.Dispose();
			FTblDados = null;

            // Also true for an empty list (0 == 0), but the next lines then disable both controls.
            chBxTudo.Checked = qtdChecados == lista.Items.Count;
            btnOk.Enabled = (lista.Items.Count > 0);
            chBxTudo.Enabled = (lista.Items.Count > 0);
        }

		/// <summary>
		/// Confirma a escolha da folha...
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			ArrayList arLst = new ArrayList();
			int qtd = 0;
			for(int i =0; i < lista.Items.Count; i++) 
				if (lista.Items[i].Checked) qtd ++;
			for (int i = 0; i < lista.Items.Count; i++)
			{
				if (lista.Items[i].Checked) 
				{
					if (FPosCpoChave == 0)
						arLst.Add(lista.Items[i].Text) ;
					else
						arLst.Add(lista.Items[i].SubItems[1].Text) ;
					qtd--;
					// qtd counts the checked rows still to come, so the item before the last gets
					// " e " and the others get ", ". For A, B, C this builds "A, B e C, ", and the
					// last two characters are cut below.
					if (qtd == 1) Descricoes += lista.Items[i].SubItems[1].Text + " e " ;
					else Descricoes += lista.Items[i].SubItems[1].Text + ", " ;
				}
			}
			SelTudo = (arLst.Count == lista.Items.Count ) ;
			// The null/"TODAS" result applies only when all rows are checked and the rows came
			// from a SQL query.
			if(!SelTudo || FSql.Equals(""))
			{
				if (!Descricoes.Equals("")) Descricoes = Descricoes.Remove(Descricoes.Length-2);
				CodsCheck  = new string[arLst.Count];
				arLst.CopyTo(CodsCheck) ;
			}else
			{
                CodsCheck = null;
				Descricoes = "TODAS" ;
			}
			qtd = arLst.Count;
			arLst.Clear();
			// With nothing checked, the form stays open after the message.
			if (qtd == 0)
				Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Selecione pelo menos um Ítem!");
			else
			{
				this.DialogResult = DialogResult.OK ;
				this.Close();			
			}
		}

		public bool SelTudo = false;
		
        public string Descricoes = "";

        private System.ComponentModel.IContainer components = null;
        
        protected override void Dispose( bool disposing )
		{
            if( disposing && (components != null) ) 
            {
					components.Dispose();
            }
            base.Dispose( disposing );
        }
        
		private void InitializeComponent()
		{
            this.lista = new System.Windows.Forms.ListView();
            this.colCodigo = new System.Windows.Forms.ColumnHeader();
            this.colNome = new System.Windows.Forms.ColumnHeader();
            this.chBxTudo = new System.Windows.Forms.CheckBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(416, 6);
            this.btnOk.Size = new System.Drawing.Size(118, 35);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(538, 6);
            this.btnFechar.Size = new System.Drawing.Size(118, 35);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chBxTudo);
            this.panel2.Size = new System.Drawing.Size(665, 48);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.chBxTudo, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lista);
            // 
            // lista
            // 
            this.lista.CheckBoxes = true;
            this.lista.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCodigo,
            this.colNome});
            this.lista.FullRowSelect = true;
            this.lista.Location = new System.Drawing.Point(5, 6);
            this.lista.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.lista.Name = "lista";
            this.lista.Size = new System.Drawing.Size(637, 385);
            this.lista.TabIndex = 2;
            this.lista.UseCompatibleStateImageBehavior = false;
            this.lista.View = System.Windows.Forms.View.Details;
            // 
            // colCodigo
            // 
            this.colCodigo.Text = "Cod.";
            this.colCodigo.Width = 50;
            // 
            // colNome
            // 
            this.colNome.Text = "Descrição";
            this.colNome.Width = 335;
            // 
            // chBxTudo
            // 
            this.chBxTudo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.chBxTudo.AutoSize = true;
            this.chBxTudo.Checked = true;
            this.chBxTudo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chBxTudo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chBxTudo.Location = new System.Drawing.Point(16, 10);
            this.chBxTudo.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.chBxTudo.Name = "chBxTudo";
            this.chBxTudo.Size = new System.Drawing.Size(73, 25);
            this.chBxTudo.TabIndex = 50;
            this.chBxTudo.Text = "Tudo";
            this.chBxTudo.UseVisualStyleBackColor = true;
            this.chBxTudo.Click += new System.EventHandler(this.chBxTudo_Click);
            // 
            // frmListFolhas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(665, 472);
            this.Margin = new System.Windows.Forms.Padding(8, 9, 8, 9);
            this.Name = "frmListFolhas";
            this.Text = "Listagem de Folha de Pagamento";
            this.Shown += new System.EventHandler(this.frmListFolhas_Shown);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void chBxTudo_Click(object sender, EventArgs e)
        {
            // Gives every row the check box's new state.
            global::Folha.classes.utils.checkListView(lista, ((CheckBox)sender).Checked);
        }
    }

    class auxCampos
    {
        public auxCampos()
        {
        }
        private string nome = "";

        public string Nome
        {
            get { return nome; }
            set { nome = value; }
        }
        private string valor = "";

        public string Valor
        {
            get { return valor; }
            set { valor = value; }
        }
    }
}
