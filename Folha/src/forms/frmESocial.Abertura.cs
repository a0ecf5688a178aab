/*
 * Prepares the eSocial form when it opens, and holds helpers for building, writing and signing
 * event batches. The Shown handler runs a fixed sequence of steps: it fills in missing institution
 * keys, creates missing termination rows, loads the institution into FInsti and the transmitter
 * document into FDctTransmissor, and collects registration problems into FTblListPend. It then
 * registers missing event types, sets up their eSocial start rows, and fills the list. getTlLote
 * later reads FInsti and FDctTransmissor to wrap event XML into one batch. The closing handler
 * disposes the tables that the other methods share.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using comum;
using Folha.classes;
using Folha.forms;

namespace Folha.forms {
   public partial class frmESocial : frmDialogo {



      /// <summary>
      /// Loads the institution for the given CNPJ into FInsti and fills in an empty CNAE or FPAS
      /// with a fixed default. It then pads the CNAE on the right with zeros to seven characters
      /// and shows the CNPJ and name in the edit boxes. The transmitter document is set whatever
      /// the lookup returned.
      /// </summary>
      private void setInsti(String cnpj) {
         FInsti = new Instituicao();
         FInsti.getInstit(cnpj);
         if (!Funcao.chavNula(FInsti)) {
            if (FInsti.Cnae.Value.ToString().Equals("")) FInsti.Cnae.Value = "75116"; //Ajust 28/08/20 pois alguns clientes zeraram por causa do troca instituição
            // Right padding keeps digits already present, so the default "75116" becomes
            // "7511600", and a seven-character value is left unchanged.
            FInsti.Cnae.Value = FInsti.Cnae.Value.ToString().PadRight(7, '0');
            if (FInsti.Fpas.Value.ToString().Equals("")) FInsti.Fpas.Value = "582"; //Ajust 02/09/2025 pois alguns clientes zeraram por causa do troca instituição
            edtCNPJInsti.Text = FInsti.Cnpj.Value.ToString();
            edtDescInsti.Text = FInsti.Nome.Value.ToString();
         }
         // The configured transmitter document is stripped down to its digits; when nothing is
         // configured, or the value has no digits, the institution's CNPJ is used instead.
         String sDct = Funcao.soNumero(utils.getCfgExtra("DCTTRANS_ESOC", -1, ""));
         if (sDct.Equals("")) sDct = FInsti.Cnpj.Value.ToString();
         FDctTransmissor = sDct;
      }

      /// <summary>
      /// Writes the main institution's key into CODIG_INSTI in five tables, and its unit type into
      /// TIPOS_UNGES, touching only rows where that column is still null. Rows that already have a
      /// value are left alone, so running it on every open changes nothing the second time. The
      /// unit type is left-padded to two characters, so "1" is stored as "01".
      /// </summary>
      public static void ajustInstUG() {
         Instituicao oIns = new Instituicao();
         oIns = oIns.getInstit(Empresa.CnpjPrinc);
         oIns.ExecBco.alterBD("update UN_GESTORA set CODIG_INSTI = '" + oIns.Chave.Value.ToString() + "' where CODIG_INSTI is null");
         oIns.ExecBco.alterBD("update UN_GESTORA set TIPOS_UNGES = '" + oIns.TipoUG.Value.ToString().PadLeft(2, '0') + "' where TIPOS_UNGES is null");
         oIns.ExecBco.alterBD("update REMUNERA set CODIG_INSTI = '" + oIns.Chave.Value.ToString() + "' where CODIG_INSTI is null");
         oIns.ExecBco.alterBD("update FECHA_FOLHA set CODIG_INSTI = '" + oIns.Chave.Value.ToString() + "' where CODIG_INSTI is null");
         oIns.ExecBco.alterBD("update REABRE_FOLHA set CODIG_INSTI = '" + oIns.Chave.Value.ToString() + "' where CODIG_INSTI is null");
         oIns = null;
      }

      /// <summary>
      /// Creates a termination record for every dismissed link (one with a dismissal date) that has
      /// no RESCISAO row yet. A count over all links runs first, and the second query and the
      /// inserts run only when at least one link exists.
      /// </summary>
      private void forcRescisVazia() {
         var sSQL = "select count(SV.CODIG_VINCU) as QTDE from SERVI_VINCU SV";
         utils.inicParada("Aguarde, ajustando rescisões...");
         var tblQtde = infoBD.ObjConexao.getDataSet(sSQL, ref infoBD.Conn);
         var fQtde = 0;
         // A count query returns one row; the row check only guards against an empty result set,
         // leaving the count at 0.
         if (tblQtde.Tables[0].Rows.Count > 0)
            fQtde = Funcoes.StrToInt(tblQtde.Tables[0].Rows[0][0].ToString());
         tblQtde.Dispose();
         utils.finalParada();
         if (fQtde > 0) {
            sSQL =
               "select SV.CODIG_VINCU, RC.CODIG_RESCI, SV.DTDEM_SERVI from SERVI_VINCU SV left join RESCISAO RC on SV.CODIG_VINCU = RC.CODIG_VINCU where SV.DTDEM_SERVI is not null and RC.CODIG_RESCI is null";
            utils.inicParada("Aguarde, ajustando rescisões...");
            tblQtde = infoBD.ObjConexao.getDataSet(sSQL, ref infoBD.Conn);
            Rescisao oResci;
            Boolean ehTrans = false;
            foreach (DataRow rTbl in tblQtde.Tables[0].Rows) {
               // Called once per row with the total row count, the same pattern every loop in this
               // file uses while a wait message is open.
               utils.cancParada(tblQtde.Tables[0].Rows.Count);
               oResci = new Rescisao();
               // Each new record takes the next key from infoBD.getSequencial before its other
               // fields are filled.
               oResci.Chave.Value = infoBD.getSequencial(oResci.Chave);
               oResci.CodVincul.Value = rTbl["CODIG_VINCU"].ToString();
               oResci.Data.Value = rTbl["DTDEM_SERVI"].ToString();
               oResci.DtCriac.Value = rTbl["DTDEM_SERVI"].ToString();
               // The accounting period is the dismissal date as month and year, so a dismissal on
               // 15/03/2023 gives "032023".
               oResci.CompContab.Value = Funcoes.StrToDate(rTbl["DTDEM_SERVI"].ToString()).ToString("MMyyyy");
               oResci.Compl.Value = "2";
               oResci.Deslig.Value = "12";
               // The insert SQL is built from the object's own fields; the flag is passed by
               // reference, and each record is inserted separately.
               oResci.ExecBco.alterBD(oResci.montSQLInsercObj(oResci, ref ehTrans));
               oResci = null;
            }
            tblQtde.Dispose();
            utils.finalParada();
         }
      }

      /// <summary>
      /// Makes sure every event type has its eSocial start rows, in two passes. First, every type
      /// with no TIPO_EVENT_ESOCI row gets one with start "202111", copying its send id and
      /// receipt. Second, the types whose link code is 18, 23, 902, 903, 906 or 907 and that have
      /// no row starting "202305" get their nature code rewritten and a row with that start.
      /// </summary>
      private void ajustInicTpEvt() {
         utils.inicParada("Aguarde, ajustando os tipos de eventos...");
         var sSQL =
            "select TP.CODIG_TIPEV, TP.IDENT_ENVIO, TP.RECIB_ESOCI, TPE.CODIG_EVENT " +
            "from TIPO_EVENTO TP left join TIPO_EVENT_ESOCI TPE on TP.CODIG_TIPEV = TPE.CODIG_EVENT " +
            "where TPE.CODIG_EVENT is null";
         var tblQtde = infoBD.ObjConexao.getDataSet(sSQL, ref infoBD.Conn);
         // One object is reused for every row; the four fields it sets are overwritten on each
         // pass before the insert is built.
         var oTpEvesoc = new TipoEventoInicEsoc();
         bool ehTransa = false;
         foreach (DataRow rTbl in tblQtde.Tables[0].Rows) {
            utils.cancParada(tblQtde.Tables[0].Rows.Count);
            oTpEvesoc.fieldByName("CODIG_EVENT").Value = rTbl["CODIG_TIPEV"].ToString();
            oTpEvesoc.fieldByName("COMPE_INICI").Value = "202111";
            oTpEvesoc.fieldByName("IDENT_ENVIO").Value = rTbl["IDENT_ENVIO"].ToString();
            oTpEvesoc.fieldByName("RECIB_ESOCI").Value = rTbl["RECIB_ESOCI"].ToString();
            oTpEvesoc.ExecBco.alterBD(oTpEvesoc.montSQLInsercObj(oTpEvesoc, ref ehTransa));
         }
         tblQtde.Dispose();
         utils.finalParada();

         //Ajustes referente as ferias (26/05/23)
         utils.inicParada("Aguarde, ajustando as ferias...");
         // The join condition includes the start period, so a type that already has a "202111" row
         // still matches here when it lacks a "202305" row.
         sSQL = "select TP.CODIG_TIPEV, TP.EVVIN_TIPEV from TIPO_EVENTO TP left join TIPO_EVENT_ESOCI TPE on TP.CODIG_TIPEV = TPE.CODIG_EVENT and TPE.COMPE_INICI = '202305'" +
                "where TPE.CODIG_EVENT is null and (TP.EVVIN_TIPEV = '18' or TP.EVVIN_TIPEV = '23' or TP.EVVIN_TIPEV = '902' or TP.EVVIN_TIPEV = '903' or " +
                "TP.EVVIN_TIPEV = '906' or TP.EVVIN_TIPEV = '907')";
         tblQtde = infoBD.ObjConexao.getDataSet(sSQL, ref infoBD.Conn);
         // A fresh object is used here so that the send id and receipt copied in the first pass
         // are not carried into these rows.
         oTpEvesoc = new TipoEventoInicEsoc();
         foreach (DataRow rTbl in tblQtde.Tables[0].Rows) {
            utils.cancParada(tblQtde.Tables[0].Rows.Count);
            // Comparing the code with pipes on both sides forces a whole-code match: "|903|" is
            // found, while "|90|" would not match even though "90" is part of "903". Codes 18, 903
            // and 907 get 1017; codes 23, 902 and 906 get 1016.
            if (("|18|903|907|").Contains("|" + rTbl["EVVIN_TIPEV"].ToString() + "|")) 
               oTpEvesoc.ExecBco.alterBD("update TIPO_EVENTO set NATUR_ESOCI = '1017' where CODIG_TIPEV = '" + rTbl["CODIG_TIPEV"].ToString() + "'");
            else
               oTpEvesoc.ExecBco.alterBD("update TIPO_EVENTO set NATUR_ESOCI = '1016' where CODIG_TIPEV = '" + rTbl["CODIG_TIPEV"].ToString() + "'");
            oTpEvesoc.fieldByName("CODIG_EVENT").Value = rTbl["CODIG_TIPEV"].ToString();
            oTpEvesoc.fieldByName("COMPE_INICI").Value = "202305"; 
            oTpEvesoc.ExecBco.alterBD(oTpEvesoc.montSQLInsercObj(oTpEvesoc, ref ehTransa));

         }
         oTpEvesoc = null;
         tblQtde.Dispose();
         utils.finalParada();
      }

      /// <summary>
      /// Runs the whole opening sequence, and the order matters. Institution keys and terminations
      /// are fixed first, and setInsti must run before the pendency queries because they use
      /// FInsti.ExecBco. The pendency messages are collected next, then the data fixes and the
      /// event-type registration, and ajustInicTpEvt comes after so newly created types also get
      /// start rows. The list is loaded and the pendencies are shown last, followed by the optional
      /// pension check.
      /// </summary>
      private void frmESocial_Shown(Object sender, EventArgs e) {
         btnInsti.Visible = Empresa.EhMultESoc;
         ajustInstUG();
         forcRescisVazia();
         Backup.verifWinRarExe();
         lblQtdCQCErr.Text = "";
         String sCnpjEFR = "";
         // The EFR CNPJ defaults to the main CNPJ only when the legal nature is "1031"; any saved
         // CNPJ_EFR setting takes precedence.
         if (Empresa.NatJurid.Equals("1031")) sCnpjEFR = Empresa.CnpjPrinc;
         edtCNPJEFR.Text = utils.getCfgExtra("CNPJ_EFR", -1, sCnpjEFR);
         setInsti(Empresa.CnpjPrinc);
         // The first period is read from the setting only when the box holds no digits, so a value
         // already typed is kept; the second period is always overwritten from its setting. Both
         // default to "08/2022".
         if (Funcao.soNumero(edtMes1200.Text).Equals(""))
            edtMes1200.Text = utils.getCfgExtra("CPT1_ESOC", -1, "08/2022");
         edtMes1210.Text = utils.getCfgExtra("CPT2_ESOC", -1, "08/2022");
         addRegFechaMes(true);
         
         utils.inicParada("Aguarde, verificando pendências...");
         // Support mode is on when the SUPORTE entry in the startup folder's settings is "S" or
         // "s"; it defaults to "N".
         FEhSuporte = utils.getVlrConfig(Application.StartupPath, "SUPORTE", "N").ToUpper().Equals("S");
         // A one-column table where each query below adds one message row per offending record; it
         // stays alive until the form closes.
         FTblListPend = new DataTable();
         FTblListPend.Columns.Add("MENSAGEM");

         //Pendencia de info da efet. data PGTO
         String sMsg = "";
         const string sCpoF = "TITUL_FOLHA";
         // Lists closed payrolls (subtype '1', status '2') dated from 01/08/2022 onward that still
         // have no payment date.
         String sSQL =
            "select F." + sCpoF + " from FOLHA F where " +
            "F.DATA_FOLHA >= '" + FInsti.ExecBco.getFormDatSQL(Funcoes.StrToDate("01/08/2022")) + "' and F.SUBTP_FOLHA = '1' and F.STATU_FOLHA = '2' and F.PGTO_FOLHA is null";
         var tblCons = infoBD.ObjConexao.getDataSet(sSQL, ref infoBD.Conn);
         foreach (DataRow rTbl in tblCons.Tables[0].Rows) {
            sMsg = "A folha: " + rTbl[sCpoF] + " está apta para envio sem informação da data do pagamento! " +
                        "Acesse o menu: Folha de Pagamento/Processamento e clique em Alterar a Folha.";
            FTblListPend.Rows.Add(new object[] { sMsg });
         }
         tblCons.Dispose();
         tblCons = null;

         //Pendencia VT externo
         sSQL =
           "select SV.CODIG_VINCU, S.NOMES_SERVI, SV.VALOR_OUTVC from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX " +
           "where SV.SITUA_SERVI <> '2' and SV.VALOR_OUTVC is not null and SV.VALOR_OUTVC > 0 and (SVEX.CNPJ_OUTVC is null or SVEX.CATER_OUTVC is null or SVEX.BASE_OUTVC is null)";
         // Active links (status not '2') with a positive other-employer contribution value but a
         // missing CNPJ, category or base. Because of the left join, a link with no extras row at
         // all also matches.
         tblCons = infoBD.ObjConexao.getDataSet(sSQL, ref infoBD.Conn);
         foreach (DataRow rTbl in tblCons.Tables[0].Rows) {
            sMsg = "O Servidor " + rTbl["CODIG_VINCU"] + " " + rTbl["NOMES_SERVI"] + " possui a informação que contribui para o INSS em outra empresa, " +
                        "porém está sem os dados da mesma. Para regularizar, localize o vínculo empregatício, clique em Cpos Extras/Personalizados, " +
                        "escolha a 1ª opção, selecione a aba Informações extras do ESocial e preencha os campos do Desconto de Previdência em Outro Vínculo";
            FTblListPend.Rows.Add(new object[] { sMsg });
         }
         tblCons.Dispose();
         tblCons = null;
         
         //Pendencia do Estagiario
         sSQL =
           "select SV.CODIG_VINCU, S.NOMES_SERVI, SV.FINAL_CONTR from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX " +
           "join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR where SV.SITUA_SERVI <> '2' and ST.CODIG_RPMST = '9' and " +
           "(SV.FINAL_CONTR is null or SVEX.ESTAG_OBRIG is null or SVEX.ESTAG_NIVEL is null or SVEX.ESTAG_AREA is null or SVEX.ESTAG_SEGUR is null or " +
           "SVEX.ESTAG_SUPER is null or SVEX.CNPJ_SESSA is null)";
         // Interns are links whose sector has CODIG_RPMST '9'; any of them missing a contract end
         // date or any of the six internship fields is reported.
         tblCons = infoBD.ObjConexao.getDataSet(sSQL, ref infoBD.Conn);
         foreach (DataRow rTbl in tblCons.Tables[0].Rows) {
            sMsg = "O Estagiario " + rTbl["CODIG_VINCU"] + " " + rTbl["NOMES_SERVI"] + " está com o cadastro incompleto. " +
                        "Para regularizar, localize o vínculo empregatício, verifique se o campo \"Enc. Autom. em:\" está preenchido. " + 
                        "Clique em Cpos Extras/Personalizados, escolha a 1ª opção, selecione a aba Informações extras " +
                        "do ESocial e preencha todos os campos relacionados ao estágio";
            FTblListPend.Rows.Add(new object[] { sMsg });
         }
         tblCons.Dispose();
         tblCons = null;

         //Pendencia do CNPJ do benefício
         sSQL =
           "select SV.CODIG_VINCU, S.NOMES_SERVI from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX " +
           "where SV.SITUA_SERVI <> '2' and SVEX.TPBEN_INATI is not null and SVEX.CNPJ_APOSE is null and SV.DTADM_SERVI >= '" +
           FInsti.ExecBco.getFormDatSQL(Funcoes.StrToDate(ESocial.getDatObrgSocial())) + "'";
         // Links with a retirement benefit type but no origin CNPJ, limited to admissions on or
         // after the date returned by ESocial.getDatObrgSocial.
         tblCons = infoBD.ObjConexao.getDataSet(sSQL, ref infoBD.Conn);
         foreach (DataRow rTbl in tblCons.Tables[0].Rows) {
            sMsg = "O Servidor " + rTbl["CODIG_VINCU"] + " " + rTbl["NOMES_SERVI"] + " está faltando o CNPJ origem do benefício. " +
                        "Para regularizar, localize o vínculo empregatício, clique em Cpos Extras/Personalizados, " +
                        "escolha a 1ª opção, selecione a aba Informações extras do ESocial e preencha o campo CNPJ do Órgão de origem.";
            FTblListPend.Rows.Add(new object[] { sMsg});
         }
         tblCons.Dispose();
         tblCons = null;

         //Pendencia de Raça/Cor vazia
         sSQL =
           "select SV.CODIG_VINCU, S.NOMES_SERVI from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX " +
           "where SV.SITUA_SERVI <> '2' and SV.RECIB_ESOCI is null and (S.RACOR_SERVI is null or S.RACOR_SERVI = '9') and SV.DTADM_SERVI >= '" +
           FInsti.ExecBco.getFormDatSQL(Funcoes.StrToDate(ESocial.getDatObrgSocial())) + "'";
         // Links with no eSocial receipt yet whose person has no race/colour or has '9', again
         // limited to admissions since the obligation date.
         tblCons = infoBD.ObjConexao.getDataSet(sSQL, ref infoBD.Conn);
         foreach (DataRow rTbl in tblCons.Tables[0].Rows) {
            sMsg = "O Servidor " + rTbl["CODIG_VINCU"] + " " + rTbl["NOMES_SERVI"] + " está faltando a informação de Raça/Cor no cadastro.";
            FTblListPend.Rows.Add(new object[] { sMsg });
         }
         tblCons.Dispose();
         tblCons = null;
         // Closes the wait message opened before the first pendency query.
         utils.finalParada();
         //Válidações Gerais
         ajustAutMunic("CIDAD_NASCI", "ESTAD_NASCI", "MUNIC_NATUR");
         ajustAutMunic("CIDAD_SERVI", "ESTAD_SERVI", "MUNIC_ENDER");

         // This check comes after the pendency queries, which already used FInsti; only the steps
         // below it are skipped when the institution key is null.
         if (Funcao.chavNula(FInsti)) {
            Funcao.msgInfoSimpl("Instituição inválida!");
            Close();
            return;
         }

         
         // A maternity leave with no certificate start date takes the leave start date.
         FInsti.ExecBco.alterBD("update AFAST_MATERNIDADE set INICI_ATEST = INICI_MATER where INICI_ATEST is null");
         ajustNrProtVazio();
         FInsti.ExecBco.alterBD("update SERVIDOR set CQC_ESOCIAL = '2' where CQC_ESOCIAL is null");

         // A receipt that equals the protocol number is cleared, and events with no institution
         // are assigned the current one.
         FInsti.ExecBco.alterBD("update ESOCIAL set RECIB_ESOCI = null where RECIB_ESOCI = PROTO_ESOCI");
         FInsti.ExecBco.alterBD("update ESOCIAL set CODIG_INSTI = '" + FInsti.Chave.Value + "' where CODIG_INSTI is null");


         // Terminations dated before the obligation date get the literal receipt
         // 'ANTES_OBRIGACAO'.
         FInsti.ExecBco.alterBD("update RESCISAO set RECIB_ESOCI = 'ANTES_OBRIGACAO' where DATA_RESCI < '" + FInsti.ExecBco.getFormDatSQL(Funcoes.StrToDate(ESocial.getDatObrgSocial())) + "'");
         // In multi-institution mode, loose events with no institution are deleted rather than
         // assigned.
         if (Empresa.EhMultESoc)
            FInsti.ExecBco.alterBD("delete from ESOCIAL_AVUL where CODIG_INSTI is null");

         //Avisando de eventos que não estão cadastrados e que serão cadastrados
         sSQL = "select * from RPM_EVENTO where (CODIG_RPMEV between 900 and 998) or CODIG_RPMEV = 94";
         // Reads the reference events with codes 900 to 998 plus code 94; each one with no event
         // type linked to it yet gets a new type row.
         tblCons = infoBD.ObjConexao.getDataSet(sSQL, ref infoBD.Conn);
         var oMigr = new Migracao();
         oMigr.TblTpEvto = new DataTable();
         var oTpEv = new TipoEvento();
         // Gives TblTpEvto the same columns as a TipoEvento object, so the rows built below match
         // what migrTipEvto receives.
         oMigr.addCposObjTbl(oTpEv,ref oMigr.TblTpEvto);
         // The SEPCREDDEB setting equal to "1" makes sepCredeDeb true, and that flag is passed to
         // every key request below.
         Boolean sepCredeDeb = utils.getCfgExtra("SEPCREDDEB", -1, "2").Equals("1");
         Boolean ehBonific = false;
         foreach (DataRow rTbl in tblCons.Tables[0].Rows) {
            ehBonific = false;
            // Code 921 is always skipped, and code 924 is skipped only for one specific main CNPJ;
            // both otherwise have branches in the chain below.
            if (rTbl["CODIG_RPMEV"].ToString().Equals("921")) ehBonific = true;
            else if ((rTbl["CODIG_RPMEV"].ToString().Equals("924")) && (Empresa.CnpjPrinc.Equals("22980999000115"))) ehBonific = true;
            if (!ehBonific)
               if (TipoEvento.getEvByEvVinc(Funcoes.StrToInt(rTbl["CODIG_RPMEV"].ToString())) == 0) {
                  var rRegis = oMigr.TblTpEvto.NewRow();
                  // Each new row asks for its own key from frmTipoEvento.getSequenc.
                  rRegis["CODIG_TIPEV"] = frmTipoEvento.getSequenc(oTpEv, sepCredeDeb, true).ToString();
                  rRegis["DESCR_TIPEV"] = rTbl["DESCR_RPMEV"].ToString();
                  rRegis["TIPO_TIPEV"] = rTbl["TIPO_RPMEV"].ToString();
                  rRegis["EVVIN_TIPEV"] = rTbl["CODIG_RPMEV"].ToString();

                  // Code 94 overrides the reference type with "V" and sets its nature and
                  // calculation flags. The other codes set only NATUR_ESOCI, and codes in the
                  // range with no branch, such as 950, are created without one.
                  if (rTbl["CODIG_RPMEV"].ToString().Equals("94")) {
                     rRegis["NATUR_ESOCI"] = "4051";
                     rRegis["TIPO_TIPEV"] = "V";
                     rRegis["APLIC_PREVI"] = "1";
                     rRegis["APLIC_IPMA"] = "1";
                     rRegis["APLIC_IRRF"] = "1";
                     rRegis["CALCU_DECIM"] = "2";
                     rRegis["CALCU_FERIA"] = "2";
                  }

                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("901")) rRegis["NATUR_ESOCI"] = "1650";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("902")) rRegis["NATUR_ESOCI"] = "1020";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("903")) rRegis["NATUR_ESOCI"] = "1020";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("904")) rRegis["NATUR_ESOCI"] = "9205";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("905")) rRegis["NATUR_ESOCI"] = "9203";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("906")) rRegis["NATUR_ESOCI"] = "1020";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("907")) rRegis["NATUR_ESOCI"] = "1020";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("908")) rRegis["NATUR_ESOCI"] = "9221";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("909")) rRegis["NATUR_ESOCI"] = "1623";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("910")) rRegis["NATUR_ESOCI"] = "9203";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("911")) rRegis["NATUR_ESOCI"] = "1023";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("912")) rRegis["NATUR_ESOCI"] = "1023";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("913")) rRegis["NATUR_ESOCI"] = "9226";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("914")) rRegis["NATUR_ESOCI"] = "9213";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("915")) rRegis["NATUR_ESOCI"] = "9254";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("916")) rRegis["NATUR_ESOCI"] = "9213";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("917")) rRegis["NATUR_ESOCI"] = "9254";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("918")) rRegis["NATUR_ESOCI"] = "6002";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("919")) rRegis["NATUR_ESOCI"] = "9291";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("920")) rRegis["NATUR_ESOCI"] = "9291";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("921")) rRegis["NATUR_ESOCI"] = "1650";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("922")) rRegis["NATUR_ESOCI"] = "9201";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("923")) rRegis["NATUR_ESOCI"] = "9203";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("924")) rRegis["NATUR_ESOCI"] = "9201";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("925")) rRegis["NATUR_ESOCI"] = "9213";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("926")) rRegis["NATUR_ESOCI"] = "9291";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("927")) rRegis["NATUR_ESOCI"] = "9938";
                  else if (rTbl["CODIG_RPMEV"].ToString().Equals("928")) rRegis["NATUR_ESOCI"] = "9938";

                  // Every new type except code 94 is stored with ATIVO_TIPEV "2".
                  if (!rTbl["CODIG_RPMEV"].ToString().Equals("94")) rRegis["ATIVO_TIPEV"] = "2";
                 
                  oMigr.TblTpEvto.Rows.Add(rRegis);
               }
         }
         tblCons.Dispose();
         tblCons = null;
         // All collected rows are handed over at once, then the table is disposed.
         oMigr.migrTipEvto();
         oMigr.TblTpEvto.Dispose();
         oMigr = null;

         // Runs after the migration, so the types just created have no eSocial rows yet and
         // receive them in the first pass.
         ajustInicTpEvt();

         carrList("");
         // The pendency report opens only when at least one query found a problem.
         if (FTblListPend.Rows.Count > 0) {
            Funcao.msgErroSimpl("Existe pendência cadastral para regularizar. Clique em ok para ver a relação.");
            exibRelPend(FTblListPend, "Pendencias para correção");
         }

         // The default button is No, so pressing Enter skips the pension check.
         if (MessageBox.Show("Deseja verificar as pendencias das pensões alimentícias?", "Exemplo Sistemas", MessageBoxButtons.YesNo,
            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes) {
            // A true result leads to the warning that pensions will be ignored; false shows the
            // no-pendency notice.
            if (PensaoDep.pendPensEsoci("","", true))
               Funcao.msgErroSimpl("As pensões deverão ser regularizadas pois serão ignoradas pelo ESocial e " +
                         "ocorrerá diferenca no cálculo do IRRF!");
            else Funcao.msgInfoSimpl("Sem pendencia para as pensões alimentícias!");
         }
      }

      /// <summary>
      /// Removes the cached TIPO_EVENT_ESOCI XML and disposes the pendency table, which the Shown
      /// handler always creates. The two CQC tables are disposed only when they were created.
      /// </summary>
      private void frmESocial_FormClosing(Object sender, FormClosingEventArgs e) {
         infoBD.frmPrin.remXMLMemor("TIPO_EVENT_ESOCI", '0');
         FTblListPend.Dispose();
         ajustNrProtVazio();
         if (FTblRetCQC != null)
            FTblRetCQC.Dispose();
         if (FTblListServCQC != null)
            FTblListServCQC.Dispose();
      }

      /// <summary>
      /// Sets the buttons from the selected row. A PENDENTE value that is not numeric counts as 0,
      /// so only a positive count enables viewing and XML generation. S-1298 enables the view
      /// button even with no pending items and turns it into reopen. The extras button matches
      /// codes in the list by whole code, or any code starting "S-120": "S-1200" qualifies, while
      /// "S-1298" does not, because its fourth digit is 9.
      /// </summary>
      private void listTbl_CellEnter(Object sender, DataGridViewCellEventArgs e) {
         btnExibCont.Enabled = Funcoes.StrToIntDef(listTbl.CurrentRow.Cells["PENDENTE"].Value.ToString(), 0) > 0 ||
                               "|S-1298|".Contains("|" + listTbl.CurrentRow.Cells["CODIGO"].Value.ToString() + "|");
         if (listTbl.CurrentRow.Cells["CODIGO"].Value.ToString().Equals("S-1298"))
            btnExibCont.Text = "Reabrir competência";
         else btnExibCont.Text = "Exibir conteúdo";
         btnGerarXML.Enabled = Funcoes.StrToIntDef(listTbl.CurrentRow.Cells["PENDENTE"].Value.ToString(), 0) > 0;
         btnOpcoesExrras.Enabled = "|S-1010|S-1210|S-1270|S-2200|S-2205|S-2206|S-2220|S-2230|S-2230-R|S-2231|S-2231-R|S-2240|S-2298|S-2299|S-2299-S|S-2399|S-2300|S-2306|S-2400|S-2405|S-2410|S-3000|".Contains("|" + listTbl.CurrentRow.Cells["CODIGO"].Value.ToString() + "|") || listTbl.CurrentRow.Cells["CODIGO"].Value.ToString().StartsWith("S-120");
      }
      /// <summary>
      /// Joins the first column of every row, each followed by a line break, including the last. An
      /// empty message turns off the wait dialog and its per-row calls.
      /// </summary>
      public static String tblToStr(DataTable tbl, String msgAguard) {
         if (!msgAguard.Equals(""))
            utils.inicParada(msgAguard);
         String sRetorn = "";
         StringBuilder sTexto = new StringBuilder();
         foreach (DataRow R in tbl.Rows)
            {
            if (!msgAguard.Equals(""))
               utils.cancParada(tbl.Rows.Count, false);
            sTexto.AppendLine(R[0].ToString());
            }
         sRetorn = sTexto.ToString();
         sTexto = null;
         if (!msgAguard.Equals(""))
            utils.finalParada();
         return sRetorn;
      }

      /// <summary>
      /// Builds one line per row of a batch XML document for the given group. The employer number
      /// is the first eight characters of the institution CNPJ, so the CNPJ must have at least
      /// eight characters. The transmitter type is 1 when its document is longer than 11 digits (a
      /// 14-digit CNPJ) and 2 otherwise (an 11-digit CPF).
      /// </summary>
      private DataTable getTlLote(DataTable[] tbls, String[] ids, String grupo) {
         var tblXMLLbl = new DataTable();
         tblXMLLbl.Columns.Add("LINHAO");
         tblXMLLbl.Rows.Add(new object[] { "<?xml version=\"1.0\" encoding=\"utf-8\"?>" });
         tblXMLLbl.Rows.Add(new object[] { "<eSocial xmlns=\"http://www.esocial.gov.br/schema/lote/eventos/envio/v1_1_1\">" });
         tblXMLLbl.Rows.Add(new object[] { "<envioLoteEventos grupo=\"" + grupo + "\">" });
         tblXMLLbl.Rows.Add(new object[] { "<ideEmpregador>" });
         tblXMLLbl.Rows.Add(new object[] { "<tpInsc>1</tpInsc>" });
         tblXMLLbl.Rows.Add(new object[] { "<nrInsc>" + FInsti.Cnpj.Value.ToString().Substring(0, 8) + "</nrInsc>" });
         tblXMLLbl.Rows.Add(new object[] { "</ideEmpregador>" });
         tblXMLLbl.Rows.Add(new object[] { "<ideTransmissor>" });
         if (FDctTransmissor.Length > 11) tblXMLLbl.Rows.Add(new object[] { "<tpInsc>1</tpInsc>" });
         else tblXMLLbl.Rows.Add(new object[] { "<tpInsc>2</tpInsc>" });
         tblXMLLbl.Rows.Add(new object[] { "<nrInsc>" + FDctTransmissor + "</nrInsc>" });
         tblXMLLbl.Rows.Add(new object[] { "</ideTransmissor>" });
         tblXMLLbl.Rows.Add(new object[] { "<eventos>" });
         // tbls and ids are matched by index, so ids[i] must hold the attribute text for tbls[i];
         // null or empty entries (a record with no event) are skipped with their id and write no
         // evento element.
         for (int i = 0; i < tbls.Length; i++)
            if (tbls[i] != null && tbls[i].Rows.Count > 0) {
               tblXMLLbl.Rows.Add(new object[] { "<evento " + ids[i] + ">" });
               // Each event's rows are copied in order except lines starting with an XML
               // declaration, so only the batch header's declaration remains.
               foreach (DataRow R in tbls[i].Rows)
                  if (!R[0].ToString().StartsWith("<?xml")) tblXMLLbl.Rows.Add(new object[] { R[0].ToString() });
               tblXMLLbl.Rows.Add(new object[] { "</evento>" });
            }
         tblXMLLbl.Rows.Add(new object[] { "</eventos>" });
         tblXMLLbl.Rows.Add(new object[] { "</envioLoteEventos>" });
         tblXMLLbl.Rows.Add(new object[] { "</eSocial>" });
         return tblXMLLbl;
      }

      /// <summary>
      /// Overwrites the file rather than appending, and writes it as ASCII, which turns any
      /// character outside ASCII into '?'.
      /// </summary>
      private void escrArqXML(String nomArq, String conteudo) {
         StreamWriter oArq = new StreamWriter(nomArq, false, Encoding.ASCII);
         oArq.Write(conteudo);
         oArq.Close();
         oArq.Dispose();
      }

      /// <summary>
      /// Maps a sector code to a category code: "1" and "7" give 303, "2" gives 301, "3" gives 306,
      /// and "4" and "9" give 302. Any other code, such as "5", keeps 309.
      /// </summary>
      public static String getCatFunc(string codRPMSet) {
         String setor = "309"; //Leis Especiais

         if (codRPMSet.Equals("1"))
            setor = "303";
         else if (codRPMSet.Equals("2"))
            setor = "301";
         else if (codRPMSet.Equals("3"))
            setor = "306";
         else if (codRPMSet.Equals("4"))
            setor = "302";
         else if (codRPMSet.Equals("7"))
            setor = "303";
         else if (codRPMSet.Equals("9"))
            setor = "302"; //Outros servidores Administrativos

         return setor;
      }

      /// <summary>
      /// Returns true when either of the two signer application names is found running.
      /// </summary>
      private Boolean assinaTaAbert() {
         Boolean taAbert = false;
         if (frmListModelPers.applAbert("AssinadorXML")) taAbert = true;
         else if (frmListModelPers.applAbert("ExemploAssinadorXML")) taAbert = true;
         return taAbert;
      }

      /// <summary>
      /// Opens the signer unless it is already running. The table is turned into XML, with spaces
      /// replaced by '|' and '#' by "_sh_", and "&amp;S" is appended when ehRetorn is true or
      /// "&amp;N" otherwise. The process is started without waiting, so the wait message closes
      /// right after launch.
      /// </summary>
      private void abrAssinador(DataTable tblComArqEnviar, Boolean ehRetorn) {
         if (assinaTaAbert())
            Funcao.msgErroSimpl("O aplicativo AssinadorXML já está aberto.");
         else {
            utils.inicParada("Aguarde, abrindo o assinador...");
            String strTblComArqEnviar = Funcoes.getXMLTblSemAjust(tblComArqEnviar).Replace(" ", "|").Replace("#", "_sh_");
            String ehSeqSemretorn = "N";
            if (ehRetorn) ehSeqSemretorn = "S";
            // Quoted as one argument with its inner quotes escaped, so the table's XML arrives whole;
            // the path is joined with the system's separator, so the signer finds its libraries beside it.
            Process.Start(Path.Combine(Application.StartupPath, "AssinadorXML.exe"),
                                      "\"" + (strTblComArqEnviar + "&" + ehSeqSemretorn).Replace("\"", "\\\"") + "\"");
            utils.finalParada();
         }

      }

   }
}
