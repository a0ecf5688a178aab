/*
 * Maps the FIXO_CEDC table to a SYRELINClassBD record and builds, stores and sends a yearly
 * statement. gerArqBkpCed is the entry point. It finds the fixed-data record for the year and
 * institution, writes a blank Access file from the stored "Auxiliar.mdb" binary through
 * getAccessVazio, and fills its DADFIXO and CEDULAC tables from FIXO_CEDC and a spreadsheet. It
 * also writes the signature image and a cedula.tem marker into the year's temp folder. The files
 * are then either uploaded by envArqTempFol or sent to a web MySQL base by envCedMYSQL, which
 * first clears earlier rows through remCedCWeb and then inserts a header row and batched data
 * rows.
 */
using System;
using Componentes.SYRELIN.Bases;
using System.Data;

namespace Folha
{
    public class DadFixoCedC : SYRELINClassBD
    {
        /// <summary>
        /// The calendar year and chavInsti are the two primary-key columns (set in atualCampos);
        /// gerArqBkpCed fills exactly these two before calling setVlrObjChave.
        /// </summary>
        IntSYRELINField anoCalend = new IntSYRELINField("FIXO_CEDC");
        IntSYRELINField chavInsti = new IntSYRELINField("FIXO_CEDC");
        DateTimeSYRELINField datCed = new DateTimeSYRELINField("FIXO_CEDC");
        StrSYRELINField respCed = new StrSYRELINField("FIXO_CEDC", "(50)");
        StrSYRELINField descInf1 = new StrSYRELINField("FIXO_CEDC", "(50)");
        StrSYRELINField descInf2 = new StrSYRELINField("FIXO_CEDC", "(50)");
        StrSYRELINField descInf3 = new StrSYRELINField("FIXO_CEDC", "(50)");
        StrSYRELINField descInf4 = new StrSYRELINField("FIXO_CEDC", "(50)");
        StrSYRELINField descInf5 = new StrSYRELINField("FIXO_CEDC", "(50)");
        StrSYRELINField descInf6 = new StrSYRELINField("FIXO_CEDC", "(50)");
        StrSYRELINField descInf7 = new StrSYRELINField("FIXO_CEDC", "(50)");
        StrSYRELINField descInf8 = new StrSYRELINField("FIXO_CEDC", "(50)");
        StrSYRELINField cpoInf1 = new StrSYRELINField("FIXO_CEDC", "(50)");
        StrSYRELINField cpoInf2 = new StrSYRELINField("FIXO_CEDC", "(50)");
        StrSYRELINField cpoInf3 = new StrSYRELINField("FIXO_CEDC", "(50)");
        StrSYRELINField cpoInf4 = new StrSYRELINField("FIXO_CEDC", "(50)");
        StrSYRELINField cpoInf5 = new StrSYRELINField("FIXO_CEDC", "(50)");
        StrSYRELINField cpoInf6 = new StrSYRELINField("FIXO_CEDC", "(50)");
        StrSYRELINField cpoInf7 = new StrSYRELINField("FIXO_CEDC", "(50)");
        StrSYRELINField cpoInf8 = new StrSYRELINField("FIXO_CEDC", "(50)");

        bool FEhBaseMYSQL = true;

        /// <summary>
        /// Builds the ExecBanco on the shared classes.infoBD connection, then runs atualCampos so
        /// that Campos holds the column mapping before any lookup on this record.
        /// </summary>
        public DadFixoCedC()
        {
            this.ExecBco = new ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);
            this.atualCampos();
        }

        /// <summary>
        /// Binds each field object to its FIXO_CEDC column and flags ANO_CALEN and CODIG_INSTI as
        /// the key. The Campos array takes references to these exact instances, in this order.
        /// </summary>
        private void atualCampos()
        {
            anoCalend.NomField = "ANO_CALEN";
            anoCalend.isChavPrim = true;
            chavInsti.NomField = "CODIG_INSTI";
            chavInsti.isChavPrim = true;
            datCed.NomField = "DATA_CEDUL";
            respCed.NomField = "RESPO_CEDUL";
            descInf1.NomField = "DESC1_INFOR";
            descInf2.NomField = "DESC2_INFOR";
            descInf3.NomField = "DESC3_INFOR";
            descInf4.NomField = "DESC4_INFOR";
            descInf5.NomField = "DESC5_INFOR";
            descInf6.NomField = "DESC6_INFOR";
            descInf7.NomField = "DESC7_INFOR";
            descInf8.NomField = "DESC8_INFOR";
            cpoInf1.NomField = "CAMP1_INFOR";
            cpoInf2.NomField = "CAMP2_INFOR";
            cpoInf3.NomField = "CAMP3_INFOR";
            cpoInf4.NomField = "CAMP4_INFOR";
            cpoInf5.NomField = "CAMP5_INFOR";
            cpoInf6.NomField = "CAMP6_INFOR";
            cpoInf7.NomField = "CAMP7_INFOR";
            cpoInf8.NomField = "CAMP8_INFOR";
            base.Campos = new SYRELINField[] { anoCalend, chavInsti, datCed, respCed, descInf1,
                                                    descInf2, descInf3, descInf4,
                                                    descInf5, descInf6, descInf7, descInf8, 
                                                    cpoInf1, cpoInf2, cpoInf3, cpoInf4, 
                                                    cpoInf5, cpoInf6, cpoInf7, cpoInf8 };
        }

        /// <summary>
        /// Hands the lookup to classes.Consulta built on this record; the wherAux text is not
        /// passed along here.
        /// </summary>
        public override void Consultar(string wherAux)
        {
            classes.Consulta cons = new classes.Consulta(this);
            cons.getConsulta();
            cons = null;
        }

        /// <summary>
        /// Uploads the year's temp files into a web folder named after the year. If CedulaC.mdb
        /// exists, it is sent alone; otherwise CedulaC.bkp2 is sent, and DadFixo.bkp2 is sent only
        /// if that succeeded. The signature is optional. On success, four .xml entries are removed
        /// remotely, and a message box reports the outcome.
        /// </summary>
        private static void envArqTempFol( int AnoCal , bool sobEscrever, string cnpjPadr)
        {
            bool pb = false;
            string path = forms.frmFolha.getPathTemp(AnoCal.ToString());
            //enviando os arquivos por botões
            classes.auxFolWeb auxF = new classes.auxFolWeb();

            // The service URL is computed from cnpjPadr even when it is empty; only the CNPJInsti
            // assignment is skipped for an empty value.
            auxF.UrlCtChq = classes.auxFolWeb.getUrlServCtChq(cnpjPadr);
            if(!cnpjPadr.Equals(""))
                auxF.CNPJInsti = cnpjPadr;

            string strCaminho = AnoCal.ToString();
            string msgErro = "";
            int resulScript = 0;

            if (System.IO.File.Exists(path + "\\CedulaC.mdb"))
                pb = auxF.envArqByte(path + "\\CedulaC.mdb", "CedulaC.mdb", strCaminho, sobEscrever, ref msgErro, ref resulScript);
            else
            {
                pb = auxF.envArqByte(path + "\\CedulaC.bkp2", "CedulaC.bkp2", strCaminho, sobEscrever, ref msgErro, ref resulScript);
                if (pb)
                    pb = auxF.envArqByte(path + "\\DadFixo.bkp2", "DadFixo.bkp2", strCaminho, sobEscrever, ref msgErro, ref resulScript);
            }

            // The else binds to the inner if, so a missing assinatura.jpg keeps pb true, while an
            // earlier failure leaves pb false and skips the signature.
            if (pb)
                if (System.IO.File.Exists(path + "\\assinatura.jpg"))
                    pb = auxF.envArqByte(path + "\\assinatura.jpg", "assinatura.jpg", strCaminho, sobEscrever, ref msgErro, ref resulScript);
                else
                    pb = true;

            if (pb)
            {
                msgErro = "";
                // msgErro is cleared first so that the text shown on failure comes only from
                // remArqWeb.
                if (!auxF.remArqWeb(new string[]{AnoCal.ToString() + "\\assinatura_jpg.xml" , 
                                                AnoCal.ToString() + "\\CedulaC_bkp.xml",
                                                AnoCal.ToString() + "\\DadFixo_bkp.xml",
                                                AnoCal.ToString() + "\\CedulaC_mdb.xml"} , ref msgErro , false))
                {
                    pb = false;
                    System.Windows.Forms.MessageBox.Show(msgErro);
                }
            }

            if (pb)
                System.Windows.Forms.MessageBox.Show("Arquivos enviados com sucesso!!!");
            else
                System.Windows.Forms.MessageBox.Show("Os arquivos não foram enviados!!!");

            auxF = null;
        }

        /// <summary>
        /// Returns true at once when sobrescr is false and the file already exists. Otherwise it
        /// loads the Atualiza record named "Auxiliar.mdb" and writes its bytes to pathComplMDB,
        /// with FileMode.Create truncating any existing file. A missing record shows a message and
        /// returns false; a write exception returns false silently.
        /// </summary>
        public static bool getAccessVazio(string pathComplMDB, bool sobrescr)
        {
            if(!sobrescr)
                if(System.IO.File.Exists(pathComplMDB))
                    return true;

            bool pb = false;
            string Nome = "Auxiliar.mdb";

            Atualiza existeAtua = new Atualiza();
            existeAtua.Nome.Value = Nome;
            if (!existeAtua.setVlrObjChave())
            {
                Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Erro ao buscar o arquivo access vazio");
                return false;
            }
            else
            {
                try
                {
                    //Escreve o arquivo na saida pre definida
                    System.IO.FileStream outfile = new System.IO.FileStream(pathComplMDB, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                    outfile.Write(existeAtua.ArqBinar.CodBinario, 0, existeAtua.ArqBinar.CodBinario.Length);
                    outfile.Close();

                    pb = true;
                }
                catch
                {                
                    pb = false;
                }

                return pb;
            }            
        }

        /// <summary>
        /// Deletes the web rows for a CNPJ from CEDULA (matching CNPJ_INSTI or CNPJ_RESPO) and from
        /// CAMPOS_CEDULA (matching CNPJ_INSTI). When exBco is null, it opens its own "cedulac"
        /// connection and disposes of it at the end. The result is true if either delete reports
        /// success.
        /// </summary>
        public static bool remCedCWeb(Componentes.SYRELIN.Bases.ExecBanco exBco, string cnpjRespo, ref string msgRet)
        {
            bool result = false;

            bool geradoEx = false;
            if (exBco == null)
            {
                exBco = Componentes.SYRELIN.Bases.Funcao.getExBcoMYSQL("cedulac",ref msgRet);
                geradoEx = true;
            }

            if(exBco.alterBD("delete from CEDULA where CNPJ_INSTI = '" +   Componentes.SYRELIN.Bases.Funcao.soNumero(cnpjRespo) +
                                                    "' or CNPJ_RESPO = '" + Componentes.SYRELIN.Bases.Funcao.soNumero(cnpjRespo) + "'" , ref msgRet))
                result = true;

            // The second delete runs only while msgRet is still empty, so a caller must pass an
            // empty msgRet, and an error from the first delete skips it.
            if(msgRet.Equals(""))
                if(exBco.alterBD("delete from CAMPOS_CEDULA where CNPJ_INSTI = '"   + Componentes.SYRELIN.Bases.Funcao.soNumero(cnpjRespo) + "'" , ref msgRet))
                    result = true;

            if (geradoEx)
            {
                exBco.Conn.Dispose();
                exBco.Conn = null;
                exBco = null;
            }

            return result;
        }

        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal by doubling backslashes, then
        /// single quotes. For example, O'Neil\x becomes O''Neil\\x. Null gives "".
        /// </summary>
        private static string escSql(string valor)
        {
            if (valor == null)
                return "";

            return valor.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Replaces this CNPJ's statement on the web base. It clears old rows, then inserts one
        /// CAMPOS_CEDULA row holding pipe-joined column names and the first fixed-data row. After
        /// that, it sends the CEDULA rows 20 per INSERT. It returns true only when every row was
        /// sent; with comMsg false, no dialogs are shown.
        /// </summary>
        public static bool envCedMYSQL(DataTable tblCedula, DataTable tblDadFixo, string cnpjSite, bool comMsg)
        {
            bool result = false;

            //conectando no site
            string msgRet = "";
            Componentes.SYRELIN.Bases.ExecBanco exBco = Componentes.SYRELIN.Bases.Funcao.getExBcoMYSQL("cedulac", ref msgRet);
            
            if (exBco == null)
            {
                if(comMsg)
                    Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Erro ao tentar conectar na Base WEB!!!");

                return false;
            }
            else
            {
                exBco.Conn.Close();
                // ComMsgErro is turned off, and from here on errors are judged by checking msgRet
                // after each call.
                exBco.ComMsgErro = false;

                //remover cedula do site
                msgRet = "";
                // The boolean result is not used; only a non-empty msgRet stops the send.
                remCedCWeb(exBco , cnpjSite, ref msgRet);
                if(!msgRet.Equals(""))
                {
                    if(comMsg)
                        Componentes.SYRELIN.Bases.Funcao.msgErroSimpl(msgRet);

                    exBco.Conn.Close();
                    return false;
                }

                string camposC = "";
                // Joins the column names with "|", so the columns CPF and NOME become "CPF|NOME".
                // Both tables need at least one column, since Remove(Length - 1) on an empty
                // string throws.
                for (int j = 0; j < tblCedula.Columns.Count; j++)
                    camposC += tblCedula.Columns[j].ColumnName + "|";
                camposC = camposC.Remove(camposC.Length - 1);

                string camposDF = "";
                for (int j = 0; j < tblDadFixo.Columns.Count; j++)
                    camposDF += tblDadFixo.Columns[j].ColumnName + "|";
                camposDF = camposDF.Remove(camposDF.Length - 1);

                string valorDF = "";
                // Only the first DADFIXO row is serialized; with no rows, VALOR_DADFX is stored as
                // an empty string.
                if (tblDadFixo.Rows.Count > 0)
                {
                    for (int j = 0; j < tblDadFixo.Columns.Count; j++)
                        valorDF += tblDadFixo.Rows[0][tblDadFixo.Columns[j].ColumnName].ToString() + "|";
                    valorDF = valorDF.Remove(valorDF.Length - 1);
                }

                exBco.alterBD("insert into CAMPOS_CEDULA (CNPJ_INSTI, CAMPO_CEDUL, CAMPO_DADFX, VALOR_DADFX) values ('" + Componentes.SYRELIN.Bases.Funcao.soNumero(cnpjSite) + "', '" + escSql(camposC) + "', '" + escSql(camposDF) + "','" + escSql(valorDF) + "')" , ref msgRet);
                if(!msgRet.Equals(""))
                {
                    if(comMsg)
                        Componentes.SYRELIN.Bases.Funcao.msgErroSimpl(msgRet);

                    exBco.Conn.Close();
                    return false;
                }

                //gerando valores
                string instrucaoInsert = "insert into CEDULA (CNPJ_INSTI, CPF_SERVI, CNPJ_RESPO, VALOR_CEDUL) values ";

                string allValores ="";
                // Batching state: numMaxReg caps the rows per INSERT, actvMaxReg counts rows in
                // the current batch, and qtdeRegistros counts down the rows still to send, which
                // is also shown in frmPrincipal.FAuxAguard. For 45 rows, the batches are 20, 20
                // and 5, the last one flushed when qtdeRegistros reaches 0.
                int numMaxReg = 20;
                int actvMaxReg = 0;
                int qtdeRegistros = tblCedula.Rows.Count;
                DataTable tbl = new DataTable();
                tbl.Columns.Add("INSTRUCAO");
                string valores = "";
                foreach (DataRow dtrCed in tblCedula.Rows)
                {
                    frmPrincipal.FAuxAguard = "Faltando enviar: " + qtdeRegistros.ToString();

                    valores = "";
                    for (int j = 0; j < tblCedula.Columns.Count; j++)
                        valores += dtrCed[tblCedula.Columns[j].ColumnName].ToString() + "|";
                    valores = valores.Remove(valores.Length - 1);

                    // Needs CNPJ_INSTI and CPF columns in tblCedula. CNPJ_RESPO is set to
                    // cnpjSite, which is what remCedCWeb matches on the next run.
                    allValores += "('" + Componentes.SYRELIN.Bases.Funcao.soNumero(dtrCed["CNPJ_INSTI"].ToString()) + "', '" + 
                                         Componentes.SYRELIN.Bases.Funcao.soNumero(dtrCed["CPF"].ToString()) + "', '" + Componentes.SYRELIN.Bases.Funcao.soNumero(cnpjSite) + "', '" + escSql(valores) + "'), ";
                    actvMaxReg++;
                    qtdeRegistros--;

                    if (actvMaxReg == numMaxReg || qtdeRegistros == 0)
                    {
                        // Drops the trailing ", " (two characters) left by the last tuple and
                        // prefixes the INSERT header.
                        allValores = instrucaoInsert + allValores.Remove(allValores.Length - 2);
                        tbl.Rows.Add(new object[]{ allValores});
                        //enviar comando sql para o site
                        if (frmPrincipal.execSQLPront(tbl, exBco , false) == 0)
                        {
                            if(comMsg)
                                Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Erro durante o envio da Cedula C");
                            break;
                        }

                        allValores = "";
                        actvMaxReg = 0;
                        tbl.Rows.Clear();
                        // Clearing and accepting changes empties tbl so the next batch is sent on
                        // its own.
                        tbl.AcceptChanges();
                    }

                }

                exBco.Conn.Dispose();
                exBco.Conn = null;
                exBco = null;
                tbl.Dispose();

                // An empty tblCedula skips the loop with qtdeRegistros already 0, so it also
                // counts as success.
                if (qtdeRegistros == 0)
                { 
                    result = true; 

                    if(comMsg)
                        Componentes.SYRELIN.Bases.Funcao.msgInfoSimpl("Dados enviados com sucesso!");
                }
                return result;
            }
        }

        /// <summary>
        /// Builds the statement for the year. It fills a fresh Access file in both modes. Without
        /// MySQL, it uploads that file plus the signature. With MySQL, it sends the rows in batches
        /// to the web database.
        /// </summary>
        public static void gerArqBkpCed(string pathMalaDir, int anoCal, bool ehMySql)
        {
            //verificar se já não existe no arquivo  "Temp\cedula.tem"
            //que não foi enviado
            string path = forms.frmFolha.getPathTemp(anoCal.ToString());
            // cedula.tem is written at the end of a full build. Its presence means the temp files
            // from an earlier run are still there.
            string pathTem = path + "\\cedula.tem";

            // The default button is No. Answering No resends the existing files without
            // rebuilding: on the MySQL path, CEDULAC and DADFIXO are read back from CedulaC.mdb;
            // otherwise the folder is uploaded with overwrite on and no CNPJ. Answering Yes falls
            // through to a full rebuild.
            if (System.IO.File.Exists(pathTem))
                if (System.Windows.Forms.MessageBox.Show("Ja existe arquivo pronto para envio na pasta temporária. Deseja sobrescrevê-lo?"
                    , "Exemplo Sistemas", System.Windows.Forms.MessageBoxButtons.YesNo
                    , System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
                {
                    if (ehMySql)
                    {
                        DataSet dstAuxMdb = classes.utils.getDataSetAccess(path + "\\CedulaC.mdb", "select * from CEDULAC");
                        DataSet dstAuxMdbDF = classes.utils.getDataSetAccess(path + "\\CedulaC.mdb", "select * from DADFIXO");
                        envCedMYSQL(dstAuxMdb.Tables[0], dstAuxMdbDF.Tables[0], classes.Empresa.CnpjPrinc, true);
                        dstAuxMdb.Dispose(); dstAuxMdbDF.Dispose();
                    }
                    else
                        envArqTempFol(anoCal, true, "");

                    return;
                }

            int codigInsti = 0;
            // codigInsti is passed by ref, and whatever value it holds afterwards becomes the
            // institution key for every later lookup.
            forms.frmConfigura.setDadFixCedC(anoCal, ref codigInsti);
            DadFixoCedC auxFix = new DadFixoCedC();
            //setando o cod do objeto
            auxFix.AnoCalend.Value = anoCal.ToString();
            auxFix.ChavInsti.Value = codigInsti.ToString();
            //se nao achar, eh pq não foi preenchido campo algum, dm faz sentido ser exportado , então retornar
            if (!auxFix.setVlrObjChave())
            {
                System.Windows.Forms.MessageBox.Show("Os dados complementares deverão ser preenchidos!!!", "Exemplo Sistemas", 
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                auxFix = null;
                return;
            }
            auxFix = null;

            string CNPJInst = "";
            //pegar o cnpj da instituicao 
            Instituicao auxInst = new Instituicao();
            auxInst.Chave.Value = codigInsti.ToString();
            // If the institution is not found, CNPJInst stays empty. It is used only for the
            // non-MySQL upload.
            if (auxInst.setVlrObjChave())
                CNPJInst = auxInst.Cnpj.Value.ToString();
            auxInst = null;
            //caminho do mdb temporario de destino
            string auxMdbTemp = forms.frmFolha.getPathTemp(anoCal.ToString()) + "\\CedulaC.mdb";

            // Overwrite is forced, so CedulaC.mdb is recreated from the blank template on each
            // build and earlier contents are discarded.
            if (!getAccessVazio(auxMdbTemp, true))
                return;

            //jogando os dados complementares 
            string selectTabAux = "select * from FIXO_CEDC where ANO_CALEN = @p0 and CODIG_INSTI = @p1";
            // @p0 and @p1 are bound to anoCal and codigInsti in that order. The rows go into the
            // DADFIXO table of the new file.
            DataSet dstAux = classes.utils.getTblParam(selectTabAux, anoCal, codigInsti).DataSet;
            
            classes.utils.setTblAcess(auxMdbTemp, dstAux.Tables[0], "DADFIXO", null, null);
            
            //jogando a foto 
            Foto auxFoto = new Foto();
            // The signature is stored as a Foto whose Cpf key is "ASSIN_CED_C".
            auxFoto.Cpf.Value = "ASSIN_CED_C";
            if (auxFoto.setVlrObjChave())
            {
                System.IO.FileStream outfile = new System.IO.FileStream(forms.frmFolha.getPathTemp(anoCal.ToString()) + "\\assinatura.jpg", System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                outfile.Write(auxFoto.ImagFoto.CodBinario, 0, auxFoto.ImagFoto.CodBinario.Length);
                outfile.Close();
                outfile.Dispose();
                outfile = null;
            }
            else
            {
                //se ja existe copiado e nao tem como buscar, apaga!
                if (System.IO.File.Exists(forms.frmFolha.getPathTemp(anoCal.ToString()) + "\\assinatura.jpg"))
                    System.IO.File.Delete(forms.frmFolha.getPathTemp(anoCal.ToString()) + "\\assinatura.jpg");
            }

            //jogando os dados da Cedula
            string msgErrLeitCed = "";
            DataTable dttCedulaAux = ModelPers.getTblExcelByOleDB(pathMalaDir, ref msgErrLeitCed);

            foreach (DataRow dtrNewCed in dttCedulaAux.Rows)
            {
                // CPF is reduced through Funcao.soNumero before storage, so the Access file and
                // the MySQL rows hold the same value. The spreadsheet needs a CPF column.
                dtrNewCed["CPF"] = Componentes.SYRELIN.Bases.Funcao.soNumero(dtrNewCed["CPF"].ToString());
            }
            
            classes.utils.setTblAcess(auxMdbTemp, dttCedulaAux, "CEDULAC", null, null);
            // The web send is keyed by the company's CnpjPrinc, not by the institution CNPJ found
            // above.
            if (ehMySql)
                envCedMYSQL(dttCedulaAux ,dstAux.Tables[0], classes.Empresa.CnpjPrinc, true);

            dttCedulaAux.Dispose(); dttCedulaAux = null;
            dstAux.Dispose(); dstAux = null;
            
            // The marker is written whether or not envCedMYSQL succeeded, since its result is not
            // checked.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(pathTem, false, System.Text.Encoding.Default);
            sw.WriteLine("Existe cedula C gerada");
            sw.Close();
            sw.Dispose();
            sw = null;

            //enviando automatico
            if(!ehMySql)
                envArqTempFol(anoCal, true, CNPJInst);
        }

        #region Métodos Property

        /// <summary>
        /// The properties hand out the field objects themselves, so setting Value through them
        /// changes the keys and values used by setVlrObjChave. A setter replaces the field held
        /// here, but the Campos array built in atualCampos keeps the earlier instance.
        /// </summary>
        public Componentes.SYRELIN.Bases.IntSYRELINField AnoCalend
        {
            get { return anoCalend; }
            set { anoCalend = value; }
        }
        public Componentes.SYRELIN.Bases.IntSYRELINField ChavInsti
        {
            get { return chavInsti; }
            set { chavInsti = value; }
        }
        public Componentes.SYRELIN.Bases.DateTimeSYRELINField DatCed
        {
            get { return datCed; }
            set { datCed = value; }
        }
        public Componentes.SYRELIN.Bases.StrSYRELINField RespCed
        {
            get { return respCed; }
            set { respCed = value; }
        }
        /// <summary>
        /// DescInf1 to DescInf8 map to DESC1_INFOR through DESC8_INFOR in order.
        /// </summary>
        public Componentes.SYRELIN.Bases.StrSYRELINField DescInf1
        {
            get { return descInf1; }
            set { descInf1 = value; }
        }
        public Componentes.SYRELIN.Bases.StrSYRELINField DescInf2
        {
            get { return descInf2; }
            set { descInf2 = value; }
        }
        public Componentes.SYRELIN.Bases.StrSYRELINField DescInf3
        {
            get { return descInf3; }
            set { descInf3 = value; }
        }
        public Componentes.SYRELIN.Bases.StrSYRELINField DescInf4
        {
            get { return descInf4; }
            set { descInf4 = value; }
        }
        public Componentes.SYRELIN.Bases.StrSYRELINField DescInf5
        {
            get { return descInf5; }
            set { descInf5 = value; }
        }
        public Componentes.SYRELIN.Bases.StrSYRELINField DescInf6
        {
            get { return descInf6; }
            set { descInf6 = value; }
        }
        public Componentes.SYRELIN.Bases.StrSYRELINField DescInf7
        {
            get { return descInf7; }
            set { descInf7 = value; }
        }
        public Componentes.SYRELIN.Bases.StrSYRELINField DescInf8
        {
            get { return descInf8; }
            set { descInf8 = value; }
        }
        /// <summary>
        /// CpoInf1 to CpoInf8 map to CAMP1_INFOR through CAMP8_INFOR, pairing by number with
        /// DescInf1 to DescInf8.
        /// </summary>
        public Componentes.SYRELIN.Bases.StrSYRELINField CpoInf1
        {
            get { return cpoInf1; }
            set { cpoInf1 = value; }
        }
        public Componentes.SYRELIN.Bases.StrSYRELINField CpoInf2
        {
            get { return cpoInf2; }
            set { cpoInf2 = value; }
        }
        public Componentes.SYRELIN.Bases.StrSYRELINField CpoInf3
        {
            get { return cpoInf3; }
            set { cpoInf3 = value; }
        }
        public Componentes.SYRELIN.Bases.StrSYRELINField CpoInf4
        {
            get { return cpoInf4; }
            set { cpoInf4 = value; }
        }
        public Componentes.SYRELIN.Bases.StrSYRELINField CpoInf5
        {
            get { return cpoInf5; }
            set { cpoInf5 = value; }
        }
        public Componentes.SYRELIN.Bases.StrSYRELINField CpoInf6
        {
            get { return cpoInf6; }
            set { cpoInf6 = value; }
        }
        public Componentes.SYRELIN.Bases.StrSYRELINField CpoInf7
        {
            get { return cpoInf7; }
            set { cpoInf7 = value; }
        }
        public Componentes.SYRELIN.Bases.StrSYRELINField CpoInf8
        {
            get { return cpoInf8; }
            set { cpoInf8 = value; }
        }

        #endregion

    }
}
