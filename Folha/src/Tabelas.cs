/*
 * Maps several database tables onto SYRELINClassBD subclasses. Each constructor builds an
 * ExecBanco over the shared infoBD connection and then calls atualCampos. That method names each
 * field's column, flags the primary-key fields, and publishes the fields through Campos in a fixed
 * order. Most Consultar overrides run a Consulta bound to the instance; Feriado's does nothing.
 * ContasUG also picks one bank account for a management unit by joining CONTA_UG, UN_GESTORA and
 * SECRETARIA. It resolves the CNPJ through a chain of fallbacks, asks the user to choose when
 * several accounts match, and computes the next remittance number for a bank and agreement.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

using Componentes.SYRELIN.Bases;
using Folha.classes;
using Folha.forms;

namespace Folha
{
    /// <summary>
    /// Record keyed by two columns together, CODIG_RESUM and CODIG_EVENT, both flagged as primary
    /// key; it is the only class here that sets StrApelid to "REF".
    /// </summary>
    public class Referencia : SYRELINClassBD
    {
        /// <summary>
        /// Both key fields are created with only the table name; their column names are assigned
        /// later in atualCampos, so until then they are indistinguishable.
        /// </summary>
        private IntSYRELINField chavEvto = new IntSYRELINField("REFER_RESUMO");
        private IntSYRELINField chavResum = new IntSYRELINField("REFER_RESUMO");
        /// <summary>
        /// String fields also take a parenthesised length text as their second argument, here
        /// "(10)" for REFER_EVENT.
        /// </summary>
        private StrSYRELINField refer = new StrSYRELINField("REFER_RESUMO", "(10)");
        private StrSYRELINField compet = new StrSYRELINField("REFER_RESUMO", "(6)");
        private StrSYRELINField cplDesEvt = new StrSYRELINField("REFER_RESUMO", "(40)");

        public Referencia()
        {
            // The connection object is passed by ref, so the ExecBanco works on the same
            // infoBD.Conn that the rest of the program shares.
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            StrApelid = "REF";

            // Column names and key flags exist only after this call, so it must run before any
            // caller reads or writes the fields.
            atualCampos();
        }

        private void atualCampos()
        {
            chavResum.NomField = "CODIG_RESUM";
            chavResum.isChavPrim = true;
            chavEvto.NomField = "CODIG_EVENT";
            chavEvto.isChavPrim = true;
            refer.NomField = "REFER_EVENT";
            compet.NomField = "COMPE_EVENT";
            cplDesEvt.NomField = "COMPL_EVENT";

            // Campos lists the resume key before the event key, which is the reverse of the
            // declaration order; the array order, not the declaration order, is what Campos
            // exposes.
            SYRELINField[] ca = { chavResum, chavEvto, refer, compet, cplDesEvt };
            Campos = ca;
        }

        /// <summary>
        /// Builds a Consulta over this instance and runs its lookup; the reference is dropped right
        /// afterwards.
        /// </summary>
        override public void Consultar(string wherAux)
        {
            Consulta cons = new Consulta(this);
            cons.getConsulta();
            cons = null;
        }

        /// <summary>
        /// Assigning a new field object through a setter does not change Campos, which still holds
        /// the object that atualCampos placed there.
        /// </summary>
        public IntSYRELINField ChavEvto
        {
            get { return chavEvto; }
            set { chavEvto = value; }
        }

        public IntSYRELINField ChavResum
        {
            get { return chavResum; }
            set { chavResum = value; }
        }

        public StrSYRELINField Refer
        {
            get { return refer; }
            set { refer = value; }
        }

        public StrSYRELINField Compet
        {
            get { return compet; }
            set { compet = value; }
        }

        public StrSYRELINField CplDesEvt
        {
            get { return cplDesEvt; }
            set { cplDesEvt = value; }
        }
    }

    /// <summary>
    /// Bank account of a management unit, keyed by CODIG_CONTA alone; CODIG_UNGES and CODIG_BANCO
    /// are plain columns here, not part of the key.
    /// </summary>
    public class ContasUG : SYRELINClassBD
    {
        private IntSYRELINField chave = new IntSYRELINField("CONTA_UG");
        private IntSYRELINField chavUG = new IntSYRELINField("CONTA_UG");
        private StrSYRELINField cnpj = new StrSYRELINField("CONTA_UG", "(14)");
        private IntSYRELINField chavBanco = new IntSYRELINField("CONTA_UG");
        private StrSYRELINField agencia = new StrSYRELINField("CONTA_UG", "(6)");
        private StrSYRELINField conta = new StrSYRELINField("CONTA_UG", "(10)");
        private StrSYRELINField convenio = new StrSYRELINField("CONTA_UG", "(20)");
        private IntSYRELINField remessa = new IntSYRELINField("CONTA_UG");
        private StrSYRELINField caminho = new StrSYRELINField("CONTA_UG", "(100)");
        private StrSYRELINField convCart = new StrSYRELINField("CONTA_UG", "(20)");
        private StrSYRELINField nrOrgao = new StrSYRELINField("CONTA_UG", "(10)");
        private StrSYRELINField observ = new StrSYRELINField("CONTA_UG", "(40)");

        public ContasUG()
        {
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        private void atualCampos()
        {
            chave.NomField = "CODIG_CONTA";
            chave.isChavPrim = true;
            chavUG.NomField = "CODIG_UNGES";
            cnpj.NomField = "CNPJ_CONTA";
            chavBanco.NomField = "CODIG_BANCO"; 
            agencia.NomField = "AGENC_CONTA";
            conta.NomField = "CONTA_CONTA";
            convenio.NomField = "CONVE_CONTA";
            remessa.NomField = "REMES_CONTA";
            caminho.NomField = "CAMIN_CONTA";
            convCart.NomField = "CONVE_CARTA_SALAR";
            nrOrgao.NomField = "ORGAO_CONTA";
            observ.NomField = "OBSER_CONTA";

            SYRELINField[] ca = { chave, chavUG, cnpj, chavBanco, agencia, conta, convenio, remessa, caminho, convCart, nrOrgao, observ };
            Campos = ca;
        }

        override public void Consultar(string wherAux)
        {
            Consulta cons = new Consulta(this);
            cons.getConsulta();
            cons = null;
        }

        /// <summary>
        /// Returns the account for a bank, or null in two cases: no row matches, or the user's
        /// choice cannot be loaded by key. The first row fills CtaUG, CNPJ and Descricao. When more
        /// than one row comes back, the user picks from a ConsDivers list, and the chosen key
        /// replaces the first row's values.
        /// </summary>
        static private auxUnidGest auxGetCtaUG(string bco, string where)
        {
            auxUnidGest auxUG = new auxUnidGest();

            auxUG.CtaUG = new ContasUG();

            int codBanco;
            // A failed parse leaves codBanco at 0, so text such as "abc" queries CODIG_BANCO = 0,
            // while "001" becomes 1.
            Int32.TryParse(bco, out codBanco);

            // The where argument is appended as given, so a caller's condition must use the
            // aliases CT, UG and SEC that this query defines.
            string sqlAux = " select UG.CNPJ_UNGES, UG.DESCR_UNGES, CT.CODIG_CONTA, CT.CODIG_UNGES, CT.CODIG_BANCO, CT.AGENC_CONTA, CT.CONTA_CONTA, CT.CONVE_CONTA, CT.REMES_CONTA, CT.CAMIN_CONTA, CT.CONVE_CARTA_SALAR, CT.ORGAO_CONTA, CT.OBSER_CONTA, CT.CNPJ_CONTA from CONTA_UG CT join UN_GESTORA UG on CT.CODIG_UNGES = UG.CODIG_UNGES join SECRETARIA SEC on CT.CODIG_UNGES = SEC.GESTO_SECRE where CT.CODIG_BANCO = " + codBanco.ToString();

            if (!where.Equals(""))
                sqlAux += " and " + where;

            // The SECRETARIA join can repeat an account once per linked secretariat. Grouping on
            // every selected column collapses those repeats, so each account appears once.
            sqlAux += " group by UG.CNPJ_UNGES, UG.DESCR_UNGES, CT.CODIG_CONTA, CT.CODIG_UNGES, CT.CODIG_BANCO, CT.AGENC_CONTA, CT.CONTA_CONTA, CT.CONVE_CONTA, CT.REMES_CONTA, CT.CAMIN_CONTA, CT.CONVE_CARTA_SALAR, CT.ORGAO_CONTA, CT.OBSER_CONTA, CT.CNPJ_CONTA order by CT.CODIG_UNGES";

            DataSet dsAux = infoBD.ObjConexao.getDataSet(sqlAux, ref infoBD.Conn);

            if (dsAux.Tables[0].Rows.Count > 0)
            {
                // The ref parameter of setValueClassBD must match SYRELINClassBD exactly, so the
                // account is routed through a base-typed local and cast back.
                SYRELINClassBD objAux = auxUG.CtaUG;
                Funcao.setValueClassBD(ref objAux, dsAux.Tables[0].Rows[0]);
                auxUG.CtaUG = (ContasUG)objAux;

                // An empty CNPJ_CONTA falls back to the unit's CNPJ_UNGES, so an account row with
                // no CNPJ of its own reports its unit's number.
                if (dsAux.Tables[0].Rows[0]["CNPJ_CONTA"].ToString().Equals(""))
                    auxUG.CNPJ = dsAux.Tables[0].Rows[0]["CNPJ_UNGES"].ToString();
                else
                    auxUG.CNPJ = dsAux.Tables[0].Rows[0]["CNPJ_CONTA"].ToString();

                auxUG.Descricao = dsAux.Tables[0].Rows[0]["DESCR_UNGES"].ToString();

                // When Funcao.soNumero of the chosen text is empty, for example when both columns
                // were blank, the company CNPJ from Empresa.Cnpj is used instead.
                if (Funcao.soNumero(auxUG.CNPJ).Equals(""))
                    auxUG.CNPJ = Empresa.Cnpj;

                // With two or more rows, the first-row values above are provisional and the user's
                // selection decides the result.
                if (dsAux.Tables[0].Rows.Count > 1)
                {
                    ConsDivers cons = new ConsDivers();

                    IList<ConsDivers> aAux = frmLog.getContasUG(dsAux.Tables[0]);

                    // Each ConsDivers from frmLog.getContasUG is stored in a ConsSimples array,
                    // the element type that cons.Consultar takes.
                    ConsSimples[] vAux = new ConsSimples[aAux.Count];

                    for (int i = 0; i < aAux.Count; i++)
                        vAux[i] = aAux[i];

                    cons.Consultar(vAux, "");

                    // The chosen key is written into the key field before setVlrObjChave is
                    // called. A false result discards everything gathered so far, and the method
                    // returns null.
                    auxUG.CtaUG.chave.Value = cons.Chave.ToString();

                    if (!auxUG.CtaUG.setVlrObjChave())
                        auxUG = null;
                    else
                    {
                        // The CNPJ and description are worked out again from the chosen account's
                        // row. The reloaded account's CNPJ only fills the CNPJ when it is still empty.
                        foreach (DataRow row in dsAux.Tables[0].Rows)
                            if (row["CODIG_CONTA"].ToString().Equals(cons.Chave.ToString()))
                            {
                                // The loop does not stop at the first match, so if several rows
                                // carried the chosen CODIG_CONTA, the last one would set CNPJ and
                                // Descricao.
                                auxUG.CNPJ = row["CNPJ_CONTA"].ToString().Equals("") ? row["CNPJ_UNGES"].ToString() : row["CNPJ_CONTA"].ToString();
                                auxUG.Descricao = row["DESCR_UNGES"].ToString();
                                if (Funcao.soNumero(auxUG.CNPJ).Equals(""))
                                    auxUG.CNPJ = Empresa.Cnpj;
                            }

                        if (auxUG.CNPJ.Equals(""))
                            if (!auxUG.CtaUG.Cnpj.Value.ToString().Equals(""))
                                auxUG.CNPJ = auxUG.CtaUG.Cnpj.Value.ToString();
                    }

                    // Drops the chooser, the array and the list once the choice has been applied;
                    // aAux.Clear empties the list returned by frmLog.getContasUG.
                    cons = null;
                    vAux = null;
                    aAux.Clear();
                    aAux = null;
                }
            }
            else
            {
                // The message box is modal and blocks until dismissed; afterwards the caller
                // receives null.
                MessageBox.Show("Não existe conta disponível para o critério informado. Verifique...", "Gestão Exemplo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                auxUG = null;
            }

            // Reached on both the found and not-found paths, so the DataSet is disposed whichever
            // branch ran.
            dsAux.Dispose();
            dsAux = null;

            return auxUG;
        }

        /// <summary>
        /// Passes the caller's condition through unchanged; an empty string means no extra filter
        /// beyond the bank code.
        /// </summary>
        public static auxUnidGest getCtaUG(string bco, string wherAux)
        {
            return auxGetCtaUG(bco, wherAux);
        }

        /// <summary>
        /// Builds the filter from the organisational codes and then delegates to auxGetCtaUG. When
        /// the ARQUNREMBCO setting equals "1", no filter is added and any account of the bank
        /// qualifies.
        /// </summary>
        public static auxUnidGest getCtaUG(string bco, string unContr, string codUnOrc)
        {
            //verifica quem esta gerando o arquivo de remessa 
            string aAux = "";

            // The else belongs to the codUnOrc test. A non-empty codUnOrc filters on
            // SEC.CODIG_SECRE and unContr is ignored. Otherwise a unContr with non-blank trimmed
            // text filters on SEC.UNCON_SECRE, using the untrimmed value. For example, codUnOrc ""
            // and unContr "  " add no condition.
            if (!utils.getCfgExtra("ARQUNREMBCO", -1, "2").Equals("1"))
                if (!codUnOrc.Equals(""))
                    aAux += "SEC.CODIG_SECRE = '" + codUnOrc.Replace("'", "''") + "'";
                else
                    if (!unContr.Trim().Equals(""))
                    aAux += "SEC.UNCON_SECRE = '" + unContr.Replace("'", "''") + "'";

            return auxGetCtaUG(bco, aAux);
        }

        /// <summary>
        /// Returns the next remittance number as text: the largest REMES_CONTA for the bank and
        /// agreement, plus one. Nothing is written back, so the caller must store the new number.
        /// No instance fields are read.
        /// </summary>
        public string getPxRemes(string bco, string convenio)
        {
            int remes = 0;

            int codBanco;
            Int32.TryParse(bco, out codBanco);

            // The bank code passes through Funcao.inserCarac to three characters padded with '0'
            // and goes in unquoted. The agreement has its quotes doubled, and a null agreement is
            // compared as an empty string.
            string sqlAux = "select max(C.REMES_CONTA) from CONTA_UG C where C.CODIG_BANCO = " + Funcao.inserCarac(Tipos.Align.left, codBanco.ToString(), 3, '0') + " and C.CONVE_CONTA = '" + (convenio ?? "").Replace("'", "''") + "'";

            DataSet dsAux = infoBD.ObjConexao.getDataSet(sqlAux, ref infoBD.Conn);

            // With no matching accounts, max returns a null that prints as empty text, so remes
            // stays 0. Text that fails to parse also yields 0.
            if (dsAux.Tables[0].Rows.Count > 0)
                if (!dsAux.Tables[0].Rows[0][0].ToString().Equals(""))
                    Int32.TryParse(dsAux.Tables[0].Rows[0][0].ToString(), out remes);

            dsAux.Dispose();
            dsAux = null;

            // Worked example: a stored maximum of 41 gives "42", and no prior remittance gives
            // "1".
            remes++;

            return remes.ToString();
        }

        public IntSYRELINField Chave
        {
            get { return chave; }
            set { chave = value; }
        }

        public IntSYRELINField ChavUG
        {
            get { return chavUG; }
            set { chavUG = value; }
        }

        public StrSYRELINField Cnpj
        {
            get { return cnpj; }
            set { cnpj = value; }
        }

        public IntSYRELINField ChavBanco
        {
            get { return chavBanco; }
            set { chavBanco = value; }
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

        public StrSYRELINField Convenio
        {
            get { return convenio; }
            set { convenio = value; }
        }

        public IntSYRELINField Remessa
        {
            get { return remessa; }
            set { remessa = value; }
        }

        public StrSYRELINField Caminho
        {
            get { return caminho; }
            set { caminho = value; }
        }

        public StrSYRELINField ConvCart
        {
            get { return convCart; }
            set { convCart = value; }
        }

        public StrSYRELINField NrOrgao
        {
            get { return nrOrgao; }
            set { nrOrgao = value; }
        }

        public StrSYRELINField Observ
        {
            get { return observ; }
            set { observ = value; }
        }
    }

    /// <summary>
    /// Agreement-partner record keyed by CODIG_CONVE, with StrApelid "CVTXT". Campos holds 25
    /// fields, including the *_CARGA columns, which have no public property in this class.
    /// </summary>
    public class Conveniado : SYRELINClassBD
    {
        private IntSYRELINField chave = new IntSYRELINField("CONVENIADO");
        /// <summary>
        /// Character fields hold the single-character columns TIPO_CONVE, TIPID_CONVE and
        /// ACUMU_VALOR.
        /// </summary>
        private CharSYRELINField tipConv = new CharSYRELINField("CONVENIADO");
        private StrSYRELINField nome = new StrSYRELINField("CONVENIADO", "(40)");
        private IntSYRELINField codEvent = new IntSYRELINField("CONVENIADO");
        private CharSYRELINField tipIdent = new CharSYRELINField("CONVENIADO");
        private StrSYRELINField campIDConv = new StrSYRELINField("CONVENIADO", "(20)");
        private StrSYRELINField campVlrConv = new StrSYRELINField("CONVENIADO", "(20)");
        private StrSYRELINField campDetConv = new StrSYRELINField("CONVENIADO", "(20)");
        private StrSYRELINField vlrDetConv = new StrSYRELINField("CONVENIADO", "(10)");
        private CharSYRELINField acumVlr = new CharSYRELINField("CONVENIADO");
        private StrSYRELINField campRefConv = new StrSYRELINField("CONVENIADO", "(20)");
        private IntSYRELINField seqRetorn = new IntSYRELINField("CONVENIADO");
        private IntSYRELINField codInstFin = new IntSYRELINField("CONVENIADO");
        private StrSYRELINField campIdOper = new StrSYRELINField("CONVENIADO", "(20)");
        private StrSYRELINField matrCarga = new StrSYRELINField("CONVENIADO", "(20)");
        private StrSYRELINField cpfCarga = new StrSYRELINField("CONVENIADO", "(20)");
        private StrSYRELINField nomeCarga = new StrSYRELINField("CONVENIADO", "(20)");
        private StrSYRELINField evtCarga = new StrSYRELINField("CONVENIADO", "(20)");
        private StrSYRELINField nomEvtCarga = new StrSYRELINField("CONVENIADO", "(20)");
        private StrSYRELINField UOCarga = new StrSYRELINField("CONVENIADO", "(20)");
        private StrSYRELINField deptCarga = new StrSYRELINField("CONVENIADO", "(20)");
        private StrSYRELINField parIniCarga = new StrSYRELINField("CONVENIADO", "(20)");
        private StrSYRELINField parFimCarga = new StrSYRELINField("CONVENIADO", "(20)");
        private StrSYRELINField valorCarga = new StrSYRELINField("CONVENIADO", "(20)");
        private StrSYRELINField fimArqCarga = new StrSYRELINField("CONVENIADO", "(20)");

        public Conveniado()
        {
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

            StrApelid = "CVTXT";
            atualCampos();
        }

        private void atualCampos()
        {
            chave.NomField = "CODIG_CONVE";
            chave.isChavPrim = true;
            nome.NomField = "DESCR_CONVE";
            tipConv.NomField = "TIPO_CONVE";
            codEvent.NomField = "CODIG_EVENT";
            tipIdent.NomField = "TIPID_CONVE";
            campIDConv.NomField = "CAMPO_IDENT_CONVE";
            campVlrConv.NomField = "CAMPO_VALOR_CONVE";
            campDetConv.NomField = "CAMPO_DETEC_CONVE";
            vlrDetConv.NomField = "VALOR_DETEC_CONVE";
            acumVlr.NomField = "ACUMU_VALOR";
            campRefConv.NomField = "CAMPO_REFER_CONVE";
            seqRetorn.NomField = "SEQUE_RETOR";
            codInstFin.NomField = "INSTI_CONVE";
            campIdOper.NomField = "CAMPO_IDOPE_CONVE";
            matrCarga.NomField = "MATRI_CARGA";
            cpfCarga.NomField = "CPF_CARGA";
            nomeCarga.NomField = "NOME_CARGA";
            evtCarga.NomField = "CDEVT_CARGA";
            nomEvtCarga.NomField = "NMEVT_CARGA";
            UOCarga.NomField = "UO_CARGA";
            deptCarga.NomField = "SECAO_CARGA";
            parIniCarga.NomField = "PARCI_CARGA";
            parFimCarga.NomField = "PARCF_CARGA";
            valorCarga.NomField = "VALOR_CARGA";
            fimArqCarga.NomField = "FINAL_CARGA";

            // nome is listed before tipConv here, unlike the declaration order; the remaining
            // fields keep their declared sequence.
            SYRELINField[] ca = { chave, nome, tipConv, codEvent, tipIdent, campIDConv, campVlrConv, campDetConv, vlrDetConv, acumVlr, campRefConv, seqRetorn, codInstFin, campIdOper, matrCarga, cpfCarga, nomeCarga, evtCarga, nomEvtCarga, UOCarga, deptCarga, parIniCarga, parFimCarga, valorCarga, fimArqCarga };
            Campos = ca;
        }

        /// <summary>
        /// Same lookup as the other record classes: a Consulta bound to this instance runs and is
        /// then released.
        /// </summary>
        override public void Consultar(string wherAux)
        {
            Consulta cons = new Consulta(this);
            cons.getConsulta();
            cons = null;
        }

        public IntSYRELINField Chave
        {
            get { return chave; }
            set { chave = value; }
        }

        public CharSYRELINField TipConv
        {
            get { return tipConv; }
            set { tipConv = value; }
        }

        public StrSYRELINField Nome
        {
            get { return nome; }
            set { nome = value; }
        }

        public IntSYRELINField CodEvent
        {
            get { return codEvent; }
            set { codEvent = value; }
        }

        public CharSYRELINField TipIdent
        {
            get { return tipIdent; }
            set { tipIdent = value; }
        }

        public StrSYRELINField CampIDConv
        {
            get { return campIDConv; }
            set { campIDConv = value; }
        }

        public StrSYRELINField CampVlrConv
        {
            get { return campVlrConv; }
            set { campVlrConv = value; }
        }

        public StrSYRELINField CampDetConv
        {
            get { return campDetConv; }
            set { campDetConv = value; }
        }

        public StrSYRELINField VlrDetConv
        {
            get { return vlrDetConv; }
            set { vlrDetConv = value; }
        }

        public CharSYRELINField AcumVlr
        {
            get { return acumVlr; }
            set { acumVlr = value; }
        }

        public StrSYRELINField CampRefConv
        {
            get { return campRefConv; }
            set { campRefConv = value; }
        }

        public IntSYRELINField SeqRetorn
        {
            get { return seqRetorn; }
            set { seqRetorn = value; }
        }

        public IntSYRELINField CodInstFin
        {
            get { return codInstFin; }
            set { codInstFin = value; }
        }

        public StrSYRELINField CampIdOper
        {
            get { return campIdOper; }
            set { campIdOper = value; }
        }
    }

    /// <summary>
    /// Holiday keyed by the four-character DIAMES_FERIA text, with a description of up to 40
    /// characters.
    /// </summary>
    public class Feriado : SYRELINClassBD
    {
        private StrSYRELINField diaMes = new StrSYRELINField("FERIADO", "(4)");
        private StrSYRELINField nome = new StrSYRELINField("FERIADO", "(40)");

        public Feriado()
        {
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

            atualCampos();
        }

        private void atualCampos()
        {
            diaMes.NomField = "DIAMES_FERIA";
            diaMes.isChavPrim = true;
            nome.NomField = "DESCR_FERIA";

            SYRELINField[] ca = { diaMes, nome };
            Campos = ca;
        }

        /// <summary>
        /// The body is empty, so calling Consultar on a holiday opens no lookup.
        /// </summary>
        override public void Consultar(string wherAux)
        {
        }

        public StrSYRELINField DiaMes
        {
            get { return diaMes; }
            set { diaMes = value; }
        }

        public StrSYRELINField Nome
        {
            get { return nome; }
            set { nome = value; }
        }
    }

    /// <summary>
    /// Photo stored as a binary column FOTO_FOTO, keyed by the 14-character CPF_FOTO text rather
    /// than by a numeric code.
    /// </summary>
    public class Foto : SYRELINClassBD
    {
        private StrSYRELINField cpf = new StrSYRELINField("FOTO", "(14)");
        private BinSYRELINField imagFoto = new BinSYRELINField("FOTO");

        public Foto()
        {
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

            atualCampos();
        }

        private void atualCampos()
        {
            cpf.NomField = "CPF_FOTO";
            cpf.isChavPrim = true;
            imagFoto.NomField = "FOTO_FOTO";

            SYRELINField[] ca = { cpf, imagFoto };
            Campos = ca;
        }

        override public void Consultar(string wherAux)
        {
            Consulta cons = new Consulta(this);
            cons.getConsulta();
            cons = null;
        }

        public StrSYRELINField Cpf
        {
            get { return cpf; }
            set { cpf = value; }
        }

        public BinSYRELINField ImagFoto
        {
            get { return imagFoto; }
            set { imagFoto = value; }
        }
    }

    /// <summary>
    /// History record holding two 80-character text lines, keyed by CODIG_HISTO.
    /// </summary>
    public class Historico : SYRELINClassBD
    {
        private IntSYRELINField chave = new IntSYRELINField("HISTORICO");
        private StrSYRELINField linha1 = new StrSYRELINField("HISTORICO", "(80)");
        private StrSYRELINField linha2 = new StrSYRELINField("HISTORICO", "(80)");

        public Historico()
        {
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

            atualCampos();

            // The only class here that sets PermCadCons to true; it is set after the fields are
            // configured.
            PermCadCons = true;
        }

        private void atualCampos()
        {
            chave.NomField = "CODIG_HISTO";
            chave.isChavPrim = true;
            linha1.NomField = "LINH1_HISTO";
            linha2.NomField = "LINH2_HISTO";

            SYRELINField[] ca = { chave, linha1, linha2 };
            Campos = ca;
        }

        override public void Consultar(string wherAux)
        {
            // Runs the shared Consulta lookup over this record, as Referencia, ContasUG,
            // Conveniado and Foto do.
            Consulta cons = new Consulta(this);
            cons.getConsulta();
            cons = null;
        }

        public IntSYRELINField Chave
        {
            get { return chave; }
            set { chave = value; }
        }

        public StrSYRELINField Linha1
        {
            get { return linha1; }
            set { linha1 = value; }
        }

        public StrSYRELINField Linha2
        {
            get { return linha2; }
            set { linha2 = value; }
        }
    }
}
