/*
 * Imports payroll summaries ("folhas") from XML files into the integration base, shows their
 * totals and events, and records budget reallocations ("remanejamentos") between
 * project/activities and UOs. On Shown, the dialog checks the base and lists the folhas. Entering
 * a folha row sets FUltFolClic and calls exibUOVinc, which builds the UO/subdivision totals and
 * then calls exibEvent. exibEvent runs again each time a totals row is entered. btnNovResum_Click
 * syncs one file into the base and then runs lancRemanAutom for each UO in it. btnNovReman_Click
 * saves manual or automatic reallocations through addRemanej and lancRemanAutom, and all of these
 * methods share FIntResum and FUltFolClic.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Componentes.SYRELIN.Bases;
using comum;
using Folha.classes;
using System.Linq;

namespace Folha.forms
{
    public partial class frmIntegContab : frmDialogo
    {
        // Integration base (PATH_INTEG_CONTAB) used by every tab.
        private Integ_Resumo FIntResum;
        // Code of this accounting installation; it prefixes the folha codes imported here
        // (setting COD_DA_CONTAB of the local configuration, 0 when absent).
        private int FCodDaContab = 0;
        // Folha whose details are on screen; 0 forces a reload on the next click.
        private int FUltFolClic = 0;
        // Grouping of the last payment/commitment build: "0" UO and subdivision, "1" grouped by UO.
        private string FUltOpcPgt = "0";
        /// <summary>
        /// Holds the commitment side of that grouping, with the same "0"/"1" values as FUltOpcPgt.
        /// </summary>
        private string FUltOpcEmp = "0";
        // Closing differences of the accounts, kept while the same folha is shown.
        private DataTable FTblEmpDif = null;

        public frmIntegContab()
        {
            InitializeComponent();
            // This one Integ_Resumo instance is the base for every query on the form.
            // btnNovResum_Click creates its own separate instance for writing.
            FIntResum = new Integ_Resumo(true);
            // When the setting is not a valid integer, int.TryParse writes 0, so a bad value acts
            // like an absent one.
            int.TryParse(utils.getVlrConfig(Application.StartupPath, "COD_DA_CONTAB", "0"), out FCodDaContab);
        }

        /// <summary>
        /// Creates the tables of the integration base that are missing, fixes the main
        /// project/activity of each UO and lists the folhas, going back to the last one used.
        /// </summary>
        private void frmIntegContab_Shown(object sender, EventArgs e)
        {
            // A null ExecBco means there is no usable base, so the dialog closes before any table
            // is touched.
            if (FIntResum.ExecBco == null)
            {
                Close();
                return;
            }
            utils.inicParada("Aguarde, verificando a base da integração...");
            // Each getClass call with true registers a table definition in FIntResum. The
            // definitions must all be there before criTblAutom and verCposAutom receive FIntResum
            // at the end of this block.
            FIntResum.getClassCta(true);
            FIntResum.getClassTipEvt(true);
            FIntResum.getClassSetor(true);
            FIntResum.getClassFolha(true);
            FIntResum.getClassUC(true);
            FIntResum.getClassUO(true);
            FIntResum.getClassPjAtvUO(true);
            FIntResum.getClassPrevid(true);
            FIntResum.getClassConfig(true);
            // getClassReman is called twice. The second argument false is the per-folha
            // reallocation table used by addRemanej, and true is the automatic-rule table that
            // btnNovReman_Click writes.
            FIntResum.getClassReman(true, false);
            FIntResum.getClassReman(true, true);
            FIntResum.getClassElemCta(true);
            FIntResum.getClassAmarrCta_Elem(true);
            FIntResum.getClassCta_FechDif(true);
            FIntResum.getClassPensao(true);
            // Missing tables are created first, so the column check that follows and
            // ajustCadPjAtvUO work on tables that exist.
            infoBD.criTblAutom(new SYRELINClassBD[] { FIntResum });
            infoBD.verCposAutom(new SYRELINClassBD[] { FIntResum });
            FIntResum.ajustCadPjAtvUO();
            utils.finalParada();

            listFolhas();
            // Goes back to the last folha used. With a single row the grid is already on it, so
            // positioning only happens when there are two or more rows.
            string ultFol = utils.getVlrConfig(Application.StartupPath, "UltFolha", "");
            if (!ultFol.Equals("") && listFol.Rows.Count > 1)
                utils.posDGV(listFol, "CODIG_FOLHA", ultFol);
        }

        /// <summary>
        /// Lists the folhas of the integration base, newest competence first.
        /// </summary>
        private void listFolhas()
        {
            // Resetting to 0 makes the next CellEnter on any folha reload its details, even if
            // that folha has the same code as the one shown before.
            FUltFolClic = 0;
            limpConsultas();
            listTotUOVinc.DataSource = null;
            listEvtos.DataSource = null;
            listPrevid.DataSource = null;
            // COMPE_FOLHA is stored as year followed by month (see the conversion in
            // btnNovResum_Click), so descending text order puts the newest competence first.
            DataSet ds = FIntResum.getDataSet("select CODIG_FOLHA, TITUL_FOLHA, COMPE_FOLHA, COMPE_CONTA, TIPO_FOLHA, STATU_FOLHA from INTEG_FOLHA order by COMPE_FOLHA desc, CODIG_FOLHA desc");
            listFol.DataSource = ds.Tables[0];
            listFol.Columns["CODIG_FOLHA"].HeaderText = "Código";
            listFol.Columns["CODIG_FOLHA"].Width = 80;
            listFol.Columns["TITUL_FOLHA"].HeaderText = "Título da folha";
            listFol.Columns["TITUL_FOLHA"].Width = 480;
            listFol.Columns["COMPE_FOLHA"].HeaderText = "Competência";
            listFol.Columns["COMPE_FOLHA"].Width = 100;
            listFol.Columns["COMPE_CONTA"].HeaderText = "Contabilização";
            listFol.Columns["COMPE_CONTA"].Width = 110;
            // These columns are hidden but stay in the grid, because listFol_CellEnter reads
            // STATU_FOLHA from the current row.
            listFol.Columns["TIPO_FOLHA"].Visible = false;
            listFol.Columns["STATU_FOLHA"].Visible = false;
            // With no folha listed, the delete and block buttons are disabled.
            btnExcResum.Enabled = listFol.Rows.Count > 0;
            btnBloqResum.Enabled = listFol.Rows.Count > 0;
            ds.Dispose();
        }

        /// <summary>
        /// Totals of the clicked folha per UO and subdivision, with a total line (no UO
        /// description) for each subdivision and one for the whole folha; also fills the
        /// previdence bases.
        /// </summary>
        private void exibUOVinc()
        {
            // The closing differences belong to the previous folha, so they are dropped when a new
            // one is shown.
            FTblEmpDif = null;
            utils.inicParada("Aguarde, montando os totais...");
            // The left joins keep summary rows whose UO or subdivision is not registered; their
            // descriptions come back empty. Ordering by subdivision and then UO lets the loop
            // below detect each group break by comparing with the previous row.
            string sql = "select RF.SETOR_SERVI, ST.DESCR_SETOR, RF.EMPRE_SERVI, SEC.DESCR_SECRE, RF.TIPO_EVENT, sum(RF.TOTAL_EVENT) as TOTAL " +
                         "from INTEG_RESUMO RF left join INTEG_SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE " +
                         "left join INTEG_SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR where RF.CODIG_FOLHA = @p0 " +
                         "group by RF.SETOR_SERVI, ST.DESCR_SETOR, RF.EMPRE_SERVI, SEC.DESCR_SECRE, RF.TIPO_EVENT " +
                         "order by RF.SETOR_SERVI, RF.EMPRE_SERVI";
            // @p0 is bound to FUltFolClic.
            DataTable tblRes = FIntResum.getTblParam(sql, FUltFolClic);
            DataTable tbl = new DataTable();
            tbl.Columns.Add("SETOR_SERVI");
            tbl.Columns.Add("DESCR_SETOR");
            tbl.Columns.Add("EMPRE_SERVI");
            tbl.Columns.Add("DESCR_SECRE");
            tbl.Columns.Add("VANTAGEM", typeof(double));
            tbl.Columns.Add("DESCONTO", typeof(double));
            tbl.Columns.Add("LIQUIDO", typeof(double));
            DataRow lin = null;
            DataRow linSet = null;
            double totVant = 0, totDesc = 0;
            // The query returns one row per UO and event type, so a UO usually arrives in
            // consecutive rows. Those rows are merged into one detail line.
            foreach (DataRow dr in tblRes.Rows)
            {
                // A new subdivision gets its total line right away, and lin is reset. The first UO
                // of the new subdivision therefore always gets its own line, even if its code
                // matches the last UO of the previous subdivision.
                if (linSet == null || !linSet["SETOR_SERVI"].ToString().Equals(dr["SETOR_SERVI"].ToString()))
                {
                    linSet = tbl.NewRow();
                    linSet["SETOR_SERVI"] = dr["SETOR_SERVI"].ToString();
                    linSet["DESCR_SETOR"] = "TOTAL " + dr["DESCR_SETOR"].ToString();
                    // An empty EMPRE_SERVI and DESCR_SECRE mark a total line. exibEvent then skips
                    // the UO filter, and listTotUOVinc_CellFormatting shows the row in bold.
                    linSet["EMPRE_SERVI"] = "";
                    linSet["DESCR_SECRE"] = "";
                    linSet["VANTAGEM"] = 0;
                    linSet["DESCONTO"] = 0;
                    linSet["LIQUIDO"] = 0;
                    tbl.Rows.Add(linSet);
                    lin = null;
                }
                // Opens a detail line when the UO changes within the same subdivision.
                if (lin == null || !lin["EMPRE_SERVI"].ToString().Equals(dr["EMPRE_SERVI"].ToString()))
                {
                    lin = tbl.NewRow();
                    lin["SETOR_SERVI"] = dr["SETOR_SERVI"].ToString();
                    lin["DESCR_SETOR"] = dr["DESCR_SETOR"].ToString();
                    lin["EMPRE_SERVI"] = dr["EMPRE_SERVI"].ToString();
                    // If the UO is not registered, its description falls back to "UO " plus the
                    // code, so the line is never empty and is never taken for a total.
                    lin["DESCR_SECRE"] = dr["DESCR_SECRE"].ToString().Equals("") ? "UO " + dr["EMPRE_SERVI"].ToString() : dr["DESCR_SECRE"].ToString();
                    lin["VANTAGEM"] = 0;
                    lin["DESCONTO"] = 0;
                    lin["LIQUIDO"] = 0;
                    // Detail rows go before the subdivision total.
                    tbl.Rows.InsertAt(lin, tbl.Rows.IndexOf(linSet));
                }
                double vlr = Funcoes.StrToCurr(dr["TOTAL"].ToString());
                // Any event type other than "D" counts as an advantage.
                string cpo = dr["TIPO_EVENT"].ToString().Equals("D") ? "DESCONTO" : "VANTAGEM";
                // Each amount is added to both its UO line and its subdivision total. For example,
                // V 1000 and D 300 for UO 10 leave 1000 and 300 on both lines.
                lin[cpo] = (double)lin[cpo] + vlr;
                linSet[cpo] = (double)linSet[cpo] + vlr;
                if (cpo.Equals("DESCONTO")) totDesc += vlr; else totVant += vlr;
            }
            tblRes.Dispose();
            // LIQUIDO is filled in one pass after all sums are done, for detail and total lines
            // alike. The example above gives 700.
            foreach (DataRow dr in tbl.Rows)
                dr["LIQUIDO"] = (double)dr["VANTAGEM"] - (double)dr["DESCONTO"];
            // The general total comes from the running sums, not from the lines. Its empty codes
            // make exibEvent show the whole folha, and it is only added when the folha has rows.
            if (tbl.Rows.Count > 0)
                tbl.Rows.Add("", "TOTAL GERAL", "", "", totVant, totDesc, totVant - totDesc);

            listTotUOVinc.DataSource = tbl;
            // SETOR_SERVI is hidden but still read by exibEvent to filter events.
            listTotUOVinc.Columns["SETOR_SERVI"].Visible = false;
            listTotUOVinc.Columns["EMPRE_SERVI"].HeaderText = "Cód.UO";
            listTotUOVinc.Columns["EMPRE_SERVI"].Width = 60;
            listTotUOVinc.Columns["DESCR_SECRE"].HeaderText = "Unidade Orçamentária";
            listTotUOVinc.Columns["DESCR_SECRE"].Width = 330;
            listTotUOVinc.Columns["DESCR_SETOR"].HeaderText = "Subdivisão";
            listTotUOVinc.Columns["DESCR_SETOR"].Width = 230;
            foreach (string col in new string[] { "VANTAGEM", "DESCONTO", "LIQUIDO" })
            {
                listTotUOVinc.Columns[col].DefaultCellStyle.Format = "N2";
                listTotUOVinc.Columns[col].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                listTotUOVinc.Columns[col].Width = 110;
            }
            listTotUOVinc.Columns["VANTAGEM"].HeaderText = "Vantagens";
            listTotUOVinc.Columns["DESCONTO"].HeaderText = "Descontos";
            listTotUOVinc.Columns["LIQUIDO"].HeaderText = "Líquido";

            // Previdence bases and employer amounts are summed for each guide type (TIPO_GPS) of
            // the same folha.
            sql = "select PR.TIPO_GPS, sum(PR.BASE_CALCU) as BASE_CALCU, sum(PR.VALOR_PATRO) as VALOR_PATRO from INTEG_PREVIDENCIA PR " +
                  "where PR.CODIG_FOLHA = @p0 group by PR.TIPO_GPS order by PR.TIPO_GPS";
            listPrevid.DataSource = FIntResum.getTblParam(sql, FUltFolClic);
            listPrevid.Columns["TIPO_GPS"].HeaderText = "Guia";
            listPrevid.Columns["TIPO_GPS"].Width = 45;
            listPrevid.Columns["BASE_CALCU"].HeaderText = "Base";
            listPrevid.Columns["BASE_CALCU"].DefaultCellStyle.Format = "N2";
            listPrevid.Columns["BASE_CALCU"].Width = 105;
            listPrevid.Columns["VALOR_PATRO"].HeaderText = "Patronal";
            listPrevid.Columns["VALOR_PATRO"].DefaultCellStyle.Format = "N2";
            listPrevid.Columns["VALOR_PATRO"].Width = 100;
            utils.finalParada();
            // Refreshes the event list for whichever totals row is now current.
            exibEvent();
        }

        /// <summary>
        /// Events of the UO and subdivision of the current totals line (a subdivision total shows
        /// all its UOs, the general total the whole folha). Discounts have no VANTAGEM value.
        /// </summary>
        private void exibEvent()
        {
            // With no current row, for example after an empty folha, the event grid is cleared.
            if (listTotUOVinc.CurrentRow == null)
            {
                listEvtos.DataSource = null;
                return;
            }
            // Both values are empty on the general total, and only the UO is empty on a
            // subdivision total. Each empty value drops its filter.
            string setor = listTotUOVinc.CurrentRow.Cells["SETOR_SERVI"].Value.ToString();
            string uo = listTotUOVinc.CurrentRow.Cells["EMPRE_SERVI"].Value.ToString();
            string sql = "select RF.CODIG_EVENT, EV.DESCR_TIPEV, EV.CONTA_EVENT, RF.TIPO_EVENT, sum(RF.TOTAL_EVENT) as TOTAL from INTEG_RESUMO RF " +
                         "left join INTEG_EVENTO EV on RF.CODIG_EVENT = EV.CODIG_TIPEV where RF.CODIG_FOLHA = @p0";
            // Each parameter is named after the list count before its value is added, so names
            // always match positions. The general total uses only @p0, a subdivision total adds
            // @p1 for the subdivision, and a detail line also gets @p2 for the UO.
            System.Collections.Generic.List<object> valores = new System.Collections.Generic.List<object> { FUltFolClic };
            if (!setor.Equals(""))
            {
                sql += " and RF.SETOR_SERVI = @p" + valores.Count;
                valores.Add(setor);
            }
            if (!uo.Equals(""))
            {
                sql += " and RF.EMPRE_SERVI = @p" + valores.Count;
                valores.Add(uo);
            }
            sql += " group by RF.CODIG_EVENT, EV.DESCR_TIPEV, EV.CONTA_EVENT, RF.TIPO_EVENT order by RF.TIPO_EVENT desc, RF.CODIG_EVENT";
            DataTable tblEvt = FIntResum.getTblParam(sql, valores.ToArray());
            // All columns are text. Amounts are formatted here with N2, and the side that does not
            // apply is left empty so only one of the two columns shows a value.
            DataTable tbl = new DataTable();
            tbl.Columns.Add("CODIG_EVENT");
            tbl.Columns.Add("DESCR_TIPEV");
            tbl.Columns.Add("CONTA_EVENT");
            tbl.Columns.Add("VANTAGEM");
            tbl.Columns.Add("DESCONTO");
            foreach (DataRow dr in tblEvt.Rows)
            {
                string vlr = Funcoes.StrToCurr(dr["TOTAL"].ToString()).ToString("N2");
                bool ehDesc = dr["TIPO_EVENT"].ToString().Equals("D");
                tbl.Rows.Add(dr["CODIG_EVENT"].ToString(), dr["DESCR_TIPEV"].ToString(), dr["CONTA_EVENT"].ToString(),
                             ehDesc ? "" : vlr, ehDesc ? vlr : "");
            }
            tblEvt.Dispose();
            listEvtos.DataSource = tbl;
            listEvtos.Columns["CODIG_EVENT"].HeaderText = "Evento";
            listEvtos.Columns["CODIG_EVENT"].Width = 60;
            listEvtos.Columns["DESCR_TIPEV"].HeaderText = "Descrição";
            listEvtos.Columns["DESCR_TIPEV"].Width = 300;
            listEvtos.Columns["CONTA_EVENT"].HeaderText = "Conta";
            listEvtos.Columns["CONTA_EVENT"].Width = 60;
            listEvtos.Columns["VANTAGEM"].HeaderText = "Vantagem";
            listEvtos.Columns["VANTAGEM"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            listEvtos.Columns["VANTAGEM"].Width = 110;
            listEvtos.Columns["DESCONTO"].HeaderText = "Desconto";
            listEvtos.Columns["DESCONTO"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            listEvtos.Columns["DESCONTO"].Width = 110;
        }

        private void btnNovResum_Click(object sender, EventArgs e)
        {
           DialogResult resp = DialogResult.Cancel;
           OpenFileDialog file = new OpenFileDialog();
           resp = file.ShowDialog();
           if (resp == DialogResult.OK)
           {
              DataSet Ds = new DataSet();
              try
              {
                // Any read failure, whatever the cause, is reported as an incompatible file and
                // the import stops.
                Ds.ReadXml(file.FileName);
              }
              catch
              {
                  Funcao.msgErroSimpl("O arquivo "+file.FileName+" é incompatível com a integração!");
                  file.Dispose();
                  return;
              }
             String Chave = "";
             // classe is a separate instance from FIntResum. It supplies the table objects of the
             // import, and it also serves as the summary-row object filled for each RESUMO row.
             SYRELINClassBD classe = new Integ_Resumo(true);
             SYRELINClassBD Cfg = ((Integ_Resumo)classe).getClassFolha(false);
             // The key is the installation code followed by the file's folha code, as text. For
             // example, installation 3 and folha 45 give "345", and installation 0 gives "045". If
             // the FOLHA table has no rows, the key stays empty and the import stops.
             if (Ds.Tables["FOLHA"].Rows.Count > 0) Chave = FCodDaContab.ToString()+Ds.Tables["FOLHA"].Rows[0]["CODIG_FOLHA"].ToString();
             Cfg.fieldByName("CODIG_FOLHA").Value = Chave;
             // setVlrObjChave is used as an existence test on the key throughout this method. A
             // folha already imported is rejected here.
             if (Cfg.setVlrObjChave()) { Funcao.msgErroSimpl("Essa folha já consta no sistema!"); Chave = ""; }
             if (Chave.Equals("")) return;
             //Integração
             string Model = "1";
             utils.inicParada("Aguarde, sincronizando as configurações...");
             SYRELINClassBD Cfgs = ((Integ_Resumo)classe).getClassConfig(false);
             // Every configuration row in the file is inserted, or updated when its key already
             // exists.
             foreach (DataRow Row in Ds.Tables["CONFIGURA"].Rows)   //Inclusão das Configs do resumo.
             {   utils.cancParada(Ds.Tables["CONFIGURA"].Rows.Count);
                 Funcao.setValueClassBD(Cfgs, Row);
                 if (!Cfgs.setVlrObjChave())
                     Cfgs.inserir();
                 else Cfgs.alterar();
             }
             // The setting is read after the sync, so a MODEL_INTEGR value that came in the file
             // takes effect.
             Cfgs.fieldByName("CAMPO_CONFI", false).Value = "MODEL_INTEGR";   //Pega o modelo de integração
            if (Cfgs.setVlrObjChave()) Model = Cfgs.fieldByName("VALOR_CONFI", false).Value.ToString();
            Cfgs = null;
            utils.finalParada();
            //UOs
            utils.inicParada("Aguarde, sincronizando as UOs...");
             SYRELINClassBD UO = ((Integ_Resumo)classe).getClassUO(false);
             // UOs are inserted or updated, and only new ones get SITUA_SECRE "1".
             foreach (DataRow Row in Ds.Tables["SECRETARIA"].Rows)                   //Inclusão de UO.
             {   utils.cancParada(Ds.Tables["SECRETARIA"].Rows.Count);
                 Funcao.setValueClassBD(UO, Row);
                 if (!UO.setVlrObjChave())
                 { UO.fieldByName("SITUA_SECRE").Value = "1"; UO.inserir(); }
                 else UO.alterar();
             }
            utils.finalParada();
             //Setores
             bool TerminouReg = false;
             SYRELINClassBD Setor;
             // Under model "1" the file's subdivisions are synced. Under any other model, the user
             // picks one UO and one subdivision, and every summary and previdence row is moved to
             // them.
             if (Model.Equals("1"))
             {
                 utils.inicParada("Aguarde, sincronizando as Subdivisões...");
                 Setor = ((Integ_Resumo)classe).getClassSetor(false);
                 foreach (DataRow Row in Ds.Tables["SETOR"].Rows)                   //Inclusão de Setor.
                 {   utils.cancParada(Ds.Tables["SETOR"].Rows.Count);
                     Funcao.setValueClassBD(Setor, Row);
                     if (!Setor.setVlrObjChave()) Setor.inserir();
                     else Setor.alterar();
                 }
                 Setor = null;
                 utils.finalParada();
             }
             else //Descobre se o Setor e a UO são adequados para o resumo que está sendo inscluído. no ST isso não acontece
             {
                 // With a single UO in the file, UO keeps the object last filled by the sync loop.
                 // The user is asked to choose only when the file has several UOs.
                 if (Ds.Tables["SECRETARIA"].Rows.Count > 1) UO = ((Integ_Resumo)classe).getConsUO(false, "");
                 Setor = ((Integ_Resumo)classe).getConsSetor("");
                 // Both choices need a non-null key. Otherwise, or if the user answers No to the
                 // confirmation (No is the default button), nothing more is imported.
                 if (!Funcao.chavNula(UO) && !Funcao.chavNula(Setor))
                 {
                    if(MessageBox.Show("Deseja mesmo incluir o resumo para\n"+"Unidade Orçamentária: "+UO.fieldByName("CODIG_SECRE").Value.ToString()+"-"+UO.fieldByName("DESCR_SECRE").Value.ToString()+"\n"+
                       "Subdivisão: "+Setor.fieldByName("DESCR_SETOR").Value.ToString()+"?","Sistemas Exemplo",MessageBoxButtons.YesNo,
                       MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)==DialogResult.No) TerminouReg = true;
                 }
               else { Funcao.msgErroSimpl("Informe corretamente a Unidade Orçamentária e a Subdivisão!"); TerminouReg = true; } 
             }
             //Cria a folha e o movimento
             if (!TerminouReg)
             {
                // Forces the details to reload for whichever folha is entered after the import.
                FUltFolClic = 0;
                SYRELINClassBD TipEvent = ((Integ_Resumo)classe).getClassTipEvt(false);
                utils.inicParada("Aguarde, adicionando o resumo...");
                foreach (DataRow Row in Ds.Tables["FOLHA"].Rows)                   //Inclusão das folhas.
                {
                  // The row is loaded once to probe the key. It is then reloaded and the key set
                  // again before the insert, so the folha is only inserted when its key is new.
                  Funcao.setValueClassBD(Cfg, Row);  //DataSet Folha
                  Cfg.fieldByName("CODIG_FOLHA").Value = Chave;
                  if (!Cfg.setVlrObjChave())
                  { 
                    Funcao.setValueClassBD(Cfg, Row);
                    Cfg.fieldByName("CODIG_FOLHA").Value = Chave;
                    // Competences come in month-then-year form. Characters 2–5 (year) are placed
                    // before characters 0–1 (month), so "ABCDEF" becomes "CDEFAB" and the folha
                    // list sorts by date.
                    if (!Row["COMPE_FOLHA"].ToString().Equals("")) Cfg.fieldByName("COMPE_FOLHA").Value = Row["COMPE_FOLHA"].ToString().Substring(2,4)+Row["COMPE_FOLHA"].ToString().Substring(0,2);
                    if (!Row["COMPE_CONTA"].ToString().Equals("")) Cfg.fieldByName("COMPE_CONTA").Value = Row["COMPE_CONTA"].ToString().Substring(2, 4) + Row["COMPE_CONTA"].ToString().Substring(0, 2);
                    Cfg.inserir();
                  }
                }
                //Resumo da Folha
                DataSet Evnt = ((Integ_Resumo)classe).getDataSet("select * from INTEG_EVENTO");
                // Both strings are pipe-delimited sets that start with "|", so a search for
                // "|code|" matches only whole codes. After codes 5 and 12 the set is "|5|12|", and
                // a check for 1 looks for "|1|", which does not match.
                string CodEvent = "|";
                string CtasEvent = "|";
                foreach (DataRow Row in Ds.Tables["RESUMO"].Rows)                   //Inclusão do resumo.
                {   utils.cancParada(Ds.Tables["RESUMO"].Rows.Count);

                    Funcao.setValueClassBD(classe, Row);
                    classe.fieldByName("CODIG_FOLHA").Value = Chave;
                    if (!Model.Equals("1"))
                    {
                        classe.fieldByName("EMPRE_SERVI", false).Value = UO.fieldByName("CODIG_SECRE", false).Value.ToString();
                        classe.fieldByName("SETOR_SERVI", false).Value = Setor.fieldByName("CODIG_SETOR", false).Value.ToString();
                    }
                    // The file's VALOR_EVENT becomes the TOTAL_EVENT summed by the totals queries.
                    classe.fieldByName("TOTAL_EVENT").Value = Row["VALOR_EVENT"].ToString();
                    classe.inserir();
                    // Only the first summary row of each event code registers or updates that
                    // event.
                    if (!CodEvent.Contains("|" + Row["CODIG_EVENT"].ToString() + "|")) //Integração somente os eventos que não foram feitos.
                    {   //Integração do evento
                        // Cleared first so that a new event whose EVVIN_TIPEV has no mapping gets
                        // an empty account instead of the previous event's account.
                        TipEvent.fieldByName("CONTA_EVENT").Value = "";
                        DataRow linha = utils.getLinhaTBL(Evnt.Tables[0],"CODIG_TIPEV", Row["CODIG_EVENT"].ToString());
                        // An event not yet in INTEG_EVENTO is inserted, and its account is chosen
                        // from EVVIN_TIPEV: 30→2, 6→10, 8 or 27→8, 10 or 50→9, 7 or 15→3, 20→4,
                        // and empty for any other value.
                        if (linha == null) //Integração do evento de ReterOP
                        {
                            TipEvent.fieldByName("CODIG_TIPEV").Value = Row["CODIG_EVENT"].ToString();
                            TipEvent.fieldByName("EVVIN_TIPEV").Value = Row["EVVIN_TIPEV"].ToString();
                            TipEvent.fieldByName("DESCR_TIPEV").Value = Row["DESCR_EVENT"].ToString();
                            if (Row["EVVIN_TIPEV"].ToString().Equals("30"))TipEvent.fieldByName("CONTA_EVENT").Value = "2";
                            else if (Row["EVVIN_TIPEV"].ToString().Equals("6")) TipEvent.fieldByName("CONTA_EVENT").Value = "10";
                            else if (Row["EVVIN_TIPEV"].ToString().Equals("8") || Row["EVVIN_TIPEV"].ToString().Equals("27")) TipEvent.fieldByName("CONTA_EVENT").Value = "8";
                            else if (Row["EVVIN_TIPEV"].ToString().Equals("10") || Row["EVVIN_TIPEV"].ToString().Equals("50")) TipEvent.fieldByName("CONTA_EVENT").Value = "9";
                            else if (Row["EVVIN_TIPEV"].ToString().Equals("7") || Row["EVVIN_TIPEV"].ToString().Equals("15")) TipEvent.fieldByName("CONTA_EVENT").Value = "3";
                            else if (Row["EVVIN_TIPEV"].ToString().Equals("20")) TipEvent.fieldByName("CONTA_EVENT").Value = "4";
                            TipEvent.inserir();
                            // The event's account joins the set of accounts touched by this folha.
                            // That set later limits the automatic reallocations.
                            if (!CtasEvent.Contains("|" + TipEvent.fieldByName("CONTA_EVENT", false).Value?.ToString() + "|"))
                                CtasEvent = CtasEvent + TipEvent.fieldByName("CONTA_EVENT", false).Value?.ToString() + "|"; //Se ainda não foi adicionada envia
                        }
                        else
                        {
                            // A known event is updated only when its description or EVVIN_TIPEV
                            // differs from the file. Single quotes are doubled because the values
                            // are placed inside SQL literals.
                            if (!linha["DESCR_TIPEV"].ToString().Equals(Row["DESCR_EVENT"].ToString()) || !linha["EVVIN_TIPEV"].ToString().Equals(Row["EVVIN_TIPEV"].ToString()))
                                TipEvent.ExecBco.alterBD("update INTEG_EVENTO set DESCR_TIPEV = '" + Row["DESCR_EVENT"].ToString().Replace("'", "''") + "', EVVIN_TIPEV = '" + Row["EVVIN_TIPEV"].ToString().Replace("'", "''") + "' where CODIG_TIPEV = '" + Row["CODIG_EVENT"].ToString().Replace("'", "''") + "'");
                            // A known event keeps its registered account, and that account is
                            // recorded in the same way.
                            if (!CtasEvent.Contains("|" + linha["CONTA_EVENT"].ToString() + "|"))
                                CtasEvent = CtasEvent + linha["CONTA_EVENT"].ToString() + "|"; //Se ainda não foi adicionada envia
                        }
                        CodEvent = CodEvent + Row["CODIG_EVENT"].ToString() + "|";    //Anota os eventos inseridos.

                    }
                }
                Evnt.Dispose();
                  utils.finalParada();
                //Previdência
                 utils.inicParada("Aguarde, sincronizando a Previdência...");
                 SYRELINClassBD CfgPrev = ((Integ_Resumo)classe).getClassPrevid(false);
                 // Previdence rows are always inserted under the new key. Under a model other than
                 // "1", they also take the chosen UO and subdivision.
                 foreach (DataRow Row in Ds.Tables["PREVIDENCIA"].Rows)            //Inclusão de Previdencia.
                 {   utils.cancParada(Ds.Tables["PREVIDENCIA"].Rows.Count);
                     Funcao.setValueClassBD(CfgPrev, Row);
                     CfgPrev.fieldByName("CODIG_FOLHA").Value = Chave;
                     if (!Model.Equals("1"))
                     {
                         CfgPrev.fieldByName("EMPRE_SERVI", false).Value = UO.fieldByName("CODIG_SECRE", false).Value.ToString();
                         CfgPrev.fieldByName("SETOR_SERVI", false).Value = Setor.fieldByName("CODIG_SETOR", false).Value.ToString();
                     }
                     CfgPrev.inserir();
                 }
                 utils.finalParada();

                //Pensões
                utils.inicParada("Aguarde, sincronizando as Pensões...");
                 SYRELINClassBD CfgPensao = ((Integ_Resumo)classe).getClassPensao(false);
                // PENSAO is the only table of the file whose presence is checked before use.
                if (Ds.Tables["PENSAO"] != null)
                {
                    foreach (DataRow Row in Ds.Tables["PENSAO"].Rows)                 //Inclusão de Pensao.
                    {
                        utils.cancParada(Ds.Tables["PENSAO"].Rows.Count);
                        Funcao.setValueClassBD(CfgPensao, Row);
                        CfgPensao.fieldByName("CODIG_FOLHA").Value = Chave;
                        CfgPensao.inserir();
                    }
                }
                utils.finalParada();

                //Remanejamentos Automáticos
                  utils.inicParada("Aguarde os remanejamentos automaticos...");
                  // The automatic rules run for each UO in the file, limited to the accounts
                  // gathered in CtasEvent.
                  foreach (DataRow Row in Ds.Tables["SECRETARIA"].Rows) //Processa o remanejamento automático.
                  {
                      utils.cancParada(Ds.Tables["SECRETARIA"].Rows.Count);
                      lancRemanAutom(comum.Funcoes.StrToInt(Row["CODIG_SECRE"].ToString()), comum.Funcoes.StrToInt(Chave), CtasEvent);
                  }
                  utils.finalParada();
                  // The list is rebuilt, and the grid is positioned on the new folha when there
                  // are two or more rows.
                  listFolhas();
                  if (listFol.Rows.Count > 1) utils.posDGV(listFol,"CODIG_FOLHA", Chave);
                }
           Ds.Dispose();
           }
           file.Dispose();
        }

        private void listTotUOVinc_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
           // Entering any cell of the totals grid shows the events of that row's UO and
           // subdivision.
           exibEvent();
        }
        private void listTotUOVinc_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
          // Total lines, which have an empty DESCR_SECRE, are drawn in bold.
          if (listTotUOVinc.Columns[e.ColumnIndex].Name.ToUpper() == "DESCR_SECRE" &&
             e.Value != null)
             if (e.Value.ToString() == "")
                listTotUOVinc.Rows[e.RowIndex].DefaultCellStyle.Font = new Font(listTotUOVinc.Font, FontStyle.Bold);
        }
        /// <summary>
        /// Clearing the columns makes each of these grids rebuild its columns on its next fill.
        /// </summary>
        private void limpConsultas()
        {
            listPjtAtv_UO.Columns.Clear();
            listReman.Columns.Clear();
            listUnPgto.Columns.Clear();
            listVantPgto.Columns.Clear();
            listResPgtoUC.Columns.Clear();
            listUnEmpen.Columns.Clear();
            listVantEmpen.Columns.Clear();
            listDescEmpen.Columns.Clear();
        }

        private void listFol_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Status "2" disables deletion and turns the button into the unblock action. Every
            // other status offers blocking, shown in red.
            btnExcResum.Enabled = !listFol.CurrentRow.Cells["STATU_FOLHA"].Value.ToString().Equals("2");
            if (listFol.CurrentRow.Cells["STATU_FOLHA"].Value.ToString().Equals("2"))
            {
                btnBloqResum.Text = "Desbloquear o Resumo";
                btnBloqResum.ForeColor = Color.Black;
            }
            else
            {
                btnBloqResum.Text = "Bloquear o Resumo";
                btnBloqResum.ForeColor = Color.Red;
            }
            // Totals are rebuilt only when a different folha is entered, so moving between cells
            // of the same row does not query again.
            if (FUltFolClic != comum.Funcoes.StrToInt(listFol.CurrentRow.Cells["CODIG_FOLHA"].Value.ToString()))
            {
                limpConsultas();
                FUltFolClic = comum.Funcoes.StrToInt(listFol.CurrentRow.Cells["CODIG_FOLHA"].Value.ToString());
                exibUOVinc();
             }
        }

        //Processa o remanejamento automático de despesa
        private void lancRemanAutom(int UO, int chavFolha, string ctqsQPassou) 
        {
            // The join keeps only rules whose project/activity is registered for that UO. Rows
            // with PRINC_PJATV "1" are then chosen below.
            string queTbl = "select RA.*, PJATUO.CODIG_SECRE, PJATUO.PRINC_PJATV from INTEG_REM_AUTOM RA join INTEG_PRJATIV_UO PJATUO " +
                "on RA.CODIG_PJATV = PJATUO.CODIG_PJATV and RA.EMPRE_SERVI = PJATUO.CODIG_SECRE ";
            // A UO of 0 or less leaves the rules of all UOs in the query.
            if (UO > 0) queTbl = queTbl + " where PJATUO.CODIG_SECRE = '" + UO.ToString() + "'";
            DataSet consPjtAtivoRemA = FIntResum.getDataSet(queTbl);
            DataTable merge = new DataTable();
            merge.Columns.Add("CODIG_PJATV");
            merge.Columns.Add("EMPRE_SERVI");
            merge.Columns.Add("SETOR_SERVI");
            merge.Columns.Add("CODIG_CONTA");
            merge.Columns.Add("PJATV_DESTI");
            merge.Columns.Add("SECRE_DESTI");
            merge.Columns.Add("SETOR_DESTI");
            
            DataSet dtSTBD = FIntResum.getDataSet("select CODIG_SETOR from INTEG_SETOR");
            bool jaPassei = false;
            foreach (DataRow Row in consPjtAtivoRemA.Tables[0].Rows)
            {
                // With a non-empty account list, rules for accounts outside it are skipped. With
                // "", as from btnNovReman_Click, jaPassei stays false and every rule passes.
                if (!ctqsQPassou.Equals(""))
                    jaPassei = !ctqsQPassou.Contains("|"+Row["CODIG_CONTA"].ToString()+"|");
                if (!jaPassei)
                {
                    if (Row["PRINC_PJATV"].ToString().Equals("1"))
                    {
                        // A rule with a subdivision greater than 0 gives one reallocation.
                        // Subdivision 0 stands for all subdivisions, so it gives one row for each
                        // subdivision in INTEG_SETOR, with that subdivision as both origin and
                        // destination. With three subdivisions, three rows are made.
                        if (comum.Funcoes.StrToInt(Row["SETOR_SERVI"].ToString()) > 0)
                            merge.Rows.Add(new object[] { Row["CODIG_PJATV"].ToString(), Row["CODIG_SECRE"].ToString(), Row["SETOR_SERVI"].ToString(), Row["CODIG_CONTA"].ToString(),
                               Row["PJATV_DESTI"].ToString(), Row["SECRE_DESTI"].ToString(), Row["SETOR_DESTI"].ToString()});
                        else //Vincula com todos os setores da UO
                        {
                            foreach (DataRow rw in dtSTBD.Tables[0].Rows)
                                merge.Rows.Add(new object[] { Row["CODIG_PJATV"].ToString(), Row["CODIG_SECRE"].ToString(), rw["CODIG_SETOR"].ToString(), Row["CODIG_CONTA"].ToString(),
                                                 Row["PJATV_DESTI"].ToString(), Row["SECRE_DESTI"].ToString(), rw["CODIG_SETOR"].ToString()});
                        }
                    }
                }
            }
            // Each row becomes a per-folha reallocation, marked automatic, with value 0.
            foreach (DataRow Row in merge.Rows)
              addRemanej(chavFolha.ToString(), Row["CODIG_PJATV"].ToString(), Row["EMPRE_SERVI"].ToString(), Row["SETOR_SERVI"].ToString(), Row["CODIG_CONTA"].ToString(),
                         Row["PJATV_DESTI"].ToString(), Row["SECRE_DESTI"].ToString(), Row["SETOR_DESTI"].ToString(), true, 0.0);
            merge.Dispose();
            consPjtAtivoRemA.Dispose();
        }
        private void msgAcaoDesconf() 
        {
           Funcao.msgErroSimpl("Nenhum Projeto/Atividade foi identificado no sistema. Favor efetuar a configuração.");
        }

        /// <summary>
        /// Writes one per-folha reallocation. Subdivision codes are converted to integers, and
        /// AUTOM_REMAN is "1" for automatic and "2" otherwise. If the key already exists, nothing
        /// is written, so running it again for the same key leaves the existing row unchanged.
        /// </summary>
        private void addRemanej(string chavFolha, string pjAtivOrig, string uoOrig, string setOrig, string codCta, string pjAtivDest, string uoDest, string setDest, bool ehAutom, double valor) 
        { //Passa tudo como texto, verdadeiro se for automático.
          SYRELINClassBD linha = FIntResum.getClassReman(false, false);
          linha.fieldByName("CODIG_FOLHA", false).Value = chavFolha.ToString();
          linha.fieldByName("CODIG_PJATV", false).Value = pjAtivOrig;
          linha.fieldByName("EMPRE_SERVI", false).Value = uoOrig;
          linha.fieldByName("SETOR_SERVI", false).Value = comum.Funcoes.StrToInt(setOrig);
          linha.fieldByName("CODIG_CONTA",false).Value = codCta;
          linha.fieldByName("PJATV_DESTI", false).Value = pjAtivDest;
          linha.fieldByName("SECRE_DESTI", false).Value = uoDest;
          linha.fieldByName("SETOR_DESTI", false).Value = comum.Funcoes.StrToInt(setDest);
          if (ehAutom) linha.fieldByName("AUTOM_REMAN", false).Value = "1";
          else linha.fieldByName("AUTOM_REMAN", false).Value = "2";
          linha.fieldByName("VALOR_REMAN", false).Value = valor.ToString();
          if (!linha.setVlrObjChave()) linha.inserir();
          linha = null;
        }

        private void btnNovReman_Click(object sender, EventArgs e)
        {
            //Verifica se há configuração de projeto/atividade
            if (listPjtAtv_UO.Rows.Count == 0) msgAcaoDesconf();
            else
            {
                listReman.Focus();
                frmOpcoes3 frm = new frmOpcoes3();
                frm.rbOpcao_1.Text = "Remanejamento individual de lançamento da Folha selecionada";
                frm.rbOpcao_2.Text = "Remanejamentos múltiplos de lançamentos da Folha selecionada";
                frm.rbOpcao_3.Text = "Automático (será lançado automaticamente em todos os meses)";
                DialogResult resp = frm.ShowDialog();
               if (resp == DialogResult.OK)
               {
                    bool ehAutomatico = frm.rbOpcao_3.Checked;
                    bool ehMassa = frm.rbOpcao_2.Checked;
                    // dadosMassa starts as an empty copy of the current entries' columns and only
                    // receives the entries that can be reallocated.
                    DataTable dadosCPO = utils.getTblDGV(listRPMLctoAtual);
                    DataTable dadosMassa = dadosCPO.Clone();
                    DataSet dtStBD = FIntResum.getDataSet("select * from INTEG_CTA");
                    int qtProbCta = 0;
                    foreach (DataRow Linha in dadosCPO.Rows)
                    {
                        // The code is normalized through StrToIntDef before the lookup. For
                        // example, "007" is looked up as "7", and a non-numeric code as "0".
                        DataRow linhaCta = utils.getLinhaTBL(dtStBD.Tables[0], "CODIG_CONTA", comum.Funcoes.StrToIntDef(Linha["CODIGO"].ToString(), 0).ToString());
                        if (linhaCta != null)
                        {
                           // Entries whose account exists go forward only with a positive SALDO.
                           // Entries with no matching account are counted instead.
                           if (comum.Funcoes.StrToCurr(Linha["SALDO"].ToString()) > 0) dadosMassa.ImportRow(Linha);
                        }
                        else qtProbCta = qtProbCta + 1;
                    }
                    dtStBD.Dispose();
                    // The warning about entries without an account is shown only for multiple
                    // reallocations.
                    if (ehMassa && qtProbCta > 0) Funcao.msgErroSimpl("Existe(m) " + qtProbCta.ToString()+" lançamento(s) sem a conta correspondente e não poderão ser remanejados! Caso queira criar a conta, selecione a aba configurações/Contas e eventos!");
                    // The origin is the project/activity, UO and subdivision of the row currently
                    // selected in listPjtAtv_UO.
                    int PjAtivOrig = comum.Funcoes.StrToInt(listPjtAtv_UO.CurrentRow.Cells["CODIG_PJATV"].Value.ToString());
                    int UOOrig = comum.Funcoes.StrToInt(listPjtAtv_UO.CurrentRow.Cells["EMPRE_SERVI"].Value.ToString());
                    int SetorOrig = comum.Funcoes.StrToInt(listPjtAtv_UO.CurrentRow.Cells["SETOR_SERVI"].Value.ToString());
                    frmIntReman remanejamento = new frmIntReman(FIntResum, dadosMassa, PjAtivOrig, UOOrig, SetorOrig, ehAutomatico, ehMassa);
                    remanejamento.lblUOOrigem.Text = "Origem: " + comum.Funcoes.FmtPjtAtiv(PjAtivOrig.ToString()) + " " + UOOrig.ToString() + " " + listPjtAtv_UO.CurrentRow.Cells["DESCR_SECRE"].Value.ToString()
                                                   + "-" + listPjtAtv_UO.CurrentRow.Cells["DESCR_SETOR"].Value.ToString();
                    if (remanejamento.ShowDialog() == DialogResult.OK)
                        {
                             if (MessageBox.Show("Confirma o remanejamento?", "Sistemas Exemplo", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                             {
                                if (ehMassa)
                                {
                                    // TIPO is copied from the original entries by CODIGO, and the
                                    // rows are rebuilt in TIPO order, so the reallocations are
                                    // written grouped by type.
                                    remanejamento.TblLctMassa.Columns.Add("TIPO");
                                    foreach (DataRow Row in remanejamento.TblLctMassa.Rows)
                                    {
                                        DataRow linha = utils.getLinhaTBL(dadosCPO, "CODIGO", Row["CODIGO"].ToString());
                                        Row["TIPO"] = linha["TIPO"].ToString();
                                    }
                                    remanejamento.TblLctMassa.DefaultView.Sort = "TIPO";
                                    remanejamento.TblLctMassa = remanejamento.TblLctMassa.DefaultView.ToTable();
                                    foreach (DataRow Row in remanejamento.TblLctMassa.Rows)
                                    {
                                        DataRow aux = utils.getLinhaTBL(dadosCPO, "CODIGO", Row["CODIGO"].ToString());
                                        // Each entry is reallocated for its full SALDO, keeping
                                        // the origin subdivision as the destination. The folha key
                                        // is the CODIG_FOLHA held in FIntResum's own fields.
                                        addRemanej(FIntResum.fieldByName("CODIG_FOLHA", false).Value.ToString(), PjAtivOrig.ToString(), UOOrig.ToString(), SetorOrig.ToString(),
                                           Row["CODIGO"].ToString(), remanejamento.edtCodPjAtiv.Text, remanejamento.edtUODest.Text, SetorOrig.ToString(), false, comum.Funcoes.StrToCurr(aux["SALDO"].ToString()));
                                    }
                                }
                                else if (ehAutomatico) //Vincula tudo para todos os setores.
                                {
                                    // The automatic rule goes into the rule table with subdivision
                                    // 0 on both sides, and lancRemanAutom expands 0 to every
                                    // subdivision. An existing rule with the same key is left
                                    // unchanged.
                                    SYRELINClassBD linha = FIntResum.getClassReman(false, true);
                                    linha.fieldByName("CODIG_PJATV", false).Value = PjAtivOrig.ToString();
                                    linha.fieldByName("EMPRE_SERVI", false).Value = UOOrig.ToString();
                                    linha.fieldByName("SETOR_SERVI", false).Value = 0;
                                    linha.fieldByName("CODIG_CONTA", false).Value = remanejamento.edtCodCta.Text;
                                    linha.fieldByName("PJATV_DESTI", false).Value = remanejamento.edtCodPjAtiv.Text;
                                    linha.fieldByName("SECRE_DESTI", false).Value = remanejamento.edtUODest.Text;
                                    linha.fieldByName("SETOR_DESTI", false).Value = 0;
                                    if (!linha.setVlrObjChave()) linha.inserir();
                                    linha = null;
                                }
                                else addRemanej(FIntResum.fieldByName("CODIG_FOLHA", false).Value.ToString(),PjAtivOrig.ToString(),UOOrig.ToString(),SetorOrig.ToString(), remanejamento.edtCodCta.Text,
                                                remanejamento.edtCodPjAtiv.Text, remanejamento.edtUODest.Text, SetorOrig.ToString(), false, comum.Funcoes.StrToCurr(remanejamento.edtValor.Text));
                                // The new rule is applied at once to the folha in FIntResum, with
                                // an empty account list so no account filter is used.
                                if (ehAutomatico) lancRemanAutom(comum.Funcoes.StrToInt(UOOrig.ToString()), comum.Funcoes.StrToInt(FIntResum.fieldByName("CODIG_FOLHA", false).Value.ToString()), "");
                                // The project/activity list is rebuilt and positioned back on the
                                // origin. The reallocations and current entries are then reloaded,
                                // because those grids depend on that selection.
                                listPjtAtv_UO.Columns.Clear();
                                exibPjtAtv_UO();
                                utils.posDGVMulCpo(listPjtAtv_UO,new string[]{"CODIG_PJATV","EMPRE_SERVI"},new string[]{PjAtivOrig.ToString(),UOOrig.ToString()});
                                DataTable tblRef = null;
                                carrRemanej(ref tblRef, false);
                                listUnPgto.Columns.Clear();
                                listUnEmpen.Columns.Clear();
                                exibListLctoAtual();
                             }
                          }
                   dadosCPO.Dispose();
                   dadosMassa.Dispose();
                   remanejamento.Dispose();
                }
                frm.Dispose();
            }
        }
        /// <summary>
        /// Builds a label from field/value pairs, using only EMPRE_SERVI and SETOR_SERVI. For
        /// example, the fields {EMPRE_SERVI, SETOR_SERVI} with values {"10","2"}, where subdivision
        /// 2 is described "X", give "UO: 10-X ". A subdivision not found in the INTEG_SETOR table
        /// of dsTblsCons shows its code instead.
        /// </summary>
        private string getTxtCpoRem(DataSet dsTblsCons, string[]cpos, string[]vlrsCpo)
        { //Nesta função limita a mostrar os campos: EMPRE_SERVI, SETOR_SERVI
          string Texto = "";
          for (int i = 0; i < cpos.Length; i++)
          {
            if (cpos[i].Equals("EMPRE_SERVI")) Texto = Texto + "UO: " + vlrsCpo[i];
            else if (cpos[i].Equals("SETOR_SERVI")) { DataRow linha = utils.getLinhaTBL(dsTblsCons.Tables["INTEG_SETOR"], "CODIG_SETOR", vlrsCpo[i]); if (linha != null) Texto = Texto + "-" + linha["DESCR_SETOR"].ToString() + " "; else Texto = Texto + "-" + vlrsCpo[i]; }
          }
          return Texto;
        }
    }
}
