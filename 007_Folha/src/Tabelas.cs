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
    /// Support table of event references. The key is composite: summary code plus event code.
    /// </summary>
    public class Referencia : RPMClassBD
    {
        private IntRPMField chavEvto = new IntRPMField("REFER_RESUMO");
        private IntRPMField chavResum = new IntRPMField("REFER_RESUMO");
        private StrRPMField refer = new StrRPMField("REFER_RESUMO", "(10)");
        private StrRPMField compet = new StrRPMField("REFER_RESUMO", "(6)");
        private StrRPMField cplDesEvt = new StrRPMField("REFER_RESUMO", "(40)");

        public Referencia()
        {
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            StrApelid = "REF";

            // Field mapping must be set up before the object is used, because Campos drives the
            // columns the base class reads and writes.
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

            // Both key fields are listed first, summary before event.
            RPMField[] ca = { chavResum, chavEvto, refer, compet, cplDesEvt };
            Campos = ca;
        }

        override public void Consultar(string wherAux)
        {
            Consulta cons = new Consulta(this);
            cons.getConsulta();
            cons = null;
        }

        public IntRPMField ChavEvto
        {
            get { return chavEvto; }
            set { chavEvto = value; }
        }

        public IntRPMField ChavResum
        {
            get { return chavResum; }
            set { chavResum = value; }
        }

        public StrRPMField Refer
        {
            get { return refer; }
            set { refer = value; }
        }

        public StrRPMField Compet
        {
            get { return compet; }
            set { compet = value; }
        }

        public StrRPMField CplDesEvt
        {
            get { return cplDesEvt; }
            set { cplDesEvt = value; }
        }
    }

    /// <summary>
    /// Bank account of a managing unit, holding the agreement, remittance counter and output path
    /// used for bank remittance files.
    /// </summary>
    public class ContasUG : RPMClassBD
    {
        private IntRPMField chave = new IntRPMField("CONTA_UG");
        private IntRPMField chavUG = new IntRPMField("CONTA_UG");
        private StrRPMField cnpj = new StrRPMField("CONTA_UG", "(14)");
        private IntRPMField chavBanco = new IntRPMField("CONTA_UG");
        private StrRPMField agencia = new StrRPMField("CONTA_UG", "(6)");
        private StrRPMField conta = new StrRPMField("CONTA_UG", "(10)");
        private StrRPMField convenio = new StrRPMField("CONTA_UG", "(20)");
        private IntRPMField remessa = new IntRPMField("CONTA_UG");
        private StrRPMField caminho = new StrRPMField("CONTA_UG", "(100)");
        private StrRPMField convCart = new StrRPMField("CONTA_UG", "(20)");
        private StrRPMField nrOrgao = new StrRPMField("CONTA_UG", "(10)");
        private StrRPMField observ = new StrRPMField("CONTA_UG", "(40)");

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

            // Every column fetched by auxGetCtaUG from CT has a field here, which lets
            // setValueClassBD fill the object straight from a query row.
            RPMField[] ca = { chave, chavUG, cnpj, chavBanco, agencia, conta, convenio, remessa, caminho, convCart, nrOrgao, observ };
            Campos = ca;
        }

        override public void Consultar(string wherAux)
        {
            Consulta cons = new Consulta(this);
            cons.getConsulta();
            cons = null;
        }

        /// <summary>
        /// Finds the managing-unit account for a bank. Returns null when nothing matches or the
        /// user's choice cannot be reloaded, so callers must check for null.
        /// </summary>
        static private auxUnidGest auxGetCtaUG(string bco, string where)
        {
            auxUnidGest auxUG = new auxUnidGest();

            auxUG.CtaUG = new ContasUG();

            int codBanco;
            // A non-numeric bank code leaves codBanco at 0, so the query then looks for bank 0
            // instead of failing.
            Int32.TryParse(bco, out codBanco);

            // The inner join to SECRETARIA keeps only accounts whose managing unit is linked to at
            // least one secretaria. A unit with several secretarias yields one row per secretaria
            // here.
            string sqlAux = " select UG.CNPJ_UNGES, UG.DESCR_UNGES, CT.CODIG_CONTA, CT.CODIG_UNGES, CT.CODIG_BANCO, CT.AGENC_CONTA, CT.CONTA_CONTA, CT.CONVE_CONTA, CT.REMES_CONTA, CT.CAMIN_CONTA, CT.CONVE_CARTA_SALAR, CT.ORGAO_CONTA, CT.OBSER_CONTA, CT.CNPJ_CONTA from CONTA_UG CT join UN_GESTORA UG on CT.CODIG_UNGES = UG.CODIG_UNGES join SECRETARIA SEC on CT.CODIG_UNGES = SEC.GESTO_SECRE where CT.CODIG_BANCO = " + codBanco.ToString();

            // The extra filter is appended as raw SQL after "and". It must be a complete condition
            // written against the aliases CT, UG or SEC.
            if (!where.Equals(""))
                sqlAux += " and " + where;

            // Grouping on every selected column collapses the duplicate rows from the SECRETARIA
            // join, so each account appears once. Ordering by unit makes the first row the account
            // of the lowest CODIG_UNGES.
            sqlAux += " group by UG.CNPJ_UNGES, UG.DESCR_UNGES, CT.CODIG_CONTA, CT.CODIG_UNGES, CT.CODIG_BANCO, CT.AGENC_CONTA, CT.CONTA_CONTA, CT.CONVE_CONTA, CT.REMES_CONTA, CT.CAMIN_CONTA, CT.CONVE_CARTA_SALAR, CT.ORGAO_CONTA, CT.OBSER_CONTA, CT.CNPJ_CONTA order by CT.CODIG_UNGES";

            DataSet dsAux = infoBD.ObjConexao.getDataSet(sqlAux, ref infoBD.Conn);

            // The first row always fills CtaUG, even when several rows come back and the user is
            // asked to pick one below.
            if (dsAux.Tables[0].Rows.Count > 0)
            {
                RPMClassBD objAux = auxUG.CtaUG;
                Funcao.setValueClassBD(ref objAux, dsAux.Tables[0].Rows[0]);
                auxUG.CtaUG = (ContasUG)objAux;

                // The CNPJ comes from the account when it has one, otherwise from the managing
                // unit.
                if (dsAux.Tables[0].Rows[0]["CNPJ_CONTA"].ToString().Equals(""))
                    auxUG.CNPJ = dsAux.Tables[0].Rows[0]["CNPJ_UNGES"].ToString();
                else
                    auxUG.CNPJ = dsAux.Tables[0].Rows[0]["CNPJ_CONTA"].ToString();

                auxUG.Descricao = dsAux.Tables[0].Rows[0]["DESCR_UNGES"].ToString();

                // If the chosen CNPJ has no digits at all, the company CNPJ is used, so CNPJ ends
                // up non-empty whenever Empresa.Cnpj is.
                if (Funcao.soNumero(auxUG.CNPJ).Equals(""))
                    auxUG.CNPJ = Empresa.Cnpj;

                // With more than one account, the user picks one from a list. Only the key is
                // copied from the choice, and the record is reloaded by that key.
                if (dsAux.Tables[0].Rows.Count > 1)
                {
                    ConsDivers cons = new ConsDivers();

                    IList<ConsDivers> aAux = frmLog.getContasUG(dsAux.Tables[0]);

                    ConsSimples[] vAux = new ConsSimples[aAux.Count];

                    for (int i = 0; i < aAux.Count; i++)
                        vAux[i] = aAux[i];

                    cons.Consultar(vAux, "");

                    auxUG.CtaUG.chave.Value = cons.Chave.ToString();

                    // If the selected key cannot be loaded, the whole result becomes null,
                    // discarding the first-row values set above.
                    if (!auxUG.CtaUG.setVlrObjChave())
                        auxUG = null;
                    else
                    {
                        // The CNPJ worked out from the first row is kept. The reloaded account's
                        // CNPJ only fills it when it is still empty.
                        if (auxUG.CNPJ.Equals(""))
                            if (!auxUG.CtaUG.Cnpj.Value.ToString().Equals(""))
                                auxUG.CNPJ = auxUG.CtaUG.Cnpj.Value.ToString();
                    }

                    cons = null;
                    vAux = null;
                    aAux.Clear();
                    aAux = null;
                }
            }
            else
            {
                // No matching account shows a blocking message here, so callers get null without
                // needing to warn the user themselves.
                MessageBox.Show("Não existe conta disponível para o critério informado. Verifique...", "Gestão Exemplo", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                auxUG = null;
            }

            dsAux.Dispose();
            dsAux = null;

            return auxUG;
        }

        public static auxUnidGest getCtaUG(string bco, string wherAux)
        {
            return auxGetCtaUG(bco, wherAux);
        }

        /// <summary>
        /// Narrows the account search to the unit generating the remittance file.
        /// </summary>
        public static auxUnidGest getCtaUG(string bco, string unContr, string codUnOrc)
        {
            //verifica quem esta gerando o arquivo de remessa 
            string aAux = "";

            // When the extra setting ARQUNREMBCO is "1", no unit filter is applied and any account
            // of the bank can be returned. Otherwise the budget-unit code wins over the
            // controlling-unit code, and with both empty there is no filter either.
            if (!utils.getCfgExtra("ARQUNREMBCO", -1, "2").Equals("1"))
                if (!codUnOrc.Equals(""))
                    aAux += "SEC.CODIG_SECRE = '" + codUnOrc.Replace("'", "''") + "'";
                else
                    if (!unContr.Trim().Equals(""))
                    aAux += "SEC.UNCON_SECRE = '" + unContr.Replace("'", "''") + "'";

            return auxGetCtaUG(bco, aAux);
        }

        /// <summary>
        /// Returns the next remittance sequence number as text. It is one more than the highest
        /// REMES_CONTA over every account with the same bank and agreement, so accounts sharing an
        /// agreement share one sequence. For example, stored maximums of 41 and 12 give "42".
        /// </summary>
        public string getPxRemes(string bco, string convenio)
        {
            int remes = 0;

            int codBanco;
            Int32.TryParse(bco, out codBanco);

            // The bank code is left-padded to three digits, so "1" becomes 001. A null agreement
            // is treated as an empty string.
            string sqlAux = "select max(C.REMES_CONTA) from CONTA_UG C where C.CODIG_BANCO = " + Funcao.padL(codBanco.ToString(), 3, "0") + " and C.CONVE_CONTA = '" + (convenio ?? "").Replace("'", "''") + "'";

            DataSet dsAux = infoBD.ObjConexao.getDataSet(sqlAux, ref infoBD.Conn);

            // max() over no matching rows returns NULL, which reads as an empty string. remes then
            // stays 0 and the result is "1". A non-numeric value also leaves 0 and yields "1".
            if (dsAux.Tables[0].Rows.Count > 0)
                if (!dsAux.Tables[0].Rows[0][0].ToString().Equals(""))
                    Int32.TryParse(dsAux.Tables[0].Rows[0][0].ToString(), out remes);

            dsAux.Dispose();
            dsAux = null;

            // The number is only computed, never written back. Two calls before REMES_CONTA is
            // updated return the same value.
            remes++;

            return remes.ToString();
        }

        public IntRPMField Chave
        {
            get { return chave; }
            set { chave = value; }
        }

        public IntRPMField ChavUG
        {
            get { return chavUG; }
            set { chavUG = value; }
        }

        public StrRPMField Cnpj
        {
            get { return cnpj; }
            set { cnpj = value; }
        }

        public IntRPMField ChavBanco
        {
            get { return chavBanco; }
            set { chavBanco = value; }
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

        public StrRPMField Convenio
        {
            get { return convenio; }
            set { convenio = value; }
        }

        public IntRPMField Remessa
        {
            get { return remessa; }
            set { remessa = value; }
        }

        public StrRPMField Caminho
        {
            get { return caminho; }
            set { caminho = value; }
        }

        public StrRPMField ConvCart
        {
            get { return convCart; }
            set { convCart = value; }
        }

        public StrRPMField NrOrgao
        {
            get { return nrOrgao; }
            set { nrOrgao = value; }
        }

        public StrRPMField Observ
        {
            get { return observ; }
            set { observ = value; }
        }
    }

    /// <summary>
    /// Partner agreement. The many "CAMPO_" and "_CARGA" columns hold the names or positions of
    /// fields in the partner's import layout, all limited to 20 characters.
    /// </summary>
    public class Conveniado : RPMClassBD
    {
        private IntRPMField chave = new IntRPMField("CONVENIADO");
        private CharRPMField tipConv = new CharRPMField("CONVENIADO");
        private StrRPMField nome = new StrRPMField("CONVENIADO", "(40)");
        private IntRPMField codEvent = new IntRPMField("CONVENIADO");
        private CharRPMField tipIdent = new CharRPMField("CONVENIADO");
        private StrRPMField campIDConv = new StrRPMField("CONVENIADO", "(20)");
        private StrRPMField campVlrConv = new StrRPMField("CONVENIADO", "(20)");
        private StrRPMField campDetConv = new StrRPMField("CONVENIADO", "(20)");
        private StrRPMField vlrDetConv = new StrRPMField("CONVENIADO", "(10)");
        private CharRPMField acumVlr = new CharRPMField("CONVENIADO");
        private StrRPMField campRefConv = new StrRPMField("CONVENIADO", "(20)");
        private IntRPMField seqRetorn = new IntRPMField("CONVENIADO");
        private IntRPMField codInstFin = new IntRPMField("CONVENIADO");
        private StrRPMField campIdOper = new StrRPMField("CONVENIADO", "(20)");
        private StrRPMField matrCarga = new StrRPMField("CONVENIADO", "(20)");
        private StrRPMField cpfCarga = new StrRPMField("CONVENIADO", "(20)");
        private StrRPMField nomeCarga = new StrRPMField("CONVENIADO", "(20)");
        private StrRPMField evtCarga = new StrRPMField("CONVENIADO", "(20)");
        private StrRPMField nomEvtCarga = new StrRPMField("CONVENIADO", "(20)");
        private StrRPMField UOCarga = new StrRPMField("CONVENIADO", "(20)");
        private StrRPMField deptCarga = new StrRPMField("CONVENIADO", "(20)");
        private StrRPMField parIniCarga = new StrRPMField("CONVENIADO", "(20)");
        private StrRPMField parFimCarga = new StrRPMField("CONVENIADO", "(20)");
        private StrRPMField valorCarga = new StrRPMField("CONVENIADO", "(20)");
        private StrRPMField fimArqCarga = new StrRPMField("CONVENIADO", "(20)");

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

            // The key is listed first. The rest follow the column mapping above, not the
            // declaration order.
            RPMField[] ca = { chave, nome, tipConv, codEvent, tipIdent, campIDConv, campVlrConv, campDetConv, vlrDetConv, acumVlr, campRefConv, seqRetorn, codInstFin, campIdOper, matrCarga, cpfCarga, nomeCarga, evtCarga, nomEvtCarga, UOCarga, deptCarga, parIniCarga, parFimCarga, valorCarga, fimArqCarga };
            Campos = ca;
        }

        override public void Consultar(string wherAux)
        {
            Consulta cons = new Consulta(this);
            cons.getConsulta();
            cons = null;
        }

        public IntRPMField Chave
        {
            get { return chave; }
            set { chave = value; }
        }

        public CharRPMField TipConv
        {
            get { return tipConv; }
            set { tipConv = value; }
        }

        public StrRPMField Nome
        {
            get { return nome; }
            set { nome = value; }
        }

        public IntRPMField CodEvent
        {
            get { return codEvent; }
            set { codEvent = value; }
        }

        public CharRPMField TipIdent
        {
            get { return tipIdent; }
            set { tipIdent = value; }
        }

        public StrRPMField CampIDConv
        {
            get { return campIDConv; }
            set { campIDConv = value; }
        }

        public StrRPMField CampVlrConv
        {
            get { return campVlrConv; }
            set { campVlrConv = value; }
        }

        public StrRPMField CampDetConv
        {
            get { return campDetConv; }
            set { campDetConv = value; }
        }

        public StrRPMField VlrDetConv
        {
            get { return vlrDetConv; }
            set { vlrDetConv = value; }
        }

        public CharRPMField AcumVlr
        {
            get { return acumVlr; }
            set { acumVlr = value; }
        }

        public StrRPMField CampRefConv
        {
            get { return campRefConv; }
            set { campRefConv = value; }
        }

        public IntRPMField SeqRetorn
        {
            get { return seqRetorn; }
            set { seqRetorn = value; }
        }

        public IntRPMField CodInstFin
        {
            get { return codInstFin; }
            set { codInstFin = value; }
        }

        public StrRPMField CampIdOper
        {
            get { return campIdOper; }
            set { campIdOper = value; }
        }
    }

    /// <summary>
    /// Holiday keyed only by a four-character day-and-month value, with no year column, so each
    /// entry applies to every year.
    /// </summary>
    public class Feriado : RPMClassBD
    {
        private StrRPMField diaMes = new StrRPMField("FERIADO", "(4)");
        private StrRPMField nome = new StrRPMField("FERIADO", "(40)");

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

            RPMField[] ca = { diaMes, nome };
            Campos = ca;
        }

        override public void Consultar(string wherAux)
        {
        }

        public StrRPMField DiaMes
        {
            get { return diaMes; }
            set { diaMes = value; }
        }

        public StrRPMField Nome
        {
            get { return nome; }
            set { nome = value; }
        }
    }

    /// <summary>
    /// Staff photo keyed by CPF. The 14-character limit allows a formatted or unformatted value.
    /// </summary>
    public class Foto : RPMClassBD
    {
        private StrRPMField cpf = new StrRPMField("FOTO", "(14)");
        private BinRPMField imagFoto = new BinRPMField("FOTO");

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

            RPMField[] ca = { cpf, imagFoto };
            Campos = ca;
        }

        override public void Consultar(string wherAux)
        {
            Consulta cons = new Consulta(this);
            cons.getConsulta();
            cons = null;
        }

        public StrRPMField Cpf
        {
            get { return cpf; }
            set { cpf = value; }
        }

        public BinRPMField ImagFoto
        {
            get { return imagFoto; }
            set { imagFoto = value; }
        }
    }

    /// <summary>
    /// Standard history text made of two lines of up to 80 characters each.
    /// </summary>
    public class Historico : RPMClassBD
    {
        private IntRPMField chave = new IntRPMField("HISTORICO");
        private StrRPMField linha1 = new StrRPMField("HISTORICO", "(80)");
        private StrRPMField linha2 = new StrRPMField("HISTORICO", "(80)");

        public Historico()
        {
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

            atualCampos();

            PermCadCons = true;
        }

        private void atualCampos()
        {
            chave.NomField = "CODIG_HISTO";
            chave.isChavPrim = true;
            linha1.NomField = "LINH1_HISTO";
            linha2.NomField = "LINH2_HISTO";

            RPMField[] ca = { chave, linha1, linha2 };
            Campos = ca;
        }

        override public void Consultar(string wherAux)
        {
            Consulta cons = new Consulta(this);
            cons.getConsulta();
            cons = null;
        }

        public IntRPMField Chave
        {
            get { return chave; }
            set { chave = value; }
        }

        public StrRPMField Linha1
        {
            get { return linha1; }
            set { linha1 = value; }
        }

        public StrRPMField Linha2
        {
            get { return linha2; }
            set { linha2 = value; }
        }
    }
}
