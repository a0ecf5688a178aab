/*
 * Maps five database tables to classes derived from SYRELINClassBD, with one typed field object
 * per column. Each constructor builds an ExecBanco from the connection objects shared in infoBD,
 * then calls atualCampos. atualCampos sets each field's column name, flags the key columns and
 * publishes the fields, in a fixed order, through the inherited Campos array. In Modelo, Mensagem
 * and Fornecedor, Consultar wraps the instance in a Consulta and calls getConsulta. The properties
 * expose the field objects themselves, not their values.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;

// CLASSES RELATIVAS AS TABELAS

namespace Folha
{
    //classe referente a tabela modelo
    public class Modelo: SYRELINClassBD
    {
        // VARIAVEIS ================================================================================

        #region VARIAVEIS

        StrSYRELINField nome = new StrSYRELINField("MODELO", "(15)");
        /// <summary>
        /// Both fields get the table name MODELO through their constructors, so the table is named
        /// per field rather than once per class; the column names are only set later, in
        /// atualCampos.
        /// </summary>
        BinSYRELINField modelDc = new BinSYRELINField("MODELO");

        #endregion

        // METODOS ===================================================================================
        #region METODOS

        //construtor normal
        public Modelo()
        {
            // Conn is passed by ref, so ExecBanco can assign a new connection into infoBD.Conn,
            // and every other table class built afterwards then shares it.
            ExecBco = new ExecBanco(global::Folha.classes.infoBD.ObjConexao,ref global::Folha.classes.infoBD.Conn);
            // This must run before Campos or Consultar is used, because the column names and key
            // flags exist only after this call.
            atualCampos();
        }
        // passa os dados da classe para os campos ( os campos que manipularao o BD)
        private void atualCampos()
        {
            nome.NomField = "DOCUM_MODEL";
            // DOCUM_MODEL is the only key column, so one model row is identified by its name text
            // alone.
            nome.isChavPrim = true;

            modelDc.NomField = "MODEL_MODEL";
            
            // The order of this array is the column order that anything walking Campos sees: name
            // first, then the binary model content.
            SYRELINField[] camp = { nome,modelDc };
            Campos = camp;
        }
        //realiza a consulta
        public override void Consultar(string wherAux)
        {

           // Consulta receives the whole instance rather than column names, so it works with the
           // fields and executor prepared in the constructor.
           Consulta consu = new Consulta(this);
           // The filter text is stored before getConsulta runs, since the query is built and
           // executed only in that call.
           consu.WherAux = wherAux;

           consu.getConsulta();                
        }

        #endregion

        // GETTERS E SETTERS ==============================================================
        public StrSYRELINField Nome
        {
            // Campos holds the objects that were present when atualCampos ran, so an object
            // assigned through a setter later is not in that array; assigning to the returned
            // object's own members avoids this.
            get { return nome; }
            set { nome = value; }
        }
        public BinSYRELINField ModelDc
        {
            get { return modelDc; }
            set { modelDc = value; }
        }
    }

    // classe sobre a tabela mensagem
    public class Mensagem : SYRELINClassBD
    {
        // variaveis ============================================================================
        IntSYRELINField chave = new IntSYRELINField("MENSAGEM");
        BinSYRELINField texto = new BinSYRELINField("MENSAGEM");

        public Mensagem()
        {
            // The same shared-connection wiring as Modelo, and the same need for atualCampos
            // before any use.
            ExecBco = new ExecBanco(global::Folha.classes.infoBD.ObjConexao,ref global::Folha.classes.infoBD.Conn);
            atualCampos();
        }
        // passa os dados da classe para os campos ( os campos que manipularao o BD)
        private void atualCampos()
        {
            chave.NomField = "CODIG_MENSA";
            // CODIG_MENSA, an integer, is the sole key; the message body lives in the binary
            // TEXTO_MENSA column.
            chave.isChavPrim = true;

            texto.NomField = "TEXTO_MENSA";

            SYRELINField[] camp = { chave,texto };
            Campos = camp;
        }
        //realiza a consulta
        public override void Consultar(string wherAux)
        {

           // The query is driven by this instance's fields, with the message code as the key
           // column.
           Consulta consu = new Consulta(this);

           consu.getConsulta();                
        }
        #region getters e setters
        public IntSYRELINField Chave
        {
            get { return chave; }
            set { chave = value; }
        }
        public BinSYRELINField Texto
        {
            get { return texto; }
            set { texto = value; }
        }
        #endregion
    }

    // classe sobre a tabela func espec
    public class FuncEspec : SYRELINClassBD
    {
        /// <summary>
        /// The link code is text, size "(15)", while the specialty is an integer; both go to the
        /// FUNC_ESPEC table.
        /// </summary>
        StrSYRELINField codVinc = new StrSYRELINField("FUNC_ESPEC", "(15)");
        IntSYRELINField espec = new IntSYRELINField("FUNC_ESPEC");

        public FuncEspec()
        {
            ExecBco = new ExecBanco(global::Folha.classes.infoBD.ObjConexao,ref global::Folha.classes.infoBD.Conn);
            atualCampos();
        }
        // passa os dados da classe para os campos ( os campos que manipularao o BD)
        private void atualCampos()
        {
            codVinc.NomField = "CODIG_VINCU";
            // Both columns are flagged as keys, so a row is identified by the pair: one
            // CODIG_VINCU can appear with several CODIG_ESPEC values, for example the same link
            // code with specialties 1 and 2.
            codVinc.isChavPrim = true;

            espec.NomField = "CODIG_ESPEC";
            espec.isChavPrim = true;

            // With two key fields, the key columns are CODIG_VINCU followed by CODIG_ESPEC in this
            // array.
            SYRELINField[] camp = { codVinc,espec };
            Campos = camp;
        }
        public override void Consultar(string wherAux)
        {
        }
        #region getters e setters
        public StrSYRELINField CodVinc
        {
            get { return codVinc; }
            set { codVinc = value; }
        }

        public IntSYRELINField Espec
        {
            get { return espec; }
            set { espec = value; }
        }

        #endregion
    }

    //classe referente a tabela convenbb
    public class ConvenBB : SYRELINClassBD
    {
        // variaveis globais
        CharSYRELINField tipo = new CharSYRELINField("CONV_BB");
        /// <summary>
        /// Sizes differ per column, from "(10)" for the branch to "(20)" for the agreement and MCI
        /// texts.
        /// </summary>
        StrSYRELINField convenio = new StrSYRELINField("CONV_BB", "(20)");
        StrSYRELINField agencia = new StrSYRELINField("CONV_BB", "(10)");
        StrSYRELINField conta = new StrSYRELINField("CONV_BB", "(15)");
        IntSYRELINField remessa = new IntSYRELINField("CONV_BB");
        StrSYRELINField mci = new StrSYRELINField("CONV_BB", "(20)");
        StrSYRELINField setex = new StrSYRELINField("CONV_BB", "(15)");

        public ConvenBB()
        {
            ExecBco = new ExecBanco(global::Folha.classes.infoBD.ObjConexao,ref global::Folha.classes.infoBD.Conn);
            atualCampos();
        }

        // passa os dados da classe para os campos ( os campos que manipularao o BD)
        private void atualCampos()
        {
            tipo.NomField = "TIPO_CONVE";
            // TIPO_CONVE, a single character, is the only key, so there is at most one agreement
            // row per type value.
            tipo.isChavPrim = true;

            convenio.NomField = "CONVE_CONVE";

            agencia.NomField = "AGENC_CONVE";

            conta.NomField = "CONTA_CONVE";

            // The remittance is the table's only integer column.
            remessa.NomField = "REMES_CONVE";

            mci.NomField = "MCI_CONVE";

            setex.NomField = "SETEX_CONVE";

            // Seven fields in column order; the key comes first and the remaining six follow in
            // the order they are set above.
            SYRELINField[] camp = { tipo,convenio,agencia,conta,remessa,mci,setex};
            Campos = camp;
        }
        public override void Consultar(string wherAux)
        {
        }
        #region getters e setters
            /// <summary>
            /// Each accessor returns the field object itself, so reading a value means going
            /// through the returned field.
            /// </summary>
            public CharSYRELINField Tipo
            {
                get { return tipo; }
                set { tipo = value; }
            }
            public StrSYRELINField Convenio
            {
                get { return convenio; }
                set { convenio = value; }
            }
            public StrSYRELINField Agencia
            {
                get { return agencia; }
                set { agencia = value; }
            }
            public StrSYRELINField Conta
            {
                get { return conta; }
                set { conta = value; }
            }
            public IntSYRELINField Remessa
            {
                get { return remessa; }
                set { remessa = value; }
            }
            public StrSYRELINField Mci
            {
                get { return mci; }
                set { mci = value; }
            }
            public StrSYRELINField Setex
            {
                get { return setex; }
                set { setex = value; }
            }
            #endregion
    }

    // classe sobre a tabela fornecedor
    public class Fornecedor : SYRELINClassBD
    {
        // variaveis globais
        StrSYRELINField cnpj = new StrSYRELINField("FORNECEDOR", "(14)");
        /// <summary>
        /// The company and trade names share a size of "(40)"; phone, branch and account use
        /// shorter sizes.
        /// </summary>
        StrSYRELINField razao = new StrSYRELINField("FORNECEDOR", "(40)");
        StrSYRELINField fantasia = new StrSYRELINField("FORNECEDOR", "(40)");
        StrSYRELINField fone = new StrSYRELINField("FORNECEDOR", "(10)");
        IntSYRELINField banco = new IntSYRELINField("FORNECEDOR");
        StrSYRELINField agenc = new StrSYRELINField("FORNECEDOR", "(6)");
        StrSYRELINField conta = new StrSYRELINField("FORNECEDOR", "(10)");
        DoubSYRELINField percent = new DoubSYRELINField("FORNECEDOR");

        public Fornecedor()
        {
            ExecBco = new ExecBanco(global::Folha.classes.infoBD.ObjConexao,ref global::Folha.classes.infoBD.Conn);
            atualCampos();
        }
        // passa os dados da classe para os campos ( os campos que manipularao o BD)
        private void atualCampos()
        {
            cnpj.NomField = "CNPJ_FORNE";
            // CNPJ_FORNE is the sole key, stored as text of size "(14)" rather than a number.
            cnpj.isChavPrim = true;

            razao.NomField = "RAZAO_FORNE";

            fantasia.NomField = "FANTA_FORNE";

            fone.NomField = "FONE_FORNE";

            banco.NomField = "BANCO_FORNE";

            agenc.NomField = "AGENC_FORNE";

            conta.NomField = "CONTA_FORNE";

            percent.NomField = "PERCE_FORNE";
            // Only percent gets its size through TamField, written in the same parenthesised form
            // that the string fields receive in their constructors.
            percent.TamField = "(6, 2)";

            // Eight fields, with the key cnpj first; this order, not the order of the properties
            // below, is the one Campos carries.
            SYRELINField[] camp = { cnpj,razao,fantasia,fone,banco,agenc,conta,percent};
            Campos = camp;
        }
        //realiza a consulta
        public override void Consultar(string wherAux)
        {
            // The query runs against this instance, with CNPJ_FORNE as its key column.
            Consulta consu = new Consulta(this);

           consu.getConsulta(); 
        }
        #region getters e setters
        /// <summary>
        /// Percent is declared first among the accessors, but its position in Campos is last.
        /// </summary>
        public DoubSYRELINField Percent
        {
            get { return percent; }
            set { percent = value; }
        }

        public StrSYRELINField Cnpj
        {
            get { return cnpj; }
            set { cnpj = value; }
        }

        public StrSYRELINField Razao
        {
            get { return razao; }
            set { razao = value; }
        }

        public StrSYRELINField Fantasia
        {
            get { return fantasia; }
            set { fantasia = value; }
        }

        public StrSYRELINField Fone
        {
            get { return fone; }
            set { fone = value; }
        }

        public IntSYRELINField Banco
        {
            get { return banco; }
            set { banco = value; }
        }

        public StrSYRELINField Agenc
        {
            get { return agenc; }
            set { agenc = value; }
        }

        public StrSYRELINField Conta
        {
            get { return conta; }
            set { conta = value; }
        }
        #endregion
    }
}
