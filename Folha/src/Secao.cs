/*
 * Maps the SECAO table to a record object whose typed fields carry column names, captions and key
 * flags, queries it through a shared query helper, and loads one row by exact description. The
 * constructor binds the database executor, sets the alias SC used in SQL and calls atualCampos,
 * which must run before any query so the Campos array exists.
 */
#region

using System.Data;

using Componentes.SYRELIN.Bases;

using Folha.classes;

#endregion

namespace Folha {
    /// <summary>
    /// Description of Secao.
    /// </summary>
    public class Secao : SYRELINClassBD {
        /// <summary>
        /// Primary key, mapped to CODIG_SECAO in atualCampos.
        /// </summary>
        private IntSYRELINField chave = new IntSYRELINField("SECAO");
        private CharSYRELINField situac = new CharSYRELINField("SECAO");

        // Variaveis
        private StrSYRELINField chavAnter = new StrSYRELINField("SECAO", "(20)");
        private IntSYRELINField chavSiope = new IntSYRELINField("SECAO");
        private StrSYRELINField nome = new StrSYRELINField("SECAO", "(60)");

        public Secao() {
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            StrApelid = "SC";
            atualCampos();
        }

        /// <summary>
        /// Fills in each field's column name, caption, key and required flags, then lists them in
        /// Campos, key first, in the order the base class sees them.
        /// </summary>
        private void atualCampos() {
            chave.NomField = "CODIG_SECAO";
            chave.isChavPrim = true;
            chave.ApelidField = "Código do Setor/depto";
            nome.NomField = "DESCR_SECAO";
            nome.Requerido = true;
            nome.ApelidField = "Descrição do Setor/depto";
            situac.NomField = "SITUA_SECAO";
            situac.ApelidField = "Encontra-se ativo?";
            chavSiope.NomField = "SIOPE_SECAO";
            chavSiope.ApelidField = "Código SIOPE";
            chavAnter.NomField = "CHAVE_ANTER";

            Campos = new SYRELINField[] {chave, nome, situac, chavSiope, chavAnter};
        }

        /// <summary>
        /// Builds a Consulta around this record, passes the extra filter through unchanged and runs
        /// it; the record supplies the table and fields.
        /// </summary>
        public override void Consultar(string wherAux) {
            Consulta consulta = new Consulta(this);
            consulta.WherAux = wherAux;
            consulta.getConsulta();
            consulta = null;
        }

        /// <summary>
        /// Returns a Secao filled from the first row whose DESCR_SECAO equals the trimmed
        /// description, or null when no row matches or its first column is empty.
        /// </summary>
        public Secao getsecao(string descrSecao) {
            Secao retSecao = null;
            SYRELINClassBD classBD = this;
            // Single quotes are doubled so the text stays a valid literal, for example D'Agua
            // becomes 'D''Agua'; the alias SC matches StrApelid.
            string auxSQL = "select SC.* " + "  from SECAO SC" + " where SC.DESCR_SECAO = '" +
                            descrSecao.Trim().Replace("'", "''") + "'";
            DataSet ds = ExecBco.ObjConexao.getDataSet(auxSQL, ref ExecBco.Conn);
            if (ds.Tables[0].Rows.Count > 0)
                if (!ds.Tables[0].Rows[0][0].ToString().Equals("")) {
                    // Copies the row's columns into the record by reference; the result is cast
                    // back to Secao.
                    Funcao.setValueClassBD(ref classBD, ds.Tables[0].Rows[0]);
                    retSecao = (Secao) classBD;
                }
            ds.Dispose();
            ds = null;
            return retSecao;
        }

        // Métodos de acesso aos campos da tabela
        public IntSYRELINField Chave {
            get { return chave; }
            set { chave = value; }
        }

        public StrSYRELINField Nome {
            get { return nome; }
            set { nome = value; }
        }

        public CharSYRELINField Situac {
            get { return situac; }
            set { situac = value; }
        }

        public IntSYRELINField ChavSiope {
            get { return chavSiope; }
            set { chavSiope = value; }
        }

        public StrSYRELINField ChavAnter {
            get { return chavAnter; }
            set { chavAnter = value; }
        }
    }
}
