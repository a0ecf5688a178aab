using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    /// <summary>
    /// Descrição resumida de NaturJurid
    /// </summary>
    public class NaturJurid : SYRELINClassBD
    {
        /// <summary>
        /// Integer primary key of the legal-nature code.
        /// </summary>
        private IntSYRELINField chave = new IntSYRELINField("NATU_JURID");
        /// <summary>
        /// Nome da Natureza Jurídica
        /// </summary>
        private StrSYRELINField nome = new StrSYRELINField("NATU_JURID", "(60)");
        
        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public NaturJurid()
        {
            ExecBco = new ExecBanco(global::Folha.classes.infoBD.ObjConexao, ref global::Folha.classes.infoBD.Conn);
            atualCampos();
        }

        /// <summary>
        /// Atualiza campos com os dados da NaturJurid
        /// </summary>
        private void atualCampos()
        {
            // The key and description columns are mapped to the names used in the table.
            chave.NomField = "CODIG_NATJU";
            chave.isChavPrim = true;
            nome.NomField = "DESCR_NATJU";

            SYRELINField[] temp = { chave, nome };
            Campos = temp;
        }

        /// <summary>
        /// Chave da Natureza Jurídica
        /// </summary>
        public IntSYRELINField Chave
        {
            get { return chave; }
            set { chave = value; }
        }
        /// <summary>
        /// Nome da Natureza Jurídica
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
            // wherAux is ignored; Consulta receives only this instance.
            Consulta con = new Consulta(this);
            con.getConsulta();
            con = null;
        }        
    }
}
