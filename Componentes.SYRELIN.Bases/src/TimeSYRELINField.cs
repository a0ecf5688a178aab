/*
 * A SYRELINField variant whose table-name constructor records the table and starts Value at
 * DateTime.MinValue.
 */
using System;
using System.Windows.Forms;

namespace Componentes.SYRELIN.Bases
{
    public class TimeSYRELINField : SYRELINField
    {
        private DateTime valor = DateTime.MinValue;

        public TimeSYRELINField()
        { }

        public TimeSYRELINField(String tabela)
        {
            NomTable = tabela;
            Value = valor;
        }
    }
}
