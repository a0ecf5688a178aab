/*
 * A SYRELINField variant that carries a byte array in CodBinario; its table-name constructor
 * records the table and starts Value as an empty string.
 */
using System;
using System.Windows.Forms;

namespace Componentes.SYRELIN.Bases
{
    public class BinSYRELINField : SYRELINField
    {
        private byte[] codBinario;
        private String valor = "";


        public BinSYRELINField()
        { }

        public BinSYRELINField(String tabela)
        {
            NomTable = tabela;
            Value = valor;
        }

        public byte[] CodBinario
        {
            get { return codBinario; }
            set { codBinario = value; }
        }

    }
}
