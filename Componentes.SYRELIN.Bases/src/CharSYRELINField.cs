/*
 * One-character field: the table constructors set NomTable and a single-space Value, with TamField
 * "(1)" by default or the size given; the empty constructor sets none of them.
 */
namespace Componentes.SYRELIN.Bases
{
    public class CharSYRELINField : SYRELINField
    {
        private char valor = ' ';

        public CharSYRELINField()
        {
        }

        public CharSYRELINField(string tabela)
        {
            this.NomTable = tabela;
            this.Value = valor;
            this.TamField = "(1)";
        }

        public CharSYRELINField(string tabela, string tamField)
        {
            this.NomTable = tabela;
            this.Value = valor;
            this.TamField = tamField;
        }
    }
}
