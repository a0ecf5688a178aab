using System;

namespace comum
{
    /// <summary>
    /// Dados de um boleto a incluir (Util.Conexao.geraBoleto): banco, CNPJ do sacado, valor,
    /// vencimento, observação e grupo.
    /// </summary>
    public class ParBolet
    {
        public string Banco = "";
        public string CnpjDec = "";
        public double Valor = 0;
        public DateTime Vcto = DateTime.MinValue;
        public string Observac = "";
        public string Grupo = "";
    }
}
