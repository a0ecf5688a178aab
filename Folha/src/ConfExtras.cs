using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    /// <summary>
    /// Usado para manter configurações gerais de cada usuário, cada campo é uma chave um valor no XML
    /// </summary>
    public class ConfExtras:SYRELINClassBD
    {
        private Componentes.SYRELIN.Bases.StrSYRELINField chave = new StrSYRELINField("CONF_EXTRAS", "(15)");
        private Componentes.SYRELIN.Bases.IntSYRELINField usuario = new IntSYRELINField("CONF_EXTRAS");
        private Componentes.SYRELIN.Bases.StrSYRELINField descricao = new StrSYRELINField("CONF_EXTRAS", "(1000)");

        /// <summary>
        /// Construtor padrão
        /// </summary>
        public ConfExtras()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        /// <summary>
        /// Atualiza o nome dos campos da classe e aplica no array dos campos do RPM
        /// </summary>
        private void atualCampos()
        {
            // The key and the user together make the primary key, so each user holds each setting
            // once.
            this.chave.NomField = "CHAVE_CONFI";
            this.chave.isChavPrim = true;

            this.usuario.NomField = "USUAR_CONFI";
            this.usuario.isChavPrim = true;

            // Holds at most 1000 characters of XML; larger content must be split across keys.
            this.descricao.NomField = "DESCR_CONFI";
            
            // Both key parts must be in this array, or lookups by setVlrObjChave cannot find the
            // row.
            SYRELINField[] arr = { this.chave, this.usuario, this.descricao };
            this.Campos = arr;
        }

        /// <summary>
        /// Faz uma consulta através de um Where passado como parametro
        /// </summary>
        /// <param name="wherAux">string usada para filtrar a consulta</param>
        public override void Consultar(string wherAux)
        {

        }

        /// <summary>
        /// Chave parte da Chave Primária da classe, é a chave da configuração
        /// </summary>
        public Componentes.SYRELIN.Bases.StrSYRELINField Chave
        {
            get { return chave; }
            set { chave = value; }
        }

        /// <summary>
        /// Chave parte da Chave Primária da classe, é o usuário que tem esta configuração
        /// </summary>
        public Componentes.SYRELIN.Bases.IntSYRELINField Usuario
        {
            get { return usuario; }
            set { usuario = value; }
        }

        /// <summary>
        /// Elementos XML com as configurações
        /// </summary>
        public Componentes.SYRELIN.Bases.StrSYRELINField Descricao
        {
            get { return descricao; }
            set { descricao = value; }
        }
    }
}
