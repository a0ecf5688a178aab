/*
 * Maps RESUMO_FOLHA rows onto typed field objects and reads, creates and totals them. The
 * constructor names each field's column through atualCampos and collects the field objects in
 * Campos. Most lookups build a query, take only the first row returned and load it into this same
 * object, so a search that finds nothing leaves the earlier values in place; only the competence
 * overload of getResumo builds a fresh object per row. getLiquido sums the events that
 * Folha.getTblITem returns into rendimentos minus descontos, and getNewResFol fills the fields and
 * inserts a new row, returning its key.
 */
using System;
using System.Data;
using System.Collections;

using Componentes.SYRELIN.Bases;
using Folha;
using Folha.classes;
using comum;

namespace Folha
{
    public class ResumoFolha : SYRELINClassBD
    {
        /// <summary>
        /// Mapped to CODIG_RESUM and the only field flagged as primary key; getNewResFol takes a
        /// new value from infoBD.getSequencial when no key is given.
        /// </summary>
        private IntSYRELINField chave = new IntSYRELINField("RESUMO_FOLHA");
        private IntSYRELINField chavFol = new IntSYRELINField("RESUMO_FOLHA");
        private IntSYRELINField funcao = new IntSYRELINField("RESUMO_FOLHA");
        private StrSYRELINField banco = new StrSYRELINField("RESUMO_FOLHA", "(3)");
        private StrSYRELINField agencia = new StrSYRELINField("RESUMO_FOLHA", "(6)");
        private StrSYRELINField conta = new StrSYRELINField("RESUMO_FOLHA", "(13)");
        private DoubSYRELINField valor = new DoubSYRELINField("RESUMO_FOLHA");
        private CharSYRELINField pendente = new CharSYRELINField("RESUMO_FOLHA");
        private StrSYRELINField matricula = new StrSYRELINField("RESUMO_FOLHA", "(15)");
        private IntSYRELINField remessa = new IntSYRELINField("RESUMO_FOLHA");
        private StrSYRELINField convenio = new StrSYRELINField("RESUMO_FOLHA", "(20)");
        private IntSYRELINField secao = new IntSYRELINField("RESUMO_FOLHA");
        private IntSYRELINField secretaria = new IntSYRELINField("RESUMO_FOLHA");
        private IntSYRELINField setor = new IntSYRELINField("RESUMO_FOLHA");
        private DoubSYRELINField baseINSS = new DoubSYRELINField("RESUMO_FOLHA");
        private DoubSYRELINField baseIRRF = new DoubSYRELINField("RESUMO_FOLHA");
        private CharSYRELINField tipPrev = new CharSYRELINField("RESUMO_FOLHA");
        private CharSYRELINField profCD = new CharSYRELINField("RESUMO_FOLHA");
        private CharSYRELINField ehVincPrinc = new CharSYRELINField("RESUMO_FOLHA");
        private IntSYRELINField qtdProgres = new IntSYRELINField("RESUMO_FOLHA");
        private IntSYRELINField nivel = new IntSYRELINField("RESUMO_FOLHA");
        private DoubSYRELINField excedDiar = new DoubSYRELINField("RESUMO_FOLHA");
        private IntSYRELINField tblProgress = new IntSYRELINField("RESUMO_FOLHA");
        private CharSYRELINField horista = new CharSYRELINField("RESUMO_FOLHA");
        private DateTimeSYRELINField dataPgt = new DateTimeSYRELINField("RESUMO_FOLHA");
        private CharSYRELINField aposEspec = new CharSYRELINField("RESUMO_FOLHA");
        private IntSYRELINField qtdDepIRRF = new IntSYRELINField("RESUMO_FOLHA");
        private StrSYRELINField idEnvio = new StrSYRELINField("RESUMO_FOLHA", "(15)");

        /// <summary>
        /// Only stored and handed out through ObjFolha; no method in this class reads it.
        /// </summary>
        private Folha objFolha = null;


        public ResumoFolha()
            : base()
        {
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            StrApelid = "RF";
            StrTitul = "Servidores na Folha";

            atualCampos();
        }

        private void atualCampos()
        {
            // NomField is the column name and ApelidField the label; the last seven fields, from
            // ExcedDiar to IdEnvio, get no label, and QtdDepIRRF is the only field given
            // PermZerar.
            Chave.NomField = "CODIG_RESUM"; Chave.ApelidField = "Código"; Chave.isChavPrim = true;
            ChavFol.NomField = "CODIG_FOLHA"; ChavFol.ApelidField = "Chave da Folha";
            Funcao.NomField = "FUNCA_SERVI"; Funcao.ApelidField = "Função";
            Banco.NomField = "BANCO_SERVI"; Banco.ApelidField = "Banco";
            Agencia.NomField = "AGENC_SERVI"; Agencia.ApelidField = "Agência";
            Conta.NomField = "CONTA_SERVI"; Conta.ApelidField = "Conta";
            Valor.NomField = "VALOR_SERVI"; Valor.ApelidField = "Valor";
            Pendente.NomField = "PENDE_SERVI"; Pendente.ApelidField = "Pendente?";
            Matricula.NomField = "CODIG_VINCU"; Matricula.ApelidField = "Matrícula";
            Remessa.NomField = "REMES_SERVI"; Remessa.ApelidField = "Remessa";
            Convenio.NomField = "CONVE_BANCO"; Convenio.ApelidField = "Convênio";
            Secao.NomField = "SECAO_SERVI"; Secao.ApelidField = "Setor/Depto";
            Secretaria.NomField = "EMPRE_SERVI"; Secretaria.ApelidField = "Unid.Orçamentária";
            Setor.NomField = "SETOR_SERVI"; Setor.ApelidField = "Vínculo Empregatício";
            BaseINSS.NomField = "BASE_INSS"; BaseINSS.ApelidField = "Base Inss";
            BaseIRRF.NomField = "BASE_IRRF"; BaseIRRF.ApelidField = "Base Irrf";
            TipPrev.NomField = "TPPRE_RESUM"; TipPrev.ApelidField = "Tipo de Previdência";
            ProfCD.NomField = "PROFE_CDSD"; ProfCD.ApelidField = "Prof com docencia?";
            EhVincPrinc.NomField = "VINCU_PRINC"; EhVincPrinc.ApelidField = "Vinculo principal?";
            QtdProgres.NomField = "QTPRO_SERVI"; QtdProgres.ApelidField = "Qtde Progressão";
            Nivel.NomField = "NIVEL_SERVI"; Nivel.ApelidField = "Nível";
            ExcedDiar.NomField = "EXCED_DIARI"; 
            TblProgress.NomField = "TABEL_PROGR";
            Horista.NomField = "HORIS_SERVI";
            DataPgt.NomField = "DATA_PGTO";
            AposEspec.NomField = "APOSE_ESPEC";
            QtdDepIRRF.NomField = "QTDDP_IRRF"; QtdDepIRRF.PermZerar = true;
            IdEnvio.NomField = "IDENT_ENVIO";

            // Campos holds all 28 field objects in declaration order, taken at this moment, so
            // later replacing a field through its property setter does not change this array.
            Campos = new SYRELINField[] { Chave, ChavFol, Funcao, Banco, Agencia, Conta,
                                      Valor, Pendente, Matricula, Remessa, Convenio, Secao, Secretaria, Setor,
                                      BaseINSS, BaseIRRF, TipPrev, ProfCD, EhVincPrinc, QtdProgres,
                                      Nivel, ExcedDiar, TblProgress, Horista, DataPgt, AposEspec, QtdDepIRRF, IdEnvio
                                    };
        }

        /// <summary>
        /// Escapa as aspas simples de um texto a ser usado entre aspas no SQL
        /// </summary>
        private static string sqlTexto(string valor)
        {
            // Doubling each quote keeps the text as one literal: a'b becomes a''b. A null stays
            // null, and when concatenated into the query it yields the empty literal ''.
            return valor == null ? null : valor.Replace("'", "''");
        }

        public override void Consultar(string wherAux)
        {
            // wherAux is not used; the search is handed whole to a Consulta built over this
            // object.
            global::Folha.classes.Consulta objCons = new global::Folha.classes.Consulta(this);

            objCons.getConsulta();

            objCons = null;
        }

        /// <summary>
        /// Devolve o resumo de uma determinada folha para um determinado servidor
        /// </summary>
        /// <param name="folha"></param>
        /// <param name="matricula"></param>
        /// <returns></returns>
        public ResumoFolha getResumo(int folha, string matricula)
        {
            // This object is cast to the base type so it can be passed by ref to setValueClassBD,
            // which fills it from the row; whatever objFolh holds afterwards is cast back and
            // returned. Only the first row is used, and with no row the object keeps its previous
            // values.
            SYRELINClassBD objFolh = (SYRELINClassBD)this;
            string SqlStr = "select RF.* " +
                           "from RESUMO_FOLHA RF " +
                           "where RF.CODIG_FOLHA = '" + folha.ToString() + "'" +
                           " and RF.CODIG_VINCU = '" + sqlTexto(matricula) + "'";

            DataSet objDataSet = infoBD.ObjConexao.getDataSet(SqlStr, ref infoBD.Conn);
            if (objDataSet.Tables[0].Rows.Count > 0)
            {
                Componentes.SYRELIN.Bases.Funcao.setValueClassBD(ref objFolh, objDataSet.Tables[0].Rows[0]);
            }

            objDataSet.Dispose(); objDataSet = null;

            return (ResumoFolha)objFolh;
        }

        /// <summary>
        /// Devolve o resumo da última folha para o servidor especificado
        /// </summary>
        /// <param name="Compet">Competência para pegar o resumo</param>
        /// <param name="cpf">CPF do servidor</param>
        /// <returns>Objeto classe resumo folha</returns>
        public ResumoFolha getResumoCPF(string Compet, string cpf)
        {
            SYRELINClassBD objFolh = (SYRELINClassBD)this;
            // Limits the search to runs with TIPO_FOLHA '1' whose MES_FOLHA equals the competence
            // after soNumero, reaching the CPF through SERVI_VINCU and SERVIDOR.
            string SqlStr = "select RF.* " +
                            "from RESUMO_FOLHA RF join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                            "                     join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                            "                     join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                            "where F.TIPO_FOLHA = '1'" +
                            "  and F.MES_FOLHA  = '" + Componentes.SYRELIN.Bases.Funcao.soNumero(Compet) + "'" +
                            "  and S.CPF_SERVI = '" + sqlTexto(cpf) + "'";

            DataSet objDataSet = infoBD.ObjConexao.getDataSet(SqlStr, ref infoBD.Conn);
            if (objDataSet.Tables[0].Rows.Count > 0)
            {
                // A first column that reads as empty, such as a null key, is handled like no row
                // and loads nothing.
                if (!objDataSet.Tables[0].Rows[0][0].ToString().Equals(""))
                    Componentes.SYRELIN.Bases.Funcao.setValueClassBD(ref objFolh, objDataSet.Tables[0].Rows[0]);
            }

            objDataSet.Dispose(); objDataSet = null;

            return (ResumoFolha)objFolh;
        }

        /// <summary>
        /// Devolve o resumo da última folha para o servidor especificado
        /// </summary>
        /// <param name="folha">Código da folha a pegar</param>
        /// <param name="cpf">CPF do servidor</param>
        /// <returns>Objeto classe resumo folha</returns>
        public ResumoFolha getResumoCPF(int folha, string cpf)
        {
            SYRELINClassBD objFolh = (SYRELINClassBD)this;
            // Same CPF lookup, but for a given run code instead of a competence, so no FOLHA join
            // is needed; when the CPF has several links in that run, only the first row returned
            // is loaded.
            string SqlStr = "select RF.* " +
                            "from RESUMO_FOLHA RF join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                            "                     join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                            "where RF.CODIG_FOLHA = '" + folha.ToString() + "'" +
                            "  and S.CPF_SERVI = '" + sqlTexto(cpf) + "'";

            DataSet objDataSet = infoBD.ObjConexao.getDataSet(SqlStr, ref infoBD.Conn);
            if (objDataSet.Tables[0].Rows.Count > 0)
            {
                if (!objDataSet.Tables[0].Rows[0][0].ToString().Equals(""))
                    Componentes.SYRELIN.Bases.Funcao.setValueClassBD(ref objFolh, objDataSet.Tables[0].Rows[0]);
            }

            objDataSet.Dispose(); objDataSet = null;

            return (ResumoFolha)objFolh;
        }

        public ResumoFolha getResFolNorm(string compet, string matricula, bool soEmAbert)
        {
            // Loads into this object the summary of a matrícula in the TIPO_FOLHA '1' run for the
            // competence, with soEmAbert adding the STATU_FOLHA '1' filter; only the first row
            // counts.
            SYRELINClassBD objResum = (SYRELINClassBD)this;

            compet = Componentes.SYRELIN.Bases.Funcao.soNumero(compet);

            string SqlStr = "select RF.* " +
                            "from RESUMO_FOLHA RF join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                            "where F.TIPO_FOLHA = '1'" +
                            " and F.MES_FOLHA = '" + Componentes.SYRELIN.Bases.Funcao.soNumero(compet) + "'" +
                            " and RF.CODIG_VINCU = '" + sqlTexto(matricula) + "'";

            if (soEmAbert) SqlStr += " and F.STATU_FOLHA = '1'";

            DataSet objDataSet = infoBD.ObjConexao.getDataSet(SqlStr, ref infoBD.Conn);
            if (objDataSet.Tables[0].Rows.Count > 0)
            {
                if (!objDataSet.Tables[0].Rows[0][0].ToString().Equals(""))
                    Componentes.SYRELIN.Bases.Funcao.setValueClassBD(ref objResum, objDataSet.Tables[0].Rows[0]);
            }

            objDataSet.Dispose(); objDataSet = null;

            return (ResumoFolha)objResum;

        }

        public ResumoFolha[] getResumos(int folha, string matricula)
        {
            // Returns at most one element, which is this object itself loaded from the first row,
            // even when the query returns more rows; no row or an empty first column gives an
            // empty array.
            SYRELINClassBD objFolh = (SYRELINClassBD)this;
            ArrayList lista = new ArrayList();
            string SqlStr = "select RF.* " +
                           "from RESUMO_FOLHA RF " +
                           "where RF.CODIG_FOLHA = '" + folha.ToString() + "'" +
                           " and RF.CODIG_VINCU = '" + sqlTexto(matricula) + "'";

            DataSet objDataSet = infoBD.ObjConexao.getDataSet(SqlStr, ref infoBD.Conn);
            if (objDataSet.Tables[0].Rows.Count > 0)
            {
                if (!objDataSet.Tables[0].Rows[0][0].ToString().Equals(""))
                {
                    Componentes.SYRELIN.Bases.Funcao.setValueClassBD(ref objFolh, objDataSet.Tables[0].Rows[0]);
                    lista.Add(objFolh);
                }
            }

            objDataSet.Dispose(); objDataSet = null;

            ResumoFolha[] resFol = new ResumoFolha[lista.Count];
            lista.CopyTo(resFol);

            return resFol;
        }

        /// <summary>
        /// Traz os resumos de um servidor par um determinado ano/mês
        /// </summary>
        /// <param name="compet">MMa/AAAA</param>
        /// <param name="matricula">Matrícula do servidor</param>
        /// <param name="soEmAbert">'false' pega de todas as folhas, 'true' pega apenas de folhas em Aberto</param>
        /// <returns></returns>
        public ResumoFolha[] getResumo(string compet, string matricula, bool soEmAbert)
        {
            // A competence without a slash gets one after its first two characters, so "032024"
            // becomes "03/2024", and with "01/" in front "01/03/2024" is passed to StrToDate.
            if (compet.IndexOf("/") < 0) compet = compet.Insert(2, "/");
            DateTime compInic = Funcoes.StrToDate("01/" + compet.ToString());
            SYRELINClassBD objFolh;
            ArrayList listaFolh = new ArrayList();
            // Only runs dated within the given month, from its first day to the next month's.
            string SqlStr = "select RF.* " +
                            "from RESUMO_FOLHA RF join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                            "where F.DATA_FOLHA >= @p0 and F.DATA_FOLHA < @p1" +
                            " and RF.CODIG_VINCU = @p2";

            if (soEmAbert)
                SqlStr += " and F.STATU_FOLHA = '1'";

            // The start date, the start plus one month and the matrícula are passed in the same
            // order as @p0, @p1 and @p2, instead of being spliced into the query text as in the
            // other lookups.
            DataTable tbl = utils.getTblParam(SqlStr, compInic, compInic.AddMonths(1), matricula);
            foreach (DataRow dr in tbl.Rows)
            {
                // Each row gets a new ResumoFolha, so the array holds distinct objects and this
                // object is left unchanged.
                objFolh = new ResumoFolha();
                Componentes.SYRELIN.Bases.Funcao.setValueClassBD(ref objFolh, dr);
                listaFolh.Add((ResumoFolha)objFolh);
            }

            tbl.Dispose(); tbl = null;

            ResumoFolha[] folhaList = new ResumoFolha[listaFolh.Count];
            listaFolh.CopyTo(folhaList);

            return folhaList;
        }

        /// <summary>
        /// Calcula o valor líquido que o servidor irá receber de uma determinada folha.
        /// </summary>
        /// <param name="tbl">Tabela com os eventos</param>
        /// <param name="ehFalt">true='Dedução dos Vencimentos os eventos do tipo Desconto efetuados em virtude de faltas'</param>
        /// <param name="evtVincFor">eventos vinculados a FOR</param>
        /// <returns></returns>
        public static double getLiquido(DataTable tbl, bool ehFalt, string[] evtVincFor)
        {
            double rendimentos = 0;
            double descontos = 0;
            bool vincFOR;
            double vlr;
            // TIPO_TIPEV is read when the table has it, otherwise TIPO_EVENT, so either column
            // layout can be summed.
            string nomCampTipo = "TIPO_TIPEV";
            if (!Funcoes.columExist(tbl, nomCampTipo)) nomCampTipo = "TIPO_EVENT";

            // The list is wrapped in pipes so each code matches only whole: ehFalt true with
            // evtVincFor {"3"} gives "|8|10|3|", in which "|1|" does not match inside "|10|".
            string lstEvVincFor = "|";
            if (ehFalt) 
                lstEvVincFor += "8|10|";
            if (evtVincFor != null)
            {
                foreach (string s in evtVincFor)
                    lstEvVincFor += s + "|";
            }

            foreach (DataRow dr in tbl.Rows)
            {
                // Rows are only excluded when the table has EVVIN_TIPEV; without that column every
                // row counts.
                if (Funcoes.columExist(dr, "EVVIN_TIPEV"))
                    vincFOR = lstEvVincFor.Contains("|" + dr["EVVIN_TIPEV"].ToString() + "|");
                else 
                    vincFOR = false;

                if (!vincFOR)
                {
                    // A value that does not parse counts as 0. Only type "V" adds to rendimentos
                    // and any other type, empty included, is subtracted: a V of 1000 and a D of
                    // 200 give 800.
                    double.TryParse(dr["VALOR_EVENT"].ToString(), out vlr);
                    if (dr[nomCampTipo].ToString().Equals("V"))
                        rendimentos += vlr;
                    else
                        descontos += vlr;
                }

            }

            return rendimentos - descontos;
        }

        public double getLiquido(string chavResum)
        {
            double liquido;

            Folha fol = new Folha();
            // Sums every event of the summary whose key is given, excluding none, since the static
            // overload receives ehFalt false and a null list.
            DataTable tbl = fol.getTblITem(Funcoes.StrToInt(chavResum), "");
            liquido = getLiquido(tbl, false, null);
            fol = null; tbl = null;

            return liquido;
        }

        public double getLiquido(int codFolha, string cpf, string evtVincFor)
        {
            double liquido;

            Folha fol = new Folha();
            // evtVincFor only goes to getTblITem to shape the event table; the sum itself excludes
            // nothing, since the static overload again receives false and null.
            DataTable tbl = fol.getTblITem(codFolha, cpf, evtVincFor);
            liquido = getLiquido(tbl, false, null);
            fol = null; tbl = null;

            return liquido;
        }

        public int getNewResFol(string codFolha, int codResum, ServiVincul sv, bool ehIndiv, double basePrevi, double baseIRRF,
                                 int qtdDep)
        {
            // codResum 0 asks infoBD.getSequencial for the next key of Chave; any other value is
            // used as given. The return is that key, or 0 when inserir fails.
            int codResum_ = codResum;

            if (codResum_ == 0)
                codResum_ = infoBD.getSequencial(Chave, null);
            
            // ComMsgErro is switched off before the insert and not restored in this method, so it
            // stays off for later calls on ExecBco.
            ExecBco.ComMsgErro = false;

            Chave.Value = codResum_.ToString();

            // An empty codFolha leaves ChavFol as it was; a null codFolha would throw at Equals.
            if (!codFolha.Equals(""))
                ChavFol.Value = codFolha.ToString();

            Pendente.Value = "1";

            // Without a ServiVincul the link fields, Matricula included, keep their earlier
            // values, as do Banco, Agencia, Conta, Valor and the other fields this method does not
            // set.
            if (sv != null)
            {
                Funcao.Value = sv.Funcao.Value;
                Matricula.Value = sv.CodVincul.Value;
                Secao.Value = sv.Secao.Value;
                Secretaria.Value = sv.Secretaria.Value;
                Setor.Value = sv.Setor.Value;
                TipPrev.Value = sv.TipPrevid.Value;
                ProfCD.Value = sv.ProfCD.Value;
                QtdProgres.Value = sv.QtdProgres.Value;
                Nivel.Value = sv.Nivel.Value;
                Horista.Value = sv.Horista.Value;
                AposEspec.Value = sv.AposEspec.Value;
            }

            // The bases are stored as the text of double.ToString; a qtdDep of 0 or less leaves
            // QtdDepIRRF untouched.
            BaseINSS.Value = basePrevi.ToString();
            BaseIRRF.Value = baseIRRF.ToString();
            if (qtdDep > 0) QtdDepIRRF.Value = qtdDep.ToString();

            if (!this.inserir()) 
                codResum_ = 0;

            return codResum_;
        }
    
        #region Propriedades

        /// <summary>
        /// Each property hands out the field object itself rather than its value, so callers read
        /// and set Value on it directly.
        /// </summary>
        public IntSYRELINField Chave
        {
            get { return chave; }
            set { chave = value; }
        }

        public IntSYRELINField ChavFol
        {
            get { return chavFol; }
            set { chavFol = value; }
        }

        public IntSYRELINField Funcao
        {
            get { return funcao; }
            set { funcao = value; }
        }

        public StrSYRELINField Banco
        {
            get { return banco; }
            set { banco = value; }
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

        public DoubSYRELINField Valor
        {
            get { return valor; }
            set { valor = value; }
        }

        public CharSYRELINField Pendente
        {
            get { return pendente; }
            set { pendente = value; }
        }

        public StrSYRELINField Matricula
        {
            get { return matricula; }
            set { matricula = value; }
        }

        public IntSYRELINField Remessa
        {
            get { return remessa; }
            set { remessa = value; }
        }

        public StrSYRELINField Convenio
        {
            get { return convenio; }
            set { convenio = value; }
        }

        /// <summary>
        /// Campo com perfomace de consulta
        /// </summary>
        public IntSYRELINField Secao
        {
            get { return secao; }
            set { secao = value; }
        }

        public IntSYRELINField Secretaria
        {
            get { return secretaria; }
            set { secretaria = value; }
        }

        public IntSYRELINField Setor
        {
            get { return setor; }
            set { setor = value; }
        }

        public DoubSYRELINField BaseINSS
        {
            get { return baseINSS; }
            set { baseINSS = value; }
        }

        public DoubSYRELINField BaseIRRF
        {
            get { return baseIRRF; }
            set { baseIRRF = value; }
        }

        public CharSYRELINField TipPrev
        {
            get { return tipPrev; }
            set { tipPrev = value; }
        }

        public CharSYRELINField ProfCD
        {
            get { return profCD; }
            set { profCD = value; }
        }

        public CharSYRELINField EhVincPrinc
        {
            get { return ehVincPrinc; }
            set { ehVincPrinc = value; }
        }

        public IntSYRELINField QtdProgres
        {
            get { return qtdProgres; }
            set { qtdProgres = value; }
        }

        public DoubSYRELINField ExcedDiar
        {
            get { return excedDiar; }
            set { excedDiar = value; }
        }

        public Folha ObjFolha
        {
            get { return objFolha; }
            set { objFolha = value; }
        }

        public IntSYRELINField Nivel
        {
            get { return nivel; }
            set { nivel = value; }
        }

        public IntSYRELINField TblProgress
        {
            get { return tblProgress; }
            set { tblProgress = value; }
        }

        public CharSYRELINField Horista
        {
            get { return horista; }
            set { horista = value; }
        }

        public DateTimeSYRELINField DataPgt
        {
            get { return dataPgt; }
            set { dataPgt = value; }
        }

        public CharSYRELINField AposEspec
        {
            get { return aposEspec; }
            set { aposEspec = value; }
        }

        public IntSYRELINField QtdDepIRRF
        {
            get { return qtdDepIRRF; }
            set { qtdDepIRRF = value; }
        }

        public StrSYRELINField IdEnvio
        {
            get { return idEnvio; }
            set { idEnvio = value; }
        }

        #endregion
    }
}
