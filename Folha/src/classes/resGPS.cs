/*
 * Holds a set of totals, eight doubles and one integer count, each behind a public read-write
 * property. Nothing here computes, sums or validates them, so whatever fills an instance decides
 * what the values mean.
 */
namespace Folha.classes
{
    public class ResGPS
    {
        #region DeclaraVars
        /// <summary>
        /// Every field starts at zero, so a new instance reads as empty totals until a caller
        /// assigns them. Negative amounts are accepted as given.
        /// </summary>
        private double basCalc = 0;
        private double patronal = 0;
        private double inssConsig = 0;
        private double totSalFam = 0;
        private double totSalMat = 0;
        private double totLiq = 0;
        private int qtdCons = 0;
        private double totAfast = 0;
        private double totAuxReclus = 0;
        #endregion
        #region Propriedades
        /// <summary>
        /// Each property reads and writes its field directly, with no rounding; amounts are double,
        /// not decimal.
        /// </summary>
        public double BasCalc { get => basCalc; set => basCalc = value; }
        public double Patronal { get => patronal; set => patronal = value; }
        public double InssConsig { get => inssConsig; set => inssConsig = value; }
        public double TotSalMat { get => totSalMat; set => totSalMat = value; }
        public double TotSalFam { get => totSalFam; set => totSalFam = value; }
        public double TotAuxReclus { get => totAuxReclus; set => totAuxReclus = value; }
        public double TotLiq { get => totLiq; set => totLiq = value; }
        public int QtdCons { get => qtdCons; set => qtdCons = value; }
        public double TotAfast { get => totAfast; set => totAfast = value; }
        #endregion
    }
}
