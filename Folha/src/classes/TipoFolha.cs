/*
 * Fixed lookup that names payroll kinds for Chave 1 to 5 in setDesObj: regular period payment,
 * 13th-salary advance, 13th-salary final installment, vacation, and termination. Any other key
 * yields an empty Nome.
 */
using Componentes.SYRELIN.Bases;

namespace Folha.classes
{
    public class TipoFolha : ConsSimples
    {

        #region Constructors

        public TipoFolha()
        {
        }
        #endregion

        public override void setDesObj()
        {
            switch (Chave)
            {
                case 1:
                    Nome = "PAGAMENTO DA COMPETÊNCIA";
                    break;
                case 2:
                    Nome = "ANTECIPACAO DO 13º";
                    break;
                case 3:
                    Nome = "PARCELA FINAL DO 13º";
                    break;
                case 4:
                    Nome = "FÉRIAS";
                    break;
                case 5:
                    Nome = "RESCISÓRIA";
                    break;
                default:
                    Nome = "";
                    break;
            }
        }	
    }
}
