/*
 * Three fixed lookups whose setDesObj turns Chave into a descriptive label: CatSIOP has three
 * funding values, CatSIOPEspec has eighteen professional categories, and CatSefip has worker
 * categories with gaps in the numbering. Each one leaves Nome empty for an unknown key.
 * CatSIOPEspec and CatSefip set TamDesc to 1000 in their constructors, and ConsSimples.Consultar
 * uses TamDesc as the description column width for classes it does not special-case. CatSIOPEspec
 * is also matched by name in Consultar, which keeps its rows in array order and sets the dialog
 * width to 800.
 */
using Componentes.SYRELIN.Bases;

namespace Folha.classes
{
    /// <summary>
    /// Only 1, 2 and 99 are valid; every value from 3 to 98 falls to the empty default.
    /// </summary>
    public class CatSIOP : ConsSimples
    {

        #region Constructors

        public CatSIOP()
        {
        }
        #endregion

        public override void setDesObj()
        {
            // Example: Chave 99 gives the own-revenue label, while Chave 3 gives an empty Nome.
            switch (Chave)
            {
                case 1:
                    Nome = "Pago com parcela mínima de 60% do FUNDEB";
                    break;
                case 2:
                    Nome = "Pago com parcela mínima de 40% do FUNDEB";
                    break;
                case 99:
                    Nome = "Pago com receita própria";
                    break;
                default:
                    Nome = "";
                    break;
            }

        }	
    }

    /// <summary>
    /// Classe para carregar a tabela dos profissionais do magisterio 
    /// Tabela 3 - Profissionais por vínculo funcional ou categoria de profissional
    /// referente ao SIOPEEspec
    /// </summary>
    public class CatSIOPEspec : ConsSimples
    {

        /// <summary>
        /// Sets the width that Consultar applies to the description column; without this, the
        /// inherited TamDesc value would be used.
        /// </summary>
        public CatSIOPEspec()
        {
            TamDesc = 1000;
        }

        public override void setDesObj()
        {
            // Codes run from 1 to 18 without gaps. Consultar does not sort this class, so the grid
            // shows the codes in numeric order only if the caller builds the array in that order.
            switch (Chave)
            {
                // Labels 1 to 9 all begin with Docente, labels 10 to 12 describe provisionally
                // authorized professionals, and labels 13 to 18 cover support roles and services.
                case 1:
                    Nome = "Docente habilitado em curso de nível médio";
                    break;
                case 2:
                    Nome = "Docente habilitado em curso de pedagogia";
                    break;
                case 3:
                    Nome = "Docente habilitado em curso de licenciatura plena";
                    break;
                case 4:
                    Nome = "Docente habilitado em programa especial de formação pedagógica de docentes";
                    break;
                case 5:
                    Nome = "Docente pós-graduado em cursos de especialização para formação de docentes para educação profissional técnica de nível médio";
                    break;
                case 6:
                    Nome = "Docente graduado bacharel e tecnólogo com diploma de mestrado ou doutorado na área do componente curricular da educação profissional técnica de nível médio";
                    break;
                case 7:
                    Nome = "Docente professor indígena sem prévia formação pedagógica";
                    break;
                case 8:
                    Nome = "Docente instrutor, tradutor e intérprete de libras";
                    break;
                case 9:
                    Nome = "Docente professor de comunidade quilombola";
                    break;
                case 10:
                    Nome = "Profissionais não habilitados, porém autorizados a exercer a docência em caráter precário e provisório na educação infantil e nos anos iniciais do ensino fundamental";
                    break;
                case 11:
                    Nome = "Profissionais graduados, bacharéis e tecnólogos autorizados a atuar como docentes, em caráter precário e provisório, nos anos finais do ensino fundamental e no ensino médio e médio integrado à educação";
                    break;
                case 12:
                    Nome = "Profissionais experientes, não graduados, autorizados a atuar como docentes, em caráter precário e provisório, no ensino médio e médio integrado à educação profissional técnica de nível médio";
                    break;
                case 13:
                    Nome = "Profissionais em efetivo exercício no âmbito da educação infantil e ensino fundamental";
                    break;
                case 14:
                    Nome = "Auxiliar/Assistente Educacional";
                    break;
                case 15:
                    Nome = "Profissionais que exercem funções de secretaria escolar, alimentação escolar (merendeiras), multimeios didáticos e infraestrutura";
                    break;
                case 16:
                    Nome = "Profissionais que atuam na realização das atividades requeridos nos ambientes de secretaria, de manutenção em geral";
                    break;
                case 17:
                    Nome = "Serviços de psicologia";
                    break;
                case 18:
                    Nome = "Serviço social";
                    break;
                default:
                    Nome = "";
                    break;
            }
        }	
    }

    /// <summary>
    /// Unlike CatSIOPEspec, this class is not matched by name in Consultar, so its rows are sorted
    /// by description text rather than by code.
    /// </summary>
    public class CatSefip : ConsSimples
    {
        public CatSefip()
        {
            // The same width setting as CatSIOPEspec, giving a 1000-wide description column in
            // Consultar.
            TamDesc = 1000;
        }

        public override void setDesObj()
        {
            // The valid codes are 1 to 7 and 11 to 26; codes 8, 9 and 10 are absent and give an
            // empty Nome.
            switch (Chave)
            {
                case 1:
                    Nome = "Empregado";
                    break;
                case 2:
                    Nome = "Trabalhador avulso";
                    break;
                case 3:
                    Nome = "Trabalhador não vinculado ao RGPS, mas com direito ao FGTS";
                    break;
                case 4:
                    Nome = "Empregado sob contrato de trabalho por prazo determinado - Lei n° 9.601/98, com as alterações da Medida Provisória n° 2.164-41, de 24/08/2001";
                    break;
                case 5:
                    Nome = "Contribuinte individual - Diretor não empregado com FGTS – Lei nº 8.036/90, art. 16";
                    break;
                case 6:
                    Nome = "Empregado Doméstico";
                    break;
                case 7:
                    Nome = "Menor aprendiz - Lei n°10.097/2000";
                    break;
                // Example: Chave 11 yields the first label after the gap, the one for a director
                // who is not an employee and has no FGTS.
                case 11:
                    Nome = "Contribuinte Individual - Diretor não empregado e demais empresários sem FGTS";
                    break;
                case 12:
                    Nome = "Demais Agentes Públicos";
                    break;
                case 13:
                    Nome = "Contribuinte individual – Trabalhador autônomo ou a este equiparado, inclusive o operador de máquina, com contribuição sobre remuneração; trabalhador associado à cooperativa de produção";
                    break;
                case 14:
                    Nome = "Contribuinte individual – Trabalhador autônomo ou a este equiparado, inclusive o operador de máquina, com contribuição sobre salário-base";
                    break;
                case 15:
                    Nome = "Contribuinte individual – Transportador autônomo, com contribuição sobre remuneração";
                    break;
                case 16:
                    Nome = "Contribuinte individual – Transportador autônomo, com contribuição sobre salário-base";
                    break;
                case 17:
                    Nome = "Contribuinte individual – Cooperado que presta serviços a empresas contratantes da cooperativa de trabalho";
                    break;
                case 18:
                    Nome = "Contribuinte Individual – Transportador cooperado que presta serviços a empresas contratantes da cooperativa de trabalho";
                    break;
                case 19:
                    Nome = "Agente Político";
                    break;
                case 20:
                    Nome = "Servidor Público ocupante, exclusivamente, de cargo em comissão e, Servidor Público ocupante de cargo temporário";
                    break;
                case 21:
                    Nome = "Servidor Público titular de cargo efetivo, magistrado, membro do Ministério Público e do Tribunal e Conselho de Contas";
                    break;
                case 22:
                    Nome = "Contribuinte individual – contratado por outro contribuinte individual equiparado a empresa ou por produtor rural pessoa física ou por missão diplomática e repartição consular de carreira estrangeiras";
                    break;
                case 23:
                    Nome = "Contribuinte individual – transportador autônomo contratado por outro contribuinte individual equiparado à empresa ou por produtor rural pessoa física ou por missão diplomática e repartição consular de carreira estrangeiras";
                    break;
                case 24:
                    Nome = "Contribuinte individual – Cooperado que presta serviços a entidade beneficente de assistência social isenta da cota patronal ou a pessoa física, por intermédio da cooperativa de trabalho";
                    break;
                case 25:
                    Nome = "Contribuinte individual – Transportador cooperado que presta serviços a entidade beneficente de assistência social isenta da cota patronal ou a pessoa física, por intermédio da cooperativa de trabalho";
                    break;
                case 26:
                    Nome = "Dirigente sindical, em relação ao adic. pago pelo sindicato; magistrado classista temporário da Justiça do Trabalho; magistrado dos Tribunais Eleitorais, quando, nas 3 situações, for mantida a qualidade de seg empregado (sem FGTS)";
                    break;
                // Any code above 26 or below 1, including 0, lands here.
                default:
                    Nome = "";
                    break;
            }
        }		
    }
}
