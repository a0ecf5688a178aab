/*
 * Maps rows of EVENT_DEST, which link an origin registration and event to a destination
 * registration and event with a free-text note. The constructor binds the shared infoBD
 * connection, sets the table alias and then builds Campos through atualCampos, in that order, so
 * the alias and mapping exist before any query. Consultar runs a Consulta over this instance. The
 * properties return the live field objects, so setting a value through CodVincOrig changes the
 * same object that Campos holds.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    public class Event_Dest : SYRELINClassBD
    {
        public Event_Dest()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            // StrApelid is set before atualCampos, so the alias is already in place when the
            // mapping is built.
            this.StrApelid = "EVD";
            atualCampos();
        }

        /// <summary>
        /// Both registration fields are sized "(15)" and the note "(500)", while the two event
        /// fields are integers with no size.
        /// </summary>
        StrSYRELINField codVincOrig = new StrSYRELINField("EVENT_DEST", "(15)");
        IntSYRELINField codEvtOrig = new IntSYRELINField("EVENT_DEST");
        StrSYRELINField codVincDest = new StrSYRELINField("EVENT_DEST", "(15)");
        IntSYRELINField codEvtDest = new IntSYRELINField("EVENT_DEST");
        StrSYRELINField observ = new StrSYRELINField("EVENT_DEST", "(500)");

        /// <summary>
        /// The key is the origin MATRI_ORIGE plus EVENT_ORIGE, so each origin event of a
        /// registration maps to a single destination. The destination registration is required, but
        /// the destination event is not.
        /// </summary>
        private void atualCampos()
        {
            this.codVincOrig.NomField = "MATRI_ORIGE";
            this.codVincOrig.isChavPrim = true;
            // Requerido is set through the property here, which returns the same object as the
            // codVincOrig field.
            this.CodVincOrig.Requerido = true;
            this.codEvtOrig.NomField = "EVENT_ORIGE";
            this.codEvtOrig.isChavPrim = true;
            // Here Requerido is set on the field directly, not through the property, which gives
            // the same result.
            this.codEvtOrig.Requerido = true;
            this.codVincDest.NomField = "MATRI_DESTI";
            this.CodVincDest.Requerido = true;
            // No Requerido flag is set, so the destination event may be left empty.
            this.codEvtDest.NomField = "EVENT_DESTI";
            this.observ.NomField = "OBSER_DESTI";

            // Campos lists the origin key pair first, then the destination pair, then the note.
            Campos = new SYRELINField[] { this.codVincOrig
                                        , this.codEvtOrig
                                      , this.codVincDest
                                      , this.codEvtDest
                                      , this.observ
            };
        }

        public override void Consultar(string wherAux)
        {
            classes.Consulta selSQL;
            // Consulta is given this instance and queries through its Campos and alias.
            selSQL = new Consulta(this);
            selSQL.getConsulta();
            selSQL = null;
        }

        public StrSYRELINField CodVincOrig
        {
            get
            {
                return codVincOrig;
            }

            set
            {
                codVincOrig = value;
            }
        }

        public IntSYRELINField CodEvtOrig
        {
            get
            {
                return codEvtOrig;
            }

            set
            {
                codEvtOrig = value;
            }
        }

        public StrSYRELINField CodVincDest
        {
            get
            {
                return codVincDest;
            }

            set
            {
                codVincDest = value;
            }
        }

        public IntSYRELINField CodEvtDest
        {
            get
            {
                return codEvtDest;
            }

            set
            {
                codEvtDest = value;
            }
        }

        public StrSYRELINField Observ
        {
            get
            {
                return observ;
            }

            set
            {
                observ = value;
            }
        }
        
    }
}
