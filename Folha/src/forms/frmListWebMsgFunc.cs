/*
 * Lists the employees attached to one web message and lets the user add or remove them through the
 * cfFolWeb service. carrWebMsgFunc fetches the message's CPFs, looks up each name in the local
 * database and fills the list sorted by name. btnAddDest_Click builds a CPF set from a filter and
 * sends it through envInstPS as an add, and btnOk_Click sends the checked CPFs as a removal. Both
 * then reload the list. When FExerAux is positive the constructor runs the add flow unattended
 * with a fixed filter, then builds and uploads a holidays Access base for that value.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Folha.classes;
using Folha.forms;
using comum;
using System.Text;
using Componentes.SYRELIN.Bases;
using Folha.cfFolWeb;

namespace Folha.forms {
   public partial class frmListWebMsgFunc : frmDialogo {
      /// <summary>
      /// Key of the message being edited; it filters the remote query and goes with every add or
      /// remove call.
      /// </summary>
      private int FChavMsg     = 0;
      /// <summary>
      /// Zero means interactive use with dialogs. A positive value turns on the unattended add flow
      /// and becomes the year part of "01/01/N", the temp path and the table name AQFINAL_N.
      /// </summary>
      private int FExerAux     = 0;

      /// <summary>
      /// Filter shared with frmFilAvancado; only its SqlWher is read here, and an empty SqlWher
      /// stops the add flow.
      /// </summary>
      public auxFiltAvanc FAuxFiltAvanc;

      public frmListWebMsgFunc(int chavMsg, int ExerAux) {
         InitializeComponent();
         FChavMsg = chavMsg;
         FExerAux = ExerAux;
         // The add flow runs here, before the form is shown, with a fresh filter object. It is
         // dropped afterwards, and the Shown handler creates a new one.
         if (FExerAux > 0) {
            FAuxFiltAvanc = new auxFiltAvanc();
            btnAddDest_Click(null, null);
            FAuxFiltAvanc = null;
         }
      }

      /// <summary>
      /// Asks the service for the CPF_SERVI rows of FChavMsg in the remote MENSAGEM.mdb under the
      /// company's CNPJ folder, then fills listaServ. The list is cleared first, so it stays empty
      /// when the call returns null or a reply of five characters or fewer.
      /// </summary>
      private void carrWebMsgFunc() {
         utils.inicParada("Aguarde, buscando na Web...");
         listaServ.Items.Clear();
         cfFolWeb.cfFolWeb oCF = (cfFolWeb.cfFolWeb)utils.getServCF(true, "cfFolWeb");
         string msg = "";
         try {
            string objPathBase = Empresa.Cnpj + "\\mensagem\\MENSAGEM.mdb";

            string SQL = "select CPF_SERVI from WEBMSG_FUNCI where CODIG_MENSA = " + FChavMsg.ToString();
            // The first argument is a zipped MD5 of the current web ID; the SQL text travels
            // zipped in the second.
            byte[] retorno = oCF.getDSAcess(Funcoes.StrToByteArr(Funcoes.getZIP2(Funcao.getMD5(utils.getIDWeb(DateTime.Now, 0)))),
                                            Funcoes.StrToByteArr(Funcoes.getZIP2(SQL)),
                                            objPathBase);
            // Ends the "searching" wait before any message box or the second wait phase starts.
            utils.finalParada();
            if (retorno != null) {
               msg = Funcoes.getUnZIP2(Funcoes.ByteArrToStr(retorno));
               if (msg.Length > 5) {
                  // A reply starting with "ID001" is shown as text to the user. Any other reply is
                  // read as a DataSet XML document.
                  if (msg.Substring(0, 5).Equals("ID001")) {
                     MessageBox.Show(msg);
                  } else {
                     utils.inicParada("Aguarde, montando a consulta...");
                     System.IO.MemoryStream ms = new System.IO.MemoryStream(System.Text.Encoding.Default.GetBytes(msg));
                     DataSet Ds = new DataSet();
                     Ds.ReadXml(ms);
                     ms.Dispose();
                     ms = null;
                     if (Ds.Tables.Count > 0) {
                        // Names live only in the local database, so a column is added and filled
                        // per row through Servidor.getServidor.
                        Ds.Tables[0].Columns.Add("NOMES_SERVI");
                        foreach (DataRow row in Ds.Tables[0].Rows) {
                           Servidor Serv = new Servidor();
                           object xCPF_SERVI = row["CPF_SERVI"].ToString();
                           Serv = Serv.getServidor(xCPF_SERVI);
                           row["NOMES_SERVI"] = Serv.Nome.Value.ToString();
                           Serv = null;
                        }

                        // Sorting the DefaultView and copying it with ToTable gives a name-ordered
                        // table. The original table stays unsorted.
                        Ds.Tables[0].DefaultView.Sort = "NOMES_SERVI";
                        DataTable dtCCOrdInd = Ds.Tables[0].DefaultView.ToTable();
                        foreach (DataRow row in dtCCOrdInd.Rows)
                           utils.insItemListV(listaServ, new string[] { Funcao.FmtCNPJ_CPF(row["CPF_SERVI"].ToString()), row["NOMES_SERVI"].ToString() }, Ds.Tables[0].Rows.Count, false);

                        // Remove is only offered when there is at least one recipient.
                        btnOk.Enabled = Ds.Tables[0].Rows.Count > 0;
                        dtCCOrdInd.Dispose();
                        dtCCOrdInd = null;
                     } else
                        btnOk.Enabled = false;

                     Ds.Dispose();
                     Ds = null;
                     utils.finalParada();
                  }
               }
            }
            retorno = null;
         } catch (Exception e) {
            msg = "Houve excessão: " + e.Message.ToString();
            utils.finalParada();
            MessageBox.Show(msg);
         } finally {
            oCF.Dispose();
            oCF = null;
         }
      }

      private void frmListWebMsgFunc_Shown(object sender, EventArgs e) {
         carrWebMsgFunc();
         FAuxFiltAvanc = new auxFiltAvanc();
      }

      /// <summary>
      /// Sends a zipped XML list of CPFs to addOrDelMsgFc; ehAdd true adds them to FChavMsg and
      /// false removes them. The finally block re-enables btnOk and btnFechar even after a failure
      /// or an empty list. The reply or exception text is shown only in interactive mode.
      /// </summary>
      private void envInstPS(bool ehAdd, string xmlCCPF) {
         utils.inicParada("Aguarde a resposta do Servidor Web...");
         cfFolWeb.cfFolWeb oCF = (cfFolWeb.cfFolWeb)utils.getServCF(true, "cfFolWeb");
         string msg = "";
         try {
            byte[] retorno = oCF.addOrDelMsgFc(Funcoes.StrToByteArr(Funcoes.getZIP2(Funcao.getMD5(utils.getIDWeb(DateTime.Now, 0)))),
                                               Funcoes.StrToByteArr(Funcoes.getZIP2(xmlCCPF)),
                                               FChavMsg, ehAdd, Empresa.Cnpj);
            if (retorno != null)
               msg = Funcoes.getUnZIP2(Funcoes.ByteArrToStr(retorno));
            retorno = null;
            utils.finalParada();
         } catch (Exception e) {
            utils.finalParada();
            msg = "Houve excessão: " + e.Message.ToString();
         } finally {
            oCF.Dispose();
            oCF = null;
            btnOk.Enabled = true;
            btnFechar.Enabled = true;
         }
         if (FExerAux == 0)
            MessageBox.Show(msg);
      }

      /// <summary>
      /// Interactive mode shows frmFilAvancado and then frmExibFuncFil, and the user can cancel at
      /// either step. Unattended mode skips both and uses the SITUA_SERVI filter.
      /// </summary>
      private void btnAddDest_Click(object sender, EventArgs e) {
         bool ehOk = false;
         if (FExerAux == 0) {
            frmFilAvancado frm = new frmFilAvancado(FAuxFiltAvanc, "1", null, false);
            if (frm.ShowDialog() == DialogResult.OK)
               ehOk = true;
            frm.Dispose();
         } else {
            ehOk = true;
            FAuxFiltAvanc.SqlWher = "SV.SITUA_SERVI <> '2'";
         }
         if (ehOk && !FAuxFiltAvanc.SqlWher.Trim().Equals("")) {
            ehOk = true;
            // The user's filter is always ANDed after the FUNCA_SERVI exclusion.
            string SQLWher = "where SV.FUNCA_SERVI <> 999999 and " + FAuxFiltAvanc.SqlWher.Trim();
            if (FExerAux == 0) {
               frmExibFuncFil frm = new frmExibFuncFil("", SQLWher, true, true);
               ehOk = (frm.ShowDialog() == DialogResult.OK);
               frm.Dispose();
               frm = null;
            }
            if (ehOk) {
               string SQL = "select S.CPF_SERVI from SERVIDOR S " +
                            "join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI " +
                            SQLWher + " group by S.CPF_SERVI";
               DataSet dsParam = infoBD.ObjConexao.getDataSet(SQL, ref infoBD.Conn);
               frmExibFuncFil.ajustTblTempor(dsParam.Tables[0], null);
               string xmlCCPF = "";
               // Nothing is sent when the query finds no CPF. The dataset is then released at
               // once, and xmlCCPF stays empty so the holidays step below is skipped.
               if (dsParam.Tables[0].Rows.Count > 0) {
                  xmlCCPF = Funcoes.getXMLTbl(dsParam.Tables[0]);
                  envInstPS(true, xmlCCPF);
               } else {
                  dsParam.Dispose();
                  dsParam = null;
               }
               if (FExerAux == 0)
                  carrWebMsgFunc();
               else
                  if (!xmlCCPF.Equals("")) {
                  // For each CPF it takes the first Ferias record that getFerias returns for the
                  // link and the date "01/01/N". The impRecFer rows of every record without a null
                  // key are collected in DtIns.
                  utils.inicParada("Aguarde, ajustando a base de férias!!!");
                  DataTable DtIns = new DataTable();
                  DataTable TM = null;
                  foreach (DataRow row in dsParam.Tables[0].Rows) {
                     utils.cancParada(dsParam.Tables[0].Rows.Count, false);
                     Ferias Fer = new Ferias();
                     ServiVincul SerVinc = new ServiVincul();
                     SerVinc = SerVinc.getVincul(Funcao.soNumero(row["CPF_SERVI"].ToString()), true);
                     Ferias[] fersC = Fer.getFerias(SerVinc, Funcoes.StrToDate("01/01/" + FExerAux.ToString()), true, true);
                     if (fersC.Length > 0)
                        Fer = fersC[0];
                     if (!Funcao.chavNula(Fer)) {
                        TM = frmFerias.impRecFer(Fer, true);
                        utils.addLoadRowTbl(TM, ref DtIns);
                        TM.Dispose();
                     }
                     SerVinc = null;
                     Fer = null;
                     fersC = null;
                  }
                  utils.finalParada();
                  string txtPath = frmFolha.getPathTemp(FExerAux.ToString());
                  string objNomeArq = "FERIAS.mdb";

                  // When getAccessVazio returns false the method leaves at once, and nothing is
                  // uploaded.
                  if (!DadFixoCedC.getAccessVazio(txtPath + "\\" + objNomeArq, true))
                     return;

                  // The file gets two tables: AQFINAL_N with the collected holidays and
                  // INSTITUICAO with one row of company name, city and state.
                  utils.setTblAcess(txtPath + "\\" + objNomeArq, DtIns, "AQFINAL_" + FExerAux.ToString());

                  DataTable dt = new DataTable();
                  dt.Columns.Add("DESCR_INSTI");
                  dt.Columns.Add("MUNIC_INSTI");
                  dt.Columns.Add("ESTAD_INSTI");
                  dt.Rows.Add(new object[] { Empresa.Nome, Empresa.Cidade, Empresa.Estado });

                  utils.setTblAcess(txtPath + "\\" + objNomeArq, dt, "INSTITUICAO");
                  dt.Dispose();

                  auxFolWeb falFw = new auxFolWeb();
                  falFw.CNPJInsti = Empresa.CnpjPrinc;
                  string objComplPath = FExerAux.ToString();
                  string objMsg = "";
                  int objVlrStatus = 0;
                  // The file is uploaded under the main CNPJ; the complement path is N itself.
                  bool statusArq = falFw.envArqByte(txtPath + "\\" + objNomeArq, objNomeArq, objComplPath, true, ref objMsg, ref objVlrStatus);

                  if (statusArq)
                     Funcao.msgInfoSimpl("Base de Férias enviada com sucesso!!!");
                  else
                     Funcao.msgErroSimpl("A Base de Férias não foi enviada. Msg retorno: " + objMsg);

                  falFw = null;
                  DtIns.Dispose();
               }
               if (dsParam != null)
                  dsParam.Dispose();
               dsParam = null;
            }
         }
      }

      /// <summary>
      /// The first column holds the formatted CPF, so soNumero strips it back to digits before it
      /// goes into the removal XML. The confirm box defaults to No. After the removal the list is
      /// loaded again from the service.
      /// </summary>
      private void btnOk_Click(object sender, EventArgs e) {
         int cont = 0;
         for (int i = 0; i < listaServ.Items.Count; i++)
            if (listaServ.Items[i].Checked)
               cont++;
         if (cont == 0)
            MessageBox.Show("Nenhum servidor selecionado");
         else {
            if (MessageBox.Show("Deseja remover o(s) destinatário(s)?", "Sistema de Pessoal",
                 MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
               DataTable xmlCCPF = new DataTable();
               xmlCCPF.Columns.Add("CPF_SERVI");
               DataRow row;
               for (int i = 0; i < listaServ.Items.Count; i++)
                  if (listaServ.Items[i].Checked) {
                     row = xmlCCPF.NewRow();
                     row["CPF_SERVI"] = Funcao.soNumero(listaServ.Items[i].Text);
                     xmlCCPF.Rows.Add(row);
                  }
               string xmlCon = Funcoes.getXMLTbl(xmlCCPF);
               xmlCCPF.Dispose();
               xmlCCPF = null;

               envInstPS(false, xmlCon);
               carrWebMsgFunc();
            }
         }
      }

      /// <summary>
      /// Every close hands addXMLMemor the value of frmFolha.getTitMatrFora with an empty string.
      /// </summary>
      private void frmListWebMsgFunc_FormClosing(object sender, FormClosingEventArgs e) {
         infoBD.frmPrin.addXMLMemor(frmFolha.getTitMatrFora(), "");
      }
   }
}
