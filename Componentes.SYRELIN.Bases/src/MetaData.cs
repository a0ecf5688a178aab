/*
 * Turns the persistence classes' field definitions into DDL text for the engine picked at
 * construction, and reads table and column metadata back from a live connection. getTipCpo maps
 * each field's runtime type to a column type. getSQLCriTbl and getSQLAltCpo build on that mapping,
 * and gerScript writes one CREATE TABLE per class returned by Folha.classes.infoBD.getAllClassBD
 * into a file the user picks. getSQLFK and getSQLIDx only join name lists into constraint and
 * index statements. getTBLBanco and getCposTbl open or reuse an IDbConnection and return
 * DataTables describing what exists in the database.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Componentes.SYRELIN.Bases;
using FirebirdSql.Data.FirebirdClient;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.SqlTypes;
using System.Data;
using Npgsql;
using System.IO;
using MySql.Data.MySqlClient;

namespace Componentes.SYRELIN.Bases
{
//----------------------
// Classe utilitária para operações de 
//  banco de dados SYRELIN
//----------------------
    public class Metadata//classe Metadata
    {
        /// <summary>
        /// Set once in the constructor and read by every method to pick a dialect branch; an engine
        /// a method has no branch for gets an empty string or an empty DataTable.
        /// </summary>
        private Conexao.Banco FBanco;
//--------------------------------------------
// Construtor da classe
//--------------------------------------------
        public Metadata(Conexao.Banco banco)
        {
            this.FBanco = banco;

        }
//----------------------
// Função que retorna o texto para criação
//  de um campo no banco de dados
// Parâmetros: SYRELINField[tipo de campo no SYRELIN]
//----------------------
        public string getTipCpo(SYRELINField campo)
        {
            // Stays empty when the engine has no branch here (Access, for example) or the field's
            // runtime type is not one of the listed names.
            string retorno = ""; 
            
            //verifica o banco
            if (FBanco == Conexao.Banco.Firebird)//se for Firebird
            {
                //verifica o tipo do campo
                switch (campo.GetType().ToString())
                {
                    // Matching is on the full runtime type name, so only these exact classes map.
                    // TamField is concatenated straight after the keyword with no space or
                    // parentheses, so it appears exactly as it renders; if it renders as "(10)"
                    // the result is "CHAR(10)".
                    case "Componentes.SYRELIN.Bases.CharSYRELINField":
                        retorno = "CHAR" + campo.TamField;
                        break;
                    case "Componentes.SYRELIN.Bases.StrSYRELINField":
                        retorno = "VARCHAR" + campo.TamField;
                        break;
                    case "Componentes.SYRELIN.Bases.DateTimeSYRELINField":
                        retorno = "DATE";
                        break;
                    case "Componentes.SYRELIN.Bases.TimeSYRELINField":
                        retorno = "TIME";
                        break;
                    case "Componentes.SYRELIN.Bases.DoubSYRELINField":
                        retorno = "NUMERIC" + campo.TamField;
                        break;
                    case "Componentes.SYRELIN.Bases.IntSYRELINField":
                        retorno = "INTEGER";
                        break;
                    case "Componentes.SYRELIN.Bases.BinSYRELINField":
                        // Firebird stores binary fields as sub type 0 blobs with segment size 80.
                        retorno = "BLOB SUB_TYPE 0 SEGMENT SIZE 80";
                        break;                                                                          
                }
            }
            else if (FBanco == Conexao.Banco.PostgreSql)
            {//se for PostgreSql
                //verifica o tipo do campo
                switch (campo.GetType().ToString())
                {
                    case "Componentes.SYRELIN.Bases.CharSYRELINField":
                        retorno = "character" + campo.TamField;
                        break;
                    case "Componentes.SYRELIN.Bases.StrSYRELINField":
                        retorno = "character varying" + campo.TamField;
                        break;
                    case "Componentes.SYRELIN.Bases.DateTimeSYRELINField":
                        retorno = "date";
                        break;
                    case "Componentes.SYRELIN.Bases.TimeSYRELINField":
                        retorno = "time without time zone";
                        break;
                    case "Componentes.SYRELIN.Bases.DoubSYRELINField":
                        retorno = "numeric" + campo.TamField;
                        break;
                    case "Componentes.SYRELIN.Bases.IntSYRELINField":
                        retorno = "integer";
                        break;
                    case "Componentes.SYRELIN.Bases.BinSYRELINField":
                        retorno = "bytea";
                        break;
                }
            }
            else if (FBanco == Conexao.Banco.MySQL)
            {//se for MySQL
                //verifica o tipo do campo
                switch (campo.GetType().ToString())
                {
                    // On MySQL fixed-width char fields are also created as VARCHAR, so both field
                    // kinds produce the same column type.
                    case "Componentes.SYRELIN.Bases.CharSYRELINField":
                        retorno = "VARCHAR" + campo.TamField;
                        break;
                    case "Componentes.SYRELIN.Bases.StrSYRELINField":
                        retorno = "VARCHAR" + campo.TamField;
                        break;
                    case "Componentes.SYRELIN.Bases.DateTimeSYRELINField":
                        retorno = "DATE";
                        break;
                    case "Componentes.SYRELIN.Bases.TimeSYRELINField":
                        // MySQL maps time fields to DATETIME rather than TIME.
                        retorno = "DATETIME";
                        break;
                    case "Componentes.SYRELIN.Bases.DoubSYRELINField":
                        retorno = "DOUBLE" + campo.TamField;
                        break;
                    case "Componentes.SYRELIN.Bases.IntSYRELINField":
                        // Integers get a fixed INT(11) with no size taken from the field.
                        retorno = "INT(11)";
                        break;
                    case "Componentes.SYRELIN.Bases.BinSYRELINField":
                        retorno = "LONGBLOB";
                        break;
                }
            }
            else if (FBanco == Conexao.Banco.Oracle)
            {//se for Oracle
                //verifica o tipo do campo
                switch (campo.GetType().ToString())
                {
                    case "Componentes.SYRELIN.Bases.CharSYRELINField":
                        retorno = "CHAR" + campo.TamField;
                        break;
                    case "Componentes.SYRELIN.Bases.StrSYRELINField":
                        retorno = "VARCHAR2" + campo.TamField;
                        break;
                    case "Componentes.SYRELIN.Bases.DateTimeSYRELINField":
                        retorno = "DATE";
                        break;
                    case "Componentes.SYRELIN.Bases.TimeSYRELINField":
                        // Oracle has no plain time type here, so time fields become TIMESTAMP.
                        retorno = "TIMESTAMP";
                        break;
                    case "Componentes.SYRELIN.Bases.DoubSYRELINField":
                        retorno = "NUMBER" + campo.TamField;
                        break;
                    case "Componentes.SYRELIN.Bases.IntSYRELINField":
                        // Oracle integers are NUMBER with 11 digits.
                        retorno = "NUMBER(11)";
                        break;
                    case "Componentes.SYRELIN.Bases.BinSYRELINField":
                        retorno = "BLOB";
                        break;
                } 
            }
            else if (FBanco == Conexao.Banco.SqlServer)
            {//se for SqlServer
                // SQL Server uses the Unicode nchar/nvarchar types for text fields.
                switch (campo.GetType().ToString())
                {
                    case "Componentes.SYRELIN.Bases.CharSYRELINField":
                        retorno = "nchar" + campo.TamField;
                        break;
                    case "Componentes.SYRELIN.Bases.StrSYRELINField":
                        retorno = "nvarchar" + campo.TamField;
                        break;
                    case "Componentes.SYRELIN.Bases.DateTimeSYRELINField":
                        retorno = "datetime";
                        break;
                    case "Componentes.SYRELIN.Bases.TimeSYRELINField":
                        retorno = "time";
                        break;
                    case "Componentes.SYRELIN.Bases.DoubSYRELINField":
                        retorno = "numeric" + campo.TamField;
                        break;
                    case "Componentes.SYRELIN.Bases.IntSYRELINField":
                        retorno = "int";
                        break;
                    case "Componentes.SYRELIN.Bases.BinSYRELINField":
                        retorno = "image";
                        break;
                }
            }
            // Returns the type text, or "" when nothing matched.
            return retorno;

        }
//----------------------
// Função que retorna o comando para criação
//  de uma tabela no banco de dados
// Parâmetros: SYRELINClassBD[classe de persistência]
//----------------------
        public string getSQLCriTbl(SYRELINClassBD obj, string nomTabela)
        {
            // Only the lowercasing depends on these two conditions: MySQL with coloTblMinusc true
            // for the connection. The rest of the method always runs.
            if (Funcao.coloTblMinusc(obj.ExecBco.ObjConexao))
                if (FBanco == Conexao.Banco.MySQL)
                    nomTabela = nomTabela.ToLower(); ;

                // Each matching column is appended followed by ", "; the last separator is cut
                // after the loop.
                string retorno = "CREATE TABLE " + nomTabela + " (";
                string campo = "";
                string pk = "";

                //percorre os campos
                foreach (Componentes.SYRELIN.Bases.SYRELINField cpo in obj.Campos)
                {
                    // Case-insensitive filter, so only fields of obj whose NomTable equals
                    // nomTabela become columns; fields of other tables in the same class are
                    // skipped.
                    if (cpo.NomTable.ToUpper().Equals(nomTabela.ToUpper()))
                    {
                        // Column text is the field name, a space, then getTipCpo's result, which
                        // may be empty for unmapped types.
                        campo = cpo.NomField + " " + this.getTipCpo(cpo);

                        //verifica se é chave primária
                        if (cpo.isChavPrim)
                        {
                            // Key columns get NOT NULL and are collected, in field order, for the
                            // PRIMARY KEY clause.
                            campo = campo + " NOT NULL";
                            pk = pk + cpo.NomField + ", ";
                        }
                        // If no field matches, removing two characters strips " (" and the result
                        // ends up as "CREATE TABLE name)".
                        retorno = retorno + campo + ", ";
                    }
                }
                //retira a última vírgula
                retorno = retorno.Remove(retorno.Length - 2);

                //verifica as chave primária
                if (pk.Length > 0)
                {
                    // Example on Firebird: ID integer key and NOME string with TamField "(50)"
                    // give "CREATE TABLE CLI (ID INTEGER NOT NULL, NOME VARCHAR(50), PRIMARY KEY
                    // (ID))".
                    pk = pk.Remove(pk.Length - 2);
                    retorno = retorno + ", PRIMARY KEY (" + pk + ")";
                }
                retorno = retorno + ")";

            //retorna o texto com o comando
            return retorno;

        }
//----------------------
// Função que retorna o comando para alteração
//  de um campo no banco de dados
// Parâmetros: SYRELINField[campo], string
//----------------------
        public string getSQLAltCpo(SYRELINField cpo, string nomTabela)
        {
            // Stays empty for any engine without a statement below.
            string retorno = "";

            // For MySQL only the table name is lowercased and no statement is built, so the result
            // is "".
            switch (this.FBanco)
            {
                case Conexao.Banco.MySQL:
                    nomTabela = nomTabela.ToLower();
                    break;
                case Conexao.Banco.Firebird:
                    // Firebird and PostgreSQL share the "ALTER name TYPE type" form.
                    retorno = "ALTER TABLE " + nomTabela + " ALTER " + 
                            cpo.NomField.ToString() + " TYPE " + this.getTipCpo(cpo);
                    break;
                case Conexao.Banco.PostgreSql:
                    retorno = "ALTER TABLE " + nomTabela + " ALTER " + 
                            cpo.NomField.ToString() + " TYPE " + this.getTipCpo(cpo);
                    break;
                case Conexao.Banco.Oracle:
                    // Oracle wraps the column and its new type in "modify (...)".
                    retorno = "alter table " + nomTabela + " modify (" + 
                        cpo.NomField.ToString() + " " + this.getTipCpo(cpo) + ")";
                    break;
                case Conexao.Banco.SqlServer:
                    // SQL Server uses "alter column" followed by the new type, with no TYPE
                    // keyword.
                    retorno = "alter table " + nomTabela + " alter column " +
                        cpo.NomField.ToString() + " " + this.getTipCpo(cpo);
                    break;
            }

            return retorno;

        }

//----------------------
// Função que retorna o comando para criação
//  de constraints
// Parâmetros: ForeignK[chave estrangeira]
//----------------------
        public string getSQLFK(ForeignK fk)
        {
            // Both column lists are joined with ", " and the trailing separator cut; an empty list
            // makes Remove throw ArgumentOutOfRangeException.
            string retorno = "";
            string cposOrig = "", cpoRef = "";

            //cria a string dos campos de origem
            foreach (string s in fk.CpoOrig)
                cposOrig = cposOrig + s + ", ";
            // For origin columns A and B this yields "A, B".
            cposOrig = cposOrig.Remove(cposOrig.Length - 2);

            //cria a string dos campos de referencia
            foreach (string s in fk.CpoRef)
                cpoRef = cpoRef + s + ", ";
            cpoRef = cpoRef.Remove(cpoRef.Length - 2);

            switch (this.FBanco)
            {
                // All branches emit the same ALTER TABLE ... ADD CONSTRAINT ... FOREIGN KEY ...
                // REFERENCES text; they differ only in lowercasing and in which action clauses are
                // added.
                case Conexao.Banco.MySQL:
                    // The lowercase name is written back into fk itself, so the caller's object
                    // keeps it; TblRef is left as given.
                    fk.TblOrig = fk.TblOrig.ToLower();
                    retorno = "ALTER TABLE " + fk.TblOrig + " ADD CONSTRAINT " +
                        fk.Nome + " FOREIGN KEY (" + cposOrig + ")" +
                        " REFERENCES " + fk.TblRef + " (" + cpoRef + ")";
                    // OnDelete and OnUpdate are appended verbatim after a space, so they must hold
                    // the complete clause text.
                    if (!fk.OnDelete.Equals("")) retorno = retorno + " " + fk.OnDelete;
                    if (!fk.OnUpdate.Equals("")) retorno = retorno + " " + fk.OnUpdate;
                    break;

                case Conexao.Banco.Firebird:
                    retorno = "ALTER TABLE " + fk.TblOrig + " ADD CONSTRAINT " +
                        fk.Nome + " FOREIGN KEY (" + cposOrig + ")" +
                        " REFERENCES " + fk.TblRef + " (" + cpoRef + ")";
                    if (!fk.OnDelete.Equals("")) retorno = retorno + " " + fk.OnDelete;
                    if (!fk.OnUpdate.Equals("")) retorno = retorno + " " + fk.OnUpdate;
                    break;

                case Conexao.Banco.PostgreSql:
                    retorno = "ALTER TABLE " + fk.TblOrig + " ADD CONSTRAINT " +
                        fk.Nome + " FOREIGN KEY (" + cposOrig + ")" +
                        " REFERENCES " + fk.TblRef + " (" + cpoRef + ")";
                    if (!fk.OnDelete.Equals("")) retorno = retorno + " " + fk.OnDelete;
                    if (!fk.OnUpdate.Equals("")) retorno = retorno + " " + fk.OnUpdate;
                    break;

                case Conexao.Banco.Oracle:
                    retorno = "ALTER TABLE " + fk.TblOrig + " ADD CONSTRAINT " +
                        fk.Nome + " FOREIGN KEY (" + cposOrig + ")" +
                        " REFERENCES " + fk.TblRef + " (" + cpoRef + ")";
                    // The Oracle branch adds only OnDelete; OnUpdate is never appended.
                    if (!fk.OnDelete.Equals("")) retorno = retorno + " " + fk.OnDelete;
                    break;

                case Conexao.Banco.SqlServer:
                    retorno = "ALTER TABLE " + fk.TblOrig + " ADD CONSTRAINT " +
                        fk.Nome + " FOREIGN KEY (" + cposOrig + ")" +
                        " REFERENCES " + fk.TblRef + " (" + cpoRef + ")";
                    if (!fk.OnDelete.Equals("")) retorno = retorno + " " + fk.OnDelete;
                    if (!fk.OnUpdate.Equals("")) retorno = retorno + " " + fk.OnUpdate;
                    break;

            }

            return retorno;

        }
//----------------------
// Função que retorna o comando para criação
//  de indices
// Parâmetros: Indice[indice]
//----------------------
        public string getSQLIDx(Indice idx)
        {
            // Index columns are joined with ", " the same way as foreign key columns, with the
            // same exception on an empty list.
            string retorno = "";
            string strCpos = "";

            //cria a string dos campos de origem
            foreach (string s in  idx.Campo)
                strCpos = strCpos + s + ", ";
            strCpos = strCpos.Remove(strCpos.Length - 2);

            // Every engine branch builds the identical CREATE INDEX text; Access has no branch and
            // gets "".
            switch (this.FBanco)
            {
                case Conexao.Banco.MySQL:
                    retorno = "CREATE INDEX " + idx.Nome + " ON " + idx.Tabela + " (" + strCpos + ")";
                    break;

                case Conexao.Banco.Firebird:
                    retorno = "CREATE INDEX " + idx.Nome + " ON " + idx.Tabela + " (" + strCpos + ")";
                    break;

                case Conexao.Banco.PostgreSql:
                    retorno = "CREATE INDEX " + idx.Nome + " ON " + idx.Tabela + " (" + strCpos + ")";
                    break;

                case Conexao.Banco.Oracle:
                    retorno = "CREATE INDEX " + idx.Nome + " ON " + idx.Tabela + " (" + strCpos + ")";
                    break;

                case Conexao.Banco.SqlServer:
                    retorno = "CREATE INDEX " + idx.Nome + " ON " + idx.Tabela + " (" + strCpos + ")";
                    break;
            }

            return retorno;

        }

//----------------------
// Função que gera o script de um banco de dados
//  de acordo com as classes
// Parâmetros: nenhum
//----------------------
        public void gerScript()
        {

            //pega o arquivo que deve ser criado
            SaveFileDialog arq = new SaveFileDialog();
            // Default file name shown in the save dialog.
            arq.FileName = "script.sql";//nome default, que pode ser alterado pelo usuário

            // If the dialog is cancelled, nothing is written. The file is overwritten and encoded
            // as ASCII, so any non-ASCII character in names becomes '?'.
            if (arq.ShowDialog() == DialogResult.OK) {
                //abre o arquivo selecionado
                StreamWriter std = new StreamWriter(arq.FileName, false, System.Text.Encoding.ASCII);
                // Each class contributes one statement for the table named by its first field, so
                // fields of that class mapped to other tables are filtered out by getSQLCriTbl.
                SYRELINClassBD[] classes = Folha.classes.infoBD.getAllClassBD();

                //percorre as classes
                foreach (SYRELINClassBD obj in classes)
                {
                    //escreve o script de criação da tabela
                    std.WriteLine(this.getSQLCriTbl(obj, obj.Campos[0].NomTable));
                    // A blank line separates consecutive statements in the script.
                    std.WriteLine("");
                    
                }

                // Closing flushes the buffered text to disk; the writer is not closed if an
                // exception is thrown earlier.
                std.Close();
                std = null;
                classes = null;
            }

            arq = null;

        }

        //-------------------
        // Função que retorna as tabelas que existem no
        //  banco de dados
        //-------------------
        public DataTable getTBLBanco(Conexao objConexao, IDbConnection conexao)
        {
            // tbls is the result: most branches fill a single TABLE_NAME column, while PostgreSQL
            // and Oracle return the provider's full schema table instead.
            DataTable dados, tbls=new DataTable();

            //conecta ao banco
            if (conexao.State != ConnectionState.Open)
            {
                // The connection is opened only if it is not already open and is left open
                // afterwards for the caller.
                try
                {
                    conexao.Open();
                }
                catch (Exception e)
                {
                    MessageBox.Show("Erro ao tentar conectar ao Banco de Dados!!! " + e.Message,
                                    "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // A failed open shows the error and returns null, so callers must check for
                    // null.
                    return null;
                }//fim catch
            }//fim if

            //busca os dados de acordo com o banco
            switch (this.FBanco)
            {
                case Conexao.Banco.MySQL:
                    // SHOW TABLES lists one table per row in column 0; names are uppercased only
                    // in this branch.
                    IDataReader dr = objConexao.getDR("SHOW TABLES", ref conexao);

                    //cria a coluna na tabela
                    tbls.Columns.Add("TABLE_NAME");

                    DataRow linha;
                    while (dr.Read())
                    {
                        linha = tbls.NewRow();
                        linha["TABLE_NAME"] = dr[0].ToString().ToUpper();
                        tbls.Rows.Add(linha);
                    }
                    
                    dr.Close();
                    dr = null;
                    linha = null;
                    break;

                case Conexao.Banco.Firebird:
                    dados = new DataTable();
                    dados = ((FbConnection)conexao).GetSchema("Tables");

                    //cria a coluna na tabela
                    tbls.Columns.Add("TABLE_NAME");
                    // Firebird's schema rows are kept only when TABLE_TYPE is TABLE.
                    foreach (DataRow lin in dados.Rows)
                        if (lin["TABLE_TYPE"].ToString().ToUpper().Equals("TABLE"))
                            tbls.Rows.Add(lin["TABLE_NAME"].ToString());

                    dados.Dispose();
                    dados = null;
                    break;

                case Conexao.Banco.PostgreSql:
                    // PostgreSQL's schema table is returned as-is, with no TABLE_TYPE filtering
                    // and the provider's own columns.
                    tbls = ((NpgsqlConnection)conexao).GetSchema("Tables");
                    break;

                case Conexao.Banco.Oracle:
                    // Oracle's schema table is also returned unfiltered.
                    tbls = ((OracleConnection)conexao).GetSchema("Tables");
                    break;

                case Conexao.Banco.SqlServer:
                    dados = new DataTable();
                    dados = ((SqlConnection)conexao).GetSchema("Tables");

                    //percorre os dados
                    tbls.Columns.Add("TABLE_NAME");
                    // SQL Server reports ordinary tables as BASE TABLE, so views are left out.
                    foreach(DataRow lin in dados.Rows)
                        if(lin["TABLE_TYPE"].ToString().ToUpper().Equals("BASE TABLE"))
                            tbls.Rows.Add(lin["TABLE_NAME"].ToString());

                    dados.Dispose();
                    dados = null;
                    break;

                case Conexao.Banco.Access:
                    dados = new DataTable();
                    // Access schema comes from OLE DB; keeping TABLE rows leaves out views and
                    // system tables.
                    dados = ((OleDbConnection)conexao).GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                    
                    //cria a coluna na tabela
                    tbls.Columns.Add("TABLE_NAME");
                    foreach (DataRow lin in dados.Rows)
                        if(lin["TABLE_TYPE"].ToString().ToUpper().Equals("TABLE"))
                            tbls.Rows.Add(lin["TABLE_NAME"].ToString());

                    dados.Dispose();
                    dados = null;
                    break;
            }
           
            // An engine without a case returns an empty DataTable with no columns.
            return tbls;

        }//fim getTBLBanco

        //---------------------------
        // Função que retorna os campos de uma tabela
        //---------------------------
        public DataTable getCposTbl(Conexao objConexao, IDbConnection conexao, SYRELINClassBD obj)
        {
            // Stays an empty table if anything below throws before the schema is assigned.
            DataTable retorno = new DataTable();
            try
            {
                //monta o script
                string where = " where ";
                // The table name comes from the class's first field, as in gerScript.
                string sql = "select * from " + obj.Campos[0].NomTable;

                //percorre os campos da chave adiciona no where
                foreach (SYRELINField c in obj.Campos)
                    if (c.isChavPrim) where = where + c.NomField + " is null and ";

                // Cuts the trailing "and " from the where text. With key ID the query becomes
                // "select * from CLI where ID is null ", which should return no rows but still
                // carries the column layout.
                sql = sql + where.Substring(0, where.Length - 4);

                //consulta com a condição
                IDataReader dr = objConexao.getDR(sql, ref conexao);
                // If the filtered query gives no reader, the query is retried without the
                // condition.
                if (dr == null)
                    dr = objConexao.getDR("select * from " + obj.Campos[0].NomTable, ref conexao);

                //carrega o data table
                retorno = dr.GetSchemaTable();
                // Only the schema table is kept; the reader is closed as soon as it has been read.
                dr.Close();

                dr = null;
            }
            catch (Exception)
            {

            }
            

            // The schema table has one row per column, not the table's data; any exception is
            // swallowed, so callers cannot tell a failure from a table with no columns.
            return retorno;

        }
//----------------------
    }
//----------------------
}
