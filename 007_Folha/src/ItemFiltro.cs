using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    /// <summary>
    /// Maps table ITEM_FILTRO; a saved filter spans several rows that share CHAVE_FILTRO and differ
    /// by IDX_XML.
    /// </summary>
    public class ItemFiltro : RPMClassBD
    {
        private IntRPMField chavFiltro = new IntRPMField("ITEM_FILTRO");

        private IntRPMField idxSeqXML = new IntRPMField("ITEM_FILTRO");

        /// <summary>
        /// Text rows are limited to 4000 characters, so longer XML has to be split across several
        /// IDX_XML rows.
        /// </summary>
        private StrRPMField txtXML = new StrRPMField("ITEM_FILTRO", "(4000)");

        private BinRPMField txtXMLBin = new BinRPMField("ITEM_FILTRO");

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
            this.idxSeqXML.isChavPrim = true;
            this.txtXML.NomField = "TEXTO_XML";
            this.txtXMLBin.NomField = "BIN_XML";
            // The array order sets the column order used by the base class for every operation on
            // this table.
            this.Campos = new RPMField[] { this.chavFiltro, this.idxSeqXML, this.txtXML, this.txtXMLBin };
        }
        public override void Consultar(string wherAux)
        {
            Consulta c = new Consulta(this);

            c.getConsulta();
            c = null;
        }

        public IntRPMField ChavFiltro
        {
            get { return chavFiltro; }
            set { chavFiltro = value; }
        }

        public IntRPMField IdxSeqXML
        {
            get { return idxSeqXML; }
            set { idxSeqXML = value; }
        }

        public StrRPMField TxtXML
        {
            get { return txtXML; }
            set { txtXML = value; }
        }
        public BinRPMField TxtXMLBin
        {
            get { return txtXMLBin; }
            set { txtXMLBin = value; }
        }
    }
}
