/*
 * Stores a personal document template in table MODEL_PERSO, with the template bytes in ModelDc,
 * and fills it with data; it also converts DataTables to and from spreadsheet, CSV, XML and DBF
 * files. Most public merge methods build or receive a data table, write it as MalaDiretaN.xls
 * through getExcelTbl, call getfsWord to write the template bytes under the startup folder, close
 * the stream it returns and finish in abreMalaDir. abreMalaDir then does one of three things: it
 * opens the document as is, it replaces <FIELD> markers through wordIndividual and the two
 * LocalSubst methods, or it runs a Word mail merge against the spreadsheet. The instance fields
 * CodigVincu, FAbrEAguar and SoSalvaArq steer that path and must be set before the call. The
 * static FEhRTF is written by getfsWord and read by abreMalaDir, so getfsWord must run first for
 * the same model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Data.Odbc;
using System.Data.OleDb;
using Componentes.SYRELIN.Bases;
using System.Collections;
using Microsoft.Office.Interop.Word;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
using Folha.forms;
using Folha.classes;
using comum;

namespace Folha
{
    public partial class ModelPers : SYRELINClassBD
    {
        /// <summary>
        /// Per-field case rules (CAMPO_MODEL, CONFI_MODEL) that exibMaladirPadr loads for the
        /// current model key. The Word LocalSubst reads them. exibMaladirPadr disposes them and
        /// sets the field back to null in its finally, so the rules exist only during that call.
        /// </summary>
        private DataSet FdsModConf = null;
        /// <summary>
        /// Each field is created with the table name only. atualCampos gives each one its column
        /// name afterwards, so the constructor must run it before any query uses these fields.
        /// </summary>
        private IntSYRELINField chavMod = new IntSYRELINField("MODEL_PERSO");
        private IntSYRELINField tpModel = new IntSYRELINField("MODEL_PERSO");
        private StrSYRELINField descr = new StrSYRELINField("MODEL_PERSO", "(50)");
        /// <summary>
        /// Raw bytes of the stored template. getExtensao reads them to choose doc, xml or rtf, and
        /// for RTF mail-merge templates getfsWord rewrites them in place with the new data-source
        /// path.
        /// </summary>
        private BinSYRELINField modelDc = new BinSYRELINField("MODEL_PERSO");
        private CharSYRELINField ehSubsDirec = new CharSYRELINField("MODEL_PERSO");
        private IntSYRELINField chavFiltr = new IntSYRELINField("MODEL_PERSO");
        /// <summary>
        /// Path of the last template file written by getfsWord, including the folder and the
        /// extension chosen by getExtensao.
        /// </summary>
        public String pathArqWord = "";
        /// <summary>
        /// Link key whose data fills the &lt;FIELD&gt; markers in exibMaladirPadr. When it is
        /// empty, addCpoSubsPadr and addCpoTempServ return at once and exibMaladirPadr builds no
        /// substitution list.
        /// </summary>
        public String CodigVincu = "";
        /// <summary>
        /// When true, abreMalaDir opens the finished document with utils.abreArqEAgu instead of
        /// opening it directly or running the Word merge.
        /// </summary>
        public Boolean FAbrEAguar = false;
        /// <summary>
        /// When true, abreMalaDir returns at once. The template and spreadsheet files stay on disk,
        /// but no marker is replaced and nothing is opened.
        /// </summary>
        public Boolean SoSalvaArq = false;
        /// <summary>
        /// Static, so it is shared by every instance. getfsWord resets it on each call and sets it
        /// for RTF merge templates; abreMalaDir reads it afterwards to decide whether to open the
        /// document directly.
        /// </summary>
        private static Boolean FEhRTF = false;
        /// <summary>
        /// When not MinValue, addCposExtras prices the post at this date instead of the admission
        /// date. Being static, it applies to every later call until it is set back to MinValue.
        /// </summary>
        public static DateTime DtVlrCarg = DateTime.MinValue;

        #region " Funções-Procedures "
        /// <summary>
        /// Uses infoBD.ObjConeLog with ConnLog when ConnLog is set, otherwise ObjConexao with Conn,
        /// and then names the columns.
        /// </summary>
        public ModelPers()
        {
            if (infoBD.ConnLog == null)
                ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            else
                ExecBco = new ExecBanco(infoBD.ObjConeLog, ref infoBD.ConnLog);
            atualCampos();
        }

        /// <summary>
        /// Maps each field to its column, marks CHAVE_MODEL as the primary key and hands the array
        /// to the base class as Campos, in this order.
        /// </summary>
        private void atualCampos()
        {
            ChavMod.NomField = "CHAVE_MODEL";
            ChavMod.isChavPrim = true;
            Descr.NomField = "DESCR_MODEL";
            TpModel.NomField = "TIPO_MODEL";
            EhSubsDirec.NomField = "SUBST_WORD";
            ModelDc.NomField = "MODEL_MODEL";
            ChavFiltr.NomField = "FILTR_MODEL";
            SYRELINField[] c = { ChavMod, Descr, TpModel, EhSubsDirec, ModelDc, ChavFiltr };
            this.Campos = c;
            c = null;
        }

        /// <summary>
        /// Delegates the query to classes.Consulta and passes the extra where text unchanged.
        /// </summary>
        public override void Consultar(string wherAux)
        {
            classes.Consulta c = new classes.Consulta(this);
            c.WherAux = wherAux;
            c.getConsulta();
            c = null;
        }

        /// <summary>
        /// Releases a COM reference with Marshal.ReleaseComObject and then forces a garbage
        /// collection; null is ignored. Objects that are not COM objects, such as the lists and
        /// Missing.Value passed elsewhere in this class, make ReleaseComObject throw
        /// ArgumentException. The catch absorbs that, and the finally still runs GC.Collect.
        /// </summary>
        private static void liberarObjetos(object obj)
        {
            if (obj == null) return;
            try
            {
                Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Picks the format from the extension of nomArq. An extension containing CSV goes to
        /// Funcoes.setCsvTbl with ';', one containing XML is written as UTF-8 without a byte-order
        /// mark, and anything else becomes a one-sheet spreadsheet named Plan1. Only the
        /// spreadsheet path can change the returned name: with podeModExt, 'x.xlsx' comes back as
        /// 'x.xls'.
        /// </summary>
        public static String getExcelTbl(DataTable tbl, String nomArq, Boolean comAguard = true, String strColVlrs = "", Boolean podeModExt = true, String[] linhsTitul = null)
        {
            String NomeArq = nomArq;
            String ext = Path.GetExtension(nomArq);
            if (ext.ToUpper().Contains("CSV"))
            {
                Funcoes.setCsvTbl(tbl, nomArq, ';');
            }
            else if (ext.ToUpper().Contains("XML"))
            {
                System.IO.StreamWriter sr = new System.IO.StreamWriter(nomArq, false, new System.Text.UTF8Encoding(false));
                sr.Write(Funcoes.getXMLTbl(tbl));
                sr.Close();
                sr.Dispose();
            }
            else
                NomeArq = getExcelTbl(new DataTable[] { tbl }, new string[] { "Plan1" }, nomArq, comAguard, strColVlrs, podeModExt, linhsTitul, true);
            return NomeArq;
        }

        /// <summary>
        /// Planilha de um DataSet: uma aba por tabela (Plan1, Plan2...).
        /// </summary>
        public static String getExcelTbl(DataSet ds, String nomArq, Boolean comAguard = true, String strColVlrs = "", Boolean podeModExt = true, String[] linhsTitul = null)
        {
            // One sheet per table, in DataSet order. An empty DataSet still gives a workbook that
            // holds the styles but no worksheet.
            DataTable[] tbls = new DataTable[ds.Tables.Count];
            String[] nomPlans = new String[ds.Tables.Count];
            for (int i = 0; i < tbls.Length; i++)
            {
                tbls[i] = ds.Tables[i];
                nomPlans[i] = "Plan" + (i + 1).ToString();
            }
            return getExcelTbl(tbls, nomPlans, nomArq, comAguard, strColVlrs, podeModExt, linhsTitul, true);
        }

        /// <summary>
        /// Grava as tabelas numa planilha do Excel (XML Spreadsheet 2003), uma aba por tabela com o
        /// nome de nomPlans. linhsTitul vão no topo de cada aba; comTitCol põe a linha com os nomes
        /// das colunas. As colunas listadas em strColVlrs ("|COL1|COL2|") vão como números (0,00).
        /// Com podeModExt, um nome .xlsx passa a .xls (o formato gravado). Devolve o arquivo gravado.
        /// </summary>
        public static String getExcelTbl(DataTable[] tbls, String[] nomPlans, String nomArq, Boolean comAguard = true, String strColVlrs = "", Boolean podeModExt = true, String[] linhsTitul = null, Boolean comTitCol = true)
        {
            // Namespace of the Excel 2003 XML Spreadsheet format. Every element and ss: attribute
            // below is written in it, and getDoExcel reads files back with the same namespace.
            const string nsSS = "urn:schemas-microsoft-com:office:spreadsheet";
            // The extension test ignores case, and only .xlsx is renamed. Any other extension is
            // kept as given, while the content is the XML format either way.
            if (podeModExt && Path.GetExtension(nomArq).ToUpper().Equals(".XLSX"))
                nomArq = Path.ChangeExtension(nomArq, ".xls");
            if (strColVlrs == null) strColVlrs = "";
            // The wait indicator opened here is closed in the finally, so a failure while writing
            // still closes it.
            if (comAguard) utils.inicParada("Aguarde, gerando a planilha...");
            try
            {
                System.Xml.XmlWriterSettings conf = new System.Xml.XmlWriterSettings();
                conf.Indent = true;
                conf.Encoding = new UTF8Encoding(false);
                // XmlWriter.Create replaces any existing file at nomArq. The using block closes
                // the file before the finally runs.
                using (System.Xml.XmlWriter w = System.Xml.XmlWriter.Create(nomArq, conf))
                {
                    w.WriteStartDocument();
                    // This processing instruction marks the XML file as an Excel workbook, so
                    // opening it hands it to Excel rather than to an XML viewer.
                    w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                    w.WriteStartElement("Workbook", nsSS);
                    w.WriteAttributeString("xmlns", "ss", null, nsSS);
                    // Two styles are declared: 'tit' is bold and is used for title and header
                    // rows; 'num' uses the #,##0.00 format and is used only for cells written as
                    // numbers.
                    w.WriteStartElement("Styles", nsSS);
                    w.WriteStartElement("Style", nsSS);
                    w.WriteAttributeString("ID", nsSS, "tit");
                    w.WriteStartElement("Font", nsSS);
                    w.WriteAttributeString("Bold", nsSS, "1");
                    w.WriteEndElement();
                    w.WriteEndElement();
                    w.WriteStartElement("Style", nsSS);
                    w.WriteAttributeString("ID", nsSS, "num");
                    w.WriteStartElement("NumberFormat", nsSS);
                    w.WriteAttributeString("Format", nsSS, "#,##0.00");
                    w.WriteEndElement();
                    w.WriteEndElement();
                    w.WriteEndElement();
                    // Holds the upper-cased names already given to sheets, so the names stay
                    // unique without regard to case.
                    List<String> usados = new List<String>();
                    for (int t = 0; t < tbls.Length; t++)
                    {
                        DataTable tbl = tbls[t];
                        // A missing or null name falls back to Plan<n>, where n is the 1-based
                        // position of the table.
                        String nomPlan = (nomPlans != null && t < nomPlans.Length && nomPlans[t] != null) ? nomPlans[t] : "Plan" + (t + 1).ToString();
                        // Characters Excel does not accept in sheet names become spaces.
                        foreach (char c in new char[] { ':', '\\', '/', '?', '*', '[', ']' })
                            nomPlan = nomPlan.Replace(c, ' ');
                        // Names are cut to 31 characters. On a clash, the name is cut to 28
                        // characters and '_' plus the position is appended, repeating until the
                        // name is free. For example, two tables both named 'Dados' give 'Dados'
                        // and 'Dados_2'.
                        if (nomPlan.Length > 31) nomPlan = nomPlan.Substring(0, 31);
                        while (usados.Contains(nomPlan.ToUpper())) nomPlan = nomPlan.Substring(0, Math.Min(nomPlan.Length, 28)) + "_" + (t + 1).ToString();
                        usados.Add(nomPlan.ToUpper());
                        w.WriteStartElement("Worksheet", nsSS);
                        w.WriteAttributeString("Name", nsSS, nomPlan);
                        w.WriteStartElement("Table", nsSS);
                        // Each line of linhsTitul becomes a one-cell bold row at the top of every
                        // sheet, before the column-name row.
                        if (linhsTitul != null)
                            foreach (String linha in linhsTitul)
                                escLinhaPlan(w, nsSS, new String[] { linha }, "tit");
                        // A null table still gets a sheet, holding only the title lines.
                        if (tbl != null)
                        {
                            if (comTitCol)
                            {
                                String[] cab = new String[tbl.Columns.Count];
                                for (int c = 0; c < cab.Length; c++) cab[c] = tbl.Columns[c].ColumnName;
                                escLinhaPlan(w, nsSS, cab, "tit");
                            }
                            foreach (DataRow dr in tbl.Rows)
                            {
                                // Rows marked Deleted are skipped, because reading the values of a
                                // deleted DataRow throws.
                                if (dr.RowState == DataRowState.Deleted) continue;
                                w.WriteStartElement("Row", nsSS);
                                for (int c = 0; c < tbl.Columns.Count; c++)
                                {
                                    String vlr = dr[c].ToString();
                                    double num = double.NaN;
                                    // A cell is numeric only when its column name appears between
                                    // pipes in strColVlrs, its text is not blank, and StrToCurrDef
                                    // parses it. A value StrToCurrDef cannot parse gets the NaN
                                    // default and is written as text. For example, with '|VALOR|'
                                    // only VALOR cells can be numbers; a NOME column is always
                                    // text.
                                    if (strColVlrs.IndexOf("|" + tbl.Columns[c].ColumnName + "|") >= 0 && !vlr.Trim().Equals(""))
                                        num = Funcoes.StrToCurrDef(vlr, double.NaN);
                                    w.WriteStartElement("Cell", nsSS);
                                    if (!double.IsNaN(num)) w.WriteAttributeString("StyleID", nsSS, "num");
                                    w.WriteStartElement("Data", nsSS);
                                    if (!double.IsNaN(num))
                                    {
                                        w.WriteAttributeString("Type", nsSS, "Number");
                                        // Numbers use the invariant culture, so the decimal
                                        // separator in the file is '.' whatever the machine's
                                        // culture. The 'num' style decides how Excel displays
                                        // them.
                                        w.WriteString(num.ToString(System.Globalization.CultureInfo.InvariantCulture));
                                    }
                                    else
                                    {
                                        w.WriteAttributeString("Type", nsSS, "String");
                                        w.WriteString(vlr);
                                    }
                                    w.WriteEndElement();
                                    w.WriteEndElement();
                                }
                                w.WriteEndElement();
                            }
                        }
                        w.WriteEndElement();
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                    w.WriteEndDocument();
                }
            }
            finally
            {
                if (comAguard) utils.finalParada();
            }
            // Returns the path actually written, which may have been renamed from .xlsx to .xls
            // above.
            return nomArq;
        }

        /// <summary>
        /// Writes one row of string cells that all share one style. Null values become empty cells.
        /// </summary>
        private static void escLinhaPlan(System.Xml.XmlWriter w, string nsSS, String[] valores, String estilo)
        {
            w.WriteStartElement("Row", nsSS);
            foreach (String v in valores)
            {
                w.WriteStartElement("Cell", nsSS);
                w.WriteAttributeString("StyleID", nsSS, estilo);
                w.WriteStartElement("Data", nsSS);
                w.WriteAttributeString("Type", nsSS, "String");
                w.WriteString(v ?? "");
                w.WriteEndElement();
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }

        /// <summary>
        /// Same as the single-table spreadsheet path but without the column-name row. Callers get
        /// nomArq back as passed; with podeModExt, an .xlsx name is written as .xls, so use that
        /// name to find the file.
        /// </summary>
        public static String getExcelTblSemTit(DataTable tbl, String nomArq, Boolean comAguard, String strColVlrs, Boolean podeModExt, String[] linhsTitul)
        {
            String NomeArq = nomArq;
            getExcelTbl(new DataTable[] { tbl }, new string[] { "Plan1" }, nomArq, comAguard, strColVlrs, podeModExt, linhsTitul, false);
            return NomeArq;
        }

        /// <summary>
        /// Busca um arquivo no servidor caso o mesmo não exista na pasta local.
        /// </summary>
        /// <param name="nomWeb">nome do arquivo que deverá ser gerado no servidor caso o mesmo não exista</param>
        /// <param name="nomLocal">caminho completo do arquivo no local de execução</param>
        /// <returns></returns>
        private static Boolean buscArqVazio(String nomWeb, String nomLocal)
        {
            // Returned as set here; no branch below changes it.
            Boolean ok = true;
            Atualiza atua = new Atualiza();
            atua.Nome.Value = nomWeb;
            Boolean achou = false;
            // The running executable's path decides the mode. When the path contains ADMWEBCARD,
            // only the server copy is fetched. Otherwise, the Atualiza record keyed by nomWeb is
            // tried first.
            Boolean ehAdmWebCard = System.Windows.Forms.Application.ExecutablePath.ToUpper().Contains("ADMWEBCARD");
            if (!ehAdmWebCard)
            {
                // Se esta executando no WebCard somente busca na pasta local
                achou = atua.setVlrObjChave();
            }
            if (!achou)
            {
                achou = false;
                classes.auxFolWeb af = new classes.auxFolWeb(true);
                String txt = "";
                // auxFolWeb.buscArqByte is asked to place nomWeb in the folder of nomLocal. The
                // download is tried only when the record was not found, or always in ADMWEBCARD
                // mode.
                if (af.buscArqByte(nomWeb, "", Funcao.getDirArq(nomLocal), false, ref txt))
                {
                    // Outside ADMWEBCARD mode, the downloaded file is stored in the database
                    // through infoBD.gravAtual and then read back through a fresh Atualiza. As a
                    // result, the bytes written below come from the database record in every case
                    // where achou is true.
                    if (!ehAdmWebCard)
                    {
                        var fs1 = new System.IO.FileStream(Funcao.getDirArq(nomLocal) + "\\" + nomWeb, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                        var br = new System.IO.BinaryReader(fs1);
                        Byte[] imgBytes = br.ReadBytes((int)fs1.Length);
                        br.Close();
                        fs1.Close();
                        // Salvando os dados do arquivo no banco para ser utilizado no webcard
                        infoBD.gravAtual(imgBytes, nomWeb, "", imgBytes.Length.ToString(), true);
                        imgBytes = null;
                        atua = new Atualiza();
                        atua.Nome.Value = nomWeb;
                        if (atua.setVlrObjChave()) achou = true;
                    }
                }
                af = null;
            }
            if (achou)
            {
                // FileMode.Create replaces any existing nomLocal with the stored bytes.
                var fs = new System.IO.FileStream(nomLocal, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                fs.Write(atua.ArqBinar.CodBinario, 0, atua.ArqBinar.CodBinario.Length);
                fs.Close();
                fs.Dispose();
            }
            else if (ehAdmWebCard)
            {
                // In ADMWEBCARD mode the downloaded copy is moved over nomLocal. File.Delete does
                // not throw when the file is already gone, so the delete after the move has no
                // effect.
                File.Delete(nomLocal);
                File.Move(Funcao.getDirArq(nomLocal) + "\\" + nomWeb, nomLocal);
                File.Delete(Funcao.getDirArq(nomLocal) + "\\" + nomWeb);
            }
            atua = null;
            return ok;
        }

        /// <summary>
        /// Fills a copy of an empty template workbook through the ACE OLE DB provider. buscArqVazio
        /// places ExcelVazio.xls or ExcelVazio.xlsx at nomArq, a CREATE TABLE defines the sheet
        /// with one column per DataTable column, and each row is inserted with positional
        /// parameters. Columns listed in strColVlrs as '|COL|' are declared NUMERIC and the rest
        /// TEXT.
        /// </summary>
        public static String getExcelTblOleDb(DataTable tbl, String nomPlanilha, String nomArq, Boolean comAguard, String strColVlrs)
        {
            String arqVazio = "ExcelVazio.xls";
            if (nomArq.ToLower().EndsWith(".xlsx")) arqVazio = "ExcelVazio.xlsx";
            // Because this flag is fixed at true, the .xlsx template is used and the name is
            // forced to .xlsx whatever the row count. The last three characters are replaced, so
            // 'saida.xls' becomes 'saida.xlsx'.
            Boolean bMaisUmMilhao = true;
            if ((tbl.Rows.Count > 6500) | (bMaisUmMilhao))
            {
                arqVazio = "ExcelVazio.xlsx";
                if (!nomArq.ToLower().EndsWith(".xlsx"))
                    nomArq = nomArq.Remove(nomArq.Length - 3) + "xlsx";
            }
            // On a false result the user sees an error message and an empty string is returned
            // without touching the workbook.
            if (!buscArqVazio(arqVazio, nomArq))
            {
                Funcao.msgErroSimpl("Erro ao tentar iniciar o Excel Vazio!");
                return "";
            }
            String NomeArq = nomArq;
            OleDbConnection OleCon = null;
            OleDbCommand cmd = null;
            try
            {
                OleCon = getConnOleXls(nomArq);
                OleCon.Open();
                String sql = "";

                cmd = new OleDbCommand();
                cmd.Connection = OleCon;
                cmd.CommandType = CommandType.Text;
                // With no sheet name, the first table reported by the schema becomes the target.
                // If the schema lists none, the name stays empty and only an error message is
                // shown.
                if (nomPlanilha.Equals(""))
                {
                    DataTable tb = getTBLShemaExcel(OleCon, nomArq);
                    foreach (DataRow row in tb.Rows)
                    {
                        nomPlanilha = row["TABLE_NAME"].ToString();
                        break;
                    }
                    tb.Dispose(); tb = null;
                }
                if (nomPlanilha.Equals("")) Funcao.msgErroSimpl("Nome da planilha não localizada na pasta Excel");
                else
                {
                    if (comAguard)
                        classes.utils.inicParada("Aguarde, gerando as linhas do Excel...");
                    // The sheet name is given a trailing '$' when it lacks one, the form used for
                    // worksheet tables here.
                    if (!nomPlanilha.EndsWith("$")) nomPlanilha += "$";
                    // Builds text such as 'create table [Plan$] ([NOME] TEXT, [VALOR] NUMERIC)'.
                    // Each column appends 'name] type, [', and the final ', [' (three characters)
                    // is cut before ')' closes the list.
                    sql = "create table [" + nomPlanilha + "] ([";
                    String tipo = "";
                    for (int x = 0; x < tbl.Columns.Count; x++)
                    {
                        tipo = "TEXT";
                        if (strColVlrs.Contains("|" + tbl.Columns[x].ColumnName + "|")) tipo = "NUMERIC";
                        sql += tbl.Columns[x].ColumnName + "] " + tipo + ", [";
                    }
                    sql = sql.Remove(sql.Length - 3) + ")";
                    if (!(cmd.Connection.State == ConnectionState.Open))
                        cmd.Connection.Open();
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();

                    // Each row rebuilds the same insert text and replaces all the parameters. OLE
                    // DB binds '?' markers by position, so the '@p' names only need to be
                    // distinct. Every value is sent as its ToString() text, including those for
                    // NUMERIC columns.
                    foreach (DataRow reg in tbl.Rows)
                    {
                        if (comAguard)
                            classes.utils.cancParada(tbl.Rows.Count, false);
                        sql = "insert into [" + nomPlanilha + "] ([";
                        for (int x = 0; x < tbl.Columns.Count; x++)
                            sql += tbl.Columns[x].ColumnName + "], [";
                        sql = sql.Remove(sql.Length - 3) + ") values (";
                        cmd.Parameters.Clear();
                        for (int x = 0; x < tbl.Columns.Count; x++)
                        {
                            sql += "?, ";
                            cmd.Parameters.AddWithValue("@p" + x.ToString(), reg[x].ToString());
                        }
                        sql = sql.Remove(sql.Length - 2) + ")";

                        if (!(cmd.Connection.State == ConnectionState.Open))
                            cmd.Connection.Open();
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                    };
                    if (comAguard)
                        classes.utils.finalParada();
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown, so the caller still receives the
                // file name.
                Funcao.msgErroSimpl(ex.Message);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                    cmd = null;
                }
                // finalParada runs here even when comAguard was false or the indicator was already
                // closed above.
                classes.utils.finalParada();
                if (OleCon != null) {
                    OleCon.Dispose();
                    OleCon = null;
                }
            }
            return NomeArq;
        }

        /// <summary>
        /// Upper-cases, trims and turns spaces into underscores. For example, ' Valor Bruto ' gives
        /// 'VALOR_BRUTO'.
        /// </summary>
        public static String getColExcelAjust(String titulo)
        {
            titulo = titulo.ToUpper().Trim();
            titulo = titulo.Replace(" ", "_");
            return titulo;
        }
        #endregion

        #region " Importação"
        /// <summary>
        /// Chooses the reader by extension, like getExcelTbl. For CSV it asks the user for the
        /// delimiter (default ';') and uses only the first character of the answer; an empty answer
        /// leaves an empty table. XML takes the first table of the DataSet that
        /// Funcoes.getDsXMLdoArq builds. Anything else goes to getDoExcel with posInicial.
        /// </summary>
        private static DataTable auxGetTblExcel(String nomArq, int posInicial)
        {
            DataTable tbl = new DataTable();
            String ext = Path.GetExtension(nomArq);
            if (ext.ToUpper().Contains("CSV"))
            {
                String separador = ";";
                separador = classes.utils.inputQuery("Arquivo CSV identificado. Informe o delimitador:", separador, false);
                if (!String.IsNullOrEmpty(separador))
                    tbl = Funcoes.getTblCsv(nomArq, separador[0]);
            }
            else if (ext.ToUpper().Contains("XML"))
            {
                DataSet ds1 = comum.Funcoes.getDsXMLdoArq(nomArq);
                tbl = ds1.Tables[0];
                ds1.Dispose();
                ds1 = null;
            }
            else
                tbl = ModelPers.getDoExcel(nomArq, false, posInicial);
            return tbl;
        }

        /// <summary>
        /// posInicial 1 means the first sheet line holds the column names.
        /// </summary>
        public static DataTable getTblExcel(String nomArq)
        {
            return auxGetTblExcel(nomArq, 1);
        }

        public static DataTable getTblExcel(String nomArq, int posInicial)
        {
            return auxGetTblExcel(nomArq, posInicial);
        }

        /// <summary>
        /// Returns an unopened connection for the ACE 12.0 provider with HDR=YES, so the first
        /// sheet row supplies the column names. The caller must open and dispose it.
        /// </summary>
        public static OleDbConnection getConnOleXls(String nomArqXLS)
        {
            OleDbConnection cnn = null;
            String sCon = string.Format("Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties='Excel 12.0 Xml;HDR=YES;ReadOnly=False';", nomArqXLS);
            cnn = new OleDbConnection(sCon);
            return cnn;
        }

        /// <summary>
        /// Lists the workbook's tables, restricted to TABLE_TYPE 'TABLE'. A connection passed in is
        /// used and left open. With null, it opens its own connection, disposes it in the finally,
        /// and on failure shows the error and returns null.
        /// </summary>
        public static DataTable getTBLShemaExcel(OleDbConnection conOLEDB, String nomArq)
        {
            object[] arRest = { null, null, null, "TABLE" };
            DataTable tb = null;
            if (conOLEDB == null)
            {
                try
                {
                    conOLEDB = getConnOleXls(nomArq);
                    conOLEDB.Open();
                    tb = conOLEDB.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, arRest);
                }
                catch (Exception ex)
                {
                    Funcao.msgErroSimpl("Erro ao listar as planilhas do arquivo: " + nomArq + ". MSG Interna do erro: " + ex.Message);
                }
                finally
                {
                    if (conOLEDB != null)
                    {
                        conOLEDB.Dispose();
                        conOLEDB = null;
                    }
                }
            }
            else
                tb = conOLEDB.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, arRest);
            return tb;
        }

        /// <summary>
        /// With an empty nomPlanilha, each table from the schema is read in turn, stopping at the
        /// first that returns rows; the name of the last table read is written back through
        /// nomPlanilha. Otherwise only the named sheet is read. Errors are shown to the user, and
        /// the table is returned as filled so far.
        /// </summary>
        public static DataTable getTblExcelByOleDB(String nomArq, ref String nomPlanilha)
        {
            DataTable tb = new DataTable();
            OleDbConnection cnn = null;
            try
            {
                cnn = getConnOleXls(nomArq);
                cnn.Open();
                String sql = "";
                OleDbDataAdapter da = null;
                if (nomPlanilha.Equals(""))
                {
                    DataTable tb2 = getTBLShemaExcel(cnn, nomArq);
                    foreach (DataRow row in tb2.Rows)
                    {
                        nomPlanilha = row["TABLE_NAME"].ToString();
                        sql = "SELECT * FROM [" + nomPlanilha + "]";
                        da = new OleDbDataAdapter(sql, cnn);
                        da.Fill(tb);
                        if (tb.Rows.Count > 0)
                        {
                            break;
                        }
                        else
                        {
                            da.Dispose();
                            tb.Dispose();
                        }
                    }
                    tb2.Dispose();
                    tb2 = null;
                }
                else
                {
                    sql = "SELECT * FROM [" + nomPlanilha + "]";
                    da = new OleDbDataAdapter(sql, cnn);
                    da.Fill(tb);
                }
                if (da != null)
                {
                    da.Dispose();
                    da = null;
                }
            }
            catch (Exception ex)
            {
                Funcao.msgErroSimpl(ex.Message);
            }
            finally
            {
                if (cnn != null)
                {
                    cnn.Dispose();
                    cnn = null;
                }
            }
            return tb;
        }

        /// <summary>
        /// Reads a dBase file through the ODBC dBase driver: the file's folder is the data source
        /// and the file name without extension is the table. Any failure returns null rather than
        /// an empty table, so callers must test for null.
        /// </summary>
        public static DataTable getTblDBF(String nomArq)
        {
            DataTable tb = new DataTable();
            OdbcConnection cnn = new OdbcConnection();
            try
            {
                String strCon = "Driver={Microsoft dBase Driver (*.dbf)};SourceType=DBF;SourceDB=" + Funcao.getDirArq(nomArq) + @"\;Exclusive=No;" + "Collate=Machine;NULL=NO;DELETED=NO;BACKGROUNDFETCH=NO;";
                cnn.ConnectionString = strCon;
                cnn.Open();
                String str1 = "SELECT * FROM [" + Path.GetFileNameWithoutExtension(nomArq) + "]";
                OdbcDataAdapter comm = new OdbcDataAdapter(str1, cnn);
                comm.Fill(tb);
                comm.Dispose(); comm = null;
            }
            catch (Exception)
            {
                tb = null;
            }
            finally
            {
                if (cnn != null)
                {
                    cnn.Dispose();
                    cnn = null;
                }
            }
            return tb;
        }


        /// <summary>
        /// Lê a primeira planilha com dados de um arquivo do Excel. posInicial é a linha (a partir
        /// de 1) com os nomes das colunas; as linhas seguintes são os dados. soColunas devolve só as
        /// colunas. Planilhas XML (as gravadas por getExcelTbl) são lidas diretamente; as demais
        /// pelo provedor OLE DB do Excel.
        /// </summary>
        public static DataTable getDoExcel(String nomArq, Boolean soColunas, int posInicial)
        {
            // Values below 1 are treated as 1.
            if (posInicial < 1) posInicial = 1;
            List<String[]> linhas = new List<String[]>();
            String ini = "";
            // Only the first 200 characters are read, to detect the format. The StreamReader's
            // encoding detection consumes a byte-order mark, and the TrimStart also drops a
            // leftover U+FEFF and leading whitespace.
            using (StreamReader sr = new StreamReader(nomArq, true))
            {
                char[] buf = new char[200];
                int lidos = sr.Read(buf, 0, buf.Length);
                ini = new String(buf, 0, lidos).TrimStart('\uFEFF', ' ', '\r', '\n', '\t');
            }
            // Text that starts with '<?xml' or '<Workbook' is parsed as an XML Spreadsheet. Any
            // other file, including binary .xls and .xlsx, goes through OLE DB.
            if (ini.StartsWith("<?xml") || ini.StartsWith("<Workbook"))
            {
                const string nsSS = "urn:schemas-microsoft-com:office:spreadsheet";
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // With no resolver, the loader does not fetch external DTDs or entities referenced
                // by the file.
                doc.XmlResolver = null;
                doc.Load(nomArq);
                System.Xml.XmlNamespaceManager nsm = new System.Xml.XmlNamespaceManager(doc.NameTable);
                nsm.AddNamespace("ss", nsSS);
                // Sheets are read in order, and each sheet's rows replace the previous sheet's.
                // The loop stops at the first sheet with more than posInicial lines, that is, with
                // at least one data line after the header line. When no sheet qualifies, the last
                // sheet's lines are used.
                foreach (System.Xml.XmlNode plan in doc.SelectNodes("//ss:Worksheet", nsm))
                {
                    linhas.Clear();
                    foreach (System.Xml.XmlNode row in plan.SelectNodes("ss:Table/ss:Row", nsm))
                    {
                        List<String> cels = new List<String>();
                        foreach (System.Xml.XmlNode cel in row.SelectNodes("ss:Cell", nsm))
                        {
                            // ss:Index gives a 1-based column position that skips empty cells, so
                            // blank cells are padded in before the cell. For example, a cell 'A'
                            // followed by one with Index 4 gives ['A','','','x']. A non-numeric
                            // Index falls back to 1, so nothing is padded.
                            System.Xml.XmlAttribute idx = cel.Attributes["Index", nsSS];
                            if (idx != null)
                                while (cels.Count < Funcoes.StrToIntDef(idx.Value, 1) - 1) cels.Add("");
                            System.Xml.XmlNode dado = cel.SelectSingleNode("ss:Data", nsm);
                            // A cell without a Data element, such as one with only formatting,
                            // reads as an empty string.
                            cels.Add(dado == null ? "" : dado.InnerText);
                        }
                        linhas.Add(cels.ToArray());
                    }
                    if (linhas.Count > posInicial) break;
                }
            }
            else
            {
                String nomPlan = "";
                DataTable tbOle = getTblExcelByOleDB(nomArq, ref nomPlan);
                String[] cab = new String[tbOle.Columns.Count];
                for (int c = 0; c < cab.Length; c++) cab[c] = tbOle.Columns[c].ColumnName;
                linhas.Add(cab);
                foreach (DataRow dr in tbOle.Rows)
                {
                    String[] cels = new String[tbOle.Columns.Count];
                    for (int c = 0; c < cels.Length; c++) cels[c] = dr[c].ToString();
                    linhas.Add(cels);
                }
                tbOle.Dispose();
            }

            DataTable tbl = new DataTable("Plan1");
            // With fewer lines than posInicial, an empty table named Plan1 with no columns is
            // returned.
            if (linhas.Count < posInicial) return tbl;
            // Line posInicial supplies the names. The column count is the widest of that line and
            // every later line, so rows longer than the header still fit.
            String[] nomCols = linhas[posInicial - 1];
            int qtdCols = nomCols.Length;
            for (int l = posInicial; l < linhas.Count; l++)
                if (linhas[l].Length > qtdCols) qtdCols = linhas[l].Length;
            for (int c = 0; c < qtdCols; c++)
            {
                String nome = c < nomCols.Length ? nomCols[c].Trim() : "";
                // Blank names become F<n>, and repeated names get '_<n>' appended until they are
                // unique. The Contains test ignores case, so 'Nome' and 'NOME' also clash. For
                // example, the header ['Nome','','Nome'] gives Nome, F2, Nome_3.
                if (nome.Equals("")) nome = "F" + (c + 1).ToString();
                while (tbl.Columns.Contains(nome)) nome += "_" + (c + 1).ToString();
                tbl.Columns.Add(nome);
            }
            if (soColunas) return tbl;
            // Values are stored as strings by position, and cells beyond a short row stay null.
            // Rows whose cells are all blank after trimming are dropped.
            for (int l = posInicial; l < linhas.Count; l++)
            {
                DataRow dr = tbl.NewRow();
                bool vazia = true;
                for (int c = 0; c < linhas[l].Length; c++)
                {
                    dr[c] = linhas[l][c];
                    if (!linhas[l][c].Trim().Equals("")) vazia = false;
                }
                if (!vazia) tbl.Rows.Add(dr);
            }
            return tbl;
        }

        /// <summary>
        /// Returns only the sheet's column layout, with no rows; the overload below sets the header
        /// line.
        /// </summary>
        public static DataTable getColTblExcel(String nomArq)
        {
            return ModelPers.getDoExcel(nomArq, true, 1);
        }

        public static DataTable getColTblExcel(String nomArq, int posInicial)
        {
            return ModelPers.getDoExcel(nomArq, true, posInicial);
        }

        #endregion

        #region " Mala Direta "
        /// <summary>
        /// Writes the template bytes to modelosMalaDireta\&lt;description&gt;.&lt;ext&gt; under the
        /// startup folder and returns the stream still open at its end. Callers must close the
        /// stream before Word opens that file. For an RTF mail-merge template, the data-source
        /// paths stored after 'mmdatasource' and 'mmodsosrc' are first replaced with nomArqXLS, and
        /// ModelDc keeps the rewritten bytes.
        /// </summary>
        private FileStream getfsWord(ref String nomArq, String nomArqXLS)
        {
            // Reset on every call and set only when the template text contains 'mmdatasource'.
            // abreMalaDir then opens such a document directly instead of running the merge.
            FEhRTF = false;
            String word = System.Text.Encoding.Default.GetString(ModelDc.CodBinario);
            String txtAlter = "";
            Int32 itLocal = word.IndexOf("mmdatasource");
            if (itLocal >= 0)
            {
                FEhRTF = true;
                // The text from the keyword up to, but not including, the next '}' is taken as the
                // old entry. The whole entry is then replaced by the keyword, a space and the new
                // path.
                txtAlter = word.Substring(itLocal);
                txtAlter = txtAlter.Remove(txtAlter.IndexOf("}"));
                String locNew = "";
                // RTF escapes a backslash by doubling it, so each backslash in the path is
                // doubled. For example, C:\App\x.xls is written as C:\\App\\x.xls.
                for (int i = 0; i < nomArqXLS.Length; i++)
                {
                    if (nomArqXLS[i] != '\\')
                        locNew += nomArqXLS[i];
                    else
                        locNew += '\\' + "" + '\\';
                }
                word = word.Replace(txtAlter, "mmdatasource " + locNew);
                // The mmodsosrc entry, when present, gets the same path.
                itLocal = word.IndexOf("mmodsosrc");
                if (itLocal >= 0)
                {
                    txtAlter = word.Substring(itLocal);
                    txtAlter = txtAlter.Remove(txtAlter.IndexOf("}"));
                    word = word.Replace(txtAlter, "mmodsosrc " + locNew);
                }
                ModelDc.CodBinario = System.Text.Encoding.Default.GetBytes(word);
            }
            String pasta = System.Windows.Forms.Application.StartupPath + "\\" + "modelosMalaDireta";
            if (!Directory.Exists(pasta))
                Directory.CreateDirectory(pasta);
            // The file name is the description with '/' and every space removed. For example,
            // 'Contrato / Tempo' becomes 'ContratoTempo'.
            nomArq = Descr.Value.ToString();
            nomArq = nomArq.Replace("/", "");
            while (nomArq.IndexOf(" ") >= 0)
                nomArq = nomArq.Replace(" ", "");
            // getExtensao reads the same bytes, so an RTF template rewritten above still gets the
            // .rtf extension.
            nomArq = pasta + "\\" + nomArq + "." + getExtensao(this);
            FileStream fs = null;
            try
            {
                // FileMode.Create overwrites the file left by an earlier run. If the file cannot
                // be created, the error is shown, null is returned, and pathArqWord is still set.
                fs = new FileStream(nomArq, FileMode.Create, FileAccess.ReadWrite);
                fs.Write(ModelDc.CodBinario, 0, ModelDc.CodBinario.Length);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao tentar gerar a Mala Direta! " + ex.ToString(), "Folha de Pagamento", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            pathArqWord = nomArq;
            return fs;
        }

        /// <summary>
        /// Builds a mail merge from the table that frmDirf.gerDirfNew fills through its ref
        /// parameter. It asks for the year, defaulting to the previous one, adds the company's
        /// CNPJ, the company's name and two year columns to every row, writes MalaDiretaN.xls and
        /// opens the merge. Any exception ends in a message box.
        /// </summary>
        public void gerMalCedC(String sqlWhere)
        {
            string nomWordGer = "";
            try
            {
                string nomArqXLS = System.Windows.Forms.Application.StartupPath + "\\" + "MalaDiretaN.xls";
                // The template file is written first, and its stream stays open while frmDirf
                // runs. The stream is closed before the spreadsheet and Word steps.
                FileStream fs = getfsWord(ref nomWordGer, nomArqXLS);

                string ano = (DateTime.Now.Year - 1).ToString();
                ano = classes.utils.inputQuery("Informe o exercício:", ano, false);
                DataTable tb = new DataTable();
                frmDirf DF = new frmDirf(false, ref tb, sqlWhere);
                DF.edtExercicio.Value = Funcoes.StrToInt(ano);
                // The Yes or No answer to the question about receipts is passed to gerDirfNew as
                // its flag.
                DF.gerDirfNew(MessageBox.Show("Deseja exibir valores lançados em Recibos?", "Folha de Pagamento", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes);
                tb.Columns.Add("CNPJ_FONTE");
                tb.Columns.Add("DESCR_FONTE");
                tb.Columns.Add("ANO_EXERC");
                tb.Columns.Add("ANO_CALEND");
                foreach (DataRow reg in tb.Rows)
                {
                    reg["CNPJ_FONTE"] = Funcao.FmtCNPJ_CPF(Empresa.Cnpj);
                    reg["DESCR_FONTE"] = Empresa.Nome;
                    // ANO_EXERC is the year after ANO_CALEND. For example, entering 2023 gives
                    // ANO_CALEND 2023 and ANO_EXERC 2024.
                    reg["ANO_EXERC"] = (Funcoes.StrToInt(ano) + 1).ToString();
                    reg["ANO_CALEND"] = ano;
                }
                if (fs != null)
                {
                    fs.Close(); fs.Dispose(); fs = null;
                }
                // With no rows, only a message is shown; no spreadsheet is written and no document
                // is opened.
                if (tb.Rows.Count > 0)
                {
                    getExcelTbl(tb, nomArqXLS, false, "", true, null);
                    DF.Dispose(); tb.Dispose();
                    abreMalaDir(nomWordGer, nomArqXLS, null);
                }
                else
                {
                    MessageBox.Show("Não existe movimentação a ser exibida!!!", "Folha de Pagamento", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DF.Dispose();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro : " + ex.Message);
            }
        }

        /// <summary>
        /// Builds a one-row data source whose columns are cpoExt and whose values are vlrExt by
        /// position, or all blank when vlrExt is null, then runs the merge on it. vlrExt must have
        /// at least as many items as cpoExt. Repeated names in cpoExt make Columns.Add throw
        /// DuplicateNameException.
        /// </summary>
        public void gerArqMalPers(String[] cpoExt, String[] vlrExt)
        {
            String nomWordGer = "";
            String nomArqXLS = System.Windows.Forms.Application.StartupPath + "\\" + "MalaDiretaN.xls";
            FileStream fs = getfsWord(ref nomWordGer, nomArqXLS);
            DataTable tb = new DataTable();
            foreach (String nom in cpoExt)
                tb.Columns.Add(nom);
            DataRow row = tb.NewRow();
            for (int i = 0; i < cpoExt.Length; i++)
                if (vlrExt != null)
                    row[cpoExt[i]] = vlrExt[i];
                else
                    row[cpoExt[i]] = "";
            tb.Rows.Add(row);
            getExcelTbl(tb, nomArqXLS, false, "", true, null);
            tb.Dispose();
            tb = null;
            if (fs != null)
            {
                fs.Close(); fs.Dispose(); fs = null;
            }
            abreMalaDir(nomWordGer, nomArqXLS, null);
        }

        /// <summary>
        /// Text of one event line for a merge row. One fixed array of these is reused for every
        /// record and cleared before each record.
        /// </summary>
        private class AuxItemsCtChq
        {
            public String Cod = "", Desc = "", Refer = "", Vant = "", Descont = "";
        }
        /// <summary>
        /// Flattens each record of tblDados, together with its events from tblItem, into one
        /// spreadsheet row. The row holds the record's columns except CODIG_FOLHA, the totals, and
        /// up to 18 numbered groups COD_n, DESCR_n, REFER_n, VENCI_n and DESCO_n. Events past the
        /// 18th are left out of both the groups and the totals. tblDados must carry CODIG_VINCU,
        /// SALARBASE, BASEINSS and BASEIRRF.
        /// </summary>
        public void gerMalCtChq(DataTable tblDados, DataTable tblItem)
        {
            String nomWordGer = "";
            String nomArqXLS = System.Windows.Forms.Application.StartupPath + "\\" + "MalaDiretaN.xls";
            FileStream fs = getfsWord(ref nomWordGer, nomArqXLS);
            Int32 qtdItems = 18;
            DataTable tb = new DataTable();
            DataRow[] rgs;
            DataRow linha;
            foreach (DataColumn col in tblDados.Columns)
                if (!col.ColumnName.Equals("CODIG_FOLHA")) tb.Columns.Add(col.ColumnName);
            tb.Columns.Add("TOTAL_VANTAGEM");
            tb.Columns.Add("TOTAL_DESCONTO");
            tb.Columns.Add("VALOR_LIQUIDO");

            for (int i = 1; i <= qtdItems; i++)
            {
                tb.Columns.Add("COD_" + i.ToString());
                tb.Columns.Add("DESCR_" + i.ToString());
                tb.Columns.Add("REFER_" + i.ToString());
                tb.Columns.Add("VENCI_" + i.ToString());
                tb.Columns.Add("DESCO_" + i.ToString());
            }
            AuxItemsCtChq[] aux = new AuxItemsCtChq[qtdItems];
            for (int i = 0; i < qtdItems; i++)
                aux[i] = new AuxItemsCtChq();
            foreach (DataRow reg in tblDados.Rows)
            {
                // The filter places CODIG_FOLHA unquoted, so it must be numeric text, and compares
                // CODIG_VINCU as a quoted string.
                rgs = tblItem.Select("CODIG_FOLHA = " + reg["CODIG_FOLHA"].ToString() + " and CODIG_VINCU = '" + reg["CODIG_VINCU"].ToString() + "'");
                for (int i = 0; i < qtdItems; i++)
                {
                    aux[i].Cod = "";
                    aux[i].Desc = "";
                    aux[i].Refer = "";
                    aux[i].Vant = "";
                    aux[i].Descont = "";
                }
                int it = 0;
                double tolVant = 0.0, tolDesc = 0.0;
                foreach (DataRow reg2 in rgs)
                {
                    if (it >= qtdItems) break;
                    double vant = Funcoes.StrToCurr(reg2["VANTAGEM"].ToString()), desc = Funcoes.StrToCurr(reg2["DESCONTO"].ToString());
                    aux[it].Cod = reg2["CODEVENTO"].ToString();
                    aux[it].Desc = reg2["DESCEVENTO"].ToString();
                    aux[it].Refer = reg2["REFERENCIA"].ToString();
                    // A zero amount leaves its cell blank. Positive amounts use the 'n' format of
                    // the current culture, so 1234.5 reads '1,234.50' or '1.234,50'.
                    if (vant > 0) aux[it].Vant = vant.ToString("n");
                    if (desc > 0) aux[it].Descont = desc.ToString("n");
                    tolVant += vant; tolDesc += desc;
                    it++;
                }
                linha = tb.NewRow();
                for (int i = 0; i < tblDados.Columns.Count; i++)
                    if (!tblDados.Columns[i].ColumnName.Equals("CODIG_FOLHA")) linha[tblDados.Columns[i].ColumnName] = reg[tblDados.Columns[i].ColumnName].ToString();
                // VALOR_LIQUIDO is the sum of VANTAGEM minus the sum of DESCONTO over the events
                // kept. For example, 3000 and 450 give 2550, formatted with 'n'.
                linha["TOTAL_VANTAGEM"] = tolVant.ToString("n");
                linha["TOTAL_DESCONTO"] = tolDesc.ToString("n");
                linha["VALOR_LIQUIDO"] = (tolVant - tolDesc).ToString("n");
                // Groups past the number of events found are not written and stay empty in the
                // spreadsheet.
                for (int i = 0; i < rgs.Length; i++)
                {
                    if (i >= qtdItems) break;
                    linha["COD_" + (i + 1).ToString()] = aux[i].Cod;
                    linha["DESCR_" + (i + 1).ToString()] = aux[i].Desc;
                    linha["REFER_" + (i + 1).ToString()] = aux[i].Refer;
                    linha["VENCI_" + (i + 1).ToString()] = aux[i].Vant;
                    linha["DESCO_" + (i + 1).ToString()] = aux[i].Descont;
                }
                // These three columns must exist in tblDados. Their values are parsed and
                // re-formatted with 'n'.
                linha["SALARBASE"] = Funcoes.StrToCurr(linha["SALARBASE"].ToString()).ToString("n");
                linha["BASEINSS"] = Funcoes.StrToCurr(linha["BASEINSS"].ToString()).ToString("n");
                linha["BASEIRRF"] = Funcoes.StrToCurr(linha["BASEIRRF"].ToString()).ToString("n");
                tb.Rows.Add(linha);
            }
            getExcelTbl(tb, nomArqXLS, false, "", true, null);
            if (fs != null)
            {
                fs.Close(); fs.Dispose(); fs = null;
            }
            abreMalaDir(nomWordGer, nomArqXLS, null);
            rgs = null;
            linha = null;
            tb.Dispose(); tb = null;
        }

        #region " Guia "
        /// <summary>
        /// Writes tblDados unchanged as the merge source and opens the merge.
        /// </summary>
        public void gerMalDirGuia(DataTable tblDados)
        {
            String nomWordGer = "";
            String nomArqXLS = System.Windows.Forms.Application.StartupPath + "\\" + "MalaDiretaN.xls";
            FileStream fs = getfsWord(ref nomWordGer, nomArqXLS);
            getExcelTbl(tblDados, nomArqXLS, false, "", true, null);
            if (fs != null)
            {
                fs.Close(); fs.Dispose(); fs = null;
            }
            abreMalaDir(nomWordGer, nomArqXLS, null);
        }

        /// <summary>
        /// Uses a spreadsheet the caller has already written as the data source. When the template
        /// is an RTF merge template, its stored data-source path is pointed at that file.
        /// </summary>
        public void gerMalDirConsCont(String nomArqXlsGerado)
        {
            String nomWordGer = "";
            FileStream fs = getfsWord(ref nomWordGer, nomArqXlsGerado);

            if (fs != null)
            {
                fs.Close(); fs.Dispose(); fs = null;
            }
            abreMalaDir(nomWordGer, nomArqXlsGerado, null);
        }
        #endregion
        /// <summary>
        /// Adds one &lt;COLUMN&gt; marker per column of the direct query for CodigVincu, with the
        /// first row's value; columns whose name contains OBSERV are skipped. The query must return
        /// a row, because Rows[0] is read for every column. Single quotes in the key are doubled
        /// inside the SQL literal.
        /// </summary>
        private void addCpoSubsPadr(ref IList<AuxRTFDirect> listCpos, String[] cpoExt, String[] vlrExt)
        {
            if (CodigVincu.Equals("")) return;
            DataTable qt = null;
            DataTable tb1 = forms.frmCampConfgAv.getTblConsDir("SV.CODIG_VINCU = '" + CodigVincu.Replace("'", "''") + "'", cpoExt, vlrExt, null, true, -1, ref qt);
            qt.Dispose();
            AuxRTFDirect rtf = null;
            for (int i = 0; i < tb1.Columns.Count; i++)
                if (!tb1.Columns[i].ColumnName.ToUpper().Contains("OBSERV"))
                {
                    rtf = new AuxRTFDirect();
                    rtf.Campo = "<" + tb1.Columns[i].ColumnName + ">";
                    rtf.ValorCpo = tb1.Rows[0][tb1.Columns[i].ColumnName].ToString();
                    listCpos.Add(rtf);
                }
            tb1.Dispose();
            liberarObjetos(rtf);
        }

        /// <summary>
        /// Like addCpoSubsPadr but for every column, without cpoExt or vlrExt. It adds nothing when
        /// Servidor.getServidor finds no record for CodigVincu, as reported by Funcao.chavNula.
        /// </summary>
        private void addCpoTempServ(ref IList<AuxRTFDirect> listCpos)
        {
            if (CodigVincu.Equals("")) return;
            Servidor s = new Servidor();
            s = s.getServidor(CodigVincu);
            if (Funcao.chavNula((SYRELINClassBD)s)) return;
            DataTable qt = null;
            DataTable tb1 = forms.frmCampConfgAv.getTblConsDir("SV.CODIG_VINCU = '" + CodigVincu.Replace("'", "''") + "'", null, null, null, true, -1, ref qt);
            AuxRTFDirect rtf = null;
            qt.Dispose();
            for (int i = 0; i < tb1.Columns.Count; i++)
            {
                rtf = new AuxRTFDirect();
                rtf.Campo = "<" + tb1.Columns[i].ColumnName + ">";
                rtf.ValorCpo = tb1.Rows[0][tb1.Columns[i].ColumnName].ToString();
                listCpos.Add(rtf);
            }
            tb1.Dispose();
            liberarObjetos(rtf);
        }

        /// <summary>
        /// Loads the link given by matricula and, when it is found, adds any missing derived
        /// columns to tbl and fills them in reg. These cover the validation code, the admission
        /// date in words, fixed earnings as text, base pay and its amount in words, the expense
        /// element, budget and secretariat data from linhSecret, and the contract length in days.
        /// reg must belong to tbl, since the new columns are written through it.
        /// </summary>
        public static void addCposExtras(ref DataTable tbl, DataRow reg, DataRow linhSecret, String matricula)
        {
            ServiVincul sv = new ServiVincul();
            sv.CodVincul.Value = matricula;
            if (sv.setVlrObjChave())
            {
                if (!Funcoes.columExist(tbl, "ADMISSAO_EXTENSO")) tbl.Columns.Add("ADMISSAO_EXTENSO");
                if (!Funcoes.columExist(tbl, "CARGO_VALOR")) tbl.Columns.Add("CARGO_VALOR");
                if (!Funcoes.columExist(tbl, "SALARIO_EXTENSO")) tbl.Columns.Add("SALARIO_EXTENSO");
                if (!Funcoes.columExist(tbl, "CLASSIFICACAO_ORCAMENTO")) tbl.Columns.Add("CLASSIFICACAO_ORCAMENTO");
                if (!Funcoes.columExist(tbl, "PJATIV_CODIGO")) tbl.Columns.Add("PJATIV_CODIGO");
                if (!Funcoes.columExist(tbl, "PJATIV_DESCRICAO")) tbl.Columns.Add("PJATIV_DESCRICAO");
                if (!Funcoes.columExist(tbl, "GESTORA_CODIGO")) tbl.Columns.Add("GESTORA_CODIGO");
                if (!Funcoes.columExist(tbl, "GESTORA_DESCRICAO")) tbl.Columns.Add("GESTORA_DESCRICAO");
                if (!Funcoes.columExist(tbl, "GESTORA_CNPJ")) tbl.Columns.Add("GESTORA_CNPJ");
                if (!Funcoes.columExist(tbl, "ELEMENTO_DESPESA")) tbl.Columns.Add("ELEMENTO_DESPESA");
                if (!Funcoes.columExist(tbl, "QTD_DIAS")) tbl.Columns.Add("QTD_DIAS");
                if (!Funcoes.columExist(tbl, "CODIGO_VALIDACAO")) tbl.Columns.Add("CODIGO_VALIDACAO");
                if (!Funcoes.columExist(tbl, "VANTAGENS_FIXAS")) tbl.Columns.Add("VANTAGENS_FIXAS");
                if (!Funcoes.columExist(tbl, "SECRETARIA_DESCRICAO_COMPLETA")) tbl.Columns.Add("SECRETARIA_DESCRICAO_COMPLETA");
                if (!Funcoes.columExist(tbl, "SECRETARIA_NOME_SECRETARIO")) tbl.Columns.Add("SECRETARIA_NOME_SECRETARIO");
                if (!Funcoes.columExist(tbl, "SECRETARIA_PORTARIA_NOMEACAO")) tbl.Columns.Add("SECRETARIA_PORTARIA_NOMEACAO");
                if (!Funcoes.columExist(tbl, "SECRETARIA_NOMECARGO")) tbl.Columns.Add("SECRETARIA_NOMECARGO");

                DateTime adm = Funcoes.StrToDate(sv.Admissao.Value.ToString());
                // Built by ServiVincul.getAssDigContr from the admission date and the server key;
                // a key that is not a number is passed as 0.
                reg["CODIGO_VALIDACAO"] = ServiVincul.getAssDigContr(adm, Funcoes.StrToIntDef(sv.ChavServi.Value.ToString(), 0));
                reg["ADMISSAO_EXTENSO"] = Funcoes.getDataExtenso(adm);
                // Fixed earnings of type 'V' for this link, ordered by linked event and then event
                // code.
                String sql = "select TP.CODIG_TIPEV, TP.DESCR_TIPEV, EV.VALOR_EVENT from EVEN_FIXO EV join TIPO_EVENTO TP on EV.CODIG_EVENT = TP.CODIG_TIPEV left join RPM_EVENTO RPM on TP.EVVIN_TIPEV = RPM.CODIG_RPMEV where TP.TIPO_TIPEV = 'V' and EV.CODIG_VINCU = '" + sv.CodVincul.Value.ToString().Replace("'", "''") + "' order by TP.EVVIN_TIPEV, EV.CODIG_EVENT";
                DataSet ds1 = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                double toVant = 0.0;
                reg["VANTAGENS_FIXAS"] = "";
                foreach (DataRow row in ds1.Tables[0].Rows)
                {
                    toVant += Funcoes.StrToCurrDef(row["VALOR_EVENT"].ToString(), 0.0);
                    // Each item is written as the code padded to 3 digits, '-', the description,
                    // the value and ', '. When the sum is above zero: with two or more items,
                    // 'totalizando <sum>' is appended; with one item, the trailing ', ' is cut.
                    // For example, items 1 at 100 and 12 at 50 give '001-X 100.00, 012-Y 50.00,
                    // totalizando 150.00'.
                    reg["VANTAGENS_FIXAS"] += row["CODIG_TIPEV"].ToString().PadLeft(3, '0') + "-" + row["DESCR_TIPEV"].ToString() + " " + Funcoes.StrToCurrDef(row["VALOR_EVENT"].ToString(), 0.0).ToString("n") + ", ";
                };
                if (toVant > 0.0)
                {
                    if (ds1.Tables[0].Rows.Count > 1)
                        reg["VANTAGENS_FIXAS"] += "totalizando " + toVant.ToString("n");
                    else
                        reg["VANTAGENS_FIXAS"] = reg["VANTAGENS_FIXAS"].ToString().Substring(0, reg["VANTAGENS_FIXAS"].ToString().Length - 2);
                }
                ds1.Dispose();
                Double salb = 0;
                Cargo cg = new Cargo();
                // With DtVlrCarg set, the post's pay is taken at that date instead of the
                // admission date. adm is re-read from the admission date further down, before
                // QTD_DIAS uses it.
                if (DtVlrCarg != DateTime.MinValue) adm = DtVlrCarg;
                salb = cg.getSalBasMens(sv, adm, false, false, 1);
                // When the main CNPJ equals the fixed value here and the worker is hourly with a
                // positive HoraMes, the base becomes base / 100 × HoraMes, rounded to 2 places.
                // For example, 1500 and 120 give 1800.00.
                if (Empresa.CnpjPrinc.Equals("05421300000168"))
                    if (sv.Horista.Value.ToString().Equals("1"))
                        if (Funcoes.StrToCurrDef(sv.HoraMes.Value.ToString(), 0.0) > 0.0)
                        {
                            salb = (salb / 100) * Funcoes.StrToCurrDef(sv.HoraMes.Value.ToString(), 0.0);
                            salb = Math.Round(salb, 2);
                        }
                reg["CARGO_VALOR"] = salb.ToString("n");
                reg["SALARIO_EXTENSO"] = Funcoes.getExtenso(salb).ToUpper();
                // Setor value '2' gets the second element text; every other value gets the first.
                if (!sv.Setor.Value.ToString().Equals("2"))
                    reg["ELEMENTO_DESPESA"] = "3.1.90.04.00 - CONTRATACAO POR TEMPO DETERMINADO";
                else
                    reg["ELEMENTO_DESPESA"] = "3.1.90.11.00 - VENCIMENTOS E VANTAGENS FIXAS - PESSOAL CIVIL";
                if (linhSecret != null)
                {
                    // Joins FUNCA_SECRE padded to 2 digits, SUBFC_SECRE to 3, PROGR_SECRE to 4,
                    // and PJATV_SECRE formatted by Funcoes.FmtPjtAtiv, with dots, then ' - ' and
                    // DESCR_PJATV. For example, 4, 122 and 2 give a classification beginning
                    // '04.122.0002.'.
                    reg["CLASSIFICACAO_ORCAMENTO"] = linhSecret["FUNCA_SECRE"].ToString().PadLeft(2, '0') + "." + linhSecret["SUBFC_SECRE"].ToString().PadLeft(3, '0') + "." + linhSecret["PROGR_SECRE"].ToString().PadLeft(4, '0') + "." + Funcoes.FmtPjtAtiv(linhSecret["PJATV_SECRE"].ToString()) + " - " + linhSecret["DESCR_PJATV"].ToString();
                    reg["PJATIV_CODIGO"] = linhSecret["PJATV_SECRE"].ToString();
                    reg["PJATIV_DESCRICAO"] = linhSecret["DESCR_PJATV"].ToString();
                    reg["GESTORA_CODIGO"] = linhSecret["GESTO_SECRE"].ToString();
                    reg["GESTORA_DESCRICAO"] = linhSecret["DESCR_UNGES"].ToString();
                    reg["GESTORA_CNPJ"] = linhSecret["CNPJ_UNGES"].ToString();
                    // An empty CNPJ for the managing unit falls back to Empresa.CnpjPrinc before
                    // formatting.
                    if (reg["GESTORA_CNPJ"].ToString().Equals(""))
                        reg["GESTORA_CNPJ"] = Empresa.CnpjPrinc;
                    reg["GESTORA_CNPJ"] = Funcao.FmtCNPJ_CPF(reg["GESTORA_CNPJ"].ToString());
                    reg["SECRETARIA_DESCRICAO_COMPLETA"] = linhSecret["DESCR_LOTAC"].ToString();
                    reg["SECRETARIA_NOME_SECRETARIO"] = linhSecret["SECRE_LOTAC"].ToString();
                    reg["SECRETARIA_PORTARIA_NOMEACAO"] = linhSecret["PORTA_LOTAC"].ToString();
                    reg["SECRETARIA_NOMECARGO"] = linhSecret["CARGO_LOTAC"].ToString();
                }
                else
                    reg["CLASSIFICACAO_ORCAMENTO"] = "";
                // QTD_DIAS counts both ends: admission on 01/02 and contract end on 31/07 of a
                // non-leap year give 181. An end date not after admission leaves QTD_DIAS unset.
                if (!sv.FimContr.Value.ToString().Equals(""))
                {
                    DateTime fim = Funcoes.StrToDate(sv.FimContr.Value.ToString());
                    adm = Funcoes.StrToDate(sv.Admissao.Value.ToString());
                    if (fim > adm)
                        reg["QTD_DIAS"] = (fim.Subtract(adm).Days + 1).ToString();
                }
                cg = null;
            }
            sv = null;
        }
        
        /// <summary>
        /// Adds any missing cpoExt columns and writes vlrExt into the first row by position.
        /// Nothing happens unless both arrays are given. tbl must have at least one row, and vlrExt
        /// at least as many items as cpoExt.
        /// </summary>
        public static void addCposAdic(ref DataTable tbl, String[] cpoExt, String[] vlrExt)
        {
            if ((cpoExt != null) && (vlrExt != null))
            {
                foreach (String cp in cpoExt)
                    if (!Funcoes.columExist(tbl, cp))
                        tbl.Columns.Add(cp);
                DataRow reg = tbl.Rows[0];
                for (int i = 0; i < cpoExt.Length; i++)
                    if (vlrExt != null)
                        reg[cpoExt[i]] = vlrExt[i];
                    else
                        reg[cpoExt[i]] = "";
                reg = null;
            }
        }

        /// <summary>
        /// Counts the days of dtInic..dtFinal that fall in year Exerc and inside periodo. Both ref
        /// dates are clamped to that range, so the caller sees the clamped span. The count is the
        /// plain difference of the dates, excluding the end day, except that a whole calendar year
        /// counts 365. A clamped span already listed in tblPeriod counts 0; a new span with days is
        /// added to the list.
        /// </summary>
        private int getQtdDiasExerc(int Exerc, ref DateTime dtInic, ref DateTime dtFinal, Periodo periodo, ref DataTable tblPeriod)
        {
            int dias = 0;
            Boolean ok = true;
            // Together these two tests leave ok false exactly when dtInic.Year <= Exerc <=
            // dtFinal.Year. Any other span returns 0 with the dates untouched.
            if (dtInic.Year.ToString().Equals(Exerc.ToString()) || dtFinal.Year.ToString().Equals(Exerc.ToString())) ok = false;
            if (ok)
            {
                if ((dtInic.Year < Exerc) && !(dtFinal.Year < Exerc))
                    ok = false;
                else if ((dtInic.Year == Exerc) || (dtFinal.Year == Exerc))
                    ok = false;
            }
            if (!ok)
            {
                if (dtInic.Year < Exerc)
                    dtInic = Funcoes.StrToDate("01/01/" + Exerc.ToString());
                if (dtFinal.Year > Exerc)
                    dtFinal = Funcoes.StrToDate("31/12/" + Exerc.ToString());
                if (dtInic < periodo.Data1)
                    dtInic = periodo.Data1;
                if (dtFinal > periodo.Data2)
                    dtFinal = periodo.Data2;
                Boolean achou = false;
                foreach (DataRow row in tblPeriod.Rows)
                    if (dtInic.ToString("dd/MM/yyyy").Equals(DateTime.Parse(row[0].ToString()).ToString("dd/MM/yyyy")) && dtFinal.ToString("dd/MM/yyyy").Equals(DateTime.Parse(row[1].ToString()).ToString("dd/MM/yyyy"))) { achou = true; break; }
                if (!achou)
                {
                    // For example, 10/03 to 20/03 gives 10. 01/01 to 31/12 gives 364, or 365 in a
                    // leap year, before the rule below sets 365.
                    dias = (int)dtFinal.Subtract(dtInic).TotalDays;
                    if (dias > 0)
                    {
                        tblPeriod.Rows.Add(new object[] { dtInic.ToString("dd/MM/yyyy"), dtFinal.ToString("dd/MM/yyyy") });
                        if (dtInic.ToString("dd/MM").Equals("01/01") && dtFinal.ToString("dd/MM").Equals("31/12"))
                            if ((dias < 365) || (dias > 365))
                                dias = 365;
                    }
                }
            }
            return dias;
        }

        /// <summary>
        /// Splits dtInicial..dtFinal into whole years, then months, then days. dtInicial moves
        /// forward by each unit and steps back when it passes dtFinal. For example, 10/03/2020 to
        /// 20/05/2023 gives 3 years, 2 months and 10 days.
        /// </summary>
        private void getAnoMesDia(DateTime dtInicial, DateTime dtFinal, ref Int32 QtdeAno, ref Int32 QtdMes, ref Int32 QtdDia)
        {
            QtdeAno = dtFinal.Year - dtInicial.Year;
            dtInicial = dtInicial.AddYears(QtdeAno);
            while (dtInicial > dtFinal)
            {
                dtInicial = dtInicial.AddYears(-1);
                QtdeAno--;
            }
            QtdMes = 0;
            // Months are added until dtInicial reaches or passes dtFinal, then taken back while it
            // is past. QtdMes therefore ends on the last month that does not go beyond dtFinal.
            while (dtInicial < dtFinal)
            {
                dtInicial = dtInicial.AddMonths(1);
                QtdMes++;
            }
            while (dtInicial > dtFinal)
            {
                dtInicial = dtInicial.AddMonths(-1);
                QtdMes--;
            }
            QtdDia = 0;
            if (dtFinal > dtInicial)
                QtdDia = dtFinal.Subtract(dtInicial).Days; // Diferença de dias!
        }

        private Boolean temOperiodo(DateTime dtInic, DataTable tblComPeriod)
        {
            Boolean tem = false;
            foreach (DataRow reg in tblComPeriod.Rows)
                if ((dtInic >= Funcoes.StrToDate(reg[0].ToString())) || (dtInic <= Funcoes.StrToDate(reg[1].ToString())))
                {
                    tem = true;
                    break;
                }
            return tem;
        }

        /// <summary>
        /// Builds the contribution-time markers for every link with the CPF of CodigVincu. Each
        /// calendar year of the period gets one row with the days served, FERIAS from vacation
        /// records, AFAST_MATERNIDADE type '1' as LIC_SEMVCTO (taken off TOTAL) and type '82' as
        /// LIC_PREMIO. Each row becomes markers &lt;COLUMN&gt;&lt;n&gt;, padded up to 15 rows,
        /// followed by &lt;PERIODO&gt;, &lt;TOTAL_GERAL&gt; and &lt;TEMPO_EXTENSO&gt;. Returns
        /// false when the period is refused.
        /// </summary>
        private Boolean addCposTempServ(ref IList<ModelPers.AuxRTFDirect> listCpos, Periodo period)
        {
            // Records whether the user was asked for the period. The 5460-day limit below applies
            // only then, so a period passed in by the caller can be longer.
            Boolean period__1 = (period == null);
            if (period == null)
                period = classes.utils.getPeriod("Informe o periodo do Tempo de Contribuição", DateTime.Now.AddYears(-5), DateTime.Now);
            // A start of DateTime.MinValue returns false without a message.
            if (period.Data1.Equals(DateTime.MinValue))
                return false;
            else if (period.Data2 < period.Data1)
            {
                MessageBox.Show("A data final deverá ser maior que a inicial", "Folha de Pagamento", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            else if (period.Data2.Subtract(period.Data1).Days > 5460 & period__1)
            {
                MessageBox.Show("O período não pode ser maior que 15 anos", "Folha de Pagamento", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            Servidor s = new Servidor();
            s = s.getServidor(CodigVincu);
            // Every link sharing this CPF is counted, not only CodigVincu. The CPF has its quotes
            // doubled for the SQL literals below.
            String cpf = s.Cpf.Value.ToString().Replace("'", "''");
            s = null;
            String sql = "select SV.DTADM_SERVI, SV.DTDEM_SERVI, ST.CODIG_RPMST from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR where S.CPF_SERVI = '" + cpf + "' order by SV.DTADM_SERVI";
            DataSet ds1 = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            DataTable tbl = new DataTable();
            tbl.Columns.Add("EXERCICIO");
            tbl.Columns.Add("INICIO");
            tbl.Columns.Add("FIM");
            tbl.Columns.Add("SIT_FUNCIONAL");
            tbl.Columns.Add("FUNCAO");
            tbl.Columns.Add("LIC_SEMVCTO");
            tbl.Columns.Add("FERIAS");
            tbl.Columns.Add("LIC_PREMIO");
            tbl.Columns.Add("TOTAL");

            // di advances one calendar year per pass from the period start. d2 collects the
            // earliest start and d1 the latest end of the year's counted spans; they become INICIO
            // and FIM.
            DateTime di = period.Data1, df, dDem, d1, d2;
            int dias = 0;
            Periodo period2 = new Periodo();
            String situacao = "";
            int tot = 0;
            DataTable tbPeriod = new DataTable();
            DataRow row2;
            tbPeriod.Columns.Add("DATA1", typeof(DateTime));
            tbPeriod.Columns.Add("DATA2", typeof(DateTime));

            while (di.Year <= period.Data2.Year)
            {
                tot = 0;
                period2.Data1 = Funcoes.StrToDate("01/01/" + di.Year.ToString());
                period2.Data2 = Funcoes.StrToDate("31/12/" + di.Year.ToString());
                DataRow row = tbl.NewRow();
                row["EXERCICIO"] = di.Year.ToString();
                d2 = DateTime.MaxValue;
                d1 = DateTime.MinValue;
                foreach (DataRow row2x in ds1.Tables[0].Rows)
                {
                    row2 = row2x;
                    df = Funcoes.StrToDate(row2["DTADM_SERVI"].ToString());
                    // An admission before the period counts from the period start. A link without
                    // a dismissal date runs to 31/12 of the period's last year.
                    if (df.Date < period.Data1.Date)
                        df = period.Data1;
                    if (!row2["DTDEM_SERVI"].ToString().Equals(""))
                        dDem = Funcoes.StrToDate(row2["DTDEM_SERVI"].ToString());
                    else
                        dDem = Funcoes.StrToDate("31/12/" + period.Data2.Year.ToString());
                    // df and dDem come back clamped to this year and to the period, and the days
                    // are added to the year's total.
                    dias = getQtdDiasExerc(di.Year, ref df, ref dDem, period, ref tbPeriod);
                    if (dias > 0)
                    {
                        period2.Data1 = df;
                        period2.Data2 = dDem;
                        if (d2 > period2.Data1) d2 = period2.Data1;
                        if (d1 < period2.Data2) d1 = period2.Data2;
                        tot += dias;
                        // CODIG_RPMST '1' or '7' gives AGENTE POLITICO, '2' EFETIVO, '4'
                        // COMISSIONADO, and any other value CONTRATO. With several links counted
                        // in one year, the last one sets the text.
                        if (row2["CODIG_RPMST"].ToString().Equals("1") || row2["CODIG_RPMST"].ToString().Equals("7"))
                            situacao = "AGENTE POLITICO";
                        else if (row2["CODIG_RPMST"].ToString().Equals("2"))
                            situacao = "EFETIVO";
                        else if (row2["CODIG_RPMST"].ToString().Equals("4"))
                            situacao = "COMISSIONADO";
                        else
                            situacao = "CONTRATO";
                    }
                }
                row["TOTAL"] = tot.ToString();
                row["LIC_SEMVCTO"] = "0";
                row["FERIAS"] = "0";
                row["LIC_PREMIO"] = "0";
                if (tot > 0)
                {
                    row["INICIO"] = d2.ToString("dd/MM/yyyy");
                    row["FIM"] = d1.ToString("dd/MM/yyyy");
                    row["SIT_FUNCIONAL"] = situacao;
                }
                // FUNCAO is the post from the most recent payroll with TIPO_FOLHA '1' and
                // SUBTP_FOLHA '1' whose MES_FOLHA ends with the year. It stays empty when there is
                // none.
                sql = "select C.DESCR_CARGO, F.DATA_FOLHA from RESUMO_FOLHA RF join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join CARGO C on RF.FUNCA_SERVI = C.CODIG_CARGO where F.MES_FOLHA like '%" + row["EXERCICIO"].ToString() + "' and F.TIPO_FOLHA = '1' and F.SUBTP_FOLHA = '1' and S.CPF_SERVI = '" + cpf + "' order by F.DATA_FOLHA desc";
                DataSet dsFun = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                if (dsFun.Tables[0].Rows.Count > 0)
                    row["FUNCAO"] = dsFun.Tables[0].Rows[0]["DESCR_CARGO"].ToString();
                dsFun.Dispose();
                tbl.Rows.Add(row);
                di = di.AddYears(1);
            }
            // The span list is cleared, so vacation spans are compared only with one another.
            tbPeriod.Rows.Clear(); tbPeriod.AcceptChanges();
            row2 = null;
            sql = "select F.GOZO_INICI, F.GOZO_FINAL from FERIAS F join SERVI_VINCU SV on F.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where S.CPF_SERVI = '" + cpf + "' and not F.CODIG_RESUM is null";
            DataSet dsF = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            foreach (DataRow rowF in dsF.Tables[0].Rows)
                foreach (DataRow rowT in tbl.Rows)
                {
                    d1 = Funcoes.StrToDate(rowF["GOZO_INICI"].ToString());
                    d2 = Funcoes.StrToDate(rowF["GOZO_FINAL"].ToString());
                    dias = getQtdDiasExerc(Funcoes.StrToInt(rowT["EXERCICIO"].ToString()), ref d1, ref d2, period, ref tbPeriod);
                    // A vacation counts at most 30 days within a year.
                    if (dias > 30) dias = 30;
                    if (dias > 0)
                        rowT["FERIAS"] = (Funcoes.StrToInt(rowT["FERIAS"].ToString()) + dias).ToString();
                }
            dsF.Dispose();

            sql = "select AF.TIPOS_AFAST, AF.INICI_MATER, AF.FINAL_MATER from AFAST_MATERNIDADE AF join SERVI_VINCU SV on AF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where S.CPF_SERVI = '" + cpf + "'";
            dsF = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            if (dsF.Tables[0].Rows.Count > 0)
            {
                tbPeriod.Rows.Clear(); tbPeriod.AcceptChanges();
                // Type '1' moves its days from TOTAL to LIC_SEMVCTO. Type '82', below, only adds
                // to LIC_PREMIO and leaves TOTAL unchanged. Each type starts with a cleared span
                // list.
                DataRow[] rows = dsF.Tables[0].Select("TIPOS_AFAST = '1'");
                foreach (DataRow rowD in rows)
                    foreach (DataRow rowT in tbl.Rows)
                    {
                        d1 = Funcoes.StrToDate(rowD["INICI_MATER"].ToString());
                        d2 = Funcoes.StrToDate(rowD["FINAL_MATER"].ToString());
                        dias = getQtdDiasExerc(Funcoes.StrToInt(rowT["EXERCICIO"].ToString()), ref d1, ref d2, period, ref tbPeriod);
                        if (dias > 0)
                        {
                            rowT["LIC_SEMVCTO"] = (Funcoes.StrToInt(rowT["LIC_SEMVCTO"].ToString()) + dias).ToString();
                            rowT["TOTAL"] = (Funcoes.StrToInt(rowT["TOTAL"].ToString()) - dias).ToString();
                        }
                    }
                rows = dsF.Tables[0].Select("TIPOS_AFAST = '82'");
                tbPeriod.Rows.Clear(); tbPeriod.AcceptChanges();
                foreach (DataRow rowD in rows)
                    foreach (DataRow rowT in tbl.Rows)
                    {
                        d1 = Funcoes.StrToDate(rowD["INICI_MATER"].ToString());
                        d2 = Funcoes.StrToDate(rowD["FINAL_MATER"].ToString());
                        dias = getQtdDiasExerc(Funcoes.StrToInt(rowT["EXERCICIO"].ToString()), ref d1, ref d2, period, ref tbPeriod);
                        if (dias > 0)
                            rowT["LIC_PREMIO"] = (Funcoes.StrToInt(rowT["LIC_PREMIO"].ToString()) + dias).ToString();
                    }
            }
            dsF.Dispose();

            int it = 1, tolGeral = 0;
            foreach (DataRow row in tbl.Rows)
            {
                // A year's total is capped at 365 before it is added to TOTAL_GERAL.
                if ((Funcoes.StrToInt(row["TOTAL"].ToString()) > 365))
                    row["TOTAL"] = "365";
                for (int i = 0; i < tbl.Columns.Count; i++)
                {
                    AuxRTFDirect rtf = new AuxRTFDirect();
                    // Each marker is the column name plus the row number, such as <TOTAL1> or
                    // <FERIAS3>, numbered from 1 in year order.
                    rtf.Campo = "<" + tbl.Columns[i].ColumnName + it.ToString() + ">";
                    rtf.ValorCpo = row[tbl.Columns[i].ColumnName].ToString();
                    listCpos.Add(rtf);
                }
                it++;
                tolGeral += Funcoes.StrToInt(row["TOTAL"].ToString());
            }
            // Row numbers after the years found, up to 15, get '-' for every column, so those
            // markers in the template are replaced as well.
            while (it <= 15)
            {
                for (int i = 0; i < tbl.Columns.Count; i++)
                {
                    AuxRTFDirect rtf = new AuxRTFDirect();
                    rtf.Campo = "<" + tbl.Columns[i].ColumnName + it.ToString() + ">";
                    rtf.ValorCpo = "-";
                    listCpos.Add(rtf);
                }
                it++;
            }
            tbl.Dispose();
            ds1.Dispose();
            {
                AuxRTFDirect rtf = new AuxRTFDirect();
                rtf.Campo = "<PERIODO>";
                rtf.ValorCpo = period.Data1.ToString("dd/MM/yyyy") + " - " + period.Data2.ToString("dd/MM/yyyy");
                listCpos.Add(rtf);
            }
            {
                AuxRTFDirect rtf = new AuxRTFDirect();
                rtf.Campo = "<TOTAL_GERAL>";
                rtf.ValorCpo = tolGeral.ToString();
                listCpos.Add(rtf);
            }
            if (tolGeral > 0)
            {
                d2 = period.Data2;
                // The day total is laid back from the period end so it can be read as years,
                // months and days. For example, 730 days ending 31/12/2023 start on 01/01/2022 and
                // give '1 ano, 11 meses e 30 dias'.
                d1 = d2.AddDays(0 - (tolGeral - 1));
                int qtdAno = 0, qtdMes = 0, qtdDia = 0;
                getAnoMesDia(d1, d2, ref qtdAno, ref qtdMes, ref qtdDia);
                String tempo = "";
                if (qtdAno > 0)
                {
                    if (qtdAno > 1) tempo += qtdAno.ToString() + " anos";
                    else tempo += "1 ano";
                }
                if (qtdMes > 0)
                {
                    // Parts are joined with ', ' between years and months when days follow, and '
                    // e ' otherwise. For example, '3 anos, 2 meses e 10 dias', or '2 anos e 1
                    // mês'.
                    if (!tempo.Equals("")) if (qtdDia > 0) tempo += ", "; else tempo += " e ";
                    if (qtdMes > 1) tempo += qtdMes.ToString() + " meses";
                    else tempo += "1 mês";
                }
                if (qtdDia > 0)
                {
                    if (!tempo.Equals("")) tempo += " e ";
                    if (qtdDia > 1) tempo += qtdDia.ToString() + " dias";
                    else tempo += "1 dia";
                }
                AuxRTFDirect rtf = new AuxRTFDirect();
                rtf.Campo = "<TEMPO_EXTENSO>";
                rtf.ValorCpo = tempo;
                listCpos.Add(rtf);
            }
            return true;
        }

        /// <summary>
        /// Runs addCposTempServ for the given period and rebuilds a table from its markers; the
        /// period, total and text in words come back through the ref strings. A table with no
        /// columns means the period was refused.
        /// </summary>
        public DataTable getTblCTC(Periodo periodo, ref String strPeriod, ref String totalGeral, ref String tempExtenso)
        {
            DataTable tbl = new DataTable();
            IList<AuxRTFDirect> listCpos = new List<AuxRTFDirect>();
            if (addCposTempServ(ref listCpos, periodo))
            {
                tbl.Columns.Add("EXERCICIO");
                tbl.Columns.Add("INICIO");
                tbl.Columns.Add("FIM");
                tbl.Columns.Add("FUNCAO");
                tbl.Columns.Add("LIC_SEMVCTO");
                tbl.Columns.Add("FERIAS");
                tbl.Columns.Add("LIC_PREMIO");
                tbl.Columns.Add("TOTAL");
                {
                    DataRow reg = null;
                    foreach (AuxRTFDirect p in listCpos)
                    {
                        if (p.Campo.Equals("<PERIODO>")) strPeriod = p.ValorCpo;
                        else if (p.Campo.Equals("<TOTAL_GERAL>")) totalGeral = p.ValorCpo;
                        else if (p.Campo.Equals("<TEMPO_EXTENSO>")) tempExtenso = p.ValorCpo;
                        else
                        {
                            // Each <EXERCICIO…> marker starts a new row. A marker fills the first
                            // column whose name it begins with, so markers matching no column,
                            // such as <SIT_FUNCIONAL1>, are ignored.
                            if (p.Campo.StartsWith("<EXERCICIO"))
                                reg = tbl.NewRow();
                            for (int i = 0; i < tbl.Columns.Count; i++)
                                if (p.Campo.StartsWith("<" + tbl.Columns[i].ColumnName))
                                {
                                    reg[tbl.Columns[i].ColumnName] = p.ValorCpo;
                                    break;
                                }
                            // TOTAL is the last marker of each row, so the row is complete when it
                            // arrives. Only years whose total is above zero are added.
                            if (p.Campo.StartsWith("<TOTAL") && Funcoes.StrToInt(p.ValorCpo) > 0)
                                tbl.Rows.Add(reg);
                        }
                    }
                }
            }
            return tbl;
        }

        /// <summary>
        /// Main entry for a stored model, branching on EhSubsDirec. For any value but '2', it loads
        /// the case rules, turns CodigVincu's fields (plus contribution time for TpModel '8') into
        /// the substitution list, and writes the template. With '2', it uses a ready
        /// MalaDiretaN.xls when temMalaPronta; otherwise it queries through the model's filter or
        /// through infoBD.gerArqMalDir2's CSV, enriches the result for TpModel 1, 11 and 2, and
        /// writes MalaDiretaN.xls.
        /// </summary>
        public void exibMaladirPadr(String sqlWhere, String[] cpoExt = null, String[] vlrExt = null, Boolean temMalaPronta = false, Boolean ehSoExibCpos = false)
        {
            Boolean erro = false;
            FileStream fs = null;
            IList<AuxRTFDirect> palavSubs = null;
            try
            {
                String txt, txt2;
                txt = ""; txt2 = "";
                if (!EhSubsDirec.Value.ToString().Equals("2"))
                {
                    FdsModConf = new DataSet();
                    // The model key is placed in the SQL text as a quoted literal.
                    FdsModConf = infoBD.ObjConexao.getDataSet("select CAMPO_MODEL, CONFI_MODEL from MODEL_CONFI where CODIG_MODEL = '" + ChavMod.Value.ToString() + "'", ref infoBD.Conn);
                    if (!CodigVincu.Equals(""))
                    {
                        palavSubs = new List<AuxRTFDirect>();
                        addCpoSubsPadr(ref palavSubs, cpoExt, vlrExt);
                        if (TpModel.Value.ToString().Equals("8"))
                            if (!addCposTempServ(ref palavSubs, null)) erro = true;
                    }
                    // erro is set only when the contribution-time step returns false; in that case
                    // neither the template nor the document is touched.
                    if (!erro)
                    {
                        // The stream returned here already holds the template.
                        fs = getfsWord(ref txt2, txt);
                    }
                }
                else
                {
                    txt = System.Windows.Forms.Application.StartupPath + "\\MalaDireta.csv";
                    if (temMalaPronta)
                    {
                        txt = Funcao.getDirArq(txt) + "\\MalaDiretaN.xls";
                        fs = getfsWord(ref txt2, txt);
                    }
                    else
                    {
                        // A doubled 'where where' in sqlWhere is reduced to one.
                        sqlWhere = sqlWhere.Replace("where where", "where");
                        DataTable tb = null;
                        Boolean ehservidor = true;
                        // A positive filter key sends the query through
                        // frmCampConfgAv.getTblConsDir with that Filtro. Otherwise
                        // infoBD.gerArqMalDir2 runs and the table is read from MalaDireta.csv in
                        // the startup folder with ';'.
                        if (Funcoes.StrToIntDef(ChavFiltr.Value.ToString(), 0) > 0)
                        {
                            // 1 when a single link is set in CodigVincu, -1 otherwise.
                            int tpVinc = -1;
                            if (!CodigVincu.Trim().Equals(""))
                                tpVinc = 1;
                            Filtro fil = new Filtro();
                            fil.Chave.Value = Funcoes.StrToIntDef(ChavFiltr.Value.ToString(), 0);
                            if (fil.setVlrObjChave())
                            {
                                // CampFunc is a '|'-separated list. The link, CPF and company
                                // columns are appended when they are absent, so the query result
                                // carries them.
                                if (!fil.CampFunc.Value.ToString().Contains("|SV.CODIG_VINCU|")) fil.CampFunc.Value = fil.CampFunc.Value + "SV.CODIG_VINCU|";
                                if (!fil.CampFunc.Value.ToString().Contains("|S.CPF_SERVI|")) fil.CampFunc.Value = fil.CampFunc.Value + "S.CPF_SERVI|";
                                if (!fil.CampFunc.Value.ToString().Contains("|SV.CODIG_EMPRE|")) fil.CampFunc.Value = fil.CampFunc.Value + "SV.CODIG_EMPRE|";

                                DataTable dtQtRegs = null;
                                tb = forms.frmCampConfgAv.getTblConsDir(sqlWhere.Replace("where", "").Trim(), null, null, fil, ehservidor, tpVinc, ref dtQtRegs);
                                dtQtRegs.Dispose();
                            }
                            else
                                Funcao.msgErroSimpl("Erro ao localizar os campos do filtro número: " + ChavFiltr.Value.ToString());
                            fil = null;
                        }
                        else
                        {
                            infoBD.gerArqMalDir2("", sqlWhere, false, cpoExt, vlrExt, true);
                            tb = Funcoes.getTblCsv(txt, ';');
                        }
                        txt = Funcao.getDirArq(txt) + "\\MalaDiretaN.xls";
                        classes.utils.inicParada("Aguarde, abrindo o Word...");
                        fs = getfsWord(ref txt2, txt);
                        classes.utils.finalParada();
                        DateTime dth = DateTime.Now;
                        String competencia = dth.ToString("MM/yyyy");
                        // TpModel '1' and '11' add the derived columns and fill them per row
                        // through addCposExtras when SECRETARIA_CODIGO exists; '11' also adds
                        // dependants. '2' builds a day grid for the month. Any other type writes
                        // the table unchanged.
                        if (TpModel.Value.ToString().Equals("1") || TpModel.Value.ToString().Equals("11")) // No 11 faz esta carga também
                        {
                            if (ehservidor)
                            {
                                // These columns are added before the loop so that every row
                                // already has them; addCposExtras adds its own extra ones, such as
                                // CARGO_VALOR and QTD_DIAS.
                                if (!Funcoes.columExist(tb, "ADMISSAO_EXTENSO")) tb.Columns.Add("ADMISSAO_EXTENSO");
                                if (!Funcoes.columExist(tb, "SALARIO_EXTENSO")) tb.Columns.Add("SALARIO_EXTENSO");
                                if (!Funcoes.columExist(tb, "CLASSIFICACAO_ORCAMENTO")) tb.Columns.Add("CLASSIFICACAO_ORCAMENTO");
                                if (!Funcoes.columExist(tb, "PJATIV_CODIGO")) tb.Columns.Add("PJATIV_CODIGO");
                                if (!Funcoes.columExist(tb, "PJATIV_DESCRICAO")) tb.Columns.Add("PJATIV_DESCRICAO");
                                if (!Funcoes.columExist(tb, "GESTORA_CODIGO")) tb.Columns.Add("GESTORA_CODIGO");
                                if (!Funcoes.columExist(tb, "GESTORA_DESCRICAO")) tb.Columns.Add("GESTORA_DESCRICAO");
                                if (!Funcoes.columExist(tb, "GESTORA_CNPJ")) tb.Columns.Add("GESTORA_CNPJ");
                                if (!Funcoes.columExist(tb, "ELEMENTO_DESPESA")) tb.Columns.Add("ELEMENTO_DESPESA");
                                if (!Funcoes.columExist(tb, "CODIGO_VALIDACAO")) tb.Columns.Add("CODIGO_VALIDACAO");
                                if (!Funcoes.columExist(tb, "VANTAGENS_FIXAS")) tb.Columns.Add("VANTAGENS_FIXAS");
                                if (!Funcoes.columExist(tb, "SECRETARIA_DESCRICAO_COMPLETA")) tb.Columns.Add("SECRETARIA_DESCRICAO_COMPLETA");
                                if (!Funcoes.columExist(tb, "SECRETARIA_NOME_SECRETARIO")) tb.Columns.Add("SECRETARIA_NOME_SECRETARIO");
                                if (!Funcoes.columExist(tb, "SECRETARIA_PORTARIA_NOMEACAO")) tb.Columns.Add("SECRETARIA_PORTARIA_NOMEACAO");
                                if (!Funcoes.columExist(tb, "SECRETARIA_NOMECARGO")) tb.Columns.Add("SECRETARIA_NOMECARGO");
                            }
                            // Every secretariat is loaded once. Each row's SECRETARIA_CODIGO picks
                            // its line, and a null line leaves CLASSIFICACAO_ORCAMENTO blank.
                            DataSet dsSecret = infoBD.ObjConexao.getDataSet("select SEC.CODIG_SECRE, SEC.FUNCA_SECRE, SEC.SUBFC_SECRE, SEC.PROGR_SECRE, SEC.PJATV_SECRE, PA.DESCR_PJATV, SEC.GESTO_SECRE, UG.DESCR_UNGES, UG.CNPJ_UNGES, LOT.DESCR_LOTAC, LOT.SECRE_LOTAC, LOT.PORTA_LOTAC, LOT.CARGO_LOTAC from SECRETARIA SEC join PROJATIV PA on SEC.PJATV_SECRE = PA.CODIG_PJATV left join LOTACAO LOT on SEC.LOTAC_SECRE = LOT.CODIG_LOTAC join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES", ref infoBD.Conn);
                            DataRow linha;
                            String valCond = "";
                            foreach (DataRow reg in tb.Rows)
                            {
                                if (Funcoes.columExist(tb, "SECRETARIA_CODIGO"))
                                {
                                    linha = classes.utils.getLinhaTBL(dsSecret.Tables[0], "CODIG_SECRE", reg["SECRETARIA_CODIGO"].ToString());
                                    addCposExtras(ref tb, reg, linha, reg["MATRICULA"].ToString());
                                    linha = null;
                                }
                                // The SEXO code in each row is replaced by its text from
                                // frmLog.getVlrSubs.
                                if (Funcoes.columExist(tb, "SEXO"))
                                    reg["SEXO"] = forms.frmLog.getVlrSubs("SERVIDOR", "SEXO_SERVI", reg["SEXO"].ToString(), ref valCond);
                            }
                            dsSecret.Dispose(); dsSecret = null;
                            if (TpModel.Value.ToString().Equals("11"))
                            {
                                // Twelve groups DEP_n, VINC_n, NASC_n and UNIV_n are added and
                                // filled from 1 upward in query order. PAREN_DEPEN 1 gives
                                // FILHO(A), 2 gives ESPOSO(A), and any other value OUTROS.
                                for (int i = 1; i <= 12; i++)
                                {
                                    tb.Columns.Add("DEP_" + i.ToString());
                                    tb.Columns.Add("VINC_" + i.ToString());
                                    tb.Columns.Add("NASC_" + i.ToString());
                                    tb.Columns.Add("UNIV_" + i.ToString());
                                }
                                foreach (DataRow reg in tb.Rows)
                                {
                                    int ind = 1;
                                    DataSet dsDep = infoBD.ObjConexao.getDataSet("select * from DEPENDENTE where CODIG_SERVI = '" + reg["CODIGO_INTERNO"].ToString().Replace("'", "''") + "'", ref infoBD.Conn);
                                    foreach (DataRow regD in dsDep.Tables[0].Rows)
                                    {
                                        String vinc;
                                        switch (Funcoes.StrToIntDef(regD["PAREN_DEPEN"].ToString(), 0).ToString())
                                        {
                                            case "1":
                                                vinc = "FILHO(A)"; break;
                                            case "2":
                                                vinc = "ESPOSO(A)"; break;
                                            default:
                                                vinc = "OUTROS"; break;
                                        }
                                        String unv;
                                        if (regD["UNIVE_DEPEN"].ToString().Equals("1")) unv = "Sim"; else unv = "Não";
                                        reg["DEP_" + ind.ToString()] = regD["NOMES_DEPEN"].ToString();
                                        reg["VINC_" + ind.ToString()] = vinc;
                                        // A birth date that does not parse prints as 01/01/0001,
                                        // the MinValue default.
                                        reg["NASC_" + ind.ToString()] = Funcoes.StrToDateDef(regD["NASCI_DEPEN"].ToString(), DateTime.MinValue).ToString("dd/MM/yyyy");
                                        reg["UNIV_" + ind.ToString()] = unv;
                                        ind++;
                                    }
                                    dsDep.Dispose(); dsDep = null;
                                }
                            }

                            if (!ehSoExibCpos)
                                getExcelTbl(tb, txt, false, "", true, null);
                        }
                        else if (TpModel.Value.ToString().Equals("2"))
                        {
                            // The month is asked as MM/yyyy, defaulting to the current month, and
                            // is checked by prefixing '01/'.
                            competencia = classes.utils.inputQuery("Informe a competência da folha de ponto:", competencia, false);
                            if (Funcao.valData("01/" + competencia))
                            {
                                // DIA_01 to DIA_31 get SÁBADO or DOMINGO on weekends, blank on
                                // weekdays, and dashes past the month's end. For example, for
                                // 02/2023, DIA_29 to DIA_31 are dashed because 28 is the last day.
                                for (int i = 1; i <= 31; i++)
                                    tb.Columns.Add("DIA_" + i.ToString().PadLeft(2, '0'));
                                dth = Funcoes.StrToDate("01/" + competencia);
                                dth = dth.AddMonths(1);
                                DateTime ultDia = dth.AddDays(-1);
                                tb.Columns.Add("PERIODO");
                                foreach (DataRow reg in tb.Rows)
                                {
                                    for (int i = 1; i <= 31; i++)
                                        if (!(i > ultDia.Day))
                                        {
                                            String dtStr = (i).ToString() + "/" + competencia;
                                            dth = Funcoes.StrToDate(dtStr);
                                            if (dth.DayOfWeek == DayOfWeek.Saturday)
                                                reg["DIA_" + i.ToString().PadLeft(2, '0')] = "SÁBADO";
                                            else if (Funcoes.StrToDate(dtStr).DayOfWeek == DayOfWeek.Sunday)
                                                reg["DIA_" + i.ToString().PadLeft(2, '0')] = "DOMINGO";
                                            else
                                                reg["DIA_" + i.ToString().PadLeft(2, '0')] = "";
                                        }
                                        else
                                            reg["DIA_" + i.ToString().PadLeft(2, '0')] = "------------";
                                    // PERIODO runs from the first to the last day of the month,
                                    // for example '01/02/2023 - 28/02/2023'.
                                    reg["PERIODO"] = "01/" + ultDia.ToString("MM/yyyy") + " - " + ultDia.ToString("dd/MM/yyyy");
                                }
                            }
                            else
                                competencia = "";
                            // A refused month sets erro, so no spreadsheet is written and Word is
                            // not opened.
                            erro = competencia.Trim().Equals("");
                            if (!erro && !ehSoExibCpos)
                                getExcelTbl(tb, txt, false, "", true, null);
                        }
                        else if (!ehSoExibCpos)
                            getExcelTbl(tb, txt, false, "", true, null);
                        // With ehSoExibCpos, the table is only shown through frmCargo.exbRelFunc;
                        // no spreadsheet is written and no document is opened.
                        if (ehSoExibCpos)
                            forms.frmCargo.exbRelFunc(tb, "Campos para mala direta", true);
                        tb.Dispose(); tb = null;
                    }
                }
                // The template stream is closed before abreMalaDir, so Word can open the file.
                if (!erro)
                {
                    if (fs != null)
                    {
                        fs.Close(); fs.Dispose(); fs = null;
                    }
                    if (!ehSoExibCpos)
                        abreMalaDir(txt2, txt, palavSubs);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao tentar gerar a mala direta (" + ex.ToString() + ")", "Folha de Pagamento", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Closes the stream again on the error path. Dropping the case rules means a later
                // substitution on this instance applies none.
                if (fs != null)
                {
                    fs.Close(); fs.Dispose(); fs = null;
                }
                if (palavSubs != null)
                {
                    palavSubs.Clear();
                    liberarObjetos(palavSubs);
                }
                if (FdsModConf != null)
                {
                    FdsModConf.Dispose(); FdsModConf = null;
                }
            }
        }

        #region " Trabalhando com DOCX "
        /// <summary>
        /// Holds a marker text such as '&lt;NOME&gt;' and the value that replaces it; both default
        /// to empty strings.
        /// </summary>
        public class AuxRTFDirect
        {
            public String Campo = "";
            public String ValorCpo = "";
        }

        /// <summary>
        /// Runs a case-sensitive Find for procurar on Word's current selection and returns whether
        /// it matched. Nothing is replaced, and a match moves the selection to the found text.
        /// </summary>
        private Boolean temIgual(Microsoft.Office.Interop.Word.Application objWord, String procurar)
        {
            Boolean deuCerto = false;
            Microsoft.Office.Interop.Word.Find findObject = objWord.Selection.Find;
            findObject.ClearFormatting();
            findObject.Text = procurar;
            findObject.Replacement.ClearFormatting();
            object missing = System.Reflection.Missing.Value;
            findObject.MatchCase = true;
            deuCerto = findObject.Execute(ref missing, ref missing, ref missing, ref missing, ref missing,
            ref missing, ref missing, ref missing, ref missing, ref missing,
            ref missing, ref missing, ref missing, ref missing, ref missing);
            liberarObjetos(findObject);
            liberarObjetos(missing);
            return deuCerto;
        }

        /// <summary>
        /// Replaces every occurrence of procurar with substituir in byteLocaliz and returns a new
        /// array; both strings are encoded with Encoding.Default. The scan goes byte by byte. Where
        /// all bytes of procurar match, the replacement is emitted and the scan jumps past the
        /// match; otherwise the byte is copied. Matches do not overlap.
        /// </summary>
        private byte[] LocalSubst(FileStream file, String procurar, String substituir, byte[] byteLocaliz)
        {
            var encoding = Encoding.Default;
            var byProcura = encoding.GetBytes(procurar);
            var subst = encoding.GetBytes(substituir);
            // The search runs on byteLocaliz, the result of the previous substitution (the template
            // on the first call), so every field of the model is replaced in the same document.
            var allBytes = byteLocaliz;
            var retorno = new List<Byte>(allBytes.Length);
            for (var itFile = 0; itFile < allBytes.Length; ++itFile)
            {
                // A position past the end counts as a mismatch, so a marker cut off by the end of
                // the data is copied as is. For example, '<A>' in 'x<A>y' replaced by 'zz' gives
                // 'xzzy'.
                var tudoIgual = !byProcura
                    .Where((t, i) => i + itFile >= allBytes.Length || t != allBytes[i + itFile])
                    .Any();

                if (tudoIgual)
                {
                    retorno.AddRange(subst);
                    itFile += byProcura.Length - 1;
                    continue;
                }
                retorno.Add(allBytes[itFile]);
            }
            return retorno.ToArray();
        }

        /// <summary>
        /// Applies the model's case rule for the marker, then replaces every occurrence in the
        /// document with Word's Find and wdReplaceAll. A failure shows the marker and its value and
        /// returns, so the other markers are still processed.
        /// </summary>
        private void LocalSubst(Microsoft.Office.Interop.Word.Application objWord, String procurar, String substituir)
        {
            Find findObject = null;
            object missing = null;
            object wordReplace;
            try
            {
                // CONF/MAIUSCULA
                if (FdsModConf != null)
                {
                    // The rule is looked up by the marker without its angle brackets, so '<NOME>'
                    // finds CAMPO_MODEL 'NOME'. A marker with no rule keeps its value unchanged.
                    String txt = procurar.Replace("<", "");
                    txt = txt.Replace(">", "");
                    DataRow LocConf = classes.utils.getLinhaTBL(FdsModConf.Tables[0], "CAMPO_MODEL", txt);
                    if (LocConf != null)
                    {
                        // CONFI_MODEL '2' upper-cases, '3' lower-cases, and '4' capitalizes
                        // through Funcoes.getPrimMaiusc. Any value other than these and '5' leaves
                        // the text as is.
                        if (LocConf["CONFI_MODEL"].Equals("2"))
                            substituir = substituir.ToUpper();
                        else if (LocConf["CONFI_MODEL"].Equals("3"))
                            substituir = substituir.ToLower();
                        else if (LocConf["CONFI_MODEL"].Equals("4"))
                            substituir = Funcoes.getPrimMaiusc(substituir, false, ' ', true);
                        else if (LocConf["CONFI_MODEL"].Equals("5"))
                        {
                            // Rule 5 title-cases the value word by word, first after spaces and
                            // then after dots. Connecting words go back to lower case and Roman
                            // numerals up to XIII back to upper case. A numeral must be a whole
                            // word, so "Pio Xii" gives "Pio XII" while "Vieira" or "Ivo" keep
                            // their case.
                            char[] carascs = { ' ', '.' };
                            for (int ix = 0; ix < carascs.Length; ix++)
                            {
                                substituir = Funcoes.getPrimMaiusc(substituir, true, carascs[ix], ix == 0);
                                substituir = substituir.Replace(carascs[ix] + "Do ", carascs[ix] + "do ");
                                substituir = substituir.Replace(carascs[ix] + "Dos ", carascs[ix] + "dos ");
                                substituir = substituir.Replace(carascs[ix] + "Da ", carascs[ix] + "da ");
                                substituir = substituir.Replace(carascs[ix] + "Das ", carascs[ix] + "das ");
                                substituir = substituir.Replace(carascs[ix] + "De ", carascs[ix] + "de ");
                                substituir = substituir.Replace(carascs[ix] + "E ", carascs[ix] + "e ");

                                substituir = Regex.Replace(substituir, "\\" + carascs[ix] + "Viii\\b", carascs[ix] + "VIII");
                                substituir = Regex.Replace(substituir, "\\" + carascs[ix] + "Vii\\b", carascs[ix] + "VII");
                                substituir = Regex.Replace(substituir, "\\" + carascs[ix] + "Vi\\b", carascs[ix] + "VI");
                                substituir = Regex.Replace(substituir, "\\" + carascs[ix] + "Iii\\b", carascs[ix] + "III");
                                substituir = Regex.Replace(substituir, "\\" + carascs[ix] + "Ii\\b", carascs[ix] + "II");
                                substituir = Regex.Replace(substituir, "\\" + carascs[ix] + "Iv\\b", carascs[ix] + "IV");
                                substituir = Regex.Replace(substituir, "\\" + carascs[ix] + "Ix\\b", carascs[ix] + "IX");
                                substituir = Regex.Replace(substituir, "\\" + carascs[ix] + "Xiii\\b", carascs[ix] + "XIII");
                                substituir = Regex.Replace(substituir, "\\" + carascs[ix] + "Xii\\b", carascs[ix] + "XII");
                                substituir = Regex.Replace(substituir, "\\" + carascs[ix] + "Xi\\b", carascs[ix] + "XI");
                            }
                        }
                        LocConf = null;
                    }
                }
                findObject = objWord.Selection.Find;
                findObject.ClearFormatting();
                findObject.Text = procurar;
                findObject.Replacement.ClearFormatting();
                findObject.Replacement.Text = substituir;
                missing = System.Reflection.Missing.Value;
                wordReplace = WdReplace.wdReplaceAll;
                // MatchCase is off, so '<nome>' in the document is replaced as well as '<NOME>'.
                findObject.MatchCase = false;
                findObject.Execute(
                    ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref missing, ref missing, ref missing, ref missing, ref missing,
                    ref wordReplace, ref missing, ref missing, ref missing, ref missing);
            }
            catch
            {
                MessageBox.Show("Erro ao substituir o Valor: " + procurar + " por " + substituir);
            }
            finally
            {
                if (findObject != null)
                    liberarObjetos(findObject);
                if (missing != null)
                    liberarObjetos(missing);
            }
        }

        /// <summary>
        /// Replaces each marker in pathDoc with its value. For an XML template, it works on the
        /// stored template bytes and overwrites pathDoc with the result. For doc and rtf, it opens
        /// pathDoc in a hidden Word instance, runs LocalSubst for each marker, and saves on close.
        /// </summary>
        private void wordIndividual(String pathDoc, IList<AuxRTFDirect> cposAlter)
        {
            classes.utils.inicParada("Aguarde, substituindo campos...");
            String ext = getExtensao(this);
            Boolean ehRTF = ext.Equals("rtf");
            if (ext.Equals("xml"))
            {
                // LÊ O ARQUIVO XML
                Byte[] lerArqOrigem = ModelDc.CodBinario;
                // Starting from ModelDc rebuilds the file from the template. Markers are replaced
                // in list order, so a value that itself contains a later marker is replaced again.
                var file = System.IO.File.OpenRead(pathDoc);
                foreach (AuxRTFDirect impMod in cposAlter)
                    lerArqOrigem = LocalSubst(file, impMod.Campo, impMod.ValorCpo, lerArqOrigem);
                file.Close();
                file.Dispose();
                // SUBSTITUI DADOS NO ARQUIVO XML
                using (var file2 = System.IO.File.Open(pathDoc, System.IO.FileMode.Create))
                {
                    file2.Write(lerArqOrigem.ToArray(), 0, lerArqOrigem.Length);
                }
            }
            else
            {
                object Nada = System.Reflection.Missing.Value;
                Microsoft.Office.Interop.Word.Application objWord = null;
                Microsoft.Office.Interop.Word.Document document = null;
                try
                {
                    // Word is created from its COM class id. With Visible and ScreenUpdating off,
                    // the instance stays hidden while it edits.
                    Type wordType = Marshal.GetTypeFromCLSID(new Guid("000209FF-0000-0000-C000-000000000046"));
                    objWord = (Microsoft.Office.Interop.Word.Application)Activator.CreateInstance(wordType);
                    objWord.Visible = false;
                    objWord.ScreenUpdating = false;
                    object final = pathDoc;

                    // INICIA O WORD
                    document = objWord.Documents.Open(ref final,
                          ref Nada, ref Nada, ref Nada, ref Nada, ref Nada,
                          ref Nada, ref Nada, ref Nada, ref Nada, ref Nada,
                          ref Nada, ref Nada, ref Nada, ref Nada, ref Nada);
                    foreach (AuxRTFDirect impMod in cposAlter)
                        LocalSubst(objWord, impMod.Campo, impMod.ValorCpo);
                    document.Activate();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    // wdSaveChanges writes the substitutions into pathDoc. Quit then ends the
                    // instance, even after an error.
                    if (document != null)
                    {
                        object SaveAlteredFile = WdSaveOptions.wdSaveChanges;
                        document.Close(ref SaveAlteredFile, ref Nada, ref Nada);
                        document = null;
                    }
                    if (objWord != null)
                    {
                        objWord.Quit(ref Nada, ref Nada, ref Nada);
                    }
                    liberarObjetos(objWord);
                    liberarObjetos(document);
                }
            }
            System.GC.Collect();
            System.Windows.Forms.Application.DoEvents();
            classes.utils.finalParada();
        }

        /// <summary>
        /// Final step of every merge path. It returns at once when SoSalvaArq is set, and applies
        /// palavSubs to the document when given. It then either opens the document (FAbrEAguar
        /// waits through abreArqEAgu; RTF merge templates or EhSubsDirec '1' open through
        /// abreArquiv) or runs a Word mail merge of pathDoc against the pathDados spreadsheet.
        /// </summary>
        private void abreMalaDir(String pathDoc, String pathDados, IList<AuxRTFDirect> palavSubs)
        {
            if (SoSalvaArq)
                return;
            if (palavSubs != null)
            {
                wordIndividual(pathDoc, palavSubs);
            }
            if (FAbrEAguar)
            {
                classes.utils.abreArqEAgu(pathDoc, "");
            }
            else if (FEhRTF || EhSubsDirec.Value.ToString().Equals("1"))
                classes.utils.abreArquiv(pathDoc);
            else
            {
                // The data source is opened through the Jet 4.0 provider as Excel 8.0 with a
                // header row. IMEX=1 makes the provider read mixed-type columns as text.
                object pName = @"OLEDB; Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + pathDados + ";Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=1\"";
                object pAge = "";
                object nil = System.Reflection.Missing.Value;
                Type wordType = Marshal.GetTypeFromCLSID(new Guid("000209FF-0000-0000-C000-000000000046"));
                Microsoft.Office.Interop.Word.Application w = (Microsoft.Office.Interop.Word.Application)Activator.CreateInstance(wordType);

                object file = pathDoc;
                object readOnly = nil;
                // AddOld creates a new document based on pathDoc, so the merge leaves the template
                // file itself unchanged.
                Microsoft.Office.Interop.Word.Document doc = w.Documents.AddOld(ref file, ref readOnly);
                object opFormat = WdOpenFormat.wdOpenFormatAuto;
                object mailSubType = WdMergeSubType.wdMergeSubTypeAccess;

                MailMerge mm = doc.MailMerge;
                try
                {
                    mm.OpenDataSource2000(pathDados, ref opFormat, ref nil, ref nil, ref nil
                                    , ref nil, ref nil, ref nil, ref nil, ref nil
                                    , ref nil, ref pName, ref pAge, ref nil);
                    // Results go to a new document left open for the user. The base document is
                    // marked as saved and closed without saving.
                    mm.Destination = WdMailMergeDestination.wdSendToNewDocument;
                    object valida = false;
                    mm.Execute(ref valida);
                    doc.Saved = true;
                    doc.Close(ref valida, ref nil, ref nil);
                }
                catch
                {
                    // Any failure during the merge ends in this one message, whatever the actual
                    // exception.
                    MessageBox.Show("Já existe um arquivo de mala direta sendo utilizado.", "Folha de Pagamento", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    liberarObjetos(mm);
                    liberarObjetos(doc);
                    liberarObjetos(w);
                }
            }
        }
        #endregion
        #endregion

        #region " Conversões "
        /// <summary>
        /// Opens file in a hidden Word instance and exports it as a PDF beside it. In every case it
        /// closes the document without saving and quits Word. It returns false after showing the
        /// message when any step fails.
        /// </summary>
        public static Boolean testeWordPDF(String file)
        {
            object NaDa = System.Reflection.Missing.Value;
            Microsoft.Office.Interop.Word.Application objWord = null;
            Microsoft.Office.Interop.Word.Document document = null;
            try
            {
                Type wordType = Marshal.GetTypeFromCLSID(new Guid("000209FF-0000-0000-C000-000000000046"));
                objWord = (Microsoft.Office.Interop.Word.Application)Activator.CreateInstance(wordType);
                objWord.Visible = false;
                objWord.ScreenUpdating = false;
                object fin = file;

                // INICIA O WORD
                document = objWord.Documents.Open(ref fin, ref NaDa, ref NaDa, ref NaDa, ref NaDa, ref NaDa, ref NaDa, ref NaDa, ref NaDa, ref NaDa, ref NaDa, ref NaDa, ref NaDa, ref NaDa, ref NaDa, ref NaDa);
                document.Activate();

                // A '.docx' extension, matched in lower case only, becomes '.pdf'. Otherwise every
                // '.doc' in the path is replaced, so 'a.doc' gives 'a.pdf'.
                if (Path.GetExtension(file) == ".docx")
                    file = file.Replace(".docx", ".pdf");
                else
                    file = file.Replace(".doc", ".pdf");

                // The export covers the whole document, optimized for print, with document
                // properties and structure tags and without bookmarks. The from and to values
                // apply only to page ranges.
                object outputFileName = WdSaveFormat.wdFormatPDF;
                ((Microsoft.Office.Interop.Word._Document)document).ExportAsFixedFormat(file,
                      Microsoft.Office.Interop.Word.WdExportFormat.wdExportFormatPDF
                    , false //open   
                    , Microsoft.Office.Interop.Word.WdExportOptimizeFor.wdExportOptimizeForPrint
                    , Microsoft.Office.Interop.Word.WdExportRange.wdExportAllDocument
                    , 1//from
                    , 1//to
                    , Microsoft.Office.Interop.Word.WdExportItem.wdExportDocumentContent
                    , true//includeDocProps
                    , true//keepIRM
                    , Microsoft.Office.Interop.Word.WdExportCreateBookmarks.wdExportCreateNoBookmarks
                    , true//docStructTags 
                    , true//bitmapMissingFonts
                    , false//useISO19005_1
                    , ref NaDa); //Exportoptions 
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            finally
            {
                if (document != null)
                {
                    object SaveAlteredFile = WdSaveOptions.wdDoNotSaveChanges;
                    document.Close(ref SaveAlteredFile, ref NaDa, ref NaDa);
                    document = null;
                }
                if (objWord != null)
                {
                    objWord.Quit(ref NaDa, ref NaDa, ref NaDa);
                    objWord = null;
                }
            }
            return true;
        }

        public IntSYRELINField ChavMod
        {
            get
            {
                return chavMod;
            }
            set
            {
                chavMod = value;
            }
        }

        public StrSYRELINField Descr
        {
            get
            {
                return descr;
            }
            set
            {
                descr = value;
            }
        }

        /// <summary>
        /// exibMaladirPadr checks it for '1', '2', '8' and '11'.
        /// </summary>
        public IntSYRELINField TpModel
        {
            get
            {
                return tpModel;
            }
            set
            {
                tpModel = value;
            }
        }

        public BinSYRELINField ModelDc
        {
            get
            {
                return modelDc;
            }
            set
            {
                modelDc = value;
            }
        }

        /// <summary>
        /// '2' makes exibMaladirPadr build the data source itself; '1' makes abreMalaDir open the
        /// document directly.
        /// </summary>
        public CharSYRELINField EhSubsDirec
        {
            get
            {
                return ehSubsDirec;
            }
            set
            {
                ehSubsDirec = value;
            }
        }

        /// <summary>
        /// A positive value is the key of the Filtro that exibMaladirPadr queries through.
        /// </summary>
        public IntSYRELINField ChavFiltr
        {
            get
            {
                return chavFiltr;
            }
            set
            {
                chavFiltr = value;
            }
        }

        /// <summary>
        /// Detects the template format: 'xml' when the first six bytes contain 'xml', as in
        /// '&lt;?xml ', else 'rtf' when the text contains 'mmdatasource', else 'doc'. No bytes, or
        /// fewer than six, give an empty string.
        /// </summary>
        public static String getExtensao(ModelPers mod)
        {
            if (mod.modelDc.CodBinario == null) return "";
            else if (mod.modelDc.CodBinario.Length < 6) return "";
            String ext = "doc";
            byte[] b1 = new byte[6];
            // With fewer than 100 bytes, the record is reloaded through setVlrObjChave, and the
            // six bytes are read from the reloaded field.
            if (mod.modelDc.CodBinario.Length < 100) mod.setVlrObjChave();
            for (int i = 0; i < 6; i++) b1[i] = mod.ModelDc.CodBinario[i];
            if (Encoding.Default.GetString(b1).Contains("xml"))
                ext = "xml";
            else if (Encoding.Default.GetString(mod.ModelDc.CodBinario).Contains("mmdatasource"))
                ext = "rtf";
            return ext;
        }
        #endregion
    }
}
