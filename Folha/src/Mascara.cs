/*
 * Maps the MASCARA table for the base class. The constructor first binds the object to the shared
 * main connection, then names the six columns and registers them in Campos, so each column is set
 * up before any query or save runs. CHAVE_MASCA is the only key. Consultar runs the query without
 * passing on its argument.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    /// <summary>
    /// Numbering mask: the text before and after a sequence with the given number of digits, plus a
    /// default sector.
    /// </summary>
    public class Mascara : SYRELINClassBD
    {
        private IntSYRELINField chave = new IntSYRELINField("MASCARA");

        /// <summary>
        /// Prefix and suffix are each limited to 10 characters.
        /// </summary>
        private StrSYRELINField mascAntes = new StrSYRELINField("MASCARA", "(10)");

        private StrSYRELINField mascApos=new StrSYRELINField("MASCARA","(10)");

        private IntSYRELINField qtdSequenc=new IntSYRELINField("MASCARA");

        private IntSYRELINField setorPadr = new IntSYRELINField("MASCARA");

        private StrSYRELINField observ = new StrSYRELINField("MASCARA", "(60)");

        public Mascara()
        {

            // Receives the main connection by reference, the same way the other main-database
            // mappings do.
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            // Runs after ExecBco is set, so the object is fully set up as soon as the constructor
            // returns.
            this.atualCampos();
        }
        private void atualCampos()
        {
            this.chave.NomField = "CHAVE_MASCA";
            // This is the only column marked as key, so CHAVE_MASCA alone identifies a row.
            this.chave.isChavPrim = true;
            this.mascAntes.NomField = "ANTES_MASCA";
            this.mascApos.NomField = "APOS_MASCA";
            this.qtdSequenc.NomField = "QTDE_SEQUE";
            this.setorPadr.NomField = "SETOR_MASCA";
            this.observ.NomField = "OBSER_MASCA";

            // Lists the key first, then every other column in the order they are declared; any
            // field left out of this array is not registered.
            SYRELINField[] c = { this.chave, this.mascAntes, this.mascApos,this.qtdSequenc,this.setorPadr,this.observ};
            this.Campos = c;
            c = null;
        }
        /// <summary>
        /// The where argument is ignored, so the query is always unfiltered.
        /// </summary>
        public override void Consultar(string wherAux)
        {
            Consulta c = new Consulta(this);

            c.getConsulta();
            c = null;
        }

        public IntSYRELINField Chave
        {
            get { return chave; }
            set { chave = value; }
        }

        public StrSYRELINField MascAntes
        {
            get { return mascAntes; }
            set { mascAntes = value; }
        }

        public StrSYRELINField MascApos
        {
            get { return mascApos; }
            set { mascApos = value; }
        }

        public IntSYRELINField QtdSequenc
        {
            get { return qtdSequenc; }
            set { qtdSequenc = value; }
        }

        public IntSYRELINField SetorPadr
        {
            get { return setorPadr; }
            set { setorPadr = value; }
        }

        public StrSYRELINField Observ
        {
            get { return observ; }
            set { observ = value; }
        }
    }
}
