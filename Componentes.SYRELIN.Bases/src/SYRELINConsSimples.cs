/*
 * Abstract base whose subclasses supply setDesObj, Consultar and getNome, while the base only
 * stores Nome, Chave and TamDesc.
 */
using System.Windows.Forms;

namespace Componentes.SYRELIN.Bases
{
    public abstract class SYRELINConsSimples
    {
        private string nome = "";
        /// <summary>
        /// TamDesc starts at 300 and Chave at 0 unless set.
        /// </summary>
        private int tamDesc = 300;
        private int chave;

        public abstract void setDesObj();
        
        /// <summary>
        /// Consultar and getNome take the whole SYRELINConsSimples array, so an implementation can
        /// read the other instances.
        /// </summary>
        public abstract void Consultar(SYRELINConsSimples[] objetos, string vlrPadr);

        public abstract string getNome(SYRELINConsSimples[] objetos);

        public int TamDesc
        {
            get { return tamDesc; }
            set { tamDesc = value; }
        }

        public int Chave
        {
            get { return chave; }
            set { chave = value; }
        }

        public string Nome
        {
            get { return nome; }
            set { nome = value; }
        }
    }
}
