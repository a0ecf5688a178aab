/*
 * Keeps the company's registration and address data, and a few program-wide flags, in static
 * fields behind static properties, so every part of the program reads and changes one shared copy.
 * RPMReport, for example, uses Nome as the report title when it is given an empty one.
 */
using System.Data.OracleClient;
using Componentes.SYRELIN.Bases;

namespace Folha.classes
{
    public class Empresa
    {
        /// <summary>
        /// Estado and NatJurid start with fixed values, and the other strings stay null until they
        /// are set.
        /// </summary>
        private static string nome, estado = "PARA", cidade, cnpj, cnpjPrinc, natJurid = "1066",
            lograd, nr, bairro, fone, cep;
        /// <summary>
        /// WherUsuar, TemConvWC and EhMultESoc are public fields with no property around them, and
        /// they start empty or false.
        /// </summary>
        public static string WherUsuar = "";
        public static bool TemConvWC = false;
        /// <summary>
        /// prefeit starts true and qtdRecEvt starts at 0, and each is reached only through its
        /// static property.
        /// </summary>
        private static bool prefeit = true;
        private static int qtdRecEvt =0;
        public static bool EhMultESoc = false;

        public static bool Prefeit
        {
            get { return prefeit; }
            set { prefeit = value; }
        }
		
        public static string Lograd
        {
            get { return lograd; }
            set { lograd = value; }
        }
		
		public static string Nr
        {
            get { return nr; }
            set { nr = value; }
        }
		
        public static string Bairro
        {
            get { return bairro; }
            set { bairro = value; }
        }
				
        public static string Fone
        {
            get { return fone; }
            set { fone = value; }
        }
		
		public static string Cep
        {
            get { return cep; }
            set { cep = value; }
        }
		
		public static string Cidade
        {
            get { return cidade; }
            set { cidade = value; }
        }

		public static string Nome
        {
            get { return nome; }
            set { nome = value; }
        }
		
		public static string Estado
        {
            get { return estado; }
            set { estado = value; }
        }
		
        public static string Cnpj
		{
            get { return cnpj; }
            set { cnpj = value; }
		}

        public static string CnpjPrinc
        {
            get { return cnpjPrinc; }
            set { cnpjPrinc = value; }
        }

        public static string NatJurid
        {
            get { return natJurid; }
            set { natJurid = value; }
        }

        public static int QtdRecEvt
        {
            get { return qtdRecEvt; }
            set { qtdRecEvt = value; }
        }

        /// <summary>
        /// The constructor sets nothing, because every member is static and an instance has no data
        /// of its own.
        /// </summary>
        public Empresa()
        {
        }


    }//fim Classe
}//fim namespace
