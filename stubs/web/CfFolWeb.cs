// Stand-in of the vendor's web services (see Principal.cs): cfFolWeb.asmx, the institution's files and portal
// bases. Files live in the files folder (Arquivos.cs), sent and fetched in parts; while a file is being sent, a
// descriptor "<name with '.' as '_'>.xml" stands beside it until its last byte arrives (remArqTempor removes the
// files left so). A backup
// sent as the automatic one goes to Dados\CtChq\<cnpj>\bkpnew\<yyyyMMdd>. The Access bases of the portal are
// MariaDB databases (BaseWeb.BaseAcess); the payslips of a month are in rpmbase<MM> (dados_enviar, itens_enviar).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Mail;
using Componentes.SYRELIN.Bases;

namespace ServWeb
{
    public class CfFolWeb
    {
        private static string descritor(string arq)
        {
            return Path.Combine(Path.GetDirectoryName(arq), Path.GetFileName(arq).Replace(".", "_") + ".xml");
        }

        private static string xmlTabela(DataTable t)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(t);
            return BaseWeb.Xml(ds, true);
        }

        #region bases
        public byte[] getDSAcess(byte[] id, byte[] sql, string nomBD)
        {
            string resp = BaseWeb.Roda(BaseWeb.BaseAcess(nomBD), BaseWeb.UnzipB(sql), true);
            return BaseWeb.ZipB(resp.StartsWith("ID000") ? resp.Substring(5) : resp);
        }

        public byte[] execSQLAcess(byte[] id, byte[] sql, string nomBD)
        {
            return BaseWeb.ZipB(BaseWeb.Roda(BaseWeb.BaseAcess(nomBD), BaseWeb.UnzipB(sql), true));
        }

        /// <summary>Runs the SQL of the table XML (NOME_BANCO, SQL) on that base of the web base.</summary>
        public byte[] execInstrBase(byte[] id, byte[] xmlTbl)
        {
            DataRow r = BaseWeb.Tabela(BaseWeb.UnzipB(xmlTbl)).Rows[0];
            BaseWeb.CompetBoletos();
            return BaseWeb.ZipB(BaseWeb.Roda(r["NOME_BANCO"].ToString(), r["SQL"].ToString(), true));
        }

        /// <summary>Registers an institution on the portal (CNPJ_PESSO and DESCR_PESSO encrypted, SITE_PESSO) and makes its folder.</summary>
        public byte[] addNewInsti(byte[] id, byte[] xmlTbl)
        {
            DataRow r = BaseWeb.Tabela(BaseWeb.UnzipB(xmlTbl)).Rows[0];
            string adm = BaseWeb.BaseAcess("ADMFOLHA.mdb");
            BaseWeb.Executa(adm, "delete from CF_PESSOA where CNPJ_PESSO = @p0", r["CNPJ_PESSO"].ToString());
            BaseWeb.Executa(adm, "insert into CF_PESSOA (CNPJ_PESSO, DESCR_PESSO, SITE_PESSO) values (@p0, @p1, @p2)",
                r["CNPJ_PESSO"].ToString(), r["DESCR_PESSO"].ToString(), r["SITE_PESSO"].ToString());
            Directory.CreateDirectory(Arquivos.Caminho(Funcao.getDecript(r["CNPJ_PESSO"].ToString()), ""));
            return BaseWeb.ZipB("ID000Instituição cadastrada no portal.");
        }
        #endregion

        #region portal messages (<cnpj>\mensagem\MENSAGEM.mdb: WEB_MENSA, WEBMSG_FUNCI)
        private static string baseMsg(string cnpj)
        {
            return BaseWeb.BaseAcess(cnpj + "\\mensagem\\MENSAGEM.mdb");
        }

        public byte[] addOrDelMsgFc(byte[] id, byte[] xmlCpfs, int chavMsg, bool ehAdd, string cnpj)
        {
            string bd = baseMsg(cnpj);
            int qtd = 0;
            foreach (DataRow r in BaseWeb.Tabela(BaseWeb.UnzipB(xmlCpfs)).Rows)
            {
                BaseWeb.Executa(bd, "delete from WEBMSG_FUNCI where CODIG_MENSA = @p0 and CPF_SERVI = @p1", chavMsg, r["CPF_SERVI"].ToString());
                if (ehAdd)
                    BaseWeb.Executa(bd, "insert into WEBMSG_FUNCI (CODIG_MENSA, CPF_SERVI) values (@p0, @p1)", chavMsg, r["CPF_SERVI"].ToString());
                qtd++;
            }
            return BaseWeb.ZipB("ID000" + qtd + (ehAdd ? " servidor(es) incluído(s) na mensagem." : " servidor(es) retirado(s) da mensagem."));
        }

        public byte[] getStrMsg(byte[] id, string cnpj, int chavMsg)
        {
            DataTable t = BaseWeb.Consulta(baseMsg(cnpj), "select TEXTO_MENSA from WEB_MENSA where CODIG_MENSA = @p0", chavMsg).Tables[0];
            return BaseWeb.ZipB(t.Rows.Count > 0 ? t.Rows[0][0].ToString() : "ID001Mensagem " + chavMsg + " não encontrada.");
        }

        public byte[] removMsg(byte[] id, string cnpj, int chavMsg)
        {
            string bd = baseMsg(cnpj);
            BaseWeb.Executa(bd, "delete from WEBMSG_FUNCI where CODIG_MENSA = @p0", chavMsg);
            int qtd = BaseWeb.Executa(bd, "delete from WEB_MENSA where CODIG_MENSA = @p0", chavMsg);
            return BaseWeb.ZipB(qtd > 0 ? "Mensagem removida com sucesso!" : "ID001Mensagem " + chavMsg + " não encontrada.");
        }
        #endregion

        #region payslip portal
        /// <summary>The employees' auxiliary cadastre the portal checks at login (<cnpj>\FOLHAWEB.mdb, table AUXCADASTRO, read back by frmListWebMsg.compDadServ), replaced by the zipped table.</summary>
        public byte[] ajusAuxCadast(byte[] id, byte[] dados, string cnpj)
        {
            string bd = BaseWeb.BaseAcess(cnpj + "\\FOLHAWEB.mdb");
            int qtd = 0;
            foreach (DataRow r in BaseWeb.Tabela(BaseWeb.UnzipB(dados)).Rows)
            {
                // the birth date as the portal's login asks it (dd/MM/yyyy), whatever this server's culture
                object[] v = new object[] { r["CPF_SERVI"].ToString(), r["DTNAS_SERVI"] is DateTime ? ((DateTime)r["DTNAS_SERVI"]).ToString("dd/MM/yyyy") : r["DTNAS_SERVI"].ToString(), r["NOMES_SERVI"].ToString(),
                    r["MAE_SERVI"].ToString(), r["EMAIL_SERVI"].ToString(), r["SITUA_SERVI"].ToString(), r["CODIG_VINCU"].ToString() };
                if (BaseWeb.Executa(bd, "update AUXCADASTRO set DTNAS_SERVI = @p1, NOMES_SERVI = @p2, MAE_SERVI = @p3, EMAIL_SERVI = @p4, " +
                        "SITUA_SERVI = @p5, CODIG_VINCU = @p6 where CPF_SERVI = @p0", v) == 0)
                    BaseWeb.Executa(bd, "insert into AUXCADASTRO (CPF_SERVI, DTNAS_SERVI, NOMES_SERVI, MAE_SERVI, EMAIL_SERVI, SITUA_SERVI, CODIG_VINCU) " +
                        "values (@p0, @p1, @p2, @p3, @p4, @p5, @p6)", v);
                qtd++;
            }
            return BaseWeb.ZipB("ID000Cadastro auxiliar atualizado: " + qtd + " servidor(es).");
        }

        private static string baseMes(string compet)
        {
            return "rpmbase" + compet.Substring(0, 2);
        }

        /// <summary>Loads the payslips sent for the competence (MMyyyy: the month's CTCHQ.mdb base of the institution) into rpmbase&lt;MM&gt;.</summary>
        public string bkpToAcess(byte[] id, string cnpj, string compet)
        {
            string mdb = BaseWeb.BaseAcess(cnpj + "\\" + compet.Substring(2) + "\\" + compet.Substring(0, 2) + "\\CTCHQ.mdb");
            string mes = baseMes(compet);
            int qtd = 0;
            foreach (string tab in new[] { "dados_enviar", "itens_enviar" })
            {
                BaseWeb.Executa(mes, "delete from " + tab + " where CNPJ_INSTI = @p0 and EXERC_FOLHA = @p1", cnpj, compet.Substring(2));
                DataTable t = BaseWeb.Consulta(mdb, "select * from " + tab).Tables[0];
                foreach (DataRow r in t.Rows)
                {
                    List<string> cols = t.Columns.Cast<DataColumn>().Select(c => c.ColumnName).Where(c => c != "CNPJ_INSTI" && c != "EXERC_FOLHA").ToList();
                    object[] v = cols.Select(c => r[c]).Concat(new object[] { cnpj, compet.Substring(2) }).ToArray();
                    BaseWeb.Executa(mes, "insert into " + tab + " (" + string.Join(", ", cols) + ", CNPJ_INSTI, EXERC_FOLHA) values (" +
                        string.Join(", ", Enumerable.Range(0, v.Length).Select(i => "@p" + i)) + ")", v);
                    qtd++;
                }
            }
            return "ID000" + qtd + " registro(s) carregados no portal.";
        }

        public string remMesCtChq(byte[] id, string cnpj, string compet)
        {
            string mes = baseMes(compet);
            int qtd = BaseWeb.Executa(mes, "delete from dados_enviar where CNPJ_INSTI = @p0 and EXERC_FOLHA = @p1", cnpj, compet.Substring(2));
            BaseWeb.Executa(mes, "delete from itens_enviar where CNPJ_INSTI = @p0 and EXERC_FOLHA = @p1", cnpj, compet.Substring(2));
            return "ID000Competência " + compet.Substring(0, 2) + "/" + compet.Substring(2) + " removida do portal (" + qtd + " servidor(es)).";
        }

        public string validEnvCtChq(byte[] id, string cnpj, string compet)
        {
            object qtd = BaseWeb.Consulta(baseMes(compet), "select count(*) from dados_enviar where CNPJ_INSTI = @p0 and EXERC_FOLHA = @p1",
                cnpj, compet.Substring(2)).Tables[0].Rows[0][0];
            return Convert.ToInt32(qtd) == 0 ? "ID000" : "ID001 " + qtd;
        }

        /// <summary>Sets the portal password of the employees (CPF_SERVI, NOMES_SERVI, EMAIL_SERVI; senha "" = one made per employee) and e-mails it.</summary>
        public string envSenhEmail(byte[] id, string cnpj, byte[] xmlFuncs, string senha)
        {
            string bd = BaseWeb.BaseAcess(cnpj + "\\FOLHAWEB.mdb");
            Random rnd = new Random();
            int qtd = 0;
            using (SmtpClient smtp = new SmtpClient("localhost", Principal.PortaSmtp))
                foreach (DataRow r in BaseWeb.Tabela(BaseWeb.UnzipB(xmlFuncs)).Rows)
                {
                    string s = senha.Equals("") ? rnd.Next(100000, 999999).ToString() : senha;
                    object[] v = new object[] { r["CPF_SERVI"].ToString(), r["NOMES_SERVI"].ToString(), r["EMAIL_SERVI"].ToString(), Funcao.getEncript(s) };
                    if (BaseWeb.Executa(bd, "update SERVIDOR set NOMES_SERVI = @p1, EMAIL_SERVI = @p2, SENHA_SERVI = @p3 where CPF_SERVI = @p0", v) == 0)
                        BaseWeb.Executa(bd, "insert into SERVIDOR (CPF_SERVI, NOMES_SERVI, EMAIL_SERVI, SENHA_SERVI) values (@p0, @p1, @p2, @p3)", v);
                    smtp.Send(new MailMessage("portal@localhost", r["EMAIL_SERVI"].ToString().Trim(), "Senha do portal do servidor",
                        "Prezado(a) " + r["NOMES_SERVI"] + ",\r\n\r\nSua senha de acesso ao portal do servidor (CPF " + r["CPF_SERVI"] + ") é: " + s + "\r\n"));
                    qtd++;
                }
            return "ID000Senha enviada por e-mail a " + qtd + " servidor(es).";
        }
        #endregion

        #region files
        /// <summary>Stores the part at byte posic of the file (posic -1: only tells how many bytes are already there). "ID000" + bytes stored.</summary>
        public string envArqByte(byte[] id, string cnpj, string diret, string nomArq, byte[] parte, long posic, long tamTotal, bool sobEscrever, bool ehBkpAutom)
        {
            if (ehBkpAutom)
                diret = diret + "\\" + DateTime.Now.ToString("yyyyMMdd");
            string arq = Arquivos.Caminho(cnpj, diret, nomArq);
            Directory.CreateDirectory(Path.GetDirectoryName(arq));
            if (posic < 0)
                return "ID000" + (File.Exists(arq) && File.Exists(descritor(arq)) ? new FileInfo(arq).Length : 0);
            using (FileStream fs = new FileStream(arq, posic == 0 ? FileMode.Create : FileMode.OpenOrCreate, FileAccess.Write))
            {
                fs.SetLength(posic);
                fs.Position = posic;
                fs.Write(parte ?? new byte[0], 0, parte == null ? 0 : parte.Length);
            }
            long tam = new FileInfo(arq).Length;
            if (tam >= tamTotal)
                File.Delete(descritor(arq));
            else
                File.WriteAllText(descritor(arq), "<ARQUIVO><NOME>" + System.Security.SecurityElement.Escape(nomArq) + "</NOME><TAMANHO>" + tamTotal +
                "</TAMANHO><RECEBIDO>" + tam + "</RECEBIDO></ARQUIVO>");
            return "ID000" + tam;
        }

        /// <summary>Up to tamParte bytes of the file from byte posic (looked for in the institution's folder, then in the common one); null when there is no such file.</summary>
        public byte[] buscArqByte(byte[] id, string cnpj, string diret, string nomArq, long posic, int tamParte)
        {
            string arq = Arquivos.Caminho(cnpj, diret, nomArq);
            if (!File.Exists(arq))
                arq = Arquivos.Caminho("", diret, nomArq);
            if (!File.Exists(arq))
                return null;
            using (FileStream fs = new FileStream(arq, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                fs.Position = Math.Min(posic, fs.Length);
                byte[] buf = new byte[Math.Max(0, Math.Min(tamParte, fs.Length - fs.Position))];
                fs.Read(buf, 0, buf.Length);
                return buf;
            }
        }

        public string remArqWeb(byte[] id, string cnpj, string[] arquivos)
        {
            int qtd = 0;
            foreach (string a in arquivos ?? new string[0])
            {
                string arq = Arquivos.Caminho(cnpj, "", a);
                if (File.Exists(arq)) { File.Delete(arq); qtd++; }
            }
            return "ID000" + qtd + " arquivo(s) removido(s).";
        }

        /// <summary>Files of the folder matching filtro: NOME_ARQUIVO, TAMANHO, DATA_MODIF.</summary>
        public byte[] getInfArqServ(byte[] id, string cnpj, string filtro, string diret)
        {
            string dir = Arquivos.Caminho(cnpj, diret);
            DataTable t = new DataTable("ARQUIVO");
            t.Columns.Add("NOME_ARQUIVO"); t.Columns.Add("TAMANHO"); t.Columns.Add("DATA_MODIF");
            if (Directory.Exists(dir))
                foreach (FileInfo f in new DirectoryInfo(dir).GetFiles(filtro.Equals("") ? "*" : filtro).OrderBy(f => f.Name))
                    if (!File.Exists(descritor(f.FullName)))
                        t.Rows.Add(f.Name, f.Length, f.LastWriteTime.ToString("dd/MM/yyyy HH:mm:ss"));
            return BaseWeb.ZipB(xmlTabela(t));
        }

        /// <summary>Removes the files of the institution left half-sent (the ones with a descriptor); the list of what went.</summary>
        public byte[] remArqTempor(byte[] id, byte[] xml)
        {
            string cnpj = Funcao.soNumero(BaseWeb.Tabela(BaseWeb.UnzipB(xml)).Rows[0]["CNPJ_INSTI"].ToString());
            string dir = Arquivos.Caminho(cnpj, "");
            DataTable t = new DataTable("ARQUIVO");
            t.Columns.Add("ARQUIVO");
            if (Directory.Exists(dir))
                foreach (string d in Directory.GetFiles(dir, "*_*.xml", SearchOption.AllDirectories))
                {
                    string nome = Path.GetFileNameWithoutExtension(d);
                    int p = nome.LastIndexOf('_');
                    string arq = Path.Combine(Path.GetDirectoryName(d), nome.Remove(p, 1).Insert(p, "."));
                    if (File.Exists(arq)) { File.Delete(arq); t.Rows.Add(arq.Substring(dir.Length)); }
                    File.Delete(d);
                }
            return BaseWeb.ZipB(t.Rows.Count > 0 ? xmlTabela(t) : "ID001Nenhum arquivo temporário de " + cnpj + " no servidor.");
        }
        #endregion

        #region backups
        private static string dirBkpnew(string cnpj)
        {
            return Arquivos.Caminho(cnpj, "bkpnew");
        }

        /// <summary>
        /// The backup kept for the institution: the last dated one of bkpnew (DATA, HORA, QTDE_ARQUI, HASH = MD5 of its
        /// parts joined, SGDB), else the single file diret\nomArq (DATA_MODIF, QUANT_BYTE, QTDE_LOTE).
        /// </summary>
        public byte[] getInfBkpServ(byte[] id, string cnpj, string nomArq, string diret)
        {
            DataTable t = new DataTable("BKP");
            string ult = Directory.Exists(dirBkpnew(cnpj)) ? Directory.GetDirectories(dirBkpnew(cnpj)).Select(Path.GetFileName).OrderBy(d => d).LastOrDefault() : null;
            string[] partes = ult == null ? new string[0] : partesBkp(Path.Combine(dirBkpnew(cnpj), ult));
            if (partes.Length > 0)
            {
                foreach (string c in new[] { "DATA", "HORA", "QTDE_ARQUI", "HASH", "SGDB" }) t.Columns.Add(c);
                DateTime dt = File.GetLastWriteTime(partes.Last());
                string hash;
                using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
                {
                    foreach (string p in partes)
                    {
                        byte[] b = File.ReadAllBytes(p);
                        md5.TransformBlock(b, 0, b.Length, null, 0);
                    }
                    md5.TransformFinalBlock(new byte[0], 0, 0);
                    hash = BitConverter.ToString(md5.Hash).Replace("-", "");
                }
                string ext = Path.GetExtension(partes[0]).ToUpper();
                t.Rows.Add(DateTime.ParseExact(ult, "yyyyMMdd", null).ToString("dd/MM/yyyy"), dt.ToString("HH:mm:ss"), partes.Length, hash,
                    ext.Equals(".FB_BKP") || ext.Equals(".FBK") ? "FIREBIRD" : ext.Equals(".FPG") ? "POSTGRESQL" : "ORACLE");
            }
            else if (File.Exists(Arquivos.Caminho(cnpj, diret, nomArq)))
            {
                FileInfo f = new FileInfo(Arquivos.Caminho(cnpj, diret, nomArq));
                foreach (string c in new[] { "DATA_MODIF", "QUANT_BYTE", "QTDE_LOTE" }) t.Columns.Add(c);
                t.Rows.Add(f.LastWriteTime.ToString("dd/MM/yyyy HH:mm:ss"), f.Length, 1);
            }
            return BaseWeb.ZipB(xmlTabela(t));
        }

        /// <summary>Complete parts of a dated backup folder, in order.</summary>
        private static string[] partesBkp(string dir)
        {
            string[] arqs = Directory.GetFiles(dir);
            return arqs.Where(f => !arqs.Contains(descritor(f)) && !arqs.Any(a => descritor(a).Equals(f)))
                .OrderBy(f => f.Length).ThenBy(f => f).ToArray();
        }

        public byte[] getArqBkpnew(byte[] id, string cnpj, int data)
        {
            DataTable t = new DataTable("ARQUIVO");
            t.Columns.Add("NOME_ARQUIVO");
            string dir = Path.Combine(dirBkpnew(cnpj), data.ToString());
            if (Directory.Exists(dir))
                foreach (string p in partesBkp(dir))
                    t.Rows.Add(Path.GetFileName(p));
            return BaseWeb.ZipB(xmlTabela(t));
        }

        public string remBkpnewAnt(byte[] id, string cnpj)
        {
            if (!Directory.Exists(dirBkpnew(cnpj)))
                return "ID001Nenhum back-up de " + cnpj + " no servidor.";
            string[] dias = Directory.GetDirectories(dirBkpnew(cnpj)).OrderBy(d => d).ToArray();
            for (int i = 0; i < dias.Length - 1; i++)
                Directory.Delete(dias[i], true);
            return "ID000" + Math.Max(0, dias.Length - 1) + " back-up(s) anterior(es) removido(s).";
        }
        #endregion
    }
}
