/*
 * Holds one employee's bank and payment data as plain get/set properties that store whatever they
 * are given, with no checks or conversions.
 */
namespace Folha.classes
{
    public class DadBcFunc
    {
        /// <summary>
        /// These string fields are null until they are set, so readers must allow for null.
        /// </summary>
        private string matricula, nome, banco, agencia, conta, cpf;
        /// <summary>
        /// tpCta is '\0' until it is set, and the property accepts any character.
        /// </summary>
        private char tpCta;
        /// <summary>
        /// valor and rendBruta are doubles, so amounts carry binary floating-point rounding.
        /// </summary>
        private double valor, rendBruta;
        
        public DadBcFunc()
        {
        }

        public string Matricula
        {
            get { return matricula; }
            set { matricula = value; }
        }
        
        public string Cpf
        {
            get { return cpf; }
            set { cpf = value; }
        }

        public double Valor
        {
            get { return valor; }
            set { valor = value; }
        }

        public double RendBruta
        {
            get { return rendBruta; }
            set { rendBruta = value; }
        }

        public string Conta
        {
            get { return conta; }
            set { conta = value; }
        }

        public string Agencia
        {
            get { return agencia; }
            set { agencia = value; }
        }

        public string Banco
        {
            get { return banco; }
            set { banco = value; }
        }

        public string Nome
        {
            get { return nome; }
            set { nome = value; }
        }

        public char TpCta
        {
            get { return tpCta; }
            set { tpCta = value; }
        }
    }//fim Classe
}
