/*
 * Three fixed lookups, each mapping Chave to a label in setDesObj with no database access.
 * InstrucaoDir covers schooling levels 1 to 12, VinculRais covers employment bonds on codes that
 * mostly step by tens, and Nacionalid covers a short list of nationalities. An unknown key in any
 * of them sets Nome to an empty string. VinculRais is also matched by name in
 * ConsSimples.Consultar, which sorts it by code and widens the dialog for its long descriptions.
 */
using Componentes.SYRELIN.Bases;

namespace Folha.classes
{
    /// <summary>
    /// Codes run from 1 to 12 with no gaps; for example, Chave 9 gives SUPERIOR COMPLETO and Chave
    /// 12 gives POS GRADUACAO.
    /// </summary>
    public class InstrucaoDir : ConsSimples
    {
        #region Constructors

        public InstrucaoDir()
        {

        }

        #endregion

        public override void setDesObj()
        {
            switch (Chave)
            {
                case 1:
                    Nome = "ANALFABETO";
                    break;
                case 2:
                    Nome = "ELEMENTAR INCOMPLETO";
                    break;
                case 3:
                    Nome = "ELEMENTAR COMPLETO";
                    break;
                case 4:
                    Nome = "FUNDAMENTAL INCOMPLETO";
                    break;
                case 5:
                    Nome = "FUNDAMENTAL COMPLETO";
                    break;
                case 6:
                    Nome = "MEDIO INCOMPLETO";
                    break;
                case 7:
                    Nome = "MEDIO COMPLETO";
                    break;
                case 8:
                    Nome = "SUPERIOR INCOMPLETO";
                    break;
                case 9:
                    Nome = "SUPERIOR COMPLETO";
                    break;
                case 10:
                    Nome = "MESTRADO COMPLETO";
                    break;
                case 11:
                    Nome = "DOUTORADO COMPLETO";
                    break;
                case 12:
                    Nome = "POS GRADUACAO";
                    break;
                default:
                    Nome = "";
                    break;
            }
        }
    }

    /// <summary>
    /// The valid codes are 10, 20, 30, 31, 35, 40, 50, 55 and 90; values in between, such as 11 or
    /// 32, fall to the empty default.
    /// </summary>
    public class VinculRais : ConsSimples
    {
        #region Constructors

        public VinculRais()
        {
        }

        #endregion

        public override void setDesObj()
        {
            // These long labels are why Consultar gives this class an 800-wide dialog and a
            // 700-wide description column.
            switch (Chave)
            {
                case 10:
                    Nome = "TRABALHADOR URBANO REGIDO PELA CLT-CONTRATO POR PRAZO INDETERMINADO";
                    break;
                case 20:
                    Nome = "TRABALHADOR RURAL REGIDO PELA LEI 5.889/73-CONTRATO POR PRAZO INDETERMINADO";
                    break;
                case 30:
                    Nome = "SERVIDOR REGIDO PELO REGIME JURIDICO UNICO(FEDERAL, ESTADUAL E MUNICIPAL) PREVIDENCIA PROPRIA";
                    break;
                case 31:
                    Nome = "SERVIDOR REGIDO PELO REGIME JURIDICO UNICO(FEDERAL, ESTADUAL E MUNICIPAL) PREVIDENCIA INSS";
                    break;
                case 35:
                    Nome = "SERVIDOR PÚBLICO NÃO-EFETIVO (DEMISSÍVEL AD NUTUM OU ADMITIDO POR LEGISLAÇÃO ESPECIAL, NÃO REGIDO PELA CLT)";
                    break;
                case 40:
                    Nome = "TRABALHADOR AVULSO (TRABALHO ADMINISTRADO PELO SINDICATO DA CATEGORIA OU PELO ÓRGAO GESTOR DE MÃO-DE-OBRA)";
                    break;
                case 50:
                    Nome = "TRABALHADOR TEMPORARIO, REGIDO PELA LEI 6.019, de 03/01/1974";
                    break;
                case 55:
                    Nome = "MENOR APRENDIZ";
                    break;
                case 90:
                    Nome = "CONTRATO DE TRABALHO POR PRAZO DETERMINADO, REGIDO PELA LEI 9.601, de 21/01/98";
                    break;
                default:
                    Nome = "";
                    break;
            }
        }
    }

    /// <summary>
    /// The valid codes are 10, 20, 21, 30, 36, 48 and 50. Chave 50 is the catch-all OUTROS, while
    /// an unlisted code such as 40 yields an empty Nome.
    /// </summary>
    public class Nacionalid : ConsSimples
    {
        #region Constructors

        public Nacionalid()
        {
        }

        #endregion

        public override void setDesObj()
        {
            // Example: Chave 36 sets Nome to NORTE-AMERICANO (EUA).
            switch (Chave)
            {
                case 10:
                    Nome = "BRASILEIRA";
                    break;
                case 20:
                    Nome = "NATURALIZADO BRASILEIRO";
                    break;
                case 21:
                    Nome = "ARGENTINO";
                    break;
                case 30:
                    Nome = "ALEMÃO";
                    break;
                case 36:
                    Nome = "NORTE-AMERICANO (EUA)";
                    break;
                case 48:
                    Nome = "OUTROS LATINO-AMERICANOS";
                    break;
                case 50:
                    Nome = "OUTROS";
                    break;
                default:
                    Nome = "";
                    break;
            }
        }

    }
}
