/*
 * Turns a numeric leave-type code held in Chave into its description in Nome, and clears the
 * ListRais flag for some codes. setDesObj has to be called after Chave is set for Nome to match
 * it.
 */
namespace Folha.classes
{
    public class TipoAfastam : ConsSimples
    {
        /// <summary>
        /// Starts true, and only setDesObj ever sets it, always to false. After a code from 80 to
        /// 83, it stays false for later codes until the setter restores it.
        /// </summary>
        private bool listRais = true;

        public TipoAfastam()
        {
        }

        public override void setDesObj()
        {
            // Example: Chave 81 gives Nome "ATESTADO MÉDICO" and ListRais false, while Chave 10
            // sets only Nome and leaves ListRais as it was.
            switch (Chave)
            {
                case 1:
                    Nome = "LICENCA NAO REMUNERADA";
                    break;
                case 10:
                    Nome = "ACIDENTE DO TRABALHO TÍPICO";
                    break;
                case 20:
                    Nome = "ACIDENTE DO TRABALHO DE TRAJETO";
                    break;
                case 30:
                    Nome = "DOENÇA RELACIONADA AO TRABALHO";
                    break;
                case 40:
                    Nome = "DOENÇA NÃO RELACIONADA AO TRABALHO";
                    break;
                case 50:
                    Nome = "LICENÇA MATERNIDADE E LICENÇA PATERNIDADE";
                    break;
                case 60:
                    Nome = "SERVIÇO MILITAR OBRIGATÓRIO";
                    break;
                case 80:
                    Nome = "SUSPENSÃO DE PAGAMENTO";
                    listRais = false;
                    break;
                case 81:
                    Nome = "ATESTADO MÉDICO";
                    listRais = false;
                    break;
                case 82:
                    Nome = "LICENCA PRÊMIO";
                    listRais = false;
                    break;
                case 83:
                    Nome = "CEDIDO COM ÔNUS PARA O DESTINO";
                    listRais = false;
                    break;
                // Any code without a case, such as 70, gets an empty Nome and leaves ListRais
                // unchanged.
                default:
                    Nome = "";
                    break;

            }
        }

        public bool ListRais
        {
            get { return listRais; }
            set { listRais = value; }
        }
    }
}
