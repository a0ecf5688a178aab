/*
 * Builds and prints a summary of payroll events for a date range, grouped first by budget unit and
 * then totalled for the whole report. When the form is shown, the inherited date boxes are set to
 * the current month. The OK handler then builds the SQL in sqlCons in a fixed order: select and
 * joins, the period condition, payroll types and subtype, and the optional advanced filter. It
 * copies that text into a control-unit query to pick the report title. Only after that does it
 * append GROUP BY and ORDER BY, run the main query and feed its rows to RelFecham, which prints
 * one summary per unit and a final total.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using comum;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Adds to the inherited period form (edtData1, edtData2, panels, btnOk, btnFechar) the
    /// payroll-type checkboxes, the period-mode radio buttons and the advanced-filter choice.
    /// </summary>
    public class frmRelFolPer : frmPeriodo
    {
        /// <summary>
        /// The checkboxes map to F.TIPO_FOLHA codes in BtnOkClick: Norm and Recib both to '1' (told
        /// apart by subtype), AntDec to '2', DecFim to '3', Feria to '4', Rescis to '5'.
        /// </summary>
        private CheckBox cbtpFol_Recib;
        private CheckBox cbtpFol_Norm;
        private CheckBox cbtpFol_AntDec;
        private CheckBox cbtpFol_DecFim;
        private CheckBox cbtpFol_Feria;
        private CheckBox cbtpFol_Rescis;
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private Label label1;
        private GroupBox groupBox2;
        /// <summary>
        /// rbPer_Comp matches payrolls by F.MES_FOLHA against the month list from getCompByDatas.
        /// rbPer_Data matches F.DATA_FOLHA between the two typed dates.
        /// </summary>
        private RadioButton rbPer_Comp;
        private RadioButton rbPer_Data;
        private GroupBox groupBox10;
        /// <summary>
        /// With rbFilt_Sim checked, the advanced filter dialog opens during the OK click, and
        /// cancelling it stops the report.
        /// </summary>
        private RadioButton rbFilt_Nao;
        private RadioButton rbFilt_Sim;
        /// <summary>
        /// Reassigned at the start of each OK click and then extended step by step; the unit query
        /// and whereFecham are both cut from it at different stages.
        /// </summary>
        private string sqlCons;

        /// <summary>
        /// Releases the designer container, when one exists, before the base form cleans up its own
        /// controls.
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

        /// <summary>
        /// Lays out the added controls and moves the inherited ones. btnOk gets DialogResult.None,
        /// so a click runs BtnOkClick without closing the form. Shown is wired to
        /// frmRelFolPer_Shown, which replaces the date texts set here. Defaults: normal payments,
        /// period by month, advanced filter on.
        /// </summary>
        private void InitializeComponent()
        {
            label1 = new Label();
            groupBox1 = new GroupBox();
            cbtpFol_Recib = new CheckBox();
            cbtpFol_Rescis = new CheckBox();
            cbtpFol_Feria = new CheckBox();
            cbtpFol_DecFim = new CheckBox();
            cbtpFol_AntDec = new CheckBox();
            cbtpFol_Norm = new CheckBox();
            groupBox2 = new GroupBox();
            rbPer_Comp = new RadioButton();
            rbPer_Data = new RadioButton();
            groupBox10 = new GroupBox();
            rbFilt_Nao = new RadioButton();
            rbFilt_Sim = new RadioButton();
            panel2.SuspendLayout();
            panel1.SuspendLayout();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox10.SuspendLayout();
            SuspendLayout();
            // 
            // lblInform
            // 
            lblInform.Location = new System.Drawing.Point(16, 61);
            lblInform.Size = new System.Drawing.Size(309, 19);
            // 
            // edtData2
            // 
            edtData2.Location = new System.Drawing.Point(246, 80);
            edtData2.Text = "07032012";
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(16, 84);
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(182, 84);
            // 
            // edtData1
            // 
            edtData1.Location = new System.Drawing.Point(89, 80);
            edtData1.Text = "01032012";
            // 
            // btnOk
            // 
            btnOk.DialogResult = DialogResult.None;
            btnOk.Location = new System.Drawing.Point(276, 4);
            btnOk.Click += BtnOkClick;
            // 
            // btnFechar
            // 
            btnFechar.Location = new System.Drawing.Point(354, 4);
            // 
            // panel2
            // 
            panel2.Location = new System.Drawing.Point(4, 257);
            panel2.Size = new System.Drawing.Size(436, 32);
            // 
            // panel1
            // 
            panel1.Controls.Add(groupBox10);
            panel1.Controls.Add(groupBox2);
            panel1.Controls.Add(groupBox1);
            panel1.Controls.Add(label1);
            panel1.Size = new System.Drawing.Size(436, 247);
            panel1.Controls.SetChildIndex(label2, 0);
            panel1.Controls.SetChildIndex(label3, 0);
            panel1.Controls.SetChildIndex(lblInform, 0);
            panel1.Controls.SetChildIndex(edtData1, 0);
            panel1.Controls.SetChildIndex(edtData2, 0);
            panel1.Controls.SetChildIndex(label1, 0);
            panel1.Controls.SetChildIndex(groupBox1, 0);
            panel1.Controls.SetChildIndex(groupBox2, 0);
            panel1.Controls.SetChildIndex(groupBox10, 0);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(-94, 65);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(44, 16);
            label1.TabIndex = 6;
            label1.Text = "Exibir:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(cbtpFol_Recib);
            groupBox1.Controls.Add(cbtpFol_Rescis);
            groupBox1.Controls.Add(cbtpFol_Feria);
            groupBox1.Controls.Add(cbtpFol_DecFim);
            groupBox1.Controls.Add(cbtpFol_AntDec);
            groupBox1.Controls.Add(cbtpFol_Norm);
            groupBox1.Location = new System.Drawing.Point(18, 156);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(403, 80);
            groupBox1.TabIndex = 13;
            groupBox1.TabStop = false;
            groupBox1.Text = "Tipos de folhas que serão exibidos:";
            // 
            // cbtpFol_Recib
            // 
            cbtpFol_Recib.AutoSize = true;
            cbtpFol_Recib.Location = new System.Drawing.Point(169, 23);
            cbtpFol_Recib.Name = "cbtpFol_Recib";
            cbtpFol_Recib.Size = new System.Drawing.Size(71, 20);
            cbtpFol_Recib.TabIndex = 5;
            cbtpFol_Recib.Text = "Recibos";
            cbtpFol_Recib.UseVisualStyleBackColor = true;
            // 
            // cbtpFol_Rescis
            // 
            cbtpFol_Rescis.AutoSize = true;
            cbtpFol_Rescis.Location = new System.Drawing.Point(216, 48);
            cbtpFol_Rescis.Name = "cbtpFol_Rescis";
            cbtpFol_Rescis.Size = new System.Drawing.Size(83, 20);
            cbtpFol_Rescis.TabIndex = 4;
            cbtpFol_Rescis.Text = "Rescisões";
            cbtpFol_Rescis.UseVisualStyleBackColor = true;
            // 
            // cbtpFol_Feria
            // 
            cbtpFol_Feria.AutoSize = true;
            cbtpFol_Feria.Location = new System.Drawing.Point(148, 48);
            cbtpFol_Feria.Name = "cbtpFol_Feria";
            cbtpFol_Feria.Size = new System.Drawing.Size(62, 20);
            cbtpFol_Feria.TabIndex = 3;
            cbtpFol_Feria.Text = "Férias";
            cbtpFol_Feria.UseVisualStyleBackColor = true;
            // 
            // cbtpFol_DecFim
            // 
            cbtpFol_DecFim.AutoSize = true;
            cbtpFol_DecFim.Location = new System.Drawing.Point(14, 48);
            cbtpFol_DecFim.Name = "cbtpFol_DecFim";
            cbtpFol_DecFim.Size = new System.Drawing.Size(124, 20);
            cbtpFol_DecFim.TabIndex = 2;
            cbtpFol_DecFim.Text = "13º Parcela Final";
            cbtpFol_DecFim.UseVisualStyleBackColor = true;
            // 
            // cbtpFol_AntDec
            // 
            cbtpFol_AntDec.AutoSize = true;
            cbtpFol_AntDec.Location = new System.Drawing.Point(264, 23);
            cbtpFol_AntDec.Name = "cbtpFol_AntDec";
            cbtpFol_AntDec.Size = new System.Drawing.Size(120, 20);
            cbtpFol_AntDec.TabIndex = 1;
            cbtpFol_AntDec.Text = "Antecipação 13º";
            cbtpFol_AntDec.UseVisualStyleBackColor = true;
            // 
            // cbtpFol_Norm
            // 
            cbtpFol_Norm.AutoSize = true;
            cbtpFol_Norm.Checked = true;
            cbtpFol_Norm.CheckState = System.Windows.Forms.CheckState.Checked;
            cbtpFol_Norm.Location = new System.Drawing.Point(14, 23);
            cbtpFol_Norm.Name = "cbtpFol_Norm";
            cbtpFol_Norm.Size = new System.Drawing.Size(136, 20);
            cbtpFol_Norm.TabIndex = 0;
            cbtpFol_Norm.Text = "Pagamento Normal";
            cbtpFol_Norm.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(rbPer_Comp);
            groupBox2.Controls.Add(rbPer_Data);
            groupBox2.Location = new System.Drawing.Point(18, 105);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(403, 42);
            groupBox2.TabIndex = 16;
            groupBox2.TabStop = false;
            groupBox2.Text = "O período da folha será:";
            // 
            // rbPer_Comp
            // 
            rbPer_Comp.AutoSize = true;
            rbPer_Comp.Checked = true;
            rbPer_Comp.Location = new System.Drawing.Point(209, 18);
            rbPer_Comp.Name = "rbPer_Comp";
            rbPer_Comp.Size = new System.Drawing.Size(174, 20);
            rbPer_Comp.TabIndex = 4;
            rbPer_Comp.TabStop = true;
            rbPer_Comp.Text = "A competência da mesma";
            rbPer_Comp.UseVisualStyleBackColor = true;
            // 
            // rbPer_Data
            // 
            rbPer_Data.AutoSize = true;
            rbPer_Data.Location = new System.Drawing.Point(7, 18);
            rbPer_Data.Name = "rbPer_Data";
            rbPer_Data.Size = new System.Drawing.Size(182, 20);
            rbPer_Data.TabIndex = 3;
            rbPer_Data.Text = "A data de emissão da folha";
            rbPer_Data.UseVisualStyleBackColor = true;
            // 
            // groupBox10
            // 
            groupBox10.Controls.Add(rbFilt_Nao);
            groupBox10.Controls.Add(rbFilt_Sim);
            groupBox10.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            groupBox10.Location = new System.Drawing.Point(18, 6);
            groupBox10.Name = "groupBox10";
            groupBox10.Size = new System.Drawing.Size(178, 49);
            groupBox10.TabIndex = 51;
            groupBox10.TabStop = false;
            groupBox10.Text = "Utilizar o filtro completo?";
            // 
            // rbFilt_Nao
            // 
            rbFilt_Nao.AutoSize = true;
            rbFilt_Nao.Location = new System.Drawing.Point(99, 22);
            rbFilt_Nao.Name = "rbFilt_Nao";
            rbFilt_Nao.Size = new System.Drawing.Size(48, 20);
            rbFilt_Nao.TabIndex = 1;
            rbFilt_Nao.Text = "Não";
            rbFilt_Nao.UseVisualStyleBackColor = true;
            // 
            // rbFilt_Sim
            // 
            rbFilt_Sim.AutoSize = true;
            rbFilt_Sim.Checked = true;
            rbFilt_Sim.Location = new System.Drawing.Point(15, 22);
            rbFilt_Sim.Name = "rbFilt_Sim";
            rbFilt_Sim.Size = new System.Drawing.Size(48, 20);
            rbFilt_Sim.TabIndex = 0;
            rbFilt_Sim.TabStop = true;
            rbFilt_Sim.Text = "Sim";
            rbFilt_Sim.UseVisualStyleBackColor = true;
            // 
            // frmRelFolPer
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(444, 293);
            Name = "frmRelFolPer";
            Text = "Resumo de Folhas por Período";
            Shown += frmRelFolPer_Shown;
            panel2.ResumeLayout(false);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox10.ResumeLayout(false);
            groupBox10.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Everything else happens in the Shown and OK handlers wired by InitializeComponent.
        /// </summary>
        public frmRelFolPer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Time of day does not matter for the month steps. For example, 15/01/2012 to 10/02/2012
        /// gives '012012' and then 01/02/2012, which is on or before 10/02/2012, so the result is
        /// '012012','022012'.
        /// </summary>
        public static string getCompByDatas(DateTime dat1, DateTime dat2)
        {
            // Returns a quoted, comma-separated list of 'MMyyyy' months for an SQL IN clause. For
            // 01/01/2012 to 31/03/2012 it gives '012012','022012','032012'. The first month is
            // always included, even when dat2 falls before dat1.
            string aux = "'" + dat1.ToString("MMyyyy") + "',";
            // dat1 steps forward from the first day of each month, so a month is added while its
            // first day is still on or before dat2.
            dat1 = new DateTime(dat1.Year, dat1.Month, 1).AddMonths(1);
            while (dat1 <= dat2)
            {
                aux += "'" + dat1.ToString("MMyyyy") + "',";
                dat1 = dat1.AddMonths(1);
            }
            // Drops the trailing comma left by the last entry.
            aux = aux.Remove(aux.Length - 1);
            return aux;
        }

        /// <summary>
        /// Runs the whole report on OK. It returns early when no payroll type is checked, when the
        /// advanced filter dialog is cancelled, or when no control unit can be resolved for the
        /// title.
        /// </summary>
        private void BtnOkClick(object sender, EventArgs e)
        {
            // Kept as is unless the advanced filter is used, in which case the user types the
            // subtitle.
            string titSubti = "Subtitulo: Todas as Unidades sem filtro";
            string listMesFol = "";
            // The month list is only needed when the period means the payroll's month. Otherwise
            // the issue-date range is used.
            if (rbPer_Comp.Checked)
                listMesFol = getCompByDatas(Funcoes.StrToDate(edtData1.Text),
                    Funcoes.StrToDate(edtData2.Text));
            // The end date's month and year are passed to every carrTblRes and addTblAposEspInd
            // call below as the payroll month.
            string mesFolha = (Funcoes.StrToDate(edtData2.Text)).ToString("MM/yyyy");
            // Only used here to format the dates for the issue-date BETWEEN condition.
            Componentes.SYRELIN.Bases.ExecBanco ExeBanco =
                new Componentes.SYRELIN.Bases.ExecBanco(infoBD.ObjConexao,
                    ref infoBD.Conn);

            // The SUMs collapse the items into one row per combination of the selected columns. No
            // WHERE is included yet, so each later condition is joined with " and ".
            sqlCons =
                "select RF.CODIG_VINCU, " +
                "S.CPF_SERVI, " +
                "SV.CODIG_CARGO, " +
                "SV.FUNCA_SERVI,  " +
                "RF.SETOR_SERVI, " +
                "IT.CODIG_EVENT, " +
                "TP.DESCR_TIPEV, " +
                "TP.EVVIN_TIPEV, " +
                "TP.APLIC_PREVI, " +
                "IT.TIPO_EVENT, " +
                "F.TIPO_FOLHA, " +
                "TP.APLIC_IPMA, " +
                "RF.TPPRE_RESUM, " +
                "RF.EMPRE_SERVI, " +
                "SEC.DESCR_SECRE, " +
                "F.SUBTP_FOLHA, " +
                "RF.APOSE_ESPEC, " +
                "RF.CODIG_RESUM, " +
                "RF.BASE_INSS, " +
                "sum(IT.QUANT_EVENT) as QUANT_EVENT, " +
                "sum(IT.VALOR_EVENT) as VALOR_EVENT " +
                "from ITENS_RESUMO IT " +
                "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                "join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO " +
                "join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO " +
                "join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR " +
                "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE";
            if (rbPer_Comp.Checked)
                sqlCons += " where F.MES_FOLHA in (" + listMesFol + ")";
            else sqlCons +=
                 " where F.DATA_FOLHA between '" +
                 ExeBanco.getFormDatSQL(Funcoes.StrToDate(edtData1.Text)) + "' and '" +
                 ExeBanco.getFormDatSQL(Funcoes.StrToDate(edtData2.Text)) + "'";
            // Opened with "(" and given one "'n', " entry per checked type. It is closed only
            // after the empty check and the filter dialog.
            string wTpFolhas = "(";
            string wCondSub = "";
            // Normal payments and receipts are both payroll type '1' and differ only by subtype
            // '3'. With both checked, no subtype condition is added. With one checked, the subtype
            // is included or excluded.
            if (cbtpFol_Norm.Checked || cbtpFol_Recib.Checked)
            {
                wTpFolhas += "'1', ";
                // The else belongs to the inner if. With both boxes checked, neither branch runs
                // and wCondSub stays empty.
                if (!(cbtpFol_Norm.Checked && cbtpFol_Recib.Checked))
                    if (cbtpFol_Norm.Checked)
                        wCondSub = " and F.SUBTP_FOLHA <> '3'";
                    else
                        wCondSub = " and F.SUBTP_FOLHA = '3'";

            }
            if (cbtpFol_AntDec.Checked) wTpFolhas += "'2', "; // 13 antecipação
            if (cbtpFol_DecFim.Checked) wTpFolhas += "'3', "; // 13 parcela final
            if (cbtpFol_Feria.Checked) wTpFolhas += "'4', ";
            if (cbtpFol_Rescis.Checked) wTpFolhas += "'5', ";

            // Each checked type appends "'n', ", so the string stays "(" only when nothing is
            // checked. This test must run before the trailing ", " is cut off.
            if (wTpFolhas.Equals("(")) // nenhum tipo de folha foi selecionado
            {
                MessageBox.Show("Selecione um tipo de Folha!!!");
                return;
            }
            // Stays empty unless the filter dialog returns OK, so the condition added later is
            // skipped.
            string filtAvan = "";
            if (rbFilt_Sim.Checked)
            {
                // The dialog edits the main form's shared AuxFiltAvanc object, and the WHERE text
                // is read back from its SqlWher after OK.
                frmFilAvancado filtAvancado = new frmFilAvancado(
                    infoBD.frmPrin.AuxFiltAvanc, "2", null, false);
                // The active-only option and the leave tab are taken out for this report.
                filtAvancado.ChBxApenAtiv.Visible = false;
                filtAvancado.tabControl1.TabPages.Remove(filtAvancado.tabAfast);
                if (filtAvancado.ShowDialog() == DialogResult.OK)
                {
                    filtAvan = infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim();
                    // Widens the previdence condition from the advanced filter: option '1' also
                    // keeps TIPO_TIPEV 'D' events, and option '2' keeps only 'V' events.
                    if (filtAvan.Contains("TP.APLIC_PREVI = '1'"))
                        filtAvan = filtAvan.Replace("TP.APLIC_PREVI = '1'",
                            "TP.APLIC_PREVI = '1' or TP.TIPO_TIPEV = 'D'");
                    else if (filtAvan.Contains("TP.APLIC_PREVI = '2'"))
                        filtAvan = filtAvan.Replace("TP.APLIC_PREVI = '2'",
                            "TP.APLIC_PREVI = '2' and TP.TIPO_TIPEV = 'V'");
                    // The typed text follows the fixed "Subtitulo: " prefix in the second title
                    // line.
                    titSubti = "Subtitulo: " + utils.inputQuery("Informe um subtitulo para o relatório",
                        "RELATORIO PERSONALIZADO", false);
                }
                else return;
                filtAvancado.Dispose();
            }
            // Shows the wait indicator, which finalParada closes once the unit query returns.
            utils.inicParada("AGUARDE, verificando Unidades Gestoras...");
            // Removes the final ", " (two characters) and closes the list, e.g. "('1', '4', "
            // becomes "('1', '4')".
            wTpFolhas = wTpFolhas.Remove(wTpFolhas.Length - 2) + ")";
            // Appended after the period condition, so the type list always follows a WHERE.
            sqlCons +=
                " and F.TIPO_FOLHA in " + wTpFolhas;
            if (!wCondSub.Equals(""))
                sqlCons += wCondSub;
            if (!filtAvan.Equals(""))
                sqlCons += " and " + filtAvan;

            // Reuses the FROM/WHERE part of the main query before its GROUP BY is added. This has
            // to happen before the grouping below is appended, or the clause would be copied
            // twice.
            string stringWhere = sqlCons.Substring(sqlCons.IndexOf("from "));
            stringWhere = "select SEC.UNCON_SECRE, UC.DESCR_CONTR " +
                          stringWhere +
                          " group by SEC.UNCON_SECRE, UC.DESCR_CONTR";
            // Only this unit query needs UNID_CONTROLE, so the join is spliced in after the
            // SECRETARIA join text. The replace finds nothing if that join text changes.
            stringWhere = stringWhere.Replace(
                "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE",
                "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE " +
                "join UNID_CONTROLE UC on SEC.UNCON_SECRE = UC.CODIG_CONTR");
            // One row per control unit (UNCON_SECRE, DESCR_CONTR) among the payrolls that match
            // the filters.
            DataSet TDSsecr = infoBD.ObjConexao.getDataSet(stringWhere, ref infoBD.Conn);
            utils.finalParada();
            // A new, unfilled object. The checks below decide whether a unit was found.
            UnidGestor UGtent = new UnidGestor();
            // One control unit is used directly. With several, the user picks the one for the
            // title. With none, UGtent stays a new object.
            if (TDSsecr.Tables[0].Rows.Count == 1)
                UGtent = UGtent.getUGbyUC(Funcoes.StrToInt(TDSsecr.Tables[0].Rows[0]["UNCON_SECRE"].ToString()));
            else if (TDSsecr.Tables[0].Rows.Count > 1)
            {
                // Lists the units with the code column hidden. The chosen row's UNCON_SECRE is
                // looked up through getUGbyUC.
                frmConsSimples frmConsSecr = new frmConsSimples(null,
                                                                "Unidade de Controle para o Título do Relatório", "");
                frmConsSecr.Text = "Unidade de Controle para o Título do Relatório";
                frmConsSecr.listaCons.DataSource = TDSsecr.Tables[0];
                frmConsSecr.listaCons.Columns["UNCON_SECRE"].Visible = false;
                frmConsSecr.listaCons.Columns["DESCR_CONTR"].HeaderText = "U.CONTROLE";
                frmConsSecr.listaCons.Columns["DESCR_CONTR"].Width = 300;
                if (frmConsSecr.ShowDialog() == DialogResult.OK)
                    UGtent = UGtent.getUGbyUC(
                        Funcoes.StrToInt(frmConsSecr.listaCons.CurrentRow.Cells["UNCON_SECRE"].Value.ToString()));
                frmConsSecr.Dispose();
            }
            // Stops when no unit was resolved, for example when the picker was cancelled.
            if (Componentes.SYRELIN.Bases.Funcao.chavNula(UGtent)) return;
            // The company name and CNPJ shown on the report follow the chosen unit, but only when
            // that unit has a non-empty CNPJ different from the current one.
            if (!Empresa.Cnpj.Equals(UGtent.Cnpj.Value.ToString()) && !UGtent.Cnpj.Value.ToString().Equals(""))
            {
                Empresa.Cnpj = UGtent.Cnpj.Value.ToString();
                Empresa.Nome = UGtent.Nome.Value.ToString();
                UGtent = null;
            }
            // Stays false unless the user answers Yes, which controls both the CPF collection in
            // the loop and the listing shown at the end.
            bool APosEspe = false;
            // The special retirement listing is offered only for this one main company CNPJ.
            if (Empresa.CnpjPrinc.Equals("22980999000115"))
                if (MessageBox.Show(
                        "Gostaria de exibir uma listagem de possíveis aposentadorias Especiais após o relatório?",
                        "Sistemas Exemplo", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    APosEspe = true;
            #region Relatorio

            // Shows the wait indicator for building and running the main query. The progress
            // checks in the loop use the same indicator.
            utils.inicParada("AGUARDE, montando a consulta...");
            // The ORDER BY puts rows of each EMPRE_SERVI together and each CODIG_VINCU together
            // within it. The loop below depends on this to close one unit's summary when
            // EMPRE_SERVI changes.
            sqlCons += " group by RF.CODIG_VINCU, " +
                       "S.CPF_SERVI, " +
                       "SV.CODIG_CARGO, SV.FUNCA_SERVI, " +
                       "RF.SETOR_SERVI, " +
                       "IT.CODIG_EVENT, " +
                       "TP.DESCR_TIPEV, " +
                       "TP.EVVIN_TIPEV, " +
                       "TP.APLIC_PREVI, IT.TIPO_EVENT, F.TIPO_FOLHA, " +
                       "TP.APLIC_IPMA, RF.TPPRE_RESUM, RF.EMPRE_SERVI, " +
                       "SEC.DESCR_SECRE, F.SUBTP_FOLHA, " +
                       "RF.APOSE_ESPEC, RF.CODIG_RESUM, RF.BASE_INSS order by RF.EMPRE_SERVI, " +
                       "RF.CODIG_VINCU, SV.CODIG_CARGO, SV.FUNCA_SERVI, RF.SETOR_SERVI, IT.CODIG_EVENT, " +
                       "TP.DESCR_TIPEV, TP.EVVIN_TIPEV, TP.APLIC_PREVI, IT.TIPO_EVENT, F.TIPO_FOLHA";
            // The unit DataSet is released and the variable is reused for the main query's result.
            TDSsecr.Dispose();
            TDSsecr = null;
            TDSsecr = infoBD.ObjConexao.getDataSet(sqlCons, ref infoBD.Conn);

            // The WHERE taken from the final query. The per-unit summaries add an EMPRE_SERVI
            // condition to it, while the grand total uses it unchanged.
            string whereFecham = RelFecham.getWhere(sqlCons);
            bool cancRel = false;
            // Pipe-delimited list of CPFs already sent to the special retirement table, so each
            // CPF is added once even with several links.
            string CPF_Vinculos = "|";
            #region carrega estruturas
            double tValor;

            // Tabela_Resum holds the current unit's rows, Tabela_Resres holds every row for the
            // grand total, and Tabela_Resres2 collects each unit's printed summary results.
            DataTable Tabela_Resum = new DataTable();
            DataTable Tabela_Resres = new DataTable();
            DataTable Tabela_Resres2 = new DataTable();
            // Starts null and is passed by ref to every carrTblRes call, so what it holds is
            // shared by the per-unit and total tables.
            DataTable TDScdpv = null;
            DataTable TDSaposEsp = new DataTable();

            // idEmpresa and depOrigem hold the last processed row's unit code and name, so they
            // still point to the previous unit when a change is detected.
            int Contador = 0, countPgs = 0, idEmpresa = 0;
            string CodigVincu = "", depOrigem = "";
            #endregion
            // The same report object receives the per-unit summaries and the grand total through
            // RelFec.
            RPMReport Rel = new RPMReport("", false);
            Rel.LinTitulo = new[]
                                {
                                    "RESUMO DE EVENTOS - Periodo: " + edtData1.Text + "-" + edtData2.Text, titSubti
                                };
            // Ties the summaries to Rel and to the end date's month and year.
            RelFecham RelFec = new RelFecham(Rel, Funcoes.StrToDate(edtData2.Text).ToString("MM/yyyy"), 0);
            foreach (DataRow rows in TDSsecr.Tables[0].Rows)
            {
                // Called on each row with the total row count. A cancel leaves the loop, and the
                // report is then finished but not shown.
                if (utils.cancParada(TDSsecr.Tables[0].Rows.Count, true))
                {
                    cancRel = true;
                    break;
                }
                // Runs when CODIG_VINCU changes. On the first row CodigVincu is empty, so nothing
                // is counted yet.
                if (CodigVincu == "" || !CodigVincu.Equals(rows["CODIG_VINCU"].ToString()))
                {
                    if (!CodigVincu.Equals(""))
                    {
                        // Contador counts links over the whole report. countPgs counts links in
                        // the current budget unit and restarts at each unit.
                        Contador++;
                        countPgs++;
                        // idEmpresa still holds the previous row's unit. When it differs, the
                        // finished unit's summary is printed and its table cleared. Tabela_Resres
                        // keeps accumulating for the grand total.
                        if (!idEmpresa.ToString().Equals(rows["EMPRE_SERVI"].ToString()))
                        {
                            // Uses the previous unit's name and code, since both variables are
                            // updated only after this check.
                            ResRes frmRelResRes = RelFec.impResumo(Tabela_Resum, null,
                                                                   countPgs, "DA UN. ORCAMENTARIA", depOrigem, false,
                                                                   whereFecham + " and RF.EMPRE_SERVI = " + idEmpresa,
                                                                   false, null, null, false);
                            RelFecham.carrTblResRes(ref Tabela_Resres2, frmRelResRes);
                            countPgs = 0;
                            Tabela_Resum.Rows.Clear();
                        }
                    }
                }
                tValor = Funcoes.StrToCurr(rows["VALOR_EVENT"].ToString());
                // Every row goes into both the per-unit table and the grand-total table.
                RelFecham.carrTblRes(ref Tabela_Resum, ref TDScdpv, rows, mesFolha);
                RelFecham.carrTblRes(ref Tabela_Resres, ref TDScdpv, rows, mesFolha);
                CodigVincu = rows["CODIG_VINCU"].ToString();
                // A value that is not a number leaves idEmpresa at 0.
                int.TryParse(rows["EMPRE_SERVI"].ToString(), out idEmpresa);
                depOrigem = rows["DESCR_SECRE"].ToString();
                // Adds each CPF once. For example, with "|" and a first CPF, the list becomes
                // "|<cpf>|", so later links of that CPF fail the Contains check.
                if (APosEspe)
                    if (!CPF_Vinculos.Contains("|" + rows["CPF_SERVI"].ToString() + "|"))
                    {
                        // Receives the whole result table together with the CPF, so this one
                        // person's rows can be found there.
                        RelFecham.addTblAposEspInd(TDSsecr.Tables[0], rows["CPF_SERVI"].ToString(),
                            mesFolha, ref TDSaposEsp);
                        CPF_Vinculos += rows["CPF_SERVI"].ToString() + "|";
                    }
            }
            // Counts the last link, which the change test never closes.
            if (CodigVincu != "")
            {
                Contador++;
                countPgs++;
            }
            else if (TDSsecr.Tables[0].Rows.Count > 0) Contador = 999999999;
            TDSsecr = null;
            // Zero only when the query returned no rows.
            if (Contador > 0)
            {
                {
                    // Prints the summary of the last unit, which the loop leaves open.
                    ResRes frmRelResultad = RelFec.impResumo(Tabela_Resum, null, countPgs, "DA UN. ORCAMENTARIA",
                                                             depOrigem, false,
                                                             whereFecham + " and RF.EMPRE_SERVI = " + idEmpresa,
                                                             false, null, null, false);
                    RelFecham.carrTblResRes(ref Tabela_Resres2, frmRelResultad);
                }

                // The title lines are set again before the final summary, which prints the grand
                // total under the original heading.
                Rel.LinTitulo = new[]
                                    {
                                        "RESUMO DE EVENTOS - Periodo: " + edtData1.Text + "-" + edtData2.Text,
                                        titSubti
                                    };
                // The grand total across all units uses Tabela_Resres together with the per-unit
                // results gathered in Tabela_Resres2.
                RelFec.impResumo(Tabela_Resres, Tabela_Resres2, Contador, "DO RELATORIO", "", true, whereFecham, false,
                                 null, null, false);
                // The report is finished here whether or not it was cancelled. Only the display
                // below depends on cancRel.
                Rel.finalPag();
                utils.finalParada();
                // After a cancel, the report is closed but not shown.
                if (!cancRel)
                {
                    Rel.visualiza();
                    // The special retirement list is shown only after the report itself and only
                    // when it has rows.
                    if (TDSaposEsp.Rows.Count > 0 & APosEspe)
                        frmCargo.exbRelFunc(TDSaposEsp, "Aposentadoria especial");
                }
                TDSaposEsp.Dispose();
                RelFec = null;
                Rel = null;
            }
            else
            {
                utils.finalParada();
                MessageBox.Show("Relatorio sem dados!!!");
            }

            #endregion
        }

        /// <summary>
        /// Runs once when the form first appears. The date comes from the database through getData,
        /// not from the local clock.
        /// </summary>
        private void frmRelFolPer_Shown(object sender, EventArgs e)
        {
            DateTime dataHoje = Componentes.SYRELIN.Bases.Funcao.getData(
                new Componentes.SYRELIN.Bases.ExecBanco(infoBD.ObjConexao, ref infoBD.Conn));
            // Defaults the range to the current month from the database date, e.g. March 2012
            // gives 01/03/2012 to 31/03/2012.
            edtData1.Text =
                (Funcoes.StrToDate("01/" + dataHoje.ToString("MM/yyyy"))).
                    ToString("dd/MM/yyyy");
            // Adding one month to the first day and subtracting one day gives the month's last
            // day, which also handles February and 30-day months.
            edtData2.Text = (Funcoes.StrToDate(edtData1.Text).AddMonths(1).AddDays(-1)).
                ToString("dd/MM/yyyy");
        }
    }
}
