namespace Componentes.SYRELIN.Bases
{
    /// <summary>
    /// Base class of the column descriptors (StrSYRELINField, IntSYRELINField, ...): column and table
    /// name, declared size, current and previous value, and the flags SYRELINClassBD and MetaData read.
    /// </summary>
    public class SYRELINField
    {
        private string nomField = "";
        private string nomTable = "";
        private string tamField = "";
        private object value;
        private object oldValue;
        private bool chavPrim = false;
        private string apelidField = "";
        private bool requerido = false;
        private bool permZerar = false;

        public SYRELINField()
        {
        }

        /// <summary>
        /// Column name in the table.
        /// </summary>
        public string NomField
        {
            get { return nomField; }
            set { nomField = value; }
        }

        /// <summary>
        /// Table the column belongs to.
        /// </summary>
        public string NomTable
        {
            get { return nomTable; }
            set { nomTable = value; }
        }

        /// <summary>
        /// Declared size with its parentheses, for example "(40)" or "(15, 2)".
        /// </summary>
        public string TamField
        {
            get { return tamField; }
            set { tamField = value; }
        }

        /// <summary>
        /// Current value of the column.
        /// </summary>
        public object Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Value as last read from or written to the database (used in updates and the change log).
        /// </summary>
        public object OldValue
        {
            get { return oldValue; }
            set { oldValue = value; }
        }

        /// <summary>
        /// Part of the primary key.
        /// </summary>
        public bool isChavPrim
        {
            get { return chavPrim; }
            set { chavPrim = value; }
        }

        /// <summary>
        /// Caption shown to the user for the column.
        /// </summary>
        public string ApelidField
        {
            get { return apelidField; }
            set { apelidField = value; }
        }

        /// <summary>
        /// The column must be filled in.
        /// </summary>
        public bool Requerido
        {
            get { return requerido; }
            set { requerido = value; }
        }

        /// <summary>
        /// An integer column keeps the value zero instead of turning it into empty.
        /// </summary>
        public bool PermZerar
        {
            get { return permZerar; }
            set { permZerar = value; }
        }
    }
}
