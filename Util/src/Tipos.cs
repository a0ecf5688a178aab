/*
 * Holds an enum whose tpVenda and tpFunc values are 0 and 1.
 */
namespace Util
{
    public class Tipos
    {
        public Tipos()
        {
        }

        public enum tpAutUsuar
        {
            tpVenda = 0,
            tpFunc = 1
        }
    }
}
