namespace auxVB
{
    /// <summary>
    /// Helper functions of the maker's auxVB library (auxVB.dll, deployed by AtFolha). The tree
    /// only calls the voter registration check (frmServi.ConstrutorValidacao, frmServi.AfastamentosCampos).
    /// </summary>
    public class auxVB
    {
        /// <summary>
        /// Checks a voter registration number (título de eleitor): sequence, state code 01..28 and
        /// two modulus-11 check digits. The first digit weighs the sequence 2, 3, 4... up to 9 on
        /// its last digit, the second weighs the state code 7, 8 and the first digit 9; a
        /// remainder of 10 gives 0, and for SP (01) and MG (02) a remainder of 0 gives 1.
        /// Non-digits are ignored and the number is read right-aligned in 12 digits (13 for the
        /// longer SP/MG sequences). Example: 0043 5687 09 06 is valid.
        /// </summary>
        public bool Valida_TE(string titulo)
        {
            string num = "";
            foreach (char c in titulo ?? "")
                if (char.IsDigit(c)) num += c;
            if (num.Length == 0 || num.Length > 13) return false;
            num = num.PadLeft(12, '0');

            int tam = num.Length;
            string seq = num.Substring(0, tam - 4);
            int uf = int.Parse(num.Substring(tam - 4, 2));
            if (uf < 1 || uf > 28) return false;

            int soma = 0;
            for (int i = 0; i < seq.Length; i++)
                soma += (seq[i] - '0') * (9 - (seq.Length - 1 - i));
            int dv1 = getDigTE(soma, uf);

            soma = (num[tam - 4] - '0') * 7 + (num[tam - 3] - '0') * 8 + dv1 * 9;
            int dv2 = getDigTE(soma, uf);

            return (num[tam - 2] - '0') == dv1 && (num[tam - 1] - '0') == dv2;
        }

        private static int getDigTE(int soma, int uf)
        {
            int resto = soma % 11;
            if (resto == 10) return 0;
            if (resto == 0 && (uf == 1 || uf == 2)) return 1;
            return resto;
        }
    }
}
