using System;

namespace Util
{
    /// <summary>
    /// Advance paid to a vendor within a closing period (CF_ANTECIP): date, value and note.
    /// </summary>
    public class Antecipacao
    {
        private DateTime data;
        private double valor;
        private string observ = "";

        public Antecipacao()
        {
        }

        public DateTime Data
        {
            get { return data; }
            set { data = value; }
        }

        public double Valor
        {
            get { return valor; }
            set { valor = value; }
        }

        public string Observ
        {
            get { return observ; }
            set { observ = value; }
        }
    }
}
