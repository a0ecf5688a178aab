/*
 * Maps ITEM_FILTRO rows, each holding a piece of XML both as a string column and as a binary
 * column, keyed by a filter code plus a sequence index. Construction binds the shared connection
 * from infoBD and then fills Campos, and the public properties expose the same field objects that
 * Campos holds.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    public class ItemFiltro : SYRELINClassBD
    {
        private IntSYRELINField chavFiltro = new IntSYRELINField("ITEM_FILTRO");

        private IntSYRELINField idxSeqXML = new IntSYRELINField("ITEM_FILTRO");

        private StrSYRELINField txtXML = new StrSYRELINField("ITEM_FILTRO", "(4000)");

        private BinSYRELINField txtXMLBin = new BinSYRELINField("ITEM_FILTRO");

        public ItemFiltro()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }
        private void atualCampos()
        {
            this.chavFiltro.NomField = "CHAVE_FILTRO";
            this.chavFiltro.isChavPrim = true;
            this.idxSeqXML.NomField = "IDX_XML";
            // Because IDX_XML is also marked as key, one filter code can own several rows, told
            // apart by their sequence index.
            this.idxSeqXML.isChavPrim = true;
            this.txtXML.NomField = "TEXTO_XML";
            this.txtXMLBin.NomField = "BIN_XML";
            this.Campos = new SYRELINField[] { this.chavFiltro, this.idxSeqXML, this.txtXML, this.txtXMLBin };
        }
        public override void Consultar(string wherAux)
        {
            Consulta c = new Consulta(this);

            c.getConsulta();
            c = null;
        }

        /// <summary>
        /// These setters only swap the backing field; Campos still holds the object it was built
        /// with, so a field replaced here is not in Campos.
        /// </summary>
        public IntSYRELINField ChavFiltro
        {
            get { return chavFiltro; }
            set { chavFiltro = value; }
        }

        public IntSYRELINField IdxSeqXML
        {
            get { return idxSeqXML; }
            set { idxSeqXML = value; }
        }

        public StrSYRELINField TxtXML
        {
            get { return txtXML; }
            set { txtXML = value; }
        }
        public BinSYRELINField TxtXMLBin
        {
            get { return txtXMLBin; }
            set { txtXMLBin = value; }
        }
    }
}
