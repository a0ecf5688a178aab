using Componentes.SYRELIN.Bases;
using Folha.classes;
using System.Collections.Generic;

namespace Folha
{
    /// <summary>
    /// Descrição resumida de Municipio
    /// </summary>
    public class Municipio : SYRELINClassBD
    {
        /// <summary>
        /// Integer primary key of the municipality.
        /// </summary>
        private IntSYRELINField chave = new IntSYRELINField("MUNICIPIO");
        /// <summary>
        /// Nome do Municipio
        /// </summary>
        private StrSYRELINField nome = new StrSYRELINField("MUNICIPIO", "(40)");
        /// <summary>
        /// Municipality code used by the audit court, held in its own column apart from the primary
        /// key.
        /// </summary>
        private IntSYRELINField codTCM = new IntSYRELINField("MUNICIPIO");
        
        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public Municipio()
        {
            ExecBco = new ExecBanco(global::Folha.classes.infoBD.ObjConexao, ref global::Folha.classes.infoBD.Conn);
            atualCampos();
        }

        /// <summary>
        /// Atualiza campos com os dados da Municipio
        /// </summary>
        private void atualCampos()
        {
            chave.NomField = "CODIG_MUNIC";
            chave.isChavPrim = true;
            nome.NomField = "DESCR_MUNIC";
            codTCM.NomField = "MUNIC_TCMPA";

            // Only the fields listed in Campos take part in the record's column list; a new field
            // must be added here as well.
            SYRELINField[] temp = { chave, nome, codTCM };
            Campos = temp;
        }

        /// <summary>
        /// Chave da Municipio
        /// </summary>
        public IntSYRELINField CodTCM
        {
            get { return codTCM; }
            set { codTCM = value; }
        }
        /// <summary>
        /// Chave da Municipio
        /// </summary>
        public IntSYRELINField Chave
        {
            get { return chave; }
            set { chave = value; }
        }
        /// <summary>
        /// Nome da Municipio
        /// </summary>
        public StrSYRELINField Nome
        {
            get { return nome; }
            set { nome = value; }
        }
        
        /// <summary>
        /// Função que faz a consulta dessa classe
        /// </summary>
        /// <param name="wherAux">Clausula where</param>
        public override void Consultar(string wherAux)
        {
            // wherAux is ignored; Consulta works from this instance alone.
            Consulta con = new Consulta(this);
            con.getConsulta();
            con = null;
        }

        /// <summary>
        /// Returns true only when the competence falls inside the relief period, the main CNPJ is
        /// not on the exclusion list and the legal nature is on the allowed list. compet is
        /// expected as "MM/yyyy", and a null compet throws.
        /// </summary>
        public static bool EnquadDesFol(string compet)
        {
            // Competence "13" (the thirteenth salary) has no month of its own, so it is treated as
            // December, e.g. "13/2025" becomes "12/2025", which lets the date parse below succeed.
            if (compet.StartsWith("13")) compet = "12" + compet.Remove(0, 2);
            // Each code is wrapped in "|" so that Contains matches whole codes only; "|1031|"
            // cannot match inside a longer code.
            string CNPJ_CTRB = "|22980999000115|22938658000181|14031756000102|04302816000120|05105127000199|01510576000161|", 
                NATUR = "|1031|1066|1244|1333|";

            // "01/" + compet gives the first day of the month. Both bounds are inclusive, so
            // "12/2026" (01/12/2026) qualifies and "01/2027" does not.
            if (comum.Funcoes.StrToDate("01/" + compet) < comum.Funcoes.StrToDate("01/01/2024") ||
                comum.Funcoes.StrToDate("01/" + compet) > comum.Funcoes.StrToDate("31/12/2026")) return false; // Retorno false se for fora do período (01/01/2024 a 31/12/2026) determinado pela ADIN 7.359/DF de 19/06/2023
            // Retorno true - Se não for CNPJ excluido acima e se for Natureza jurídica do Estado com administração direta (1031), do Municipio com administração direta(1066), (1244), (1333)
            return !CNPJ_CTRB.Contains("|" + Empresa.CnpjPrinc + "|") && NATUR.Contains("|" + Funcao.soNumero(Empresa.NatJurid) + "|");
        }
    }
}
