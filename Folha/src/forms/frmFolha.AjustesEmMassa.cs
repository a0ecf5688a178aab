/*
 * Event handlers of the payroll form for batch adjustments on the current payroll folha. They
 * rescale the base salary by days for a filtered group, print a custom payroll from a CPF file,
 * and send payslips by e-mail. They also copy payroll items into fixed events, partly process
 * active links that are not yet in the payroll, and list filtered employees. Several handlers
 * first offer the selection saved in memory by the main form (getXMLMemor with getTitMatrChec)
 * before falling back to a query. The long loops run between utils.inicParada and
 * utils.finalParada and call cancParada on each row.
 */
using Folha.classes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Folha.forms {
public partial class frmFolha : frmPadrao {

   #region Inicialização

   #region frmFolha

   /// <summary>
   /// The filter dialog is reduced to the tabs that apply, and nothing runs unless it returns OK
   /// with a non-empty where clause.
   /// </summary>
   private void btnAjusRefSB_Click(object sender, EventArgs e) {
      frmFilAvancado frmFil = new frmFilAvancado(infoBD.frmPrin.AuxFiltAvanc, "1");
      frmFil.tabControl1.TabPages.Remove(frmFil.tabTipEv);
      frmFil.tabControl1.TabPages.Remove(frmFil.tabAfast);
      frmFil.ChBxApenAtiv.Visible = false;
      if (frmFil.ShowDialog() == DialogResult.OK) {
         if (!infoBD.frmPrin.AuxFiltAvanc.SqlWher.Equals("")) {
            string strDias = "30";
            strDias = utils.inputQuery("Informe a quantidade de dias:", strDias, false);
            double dDias = 0;
            // A non-numeric answer parses as 0 and, like any value of 0 or less, ends the handler;
            // more than 30 days is refused.
            double.TryParse(strDias, out dDias);
            if (dDias <= 0) { return; }
            if (dDias > 30) {
               MessageBox.Show("A Quantidade de dias não poderá ultrapassar 30!!!");
            } else {
               string sql;
               double nSalFer;
               // isMagis is false only for the one CNPJ compared here, and only that branch
               // prompts for the two event codes (defaults 425 and 426) added below.
               bool isMagis = !Empresa.Cnpj.Equals("22980999000115");
               int codEvTotal = 0, codEvSepar = 0;
               strDias = "425";
               if (!isMagis) {
                  strDias = utils.inputQuery("Informe o código do evento de férias magistério:", strDias, false);
                  codEvTotal = comum.Funcoes.StrToInt(strDias);
                  strDias = "426";
                  strDias = utils.inputQuery("Informe o código do evento de 1/3 férias mag.:", strDias, false);
                  codEvSepar = comum.Funcoes.StrToInt(strDias);
               }
               utils.inicParada("AGUARDE, ajustando o salário base...");
               // The base-salary event is the first type with EVVIN_TIPEV '1', or 0 when there is
               // none.
               sql = "select CODIG_TIPEV from TIPO_EVENTO where EVVIN_TIPEV = '1'";
               int codEvSaBa = 0;
               DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
               if (ds.Tables[0].Rows.Count > 0) {
                  int.TryParse(ds.Tables[0].Rows[0][0].ToString(), out codEvSaBa);
               }
               ds.Dispose();
               ds = null;
               // Selects the summaries of this payroll that have item 1. The joins expose the
               // aliases SV, S, SC, SEC, ST, FC and TP so that the advanced filter's where clause
               // can reference them.
               sql = "select SV.HORIS_SERVI, SV.QTHOR_MES, RF.CODIG_VINCU, RF.CODIG_RESUM" +
                " from RESUMO_FOLHA RF" +
                " join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU" +
                " join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM" +
                " join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV" +
                " join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO" +
                " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI" +
                " join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO" +
                " join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE" +
                " join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR" +
                " where RF.CODIG_FOLHA = " + folha.Chave.Value.ToString() +
                " and IT.CODIG_EVENT = 1" +
                " and " + infoBD.frmPrin.AuxFiltAvanc.SqlWher;
               ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
               // Kept for the whole loop only to add events through inclEvtFol, and disposed after
               // it.
               frmLancEvtEmMassa frmLancEv = new frmLancEvtEmMassa(folha, false);
               foreach (DataRow row in ds.Tables[0].Rows) {
                  if (utils.cancParada(ds.Tables[0].Rows.Count)) { break; }
                  nSalFer = dDias;
                  double nSalX = 0;
                  double.TryParse(row["QTHOR_MES"].ToString(), out nSalX);
                  // For hour-based links (HORIS_SERVI "1") the value becomes monthly hours / 30 ×
                  // days, so 180 hours and 15 days give 6 × 15 = 90. Other links get the day count
                  // itself.
                  if (row["HORIS_SERVI"].ToString().Equals("1")) {
                     nSalFer = (nSalX / 30) * dDias;
                  }
                  if (isMagis) {
                     // After updating the base value, the summary's events are reloaded and
                     // recalculated for that link.
                     updSaBase(nSalFer, codEvSaBa, comum.Funcoes.StrToInt(row["CODIG_RESUM"].ToString()));
                     carrListEvtos(true, row["CODIG_RESUM"].ToString());
                     atuaEvent(row["CODIG_VINCU"].ToString(), row["CODIG_RESUM"].ToString(), false, folha);
                  } else {
                     Ferias fer = new Ferias();
                     fer.CodVincu.Value = row["CODIG_VINCU"].ToString();
                     // Applies only to links for which tevFerAdd holds for the exercise on screen,
                     // and the two events are added only when updSaBase reports success.
                     if (fer.tevFerAdd(comum.Funcoes.StrToInt(edtExercicio.Value.ToString()))) {
                        if (updSaBase(nSalFer, codEvSaBa, comum.Funcoes.StrToInt(row["CODIG_RESUM"].ToString()))) {
                           frmLancEv.inclEvtFol(codEvTotal, "0", 0, row["CODIG_VINCU"].ToString());
                           frmLancEv.inclEvtFol(codEvSepar, "0", 0, row["CODIG_VINCU"].ToString());
                           carrListEvtos(true, row["CODIG_RESUM"].ToString());
                           atuaEvent(row["CODIG_VINCU"].ToString(), row["CODIG_RESUM"].ToString(), false, folha);
                        }
                     }
                     fer = null;
                  }
               }
               frmLancEv.Dispose();
               frmLancEv = null;
               ds.Dispose();
               ds = null;
               utils.finalParada();
            }
         }
      }
   }

   private void button3_Click(object sender, EventArgs e) {
      OpenFileDialog ofd = new OpenFileDialog();
      ofd.FileName = "ListaCpf.csv";
      if (ofd.ShowDialog() == DialogResult.OK) {
         string valor = "";
         // Builds a quoted list: each CPF is followed by "','", and removing the last two
         // characters later leaves 'A','B'.
         string lstCpf = "\'";
         StreamReader oReaderCSV = new StreamReader(ofd.FileName);
         string line = oReaderCSV.ReadLine();
         while (line != null) {
            // Takes up to the first 11 characters of each line, keeps the digits and pads them on
            // the left with zeros, so "1234567890" becomes "01234567890". A blank line becomes
            // eleven zeros.
            valor = Componentes.SYRELIN.Bases.Funcao.soNumero(line.Substring(0, Math.Min(11, line.Length)));
            valor = valor.PadLeft(11, '0');
            lstCpf += valor + "\',\'";
            line = oReaderCSV.ReadLine();
         }
         oReaderCSV.Close();
         oReaderCSV = null;
         // An empty file leaves only the opening quote and shows the invalid-list message.
         if (!lstCpf.Equals("\'")) {
            lstCpf = lstCpf.Remove(lstCpf.Length - 2);
            // Payroll type "3" switches the report to its evVER mode.
            bool evVER = folha.Tipo.Value.ToString().Equals("3");
            RPMReport impRel = new RPMReport("");
            impRel.OrdConfer = FOrdConfer;
            impRel.OrdFechFol = FOrdFechFol;
            string escrita = "Unidade: Relação personalizada";
            impRel.LinTitulo = new string[] { "FOLHA PERSONALIZADA", escrita, "" };
            RelFecham relfec = new RelFecham(impRel, folha.Compet.Value.ToString(), comum.Funcoes.StrToInt(folha.Chave.Value.ToString()));
            relfec.impFolha(getSqlFolha() +
               " where F.CODIG_FOLHA = \'" + folha.Chave.Value.ToString() + "\'" +
               " and S.CPF_SERVI in (" + lstCpf + ")" +
               " order by S.NOMES_SERVI, IT.TIPO_EVENT desc, IT.CODIG_EVENT", false, false, false, evVER, rbFolCPF_Sim.Checked);
            relfec = null;
            impRel = null;
         } else MessageBox.Show("Relação de CPF inválida");
      }
      ofd.Dispose();
      ofd = null;
   }

   private void btnEnvEmail_Click(object sender, EventArgs e) {
      // Pending e-mails are offered first, and if the user accepts, only the resend runs.
      if (frmEnvCtChqEmail.temEmaiPend()) {
         if (MessageBox.Show("Tem E-mail pendente de envio. Deseja efetuar o reenvio agora?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
            frmEnvCtChqEmail frmEnvCtChq = new frmEnvCtChqEmail(false, folha.Compet.Value.ToString().Insert(2, "/"));
            frmEnvCtChq.ShowDialog();
            frmEnvCtChq.Dispose();
            frmEnvCtChq = null;
            return;
         }
      }
      Servidor serv = new Servidor();
      // the employee of the list (tab Alteração da Folha), when it was loaded
      if (listFunc.CurrentRow != null) serv.getServidor(listFunc.CurrentRow.Cells["CODIG_VINCU"].Value.ToString());
      bool emailOK = false;
      // A blank address never reaches the validity check, which keeps the two error messages
      // apart.
      if (!serv.Email.Value.ToString().Trim().Equals("")) {
         emailOK = comum.Funcoes.EmailOK(serv.Email.Value.ToString().Trim());
      }
      // The address matters only when sending one employee's payslip; the other modes generate and
      // send without checking it.
      if ((emailOK) || (!rbCtChqBra_Indiv.Checked)) {
         clikImpContChq(true, true, 0, false, false, "");
         frmEnvCtChqEmail frmEnvCtChq = new frmEnvCtChqEmail(false, folha.Compet.Value.ToString().Insert(2, "/"));
         frmEnvCtChq.ShowDialog();
         frmEnvCtChq.Dispose();
         frmEnvCtChq = null;
      } else if (serv.Email.Value.ToString().Trim().Equals("")) {
         MessageBox.Show("Servidor sem e-mail cadastrado!!!", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Error);
      } else {
         MessageBox.Show("O e-mail: \"" + serv.Email.Value.ToString() + "\" é inválido!!!", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
   }

   private void rbCtChqPre_Todos_CheckedChanged(object sender, EventArgs e) {
      // Selecting this option disables sending, and the Indiv handler enables it again on any
      // change.
      if ((sender as RadioButton).Checked) btnEnvEmail.Enabled = false;
   }

   private void rbCtChqBra_Indiv_CheckedChanged(object sender, EventArgs e) {
      btnEnvEmail.Enabled = true;
   }

   private void btnLancContSind2_Click(object sender, EventArgs e) {
      frmLancEvtEmMassa frmLancEv = new frmLancEvtEmMassa(folha, true);
      frmLancEv.ShowDialog();
      frmLancEv.Dispose();
      frmLancEv = null;
   }

   private void btnEnvFolEvtFixo_Click(object sender, EventArgs e) {
      // Lists the event types found in the payroll's items. The same text is rewritten below by
      // exact Replace calls, so any edit here must be copied into those search strings.
      string fieldDescr = "select TP.CODIG_TIPEV, TP.DESCR_TIPEV, TP.TIPO_TIPEV" +
         " from ITENS_RESUMO IT" +
         " join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV" +
         " join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM" +
         " join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO" +
         " join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU" +
         " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI" +
         " join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO" +
         " join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE";
      string wher = getWherPers(true);
      // Without a custom filter the query covers the whole payroll.
      if (wher.Trim().Equals("")) wher = "where RF.CODIG_FOLHA = " + folha.Chave.Value.ToString();
      int numFun = 0;
      string lstCheck = infoBD.frmPrin.getXMLMemor(getTitMatrChec(), ref numFun);
      if (!lstCheck.Equals("")) {
         if (MessageBox.Show("Existe uma seleção salva na memória. Deseja utilizá-la para essa inclusão?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) lstCheck = "";
      }
      if (!lstCheck.Equals("")) {
         DataSet dsFunc = null;
         frmExibFuncFil frmExib = new frmExibFuncFil("", "", true, true);
         // Confirming restricts the query to the links of the saved selection; cancelling leaves
         // dsFunc null and ends the handler.
         if (frmExib.ShowDialog() == DialogResult.OK) {
            wher += " and RF.CODIG_VINCU in ('";
            dsFunc = comum.Funcoes.getDsXML(lstCheck);
            foreach (DataRow dr in dsFunc.Tables[0].Rows) wher += dr["CODIG_VINCU"].ToString().Replace("'", "''") + "\',\'";
            // Drops the trailing ",'" left by the loop and closes the in list.
            wher = wher.Remove(wher.Length - 2) + ")";
         }
         frmExib.Dispose();
         if (dsFunc == null) { return; }
      }
      string sqlSele = "group by TP.CODIG_TIPEV, TP.DESCR_TIPEV, TP.TIPO_TIPEV order by TP.TIPO_TIPEV desc, TP.CODIG_TIPEV";
      frmListEvent fListEvt = new frmListEvent(fieldDescr + " " + wher + " " + sqlSele, "", false);
      // An empty answer or one containing "CANCELOU" stops here; otherwise the text goes straight
      // into an in (...) clause.
      string evtos = fListEvt.getEvtos();
      fListEvt.Dispose();
      if ((!evtos.Trim().Equals(""))
      && (!evtos.Trim().Contains("CANCELOU"))) {
         utils.inicParada("Aguarde, cadastrando no Evento Fixo...");
         // Switches the query to one row per link, event, quantity and value so that each row maps
         // to one fixed event.
         fieldDescr = fieldDescr.Replace(
            "TP.CODIG_TIPEV, TP.DESCR_TIPEV, TP.TIPO_TIPEV" +
            " from",
            "TP.CODIG_TIPEV, IT.QUANT_EVENT, IT.VALOR_EVENT, RF.CODIG_VINCU" +
            " from");
         sqlSele = sqlSele.Replace(
            "group by TP.CODIG_TIPEV, TP.DESCR_TIPEV, TP.TIPO_TIPEV",
            "group by TP.CODIG_TIPEV, IT.QUANT_EVENT, IT.VALOR_EVENT, RF.CODIG_VINCU");
         sqlSele = sqlSele.Replace(
            "order by TP.TIPO_TIPEV desc, TP.CODIG_TIPEV",
            "order by TP.CODIG_TIPEV");
         string sql = fieldDescr + " " + wher + " and TP.CODIG_TIPEV in (" + evtos + ") " + sqlSele;
         DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
         EventFixo eFix;
         foreach (DataRow row in ds.Tables[0].Rows) {
            // The result is ignored, so this loop cannot be stopped from the progress window.
            utils.cancParada(ds.Tables[0].Rows.Count, false);
            eFix = new EventFixo();
            eFix.Matricula.Value = row["CODIG_VINCU"].ToString();
            eFix.CodEvent.Value = row["CODIG_TIPEV"].ToString();
            // setVlrObjChave loads the fixed event for this link and event. If there is none, a
            // new active one is inserted with the payroll's quantity and value. If one exists, it
            // is updated only when the quantity or value differs, compared as currency with 0 as
            // the default. When a pair has several rows, the last row processed wins.
            if (!eFix.setVlrObjChave()) {
               eFix = new EventFixo();
               eFix.Matricula.Value = row["CODIG_VINCU"].ToString();
               eFix.CodEvent.Value = row["CODIG_TIPEV"].ToString();
               eFix.Ativo.Value = "1";
               eFix.Qtde.Value = row["QUANT_EVENT"].ToString();
               eFix.Valor.Value = row["VALOR_EVENT"].ToString();
               eFix.inserir();
            } else if (comum.Funcoes.StrToCurrDef(eFix.Qtde.Value.ToString(), 0) != comum.Funcoes.StrToCurrDef(row["QUANT_EVENT"].ToString(), 0) ||
               comum.Funcoes.StrToCurrDef(eFix.Valor.Value.ToString(), 0) != comum.Funcoes.StrToCurrDef(row["VALOR_EVENT"].ToString(), 0)) {
               eFix.Qtde.Value = row["QUANT_EVENT"].ToString();
               eFix.Valor.Value = row["VALOR_EVENT"].ToString();
               eFix.alterar();
            }
            eFix = null;
         }
         ds.Dispose();
         ds = null;
         utils.finalParada();
      }
   }

   private void btnEstrutFec_Click(object sender, EventArgs e) {
      frmListEstrut frmEstru = new frmListEstrut(comum.Funcoes.StrToInt(folha.Chave.Value.ToString()));
      frmEstru.ShowDialog();
      frmEstru.Dispose();
   }

   /// <summary>
   /// Opens the employee list for a where clause and returns true, setting FMudTela1, when it is
   /// confirmed.
   /// </summary>
   public bool exibFiltIndFol(string sqlDir, string wherAux, int chavFol, bool addCodFolWher) {
      bool fil = false;
      string sqlWher = wherAux;
      // A given clause can be prefixed with this payroll's key. Without a clause, the payroll key
      // alone is used when folha has no key, otherwise getWherResPers(true).
      if (!sqlWher.Equals("")) {
         if (addCodFolWher) sqlWher = "RF.CODIG_FOLHA = " + chavFol.ToString() + " and " + sqlWher;
      } else {
         if (Componentes.SYRELIN.Bases.Funcao.chavNula(folha)) sqlWher = "RF.CODIG_FOLHA = " + chavFol.ToString();
         else sqlWher = getWherResPers(true);
      }
      string sql = sqlDir;
      // The default query lists each link only once, through the grouping, ordered by name.
      if (sql.Trim().Equals("")) sql = "select RF.CODIG_VINCU, S.NOMES_SERVI, SEC.DESCR_SECRE"+
         " from RESUMO_FOLHA RF"+
         " join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM"+
         " join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV"+
         " join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU"+
         " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI"+
         " join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE"+
         " join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO"+
         " join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO"+
         " where " + sqlWher +
         " group by RF.CODIG_VINCU, S.NOMES_SERVI, SEC.DESCR_SECRE" +
         " order by S.NOMES_SERVI";
      frmExibFuncFil frmExib = new frmExibFuncFil(sql, "", true, true);
      if (frmExib.ShowDialog() == DialogResult.OK) {
         fil = true;
         FMudTela1 = true;
      }
      frmExib.Dispose();
      frmExib = null;
      return fil;
   }

   private void btnVerFuncFilt_Click_1(object sender, EventArgs e) {
      int numFun = 0;
      string lstCheck = infoBD.frmPrin.getXMLMemor(getTitMatrChec(), ref numFun);
      DataSet dsFunc = null;
      // The saved selection is used only when the user accepts it and confirms the list. Any other
      // path, cancel included, leaves dsFunc null and opens the filtered list instead.
      if (!lstCheck.Equals("")) {
         if (MessageBox.Show("Existe uma seleção salva na memória. Deseja utilizá-la na exibição?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
            frmExibFuncFil frmExib = new frmExibFuncFil("", "", true, true);
            if (frmExib.ShowDialog() == DialogResult.OK) {
               dsFunc = comum.Funcoes.getDsXML(lstCheck);
               FMudTela1 = true;
               carrListFunc(dsFunc);
            }
            frmExib.Dispose();
            frmExib = null;
         }
      }
      if (dsFunc == null) exibFiltIndFol("", FWherAux, comum.Funcoes.StrToInt(folha.Chave.Value.ToString()), true);
      else { 
         dsFunc.Dispose();
         dsFunc = null; }
   }

   private void btnIncFcEmMassa_Click(object sender, EventArgs e) {
         // Candidates are active links (SITUA_SERVI '1') whose key does not start with REC and
         // that have no summary in this payroll. sqlNow is blanked below to signal a cancel.
         string sqlNow = "where (SV.SITUA_SERVI = '1'" +
            " and SV.CODIG_VINCU not like 'REC%'" +
            " and SV.CODIG_VINCU not in (select RF.CODIG_VINCU" +
            " from RESUMO_FOLHA RF where RF.CODIG_FOLHA = " + folha.Chave.Value.ToString() + "))";

      string sql = "select SV.CODIG_VINCU, S.NOMES_SERVI, SEC.DESCR_SECRE" +
         " from SERVI_VINCU SV" +
         " join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE" +
         " join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " + sqlNow +
         " order by S.NOMES_SERVI";
      int numFun = 0;
      string lstCheck = infoBD.frmPrin.getXMLMemor(getTitMatrChec(), ref numFun);
      DataSet dsFunc = null;
      if (!lstCheck.Equals("")) {
         if (MessageBox.Show("Existe uma seleção salva na memória. Deseja utilizá-la para essa inclusão?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) lstCheck = "";
      }
      if (lstCheck.Equals("")) {
         frmExibFuncFil frmExib = new frmExibFuncFil(sql, "", true, false);
         if (frmExib.ShowDialog() != DialogResult.OK) sqlNow = "";
         frmExib.Dispose();
      } else {
         dsFunc = comum.Funcoes.getDsXML(lstCheck);
         frmExibFuncFil frmExib = new frmExibFuncFil("", "", true, true);
         if (frmExib.ShowDialog() != DialogResult.OK) {
            dsFunc.Dispose();
            sqlNow = "";
         }
         frmExib.Dispose();
      }
      if (sqlNow.Trim().Equals("")) return;
      // The finally block restores Enabled and the log user even when processing throws.
      Enabled = false;
      int usrLog = infoBD.ObjConexao.UsuarLog;
      try {
         utils.inicParada("AGUARDE, processando parcialmente a Folha...");
         // Incidences of the payroll are removed and then rebuilt before any link is processed.
         IncidFolha.remIncidFol(comum.Funcoes.StrToInt(folha.Chave.Value.ToString()), folha.ExecBco);
         IncidFolha.setIncidFol(comum.Funcoes.StrToInt(folha.Chave.Value.ToString()));
         sql = "select SV.CODIG_VINCU" +
            " from SERVI_VINCU SV" +
            " join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE" +
            " join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO" +
            " join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO " + sqlNow;
         // Sets the log user to 0 while processing; the original value is restored in finally.
         infoBD.ObjConexao.UsuarLog = 0;
         // Items of event type EVVIN_TIPEV '23' from the payrolls of the same competence go into
         // folha.TblFerMes before any link is processed.
         string sqlFer = "select RF.CODIG_VINCU, IT.QUANT_EVENT" +
            " from ITENS_RESUMO IT" +
            " join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV"+
            " join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM"+
            " join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA"+
            " join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE"+
            " join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO"+
            " join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO"+
            " where F.MES_FOLHA = '" + folha.Compet.Value.ToString() + "' and TP.EVVIN_TIPEV = '23'";
         DataSet ds = infoBD.ObjConexao.getDataSet(sqlFer, ref infoBD.Conn);
         if (ds.Tables.Count > 0) folha.TblFerMes = ds.Tables[0];
         ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
         // The candidate table is adjusted with dsFunc, which is null when the query list was used
         // instead of the saved selection.
         frmExibFuncFil.ajustTblTempor(ds.Tables[0], dsFunc);
         if (dsFunc != null) {
            dsFunc.Dispose();
            dsFunc = null; }
         ServiVincul sVin = null;
         foreach (DataRow row in ds.Tables[0].Rows) {
            if (utils.cancParada(ds.Tables[0].Rows.Count)) {
               break;
            }
            // An error on one link shows its registration and the loop moves on to the next.
            try {
               sVin = new ServiVincul();
               sVin.CodVincul.Value = row["CODIG_VINCU"].ToString();
               sVin.setVlrObjChave();
               folha.Processar(sVin, null, null, null, null, false);
            } catch {
               MessageBox.Show("Erro na matrícula: " + sVin.CodVincul.Value.ToString());
            }
            sVin = null;
         }
         utils.finalParada();
         // Runs for the whole candidate table after the loop, even if the user cancelled it.
         folha.reproc2Vincul(ds.Tables[0]);
         ds.Dispose();
         ds = null;
         carrListDetal();
      } finally {
         Enabled = true;
         GC.Collect();
         infoBD.ObjConexao.UsuarLog = usrLog;
      }
   }

   #endregion //frmFolha

   #endregion //Inicialização

   private void listFolhas_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
      // Rows whose payroll status is "2" are painted red; no branch resets the colour for other
      // values.
      if (this.listFolhas.Columns[e.ColumnIndex].Name.ToUpper() == "STATU_FOLHA" &&
         e.Value != null)
         if (e.Value.ToString().Equals("2")) listFolhas.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
   }
}
}
