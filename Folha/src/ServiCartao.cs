/*
 * Maps a card record to columns of the SERVI_CARTAO table. Five typed field objects are created
 * with that table name. The constructor gives each one a column name and hands all of them to the
 * base class through Campos, with CPF_CARTA as the primary key. Queries go through
 * classes.Consulta, which receives the whole instance.
 */
using Componentes.SYRELIN.Bases;

namespace Folha
{
    public class ServiCartao : SYRELINClassBD
    {
        #region Atributos
        /// <summary>
        /// All five fields share the table name SERVI_CARTAO, but their column names are only
        /// assigned later, in atualCampos.
        /// </summary>
        private StrSYRELINField cpf = new StrSYRELINField("SERVI_CARTAO", "(15)");
        private StrSYRELINField cartao = new StrSYRELINField("SERVI_CARTAO", "(15)");
        private DoubSYRELINField limite = new DoubSYRELINField("SERVI_CARTAO");

        private CharSYRELINField status = new CharSYRELINField("SERVI_CARTAO");
        private IntSYRELINField setorFunc = new IntSYRELINField("SERVI_CARTAO");
        #endregion

        #region Objetos/Variáveis Globais

        #endregion

        #region Construtores e Destrutores

        /// <summary>
        /// inicializaçao da classe.
        /// </summary>
        public ServiCartao()
        {
            // The database executor is created before atualCampos, from the connection in
            // classes.infoBD, which is passed by reference.
            ExecBco = new ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);
            atualCampos();
        }

        private void atualCampos()
        {

            cpf.NomField    = "CPF_CARTA";
            // CPF_CARTA is the only field marked as the primary key.
            cpf.isChavPrim  = true;

            cartao.NomField = "NUMER_CARTA";
            
            limite.NomField = "LIMIT_CARTA";

            status.NomField     = "STATU_CARTA";
            setorFunc.NomField  = "SETOR_CARTA";
            

            // The order of this array is the order in which the base class receives the fields.
            // Nulling ace afterwards clears only the local reference, while Campos keeps the
            // array.
            SYRELINField[] ace = {cpf,cartao,limite,status,setorFunc};

            Campos = ace;
            ace = null;
        }

        #endregion

        #region Metodos Publicos
        /// <summary>
        /// wherAux is not passed on, so the query is built by classes.Consulta from this object's
        /// fields alone.
        /// </summary>
        public override void Consultar(string wherAux)
        {
            classes.Consulta c = new classes.Consulta(this);

            c.getConsulta();

            c = null;
        }

        public static bool temCartAtivo(string codVincu)
        {
            return false;
        }
        #endregion

        #region Metodos Privados

        #endregion

        #region Propriedades
        /// <summary>
        /// Each setter replaces the whole field object. The Campos array built in the constructor
        /// still holds the previous object.
        /// </summary>
        public StrSYRELINField Cpf
        {
            get { return cpf; }
            set { cpf = value; }
        }
        public StrSYRELINField Cartao
        {
            get { return cartao; }
            set { cartao = value; }
        }

        public DoubSYRELINField Limite
        {
            get { return limite; }
            set { limite = value; }
        }
        public CharSYRELINField Status
        {
            get { return status; }
            set { status = value; }
        }
        public IntSYRELINField SetorFunc
        {
            get { return setorFunc; }
            set { setorFunc = value; }
        }
        #endregion
    }
}
