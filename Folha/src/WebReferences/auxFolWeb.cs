// Wrapper of the vendor's web service cfFolWeb (WebReferences/cfFolWeb.cs), written for this project from its
// callers: sends and fetches files of the institution (payslip portal, income statements, backups, certificates,
// help files), runs selects/instructions on the Access bases the server keeps, and the portal's password e-mail.
// Files travel in parts; while a file is being fetched, a descriptor "<name with '.' as '_'>.xml" stands beside it
// (frmListBD tells a complete part by its absence). Server answers start with "ID000" (done) or "ID001" (error).
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using comum;
using Componentes.SYRELIN.Bases;

namespace Folha.classes
{
    public class auxFolWeb
    {
        private const int TamParte = 512 * 1024;
        private static string UrlPadrao
        {
            get { return utils.getVlrConfig(Application.StartupPath, "url_cfFolWeb", "http://www.brarebex.example/wc/cfFolWeb.asmx"); }
        }

        /// <summary>Address of the cfFolWeb service used by the instance.</summary>
        public string UrlCtChq = "";
        /// <summary>Institution whose folder the files go to ("" = common folder, "PATH_DIRETO" = diret is a full server path).</summary>
        public string CNPJInsti = "";
        /// <summary>Shows the wait window during the transfer.</summary>
        public bool FComAguard = false;
        /// <summary>Shows the server's error messages.</summary>
        public bool FComMsg = false;
        /// <summary>The file sent is the automatic backup (the server keeps it among the dated backups).</summary>
        public bool FEhBkpAutom = false;
        /// <summary>Removes the server's descriptor (.xml) of a file once it is sent.</summary>
        public bool FRemoveLog = false;

        public auxFolWeb()
        {
            CNPJInsti = Empresa.CnpjPrinc ?? "";
            UrlCtChq = getUrlServCtChq(CNPJInsti);
        }

        public auxFolWeb(bool comAguard) : this()
        {
            FComAguard = comAguard;
        }

        #region service and helpers
        private static byte[] getId()
        {
            return Funcoes.StrToByteArr(Funcoes.getZIP2(Funcao.getMD5(utils.getIDWeb(DateTime.Now, 0))));
        }

        private static byte[] zip(string texto)
        {
            return Funcoes.StrToByteArr(Funcoes.getZIP2(texto));
        }

        private static string unzip(byte[] dados)
        {
            return dados == null ? "" : Funcoes.getUnZIP2(Funcoes.ByteArrToStr(dados));
        }

        private static global::Folha.cfFolWeb.cfFolWeb getServ(string url)
        {
            global::Folha.cfFolWeb.cfFolWeb serv = (global::Folha.cfFolWeb.cfFolWeb)utils.getServCF(true, "cfFolWeb");
            if (!string.IsNullOrEmpty(url))
                serv.Url = url;
            // transfers of large files take long
            serv.Timeout = serv.Timeout * 1000;
            return serv;
        }

        private global::Folha.cfFolWeb.cfFolWeb getServ()
        {
            return getServ(UrlCtChq);
        }

        private void aguarde(string texto)
        {
            if (FComAguard) utils.inicParada(texto);
        }

        private void fimAguarde()
        {
            if (FComAguard) utils.finalParada();
        }

        private void aviso(string msg)
        {
            if (FComMsg && !msg.Equals(""))
                MessageBox.Show(msg, "Folha de Pagamento", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private static string descritor(string nomArq)
        {
            return nomArq.Replace(".", "_") + ".xml";
        }

        private static DataSet dsResposta(string resp, ref string msg)
        {
            if (resp.Equals("") || resp.StartsWith("ID001"))
            {
                msg = resp.Equals("") ? "Sem resposta do servidor!" : resp;
                return new DataSet();
            }
            if (resp.StartsWith("ID000"))
                resp = resp.Substring(5);
            return Funcoes.getDsXML(resp);
        }
        #endregion

        #region address of the service
        /// <summary>
        /// Address of the cfFolWeb service of the institution: the portal URL (URL_PORTAL) of its base in listBD.xml,
        /// else the default one.
        /// </summary>
        public static string getUrlServCtChq(string cnpj)
        {
            bool temUrl = false;
            return getUrlServCtChq(cnpj, ref temUrl);
        }

        /// <summary>As getUrlServCtChq(cnpj); temUrl tells whether the institution has its own portal URL.</summary>
        public static string getUrlServCtChq(string cnpj, ref bool temUrl)
        {
            temUrl = false;
            string cnpjNum = Funcao.soNumero(cnpj ?? "");
            string arq = Application.StartupPath + "\\listBD.xml";
            if (!cnpjNum.Equals("") && File.Exists(arq))
            {
                try
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(arq);
                    if (ds.Tables.Count > 0 && Funcoes.columExist(ds.Tables[0], "URL_PORTAL") && Funcoes.columExist(ds.Tables[0], "CNPJ_INSTI"))
                    {
                        ds = utils.getDsDecr(ds, false);
                        foreach (DataRow dr in ds.Tables[0].Rows)
                            if (Funcao.soNumero(dr["CNPJ_INSTI"].ToString()).Equals(cnpjNum) && !dr["URL_PORTAL"].ToString().Trim().Equals(""))
                            {
                                temUrl = true;
                                return dr["URL_PORTAL"].ToString().Trim();
                            }
                    }
                }
                catch (Exception)
                {
                    // a list that can't be read leaves the default address
                }
            }
            return UrlPadrao;
        }
        #endregion

        #region Access bases of the server
        /// <summary>Select on an Access base kept by the server; null when it fails (the error is shown).</summary>
        public static DataSet getDSAcess(string msgAguarde, string nomBD, string sql, string url)
        {
            global::Folha.cfFolWeb.cfFolWeb serv = getServ(url);
            try
            {
                if (!msgAguarde.Equals("")) utils.inicParada(msgAguarde);
                string resp = unzip(serv.getDSAcess(getId(), zip(sql), nomBD));
                if (!msgAguarde.Equals("")) utils.finalParada();
                string msg = "";
                DataSet ds = dsResposta(resp, ref msg);
                if (!msg.Equals(""))
                {
                    Funcao.msgErroSimpl(msg);
                    return null;
                }
                return ds;
            }
            catch (Exception ex)
            {
                if (!msgAguarde.Equals("")) utils.finalParada();
                Funcao.msgErroSimpl("Erro na comunicação com o servidor web: " + ex.Message);
                return null;
            }
            finally
            {
                serv.Dispose();
            }
        }

        /// <summary>Runs an instruction on an Access base kept by the server; true when it was done.</summary>
        public static bool execSQL(string nomBD, string sql, string url)
        {
            global::Folha.cfFolWeb.cfFolWeb serv = getServ(url);
            try
            {
                string resp = unzip(serv.execSQLAcess(getId(), zip(sql), nomBD));
                if (resp.StartsWith("ID000"))
                    return true;
                Funcao.msgErroSimpl(resp.Equals("") ? "Sem resposta do servidor!" : resp);
                return false;
            }
            catch (Exception ex)
            {
                Funcao.msgErroSimpl("Erro na comunicação com o servidor web: " + ex.Message);
                return false;
            }
            finally
            {
                serv.Dispose();
            }
        }
        #endregion

        #region files
        /// <summary>
        /// Sends the local file as nomArq into the server folder diret of the institution, in parts. Without
        /// sobEscrever an interrupted sending goes on from where the server stopped. status: 0 sent, -1 no local
        /// file, 1 refused by the server, 2 communication error; msg gets the reason.
        /// </summary>
        public bool envArqByte(string arqLocal, string nomArq, string diret, bool sobEscrever, ref string msg, ref int status)
        {
            if (!File.Exists(arqLocal))
            {
                status = -1;
                msg = "Arquivo não encontrado: " + arqLocal;
                aviso(msg);
                return false;
            }
            global::Folha.cfFolWeb.cfFolWeb serv = getServ();
            aguarde("Aguarde, enviando o arquivo " + nomArq + "...");
            try
            {
                using (FileStream fs = new FileStream(arqLocal, FileMode.Open, FileAccess.Read))
                {
                    long posic = 0;
                    string resp;
                    if (!sobEscrever)
                    {
                        resp = serv.envArqByte(getId(), CNPJInsti, diret, nomArq, new byte[0], -1, fs.Length, false, FEhBkpAutom);
                        if (!resp.StartsWith("ID000"))
                            return recusa(resp, ref msg, ref status);
                        long.TryParse(resp.Substring(5).Trim(), out posic);
                        if (posic < 0 || posic > fs.Length) posic = 0;
                    }
                    byte[] buf = new byte[TamParte];
                    do
                    {
                        fs.Position = posic;
                        int lidos = fs.Read(buf, 0, buf.Length);
                        byte[] parte = new byte[lidos];
                        Array.Copy(buf, parte, lidos);
                        resp = serv.envArqByte(getId(), CNPJInsti, diret, nomArq, parte, posic, fs.Length, sobEscrever, FEhBkpAutom);
                        if (!resp.StartsWith("ID000"))
                            return recusa(resp, ref msg, ref status);
                        posic += lidos;
                    } while (posic < fs.Length);
                }
                if (FRemoveLog)
                {
                    string nomDescr = (diret.Equals("") ? "" : diret + "\\") + descritor(nomArq);
                    serv.remArqWeb(getId(), CNPJInsti, new string[] { nomDescr });
                }
                status = 0;
                return true;
            }
            catch (Exception ex)
            {
                status = 2;
                msg = "Erro na comunicação com o servidor web: " + ex.Message;
                aviso(msg);
                return false;
            }
            finally
            {
                fimAguarde();
                serv.Dispose();
            }
        }

        private bool recusa(string resp, ref string msg, ref int status)
        {
            status = 1;
            msg = resp.Equals("") ? "Sem resposta do servidor!" : resp;
            aviso(msg);
            return false;
        }

        /// <summary>
        /// Fetches nomArq from the server folder diret into dirLocal, in parts; a .zip is also extracted there
        /// (the caller reads what it holds, e.g. Auxiliar.zip -> Auxiliar.mdb) unless manterZip. A fetch that fails
        /// leaves no partial file. msg gets the reason.
        /// </summary>
        public bool buscArqByte(string nomArq, string diret, string dirLocal, bool manterZip, ref string msg)
        {
            string destino = dirLocal + "\\" + nomArq;
            string descr = dirLocal + "\\" + descritor(nomArq);
            global::Folha.cfFolWeb.cfFolWeb serv = getServ();
            aguarde("Aguarde, buscando o arquivo " + nomArq + "...");
            bool ok = false;
            try
            {
                if (!Directory.Exists(dirLocal))
                    Directory.CreateDirectory(dirLocal);
                File.WriteAllText(descr, "<ARQUIVO><NOME>" + System.Security.SecurityElement.Escape(nomArq) + "</NOME><DIRET>" +
                    System.Security.SecurityElement.Escape(diret) + "</DIRET><INICIO>" + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + "</INICIO></ARQUIVO>");
                using (FileStream fs = new FileStream(destino, FileMode.Create, FileAccess.Write))
                {
                    long posic = 0;
                    while (true)
                    {
                        byte[] parte = serv.buscArqByte(getId(), CNPJInsti, diret, nomArq, posic, TamParte);
                        if (parte == null)
                        {
                            msg = "Arquivo " + nomArq + " não encontrado no servidor!";
                            break;
                        }
                        fs.Write(parte, 0, parte.Length);
                        posic += parte.Length;
                        if (parte.Length < TamParte)
                        {
                            ok = true;
                            break;
                        }
                    }
                }
                if (ok && !manterZip && Path.GetExtension(nomArq).ToLower().Equals(".zip"))
                    using (ZipArchive zip = ZipFile.OpenRead(destino))
                        foreach (ZipArchiveEntry ent in zip.Entries)
                        {
                            if (ent.Name.Equals("")) continue;
                            string alvo = Path.GetFullPath(Path.Combine(dirLocal, ent.FullName));
                            if (!alvo.StartsWith(Path.GetFullPath(dirLocal))) continue;
                            Directory.CreateDirectory(Path.GetDirectoryName(alvo));
                            ent.ExtractToFile(alvo, true);
                        }
            }
            catch (Exception ex)
            {
                ok = false;
                msg = "Erro na comunicação com o servidor web: " + ex.Message;
            }
            finally
            {
                fimAguarde();
                serv.Dispose();
            }
            if (File.Exists(descr)) File.Delete(descr);
            if (!ok)
            {
                if (File.Exists(destino)) File.Delete(destino);
                aviso(msg);
            }
            return ok;
        }

        /// <summary>
        /// Removes files of the institution on the server; with comDescr their descriptors (.xml) go too.
        /// msg gets the server's answer ("ID000..." when done).
        /// </summary>
        public bool remArqWeb(string[] arquivos, ref string msg, bool comDescr)
        {
            string[] lista = arquivos;
            if (comDescr)
            {
                lista = new string[arquivos.Length * 2];
                for (int i = 0; i < arquivos.Length; i++)
                {
                    string arq = arquivos[i].Replace("/", "\\");
                    int p = arq.LastIndexOf('\\');
                    lista[2 * i] = arquivos[i];
                    lista[2 * i + 1] = arq.Substring(0, p + 1) + descritor(arq.Substring(p + 1));
                }
            }
            return chamada(s => s.remArqWeb(getId(), CNPJInsti, lista), ref msg);
        }

        /// <summary>Runs a call that answers "ID000..."/"ID001..."; msg gets the answer.</summary>
        private bool chamada(Func<global::Folha.cfFolWeb.cfFolWeb, string> metodo, ref string msg)
        {
            global::Folha.cfFolWeb.cfFolWeb serv = getServ();
            try
            {
                msg = metodo(serv) ?? "";
                if (msg.StartsWith("ID000"))
                    return true;
                if (msg.Equals("")) msg = "Sem resposta do servidor!";
                aviso(msg);
                return false;
            }
            catch (Exception ex)
            {
                msg = "Erro na comunicação com o servidor web: " + ex.Message;
                aviso(msg);
                return false;
            }
            finally
            {
                serv.Dispose();
            }
        }

        /// <summary>Runs a call that answers a zipped DataSet; msg gets the error.</summary>
        private DataSet consulta(Func<global::Folha.cfFolWeb.cfFolWeb, byte[]> metodo, ref string msg)
        {
            global::Folha.cfFolWeb.cfFolWeb serv = getServ();
            try
            {
                DataSet ds = dsResposta(unzip(metodo(serv)), ref msg);
                aviso(msg);
                return ds;
            }
            catch (Exception ex)
            {
                msg = "Erro na comunicação com o servidor web: " + ex.Message;
                aviso(msg);
                return new DataSet();
            }
            finally
            {
                serv.Dispose();
            }
        }

        /// <summary>Files of a server folder (column NOME_ARQUIVO) matching the filter.</summary>
        public DataSet getInfArqServ(string filtro, string diret, ref string msg)
        {
            return consulta(s => s.getInfArqServ(getId(), CNPJInsti, filtro, diret), ref msg);
        }
        #endregion

        #region backups
        /// <summary>Information on the backup the server keeps for the institution (one row).</summary>
        public DataSet getInfBkpServ(string cnpj, string nomArq, string diret, ref string msg)
        {
            return consulta(s => s.getInfBkpServ(getId(), cnpj, nomArq, diret), ref msg);
        }

        /// <summary>Parts (first column: file name) of the dated backup of the institution.</summary>
        public DataSet getArqBkpnew(string cnpj, int data)
        {
            string msg = "";
            return consulta(s => s.getArqBkpnew(getId(), cnpj, data), ref msg);
        }

        /// <summary>Removes the dated backups older than the last one sent.</summary>
        public bool remBkpnewAnt(string cnpj)
        {
            string msg = "";
            return chamada(s => s.remBkpnewAnt(getId(), cnpj), ref msg);
        }
        #endregion

        #region payslip portal
        /// <summary>Loads the payslip files sent for the competence into the portal; msg gets the server's answer.</summary>
        public bool bkpToAcess(string compet, ref string msg)
        {
            return chamada(s => s.bkpToAcess(getId(), CNPJInsti, Funcao.soNumero(compet)), ref msg);
        }

        /// <summary>Removes a competence (MM/yyyy) from the payslip portal.</summary>
        public bool remMesCtChq(string compet, ref string msg)
        {
            return chamada(s => s.remMesCtChq(getId(), CNPJInsti, Funcao.soNumero(compet)), ref msg);
        }

        /// <summary>Whether the competence may be sent; msg "ID001 n" when the portal already has it with n employees.</summary>
        public bool validEnvCtChq(string compet, ref string msg)
        {
            return chamada(s => s.validEnvCtChq(getId(), CNPJInsti, Funcao.soNumero(compet)), ref msg);
        }

        /// <summary>
        /// Sets the portal password of an employee (serv; null = every employee with e-mail) and e-mails it;
        /// an empty senha lets the server make one. The server's answer is shown.
        /// </summary>
        public static void envSenhEmail(Servidor serv, string senha, string url)
        {
            DataTable tbl = new DataTable("SERVIDOR");
            tbl.Columns.Add("CPF_SERVI");
            tbl.Columns.Add("NOMES_SERVI");
            tbl.Columns.Add("EMAIL_SERVI");
            if (serv != null)
                tbl.Rows.Add(serv.Cpf.Value.ToString(), serv.Nome.Value.ToString(), serv.Email.Value.ToString());
            else
            {
                DataSet ds = infoBD.ObjConexao.getDataSet("select CPF_SERVI, NOMES_SERVI, EMAIL_SERVI from SERVIDOR where EMAIL_SERVI is not null", ref infoBD.Conn);
                foreach (DataRow dr in ds.Tables[0].Rows)
                    if (!dr["EMAIL_SERVI"].ToString().Trim().Equals(""))
                        tbl.Rows.Add(dr["CPF_SERVI"].ToString(), dr["NOMES_SERVI"].ToString(), dr["EMAIL_SERVI"].ToString());
                ds.Dispose();
            }
            if (tbl.Rows.Count == 0)
            {
                Funcao.msgErroSimpl("Nenhum servidor com e-mail cadastrado!");
                return;
            }
            foreach (DataRow dr in tbl.Rows)
                if (dr["EMAIL_SERVI"].ToString().Trim().Equals(""))
                {
                    Funcao.msgErroSimpl("O servidor " + dr["NOMES_SERVI"] + " não tem e-mail cadastrado!");
                    return;
                }
            global::Folha.cfFolWeb.cfFolWeb ws = getServ(url);
            try
            {
                utils.inicParada("Aguarde, enviando a senha por e-mail...");
                string resp = ws.envSenhEmail(getId(), Empresa.CnpjPrinc ?? "", zip(Funcoes.getXMLTblSemAjust(tbl)), senha);
                utils.finalParada();
                if (resp != null && resp.StartsWith("ID000"))
                    Funcao.msgInfoSimpl(resp.Length > 5 ? resp.Substring(5) : "Senha enviada com sucesso!");
                else
                    Funcao.msgErroSimpl(string.IsNullOrEmpty(resp) ? "Sem resposta do servidor!" : resp);
            }
            catch (Exception ex)
            {
                utils.finalParada();
                Funcao.msgErroSimpl("Erro na comunicação com o servidor web: " + ex.Message);
            }
            finally
            {
                ws.Dispose();
                tbl.Dispose();
            }
        }
        #endregion

        #region per-diem module (SoftDiar)
        /// <summary>
        /// Imports the per-diem orders of the year sent to the portal (ano\portarias.xml of the institution, as
        /// frmPortaria.envPWeb sends them) with Portaria.buscXMLSGDR. automatico: no messages.
        /// </summary>
        public bool getPortaria(string ano, bool automatico)
        {
            string msg = "";
            bool comMsg = FComMsg;
            FComMsg = !automatico;
            string dirLocal = global::Folha.forms.frmFolha.getPathTemp(ano);
            bool ok = buscArqByte("portarias.xml", ano, dirLocal, false, ref msg);
            FComMsg = comMsg;
            if (ok)
            {
                new Portaria().buscXMLSGDR(dirLocal + "\\portarias.xml");
                if (!automatico)
                    Funcao.msgInfoSimpl("Portarias de " + ano + " importadas!");
            }
            return ok;
        }

        /// <summary>
        /// Brings the basic cadastre the payroll sent to the portal (basicdiaria.bkp, frmPrincipal.PortalTransparenciaXMLMemor) into the
        /// local base: the file goes to temp\envio, the folder infoBD.restBkpParc loads it from.
        /// </summary>
        public bool getBasCadDiar()
        {
            string msg = "";
            string dirLocal = Application.StartupPath + "\\temp\\envio";
            if (!buscArqByte("basicdiaria.bkp", "", dirLocal, false, ref msg))
            {
                Funcao.msgErroSimpl("O cadastro não foi obtido do servidor web. " + msg);
                return false;
            }
            infoBD.restBkpParc();
            return true;
        }
        #endregion
    }
}
