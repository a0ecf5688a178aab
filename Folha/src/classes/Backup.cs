/*
 * Backs up, restores and creates the company database on Firebird, PostgreSQL or Oracle by writing
 * bkp.sql and bkp.bat scripts into the Imagens folder under the application directory, running
 * them through utils.abreArqEAgu and then deleting them. Database passwords are not stored here
 * but derived by getCalcCNPJ from the CNPJ_MASTER config value or the company CNPJ; PostgreSQL
 * tools get that value through PGPASSWORD. gerBack keeps up to five numbered WinRAR archives per
 * company, optionally copies the newest to temp and hands it to reenvBkpNuv for upload, while
 * restBack reverses the dump per engine. All script-based helpers reuse the same two file names,
 * so their calls must run one at a time.
 */
using auxVB;
using Componentes.SYRELIN.Bases;
using comum;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using System.Windows.Forms;
using static Folha.classes.utils;

namespace Folha.classes {
    /// <summary>
    /// Stateless helper class; every member is static and works on the shared infoBD and Empresa
    /// state and on config values read through utils.
    /// </summary>
    public class Backup {
        /// <summary>
        /// Derives a numeric password from a CNPJ: truncates to 14 characters, keeps the digits,
        /// pads to 14 with '0', takes the first 8 digits and divides by 32. Example: leading digits
        /// 12345678 give 12345678 / 4 / 8 = 385802.4375, returned as "385802".
        /// </summary>
        private static String getCalcCNPJ(String cnpjDec) {
            if (cnpjDec.Length > 14)
                cnpjDec = cnpjDec.Remove(14);

            // Padding guarantees at least 8 characters, which the Remove(8) below needs.
            String num = Funcao.inserCarac(Componentes.SYRELIN.Bases.Tipos.Align.left, Funcao.soNumero(cnpjDec), 14, '0');

            Decimal d = Decimal.Parse(num.Remove(8));
            d = d / 4 / 8;
            String ret = d.ToString();

            // Only a comma is treated as the decimal separator; when the quotient is whole, or the
            // culture formats with another separator, the string is returned unchanged.
            int p = ret.IndexOf(",");
            if (p > 0) ret = ret.Remove(p);
            return ret;
        }

        /// <summary>
        /// Resets the Oracle SYSTEM user to the password derived from the master CNPJ, logging in
        /// with senhCurr. On first use an empty CNPJ_MASTER is seeded from cnpjPadrao, together
        /// with its encrypted form in userBanco.
        /// </summary>
        public static void updSenhSystem(String senhCurr, String cnpjPadrao)
        {
            String cnpj = getVlrConfig(Application.StartupPath, "CNPJ_MASTER", "");
            if (cnpj.Equals(""))
            {
                cnpj = Funcao.soNumero(cnpjPadrao);
                setVlrConfig(Application.StartupPath, "CNPJ_MASTER", cnpj, false);                                
                setVlrConfig(Application.StartupPath, "userBanco", Funcao.getEncript(cnpj), false);
            }
            // Refuses when the current password already equals the derived one, so the ALTER would
            // change nothing.
            if (getCalcCNPJ(cnpj).Equals(senhCurr))
            {
                MessageBox.Show("A senha com este padrão não é permitida por essa rotina!!!", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            String dir = Application.StartupPath + @"\Imagens";

            String arqSQL = dir + @"\bkp.sql";
            // Overwrites any previous script (append false) and writes in the system ANSI code
            // page.
            StreamWriter sw = new StreamWriter(arqSQL, false, System.Text.Encoding.Default);
                  
            sw.WriteLine("ALTER USER System IDENTIFIED BY \"" + getCalcCNPJ(cnpj) + "\";");
             
            // SPOOL OFF and EXIT end the SQL*Plus session so the batch returns instead of waiting
            // at the SQL prompt.
            sw.WriteLine("SPOOL OFF");
            sw.WriteLine("EXIT");
            sw.Close();
            sw.Dispose();
            System.Threading.Thread.Sleep(2000);//Garante que o arquivo foi gerado corretamente
            String arqBat = dir + @"\bkp.bat";
            sw = new StreamWriter(arqBat, false, System.Text.Encoding.Default);
            sw.WriteLine("@echo off");
            // SQL*Plus logs in as System with the password typed by the user and runs the script
            // just written.
            sw.WriteLine("@sqlplus \"System\"/\"" + senhCurr + "\" @" + arqSQL);
            sw.Close();
            sw.Dispose();

            // Both temporary files are deleted only after this call returns and a further
            // one-second pause.
            utils.abreArqEAgu(arqBat, "");
            System.Threading.Thread.Sleep(1000);//Pausa necessária pois pode dar erro de acesso a arquivo
            File.Delete(arqBat);

            File.Delete(arqSQL);
        }

        /// <summary>
        /// Prints the commands to reset the SYSTEM password by OS authentication, gated by a
        /// monthly release code: yyMM, then 13 minus the month padded to two characters, then "BD".
        /// Example: in March 2024 the code is "2403" + "10" + "BD" = "240310BD".
        /// </summary>
        public static void updSenhSystemCmd(String cnpjPadrao)
        {
            String cod = DateTime.Now.ToString("yyMM") + Funcao.inserCarac(Componentes.SYRELIN.Bases.Tipos.Align.left, (13 - DateTime.Now.Month).ToString(), 2,'0') + "BD";
            // The typed answer is upper-cased, so a lowercase "bd" suffix is also accepted.
            if (!inputQuery("Informe o código de liberação:","",true).ToUpper().Equals(cod))
            {
                Funcao.msgErroSimpl("Código de acesso inválido!!!");
                return;
            }
            // The value read here is replaced on the next line; CNPJ_MASTER and userBanco are
            // always rewritten from cnpjPadrao.
            String cnpj = getVlrConfig(Application.StartupPath, "CNPJ_MASTER", "");
            cnpj = Funcao.soNumero(cnpjPadrao);
            setVlrConfig(Application.StartupPath, "CNPJ_MASTER", cnpj, false);
            setVlrConfig(Application.StartupPath, "userBanco", Funcao.getEncript(cnpj), false);
            // Each message comes first and the clipboard is replaced after it is closed, so the
            // user pastes one command per step; only the last command remains in the clipboard at
            // the end.
            Funcao.msgInfoSimpl("Abra o prompt de comando cmd e digite o comando que irá para a memória após o clique em Ok");
            Clipboard.SetDataObject("sqlplus /nolog");
            Funcao.msgInfoSimpl("Clique em Ok e pegue o próximo comando:");
            Clipboard.SetDataObject("conn / as sysdba");
            Funcao.msgInfoSimpl("Clique em Ok e pegue o último comando:");
            // Sets the same derived password that criDirecVirt and cmdExtSQLPlus later use to log
            // in as System, and unlocks the account.
            Clipboard.SetDataObject("alter user system identified by \"" + getCalcCNPJ(cnpj) + "\" ACCOUNT UNLOCK;");
        }

        /// <summary>
        /// Creates or replaces the Oracle directory object syrelin_dir pointing at dirBkp, then
        /// runs any extra statements in outComand, all as System with the derived password. expdp
        /// and impdp locate their dump files through this object.
        /// </summary>
        private static void criDirecVirt(String dirBkp, String[] outComand)
        {
            // Falls back to the company CNPJ when CNPJ_MASTER is not configured.
            String cnpj = getVlrConfig(Application.StartupPath, "CNPJ_MASTER", Empresa.Cnpj);

            String dir = Application.StartupPath + @"\Imagens";

            String arqSQL = dir + @"\bkp.sql";
            StreamWriter sw = new StreamWriter(arqSQL, false, System.Text.Encoding.Default);

            // Doubles single quotes for the SQL literal, e.g. C:\Bkp's becomes 'C:\Bkp''s'.
            sw.WriteLine("CREATE OR REPLACE DIRECTORY syrelin_dir AS '" + dirBkp.Replace("'", "''") + "';");
            // A null outComand is allowed here and only skips the extra statements.
            if (outComand != null)
            {                 
                foreach (String str in outComand)
                    sw.WriteLine(str);
            }

            sw.WriteLine("SPOOL OFF");
            sw.WriteLine("EXIT");
            sw.Close();
            sw.Dispose();
            System.Threading.Thread.Sleep(2000);//Garante que o arquivo foi gerado corretamente
            String arqBat = dir + @"\bkp.bat";
            sw = new StreamWriter(arqBat, false, System.Text.Encoding.Default);
            sw.WriteLine("@echo off");
            sw.WriteLine("@sqlplus \"System\"/\"" + getCalcCNPJ(cnpj) + "\" @" + arqSQL);
            sw.Close();
            sw.Dispose();

            utils.abreArqEAgu(arqBat, "");
            System.Threading.Thread.Sleep(1000);//Pausa necessária pois pode dar erro de acesso a arquivo
            File.Delete(arqBat);

            File.Delete(arqSQL);
        }

        /// <summary>
        /// Runs arbitrary SQL*Plus statements as System with the derived password, using the same
        /// temporary files as criDirecVirt; outComand must not be null because it is iterated
        /// without a check.
        /// </summary>
        public static void cmdExtSQLPlus(String[] outComand)
        {
            String cnpj = getVlrConfig(Application.StartupPath, "CNPJ_MASTER", Empresa.Cnpj);

            String dir = Application.StartupPath + @"\Imagens";

            String arqSQL = dir + @"\bkp.sql";
            StreamWriter sw = new StreamWriter(arqSQL, false, System.Text.Encoding.Default);
                       
            foreach (String str in outComand)
                sw.WriteLine(str);

            sw.WriteLine("SPOOL OFF");
            sw.WriteLine("EXIT");
            sw.Close();
            sw.Dispose();
            System.Threading.Thread.Sleep(2000);//Garante que o arquivo foi gerado corretamente
            String arqBat = dir + @"\bkp.bat";
            sw = new StreamWriter(arqBat, false, System.Text.Encoding.Default);
            sw.WriteLine("@echo off");
            sw.WriteLine("@sqlplus \"System\"/\"" + getCalcCNPJ(cnpj) + "\" @" + arqSQL);
            sw.Close();
            sw.Dispose();

            utils.abreArqEAgu(arqBat, "");
            System.Threading.Thread.Sleep(1000);//Pausa necessária pois pode dar erro de acesso a arquivo
            File.Delete(arqBat);

            File.Delete(arqSQL);
        }

        /// <summary>
        /// Probes C:\Program Files\PostgreSQL\&lt;n&gt;\bin for n from 14 to 30 and returns the
        /// lowest version found, or an empty string when none exists.
        /// </summary>
        private static String getBinPG()
        {
            String dirPG = "";
            String dirPGBase = @"C:\Program Files\PostgreSQL\_VERSAO_\bin";
            for (int i = 14; i <= 30; i++)
            {
                dirPG = dirPGBase.Replace("_VERSAO_", i.ToString());
                if (Directory.Exists(dirPG))
                {
                    break;
                }
                // Clears the candidate so a miss on the last version yields an empty string rather
                // than the path for version 30.
                dirPG = "";
            }
            return dirPG;
        }

        /// <summary>
        /// Starts a PostgreSQL tool from the detected bin folder and blocks until it exits.
        /// PGPASSWORD is set on the current process environment so the started tool can read it,
        /// and it stays set afterward.
        /// </summary>
        private static void cmdExtPGSQL(String nomApp, String arg)
        {    
            String cnpj = getVlrConfig(Application.StartupPath, "CNPJ_MASTER", Empresa.Cnpj);
            Environment.SetEnvironmentVariable("PGPASSWORD", getCalcCNPJ(cnpj));
            String dirCurr = getBinPG() + @"\"+nomApp;
            
            ProcessStartInfo processInfo = new ProcessStartInfo();
            processInfo.FileName = dirCurr;
            processInfo.Arguments = arg;
            Process proc = Process.Start(processInfo);
            proc.WaitForExit();
        }

        /// <summary>
        /// Writes the given command lines into bkp.bat after a set PGPASSWORD line, so the password
        /// exists only inside that batch session, then runs and deletes the batch.
        /// </summary>
        private static void cmdBatPGSQL(String[] comandos)
        {
            String cnpj = getVlrConfig(Application.StartupPath, "CNPJ_MASTER", Empresa.Cnpj);

            String dir = Application.StartupPath + @"\Imagens";

            String arqBat = dir + @"\bkp.bat";
            StreamWriter sw = new StreamWriter(arqBat, false, System.Text.Encoding.Default);
            sw.WriteLine("@echo off");
            sw.WriteLine("set PGPASSWORD=" + getCalcCNPJ(cnpj));
            foreach (String s in comandos)
                sw.WriteLine(s);

            sw.Close();
            sw.Dispose();

            utils.abreArqEAgu(arqBat, "");
            System.Threading.Thread.Sleep(1000);//Pausa necessária pois pode dar erro de acesso a arquivo
            File.Delete(arqBat);
        }

        /// <summary>
        /// Faz aux auxDirFB
        /// </summary>
        /// <param name="portaFB"></param>
        /// <param name="dirFBFora"></param>
        /// <returns></returns>
        private static String auxDirFB(out String portaFB, String dirFBFora)
        {
            // Finds a Firebird 2.1, 1.5 or 2.5 install containing bin\gbak.exe, in that order, and
            // reads its RemoteServicePort from firebird.conf. The first pass looks under the
            // ProgramFiles special folder and skips the folder equal to dirFBFora, so getDirFB can
            // ask for a different install. The second pass checks the fixed base folders without
            // that exclusion.
            String dirFB = "";
            portaFB = "";
            String[] dirsBase = { @"C:\Arquivos de Programas (x86)", @"C:\Program Files", @"C:\Program Files (x86)" };
            String[] dirsFB = { @"Firebird\Firebird_2_1", @"Firebird\Firebird_1_5", @"Firebird\Firebird_2_5" };//Versões 3 em diante não utilizar

            for (int i = 0; i < dirsFB.Length; i++)
            {
                if (System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\" + dirsFB[i] + @"\bin\gbak.exe"))
                {
                    dirFB = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\" + dirsFB[i];
                    // A match equal to dirFBFora is cleared and the loop moves on to the next
                    // version.
                    if (dirFB.Equals(dirFBFora) == false)
                    {
                        break;
                    }
                    else dirFB = "";//Caso este encontrado como o anterior, ignora e continua
                }
            }

            if (dirFB.Equals(""))
            {
                // Reached only when the first pass found nothing usable; the inner break stops at
                // the first version found under a base folder, and the outer break stops at the
                // first base folder with a hit.
                for (int i = 0; i < dirsBase.Length; i++)
                {
                    for (int j = 0; j < dirsFB.Length; j++)
                        if (System.IO.File.Exists(dirsBase[i] + @"\" + dirsFB[j] + @"\bin\gbak.exe"))
                        {
                            dirFB = dirsBase[i] + @"\" + dirsFB[j];
                            break;
                        }

                    if (!dirFB.Equals(""))
                    {
                        break;
                    }
                }
            }
            if (!dirFB.Equals(""))
            {
                //Faz a leitura dos dados:---------------
                System.IO.StreamReader sr = new System.IO.StreamReader(dirFB + @"\firebird.conf");
                String linhaLeitura = sr.ReadLine();
                while (linhaLeitura != null)
                {
                    // A commented-out setting also matches; a leading '#' means the default port
                    // 3050 applies, otherwise the digits are kept, e.g. "RemoteServicePort = 3051"
                    // gives "3051". When no line matches, portaFB stays empty.
                    if (linhaLeitura.IndexOf("RemoteServicePort=") >= 0 ||
                        linhaLeitura.IndexOf("RemoteServicePort =") >= 0)
                    {
                        portaFB = linhaLeitura;
                        if (portaFB.ToUpper().Substring(0, 1).Equals("#"))
                            portaFB = "3050";
                        else portaFB = Funcao.soNumero(portaFB);
                        break;
                    }
                    linhaLeitura = sr.ReadLine();
                }
                sr.Close();
                sr.Dispose();
                sr = null;
                //-----------------------------------------
            }
            return dirFB;
        }
        /// <summary>
        /// Retorna o diretório do FB
        /// </summary>        
        /// <returns></returns>
        public static String getDirFB(out String portaFB)
        {
            // Returns the Firebird folder whose configured port matches the port in the connection
            // path, defaulting to 3050. Up to three searches are made, each excluding the previous
            // result. Example: port 3051 is configured and 2_1 reports 3050, so the next search
            // skips 2_1 and may find 1_5 with 3051.
            String portaConf = getPortConfigurada();
            if (portaConf.Trim().Equals(""))
                portaConf = "3050";
            String ret = auxDirFB(out portaFB, "");
            if (portaConf.Equals(portaFB) == false)

                ret = auxDirFB(out portaFB, ret);
            if (portaConf.Equals(portaFB) == false)

                ret = auxDirFB(out portaFB, ret);            
            // After three mismatches an empty string is returned, which callers treat as "Firebird
            // not found".
            if (portaConf.Equals(portaFB) == false)
                ret = "";
            return ret;
        }
        /// <summary>
        /// Retorna extensão do arquivo
        /// </summary>
        /// <returns></returns>
        public static String getExtBackup()
        {
            // Oracle and any other engine fall through to "GDB".
            if (infoBD.Banco == Componentes.SYRELIN.Bases.Conexao.Banco.Firebird) return "FB_BKP";
            else if (infoBD.Banco == Componentes.SYRELIN.Bases.Conexao.Banco.PostgreSql) return "PG_BKP";
            else return "GDB";
        }
        /// <summary>
        /// Retorna a quantidade de bkp que a empresa deve deixar
        /// </summary>
        /// <returns></returns>
        private static int getQtdBkp()
        {
            // Number of rotated archives kept per company in the backup folder.
            return 5;
        }
        
        /// <summary>
        /// Retorna a porta que está conectado no banco de dados
        /// </summary>
        /// <returns></returns>
        public static String getPortConfigurada()
        {
            // Reads the four characters after "localhost/" in the connection path, e.g.
            // "localhost/3050:C:\Dados\x.FDB" gives "3050"; a path without that marker gives an
            // empty string. It assumes four characters follow the marker.
            String portConf = "";
            if (infoBD.ObjConexao.Path.IndexOf("localhost/") >= 0)
                portConf = infoBD.ObjConexao.Path.Substring(infoBD.ObjConexao.Path.IndexOf("localhost/") + 10, 4);
            return portConf;
        }
        /// <summary>
        /// Gera back-up
        /// </summary>
        /// <param name="comMsg">Se true mostra as mensagens de erro</param>
        /// <param name="comLog">Se true salva o log</param>  
        /// <param name="dirBkp">Caminho</param>          
        /// <param name="ehAutom">Se false faz perguntas ao usuário</param>
        ///  <param name="forcEnvNuv">Se true força o envio para a nuvem</param>
        /// <returns></returns>
        public static String gerBack(bool comMsg, bool comLog, String dirBkp, bool ehAutom = false, bool forcEnvNuv = false)
        {
            // Always returns a message string instead of throwing; callers read the result to
            // learn whether the backup ran.
            String ret = "";
            // Automatic mode ignores the dirBkp argument and reads PATH_BKP_AUTO, defaulting to
            // the Dados folder.
            if (ehAutom)
            {
                try
                {
                    dirBkp = utils.getCfgExtra("PATH_BKP_AUTO",-1, Application.StartupPath + @"\Dados");
                }
                catch (Exception e)
                {
                    // dirBkp still holds the caller's value here because the assignment failed.
                    return "Erro ao acessar o parametro " + dirBkp + ". Msg: " + e.ToString();
                }
                if (dirBkp.Equals("")) return "Diretorio vazio";

                // BLOQU_BKEXP set to "1" blocks only automatic backups; manual calls skip this
                // check.
                if (utils.getCfgExtra("BLOQU_BKEXP", -1, "2").Equals("1")) 
                    return "A configuracao BLOQU_BKEXP esta como 1";

            }
            try
            {
                bool ehFBDesv = false;
                String dir = Application.StartupPath + @"\Imagens";
                if (Directory.Exists(dir) == false) Directory.CreateDirectory(dir);
                String arqBat = dir + @"\bkp.bat";
                if (dirBkp.Equals(""))
                    dirBkp = Application.StartupPath + @"\Dados";
                if (Directory.Exists(dirBkp) == false) Directory.CreateDirectory(dirBkp);
                String arqBak = dirBkp + @"\" + Empresa.Cnpj;
                String extBkp = getExtBackup();
                // Automatic runs and forced sends start out wanting the cloud copy; interactive
                // runs decide later.
                bool transfNuvem = ehAutom | forcEnvNuv;
                int numBkp = 0;
                int qtdBkp = getQtdBkp();
                // Counts existing slots 1 to 5 and picks the next one. Example: slots 1, 2 and 3
                // exist, so the new archive goes to slot 4.
                for (int i = 1; i <= qtdBkp; i++)
                    if (File.Exists(arqBak + i.ToString() + "." + extBkp))
                        numBkp++;

                numBkp++;
                // With all five present the count reaches 6: slot 1 is deleted, 2 to 5 are renamed
                // down to 1 to 4, and the new archive takes slot 5.
                if (numBkp == qtdBkp + 1)
                {
                    numBkp = qtdBkp;
                    File.Delete(arqBak + "1." + extBkp);//deleta o backup 1 para fazer um de rotação
                    for (int i = 1; i < qtdBkp; i++)
                        File.Move(arqBak + (i + 1).ToString() + "." + extBkp, arqBak + i.ToString() + "." + extBkp);
                }

                String arqBakGualdar = arqBak;//Registra em separado para não depender da string do que acabou de salvar depois

                // arqBak is reused as the bare name of the raw dump, slot "0", with an
                // engine-specific extension; the archive name below has no directory either.
                if (infoBD.Banco == Componentes.SYRELIN.Bases.Conexao.Banco.Firebird)
                    arqBak = Empresa.Cnpj + @"0.fbk";
                else if (infoBD.Banco == Componentes.SYRELIN.Bases.Conexao.Banco.PostgreSql)
                    arqBak = Empresa.Cnpj + @"0.fpg";
                else arqBak = Empresa.Cnpj + @"0.FDB";

                arqBakGualdar = Empresa.Cnpj + numBkp.ToString() + "." + extBkp;

                if (infoBD.Banco == Componentes.SYRELIN.Bases.Conexao.Banco.PostgreSql)
                {
                    // Plain pg_dump of the database named by the CNPJ to localhost port 5432 as
                    // user postgres, written to dirBkp.
                    String arg = "--file \"" + dirBkp + "\\" + arqBak + "\" --host \"localhost\" --port \"5432\" --username \"postgres\" --verbose \"" + Empresa.Cnpj + "\"";
                    cmdExtPGSQL("pg_dump", arg);
                }
                else
                {
                    StreamWriter sw = null;
                    String cmd = "";

                    if (infoBD.Banco == Componentes.SYRELIN.Bases.Conexao.Banco.Oracle)
                    {
                        // The directory object must point at dirBkp before expdp runs, because
                        // expdp writes only the file name into that directory; it logs in as the
                        // schema named by the CNPJ with its derived password.
                        criDirecVirt(dirBkp, null);

                        sw = new StreamWriter(arqBat, false, System.Text.Encoding.Default);
                        sw.WriteLine("@echo off");
                        cmd = "expdp " + Empresa.Cnpj + "/" + getCalcCNPJ(Empresa.Cnpj) + " directory=syrelin_dir dumpfile=" + arqBak;
                        if (comLog)
                            cmd += " logfile=" + Empresa.Cnpj + ".log";
                        sw.WriteLine(cmd);
                    }
                    else if (infoBD.Banco == Componentes.SYRELIN.Bases.Conexao.Banco.Firebird)
                    {
                        // The connection is closed before gbak reads the database file.
                        infoBD.Conn.Close();//Garante que está fechada
                        sw = new StreamWriter(arqBat, false, System.Text.Encoding.Default);
                        sw.WriteLine("@echo off");                                                
                       
                        String Porta;
                        String dirFB = getDirFB(out Porta);
                        // An empty Firebird folder sets the flag that later skips the batch,
                        // compression and upload.
                        ehFBDesv = dirFB.Trim().Equals("") == true;
                        // Inserts the detected port into a path that lacks one, e.g.
                        // "localhost:C:\x.FDB" becomes "localhost/3050:C:\x.FDB"; this changes the
                        // shared connection path for later calls.
                        if (infoBD.ObjConexao.Path.ToLower().IndexOf("localhost/") < 0)
                            infoBD.ObjConexao.Path = infoBD.ObjConexao.Path.Replace("localhost", "localhost/" + Porta);
                        cmd = "\"" + dirFB + "\\bin\\gbak.exe\" -backup -v -user " + infoBD.ObjConexao.Usuario.Trim() +
                            " -password " + infoBD.ObjConexao.Senha.Trim() + " \"" + infoBD.ObjConexao.Path.Trim() + "\" \"" + dirBkp + "\\" + arqBak + "\"";
                        sw.WriteLine(cmd);
                    }
                    sw.Close();
                    sw.Dispose();
                    // When Firebird was not found, the batch is still deleted without being run
                    // and the error is shown only if comMsg is true.
                    if (!ehFBDesv) utils.abreArqEAgu(arqBat, "");
                    else if (comMsg) Funcao.msgErroSimpl("O caminho Firebird padrão na porta: (" + getPortConfigurada() + ") não foi localizado!!!");
                    File.Delete(arqBat);
                }
                // Returns before compressing because no dump was produced.
                if (ehFBDesv) return "Variavel de desvio ativada";
                // Moves the raw dump into the numbered archive (remOriginal true), e.g.
                // dirBkp\<cnpj>0.fbk goes into dirBkp\<cnpj>4.FB_BKP, so the raw file no longer
                // remains.
                compWinrar(dirBkp + "\\" + arqBak, dirBkp + "\\" + arqBakGualdar, true);

                if (comMsg) MessageBox.Show("Processo de back-up concluído!!!");                
                // Stores the date of the database server, not the local clock, as the last local
                // backup date.
                DateTime dataServ = Funcao.getData(new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn));
                utils.setCfgExtra("DTBKP_LOCAL", -1, dataServ.ToString("dd/MM/yyyy"));


                // Cloud copies are considered only when TEM_PS is "1".
                if (getCfgExtra("TEM_PS", -1, "2").Equals("1")) {
                    if (ehAutom | forcEnvNuv)
                    {
                        // For automatic runs, DTBKP_NUVEM defaults to today when missing, so only
                        // an explicitly empty stored value turns the upload off.
                        if (!forcEnvNuv)
                        {
                            String dtUltBkp = utils.getVlrConfig(Application.StartupPath, "DTBKP_NUVEM", dataServ.ToString("dd/MM/yyyy"));
                            if (dtUltBkp.Equals(""))
                                transfNuvem = false;
                        }
                    }
                    else transfNuvem = MessageBox.Show("Deseja enviar uma cópia ao Servidor WEB agora?",
                            "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2) == DialogResult.Yes;

                    if (transfNuvem)
                    {
                        String dirTemp = Application.StartupPath + @"\temp";
                        if (Directory.Exists(dirTemp) == false) Directory.CreateDirectory(dirTemp);
                        String newNomArq = arqBakGualdar;

                        // The temp copy is always named with slot 5, the name reenvBkpNuv looks
                        // for, whatever slot the archive used.
                        newNomArq = Empresa.Cnpj + "5." + extBkp;
                        File.Copy(dirBkp + "\\" + arqBakGualdar, dirTemp + "\\" + newNomArq, true);
                        // Messages are shown only for interactive runs; forcSobr true discards the
                        // day's upload log so the whole file is sent again.
                        reenvBkpNuv(!ehAutom, true);
                    }
                }
                ret = "Backup solicitado sem excessoes!";
            }
            catch (Exception e) { ret = "Excessão ao tentar gerar o backup! Msg: "+e.ToString(); }
            return ret;
        }

        /// <summary>
        /// Delegates to comum.Funcoes.GetHashFromFile.
        /// </summary>
        public static String GetHashFromFile(string localDoArquivo)
        {
            return comum.Funcoes.GetHashFromFile(localDoArquivo);
        }

        /// <summary>
        /// Checks the day's upload log at temp\yyyyMMdd\logcompleto.xml, e.g.
        /// temp\20240305\logcompleto.xml. temBkpPronto reports whether the log exists. With
        /// remSeExist the whole day folder is deleted and false is returned; otherwise the result
        /// is true only when the first row's ENVIADO column is "1".
        /// </summary>
        public static bool temBkpComplet(DateTime datBkp, bool remSeExist,bool comMsg, ref bool temBkpPronto)
        {
            bool ret = false;
            temBkpPronto = false;
            String arqXml = Application.StartupPath + "\\temp\\"+datBkp.ToString("yyyyMMdd") +"\\logcompleto.xml";
            if (File.Exists(arqXml))
            {                
                temBkpPronto = true;
                if (remSeExist)
                {
                    String dirBkpDia = Funcao.getDirArq(arqXml);
                    // Deletes recursively; the check below runs only when messages are enabled.
                    Directory.Delete(dirBkpDia, true);
                    if (comMsg)
                        if (Directory.Exists(dirBkpDia))
                            Funcao.msgErroSimpl("Erro ao tentar deletar o diretorio de bkp");
                }
                else
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(arqXml);
                    if (ds.Tables.Count > 0)
                        if (ds.Tables[0].Rows.Count > 0)
                            if (ds.Tables[0].Rows[0]["ENVIADO"].ToString().Equals("1"))
                                ret = true;
                    ds.Dispose();
                    ds = null;
                }
            }
            return ret;
        }
        /// <summary>
        /// Faz o reenv do bkp para a nuvem
        /// </summary>
        /// <param name="comMsg"></param>
        /// <param name="forcSobr"></param>
        public static void reenvBkpNuv(bool comMsg, bool forcSobr)
        {
            // Only the default value "2" disables uploads here; any other TEM_PS value continues.
            if (getCfgExtra("TEM_PS", -1, "2").Equals("2")) return;
            
            String extBkp = getExtBackup();
            // Uses Empresa.CnpjPrinc, so the file must have been copied under that CNPJ for it to
            // be found.
            String arqBkp = Application.StartupPath + @"\temp\" + Empresa.CnpjPrinc + "5." + extBkp;
            bool temBkpPronto = false;
            // With forcSobr true the day folder is removed first, so jaTemDir is false and the
            // file is sent again.
            bool jaTemDir = temBkpComplet(DateTime.Now, forcSobr, comMsg, ref temBkpPronto);//Ignora se existir, reenvia todo o bkp

            // Proceeds if the file exists or if a day log existed, even when the file itself is
            // missing.
            if (File.Exists(arqBkp) | temBkpPronto)
            {
                if (!jaTemDir) //Se não tem o diretorio de arquivos ainda
                {
                    auxFolWeb aux = new auxFolWeb();
                    aux.UrlCtChq = auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc);
                    aux.FComMsg = comMsg;
                    aux.FEhBkpAutom = true;
                    String s = "";
                    int pasAnt=0;
                    // Uploads to "bkpnew" under a name with "5T", e.g. "<cnpj>5.FB_BKP" is sent as
                    // "<cnpj>5T.FB_BKP".
                    bool ret = aux.envArqByte(arqBkp, Path.GetFileName(arqBkp).Replace("5." + extBkp, "5T." + extBkp), "bkpnew", forcSobr, ref s, ref pasAnt);
                    if (ret)
                    {
                        s = "";
                        DateTime dataServ = Funcao.getData(new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn));
                        // Only on success are the server date recorded in DTBKP_NUVEM and the
                        // earlier bkpnew uploads removed.
                        utils.setVlrConfig(Application.StartupPath, "DTBKP_NUVEM", dataServ.ToString("dd/MM/yyyy"), false);
                        aux.remBkpnewAnt(Empresa.CnpjPrinc);
                    }
                    aux = null;
                    if (comMsg)
                    {
                        if (ret) MessageBox.Show("Arquivo enviado à nuvem com sucesso!!!");
                        else MessageBox.Show("O arquivo não foi enviado");
                    }
                }
            }
        }       
        /// <summary>
        /// Zera o banco com as tabelas
        /// </summary>
        public static void confInicOraclVazio()
        {
            // Switches the shared infoBD settings to a local Oracle connection for the company's
            // encrypted CNPJ, opens a new connection, runs infoBD.atuaBD with 0 and
            // ajusTablesSpace on it, then closes and disposes it.
            infoBD.Banco = Componentes.SYRELIN.Bases.Conexao.Banco.Oracle;                    
            infoBD.ObjConexao.BancoDados = Componentes.SYRELIN.Bases.Conexao.Banco.Oracle;
            infoBD.ObjConexao.Path = "localhost";
            infoBD.ObjConexao.altCamBD(Funcao.getEncript(Funcao.soNumero(Empresa.Cnpj)), ref infoBD.Conn);
            // The old reference is dropped and replaced with a connection built from the updated
            // settings.
            infoBD.Conn = null;
            infoBD.Conn = infoBD.ObjConexao.getConexao();
            infoBD.Conn.Open();
            Componentes.SYRELIN.Bases.ExecBanco ex = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            infoBD.atuaBD(0, ex);
            infoBD.ajusTablesSpace();
            ex = null;
            infoBD.Conn.Close();
            infoBD.Conn.Dispose();            
        }
        /// <summary>
        /// Restaura o banco no diretório correto
        /// </summary>
        /// <param name="nomArqBkp">Nome do arquivo de back up</param>
        public static void restBack(String nomArqBkp, bool comLog)
        {
            // The shared connection is closed before the database files or schema are replaced.
            if (infoBD.Conn.State == ConnectionState.Open)
                infoBD.Conn.Close();
            String dirPath = Funcao.getDirArq(nomArqBkp);
            // When the given file is missing, looks for an already unpacked <cnpj>0.FDB in Dados.
            // A 15-digit file name loses its last digit, the slot number, e.g. "123456780001994"
            // becomes the 14-digit CNPJ.
            if (!File.Exists(nomArqBkp))
            {
                String cnpjArq = Funcao.soNumero(Path.GetFileNameWithoutExtension(nomArqBkp));
                if(cnpjArq.Length == 15) cnpjArq = cnpjArq.Remove(cnpjArq.Length-1,1);
                dirPath = Application.StartupPath + @"\Dados";
                if (File.Exists(dirPath + @"\" + cnpjArq + "0.FDB"))
                {
                    nomArqBkp = dirPath + @"\" + cnpjArq + "0.FDB";
                    Funcao.msgInfoSimpl("O sistema não encontrou o arquivo: " + nomArqBkp + ", como ele localizou um arquivo descompactado na pasta de dados, será utilizado o mesmo.");
                }
                else
                {
                    Funcao.msgErroSimpl("Sem arquivo de dados descompactado na pasta Temp ou na de Dados! Como sugestão, você poderá descompactar o arquivo de back-up dentro da pasta de Dados.");
                    return;
                }
            }
            if (infoBD.Banco == Componentes.SYRELIN.Bases.Conexao.Banco.PostgreSql)
            {
                // Force-drops and recreates the database named by the CNPJ, then loads the plain
                // dump through cmd input redirection into psql.
                cmdBatPGSQL(new String[] { "\"" + getBinPG() + "\\dropdb.exe\" -h localhost -p 5432 -U postgres -f " + Empresa.Cnpj,
                "\"" + getBinPG() + "\\createdb.exe\" -h localhost -p 5432 -U postgres " + Empresa.Cnpj,
                "\"" + getBinPG() + "\\psql.exe\" -h localhost -p 5432 -U postgres -d " + Empresa.Cnpj+ " < \""  + nomArqBkp + "\"" });
            }
            else
            {
                String arqBat = Application.StartupPath + @"\Imagens\bkp.bat";
                StreamWriter sw = null;
                String cmd;
                bool ehFBDesv = false;
                String bkpFB="";

                if (infoBD.Banco == Componentes.SYRELIN.Bases.Conexao.Banco.Oracle)
                {
                    // Starts this same executable with the argument "RPM_AUXBKP" plus the CNPJ
                    // before the schema is dropped.
                    utils.abreArqEAgu(Application.ExecutablePath, "RPM_AUXBKP" + Empresa.Cnpj);


                    // Points syrelin_dir at the folder holding the dump, then drops the schema
                    // user, recreates it with its derived password and grants it DBA.
                    criDirecVirt(dirPath, new String[]{
            "Drop user \""+Empresa.Cnpj+"\" cascade;",
            "create user \""+Empresa.Cnpj+"\" identified by \""+getCalcCNPJ(Empresa.Cnpj)+"\";",
            "GRANT CONNECT,RESOURCE,DBA TO \""+Empresa.Cnpj+"\";"
        });

                    sw = new StreamWriter(arqBat, false, System.Text.Encoding.Default);
                    sw.WriteLine("@echo off");
                    // Only the file name is passed because impdp resolves the folder through
                    // syrelin_dir.
                    cmd = "impdp \"" + Empresa.Cnpj + "\"/\"" + getCalcCNPJ(Empresa.Cnpj) + "\" directory=syrelin_dir dumpfile=" + Path.GetFileName(nomArqBkp);
                    if (comLog)
                        cmd += " logfile=" + Empresa.Cnpj + ".log";
                    sw.WriteLine(cmd);
                }
                else if (infoBD.Banco == Componentes.SYRELIN.Bases.Conexao.Banco.Firebird)
                {
                    sw = new StreamWriter(arqBat, false, System.Text.Encoding.Default);
                    sw.WriteLine("@echo off");
                    infoBD.Conn.Close();//Garante que esta fechado

                    String Porta;
                    String dirFB = getDirFB(out Porta);                    
                    bkpFB = dirFB;
                    ehFBDesv = dirFB.Trim().Equals("") == true;
                    if (infoBD.ObjConexao.Path.ToLower().IndexOf("localhost/") < 0)
                        infoBD.ObjConexao.Path = infoBD.ObjConexao.Path.Replace("localhost", "localhost/" + Porta);
                    // Strips "localhost/<port>:" to get the database file's folder and creates it
                    // so gbak can write there, e.g. "localhost/3050:C:\Dados\x.FDB" gives
                    // C:\Dados.
                    String dirParaCriar = Funcao.getDirArq(infoBD.ObjConexao.Path.Replace("localhost/" + getPortConfigurada() + ":", "").Trim());
                    try
                    {
                        if (!Directory.Exists(dirParaCriar)) Directory.CreateDirectory(dirParaCriar);
                    }
                    catch { Funcao.msgErroSimpl("Erro ao tentar criar o diretório para back-up!"); }
                    // -create with -rep replaces any existing database file at the connection
                    // path.
                    cmd = "\"" + dirFB + "\\bin\\gbak.exe\" -create -v -rep -user " + infoBD.ObjConexao.Usuario.Trim() + " -password " + infoBD.ObjConexao.Senha.Trim() + " \"" + nomArqBkp.Trim() + "\" \"" + infoBD.ObjConexao.Path.Trim() + "\"";                    
                    sw.WriteLine(cmd);
                }
                sw.Close();
                sw.Dispose();
                if (!ehFBDesv) {
                    utils.abreArqEAgu(arqBat, "");
                    System.Threading.Thread.Sleep(1000);//Pausa necessária pois pode dar erro de acesso a arquivo
                    // bkpFB is empty for Oracle, which gets the plain completion message.
                    if (bkpFB.Equals(""))
                        MessageBox.Show("Processo de restauração concluído!!!");
                    else
                    {                    
                        // Builds a version label from the folder's last 10 characters, e.g.
                        // "...Firebird_2_5" gives "rebird_2_5", digits "25", shown as "2.5".
                        bkpFB = Funcao.soNumero(bkpFB.Substring(bkpFB.Length - 10));
                        if (bkpFB.Length > 1)
                            bkpFB = bkpFB.Insert(1, ".");                   
                        Funcao.msgInfoSimpl("Processo de restauração concluido utilizando o Firebird versão: " + bkpFB + "!!!");
                    }
                }
                else Funcao.msgErroSimpl("O caminho Firebird padrão na porta: (" + getPortConfigurada() + ") não foi localizado!!!");
            }
        }        
        /// <summary>
        /// Cria toda a estrutura do banco
        /// </summary>
        ///  <param name="cnpjDec">Tem que estar desencriptado</param>
        ///  <param name="comMsg">Se true emite mensagem no final</param>
        public static void NewInstOracPG(String cnpjDec,bool comMsg = true)
        {            
            // Uses the current company CNPJ when one is set, otherwise the digits of cnpjDec; the
            // closing message always shows cnpjDec, which may differ.
            String cnpjArq = Funcao.soNumero(cnpjDec);
            if (Empresa.Cnpj != null)
                if (!Empresa.Cnpj.Equals(""))
                    cnpjArq = Funcao.soNumero(Empresa.Cnpj);
          
            // PostgreSQL gets an empty database; every other engine takes the Oracle path that
            // recreates the schema user with its derived password.
            if (infoBD.Banco == Componentes.SYRELIN.Bases.Conexao.Banco.PostgreSql)
            {
                cmdBatPGSQL(new String[] { "\"" + getBinPG() + "\\dropdb.exe\" -h localhost -p 5432 -U postgres -f " + cnpjArq,
                "\"" + getBinPG() + "\\createdb.exe\" -h localhost -p 5432 -U postgres " + cnpjArq});
            }
            else
            {
                criDirecVirt(Application.StartupPath + @"\Dados", new String[]{
                "Drop user \""+ cnpjArq + "\" cascade;",
                "create user \""+ cnpjArq + "\" identified by \""+ getCalcCNPJ(cnpjArq) + "\";",
                "GRANT CONNECT,RESOURCE,DBA TO \""+ cnpjArq + "\";"
                });
            }
            if (comMsg) MessageBox.Show("Cadastro do banco do CNPJ: " + Funcao.FmtCNPJ_CPF(Funcao.soNumero(cnpjDec)) + " solicitado!!!");
        }
        /// <summary>
        /// Verifica a existência do winrar.exe
        /// </summary>
        /// <returns></returns>
        public static bool verifWinRarExe()
        {
            // Returns true when WinRAR.exe exists or could be written from the stored update
            // record named "WinRAR.exe"; false only when that record is not found.
            bool retorno = true;
            String nomeWinrar = Application.StartupPath + @"\WinRAR.exe";
            if (File.Exists(nomeWinrar) == false)
            {
                Atualiza at = new Atualiza();
                at.Nome.Value = "WinRAR.exe";
                if (at.setVlrObjChave())
                {
                    // FileMode.Create overwrites any partial file with the stored bytes.
                    FileStream rec = new FileStream(nomeWinrar, FileMode.Create, FileAccess.ReadWrite);
                    rec.Write(at.ArqBinar.CodBinario, 0, at.ArqBinar.CodBinario.Length);
                    rec.Close();
                    rec.Dispose();
                }
                else retorno = false;
                at = null;
            }
            return retorno;
        }
        /// <summary>
        /// Compacta um arquivo com o winrar
        /// </summary>
        /// <param name="nomeOrig">Nome do arquivo de origem</param>
        /// <param name="nomDestinRar">Nome do arquivo de saída</param>
        /// <param name="remOriginal">Se true apaga o original</param>
        public static void compWinrar(String nomeOrig, String nomDestinRar, bool remOriginal)
        {
            // WinRAR "m" moves the source into the archive, deleting it afterward, while "a" only
            // adds it; -ep stores the file without its folder path.
            if (verifWinRarExe() == false)
            {
                MessageBox.Show("Winrar não encontrado. Atualize o aplicativo...");
            }
            else
                if (remOriginal)
                utils.abreArqEAgu(Application.StartupPath + @"\WinRAR.exe", "m -ep \"" + nomDestinRar + "\" \"" + nomeOrig + "\"");
            else
                utils.abreArqEAgu(Application.StartupPath + @"\WinRAR.exe", "a -ep \"" + nomDestinRar + "\" \"" + nomeOrig + "\"");
        }

        /// <summary>
        /// Descompacta um rar
        /// </summary>
        /// <param name="arqRar">Nome do rar</param>
        /// <param name="dirDestin">Diretório de destino</param>
        public static void desCompWinRar(String arqRar, String dirDestin, ref String arqDesc)
        {
            // Extracts into a "now" subfolder, emptied first so only this archive's files are
            // copied, then copies them into dirDestin, overwriting existing files.
            if (verifWinRarExe() == false)
            {
                MessageBox.Show("Winrar não encontrado. Atualize o aplicativo...");
            }
            else
            {
                String dirNow = dirDestin + @"\now";
                if (Directory.Exists(dirNow) == false) Directory.CreateDirectory(dirNow);
                DirectoryInfo di = new DirectoryInfo(dirNow);
                foreach (FileInfo file in di.GetFiles())
                    file.Delete();

                // "e" extracts without folder paths and -y answers yes to every prompt.
                utils.abreArqEAgu(Application.StartupPath + @"\WinRAR.exe", "e -y \"" + arqRar + "\" \"" + dirNow + "\"");
                bool ehInic = false;
                // Opens the wait dialog only when none is already open, and closes only the dialog
                // it opened.
                if (frmPrincipal.FTemAguarAber == false)
                {
                    utils.inicParada("Aguarde, copiando arquivo descompactado...");
                    ehInic = true;
                }
                foreach (FileInfo file in di.GetFiles())
                {
                    File.Copy(file.FullName, dirDestin + "\\" + file.Name, true);
                    // arqDesc ends up holding the path, inside "now", of the last file copied, not
                    // the copy in dirDestin.
                    arqDesc = file.FullName;
                }
                if (ehInic) utils.finalParada();
                di = null;
            }
        }
        /// <summary>
        /// Retorna o código de liberação diária
        /// </summary>
        /// <returns></returns>
        public static String getLiberDiar()
        {
            // Daily code: the date as ddMMyyyy divided by 32, integer part, first three digits.
            // Example: 05032024 gives 5032024 / 32 = 157250.75, so "157250", then "157".
            String mesDia = Funcoes.getDataHora().ToString("ddMMyyyy");
            mesDia = (Funcoes.StrToCurr(mesDia) / 4 / 8).ToString();
            if (mesDia.Contains(",")) mesDia = mesDia.Remove(mesDia.IndexOf(","));
            if (mesDia.Length > 3) mesDia = mesDia.Substring(0, 3);
            return mesDia;
        }
    }
}
