/*
 * Exports employee data for mail merge and keeps the database schema in line with the class
 * definitions. gerArqMalDir copies query rows into an Access table, gerArqMalDir2 builds an
 * in-memory table and saves it as CSV or HTML, and gerArqMalPers saves a single row of given
 * values as HTML. criTblAutom, verCposAutom, criFKAutom and criIdxAutom create missing tables, add
 * or resize columns, and create foreign keys and indexes. execSQLAtt runs versioned update
 * statements. The long methods open a progress display with utils.inicParada, check
 * utils.cancParada once per item, and close the display with utils.finalParada, using the partial
 * class's shared Conn and ObjConexao.
 */
using Componentes.SYRELIN.Bases;
using comum;
using Folha.forms;
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using auxVB;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.IO;
using System.Text;
using System.Threading;

namespace Folha.classes
{
    public partial class infoBD
    {
        /// <summary>
        /// Builds one SELECT from every consultation field and runs it on the main connection. It
        /// empties the Funcionario table in maladireta.mdb and inserts one row per result, with the
        /// fields' Display names plus NIVEL as the target columns. sqlWher is always placed before
        /// "order by", so it must contain its own "where" keyword or be empty.
        /// </summary>
        public static void gerArqMalDir(string sqlJoin, string sqlWher)
        {
            int i;
            double Vlr;
            ServiVincul objSerVin;

            utils.inicParada("AGUARDE! Preparando a Mala Direta");
            campConsulta[] todCpo = getAllCpoCons(false);
            string[] todCposExtras = { "NIVEL" };
            // Jet OLE DB connection to maladireta.mdb in the application folder. The file must
            // already hold a Funcionario table whose columns match the Display names and NIVEL.
            OleDbConnection objConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Application.StartupPath + "\\maladireta.mdb");
            objConn.Open();
            try
            {
            // Empties the table first, so it holds only the rows from this run.
            OleDbCommand objComando = new OleDbCommand("delete from Funcionario",objConn);
            objComando.ExecuteNonQuery();
            string InsertSql = "insert into Funcionario (";
            string strSql = "select ";
            // Both lists are built in the same loop, so the n-th selected column and the n-th
            // insert column line up. The values appended later rely on that matching order.
            foreach (campConsulta Cpo in todCpo)
            {
                strSql += Cpo.Nome + ", ";
                InsertSql += Cpo.Display + ",";
            }
            // Cuts the trailing ", " (two characters): "select A, B, " becomes "select A, B".
            strSql = strSql.Remove(strSql.Length - 2);
            foreach (string CpoExtra in todCposExtras)
                InsertSql += CpoExtra + ",";
            // Cuts the single trailing comma and opens the value list: "insert into Funcionario
            // (X,NIVEL," becomes "insert into Funcionario (X,NIVEL) values (".
            InsertSql = InsertSql.Remove(InsertSql.Length - 1) + ") values (";
            // CARGO is joined twice, as CG for the position and FC for the function. Because these
            // are inner joins, a bond that lacks any of the joined records is left out.
            strSql += " from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join CARGO CG on SV.CODIG_CARGO = CG.CODIG_CARGO join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO" + 
                " join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR";
            // The extra join is added only when it is non-empty. sqlWher is then added
            // unconditionally.
            if (!sqlJoin.Equals(""))
                strSql += " " + sqlJoin;
            strSql += " " + sqlWher + " order by S.NOMES_SERVI";
            // The query runs on the main database connection Conn, not on the Access connection.
            DataSet tblTemp = ObjConexao.getDataSet(strSql,ref Conn);
            string vlrCpo = "";
            string valCpoSQL = "";
            FolAuxDLL objFolAux = new FolAuxDLL();
            Cargo objCargo = new Cargo();
            // The competence is the date from Funcao.getData formatted as MM/yyyy. It is passed to
            // getQtdProg for every row.
            string PrimCompet = Funcao.getData(objCargo.ExecBco).ToString("MM/yyyy");
            foreach (DataRow objDataRow in tblTemp.Tables[0].Rows)
            {
                // Restarts the statement from the shared insert prefix for each row.
                valCpoSQL = InsertSql;
                // The cancel check happens once per row. When it returns true the loop stops, and
                // rows already inserted stay in the Access table.
                if (utils.cancParada(tblTemp.Tables[0].Rows.Count, true))
                    break;
                // Values are appended by column position. This works because the result's columns
                // are the todCpo names in the same order as the insert's column list.
                for (i = 0; i < tblTemp.Tables[0].Columns.Count; i++)
                {
                    vlrCpo = objDataRow[tblTemp.Tables[0].Columns[i].ColumnName].ToString();
                    // Dates become dd/MM/yyyy. Double and Decimal columns are reformatted with
                    // "n", which uses the current culture's group separator and two decimals, so
                    // 1234.5 becomes "1,234.50" under en-US.
                    if (!vlrCpo.Equals("") && tblTemp.Tables[0].Columns[i].DataType.ToString().Equals("System.DateTime"))
                        vlrCpo = vlrCpo.StrToDate().ToString("dd/MM/yyyy");
                    else
                        if (tblTemp.Tables[0].Columns[i].DataType.ToString().Equals("System.Double") || tblTemp.Tables[0].Columns[i].DataType.ToString().Equals("System.Decimal"))
                    {
                        Vlr = 0;
                        // If parsing fails, Vlr stays 0 and the cell becomes the formatted zero.
                        Double.TryParse(vlrCpo, out Vlr);
                        vlrCpo = Vlr.ToString("n");
                    }
                    if (tblTemp.Tables[0].Columns[i].ColumnName.Equals("CPF_SERVI"))
                        vlrCpo = Funcao.FmtCNPJ_CPF(vlrCpo);
                    // An empty value is replaced by a single space, so no column receives an empty
                    // string.
                    if (vlrCpo.Equals(""))
                        vlrCpo = " ";
                    // Single quotes are doubled inside the text literal. Each value ends with a
                    // comma, and the NIVEL value added below closes the list.
                    valCpoSQL += "'" + vlrCpo.Replace("'", "''") + "',";
                }
                objSerVin = new ServiVincul();
                // Loads the bond by its key, so CODIG_VINCU must be one of the selected columns.
                objSerVin.CodVincul.Value = objDataRow["CODIG_VINCU"].ToString();
                objSerVin.setVlrObjChave();
                double NrProg = 0;
                // This call must come before the next line, because it fills objCargo.ProgExib,
                // which the NIVEL value reads.
                objCargo.getQtdProg(objSerVin, PrimCompet, out NrProg);
                // NIVEL is the level from getNivServ, a slash, then ProgExib; the closing ")"
                // completes the insert.
                valCpoSQL += "'" + (objCargo.getNivServ(objSerVin.CodVincul.Value.ToString(),false,"") + "/" + objCargo.ProgExib).Replace("'", "''") + "')"; 
                objComando = new OleDbCommand(valCpoSQL, objConn);
                objComando.ExecuteNonQuery();
            }
            objComando = null;
            objCargo = null;
            objSerVin = null;
            objFolAux = null;
            tblTemp = null;
            todCpo = null;
            utils.finalParada();
            }
            finally
            {
                // Runs even when an insert throws, so the Access file is always closed.
                objConn.Close();
                objConn = null;
            }
        }

        /// <summary>
        /// Builds a DataTable of the same query plus schooling, nationality and civil status. It
        /// then writes the table to MalaDireta.csv with ';' separators when gerCSV is true,
        /// otherwise to MalaDireta.html. cpoExt and vlrExt are parallel arrays whose values are
        /// copied unchanged into every row, and exibCamp controls whether the file path is shown
        /// afterwards.
        /// </summary>
        public static void gerArqMalDir2(string sqlJoin, string sqlWher, bool exibCamp,string[] cpoExt,string[] vlrExt,bool gerCSV)
        {
            int i;
            double Vlr;
            ServiVincul objSerVin;

            utils.inicParada("AGUARDE! Preparando a Mala Direta");
            campConsulta[] todCpo = getAllCpoCons(false);
            string strSql = "select ";
            // Columns are added in query order, because values are later written into objRowInsert
            // by index.
            DataTable objTable = new DataTable();
            foreach (campConsulta Cpo in todCpo)
            {
                strSql += Cpo.Nome + ", ";
                objTable.Columns.Add(Cpo.Display);
            }
            objTable.Columns.Add("NIVEL");
            // DataTable throws on a duplicate column name, so ESCOLARIDADE is added only when no
            // field has already created it.
            if (!objTable.columExist("ESCOLARIDADE"))
                objTable.Columns.Add("ESCOLARIDADE");
            objTable.Columns.Add("ESTADO_CIVIL");
            objTable.Columns.Add("NACIONALIDADE");
            // A null cpoExt simply adds no extra columns. Names in it must not repeat existing
            // columns, or Add throws.
            if (cpoExt != null)
            {
                foreach (string nomeCpo in cpoExt)
                    objTable.Columns.Add(nomeCpo);
            }
            strSql = strSql.Remove(strSql.Length - 2);
            // Nationality uses a left join, so servants without one are kept. The NACIONALIDADE
            // alias is read by name further down.
            strSql += ", S.GRINS_SERVI, NAC.DESCR_NACIO as NACIONALIDADE, S.CIVIL_SERVI from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI left join NACIONALIDADE NAC on S.NACIO_SERVI = NAC.CODIG_NACIO" +
                      " join CARGO CG on SV.CODIG_CARGO = CG.CODIG_CARGO join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR";
            if (!sqlJoin.Equals(""))
                strSql += " " + sqlJoin;
            strSql += " " + sqlWher + " order by S.NOMES_SERVI";
            DataSet tblTemp = ObjConexao.getDataSet(strSql, ref Conn);
            frmExibFuncFil.ajustTblTempor(tblTemp.Tables[0],null);
            string vlrCpo = "";
            Cargo objCargo = new Cargo();
            string PrimCompet = Funcao.getData(objCargo.ExecBco).ToString("MM/yyyy");
            foreach (DataRow objDataRow in tblTemp.Tables[0].Rows)
            {
                if (utils.cancParada(tblTemp.Tables[0].Rows.Count, true))
                    break;

                // objCargo becomes the cargo of the bond's function. When that cargo has salary
                // entries, the last entry's value overwrites VALOR_CARGO in the source row, so the
                // query must return a VALOR_CARGO column. The later getQtdProg call also uses this
                // cargo.
                objCargo = objCargo.getCargo(comum.Funcoes.StrToInt(objDataRow["FUNCA_SERVI"].ToString()));
                if (objCargo.CargSalar.Count > 0)
                    if (!objCargo.CargSalar[objCargo.CargSalar.Count - 1].Valor.Value.ToString().Equals(""))
                        objDataRow["VALOR_CARGO"] = objCargo.CargSalar[objCargo.CargSalar.Count - 1].Valor.Value.ToString();
                DataRow objRowInsert = objTable.NewRow();
                for (i = 0; i < tblTemp.Tables[0].Columns.Count; i++)
                {
                    // Looks up field metadata for the column in Servidor, then ServiVincul, then
                    // Cargo, and the first match wins. When none matches, the value gets no
                    // numeric formatting.
                    SYRELINClassBD objClass = new Servidor();
                    SYRELINField CpoBanco = objClass.fieldByName(tblTemp.Tables[0].Columns[i].ColumnName,false);
                    if (CpoBanco == null)
                    {
                        objClass = new ServiVincul();
                        CpoBanco = objClass.fieldByName(tblTemp.Tables[0].Columns[i].ColumnName,false);
                    }
                    if (CpoBanco == null)
                    {
                        objClass = new Cargo();
                        CpoBanco = objClass.fieldByName(tblTemp.Tables[0].Columns[i].ColumnName,false);
                    }
                    vlrCpo = objDataRow[tblTemp.Tables[0].Columns[i].ColumnName].ToString();
                    // Unlike gerArqMalDir, numeric formatting here depends on whether the field
                    // class is DoubSYRELINField, not on the column's DataType.
                    if (!vlrCpo.Equals("") && tblTemp.Tables[0].Columns[i].DataType.ToString().Equals("System.DateTime"))
                        vlrCpo = vlrCpo.StrToDate().ToString("dd/MM/yyyy");
                    else
                        if (CpoBanco != null)
                        {
                            if (CpoBanco.GetType().ToString().Equals("Componentes.SYRELIN.Bases.DoubSYRELINField"))
                            {
                                Vlr = 0;
                                Double.TryParse(vlrCpo, out Vlr);
                                vlrCpo = Vlr.ToString("n");
                            }
                        }
                    if (tblTemp.Tables[0].Columns[i].ColumnName.Equals("CPF_SERVI"))
                        vlrCpo = Funcao.FmtCNPJ_CPF(vlrCpo);
                    if (tblTemp.Tables[0].Columns[i].ColumnName.Equals("PASEP_SERVI"))
                        vlrCpo = Funcao.FmtPasep(vlrCpo);
                    // Empty cells become "&nbsp;" in HTML output so they still render. CSV output
                    // keeps them empty.
                    if (vlrCpo.Equals("") && !gerCSV)
                        vlrCpo = "&nbsp;";
                    objRowInsert[i] = vlrCpo;
                }
                // Overwrites the nationality cell by name with the upper-cased description.
                objRowInsert["NACIONALIDADE"] = objDataRow["NACIONALIDADE"].ToString().ToUpper();
                objSerVin = new ServiVincul();
                objSerVin.CodVincul.Value = objDataRow["CODIG_VINCU"].ToString();
                objSerVin.setVlrObjChave();
                double NrProg = 0;
                objCargo.getQtdProg(objSerVin, PrimCompet, out NrProg);
                // Only when Empresa.CnpjPrinc equals this fixed value, NIVEL is ProgExib, plus
                // "/Nível: " and the level's name when the bond has a level key above 0 that is
                // found. With ProgExib "3" and level "B" this gives "3/Nível: B". Every other
                // company gets getNivServ + "/" + ProgExib.
                if (Empresa.CnpjPrinc.Equals("11222333000181"))
                {
                    objRowInsert["NIVEL"] = objCargo.ProgExib;
                    // A level that is non-numeric or missing counts as 0, so no lookup is done.
                    if (objSerVin.Nivel.Value.ToString().StrToIntDef(0) > 0)
                    {
                        Nivel objNiv = new Nivel();
                        objNiv.Chave.Value = objSerVin.Nivel.Value.ToString();
                        if (objNiv.setVlrObjChave())
                            objRowInsert["NIVEL"] += "/Nível: " + objNiv.Nome.Value.ToString();
                        objNiv = null;
                    }
                }
                else
                    objRowInsert["NIVEL"] = objCargo.getNivServ(objSerVin.CodVincul.Value.ToString(), false, "") + "/" + objCargo.ProgExib;
                int LaSql;
                // A GRINS_SERVI value that fails to parse leaves LaSql at 0. That key is still
                // looked up, and its Nome fills ESCOLARIDADE.
                int.TryParse(objDataRow["GRINS_SERVI"].ToString(), out LaSql);
                InstrucaoDir objInstr = new InstrucaoDir();
                objInstr.Chave = LaSql;
                objInstr.setDesObj();
                objRowInsert["ESCOLARIDADE"] = objInstr.Nome;
                objInstr = null;
                EstadCivil LaEstC = new EstadCivil();
                // Civil status key, defaulting to 0 when not numeric. The description found for it
                // fills ESTADO_CIVIL.
                LaEstC.Chave = objDataRow["CIVIL_SERVI"].ToString().StrToIntDef(0);
                LaEstC.setDesObj();
                objRowInsert["ESTADO_CIVIL"] = LaEstC.Nome;
                LaEstC = null;

                // Each row gets the same constant values. vlrExt must be at least as long as
                // cpoExt, or indexing throws.
                if (cpoExt != null)
                {
                    for (int x = 0; x < cpoExt.Length; x++)
                        objRowInsert[cpoExt[x]] = vlrExt[x];
                }
                    
                    objTable.Rows.Add(objRowInsert);

            }
            // The CSV path is the default. For HTML, fileName is replaced by the path getHTMLTbl
            // returns, which is what the message shows.
            string fileName = Application.StartupPath + "\\MalaDireta.csv";
            if(gerCSV)
                objTable.setCsvTbl(fileName, ';');
            else
                fileName = objTable.getHTMLTbl(Application.StartupPath + "\\MalaDireta.html");
            objCargo = null;
            objSerVin = null;
            tblTemp = null;
            todCpo = null;
            objTable = null;

            utils.finalParada();
            if(exibCamp)
                MessageBox.Show("Arquivo gerado em: " + fileName);
        }
        
        /// <summary>
        /// Writes a one-row table, with cpoExt as column names and vlrExt as values, to
        /// MalaDireta.html. cpoExt must not be null here, because it is enumerated directly, and
        /// vlrExt must be at least as long.
        /// </summary>
        public static void gerArqMalPers(string[] cpoExt, string[] vlrExt)
        {
            utils.inicParada("AGUARDE! Preparando a Mala Direta");
            DataTable objTable = new DataTable();
            foreach (string nomeCpo in cpoExt)
                objTable.Columns.Add(nomeCpo);
            DataRow objRowInsert = objTable.NewRow();
            for (int x = 0; x < cpoExt.Length; x++)
                objRowInsert[cpoExt[x]] = vlrExt[x];
            objTable.Rows.Add(objRowInsert);
            string fileName = objTable.getHTMLTbl(Application.StartupPath + "\\MalaDireta.html");
            objTable.Dispose();
            objTable = null;
            utils.finalParada();
        }

        /// <summary>
        /// Has an empty body; calling it does nothing.
        /// </summary>
        public static void zerConfIE()
        {
        }

        /// <summary>
        /// Returns a one-column TABELA table listing the classes whose connection's database name
        /// differs from that of the first class. It returns null when ObjConeLog is null or no
        /// class differs. The first class is never listed. For A(db1), B(db2), C(db1), only B's
        /// table is returned.
        /// </summary>
        private static DataTable getTblClassExtr(SYRELINClassBD[] todObj)
        {
            DataTable objTableClasses = null;
            if(ObjConeLog != null)
            {
                foreach (SYRELINClassBD obj in todObj)
                    if (obj.ExecBco.ObjConexao.NomeBD != todObj[0].ExecBco.ObjConexao.NomeBD)
                    {
                        if (objTableClasses == null)
                        {
                            objTableClasses = new DataTable();
                            objTableClasses.Columns.Add("TABELA");
                        }
                        // A class's table name is taken from its first field.
                        objTableClasses.Rows.Add(new string[] { obj.Campos[0].NomTable });
                    }
            }
            return objTableClasses;
        }

        /// <summary>
        /// A null argument means all classes. It reads the table list once from the first class's
        /// connection and, for each class not listed by getTblClassExtr, runs the create script
        /// when the table is missing; existing tables are left alone here. Classes on another
        /// database are then handled by recursion. Each level drops its own first class, so the set
        /// shrinks until all remaining classes share one database.
        /// </summary>
        public static void criTblAutom(SYRELINClassBD[] todObj)
        {
            if (todObj == null)
                todObj = getAllClassBD();
            if (todObj[0].ExecBco == null)
                return;
            utils.inicParada("AGUARDE, verificando as Tabelas...");
            Metadata objMeta = new Metadata(todObj[0].ExecBco.ObjConexao.BancoDados);
            string scriptSql;
            string strTbl;
            DataTable tblTabl = objMeta.getTBLBanco(todObj[0].ExecBco.ObjConexao, todObj[0].ExecBco.Conn);
            DataRow objRow;
            DataTable objTableClasses = getTblClassExtr(todObj);
            IDbCommand objCommand;
            // Declared outside the loop and set only when objTableClasses exists; otherwise it
            // stays false for every class.
            bool extBDPrinc = false;
            foreach (SYRELINClassBD objTabela in todObj)
            {
                if (utils.cancParada(todObj.Length, true))
                    break;
                scriptSql = "";
                strTbl = objTabela.Campos[0].NomTable;
                if (objTableClasses != null)
                    extBDPrinc = objTableClasses.getLinhaTBL("TABELA", strTbl) != null;
                if (!extBDPrinc)
                {
                    // On Oracle, a match also requires OWNER to equal the connection's user.
                    if (objTabela.ExecBco.ObjConexao.BancoDados != Conexao.Banco.Oracle)
                        objRow = tblTabl.getLinhaTBL("TABLE_NAME", strTbl);
                    else
                        objRow = tblTabl.getLinhaTBL("TABLE_NAME", "OWNER", strTbl, todObj[0].ExecBco.ObjConexao.Usuario);
                    if (objRow == null)
                        scriptSql = objMeta.getSQLCriTbl(objTabela, strTbl);
                    if (!scriptSql.Equals(""))
                    {
                        // The connection is reopened before each statement. Single quotes in the
                        // script become double quotes, so 'X' is sent as "X".
                        objTabela.ExecBco.Conn.Close();
                        objTabela.ExecBco.Conn.Open();
                        objCommand = objTabela.ExecBco.ObjConexao.getCommand();
                        objCommand.Connection = objTabela.ExecBco.Conn;
                        objCommand.CommandText = scriptSql.Replace("'", "\"");
                        try
                        {
                            if (objTabela.ExecBco.Conn.State != ConnectionState.Open)
                                objTabela.ExecBco.Conn.Open();
                            objCommand.ExecuteNonQuery();
                            objCommand = null;
                        }
                        catch (Exception Erro)
                        {
                            // A failed create is reported, and the loop goes on with the next
                            // class.
                            Funcao.msgErroSimpl("Erro ao tentar criar a tabela: " + strTbl + "! Msg interna: " + Erro.ToString());
                        }
                    }
                }
            }
            utils.finalParada();
            if(objTableClasses != null)
            {
                // Collects the classes whose table appears in objTableClasses, then creates their
                // tables and checks their columns against their own database.
                SYRELINClassBD[] todClassExt = new SYRELINClassBD[objTableClasses.Rows.Count];
                int y = 0;
                foreach (SYRELINClassBD obj in todObj)
                {
                    objRow = objTableClasses.getLinhaTBL("TABELA", obj.Campos[0].NomTable);
                    if (objRow != null)
                    {
                        todClassExt[y] = obj;
                        y++;
                    }
                }
                criTblAutom(todClassExt);
                verCposAutom(todClassExt);
                todClassExt = null;
                objTableClasses.Dispose();
                objTableClasses = null;
            }
            objCommand = null;
            objMeta = null;
            objRow = null;
            todObj = null;
        }

        /// <summary>
        /// For each class on the main database, reads its existing columns. Every field belonging
        /// to the class's own table (fields of other tables are skipped) gets a column added when
        /// missing, or altered when its size or scale differs. These checks apply only to the
        /// classes passed in; classes on another database are reached through criTblAutom's
        /// recursive call.
        /// </summary>
        public static void verCposAutom(SYRELINClassBD[] todObj)
        {
            Metadata objMeta = null;
            if (todObj == null)
                todObj = getAllClassBD();
            if (todObj[0].ExecBco == null)
                return;
            utils.inicParada("Percorrendo os campos de todas Tabelas...");
            objMeta = new Metadata(todObj[0].ExecBco.ObjConexao.BancoDados);
            DataTable tabelaCpos;
            DataRow objRow;
            string tabela, scriptSql, nomCpo;
            IDbCommand objCommand;
            DataTable objTableClasses = getTblClassExtr(todObj);
            bool extBDPrinc = false;

            foreach (SYRELINClassBD objTabela in todObj)
            {
                if (utils.cancParada(todObj.Length, true))
                    break;
                // Column metadata is fetched before the extBDPrinc check, so it is read even for
                // classes that are then skipped.
                tabelaCpos = objMeta.getCposTbl(objTabela.ExecBco.ObjConexao, objTabela.ExecBco.Conn, objTabela);
                tabela = objTabela.Campos[0].NomTable;
                if (objTableClasses != null)
                    extBDPrinc = objTableClasses.getLinhaTBL("TABELA", tabela) != null;
                if (!extBDPrinc)
                {
                    foreach (SYRELINField objCampo in objTabela.Campos)
                    {
                        if (objCampo.NomTable.Equals(tabela))
                        {
                            scriptSql = "";
                            nomCpo = objCampo.NomField;
                            objRow = tabelaCpos.getLinhaTBL("COLUMNNAME", nomCpo);
                            // A missing column is added with the type that getTipCpo gives for the
                            // field.
                            if (objRow == null)
                                scriptSql = "ALTER TABLE " + tabela + " ADD " + objCampo.NomField + " " + objMeta.getTipCpo(objCampo);
                            else
                            {
                                string tam, dec;
                                if (objCampo.GetType().ToString().Equals("Componentes.SYRELIN.Bases.DoubSYRELINField"))
                                {
                                    // For DoubSYRELINField, TamField is read as one leading character,
                                    // then precision, a comma and the scale. For "(10,2)", tam
                                    // becomes "10" and dec becomes "2)"; soNumero then reduces dec
                                    // to "2".
                                    tam = objCampo.TamField.Substring(1, objCampo.TamField.IndexOf(",") - 1);
                                    dec = objCampo.TamField.Substring(objCampo.TamField.IndexOf(",") + 1);
                                }
                                else
                                {
                                    // A non-numeric field uses its whole size and a scale of "0";
                                    // an empty size counts as "0".
                                    tam = objCampo.TamField;
                                    if (tam.Equals(""))
                                        tam = "0";
                                    dec = "0";
                                }
                                tam = tam.soNumero();
                                dec = dec.soNumero();
                                // A non-zero scale is compared only with NUMERICSCALE, so
                                // precision goes unchecked when the scale matches. Otherwise a
                                // non-zero size is compared with NUMERICPRECISION for doubles and
                                // with COLUMNSIZE for the rest. The comparison is on strings: a
                                // field "60" against a COLUMNSIZE of 40 produces the alter script.
                                if (!dec.Equals("0"))
                                {
                                    if (!objRow["NUMERICSCALE"].ToString().Equals(dec))
                                        scriptSql = objMeta.getSQLAltCpo(objCampo, tabela);
                                }
                                else
                                    if (!tam.Equals("0"))
                                    {
                                        if (objCampo.GetType().ToString().Equals("Componentes.SYRELIN.Bases.DoubSYRELINField"))
                                        {
                                            if (!objRow["NUMERICPRECISION"].ToString().Equals(tam))
                                                scriptSql = objMeta.getSQLAltCpo(objCampo, tabela);
                                        }
                                        else
                                        {
                                            if (!objRow["COLUMNSIZE"].ToString().Equals(tam))
                                                scriptSql = objMeta.getSQLAltCpo(objCampo, tabela);
                                        }
                                    }
                                // The script is blanked for NACIONALIDADE.CODIG_NACIO, so that
                                // column is never altered. It can still be added when missing,
                                // since that path is the branch above.
                                if (tabela.ToUpper().Equals("NACIONALIDADE") && nomCpo.ToUpper().Equals("CODIG_NACIO"))
                                    scriptSql = "";

                            }
                            // Runs the ADD or ALTER script the same way criTblAutom runs creates.
                            // A failure shows the script and moves on to the next field.
                            if (!scriptSql.Equals(""))
                            {
                                objTabela.ExecBco.Conn.Close();
                                objTabela.ExecBco.Conn.Open();
                                objCommand = objTabela.ExecBco.ObjConexao.getCommand();
                                objCommand.Connection = objTabela.ExecBco.Conn;
                                objCommand.CommandText = scriptSql.Replace("'", "\"");
                                try
                                {
                                    if (objTabela.ExecBco.Conn.State != ConnectionState.Open)
                                        objTabela.ExecBco.Conn.Open();
                                    objCommand.ExecuteNonQuery();
                                    objCommand = null;
                                }
                                catch (Exception)
                                {
                                    Funcao.msgErroSimpl("Erro ao tentar executar a instrucao de alteração na estrutura: " + scriptSql);
                                }
                            }
                        }
                    }
                }
            }
            objCommand = null;
            objMeta = null;
            objRow = null;
            todObj = null;
            if (objTableClasses != null)
                objTableClasses.Dispose();
            utils.finalParada();
        }

        /// <summary>
        /// Creates every foreign key from getAllFK. When gerScript is true the statements are
        /// written to a chosen file instead of being executed, and cancelling the dialog returns
        /// before anything starts. On Firebird, a constraint that exists under the same name but
        /// differs in origin or reference table, or in first column, is dropped first.
        /// </summary>
        public static void criFKAutom(bool gerScript)
        {
            string nomeArq = "";
            StreamWriter arqSQL = null;
            Metadata objMeta = new Metadata(Banco);
            ForeignK[] todFKs;
            IDbCommand objCommand;
            string scriptSql, delConst;
            DataSet tblInfCons = null;

            if (gerScript)
            {
                SaveFileDialog objSF = new SaveFileDialog();
                objSF.FileName = "script.sql";
                if (objSF.ShowDialog() == DialogResult.OK)
                    nomeArq = objSF.FileName;
                else
                    return;
            }
            utils.inicParada("AGUARDE, verificando as ForeignKeys...");
            if (gerScript)
                arqSQL = new StreamWriter(nomeArq, false, Encoding.Default);
            todFKs = getAllFK();
            scriptSql = "";
            delConst = "";
            if (banco == Conexao.Banco.Firebird)
            {
                // Lists existing foreign keys from Firebird's system tables, one row per index
                // segment. Unquoted aliases come back upper-case, which is why the lookups use
                // "NOME" and "TBLORIG".
                scriptSql = "select rc.RDB$CONSTRAINT_NAME as Nome, i.RDB$RELATION_NAME as TblOrig, s.RDB$FIELD_NAME as CpoOrig," +
                                        " i2.RDB$RELATION_NAME as TblRef, s2.RDB$FIELD_NAME as CpoRef " +
                                        "FROM RDB$INDEX_SEGMENTS s " +
                                        "LEFT JOIN RDB$INDICES i ON i.RDB$INDEX_NAME = s.RDB$INDEX_NAME " +
                                        "LEFT JOIN RDB$RELATION_CONSTRAINTS rc ON rc.RDB$INDEX_NAME = s.RDB$INDEX_NAME " +
                                        "LEFT JOIN RDB$REF_CONSTRAINTS refc ON rc.RDB$CONSTRAINT_NAME = refc.RDB$CONSTRAINT_NAME " +
                                        "LEFT JOIN RDB$RELATION_CONSTRAINTS rc2 ON rc2.RDB$CONSTRAINT_NAME = refc.RDB$CONST_NAME_UQ " +
                                        "LEFT JOIN RDB$INDICES i2 ON i2.RDB$INDEX_NAME = rc2.RDB$INDEX_NAME " +
                                        "LEFT JOIN RDB$INDEX_SEGMENTS s2 ON i2.RDB$INDEX_NAME = s2.RDB$INDEX_NAME " +
                                        "WHERE rc.RDB$CONSTRAINT_TYPE = 'FOREIGN KEY'";
                tblInfCons = ObjConexao.getDataSet(scriptSql, ref Conn);
            }
            foreach (ForeignK LaFK in todFKs)
            {
                if (utils.cancParada(todFKs.Length, true))
                    break;
                try
                {
                    delConst = "";
                    if (tblInfCons != null)
                    {
                        // The lookup takes the first row with this name, so for a key over several
                        // columns only the first column pair is compared. Values are trimmed
                        // because these Firebird system columns are space-padded CHAR.
                        DataRow objRow = tblInfCons.Tables[0].getLinhaTBL("NOME", LaFK.Nome);
                        if (objRow != null)
                            if (!(objRow["TBLORIG"].ToString().Trim().Equals(LaFK.TblOrig) && objRow["CPOORIG"].ToString().Trim().Equals(LaFK.CpoOrig[0]) && objRow["TBLREF"].ToString().Trim().Equals(LaFK.TblRef) && objRow["CPOREF"].ToString().Trim().Equals(LaFK.CpoRef[0])))
                                delConst = "alter table " + LaFK.TblOrig + " drop constraint " + LaFK.Nome;
                    }
                    // The create statement is produced for every key, including ones already
                    // present and unchanged. Any error the database raises then goes to the catch
                    // below.
                    scriptSql = objMeta.getSQLFK(LaFK);
                    if (gerScript)
                    {
                        if (!delConst.Equals(""))
                            arqSQL.WriteLine(delConst + ";");
                        arqSQL.WriteLine(scriptSql + ";");
                    }
                    else
                    {
                        if (!delConst.Equals(""))
                        {
                            // The drop runs in its own committed transaction, followed by a
                            // two-second pause before the create.
                            Conn.Close();
                            Conn.Open();
                            objCommand = Conn.CreateCommand();
                            objCommand.CommandText = delConst.Replace("'", "\"");
                            if (Conn.State != ConnectionState.Open)
                                Conn.Open();
                            IDbTransaction objTransact = Conn.BeginTransaction();
                            objCommand.Transaction = objTransact;
                            objCommand.ExecuteScalar();
                            objTransact.Commit();
                            objCommand = null;
                            Thread.Sleep(2000);
                        }
                        Conn.Close();
                        Conn.Open();
                        objCommand = Conn.CreateCommand();
                        objCommand.CommandText = scriptSql.Replace("'", "\"");
                        if (Conn.State != ConnectionState.Open)
                            Conn.Open();
                        IDbTransaction objTransa = Conn.BeginTransaction();
                        objCommand.Transaction = objTransa;
                        objCommand.ExecuteScalar();
                        objTransa.Commit();
                        objCommand = null;
                    }
                }
                catch (Exception Erro)
                {
                    // Only an error message containing " IS IN USE" on Firebird gets handled. Then
                    // stopFB.bat is run and waited on, startFB.bat is launched, the connection is
                    // reopened, and the create is retried once without a transaction. If that
                    // retry fails, the whole loop ends; every other error is ignored and the next
                    // key is tried.
                    if (Erro.ToString().ToUpper().IndexOf(" IS IN USE") >= 0)
                    {
                        if (banco == Componentes.SYRELIN.Bases.Conexao.Banco.Firebird)
                        {
                            try
                            {
                                Process tarefa = Process.Start(Application.StartupPath + "\\stopFB.bat");
                                tarefa.WaitForExit();
                                utils.abreArquiv(Application.StartupPath + "\\startFB.bat");
                                Conn.Close();
                                Conn.Open();
                                objCommand = Conn.CreateCommand();
                                objCommand.CommandText = scriptSql.Replace("'", "\"");
                                objCommand.ExecuteNonQuery();
                            }
                            catch
                            {
                                break;
                            }
                        }
                    }
                }
            }
            // Closes the script file only when one was opened.
            if (gerScript)
            {
                arqSQL.Close();
                arqSQL = null;
            }
            objMeta = null;
            todFKs = null;
            objCommand = null;
            if (tblInfCons != null)
            {
                tblInfCons.Dispose();
                tblInfCons = null;
            }
            utils.finalParada();
        }

        /// <summary>
        /// Runs the create statement for every index from getAllIdx on a freshly reopened Conn.
        /// Every error is swallowed, so an index that already exists or fails to create just makes
        /// its statement fail silently.
        /// </summary>
        public static void criIdxAutom()
        {
            utils.inicParada("AGUARDE, verificando os Índices...");
            Metadata objMeta = new Metadata(Banco);
            Indice[] todIdx = getAllIdx();
            IDbCommand objCommand;
            foreach (Indice obj in todIdx)
            {
                if (utils.cancParada(todIdx.Length, true))
                    break;
                Conn.Close();
                Conn.Open();
                objCommand = ObjConexao.getCommand();
                objCommand.Connection = Conn;
                objCommand.CommandText = objMeta.getSQLIDx(obj).Replace("'", "\"");
                try
                {
                    if (Conn.State != ConnectionState.Open)
                        Conn.Open();
                    objCommand.ExecuteNonQuery();
                    objCommand = null;
                }
                catch { }
            }
            objMeta = null;
            todIdx = null;
            objCommand = null;
            utils.finalParada();
        }

        /// <summary>
        /// versAnter 0 means nothing runs. Otherwise every statement from the chosen list whose
        /// Versao is greater than versAnter runs, so with versAnter 3200 a statement at 3200 is
        /// skipped and one at 3201 runs. antTbl picks getInstAnter instead of getInstAtt(exBco).
        /// </summary>
        public static void execSQLAtt(int versAnter, ExecBanco exBco, bool antTbl)
        {
            if (versAnter == 0)
                return;
            utils.inicParada("AGUARDE, executando instruções SQL...");
            InstSQLAtt[] todSQLAtt;
            if (antTbl)
                todSQLAtt = getInstAnter();
            else
                todSQLAtt = getInstAtt(exBco);
            string msgErro = "";
            bool anterComMsgErr = exBco.ComMsgErro;
            // Error messages from alterBD are turned off during the batch, and the caller's
            // setting is restored afterwards.
            exBco.ComMsgErro = false;
            foreach (InstSQLAtt obj in todSQLAtt)
            {
                if (obj.Versao > versAnter)
                    exBco.alterBD(obj.Sql, ref msgErro);
            }
            exBco.ComMsgErro = anterComMsgErr;
            utils.finalParada();

            // Only databases coming from a version below 3239 get the TPPRE_RESUM backfill below.
            // Any exception inside it is caught and ignored.
            if(versAnter < 3239)
            {
                try
                {
                    string scriptSql = "select count(RF.CODIG_VINCU) as QTDE from RESUMO_FOLHA RF where RF.TPPRE_RESUM is null and RF.CODIG_VINCU not like 'REC%'";
                    DataSet tblTemp = ObjConexao.getDataSet(scriptSql, ref Conn);
                    if (tblTemp.Tables[0].Rows.Count > 0)
                    {
                        int NrReg = 0;
                        int.TryParse(tblTemp.Tables[0].Rows[0][0].ToString(),out NrReg);
                        // The backfill runs only when between 1 and 49,999 summary rows are
                        // pending; zero or larger counts skip it.
                        if (NrReg > 0 && NrReg < 50000)
                        {
                            utils.inicParada("AGUARDE, concluindo a a atualização...");
                            // Grouping gives one row per bond and its pension type, so each bond
                            // is updated once.
                            scriptSql = "select RF.CODIG_VINCU, SV.TPPRE_VINCU from RESUMO_FOLHA RF join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU where RF.TPPRE_RESUM is null and RF.CODIG_VINCU not like 'REC%' group by RF.CODIG_VINCU, SV.TPPRE_VINCU";
                            tblTemp.Dispose();
                            tblTemp = ObjConexao.getDataSet(scriptSql, ref Conn);
                            foreach(DataRow objRow in tblTemp.Tables[0].Rows)
                            {
                                // The cancel result is not checked, so this loop always runs to
                                // the end.
                                utils.cancParada(tblTemp.Tables[0].Rows.Count, false);
                                // A bond with a blank pension type gets "1".
                                string TpPrev = "1";
                                if (!objRow["TPPRE_VINCU"].ToString().Trim().Equals(""))
                                    TpPrev = objRow["TPPRE_VINCU"].ToString().Trim();
                                // The update matches on the bond code alone, so every summary row
                                // of that bond gets the value, not only the null ones.
                                scriptSql = "update RESUMO_FOLHA RF set RF.TPPRE_RESUM = '" + TpPrev.Replace("'", "''")  + "' where RF.CODIG_VINCU = '" + objRow["CODIG_VINCU"].ToString().Replace("'", "''") + "'";
                                exBco.alterBD(scriptSql);
                            }
                            utils.finalParada();
                        }
                    }
                    tblTemp.Dispose();
                    tblTemp = null;
                }
                catch { }
            }
        }
    }
}
