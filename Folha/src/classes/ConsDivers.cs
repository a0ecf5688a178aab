/*
 * Lookup type with no built-in code table: setDesObj leaves Nome unchanged for any Chave.
 */
using Componentes.SYRELIN.Bases;

namespace Folha.classes
{
    public class ConsDivers : ConsSimples
    {
        #region Constructors

        public ConsDivers()
        {

        }
        #endregion


        public override void setDesObj()
        {
         
        }

    }
}
