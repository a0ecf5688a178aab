/*
 * Lets the user pick a payroll sheet for a competence month. The competence field's Leave handler
 * calls carrFolhas, which queries the FOLHA rows dated within that month and refills cbFolha with
 * their titles. It also fills codFol with their codes in the same order, so
 * codFol[cbFolha.SelectedIndex] gives the chosen sheet's code through CodFol.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using System.Collections;
using comum;

namespace Folha.forms
{
	public class frmRelWCTotForn : frmCompet
	{
		private Label label1;
		private Label label4;
		public ComboBox cbFolha;
	//===================================================
		int[] codFol;
		System.ComponentModel.IContainer components = null;
	//===================================================		
		
		protected override void Dispose(bool disposing)
		{
			if(disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}	
	//===================================================
		private void InitializeComponent()
		{
			this.cbFolha = new ComboBox();
			this.label4 = new Label();
			this.label1 = new Label();
			panel2.SuspendLayout();
			panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// edtCompet
			// 
			this.edtCompet.Location = new System.Drawing.Point(157, 39);
			this.edtCompet.Leave += new System.EventHandler(this.EdtCompetLeave);
			// 
			// lblInform
			// 
			this.lblInform.Location = new System.Drawing.Point(11, 0);
			this.lblInform.Size = new System.Drawing.Size(300, 11);
			this.lblInform.Text = "Informe a Competência e o Tipo de Fechamento:";
			this.lblInform.Visible = false;
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(300, 4);
			// 
			// btnFechar
			// 
			this.btnFechar.Location = new System.Drawing.Point(378, 4);
			// 
			// panel2
			//
			this.panel2.Location = new System.Drawing.Point(4, 181);
			this.panel2.Size = new System.Drawing.Size(460, 32);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.cbFolha);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Size = new System.Drawing.Size(460, 171);
			this.panel1.Controls.SetChildIndex(this.edtCompet, 0);
			this.panel1.Controls.SetChildIndex(this.lblInform, 0);
			this.panel1.Controls.SetChildIndex(this.label4, 0);
			this.panel1.Controls.SetChildIndex(this.cbFolha, 0);
			this.panel1.Controls.SetChildIndex(this.label1, 0);
			// 
			// cbFolha
			// 
			this.cbFolha.FormattingEnabled = true;			
			this.cbFolha.Items.AddRange(new object[] {"teste1",
             "teste2",
             "teste3"});
			this.cbFolha.Location = new System.Drawing.Point(13, 121);
			this.cbFolha.Name = "cbFolha";
			this.cbFolha.Size = new System.Drawing.Size(435, 24);
			this.cbFolha.TabIndex = 24;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(10, 101);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(367, 16);
			this.label4.TabIndex = 23;
			this.label4.Text = "Selecione uma Folha(Obs.: Folhas com data da Competência):";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 44);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(145, 16);
			this.label1.TabIndex = 25;
			this.label1.Text = "Informe a competência:";
			// 
			// frmRelWCTotForn
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(468, 217);
			this.Name = "frmRelWCTotForn";
			this.Text = "Fechamento WebCard";
			panel2.ResumeLayout(false);
			panel1.ResumeLayout(false);
			panel1.PerformLayout();
			this.ResumeLayout(false);
		}

		public frmRelWCTotForn() 
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		
		public int[] CodFol{
			get { return codFol; }
			set { codFol = value; }
		}
		
		private void carrFolhas()
		{
			ExecBanco ex = new ExecBanco(infoBD.ObjConexao,ref infoBD.Conn);
			
			// The competence text is taken as month/year; prefixing "01/" gives the month's first
			// day.
			DateTime datIni = Funcoes.StrToDate("01/" + edtCompet.Text); 
			// Last day of the same month, for example 02/2024 has 29 days, giving 29/02/2024.
			DateTime datFim = Funcoes.StrToDate(DateTime.DaysInMonth(datIni.Date.Year,datIni.Date.Month).ToString() + "/" + datIni.ToString("MM/yyyy"));
			
			string sql = "select F.CODIG_FOLHA, F.TITUL_FOLHA from FOLHA F where F.DATA_FOLHA between '"+ex.getFormDatSQL(datIni)+"' and '"+ex.getFormDatSQL(datFim)+"' order by F.TIPO_FOLHA";
			ArrayList vet = new ArrayList(); 
			DataSet ds = infoBD.ObjConexao.getDataSet(sql,ref infoBD.Conn);

			cbFolha.Items.Clear();
			cbFolha.Text = "";
			foreach(DataRow row in ds.Tables[0].Rows)
			{
				cbFolha.Items.Add(row["TITUL_FOLHA"].ToString());
				// vet grows alongside cbFolha.Items, keeping each code at its title's index.
				vet.Add(Funcoes.StrToInt(row["CODIG_FOLHA"].ToString()));
			}
			// codFol is replaced only when at least one sheet was found.
			if(cbFolha.Items.Count > 0) {
				cbFolha.SelectedIndex = 0;
				codFol = new int[vet.Count];
				vet.CopyTo(codFol);
			}
			ds.Dispose(); ds = null;
			ex = null;
		}
		
		private void EdtCompetLeave(object sender, System.EventArgs e)
		{
			carrFolhas();
		}
	}
}
