/*
 * Maps table EVENT_CLASS, keyed by the pair CODIG_EVENT and APELI_CLASS, to a classification text
 * in CLASS_CLASS. The constructor binds to the shared infoBD connection before naming the fields.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    public class EventClassif : SYRELINClassBD
    {
        public EventClassif()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        IntSYRELINField chavEvto = new IntSYRELINField("EVENT_CLASS");
        StrSYRELINField apelido = new StrSYRELINField("EVENT_CLASS", "(20)");
        StrSYRELINField classif = new StrSYRELINField("EVENT_CLASS", "(20)");

        private void atualCampos()
        {
            this.chavEvto.NomField = "CODIG_EVENT";
            this.chavEvto.isChavPrim = true;
            this.apelido.NomField = "APELI_CLASS";
            this.apelido.isChavPrim = true;
            this.classif.NomField = "CLASS_CLASS";

            Campos = new SYRELINField[] { this.chavEvto
                                        , this.apelido
                                        , this.classif
            };
        }

        /// <summary>
        /// wherAux is not passed to Consulta, so the query runs with no extra filter.
        /// </summary>
        public override void Consultar(string wherAux)
        {
            classes.Consulta selSQL;
            selSQL = new Consulta(this);
            selSQL.getConsulta();
            selSQL = null;
        }
    }

}
