/*
 * Caches query results in memory under a name, so that repeated requests for the same name skip
 * the database. On the first request for a name, getDsBdOuMemor runs the SQL, copies the first
 * table's column names and each row's values as text into an RpmSimpTbl, and stores it in
 * Ftabelas. Later requests rebuild a DataSet from those strings and ignore the sql argument.
 * limpaTudo empties the cache. The static helpers find or remove a row in a given table by
 * matching one column's text value.
 */
using Componentes.SYRELIN.Bases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Folha.classes
{
    /// <summary>
    /// Holds one row as parallel arrays: valores[i] is the text of the column named colunas[i], and
    /// getDsBdOuMemor fills both arrays with the same length.
    /// </summary>
    public class RpmSimpDataRow
    {
        public string[] colunas;
        public string[] valores;

        public RpmSimpDataRow()
        {
        }
    }
    /// <summary>
    /// One cached result set, found by Nome; colunas keeps the column order used when a DataSet is
    /// rebuilt from Rows.
    /// </summary>
    public class RpmSimpTbl : List<RpmSimpTbl>
    {
        public string[] colunas;        
        public string Nome = "";
        public List<RpmSimpDataRow> Rows = new List<RpmSimpDataRow>();               
   }    
    public class RpmSimpDataset
    {
        public string Nome = "";
        /// <summary>
        /// Cache for this instance only; names are matched by exact, case-sensitive string
        /// equality.
        /// </summary>
        private List<RpmSimpTbl> Ftabelas = new List<RpmSimpTbl>();

        public RpmSimpDataset(string nome)
        {
            Nome = nome;
        }
        /// <summary>
        /// Returns the first cached table whose Nome equals nomTblMemor, or null when none does.
        /// </summary>
        private RpmSimpTbl getRpmTbl(string nomTblMem)
        {
            return Ftabelas.Find(RpmSimpTbl => RpmSimpTbl.Nome.Equals(nomTblMem));
        }
        /// <summary>
        /// Returns a DataSet for nomTblMemor, from the database on a cache miss or from cached
        /// strings on a hit.
        /// </summary>
        public DataSet getDsBdOuMemor(string nomTblMemor, string sql)
        {
            DataSet ds; 
            RpmSimpTbl tbl = getRpmTbl(nomTblMemor);
            if (tbl == null)
            {
                tbl = new RpmSimpTbl();
                tbl.Nome = nomTblMemor;
                // The database is queried only on a miss, and only Tables[0] of the result is
                // copied into the cache.
                ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                                
                tbl.colunas = new string[ds.Tables[0].Columns.Count];
                for (int i = 0; i < ds.Tables[0].Columns.Count; i++) tbl.colunas[i] = ds.Tables[0].Columns[i].ColumnName;
                RpmSimpDataRow rm;
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    rm = new RpmSimpDataRow();
                    rm.colunas = new string[ds.Tables[0].Columns.Count];
                    rm.valores = new string[ds.Tables[0].Columns.Count];
                    for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                    {
                        rm.colunas[i] = ds.Tables[0].Columns[i].ColumnName;
                        // Values are kept through ToString, so DBNull becomes "" and numbers and
                        // dates become text; later cache hits return these strings, not the
                        // original types.
                        rm.valores[i] = r[ds.Tables[0].Columns[i].ColumnName].ToString();
                    }
                    tbl.Rows.Add(rm);
                    rm = null;
                }
                // The table is added only after all rows are copied, so a failing query or copy
                // leaves nothing cached under this name.
                Ftabelas.Add(tbl);
            }
            else
            {
                // Cache hit: sql is not run, and the table is named after nomTblMemor; columns
                // added only by name get the string type.
                ds = new DataSet();
                ds.Tables.Add(nomTblMemor);
                for (int i = 0; i < tbl.colunas.Length; i++) ds.Tables[0].Columns.Add(tbl.colunas[i]);
                DataRow rw;
                for (int i = 0; i < tbl.Rows.Count; i++)
                {
                    rw = ds.Tables[0].NewRow();
                    for (int c = 0; c < ds.Tables[0].Columns.Count; c++)
                        rw[c] = tbl.Rows[i].valores[c];
                    ds.Tables[0].Rows.Add(rw);
                }
            }
            tbl = null;
            return ds;
        }
        public void limpaTudo()
        {
            // After this, every name is a miss again and the next getDsBdOuMemor call queries the
            // database.
            Ftabelas.Clear();
        }
        /// <summary>
        /// Returns null for a null table, when no row has nomCol, or when no value in that column
        /// equals valCpo.
        /// </summary>
        public static RpmSimpDataRow getLinhTblRPM(RpmSimpTbl tbl, string nomCol, string valCpo)
        {
            if (tbl == null) return null;
            RpmSimpDataRow r = null;
            // Matches a row whose columns include nomCol and whose value in nomCol equals valCpo.
            // The first such row is returned, or null.
            List<RpmSimpDataRow> rm1 = tbl.Rows.FindAll(RpmSimpDataRow => RpmSimpDataRow.colunas.Contains(nomCol)); if (rm1.Count > 0) r = rm1.Find(RpmSimpDataRow => RpmSimpDataRow.valores[Array.IndexOf(RpmSimpDataRow.colunas, nomCol)] == valCpo);
            return r;
        }
        /// <summary>
        /// Returns true only when a matching row was found and removed; a null table or no match
        /// gives false.
        /// </summary>
        public static bool excLinhTblRPM(RpmSimpTbl tbl, string nomColChav, string vlrChave)
        {
            bool ret = false;
            RpmSimpDataRow r = getLinhTblRPM(tbl, nomColChav, vlrChave);
            if (r != null) { 
                try
                {
                    tbl.Rows.Remove(r);
                    ret = true;
                }
                catch
                {
                    ret = false;
                }
            }
            return ret;
        }
    }    
}
