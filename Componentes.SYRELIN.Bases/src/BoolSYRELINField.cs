/*
 * A field whose table-taking constructor sets NomTable and the starting Value "T"; the empty
 * constructor sets neither.
 */
using System;
using System.Windows.Forms;

namespace Componentes.SYRELIN.Bases
{
    public class BoolSYRELINField : SYRELINField
    {
        private String valor = "T";

        public BoolSYRELINField()
        {
        }

        public BoolSYRELINField(String tabela)
        {
            this.NomTable = tabela;
            this.Value = valor;
        }
    }
}
