/*
 * Fixed lookup that turns a numeric Chave into a marital-status label inside setDesObj, with no
 * database access. Codes 1 to 8 each have one label. Any other value, including 0 or a negative,
 * clears Nome to an empty string instead of keeping the previous text.
 */
using Componentes.SYRELIN.Bases;

namespace Folha.classes
{
    public class EstadCivil : ConsSimples
    {
        #region Constructors
        public EstadCivil()
        {
        }
        #endregion

        public override void setDesObj()
        {
            // Example: Chave 7 sets Nome to UNIAO ESTAVEL, and Chave 9 sets it to empty text.
            switch (Chave)
            {
                case 1:
                    Nome = "CASADO";
                    break;
                case 2:
                    Nome = "SOLTEIRO";
                    break;
                case 3:
                    Nome = "VIÚVO";
                    break;
                case 4:
                    Nome = "DIVORCIADO";
                    break;
                case 5:
                    Nome = "MORANDO JUNTO";
                    break;
                case 6:
                    Nome = "OUTRO";
                    break;
                case 7:
                    Nome = "UNIAO ESTAVEL";
                    break;
                case 8:
                    Nome = "SEPARADO JUDICIALMENTE";
                    break;
                default:
                    Nome = "";
                    break;
            }
        }
		
    }
}
