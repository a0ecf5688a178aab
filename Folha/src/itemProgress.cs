/*
 * Maps ITENS_PROGR rows, each a progression code, a percentage and a number of years, onto SYRELIN
 * fields. All three columns together form the primary key. Consultar opens the generic Consulta
 * over this instance.
 */
using Componentes.SYRELIN.Bases;
using System.Windows.Forms;
using Folha.classes;

namespace Folha
{
    public class ItemProgress : SYRELINClassBD
    {
        IntSYRELINField chavProg = new IntSYRELINField("ITENS_PROGR");
        DoubSYRELINField percent = new DoubSYRELINField("ITENS_PROGR");
        DoubSYRELINField anos = new DoubSYRELINField("ITENS_PROGR");

        public ItemProgress()
        {
            // Each instance opens its own ExecBanco on the shared infoBD connection before mapping
            // its fields.
            base.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        private void atualCampos()
        {
            this.chavProg.NomField = "CODIG_PROGR";
            this.chavProg.isChavPrim = true;

            this.percent.NomField = "PERCE_PROGR";
            this.percent.isChavPrim = true;
            // Decimal size as precision and scale: up to 10 digits, 6 of them after the point.
            this.percent.TamField = "(10, 6)";

            this.anos.NomField = "ANOS_PROGR";
            this.anos.isChavPrim = true;
            // Up to 6 digits, 2 after the point.
            this.anos.TamField = "(6, 2)";

            base.Campos = new SYRELINField[] { chavProg, percent, anos };
        }

        public override void Consultar(string wherAux)
        {
            Consulta c = new Consulta(this);
            c.getConsulta();
        }

        public IntSYRELINField ChavProg
        {
            get { return chavProg; }
            set { chavProg = value; }
        }

        public DoubSYRELINField Percent
        {
            get { return percent; }
            set { percent = value; }
        }

        public DoubSYRELINField Anos
        {
            get { return anos; }
            set { anos = value; }
        }
    }
}
