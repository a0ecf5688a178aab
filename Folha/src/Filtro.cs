/*
 * Maps the FILTRO table as a key, a 60-character title, two single-character type columns and two
 * 1000-character text columns. Lookups go through classes.Consulta. Existe finds a filter's key by
 * its exact title, and addItemFilt stores the non-blank sequences of a classes.auxFiltAvanc as
 * ItemFiltro rows tied to that key.
 */
using System;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;

using comum;

namespace Folha
{
    public class Filtro : SYRELINClassBD
    {
        public Filtro()
            : base()
        {
            ExecBco = new ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);
            atualCampos();
        }

        private IntSYRELINField chave = new IntSYRELINField("FILTRO");
        private StrSYRELINField titul = new StrSYRELINField("FILTRO", "(60)");
        private CharSYRELINField tpConsul = new CharSYRELINField("FILTRO");
        private CharSYRELINField tpFiltro = new CharSYRELINField("FILTRO");
        private StrSYRELINField campFunc = new StrSYRELINField("FILTRO", "(1000)");
        private StrSYRELINField campItem = new StrSYRELINField("FILTRO", "(1000)");

        private void atualCampos()
        {
            chave.NomField = "CHAVE_FILTRO";
            chave.isChavPrim = true;
            titul.NomField = "TITUL_FILTRO";
            tpConsul.NomField = "TIPO_CONSU";
            tpFiltro.NomField = "TIPO_FILTR";
            campFunc.NomField = "CAMPO_FUNCI";
            campItem.NomField = "CAMPO_ITEM";
            Campos = new SYRELINField[] { chave, titul, tpConsul, tpFiltro, campFunc, campItem };
        }
        public override void Consultar(string wherAux)
        {
            classes.Consulta finder = new classes.Consulta(this);
            finder.WherAux = wherAux;
            finder.getConsulta();
            finder = null;
        }
        public bool Existe(string Titulo, ref int chavFilt)
        {
            // chavFilt is reset first, so a missing title or an empty key value leaves it at 0 and
            // the method returns false.
            chavFilt = 0;
            // Null becomes an empty title, and single quotes are doubled so that a'b is sent as
            // the literal 'a''b'.
            System.Data.DataSet qrConsul = classes.infoBD.ObjConexao.getDataSet("select CHAVE_FILTRO from FILTRO where TITUL_FILTRO = '" + (Titulo ?? "").Replace("'", "''") + "'", ref classes.infoBD.Conn);
            // Only the first row is read, so if several filters share a title, the one the
            // database returns first decides the key.
            if (qrConsul.Tables[0].Rows.Count > 0)
                if (!qrConsul.Tables[0].Rows[0][0].ToString().Equals(""))
                    chavFilt = comum.Funcoes.StrToInt(qrConsul.Tables[0].Rows[0][0].ToString());
            qrConsul.Dispose();
            qrConsul = null;
            return chavFilt > 0;
        }
        /// <summary>
        /// When ehAlter is true, every existing item of the filter is deleted first, so the new set
        /// replaces the old one instead of being appended to it.
        /// </summary>
        public void addItemFilt(int chavFiltro, classes.auxFiltAvanc AuxFiltAvanc, bool ehAlter)
        {
            if (ehAlter)
                ExecBco.alterBD("delete from ITEM_FILTRO where CHAVE_FILTRO = " + chavFiltro.ToString());
            ItemFiltro itemFilt = new ItemFiltro();
            itemFilt.RemActEspSalv = false;
            itemFilt.ExecBco.UsuarLog = 0;
            // The array index i is stored as IdxSeqXML, so blank entries leave gaps: for sequences
            // a, blank, b, the rows get indexes 0 and 2.
            for (int i = 0; i < AuxFiltAvanc.FTodXMLBkpSeq.Length; i++)
                if (!AuxFiltAvanc.FTodXMLBkpSeq[i].Trim().Equals(""))
                {
                    itemFilt.ChavFiltro.Value = chavFiltro.ToString();
                    itemFilt.IdxSeqXML.Value = i.ToString();
                    // The text is trimmed, each single quote becomes {} and the result is encoded
                    // with the system default code page, so readers of TxtXMLBin see {} where the
                    // text had quotes.
                    itemFilt.TxtXMLBin.CodBinario = System.Text.Encoding.Default.GetBytes(AuxFiltAvanc.FTodXMLBkpSeq[i].Trim().Replace("'", "{}"));
                    itemFilt.inserir();
                }
            itemFilt = null;
        }
        public IntSYRELINField Chave
        {
            get { return chave; }
            set { chave = value; }
        }
        public StrSYRELINField Titul
        {
            get { return titul; }
            set { titul = value; }
        }
        public CharSYRELINField TpConsul
        {
            get { return tpConsul; }
            set { tpConsul = value; }
        }
        public CharSYRELINField TpFiltro
        {
            get { return tpFiltro; }
            set { tpFiltro = value; }
        }
        public StrSYRELINField CampFunc
        {
            get { return campFunc; }
            set { campFunc = value; }
        }
        public StrSYRELINField CampItem
        {
            get { return campItem; }
            set { campItem = value; }
        }
    }
}
