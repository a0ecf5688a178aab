/*
 * Describes the AVALIACAO data as thirteen field objects: a key, three date fields, a type code, a
 * free-text note, a one-character result, a link code and five double-valued fields. The
 * constructor builds a database executor from infoBD and then runs atualCampos. atualCampos names
 * each field and gathers all thirteen into Campos, so the full field list exists as soon as the
 * object is constructed. Consultar hands the whole object to a Consulta.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    public class Avaliacao : SYRELINClassBD
    {
        private IntSYRELINField chave = new IntSYRELINField("AVALIACAO");
        private DateTimeSYRELINField data = new DateTimeSYRELINField("AVALIACAO");
        private DateTimeSYRELINField inicio = new DateTimeSYRELINField("AVALIACAO");
        private DateTimeSYRELINField final = new DateTimeSYRELINField("AVALIACAO");
        private IntSYRELINField tipo = new IntSYRELINField("AVALIACAO");
        private StrSYRELINField observ = new StrSYRELINField("AVALIACAO", "(500)");
        private CharSYRELINField result = new CharSYRELINField("AVALIACAO");
        private StrSYRELINField codVinc = new StrSYRELINField("AVALIACAO", "(15)");
        private DoubSYRELINField notaAssid = new DoubSYRELINField("AVALIACAO");
        private DoubSYRELINField notaDiscip = new DoubSYRELINField("AVALIACAO");
        private DoubSYRELINField notaCapac = new DoubSYRELINField("AVALIACAO");
        private DoubSYRELINField notaProdut = new DoubSYRELINField("AVALIACAO");
        private DoubSYRELINField notaRespo = new DoubSYRELINField("AVALIACAO");
                
        public Avaliacao()
        {
            // Passing infoBD.Conn by ref lets ExecBanco reassign the shared connection held in
            // infoBD itself, not just a copy of the reference.
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            this.StrApelid = "AV";
            // Runs last in the constructor, after ExecBco and StrApelid are set, and is the only
            // place this class assigns Campos.
            atualCampos();
        }

        private void atualCampos()
        {
            // Only chave is flagged isChavPrim. Five fields (data, inicio, final, tipo, observ)
            // also get an ApelidField label. The other seven get only a NomField.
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

            this.result.NomField = "RESUL_AVALI";
            
            this.codVinc.NomField = "CODIG_VINCU";

            this.notaAssid.NomField = "ASSID_AVALI";

            this.notaDiscip.NomField = "DISCI_AVALI";

            this.notaCapac.NomField = "CAPAC_AVALI";

            this.notaProdut.NomField = "PRODU_AVALI";

            this.notaRespo.NomField = "RESPO_AVALI";
            
            // The array holds the same references as the private fields, so a value written
            // through a property such as Data.Value is also seen through Campos.
            SYRELINField[] aux = { this.chave, this.data, this.inicio, this.final, this.tipo, this.observ, this.result, this.codVinc,
              this.notaAssid, this.notaDiscip, this.notaCapac, this.notaProdut, this.notaRespo};
            this.Campos = aux;
        }

        public override void Consultar(string wherAux)
        {
            // The Consulta is built over this instance, whose Campos list was filled in the
            // constructor, and getConsulta is then called on it.
            Consulta c = new Consulta(this);
            c.getConsulta();
        }

        /// <summary>
        /// Each setter replaces the field object itself. Campos keeps the object it was given in
        /// atualCampos, so a replacement is not seen through Campos unless atualCampos runs again.
        /// </summary>
        public IntSYRELINField Chave
        {
            get { return chave; }
            set { chave = value; }
        }
        public DateTimeSYRELINField Data
        {
            get { return data; }
            set { data = value; }
        }
        public DateTimeSYRELINField Inicio
        {
            get { return inicio; }
            set { inicio = value; }
        }
        public DateTimeSYRELINField Final
        {
            get { return final; }
            set { final = value; }
        }
        public IntSYRELINField Tipo
        {
            get { return tipo; }
            set { tipo = value; }
        }
        public StrSYRELINField Observ
        {
            get { return observ; }
            set { observ = value; }
        }
        public CharSYRELINField Result
        {
            get { return result; }
            set { result = value; }
        }
        public StrSYRELINField CodVinc
        {
            get { return codVinc; }
            set { codVinc = value; }
        }
        public DoubSYRELINField NotaAssid
        {
            get { return notaAssid; }
            set { notaAssid = value; }
        }
        public DoubSYRELINField NotaDiscip
        {
            get { return notaDiscip; }
            set { notaDiscip = value; }
        }
        public DoubSYRELINField NotaCapac
        {
            get { return notaCapac; }
            set { notaCapac = value; }
        }
        public DoubSYRELINField NotaProdut
        {
            get { return notaProdut; }
            set { notaProdut = value; }
        }
        public DoubSYRELINField NotaRespo
        {
            get { return notaRespo; }
            set { notaRespo = value; }
        }
    }
}
