using Componentes.SYRELIN.Bases;
using Folha.classes;

// CLASSES RELATIVAS AS TABELAS

namespace Folha
{
    //classe referente a tabela modelo
    public class Modelo: RPMClassBD
    {
        // VARIAVEIS ================================================================================

        #region VARIAVEIS

        StrRPMField nome = new StrRPMField("MODELO", "(15)");
        /// <summary>
        /// Binary column that stores the template content; it is not part of the key.
        /// </summary>
        BinRPMField modelDc = new BinRPMField("MODELO");

        #endregion

        // METODOS ===================================================================================
        #region METODOS

        //construtor normal
        public Modelo()
        {
            // ref passes the shared connection variable itself, not a copy of its value, so
            // ExecBanco can assign a connection to it that every table class then sees.
            ExecBco = new ExecBanco(Folha.classes.infoBD.ObjConexao,ref Folha.classes.infoBD.Conn);
            // The column names and the key flag are set only here, after the fields exist, so
            // every instance starts out mapped.
            atualCampos();
        }
        // passa os dados da classe para os campos ( os campos que manipularao o BD)
        private void atualCampos()
        {
            nome.NomField = "DOCUM_MODEL";
            // The document name is the only key of the template table, so each name holds one
            // template.
            nome.isChavPrim = true;

            modelDc.NomField = "MODEL_MODEL";
            
            // The order of this array sets the order in which the base class sees the columns; the
            // key comes first here.
            RPMField[] camp = { nome,modelDc };
            Campos = camp;
        }
        //realiza a consulta
        public override void Consultar(string wherAux)
        {

           // The query is built from this instance, so it uses the mapped columns and the
           // connection set in the constructor.
           Consulta consu = new Consulta(this);

           consu.getConsulta();                
        }

        #endregion

        // GETTERS E SETTERS ==============================================================
        public StrRPMField Nome
        {
            get { return nome; }
            set { nome = value; }
        }
        public BinRPMField ModelDc
        {
            get { return modelDc; }
            set { modelDc = value; }
        }
    }

    // classe sobre a tabela mensagem
    public class Mensagem : RPMClassBD
    {
        // variaveis ============================================================================
        IntRPMField chave = new IntRPMField("MENSAGEM");
        /// <summary>
        /// The message text is stored as binary, not as a sized string.
        /// </summary>
        BinRPMField texto = new BinRPMField("MENSAGEM");

        public Mensagem()
        {
            // Same shared connection as the other table classes, passed by ref so it can be
            // assigned by ExecBanco.
            ExecBco = new ExecBanco(Folha.classes.infoBD.ObjConexao,ref Folha.classes.infoBD.Conn);
            atualCampos();
        }
        // passa os dados da classe para os campos ( os campos que manipularao o BD)
        private void atualCampos()
        {
            chave.NomField = "CODIG_MENSA";
            // The message code is the only key, so each code holds one message text.
            chave.isChavPrim = true;

            texto.NomField = "TEXTO_MENSA";

            RPMField[] camp = { chave,texto };
            Campos = camp;
        }
        //realiza a consulta
        public override void Consultar(string wherAux)
        {

           Consulta consu = new Consulta(this);

           consu.getConsulta();                
        }
        #region getters e setters
        public IntRPMField Chave
        {
            get { return chave; }
            set { chave = value; }
        }
        public BinRPMField Texto
        {
            get { return texto; }
            set { texto = value; }
        }
        #endregion
    }

    // classe sobre a tabela func espec
    public class FuncEspec : RPMClassBD
    {
        /// <summary>
        /// The size string in parentheses becomes the column length, here 15 characters.
        /// </summary>
        StrRPMField codVinc = new StrRPMField("FUNC_ESPEC", "(15)");
        IntRPMField espec = new IntRPMField("FUNC_ESPEC");

        public FuncEspec()
        {
            ExecBco = new ExecBanco(Folha.classes.infoBD.ObjConexao,ref Folha.classes.infoBD.Conn);
            atualCampos();
        }
        // passa os dados da classe para os campos ( os campos que manipularao o BD)
        private void atualCampos()
        {
            codVinc.NomField = "CODIG_VINCU";
            // The vinculo code is only part of the key, together with the specialty code below.
            codVinc.isChavPrim = true;

            espec.NomField = "CODIG_ESPEC";
            // Both columns are marked as key, so the key is composite: one vinculo can repeat
            // across specialties, but each pair (vinculo, specialty) appears only once.
            espec.isChavPrim = true;

            RPMField[] camp = { codVinc,espec };
            Campos = camp;
        }
        public override void Consultar(string wherAux)
        {
        }
        #region getters e setters
        public StrRPMField CodVinc
        {
            get { return codVinc; }
            set { codVinc = value; }
        }

        public IntRPMField Espec
        {
            get { return espec; }
            set { espec = value; }
        }

        #endregion
    }

    //classe referente a tabela convenbb
    public class ConvenBB : RPMClassBD
    {
        // variaveis globais
        CharRPMField tipo = new CharRPMField("CONV_BB");
        /// <summary>
        /// The sizes below are column lengths in characters: 20 for the agreement code, 10 for the
        /// branch and 15 for the account.
        /// </summary>
        StrRPMField convenio = new StrRPMField("CONV_BB", "(20)");
        StrRPMField agencia = new StrRPMField("CONV_BB", "(10)");
        StrRPMField conta = new StrRPMField("CONV_BB", "(15)");
        /// <summary>
        /// Integer column for the remittance number; it takes no size string.
        /// </summary>
        IntRPMField remessa = new IntRPMField("CONV_BB");
        StrRPMField mci = new StrRPMField("CONV_BB", "(20)");
        StrRPMField setex = new StrRPMField("CONV_BB", "(15)");

        public ConvenBB()
        {
            ExecBco = new ExecBanco(Folha.classes.infoBD.ObjConexao,ref Folha.classes.infoBD.Conn);
            atualCampos();
        }

        // passa os dados da classe para os campos ( os campos que manipularao o BD)
        private void atualCampos()
        {
            tipo.NomField = "TIPO_CONVE";
            tipo.isChavPrim = true;

            convenio.NomField = "CONVE_CONVE";

            agencia.NomField = "AGENC_CONVE";

            conta.NomField = "CONTA_CONVE";

            remessa.NomField = "REMES_CONVE";

            mci.NomField = "MCI_CONVE";

            setex.NomField = "SETEX_CONVE";

            // The columns are listed in table order, and the type column is the only key, so the
            // table holds one agreement row per type.
            RPMField[] camp = { tipo,convenio,agencia,conta,remessa,mci,setex};
            Campos = camp;
        }
        public override void Consultar(string wherAux)
        {
        }
        #region getters e setters
            public CharRPMField Tipo
            {
                get { return tipo; }
                set { tipo = value; }
            }
            public StrRPMField Convenio
            {
                get { return convenio; }
                set { convenio = value; }
            }
            public StrRPMField Agencia
            {
                get { return agencia; }
                set { agencia = value; }
            }
            public StrRPMField Conta
            {
                get { return conta; }
                set { conta = value; }
            }
            public IntRPMField Remessa
            {
                get { return remessa; }
                set { remessa = value; }
            }
            public StrRPMField Mci
            {
                get { return mci; }
                set { mci = value; }
            }
            public StrRPMField Setex
            {
                get { return setex; }
                set { setex = value; }
            }
            #endregion
    }

    // classe sobre a tabela fornecedor
    public class Fornecedor : RPMClassBD
    {
        // variaveis globais
        StrRPMField cnpj = new StrRPMField("FORNECEDOR", "(14)");
        StrRPMField razao = new StrRPMField("FORNECEDOR", "(40)");
        StrRPMField fantasia = new StrRPMField("FORNECEDOR", "(40)");
        /// <summary>
        /// The phone number is limited to 10 characters, the branch to 6 and the account to 10.
        /// </summary>
        StrRPMField fone = new StrRPMField("FORNECEDOR", "(10)");
        IntRPMField banco = new IntRPMField("FORNECEDOR");
        StrRPMField agenc = new StrRPMField("FORNECEDOR", "(6)");
        StrRPMField conta = new StrRPMField("FORNECEDOR", "(10)");
        /// <summary>
        /// Decimal column; its precision and scale are set in atualCampos, not here.
        /// </summary>
        DoubRPMField percent = new DoubRPMField("FORNECEDOR");

        public Fornecedor()
        {
            ExecBco = new ExecBanco(Folha.classes.infoBD.ObjConexao,ref Folha.classes.infoBD.Conn);
            atualCampos();
        }
        // passa os dados da classe para os campos ( os campos que manipularao o BD)
        private void atualCampos()
        {
            cnpj.NomField = "CNPJ_FORNE";
            // The CNPJ is the only key, so a supplier is identified by it alone. The
            // fourteen-character size matches a CNPJ written as digits only.
            cnpj.isChavPrim = true;

            razao.NomField = "RAZAO_FORNE";

            fantasia.NomField = "FANTA_FORNE";

            fone.NomField = "FONE_FORNE";

            banco.NomField = "BANCO_FORNE";

            agenc.NomField = "AGENC_FORNE";

            conta.NomField = "CONTA_FORNE";

            percent.NomField = "PERCE_FORNE";
            // Precision 6 and scale 2 allow four digits before the decimal point, so the largest
            // value that fits is 9999.99.
            percent.TamField = "(6, 2)";

            // The CNPJ column comes first because it is the key; keep the other columns in this
            // array in sync with the field declarations above.
            RPMField[] camp = { cnpj,razao,fantasia,fone,banco,agenc,conta,percent};
            Campos = camp;
        }
        //realiza a consulta
        public override void Consultar(string wherAux)
        {
            // The query uses the eight mapped columns of the supplier table.
            Consulta consu = new Consulta(this);

           consu.getConsulta(); 
        }
        #region getters e setters
        public DoubRPMField Percent
        {
            get { return percent; }
            set { percent = value; }
        }

        public StrRPMField Cnpj
        {
            get { return cnpj; }
            set { cnpj = value; }
        }

        public StrRPMField Razao
        {
            get { return razao; }
            set { razao = value; }
        }

        public StrRPMField Fantasia
        {
            get { return fantasia; }
            set { fantasia = value; }
        }

        public StrRPMField Fone
        {
            get { return fone; }
            set { fone = value; }
        }

        public IntRPMField Banco
        {
            get { return banco; }
            set { banco = value; }
        }

        public StrRPMField Agenc
        {
            get { return agenc; }
            set { agenc = value; }
        }

        public StrRPMField Conta
        {
            get { return conta; }
            set { conta = value; }
        }
        #endregion
    }
}
