/*
 * Fixed lookup that maps Chave to a label in setDesObj. The codes are not contiguous: only 1, 2,
 * 4, 6, 8 and 9 have labels. Codes 3, 5 and 7, like any other unlisted value, fall to the default
 * and clear Nome to an empty string.
 */
using Componentes.SYRELIN.Bases;

namespace Folha.classes
{
    public class RacaDir : ConsSimples
    {
        #region Constructors

        public RacaDir()
        {
        }

        #endregion

        public override void setDesObj()
        {
            switch (Chave)
            {
                case 1:
                    Nome = "INDIGENA";
                    break;
                case 2:
                    Nome = "BRANCA";
                    break;
                case 4:
                    Nome = "PRETA";
                    break;
                case 6:
                    Nome = "AMARELA";
                    break;
                case 8:
                    Nome = "PARDA";
                    break;
                case 9:
                    Nome = "NAO INFORMADA";
                    break;
                default:
                    Nome = "";
                    break;
            }
        }

    }
}
