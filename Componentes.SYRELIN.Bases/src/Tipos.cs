/*
 * Groups five nested enums: State, SitFunc, TpLogin, Align and ShowFormCad. The class has no
 * members of its own beyond an empty constructor.
 */
namespace Componentes.SYRELIN.Bases
{
    public class Tipos
    {
        /// <summary>
        /// Members take implicit values in order, so dsInsert is 0 and dsLoad is 4.
        /// </summary>
        public enum State
        {
            dsInsert,
            dsEdit,
            dsBrowse,
            dsInactive,
            dsLoad
        }

        public enum SitFunc
        {
          stIntInsti,	
          stAtivo,
          stLicMat,
          stBenInss,
          stLicSemVenc,
          stSuspPgto,
          stAtestMed,
          stLicPrem,
          stCedSemOnu,
          stEleicao,
          stVacancia,
          stVacancia2,
          stReclusao,
          stLicRemun,
          stLicPat,
          stAposInval,
          // 0..15 above are the TIPOAFASTAM.SITUA_TIPAF codes; the states below have no leave-type code.
          Fer,
          Reint,
          Nenhum
        }
        public enum TpLogin
        {
          tpAcess,
          tpBloqu,
          tpNivel
        }

        public enum Align
        {
          left,
          rigth,
          center
        }

        public enum ShowFormCad
        {
          tpConsultar,
          tpAlterar,
          tpInserir,
          tpNulo
        }

        public Tipos()
        {
        }
    }
}
