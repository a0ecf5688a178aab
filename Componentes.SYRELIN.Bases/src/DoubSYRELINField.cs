/*
 * Numeric field: the table constructor sets NomTable, a starting Value of 0 and TamField "(15,
 * 2)". getFormato builds a String.Format pattern from the decimal count Funcao.getQtdCasDec gives
 * for this field, e.g. 2 yields "{0:N2}".
 */
using System;
using Folha;

namespace Componentes.SYRELIN.Bases
{
    public class DoubSYRELINField : SYRELINField
    {
        private double valor = 0;
        private int tamDispl = 2;

        public DoubSYRELINField()
        {
        }

        public DoubSYRELINField(string tabela)
        {
            this.NomTable = tabela;
            this.Value = valor;
            this.TamField = "(15, 2)";
        }
        
        //Retorna o formato da coluna
        public String getFormato()
        {
            return "{0:N" + Funcao.getQtdCasDec(this).ToString() + "}";
        }

        public int TamDispl
        {
            set { this.tamDispl = value; }
            get { return this.tamDispl; }
        }
    }
}
