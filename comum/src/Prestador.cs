/*
 * Holds five string values for one record as read-write properties over private fields, with no
 * validation or behaviour beyond storing and returning them.
 */
namespace comum
{
    public class Prestador
    {
        /// <summary>
        /// Every field starts as an empty string, so a new instance returns empty strings, not
        /// null, until a setter runs.
        /// </summary>
        private string cnpj = "";
        private string ender = "";
        private string inscEstad = "";
        private string inscMunic = "";
        private string razSoc = "";

        public string Cnpj
        {
            get
            {
                return this.cnpj;
            }
            // Setters store the value as given, so assigning null replaces the empty default; the
            // other four properties behave the same way.
            set
            {
                this.cnpj = value;
            }
        }

        public string Ender
        {
            get
            {
                return this.ender;
            }
            set
            {
                this.ender = value;
            }
        }

        public string InscEstad
        {
            get
            {
                return this.inscEstad;
            }
            set
            {
                this.inscEstad = value;
            }
        }

        public string InscMunic
        {
            get
            {
                return this.inscMunic;
            }
            set
            {
                this.inscMunic = value;
            }
        }

        public string RazSoc
        {
            get
            {
                return this.razSoc;
            }
            set
            {
                this.razSoc = value;
            }
        }
    }
}
