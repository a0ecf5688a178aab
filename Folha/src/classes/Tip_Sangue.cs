/*
 * Fixed lookup that maps Chave 1 to 8 onto blood-group labels in setDesObj. Each pair of codes
 * gives the positive and then the negative form of one group: 1 is A+, 2 is A-, and so on up to 8,
 * AB-. Any other Chave clears Nome to an empty string.
 */
using Componentes.SYRELIN.Bases;

namespace Folha.classes
{
    public class Tip_Sangue : ConsSimples
    {
        #region Constructors

        public Tip_Sangue()
        {
        }
        #endregion

        public override void setDesObj()
        {

            switch (Chave)
            {
                case 1:
                    Nome = "A+";
                    break;
                case 2:
                    Nome = "A-";
                    break;
                case 3:
                    Nome = "B+";
                    break;
                case 4:
                    Nome = "B-";
                    break;
                case 5:
                    Nome = "O+";
                    break;
                case 6:
                    Nome = "O-";
                    break;
                case 7:
                    Nome = "AB+";
                    break;
                case 8:
                    Nome = "AB-";
                    break;
                default:
                    Nome = "";
                    break;
            }
        }
    }
}
