/*
 * Fixed lookup that lists document templates by Chave in setDesObj, using codes 1 to 13 with no
 * gaps. The first seven labels all start with MALA DIRETA. Codes 8 to 13 name specific documents,
 * such as a contribution-time certificate, a vacation request and receipt, and a registration
 * sheet with dependents. Any key outside 1 to 13, including 0, sets Nome to an empty string, which
 * is the same result every unknown code gets in these lookup classes.
 */
using Componentes.SYRELIN.Bases;

namespace Folha.classes
{
    public class TpMalaDir:ConsSimples
    {

        #region Constructors

        public TpMalaDir()
        {
        }
        #endregion

        public override void setDesObj()
        {
            // Example: Chave 12 yields CONSIGNADOS - LCTOS CONTABEIS, and Chave 14 yields empty
            // text.
            switch (Chave)
            {
                case 1:
                    Nome = "MALA DIRETA PADRAO CADASTRO";
                    break;
                case 2:
                    Nome = "MALA DIRETA FOLHA DE PONTO";
                    break;
                case 3:
                    Nome = "MALA DIRETA P/ CEDULA C";
                    break;
                case 4:
                    Nome = "MALA DIRETA P/ CONTRA CHEQUE";
                    break;
                case 5:
                    Nome = "MALA DIRETA P/ PORTARIA DE VIAGEM";
                    break;
                case 6:
                    Nome = "MALA DIRETA P/ RECIBO";
                    break;
                case 7:
                    Nome = "MALA DIRETA COM PREVIDENCIA";
                    break;
                case 8:
                    Nome = "CTC-CERTIDAO TEMPO DE CONTRIBUICAO";
                    break;
                case 9:
                    Nome = "REQUERIMENTO DE FERIAS";
                    break;
                case 10:
                    Nome = "RECIBO DE FERIAS";
                    break;
                case 11:
                    Nome = "FICHA CADASTRAL COM DEPENDENTES";
                    break;
                case 12:
                    Nome = "CONSIGNADOS - LCTOS CONTABEIS";
                    break;
                case 13:
                    Nome = "PERFIL PROF. PREVID. - PPP";
                    break;
                default:
                    Nome = "";
                    break;
            }
        }	

    }
}
