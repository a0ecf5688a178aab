using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    /// <summary>
    /// Database model of one performance evaluation, stored in table AVALIACAO; CODIG_AVALI alone
    /// is the primary key.
    /// </summary>
    public class Avaliacao : RPMClassBD
    {
        private IntRPMField chave = new IntRPMField("AVALIACAO");
        private DateTimeRPMField data = new DateTimeRPMField("AVALIACAO");
        private DateTimeRPMField inicio = new DateTimeRPMField("AVALIACAO");
        private DateTimeRPMField final = new DateTimeRPMField("AVALIACAO");
        private IntRPMField tipo = new IntRPMField("AVALIACAO");
        private StrRPMField observ = new StrRPMField("AVALIACAO", "(500)");
        private CharRPMField result = new CharRPMField("AVALIACAO");
        private StrRPMField codVinc = new StrRPMField("AVALIACAO", "(15)");
        private DoubRPMField notaAssid = new DoubRPMField("AVALIACAO");
        private DoubRPMField notaDiscip = new DoubRPMField("AVALIACAO");
        private DoubRPMField notaCapac = new DoubRPMField("AVALIACAO");
        private DoubRPMField notaProdut = new DoubRPMField("AVALIACAO");
        private DoubRPMField notaRespo = new DoubRPMField("AVALIACAO");
                
        public Avaliacao()
        {
            // The executor is built on the shared connection held by infoBD, so every model
            // instance works on that same connection.
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            this.StrApelid = "AV";
            atualCampos();
        }

        private void atualCampos()
        {
            // Only the key column and the ones given an ApelidField carry a display caption; the
            // others keep just a column name.
            this.chave.NomField = "CODIG_AVALI";
            this.chave.isChavPrim = true;

            this.data.NomField = "DATA_AVALI";
            this.data.ApelidField = "Data";

            this.inicio.NomField = "DTINI_AVALI";
            this.inicio.ApelidField = "Inicio";

            this.final.NomField = "DTFIM_AVALI";
            this.final.ApelidField = "Final";

            this.tipo.NomField = "TIPO_AVALI";
            this.tipo.ApelidField = "Cod. do Tipo";

            this.observ.NomField = "OBSER_AVALI";
            this.observ.ApelidField = "Observação";

            // The result and the five score columns have no caption of their own.
            this.result.NomField = "RESUL_AVALI";
            
            this.codVinc.NomField = "CODIG_VINCU";

            this.notaAssid.NomField = "ASSID_AVALI";

            this.notaDiscip.NomField = "DISCI_AVALI";

            this.notaCapac.NomField = "CAPAC_AVALI";

            this.notaProdut.NomField = "PRODU_AVALI";

            this.notaRespo.NomField = "RESPO_AVALI";
            
            // Every column that should be read or written must be in this array; a field that is
            // set up above but left out of it is never mapped.
            RPMField[] aux = { this.chave, this.data, this.inicio, this.final, this.tipo, this.observ, this.result, this.codVinc,
              this.notaAssid, this.notaDiscip, this.notaCapac, this.notaProdut, this.notaRespo};
            this.Campos = aux;
        }

        /// <summary>
        /// The wherAux argument is not passed on, so the evaluation search always opens without an
        /// extra filter.
        /// </summary>
        public override void Consultar(string wherAux)
        {
            Consulta c = new Consulta(this);
            c.getConsulta();
        }

        public IntRPMField Chave
        {
            get { return chave; }
            set { chave = value; }
        }
        public DateTimeRPMField Data
        {
            get { return data; }
            set { data = value; }
        }
        public DateTimeRPMField Inicio
        {
            get { return inicio; }
            set { inicio = value; }
        }
        public DateTimeRPMField Final
        {
            get { return final; }
            set { final = value; }
        }
        public IntRPMField Tipo
        {
            get { return tipo; }
            set { tipo = value; }
        }
        public StrRPMField Observ
        {
            get { return observ; }
            set { observ = value; }
        }
        public CharRPMField Result
        {
            get { return result; }
            set { result = value; }
        }
        public StrRPMField CodVinc
        {
            get { return codVinc; }
            set { codVinc = value; }
        }
        public DoubRPMField NotaAssid
        {
            get { return notaAssid; }
            set { notaAssid = value; }
        }
        public DoubRPMField NotaDiscip
        {
            get { return notaDiscip; }
            set { notaDiscip = value; }
        }
        public DoubRPMField NotaCapac
        {
            get { return notaCapac; }
            set { notaCapac = value; }
        }
        public DoubRPMField NotaProdut
        {
            get { return notaProdut; }
            set { notaProdut = value; }
        }
        public DoubRPMField NotaRespo
        {
            get { return notaRespo; }
            set { notaRespo = value; }
        }
    }
}
