/*
 * Holds seven text values, each in a private field that starts as an empty string, so a fresh
 * instance reads back "" rather than null until a caller assigns something else.
 */
namespace Folha
{
    using System.Windows.Forms;
    using comum;

    /// <summary>
    /// Stores values exactly as assigned, with no validation or formatting, so callers must supply
    /// text already in the shape they expect to read back.
    /// </summary>
    public class DadFixGPS
    {
        private string cnpj = "";
        public string Cnpj
        {
            get { return cnpj; }
            set { cnpj = value; }
        }
        private string descr = "";
        public string Descr
        {
            get { return descr; }
            set { descr = value; }
        }
        private string sitFunc = "";
        public string SitFunc
        {
            get { return sitFunc; }
            set { sitFunc = value; }
        }
        private string compet = "";
        public string Compet
        {
            get { return compet; }
            set { compet = value; }
        }
        private string vcto = "";
        public string Vcto
        {
            get { return vcto; }
            set { vcto = value; }
        }
        private string lin1Ender = "";
        public string Lin1Ender
        {
            get { return lin1Ender; }
            set { lin1Ender = value; }
        }
        private string lin2Ender = "";
        public string Lin2Ender
        {
            get { return lin2Ender; }
            set { lin2Ender = value; }
        }
    }
}
