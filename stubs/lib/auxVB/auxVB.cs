// Stand-in for auxVB.dll (the vendor's helper library, not in the tree and not on NuGet), written for this project
// from its callers: frmServi.2.cs and frmServi.6.cs validate the voter registration number (título de eleitor) with it.
namespace auxVB
{
	public class auxVB
	{
		/// <summary>
		/// Checks a voter registration number: sequence, state code (01..28) and two check digits
		/// (modulus 11; a remainder of 10 gives 0, a remainder of 0 gives 1 for SP (01) and MG (02)).
		/// Non-digits are ignored; the number is read right-aligned in 12 digits.
		/// </summary>
		public bool Valida_TE(string titulo)
		{
			string t = "";
			foreach (char c in titulo ?? "")
				if (c >= '0' && c <= '9') t += c;
			if (t.Length == 0 || t.Length > 13) return false;
			t = t.PadLeft(12, '0');
			string seq = t.Substring(0, t.Length - 4);
			int uf = int.Parse(t.Substring(t.Length - 4, 2));
			if (uf < 1 || uf > 28) return false;

			int soma = 0;
			for (int i = 0; i < seq.Length; i++)
				soma += (seq[i] - '0') * (i + 2);
			int dv1 = digito(soma, uf);

			soma = (t[t.Length - 4] - '0') * 7 + (t[t.Length - 3] - '0') * 8 + dv1 * 9;
			int dv2 = digito(soma, uf);

			return t[t.Length - 2] - '0' == dv1 && t[t.Length - 1] - '0' == dv2;
		}

		private static int digito(int soma, int uf)
		{
			int resto = soma % 11;
			if (resto == 10) return 0;
			if (resto == 0 && (uf == 1 || uf == 2)) return 1;
			return resto;
		}
	}
}
