/*
 * Holds a Pos and Qde pair, both starting at -1 until a caller sets them.
 */
namespace Util {
    public class ConfConven {
        private int pos = -1;
        private int qde = -1;

        public int Qde {
            get { return qde; }
            set { qde = value; }
        }

        public int Pos {
            get { return pos; }
            set { pos = value; }
        }
    }
}
