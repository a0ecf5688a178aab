/*
 * Date field: the table constructor sets NomTable and starts Value at DateTime.MinValue; the empty
 * constructor sets neither.
 */
using System;

namespace Componentes.SYRELIN.Bases
{
    public class DateTimeSYRELINField : SYRELINField
    {
        private DateTime valor = DateTime.MinValue;

        public DateTimeSYRELINField()
        {
        }

        public DateTimeSYRELINField(string tabela)
        {
            this.NomTable = tabela;
            this.Value = valor;
        }
    }
}
