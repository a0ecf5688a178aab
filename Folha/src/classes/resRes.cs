/*
 * Bundles a description, an integer count and four amounts with a ResGFIP object and a DataTable,
 * all through plain read-write properties with no logic.
 */
namespace Folha.classes
{
    public class ResRes
    {
        #region DeclaraVars
        /// <summary>
        /// Only the numeric fields are initialized; descricao, resGFIP and tblComEvt stay null
        /// until set, so readers should check before use.
        /// </summary>
        private string descricao;
        private int qtdFunc = 0;
        private double vantag = 0;
        private double valTransp = 0;
        private double auxAlim = 0;
        private double descont = 0;
        private ResGFIP resGFIP;
        private System.Data.DataTable tblComEvt;
        #endregion
        #region Propriedades
        public string Descricao { get => descricao; set => descricao = value; }
        public int QtdFunc { get => qtdFunc; set => qtdFunc = value; }
        public double Vantag { get => vantag; set => vantag = value; }
        public double ValTransp { get => valTransp; set => valTransp = value; }
        public double AuxAlim { get => auxAlim; set => auxAlim = value; }
        public double Descont { get => descont; set => descont = value; }
        public ResGFIP ResGFIP { get => resGFIP; set => resGFIP = value; }
        /// <summary>
        /// The getter returns the same DataTable reference that was assigned, so changes made
        /// through either reference are shared.
        /// </summary>
        public System.Data.DataTable TblComEvt { get => tblComEvt; set => tblComEvt = value; }

        #endregion
    }
}
