/*
 * Lets the user pick codes from database lists and typed field values, stores each group as an XML
 * string in one slot of the caller's auxFiltAvanc, and rebuilds the SQL where-clause from those
 * XML slots alone. On Shown the lists are filled from the database and the saved slots are pushed
 * back onto them. On OK the screen is written to the slots by salvSeqs, and montWher then rebuilds
 * the clause from them, so the clause always reflects what was saved rather than the controls
 * themselves. The constructor removes tabs according to the filter type and field object, and
 * every later step checks which tabs remain. With soMontWher the constructor runs montWher at
 * once, so a caller can regenerate the clause without the form ever being shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Advanced filter: the user marks secretarias, seções, setores, cargos, eventos and
    /// afastamentos (and, when an object is given, values for its fields). The choices are kept
    /// in auxFiltAvanc.FTodXMLBkpSeq (one XML text per slot, the form Filtro saves and
    /// frmCampConfgAv.carrFiltSalv loads back) and turned into auxFiltAvanc.SqlWher.
    /// tpFiltro "1": register filter (columns of SERVI_VINCU SV); "2": payroll filter (the
    /// callers' joins SEC, SC, ST, FC and TP); "5": cargos only (FC).
    /// </summary>
    public partial class frmFilAvancado : frmDialogo
    {
        #region Sequências do XML
        /// <summary>
        /// Slot indexes into FTodXMLBkpSeq, where each slot holds one XML document. salvSeqs writes
        /// and getRaizSeq reads by these positions, so renumbering one changes which stored text
        /// each group loads.
        /// </summary>
        private const int SEQ_GERAL = 0;
        private const int SEQ_SECRET = 1;
        private const int SEQ_SECAO = 2;
        private const int SEQ_SETOR = 3;
        private const int SEQ_CARGO = 4;
        private const int SEQ_TIPEV = 5;
        private const int SEQ_AFAST = 6;
        private const int SEQ_CAMPOS = 7;
        /// <summary>
        /// Length of the slot array that salvSeqs builds. getRaizSeq treats any slot at or past the
        /// stored array's length as empty, so a shorter stored array still loads.
        /// </summary>
        private const int QTD_SEQ = 8;
        #endregion

        /// <summary>
        /// Shared with the caller: SoAtiv and FTodXMLBkpSeq are read from it, and salvSeqs and
        /// montWher overwrite FTodXMLBkpSeq, SqlWher and SoAtiv.
        /// </summary>
        private auxFiltAvanc FAuxFiltAvanc;
        private string FTpFiltro = "1";
        private SYRELINClassBD FObjCampos = null;
        /// <summary>
        /// Serves as both input and output. montWher reads the marker at its start and then
        /// overwrites this field with the event condition, or with "" when no separate condition
        /// was asked for. The marker must therefore be set again before each montWher run.
        /// </summary>
        private string FWherItem = "";

        /// <summary>
        /// Item (event) condition. A caller that sets it to "SEM_ITEM_WHERE" before showing gets
        /// the event conditions here instead of in SqlWher.
        /// </summary>
        public string WherItem
        {
            get { return FWherItem; }
            set { FWherItem = value; }
        }

        /// <param name="auxFilt">Filter kept by the caller; SqlWher and FTodXMLBkpSeq are written back</param>
        /// <param name="tpFiltro">"1" register, "2" payroll, "5" cargos</param>
        /// <param name="objCampos">Object whose fields can be filtered too (tab "Campos"), or null</param>
        /// <param name="soMontWher">true: only rebuilds SqlWher from FTodXMLBkpSeq, the form is not shown</param>
        public frmFilAvancado(auxFiltAvanc auxFilt, string tpFiltro = "1", SYRELINClassBD objCampos = null, bool soMontWher = false)
        {
            InitializeComponent();
            FAuxFiltAvanc = auxFilt;
            // Null, empty or blank becomes "1", so later Equals calls never see null. The code
            // only ever tests for "1" and "5", so any other value is handled like "2".
            FTpFiltro = (tpFiltro == null || tpFiltro.Trim().Equals("")) ? "1" : tpFiltro.Trim();
            FObjCampos = objCampos;
            // Starts from the caller's flag; carrSeqs may override it on Shown when the GERAL slot
            // carries SOATIV.
            ChBxApenAtiv.Checked = FAuxFiltAvanc.SoAtiv;

            // Removing tabs here decides everything after it. carrListas, salvSeqs and btnOk_Click
            // test TabPages.Contains, so a removed tab's list is never loaded and its slot is
            // saved as "".
            if (FObjCampos == null)
                tabControl1.TabPages.Remove(tabCampos);
            // Type "5" keeps only Cargos, plus Campos when an object was given; montWher also
            // skips the other groups for this type.
            if (FTpFiltro.Equals("5"))
            {
                tabControl1.TabPages.Remove(tabSecret);
                tabControl1.TabPages.Remove(tabSecao);
                tabControl1.TabPages.Remove(tabSetor);
                tabControl1.TabPages.Remove(tabTipEv);
                tabControl1.TabPages.Remove(tabAfast);
            }
            // The previdence option only exists on payroll items.
            gbPrevi.Visible = !FTpFiltro.Equals("1");

            // Runs before the form is shown, so only the stored XML is used: the lists are never
            // loaded and carrSeqs does not run on this path.
            if (soMontWher)
                montWher();
        }

        /// <summary>
        /// Name of the field class without namespace ("IntSYRELINField", "StrSYRELINField"...).
        /// </summary>
        public static string getTipoCampo(SYRELINField campo)
        {
            // A null field gives "", which matches no type name tested in carrListCampos or
            // getVlrSQL.
            if (campo == null)
                return "";
            return campo.GetType().Name;
        }

        #region Listas
        /// <summary>
        /// Entry held by each CheckedListBox. Codigo is what is stored in the XML and matched on
        /// reload; Descricao is only displayed.
        /// </summary>
        private class ItemLista
        {
            public string Codigo;
            public string Descricao;
            public override string ToString()
            {
                return Codigo + " - " + Descricao;
            }
        }

        /// <summary>
        /// Fills a list from a query whose first column is the code and second the description,
        /// with every item unchecked. Columns are read by position only, and a null DataSet or one
        /// with no table leaves the list empty.
        /// </summary>
        private void carrLista(CheckedListBox lista, string sql)
        {
            lista.Items.Clear();
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            if (ds != null && ds.Tables.Count > 0)
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ItemLista it = new ItemLista();
                    it.Codigo = dr[0].ToString().Trim();
                    it.Descricao = dr[1].ToString().Trim();
                    lista.Items.Add(it, false);
                }
            if (ds != null)
                ds.Dispose();
        }

        /// <summary>
        /// Loads only the tabs still present. finalParada sits in finally, so a failing query still
        /// ends what inicParada started.
        /// </summary>
        private void carrListas()
        {
            utils.inicParada("Aguarde, carregando o filtro...");
            try
            {
                if (tabControl1.TabPages.Contains(tabSecret))
                    carrLista(listSecret, "select CODIG_SECRE, DESCR_SECRE from SECRETARIA order by DESCR_SECRE");
                if (tabControl1.TabPages.Contains(tabSecao))
                    carrLista(listSecao, "select CODIG_SECAO, DESCR_SECAO from SECAO order by DESCR_SECAO");
                if (tabControl1.TabPages.Contains(tabSetor))
                    carrLista(listSetor, "select CODIG_SETOR, DESCR_SETOR from SETOR order by DESCR_SETOR");
                if (tabControl1.TabPages.Contains(tabCargo))
                    carrLista(listCargo, "select CODIG_CARGO, DESCR_CARGO from CARGO order by DESCR_CARGO");
                if (tabControl1.TabPages.Contains(tabTipEv))
                    carrLista(listTipEv, "select CODIG_TIPEV, DESCR_TIPEV from TIPO_EVENTO order by CODIG_TIPEV");
                if (tabControl1.TabPages.Contains(tabAfast))
                    carrLista(listAfast, "select CODIG_TIPAF, DESCR_TIPAF from TIPOAFASTAM order by CODIG_TIPAF");
                if (FObjCampos != null)
                    carrListCampos();
            }
            finally
            {
                utils.finalParada();
            }
        }

        /// <summary>
        /// Lists every field of the object except BinSYRELINField ones. The hidden TIPO column
        /// keeps the class name for salvSeqs and later for getVlrSQL.
        /// </summary>
        private void carrListCampos()
        {
            listCampos.Rows.Clear();
            foreach (SYRELINField cpo in FObjCampos.Campos)
            {
                if (getTipoCampo(cpo).Equals("BinSYRELINField"))
                    continue;
                listCampos.Rows.Add(cpo.NomField, getTipoCampo(cpo), "");
            }
        }

        /// <summary>
        /// Casts every checked item to ItemLista, so only lists filled by carrLista may be passed.
        /// </summary>
        private static List<string> getMarcados(CheckedListBox lista)
        {
            List<string> cods = new List<string>();
            foreach (object it in lista.CheckedItems)
                cods.Add(((ItemLista)it).Codigo);
            return cods;
        }

        /// <summary>
        /// Checks exactly the items whose code is in cods and unchecks the rest. A stored code with
        /// no matching item, for example one no longer in its table, is simply ignored.
        /// </summary>
        private static void setMarcados(CheckedListBox lista, List<string> cods)
        {
            for (int i = 0; i < lista.Items.Count; i++)
                lista.SetItemChecked(i, cods.Contains(((ItemLista)lista.Items[i]).Codigo));
        }

        /// <summary>
        /// Maps the selected tab to its list. On Campos it returns null, and the mark and unmark
        /// buttons then do nothing.
        /// </summary>
        private CheckedListBox getListaAtual()
        {
            TabPage tab = tabControl1.SelectedTab;
            if (tab == tabSecret) return listSecret;
            if (tab == tabSecao) return listSecao;
            if (tab == tabSetor) return listSetor;
            if (tab == tabCargo) return listCargo;
            if (tab == tabTipEv) return listTipEv;
            if (tab == tabAfast) return listAfast;
            return null;
        }
        #endregion

        #region XML das sequências
        /// <summary>
        /// Builds one slot: a root element named tag, optional attributes on it, and one C child
        /// per code. For example, tag SECRET with codes 1 and 3 gives
        /// &lt;SECRET&gt;&lt;C&gt;1&lt;/C&gt;&lt;C&gt;3&lt;/C&gt;&lt;/SECRET&gt;.
        /// </summary>
        private static string getXMLLista(string tag, List<string> cods, Dictionary<string, string> atribs)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement raiz = doc.CreateElement(tag);
            doc.AppendChild(raiz);
            if (atribs != null)
                foreach (KeyValuePair<string, string> at in atribs)
                    raiz.SetAttribute(at.Key, at.Value);
            foreach (string cod in cods)
            {
                XmlElement c = doc.CreateElement("C");
                c.InnerText = cod;
                raiz.AppendChild(c);
            }
            return doc.OuterXml;
        }

        /// <summary>
        /// Parses one slot and returns its root. A missing array, an out-of-range index, blank text
        /// or malformed XML all yield null, so every reader treats a bad slot as no filter.
        /// </summary>
        private XmlElement getRaizSeq(int seq)
        {
            if (FAuxFiltAvanc.FTodXMLBkpSeq == null || seq >= FAuxFiltAvanc.FTodXMLBkpSeq.Length)
                return null;
            string txt = FAuxFiltAvanc.FTodXMLBkpSeq[seq];
            if (txt == null || txt.Trim().Equals(""))
                return null;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(txt.Trim());
                return doc.DocumentElement;
            }
            catch (XmlException)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the slot's C children, trimmed, skipping blank ones; an empty result means that
        /// group adds no condition.
        /// </summary>
        private List<string> getCodsSeq(int seq)
        {
            List<string> cods = new List<string>();
            XmlElement raiz = getRaizSeq(seq);
            if (raiz != null)
                foreach (XmlNode nd in raiz.SelectNodes("C"))
                    if (!nd.InnerText.Trim().Equals(""))
                        cods.Add(nd.InnerText.Trim());
            return cods;
        }

        /// <summary>
        /// Returns "" both for a missing slot and for an absent attribute, so callers test for
        /// specific values rather than for presence.
        /// </summary>
        private string getAtribSeq(int seq, string atrib)
        {
            XmlElement raiz = getRaizSeq(seq);
            if (raiz == null)
                return "";
            return raiz.GetAttribute(atrib);
        }

        /// <summary>
        /// Writes the choices on screen into FTodXMLBkpSeq.
        /// </summary>
        private void salvSeqs()
        {
            // Every slot starts as "", so tabs removed in the constructor leave empty slots rather
            // than nulls. The whole array replaces the stored one at the end.
            string[] seqs = new string[QTD_SEQ];
            for (int i = 0; i < QTD_SEQ; i++)
                seqs[i] = "";

            Dictionary<string, string> at = new Dictionary<string, string>();
            // A hidden checkbox is saved as "0" whatever its check state; the field is public, so
            // a caller can hide it.
            at.Add("SOATIV", (ChBxApenAtiv.Visible && ChBxApenAtiv.Checked) ? "1" : "0");
            // The GERAL slot carries no codes, only the SOATIV attribute.
            seqs[SEQ_GERAL] = getXMLLista("GERAL", new List<string>(), at);

            if (tabControl1.TabPages.Contains(tabSecret))
                seqs[SEQ_SECRET] = getXMLLista("SECRET", getMarcados(listSecret), null);
            if (tabControl1.TabPages.Contains(tabSecao))
                seqs[SEQ_SECAO] = getXMLLista("SECAO", getMarcados(listSecao), null);
            if (tabControl1.TabPages.Contains(tabSetor))
                seqs[SEQ_SETOR] = getXMLLista("SETOR", getMarcados(listSetor), null);
            if (tabControl1.TabPages.Contains(tabCargo))
                seqs[SEQ_CARGO] = getXMLLista("CARGO", getMarcados(listCargo), null);
            if (tabControl1.TabPages.Contains(tabTipEv))
            {
                at = new Dictionary<string, string>();
                string previ = "0";
                if (gbPrevi.Visible)
                {
                    if (rbPrevi_Sim.Checked) previ = "1";
                    else if (rbPrevi_Nao.Checked) previ = "2";
                }
                at.Add("PREVI", previ);
                seqs[SEQ_TIPEV] = getXMLLista("TIPEV", getMarcados(listTipEv), at);
            }
            if (tabControl1.TabPages.Contains(tabAfast))
            {
                at = new Dictionary<string, string>();
                // Only text that Funcao.valData accepts is kept; otherwise the bound is stored as
                // "". btnOk_Click has already rejected partly typed dates.
                at.Add("INI", Funcao.valData(edtAfastIni.Text) ? edtAfastIni.Text : "");
                at.Add("FIM", Funcao.valData(edtAfastFim.Text) ? edtAfastFim.Text : "");
                seqs[SEQ_AFAST] = getXMLLista("AFAST", getMarcados(listAfast), at);
            }
            if (FObjCampos != null && tabControl1.TabPages.Contains(tabCampos))
            {
                XmlDocument doc = new XmlDocument();
                XmlElement raiz = doc.CreateElement("CAMPOS");
                doc.AppendChild(raiz);
                // The alias is stored beside the values, so montWher can prefix field names from
                // the XML alone.
                raiz.SetAttribute("APELIDO", getApelObj());
                foreach (DataGridViewRow lin in listCampos.Rows)
                {
                    // Rows with a blank value are skipped, so only filled fields become CPO
                    // elements; NOME and TIPO come from the read-only columns.
                    string vlr = lin.Cells["VALOR"].Value == null ? "" : lin.Cells["VALOR"].Value.ToString().Trim();
                    if (vlr.Equals(""))
                        continue;
                    XmlElement cpo = doc.CreateElement("CPO");
                    cpo.SetAttribute("NOME", lin.Cells["CAMPO"].Value.ToString());
                    cpo.SetAttribute("TIPO", lin.Cells["TIPO"].Value.ToString());
                    cpo.SetAttribute("VALOR", vlr);
                    raiz.AppendChild(cpo);
                }
                seqs[SEQ_CAMPOS] = doc.OuterXml;
            }
            FAuxFiltAvanc.FTodXMLBkpSeq = seqs;
        }

        /// <summary>
        /// Puts the choices kept in FTodXMLBkpSeq back on screen.
        /// </summary>
        private void carrSeqs()
        {
            // A null array leaves the screen as designed, with ChBxApenAtiv as the constructor set
            // it from SoAtiv.
            if (FAuxFiltAvanc.FTodXMLBkpSeq == null)
                return;
            string soAtiv = getAtribSeq(SEQ_GERAL, "SOATIV");
            // Only a present SOATIV overrides the checkbox; "" keeps the caller's SoAtiv.
            if (!soAtiv.Equals(""))
                ChBxApenAtiv.Checked = soAtiv.Equals("1");
            // Lists of removed tabs were never filled, so setMarcados loops over nothing for them.
            setMarcados(listSecret, getCodsSeq(SEQ_SECRET));
            setMarcados(listSecao, getCodsSeq(SEQ_SECAO));
            setMarcados(listSetor, getCodsSeq(SEQ_SETOR));
            setMarcados(listCargo, getCodsSeq(SEQ_CARGO));
            setMarcados(listTipEv, getCodsSeq(SEQ_TIPEV));
            string previ = getAtribSeq(SEQ_TIPEV, "PREVI");
            rbPrevi_Sim.Checked = previ.Equals("1");
            rbPrevi_Nao.Checked = previ.Equals("2");
            rbPrevi_Todos.Checked = !rbPrevi_Sim.Checked && !rbPrevi_Nao.Checked;
            setMarcados(listAfast, getCodsSeq(SEQ_AFAST));
            // Setting "" clears the masked box. Saved dates came from this same mask, the shape
            // montWher later parses as dd/MM/yyyy.
            edtAfastIni.Text = getAtribSeq(SEQ_AFAST, "INI");
            edtAfastFim.Text = getAtribSeq(SEQ_AFAST, "FIM");
            // Values are matched back by field name. A saved field no longer on the object is
            // ignored, and a repeated name would set every matching row.
            XmlElement raiz = getRaizSeq(SEQ_CAMPOS);
            if (raiz != null && FObjCampos != null)
                foreach (XmlNode nd in raiz.SelectNodes("CPO"))
                    foreach (DataGridViewRow lin in listCampos.Rows)
                        if (lin.Cells["CAMPO"].Value.ToString().Equals(((XmlElement)nd).GetAttribute("NOME")))
                            lin.Cells["VALOR"].Value = ((XmlElement)nd).GetAttribute("VALOR");
        }
        #endregion

        #region Montagem do where
        /// <summary>
        /// Prefix for field conditions: the object's StrApelid when not blank, otherwise the table
        /// name of its first field, otherwise "" so that bare field names are used.
        /// </summary>
        private string getApelObj()
        {
            if (FObjCampos == null)
                return "";
            if (!FObjCampos.StrApelid.Trim().Equals(""))
                return FObjCampos.StrApelid.Trim();
            if (FObjCampos.Campos != null && FObjCampos.Campos.Length > 0)
                return FObjCampos.Campos[0].NomTable;
            return "";
        }

        /// <summary>
        /// Column used per group: columns of SV on type "1", otherwise the callers' joined aliases.
        /// TIPEV and AFAST are built separately and get "" here.
        /// </summary>
        private string getCpoSeq(int seq)
        {
            bool ehCadastro = FTpFiltro.Equals("1");
            switch (seq)
            {
                case SEQ_SECRET: return ehCadastro ? "SV.CODIG_EMPRE" : "SEC.CODIG_SECRE";
                case SEQ_SECAO: return ehCadastro ? "SV.SECAO_SERVI" : "SC.CODIG_SECAO";
                case SEQ_SETOR: return ehCadastro ? "SV.CODIG_SETOR" : "ST.CODIG_SETOR";
                case SEQ_CARGO: return ehCadastro ? "SV.FUNCA_SERVI" : "FC.CODIG_CARGO";
            }
            return "";
        }

        /// <summary>
        /// Quotes each code and doubles embedded single quotes, so codes 1 and O'X give ('1',
        /// 'O''X'). An empty list would give "()", which is why callers only call this when Count
        /// &gt; 0.
        /// </summary>
        private static string getListIn(List<string> cods)
        {
            string lst = "";
            foreach (string cod in cods)
                lst += (lst.Equals("") ? "" : ", ") + "'" + cod.Replace("'", "''") + "'";
            return "(" + lst + ")";
        }

        /// <summary>
        /// Joins with " and " and ignores empty conditions, so groups with no choices add nothing.
        /// </summary>
        private static void addCond(ref string wher, string cond)
        {
            if (cond.Equals(""))
                return;
            wher += (wher.Equals("") ? "" : " and ") + cond;
        }

        /// <summary>
        /// Turns a typed value into an SQL literal, returning "" when it does not parse so that
        /// montWher skips the field. Long values go through Funcao.soNumero first. Doubles are read
        /// as pt-BR and written invariant, so "1.234,5" becomes 1234.5. Dates are formatted by
        /// getFormDatSQL and quoted, and any other type becomes a quoted string with its quotes
        /// doubled.
        /// </summary>
        private static string getVlrSQL(ExecBanco exBco, string tipo, string vlr)
        {
            switch (tipo)
            {
                case "IntSYRELINField":
                    long lng;
                    if (!long.TryParse(Funcao.soNumero(vlr), out lng))
                        return "";
                    return lng.ToString();
                case "DoubSYRELINField":
                    double dbl;
                    if (!double.TryParse(vlr, NumberStyles.Any, new CultureInfo("pt-BR"), out dbl))
                        return "";
                    return dbl.ToString(CultureInfo.InvariantCulture);
                case "DateTimeSYRELINField":
                    DateTime dt;
                    if (!DateTime.TryParse(vlr, new CultureInfo("pt-BR"), DateTimeStyles.None, out dt))
                        return "";
                    return "'" + exBco.getFormDatSQL(dt) + "'";
            }
            return "'" + vlr.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Builds SqlWher (and WherItem when the caller asked for it) from FTodXMLBkpSeq.
        /// </summary>
        private void montWher()
        {
            string wher = "";
            string wherItem = "";
            // The marker is compared here, before FWherItem is overwritten at the end of this
            // method.
            bool itemSeparado = FWherItem.Equals("SEM_ITEM_WHERE");
            bool ehCadastro = FTpFiltro.Equals("1");

            // SOATIV is read from the slot rather than the checkbox, so this also works when the
            // form is never shown.
            if (getAtribSeq(SEQ_GERAL, "SOATIV").Equals("1"))
                addCond(ref wher, "SV.SITUA_SERVI = '1'");

            foreach (int seq in new int[] { SEQ_SECRET, SEQ_SECAO, SEQ_SETOR, SEQ_CARGO })
            {
                // Type "5" contributes only cargo codes; every other type adds an in-list for each
                // of the four groups that has codes.
                if (FTpFiltro.Equals("5") && seq != SEQ_CARGO)
                    continue;
                List<string> cods = getCodsSeq(seq);
                if (cods.Count > 0)
                    addCond(ref wher, getCpoSeq(seq) + " in " + getListIn(cods));
            }

            if (!FTpFiltro.Equals("5"))
            {
                List<string> cods = getCodsSeq(SEQ_TIPEV);
                string previ = getAtribSeq(SEQ_TIPEV, "PREVI");
                // PREVI is not used on the register branch. There, event codes keep only vínculos
                // that have an active EVEN_FIXO row with one of those codes.
                if (ehCadastro)
                {
                    // On the register the events are the active fixed events of the vínculo.
                    if (cods.Count > 0)
                        addCond(ref wher, "SV.CODIG_VINCU in (select EF.CODIG_VINCU from EVEN_FIXO EF where EF.ATIVO_EVENT = '1' and EF.CODIG_EVENT in " + getListIn(cods) + ")");
                }
                else
                {
                    string condEvt = "";
                    if (cods.Count > 0)
                        addCond(ref condEvt, "TP.CODIG_TIPEV in " + getListIn(cods));
                    // The stored digit is placed into the SQL only after it is checked to be
                    // exactly "1" or "2".
                    if (previ.Equals("1") || previ.Equals("2"))
                        addCond(ref condEvt, "(TP.APLIC_PREVI = '" + previ + "')");
                    // With the marker set, the event conditions go to FWherItem and stay out of
                    // SqlWher; without it they join the main where.
                    if (itemSeparado)
                        wherItem = condEvt;
                    else
                        addCond(ref wher, condEvt);
                }

                cods = getCodsSeq(SEQ_AFAST);
                string ini = getAtribSeq(SEQ_AFAST, "INI");
                string fim = getAtribSeq(SEQ_AFAST, "FIM");
                // Codes, a start or an end each switch on the subquery, and each bound is added
                // only when valid. An afastamento matches when it starts on or before the end and
                // either has no end or ends on or after the start, so one begun before the period
                // with FINAL_MATER null still matches.
                if (cods.Count > 0 || !ini.Equals("") || !fim.Equals(""))
                {
                    // ExecBanco is used here only to format the bound dates for SQL.
                    ExecBanco exBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
                    string sub = "select AF.CODIG_VINCU from AFAST_MATERNIDADE AF where 1 = 1";
                    if (cods.Count > 0)
                        sub += " and AF.TIPOS_AFAST in " + getListIn(cods);
                    if (Funcao.valData(fim))
                        sub += " and AF.INICI_MATER <= '" + exBco.getFormDatSQL(DateTime.ParseExact(fim, "dd/MM/yyyy", CultureInfo.InvariantCulture)) + "'";
                    if (Funcao.valData(ini))
                        sub += " and (AF.FINAL_MATER is null or AF.FINAL_MATER >= '" + exBco.getFormDatSQL(DateTime.ParseExact(ini, "dd/MM/yyyy", CultureInfo.InvariantCulture)) + "')";
                    addCond(ref wher, "SV.CODIG_VINCU in (" + sub + ")");
                }
            }

            XmlElement raiz = getRaizSeq(SEQ_CAMPOS);
            // Runs for every type, including "5", and needs no FObjCampos: it uses only the stored
            // APELIDO, NOME, TIPO and VALOR.
            if (raiz != null)
            {
                ExecBanco exBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
                string apel = raiz.GetAttribute("APELIDO");
                foreach (XmlNode nd in raiz.SelectNodes("CPO"))
                {
                    XmlElement cpo = (XmlElement)nd;
                    string vlr = cpo.GetAttribute("VALOR");
                    string vlrSQL = getVlrSQL(exBco, cpo.GetAttribute("TIPO"), vlr);
                    if (vlrSQL.Equals(""))
                        continue;
                    string nomCpo = (apel.Equals("") ? "" : apel + ".") + cpo.GetAttribute("NOME");
                    // like is used only when the typed value contains % and came out quoted, which
                    // excludes the long, double and date cases. For example, VALOR "SIL%" on a
                    // text field gives NOME like 'SIL%'; every other value uses =.
                    if (vlr.Contains("%") && vlrSQL.StartsWith("'"))
                        addCond(ref wher, nomCpo + " like " + vlrSQL);
                    else
                        addCond(ref wher, nomCpo + " = " + vlrSQL);
                }
            }

            // SoAtiv mirrors the stored slot, so an empty GERAL slot resets it to false.
            FAuxFiltAvanc.SqlWher = wher;
            FAuxFiltAvanc.SoAtiv = getAtribSeq(SEQ_GERAL, "SOATIV").Equals("1");
            FWherItem = wherItem;
        }
        #endregion

        #region Eventos
        /// <summary>
        /// The lists must be filled before carrSeqs, because setMarcados and the Campos matching
        /// only see rows already loaded.
        /// </summary>
        private void frmFilAvancado_Shown(object sender, EventArgs e)
        {
            carrListas();
            carrSeqs();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // A bound counts as typed when it contains any digit. A typed but invalid bound blocks
            // OK and switches to the tab, while an all-blank mask passes as no bound.
            if (tabControl1.TabPages.Contains(tabAfast))
                if ((!Funcao.soNumero(edtAfastIni.Text).Equals("") && !Funcao.valData(edtAfastIni.Text)) ||
                    (!Funcao.soNumero(edtAfastFim.Text).Equals("") && !Funcao.valData(edtAfastFim.Text)))
                {
                    Funcao.msgErroSimpl("Período do afastamento inválido!");
                    tabControl1.SelectedTab = tabAfast;
                    // The designer gives btnOk DialogResult None, so the form stays open unless OK
                    // is assigned further down.
                    DialogResult = DialogResult.None;
                    return;
                }
            // Order matters: montWher reads only the slots that salvSeqs has just written.
            salvSeqs();
            montWher();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Acts only on the list of the selected tab.
        /// </summary>
        private void btnMarcTod_Click(object sender, EventArgs e)
        {
            CheckedListBox lista = getListaAtual();
            if (lista != null)
                for (int i = 0; i < lista.Items.Count; i++)
                    lista.SetItemChecked(i, true);
        }

        private void btnDesmTod_Click(object sender, EventArgs e)
        {
            CheckedListBox lista = getListaAtual();
            if (lista != null)
                for (int i = 0; i < lista.Items.Count; i++)
                    lista.SetItemChecked(i, false);
        }

        private void btnLimpar_Click(object sender, EventArgs e)
        {
            // Clears every list and field value, including those on tabs removed for this type.
            // The stored slots stay as they were until OK is pressed.
            foreach (CheckedListBox lista in new CheckedListBox[] { listSecret, listSecao, listSetor, listCargo, listTipEv, listAfast })
                for (int i = 0; i < lista.Items.Count; i++)
                    lista.SetItemChecked(i, false);
            rbPrevi_Todos.Checked = true;
            edtAfastIni.Text = "";
            edtAfastFim.Text = "";
            foreach (DataGridViewRow lin in listCampos.Rows)
                lin.Cells["VALOR"].Value = "";
        }
        #endregion
    }
}
