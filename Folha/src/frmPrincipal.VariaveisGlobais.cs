/*
 * Process-wide flags and counters shared as statics by all forms; frmPadrao resets FOcioso on user
 * activity and reads FBloqDir to decide whether to lock buttons.
 */
#region

using System.Windows.Forms;

#endregion

namespace Folha {
    /// <summary>
    /// Description of frmPrincipal.
    /// </summary>
    public partial class frmPrincipal : Form {
        public static int FOcioso = 0, FVerWeb = 0;
        public static bool FTemAguarAber, FBloqDir, FBloqFech, BloqAltUs, MantSalMi, AddCPC, DecCtaVcto,
                           AtivCkList = true, EhBDNew = true;

        public static char OpcEvtProg = '1', DecMedia = '2';
        public static string UltCpt = "", FAuxAguard = "", FEvtsUsuar = "";
        public static int FTopAguar = 0, FLeftAguar = 0;
    }
}
