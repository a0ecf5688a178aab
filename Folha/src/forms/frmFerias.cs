/*
 * Manages the vacation schedule of active staff for a chosen exercise year. A filter dialog
 * produces SQL, optional generation creates vacation periods, and carrListServ loads the matching
 * FERIAS rows into the grid. The query text is kept in FSqlUtl and reused by every refresh, export
 * and mail merge, so whichever handler set it last decides what later actions see. From the grid
 * the user edits gozo periods one at a time or in bulk, closes periods by hand, and trims rows:
 * staff on leave, or rows missing from a spreadsheet. Periods can be sent into a vacation payroll,
 * or the 1/3 bonus event can be added to an open payroll. Static helpers build the vacation
 * receipt, either as a one-row table or through a mail-merge model.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Text;


using comum;

using Componentes.SYRELIN.Bases;
using static Componentes.SYRELIN.Bases.Tipos;

using Folha.classes;

namespace Folha.forms
{
    public class frmFerias : frmDialogo
    {
		private System.ComponentModel.IContainer components = null;
				
		/// <summary>
		/// SQL of the current listing. carrListServ adds the exercise and date conditions and an
		/// ORDER BY only when the text has no "order by" yet, so once a list is loaded, later
		/// refreshes rerun it unchanged. Setting it from a filter dialog or clearing it starts a
		/// new query.
		/// </summary>
		string FSqlUtl = "";
		/// <summary>
		/// Last soProxMes value given to carrListServ, so refreshes after edits reload with the
		/// same next-month restriction.
		/// </summary>
		bool FFoiProxMes = false;
		int FEvtoWebC = 0;
		
		private Button btnExpHtml;
		private Button btnManVinc;
		private Button btnExport;
		private Button btnEnvFolha;
		private Label lblTotFuncList;
		private Button btnExcluir;
		private DataGridView listFunc;
		private Button btnListFunc;
		private Button btnGerar;
		private Label label1;
		private NumericUpDown edtExercicio;
		private Button btnListFilt;
		private Button btnDelAfast;
		private Button btnSincExcel;
		private Button button1;
		/// <summary>
		/// Data behind listFunc: each row is a FERIAS record plus the employee name, with the time
		/// part stripped from date columns. remMatric compares a table to this one by reference to
		/// choose its key columns.
		/// </summary>
		private DataTable tblFerias;
		private Label lblExercFinal;
		/// <summary>
		/// Advanced-filter state handed to frmFilAvancado. It is created when the form is shown and
		/// kept for the form's life, so the dialog reopens with the last conditions.
		/// </summary>
		private classes.auxFiltAvanc FAuxFiltAvanc = null; 
		
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			
			base.Dispose(disposing);
		}
		
		#region InitializeComponent
		/// <summary>
		/// Designer layout. Besides placing controls, it wires every handler, starts the
		/// row-dependent buttons disabled until carrListServ enables them, and hides btnExport and
		/// button1.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.edtExercicio = new System.Windows.Forms.NumericUpDown();
			this.btnListFunc = new System.Windows.Forms.Button();
			this.btnGerar = new System.Windows.Forms.Button();
			this.listFunc = new System.Windows.Forms.DataGridView();
			this.btnExcluir = new System.Windows.Forms.Button();
			this.lblTotFuncList = new System.Windows.Forms.Label();
			this.btnEnvFolha = new System.Windows.Forms.Button();
			this.btnExport = new System.Windows.Forms.Button();
			this.btnManVinc = new System.Windows.Forms.Button();
			this.btnExpHtml = new System.Windows.Forms.Button();
			this.btnListFilt = new System.Windows.Forms.Button();
			this.btnDelAfast = new System.Windows.Forms.Button();
			this.btnSincExcel = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.lblExercFinal = new System.Windows.Forms.Label();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtExercicio)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.listFunc)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Enabled = false;
			this.btnOk.Location = new System.Drawing.Point(810, 5);
			this.btnOk.Margin = new System.Windows.Forms.Padding(5);
			this.btnOk.Text = "&Alterar";
			this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
			// 
			// btnFechar
			// 
			this.btnFechar.Location = new System.Drawing.Point(905, 5);
			this.btnFechar.Margin = new System.Windows.Forms.Padding(5);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnExpHtml);
			this.panel2.Controls.Add(this.btnManVinc);
			this.panel2.Controls.Add(this.btnExport);
			this.panel2.Controls.Add(this.lblTotFuncList);
			this.panel2.Controls.Add(this.btnExcluir);
			this.panel2.Location = new System.Drawing.Point(5, 474);
			this.panel2.Margin = new System.Windows.Forms.Padding(5);
			this.panel2.Size = new System.Drawing.Size(1010, 38);
			this.panel2.Controls.SetChildIndex(this.btnExcluir, 0);
			this.panel2.Controls.SetChildIndex(this.lblTotFuncList, 0);
			this.panel2.Controls.SetChildIndex(this.btnExport, 0);
			this.panel2.Controls.SetChildIndex(this.btnManVinc, 0);
			this.panel2.Controls.SetChildIndex(this.btnExpHtml, 0);
			this.panel2.Controls.SetChildIndex(this.btnOk, 0);
			this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblExercFinal);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.btnSincExcel);
			this.panel1.Controls.Add(this.btnDelAfast);
			this.panel1.Controls.Add(this.btnListFilt);
			this.panel1.Controls.Add(this.btnEnvFolha);
			this.panel1.Controls.Add(this.listFunc);
			this.panel1.Controls.Add(this.btnGerar);
			this.panel1.Controls.Add(this.btnListFunc);
			this.panel1.Controls.Add(this.edtExercicio);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Margin = new System.Windows.Forms.Padding(5);
			this.panel1.Size = new System.Drawing.Size(1010, 460);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 14);
			this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(82, 21);
			this.label1.TabIndex = 0;
			this.label1.Text = "Exercício:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// edtExercicio
			// 
			this.edtExercicio.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.edtExercicio.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.edtExercicio.ForeColor = System.Drawing.Color.Red;
			this.edtExercicio.Location = new System.Drawing.Point(91, 8);
			this.edtExercicio.Margin = new System.Windows.Forms.Padding(4);
			this.edtExercicio.Maximum = new decimal(new int[] {
			2075,
			0,
			0,
			0});
			this.edtExercicio.Minimum = new decimal(new int[] {
			1975,
			0,
			0,
			0});
			this.edtExercicio.Name = "edtExercicio";
			this.edtExercicio.Size = new System.Drawing.Size(71, 27);
			this.edtExercicio.TabIndex = 27;
			this.edtExercicio.TabStop = false;
			this.edtExercicio.Value = new decimal(new int[] {
			2007,
			0,
			0,
			0});
			this.edtExercicio.ValueChanged += new System.EventHandler(this.edtExercicio_ValueChanged);
			// 
			// btnListFunc
			// 
			this.btnListFunc.Location = new System.Drawing.Point(223, 8);
			this.btnListFunc.Margin = new System.Windows.Forms.Padding(4);
			this.btnListFunc.Name = "btnListFunc";
			this.btnListFunc.Size = new System.Drawing.Size(157, 27);
			this.btnListFunc.TabIndex = 28;
			this.btnListFunc.TabStop = false;
			this.btnListFunc.Text = "Listar Servidores";
			this.btnListFunc.UseVisualStyleBackColor = true;
			this.btnListFunc.Click += new System.EventHandler(this.BtnListFuncClick);
			// 
			// btnGerar
			// 
			this.btnGerar.Location = new System.Drawing.Point(668, 8);
			this.btnGerar.Margin = new System.Windows.Forms.Padding(4);
			this.btnGerar.Name = "btnGerar";
			this.btnGerar.Size = new System.Drawing.Size(150, 27);
			this.btnGerar.TabIndex = 29;
			this.btnGerar.TabStop = false;
			this.btnGerar.Text = "Gerar Escala";
			this.btnGerar.UseVisualStyleBackColor = true;
			this.btnGerar.Click += new System.EventHandler(this.BtnGerarClick);
			// 
			// listFunc
			// 
			this.listFunc.AllowUserToAddRows = false;
			this.listFunc.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.listFunc.Location = new System.Drawing.Point(13, 45);
			this.listFunc.Margin = new System.Windows.Forms.Padding(4);
			this.listFunc.MultiSelect = false;
			this.listFunc.Name = "listFunc";
			this.listFunc.ReadOnly = true;
			this.listFunc.RowHeadersWidth = 25;
			this.listFunc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.listFunc.Size = new System.Drawing.Size(984, 381);
			this.listFunc.TabIndex = 30;
			this.listFunc.TabStop = false;
			this.listFunc.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.ListFuncCellEnter);
			this.listFunc.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.listFunc_RowPrePaint);
			this.listFunc.DoubleClick += new System.EventHandler(this.listFunc_DoubleClick);
			// 
			// btnExcluir
			// 
			this.btnExcluir.Enabled = false;
			this.btnExcluir.Location = new System.Drawing.Point(690, 5);
			this.btnExcluir.Margin = new System.Windows.Forms.Padding(4);
			this.btnExcluir.Name = "btnExcluir";
			this.btnExcluir.Size = new System.Drawing.Size(121, 27);
			this.btnExcluir.TabIndex = 2;
			this.btnExcluir.Text = "&Baixa manual";
			this.btnExcluir.UseVisualStyleBackColor = true;
			this.btnExcluir.Click += new System.EventHandler(this.BtnExcluirClick);
			// 
			// lblTotFuncList
			// 
			this.lblTotFuncList.AutoSize = true;
			this.lblTotFuncList.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTotFuncList.ForeColor = System.Drawing.Color.Red;
			this.lblTotFuncList.Location = new System.Drawing.Point(13, 11);
			this.lblTotFuncList.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblTotFuncList.Name = "lblTotFuncList";
			this.lblTotFuncList.Size = new System.Drawing.Size(0, 21);
			this.lblTotFuncList.TabIndex = 3;
			this.lblTotFuncList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnEnvFolha
			// 
			this.btnEnvFolha.Enabled = false;
			this.btnEnvFolha.Location = new System.Drawing.Point(820, 8);
			this.btnEnvFolha.Margin = new System.Windows.Forms.Padding(4);
			this.btnEnvFolha.Name = "btnEnvFolha";
			this.btnEnvFolha.Size = new System.Drawing.Size(176, 27);
			this.btnEnvFolha.TabIndex = 31;
			this.btnEnvFolha.TabStop = false;
			this.btnEnvFolha.Text = "Enviar para Folha";
			this.btnEnvFolha.UseVisualStyleBackColor = true;
			this.btnEnvFolha.Click += new System.EventHandler(this.BtnEnvFolhaClick);
			// 
			// btnExport
			// 
			this.btnExport.Enabled = false;
			this.btnExport.Location = new System.Drawing.Point(374, -8);
			this.btnExport.Margin = new System.Windows.Forms.Padding(4);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(157, 27);
			this.btnExport.TabIndex = 4;
			this.btnExport.Text = "&Gerar Mala-Direta";
			this.btnExport.UseVisualStyleBackColor = true;
			this.btnExport.Visible = false;
			this.btnExport.Click += new System.EventHandler(this.BtnExportClick);
			// 
			// btnManVinc
			// 
			this.btnManVinc.Enabled = false;
			this.btnManVinc.Location = new System.Drawing.Point(373, 5);
			this.btnManVinc.Margin = new System.Windows.Forms.Padding(4);
			this.btnManVinc.Name = "btnManVinc";
			this.btnManVinc.Size = new System.Drawing.Size(158, 27);
			this.btnManVinc.TabIndex = 13;
			this.btnManVinc.Text = "Acesso ao Vínculo";
			this.btnManVinc.UseVisualStyleBackColor = true;
			this.btnManVinc.Click += new System.EventHandler(this.BtnManVincClick);
			// 
			// btnExpHtml
			// 
			this.btnExpHtml.Enabled = false;
			this.btnExpHtml.Location = new System.Drawing.Point(530, 5);
			this.btnExpHtml.Margin = new System.Windows.Forms.Padding(4);
			this.btnExpHtml.Name = "btnExpHtml";
			this.btnExpHtml.Size = new System.Drawing.Size(162, 27);
			this.btnExpHtml.TabIndex = 14;
			this.btnExpHtml.Text = "E&xportar p/ Excel";
			this.btnExpHtml.UseVisualStyleBackColor = true;
			this.btnExpHtml.Click += new System.EventHandler(this.BtnExpHtmlClick);
			// 
			// btnListFilt
			// 
			this.btnListFilt.Location = new System.Drawing.Point(378, 8);
			this.btnListFilt.Margin = new System.Windows.Forms.Padding(4);
			this.btnListFilt.Name = "btnListFilt";
			this.btnListFilt.Size = new System.Drawing.Size(243, 27);
			this.btnListFilt.TabIndex = 32;
			this.btnListFilt.TabStop = false;
			this.btnListFilt.Text = "Listagem por filtro completo";
			this.btnListFilt.UseVisualStyleBackColor = true;
			this.btnListFilt.Click += new System.EventHandler(this.btnListFilt_Click);
			// 
			// btnDelAfast
			// 
			this.btnDelAfast.Enabled = false;
			this.btnDelAfast.Location = new System.Drawing.Point(12, 430);
			this.btnDelAfast.Margin = new System.Windows.Forms.Padding(4);
			this.btnDelAfast.Name = "btnDelAfast";
			this.btnDelAfast.Size = new System.Drawing.Size(177, 27);
			this.btnDelAfast.TabIndex = 15;
			this.btnDelAfast.Text = "Remover afastados";
			this.btnDelAfast.UseVisualStyleBackColor = true;
			this.btnDelAfast.Click += new System.EventHandler(this.btnDelAfast_Click);
			// 
			// btnSincExcel
			// 
			this.btnSincExcel.Enabled = false;
			this.btnSincExcel.Location = new System.Drawing.Point(189, 430);
			this.btnSincExcel.Margin = new System.Windows.Forms.Padding(4);
			this.btnSincExcel.Name = "btnSincExcel";
			this.btnSincExcel.Size = new System.Drawing.Size(257, 27);
			this.btnSincExcel.TabIndex = 33;
			this.btnSincExcel.Text = "Sincronizar com Planilha Excel";
			this.btnSincExcel.UseVisualStyleBackColor = true;
			this.btnSincExcel.Click += new System.EventHandler(this.btnSincExcel_Click);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(654, 430);
			this.button1.Margin = new System.Windows.Forms.Padding(4);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(96, 27);
			this.button1.TabIndex = 34;
			this.button1.Text = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Visible = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// lblExercFinal
			// 
			this.lblExercFinal.AutoSize = true;
			this.lblExercFinal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblExercFinal.ForeColor = System.Drawing.Color.Red;
			this.lblExercFinal.Location = new System.Drawing.Point(162, 11);
			this.lblExercFinal.Name = "lblExercFinal";
			this.lblExercFinal.Size = new System.Drawing.Size(54, 21);
			this.lblExercFinal.TabIndex = 35;
			this.lblExercFinal.Text = "2008";
			// 
			// frmFerias
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1021, 515);
			this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
			this.Name = "frmFerias";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Escala de Férias";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFerias_FormClosing);
			this.Shown += new System.EventHandler(this.frmFerias_Shown);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.edtExercicio)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.listFunc)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		
		public frmFerias()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Walks every cell of tbl. For columns that classRPM maps to a DateTimeSYRELINField, it
		/// replaces the value with Funcoes.getDatSemHor of its text, so grid rows hold dates
		/// without a time. Columns unknown to classRPM are left untouched. The type is matched by
		/// its full name string, so a subclass of that field type is not converted.
		/// </summary>
		private static void ajustCposDataDS(SYRELINClassBD classRPM, ref DataTable tbl)
		{
			utils.inicParada("Aguarde, ajustando os campos data!!!");
			SYRELINField FCpo;
			foreach (DataRow linha in tbl.Rows)
			{
				// Advances the progress display once per row. The return value is ignored, so this
				// loop cannot be cancelled.
				utils.cancParada(tbl.Rows.Count, false);
				for (int i=0; i < tbl.Columns.Count; i++) {
					FCpo = classRPM.fieldByName(tbl.Columns[i].ColumnName, false);
					if (FCpo != null)
					{
						if (FCpo.GetType().ToString().Equals("Componentes.SYRELIN.Bases.DateTimeSYRELINField"))
						{
							linha[FCpo.NomField] = comum.Funcoes.getDatSemHor(linha[FCpo.NomField].ToString());
						}
					}
				}
			}
			FCpo = null;
			utils.finalParada();
		}
		
		/// <summary>
		/// Builds the listing query in FSqlUtl if needed, runs it, binds the result to the grid and
		/// sets the buttons. data is the last day of the month after the date from Funcao.getData.
		/// For 15 March, AddMonths(1) gives 15 April and DaysInMonth gives 30, so data is 30 April
		/// and the next-month window runs from 1 to 30 April.
		/// </summary>
		private void carrListServ(bool soProxMes)
		{
			FFoiProxMes = soProxMes;
			Cursor = Cursors.WaitCursor;
			Ferias objFerias = new Ferias();
			DateTime data = Funcao.getData(objFerias.ExecBco).AddMonths(1);
			data = Funcoes.StrToDate(DateTime.DaysInMonth(data.Date.Year, data.Date.Month).ToString() + "/" + data.ToString("MM/yyyy"));
			// Conditions are added only to a query without "order by"; a query already finished by
			// an earlier call is run as it is.
			if (FSqlUtl.IndexOf("order by") < 0)
			{
				// For these two CNPJs, a period is listed when its acquisition ends on or after 1
				// January of the exercise year, or when it is not yet linked to a payroll summary.
				if (classes.Empresa.Cnpj.Equals("22980999000115") || classes.Empresa.Cnpj.Equals("01613321000124"))
				{
					FSqlUtl = FSqlUtl + " and ((F.AQUIS_FINAL >= '" + objFerias.ExecBco.getFormDatSQL(Funcoes.StrToDate("01/01/" + edtExercicio.Text)) + "' " +
					                           "or F.CODIG_RESUM is null)";
				}
				else
				{
					// Otherwise a period is listed when its acquisition starts within the exercise
					// year or its gozo starts in the next-month window. The third branch repeats
					// that window for periods already in a payroll and for active staff. The
					// parenthesis opened by " and (" is left open so the next-month conditions
					// below fall inside it, and the ")" before ORDER BY closes it. Any change here
					// must keep the parentheses balanced.
					FSqlUtl = FSqlUtl + " and (F.AQUIS_INICI between '" + objFerias.ExecBco.getFormDatSQL(Funcoes.StrToDate("01/01/" + edtExercicio.Text)) +
						                "' and '" + objFerias.ExecBco.getFormDatSQL(Funcoes.StrToDate("31/12/" + edtExercicio.Text)) + "'";
					FSqlUtl = FSqlUtl + " or ((F.GOZO_INICI between '" + objFerias.ExecBco.getFormDatSQL(Funcoes.StrToDate("01/" + data.ToString("MM/yyyy"))) + "' and '" + objFerias.ExecBco.getFormDatSQL(data) + "')";
					FSqlUtl = FSqlUtl + " or (F.GOZO_INICI between '" + objFerias.ExecBco.getFormDatSQL(Funcoes.StrToDate("01/" + data.ToString("MM/yyyy"))) + "' and '" + objFerias.ExecBco.getFormDatSQL(data) + "' and F.CODIG_RESUM > '0' and SV.SITUA_SERVI = '1'))";
				}
				if (soProxMes)
				{
					// Next-month mode enables sending to the payroll and further restricts gozo
					// start to the window.
					btnEnvFolha.Enabled = true;
					FSqlUtl = FSqlUtl + " and (F.GOZO_INICI between '" + objFerias.ExecBco.getFormDatSQL(Funcoes.StrToDate("01/" + data.ToString("MM/yyyy"))) + "' and '" + objFerias.ExecBco.getFormDatSQL(data) + "')";
					FSqlUtl = FSqlUtl + " or (F.GOZO_INICI between '" + objFerias.ExecBco.getFormDatSQL(Funcoes.StrToDate("01/" + data.ToString("MM/yyyy"))) + "' and '" + objFerias.ExecBco.getFormDatSQL(data) + "' and F.CODIG_RESUM > '0')"; 
				}
				else
				{
					btnEnvFolha.Enabled = false;
				}
				objFerias = null;
				// A filter that mentions UNCON_SECRE needs the SECRETARIA table. When the query
				// lacks that join, it is inserted just before WHERE, which relies on the query
				// containing WHERE.
				if (FSqlUtl.ToUpper().IndexOf("UNCON_SECRE") > 0 && FSqlUtl.ToUpper().IndexOf("SECRETARIA") < 0)
				{
					FSqlUtl = FSqlUtl.Insert(FSqlUtl.ToUpper().IndexOf("WHERE") - 1, " join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE ");
				}
				if (! (FSqlUtl.IndexOf("order by") < 0) )
				{
					FSqlUtl = FSqlUtl.Remove(FSqlUtl.IndexOf("order by")).Trim();
				}
				FSqlUtl = FSqlUtl + ") order by S.NOMES_SERVI, F.AQUIS_INICI";
			}
			// Results are copied into a fresh tblFerias and normalized by ajustCposDataDS with the
			// Ferias field definitions. The grid and every key lookup therefore see dates without
			// a time.
			DataSet tblAux = infoBD.ObjConexao.getDataSet(FSqlUtl, ref infoBD.Conn);
			tblFerias = new DataTable();
			utils.addLoadRowTbl(tblAux.Tables[0], ref tblFerias);
			ajustCposDataDS(new Ferias(), ref tblFerias);
			tblAux.Dispose();
			tblAux = null;
			
			// Grid columns come from the table, and every column named here must exist in the
			// query result or the lookup throws. CODIG_RESUM and PERIO_ATIVO stay hidden but are
			// still read by the cell-enter, paint and filter logic.
			listFunc.DataSource = tblFerias;
			listFunc.Columns["NOMES_SERVI" ].Width = 300;
			listFunc.Columns["NOMES_SERVI" ].DisplayIndex = 1;
			listFunc.Columns["NOMES_SERVI" ].HeaderText = "FUNCIONÁRIO";
			listFunc.Columns["CODIG_VINCU" ].HeaderText = "MATRÍCULA";
			listFunc.Columns["CODIG_VINCU" ].Width = 80;
			listFunc.Columns["AQUIS_INICI"].HeaderText = "AQ.INICIAL";
			listFunc.Columns["AQUIS_INICI"].Width = 90;
			listFunc.Columns["AQUIS_INICI"].DefaultCellStyle.Format = "dd/MM/yyyy";
			listFunc.Columns["AQUIS_FINAL"].HeaderText = "AQ.FINAL";
			listFunc.Columns["AQUIS_FINAL"].Width = 90;
			listFunc.Columns["AQUIS_FINAL"].DefaultCellStyle.Format = "dd/MM/yyyy";
			listFunc.Columns["GOZO_INICI" ].HeaderText = "INIC.GOZO";
			listFunc.Columns["GOZO_INICI" ].Width = 90;
			listFunc.Columns["GOZO_INICI" ].DefaultCellStyle.Format = "dd/MM/yyyy";
			listFunc.Columns["GOZO_FINAL" ].HeaderText = "FIM GOZO";
			listFunc.Columns["GOZO_FINAL" ].Width = 90;
			listFunc.Columns["GOZO_FINAL" ].DefaultCellStyle.Format = "dd/MM/yyyy";
			listFunc.Columns["CODIG_RESUM"].Visible = false;
			listFunc.Columns["PERIO_ATIVO"].Visible = false;
			listFunc.Show();
			System.GC.Collect();
			listFunc.Focus();
			if (tblFerias.Rows.Count > 0)
			{
				if (tblFerias.Rows.Count == 1)
					lblTotFuncList.Text = "1 ESCALA LISTADA!!!";
				else
					lblTotFuncList.Text = tblFerias.Rows.Count + " ESCALAS LISTADAS!!!";
			}
			else
			{
				lblTotFuncList.Text = "NENHUMA ESCALA LISTADA!!!";
			}
			// Row-dependent actions follow whether any row is listed. For the two special CNPJs,
			// send-to-payroll keeps the state set when the query was built.
			btnManVinc.Enabled = (listFunc.Rows.Count > 0);
			if (!classes.Empresa.Cnpj.Equals("22980999000115") &&
			    !classes.Empresa.Cnpj.Equals("01613321000124"))
				btnEnvFolha.Enabled = (listFunc.Rows.Count > 0);
			btnExport.Enabled = btnManVinc.Enabled;
			btnExpHtml.Enabled = btnManVinc.Enabled;
			btnDelAfast.Enabled = btnManVinc.Enabled;
			btnSincExcel.Enabled = btnManVinc.Enabled;
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Starts a listing. For one main CNPJ the button instead sends data to the web after a
		/// confirmation. Otherwise frmFiltVinc builds a SQL filter over active staff (SITUA_SERVI =
		/// '1'), and a cancelled dialog clears FSqlUtl.
		/// </summary>
		void BtnListFuncClick(object sender, EventArgs e)
		{
			if (classes.Empresa.CnpjPrinc.Equals("01611666000149"))
			{
				if (MessageBox.Show("Esse procedimento de envio é extremamente lento. Deseja mesmo enviar desse computador?", "Gestão de Pessoal", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
				{
					frmListWebMsg frmWeb = new frmListWebMsg(Funcoes.StrToInt((edtExercicio.Value + 1).ToString()));
					frmWeb.Dispose();
				}
			}
			else
			{
				string Sql = "select F.*, S.NOMES_SERVI, SV.DTADM_SERVI, SV.AQUIS_SERVI from FERIAS F join SERVI_VINCU SV on F.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on " +
				             "SV.CODIG_SERVI = S.CODIG_SERVI";
				frmFiltVinc frm = new frmFiltVinc(Sql, " where SV.SITUA_SERVI = '1'", 0);
				if (frm.ShowDialog() == DialogResult.OK)
				{
					// Storing the raw filter SQL resets FSqlUtl, so carrListServ adds fresh
					// exercise conditions.
					FSqlUtl = frm.Sql;
					if (! frm.Sql.Trim().Equals(""))
					{
						if (classes.Empresa.Cnpj.Equals("22980999000115") ||
						    classes.Empresa.Cnpj.Equals("01613321000124"))
							carrListServ(System.Windows.Forms.MessageBox.Show("Deseja filtrar apenas funcionários do próximo mês?", "Gestão de Pessoal", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes);
						else
						{
							// geraEsc replaces FSqlUtl with its own listing query over the same
							// WHERE clause. Periods are therefore generated first, and
							// carrListServ then lists them.
							geraEsc(frm.Sql.Trim());
							carrListServ(false);
						}
					}
				}
				else
					FSqlUtl = "";
				frm.Dispose();
			}
		}
		
		/// <summary>
		/// Generates vacation periods for every employee matched by the WHERE clause of
		/// sqlGerEscala, and leaves in FSqlUtl a listing query with that same clause. The clause
		/// runs from the first "WHERE" (any case) to the end, so the input must contain one. For
		/// the two special CNPJs the given query is run as it is; for others a join over
		/// SERVI_VINCU, FERIAS and the lookup tables is built around the clause.
		/// </summary>
		private void geraEsc(string sqlGerEscala)
		{
			string FWhere = sqlGerEscala.Substring(sqlGerEscala.ToUpper().IndexOf("WHERE"));
			if (! classes.Empresa.Cnpj.Equals("22980999000115") &&
			    ! classes.Empresa.Cnpj.Equals("01613321000124"))
				sqlGerEscala = "select SV.* from SERVI_VINCU SV left join FERIAS F on SV.CODIG_VINCU = F.CODIG_VINCU join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join " +
				               "SERVIDOR S on " +
				               "SV.CODIG_SERVI = S.CODIG_SERVI " +
				               "join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO " + FWhere;
			FSqlUtl = "select F.*, S.NOMES_SERVI from FERIAS F join SERVI_VINCU SV on F.CODIG_VINCU = SV.CODIG_VINCU join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join " +
			               "SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO " +
                            "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " + FWhere;

			utils.inicParada("AGUARDE, gerando a escala...");
			// Moves the reference date into the exercise year. With 10 May and an exercise one
			// year later, AddYears(1) keeps 10 May. With an earlier exercise, the same day and
			// month are rebuilt with the exercise year.
			DateTime data = Funcao.getData(new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn));

			if (data.Year < Funcoes.StrToInt(edtExercicio.Text))
			{
				data = data.AddYears(Funcoes.StrToInt(edtExercicio.Text) - data.Year);
			}
			else if (data.Year > Funcoes.StrToInt(edtExercicio.Text))
			{
				data = Funcoes.StrToDate(data.ToString("dd/MM") + "/" + edtExercicio.Text);
			}
			SYRELINClassBD objSVinc = new ServiVincul();
			DataSet tbl = infoBD.ObjConexao.getDataSet(sqlGerEscala, ref infoBD.Conn);
			Ferias objFerias = new Ferias();
			// Each SERVI_VINCU row is loaded into objSVinc and reloaded by key before
			// Ferias.getFerias runs for it with the adjusted date. One Ferias object is reused
			// across rows. A cancel from the progress display stops the loop, and employees
			// already handled stay processed.
			foreach (DataRow row in tbl.Tables[0].Rows)
			{
				if (utils.cancParada(tbl.Tables[0].Rows.Count, true))
				{
					break;
				}
				Funcao.setValueClassBD(ref objSVinc, row);
				objSVinc.setVlrObjChave();
				objFerias.getFerias((ServiVincul)objSVinc, data, true, false);
			}
			tbl = null;
			utils.finalParada();
		}

		/// <summary>
		/// Generation only: frmFiltVinc filters SERVI_VINCU over active staff and geraEsc creates
		/// the periods. The list reloads whenever FSqlUtl holds a query, either the one geraEsc
		/// just set or one left from an earlier listing after a cancel.
		/// </summary>
		void BtnGerarClick(object sender, EventArgs e)
		{
			frmFiltVinc frm = new frmFiltVinc("select SV.* from SERVI_VINCU SV", " where SV.SITUA_SERVI = '1'", 0);
			if (frm.ShowDialog() == DialogResult.OK)
			{
				if (! frm.Sql.Trim().Equals(""))
					geraEsc(frm.Sql.Trim());
			}
			frm.Dispose();
			if (! FSqlUtl.Trim().Equals(""))
				carrListServ(false);
		}
		
		/// <summary>
		/// Baixa manual needs a period not yet in a payroll (empty CODIG_RESUM). Editing also needs
		/// PERIO_ATIVO other than "2", so rows painted red cannot be edited.
		/// </summary>
		void ListFuncCellEnter(object sender, DataGridViewCellEventArgs e)
		{
			btnExcluir.Enabled = listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString().Trim().Equals("");
			btnOk.Enabled = listFunc.CurrentRow.Cells["CODIG_RESUM"].Value.ToString().Trim().Equals("") && ! listFunc.CurrentRow.Cells["PERIO_ATIVO"].Value.ToString().Trim().Equals("2");
		}

		/// <summary>
		/// Toggles the manual close of the selected period after an authorization check:
		/// PERIO_ATIVO "2" becomes "1", anything else becomes "2". The record is filled from the
		/// current grid row and saved. Only when alterar succeeds is the matching tblFerias row (by
		/// CODIG_VINCU and AQUIS_INICI) updated, which repaints it red or black.
		/// </summary>
		void BtnExcluirClick(object sender, EventArgs e)
		{
			SYRELINClassBD objFerias = new Ferias();
			if (! frmLogin.Autoriza(objFerias, 4))
				return ;
			listFunc.Focus();
			string msg, tipoOper;
			if (listFunc.CurrentRow.Cells["PERIO_ATIVO"].Value.ToString().Equals("2"))
			{
				msg = "Deseja remover a baixa do servidor selecionado?";
				tipoOper = "1";
			}
			else
			{
				msg = "Deseja baixar o período do servidor selecionado?";
				tipoOper = "2";
			}
			if (MessageBox.Show(msg, "Gestão de Pessoal", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				utils.setVlrObj_DataGridView(listFunc, ref objFerias);
				((SYRELINField) ((Ferias)objFerias).Ativo).Value = tipoOper;
				if (objFerias.alterar())
				{
					utils.getLinhaTBL(tblFerias, listFunc, new string[] {"CODIG_VINCU", "AQUIS_INICI"})["PERIO_ATIVO"] = tipoOper;
				}
				listFunc.Focus();
			}
			objFerias = null;
		}

		/// <summary>
		/// Edits gozo dates, either of the current row through frmCadFerias or, in bulk, of every
		/// listed row not closed and not in a payroll. The early return keeps a double-click from
		/// acting on rows whose button state forbids editing.
		/// </summary>
		void BtnOkClick(object sender, EventArgs e)
		{
			if (! btnOk.Enabled) return ;
			listFunc.Focus();
			
			bool fez = false;
			bool instrucao = false;
			frmOpcoes frmOpc = new frmOpcoes();
			frmOpc.rbOpcao_1.Text = "Alteração apenas do servidor atual";
			frmOpc.rbOpcao_2.Text = "Alterar período de gozo para uma seleção a ser definida";
			if (frmOpc.ShowDialog() == DialogResult.OK)
			{
				fez = true;
				if (frmOpc.rbOpcao_2.Checked)
					instrucao = true;
			}
			frmOpc.Dispose();
			if (! fez) return ;
			if (! instrucao)
			{
				SYRELINClassBD objFerias = new Ferias();
				utils.setVlrObj_DataGridView(listFunc, ref objFerias);
				frmCadFerias frm = new frmCadFerias(utils.getLinhaTBL(tblFerias, listFunc, new string[] {"CODIG_VINCU", "AQUIS_INICI"}));
				frm.Objeto = objFerias;
				frm.TpAbert = ShowFormCad.tpAlterar;
				frm.ShowDialog();
				frm.Dispose();
				// the list shows the period as changed, as after the change of a selection
				carrListServ(FFoiProxMes);
				listFunc.Focus();
				objFerias = null;
			}
			else
			{
				// A MinValue start date means the period dialog was cancelled.
				Periodo per = utils.getPeriod("Informe o período do gozo:", System.DateTime.Now, System.DateTime.Now);
				if (per.Data1 == System.DateTime.MinValue)
					return ;
				else
				{
					string gozoInic, gozoFinal;
					// Works on a copy of the grid data. Rows in a payroll or closed are filtered
					// out, and DESCR_SECRE is added to carry each row's check result into the
					// confirmation dialog.
					DataTable tbl = utils.getTblDGV(listFunc);
					Folha.remFiltTbl("CODIG_RESUM <> '' or PERIO_ATIVO = '2'", tbl);
					tbl.Columns.Add("DESCR_SECRE");
					string sOBS = "";
					foreach (DataRow linha in tbl.Rows)
					{
						// frmCadFerias.valdGozFerias checks the new period against the row's
						// acquisition end and fills sOBS when it rejects it. The update loop below
						// skips rows by the "ERRO:" prefix written here, so the two texts must
						// stay in step.
						if (frmCadFerias.valdGozFerias(Funcoes.StrToDate(linha["AQUIS_FINAL"].ToString()), per.Data1, per.Data2, ref sOBS))
							linha["DESCR_SECRE"] = "O novo período será: " + per.Data1.ToString("dd/MM/yyyy") + "-" + per.Data2.ToString("dd/MM/yyyy");
						else
							linha["DESCR_SECRE"] = "ERRO: " + sOBS;
					}
					frmExibFuncFil frmExib = new frmExibFuncFil(tbl, true, true);
					if (frmExib.ShowDialog() == DialogResult.OK)
					{
						DataSet objTabTemp = null;
						frmExibFuncFil.ajustTblTempor(tbl, objTabTemp);
						if (objTabTemp != null)
						{
							objTabTemp.Dispose();
							objTabTemp = null;
						}
						gozoInic = per.Data1.ToString("dd/MM/yyyy");
						gozoFinal = per.Data2.ToString("dd/MM/yyyy");
						utils.inicParada("Aguarde, atualizando os períodos...");
						Ferias objFerias;
						// Each accepted row is reloaded by CODIG_VINCU and AQUIS_INICI and gets
						// the same gozo dates. A row whose key no longer loads is skipped
						// silently. Cancelling stops the loop, and rows already handled stay
						// saved.
						foreach (DataRow linha in tbl.Rows)
						{
							if (utils.cancParada(tbl.Rows.Count, true))
							{
								break;
							}
							if (! linha["DESCR_SECRE"].ToString().StartsWith("ERRO:"))
							{
								objFerias = new Ferias();
								((SYRELINField) objFerias.CodVincu).Value = linha["CODIG_VINCU"].ToString();
								((SYRELINField) objFerias.AquiInic).Value = linha["AQUIS_INICI"].ToString();
								if (objFerias.setVlrObjChave())
								{
									((SYRELINField) objFerias.GozoInic).Value = gozoInic;
									((SYRELINField) objFerias.GozoFinal).Value = gozoFinal;
									objFerias.alterar();
								}
								objFerias = null;
							}
						}
						utils.finalParada();
						carrListServ(FFoiProxMes);
					}
					frmExib.Dispose();
					tbl.Dispose();
				}
			}
		}
		
		/// <summary>
		/// True only when the employee's job (CARGO joined through FUNCA_SERVI) has CODIG_RPMCG
		/// equal to "6". No matching row gives false. BtnEnvFolhaClick uses this to hold those
		/// staff to 19 days of gozo.
		/// </summary>
		private bool ehTecRadiod(string codVincul)
		{
			bool ehTecRad = false;
			string Sql = "select FC.CODIG_RPMCG from SERVI_VINCU SV join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO where SV.CODIG_VINCU = '" + codVincul.Replace("'", "''") + "'";
			DataSet dados = infoBD.ObjConexao.getDataSet(Sql, ref infoBD.Conn);
			if (dados.Tables[0].Rows.Count > 0)
				if (dados.Tables[0].Rows[0]["CODIG_RPMCG"].ToString().Equals("6"))
					ehTecRad = true;
			dados.Dispose();
			dados = null;
			return ehTecRad;
		}
		
		/// <summary>
		/// Adds the 1/3 vacation bonus item (the event linked to code 18) to a chosen open regular
		/// payroll, once for each distinct employee in tblCVinc. Only payrolls with TIPO 1, SUBTP 1
		/// and STATU 1 are offered, newest first. An employee without a summary in that payroll, or
		/// whose summary already has the event, is skipped. contaEnv counts the inserted items.
		/// </summary>
		private void addEvtVc18emMass(DataTable tblCVinc)
		{
			string Sql = "select F.CODIG_FOLHA, F.TITUL_FOLHA from FOLHA F where F.TIPO_FOLHA = '1' and F.SUBTP_FOLHA = '1' and F.STATU_FOLHA = '1' order by F.DATA_FOLHA desc";
			DataSet dados = infoBD.ObjConexao.getDataSet(Sql, ref infoBD.Conn);
			frmConsSimples frm = new frmConsSimples(null, Name, "");
			frm.listaCons.DataSource = dados.Tables[0];
			frm.listaCons.Columns["CODIG_FOLHA"].Visible = false;
			frm.listaCons.Columns["TITUL_FOLHA"].HeaderText = "TITULO DA FOLHA";
			frm.listaCons.Columns["TITUL_FOLHA"].Width = 400;
			if (frm.ShowDialog() == DialogResult.OK)
			{
				int codFolha = Funcoes.StrToInt(frm.listaCons.CurrentRow.Cells["CODIG_FOLHA"].Value.ToString());
				int codEvt = TipoEvento.getEvByEvVinc(18);
				// 0 means no event is linked to code 18, and nothing is done.
				if (codEvt == 0)
				{
					MessageBox.Show("Não foi encontrado o evento para 1/3 de férias!!!");
				}
				else
				{
					int contaEnv = 0;
					string controleCodMon = "|";
					utils.inicParada("AGUARDE, lançando 1/3 de férias...");
					frmFolha frmF = new frmFolha(false);
					Folha objF = new Folha();
					((SYRELINField) objF.Chave).Value = codFolha.ToString();
					objF.setVlrObjChave();
					SYRELINClassBD objItFol;
					SYRELINClassBD objFerias;
					ResumoFolha objResum;
					foreach (DataRow linha in tblCVinc.Rows)
					{
						if (utils.cancParada(tblCVinc.Rows.Count, true))
						{
							break;
						}
						// Matriculas already seen are kept in a pipe-delimited string. The pipes
						// on both sides stop "|12|" from matching inside "|123|", so each employee
						// is handled once even when several of their periods are listed.
						if (controleCodMon.IndexOf("|" + linha["CODIG_VINCU"].ToString() + "|") < 0)
						{
							controleCodMon = controleCodMon + linha["CODIG_VINCU"].ToString() + "|";
							objResum = new ResumoFolha();
							objResum = objResum.getResumo(codFolha, linha["CODIG_VINCU"].ToString());
							if (! Funcao.chavNula(objResum))
							{
								objItFol = new ItemFolha();
								((SYRELINField) ((ItemFolha)objItFol).ChavResumo).Value = ((SYRELINField) objResum.Chave).Value.ToString();
								((SYRELINField) ((ItemFolha)objItFol).CodEvent).Value = codEvt.ToString();
								// When setVlrObjChave does not load a row, the summary has no item
								// for this event yet, so one is inserted; the key fields are set
								// again before the insert.
								if (! objItFol.setVlrObjChave())
								{
									
									contaEnv++;
									((SYRELINField) ((ItemFolha)objItFol).ChavResumo).Value = ((SYRELINField) objResum.Chave).Value.ToString();
									((SYRELINField) ((ItemFolha)objItFol).CodEvent).Value = codEvt.ToString();
									((SYRELINField) ((ItemFolha)objItFol).Tipo).Value = "V";
									((SYRELINField) ((ItemFolha)objItFol).Qtde).Value = "33,3333";
									((SYRELINField) ((ItemFolha)objItFol).Valor).Value = "0";
									if (objItFol.inserir())
									{
										// After a successful insert, ChavResum ties the vacation
										// period to the summary, so the listing then shows it as
										// processed. The period is found by CODIG_VINCU and
										// AQUIS_INICI of the first row that named this employee.
										objFerias = new Ferias();
										((SYRELINField) ((Ferias)objFerias).CodVincu).Value = linha["CODIG_VINCU"].ToString();
										((SYRELINField) ((Ferias)objFerias).AquiInic).Value = linha["AQUIS_INICI"].ToString();
										if (objFerias.setVlrObjChave())
										{
											((SYRELINField) ((Ferias)objFerias).ChavResum).Value = ((SYRELINField) objResum.Chave).Value.ToString();
											objFerias.alterar();
										}
										objFerias = null;
										// frmF is never shown. It is used only to reload the
										// summary's events and recalculate them for the employee
										// against objF.
										frmF.carrListEvtos(true, ((SYRELINField) objResum.Chave).Value.ToString());
										frmF.atuaEvent(linha["CODIG_VINCU"].ToString(), ((SYRELINField) objResum.Chave).Value.ToString(), false, objF);
									}
								}
								objItFol = null;
							}
							objResum = null;
						}
					}
					carrListServ(FFoiProxMes);
					utils.finalParada();
					frmF.Dispose();
					frmF = null;
					if (contaEnv == 0)
						MessageBox.Show("Nenhum funcionário enviado!!!");
					else if (contaEnv == 1)
						MessageBox.Show("Um funcionário enviado!!!");
					else
						MessageBox.Show(contaEnv + " funcionários enviados!!!");
				}
			}
			frm.Dispose();
			dados.Dispose();
		}
		
		/// <summary>
		/// Sends listed periods of a competence to the payroll. It first clears the two memory
		/// entries named by frmFolha, as the closing handler does. The competence defaults to the
		/// month after the date from Funcao.getData. A different entry moves d to that month's last
		/// day (a competence in August gives 31 August), and d is used as the date of a new
		/// payroll. Input with no digits cancels.
		/// </summary>
		void BtnEnvFolhaClick(object sender, EventArgs e)
		{
			infoBD.frmPrin.addXMLMemor(frmFolha.getTitMatrFora(), "");
			infoBD.frmPrin.addXMLMemor(frmFolha.getTitMatrChec(), "");
			ExecBanco exec = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			DateTime d = Funcao.getData(exec);
			exec = null;
			string s = "Informe a Competência do Gozo das Férias";
			string comp = utils.inputQuery(s, d.AddMonths(1).ToString("MM/yyyy"), false);
			if (Funcao.soNumero(comp).Equals(""))
				return ;
			string compAux = comp;
			if (! compAux.Equals(d.AddMonths(1).ToString("MM/yyyy")))
			{
				d = Funcoes.StrToDate("01/" + comp).AddMonths(1).AddDays(-1);
			}
			// Filters out rows already in a payroll or closed. It also filters out rows whose gozo
			// start and end both lack the competence text in their stored date strings.
			DataTable tbl = utils.getTblDGV(listFunc);
			Folha.remFiltTbl("CODIG_RESUM <> '' or PERIO_ATIVO = '2'", tbl);
			Folha.remFiltTbl("(GOZO_INICI not like '%" + comp.Replace("'", "''") + "%') and (GOZO_FINAL not like '%" + comp.Replace("'", "''") + "%')", tbl);
			tbl.Columns.Add("DESCR_SECRE");
			DateTime gozoFinal;
			DateTime gozoInic;
			foreach (DataRow linha in tbl.Rows)
			{
				gozoInic = Funcoes.StrToDate(linha["GOZO_INICI"].ToString());
				gozoFinal = Funcoes.StrToDate(linha["GOZO_FINAL"].ToString());
				// Day count shown for review. A difference of 28 days or more shows "30 dias", so
				// the 1st to the 30th (29 apart) reads 30. Shorter periods count both ends, so the
				// 1st to the 15th reads "15 dias".
				if ((gozoFinal.Subtract(gozoInic)).Days >= 28)
					linha["DESCR_SECRE"] = "30 dias";
				else
					linha["DESCR_SECRE"] = ((gozoFinal.Subtract(gozoInic)).Days + 1) + " dias";
			}
			frmExibFuncFil frmExib = new frmExibFuncFil(tbl, true, true);
			if (frmExib.ShowDialog() == DialogResult.OK)
			{
				DataSet objTabTemp = null;
				frmExibFuncFil.ajustTblTempor(tbl, objTabTemp);
				if (objTabTemp != null)
				{
					objTabTemp.Dispose();
					objTabTemp = null;
				}
				bool fez = false;
				bool ehAlterarSoVC18 = false;
				frmOpcoes frmOpc = new frmOpcoes();
				frmOpc.rbOpcao_1.Text = "Incluir uma folha de Férias na Competência: " + comp;
				frmOpc.rbOpcao_2.Text = "Escolher uma folha e lançar apenas 1/3 de Férias na mesma";
				// Only one option is ever available. The FERIA_ANTEC setting "1" or the first
				// special CNPJ allows only the new vacation payroll; otherwise only the 1/3 bonus
				// into an existing payroll is allowed.
				if (utils.getCfgExtra("FERIA_ANTEC", -1, "2").Equals("1") ||
				    classes.Empresa.Cnpj.Equals("22980999000115"))
				{
					frmOpc.rbOpcao_2.Enabled = false;
				}
				else
				{
					frmOpc.rbOpcao_2.Checked = true;
					frmOpc.rbOpcao_1.Enabled = false;
				}
				if (frmOpc.ShowDialog() == DialogResult.OK)
				{
					fez = true;
					if (frmOpc.rbOpcao_2.Checked)
						ehAlterarSoVC18 = true;
				}
				frmOpc.Dispose();
				if (! fez) return ;
				bool ehDupl = false;
				bool ehTecnRad = false;
				string mtrVinc = "|";
				utils.inicParada("AGUARDE, validando os períodos...");
				StringBuilder FMsg = new StringBuilder();
				foreach (DataRow linha in tbl.Rows)
				{
					if (utils.cancParada(tbl.Rows.Count, false))
					{
						break;
					}
					// A radiology technician's row fails when gozo end minus start exceeds 19
					// days; the 1st to the 21st is 20 and gets listed by name. Any failure stops
					// the whole send.
					if (ehTecRadiod(linha["CODIG_VINCU"].ToString()))
					{
						//Verificando os 19 dias de férias do operador de radiologia
						gozoInic = Funcoes.StrToDate(linha["GOZO_INICI"].ToString());
						gozoFinal = Funcoes.StrToDate(linha["GOZO_FINAL"].ToString());
						if ((gozoFinal.Subtract(gozoInic)).Days > 19)
						{
							FMsg.AppendLine(linha["NOMES_SERVI"].ToString());
							ehTecnRad = true;
						}
					}
					
					// Dados duplicados
					if (! (mtrVinc.IndexOf("|" + linha["CODIG_VINCU"].ToString() + "|") < 0))
						ehDupl = true;
					mtrVinc = mtrVinc + linha["CODIG_VINCU"].ToString() + "|";
				}
				utils.finalParada();
				if (ehTecnRad)
				{
					MessageBox.Show("Tem técnico em radiologia com período superior a 20 dias:\n" + FMsg.ToString(),
					                "Gestão de Pessoal", MessageBoxButtons.OK, MessageBoxIcon.Error);
					tbl.Dispose();
					return ;
				}
				if (ehDupl)
				{
					if (MessageBox.Show("Atenção! Tem servidor com período em duplicidade(um ficará fora). Deseja continuar mesmo assim?",
					                    "Gestão de Pessoal", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
					{
						tbl.Dispose();
						return ;
					}
				}
				if (ehAlterarSoVC18)
				{
					addEvtVc18emMass(tbl);
				}
				else
				{
					mtrVinc = "|";
					FMsg = null;
					Folha objFolha = new Folha();
					ServiVincul objSVinc;
					int contaEnv = 0;
					// The vacation payroll for the competence is looked up by the competence
					// digits with type '4' and subtype '1'. When none exists, a new one is created
					// with a sequential key, status 1, date d and a title naming the competence.
					objFolha = objFolha.getFolha(Funcao.soNumero(comp), '4', '1');
					if (objFolha == null)
					{
						objFolha = new Folha();
						((SYRELINField) objFolha.Chave).Value = infoBD.getSequencial((SYRELINField) objFolha.Chave, null);
						((SYRELINField) objFolha.Tipo).Value = "4";
						((SYRELINField) objFolha.SubTipo).Value = "1";
						((SYRELINField) objFolha.Status).Value = "1";
						((SYRELINField) objFolha.Data).Value = d;
						((SYRELINField) objFolha.Compet).Value = Funcao.soNumero(comp);
						((SYRELINField) objFolha.CompContab).Value = Funcao.soNumero(comp);
						((SYRELINField) objFolha.Titulo).Value = "FERIAS DO MES " + comp;
						objFolha.inserir();
					}
					// Apenas gera uma nova folha ou altera uma já existente.
					if (((SYRELINField) objFolha.Status).Value.ToString().Equals("2"))
					{
						MessageBox.Show("Essa folha já foi bloqueada!!!");
					}
					else
					{
						utils.inicParada("AGUARDE, processando a Folha...");
						foreach (DataRow linha in tbl.Rows)
						{
							if (utils.cancParada(tbl.Rows.Count, true))
							{
								break;
							}
							if (mtrVinc.IndexOf("|" + linha["CODIG_VINCU"].ToString() + "|") < 0)
							{
								mtrVinc = mtrVinc + linha["CODIG_VINCU"].ToString() + "|";
								// CODIG_RESUM is empty here for every row left by the filter
								// above.
								if (linha["CODIG_RESUM"].ToString().Trim().Equals(""))
								{
									objSVinc = new ServiVincul();
									((SYRELINField) objSVinc.CodVincul).Value = linha["CODIG_VINCU"].ToString();
									if (objSVinc.setVlrObjChave())
									{
										Ferias objFerias = new Ferias();
										((SYRELINField) objFerias.CodVincu).Value = ((SYRELINField) objSVinc.CodVincul).Value;
										((SYRELINField) objFerias.AquiInic).Value = linha["AQUIS_INICI"].ToString();
										if (objFerias.setVlrObjChave())
										{
											// Processar runs for the employee with this vacation
											// period. It runs a second time when the employee's
											// TEM_VLLQ variable reads "1" after the first pass.
											// contaEnv counts employees processed, not items.
											objFolha.Processar(objSVinc, null, null, objFerias, null, false);
											string vlVlLiq = objSVinc.getVlrVar("TEM_VLLQ");
											if (vlVlLiq != null)
												if (vlVlLiq.Equals("1"))
													objFolha.Processar(objSVinc, null, null, objFerias, null, false);
											contaEnv = contaEnv + 1;
										}
										else
										{
											MessageBox.Show("Férias não encontrada: " + linha["CODIG_VINCU"].ToString());
										}
									}
									else
									{
										MessageBox.Show("Matricula não encontrada: " + linha["CODIG_VINCU"].ToString());
									}
								}
							}
						}
						utils.finalParada();
					}
					objFolha.reproc2Vincul(tbl);
					objFolha = null;
					objSVinc = null;
					tbl.Dispose();
					if (contaEnv == 0)
						MessageBox.Show("Nenhum funcionário enviado!!!");
					else if (contaEnv == 1)
						MessageBox.Show("Um funcionário enviado!!!");
					else
						MessageBox.Show(contaEnv + " funcionários enviados!!!");
					// The list reloads in next-month mode for the two special CNPJs and in full
					// mode otherwise, whatever FFoiProxMes holds.
					if (classes.Empresa.Cnpj.Equals("22980999000115") ||
					    classes.Empresa.Cnpj.Equals("01613321000124"))
						carrListServ(true);
					else
						carrListServ(false);
				}
			}
			frmExib.Dispose();
			tbl.Dispose();
		}

		void BtnExportClick(object sender, EventArgs e)
		{
			// Without a WHERE in FSqlUtl (no filter kept) nothing is exported. The mail merge reuses
			// the current list filter on top of the vacation join.
			if (FSqlUtl.ToUpper().IndexOf("WHERE") < 0) return;
			infoBD.gerArqMalDir("join FERIAS F on SV.CODIG_VINCU = F.CODIG_VINCU", FSqlUtl.Substring(FSqlUtl.ToUpper().IndexOf("WHERE")));
		}

		/// <summary>
		/// Opens the employment record of the selected row. The acquisition date is saved without a
		/// time before the edit. If it reads differently afterwards, the periods may have shifted,
		/// so the list is rebuilt in the current mode.
		/// </summary>
		void BtnManVincClick(object sender, EventArgs e)
		{
			if (! btnManVinc.Enabled) return ;
			ServiVincul objSVinc = new ServiVincul();
			
			((SYRELINField) objSVinc.CodVincul).Value = listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString();
			objSVinc.setVlrObjChave();
			string f = Funcoes.getDatSemHor(((SYRELINField) objSVinc.PerAquis).Value.ToString());
			frmServiVincul frmSVinc = new frmServiVincul(objSVinc, 0, Funcao.getData(new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn)), 0);
			frmSVinc.ShowDialog();
			frmSVinc.Dispose();
			if (! ((SYRELINField) objSVinc.PerAquis).Value.ToString().Equals(f))
			{
				MessageBox.Show("Com a mudança do período aquisitivo do Servidor, será necessário a atualização da listagem. Clique em Ok que o sistema fará isso por você.",
				                "Gestão de Pessoal", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				carrListServ(FFoiProxMes);
			}
			objSVinc = null;
		}

		/// <summary>
		/// Writes an XLS of vacation periods to the application folder: ferias.xls for the binder
		/// report, or MalaDiretaN.xls as the data source for the requirement mail merge. With
		/// objFerDirect it covers that single period. Otherwise it reuses the WHERE clause of
		/// FSqlUtl and is matched against the rows shown in the grid.
		/// </summary>
		public void gerPlanFeriPMP(bool ehMalaReq, Ferias objFerDirect)
		{
			string auxArq = Application.StartupPath + "\\ferias.xls";
			if (ehMalaReq)
				auxArq = Application.StartupPath + "\\MalaDiretaN.xls";
			bool ehGerarCPFeMatricula = false;
			if (! ehMalaReq)
				ehGerarCPFeMatricula = MessageBox.Show("Gerar apenas relatório(MATRICULA, NOME E CPF)?", "Gestão de Pessoal", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
			bool ehIncluirFeriasProc = true;
			// Answering No to including processed periods sets the flag that restricts the query
			// to CODIG_RESUM is null. The mail-merge mode always restricts.
			if (! ehMalaReq)
				ehIncluirFeriasProc = MessageBox.Show("Deseja incluir férias que já foram processadas?", "Gestão de Pessoal", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No;
			utils.inicParada("Aguarde, montando o arquivo XLS...");
			string Sql = "";
			if (ehGerarCPFeMatricula)
				Sql = "select SV.CODIG_VINCU as MATRI, S.NOMES_SERVI as NOME, S.CPF_SERVI AS CPF from FERIAS F";
			else
				Sql = "select SV.CODIG_VINCU as MATRI, S.NOMES_SERVI as NOME, FC.DESCR_CARGO as FUNCAO, SEC.DESCR_SECRE as SECRETARIA, SC.DESCR_SECAO as DEPARTAMENTO, " +
					"S.CPF_SERVI AS CPF, SV.DTADM_SERVI as ADMISSAO, F.AQUIS_INICI as AQUIS01, F.AQUIS_FINAL AQUIS02 from FERIAS F";
			if (ehMalaReq)
				Sql = Sql.Replace(" from FERIAS F", ", F.GOZO_INICI, F.GOZO_FINAL from FERIAS F");
			
			Sql = Sql + " join SERVI_VINCU SV on F.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
						"join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO join SETOR ST on SV.CODIG_SETOR "+
						"= ST.CODIG_SETOR join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO ";
			if (objFerDirect == null)
			{
				// The text after WHERE is reused, including anything FSqlUtl carries after it.
				// With no WHERE, "1 = 1" keeps the syntax valid.
				string FWhere = FSqlUtl.ToUpper().IndexOf("WHERE") < 0 ? "1 = 1" : FSqlUtl.Substring(FSqlUtl.ToUpper().IndexOf("WHERE") + 5).Trim();
				if (ehIncluirFeriasProc) FWhere = "where CODIG_RESUM is null and " + FWhere; else FWhere = "where " + FWhere;
				Sql = Sql + FWhere;
			}
			else
				Sql = Sql + "where SV.CODIG_VINCU = '" + ((SYRELINField) objFerDirect.CodVincu).Value.ToString().Replace("'", "''") + "' and F.AQUIS_INICI = '" + objFerDirect.ExecBco.getFormDatSQL(Funcoes.StrToDate(((SYRELINField) objFerDirect.AquiInic).Value.ToString())) + "'";
			DataSet tblAux = infoBD.ObjConexao.getDataSet(Sql, ref infoBD.Conn);
			if (objFerDirect == null)
			{
				DataTable tbl = utils.getTblDGV(listFunc);
				// frmExibFuncFil.ajustTblTempor matches the query rows against the grid rows,
				// MATRI to CODIG_VINCU.
				frmExibFuncFil.ajustTblTempor(tblAux.Tables[0], tbl, "MATRI", "CODIG_VINCU");
			
				// For the mail merge each matricula must appear once. When the counts differ,
				// every later row of an already seen MATRI is loaded as a Ferias, and the rows
				// with its MATRI and AQUIS01 are removed. For matricula 7 with periods A then B, A
				// stays and the rows for (7, B) go.
				if (ehMalaReq && ! (tblAux.Tables[0].Rows.Count == tbl.Rows.Count))
				{
					ArrayList arrFerJaEnv = new ArrayList();
					SYRELINClassBD objFeJaEnv;
					string mtrVinc = "|";
					foreach (DataRow linha in tblAux.Tables[0].Rows)
					{
						if (mtrVinc.IndexOf("|" + linha["MATRI"].ToString() + "|") < 0)
							mtrVinc = mtrVinc + linha["MATRI"].ToString() + "|";
						else
						{
							objFeJaEnv = new Ferias();
							((SYRELINField) ((Ferias)objFeJaEnv).CodVincu).Value = linha["MATRI"].ToString();
							((SYRELINField) ((Ferias)objFeJaEnv).AquiInic).Value = Funcoes.getDatSemHor(linha["AQUIS01"].ToString());
							if (objFeJaEnv.setVlrObjChave())
								arrFerJaEnv.Add(objFeJaEnv);
							objFeJaEnv = null;
						}
					}
					// Called without progress or message, so only the rows are removed; the form
					// is still hidden while it runs.
					remMatric(ref arrFerJaEnv, tblAux.Tables[0], false);
					arrFerJaEnv = null;
				}
				tbl.Dispose();
				tbl = null;
			}
			// tblR copies the query columns as text. It then adds GOZO_POR_EXTENSO for the mail
			// merge, or blank PROGRAMADA and OBSERVACAO columns for the binder sheet. The short
			// MATRICULA/NOME/CPF report gets neither.
			DataTable tblR = new DataTable();
			int[] indColAqui = new int[3];
			int cont = 0;
			for (int i = 0; i < tblAux.Tables[0].Columns.Count; i++) {
				tblR.Columns.Add(tblAux.Tables[0].Columns[i].ColumnName);
				if (tblAux.Tables[0].Columns[i].ColumnName.Equals("ADMISSAO"))
				{
					indColAqui[cont] = i;
					cont++;
				}
				else if (tblAux.Tables[0].Columns[i].ColumnName.Equals("AQUIS01"))
				{
					indColAqui[cont] = i;
					cont ++;
				}
				else if (tblAux.Tables[0].Columns[i].ColumnName.Equals("AQUIS02"))
				{
					indColAqui[cont] = i;
					cont++;
				}
			}
			if (! ehGerarCPFeMatricula)
			{
				if (ehMalaReq)
					tblR.Columns.Add("GOZO_POR_EXTENSO");
				else
				{
					tblR.Columns.Add("PROGRAMADA");
					tblR.Columns.Add("OBSERVACAO");
				}
			}
			string s2 = "";
			foreach (DataRow linha in tblAux.Tables[0].Rows) {
				DataRow newrow = tblR.NewRow();
				for (int i = 0; i < tblAux.Tables[0].Columns.Count; i++) {
					// Each value is formatted (CPF mask, dates as dd/MM/yyyy). A conversion
					// failure writes "ERRO" into that cell instead of stopping the export.
					try {
						s2 = linha[tblAux.Tables[0].Columns[i].ColumnName].ToString();
						if (tblAux.Tables[0].Columns[i].ColumnName.Equals("CPF"))
							s2 = Funcao.FmtCNPJ_CPF(s2);
						else if (tblAux.Tables[0].Columns[i].ColumnName.Equals("ADMISSAO"))
							s2 = Funcoes.StrToDate(s2).ToString("dd/MM/yyyy");
						else if (tblAux.Tables[0].Columns[i].ColumnName.Equals("AQUIS01"))
							s2 = Funcoes.StrToDate(s2).ToString("dd/MM/yyyy");
						else if (tblAux.Tables[0].Columns[i].ColumnName.Equals("AQUIS02"))
							s2 = Funcoes.StrToDate(s2).ToString("dd/MM/yyyy");
						if (ehMalaReq)
						{
							if (tblAux.Tables[0].Columns[i].ColumnName.Equals("GOZO_INICI"))
								s2 = Funcoes.StrToDate(s2).ToString("dd/MM/yyyy");
							else if (tblAux.Tables[0].Columns[i].ColumnName.Equals("GOZO_FINAL"))
								s2 = Funcoes.StrToDate(s2).ToString("dd/MM/yyyy");
						}
					}
					catch {
						s2 = "ERRO";
					}
					newrow[tblAux.Tables[0].Columns[i].ColumnName] = s2;
				}
				if (! ehGerarCPFeMatricula)
				{
					if (ehMalaReq)
						newrow["GOZO_POR_EXTENSO"] = Funcoes.StrToDate(linha["GOZO_INICI"].ToString()).Day.ToString().PadLeft(2, '0') + " A " + Funcoes.getDataExtenso(Funcoes.StrToDate(linha["GOZO_FINAL"].ToString())).ToUpper();
					else
					{
						newrow["PROGRAMADA"] = "__________________";
						newrow["OBSERVACAO"] = "__________________";
					}
				}
				tblR.Rows.Add(newrow);
				s2 = linha["MATRI"].ToString();
			}
			utils.finalParada();

			// Only the binder sheet is opened; the mail-merge sheet is left for the model that
			// getMalaReqFer runs.
			if (! ehMalaReq)
			{
				ModelPers.getExcelTbl(tblR, auxArq, false, "", true, null);
				utils.abreArquiv(auxArq);
			}
			else
				ModelPers.getExcelTbl(tblR, auxArq, false, "", true, null);
		}
		
		/// <summary>
		/// Requirement mail merge: writes MalaDiretaN.xls for objFer, or for the listed rows when
		/// it is null, then lets the user pick a model of type 9 and runs it. Nothing runs if no
		/// model is chosen.
		/// </summary>
		public void getMalaReqFer(Ferias objFer)
		{
			gerPlanFeriPMP(true, objFer);
			frmListModelPers frm = new frmListModelPers("", "TIPO_MODEL = '9'", "");
			frm.ShowDialog();
			if (frm.FModelPers != null)
				frm.FModelPers.exibMaladirPadr("", null, null, true, false);
			frm.FModelPers = null;
			frm.Dispose();
		}
			
		/// <summary>
		/// Option 1 runs the requirement mail merge over the listed rows; option 2 writes the
		/// binder sheet with a blank observation column.
		/// </summary>
		void BtnExpHtmlClick(object sender, EventArgs e)
		{
			string auxArq = Application.StartupPath + "\\ferias.xls";
			frmOpcoes frmOpc = new frmOpcoes();
			frmOpc.rbOpcao_1.Text = "Geração de planilha para mala-direta de requerimentos";
			frmOpc.rbOpcao_2.Text = "Planilha com o campo Observação para encadernação";
			if (frmOpc.ShowDialog() == DialogResult.OK)
			{
				if (frmOpc.rbOpcao_1.Checked)
					getMalaReqFer(null);
				else
					gerPlanFeriPMP(false, null);
			}
			frmOpc.Dispose();
		}

		/// <summary>
		/// Setup once the form is visible. It sets the exercise to the year before the date from
		/// Funcao.getData and shows Gerar Escala only for the two special CNPJs. It hides buttons
		/// for users below level 2 and, for one main CNPJ, relabels the list button for web
		/// sending. It then deletes every FERIAS row whose acquisition ends after the employee's
		/// dismissal date, one record at a time, with the SQL built by montSQLExclusObj.
		/// </summary>
		void frmFerias_Shown(object sender, EventArgs e)
		{
			FEvtoWebC = TipoEvento.getEvByEvVinc(41);
			FAuxFiltAvanc	= new classes.auxFiltAvanc();
			edtExercicio.Value = decimal.Parse(Funcao.getData(new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn)).ToString("yyyy")) - 1;
			btnGerar.Visible = classes.Empresa.Cnpj.Equals("22980999000115") ||
				classes.Empresa.Cnpj.Equals("01613321000124");
			btnExcluir.Text = "&Baixa manual";
			if (infoBD.ObjConexao.NivUsuar < 2)
				frmPadrao.setInvisBtns(this, this);
			if (classes.Empresa.CnpjPrinc.Equals("01611666000149"))
				btnListFunc.Text = "Enviar p/ a Web";
			// Apagando períodos de férias posteriores à demissão do servidor
			utils.inicParada("Aguarde, ajustando períodos inexistentes...");
			DataSet dados = infoBD.ObjConexao.getDataSet("select FER.* from FERIAS FER join SERVI_VINCU SV on FER.CODIG_VINCU = SV.CODIG_VINCU where SV.DTDEM_SERVI is not null and SV.DTDEM_SERVI < FER.AQUIS_FINAL", ref infoBD.Conn);
			SYRELINClassBD objFerias = null;
			foreach (DataRow linha in dados.Tables[0].Rows)
			{
				utils.cancParada(dados.Tables[0].Rows.Count, false);
				objFerias = new Ferias();
				Funcao.setValueClassBD(ref objFerias, linha);
				objFerias.ExecBco.alterBD(objFerias.montSQLExclusObj(objFerias));
				objFerias = null;
			}
			utils.finalParada();
		}
		
		/// <summary>
		/// Red marks periods already in a payroll or closed (PERIO_ATIVO "2"), the same test as
		/// taBaixada. The color is set on both branches, so a row that stops matching turns black
		/// again.
		/// </summary>
		void listFunc_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
		{
			if (! ((DataGridView)sender).Rows[e.RowIndex].Cells["CODIG_RESUM"].Value.ToString().Equals("") ||
			    ((DataGridView)sender).Rows[e.RowIndex].Cells["PERIO_ATIVO"].Value.ToString().Equals("2"))
			    ((DataGridView)sender).Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
			else
				((DataGridView)sender).Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Black;
		}

		/// <summary>
		/// Listing through the advanced filter. The query joins the tables the filter may
		/// reference, SECRETARIA and UNID_CONTROLE included, and always requires active staff. It
		/// then follows the same path as BtnListFuncClick: a next-month question for the two
		/// special CNPJs, otherwise generation followed by listing. A cancel clears FSqlUtl.
		/// </summary>
		void btnListFilt_Click(object sender, EventArgs e)
		{
			frmFilAvancado frmFilAva = new frmFilAvancado(FAuxFiltAvanc, "1", new Ferias() { StrApelid = "F" }, false);
			if (frmFilAva.ShowDialog() == DialogResult.OK)
			{
				FSqlUtl = "select F.*, S.NOMES_SERVI, SV.DTADM_SERVI, SV.AQUIS_SERVI from FERIAS F join SERVI_VINCU SV on F.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on " +
				          "SV.CODIG_SERVI = S.CODIG_SERVI " +
				          "join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO " +
				          "join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join UNID_CONTROLE UC on SEC.UNCON_SECRE = UC.CODIG_CONTR " +
				          "join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR ";
				if (! FAuxFiltAvanc.SqlWher.Equals(""))
				{
					FSqlUtl = FSqlUtl + "where " + FAuxFiltAvanc.SqlWher;
					FSqlUtl = FSqlUtl + " and SV.SITUA_SERVI = '1'";
				}
				else
					FSqlUtl = FSqlUtl + "where SV.SITUA_SERVI = '1'";
				if (classes.Empresa.Cnpj.Equals("22980999000115") ||
				    classes.Empresa.Cnpj.Equals("01613321000124"))
					carrListServ(System.Windows.Forms.MessageBox.Show("Deseja filtrar apenas funcionários do próximo mês?", "Gestão de Pessoal", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes);
				else
				{
					geraEsc(FSqlUtl.Trim());
					carrListServ(false);
				}
			}
			else
				FSqlUtl = "";
			frmFilAva.Dispose();
		}
		
		/// <summary>
		/// Clears the same two memory entries that are cleared before sending to the payroll.
		/// </summary>
		void frmFerias_FormClosing(object sender, FormClosingEventArgs e)
		{
			FAuxFiltAvanc = null;
			infoBD.frmPrin.addXMLMemor(frmFolha.getTitMatrFora(), "");
			infoBD.frmPrin.addXMLMemor(frmFolha.getTitMatrChec(), "");
		}
		
		/// <summary>
		/// Double-click edits; BtnOkClick ignores it when btnOk is disabled for the row.
		/// </summary>
		void listFunc_DoubleClick(object sender, EventArgs e)
		{
			BtnOkClick(null, null);
		}
		
		/// <summary>
		/// Removes from tblRem every row whose matricula and acquisition start match an entry of
		/// listObjFer, then empties the list. tblRem is either tblFerias (keys CODIG_VINCU and
		/// AQUIS_INICI) or the export table (MATRI and AQUIS01), chosen by reference. Nothing
		/// happens when either is empty. The form is hidden meanwhile and shown again even if a
		/// removal throws.
		/// </summary>
		private void remMatric(ref ArrayList listObjFer, DataTable tblRem, bool comMsgAguar)
		{
			if (listObjFer.Count > 0 && tblRem.Rows.Count > 0)
			{
				if (comMsgAguar)
					utils.inicParada("Aguarde, finalizando...");
				try
				{
					Visible = false;
					DataRow linha;
					Ferias objFer;
					bool ehDataComHora = false;
					// Only the first row decides whether dates carry a time part (a space in the
					// text). When they do not, the key date is stripped of its time so it matches.
					if (tblRem == tblFerias)
						ehDataComHora = tblRem.Rows[0]["AQUIS_INICI"].ToString().IndexOf(" ") > 0;
					else
						ehDataComHora = tblRem.Rows[0]["AQUIS01"].ToString().IndexOf(" ") > 0;
					for (int i = 0; i < listObjFer.Count; i++) {
						if (comMsgAguar)
							utils.cancParada(listObjFer.Count, false);
						objFer = new Ferias();
						objFer = (Ferias)listObjFer[i];
						if (! ehDataComHora)
							((SYRELINField) objFer.AquiInic).Value = Funcoes.getDatSemHor(((SYRELINField) objFer.AquiInic).Value.ToString());
						if (tblRem == tblFerias)
							linha = utils.getLinhaTBL(tblRem, "CODIG_VINCU", "AQUIS_INICI", ((SYRELINField) objFer.CodVincu).Value.ToString(), ((SYRELINField) objFer.AquiInic).Value.ToString());
						else
							linha = utils.getLinhaTBL(tblRem, "MATRI", "AQUIS01", ((SYRELINField) objFer.CodVincu).Value.ToString(), ((SYRELINField) objFer.AquiInic).Value.ToString());
						// One key may match several rows, so the lookup repeats until none is
						// left. AcceptChanges after each Delete takes the row out of the table
						// before the next search.
						while (linha != null)
						{
							linha.Delete();
							tblRem.AcceptChanges();
							if (tblRem == tblFerias)
								linha = utils.getLinhaTBL(tblRem, "CODIG_VINCU", "AQUIS_INICI", ((SYRELINField) objFer.CodVincu).Value.ToString(), Funcoes.getDatSemHor(((SYRELINField) objFer.AquiInic).Value.ToString()));
							else
								linha = utils.getLinhaTBL(tblRem, "MATRI", "AQUIS01", ((SYRELINField) objFer.CodVincu).Value.ToString(), Funcoes.getDatSemHor(((SYRELINField) objFer.AquiInic).Value.ToString()));
						}
						linha = null;
						objFer = null;
					}
					tblRem.AcceptChanges();
					if (comMsgAguar)
						if (tblRem.Rows.Count > 0)
							if (tblRem.Rows.Count == 1)
								lblTotFuncList.Text = "1 ESCALA LISTADA!!!";
							else
								lblTotFuncList.Text = tblRem.Rows.Count + " ESCALAS LISTADAS!!!";
						else
							lblTotFuncList.Text = "NENHUMA ESCALA LISTADA!!!";
				}
				finally
				{
					Visible = true;
					if (comMsgAguar)
						utils.finalParada();
				}
				if (comMsgAguar)
					MessageBox.Show("Qtde de linhas removidas: " + listObjFer.Count + ".",
					                "Gestão de Pessoal", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				listObjFer.Clear();
			}
		}
		
		/// <summary>
		/// True for a period already in a payroll (non-empty CODIG_RESUM) or closed by hand
		/// (PERIO_ATIVO "2").
		/// </summary>
		private bool taBaixada(DataRow reg)
		{
			return (! reg["CODIG_RESUM"].ToString().Equals("") || reg["PERIO_ATIVO"].ToString().Equals("2"));
		}
		
		/// <summary>
		/// Removes from the list closed or processed periods and those of staff not active in the
		/// competence. When the default next month is kept, d stays the current date, so an
		/// employee active next month is checked again for the current month. For a typed
		/// competence, compVal equals it and the check repeats for the same month. Only the grid
		/// table changes; no FERIAS record is touched.
		/// </summary>
		void btnDelAfast_Click(object sender, EventArgs e)
		{
			ExecBanco exec = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			DateTime d = Funcao.getData(exec);
			exec = null;
			string s = "Informe a Competência do Gozo das Férias";
			string comp = utils.inputQuery(s, d.AddMonths(1).ToString("MM/yyyy"), false);
			if (Funcao.soNumero(comp).Equals(""))
				return ;
			string compAux = comp;
			if (! compAux.Equals(d.AddMonths(1).ToString("MM/yyyy")))
			{
				d = Funcoes.StrToDate("01/" + comp).AddMonths(1).AddDays(-1);
			}
			string compVal = d.ToString("MM/yyyy");
			utils.inicParada("Aguarde, retirando os afastados...");
			ArrayList arrFerias = new ArrayList();
			foreach (DataRow linha in tblFerias.Rows)
			{
				utils.cancParada(tblFerias.Rows.Count, false);
				SYRELINClassBD objFerias = new Ferias();
				Funcao.setValueClassBD(ref objFerias, linha);
				
				if (taBaixada(linha))
					arrFerias.Add(objFerias);
				else
				{
					ServiVincul objSVinc = new ServiVincul();
					((SYRELINField) objSVinc.CodVincul).Value = linha["CODIG_VINCU"].ToString();
					objSVinc.setVlrObjChave();
					Afastamento objAfast = new Afastamento(objSVinc);
					((SYRELINField) objAfast.CodVincul).Value = ((SYRELINField) objSVinc.CodVincul).Value.ToString();
					SitFuncional objSitF = objAfast.getSitVinc(comp, null, 0);
					if (objSitF.NoMes == SitFunc.stAtivo)
						objSitF = objAfast.getSitVinc(compVal, null, 0);
					if (objSitF.NoMes != SitFunc.stAtivo)
						arrFerias.Add(objFerias);
					objAfast = null;
					objSitF = null;
					objSVinc = null;
				}
				objFerias = null;
			}
			utils.finalParada();
			remMatric(ref arrFerias, tblFerias, true);
			arrFerias = null;
		}
		
		/// <summary>
		/// Keeps in the list only periods found in a chosen spreadsheet. The matricula column title
		/// is required. The acquisition column is optional and used only if the sheet has it.
		/// Closed or processed rows are always removed.
		/// </summary>
		void btnSincExcel_Click(object sender, EventArgs e)
		{
			OpenFileDialog arq = new OpenFileDialog();
			arq.Filter = "Arquivos Excel|*.xls;*.xlsx";
			if (arq.ShowDialog() == DialogResult.OK)
			{
				string colMatr = utils.inputQuery("Informe o Título da coluna que tem a Matrícula", "MATRI", false);
				string colAqui = utils.inputQuery("Informe o Título da coluna que tem a Aquisição Inicial(opcional):", "AQUIS01", false);
				if (! colMatr.Trim().Equals(""))
				{
					string msgErrExcl = "";
					DataTable tblImport = ModelPers.getTblExcelByOleDB(arq.FileName, ref msgErrExcl);
					if (Funcoes.columExist(tblImport, colMatr))
					{
						utils.inicParada("Aguarde, analisando a planilha...");
						DataRow linha;
						ArrayList listFer = new ArrayList();
						bool temColAqui = false;
						if (! colAqui.Equals(""))
							temColAqui = Funcoes.columExist(tblImport, colAqui);
						string matrCopiada = "";
						SYRELINClassBD objFer;
						string mtrVinc = "|";
						foreach (DataRow rowFer in tblFerias.Rows)
						{
							utils.cancParada(tblFerias.Rows.Count, false);
							objFer = new Ferias();
							Funcao.setValueClassBD(ref objFer, rowFer);
							// With an acquisition column, a row with an empty CODIG_VINCU takes
							// the matricula of the row before it, written into tblFerias.
							if (temColAqui)
								if (rowFer["CODIG_VINCU"].ToString().Equals(""))
									rowFer["CODIG_VINCU"] = matrCopiada;
							// Once a matricula has matched on acquisition date, its later rows are
							// removed, so at most one period per employee stays in that mode.
							// Without the date column, every row with a listed matricula stays.
							if (taBaixada(rowFer) || ! (mtrVinc.IndexOf("|" + rowFer["CODIG_VINCU"].ToString() + "|") < 0))
								listFer.Add(objFer);
							else
							{
								linha = utils.getLinhaTBL(tblImport, colMatr, rowFer["CODIG_VINCU"].ToString());
								if (linha == null)
									listFer.Add(objFer);
								else
								{
									if (temColAqui)
									{
										// The second lookup searches the acquisition column by the
										// row's date text without a time; it does not combine it
										// with the matricula.
										linha = utils.getLinhaTBL(tblImport, colAqui, Funcoes.getDatSemHor(rowFer["AQUIS_INICI"].ToString()));
										if (linha == null)
											listFer.Add(objFer);
										else
											mtrVinc = mtrVinc + rowFer["CODIG_VINCU"].ToString() + "|";
									}
									linha = null;
								}
							}
							matrCopiada = rowFer["CODIG_VINCU"].ToString();
							objFer = null;
						}
						utils.finalParada();
						remMatric(ref listFer, tblFerias, true);
						listFer = null;
					}
					else
						Funcao.msgErroSimpl("Coluna: " + colMatr + " não encontrada na planilha!!!");
					tblImport.Dispose();
					tblImport = null;
				}
			}
			arq.Dispose();
			arq = null;
		}
		
		void button1_Click(object sender, EventArgs e)
		{ // AQUIS_INICIAL;GOZO_INICIAL;GOZO_FINAL;PERIODO;REG;MATRICULA;TRASFERIR;PESSOAL;PESSOAL;Observação
			utils.inicParada("Aguarde, ajustando...");
			DataTable tbl = utils.getTblDGV(listFunc);
			DataTable tblDel = Funcoes.getTblCsv("C:\\Users\\Operador\\Desktop\\FeriasDeletar.csv", '|');
			int qtde = 0;
			DataRow linhaE;
			foreach (DataRow linha in tbl.Rows)
			{
				utils.cancParada(tbl.Rows.Count, false);
				linhaE = utils.getLinhaTBL(tblDel, "MATRICULA", "AQUIS_INICIAL", linha["CODIG_VINCU"].ToString(), linha["AQUIS_INICI"].ToString());
				if (linhaE != null)
				{
					qtde++;
				}
				else
				{
					SYRELINClassBD objF = new Ferias();
					Funcao.setValueClassBD(ref objF, linha);
					if (objF.setVlrObjChave())
					{
						((SYRELINField) ((Ferias)objF).GozoInic).Value = "01/10/2018";
						((SYRELINField) ((Ferias)objF).GozoFinal).Value = "30/10/2018";
						objF.ExecBco.UsuarLog = 0;
						objF.alterar();
					}
					else
					{
						Funcao.msgErroSimpl("Não encontrei!!!");
					}
					objF = null;
				}
			}
			tbl.Dispose();
			utils.finalParada();
			MessageBox.Show("Qtde localizada: " + qtde);
		}
		
		/// <summary>
		/// Field names of the receipt mail merge. impRecFer fills conteuMala with 26 values in this
		/// same order, so a name added here needs its value at the same position there.
		/// </summary>
		public static string[] getCposMalaDRecFer()
		{
			return new string[] {"MATRICULA", "NOME", "CPF", "FUNCAO_NOME", "AQUISI_INICIAL", "AQUISI_FINAL", "GOZO_INICIAL", "GOZO_FINAL",
				"CARGO_VALOR", "ADMISSAO", "REMUN_FERIAS", "ABONO_PECUNI", "TERCO_FERIAS", "INSS_FERIAS", "IRRF_FERIAS", "TOTAL_VANTA", "TOTAL_DESCO", "LIQUI_FERIAS", "TERCO_EXTENSO", "LIQUI_EXTENSO", "DATA_EXTENSO", "DESCR_INSTI", "MUNIC_INSTI", "DESCR_UC", "DESCR_UO", "DESCR_SETOR"
			};
		}
		
		/// <summary>
		/// Appends a one-column table with the title in italics above the value. The value is
		/// inserted as it is, so callers can pass markup such as &amp;nbsp;.
		/// </summary>
		private static void addCamp1(ref StringBuilder arq, string titulo, string valor)
		{
			arq.AppendLine("<table>");
			arq.AppendLine("<tr><td>");
			arq.AppendLine("<i>" + titulo + "</i>");
			arq.AppendLine("</td></tr>");
			arq.AppendLine("<tr><td>");
			arq.AppendLine(valor);
			arq.AppendLine("</td></tr>");
			arq.AppendLine("</table>");
		}
		
		/// <summary>
		/// Builds an HTML page with the vacation notice and the receipt from a row laid out like
		/// impRecFer's web table. The header image name ends with the digits of cnpjInsti, and
		/// every cell value is inserted as read from the row.
		/// </summary>
		private static string getHtmlRecFer(DataRow regDados, string nomInsti, string munic, string cnpjInsti)
		{
			string result = "";
			int larg = 850;
			StringBuilder arq = new StringBuilder();
			arq.AppendLine("<html>");
			arq.AppendLine("<body>");
			arq.AppendLine("<table>");
			arq.AppendLine("<tr><td>");
			arq.AppendLine("<table border='0' width='" + larg + "' cellSpacing=0 cellPadding=0>");
			arq.AppendLine("<tr><td align=middle><img src='img/brasaoCtChq" + Componentes.SYRELIN.Bases.Funcao.soNumero(cnpjInsti) + ".jpg' width='50px'></td></tr>");
			arq.AppendLine("<tr><td align=middle>Estado do Pará</td></tr>");
			arq.AppendLine("<tr><td align=middle><b>Poder Executivo Municipal</b></td></tr>");
			arq.AppendLine("<tr><td align=middle>" + nomInsti + "<p><p><p><p></td></tr>");
			arq.AppendLine("</table>");
			arq.AppendLine("</td></tr>");
			arq.AppendLine("<tr><td>");
			arq.AppendLine("<table border='0' width='" + larg + "' cellSpacing=0 cellPadding=0>");
			arq.AppendLine("<tr><td align=middle><font size=5><b>AVISO PRÉVIO DE FÉRIAS</b><p><p><p><p></font></td></tr>");
			arq.AppendLine("</table>");
			arq.AppendLine("</td></tr>");
			
			arq.AppendLine("<tr><td>");
			arq.AppendLine("<table border='1' width='" + larg + "' cellSpacing=0 cellPadding=0>");
			arq.AppendLine("<tr><td colSpan=4 align=middle><font size=4><b>NOTIFICAÇÃO</b></font></td></tr>");
			arq.AppendLine("<tr><td width=\"50%\">");
			addCamp1(ref arq, "Nome", regDados["CODIG_VINCU"].ToString() + " " + regDados["NOMES_SERVI"].ToString());
			arq.AppendLine("</td>");
			
			arq.AppendLine("<td width=\"14%\">");
			addCamp1(ref arq, "PASEP", Componentes.SYRELIN.Bases.Funcao.FmtPasep(regDados["PASEP_SERVI"].ToString()));
			arq.AppendLine("</td>");
			
			arq.AppendLine("<td width=\"14%\">");
			addCamp1(ref arq, "CPF", Componentes.SYRELIN.Bases.Funcao.FmtCNPJ_CPF(regDados["CPF_SERVI"].ToString()));
			arq.AppendLine("</td>");
			
			arq.AppendLine("<td>");
			addCamp1(ref arq, "DATA ADMISSÃO", regDados["DTADM_SERVI"].ToString());
			arq.AppendLine("</td></tr>");
			
			arq.AppendLine("<tr><td colSpan=4 align=middle><font size=4><b>PERÍODO AQUISITIVO</b></font></td></tr>");
			arq.AppendLine("<tr><td align=middle>" + regDados["AQUIS_INICI"].ToString() + "</td>");
			arq.AppendLine("<td colSpan=3 align=middle>A " + regDados["AQUIS_FINAL"].ToString() + "</td></tr>");
			arq.AppendLine("<tr><td colSpan=4 align=middle><font size=4><b>PERÍODO DE GOZO DAS FÉRIAS</b></font></td></tr>");
			arq.AppendLine("<tr><td align=middle>" + regDados["GOZO_INICI"].ToString() + "</td>");
			arq.AppendLine("<td colSpan=3 align=middle>A " + regDados["GOZO_FINAL"].ToString() + "</td></tr>");
			arq.AppendLine("</table>");
			arq.AppendLine("</td></tr>");
			
			arq.AppendLine("<tr><td><b>&nbsp</b></td></tr>");
			
			// The gross total adds pay, cash allowance and the 1/3 bonus; deductions add INSS and
			// IRRF; net is their difference. Pay 3000, allowance 0 and bonus 1000 give 4000. INSS
			// 400 and IRRF 200 give 600. The notice and the receipt then show 3400, spelled out
			// when it is not zero.
			double totRemun = Funcoes.StrToCurr(regDados["REMUN_SERVI"].ToString()) +
						Funcoes.StrToCurr(regDados["ABONO_PECUN"].ToString()) + 
						Funcoes.StrToCurr(regDados["TERCO_FERIA"].ToString());
			
			arq.AppendLine("<tr><td>");
			arq.AppendLine("<table border='0' width='" + larg + "' cellSpacing=0 cellPadding=0>");
			arq.AppendLine("<tr><td>");
			arq.AppendLine("<table border='1' width='" + larg + "' cellSpacing=0 cellPadding=0>");
			arq.AppendLine("<tr><td colSpan=3 align=middle><font size=4><b>BASE PARA CÁLCULO DA REMUNERAÇÃO DAS FÉRIAS</b></font></td></tr>");

			arq.AppendLine("<tr><td width=\"33%\" align=middle>");
			addCamp1(ref arq, "FALTAS NÃO JUSTIFICADAS", "&nbsp;");
			arq.AppendLine("</td>");

			arq.AppendLine("<td width=\"33%\" align=middle>");
			addCamp1(ref arq, "SALÁRIO BASE", regDados["SALAR_BASE"].ToString());
			arq.AppendLine("</td>");

			arq.AppendLine("<td align=middle>");
			addCamp1(ref arq, "SALÁRIO BASE + ADICIONAIS", totRemun.ToString("n"));
			arq.AppendLine("</td></tr>");
			arq.AppendLine("</table>");
			arq.AppendLine("</td></tr>");
			
			arq.AppendLine("<tr><td><b>VALOR BRUTO:</b></td></tr>");
			arq.AppendLine("<tr><td><table border='1' width=\"100%\" cellSpacing=0 cellPadding=0>");
			arq.AppendLine("<tr><td width=\"70%\"><style=\"font-style: italic\">FÉRIAS REMUNERADAS</td><td align=right>" + regDados["REMUN_SERVI"].ToString() + "</td></tr>");
			arq.AppendLine("<tr><td width=\"70%\"><style=\"font-style: italic\">1/3 DAS FÉRIAS REMUNERADAS</td><td align=right>" + regDados["TERCO_FERIA"].ToString() + "</td></tr>");
			arq.AppendLine("<tr><td width=\"70%\"><b><i>TOTAL DAS REMUNERAÇÕES</i></b></td><td align=right><b>" + totRemun.ToString("n") + "</b></td></tr>");
			arq.AppendLine("</table>");
			arq.AppendLine("</td></tr>");

			arq.AppendLine("<tr><td><b>DEDUÇÕES:</b></td></tr>");
			arq.AppendLine("<tr><td><table border='1' width=\"100%\" cellSpacing=0 cellPadding=0>");
			arq.AppendLine("<tr><td width=\"70%\"><style=\"font-style: italic\">INSS:</td><td align=right>" + regDados["VALOR_INSS"].ToString() + "</td></tr>");
			arq.AppendLine("<tr><td width=\"70%\"><style=\"font-style: italic\">IRRF - Imposto de Renda Retido na Fonte:</td><td align=right>" + regDados["VALOR_IRRF"].ToString() + "</td></tr>");
			double totDeduc = Funcoes.StrToCurr(regDados["VALOR_INSS"].ToString()) +
						Funcoes.StrToCurr(regDados["VALOR_IRRF"].ToString());
			arq.AppendLine("<tr><td width=\"70%\"><b><i>Total de Descontos:</b></i></td><td align=right><b>" + totDeduc.ToString("n") + "</b></td></tr>");
			arq.AppendLine("</table>");
			arq.AppendLine("</td></tr>");
			
			double totalLiqui = totRemun - totDeduc;
			string textExt = "";
			if (totalLiqui != 0)
				textExt = Funcoes.getExtenso(totalLiqui);
			string terFExt = "";
			if (Funcoes.StrToCurr(regDados["TERCO_FERIA"].ToString()) > 0)
				terFExt = Funcoes.getExtenso(Funcoes.StrToCurr(regDados["TERCO_FERIA"].ToString()));
			arq.AppendLine("<tr><td>");
			arq.AppendLine("<table border='0' width='" + larg + "' cellSpacing=0 cellPadding=0>");
			arq.AppendLine("<tr align=\"justify\"><td>" +
			               "<b>Pelo presente comunicamos-lhe que, de acordo com a Lei, serão concedidas férias relativas ao período acima descrito e a sua disposição fica a importância líquida de " + totalLiqui.ToString("n") + ".</b>" +
			               "<p>CIENTE: _____/_____/__________" +
			               "<p><p>" +
			               "<table border=0 width=\"98%\"><tr align=middle><td>_________________________________</td><td>_________________________________</td></tr><tr align=middle><td>Assinatura do Empregado</td><td>Assinatura do Empregador</td></tr></table>");
			arq.AppendLine("</table>");
			arq.AppendLine("</td></tr>");
			arq.AppendLine("<tr><td><b>&nbsp</b></td></tr>");
			arq.AppendLine("<tr><td><b>&nbsp</b></td></tr>");
			
			arq.AppendLine("<tr><td>");
			arq.AppendLine("<table border='0' width='" + larg + "' cellSpacing=0 cellPadding=0>");
			arq.AppendLine("<tr><td align=middle><font size=5><b>RECIBO DE FÉRIAS</b><p><p><p><p></font></td></tr>");
			arq.AppendLine("</table>");
			arq.AppendLine("</td></tr>");
			
			arq.AppendLine("<tr><td>");
			arq.AppendLine("<table border='1' width='" + larg + "' cellSpacing=0 cellPadding=0>");
			arq.AppendLine("<tr align=\"justify\"><td>" +
			               "Recebi da <b>" + nomInsti + "</b>, a importância líquida de " + totalLiqui.ToString("n") + " (" + textExt + ")  que é paga antecipadamente por motivo de minhas férias regulamentares, ora concedidas e que vou gozar de acordo com a descrição acima, tudo conforme o aviso que recebi em tempo, no qual dei o meu “Ciente”. Por ser verdade, firmo o presente recibo, dando a firma plena e geral quitação.<p><p><p>" +
			               "<table border=0 width=\"100%\"><tr align=middle><td>" + munic + ", _____/_____/__________</td></tr><tr align=middle><td>&nbsp</td></tr><tr align=middle><td>_______________________________________________________</td></tr><tr align=middle><td>Assinatura do empregado</td></tr></table>" +
			               "</td></tr>");
			arq.AppendLine("</table>");
			arq.AppendLine("</td></tr>");
			arq.AppendLine("</table>");
			arq.AppendLine("</body>");
			arq.AppendLine("</html>");
			result = arq.ToString();
			arq = null;
			return result;
		}
		
		/// <summary>
		/// Gathers one vacation period's receipt data: personal and organization fields, the base
		/// salary, and the amounts from the payroll summary in ChavResum. With ehPraWeb it returns
		/// a one-row table of formatted values. Otherwise it lets the user pick a model of type 10,
		/// runs the mail merge and returns null.
		/// </summary>
		public static DataTable impRecFer(Ferias objFerias, bool ehPraWeb)
		{
			DataTable tblPraWeb = null;
			string cpfServi = "";
			string pasepServi = "";
			string descrCargo = "";
			string descrUc = "";
			string descrSecre = "";
			string descrSecao = "";
			
			string Sql = "select S.CPF_SERVI, S.PASEP_SERVI, FC.DESCR_CARGO, UC.DESCR_CONTR, SEC.DESCR_SECRE, SC.DESCR_SECAO from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
			             "join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE " +
			             "join UNID_CONTROLE UC on SEC.UNCON_SECRE = UC.CODIG_CONTR " +
			             "join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO where SV.CODIG_VINCU = '" + ((SYRELINField) objFerias.CodVincu).Value.ToString().Replace("'", "''") + "'";
			
			DataSet tabAux = infoBD.ObjConexao.getDataSet(Sql, ref infoBD.Conn);
			// The descriptive fields are filled only when a row exists and its first column,
			// CPF_SERVI, is not empty; otherwise they stay empty strings.
			if (tabAux.Tables[0].Rows.Count > 0)
				if (! tabAux.Tables[0].Rows[0][0].ToString().Equals(""))
				{
					cpfServi = Funcao.FmtCNPJ_CPF(tabAux.Tables[0].Rows[0]["CPF_SERVI"].ToString());
					pasepServi = tabAux.Tables[0].Rows[0]["PASEP_SERVI"].ToString();
					descrCargo = tabAux.Tables[0].Rows[0]["DESCR_CARGO"].ToString();
					descrSecre = tabAux.Tables[0].Rows[0]["DESCR_SECRE"].ToString();
					descrUc = tabAux.Tables[0].Rows[0]["DESCR_CONTR"].ToString();
					descrSecao = tabAux.Tables[0].Rows[0]["DESCR_SECAO"].ToString();
				}
			tabAux.Dispose();
			tabAux = null;
			
			double vlrPeci = 0;
			double vlrTer = 0;
			double vlrInss = 0;
			double vlrIrrf = 0;
			double vlrTotVanta = 0;
			double vlrTotDesco = 0;
			double totalLiqui;
			string textExt = "";
			
			double FSalBase = 0;
			
			Servidor objServi = new Servidor();
			
			ServiVincul objSVinc = new ServiVincul();
			((SYRELINField) objSVinc.CodVincul).Value = ((SYRELINField) objFerias.CodVincu).Value.ToString();
			objSVinc.setVlrObjChave();
			
			objServi = objServi.getServidor(Funcoes.StrToInt(((SYRELINField) objSVinc.ChavServi).Value.ToString()));
			DateTime data = Funcao.getData(objServi.ExecBco);
			
			// Buscando salário base
			Cargo objCargo = new Cargo();
			// The base salary is computed for the employment at the date from Funcao.getData,
			// before that date is replaced below.
			FSalBase = objCargo.getSalBasMens(objSVinc, data, true, false, 1);
			objCargo = null;

			int codResum = Funcoes.StrToIntDef(((SYRELINField) objFerias.ChavResum).Value.ToString(), 0);
			double vlrVenas = 0;
			double vlrCampo;
			// With a linked summary, every item is read and the payroll date replaces the date
			// given in words. Take a vacation payroll with event 1 of 3000, event 18 of 1000,
			// event 8 of 300 and event 10 of 100. That gives pay 3000, bonus 1000, INSS 300 and
			// IRRF 100, so the total is 4000, deductions are 400 and net is 3600.
			if (codResum > 0)
			{
				Sql = "select TP.EVVIN_TIPEV, IT.TIPO_EVENT, IT.VALOR_EVENT, F.DATA_FOLHA, F.TIPO_FOLHA from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
					"join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where " +
						"IT.CODIG_RESUM = '" + codResum.ToString() + "'";
				tabAux = infoBD.ObjConexao.getDataSet(Sql, ref infoBD.Conn);
				if (tabAux.Tables[0].Rows.Count > 0)
					data = Funcoes.StrToDate(tabAux.Tables[0].Rows[0]["DATA_FOLHA"].ToString());
				foreach (DataRow linha in tabAux.Tables[0].Rows)
				{
					vlrCampo = Funcoes.StrToCurrDef(linha["VALOR_EVENT"].ToString(), 0);
					// In vacation payrolls (type "4") only events 1, 2 and 23 count as vacation
					// pay. In other payrolls every earning counts except the bonus event 18 and the
					// cash allowance 60, which are shown apart.
					if (linha["TIPO_FOLHA"].ToString().Equals("4")) {
						if (linha["EVVIN_TIPEV"].ToString().Equals("1") ||	// evento de férias integral
						    linha["EVVIN_TIPEV"].ToString().Equals("2") || // evento de férias integral
						    linha["EVVIN_TIPEV"].ToString().Equals("23"))  // evento de férias integral proporcional
							vlrVenas = vlrVenas + vlrCampo;
					} else if (linha["TIPO_EVENT"].ToString().Equals("V") &&
						           ! linha["EVVIN_TIPEV"].ToString().Equals("18") &&
						           ! linha["EVVIN_TIPEV"].ToString().Equals("60")) { // remuneração do servidor
						vlrVenas = vlrVenas + vlrCampo;
					}
					// These counters take their events from any payroll type, apart from the pay
					// total above. Event 18 counts once, as bonus, and never in pay.
					if (linha["EVVIN_TIPEV"].ToString().Equals("8"))
						vlrInss = vlrInss + vlrCampo;
					else if (linha["EVVIN_TIPEV"].ToString().Equals("10"))
						vlrIrrf = vlrIrrf + vlrCampo;
					else if (linha["EVVIN_TIPEV"].ToString().Equals("18"))
						vlrTer = vlrTer + vlrCampo;
					else if (linha["EVVIN_TIPEV"].ToString().Equals("60"))
						vlrPeci = vlrPeci + vlrCampo;
				}
				tabAux.Dispose();
				tabAux = null;
			} else if (ehPraWeb)
			{
				data = Funcoes.StrToDate(((SYRELINField) objFerias.AquiFinal).Value.ToString());
			}
			vlrTotVanta = vlrVenas + vlrPeci + vlrTer;
			vlrTotDesco = vlrInss + vlrIrrf;
			// Net is rounded to two places before it is spelled out, and zero gets no words. The
			// 1/3 bonus in words is always computed, even when it is zero.
			totalLiqui = System.Math.Round(vlrTotVanta - vlrTotDesco, 2);
			if (totalLiqui != 0)
				textExt = Funcoes.getExtenso(totalLiqui);
			
			string terFExt = Funcoes.getExtenso(vlrTer);
			
			if (ehPraWeb)
			{
				tblPraWeb = new DataTable();
				tblPraWeb.Columns.Add("CPF_SERVI");
				tblPraWeb.Columns.Add("CODIG_VINCU");
				tblPraWeb.Columns.Add("NOMES_SERVI");
				tblPraWeb.Columns.Add("PASEP_SERVI");
				tblPraWeb.Columns.Add("DTADM_SERVI");
				tblPraWeb.Columns.Add("AQUIS_INICI");
				tblPraWeb.Columns.Add("AQUIS_FINAL");
				tblPraWeb.Columns.Add("GOZO_INICI");
				tblPraWeb.Columns.Add("GOZO_FINAL");
				tblPraWeb.Columns.Add("FALTA_SERVI");
				tblPraWeb.Columns.Add("SALAR_BASE");
				tblPraWeb.Columns.Add("REMUN_SERVI");
				tblPraWeb.Columns.Add("ABONO_PECUN");
				tblPraWeb.Columns.Add("TERCO_FERIA");
				tblPraWeb.Columns.Add("VALOR_INSS");
				tblPraWeb.Columns.Add("VALOR_IRRF");
				tblPraWeb.Columns.Add("DATA_EXTEN");
				tblPraWeb.Columns.Add("DESCR_UC");
				tblPraWeb.Columns.Add("DESCR_UO");
				tblPraWeb.Columns.Add("DESCR_SETOR");
				
				DataRow row = tblPraWeb.NewRow();
				row["CPF_SERVI"] = Funcao.soNumero(cpfServi);
				row["CODIG_VINCU"] =  ((SYRELINField) objSVinc.CodVincul).Value.ToString();
				row["NOMES_SERVI"] = ((SYRELINField) objServi.Nome).Value.ToString();
				row["PASEP_SERVI"] = pasepServi;
				row["DTADM_SERVI"] = Funcoes.StrToDate(((SYRELINField) objSVinc.Admissao).Value.ToString()).ToString("dd/MM/yyyy");
				row["AQUIS_INICI"] = Funcoes.StrToDate(((SYRELINField) objFerias.AquiInic).Value.ToString()).ToString("dd/MM/yyyy");
				row["AQUIS_FINAL"] = Funcoes.StrToDate(((SYRELINField) objFerias.AquiFinal).Value.ToString()).ToString("dd/MM/yyyy");
				row["GOZO_INICI"] = Funcoes.StrToDate(((SYRELINField) objFerias.GozoInic).Value.ToString()).ToString("dd/MM/yyyy");
				row["GOZO_FINAL"] = Funcoes.StrToDate(((SYRELINField) objFerias.GozoFinal).Value.ToString()).ToString("dd/MM/yyyy");
				row["FALTA_SERVI"] = "";
				row["SALAR_BASE"] = FSalBase.ToString("n");
				row["REMUN_SERVI"] = vlrVenas.ToString("n");
				row["ABONO_PECUN"] = vlrPeci.ToString("n");
				row["TERCO_FERIA"] = vlrTer.ToString("n");
				row["VALOR_INSS"] = vlrInss.ToString("n");
				row["VALOR_IRRF"] = vlrIrrf.ToString("n");
				row["DATA_EXTEN"] = Funcoes.getDataExtenso(data);
				row["DESCR_UC"] = descrUc;
				row["DESCR_UO"] = descrSecre;
				row["DESCR_SETOR"] = descrSecao;
				tblPraWeb.Rows.Add(row);
			}
			else
			{
				frmListModelPers frmML = new frmListModelPers("", "TIPO_MODEL = '10'", ((SYRELINField) objSVinc.CodVincul).Value.ToString());
				frmML.ShowDialog();
				if (frmML.FModelPers != null)
				{
					string[] camposMala = null;
					string[] conteuMala = null;
					camposMala = getCposMalaDRecFer();
					conteuMala = new string[] {((SYRELINField) objSVinc.CodVincul).Value.ToString(), ((SYRELINField) objServi.Nome).Value.ToString(), cpfServi, descrCargo, Funcoes.StrToDate(((SYRELINField) objFerias.AquiInic).Value.ToString()).ToString("dd/MM/yyyy"), Funcoes.StrToDate(((SYRELINField) objFerias.AquiFinal).Value.ToString()).ToString("dd/MM/yyyy"), Funcoes.StrToDate(((SYRELINField) objFerias.GozoInic).Value.ToString()).ToString("dd/MM/yyyy"), Funcoes.StrToDate(((SYRELINField) objFerias.GozoFinal).Value.ToString()).ToString("dd/MM/yyyy"), FSalBase.ToString("n"), Funcoes.StrToDate(((SYRELINField) objSVinc.Admissao).Value.ToString()).ToString("dd/MM/yyyy"),
				vlrVenas.ToString("n"), vlrPeci.ToString("n"), vlrTer.ToString("n"), vlrInss.ToString("n"), vlrIrrf.ToString("n"), vlrTotVanta.ToString("n"), vlrTotDesco.ToString("n"), totalLiqui.ToString("n"), terFExt, textExt, Funcoes.getDataExtenso(data), classes.Empresa.Nome, classes.Empresa.Cidade, descrUc, descrSecre, descrSecao};
					// Models flagged EhSubsDirec "1" take the values directly, with a WHERE on the
					// matricula; other models get a personal merge file from the same names and
					// values.
					if (((SYRELINField) frmML.FModelPers.EhSubsDirec).Value.Equals("1"))
						frmML.FModelPers.exibMaladirPadr("where SV.CODIG_VINCU = '" + ((SYRELINField) objFerias.CodVincu).Value.ToString().Replace("'", "''") + "'", camposMala, conteuMala, false, false);
					else
						frmML.FModelPers.gerArqMalPers(camposMala, conteuMala);
				}
				frmML.Dispose();
			}
			
			objSVinc = null;
			objServi = null;
			return tblPraWeb;
		}
		
		/// <summary>
		/// Shows the closing year of the exercise: for exercise N the label reads "/N+1".
		/// </summary>
		void edtExercicio_ValueChanged(object sender, EventArgs e)
		{
			lblExercFinal.Text = "/" + (edtExercicio.Value + 1);
		}
	}
}
