/*
 * Maps several database tables onto SYRELINClassBD subclasses, one class per table. Each
 * constructor builds an ExecBanco on the shared infoBD connection and then calls atualCampos. That
 * method gives each typed field object its column name, flags the key columns and installs the
 * fields as the Campos array in a fixed order. The properties hand out the field objects
 * themselves, so callers set .Value on them and then use base-class operations such as
 * setVlrObjChave or inserir. PlanoFolha also sorts element codes by prefix before looking them up,
 * PlanoUG scans rows for a matching element, and Rat reads a per-institution value, seeding its
 * table when it is empty.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    /// <summary>
    /// Maps PERSO_LAYOUT with a three-column composite key (bank, line type, start). The end
    /// position, the current and new values and the observation are plain columns.
    /// </summary>
    public class PersLayout : SYRELINClassBD
    {
        #region campos

        /// <summary>
        /// Each field is tied to its table by the string passed here, while its column name is only
        /// given later in atualCampos.
        /// </summary>
        IntSYRELINField banco = new IntSYRELINField("PERSO_LAYOUT");
        CharSYRELINField tpLinha = new CharSYRELINField("PERSO_LAYOUT");
        IntSYRELINField inicio = new IntSYRELINField("PERSO_LAYOUT");
        IntSYRELINField fim = new IntSYRELINField("PERSO_LAYOUT");
        /// <summary>
        /// The second constructor argument is the size text for string fields, in the same
        /// parenthesised form used throughout this document.
        /// </summary>
        StrSYRELINField vlrAtual1 = new StrSYRELINField("PERSO_LAYOUT", "(50)");
        StrSYRELINField vlrNovo1 = new StrSYRELINField("PERSO_LAYOUT", "(50)");
        StrSYRELINField observacao = new StrSYRELINField("PERSO_LAYOUT", "(100)");

        #endregion campos

        #region metodos

        public PersLayout()
            : base()
        {
            // infoBD.Conn goes by ref, so ExecBanco can assign a new connection to the shared
            // field and every later class built here would see it.
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

            // Column names and key flags are set only by this call, so the field objects have no
            // column binding before it runs.
            atualCampos();

            // PersLayout is the only class in this document that sets RemActEspSalv; the others
            // keep whatever value the base class gives.
            this.RemActEspSalv = false;
        }

        private void atualCampos()
        {
            this.banco.NomField = "BANCO_LAYOU";
            this.banco.isChavPrim = true;

            this.tpLinha.NomField = "LINHA_LAYOU";
            this.tpLinha.isChavPrim = true;
            this.inicio.NomField = "INICI_LAYOU";
            this.inicio.isChavPrim = true;
            this.fim.NomField = "FINAL_LAYOU";
            this.vlrAtual1.NomField = "ATUA1_LAYOU";
            this.vlrNovo1.NomField = "NOVO1_LAYOU";
            this.observacao.NomField = "OBSER_LAYOU";
            
            // The array order sets the order of Campos. Only the fields listed here take part in
            // what the base class does with Campos.
            SYRELINField[] campos = {
                this.banco,
                this.tpLinha,
                this.inicio,
                this.fim,
                this.vlrAtual1,
                this.vlrNovo1,
                this.observacao
            };
            this.Campos = campos;
        }

        /// <summary>
        /// wherAux is ignored here. PlanoFolha is the only class that passes it on to the Consulta.
        /// </summary>
        public override void Consultar(string wherAux)
        {
            Consulta cons = new Consulta(this);
            cons.getConsulta();
        }

        #endregion metodos

        #region propriedades

        public IntSYRELINField Banco
        {
            get { return banco; }
            set { banco = value; }
        }

        public CharSYRELINField TpLinha
        {
            get { return tpLinha; }
            set { tpLinha = value; }
        }

        public IntSYRELINField Inicio
        {
            get { return inicio; }
            set { inicio = value; }
        }

        public IntSYRELINField Fim
        {
            get { return fim; }
            set { fim = value; }
        }

        public StrSYRELINField VlrAtual1
        {
            get { return vlrAtual1; }
            set { vlrAtual1 = value; }
        }

        public StrSYRELINField VlrNovo1
        {
            get { return vlrNovo1; }
            set { vlrNovo1 = value; }
        }

        public StrSYRELINField Observacao
        {
            get { return observacao; }
            set { observacao = value; }
        }

        #endregion propriedades
    }

    /// <summary>
    /// Maps PLANOFOLHA, keyed by a ten-character code. It also holds static helpers that test
    /// element codes and return a short label for them.
    /// </summary>
    public class PlanoFolha : SYRELINClassBD
    {
        #region variaveis

        StrSYRELINField chave = new StrSYRELINField("PLANOFOLHA", "(10)");
        CharSYRELINField tipo = new CharSYRELINField("PLANOFOLHA");
        StrSYRELINField nome = new StrSYRELINField("PLANOFOLHA", "(60)");
        StrSYRELINField elemExib = new StrSYRELINField("PLANOFOLHA", "(10)");

        #endregion variaveis

        #region metodos

        /// <summary>
        /// Inicia os valores
        /// </summary>
        public PlanoFolha()
            : base()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

            atualCampos();
        }

        /// <summary>
        /// inicia os campos
        /// </summary>
        private void atualCampos()
        {
            // The Chave property returns the chave field, so setting its NomField through the
            // property configures the same object.
            this.Chave.NomField = "CODIG_PLANO";
            this.Chave.isChavPrim = true;
            this.tipo.NomField = "TIPO_PLANO";
            this.nome.NomField = "DESCR_PLANO";
            this.elemExib.NomField = "ELEME_EXIBE";

            // Nome comes before Tipo in Campos, which is not the order the fields are declared in.
            SYRELINField[] campos = {
                this.Chave,
                this.nome,
                this.tipo,
                this.elemExib
            };
            this.Campos = campos;
        }
        #endregion

        #region propriedade

        public StrSYRELINField Chave
        {
            get { return this.chave; }
            set { this.chave = value; }
        }

        public CharSYRELINField Tipo
        {
            get { return this.tipo; }
            set { this.tipo = value; }
        }

        public StrSYRELINField Nome
        {
            get { return this.nome; }
            set { this.nome = value; }
        }

        public StrSYRELINField ElemExib
        {
            get { return this.elemExib; }
            set { this.elemExib = value; }
        }
        #endregion propriedade

        #region metodosDB
        
        /// <summary>
        /// Normalizes the code with Funcao.soNumero, then returns true only if the result starts
        /// with "31" or "33" and is at least eight characters long. Example: a normalized
        /// "31901100" passes, "3190" fails on length, and "32000000" fails on the prefix.
        /// </summary>
        static public bool ehElemValid(string codElement)
        {
            // Starts as false, so any test that fails leaves the method returning false.
            bool retorno = false;

            codElement = Funcao.soNumero(codElement);
            if (codElement.StartsWith("31") || codElement.StartsWith("33"))
            {
                if (codElement.Length >= 8)
                {
                    retorno = true;
                }
            }
            return retorno;
        }

        /// <summary>
        /// Returns a label for an element code and reports a type flag through tpElem. A fixed
        /// prefix table is tried first. When no prefix matches, the code is looked up in
        /// PLANOFOLHA, and codes starting with "999" get a fallback label. A code that passes none
        /// of these returns an empty string with tpElem "O".
        /// </summary>
        static public string getDescrResum(string codElement, ref string tpElem)
        {
            // tpElem is reset on every call, so a value the caller had before never carries
            // through. Only the lookup branches below change it to "E".
            tpElem = "O";

            // The normalized code replaces the parameter, and it is also the key used later for
            // the PLANOFOLHA lookup.
            codElement = Funcao.soNumero(codElement);
            string retorno = "";

            // Order matters here because some prefixes overlap. "3190049018" is tested before
            // "319004", so a code starting with it gets HORA_EXTRA_CONT and not VCTO_CONTR.
            if (codElement.StartsWith("3190049018"))
            {
                retorno = "HORA_EXTRA_CONT";
            }
            else
                if (codElement.StartsWith("319013"))
                {
                    retorno = "PATRONAL";
                }
                else
                    if (codElement.StartsWith("33903941"))
                    {
                        retorno = "AUX_ALIMENT";
                    }
                    else
                        if (codElement.StartsWith("33904600"))
                        {
                            retorno = "AUX_ALIMENT";
                        }
                        else
                            if (codElement.StartsWith("33903972"))
                            {
                                retorno = "VALE_TRANSP";
                            }
                            else
                                if (codElement.StartsWith("33904900"))
                                {
                                    retorno = "VALE_TRANSP";
                                }
                                else
                                    if (codElement.StartsWith("31900100"))
                                    {
                                        retorno = "APOSENT_PENS.";
                                    }
                                    else
                                        if (codElement.StartsWith("31900300"))
                                        {
                                            retorno = "PENS_APOSENT";
                                        }
                                        else
                                            if (codElement.StartsWith("3190164401"))
                                            {
                                                retorno = "HORA ATIVIDADE";
                                            }
                                            else
                                                if (codElement.StartsWith("319016"))
                                                {
                                                    retorno = "HORA_EXTRA_EFET";
                                                }
                                                else
                                                    if (codElement.StartsWith("319004"))
                                                    {
                                                        retorno = "VCTO_CONTR";
                                                    }
                                                    else
                                                        if (codElement.StartsWith("31901101"))
                                                        {
                                                            retorno = "VCTO_EFET";
                                                        }
                                                        else
                                                            if (codElement.StartsWith("31901100"))
                                                            {
                                                                retorno = "VCTO_EFET";
                                                            }
                                                            else
                                                                if (codElement.StartsWith("31901174"))
                                                                {
                                                                    retorno = "VCTO_EFET";
                                                                }

            // Runs only when no prefix matched. Because of that, a code caught by the table never
            // gets a type of "E" from its PLANOFOLHA row.
            if (retorno.Equals(""))
            {
                // A separate instance is used because the method is static and has no object of
                // its own to load the row into.
                PlanoFolha bPla = new PlanoFolha();

                bPla.Chave.Value = codElement;

                // A true result is treated as a found row, and its Nome and Tipo values are then
                // read. A Tipo of "2" turns the type flag to "E".
                if (bPla.setVlrObjChave())
                {
                    retorno = bPla.Nome.Value.ToString();

                    if (bPla.Tipo.Value.ToString().Equals("2"))
                    {
                        tpElem = "E";
                    }
                }
                else
                    if (codElement.StartsWith("999"))
                    {
                        retorno = "SEM CONFIGURACAO";
                        tpElem = "E";
                    }
                bPla = null;
            }

            return retorno;
        }

        /// <summary>
        /// Sets the extra filter text on the Consulta before running it.
        /// </summary>
        public override void Consultar(string wherAux)
        {
            Consulta cons = new Consulta(this);

            cons.WherAux = wherAux;
            cons.getConsulta();
        }
        #endregion metodosDB
    }

    /// <summary>
    /// Maps PLANOUG with a three-column key: management unit, element and sector.
    /// </summary>
    public class PlanoUG : SYRELINClassBD
    {
        #region variaveis

        IntSYRELINField chavUG = new IntSYRELINField("PLANOUG");
        StrSYRELINField chavElem = new StrSYRELINField("PLANOUG", "(10)");
        IntSYRELINField chavSetor = new IntSYRELINField("PLANOUG");
        StrSYRELINField elemExib = new StrSYRELINField("PLANOUG", "(10)");

        #endregion variaveis

        #region metodos

        /// <summary>
        /// Inicia os valores
        /// </summary>
        public PlanoUG()
            : base()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

            atualCampos();
        }

        /// <summary>
        /// inicia os campos
        /// </summary>
        private void atualCampos()
        {
            this.chavUG.NomField = "UNGES_PLANO";
            this.chavUG.isChavPrim = true;

            this.chavElem.NomField = "ELEME_PLANO";
            this.chavElem.isChavPrim = true;

            this.chavSetor.NomField = "SETOR_PLANO";
            this.chavSetor.isChavPrim = true;

            this.elemExib.NomField = "ELEME_EXIBE";

            SYRELINField[] campos = {
                this.chavUG,
                this.chavElem,
                this.chavSetor,
                this.elemExib
            };
            this.Campos = campos;
        }

        public override void Consultar(string wherAux)
        {
            Consulta cons = new Consulta(this);
            cons.getConsulta();
        }
        #endregion metodos

        #region propriedade

        public IntSYRELINField ChavUG
        {
            get { return this.chavUG; }
            set { this.chavUG = value; }
        }

        public StrSYRELINField ChavElem
        {
            get { return this.chavElem; }
            set { this.chavElem = value; }
        }

        public IntSYRELINField ChavSetor
        {
            get { return this.chavSetor; }
            set { this.chavSetor = value; }
        }

        public StrSYRELINField ElemExib
        {
            get { return this.elemExib; }
            set { this.elemExib = value; }
        }
        #endregion propriedade

        #region metodosDB

        /// <summary>
        /// Loads every row for the given unit and sector. It returns the first row, in the order
        /// the dataset gives them, whose ELEME_PLANO contains elemPrinc as a substring, or null
        /// when none does. On a match the row is copied into this same instance, and that instance
        /// is what is returned. Example: with elemPrinc "3190", a row holding "31901100" matches.
        /// </summary>
        public PlanoUG getPlanByElemPrinc(string elemPrinc, int codUG, int chavSet)
        {
            PlanoUG retorno = null;

            // The ref parameter of setValueClassBD must be a SYRELINClassBD variable, so this
            // instance is held in one, and it is cast back after loading.
            SYRELINClassBD obj = this;
            // Only the unit and sector are filtered in SQL. Matching on the element happens in the
            // loop.
            string cons = "select PU.* from PLANOUG PU where PU.UNGES_PLANO = '" + codUG.ToString() + "' and SETOR_PLANO = '" + chavSet.ToString() + "'";
            System.Data.DataSet matriz = infoBD.ObjConexao.getDataSet(cons, ref infoBD.Conn);

            bool primeiro = true;
            foreach (System.Data.DataRow linha in matriz.Tables[0].Rows)
            {
                // Rows whose first column is empty are skipped entirely.
                if (!linha[0].ToString().Equals(""))
                {
                    if (primeiro)
                    {
                        primeiro = false;
                    }

                    // IndexOf returns zero for an empty search string, so an empty elemPrinc
                    // matches the first non-skipped row.
                    if (!(linha["ELEME_PLANO"].ToString().IndexOf(elemPrinc) < 0))
                    {
                        Funcao.setValueClassBD(ref obj, linha);
                        retorno = (PlanoUG)obj;
                        // Stops at the first match, so when several rows contain elemPrinc the
                        // order of the returned rows decides which one wins.
                        break;
                    }
                }
            }
            // The dataset can be released here because the values have already been copied into
            // this instance's fields.
            matriz.Dispose();
            matriz = null;

            return retorno;
        }
        #endregion metodosDB
    }

    /// <summary>
    /// Maps PROJATIV as a ten-character key plus a description.
    /// </summary>
    public class ProjAtiv : SYRELINClassBD
    {
        #region campos

        StrSYRELINField chave = new StrSYRELINField("PROJATIV", "(10)");
        StrSYRELINField nome = new StrSYRELINField("PROJATIV", "(100)");

        #endregion campos

        #region metodos

        /// <summary>
        /// atualcampos
        /// </summary>
        public ProjAtiv()
            : base()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

            atualCampos();
        }

        /// <summary>
        /// atualcampos
        /// </summary>
        private void atualCampos()
        {
            this.chave.NomField = "CODIG_PJATV";
            this.chave.isChavPrim = true;
            this.nome.NomField = "DESCR_PJATV";

            SYRELINField[] campos = {
                                  this.chave,
                                  this.nome
                                };
            this.Campos = campos;
        }

        public override void Consultar(string wherAux)
        {
            Consulta cons = new Consulta(this);
            cons.getConsulta();
        }

        #endregion metodos

        #region propriedade

        public StrSYRELINField Chave
        {
            get { return this.chave; }
            set { this.chave = value; }
        }

        public StrSYRELINField Nome
        {
            get { return this.nome; }
            set { this.nome = value; }
        }

        #endregion propriedade
    }

    /// <summary>
    /// Maps QUALIFICACAO, keyed by CHAVE_CURSO. SERVI_CURSO is a plain column here, not part of the
    /// key.
    /// </summary>
    public class Qualificacao : SYRELINClassBD
    {
        #region variaveis

        IntSYRELINField chave = new IntSYRELINField("QUALIFICACAO");
        IntSYRELINField chavServi = new IntSYRELINField("QUALIFICACAO");
        StrSYRELINField curso = new StrSYRELINField("QUALIFICACAO", "(60)");
        StrSYRELINField cargHorar = new StrSYRELINField("QUALIFICACAO", "(20)");
        DateTimeSYRELINField datInici = new DateTimeSYRELINField("QUALIFICACAO");
        DateTimeSYRELINField datFinal = new DateTimeSYRELINField("QUALIFICACAO");
        StrSYRELINField instit = new StrSYRELINField("QUALIFICACAO", "(60)");
        StrSYRELINField prom_Parc = new StrSYRELINField("QUALIFICACAO", "(60)");
        CharSYRELINField tipCertif = new CharSYRELINField("QUALIFICACAO");
        StrSYRELINField regist = new StrSYRELINField("QUALIFICACAO", "(20)");
        StrSYRELINField livro = new StrSYRELINField("QUALIFICACAO", "(20)");
        StrSYRELINField folha = new StrSYRELINField("QUALIFICACAO", "(20)");
        
        #endregion variaveis

        #region metodos

        public Qualificacao()
            : base()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        private void atualCampos()
        {

            this.Chave.NomField = "CHAVE_CURSO";
            this.Chave.isChavPrim = true;
            this.ChavServi.NomField = "SERVI_CURSO";

            this.Curso.NomField = "DESCR_CURSO";
            // This is the only field in this document marked as required.
            this.Curso.Requerido = true;
            this.CargHorar.NomField = "CGHOR_CURSO";
            this.DatInici.NomField = "INICI_CURSO";
            this.DatFinal.NomField = "FINAL_CURSO";

            this.Instit.NomField = "INSTI_CURSO";
            this.Prom_Parc.NomField = "PARCE_CURSO";
            this.TipCertif.NomField = "TPCER_CURSO";
            this.Regist.NomField = "REGIS_CURSO";
            this.Livro.NomField = "LIVRO_CURSO";
            this.Folha.NomField = "FOLHA_CURSO";
            
            SYRELINField[] campos = {
                this.Chave,
                this.ChavServi,
                this.Curso,
                this.CargHorar,
                this.DatInici,
                this.DatFinal,
                this.Instit,
                this.Prom_Parc,
                this.TipCertif,
                this.Regist,
                this.Livro,
                this.Folha

            };

            this.Campos = campos;
        }

        /// <summary>
        /// The body is empty, so calling Consultar on this class runs no query.
        /// </summary>
        public override void Consultar(string wherAux)
        {
        }
        #endregion metodos

        #region propriedade

        public IntSYRELINField Chave
        {
            get { return this.chave; }
            set { this.chave = value; }
        }

        public IntSYRELINField ChavServi
        {
            get { return this.chavServi; }
            set { this.chavServi = value; }
        }

        public StrSYRELINField Curso
        {
            get { return this.curso; }
            set { this.curso = value; }
        }

        public StrSYRELINField CargHorar
        {
            get { return this.cargHorar; }
            set { this.cargHorar = value; }
        }

        public DateTimeSYRELINField DatInici
        {
            get { return this.datInici; }
            set { this.datInici = value; }
        }

        public DateTimeSYRELINField DatFinal
        {
            get { return this.datFinal; }
            set { this.datFinal = value; }
        }

        public StrSYRELINField Instit
        {
            get { return this.instit; }
            set { this.instit = value; }
        }

        public StrSYRELINField Prom_Parc
        {
            get { return this.prom_Parc; }
            set { this.prom_Parc = value; }
        }

        public CharSYRELINField TipCertif
        {
            get { return this.tipCertif; }
            set { this.tipCertif = value; }
        }

        public StrSYRELINField Regist
        {
            get { return this.regist; }
            set { this.regist = value; }
        }

        public StrSYRELINField Livro
        {
            get { return this.livro; }
            set { this.livro = value; }
        }

        public StrSYRELINField Folha
        {
            get { return this.folha; }
            set { this.folha = value; }
        }
        #endregion propriedade
    }

    /// <summary>
    /// Maps RAT as one integer value per institution key.
    /// </summary>
    public class Rat : SYRELINClassBD
    {
        #region campos

        IntSYRELINField chavInsti = new IntSYRELINField("RAT");
        IntSYRELINField valor = new IntSYRELINField("RAT");

        #endregion campos

        #region metodos

        /// <summary>
        /// atualCampos
        /// </summary>
        public Rat()
            : base()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

            atualCampos();
        }

        /// <summary>
        /// metodo responsavel por preecher campos
        /// </summary>
        private void atualCampos()
        {
            this.chavInsti.NomField = "CODIG_INSTI";
            this.chavInsti.isChavPrim = true;

            this.valor.NomField = "VALOR_RAT";

            SYRELINField[] campos = {
                                  this.chavInsti,
                                  this.valor
                                };
            this.Campos = campos;
        }

        public override void Consultar(string wherAux)
        {
        }
        #endregion metodos

        #region propriedade

        public IntSYRELINField ChavInsti
        {
            get { return this.chavInsti; }
            set { this.chavInsti = value; }
        }

        public IntSYRELINField Valor
        {
            get { return this.valor; }
            set { this.valor = value; }
        }
        #endregion propriedade

        #region
        /// <summary>
        /// Returns the value for an institution. If RAT has no rows, it first stores the configured
        /// INSS_RAT value under the lowest institution code and returns that value, ignoring
        /// chaveInsti. Otherwise it uses the row for chaveInsti, or the first row when that row is
        /// not found. Example: with rows (1, 2) and (5, 3), getRat(5) gives 3 and getRat(0) gives
        /// 2.
        /// </summary>
        public int getRat(int chaveInsti)
        {
            int retorno = 0;
            // Ordering by CODIG_INSTI makes Rows[0] the lowest institution code whenever the first
            // row is used as the fallback.
            string cons = "select * from RAT order by CODIG_INSTI";
            System.Data.DataSet matriz = infoBD.ObjConexao.getDataSet(cons, ref infoBD.Conn);

            // The table is seeded only when it is completely empty, so this branch runs at most
            // once, until the rows are deleted again.
            if (matriz.Tables[0].Rows.Count == 0)
            {
                matriz.Dispose();

                //pesquisa o menor codigo da tabela de instituicoes
                matriz = infoBD.ObjConexao.getDataSet("select CODIG_INSTI from INSTITUICAO order by CODIG_INSTI", ref infoBD.Conn);
                string menor = matriz.Tables[0].Rows[0][0].ToString();
                matriz.Dispose();

                // The same setting text is stored in VALOR_RAT and parsed for the return value.
                // StrToIntDef gets 0 as its default for the return.
                string val = utils.getCfgExtra("INSS_RAT", -1, "");

                // Inserting through a new Rat leaves this instance's own field values unchanged.
                Rat rat = new Rat();
                rat.ChavInsti.Value = menor;
                rat.Valor.Value = val;
                rat.inserir();
                rat = null;

                // The value is returned straight from the setting, without reading the inserted
                // row back.
                retorno = comum.Funcoes.StrToIntDef(val, 0);
            }
            else
            {
                System.Data.DataRow registro = null;
                
                // A key of zero or less skips the lookup and goes straight to the first row.
                if (chaveInsti > 0)
                {
                    registro = utils.getLinhaTBL(matriz.Tables[0], "CODIG_INSTI", chaveInsti.ToString());
                }
                
                //pega a primeira
                if (registro == null)
                {
                    // Because of the ORDER BY, this fallback is the row with the lowest
                    // CODIG_INSTI.
                    registro = matriz.Tables[0].Rows[0];
                }

                if (registro != null)
                {
                    // This path uses StrToInt with no default value, unlike the seeding path
                    // above.
                    retorno = comum.Funcoes.StrToInt(registro["VALOR_RAT"].ToString());
                }
            }

            matriz.Dispose();
            matriz = null;

            return retorno;
        }
        #endregion
    }

    /// <summary>
    /// Maps REABRE_FOLHA with a four-column key (institution, month, period type and order) plus a
    /// receipt text column. Its constructor has no explicit base() call, but C# still runs the
    /// parameterless base constructor first.
    /// </summary>
    public class ReabreMesESocial : SYRELINClassBD
    {
        #region campos
        IntSYRELINField chavInsti = new IntSYRELINField("REABRE_FOLHA");
        IntSYRELINField mesReabr = new IntSYRELINField("REABRE_FOLHA");
        CharSYRELINField tipoPeriodo = new CharSYRELINField("REABRE_FOLHA");
        IntSYRELINField ordemReabr = new IntSYRELINField("REABRE_FOLHA");
        StrSYRELINField recESocial = new StrSYRELINField("REABRE_FOLHA", "(30)");
        #endregion campos
        
        #region metodos
        public ReabreMesESocial()
        {
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            // StrApelid is set only here and in Remun2Vinc; the other classes keep the base-class
            // value.
            this.StrApelid = "RMES";
            atualCampos();
        }

        void atualCampos()
        {
            this.chavInsti.NomField = "CODIG_INSTI";
            this.chavInsti.isChavPrim = true;

            this.mesReabr.NomField = "MES_REABR";
            this.mesReabr.isChavPrim = true;

            this.tipoPeriodo.NomField = "TIPO_REABR";
            this.tipoPeriodo.isChavPrim = true;

            this.ordemReabr.NomField = "ORDEM_REABR";
            this.ordemReabr.isChavPrim = true;

            this.recESocial.NomField = "RECIB_ESOCI";

            SYRELINField[] campos = {
                                  this.chavInsti,
                                  this.mesReabr,
                                  this.tipoPeriodo,
                                  this.ordemReabr,
                                  this.recESocial
                                };
            this.Campos = campos;
        }

        /// <summary>
        /// The body is empty, so calling Consultar on this class runs no query.
        /// </summary>
        public override void Consultar(string wherAux)
        {
        }

        #endregion metodos
    }

    /// <summary>
    /// Maps REINTEGRA, keyed by CODIG_REINT. Like ReabreMesESocial and Remun2Vinc, it declares no
    /// properties, so its fields are reached only through the Campos array set below.
    /// </summary>
    public class Reintegra : SYRELINClassBD
    {
        #region campos

        IntSYRELINField chave = new IntSYRELINField("REINTEGRA");
        StrSYRELINField codVincul = new StrSYRELINField("REINTEGRA", "(15)");
        CharSYRELINField tipo = new CharSYRELINField("REINTEGRA");
        StrSYRELINField procesJud = new StrSYRELINField("REINTEGRA", "(20)");
        DateTimeSYRELINField datRetor = new DateTimeSYRELINField("REINTEGRA");
        DateTimeSYRELINField datFinan = new DateTimeSYRELINField("REINTEGRA");

        StrSYRELINField idEnvio = new StrSYRELINField("REINTEGRA", "(15)");
        StrSYRELINField recESocial = new StrSYRELINField("REINTEGRA", "(30)");
        #endregion campos

        #region metodos

        /// <summary>
        /// atualcampos
        /// </summary>
        public Reintegra()
            : base()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

            atualCampos();

        }

        /// <summary>
        /// atualcampos
        /// </summary>
        private void atualCampos()
        {
            this.chave.NomField = "CODIG_REINT";
            this.chave.isChavPrim = true;
            this.codVincul.NomField = "CODIG_VINCU";
            this.tipo.NomField = "TIPO_REINT";
            this.procesJud.NomField = "PROCE_REINT";
            this.datRetor.NomField = "DATA_REINT";
            this.datFinan.NomField = "DATA_FINAN";

            this.idEnvio.NomField = "IDENT_ENVIO";
            this.recESocial.NomField = "RECIB_ESOCI";

            // The blank line in the list does not affect anything; Campos holds all eight fields
            // in the order written.
            SYRELINField[] campos = {
                                  this.chave,
                                  this.codVincul,
                                  this.tipo,
                                  this.procesJud,
                                  this.datRetor,
                                  this.datFinan,

                                  this.idEnvio,
                                  this.recESocial
                                };
            this.Campos = campos;
        }

        /// <summary>
        /// Opens a Consulta over this instance and ignores wherAux.
        /// </summary>
        public override void Consultar(string wherAux)
        {
            Consulta cons = new Consulta(this);
            cons.getConsulta();
        }

        #endregion metodos
    }

    /// <summary>
    /// Maps REM2VINC as a key column plus a plain order column, with the table alias set in the
    /// constructor.
    /// </summary>
    public class Remun2Vinc : SYRELINClassBD
    {
        #region campos

        IntSYRELINField chavResum = new IntSYRELINField("REM2VINC");
        IntSYRELINField ordUtil = new IntSYRELINField("REM2VINC");
        #endregion campos

        #region metodos

        public Remun2Vinc()
            : base()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            this.StrApelid = "RM2V";
            atualCampos();
        }

        private void atualCampos()
        {
            this.chavResum.NomField = "CODIG_RESUM";
            this.chavResum.isChavPrim = true;
            this.ordUtil.NomField = "ORDEM_RESUM";
            
            SYRELINField[] campos = {
                this.chavResum,
                this.ordUtil
            };

            this.Campos = campos;
        }

        /// <summary>
        /// The body is empty, so calling Consultar on this class runs no query.
        /// </summary>
        public override void Consultar(string wherAux)
        {
        }

        #endregion metodos
    }
}
