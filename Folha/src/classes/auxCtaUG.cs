/*
 * Lookup item with an extra Agenc text. setDesObj is empty; ConsSimples.Consultar shows Agenc in
 * an AGENCIA column and copies it into Nome when the user makes a selection.
 */
using Componentes.SYRELIN.Bases;

namespace Folha.classes
{
    public class auxCtaUG : ConsSimples
    {
        private string agenc = "";
        #region Constructors

        public auxCtaUG()
        {
        }
        #endregion

        public string Agenc
        {
            get { return agenc; }
            set { agenc = value; }
        }


        public override void setDesObj()
        {
        }
	
    }
}
