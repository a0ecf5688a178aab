/*
 * Maps one row of ITEM_ESAVUL to a record object. The constructor binds it to the shared
 * connection held in infoBD and then builds the field list, and Consultar hands the object to
 * Consulta to run a lookup over those fields.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    public class ItemEsocAvul : SYRELINClassBD
    {
        private StrSYRELINField chavAvuls = new StrSYRELINField("ITEM_ESAVUL", "(100)");

        private IntSYRELINField ordem = new IntSYRELINField("ITEM_ESAVUL");

        private StrSYRELINField texto = new StrSYRELINField("ITEM_ESAVUL", "(200)");

        public ItemEsocAvul()
        {

            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            this.atualCampos();
        }
        private void atualCampos()
        {
            this.chavAvuls.NomField = "CHAVE_AVULS";
            this.chavAvuls.isChavPrim = true;
            this.ordem.NomField = "ORDE_AVULS";
            this.ordem.isChavPrim = true;
            this.texto.NomField = "TEXTO_EVENT";


            // Both CHAVE_AVULS and ORDE_AVULS are flagged with isChavPrim, so a row is identified
            // by the pair; Campos keeps the fields in this order.
            SYRELINField[] c = { this.chavAvuls, this.ordem, this.texto };
            this.Campos = c;
            c = null;
        }
        public override void Consultar(string wherAux)
        {
            Consulta c = new Consulta(this);

            c.getConsulta();
            c = null;
        }

    }
}
