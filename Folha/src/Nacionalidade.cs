using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    /// <summary>
    /// Descrição resumida de Nacionalidade
    /// </summary>
    public class Nacionalidade : SYRELINClassBD
    {
        /// <summary>
        /// Primary key column, up to 5 characters.
        /// </summary>
        private StrSYRELINField chave = new StrSYRELINField("NACIONALIDADE", "(5)");
        /// <summary>
        /// Nome da Nacionalidade
        /// </summary>
        private StrSYRELINField nome = new StrSYRELINField("NACIONALIDADE", "(30)");
        /// <summary>
        /// Construtor da classe.
        /// </summary>
        public Nacionalidade() {
            // Every record shares the one application connection held in infoBD; nothing here
            // opens a connection of its own.
            ExecBco = new ExecBanco(global::Folha.classes.infoBD.ObjConexao, ref global::Folha.classes.infoBD.Conn);
            atualCampos();
        }

        /// <summary>
        /// Atualiza campos com os dados da Nacionalidade
        /// </summary>
        private void atualCampos()
        {
            // The column names set here must match the database table, since the record reads and
            // writes through them.
            chave.NomField = "CODIG_NACIO";
            chave.isChavPrim = true;
            nome.NomField = "DESCR_NACIO";
            // Campos ends up holding the key first and then the name, because the array assigned
            // below replaces this one.
            Campos = new SYRELINField[2];
            Campos[0] = chave;
            Campos[1] = nome;
            SYRELINField[] temp = { chave, nome };
            Campos = temp;
        }

        /// <summary>
        /// Chave da Nacionalidade
        /// </summary>
        public StrSYRELINField Chave
        {
            get { return chave; }
            set { chave = value; }
        }
        /// <summary>
        /// Nome da Nacionalidade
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
            // wherAux is not passed on; Consulta receives only this instance, so any filter must
            // already be set on the record's fields.
            Consulta con = new Consulta(this);
            con.getConsulta();
            con = null;
        }        
    }
}
