/*
 * Lookup item that carries a numeric Valor beside Chave and Nome; setDesObj does nothing, so Nome
 * is left untouched.
 */
using Componentes.SYRELIN.Bases;

namespace Folha.classes
{
    public class NivelCarg:ConsSimples
    {
        private double valor;
        #region Constructors

        public NivelCarg()
        {

        }
        #endregion

        public override void setDesObj()
        {
        }

        /// <summary>
        /// ConsSimples.Consultar shows this in a VALOR column formatted with "n" and parses it back
        /// when the user confirms.
        /// </summary>
        public double Valor
        {
            get { return valor; }
            set { valor = value; }
        }
    }
}
