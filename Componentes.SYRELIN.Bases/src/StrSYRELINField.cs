/*
 * SYRELINField subclass whose Value starts as text.
 */
namespace Componentes.SYRELIN.Bases
{
    public class StrSYRELINField : SYRELINField
    {
        private string valor = "";

        public StrSYRELINField()
        {
        }

        public StrSYRELINField(string tabela, string tamField)
        {
            NomTable = tabela;
            // valor is always empty here, so Value starts as "".
            Value = valor;
            TamField = tamField;
        }
    }
}
