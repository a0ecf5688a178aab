/*
 * Holds the parts of a ForeignK as plain get/set properties: a name, an origin table, a referenced
 * table, two column-name arrays and the OnUpdate and OnDelete texts, with no checks on any value.
 */
namespace Componentes.SYRELIN.Bases
{
    public class ForeignK
    {
        private string nome;
        private string tblOrig;
        private string tblRef;
        /// <summary>
        /// Nothing here checks that CpoOrig and CpoRef have the same length or pairs their entries
        /// by position.
        /// </summary>
        private string[] cpoOrig;
        private string[] cpoRef;
        /// <summary>
        /// Unlike the other fields, which start as null, onUpdate and onDelete start as an empty
        /// string.
        /// </summary>
        private string onUpdate = "";
        private string onDelete = "";

        public ForeignK()
        {
        }

        public string Nome
        {
            get { return nome; }
            set { nome = value; }
        }

        public string TblOrig
        {
            get { return tblOrig; }
            set { tblOrig = value; }
        }

        public string TblRef
        {
            get { return tblRef; }
            set { tblRef = value; }
        }

        public string[] CpoOrig
        {
            get { return cpoOrig; }
            // The setter keeps the caller's array reference, so later changes to that array show
            // through CpoOrig.
            set { cpoOrig = value; }
        }

        public string[] CpoRef
        {
            get { return cpoRef; }
            set { cpoRef = value; }
        }

        public string OnUpdate
        {
            get { return onUpdate; }
            set { onUpdate = value; }
        }

        public string OnDelete
        {
            get { return onDelete; }
            set { onDelete = value; }
        }

    }
}
