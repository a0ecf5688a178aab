using Componentes.SYRELIN.Bases;

namespace Folha
{
    /// <summary>
    /// Tabela CARTA_CONS
    /// </summary>
    public class CartaCons : SYRELINClassBD
    {
        #region private fields
        private IntSYRELINField chave = new IntSYRELINField("CARTA_CONS");
        private IntSYRELINField exerc = new IntSYRELINField("CARTA_CONS");
        private IntSYRELINField tipo = new IntSYRELINField("CARTA_CONS");
        private DateTimeSYRELINField data = new DateTimeSYRELINField("CARTA_CONS");
        private TimeSYRELINField hora = new TimeSYRELINField("CARTA_CONS");
        /// <summary>
        /// The "(10)" argument sets the declared size of CODIG_VINCU, so codes are expected to be
        /// at most 10 characters.
        /// </summary>
        private StrSYRELINField codVincu = new StrSYRELINField("CARTA_CONS", "(10)");
        private DoubSYRELINField valor = new DoubSYRELINField("CARTA_CONS");
        #endregion

        #region Construtores
        /// <summary>
        /// Construtor da Classe CartaCons
        /// </summary>
        public CartaCons()
        {
            // Every instance runs its commands through the application's shared connection, which
            // is passed by reference rather than opened here.
            this.ExecBco = new ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);
            atualCampos();
        }
        #endregion

        #region Atribui os campos a classe
        /// <summary>
        /// Atribui os campos da Classe
        /// </summary>
        private void atualCampos()
        {
            // CHAVE_CARTA, EXERC_CARTA and TIPO_CARTA together form the composite primary key, so
            // a letter is identified only by all three values and not by CHAVE_CARTA alone.
            chave.NomField = "CHAVE_CARTA"; chave.isChavPrim = true;
            exerc.NomField = "EXERC_CARTA"; exerc.isChavPrim = true;
            tipo.NomField = "TIPO_CARTA"; tipo.isChavPrim = true;
            data.NomField = "DATA_CARTA";
            hora.NomField = "HORA_CARTA";
            codVincu.NomField = "CODIG_VINCU";
            valor.NomField = "VALOR_CARTA";
            // Campos keeps these exact field objects. A field object later assigned through a
            // property setter is not placed in Campos.
            SYRELINField[] aux = new SYRELINField[]{chave,exerc,tipo, data, hora, codVincu, valor};
            this.Campos = aux;
            aux = null;
        }
        #endregion

        #region Redefinicao do metodo Consultar
        /// <summary>
        /// Redefinicao do Metodo Consultar
        /// </summary>
        public override void Consultar(string wherAux)
        {
            // The lookup is built from this instance, so it relies on Campos having been filled by
            // the constructor.
            classes.Consulta con = new classes.Consulta(this);
            con.getConsulta();
            con = null;
        }
        #endregion

        #region Propriedades da Classe
        /// <summary>
        /// Campo CHAVE_CARTA.
        /// CHAVE da Carta
        /// </summary>
        public IntSYRELINField Chave
        {
            get { return this.chave; }
            // Replacing the object here leaves Campos holding the previous object for CHAVE_CARTA,
            // so a key set on the new object is not seen through Campos.
            set { chave = value; }
        }

        /// <summary>
        /// Campo EXERC_CARTA.
        /// Exercicio da Carta
        /// </summary>
        public IntSYRELINField Exerc
        {
            get { return this.exerc; }
            set { exerc = value; }
        }

        /// <summary>
        /// Campo TIPO_CARTA.
        /// Tipo da Carta
        /// </summary>
        public IntSYRELINField Tipo
        {
            get { return this.tipo; }
            set { tipo = value; }
        }

        /// <summary>
        /// Campo DATA_CARTA.
        /// Data da Carta
        /// </summary>
        public DateTimeSYRELINField Data
        {
            get { return this.data; }
            set { data = value; }
        }

        /// <summary>
        /// Campo HORA_CARTA.
        /// Hora da Carta
        /// </summary>
        public TimeSYRELINField Hora
        {
            get { return this.hora; }
            set { hora = value; }
        }

        /// <summary>
        /// Campo CODIG_VINCU.
        /// Codigo do Vinculo
        /// </summary>
        public StrSYRELINField CodVincu
        {
            get { return this.codVincu; }
            set { codVincu = value; }
        }

        /// <summary>
        /// Campo VALOR_CARTA.
        /// Valor da Carta
        /// </summary>
        public DoubSYRELINField Valor
        {
            get { return this.valor; }
            set { valor = value; }
        }

        #endregion




    }
}
