/*
 * Maps an array of typed field objects onto one database table. It builds select, insert, update
 * and delete SQL text from those fields, runs it through an ExecBanco connection, and copies
 * values between the fields and bound WinForms controls. Each field holds a Value and an OldValue;
 * setOldValue copies Value into OldValue whenever the object is not in edit state, so an update
 * can find the row by its previous key and the change log can compare old with new. Every write
 * fires BeforePost, runs the SQL and, only on success, writes a log row and fires AfterPost, which
 * takes a fresh OldValue snapshot. The first field of the array fixes the table name, so Campos
 * and ExecBco must be set before any query, write or control transfer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Data.OracleClient;
using Folha;
using Folha.classes;

namespace Componentes.SYRELIN.Bases
{

    #region Classe ClassBD
    /// <summary>
    /// Classe base de todos os objeto
    /// </summary>
    public abstract class SYRELINClassBD
    {
        #region Propriedades/Atributos
        /// <summary>
        /// Field array of the object. Element 0's NomTable is treated as the main table, and only
        /// fields of that table enter insert, update and log rows. Fields from other tables can sit
        /// in the array for reading only. Almost every method indexes campos[0] or loops over
        /// campos, so a null or empty array throws.
        /// </summary>
        private SYRELINField[] campos;
        /// <summary>
        /// Connection wrapper of this instance. procAlter and procExclus run their SQL through this
        /// instance's execBco, while procInclusao and the SQL builders use the target object's
        /// ExecBco.
        /// </summary>
        private ExecBanco execBco;

        /// <summary>
        /// Método de consulta a ser implementado pelas classes derivadas
        /// </summary>
        /// <param name="wherAux">Condição auxiliar da consulta</param>
        public abstract void Consultar(string wherAux);

        /// <summary>
        /// Starts in dsBrowse. dsEdit stops setOldValue unless it is forced. dsLoad, set by
        /// setControlObjeto, makes OnSetText take a fresh snapshot. dsInactive is set by excluir.
        /// </summary>
        private Tipos.State state = Tipos.State.dsBrowse;

        //Atributos de consulta
        private string sqlPadrao = "";
        /// <summary>
        /// Extra condition that setVlrObjChave appends with "and" when it is not blank.
        /// getObjChav_Ext ignores it and uses its own argument instead.
        /// </summary>
        private string sqlAuxCons = "";
        private string argInicCons = "";
        /// <summary>
        /// When true, saving trims trailing spaces and removes accents. An integer "0" is then
        /// saved as null unless the field allows zero, and blank values are not copied into edit
        /// controls.
        /// </summary>
        private bool remActEspSalv = true;
        private bool permCadCons = false;
        public string StrApelid = "";
        public string StrTitul = "";

        //Eventos Padrões dos objetos
        public delegate void OnStateChangeEventHandler();
        public delegate void OnBeforeInsertEventHandler();
        public delegate void BefLoadControlEventHandler();
        public delegate void OnAfterLoadControlEventHandler();
        public delegate void OnSetTextEventHandler();
        public delegate void BeforePostEventHandler();
        public delegate void AfterPostEventHandler();
        /// <summary>
        /// The handler gets an out parameter. The default handler in this class sets it to the
        /// object itself.
        /// </summary>
        public delegate void AfterDeletEventHandler(out SYRELINClassBD objRet);

        //Eventos
        public event OnStateChangeEventHandler OnStateChange;
        /// <summary>
        /// OnBeforeInsert fires only from the parameterless inserir. BeforePost and AfterPost wrap
        /// inserts and updates but not deletes.
        /// </summary>
        public event OnBeforeInsertEventHandler OnBeforeInsert;
        public event BefLoadControlEventHandler BefLoadControl;
        public event OnAfterLoadControlEventHandler OnAfterLoadControl;
        public event OnSetTextEventHandler OnSetText;
        public event BeforePostEventHandler BeforePost;
        public event AfterPostEventHandler AfterPost;
        public event AfterDeletEventHandler AfterDelete;

        /// <summary>
        /// Construtor da classe
        /// </summary>
        public SYRELINClassBD()
        {
            // Every event gets a private handler here, so the direct Invoke calls and delegate
            // calls below never run on a null event, even when no outside code has subscribed.
            this.OnStateChange += new OnStateChangeEventHandler(this.auxOnStateChange);
            this.OnBeforeInsert += new OnBeforeInsertEventHandler(this.auxOnBeforeInsert);
            this.BefLoadControl += new BefLoadControlEventHandler(this.auxBefLoadControl);
            this.OnAfterLoadControl += new OnAfterLoadControlEventHandler(this.auxOnAfterLoadControl);
            this.OnSetText += new OnSetTextEventHandler(this.auxOnSetText);
            this.BeforePost += new BeforePostEventHandler(this.auxOnBeforePost);
            this.AfterPost += new AfterPostEventHandler(this.auxOnAfterPost);
            this.AfterDelete += new AfterDeletEventHandler(this.auxAfterDelete);
        }

        #region Objetos auxiliares para os eventos das classes
        /// <summary>
        /// Empty handler whose only job is to keep OnStateChange non-null for the State setter.
        /// </summary>
        private void auxOnStateChange()
        {
        }

        private void auxOnBeforeInsert()
        {
        }

        private void auxBefLoadControl()
        {
        }

        private void auxOnAfterLoadControl()
        {
        }

        /// <summary>
        /// Runs after setObjetoControl has copied the form into the fields. While the object is
        /// still in dsLoad (set by setControlObjeto and kept until State changes), the values read
        /// back from the form become the new OldValue baseline.
        /// </summary>
        private void auxOnSetText()
        {
            if (this.state == Tipos.State.dsLoad)
                setOldValue(false);
        }

        private void auxOnBeforePost()
        {
        }

        /// <summary>
        /// Fires only after a successful insert or update, and after the log row has been written.
        /// OldValue becomes the saved values, so the next update locates the row by the key just
        /// written. In dsEdit the copy is skipped.
        /// </summary>
        private void auxOnAfterPost()
        {
            this.setOldValue(false);
        }

        /// <summary>
        /// Hands the object itself back to whoever raised AfterDelete.
        /// </summary>
        private void auxAfterDelete(out SYRELINClassBD objRet)
        {
            objRet = this;
        }
        #endregion        
        #endregion

        #region Métodos

        /// <summary>
        /// Método para definir o valor anterior de cada campo com o atual caso o objeto não esteja em estado de edição ou caso seja forçado a mudança da propriedade
        /// </summary>
        /// <param name="forcSetIgual">Força a mudança da propriedade</param>
        public void setOldValue(bool forcSetIgual)
        {
            // Copies only when the state is not dsEdit or the copy is forced. For example, with
            // the state dsEdit and forcSetIgual false, OldValue keeps the values from before
            // editing; auxMtSQLAlter needs those for its where clause and gravLog needs them for
            // its differences. OldValue receives the same object that Value holds.
            if (!(this.state == Tipos.State.dsEdit) || forcSetIgual)
            {
                for (int i = 0; i < this.campos.Length; i++)
                    this.campos[i].OldValue = this.campos[i].Value;
            }
        }

        /// <summary>
        /// Método para obter um string com as chaves primárias do objeto no formato "Campo = 'Valor'"
        /// </summary>
        /// <param name="comApel">Indica se o objeto terá ou não os apelidos das tables</param>
        /// <returns></returns>
        public string getSqlwhere(bool comApel)
        {
            // Builds a "key = value and ..." condition from the fields marked isChavPrim, using
            // their current values adjusted by getVlrCpo.
            string tabPrinc = this.campos[0].NomTable;
            string vSqlWhere = this.sqlPadrao;
            string strRet = "";
            string useApel = "";
            // A table alias is added only when a default query exists and comApel is true. The
            // alias comes from Funcao.getApelTbl applied to the main table and sqlPadrao. With no
            // default query the columns stay bare, because the fallback "select * from table" has
            // no alias.
            if (!vSqlWhere.Trim().Equals("") && comApel)
                useApel = Funcao.getApelTbl(tabPrinc, vSqlWhere) + ".";

            for (int i = 0; i < this.campos.Length; i++)
            {
                if (this.campos[i].isChavPrim)
                {
                    // Double keys are written unquoted except on Oracle, where every key is
                    // quoted. For example, a string key CODIG holding 12 gives "CODIG = '12' and
                    // ", while a double key VALOR on a non-Oracle server gives "VALOR = " plus the
                    // getFormNumSQL text and " and ".
                    if (!this.campos[i].GetType().ToString().Equals("Componentes.SYRELIN.Bases.DoubSYRELINField") || this.execBco.ObjConexao.BancoDados == Conexao.Banco.Oracle)
                        strRet += useApel + this.campos[i].NomField + " = '" + this.escVlrSQL(ExecBco, this.getVlrCpo(ExecBco, this.campos[i], false, true)) + "' and ";
                    else
                        strRet += useApel + this.campos[i].NomField + " = " + this.getVlrCpo(ExecBco, this.campos[i], false, true) + " and ";
                }
            }
            // Drops the trailing " and " (five characters). At least one field must be a key: with
            // none, strRet is empty and Substring with length -5 throws.
            strRet = strRet.Substring(0, strRet.Length - 5);
            return strRet;
        }

        #region Métodos sobre a consulta a banco de dados

        /// <summary>
        /// Método para obter os valores deste objeto por sua chave
        /// </summary>
        /// <returns></returns>
        public virtual bool setVlrObjChave()
        {
            // Returns false without querying when Funcao.chavNula reports the object.
            if (Funcao.chavNula(this))
                return false;
            bool retOpe = true;
            try
            {
                // OldValue takes the values held before the read. When a row is found,
                // Funcao.setValueClassBD then overwrites the Values from that row.
                setOldValue(false);
                string tabPrinc = this.campos[0].NomTable;
                string vSqlWhere = this.sqlPadrao;
                string sqlWhere = getSqlwhere(true);

                // With no default query a plain select on the main table is used. sqlPadrao must
                // not contain its own where clause, because " where " is appended to it. Example:
                // table FUNC, key CODIG = 5 and sqlAuxCons "ATIVO='S'" give "select * from FUNC
                // where CODIG = '5' and ATIVO='S'".
                if (vSqlWhere.Equals(""))
                    vSqlWhere = "select * from " + tabPrinc;
                vSqlWhere += " where " + sqlWhere;
                if (!this.sqlAuxCons.Trim().Equals(""))
                    vSqlWhere += " and " + this.sqlAuxCons;

                // The connection is passed by reference, so getDataSet may replace the Conn held
                // by execBco.
                DataSet objRetorno = this.execBco.ObjConexao.getDataSet(vSqlWhere, ref this.execBco.Conn);
                SYRELINClassBD auxObj = this;
                // A null DataSet or an empty first table gives false. If the first field's column
                // is empty in the returned row, the values are not copied but the result stays
                // true.
                if (objRetorno == null)
                    retOpe = false;
                else if (objRetorno.Tables[0].Rows.Count > 0)
                {
                    if (!objRetorno.Tables[0].Rows[0][this.campos[0].NomField].ToString().Equals(""))
                        Funcao.setValueClassBD(ref auxObj, objRetorno.Tables[0].Rows[0]);
                }
                else
                    retOpe = false;
                if (objRetorno != null)
                    objRetorno.Dispose();
                objRetorno = null;
            }
            catch
            {
                // Any exception during key building or reading returns false rather than
                // propagating.
                retOpe = false;
            }
            return retOpe;
        }

        /// <summary>
        /// Método para obter os valores deste objeto por sua chave e uma string de condição extra
        /// </summary>
        /// <returns></returns>
        public bool getObjChav_Ext(string vlrExtra)
        {
            // Same lookup as setVlrObjChave, but vlrExtra takes the place of sqlAuxCons. There is
            // no try/catch and no null check on the DataSet here, so a failing query reaches the
            // caller as an exception.
            if (Funcao.chavNula(this))
                return false;
            bool retOpe = true;
            setOldValue(false);
            string tabPrinc = this.campos[0].NomTable;
            string vSqlWhere = this.sqlPadrao;
            string sqlWhere = getSqlwhere(true);

            if (vSqlWhere.Equals(""))
                vSqlWhere = "select * from " + tabPrinc;
            vSqlWhere += " where " + sqlWhere;
            // A blank vlrExtra adds nothing. Otherwise it is appended as raw SQL after "and".
            if (!vlrExtra.Trim().Equals(""))
                vSqlWhere += " and " + vlrExtra;
            DataSet objRetorno = this.execBco.ObjConexao.getDataSet(vSqlWhere, ref this.execBco.Conn);
            SYRELINClassBD auxObj = this;
            if (objRetorno.Tables[0].Rows.Count > 0)
                Funcao.setValueClassBD(ref auxObj, objRetorno.Tables[0].Rows[0]);
            else
                retOpe = false;
            objRetorno.Dispose();
            objRetorno = null;
            return retOpe;
        }

        /// <summary>
        /// Método para zerar objeto SYRELINClassBD
        /// </summary>
        public void Clear()
        {
            // Both values become an empty string, not null. On a later insert, getVlrCpo turns
            // these into "", which montSQLInsercObj writes as null.
            foreach (SYRELINField campActu in this.campos)
            {
                campActu.Value = "";
                campActu.OldValue = "";
            }
        }
        #endregion
        #region Métodos Insert/Update/Delete
        /// <summary>
        /// Método para preparar um valor a ser colocado entre aspas simples no comando SQL
        /// </summary>
        /// <param name="exBco">ExecBanco</param>
        /// <param name="vlr">Valor do campo</param>
        /// <returns></returns>
        private string escVlrSQL(ExecBanco exBco, string vlr)
        {
            // Doubles single quotes so the value can sit between quotes in SQL; O'Brien becomes
            // O''Brien. On MySQL, backslashes are doubled first, because MySQL reads a backslash
            // inside a string literal as an escape. For example, a\b'c becomes a\\b''c. A null
            // value gives an empty string.
            if (vlr == null)
                return "";
            if (exBco != null && exBco.ObjConexao != null && exBco.ObjConexao.BancoDados == Conexao.Banco.MySQL)
                vlr = vlr.Replace("\\", "\\\\");
            return vlr.Replace("'", "''");
        }
        /// <summary>
        /// Método para setar o valor do campo na string
        /// </summary>
        /// <param name="exBco">ExecBanco</param>
        /// <param name="cpo">Campo atual</param>
        /// <param name="doOld">Se é para trazer o OldValue</param>
        /// <param name="ajustVlr">Se é Para ajustar o valor</param>
        /// <returns></returns>
        public string getVlrCpo(ExecBanco exBco, SYRELINField cpo, bool doOld, bool ajustVlr)
        {
            // Turns one field into the text used in SQL or log comparisons. The current value or
            // OldValue is trimmed, cut to the field length and, when ajustVlr is true, formatted
            // by type.
            string strRet = "";
            DateTime dtAux = DateTime.MinValue;

            try
            {
                // When doOld is true but OldValue is null, the current Value is used instead. If
                // both are null the result is "".
                if (doOld && cpo.OldValue != null)
                    strRet = cpo.OldValue.ToString();
                else if (cpo.Value != null)
                    strRet = cpo.Value.ToString();
                if (this.remActEspSalv)
                    strRet = strRet.TrimEnd();
                // For string and char fields, the number that Funcao.soNumero extracts from
                // TamField is the maximum length. With a limit of 5, "ABCDEFGH" becomes "ABCDE".
                // If that number does not parse, tamStr is 0 and any non-empty value becomes "".
                if (cpo.GetType().ToString().Equals("Componentes.SYRELIN.Bases.StrSYRELINField") || cpo.GetType().ToString().Equals("Componentes.SYRELIN.Bases.CharSYRELINField"))
                {
                    int tamStr;
                    int.TryParse(Funcao.soNumero(cpo.TamField), out tamStr);
                    if (strRet.Length > tamStr)
                        strRet = strRet.Substring(0, tamStr);
                }
            }
            catch
            {
                // Any error while reading or trimming the value yields an empty string, which
                // insert and update then write as null.
                strRet = "";
            }

            #region Ajustando valor do campo caso a propriedade seja true
            // Only with ajustVlr true. gravLog passes false so that it compares values as they are
            // held.
            if (ajustVlr)
            {
                if (this.remActEspSalv)
                    strRet = Funcao.RemoveAcento(strRet);
                switch (cpo.GetType().ToString())
                {
                    case "Componentes.SYRELIN.Bases.DateTimeSYRELINField":
                        // A text that does not parse leaves DateTime.MinValue, which is still
                        // passed to getFormDatSQL.
                        DateTime.TryParse(strRet, out dtAux);
                        strRet = exBco.getFormDatSQL(dtAux);
                        break;
                    case "Componentes.SYRELIN.Bases.DoubSYRELINField":
                        strRet = exBco.getFormNumSQL(strRet);
                        break;
                    case "Componentes.SYRELIN.Bases.IntSYRELINField":
                        // The text from Funcao.soNumero is normalised through int.TryParse. If
                        // soNumero leaves "0042", the result is "42". A value beyond int range,
                        // such as "99999999999", fails to parse and becomes "0". A lone "0"
                        // becomes "" when RemActEspSalv is on and the field's PermZerar is false.
                        strRet = Funcao.soNumero(strRet);
                        if (strRet.Equals("0") && remActEspSalv && !cpo.PermZerar)
                            strRet = "";
                        else if (!strRet.Trim().Equals(""))
                        {
                            int inteiro = 0;
                            int.TryParse(strRet, out inteiro);
                            strRet = inteiro.ToString();
                        }
                        break;
                }
            }
            #endregion
            return strRet;
        }
        /// <summary>
        /// Método que monta a string de inserção dos campos
        /// </summary>
        /// <param name="obj">SYRELINClassBD a qual os valores dos campos serão montados</param>
        /// <param name="temBin">Esta propriedade verifica se no objeto há campos do tipo binário</param>
        /// <returns>string contendo a string de inserção</returns>
        public string montSQLInsercObj(SYRELINClassBD obj, ref bool temBin)
        {
            // Builds the column list and the values list side by side, so each column gets its
            // value at the same position. temBin reports whether a binary field is present, so the
            // caller knows whether the bytes must be written separately.
            temBin = false;
            string tabela = obj.campos[0].NomTable;
            string strCamp = "insert into ";
            string strVal = " values (";
            
            strCamp += tabela + " (";

            foreach (SYRELINField cpoActu in obj.Campos)
            {
                // Only fields of the main table are written; fields from joined tables are left
                // out.
                if (cpoActu.NomTable.Equals(tabela))
                {
                    strCamp += cpoActu.NomField + ", ";
                    string vlrCpo = this.getVlrCpo(obj.ExecBco, cpoActu, false, true);
                    string vCmp;
                    // A null Value or an empty adjusted value is written as null. Binary fields
                    // always get a placeholder, even when empty.
                    if (!(cpoActu.Value == null || vlrCpo.Equals("")) || cpoActu.GetType().ToString().Equals("Componentes.SYRELIN.Bases.BinSYRELINField"))
                    {
                        if (cpoActu.GetType().ToString().Equals("Componentes.SYRELIN.Bases.BinSYRELINField"))
                        {
                            // On Oracle a fixed quoted literal fills the binary column and
                            // procInclusao writes the bytes afterwards through gravBinOrac. Other
                            // servers get an @mod parameter that procInclusao binds.
                            if (obj.ExecBco.ObjConexao.BancoDados == Conexao.Banco.Oracle)
                                vCmp = "'42595525204'";
                            else
                                vCmp = "@mod";
                            if (!temBin)
                                temBin = true;
                        }
                        else if (cpoActu.GetType().ToString().Equals("Componentes.SYRELIN.Bases.StrSYRELINField") ||
                            cpoActu.GetType().ToString().Equals("Componentes.SYRELIN.Bases.CharSYRELINField") ||
                            cpoActu.GetType().ToString().Equals("Componentes.SYRELIN.Bases.DoubSYRELINField") ||
                            cpoActu.GetType().ToString().Equals("Componentes.SYRELIN.Bases.DateTimeSYRELINField") ||
                            cpoActu.GetType().ToString().Equals("Componentes.SYRELIN.Bases.TimeSYRELINField"))
                        {
                            // Strings, chars, doubles, dates and times are escaped and quoted. On
                            // Oracle, time fields are wrapped in TO_DATE with an hh24:mi:ss mask.
                            // Integers and other types go in unquoted as getVlrCpo returns them.
                            vCmp = "'" + this.escVlrSQL(obj.ExecBco, vlrCpo) + "'";
                            if (cpoActu.GetType().ToString().Equals("Componentes.SYRELIN.Bases.TimeSYRELINField") && obj.ExecBco.ObjConexao.BancoDados == Conexao.Banco.Oracle)
                                vCmp = "TO_DATE(" + vCmp + ", 'hh24:mi:ss')";
                        }
                        else
                            vCmp = vlrCpo;
                    }
                    else
                        vCmp = "null";
                    strVal += vCmp + ", ";
                }
            }
            // Removes the trailing ", " from both lists and closes them. Example: CODIG integer 7
            // and NOME string Ana give "insert into T (CODIG, NOME) values (7, 'Ana')".
            string strRet = strCamp.Substring(0, strCamp.Length - 2) + ")" + strVal.Substring(0, strVal.Length - 2) + ")";
            return strRet;
        }
        /// <summary>
        /// Método para Incluir qualquer objeto SYRELINClassBD
        /// </summary>
        /// <param name="obj">SYRELINClassBD que terá seus campos usados na inclusão</param>
        /// <returns></returns>
        private bool procInclusao(SYRELINClassBD obj)
        {

            bool ret = false;
            try
            {
                // BeforePost fires on this object, even when obj is another instance, and it fires
                // before the SQL is built, so handlers can still change field values.
                BeforePost.Invoke();
                string strInsert = "";
                bool temBin = false;
                strInsert = this.montSQLInsercObj(obj, ref temBin);
                // Without binary fields the insert runs as plain text through obj's alterBD.
                if (!temBin)
                {
                    ret = obj.ExecBco.alterBD(strInsert);
                }
                else
                {
                    // The binary path needs a command on obj's open connection, because the bytes
                    // cannot go into the SQL text.
                    IDbCommand command = obj.ExecBco.ObjConexao.getCommand();
                    command.Connection = obj.ExecBco.Conn;
                    BinSYRELINField cpoBin = null;
                    string tabela = obj.Campos[0].NomTable;
                    string strSeltBin = "select ";
                    foreach (SYRELINField cSele in obj.Campos)
                    {
                        if (cSele.NomTable.Equals(tabela))
                        {
                            if (cSele.GetType().ToString().Equals("Componentes.SYRELIN.Bases.BinSYRELINField"))
                            {
                                // cpoBin keeps the last binary field found, and only its bytes are
                                // bound, while strSeltBin lists every binary column of the main
                                // table.
                                cpoBin = (BinSYRELINField)cSele;
                                strSeltBin += cSele.NomField + ",";
                            }
                        }
                    }
                    if (obj.ExecBco.ObjConexao.BancoDados == Conexao.Banco.Oracle)
                    {
                        // On Oracle the row is inserted and then reselected by its key, without
                        // aliases and with FOR UPDATE. gravBinOrac receives the bytes, the insert
                        // and that select. The cast throws if the command is not an OracleCommand.
                        strSeltBin = strSeltBin.Remove(strSeltBin.Length - 1) + " from " + tabela + " where " + obj.getSqlwhere(false) + " FOR UPDATE";
                        ret = obj.ExecBco.ObjConexao.gravBinOrac(cpoBin.CodBinario, strInsert, strSeltBin, (OracleCommand)command);
                    }
                    else
                    {
                        command.CommandText = strInsert;
                        IDbDataParameter vIDbDataParameter = obj.ExecBco.ObjConexao.getParam();
                        if (obj.ExecBco.ObjConexao.BancoDados == Conexao.Banco.MySQL)
                        {
                            // MySQL uses ?mod instead of @mod, so the placeholder in the text is
                            // renamed. The bytes are passed as a string decoded with
                            // Encoding.Default. Other servers receive the byte array itself.
                            command.CommandText = command.CommandText.Replace("@mod", "?mod");
                            vIDbDataParameter.ParameterName = "?mod";
                            vIDbDataParameter.Value = System.Text.Encoding.Default.GetString(cpoBin.CodBinario);
                        }
                        else
                        {
                            vIDbDataParameter.ParameterName = "@mod";
                            vIDbDataParameter.Value = cpoBin.CodBinario;
                        }
                        command.Parameters.Add(vIDbDataParameter);
                        command.ExecuteNonQuery();
                        vIDbDataParameter = null;
                        ret = true;
                    }
                    // The command is disposed only on the binary path. A failure before this line
                    // leaves disposal to the catch path, which does not dispose it.
                    command.Dispose();
                    command = null;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box only when ComMsgErro is set. In every case the
                // method returns false and skips the log and AfterPost.
                if (obj.execBco.ComMsgErro)
                    MessageBox.Show("Erro ao tentar incluir. Mensagem: " + ex.ToString());
                ret = false;
            }
            if (ret)
            {
                // The log is skipped for objects whose ToString() starts with "bkpWEB" and when no
                // log user is set. It is written before AfterPost because that handler resets
                // OldValue.
                if (!this.ToString().StartsWith("bkpWEB"))
                    if (this.execBco.UsuarLog > 0)
                        this.gravLog('I', obj);
                AfterPost.Invoke();
            }
            return ret;
        }
        /// <summary>
        /// Método genérico para inclusão na classe
        /// </summary>
        /// <returns></returns>
        public bool inserir()
        {
            // Only this overload raises OnBeforeInsert; inserir(objeto) goes straight to
            // procInclusao.
            OnBeforeInsert.Invoke();
            return procInclusao(this);
        }
        /// <summary>
        /// Método genérico para inclusão na classe
        /// </summary>
        /// <param name="objeto">Objeto SYRELINClassBD que será usado</param>
        /// <returns></returns>
        public bool inserir(SYRELINClassBD objeto)
        {
            return procInclusao(objeto);
        }

        /// <summary>
        /// Método que verifica se determinado campo está listado no string passado como parâmetro
        /// </summary>
        /// <param name="cpo">Campo a buscar na string</param>
        /// <param name="strCpos">String com os campos a serem gravados</param>
        /// <returns></returns>
        private bool temOCpo(SYRELINField cpo, string strCpos)
        {
            // An empty list means every field is written. Otherwise names must be wrapped in
            // pipes: "|NOME|SALAR|" contains "|NOME|" and gives true, while "NOME|SALAR" has no
            // leading pipe and gives false for NOME.
            bool ret = false;
            if (strCpos.Equals(""))
                return true;
            ret = (strCpos.IndexOf("|" + cpo.NomField + "|") >= 0);
            return ret;
        }

        /// <summary>
        /// Método responsável pela construção da string sqlUpdate
        /// </summary>
        /// <param name="obj">SYRELINClassBD que terá seus campos usados na construção do sqlUpdate</param>
        /// <param name="strCpos">String contendo os campos que serão gravados no banco</param>
        /// <param name="ehClasseMontada">Se o objeto e a classe que montou a string são iguais</param>
        /// <returns></returns>
        private string auxMtSQLAlter(SYRELINClassBD obj, string strCpos, bool ehClasseMontada)
        {
            // Builds "update table set ... where ...". New values go into SET and OldValue-based
            // key values go into WHERE, so a key that changed is still matched by its previous
            // value.
            string tabela = obj.campos[0].NomTable;
            string strCamp = "update ";
            string strVal = " where ";

            strCamp += tabela + " set ";

            // For objects whose ToString() starts with "servico", a field named NSU is left out of
            // both SET and WHERE. For every other object NSU stays false.
            bool NSU = false;
            foreach (SYRELINField cpoActu in obj.Campos)
            {
                if (obj.ToString().ToLower().StartsWith("servico"))
                    NSU = cpoActu.NomField.Equals("NSU");
                if (cpoActu.NomTable.Equals(tabela) && !NSU)
                {
                    // The old value (doOld true) feeds the where clause; the current value feeds
                    // SET.
                    string vlrCpoAux = this.getVlrCpo(obj.ExecBco, cpoActu, true, true);
                    string vlrCpo = this.getVlrCpo(obj.ExecBco, cpoActu, false, true);
                    string vlrCpoNov = vlrCpo;
                    if (cpoActu.GetType().ToString().Equals("Componentes.SYRELIN.Bases.StrSYRELINField") ||
                        cpoActu.GetType().ToString().Equals("Componentes.SYRELIN.Bases.CharSYRELINField") ||
                        cpoActu.GetType().ToString().Equals("Componentes.SYRELIN.Bases.DoubSYRELINField") ||
                        cpoActu.GetType().ToString().Equals("Componentes.SYRELIN.Bases.DateTimeSYRELINField") ||
                        cpoActu.GetType().ToString().Equals("Componentes.SYRELIN.Bases.TimeSYRELINField"))

                        vlrCpo = "'" + this.escVlrSQL(obj.ExecBco, vlrCpo) + "'";
                    // An empty value, quoted or not, is written as null. Non-empty time fields on
                    // Oracle are wrapped in to_date with an HH24:MI:SS mask.
                    if (vlrCpo.Equals("''") || vlrCpo.Equals(""))
                        vlrCpo = "null";
                    else if (cpoActu.GetType().ToString().Equals("Componentes.SYRELIN.Bases.TimeSYRELINField"))
                        if (obj.ExecBco.ObjConexao.BancoDados == Conexao.Banco.Oracle)
                            vlrCpo = "to_date(" + vlrCpo + ", 'HH24:MI:SS')";
                    // Key columns appear in SET only when ehClasseMontada is false, which is the
                    // case for every montSQLAlterObj overload without the flag. Example: integer
                    // key CODIG, old 5 and new 6, gives "update T set CODIG = 6, ... where CODIG =
                    // '5'".
                    if (!cpoActu.isChavPrim || !ehClasseMontada)
                    {
                        if (this.temOCpo(cpoActu, strCpos))
                        {
                            strCamp += cpoActu.NomField + " = ";
                            strCamp += vlrCpo + ", ";
                        }
                    }
                    if (cpoActu.isChavPrim)
                    {
                        // When OldValue gives nothing, for example right after Clear or an insert
                        // without a snapshot, the current value is used. If both are empty, the
                        // text null is used.
                        if (vlrCpoAux.Equals(""))
                            vlrCpoAux = vlrCpoNov.Equals("") ? "null" : vlrCpoNov;
                        if (ehClasseMontada)
                        {
                            strVal += cpoActu.NomField + " = '" + this.escVlrSQL(obj.ExecBco, vlrCpoAux) + "' and ";
                        }
                        else
                            strVal += cpoActu.NomField + " = '" + this.escVlrSQL(obj.ExecBco, vlrCpoAux) + "' and ";
                    }
                }
            }
            // Removes the trailing ", " from SET and the last four characters, "and ", from WHERE.
            // At least one key field is needed for a where clause to exist.
            string strRet = strCamp.Substring(0, strCamp.Length - 2) + " " + strVal.Substring(0, strVal.Length - 4);
            return strRet;
        }
        /// <summary>
        /// Método que monta a string de upadte
        /// </summary>
        /// <param name="obj">Objeto que sera montado a string</param>
        /// <returns></returns>
        public string montSQLAlterObj(SYRELINClassBD obj)
        {
            // Updates every field of the main table, keys included in SET.
            return this.auxMtSQLAlter(obj, "", false);
        }
        /// <summary>
        /// Método que monta a string de upadte baseado nos campos passados exclusivamente
        /// </summary>
        /// <param name="obj">Objeto que sera montado a string</param>
        /// <param name="strCpos">String de Campos que devem ser atualizados exclusivamente</param>
        /// <returns></returns>
        public string montSQLAlterObj(SYRELINClassBD obj, string strCpos)
        {
            // Updates only the fields named in the pipe-delimited strCpos; an empty string means
            // all fields.
            return this.auxMtSQLAlter(obj, strCpos, false);
        }
        /// <summary>
        /// Método que monta a string de upadte baseado nos campos passados exclusivamente Sobrecarga do método acima, com parâmetro a mais
        /// </summary>
        /// <param name="obj">Objeto que sera montado a string</param>
        /// <param name="strCpos">String de Campos que devem ser atualizados exclusivamente</param>
        /// <param name="ehClasseMontada">Se o objeto e a classe que montou a string são iguais</param>
        /// <returns></returns>
        public string montSQLAlterObj(SYRELINClassBD obj, string strCpos,bool ehClasseMontada)
        {
            return this.auxMtSQLAlter(obj, strCpos, ehClasseMontada);
        }

        /// <summary>
        /// Método de gravação de log
        /// </summary>
        /// <param name="tipo">Tipo de gravação</param>
        /// <param name="obj">Objeto a ser utilizado nas strings de gravação</param>
        private void gravLog(char tipo, SYRELINClassBD obj)
        {
            // Logs only when a log user is set and logging is not suspended on the connection.
            // Callers check UsuarLog too, except procExclus, which relies on this test.
            if (this.execBco.UsuarLog > 0 && !this.execBco.ObjConexao.SuspLog)
            {
                AlterDivers registAlt;
                // Date and time come from Funcao.getData and Funcao.getHora through obj's
                // connection. The user and admin codes are stored as Funcao.getEncript results.
                DateTime dtUse = Funcao.getData(obj.execBco);
                DateTime hrUse = Funcao.getHora(obj.execBco);
                string tabUse = obj.campos[0].NomTable;
                string cpoChavs = "";
                string usuarLog = Funcao.getEncript(this.execBco.UsuarLog.ToString()); ;
                string admLog = Funcao.getEncript(this.execBco.AdmLog.ToString());

                bool isPrim;
                foreach (SYRELINField cpoActu in obj.Campos)
                {
                    // For Folha.ResumoFolha, CODIG_VINCU joins the key list of the log even though
                    // it is not a key field.
                    isPrim = cpoActu.isChavPrim;
                    // trata resumo da folha ...Trata Filial
                    if (obj.ToString().Equals("Folha.ResumoFolha") && cpoActu.NomField.Equals("CODIG_VINCU"))
                        isPrim = true;
                    // For updates ('A') the keys come from OldValue, so the log names the row as
                    // it was before the change. Inserts and deletes use current values. Keys 5 and
                    // 3 give "5|3".
                    if (isPrim)
                        if (tipo == 'A')
                            cpoChavs += this.getVlrCpo(obj.ExecBco, cpoActu, true, true) + "|";
                        else
                            cpoChavs += this.getVlrCpo(obj.ExecBco, cpoActu, false, true) + "|";
                }
                // Drops the last pipe. If no field is a key, cpoChavs is empty and Remove(-1)
                // throws; in procInclusao and procAlter that happens outside their try block and
                // reaches the caller.
                cpoChavs = cpoChavs.Remove(cpoChavs.Length - 1);
                // A result of "|" means two key parts that were both empty. Such rows are not
                // logged.
                if (tipo == 'A' && !cpoChavs.Trim().Equals("|"))
                {

                    string strVlrNov = "";
                    string strVlrAnt = "";
                    bool alterou = false;
                    double vlrNov;
                    double vlrAnt;
                    DateTime dtNov;
                    DateTime dtAnt;
                    foreach (SYRELINField cpoActu in obj.Campos)
                    {
                        if (cpoActu.NomTable.Equals(tabUse))
                        {
                            // Values are compared unadjusted, without formatting, so the log
                            // stores the text as held. Any text difference counts as a change.
                            strVlrNov = this.getVlrCpo(obj.ExecBco, cpoActu, false, false);
                            strVlrAnt = this.getVlrCpo(obj.ExecBco, cpoActu, true, false);
                            alterou = !strVlrAnt.Equals(strVlrNov);
                            if (cpoActu.GetType().ToString().Equals("Componentes.SYRELIN.Bases.DoubSYRELINField"))
                            {
                                // Double fields are compared as numbers, so "1.50" and "1.5" are
                                // equal and not logged. A text that does not parse counts as 0.
                                double.TryParse(strVlrNov, out vlrNov);
                                double.TryParse(strVlrAnt, out vlrAnt);
                                alterou = vlrNov > vlrAnt || vlrNov < vlrAnt;
                            }
                            else
                                if (cpoActu.GetType().ToString().Equals("Componentes.SYRELIN.Bases.DateTimeSYRELINField"))
                                {
                                    DateTime.TryParse(strVlrNov, out dtNov);
                                    DateTime.TryParse(strVlrAnt, out dtAnt);
                                    // Date fields are compared by day only, so a change of time
                                    // alone is not logged.
                                    alterou = !dtNov.Date.ToString().Equals(dtAnt.Date.ToString());
                                }

                            if (alterou)
                            {
                                bool ehbinarioseq = false;
                                // Each changed field gets its own AlterDivers row with the field
                                // name and the old value; the new value is not stored. The row key
                                // comes from infoBD.getSequencial and the insert runs through the
                                // log object's own ExecBco. Exceptions in this branch reach the
                                // caller.
                                registAlt = new AlterDivers();
                                registAlt.Campo.Value = cpoActu.NomField;
                                registAlt.VlrAnter.Value = strVlrAnt;
                                registAlt.Chave.Value = infoBD.getSequencial(registAlt.Chave, null);
                                registAlt.ChavsAlt.Value = cpoChavs;
                                registAlt.Tabela.Value = tabUse;
                                registAlt.Data.Value = dtUse;
                                registAlt.Hora.Value = hrUse.ToString("HH:mm:ss");
                                registAlt.UsuarLog.Value = usuarLog;
                                registAlt.AdmLog.Value = admLog;

                                registAlt.ExecBco.alterBD(this.montSQLInsercObj(registAlt, ref ehbinarioseq));
                            }
                        }
                    }
                }
                else if (!cpoChavs.Trim().Equals("|") && !cpoChavs.Trim().Equals(""))
                {
                    // Inserts and deletes write a single row with an empty old value. Campo is
                    // RPMINSERT for 'I' and RPMDELETE for any other type that reaches this branch.
                    // Errors writing this row are swallowed, so they never undo the write that was
                    // just logged.
                    registAlt = new AlterDivers();
                    registAlt.VlrAnter.Value = "";
                    registAlt.Chave.Value = infoBD.getSequencial(registAlt.Chave, null);
                    registAlt.ChavsAlt.Value = cpoChavs;
                    registAlt.Tabela.Value = tabUse;
                    registAlt.Data.Value = dtUse;
                    registAlt.Hora.Value = hrUse.ToString("HH:mm:ss");
                    registAlt.UsuarLog.Value = usuarLog;
                    registAlt.AdmLog.Value = admLog;
                    if (tipo == 'I')
                        registAlt.Campo.Value = "RPMINSERT";
                    else
                        registAlt.Campo.Value = "RPMDELETE";
                    try
                    {
                        bool ehbinario = false;
                        registAlt.ExecBco.alterBD(this.montSQLInsercObj(registAlt, ref ehbinario));
                    }
                    catch
                    {
                    }
                }
                registAlt = null;
            }
        }
        /// <summary>
        /// Método que grava as alterações de um objeto no banco de dados
        /// </summary>
        /// <param name="obj">Objeto que terá seus campos alterados</param>
        /// <returns>Retorna se conseguiu alterar o objeto</returns>
        private bool procAlter(SYRELINClassBD obj)
        {
            bool ret = false;
            string sqlAlter = "";

            try
            {
                // BeforePost runs before the SQL is built. The update uses every field, keys
                // included, and runs on this instance's execBco rather than on obj's.
                BeforePost.Invoke();
                sqlAlter = montSQLAlterObj(obj);
                ret = execBco.alterBD(sqlAlter);
            }
            catch (Exception ex)
            {
                if (execBco.ComMsgErro)
                    MessageBox.Show("Erro ao tentar alterar. Mensagem: " + ex.ToString());
                ret = false;
            }
            // gravLog must run before AfterPost, because auxOnAfterPost copies Value into
            // OldValue, after which no differences would remain to log.
            if (ret)
            {
                if (!this.ToString().StartsWith("bkpWEB"))
                    if (execBco.UsuarLog > 0)
                        gravLog('A', obj);
                AfterPost.Invoke();
            }
            return ret;

        }
        /// <summary>
        /// Método genérico para alteração na classe
        /// </summary>
        /// <returns></returns>
        public bool alterar()
        {
            // Updates this object by its OldValue keys. The caller is expected to have kept
            // OldValue from before the edit, for example by holding dsEdit.
            return procAlter(this);
        }
        /// <summary>
        /// Método genérico para alteração na classe
        /// </summary>
        /// <param name="objeto">Objeto SYRELINClassBD que será usado</param>
        /// <returns></returns>
        public bool alterar(SYRELINClassBD objeto)
        {
            return procAlter(objeto);
        }

        /// <summary>
        /// Método responsavél pela contrução do sqlDelete
        /// </summary>
        /// <param name="obj">Objeto a ser excluído</param>
        /// <returns></returns>
        public string montSQLExclusObj(SYRELINClassBD obj)
        {
            // The where clause uses current values and no aliases. Double keys are unquoted on
            // every server here, unlike in getSqlwhere, which quotes them on Oracle. Example:
            // string key CODIG 12 gives "delete from T where CODIG = '12' ".
            string strRet = "delete from ";
            string strVal = " where ";
            strRet += obj.campos[0].NomTable;
            foreach (SYRELINField cpoActu in obj.Campos)
            {
                if (cpoActu.isChavPrim)
                    if (!cpoActu.GetType().ToString().Equals("Componentes.SYRELIN.Bases.DoubSYRELINField"))
                        strVal += cpoActu.NomField + " = '" + this.escVlrSQL(obj.ExecBco, this.getVlrCpo(obj.ExecBco, cpoActu, false, true)) + "' and ";
                    else
                        strVal += cpoActu.NomField + " = " + this.getVlrCpo(obj.ExecBco, cpoActu, false, true) + " and ";
            }
            string sqlDelete = strRet + " " + strVal.Substring(0, strVal.Length - 4);
            return sqlDelete;
        }
        /// <summary>
        /// Método que grava as exclusões de um objeto no banco de dados
        /// </summary>
        /// <param name="obj">Objeto a ser usado</param>
        /// <returns>Boolean</returns>
        private bool procExclus(SYRELINClassBD obj)
        {
            // Deletes raise neither BeforePost nor AfterPost. The SQL runs on this instance's
            // execBco.
            bool ret = false;

            try
            {
                string sqlDelete = montSQLExclusObj(obj);
                ret = execBco.alterBD(sqlDelete);
            }
            catch (Exception ex)
            {
                if (execBco.ComMsgErro)
                    MessageBox.Show("Erro ao tentar excluir. Mensagem: " + ex.ToString());
                ret = false;
            }
            if (ret)
                if (!ToString().StartsWith("bkpWEB"))
                    gravLog('E', obj);

            return ret;
        }

        /// <summary>
        /// Método genérico para exclusão na classe
        /// </summary>
        /// <returns></returns>
        public bool excluir()
        {
            bool ret = false;
            try
            {
                // The state field is set directly, so OnStateChange is not raised. On success the
                // object stays dsInactive.
                this.state = Tipos.State.dsInactive;
                ret = procExclus(this);
            }
            catch
            {
                this.state = Tipos.State.dsBrowse;
                ret = false;
            }
            if (ret)
            {
                // AfterDelete fires only after a successful delete. Every subscribed handler
                // receives the out argument.
                SYRELINClassBD auxObj = this;
                AfterDelete(out auxObj);
            }
            return ret;
        }
        /// <summary>
        /// Método genérico para exclusão na classe
        /// </summary>
        /// <param name="objeto">Objeto a ser usado</param>
        /// <returns></returns>
        public bool excluir(SYRELINClassBD objeto)
        {
            try
            {
                // The state of this object changes even though objeto is what gets deleted, and
                // AfterDelete is not raised.
                this.state = Tipos.State.dsInactive;
                return procExclus(objeto);
            }
            catch
            {
                this.state = Tipos.State.dsBrowse;
                return false;
            }
        }

        /// <summary>
        /// Método para carregar os objetos de controle com o conteúdo do objeto desejado
        /// </summary>
        /// <param name="contaner">Contaner a ser usado</param>
        private void carrVlrSYRELINControl(Control contaner)
        {
            // Walks the control tree. GroupBox, Panel, TabControl and TabPage are matched by exact
            // type name and searched recursively, so their subclasses are not searched. Bound
            // controls are matched to a field by the name of their DataField, and the first
            // matching field wins.
            for (int ii = 0; ii < contaner.Controls.Count; ii++)
            {
                Control cntrAct = contaner.Controls[ii];

                if (cntrAct.GetType().ToString().Equals("System.Windows.Forms.GroupBox") ||
                    cntrAct.GetType().ToString().Equals("System.Windows.Forms.Panel") ||
                    cntrAct.GetType().ToString().Equals("System.Windows.Forms.TabControl") ||
                    cntrAct.GetType().ToString().Equals("System.Windows.Forms.TabPage"))
                    carrVlrSYRELINControl(cntrAct);
                else
                {
                    if (cntrAct.GetType().ToString().Equals("Componentes.SYRELIN.Bases.Controle.JalvoTix") ||
                        cntrAct.GetType().ToString().Equals("Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit") ||
                        cntrAct.GetType().ToString().Equals("Componentes.SYRELIN.Bases.Controle.SYRELINLabel") ||
                        cntrAct.GetType().ToString().Equals("Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton") ||
                        cntrAct.GetType().ToString().Equals("Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox"))
                    {
                        switch (cntrAct.GetType().ToString())
                        {
                            case "Componentes.SYRELIN.Bases.Controle.JalvoTix":
                                Componentes.SYRELIN.Bases.Controle.JalvoTix edtAct = (Componentes.SYRELIN.Bases.Controle.JalvoTix)cntrAct;
                                // The text is cleared first, so a control whose field is not found
                                // or holds null stays empty.
                                edtAct.Text = "";
                                for (int i = 0; i < this.campos.Length; i++)
                                {
                                    if (edtAct.DataField != null)
                                        if (this.campos[i].NomField == edtAct.DataField.NomField && this.campos[i].Value != null)
                                        {
                                            // A blank value is shown only when RemActEspSalv is
                                            // off. Otherwise the control stays empty.
                                            if (this.campos[i].Value.ToString().Trim().Equals("") && !this.RemActEspSalv)
                                                edtAct.Text = this.campos[i].Value.ToString();
                                            else if (!this.campos[i].Value.ToString().Trim().Equals(""))
                                                if (this.campos[i].GetType().ToString() == "Componentes.SYRELIN.Bases.DoubSYRELINField")
                                                {
                                                    if (Funcao.getQtdCasDec(this.campos[i]) == 2)
                                                        edtAct.Text = string.Format(((DoubSYRELINField)this.campos[i]).getFormato(), Convert.ToDouble(this.campos[i].Value.ToString()));
                                                    else
                                                        edtAct.Text = this.campos[i].Value.ToString();
                                                }
                                                else
                                                    edtAct.Text = this.campos[i].Value.ToString();
                                            break;
                                        }

                                }
                                break;
                            case "Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit":
                                Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit maskAct = (Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit)cntrAct;
                                maskAct.Text = "";
                                for (int i = 0; i < this.campos.Length; i++)
                                {
                                    if (maskAct.DataField != null)
                                        if (this.campos[i].NomField == maskAct.DataField.NomField && this.campos[i].Value != null)
                                        {
                                            // Non-empty date fields are shown as dd/MM/yyyy, with
                                            // the time dropped; any other value is shown as
                                            // stored.
                                            if (this.campos[i].GetType().ToString() == "Componentes.SYRELIN.Bases.DateTimeSYRELINField" && this.campos[i].Value != null && !this.campos[i].Value.ToString().Equals(""))
                                                maskAct.Text = Convert.ToDateTime(this.campos[i].Value.ToString()).Date.ToString("dd/MM/yyyy");
                                            else if (this.campos[i].Value != null)
                                                maskAct.Text = (campos[i].Value.ToString());
                                            break;
                                        }
                                }
                                break;

                            case "Componentes.SYRELIN.Bases.Controle.SYRELINLabel":
                                // Labels are not cleared first, so a label whose field is null
                                // keeps its previous text.
                                Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblAtc = (Componentes.SYRELIN.Bases.Controle.SYRELINLabel)cntrAct;
                                for (int i = 0; i < this.campos.Length; i++)
                                {
                                    if (lblAtc.DataField != null)
                                        if (this.campos[i].NomField == lblAtc.DataField.NomField && this.campos[i].Value != null)
                                        {
                                            if (this.campos[i].Value != null)
                                                lblAtc.Text = (campos[i].Value.ToString());
                                            break;
                                        }
                                }
                                break;
                            case "Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton":
                                // A radio button is checked when the field's text equals its
                                // VlrChecked, and unchecked otherwise.
                                Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton radbtnAct = (Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton)cntrAct;
                                for (int i = 0; i < this.campos.Length; i++)
                                {
                                    if (radbtnAct.DataField != null)
                                        if (this.campos[i].NomField == radbtnAct.DataField.NomField && this.campos[i].Value != null)
                                        {
                                            if (this.campos[i].Value != null)
                                                radbtnAct.Checked = campos[i].Value.ToString().Equals(radbtnAct.VlrChecked);
                                            break;
                                        }
                                }
                                break;
                            case "Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox":
                                // Same rule as for radio buttons: checked when the field's text
                                // equals VlrChecked.
                                Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chkbtnAct = (Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox)cntrAct;
                                for (int i = 0; i < this.campos.Length; i++)
                                {
                                    if (chkbtnAct.DataField != null)
                                        if (this.campos[i].NomField == chkbtnAct.DataField.NomField && this.campos[i].Value != null)
                                        {
                                            if (this.campos[i].Value != null)
                                                chkbtnAct.Checked = campos[i].Value.ToString().Equals(chkbtnAct.VlrChecked);
                                            break;
                                        }
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Método para carregar os objetos de controle com o conteúdo do objeto desejado
        /// </summary>
        /// <param name="formulario">Form a ser usado</param>
        public void setControlObjeto(Form formulario)
        {
            // The state is set directly, so OnStateChange is not raised, and it stays dsLoad
            // afterwards. That lets the next setObjetoControl refresh OldValue through
            // auxOnSetText. The snapshot is taken before OnAfterLoadControl, so its handlers see
            // OldValue equal to Value.
            state = Tipos.State.dsLoad;
            BefLoadControl();
            this.carrVlrSYRELINControl(formulario);
            this.setOldValue(false);
            OnAfterLoadControl();
        }

        /// <summary>
        /// Método para carregar o conteúdo do objeto baseado no controle passado como parâmetro
        /// </summary>
        /// <param name="contaner">Contaner a ser usado</param>
        private void carrVlrOBJ(Control contaner)
        {
            // Reverse of carrVlrSYRELINControl. Fields are matched by reference to the control's
            // DataField instead of by name, and labels are skipped because they only display.
            foreach (Control cntrAct in contaner.Controls)
            {
                if (cntrAct.GetType().ToString().Equals("System.Windows.Forms.GroupBox") ||
                    cntrAct.GetType().ToString().Equals("System.Windows.Forms.Panel") ||
                    cntrAct.GetType().ToString().Equals("System.Windows.Forms.TabControl") ||
                    cntrAct.GetType().ToString().Equals("System.Windows.Forms.TabPage"))
                    this.carrVlrOBJ(cntrAct);
                else
                {
                    if (cntrAct.GetType().ToString().Equals("Componentes.SYRELIN.Bases.Controle.JalvoTix") ||
                        cntrAct.GetType().ToString().Equals("Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit") ||
                        cntrAct.GetType().ToString().Equals("Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton") ||
                        cntrAct.GetType().ToString().Equals("Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox"))
                    {
                        switch (cntrAct.GetType().ToString())
                        {
                            case "Componentes.SYRELIN.Bases.Controle.JalvoTix":
                                Componentes.SYRELIN.Bases.Controle.JalvoTix edtAct = (Componentes.SYRELIN.Bases.Controle.JalvoTix)cntrAct;
                                for (int i = 0; i < this.campos.Length; i++)
                                {
                                    if (this.campos[i] == edtAct.DataField)
                                    {
                                        this.campos[i].Value = edtAct.Text;
                                        break;
                                    }
                                }
                                break;
                            case "Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit":
                                Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit maskAct = (Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit)cntrAct;
                                for (int i = 0; i < this.campos.Length; i++)
                                {
                                    if (this.campos[i] == maskAct.DataField)
                                    {
                                        string vlr;
                                        // A masked date with no digits becomes null, so an empty
                                        // mask is never saved as a date text.
                                        if (this.campos[i].GetType().ToString() == "Componentes.SYRELIN.Bases.DateTimeSYRELINField" && Funcao.soNumero(maskAct.Text).Equals(""))
                                            this.campos[i].Value = null;
                                        else
                                        {
                                            vlr = maskAct.Text;
                                            // With RemMask set, the value kept is Funcao.soNumero
                                            // of the text instead of the masked text.
                                            if (maskAct.RemMask)
                                                vlr = Funcao.soNumero(vlr);
                                            this.campos[i].Value = vlr;
                                        }
                                        break;
                                    }
                                }
                                break;
                            case "Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton":
                                Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rdBtnAct = (Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton)cntrAct;
                                for (int i = 0; i < this.campos.Length; i++)
                                {
                                    if (this.campos[i] == rdBtnAct.DataField)
                                    {
                                        // An unchecked radio button leaves the field unchanged, so
                                        // the checked button of a group sets the value whatever
                                        // the order of the controls.
                                        if (rdBtnAct.Checked)
                                            this.campos[i].Value = rdBtnAct.VlrChecked;
                                        break;
                                    }
                                }
                                break;
                            case "Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox":
                                Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox chkBoxAct = (Componentes.SYRELIN.Bases.Controle.SYRELINCheckBox)cntrAct;
                                for (int i = 0; i < this.campos.Length; i++)
                                {
                                    if (this.campos[i] == chkBoxAct.DataField)
                                    {
                                        // A checkbox always writes one of its two values,
                                        // VlrChecked or VlrUnChecked.
                                        if (chkBoxAct.Checked)
                                            this.campos[i].Value = chkBoxAct.VlrChecked;
                                        else
                                            this.campos[i].Value = chkBoxAct.VlrUnChecked;
                                        break;
                                    }
                                }
                                break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Método para carregar o conteúdo do objeto baseado no controle passado como parâmetro
        /// </summary>
        /// <param name="formulario">Form a ser usado</param>
        public void setObjetoControl(Form formulario)
        {
            this.carrVlrOBJ(formulario);
            // OnSetText runs after all controls have been read, so auxOnSetText takes its snapshot
            // from the values just read.
            OnSetText();
        }
        /// <summary>
        /// Método que procura um determinado campo na classe e retorna este campo
        /// </summary>
        /// <param name="nomField">String contendo O campo a ser procurado</param>
        /// <param name="comMsg">Indica se a mensagem de erro será exibida</param>
        /// <returns>Retorna um SYRELINField quando o campo existe e null quando não existe</returns>
        public SYRELINField fieldByName(string nomField, bool comMsg = true)
        {
            // The first field whose NomField equals the name exactly, case included, is returned.
            // If no field matches, null is returned, and a message box is shown when comMsg is
            // true.
            SYRELINField retCampo = null;
            foreach (SYRELINField cpo in campos)
            {
                if (cpo.NomField.Equals(nomField))
                {
                    retCampo = cpo;
                    break;
                }
            }
            if (retCampo == null & comMsg)
                System.Windows.Forms.MessageBox.Show("O campo '" + nomField + "' não existe. Verifique...");
            return retCampo;
        }
        #endregion
        #endregion

        #region Get/Set Propriedades/Atributos
        /// <summary>
        /// Array de campos de tipos herdados da SYRELINField
        /// </summary>
        public SYRELINField[] Campos
        {
            get
            {
                return campos;
            }
            set
            {
                // Replacing the array takes no snapshot; OldValue is whatever the new field
                // objects carry.
                campos = value;
            }
        }
        /// <summary>
        /// ExecBanco a ser usado na execução deste objeto
        /// </summary>
        public ExecBanco ExecBco
        {
            get
            {
                return execBco;
            }
            set
            {
                execBco = value;
            }
        }
        /// <summary>
        /// Estado deste objeto
        /// </summary>
        public Tipos.State State
        {
            get
            {
                return state;
            }
            set
            {
                // Unlike the direct assignments inside this class, the setter raises
                // OnStateChange.
                state = value;
                OnStateChange();
            }
        }
        /// <summary>
        /// String de consulta padrão
        /// </summary>
        public string SqlPadrao
        {
            get
            {
                return this.sqlPadrao;
            }
            set
            {
                // Base select used by setVlrObjChave and getObjChav_Ext, which append " where " to
                // it, and the text from which getSqlwhere takes the main table's alias.
                this.sqlPadrao = value;
            }
        }
        /// <summary>
        /// String de consulta Auxiliar
        /// </summary>
        public string SqlAuxCons
        {
            get
            {
                return this.sqlAuxCons;
            }
            set
            {
                // Read only by setVlrObjChave, which appends it to the key condition.
                this.sqlAuxCons = value;
            }
        }
        /// <summary>
        /// String de argumento inicial
        /// </summary>
        public string ArgInicCons
        {
            get
            {
                return this.argInicCons;
            }
            set
            {
                this.argInicCons = value;
            }
        }
        /// <summary>
        /// Indica se é para remover os espaços à direita e os acentos ao salvar
        /// </summary>
        public bool RemActEspSalv
        {
            get
            {
                return this.remActEspSalv;
            }
            set
            {
                // Read by getVlrCpo, which trims, removes accents and blanks zeros when it is on,
                // and by the control loader, which skips blank values when it is on.
                this.remActEspSalv = value;
            }
        }
        /// <summary>
        /// Indica se o objeto tem permissão de cadastro via consulta genérica
        /// </summary>
        public bool PermCadCons
        {
            get
            {
                return this.permCadCons;
            }
            set
            {
                this.permCadCons = value;
            }
        }
        #endregion
    }
    #endregion
}
