/*
 * Reconciles the eSocial identifiers and receipt numbers stored in the database with those in the
 * return XMLs of events already sent, for one event code. sincrXML first maps the code to one of
 * four record groups. For groups 2 to 4 it can instead let the user edit one receipt by hand, or
 * hand off to sincrOuExcXMLDownl. Otherwise it loads the stored events of a chosen period or
 * competence and turns each into rows through getTblEnvRetorn. It drops rows whose receipts were
 * excluded by S-3000 events, then builds UPDATE statements that are all run at the end by
 * frmPrincipal.execSQLPront. literalSQL escapes the values that go into those statements, and the
 * queries share Conn, FInsti and the competence boxes edtMes1200 and edtMes1210.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;

using Componentes.SYRELIN.Bases;
using Folha.classes;
using static Folha.classes.infoBD;
using comum;

namespace Folha.forms {
  public partial class frmESocial: frmDialogo {

    /// <summary>
    /// Runs one synchronization for event code codTbl and reports the result only through message
    /// boxes. When ehDirect is true, the option dialog is locked to the local XML search, so the
    /// method goes straight to the XML scan unless the dialog is cancelled.
    /// </summary>
    private void sincrXML(string codTbl, bool ehDirect = false) {
      bool resp = true;
      bool existS3000 = false;
      // qualTabel selects the record group. "2" is for S-2200, S-2300 and S-2400. "3" is any code
      // starting with S-2230 or S-2231, suffixed ones such as S-2230-R included. "4" is codes
      // starting with S-2299 or S-2399, and "1" is everything else, such as S-1200 and S-1210.
      string qualTabel = "1";
      // The pipes around codTbl force a whole-code match: "S-2200" is found in the list, but a
      // fragment such as "S-22" is not, because "|S-22|" does not occur.
      if ("|S-2200|S-2300|S-2400|".Contains("|" + codTbl + "|"))qualTabel = "2";
      else if (codTbl.StartsWith("S-2230") || codTbl.StartsWith("S-2231"))qualTabel = "3";
      else if (codTbl.StartsWith("S-2299") || codTbl.StartsWith("S-2399"))qualTabel = "4";
      // resp starts false here, so only the "search local XMLs" option lets execution reach the
      // XML scan. The manual and downloaded-directory options do their own work and then return at
      // the resp check.
      if (!qualTabel.Equals("1")) {
        resp = false;
        var tela = new frmOpcoes3();
        tela.rbOpcao_1.Text = "Informar o número do recibo manualmente";
        tela.rbOpcao_2.Text = "Buscar os recibos nos XMLs disponíveis no computador";
        tela.rbOpcao_3.Text = "Informar um diretório com XMLs baixados do Site do ESocial";
        // Only group 2 offers the directory of downloaded XMLs.
        tela.rbOpcao_3.Enabled = "|S-2200|S-2300|S-2400|".Contains("|" + codTbl + "|");
        if (ehDirect) {
          tela.rbOpcao_1.Enabled = false;
          tela.rbOpcao_2.Checked = true;
          tela.rbOpcao_3.Enabled = false;
        }
        if (tela.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
          // The downloaded-directory path is handled entirely by sincrOuExcXMLDownl. resp stays
          // false, so nothing below runs afterwards.
          if (tela.rbOpcao_3.Checked)sincrOuExcXMLDownl(codTbl, false);
          else if (tela.rbOpcao_2.Checked) {
            resp = true;
          }
          else if (qualTabel.Equals("2")) {
            // Manual receipt for group 2: the linked record is keyed by the Matricula of the
            // servant that Consultar returns, and its RECIB_ESOCI is edited through altNrRecibMan.
            // If chavNula reports an empty key, nothing is edited.
            var servidor = new Servidor();
            servidor.Consultar("");
            if (!Funcao.chavNula(servidor)) {
              var vinculo = new ServiVincul();
              vinculo.CodVincul.Value = servidor.Matricula.Value.ToString();
              vinculo.setVlrObjChave();
              altNrRecibMan(vinculo, "RECIB_ESOCI");
              vinculo = null;
            }
            servidor = null;
          }
          else if (qualTabel.Equals("3")) {
            // FChaveForc is cleared before forcarChavExtra so that getChaveForc reflects only the
            // key picked now. A null result skips the edit.
            FChaveForc = "";
            forcarChavExtra(codTbl, false);
            var chav = getChaveForc(codTbl);
            if (chav != null) {
              var campoBanco = "RECIB_ESOCI";
              // Codes S-2230-R and S-2231-R refer to the end of the leave, so their receipt goes
              // to RECIB_ESOCI_TERM instead of RECIB_ESOCI.
              if ("|S-2230-R|S-2231-R|".Contains("|" + codTbl + "|"))campoBanco = "RECIB_ESOCI_TERM";
              // chav[0] is the link code and chav[1] the certificate start date. The first
              // matching AFAST_MATERNIDADE row fills an Afastamento object, which altNrRecibMan
              // then edits.
              var rsAfast = ObjConexao.getDataSet("select * from AFAST_MATERNIDADE where CODIG_VINCU = '" + chav[0] + "' and INICI_ATEST = '" + FInsti.ExecBco.getFormDatSQL(comum.Funcoes.StrToDate(chav[1])) + "'", ref Conn);
              SYRELINClassBD Obj = new Afastamento();
              Funcao.setValueClassBD(ref Obj, rsAfast.Tables[0].Rows[0]);
              if (!Funcao.chavNula(Obj))altNrRecibMan(Obj, campoBanco);
              Obj = null;
              rsAfast.Dispose();
            }
          }
          else if (qualTabel.Equals("4")) {
            var rescisao = new Rescisao();
            rescisao.Consultar("");
            if (!Funcao.chavNula(rescisao))altNrRecibMan(rescisao, "RECIB_ESOCI");
            rescisao = null;
          }
        }
        tela.Dispose();
      }
      // resp is false after the manual and directory options, and after a cancelled dialog, so
      // those paths end here.
      if (!resp)return;
      // If either competence box differs from the saved CPT1_ESOC or CPT2_ESOC setting, the list
      // is refreshed first through btnAtualList_Click.
      if (!edtMes1200.Text.Equals(utils.getCfgExtra("CPT1_ESOC", -1, "")) || !edtMes1210.Text.Equals(utils.getCfgExtra("CPT2_ESOC", -1, "")))btnAtualList_Click(null, null);

      // Default period: from day 1 of the month in edtMes1200 to the day before day 1 of the month
      // two later, which is the last day of the following month. The end is capped at the current
      // time.
      var refe = comum.Funcoes.StrToDate("01/" + edtMes1200.Text);
      var fina = comum.Funcoes.StrToDate("01/" + edtMes1200.Text).AddMonths(2).AddDays(-1);
      if (fina > DateTime.Now) {
        fina = DateTime.Now;
      }

      // Base query: this institution's stored events with SITUA_ESOCI '2'. Event-code, competence
      // or period conditions are appended to it below.
      var filtro = "select CODIG_ESOCI, TABEL_ESOCI from ESOCIAL where CODIG_INSTI = '" + FInsti.Chave.Value.ToString() + "' and SITUA_ESOCI = '2'";
      var compe = "";
      var pagam = "";
      // Codes starting with S-120 ask for a reference competence. An empty answer cancels the
      // method.
      if (codTbl.StartsWith("S-120")) {
        ajustCompEsocial(codTbl);
        compe = utils.inputQuery("Informe a competência referencia que deseja sincronizar:", edtMes1200.Text);
        if (compe.Equals(""))return;
        // A competence earlier than the fixed cutoff is cleared, which sends the flow to the
        // period prompt below. A later one filters COMPE_REMUN in yyyyMM form.
        if (comum.Funcoes.StrToDate("01/" + compe) < comum.Funcoes.StrToDate("01/09/2022"))compe = "";
        else filtro += " and COMPE_REMUN = '" + comum.Funcoes.StrToDate("01/" + compe).ToString("yyyyMM") + "'";
      }
      else if (codTbl.StartsWith("S-1210")) {
        // S-1210 follows the same rule as the branch above, but uses the payment competence and
        // the COMPE_PGTO column.
        ajustCompEsocial(codTbl);
        pagam = utils.inputQuery("Informe a competência do pagamento que deseja sincronizar:", edtMes1210.Text);
        if (pagam.Equals(""))return;
        if (comum.Funcoes.StrToDate("01/" + pagam) < comum.Funcoes.StrToDate("01/09/2022"))pagam = "";
        else filtro += " and COMPE_PGTO = '" + comum.Funcoes.StrToDate("01/" + pagam).ToString("yyyyMM") + "'";
      }
      // When no competence filter applies, the user picks a send-date range, and a cancelled
      // prompt (Data1 at MinValue) ends the method.
      if ((compe + pagam).Equals("")) {
        var CP = utils.getPeriod("Informe o período que foram enviados os arquivos xml " + codTbl, refe, fina);
        if (CP.Data1 == DateTime.MinValue)return;
        filtro += " and DATA_ESOCI between '" + FInsti.ExecBco.getFormDatSQL(CP.Data1) + "' and '" + FInsti.ExecBco.getFormDatSQL(CP.Data2) + "'";
      }
      // S-3000 events are loaded together with the chosen code so that their exclusions can be
      // applied to the other rows. Rows come newest CODIG_ESOCI first.
      filtro += " and (TABEL_ESOCI = '" + codTbl + "' or TABEL_ESOCI = 'S-3000') order by CODIG_ESOCI desc";
      utils.inicParada("Aguarde, analisando os XMLs...");
      var rsSQL = ObjConexao.getDataSet(filtro, ref Conn);
      // A second frmESocial instance is created only to parse each stored event through
      // getTblEnvRetorn.
      var FESoc = new frmESocial("1", FInsti);
      DataTable retSincr = null;
      var cancelado = false;
      DataTable xmlsIDEx1200 = null, xmlsTbl = null;
      string XML = "";
      foreach (DataRow row in rsSQL.Tables[0].Rows) {
        // Passing true lets the user cancel here. cancelado then skips every update and ends with
        // the cancellation message.
        if (utils.cancParada(rsSQL.Tables[0].Rows.Count, true)) {
          cancelado = true;
          break;
        }
        // Each event's parsed rows are appended to one of two accumulators. addRowTblSincr takes
        // them by ref, so the tables stay null when no row of that kind appears.
        retSincr = FESoc.getTblEnvRetorn(row["CODIG_ESOCI"].ToString(), row["TABEL_ESOCI"].ToString(), false, ref XML, false);
        if (row["TABEL_ESOCI"].ToString().Equals("S-3000"))addRowTblSincr(retSincr, ref xmlsIDEx1200);
        else addRowTblSincr(retSincr, ref xmlsTbl);
      }
      rsSQL.Dispose();
      utils.finalParada();
      if (!cancelado) {
        utils.inicParada("Aguarde, removendo recibos excluidos...");
        DataRow linh = null;
        // Applies the exclusions: for every S-3000 row with a receipt that excluded an S-1200 or
        // S-1210 event, the row in xmlsTbl whose RECIBO equals RECIB_EXCLU is deleted.
        if (xmlsIDEx1200 != null) {
          foreach (DataRow row in xmlsIDEx1200.Rows) {
            utils.cancParada(xmlsIDEx1200.Rows.Count, false);
            if (!row["RECIBO"].ToString().Equals("")) {
              linh = null;
              if ("|S-1200||S-1210|".Contains("|" + row["EVENT_EXCLU"].ToString() + "|"))linh = utils.getLinhaTBL(xmlsTbl, "RECIBO", row["RECIB_EXCLU"].ToString());
              if (linh != null)linh.Delete();
            }
          }
        }
        utils.finalParada();

        // AcceptChanges makes those deletions final, so later Select calls never see excluded
        // receipts. If no event rows were parsed, the method reports an error and stops.
        if (xmlsTbl != null)xmlsTbl.AcceptChanges(); else { Funcao.msgErroSimpl("Nenhuma informação encontrada nos arquivos XMLs para: " + codTbl); return; }
        // listag gathers every UPDATE statement, one per row in column INSTRUCAO, so all changes
        // are run together at the end.
        var listag = new DataTable();
        listag.Columns.Add("INSTRUCAO");
        int maxReg, qtItens;
        if (qualTabel.Equals("1")) {
          // Without a chosen competence, the remuneration group falls back to the month in
          // edtMes1200.
          if (compe.Equals(""))compe = edtMes1200.Text;
          qtItens = 0;
          DataSet rsRemun = null;
          if (codTbl.StartsWith("S-120")) {
            utils.inicParada("Avaliando as competencias de referencias...");
            // Folha summaries of competence compe, grouped per CPF, send identifier, payment date
            // and payroll. Rows without IDENT_ENVIO are skipped before each is passed to
            // getCpt1200ByRow.
            filtro = "select S.CPF_SERVI, RF.IDENT_ENVIO, RF.DATA_PGTO, F.MES_FOLHA, F.TIPO_FOLHA, F.PGTO_FOLHA from SERVI_VINCU SV " +
                     "join RESUMO_FOLHA RF on SV.CODIG_VINCU = RF.CODIG_VINCU " +
                     "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                     "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                     "where F.MES_FOLHA = '" + Funcao.soNumero(compe) + "' group by S.CPF_SERVI, RF.IDENT_ENVIO, RF.DATA_PGTO, F.MES_FOLHA, F.TIPO_FOLHA, F.PGTO_FOLHA";
            rsRemun = ObjConexao.getDataSet(filtro, ref Conn);
            var cont = 0;
            foreach (DataRow row in rsRemun.Tables[0].Rows) {
              if (row["IDENT_ENVIO"].ToString().Equals(""))continue;
              utils.cancParada(rsRemun.Tables[0].Rows.Count, false);
              maxReg = getCpt1200ByRow(row, ref qtItens, codTbl, true);
            }
            utils.finalParada();
            existS3000 = cont > 0;
            rsRemun.Dispose();
            rsRemun = null;
          }
          else if (codTbl.StartsWith("S-1210") && !pagam.Equals("")) {
            utils.inicParada("Avaliando as competencias dos pagamentos...");
            // filtroPgto spans day 1 to the last day of the pagam month. A summary qualifies if
            // either RF.DATA_PGTO or F.PGTO_FOLHA falls within it.
            string filtroPgto = "between '" + FInsti.ExecBco.getFormDatSQL(comum.Funcoes.StrToDate("01/" + pagam)) + "' " +
                "and '" + FInsti.ExecBco.getFormDatSQL(comum.Funcoes.StrToDate("01/" + pagam).AddMonths(1).AddDays(-1)) + "'";
            filtro = "select S.CPF_SERVI, F.MES_FOLHA, F.PGTO_FOLHA, RF.DATA_PGTO, RF.IDENT_ENVIO, F.TIPO_FOLHA from RESUMO_FOLHA RF " +
                     "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                     "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                     "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where (RF.DATA_PGTO " + filtroPgto + " or F.PGTO_FOLHA " + filtroPgto + ") " +
                     "group by S.CPF_SERVI, F.MES_FOLHA, F.PGTO_FOLHA, RF.DATA_PGTO, RF.IDENT_ENVIO, F.TIPO_FOLHA";
            rsRemun = ObjConexao.getDataSet(filtro, ref Conn);
            foreach (DataRow row in rsRemun.Tables[0].Rows) {
              if (row["IDENT_ENVIO"].ToString().Equals(""))continue;
              utils.cancParada(rsRemun.Tables[0].Rows.Count, false);
              maxReg = getCpt1200ByRow(row, ref qtItens, codTbl, true);
            }
            utils.finalParada();
            rsRemun.Dispose();
            rsRemun = null;
          }
          utils.inicParada("Aguarde, montando as instruções...");

          // Reuses the listing query from getSQLListag from its "from" on, with the select list
          // and group by replaced by criterios. The "is null" conditions are removed so records
          // that were already sent are compared too, not only pending ones.
          var criterios = "S.CPF_SERVI, S.NOMES_SERVI, RF.CODIG_RESUM, RF.IDENT_ENVIO";
          var filtroDados = getSQLListag(codTbl);
          filtroDados = "select " + criterios + " " + filtroDados.Substring(filtroDados.IndexOf("from"));
          if (filtroDados.Contains("group by"))filtroDados = filtroDados.Remove(filtroDados.IndexOf(" group by"));
          filtroDados += " group by " + criterios;
          filtroDados = filtroDados.Replace(" and RF.IDENT_ENVIO is null", "").Replace(" and RM.RECIB_ESOCI_1210 is null", "");
          DataSet rs = null;
          // For S-120 codes, rsRemun is reloaded with these summaries so that their
          // RESUMO_FOLHA.IDENT_ENVIO can be aligned per CPF below.
          if (codTbl.StartsWith("S-120")) rsRemun = ObjConexao.getDataSet(filtroDados, ref Conn);
          var siglaComp = "";
          // siglaComp is the WHERE clause shared by the REMUNERA select and its later updates, so
          // each update touches only the same competence.
          if (codTbl.StartsWith("S-120"))siglaComp = "where RM.COMPE_REMUN = '" + getCptNumeric(compe) + "'";
          else {
            if (pagam.Equals(""))pagam = edtMes1210.Text;
            siglaComp = "where RM.COMPE_PGTO = '" + getCptNumeric(pagam) + "'";
          }
          filtro = "select RM.CPF_REMUN, S.NOMES_SERVI, RM.IDENT_ENVI1, RM.RECIB_ESOCI, RM.IDENT_ENVI2, RM.RECIB_ESOCI_1210 from REMUNERA RM " +
                   "join SERVIDOR S on RM.CPF_REMUN = S.CPF_SERVI " + siglaComp + " group by RM.CPF_REMUN, S.NOMES_SERVI, RM.IDENT_ENVI1, RM.RECIB_ESOCI, RM.IDENT_ENVI2, RM.RECIB_ESOCI_1210";
          if (!siglaComp.Equals(""))rs = ObjConexao.getDataSet(filtro, ref Conn);
          // dt keeps one note row per CPF: old and new identifier and receipt, plus what would
          // change in REMUNERA (OBS_REMUN) and, for S-120, in RESUMO_FOLHA (OBS_RF).
          var dt = new DataTable();
          dt.Columns.Add("CPF");
          dt.Columns.Add("NOME");
          dt.Columns.Add("ID_ANTER");
          dt.Columns.Add("ID_NOVO");
          dt.Columns.Add("REC_ANTER");
          dt.Columns.Add("REC_NOVO");
          dt.Columns.Add("OBS_REMUN");
          if (rsRemun != null)dt.Columns.Add("OBS_RF");
          var campoId = "";
          var CampoRecib = "";
          var prazo = "";
          foreach (DataRow row in rs.Tables[0].Rows) {
            utils.cancParada(rs.Tables[0].Rows.Count, false);
            var linha = dt.NewRow();
            linha["CPF"] = Funcao.FmtCNPJ_CPF(row["CPF_REMUN"].ToString());
            linha["NOME"] = row["NOMES_SERVI"].ToString();
            // S-120 codes use the first identifier and receipt columns with the reference
            // competence. S-1210 uses the second pair with the payment competence.
            if (codTbl.StartsWith("S-120")) {
              campoId = "IDENT_ENVI1";
              CampoRecib = "RECIB_ESOCI";
              prazo = compe;
            }
            else {
              campoId = "IDENT_ENVI2";
              CampoRecib = "RECIB_ESOCI_1210";
              prazo = pagam;
            }
            linha["ID_ANTER"] = row[campoId].ToString();
            linha["REC_ANTER"] = row[CampoRecib].ToString();
            linh = null;
            var cont = 0;
            // XML rows are matched by the raw CPF and by PERIO_APURA in yyyy-MM form, built from
            // the competence in use.
            DataRow[] rowsMatch = xmlsTbl.Select("CPF = '" + row["CPF_REMUN"].ToString() + "' and PERIO_APURA = '" + comum.Funcoes.StrToDate("01/" + prazo).ToString("yyyy-MM") + "'");
            foreach (DataRow ln in rowsMatch) {
              // Rows whose RECIBO starts with OCORRENCIA carry no accepted receipt and never win.
              if (ln["RECIBO"].ToString().StartsWith("OCORRENCIA"))continue;
              // The rank is the text of IDRPM before its first underscore, run through
              // Funcao.soNumero and StrToInt. The row with the largest rank wins, and since cont
              // starts at 0 and the test is strict, a tie keeps the earlier row.
              maxReg = comum.Funcoes.StrToInt(Funcao.soNumero(ln["IDRPM"].ToString().Remove(ln["IDRPM"].ToString().IndexOf("_"))));
              if (maxReg > cont) {
                cont = maxReg;
                linh = ln;
              }
            }
            if (linh != null) {
              linha["ID_NOVO"] = linh["IDRPM"].ToString();
              linha["REC_NOVO"] = linh["RECIBO"].ToString();
              // When identifier and receipt both already match, only a note is written and no
              // statement is queued.
              if (linha["ID_ANTER"].ToString().Equals(linha["ID_NOVO"].ToString()) && linha["REC_ANTER"].ToString().Equals(linha["REC_NOVO"].ToString())) {
                linha["OBS_REMUN"] = "Não houve alteração na tabela remumeração";
              }
              else {
                // One statement sets both identifier and receipt for this CPF within the
                // competence. The notes list whichever of the two actually differ.
                filtro = "update REMUNERA RM set " + campoId + " = '" + literalSQL(linh["IDRPM"].ToString()) + "', " + CampoRecib + " = '" + literalSQL(linh["RECIBO"].ToString()) + "' " + siglaComp + " and CPF_REMUN = '" + Funcao.soNumero(row["CPF_REMUN"].ToString()) + "'";
                if (!linha["ID_ANTER"].ToString().Equals(linha["ID_NOVO"].ToString()))linha["OBS_REMUN"] = "Alterar de " + linha["ID_ANTER"].ToString() + " para " + linh["IDRPM"].ToString();
                if (!linha["REC_ANTER"].ToString().Equals(linha["REC_NOVO"].ToString())) {
                  if (linha["OBS_REMUN"].ToString().Equals(""))linha["OBS_REMUN"] = "Alterar de " + linha["REC_ANTER"].ToString() + " para " + linh["RECIBO"].ToString();
                  else linha["OBS_REMUN"] += " e " + linha["REC_ANTER"].ToString() + " para " + linh["RECIBO"].ToString();
                }
                listag.Rows.Add(filtro);
              }
              if (rsRemun != null) {
                // Each folha summary of this CPF whose IDENT_ENVIO differs from the winning IDRPM
                // gets its own update. Notes end in commas, and the last comma is trimmed below.
                rowsMatch = rsRemun.Tables[0].Select("CPF_SERVI = '" + Funcao.soNumero(row["CPF_REMUN"].ToString()) + "'");
                foreach (DataRow linhaR in rowsMatch) {
                  if (linhaR["IDENT_ENVIO"].ToString().Equals(linh["IDRPM"].ToString()))linha["OBS_RF"] += "Sem alteracao em " + linhaR["CODIG_RESUM"].ToString() + ",";
                  else {
                    filtro = "update RESUMO_FOLHA set IDENT_ENVIO = '" + literalSQL(linh["IDRPM"].ToString()) + "' where CODIG_RESUM = '" + literalSQL(linhaR["CODIG_RESUM"].ToString()) + "'";
                    linha["OBS_RF"] += "Alterar de " + linhaR["IDENT_ENVIO"].ToString() + " para " + linh["IDRPM"].ToString() + ",";
                    listag.Rows.Add(filtro);
                  }
                }
                if (linha["OBS_RF"].ToString().Length > 1)linha["OBS_RF"] = linha["OBS_RF"].ToString().Remove(linha["OBS_RF"].ToString().Length - 1);
              }
            }
            else linha["OBS_REMUN"] = "CPF não encontrado nos arquivo de retorno XMLs";
            dt.Rows.Add(linha);
          }
          utils.finalParada();
          dt.Dispose();
          if (rsRemun != null)rsRemun.Dispose();
          if (rs != null)rs.Dispose();
        }
        else if (qualTabel.Equals("2")) {
          utils.inicParada("Aguarde, montando as instruções...");
          // Group 2 compares each servant link: the identifier lives in SERVIDOR.CODIG_ESOCI and
          // the receipt in SERVI_VINCU.RECIB_ESOCI.
          var criterios = "S.CPF_SERVI, S.NOMES_SERVI, SV.CODIG_VINCU, SV.RECIB_ESOCI, S.CODIG_ESOCI";
          var filtroDados = getSQLListag(codTbl);
          filtroDados = "select " + criterios + " " + filtroDados.Substring(filtroDados.IndexOf("from"));
          if (filtroDados.Contains("group by"))filtroDados = filtroDados.Remove(filtroDados.IndexOf(" group by"));
          filtroDados += " group by " + criterios;
          filtroDados = filtroDados.Replace(" and S.CODIG_ESOCI is null", "").Replace(" and SV.RECIB_ESOCI is null", "");
          var rs = ObjConexao.getDataSet(filtroDados, ref Conn);
          var dt = new DataTable();
          dt.Columns.Add("CPF");
          dt.Columns.Add("MATRICULA");
          dt.Columns.Add("NOME");
          dt.Columns.Add("ID_ANTER");
          dt.Columns.Add("ID_NOVO");
          dt.Columns.Add("REC_ANTER");
          dt.Columns.Add("REC_NOVO");
          dt.Columns.Add("OBS");
          foreach (DataRow row in rs.Tables[0].Rows) {
            utils.cancParada(rs.Tables[0].Rows.Count, false);
            var linha = dt.NewRow();
            linha["CPF"] = Funcao.FmtCNPJ_CPF(row["CPF_SERVI"].ToString());
            linha["MATRICULA"] = row["CODIG_VINCU"].ToString();
            linha["NOME"] = row["NOMES_SERVI"].ToString();
            linha["ID_ANTER"] = row["CODIG_ESOCI"].ToString();
            linha["REC_ANTER"] = row["RECIB_ESOCI"].ToString();
            linh = null;
            var cont = 0;
            // XML rows must match both CPF and MATRICULA, so each link of a servant is reconciled
            // separately.
            DataRow[] rowsMatch = xmlsTbl.Select("CPF = '" + row["CPF_SERVI"].ToString() + "' and MATRICULA = '" + row["CODIG_VINCU"].ToString() + "'");
            foreach (DataRow ln in rowsMatch) {
              if (ln["RECIBO"].ToString().StartsWith("OCORRENCIA"))continue;
              maxReg = comum.Funcoes.StrToInt(Funcao.soNumero(ln["IDRPM"].ToString().Remove(ln["IDRPM"].ToString().IndexOf("_"))));
              if (maxReg > cont) {
                cont = maxReg;
                linh = ln;
              }
            }
            if (linh != null) {
              // Unlike the other groups, the new identifier is the numeric rank itself, because
              // that is what is compared with and written to CODIG_ESOCI.
              linha["ID_NOVO"] = cont.ToString();
              linha["REC_NOVO"] = linh["RECIBO"].ToString();
              if (linha["ID_ANTER"].ToString().Equals(linha["ID_NOVO"].ToString()) && linha["REC_ANTER"].ToString().Equals(linha["REC_NOVO"].ToString())) {
                linha["OBS"] = "Não houve alteração no servidor";
              }
              else {
                if (!linha["ID_ANTER"].ToString().Equals(linha["ID_NOVO"].ToString())) {
                  // The identifier update is keyed by CPF and the receipt update by link code.
                  // Either one, both or neither may be queued, and OBS gathers the text for each.
                  filtro = "update SERVIDOR set CODIG_ESOCI = '" + cont.ToString() + "' where CPF_SERVI = '" + literalSQL(row["CPF_SERVI"].ToString()) + "'";
                  listag.Rows.Add(filtro);
                  linha["OBS"] = "Alterar cadastro do servidor";
                }
                if (!linha["REC_ANTER"].ToString().Equals(linha["REC_NOVO"].ToString())) {
                  filtro = "update SERVI_VINCU set RECIB_ESOCI = '" + literalSQL(linh["RECIBO"].ToString()) + "' where CODIG_VINCU = '" + literalSQL(row["CODIG_VINCU"].ToString()) + "'";
                  listag.Rows.Add(filtro);
                  linha["OBS"] += " Alterar vínculo do servidor";
                }
              }
            }
            else linha["OBS"] = "CPF não encontrado nos arquivo de retorno XMLs";
            dt.Rows.Add(linha);
          }
          utils.finalParada();
          dt.Dispose();
          if (rs != null)rs.Dispose();
        }
        else if (qualTabel.Equals("3")) {
          utils.inicParada("Aguarde, montando as instruções...");
          // Group 3 reconciles maternity leave records in AFAST_MATERNIDADE.
          var criterios = "S.NOMES_SERVI, SV.CODIG_VINCU, AF.RECIB_ESOCI, AF.IDENT_ENVI1, AF.RECIB_ESOCI_TERM, AF.IDENT_ENVI2, AF.INICI_MATER, AF.FINAL_MATER";
          var filtroDados = getSQLListag(codTbl);
          filtroDados = "select " + criterios + " " + filtroDados.Substring(filtroDados.IndexOf("from"));
          if (filtroDados.Contains("group by"))filtroDados = filtroDados.Remove(filtroDados.IndexOf(" group by"));
          filtroDados += " group by " + criterios;
          // Dropping these conditions makes leaves that already have receipts part of the
          // comparison.
          filtroDados = filtroDados.Replace("AF.RECIB_ESOCI is null and ", "").Replace("(AF.RECIB_ESOCI is not null or SV.RECIB_ESOCI is not null) and ", "");
          var rs = ObjConexao.getDataSet(filtroDados, ref Conn);
          var dt = new DataTable();
          dt.Columns.Add("MATRICULA");
          dt.Columns.Add("NOME");
          dt.Columns.Add("ID_ANTER");
          dt.Columns.Add("ID_NOVO");
          dt.Columns.Add("REC_ANTER");
          dt.Columns.Add("REC_NOVO");
          dt.Columns.Add("OBS");
          var campoId = "";
          var CampoRecib = "";
          var campoIniFin = "";
          var campoIniFin2 = "";
          foreach (DataRow row in rs.Tables[0].Rows) {
            utils.cancParada(rs.Tables[0].Rows.Count, false);
            var linha = dt.NewRow();
            linha["MATRICULA"] = row["CODIG_VINCU"].ToString();
            linha["NOME"] = row["NOMES_SERVI"].ToString();
            // Codes ending in R compare the end date and the termination identifier and receipt.
            // Others compare the start date with the first pair.
            if (codTbl.EndsWith("R")) {
              campoIniFin = "FINAL_MATER";
              campoIniFin2 = "FINAL_AFAST";
              campoId = "IDENT_ENVI2";
              CampoRecib = "RECIB_ESOCI_TERM";
            }
            else {
              campoIniFin = "INICI_MATER";
              campoIniFin2 = "INICI_AFAST";
              campoId = "IDENT_ENVI1";
              CampoRecib = "RECIB_ESOCI";
            }
            linha["ID_ANTER"] = row[campoId].ToString();
            linha["REC_ANTER"] = row[CampoRecib].ToString();
            linh = null;
            var cont = 0;
            // XML rows are matched on link code and on the leave date, reformatted as dd/MM/yyyy
            // to compare with the XML's INICI_AFAST or FINAL_AFAST text.
            DataRow[] rowsMatch = xmlsTbl.Select("MATRICULA = '" + row["CODIG_VINCU"].ToString() + "' and " + campoIniFin2 + " = '" + comum.Funcoes.StrToDate(row[campoIniFin].ToString()).ToString("dd/MM/yyyy") + "'");
            foreach (DataRow ln in rowsMatch) {
              if (ln["RECIBO"].ToString().StartsWith("OCORRENCIA"))continue;
              maxReg = comum.Funcoes.StrToInt(Funcao.soNumero(ln["IDRPM"].ToString().Remove(ln["IDRPM"].ToString().IndexOf("_"))));
              if (maxReg > cont) {
                cont = maxReg;
                linh = ln;
              }
            }
            if (linh != null) {
              linha["ID_NOVO"] = linh["IDRPM"].ToString();
              linha["REC_NOVO"] = linh["RECIBO"].ToString();
              if (linha["ID_ANTER"].ToString().Equals(linha["ID_NOVO"].ToString()) && linha["REC_ANTER"].ToString().Equals(linha["REC_NOVO"].ToString())) {
                linha["OBS"] = "Não houve alteração no afastamento";
              }
              else {
                // The update WHERE uses the winning XML row's date converted to the database's SQL
                // date format, together with the link code.
                var sqlWher = "where CODIG_VINCU = '" + literalSQL(row["CODIG_VINCU"].ToString()) + "' and " + campoIniFin + " = '" + FInsti.ExecBco.getFormDatSQL(comum.Funcoes.StrToDate(linh[campoIniFin2].ToString())) + "'";
                if (!linha["ID_ANTER"].ToString().Equals(linha["ID_NOVO"].ToString())) {
                  filtro = "update AFAST_MATERNIDADE set " + campoId + " = '" + literalSQL(linh["IDRPM"].ToString()) + "' " + sqlWher;
                  listag.Rows.Add(filtro);
                  linha["OBS"] = "Alterar cadastro do identificador";
                }
                if (!linha["REC_ANTER"].ToString().Equals(linha["REC_NOVO"].ToString())) {
                  filtro = "update AFAST_MATERNIDADE set " + CampoRecib + " = '" + literalSQL(linh["RECIBO"].ToString()) + "' " + sqlWher;
                  listag.Rows.Add(filtro);
                  linha["OBS"] += " Alterar recibo do afastamento";
                }
              }
            }
            else linha["OBS"] = "Matrícula e data não encontrados nos arquivo de retorno XMLs";
            dt.Rows.Add(linha);
          }
          utils.finalParada();
          dt.Dispose();
          if (rs != null)rs.Dispose();
        }
        else if (qualTabel.Equals("4")) {
          utils.inicParada("Aguarde, montando as instruções...");
          // Group 4 reconciles termination records in RESCISAO.
          var criterios = "S.NOMES_SERVI, SV.CODIG_VINCU, RC.RECIB_ESOCI, RC.IDENT_ENVIO";
          var filtroDados = getSQLListag(codTbl);
          filtroDados = "select " + criterios + " " + filtroDados.Substring(filtroDados.IndexOf("from"));
          if (filtroDados.Contains("group by"))filtroDados = filtroDados.Remove(filtroDados.IndexOf(" group by"));
          filtroDados += " group by " + criterios;
          // Instead of only rows without a receipt, every termination is compared except those
          // whose receipt is ANTES_OBRIGACAO.
          filtroDados = filtroDados.Replace("RC.RECIB_ESOCI is null and ", "(RC.RECIB_ESOCI <> 'ANTES_OBRIGACAO' or RC.RECIB_ESOCI is null) and ");
          var rs = ObjConexao.getDataSet(filtroDados, ref Conn);
          var dt = new DataTable();
          dt.Columns.Add("MATRICULA");
          dt.Columns.Add("NOME");
          dt.Columns.Add("ID_ANTER");
          dt.Columns.Add("ID_NOVO");
          dt.Columns.Add("REC_ANTER");
          dt.Columns.Add("REC_NOVO");
          dt.Columns.Add("OBS");
          foreach (DataRow row in rs.Tables[0].Rows) {
            utils.cancParada(rs.Tables[0].Rows.Count, false);
            var linha = dt.NewRow();
            linha["MATRICULA"] = row["CODIG_VINCU"].ToString();
            linha["NOME"] = row["NOMES_SERVI"].ToString();
            linha["ID_ANTER"] = row["IDENT_ENVIO"].ToString();
            linha["REC_ANTER"] = row["RECIB_ESOCI"].ToString();
            linh = null;
            var cont = 0;
            // Terminations are matched by link code alone, so the highest-ranked XML row of that
            // link wins.
            DataRow[] rowsMatch = xmlsTbl.Select("MATRICULA = '" + row["CODIG_VINCU"].ToString() + "'");
            foreach (DataRow ln in rowsMatch) {
              if (ln["RECIBO"].ToString().StartsWith("OCORRENCIA"))continue;
              maxReg = comum.Funcoes.StrToInt(Funcao.soNumero(ln["IDRPM"].ToString().Remove(ln["IDRPM"].ToString().IndexOf("_"))));
              if (maxReg > cont) {
                cont = maxReg;
                linh = ln;
              }
            }
            if (linh != null) {
              linha["ID_NOVO"] = linh["IDRPM"].ToString();
              linha["REC_NOVO"] = linh["RECIBO"].ToString();
              if (linha["ID_ANTER"].ToString().Equals(linha["ID_NOVO"].ToString()) && linha["REC_ANTER"].ToString().Equals(linha["REC_NOVO"].ToString())) {
                linha["OBS"] = "Não houve alteração no desligamento";
              }
              else {
                var sqlWher = "where CODIG_VINCU = '" + literalSQL(row["CODIG_VINCU"].ToString()) + "'";
                if (!linha["ID_ANTER"].ToString().Equals(linha["ID_NOVO"].ToString())) {
                  filtro = "update RESCISAO set IDENT_ENVIO = '" + literalSQL(linh["IDRPM"].ToString()) + "' " + sqlWher;
                  listag.Rows.Add(filtro);
                  linha["OBS"] = "Alterar cadastro do identificador";
                }
                if (!linha["REC_ANTER"].ToString().Equals(linha["REC_NOVO"].ToString())) {
                  filtro = "update RESCISAO set RECIB_ESOCI = '" + literalSQL(linh["RECIBO"].ToString()) + "' " + sqlWher;
                  listag.Rows.Add(filtro);
                  linha["OBS"] += " Alterar recibo do desligamento";
                }
              }
            }
            else linha["OBS"] = "Matrícula e data não encontrados nos arquivo de retorno XMLs";
            dt.Rows.Add(linha);
          }
          utils.finalParada();
          dt.Dispose();
          if (rs != null)rs.Dispose();
        }
        // maxReg is reused as the number of changes reported by execSQLPront. It stays 0 when no
        // statement was queued.
        maxReg = 0;
        if (listag.Rows.Count > 0)maxReg = frmPrincipal.execSQLPront(listag, FInsti.ExecBco, false);
        listag.Dispose();
        if (maxReg == 0)Funcao.msgInfoSimpl("Nenhuma alteração foi efetuada nesse período");
        else Funcao.msgInfoSimpl("Quantidade de alteração efetuada na sincronização: " + maxReg.ToString());
      }
      else Funcao.msgErroSimpl("Procedimento cancelado pelo usuário!");
      rsSQL.Dispose();
      if (xmlsTbl != null)xmlsTbl.Dispose();
      if (xmlsIDEx1200 != null)xmlsIDEx1200.Dispose();
      if (retSincr != null)retSincr.Dispose();
      // When existS3000 is true, the method runs again for S-1210 with the full option dialog,
      // after telling the user why.
      if (existS3000) {
        Funcao.msgErroSimpl("Existe a necessidade de sincronizar o S-1210 também. Clique no OK para iniciar.");
        sincrXML("S-1210", false);
      }
    }

    /// <summary>
    /// Turns null into an empty string and doubles every single quote, so a value such as O'X
    /// becomes O''X inside a quoted SQL literal.
    /// </summary>
    private static string literalSQL(string valor) {
      return (valor ?? "").Replace("'", "''");
    }
  }
}
