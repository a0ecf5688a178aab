using System;

namespace comum
{
    /// <summary>
    /// Parâmetros do ajuste do acumulado do cartão (Util.Conexao.exAjAcumDir): tipo de
    /// autorização, CNPJ/CPF/número do cartão criptografados, última sequência, competência e
    /// data final do período.
    /// </summary>
    public class ParAjusAcum
    {
        public char TipAut;
        public string CnpjEnc = "";
        public string CpfEnc = "";
        public string NrCartEnc = "";
        public int MaxSeq = 0;
        public string Compet = "";
        public DateTime DatFim = DateTime.MinValue;
    }
}
