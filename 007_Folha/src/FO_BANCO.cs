using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    /// <summary>
    /// Layout override for a bank file: for a bank, line type and start position, the text between
    /// start and end is swapped from the current value to the new one.
    /// </summary>
    public class PersLayout : RPMClassBD
    {
        #region campos

        IntRPMField banco = new IntRPMField("PERSO_LAYOUT");
        CharRPMField tpLinha = new CharRPMField("PERSO_LAYOUT");
        IntRPMField inicio = new IntRPMField("PERSO_LAYOUT");
        IntRPMField fim = new IntRPMField("PERSO_LAYOUT");
        StrRPMField vlrAtual1 = new StrRPMField("PERSO_LAYOUT", "(50)");
        StrRPMField vlrNovo1 = new StrRPMField("PERSO_LAYOUT", "(50)");
        StrRPMField observacao = new StrRPMField("PERSO_LAYOUT", "(100)");

        #endregion campos

        #region metodos

        public PersLayout()
            : base()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

            atualCampos();

            // Disables RemActEspSalv for this table only; the other entities keep the base
            // default.
            this.RemActEspSalv = false;
        }

        private void atualCampos()
        {
            this.banco.NomField = "BANCO_LAYOU";
            // Bank, line type and start position form the key, so one bank and line type can have
            // one override per starting column; the end position is not part of the key.
            this.banco.isChavPrim = true;

            this.tpLinha.NomField = "LINHA_LAYOU";
            this.tpLinha.isChavPrim = true;
            this.inicio.NomField = "INICI_LAYOU";
            this.inicio.isChavPrim = true;
            this.fim.NomField = "FINAL_LAYOU";
            this.vlrAtual1.NomField = "ATUA1_LAYOU";
            this.vlrNovo1.NomField = "NOVO1_LAYOU";
            this.observacao.NomField = "OBSER_LAYOU";
            
            RPMField[] campos = {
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
        /// The filter argument is ignored, so the lookup always runs unfiltered; PlanoFolha is the
        /// only class here that passes it on.
        /// </summary>
        public override void Consultar(string wherAux)
        {
            Consulta cons = new Consulta(this);
            cons.getConsulta();
        }

        #endregion metodos

        #region propriedades

        public IntRPMField Banco
        {
            get { return banco; }
            set { banco = value; }
        }

        public CharRPMField TpLinha
        {
            get { return tpLinha; }
            set { tpLinha = value; }
        }

        public IntRPMField Inicio
        {
            get { return inicio; }
            set { inicio = value; }
        }

        public IntRPMField Fim
        {
            get { return fim; }
            set { fim = value; }
        }

        public StrRPMField VlrAtual1
        {
            get { return vlrAtual1; }
            set { vlrAtual1 = value; }
        }

        public StrRPMField VlrNovo1
        {
            get { return vlrNovo1; }
            set { vlrNovo1 = value; }
        }

        public StrRPMField Observacao
        {
            get { return observacao; }
            set { observacao = value; }
        }

        #endregion propriedades
    }

    /// <summary>
    /// Budget element plan keyed by a code of up to 10 characters; the description and type are
    /// read by getDescrResum for codes no prefix rule covers.
    /// </summary>
    public class PlanoFolha : RPMClassBD
    {
        #region variaveis

        StrRPMField chave = new StrRPMField("PLANOFOLHA", "(10)");
        CharRPMField tipo = new CharRPMField("PLANOFOLHA");
        StrRPMField nome = new StrRPMField("PLANOFOLHA", "(60)");
        StrRPMField elemExib = new StrRPMField("PLANOFOLHA", "(10)");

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
            this.Chave.NomField = "CODIG_PLANO";
            this.Chave.isChavPrim = true;
            this.tipo.NomField = "TIPO_PLANO";
            this.nome.NomField = "DESCR_PLANO";
            this.elemExib.NomField = "ELEME_EXIBE";

            RPMField[] campos = {
                this.Chave,
                this.nome,
                this.tipo,
                this.elemExib
            };
            this.Campos = campos;
        }
        #endregion

        #region propriedade

        public StrRPMField Chave
        {
            get { return this.chave; }
            set { this.chave = value; }
        }

        public CharRPMField Tipo
        {
            get { return this.tipo; }
            set { this.tipo = value; }
        }

        public StrRPMField Nome
        {
            get { return this.nome; }
            set { this.nome = value; }
        }

        public StrRPMField ElemExib
        {
            get { return this.elemExib; }
            set { this.elemExib = value; }
        }
        #endregion propriedade

        #region metodosDB
        
        /// <summary>
        /// A code counts as valid only when, after stripping non-digits, it starts with "31" or
        /// "33" and has at least 8 digits; "3190.11.01" becomes "31901101" and passes, "3190"
        /// fails.
        /// </summary>
        static public bool ehElemValid(string codElement)
        {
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

        static public string getDescrResum(string codElement, ref string tpElem)
        {
            tpElem = "O";

            codElement = Funcao.soNumero(codElement);
            string retorno = "";

            // First match wins, so longer prefixes must stay above the shorter prefixes they
            // share: "3190049018" is tested before "319004" and "3190164401" before "319016";
            // moving them below would make the shorter rule capture them.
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

            // Table lookup runs only when no prefix rule matched. If the row exists its
            // description is returned and tpElem becomes "E" when its type is "2"; otherwise a
            // code starting with "999" gets a fixed label with "E", and any other unknown code
            // returns an empty string with tpElem left as "O".
            if (retorno.Equals(""))
            {
                PlanoFolha bPla = new PlanoFolha();

                bPla.Chave.Value = codElement;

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

        public override void Consultar(string wherAux)
        {
            Consulta cons = new Consulta(this);

            cons.WherAux = wherAux;
            cons.getConsulta();
        }
        #endregion metodosDB
    }

    /// <summary>
    /// Links a unit, budget element and sector; all three columns form the key, so one element may
    /// appear once per unit and sector.
    /// </summary>
    public class PlanoUG : RPMClassBD
    {
        #region variaveis

        IntRPMField chavUG = new IntRPMField("PLANOUG");
        StrRPMField chavElem = new StrRPMField("PLANOUG", "(10)");
        IntRPMField chavSetor = new IntRPMField("PLANOUG");
        StrRPMField elemExib = new StrRPMField("PLANOUG", "(10)");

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

            RPMField[] campos = {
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

        public IntRPMField ChavUG
        {
            get { return this.chavUG; }
            set { this.chavUG = value; }
        }

        public StrRPMField ChavElem
        {
            get { return this.chavElem; }
            set { this.chavElem = value; }
        }

        public IntRPMField ChavSetor
        {
            get { return this.chavSetor; }
            set { this.chavSetor = value; }
        }

        public StrRPMField ElemExib
        {
            get { return this.elemExib; }
            set { this.elemExib = value; }
        }
        #endregion propriedade

        #region metodosDB

        /// <summary>
        /// Loads every plan row for the unit and sector and returns the first whose element
        /// contains elemPrinc anywhere in the text, not only as a prefix; returns null when none
        /// matches. The result is this same instance filled from the row, not a new object.
        /// </summary>
        public PlanoUG getPlanByElemPrinc(string elemPrinc, int codUG, int chavSet)
        {
            PlanoUG retorno = null;

            RPMClassBD obj = this;
            // Unit and sector are integers, so the literals built here hold digits only.
            string cons = "select PU.* from PLANOUG PU where PU.UNGES_PLANO = '" + codUG.ToString() + "' and SETOR_PLANO = '" + chavSet.ToString() + "'";
            System.Data.DataSet matriz = infoBD.ObjConexao.getDataSet(cons, ref infoBD.Conn);

            bool primeiro = true;
            foreach (System.Data.DataRow linha in matriz.Tables[0].Rows)
            {
                // Rows whose first column is empty are skipped.
                if (!linha[0].ToString().Equals(""))
                {
                    if (primeiro)
                    {
                        primeiro = false;
                    }

                    // IndexOf with an empty elemPrinc returns 0, so an empty argument matches the
                    // first non-empty row.
                    if (!(linha["ELEME_PLANO"].ToString().IndexOf(elemPrinc) < 0))
                    {
                        Funcao.setValueClassBD(ref obj, linha);
                        // Row values are copied onto this instance; the caller's object is changed
                        // even though a reference is also returned.
                        retorno = (PlanoUG)obj;
                        break;
                    }
                }
            }
            matriz.Dispose();
            matriz = null;

            return retorno;
        }
        #endregion metodosDB
    }

    public class ProjAtiv : RPMClassBD
    {
        #region campos

        StrRPMField chave = new StrRPMField("PROJATIV", "(10)");
        StrRPMField nome = new StrRPMField("PROJATIV", "(100)");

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

            RPMField[] campos = {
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

        public StrRPMField Chave
        {
            get { return this.chave; }
            set { this.chave = value; }
        }

        public StrRPMField Nome
        {
            get { return this.nome; }
            set { this.nome = value; }
        }

        #endregion propriedade
    }

    /// <summary>
    /// Staff course record; the course description is the only required column, and SERVI_CURSO
    /// links it to the staff member without being part of the key.
    /// </summary>
    public class Qualificacao : RPMClassBD
    {
        #region variaveis

        IntRPMField chave = new IntRPMField("QUALIFICACAO");
        IntRPMField chavServi = new IntRPMField("QUALIFICACAO");
        StrRPMField curso = new StrRPMField("QUALIFICACAO", "(60)");
        StrRPMField cargHorar = new StrRPMField("QUALIFICACAO", "(20)");
        DateTimeRPMField datInici = new DateTimeRPMField("QUALIFICACAO");
        DateTimeRPMField datFinal = new DateTimeRPMField("QUALIFICACAO");
        StrRPMField instit = new StrRPMField("QUALIFICACAO", "(60)");
        StrRPMField prom_Parc = new StrRPMField("QUALIFICACAO", "(60)");
        CharRPMField tipCertif = new CharRPMField("QUALIFICACAO");
        StrRPMField regist = new StrRPMField("QUALIFICACAO", "(20)");
        StrRPMField livro = new StrRPMField("QUALIFICACAO", "(20)");
        StrRPMField folha = new StrRPMField("QUALIFICACAO", "(20)");
        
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
            // Marked required, so saving without a description is expected to be refused by the
            // base class.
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
            
            RPMField[] campos = {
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

        public override void Consultar(string wherAux)
        {
        }
        #endregion metodos

        #region propriedade

        public IntRPMField Chave
        {
            get { return this.chave; }
            set { this.chave = value; }
        }

        public IntRPMField ChavServi
        {
            get { return this.chavServi; }
            set { this.chavServi = value; }
        }

        public StrRPMField Curso
        {
            get { return this.curso; }
            set { this.curso = value; }
        }

        public StrRPMField CargHorar
        {
            get { return this.cargHorar; }
            set { this.cargHorar = value; }
        }

        public DateTimeRPMField DatInici
        {
            get { return this.datInici; }
            set { this.datInici = value; }
        }

        public DateTimeRPMField DatFinal
        {
            get { return this.datFinal; }
            set { this.datFinal = value; }
        }

        public StrRPMField Instit
        {
            get { return this.instit; }
            set { this.instit = value; }
        }

        public StrRPMField Prom_Parc
        {
            get { return this.prom_Parc; }
            set { this.prom_Parc = value; }
        }

        public CharRPMField TipCertif
        {
            get { return this.tipCertif; }
            set { this.tipCertif = value; }
        }

        public StrRPMField Regist
        {
            get { return this.regist; }
            set { this.regist = value; }
        }

        public StrRPMField Livro
        {
            get { return this.livro; }
            set { this.livro = value; }
        }

        public StrRPMField Folha
        {
            get { return this.folha; }
            set { this.folha = value; }
        }
        #endregion propriedade
    }

    /// <summary>
    /// Work-accident insurance rate per institution; the value is stored as an integer.
    /// </summary>
    public class Rat : RPMClassBD
    {
        #region campos

        IntRPMField chavInsti = new IntRPMField("RAT");
        IntRPMField valor = new IntRPMField("RAT");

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

            RPMField[] campos = {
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

        public IntRPMField ChavInsti
        {
            get { return this.chavInsti; }
            set { this.chavInsti = value; }
        }

        public IntRPMField Valor
        {
            get { return this.valor; }
            set { this.valor = value; }
        }
        #endregion propriedade

        #region
        /// <summary>
        /// Reads the rate for an institution. With an empty RAT table it seeds one row for the
        /// lowest institution code, taking the value from the "INSS_RAT" extra setting, and returns
        /// that value, or 0 when it is not a number.
        /// </summary>
        public int getRat(int chaveInsti)
        {
            int retorno = 0;
            string cons = "select * from RAT order by CODIG_INSTI";
            System.Data.DataSet matriz = infoBD.ObjConexao.getDataSet(cons, ref infoBD.Conn);

            // Seeding only happens when RAT has no rows at all; once any row exists, later calls
            // never consult the setting again.
            if (matriz.Tables[0].Rows.Count == 0)
            {
                matriz.Dispose();

                //pesquisa o menor codigo da tabela de instituicoes
                matriz = infoBD.ObjConexao.getDataSet("select CODIG_INSTI from INSTITUICAO order by CODIG_INSTI", ref infoBD.Conn);
                // Takes the first row of INSTITUICAO ordered by code, so this path needs at least
                // one institution; with none, Rows[0] throws.
                string menor = matriz.Tables[0].Rows[0][0].ToString();
                matriz.Dispose();

                string val = utils.getCfgExtra("INSS_RAT", -1, "");

                Rat rat = new Rat();
                rat.ChavInsti.Value = menor;
                rat.Valor.Value = val;
                rat.inserir();
                rat = null;

                // The setting text is stored as is, but the return falls back to 0 if it does not
                // parse, so the saved row and the returned number can differ.
                retorno = comum.Funcoes.StrToIntDef(val, 0);
            }
            else
            {
                System.Data.DataRow registro = null;
                
                // A key of zero or below skips the lookup and goes straight to the first row by
                // code.
                if (chaveInsti > 0)
                {
                    registro = utils.getLinhaTBL(matriz.Tables[0], "CODIG_INSTI", chaveInsti.ToString());
                }
                
                //pega a primeira
                if (registro == null)
                {
                    registro = matriz.Tables[0].Rows[0];
                }

                if (registro != null)
                {
                    // Unlike the seeding path, this conversion has no default, so a stored value
                    // that is not a number is handled by StrToInt.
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
    /// Reopened months for government reporting. Institution, month, period type and order are all
    /// key parts, so the same month and type can be reopened several times with rising order
    /// numbers.
    /// </summary>
    public class ReabreMesESocial : RPMClassBD
    {
        #region campos
        IntRPMField chavInsti = new IntRPMField("REABRE_FOLHA");
        IntRPMField mesReabr = new IntRPMField("REABRE_FOLHA");
        CharRPMField tipoPeriodo = new CharRPMField("REABRE_FOLHA");
        IntRPMField ordemReabr = new IntRPMField("REABRE_FOLHA");
        StrRPMField recESocial = new StrRPMField("REABRE_FOLHA", "(30)");
        #endregion campos
        
        #region metodos
        public ReabreMesESocial()
        {
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            // Alias used for this table when the base class builds its statements.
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

            RPMField[] campos = {
                                  this.chavInsti,
                                  this.mesReabr,
                                  this.tipoPeriodo,
                                  this.ordemReabr,
                                  this.recESocial
                                };
            this.Campos = campos;
        }

        public override void Consultar(string wherAux)
        {
        }

        #endregion metodos
    }

    /// <summary>
    /// Reinstatement of an employment link, with the court process, return and financial-effect
    /// dates and the ids for the government report.
    /// </summary>
    public class Reintegra : RPMClassBD
    {
        #region campos

        IntRPMField chave = new IntRPMField("REINTEGRA");
        StrRPMField codVincul = new StrRPMField("REINTEGRA", "(15)");
        CharRPMField tipo = new CharRPMField("REINTEGRA");
        StrRPMField procesJud = new StrRPMField("REINTEGRA", "(20)");
        DateTimeRPMField datRetor = new DateTimeRPMField("REINTEGRA");
        DateTimeRPMField datFinan = new DateTimeRPMField("REINTEGRA");

        StrRPMField idEnvio = new StrRPMField("REINTEGRA", "(15)");
        StrRPMField recESocial = new StrRPMField("REINTEGRA", "(30)");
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

            RPMField[] campos = {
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

        public override void Consultar(string wherAux)
        {
            Consulta cons = new Consulta(this);
            cons.getConsulta();
        }

        #endregion metodos
    }

    /// <summary>
    /// Second-contract pay summary keyed by the summary code; ORDEM_RESUM is not part of the key.
    /// </summary>
    public class Remun2Vinc : RPMClassBD
    {
        #region campos

        IntRPMField chavResum = new IntRPMField("REM2VINC");
        IntRPMField ordUtil = new IntRPMField("REM2VINC");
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
            
            RPMField[] campos = {
                this.chavResum,
                this.ordUtil
            };

            this.Campos = campos;
        }

        public override void Consultar(string wherAux)
        {
        }

        #endregion metodos
    }
}
