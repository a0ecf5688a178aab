/*
 * Maps rows of the EVENT_CONFIG table onto five field objects for the SYRELINClassBD base, one row
 * per event and table field. The constructor binds the instance to the connection held in infoBD
 * and then runs atualCampos, so Campos is filled before Consultar or any other base-class work
 * reads it. Consultar hands this instance to a Consulta, which runs the query through getConsulta.
 * The public properties give callers the same field objects that Campos holds, as long as no
 * setter has replaced them.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    public class EventConfig : SYRELINClassBD
    {
        public EventConfig()
        {
            // ExecBanco is built over infoBD's connection object and connection, so instances of
            // this class share them rather than opening their own.
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        /// <summary>
        /// Each field gets only its table name here; the column names and key flags are set later
        /// in atualCampos.
        /// </summary>
        IntSYRELINField chavEvto = new IntSYRELINField("EVENT_CONFIG");
        /// <summary>
        /// The "(20)" size goes with the table name; the binary and character fields take the table
        /// name alone.
        /// </summary>
        StrSYRELINField descCampo = new StrSYRELINField("EVENT_CONFIG", "(20)");
        BinSYRELINField regisForm = new BinSYRELINField("EVENT_CONFIG");
        CharSYRELINField bloqDemais = new CharSYRELINField("EVENT_CONFIG");
        CharSYRELINField addFixo = new CharSYRELINField("EVENT_CONFIG");

        /// <summary>
        /// The key is the event code plus CAMPO_TABEL, giving one configuration row per event and
        /// table field. REGIS_CPTBL is binary, and BLOQU_DEMAI and ADICI_FIXO hold one character
        /// each.
        /// </summary>
        private void atualCampos()
        {
            this.chavEvto.NomField = "CODIG_EVENT";
            this.chavEvto.isChavPrim = true;
            this.descCampo.NomField = "CAMPO_TABEL";
            this.descCampo.isChavPrim = true;
            this.regisForm.NomField = "REGIS_CPTBL";
            this.bloqDemais.NomField = "BLOQU_DEMAI";
            this.addFixo.NomField = "ADICI_FIXO";

            // The two key fields come first in Campos, followed by the three data fields in
            // declaration order.
            Campos = new SYRELINField[] { this.chavEvto
                                        , this.descCampo
                                        , this.regisForm
                                        , this.bloqDemais
                                        , this.addFixo
            };
        }

        public override void Consultar(string wherAux)
        {
            classes.Consulta selSQL;
            // Consulta is given this instance, so it works from this Campos array.
            selSQL = new Consulta(this);
            selSQL.getConsulta();
            selSQL = null;
        }

        /// <summary>
        /// Each property exposes the field object itself. The setters replace that object, but
        /// Campos keeps the object placed in it by atualCampos.
        /// </summary>
        public IntSYRELINField ChavEvto
        {
            get
            {
                return chavEvto;
            }

            set
            {
                chavEvto = value;
            }
        }

        public StrSYRELINField DescCampo
        {
            get
            {
                return descCampo;
            }

            set
            {
                descCampo = value;
            }
        }

        public BinSYRELINField RegisForm
        {
            get
            {
                return regisForm;
            }

            set
            {
                regisForm = value;
            }
        }

        public CharSYRELINField BloqDemais
        {
            get
            {
                return bloqDemais;
            }

            set
            {
                bloqDemais = value;
            }
        }

        public CharSYRELINField AddFixo
        {
            get
            {
                return addFixo;
            }

            set
            {
                addFixo = value;
            }
        }
    }
}
