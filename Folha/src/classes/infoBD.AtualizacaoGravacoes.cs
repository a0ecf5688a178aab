/*
 * Upgrades the database after a version change and writes binary content into its tables. The same
 * file also applies a WebCard debit file to payroll summaries. atuaBD runs version-gated data
 * fixes around the automatic table, column, foreign-key and index creation, keeping FIXO_CEDC rows
 * in memory across that rebuild and reinserting them afterwards. The binary writers share one
 * pattern: look the row up, choose insert or update, then write the bytes. On Oracle the BLOB is
 * written through gravBinOrac with an EMPTY_BLOB insert and a FOR UPDATE select; on MySQL it goes
 * as a default-code-page string under a ?-prefixed parameter; elsewhere it goes as a byte array
 * under an @-prefixed one. Most methods share the static Conn, ObjConexao and Banco state, and
 * every text value is embedded in SQL through txtSql.
 */
using System;
using System.Text;
using System.Data;
using comum;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using auxVB;
using System.IO;

namespace Folha.classes
{
    public partial class infoBD
    {
        /// <summary>
        /// Returns false only when the FIXO_CEDC drop fails or one of the table rebuilds fails, and
        /// the remaining steps still run in those cases. For an existing database the order is:
        /// pre-schema SQL, FIXO_CEDC snapshot and drop, rebuilds, automatic schema steps,
        /// post-schema SQL, setTblsRPMConf, FIXO_CEDC reinsertion, then late data fixes. For a new
        /// database only the automatic schema steps and setTblsRPMConf run.
        /// </summary>
        public static bool atuaBD(int versAnter, ExecBanco exBco)
        {
            // Starts true and is only ever set to false, so one failed step marks the whole update
            // as failed.
            bool AtuOK = true;
            // Holds the FIXO_CEDC rows between the drop and the reinsertion below. It is non-null
            // at that point only if the snapshot was taken and the drop succeeded.
            DataSet dsDadFixoC = null;
            if (!frmPrincipal.EhBDNew)
            {
                // Called with true here, before the automatic schema steps, and again with false
                // after them, further down.
                execSQLAtt(versAnter, exBco, true);

                // For a previous version up to 3387, the table is read into memory and dropped.
                // The automatic creation below then rebuilds it, and the saved rows are inserted
                // back near the end of the method.
                if (versAnter <= 3387 && tblExisteBD("FIXO_CEDC"))
                {
                    dsDadFixoC = ObjConexao.getDataSet("select * from FIXO_CEDC", ref Conn);
                    // Snapshots taken from tables without CODIG_INSTI get the column added and set
                    // to "1" on every row, so each reinserted record carries an institution code.
                    if (!Funcoes.columExist(dsDadFixoC.Tables[0], "CODIG_INSTI"))
                    {
                        dsDadFixoC.Tables[0].Columns.Add("CODIG_INSTI");
                        foreach (DataRow dr in dsDadFixoC.Tables[0].Rows)
                            dr["CODIG_INSTI"] = "1";
                    }
                    try
                    {
                        // A drop that returns false and a drop that throws are treated alike: both
                        // mark the update as failed.
                        AtuOK = exBco.alterBD("DROP TABLE FIXO_CEDC");
                    }
                    catch
                    {
                        AtuOK = false;
                    }
                    // If the table was not dropped it still holds its rows, so the snapshot is
                    // discarded to keep them from being inserted a second time.
                    if (!AtuOK)
                    {
                        dsDadFixoC.Dispose();
                        dsDadFixoC = null;
                    }
                }

                // Runs for previous versions from 1 through 4692; a previous version of 0 or less
                // skips it.
                if (versAnter <= 4692 && versAnter > 0)
                {
                    string _insti = "";
                    // The lowest CODIG_INSTI in ascending order is the value handed to refazTbl.
                    // If INSTITUICAO has no rows, _insti stays empty and no table is rebuilt.
                    DataSet ds = ObjConexao.getDataSet("select CODIG_INSTI from INSTITUICAO order by CODIG_INSTI", ref Conn);
                    if (ds.Tables[0].Rows.Count > 0)
                        _insti = ds.Tables[0].Rows[0][0].ToString();
                    ds.Dispose();

                    if (!_insti.Equals(""))
                    {
                        // The rebuilds are chained: each one runs only if the previous returned
                        // true. The first call passes true as its last argument and the others
                        // pass false.
                        bool refOK = false;
                        //FechaMesESocial
                        if (refazTbl(new FechaMesESocial(), new string[] { "CODIG_INSTI" }, new string[] { _insti }, true))
                            refOK = true;

                        //ReabreMesESocial
                        if (refOK)
                            refOK = refazTbl(new ReabreMesESocial(), new string[] { "CODIG_INSTI" }, new string[] { _insti }, false);

                        //RemunerMes
                        if (refOK)
                            refOK = refazTbl(new RemunerMes(), new string[] { "CODIG_INSTI" }, new string[] { _insti }, false);

                        // A failed rebuild shows a message and marks the update as failed, but the
                        // method carries on with the schema steps.
                        if (!refOK)
                        {
                            Funcao.msgInfoSimpl("O sistema não prosseguiu com o procedimento de atualização!");
                            AtuOK = false;
                        }
                    }
                }

                // Same pattern for Fap, for previous versions 1 through 4774. A database at 4692
                // or below goes through both this block and the one above.
                if (versAnter <= 4774 && versAnter > 0)
                {
                    string _insti = "";
                    DataSet ds = ObjConexao.getDataSet("select CODIG_INSTI from INSTITUICAO order by CODIG_INSTI", ref Conn);
                    if (ds.Tables[0].Rows.Count > 0)
                        _insti = ds.Tables[0].Rows[0][0].ToString();
                    ds.Dispose();

                    if (!_insti.Equals(""))
                    {
                        bool refOK = false;
                        //Fap
                        if (refazTbl(new Fap(), new string[] { "CODIG_INSTI" }, new string[] { _insti }, true))
                            refOK = true;

                        if (!refOK)
                        {
                            Funcao.msgInfoSimpl("O sistema não prosseguiu com o procedimento de atualização!");
                            AtuOK = false;
                        }
                    }
                }
            }
            // Creates missing tables, then checks columns, then foreign keys, then indexes. The
            // shared Conn is closed after each step, so every step starts from a closed
            // connection.
            criTblAutom(null);
            Conn.Close();
            verCposAutom(null);
            Conn.Close();
            criFKAutom(false);
            Conn.Close();
            criIdxAutom();
            // The post-schema SQL runs only for an existing database, once the tables and columns
            // created above exist.
            if (!frmPrincipal.EhBDNew)
                execSQLAtt(versAnter, exBco, false);

            setTblsRPMConf();
            Conn.Close();
            // Each saved row is copied into a new DadFixoCedC with UsuarLog 0 and inserted. The
            // result of inserir is not checked, so a failed insert does not change the returned
            // value.
            if (dsDadFixoC != null)
            {
                foreach (DataRow r in dsDadFixoC.Tables[0].Rows)
                {
                    SYRELINClassBD rDadFixoC = new DadFixoCedC();
                    Funcao.setValueClassBD(ref rDadFixoC, r);
                    rDadFixoC.ExecBco.UsuarLog = 0;
                    rDadFixoC.inserir();
                    rDadFixoC = null;
                }
                dsDadFixoC.Dispose();
                dsDadFixoC = null;
            }
            if (!frmPrincipal.EhBDNew)
            {
                // The position-level adjustment applies to previous versions 1 through 3472.
                if (versAnter < 3473 && versAnter > 0)
                    CargoNivel.ajustCargNivel();

                // Unlike the blocks above there is no lower bound here, so a previous version of 0
                // also runs it. Each distinct MES_RESUM gets COMPE_NUMER as a yyyyMM number: a
                // month such as 03/2015 is turned into 01/03/2015 and written as 201503.
                if (versAnter <= 3764)
                {
                    utils.inicParada("AGUARDE, concluindo a a atualização...");
                    string strSql = "select RES.MES_RESUM from RESWC RES group by RES.MES_RESUM";
                    DataSet ds = ObjConexao.getDataSet(strSql, ref Conn);
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // The result of cancParada is ignored here, so this loop runs over every
                        // month.
                        utils.cancParada(ds.Tables[0].Rows.Count, false);
                        // The month is embedded through txtSql because it goes inside a quoted
                        // literal, while the yyyyMM value is written unquoted as a number.
                        strSql = "update RESWC set COMPE_NUMER = " + comum.Funcoes.StrToDate("01/" + dr["MES_RESUM"].ToString()).ToString("yyyyMM") + " where MES_RESUM = '" + txtSql(dr["MES_RESUM"].ToString()) + "'";
                        exBco.alterBD(strSql);
                    }
                    utils.finalParada();
                    ds.Dispose();
                }
            }

            // Shown once at the end, after all steps, whenever any step set AtuOK to false.
            if (!AtuOK)
                MessageBox.Show("Para atualizar essa versão corretamente, será necessário fechar a folha nos demais computadores!!!", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Error);

            return AtuOK;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal; for example
        /// d'agua becomes d''agua. A null value is returned as null.
        /// </summary>
        private static string txtSql(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Writes a photo for one CPF through the given connection pair. The existing row is
        /// updated only if it has a non-empty CPF_FOTO; otherwise a new row is inserted.
        /// </summary>
        private static void auxGravFoto(byte[] foto, string cpf, Conexao objCnx, IDbConnection conn)
        {
            cpf = txtSql(cpf);
            string strSQL2 = "";
            IDbCommand cmm = objCnx.getCommand();
            cmm.Connection = conn;
            bool updateFoto = false;
            // The lookup runs on the connection passed in, which may be the separate photo
            // connection chosen by gravFoto.
            DataSet ds = objCnx.getDataSet("select CPF_FOTO from FOTO where CPF_FOTO = '" + cpf + "'", ref conn);
            if (ds.Tables[0].Rows.Count > 0)
            {
                if (!ds.Tables[0].Rows[0][0].ToString().Equals(""))
                {
                    updateFoto = true;
                }
            }
            ds.Dispose();
            ds = null;

            // The connection is closed after the lookup and opened again just before the write.
            conn.Close();
            if (updateFoto)
            {
                cmm.CommandText = "update FOTO set FOTO_FOTO = @foto where CPF_FOTO = '" + cpf + "'";
            }
            else
            {
                // On Oracle a new row is inserted with EMPTY_BLOB through strSQL2, and the bytes
                // are then streamed in by gravBinOrac using the FOR UPDATE select. On the update
                // path strSQL2 stays empty and the command text carries the update.
                if (objCnx.BancoDados == Conexao.Banco.Oracle)
                    strSQL2 = "insert into FOTO (CPF_FOTO, FOTO_FOTO) values('" + cpf + "', EMPTY_BLOB())";
                else
                    cmm.CommandText = "insert into FOTO (CPF_FOTO, FOTO_FOTO) values('" + cpf + "', @foto)";
            }

            if (!(conn.State == ConnectionState.Open))
                conn.Open();
            if (objCnx.BancoDados == Conexao.Banco.Oracle)
            {
                string strSql3 = "select FOTO_FOTO from FOTO where CPF_FOTO = '" + cpf + "' FOR UPDATE";
                objCnx.gravBinOrac(foto, strSQL2, strSql3, (System.Data.OracleClient.OracleCommand)cmm);
            }
            else
            {
                // Both the insert and the update text contain the @foto placeholder, so a single
                // parameter serves either path.
                IDbDataParameter prm = objCnx.getParam();
                // MySQL takes the bytes as a string in the default code page and uses the
                // ?-prefixed parameter name.
                if (objCnx.BancoDados == Conexao.Banco.MySQL)
                {
                    cmm.CommandText = cmm.CommandText.Replace("@foto", "?foto");
                    prm.ParameterName = "?foto";
                    prm.Value = Encoding.Default.GetString(foto);
                }
                else
                {
                    prm.ParameterName = "@foto";
                    prm.Value = foto;
                }

                cmm.Parameters.Add(prm);
                cmm.ExecuteNonQuery();
                cmm.Dispose();
            }
        }

        /// <summary>
        /// Uses the dedicated photo connection objects when ConnFot is set; otherwise it falls back
        /// to the main ObjConexao and Conn.
        /// </summary>
        public static void gravFoto(byte[] foto, string cpf)
        {
            if (ConnFot == null)
                auxGravFoto(foto, cpf, ObjConexao, Conn);
            else
                auxGravFoto(foto, cpf, objConeFot, ConnFot);
        }

        /// <summary>
        /// Inserts the message bytes under key chave when no row exists and updates TEXTO_MENSA
        /// otherwise. The numeric key is compared as a quoted string.
        /// </summary>
        public static void gravMensBib(byte[] texto, int chave)
        {
            string strSQL = "select * from MENSAGEM where CODIG_MENSA = '" + chave.ToString() + "'";
            DataSet ds = ObjConexao.getDataSet(strSQL, ref Conn);
            string strSQL2 = "";
            IDbCommand cmm = ObjConexao.getCommand();
            cmm.Connection = Conn;
            if (ds.Tables[0].Rows.Count == 0)
            {
                if (Banco == Conexao.Banco.Oracle)
                    strSQL2 = "insert into MENSAGEM (CODIG_MENSA, TEXTO_MENSA) values ('" + chave.ToString() + "', EMPTY_BLOB())";
                else
                    cmm.CommandText = "insert into MENSAGEM (CODIG_MENSA, TEXTO_MENSA) values ('" + chave.ToString() + "', @mod)";
            }
            else
            {
                cmm.CommandText = "update MENSAGEM set TEXTO_MENSA = @mod where CODIG_MENSA = '" + chave.ToString() + "'";
            }
            if (!(Conn.State == ConnectionState.Open))
                Conn.Open();
            if (Banco == Conexao.Banco.Oracle)
            {
                string strSql3 = "select TEXTO_MENSA from MENSAGEM where CODIG_MENSA = '" + chave.ToString() + "' FOR UPDATE";
                ObjConexao.gravBinOrac(texto, strSQL2, strSql3, (System.Data.OracleClient.OracleCommand)cmm);
            }
            else
            {
                IDbDataParameter prm = ObjConexao.getParam();
                // On MySQL the message text is compressed before storing, unlike the other
                // databases, so readers there must expand it.
                if (Banco == Conexao.Banco.MySQL)
                {
                    cmm.CommandText = cmm.CommandText.Replace("@mod", "?mod");
                    prm.ParameterName = "?mod";
                    // The bytes are turned into a string, zipped, turned back into bytes and then
                    // into a string again, and that string is what is stored.
                    texto = Funcoes.StrToByteArr(Funcoes.getZIP2(Funcoes.ByteArrToStr(texto)));
                    prm.Value = Funcoes.ByteArrToStr(texto);
                }
                else
                {
                    prm.ParameterName = "@mod";
                    prm.Value = texto;
                }

                cmm.Parameters.Add(prm);
                cmm.ExecuteNonQuery();
            }
            ds = null;
        }

        /// <summary>
        /// Stores a template by name. If a row with a non-empty DOCUM_MODEL already exists and
        /// sobrEscr is false, it returns without writing anything.
        /// </summary>
        public static void gravModel(byte[] texto, string nome, bool sobrEscr)
        {
            nome = txtSql(nome);
            string strSQL = "select * from MODELO where DOCUM_MODEL = '" + nome + "'";
            DataSet ds = ObjConexao.getDataSet(strSQL, ref Conn);
            if (ds.Tables[0].Rows.Count > 0 && !sobrEscr)
                if (!ds.Tables[0].Rows[0]["DOCUM_MODEL"].ToString().Equals(""))
                {
                    ds.Dispose();
                    ds = null;
                    return;
                }
            string strSQL2 = "";
            IDbCommand cmm = ObjConexao.getCommand();
            cmm.Connection = Conn;
            // Reached with an existing row only when sobrEscr is true or the stored name is empty;
            // in both cases the blob is updated in place.
            if (ds.Tables[0].Rows.Count == 0)
            {
                if (Banco == Conexao.Banco.Oracle)
                    strSQL2 = "insert into MODELO (DOCUM_MODEL, MODEL_MODEL) values ('" + nome + "', EMPTY_BLOB())";
                else
                    cmm.CommandText = "insert into MODELO (DOCUM_MODEL, MODEL_MODEL) values ('" + nome + "', @mod)";
            }
            else
            {
                cmm.CommandText = "update MODELO set MODEL_MODEL = @mod where DOCUM_MODEL = '" + nome + "'";
            }
            if (!(Conn.State == ConnectionState.Open))
                Conn.Open();
            if (Banco == Conexao.Banco.Oracle)
            {
                string strSql3 = "select MODEL_MODEL from MODELO where DOCUM_MODEL = '" + nome + "' FOR UPDATE";
                ObjConexao.gravBinOrac(texto, strSQL2, strSql3, (System.Data.OracleClient.OracleCommand)cmm);
            }
            else
            {
                // Same MySQL and other-database parameter handling as the photo writer, using the
                // @mod placeholder.
                IDbDataParameter prm = ObjConexao.getParam();
                if (Banco == Conexao.Banco.MySQL)
                {
                    cmm.CommandText = cmm.CommandText.Replace("@mod", "?mod");
                    prm.ParameterName = "?mod";
                    prm.Value = Encoding.Default.GetString(texto);
                }
                else
                {
                    prm.ParameterName = "@mod";
                    prm.Value = texto;
                }

                cmm.Parameters.Add(prm);
                cmm.ExecuteNonQuery();
            }
            ds = null;
        }

        /// <summary>
        /// Loads the template by name through setVlrObjChave and wraps its binary content in a
        /// stream. Returns null when the template is not found or anything throws.
        /// </summary>
        public static MemoryStream getMSModelo(string nomModelo)
        {
            MemoryStream msModelo = null;
            try
            {
                Modelo modDet = new Modelo();
                modDet.Nome.Value = nomModelo;
                if (modDet.setVlrObjChave())
                    msModelo = new MemoryStream(modDet.ModelDc.CodBinario);
                modDet = null;
            }
            catch
            {
                msModelo = null;
            }
            return msModelo;
        }
        /// <summary>
        /// Loads the photo by CPF the same way and returns a stream over its bytes. Returns null
        /// when it is not found or on any exception.
        /// </summary>
        public static MemoryStream getMSFoto(string chavFoto)
        {
            MemoryStream msFoto = null;
            try
            {
                Foto fotDet = new Foto();
                fotDet.Cpf.Value = chavFoto;
                if (fotDet.setVlrObjChave())
                    msFoto = new MemoryStream(fotDet.ImagFoto.CodBinario);
                fotDet = null;
            }
            catch
            {
                msFoto = null;
            }
            return msFoto;
        }

        /// <summary>
        /// Stores an update file under its name, together with its directory and size. An existing
        /// row is overwritten only when sobrEscr is true, and then the directory and size are
        /// refreshed along with the binary.
        /// </summary>
        public static void gravAtual(byte[] texto, string nome, string diretArq, string tamArq, bool sobrEscr)
        {
            nome = txtSql(nome);
            diretArq = txtSql(diretArq);
            tamArq = txtSql(tamArq);
            string strSQL = "select * from ATUALIZA where ARQUI_ATUAL = '" + nome + "'";
            bool updateCam = false;
            DataSet ds = ObjConexao.getDataSet(strSQL, ref Conn);
            string strSQL2 = "";
            IDbCommand cmm = ObjConexao.getCommand();
            cmm.Connection = Conn;
            // The command text is built before the overwrite check, so the early return below can
            // discard it without any write.
            if (ds.Tables[0].Rows.Count == 0)
            {
                if (Banco == Conexao.Banco.Oracle)
                    strSQL2 = "insert into ATUALIZA (ARQUI_ATUAL, DIRET_ATUAL, TAMAN_ATUAL, BINAR_ATUAL) values ('" + nome + "', '" + diretArq + "', '" + tamArq + "', EMPTY_BLOB())";
                else
                    cmm.CommandText = "insert into ATUALIZA (ARQUI_ATUAL, DIRET_ATUAL, TAMAN_ATUAL, BINAR_ATUAL) values ('" + nome + "', '" + diretArq + "', '" + tamArq + "', @mod)";
            }
            else
            {
                cmm.CommandText = "update ATUALIZA set DIRET_ATUAL = '" + diretArq + "', TAMAN_ATUAL = '" + tamArq + "', BINAR_ATUAL = @mod where ARQUI_ATUAL = '" + nome + "'";
                updateCam = true;
            }
            // An existing row with sobrEscr false ends the call here, before the connection is
            // opened.
            if (updateCam && !sobrEscr)
            {
                ds.Dispose();
                ds = null;
                cmm.Dispose();
                cmm = null;
                return;
            }

            if (!(Conn.State == ConnectionState.Open))
                Conn.Open();
            if (Banco == Conexao.Banco.Oracle)
            {
                string strSql3 = "select BINAR_ATUAL from ATUALIZA where ARQUI_ATUAL = '" + nome + "' FOR UPDATE";
                ObjConexao.gravBinOrac(texto, strSQL2, strSql3, (System.Data.OracleClient.OracleCommand)cmm);
            }
            else
            {
                IDbDataParameter prm = ObjConexao.getParam();
                if (Banco == Conexao.Banco.MySQL)
                {
                    cmm.CommandText = cmm.CommandText.Replace("@mod", "?mod");
                    prm.ParameterName = "?mod";
                    prm.Value = Encoding.Default.GetString(texto);
                }
                else
                {
                    prm.ParameterName = "@mod";
                    prm.Value = texto;
                }

                cmm.Parameters.Add(prm);
                cmm.ExecuteNonQuery();
                prm = null;
            }
            ds.Dispose();
            ds = null;
            cmm.Dispose();
            cmm = null;
        }


        /// <summary>
        /// Saves a custom model keyed by ChavMod. That key is parsed with Funcoes.StrToInt and then
        /// compared as a quoted string. updByte decides whether MODEL_MODEL is written on an
        /// update, and sobrEscrever decides whether an existing row is touched at all.
        /// </summary>
        public static void gravModPers(ModelPers modPers, bool updByte, bool sobrEscrever)
        {
            int KeyM = Funcoes.StrToInt(modPers.ChavMod.Value.ToString());
            string descr = txtSql(modPers.Descr.Value.ToString());
            string tpModel = txtSql(modPers.TpModel.Value.ToString());
            // Empty EhSubsDirec becomes "2", and further down empty ChavFiltr becomes "0". Both
            // defaults are written back into modPers, so the caller sees them after the call.
            if (modPers.EhSubsDirec.Value.ToString().Equals(""))
                modPers.EhSubsDirec.Value = "2";
            string strSQL = "select * from MODEL_PERSO where CHAVE_MODEL = '" + KeyM.ToString() + "'";
            bool updateCam = false;
            DataSet ds = modPers.ExecBco.ObjConexao.getDataSet(strSQL, ref modPers.ExecBco.Conn);
            string strSQL2 = "";
            IDbCommand cmm = modPers.ExecBco.ObjConexao.getCommand();
            cmm.Connection = modPers.ExecBco.Conn;
            if (modPers.ChavFiltr.Value.ToString().Equals(""))
                modPers.ChavFiltr.Value = "0";
            string subsDirec = txtSql(modPers.EhSubsDirec.Value.ToString());
            string chavFiltr = txtSql(modPers.ChavFiltr.Value.ToString());
            if (ds.Tables[0].Rows.Count == 0)
            {
                // A new row always gets its binary, whatever updByte was passed as.
                updByte = true;
                if (modPers.ExecBco.ObjConexao.BancoDados == Conexao.Banco.Oracle)
                    strSQL2 = "insert into MODEL_PERSO (CHAVE_MODEL, DESCR_MODEL, TIPO_MODEL, SUBST_WORD, FILTR_MODEL, MODEL_MODEL) values ('" + KeyM.ToString() + "', '" + descr + "', '" + tpModel + "', '" + subsDirec + "', '" + chavFiltr + "', EMPTY_BLOB())";
                else
                    cmm.CommandText = "insert into MODEL_PERSO (CHAVE_MODEL, DESCR_MODEL, TIPO_MODEL, SUBST_WORD, FILTR_MODEL, MODEL_MODEL) values ('" + KeyM.ToString() + "', '" + descr + "', '" + tpModel + "', '" + subsDirec + "', '" + chavFiltr + "', @mod)";
            }
            else
            {
                // The two update forms differ only in whether MODEL_MODEL = @mod is included.
                if (updByte)
                    cmm.CommandText = "update MODEL_PERSO set DESCR_MODEL = '" + descr + "', TIPO_MODEL = '" + tpModel + "', SUBST_WORD = '" + subsDirec + "', FILTR_MODEL = '" + chavFiltr + "', MODEL_MODEL = @mod where CHAVE_MODEL = '" + KeyM.ToString() + "'";
                else
                    cmm.CommandText = "update MODEL_PERSO set DESCR_MODEL = '" + descr + "', TIPO_MODEL = '" + tpModel + "', SUBST_WORD = '" + subsDirec + "', FILTR_MODEL = '" + chavFiltr + "' where CHAVE_MODEL = '" + KeyM.ToString() + "'";
                updateCam = true;
            }
            ds.Dispose();
            ds = null;
            // An existing row with sobrEscrever false returns here, after the lookup DataSet has
            // been released.
            if (updateCam && !sobrEscrever)
                return;

            if (!(modPers.ExecBco.Conn.State == ConnectionState.Open))
                modPers.ExecBco.Conn.Open();
            // The Oracle BLOB path is used only when the binary is to be written. An Oracle update
            // with updByte false goes through the generic branch and runs the plain update text.
            if (((modPers.ExecBco.ObjConexao.BancoDados == Conexao.Banco.Oracle) & updByte))
            {
                string strSql3 = "select MODEL_MODEL from MODEL_PERSO where CHAVE_MODEL = '" + KeyM.ToString() + "' FOR UPDATE";
                modPers.ExecBco.ObjConexao.gravBinOrac(modPers.ModelDc.CodBinario, strSQL2, strSql3, (System.Data.OracleClient.OracleCommand)cmm);
            }
            else
            {
                // On PostgreSql a null binary is replaced by an empty array, so the parameter
                // always carries a byte array.
                if (modPers.ExecBco.ObjConexao.BancoDados == Conexao.Banco.PostgreSql & modPers.ModelDc.CodBinario == null)
                    modPers.ModelDc.CodBinario = new byte[0];

                IDbDataParameter prm = modPers.ExecBco.ObjConexao.getParam();
                if (modPers.ExecBco.ObjConexao.BancoDados == Conexao.Banco.MySQL)
                {
                    cmm.CommandText = cmm.CommandText.Replace("@mod", "?mod");
                    prm.ParameterName = "?mod";
                    prm.Value = Encoding.Default.GetString(modPers.ModelDc.CodBinario);
                }
                else
                {
                    prm.ParameterName = "@mod";
                    prm.Value = modPers.ModelDc.CodBinario;
                }

                // The parameter is attached only when the command text contains @mod, which
                // happens exactly when updByte is true.
                if (updByte)
                    cmm.Parameters.Add(prm);
                // Always holds at this point, because of the early return above.
                if (!updateCam | sobrEscrever)
                    cmm.ExecuteNonQuery();
                prm = null;
            }
            cmm.Dispose();
            cmm = null;
        }

        /// <summary>
        /// Writes one event configuration keyed by CODIG_EVENT plus CAMPO_TABEL. It inserts when no
        /// row exists and otherwise updates the two flags and the REGIS_CPTBL binary; there is no
        /// overwrite switch, so an existing row is always rewritten.
        /// </summary>
        public static void gravEvenConfig(EventConfig evConf)
        {
            string chavEvto = txtSql(evConf.ChavEvto.Value.ToString());
            string descCampo = txtSql(evConf.DescCampo.Value.ToString());
            string bloqDemais = txtSql(evConf.BloqDemais.Value.ToString());
            string addFixo = txtSql(evConf.AddFixo.Value.ToString());
            string strSQL = "select * from EVENT_CONFIG where CODIG_EVENT = '" + chavEvto + "' and CAMPO_TABEL = '" + descCampo + "'";
            bool updateCam = false;
            DataSet ds = ObjConexao.getDataSet(strSQL, ref Conn);
            string strSQL2 = "";
            IDbCommand cmm = ObjConexao.getCommand();
            cmm.Connection = Conn;
            if (ds.Tables[0].Rows.Count == 0)
            {
                if (Banco == Conexao.Banco.Oracle)
                    strSQL2 = "insert into EVENT_CONFIG (CODIG_EVENT, CAMPO_TABEL, BLOQU_DEMAI, ADICI_FIXO, REGIS_CPTBL) values ('" + chavEvto + "', '" + descCampo + "', '" + bloqDemais + "', '" + addFixo + "', EMPTY_BLOB())";
                else
                    cmm.CommandText = "insert into EVENT_CONFIG (CODIG_EVENT, CAMPO_TABEL, BLOQU_DEMAI, ADICI_FIXO, REGIS_CPTBL) values ('" + chavEvto + "', '" + descCampo + "', '" + bloqDemais + "', '" + addFixo + "', @mod)";
            }
            else
            {
                cmm.CommandText = "update EVENT_CONFIG set BLOQU_DEMAI = '" + bloqDemais + "', ADICI_FIXO = '" + addFixo + "', REGIS_CPTBL = @mod where CODIG_EVENT = '" + chavEvto + "' and CAMPO_TABEL = '" + descCampo + "'";
                updateCam = true;
            }
            if (!(Conn.State == ConnectionState.Open))
                Conn.Open();
            // The binary comes from evConf.RegisForm.CodBinario on every database path.
            if (Banco == Conexao.Banco.Oracle)
            {
                string strSql3 = "select REGIS_CPTBL from EVENT_CONFIG where CODIG_EVENT = '" + chavEvto + "' and CAMPO_TABEL = '" + descCampo + "' FOR UPDATE";
                ObjConexao.gravBinOrac(evConf.RegisForm.CodBinario, strSQL2, strSql3, (System.Data.OracleClient.OracleCommand)cmm);
            }
            else
            {
                IDbDataParameter prm = ObjConexao.getParam();
                if (Banco == Conexao.Banco.MySQL)
                {
                    cmm.CommandText = cmm.CommandText.Replace("@mod", "?mod");
                    prm.ParameterName = "?mod";
                    prm.Value = Encoding.Default.GetString(evConf.RegisForm.CodBinario);
                }
                else
                {
                    prm.ParameterName = "@mod";
                    prm.Value = evConf.RegisForm.CodBinario;
                }

                cmm.Parameters.Add(prm);
                cmm.ExecuteNonQuery();
                prm = null;
            }

            ds.Dispose();
            ds = null;
            cmm.Dispose();
            cmm = null;
        }
        /// <summary>
        /// Reads a WebCard text file line by line, stopping at end of file or at the first blank
        /// line. For each line it posts the debit as a payroll item when gravResFol is true, then
        /// stores the amount actually posted in the card's Pago field. When codFolPadr is positive,
        /// that payroll is used instead of the month's normal one, and a progress display is shown.
        /// </summary>
        public static void updVendResFol(string camWCtxt, DateTime datHoje, int codEvtWC, bool gravResFol, int codFolPadr)
        {
            if (File.Exists(camWCtxt))
            {
                StreamReader sr = new StreamReader(camWCtxt);
                string cpf, codMatric, linhaW, aux;
                double valDeb;
                // The month to process, as MM/yyyy, taken from datHoje; it selects the normal
                // payroll summary and is passed to getDebWC.
                string mesRes = datHoje.ToString("MM/yyyy");
                ResumoFolha resFol;
                ItemFolha itFol;
                double valDepos, valDebOld;
                DataSet ds;
                Folha fol;
                WebCard wCard = new WebCard();
                bool ehNublica;
                int reg = 0;
                // The lines are counted first to give the progress display its total, then the
                // file is reopened so the main loop reads from the start. The count stops at the
                // same blank line as the main loop.
                if (codFolPadr > 0)
                {
                    utils.inicParada("Processando o Convênio WebCard...");
                    //conta num.de registros
                    linhaW = sr.ReadLine();
                    while (linhaW != null && !linhaW.Trim().Equals(""))
                    {
                        // Adds one to the count.
                        reg = ++reg;
                        linhaW = sr.ReadLine();
                    }
                    sr.Close();
                    sr = new StreamReader(camWCtxt);
                }
                linhaW = sr.ReadLine();
                while (linhaW != null && !linhaW.Trim().Equals(""))
                {
                    // Checked once per line; a cancel leaves the loop, and the file is still
                    // closed afterwards.
                    if (codFolPadr > 0 && utils.cancParada(reg, true)) break;

                    codMatric = "";
                    // Lines of 32 characters or fewer are skipped. For longer ones the
                    // registration number is the 15 characters from index 16 (indices 16 through
                    // 30), trimmed; a line that is blank there is skipped too.
                    if (linhaW.Length > 32)
                        codMatric = linhaW.Substring(16, 15).Trim();
                    if (!codMatric.Equals(""))
                    {
                        // The CPF is the first 14 characters, trimmed.
                        cpf = linhaW.Substring(0, 14).Trim();
                        valDeb = utils.getDebWC(linhaW, codMatric, mesRes);
                        wCard = new WebCard();
                        wCard.CodVincul.Value = codMatric;
                        wCard.setVlrObjChave();
                        wCard.ExecBco.UsuarLog = 0;
                        // Stays 0 unless a debit item is inserted, updated, or already holds the
                        // same amount. So with gravResFol false, or on any rejection, Pago is
                        // driven to 0.
                        valDepos = 0;
                        if (gravResFol)
                        {
                            resFol = new ResumoFolha();
                            if (codFolPadr < 1)
                                resFol = resFol.getResFolNorm(mesRes, codMatric, false);
                            else
                                resFol = resFol.getResumo(codFolPadr, codMatric);
                            // True when Funcao.chavNula(resFol) is false, that is, when a summary
                            // was found.
                            ehNublica = !Funcao.chavNula(resFol);
                            if (!ehNublica)
                            {
                                //verifica se o servidor pode ser encontrado em outro vinculo
                                string[] strVinc = ServiVincul.getVinculos(cpf, "CODIG_VINCU <> '" + txtSql(codMatric) + "'");
                                foreach (string v in strVinc)
                                {
                                    if (codFolPadr < 1)
                                        resFol = resFol.getResFolNorm(mesRes, v, false);
                                    else
                                        resFol = resFol.getResumo(codFolPadr, v);
                                    ehNublica = !Funcao.chavNula(resFol);
                                    if (ehNublica)
                                    {
                                        codMatric = v;
                                        break;
                                    }
                                }
                                strVinc = null;
                            }
                            if (ehNublica)
                            {
                                fol = new Folha();
                                fol.Chave.Value = resFol.ChavFol.Value.ToString();
                                fol.setVlrObjChave();

                                bool isFerias = false;
                                double valorFerias = 0;
                                int diasFeria = 0;
                                // The vacation check is skipped when the payroll Tipo is "4".
                                if (!fol.Tipo.Value.ToString().Equals("4"))
                                {
                                    Ferias ferVinc = new Ferias();
                                    ferVinc.CodVincu.Value = resFol.Matricula.Value.ToString();
                                    isFerias = ferVinc.tevFerAdd(fol.Compet.Value.ToString(), null, ref valorFerias, ref diasFeria);
                                    ferVinc = null;
                                }
                                if (!isFerias)
                                {
                                    // break leaves the whole file loop, not just this line. The
                                    // remaining lines are not processed, and this line's Pago
                                    // update below does not run.
                                    if (fol.Status.Value.ToString().Equals("2")) //folha encerrada
                                    {
                                        fol = null;
                                        break;
                                    }

                                    // linhaW is reused to hold the SQL text; this works only
                                    // because it is read again from the file before the loop
                                    // condition is tested.
                                    linhaW = "select * from ITENS_RESUMO where CODIG_RESUM = '" + txtSql(resFol.Chave.Value.ToString()) + "' and CODIG_EVENT <> '" + codEvtWC.ToString() + "'";
                                    ds = ObjConexao.getDataSet(linhaW, ref Conn);
                                    // Net pay is computed from every item except the WebCard
                                    // event, so a debit already posted does not reduce the balance
                                    // it is checked against. For example, a net of 1000 covers a
                                    // debit of 300, while a net of 250 gets SALDO INSUFICIENTE.
                                    if (valDeb <= ResumoFolha.getLiquido(ds.Tables[0], false, null))
                                    {
                                        fol = null;
                                        itFol = new ItemFolha();
                                        itFol.ChavResumo.Value = resFol.Chave.Value.ToString();
                                        itFol.CodEvent.Value = codEvtWC.ToString();
                                        itFol.ExecBco.UsuarLog = 0;
                                        // No existing item for this summary and event means a new
                                        // debit item is inserted; otherwise it is altered only if
                                        // the stored amount differs.
                                        if (!itFol.setVlrObjChave())
                                        {
                                            itFol.ChavResumo.Value = resFol.Chave.Value.ToString();
                                            itFol.CodEvent.Value = codEvtWC.ToString();
                                            itFol.Qtde.Value = "0";
                                            itFol.Tipo.Value = "D";
                                            itFol.Valor.Value = valDeb.ToString();
                                            if (itFol.inserir())
                                                valDepos = valDeb;
                                        }
                                        else
                                        {
                                            valDebOld = 0;
                                            // A stored value that does not parse counts as 0, so
                                            // the item is rewritten with the new debit.
                                            double.TryParse(itFol.Valor.Value.ToString(), out valDebOld);
                                            if (valDebOld != valDeb)
                                            {
                                                itFol.Qtde.Value = "0";
                                                itFol.Tipo.Value = "D";
                                                itFol.Valor.Value = valDeb.ToString();
                                                if (itFol.alterar())
                                                    valDepos = valDeb;
                                            }
                                            else
                                                valDepos = valDeb;
                                        }
                                    }
                                    else
                                    {
                                        wCard.Observac.Value = "SALDO INSUFICIENTE";
                                        wCard.alterar();
                                    }
                                    ds = null;
                                }
                                else
                                {
                                    // A payroll with vacation pay added gets no debit, and the
                                    // reason is recorded on the card.
                                    wCard.Observac.Value = "SERVIDOR DE FERIAS";
                                    wCard.alterar();
                                }
                                fol = null;
                            }
                            else
                            {
                                // Neither the card's registration number nor the CPF's other
                                // registrations have a summary in the chosen payroll.
                                wCard.Observac.Value = "SERVIDOR FORA DA FOLHA INFORMADA";
                                wCard.alterar();
                            }
                            resFol = null;
                            itFol = null;
                        }
                        // Pago is rewritten, with Observac cleared, only when it differs from the
                        // amount posted in this run; an unparsable Pago counts as 0.
                        valDebOld = 0;
                        double.TryParse(wCard.Pago.Value.ToString(), out valDebOld);
                        if (valDebOld != valDepos)
                        {
                            wCard.Pago.Value = valDepos;
                            wCard.Observac.Value = "";
                            wCard.alterar();
                        }
                        wCard = null;
                    }
                    linhaW = sr.ReadLine();
                }
                sr.Close();
                sr = null;

                if (codFolPadr > 0)
                    utils.finalParada();
            }
        }

        /// <summary>
        /// The path is built by plain string concatenation onto the application's startup folder.
        /// </summary>
        private static string getPathBkp()
        {
            return Application.StartupPath + "\\temp\\envio";
        }
    }
}
