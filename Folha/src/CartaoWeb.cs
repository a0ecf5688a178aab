/*
 * Keeps a local record of one card per CPF and drives block, unblock and cancel requests to a
 * remote web service, saving each outcome in the record's situation fields. Each public instance
 * operation first makes sure a card number is known, builds an XML request from shared group login
 * values and the card data, reads the "cod" and "msg" tags of the reply and stores a success or
 * pending code before saving. The static part runs a daily routine that downloads CSV files into
 * the FTP folder under the start folder and sends one filtered client file per agreement code. It
 * then loads the CSVs into one Firebird file per year, WC<year>.FDB. These static methods share
 * one connection, which is passed by ref and rebuilt whenever the year changes.
 */
using System;
using System.Text;
using System.Data;
using Componentes.SYRELIN.Bases;
using System.Collections;
using comum;
using Folha.classes;
using Folha.algorixAtend;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace Folha
{


    /// <summary>
    /// Campos bloq_temp
    /// 1 - Permanente
    /// 2 - Temporario(deixar ativo)
    /// 3 - Cancelever
    /// </summary>
    ///
    public class CartaoWeb : SYRELINClassBD
    {
        /// <summary>
        /// Fields bound to table CARTAO_WEB; the string argument gives the column size, and
        /// atualCampos makes the CPF the primary key, so record loads, inserts and updates are
        /// keyed by CPF.
        /// </summary>
        StrSYRELINField cpf = new StrSYRELINField("CARTAO_WEB", "(14)");
        StrSYRELINField numerCarta = new StrSYRELINField("CARTAO_WEB", "(25)");

        /// <summary>
        /// No WEB situa_cartao veio como varchar(1) estou formatando com 2
        /// </summary>
        StrSYRELINField situacao = new StrSYRELINField("CARTAO_WEB", "(2)");
        /// <summary>
        /// Holds the code listed in the class summary: Bloquear writes the requested type here
        /// unless it is "3", while DesBloquear and Cancelar set "2".
        /// </summary>
        StrSYRELINField bloqTemp = new StrSYRELINField("CARTAO_WEB", "(1)");
        /// <summary>
        /// Mapped to COMPE_ACERT and SALDO_ACERT and saved with the record.
        /// </summary>
        IntSYRELINField cptAcertCta = new IntSYRELINField("CARTAO_WEB");
        DoubSYRELINField saldoAcertCta = new DoubSYRELINField("CARTAO_WEB");

        /// <summary>
        /// The executor is built on the shared infoBD connection, and atualCampos must run before
        /// any insert, update or key load, because it sets the column names and the Campos array.
        /// </summary>
        public CartaoWeb()
        {
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        /// <summary>
        /// Gives each field its column name and fixes the order of Campos, with the CPF key placed
        /// first.
        /// </summary>
        private void atualCampos()
        {
            cpf.NomField = "CPF_CARTA";
            cpf.isChavPrim = true;

            numerCarta.NomField = "NUMER_CARTA";
            situacao.NomField = "SITUA_CARTA";
            bloqTemp.NomField = "TEMPO_CARTA";
            cptAcertCta.NomField = "COMPE_ACERT";
            saldoAcertCta.NomField = "SALDO_ACERT";
            Campos = new SYRELINField[] { cpf, numerCarta, situacao, bloqTemp, cptAcertCta, saldoAcertCta };
        }

        public override void Consultar(string wherAux)
        {
        }

        /// <summary>
        /// Returns true when a card number is already set. Otherwise the CPF is required: an empty
        /// CPF gives false with a message. With a CPF, the record is loaded by key, and failing
        /// that the card is looked up in a CSV and inserted. The method ends true only if one of
        /// these steps filled the number. Example: an empty number, CPF "12345678901" and no CSV
        /// match gives false with "O numero do cartao para o CPF: 12345678901 esta vazio!".
        /// </summary>
        private bool nrCartOk(ref string msgRet)
        {
            bool ret = true;
            msgRet = "";
            if (numerCarta.Value.ToString().Equals(""))
            {
                if (cpf.Value.ToString().Equals(""))
                {
                    msgRet = "Como nao veio o numero do cartao, pelo menos o CPF devera vir!";
                    ret = false;
                }
                else
                {
                    // The CPF is kept before the key load so it can be put back if the CSV
                    // fallback fills the record.
                    string cpfCarta = cpf.Value.ToString();
                    if (!setVlrObjChave())
                    {
                        //foi na pasta
                        DataTable tblCpfs = comum.Funcoes.getTblCsv(RelWebCard.getDiretSalv() + @"\CARTAO_ALGORIX.csv", ';');
                        if (tblCpfs.Rows.Count > 0)
                        {
                            DataRow lnCarta = utils.getLinhaTBL(tblCpfs, "CPF", cpfCarta);
                            if (lnCarta != null)
                            {
                                // Fills the record from the matching CSV line and inserts it right
                                // away, so the next call finds it through setVlrObjChave.
                                cpf.Value = cpfCarta;
                                numerCarta.Value = lnCarta["CARTAO"].ToString();
                                situacao.Value = lnCarta["SITUACAO"].ToString();
                                //comf a regra do SX e aKI PODE INSERIR
                                inserir();
                            }
                        }
                    }
                    // Checked again after both lookups, because either one may have left the card
                    // number empty.
                    if (numerCarta.Value.ToString().Equals(""))
                    {

                        msgRet = "O numero do cartao para o CPF: " + cpfCarta + " esta vazio!";
                        ret = false;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// The endpoint comes from the "url_algorix" key of the configuration in the start folder,
        /// with a built-in address as the default.
        /// </summary>
        private string getUrlWebService()
        {
            return utils.getVlrConfig(System.Windows.Forms.Application.StartupPath, "url_algorix", "https://sistema.algorix.com/webcard/wsInterfaceAtendimento.asmx");
        }

        /// <summary>
        /// Blocks the card account. An empty msgAguarde shows no wait indicator. The result is
        /// "cod-msg" from the service, "ERRO" if the call throws, or "ERRO:" plus the reason when
        /// no card number is available. The record is saved in every case except that last one.
        /// </summary>
        public string Bloquear(string msgAguarde, string tpBloq)
        {
            string msgRet = "";
            if (!nrCartOk(ref msgRet))
                return "ERRO:" + msgRet;

            bool bloqueou = false;
            wsInterfaceAtendimento ws = new wsInterfaceAtendimento();
            ws.Url = getUrlWebService();
            string xmlRet = "";
            try
            {
                try
                {
                    if (!msgAguarde.Equals(""))
                        utils.inicParada(msgAguarde);
                    // Only the card number identifies the client; group, login and password come
                    // from comum.Funcoes.
                    string xmlEnv = "<atend><identificacao_origem><cd_grupo>" + comum.Funcoes.getstrCdGrupo() + "</cd_grupo><de_login_usu>" + comum.Funcoes.getstrDeLoginUsu() + "</de_login_usu><de_senha_usu>" + comum.Funcoes.getstrDeSenhaUsu() + "</de_senha_usu></identificacao_origem><identificacao_cliente><nu_cartao>" + numerCarta.Value.ToString() + "</nu_cartao></identificacao_cliente></atend>";
                    xmlRet = ws.Atend_BloquearContaCartao(xmlEnv);
                    if (!msgAguarde.Equals(""))
                        utils.finalParada();
                    string codRet = comum.Funcoes.getVlrTag("cod", xmlRet);
                    msgRet = codRet + "-" + comum.Funcoes.getVlrTag("msg", xmlRet);
                    // Reply codes "0" and "13" both count as a successful block; any other code
                    // leaves bloqueou false.
                    if (codRet.Equals("0") || codRet.Equals("13"))
                        bloqueou = true;
                }
                catch
                {
                    // Any exception in the call or in parsing leaves bloqueou false, so the record
                    // is saved with the pending code "PB".
                    msgRet = "ERRO";
                }
            }
            finally
            {
                ws.Dispose();
                ws = null;
            }
            if (msgRet.Equals(""))
                msgRet = "ERRO";

            if (bloqueou)
            {
                // On success the situation becomes "3". A tpBloq of "3" leaves the stored
                // TEMPO_CARTA value unchanged.
                situacao.Value = "3";
                if (!tpBloq.Equals("3"))
                    bloqTemp.Value = tpBloq;
                // When the reply carries vl_saldo_dev, that debt is written through a Conta for
                // the current year, passed twice as the amount, against the CPF's DEB_APOSFECHA
                // row.
                string saldoDev = comum.Funcoes.getVlrTag("vl_saldo_dev", xmlRet);
                if (!saldoDev.Equals(""))
                {
                    Conta conta = new Conta(DateTime.Now.Year);
                    string cpfDeb = cpf.Value.ToString();
                    // Single quotes in the CPF are doubled so they cannot end the SQL literal.
                    DataSet dstDeb = conta.ExecBco.ObjConexao.getDataSet("select * from DEB_APOSFECHA where CPF_DEBIT = '" + cpfDeb.Replace("'", "''") + "'", ref conta.ExecBco.Conn);
                    DataRow lnDeb = null;
                    // Only the first matching row is passed on; when the CPF has no row, null is
                    // passed.
                    if (dstDeb.Tables[0].Rows.Count > 0)
                        lnDeb = dstDeb.Tables[0].Rows[0];
                    conta.AttDebAposFech(lnDeb, cpfDeb, comum.Funcoes.StrToCurr(saldoDev), comum.Funcoes.StrToCurr(saldoDev));
                    dstDeb.Dispose();
                    conta.Dispose();
                }
            }
            else
                situacao.Value = "PB";
            // Saves the new situation under the CPF key in both branches.
            alterar();
            return msgRet;
        }

        /// <summary>
        /// Unblocks the card account. Codes "0" or "13" set situation "1" and TEMPO_CARTA "2";
        /// anything else saves "PD". An exception is caught and leaves msgRet empty, so the caller
        /// then gets an empty string.
        /// </summary>
        public string DesBloquear(string msgAguarde)
        {
            string msgRet = "";
            if (!nrCartOk(ref msgRet))
                return "ERRO:" + msgRet;

            bool desbloqueou = false;
            wsInterfaceAtendimento ws = new wsInterfaceAtendimento();
            ws.Url = getUrlWebService();
            try
            {
                try
                {
                    if (!msgAguarde.Equals(""))
                        utils.inicParada(msgAguarde);
                    string xmlEnv = "<atend><identificacao_origem><cd_grupo>" + comum.Funcoes.getstrCdGrupo() + "</cd_grupo><de_login_usu>" + comum.Funcoes.getstrDeLoginUsu() + "</de_login_usu><de_senha_usu>" + comum.Funcoes.getstrDeSenhaUsu() + "</de_senha_usu></identificacao_origem><identificacao_cliente><nu_cartao>" + numerCarta.Value.ToString() + "</nu_cartao></identificacao_cliente></atend>";
                    string xmlRet = ws.Atend_DesbloquearContaCartao(xmlEnv);
                    if (!msgAguarde.Equals(""))
                        utils.finalParada();
                    string codRet = comum.Funcoes.getVlrTag("cod", xmlRet);
                    msgRet = codRet + "-" + comum.Funcoes.getVlrTag("msg", xmlRet);
                    if (codRet.Equals("0") || codRet.Equals("13"))
                        desbloqueou = true;
                }
                catch
                {
                }
            }
            finally
            {
                ws.Dispose();
                ws = null;
            }

            if (desbloqueou)
            {
                situacao.Value = "1";
                bloqTemp.Value = "2";
            }
            else
                situacao.Value = "PD";
            alterar();
            return msgRet;
        }

        /// <summary>
        /// Unblocks the card itself, sending card number, CPF, birth date and password. Codes "0"
        /// or "16" count as success. This overload never changes or saves the local record; on
        /// success it only updates another base through utils.execSQLWEB and appends the result
        /// text to the returned message.
        /// </summary>
        public string DesBloquear(string msgAguarde, DateTime dtNasc, string passGravar)
        {
            string msgRet = "";
            if (!nrCartOk(ref msgRet))
                return "ERRO:" + msgRet;

            wsInterfaceAtendimento ws = new wsInterfaceAtendimento();
            ws.Url = getUrlWebService();
            bool desbloqueou = false;
            try
            {
                try
                {
                    if (!msgAguarde.Equals(""))
                        utils.inicParada(msgAguarde);
                    // The birth date is sent as dd/MM/yyyy; for example, 5 March 1990 becomes
                    // "05/03/1990".
                    string xmlEnv = "<atend><identificacao_origem><cd_grupo>" + comum.Funcoes.getstrCdGrupo() + "</cd_grupo><de_login_usu>" + comum.Funcoes.getstrDeLoginUsu() + "</de_login_usu><de_senha_usu>" + comum.Funcoes.getstrDeSenhaUsu() + "</de_senha_usu></identificacao_origem><identificacao_cliente><nu_cartao>" + numerCarta.Value.ToString() + "</nu_cartao><nu_cpf>" + cpf.Value.ToString() + "</nu_cpf><dt_nasc>" + dtNasc.ToString("dd/MM/yyyy") + "</dt_nasc><nu_senha>" + passGravar + "</nu_senha></identificacao_cliente></atend>";
                    string xmlRet = ws.Atend_DesbloquearCartao(xmlEnv);
                    if (!msgAguarde.Equals(""))
                        utils.finalParada();
                    string codRet = comum.Funcoes.getVlrTag("cod", xmlRet);
                    // The success test runs before msgRet is built, so the "cod-msg" text is
                    // returned whether or not the unblock worked.
                    if (codRet.Equals("0") || codRet.Equals("16"))
                        desbloqueou = true;
                    msgRet = codRet + "-" + comum.Funcoes.getVlrTag("msg", xmlRet);
                }
                catch
                {
                }
            }
            finally
            {
                ws.Dispose();
                ws = null;
            }

            if (desbloqueou)
            {
                // Writes the card number into ID_ALGOR only for rows that already have one and
                // whose CPF_FUNCI matches the CPF passed through Funcao.getEncript. Quotes in both
                // values are doubled.
                string sqlAux = "update cf_cartao set ID_ALGOR = '" + numerCarta.Value.ToString().Replace("'", "''") + "' where CNPJ_INSTI = 'BpjQmn1PwroAndjKki8o2A==' and ID_ALGOR is not null and CPF_FUNCI = '" + Funcao.getEncript(cpf.Value.ToString()).Replace("'", "''") + "'";
                if (utils.execSQLWEB(sqlAux, "", "brarebex3"))
                    msgRet += " - alterei o numero na base antiga";
                else
                    msgRet += " - Erro ao tentar alterar na base antiga";
            }
            return msgRet;
        }

        /// <summary>
        /// Cancels the card account with fixed options: reason 5, flags N, N and S. Codes "0" or
        /// "12" set situation "2" and TEMPO_CARTA "2"; anything else saves "PC". As in DesBloquear,
        /// an exception leaves msgRet empty.
        /// </summary>
        public string Cancelar(string msgAguarde)
        {
            string msgRet = "";
            if (!nrCartOk(ref msgRet))
                return "ERRO:" + msgRet;

            bool cancelou = false;
            wsInterfaceAtendimento ws = new wsInterfaceAtendimento();
            ws.Url = getUrlWebService();
            try
            {
                try
                {
                    if (!msgAguarde.Equals(""))
                        utils.inicParada(msgAguarde);
                    string xmlEnv = "<atend><identificacao_origem><cd_grupo>" + comum.Funcoes.getstrCdGrupo() + "</cd_grupo><de_login_usu>" + comum.Funcoes.getstrDeLoginUsu() + "</de_login_usu><de_senha_usu>" + comum.Funcoes.getstrDeSenhaUsu() + "</de_senha_usu></identificacao_origem><identificacao_cliente><nu_cartao>" + numerCarta.Value.ToString() + "</nu_cartao><tp_motivo_cancel>5</tp_motivo_cancel><fl_colocar_em_perdas>N</fl_colocar_em_perdas><fl_liquidar_saldo_dev>N</fl_liquidar_saldo_dev><fl_antecipar_lanctos>S</fl_antecipar_lanctos></identificacao_cliente></atend>";
                    string xmlRet = ws.Atend_CancelarContaCartao(xmlEnv);
                    if (!msgAguarde.Equals(""))
                        utils.finalParada();
                    string codRet = comum.Funcoes.getVlrTag("cod", xmlRet);
                    msgRet = codRet + "-" + comum.Funcoes.getVlrTag("msg", xmlRet);
                    if (codRet.Equals("0") || codRet.Equals("12"))
                        cancelou = true;
                }
                catch
                {
                }
            }
            finally
            {
                ws.Dispose();
                ws = null;
            }

            if (cancelou)
            {
                situacao.Value = "2";
                bloqTemp.Value = "2";
            }
            else
                situacao.Value = "PC";
            alterar();
            return msgRet;
        }

        /// <summary>
        /// The FTP_Algorix folder under the start folder holds the downloaded CSVs, the generated
        /// upload files, the log and the yearly .FDB files.
        /// </summary>
        public static string getDiretFTP()
        {
            return System.Windows.Forms.Application.StartupPath + @"\FTP_Algorix";
        }

        /// <summary>
        /// Builds and sends the client file for one agreement code. The client CSV is taken from
        /// the listing in tblComArq, matched on column 0 by a case-insensitive start and end, and a
        /// later match replaces an earlier one. The file is filtered to that code, and a CSV with
        /// CPF, card, situation and two debt totals is written and sent for the given CNPJ. Returns
        /// true only when the send succeeds; msgRet tells which step stopped it.
        /// </summary>
        private static bool uplodConv(DataTable tblComArq, int codConvenio, string cnpj, ref string msgRet, bool ehAutom)
        {
            bool ret = false;
            msgRet = "";
            string nmPref = "WEBCARD_CLIENTES";
            string csArq = "";
            foreach (DataRow lnArq in tblComArq.Rows)
                if (lnArq[0].ToString().ToUpper().StartsWith(nmPref))
                    if (lnArq[0].ToString().Trim().ToUpper().EndsWith(".CSV"))
                        csArq = lnArq[0].ToString();

            if (!csArq.Equals(""))
            {
                DataTable tblClientes = comum.Funcoes.getTblCsv(getDiretFTP() + @"\" + csArq, ';');
                string cpoCpf = "";
                string cpoCartao = "";
                string cpoSit = "";
                string cpoDebitoTot = "";
                string cpoDebitoMes = "";
                string cpoConvens = "";

                string csAux;

                // Columns are matched by substrings in upper case, and the first test that fits
                // wins. For example, a header "Saldo Dev Total" fails the CPF, CARTAO, SITUA and
                // CONVEN tests and lands in cpoDebitoTot.
                for (int j = 0; j < tblClientes.Columns.Count; j++)
                {
                    csAux = tblClientes.Columns[j].ColumnName;
                    if (csAux.ToUpper().Contains("CPF"))
                        cpoCpf = csAux;
                    else if (csAux.ToUpper().Contains("CARTAO"))
                        cpoCartao = csAux;
                    else if (csAux.ToUpper().Contains("SITUA"))
                        cpoSit = csAux;
                    else if (csAux.ToUpper().Contains("CONVEN"))
                        cpoConvens = csAux;
                    else if (csAux.ToUpper().Contains("SALDO") && csAux.ToUpper().Contains("DEV") && csAux.ToUpper().Contains("TOTA"))
                        cpoDebitoTot = csAux;
                    else if (csAux.ToUpper().Contains("SALDO") && csAux.ToUpper().Contains("DEV") && csAux.ToUpper().Contains("MES"))
                        cpoDebitoMes = csAux;
                }
                // All six columns are required; if one is missing, nothing is written and the
                // method returns false.
                if (cpoCpf.Equals("") || cpoCartao.Equals("") || cpoSit.Equals("") || cpoDebitoTot.Equals("") || cpoConvens.Equals("") || cpoDebitoMes.Equals(""))
                    msgRet = "Colunas essenciais nao localizada no arquivo." + nmPref;
                else
                {
                    DataTable tblEnvCpfs = new DataTable();
                    tblEnvCpfs.Columns.Add("CPF");
                    tblEnvCpfs.Columns.Add("CARTAO");
                    tblEnvCpfs.Columns.Add("SITUACAO");
                    tblEnvCpfs.Columns.Add("DEB_APOS");
                    tblEnvCpfs.Columns.Add("DEB_PX_MES");

                    // The first output row is a marker row: its CPF cell holds a fixed text and
                    // its CARTAO cell holds today's date as dd/MM/yyyy. The debt loop below skips
                    // it by that text.
                    DataRow lnNovo = tblEnvCpfs.NewRow();
                    lnNovo["CPF"] = "RPM_2785668";
                    lnNovo["CARTAO"] = DateTime.Now.ToString("dd/MM/yyyy");
                    tblEnvCpfs.Rows.Add(lnNovo);



                    // Keeps rows whose agreement value parses to codConvenio and whose situation
                    // is not "2". Situation "0" is sent as "1" and any other value as "3"; for
                    // example, "0" becomes "1" and "1" becomes "3".
                    foreach (DataRow ln in tblClientes.Rows)
                        if ((comum.Funcoes.StrToInt(ln[cpoConvens].ToString()) == codConvenio))
                            if (!(ln[cpoSit].ToString().Equals("2")))   //o codido no txt e regra do coml
                            {
                                lnNovo = tblEnvCpfs.NewRow();
                                // The CPF is normalised by Funcao.soNumero and left-padded with
                                // zeros to 11 characters; for example, "1234567890" becomes
                                // "01234567890".
                                lnNovo["CPF"] = Funcao.soNumero(ln[cpoCpf].ToString()).PadLeft(11, '0');
                                lnNovo["CARTAO"] = ln[cpoCartao].ToString();
                                if (ln[cpoSit].ToString().Equals("0"))
                                    lnNovo["SITUACAO"] = "1";
                                else
                                    lnNovo["SITUACAO"] = "3";
                                tblEnvCpfs.Rows.Add(lnNovo);
                            }

                    DataRow[] lnsCpf;
                    double valor = 0;
                    double deb_mes = 0;
                    foreach (DataRow ln in tblEnvCpfs.Rows)
                    {
                        deb_mes = 0;
                        valor = 0;
                        if (!ln["CPF"].ToString().Contains("RPM_2785668"))
                        {
                            // The source is searched with leading zeros removed from the padded
                            // CPF. If no row matches, a message is shown but the row is still sent
                            // with zero debts.
                            lnsCpf = tblClientes.Select(cpoCpf + " = '" + comum.Funcoes.remZerEsq(ln["CPF"].ToString()) + "'");
                            if (lnsCpf.Length == 0)
                                Funcao.msgErroSimpl("O sistema nao esta encontrando o CPF: " + ln["CPF"].ToString() + ". Verifique os zeros à esquerda!!!");
                            // Debts from every source row with the same CPF and agreement are
                            // added up; for example, totals of 10.50 and 4.50 give 15.
                            foreach (DataRow lnDeb in lnsCpf)
                                if (comum.Funcoes.StrToInt(lnDeb[cpoConvens].ToString()) == codConvenio)
                                {
                                    valor += comum.Funcoes.StrToCurr(lnDeb[cpoDebitoTot].ToString());
                                    deb_mes += comum.Funcoes.StrToCurr(lnDeb[cpoDebitoMes].ToString());
                                }

                            // Sums are written with double.ToString, so the decimal separator
                            // follows the current culture.
                            ln["DEB_APOS"] = valor.ToString();
                            ln["DEB_PX_MES"] = deb_mes.ToString();
                        }
                    }

                    // The marker row makes the count at least one, so once the columns are found
                    // the file is always written and sent.
                    if (tblEnvCpfs.Rows.Count > 0)
                    {
                        // Only the prefix changes: "WEBCARD_CLIENTES_X.csv" becomes
                        // "CARTAO_ALGORIX_X.csv" in the FTP folder, so each agreement call writes
                        // to the same path.
                        csArq = csArq.Replace(nmPref, "CARTAO_ALGORIX");
                        csArq = getDiretFTP() + "\\" + csArq;
                        Funcoes.setCsvTbl(tblEnvCpfs, csArq, ';');
                        // In automatic mode the sender shows no wait or message dialogs. Its
                        // msgRet output is then replaced by a one-line summary for the log.
                        auxFolWeb obj = new auxFolWeb();
                        obj.CNPJInsti = cnpj;
                        obj.FComAguard = !ehAutom;
                        obj.FComMsg = !ehAutom;

                        int tamArq = 0;
                        ret = obj.envArqByte(csArq, System.IO.Path.GetFileName(csArq), "", true, ref msgRet, ref tamArq);
                        if (ret)
                            msgRet = "Arquivo do CNPJ: " + cnpj + " enviado com sucesso.";
                        else
                            msgRet = "Arquivo do CNPJ: " + cnpj + " nao foi enviado.";

                        obj = null;
                    }

                    tblEnvCpfs.Dispose();
                }
                tblClientes.Dispose();
            }
            else
                msgRet = "Arquivo iniciado com: " + nmPref + " nao foi localizado.";
            return ret;
        }

        /// <summary>
        /// Daily sync. It downloads the listed CSVs, sends the files for three fixed agreements,
        /// stores today's date under DT_FTP_ALGOR, loads the local yearly database and writes a
        /// log. If that date already equals today, an automatic run does nothing, while a manual
        /// run only reloads the database and opens the log.
        /// </summary>
        public static void execFtpAlgor(bool ehAutom)
        {
            bool sinc = true;
            DateTime agora = DateTime.Now;
            string ult = utils.getVlrConfig(Application.StartupPath, "DT_FTP_ALGOR", "");
            string hoje = agora.ToString("dd/MM/yyyy");
            string nmLog = getDiretFTP() + @"\LogRPM_FTP.log";
            if (ult.Equals(hoje))
            {
                if (!ehAutom)
                {

                    Funcao.msgErroSimpl("Já havia sido executado hoje com sucesso! Clique no OK e verifique o Log após a sincronização que será feita...");
                    montBDAlgor(ehAutom);
                    utils.abreArquiv(nmLog);
                }
            }
            else
            {
                if (!Directory.Exists(getDiretFTP()))
                    Directory.CreateDirectory(getDiretFTP());

                string msg = "";
                // The file-name prefix is asked only in manual mode. Any non-empty prefix makes
                // the method return after the uploads, without saving the date, loading the
                // database or writing the log.
                if (!ehAutom)
                    msg = utils.inputQuery("Se desejar, informe o inicio do nome do arquivo", "");
                if (!ehAutom)
                    utils.inicParada("Aguarde, buscando os arquivos");
                ArrayList tblLog = new ArrayList();
                tblLog.Add("Buscando a listagem do FTP Algorix em: " + DateTime.Now.ToString());


                string msgRet = "";
                // Column 0 of the returned table holds the file names; a non-empty msg limits the
                // listing to names that start with it.
                DataTable tblArqDisp = comum.Funcoes.getArqFTPAlgorix(msg, ref msgRet);
                if (!ehAutom)
                    utils.finalParada();
                if (tblArqDisp.Rows.Count > 0)
                {
                    if (!ehAutom)
                        utils.inicParada("Aguarde, fazendo os downloads...");
                    tblLog.Add("Iniciando o download...");
                    foreach (DataRow ln in tblArqDisp.Rows)
                    {
                        if (!ehAutom)
                            utils.cancParada(tblArqDisp.Rows.Count, false);
                        // Only .CSV names are downloaded, and the first failed download stops the
                        // loop and skips all uploads.
                        if (ln[0].ToString().Trim().ToUpper().EndsWith(".CSV"))
                        {

                            if (comum.Funcoes.downArqAlgor(ln[0].ToString(), getDiretFTP()))
                                tblLog.Add("Arquivo: " + ln[0].ToString() + " baixado com sucesso!");
                            else
                            {
                                sinc = false;
                                tblLog.Add("O arquivo: " + ln[0].ToString() + " não foi baixado!");
                            }
                        }
                        if (!sinc)
                            break;
                    }
                    if (!ehAutom)
                        utils.finalParada();
                    tblLog.Add("Final do download...");
                    if (sinc)
                    {
                        tblLog.Add("iniciando o upload dos convenios...");
                        msgRet = "";
                        // Each agreement code is sent with its own CNPJ, and each call's message
                        // is logged. Any false result keeps sinc false, so the date is not stored
                        // and the next run repeats the whole process.
                        if (!uplodConv(tblArqDisp, 1, "22938658000181", ref msgRet, ehAutom)) sinc = false;
                        tblLog.Add(msgRet);
                        if (!uplodConv(tblArqDisp, 2, "22980999000115", ref msgRet, ehAutom)) sinc = false;
                        tblLog.Add(msgRet);
                        if (!uplodConv(tblArqDisp, 180, "14031756000102", ref msgRet, ehAutom)) sinc = false;
                        tblLog.Add(msgRet);
                        tblLog.Add("Final do upload e procedimentos em: " + DateTime.Now.ToString());
                    }
                    else
                        tblLog.Add("Procedimento abortado por falha em: " + DateTime.Now.ToString());
                }
                else
                {
                    // An empty listing also counts as a failure, so the date is not stored.
                    sinc = false;
                    tblLog.Add("Não retornou nenhum arquivo...");
                }
                tblArqDisp.Dispose();
                if (!msg.Equals(""))
                    return;

                // The date is stored only when listing, downloads and all three uploads succeeded.
                if (sinc)
                    utils.setVlrConfig(Application.StartupPath, "DT_FTP_ALGOR", hoje, false);
                tblLog.Add("Iniciando a sincronizacao da base FDB as " + DateTime.Now.ToString());
                // The database load runs even after a failed sync, using whatever CSVs are already
                // in the folder.
                montBDAlgor(ehAutom);
                tblLog.Add("Finalizando a sincronizacao da base FDB as " + DateTime.Now.ToString());
                // The log file is overwritten on every full run, using the system's default
                // encoding.
                StreamWriter recStreamWr = new StreamWriter(nmLog, false, Encoding.Default);
                for (int i = 0; i < tblLog.Count; i++)
                    recStreamWr.WriteLine(tblLog[i].ToString());
                tblLog.Clear();
                tblLog = null;
                recStreamWr.Close();
                recStreamWr.Dispose();
                if (!ehAutom)
                    utils.abreArquiv(nmLog);
            }
        }


        /// <summary>
        /// Closes the connection held in the ref arguments, when there is one, and opens the
        /// Firebird file for the given year in the FTP folder. For example, exerc "2023" gives
        /// "localhost:&lt;FTP folder&gt;\WC2023.FDB", with "localhost/3055" as host on machines
        /// whose name contains ESTACAODEV. Callers must rebind their tables afterwards, as
        /// ajustExecBco does.
        /// </summary>
        internal static void ajustCnx(string exerc, ref Conexao objCnxAux, ref IDbConnection connAux)
        {
            string nomHost = "localhost";
            if (Dns.GetHostName().ToUpper().Contains("ESTACAODEV"))
                nomHost = "localhost/3055";

            if (objCnxAux != null)
            {
                connAux.Close();
                connAux.Dispose();
            }

            string arqFDB = nomHost + ":" + getDiretFTP() + "\\WC" + exerc.ToString() + ".FDB";


            objCnxAux = new Conexao(Conexao.Banco.Firebird, "WECARD", arqFDB, "SYSDBA", "masterkey");
            connAux = objCnxAux.getConexao();
            connAux.Open();
        }

        /// <summary>
        /// Points the given tables at the connection currently open.
        /// </summary>
        private static void ajustExecBco(Conexao objCnxAux, ref IDbConnection connAux, SYRELINClassBD[] tbls)
        {
            // The tables' previous executors were built on the connection that ajustCnx has just
            // closed, so each table gets a new one.
            foreach (SYRELINClassBD tbl in tbls)
                tbl.ExecBco = new ExecBanco(objCnxAux, ref connAux);
        }

        /// <summary>
        /// Finds the CSV header for a field by filtering tblDePara on the field's table and then
        /// its column. It returns "" and shows a message when no pair exists.
        /// </summary>
        private static string getCpoCompativel(DataTable tblDePara, SYRELINField cpoRPM)
        {
            string ret = "";
            DataRow[] lns;
            lns = tblDePara.Select("TABELA = '" + cpoRPM.NomTable + "'");
            foreach (DataRow ln in lns)
            {
                if (ln["CAMPO_RPM"].ToString().Equals(cpoRPM.NomField))
                {
                    ret = ln["CAMPO_CSV"].ToString();
                    break;
                }
            }
            if (ret.Equals(""))
                Funcao.msgErroSimpl("Nao foi encontrado campo compativel para: " + cpoRPM.NomField);

            return ret;
        }

        /// <summary>
        /// Loads the downloaded CSVs into the yearly Firebird files, but only if
        /// WEBCARD_CLIENTES.csv exists. The first pass over WEBCARD_COMPRAS_ files finds the
        /// largest numeric suffix, creates a missing year file from a stored empty template, opens
        /// the connection once and defines the four tables. The second pass sends each known CSV to
        /// its table and inserts or updates each row by key. Files queued during the second pass
        /// are deleted only in manual mode.
        /// </summary>
        public static void montBDAlgor(bool ehAutom)
        {
            if (!File.Exists(getDiretFTP() + "\\WEBCARD_CLIENTES.csv"))
                return;

            DirectoryInfo info = new DirectoryInfo(getDiretFTP());
            string csAux;

            Conexao objCnxAtual = null;
            IDbConnection connAtual = null;
            SYRELINClassBD tblForn = null, tblConve = null, tblCarta = null, tblVenda = null;

            int exercAtu = 0;
            int exercArq = 0;
            // Maps each table and column to the CSV header it is filled from; DATA_VENDA has no
            // entry because it comes from the file name.
            DataTable tblDePara = new DataTable();
            tblDePara.Columns.Add("TABELA");
            tblDePara.Columns.Add("CAMPO_RPM");
            tblDePara.Columns.Add("CAMPO_CSV");

            tblDePara.Rows.Add("FORNECEDOR", "CHAVE_ALGOR", "Codigo");
            tblDePara.Rows.Add("FORNECEDOR", "CNPJ_FORNE", "CNPJ");
            tblDePara.Rows.Add("FORNECEDOR", "DESCR_FORNE", "Nome Loja");

            tblDePara.Rows.Add("CONVENIADO", "CHAVE_ALGOR", "Codigo");
            tblDePara.Rows.Add("CONVENIADO", "CNPJ_CONVE", "CNPJ");
            tblDePara.Rows.Add("CONVENIADO", "DESCR_CONVE", "Razao Social");

            tblDePara.Rows.Add("CARTAO", "NUMER_CARTA", "Cartao");
            tblDePara.Rows.Add("CARTAO", "CPF_CARTA", "CPF");
            tblDePara.Rows.Add("CARTAO", "DESCR_CARTA", "Nome");
            tblDePara.Rows.Add("CARTAO", "CONTA_CARTA", "Conta");
            tblDePara.Rows.Add("CARTAO", "CONVE_CARTA", "Convenio");
            tblDePara.Rows.Add("CARTAO", "LIMIT_CARTA", "Limite Total");
            tblDePara.Rows.Add("CARTAO", "DEB_TOT_CARTA", "Saldo Dev Total");
            tblDePara.Rows.Add("CARTAO", "DEB_MES_CARTA", "Saldo Dev Mes");
            tblDePara.Rows.Add("CARTAO", "SITUA_CARTA", "Situacao");

            tblDePara.Rows.Add("VENDA", "CHAVE_ALGOR", "Id");
            tblDePara.Rows.Add("VENDA", "CONTA_CARTA", "Conta");
            tblDePara.Rows.Add("VENDA", "FORNE_VENDA", "Loja");
            tblDePara.Rows.Add("VENDA", "CARTA_VENDA", "Cartao");
            tblDePara.Rows.Add("VENDA", "TOTAL_VENDA", "Valor Total");
            tblDePara.Rows.Add("VENDA", "QTDE_PARCE", "Parcelas");
            tblDePara.Rows.Add("VENDA", "VLR_PARCE", "Valor Parcelas");

            DataTable tblTemp;
            DataRow lnAux;
            SYRELINClassBD recSvd;

            DataSet dstAux;
            ArrayList delArqs;

            foreach (FileInfo fil in info.GetFiles())
            {
                if (fil.Name.ToUpper().StartsWith("WEBCARD_COMPRAS_"))
                {
                    // The text after the last underscore goes through Funcao.soNumero. The largest
                    // value seen is kept in exercArq, and its first four characters give the year.
                    // For example, a value of 20230115 gives year 2023 and file WC2023.FDB.
                    csAux = Funcao.soNumero(fil.Name.Substring(fil.Name.LastIndexOf("_")));
                    if (comum.Funcoes.StrToInt(csAux) > exercArq)
                        exercArq = comum.Funcoes.StrToInt(csAux);

                    csAux = csAux.Remove(4);
                    exercAtu = comum.Funcoes.StrToInt(csAux);
                    csAux = getDiretFTP() + "\\WC" + csAux + ".FDB";
                    //qdo não tem o exercico anterior, cria a partir de um GDB com tabs vazias
                    if (!File.Exists(csAux))
                    {

                        // The new year file is written from the binary stored in the Atualiza
                        // record VAZIO_2_5.GDB. If that record does not load, no file is written.
                        Atualiza atualiza = new Atualiza();
                        atualiza.Nome.Value = "VAZIO_2_5.GDB";
                        if (atualiza.setVlrObjChave())
                        {
                            System.IO.FileStream fs = new System.IO.FileStream(csAux, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                            fs.Write(atualiza.ArqBinar.CodBinario, 0, atualiza.ArqBinar.CodBinario.Length);
                            fs.Close();
                            fs.Dispose();
                        }
                        atualiza = null;
                        // Drops the current connection so that the block below reconnects, here to
                        // the year file just created.
                        if (connAtual != null)
                            connAtual.Dispose();
                        objCnxAtual = null;
                    }

                    // Tables are built only on the first connection; later years reuse the same
                    // objects, which the second pass rebinds through ajustExecBco.
                    if (objCnxAtual == null)
                    {
                        ajustCnx(exercAtu.ToString(), ref objCnxAtual, ref connAtual);

                        csAux = "FORNECEDOR";
                        tblForn = new Servidor();
                        tblForn.ExecBco = new ExecBanco(objCnxAtual, ref connAtual);
                        IntSYRELINField fornCod = new IntSYRELINField(csAux);
                        fornCod.NomField = "CHAVE_ALGOR";
                        fornCod.isChavPrim = true;
                        StrSYRELINField fornCnpj = new StrSYRELINField(csAux, "(14)");
                        fornCnpj.NomField = "CNPJ_FORNE";
                        StrSYRELINField fornDescr = new StrSYRELINField(csAux, "(80)");
                        fornDescr.NomField = "DESCR_FORNE";

                        tblForn.Campos = new SYRELINField[] { fornCod, fornCnpj, fornDescr };
                        // Creates the table when it is missing and checks its columns against the
                        // open database.
                        infoBD.criTblAutom(new SYRELINClassBD[] { tblForn });
                        infoBD.verCposAutom(new SYRELINClassBD[] { tblForn });



                        csAux = "CONVENIADO";
                        tblConve = new Servidor();
                        tblConve.ExecBco = new ExecBanco(objCnxAtual, ref connAtual);
                        IntSYRELINField conveCod = new IntSYRELINField(csAux);
                        conveCod.NomField = "CHAVE_ALGOR";
                        conveCod.isChavPrim = true;
                        StrSYRELINField conveCnpj = new StrSYRELINField(csAux, "(14)");
                        conveCnpj.NomField = "CNPJ_CONVE";
                        StrSYRELINField conveDescr = new StrSYRELINField(csAux, "(80)");
                        conveDescr.NomField = "DESCR_CONVE";

                        tblConve.Campos = new SYRELINField[] { conveCod, conveCnpj, conveDescr };
                        infoBD.criTblAutom(new SYRELINClassBD[] { tblConve });
                        infoBD.verCposAutom(new SYRELINClassBD[] { tblConve });

                        csAux = "CARTAO";
                        tblCarta = new Servidor();
                        tblCarta.ExecBco = new ExecBanco(objCnxAtual, ref connAtual);
                        StrSYRELINField cartaNum = new StrSYRELINField(csAux, "(16)");
                        cartaNum.NomField = "NUMER_CARTA";
                        cartaNum.isChavPrim = true;
                        // The old field variables are pointed at new objects; the FORNECEDOR and
                        // CONVENIADO arrays still hold the earlier instances, so their definitions
                        // stay unchanged.
                        fornCnpj = new StrSYRELINField(csAux, "(14)");
                        fornCnpj.NomField = "CPF_CARTA";
                        conveDescr = new StrSYRELINField(csAux, "(80)");
                        conveDescr.NomField = "DESCR_CARTA";
                        fornCod = new IntSYRELINField(csAux);
                        fornCod.NomField = "CONTA_CARTA";
                        conveCod = new IntSYRELINField(csAux);
                        conveCod.NomField = "CONVE_CARTA";
                        DoubSYRELINField cartaLimit = new DoubSYRELINField(csAux);
                        cartaLimit.NomField = "LIMIT_CARTA";
                        DoubSYRELINField cartaDebTot = new DoubSYRELINField(csAux);
                        cartaDebTot.NomField = "DEB_TOT_CARTA";
                        DoubSYRELINField cartaDebMes = new DoubSYRELINField(csAux);
                        cartaDebMes.NomField = "DEB_MES_CARTA";
                        StrSYRELINField cartaSit = new StrSYRELINField(csAux, "(2)");
                        cartaSit.NomField = "SITUA_CARTA";

                        tblCarta.Campos = new SYRELINField[] { cartaNum, fornCnpj, conveDescr, fornCod, conveCod, cartaLimit, cartaDebTot, cartaDebMes, cartaSit };
                        infoBD.criTblAutom(new SYRELINClassBD[] { tblCarta });
                        infoBD.verCposAutom(new SYRELINClassBD[] { tblCarta });

                        csAux = "VENDA";
                        tblVenda = new Servidor();
                        tblVenda.ExecBco = new ExecBanco(objCnxAtual, ref connAtual);
                        IntSYRELINField vendaCod = new IntSYRELINField(csAux);
                        vendaCod.NomField = "CHAVE_ALGOR";
                        vendaCod.isChavPrim = true;
                        // Holds the numeric suffix of the purchases file; it is never read from
                        // the CSV columns.
                        IntSYRELINField vendaData = new IntSYRELINField(csAux);
                        vendaData.NomField = "DATA_VENDA";
                        fornCod = new IntSYRELINField(csAux);
                        fornCod.NomField = "CONTA_CARTA";
                        IntSYRELINField vendaLoja = new IntSYRELINField(csAux);
                        vendaLoja.NomField = "FORNE_VENDA";
                        cartaNum = new StrSYRELINField(csAux, "(16)");
                        cartaNum.NomField = "CARTA_VENDA";
                        cartaDebTot = new DoubSYRELINField(csAux);
                        cartaDebTot.NomField = "TOTAL_VENDA";
                        IntSYRELINField vendParc = new IntSYRELINField(csAux);
                        vendParc.NomField = "QTDE_PARCE";
                        DoubSYRELINField vendVlrParc = new DoubSYRELINField(csAux);
                        vendVlrParc.NomField = "VLR_PARCE";

                        tblVenda.Campos = new SYRELINField[] { vendaCod, vendaData, fornCod, vendaLoja, cartaNum, cartaDebTot, vendParc, vendVlrParc };
                        infoBD.criTblAutom(new SYRELINClassBD[] { tblVenda });
                        infoBD.verCposAutom(new SYRELINClassBD[] { tblVenda });


                    }

                }
            }
            // Without any WEBCARD_COMPRAS_ file no connection exists, so the LOJAS, CONVENIOS and
            // CLIENTES files are not loaded either.
            if (objCnxAtual == null)
            {
                tblDePara.Dispose();
                return;
            }
            delArqs = new ArrayList();
            foreach (FileInfo fil in info.GetFiles())
            {
                recSvd = null;
                // Each file starts on the year of the largest purchase suffix and reconnects only
                // when the open file is for another year; purchase files then switch to their own
                // year below.
                exercAtu = comum.Funcoes.StrToInt(exercArq.ToString().Substring(0, 4));
                if (!objCnxAtual.Path.Contains("WC" + exercAtu.ToString()))
                {
                    ajustCnx(exercAtu.ToString(), ref objCnxAtual, ref connAtual);
                    ajustExecBco(objCnxAtual, ref connAtual, new SYRELINClassBD[] { tblForn, tblConve, tblCarta, tblVenda });
                }

                // The name prefix picks the target table; files with no matching prefix leave
                // recSvd null and are skipped.
                if (fil.Name.ToUpper().StartsWith("WEBCARD_LOJAS"))
                {
                    recSvd = tblForn;
                }
                else if (fil.Name.ToUpper().StartsWith("WEBCARD_CONVENIOS"))
                {
                    recSvd = tblConve;
                }
                else if (fil.Name.ToUpper().StartsWith("WEBCARD_CLIENTES"))
                {
                    recSvd = tblCarta;
                }
                else if (fil.Name.ToUpper().StartsWith("WEBCARD_COMPRAS_"))
                {
                    csAux = Funcao.soNumero(fil.Name.Substring(fil.Name.LastIndexOf("_")));
                    recSvd = tblVenda;
                }

                if (recSvd != null)
                {
                    if (!ehAutom)
                        utils.inicParada("Sincronizando a tabela: " + recSvd.Campos[0].NomTable + "!!!");

                    tblTemp = comum.Funcoes.getTblCsv(fil.FullName, ';');
                    // Reads the whole table as a snapshot; for purchases, only the rows of that
                    // file's date value are read.
                    string sqlAux = "select * from " + recSvd.Campos[0].NomTable;

                    int venda = 0;
                    if (recSvd.Campos[0].NomTable.Equals("VENDA"))
                    {
                        csAux = Funcao.soNumero(fil.Name.Substring(fil.Name.LastIndexOf("_")));
                        venda = comum.Funcoes.StrToInt(csAux);
                        exercAtu = comum.Funcoes.StrToInt(venda.ToString().Substring(0, 4));
                        if (!objCnxAtual.Path.Contains("WC" + exercAtu.ToString()))
                        {
                            ajustCnx(exercAtu.ToString(), ref objCnxAtual, ref connAtual);
                            ajustExecBco(objCnxAtual, ref connAtual, new SYRELINClassBD[] { tblForn, tblConve, tblCarta, tblVenda });
                        }
                        sqlAux += " where DATA_VENDA = " + csAux;
                    }
                    dstAux = objCnxAtual.getDataSet(sqlAux, ref connAtual);

                    //deixando vazio não tem frisha, então qdo as contagens forem iguais nao precisa sincronizar
                    if (recSvd.Campos[0].NomTable.Equals("VENDA"))
                        if ((tblTemp.Rows.Count - 1) == dstAux.Tables[0].Rows.Count)
                        {
                            // When the CSV has exactly one more row than the database holds for
                            // that date, the file counts as already loaded: its rows are cleared
                            // so nothing is written. The extra row matches the single Seq 999999
                            // row skipped below.
                            tblTemp.Rows.Clear();
                            tblTemp.AcceptChanges();
                            // The loaded file is queued for deletion when its date value plus 30
                            // exceeds the largest suffix. For example, 20230101 + 30 = 20230131 >
                            // 20230115, so it is queued.
                            if ((venda + 30) > exercArq)
                                delArqs.Add(fil.FullName);
                        }

                    foreach (DataRow ln in tblTemp.Rows)
                    {
                        if (!ehAutom)
                            utils.cancParada(tblTemp.Rows.Count, false);
                        // Rows whose Seq is 999999 are skipped.
                        if (!ln["Seq"].ToString().Equals("999999"))
                        {
                            // Looks the key value up in the snapshot read before the loop, so a
                            // key repeated within one CSV is not seen as already present and is
                            // inserted again.
                            lnAux = utils.getLinhaTBL(dstAux.Tables[0], recSvd.Campos[0].NomField, ln[getCpoCompativel(tblDePara, recSvd.Campos[0])].ToString());
                            foreach (SYRELINField cpo in recSvd.Campos)
                                if (!cpo.NomField.Equals("DATA_VENDA"))
                                {
                                    cpo.Value = ln[getCpoCompativel(tblDePara, cpo)].ToString();
                                    cpo.OldValue = cpo.Value;
                                }

                            // venda is only set for purchase files, so DATA_VENDA is filled only
                            // on the VENDA table.
                            if (venda > 0)
                                recSvd.fieldByName("DATA_VENDA", !ehAutom).Value = venda;

                            if (lnAux == null)
                                recSvd.inserir(recSvd);
                            else
                                recSvd.alterar(recSvd);
                        }
                    }

                    dstAux.Dispose();
                    tblTemp.Dispose();
                    if (!ehAutom)
                        utils.finalParada();
                }
            }
            // Closes the last year's connection if it is still open.
            if (connAtual.State == ConnectionState.Open)
            {
                connAtual.Close();
                connAtual.Dispose();
            }

            tblDePara.Dispose();
            connAtual = null;
            objCnxAtual = null;
            info = null;

            // Queued purchase files are removed only in manual runs; automatic runs keep them in
            // the folder.
            if ((delArqs.Count > 0) && !ehAutom)
            {
                for (int j = 0; j < delArqs.Count; j++)
                {
                    File.Delete(delArqs[j].ToString());
                }
                delArqs.Clear();
            }
            delArqs = null;
        }
    }
}
