/*
 * Marks eSocial records for rectification by writing the value of getCodRetif into a
 * sent-identifier column, and clears those marks again. Before marking, the stored receipt is
 * checked with recibPodeRetif, and problems come back through a ref message string that stays
 * empty on success. For remuneration, codTbl "S-1210" selects COMPE_PGTO, RECIB_ESOCI_1210 and
 * IDENT_ENVI2, while any other code selects COMPE_REMUN, RECIB_ESOCI and IDENT_ENVI1.
 * getCpt1200ByRow derives competence numbers from a payroll row and can create or update the
 * matching REMUNERA row. All SQL is built by concatenation and run through alterBD or getDataSet
 * on the shared Conn.
 */
using Folha.classes;
using static Folha.classes.infoBD;
using System;

namespace Folha.forms
{
    public partial class frmESocial : frmDialogo
    {
        /// <summary>
        /// Marks the servant only when the receipt stored on its link record passes recibPodeRetif,
        /// then removes loose eSocial entries, first by registration number and then by CPF if the
        /// first call returns false.
        /// </summary>
        private void setServRetif(Servidor servAux, ref string msgRet)
        {
            if (servAux == null)
                msgRet = "Servidor nao localizado nessa base de dados";
            else
            {
                // An empty msgRet is how callers tell that the servant was marked.
                msgRet = "";
                ServiVincul objVincu = new ServiVincul();
                objVincu.CodVincul.Value = servAux.Matricula.Value.ToString();
                // The key must be set before this call so that RecESocial, read next, belongs to
                // this servant's registration.
                objVincu.setVlrObjChave();
                if (recibPodeRetif(objVincu.RecESocial.Value.ToString()))
                {
                    servAux.ExecBco.alterBD("update SERVIDOR set CODIG_ESOCI = '" + getCodRetif() + "' where CODIG_SERVI = '" + servAux.Chave.Value.ToString() + "'");
                    if (!remEsocAvuls(FInsti.ExecBco, objVincu.CodVincul.Value.ToString(), "MATRICULA", FInsti.Chave.Value.ToString()))
                        remEsocAvuls(FInsti.ExecBco, servAux.Cpf.Value.ToString(), "CPF", FInsti.Chave.Value.ToString());
                }
                else
                    msgRet = "Na matrícula do servidor não consta Recibo válido para efetuar a retificação! Faça a sincronização e tente novamente.";
                objVincu = null;
            }
        }

        /// <summary>
        /// Flags only the event row with the greatest COMPE_INICI; an event with an empty receipt
        /// is rejected before any query runs.
        /// </summary>
        public static void setTpEvtRetif(TipoEvento tp, ref string msgErro)
        {
            msgErro = "";
            if (tp.RecESocial.Value.ToString().Equals(""))
                msgErro = "O Evento ainda não foi enviado para o eSocial!";
            else
            {
                string mai = "";
                string sqS = "select max(TPE.COMPE_INICI) as MAIOR from TIPO_EVENT_ESOCI TPE where TPE.CODIG_EVENT = '" + tp.Chave.Value.ToString() + "'";
                System.Data.DataSet DS = ObjConexao.getDataSet(sqS, ref Conn);
                // When the max query gives no value, mai stays empty and the update then matches
                // COMPE_INICI = ''.
                if (DS.Tables[0].Rows.Count > 0) mai = DS.Tables[0].Rows[0]["MAIOR"].ToString();
                DS.Dispose();
                tp.ExecBco.alterBD("update TIPO_EVENT_ESOCI set IDENT_ENVIO = '" + getCodRetif() + "' where CODIG_EVENT = '" + tp.Chave.Value.ToString() + "' and COMPE_INICI = '" + mai + "'");
            }
        }
        /// <summary>
        /// With ehRetif true, flags the REMUNERA rows of the CPF and month with the retification
        /// code; with false, clears their receipt and, for non-S-1210, also clears IDENT_ENVIO on
        /// the matching payroll summaries.
        /// </summary>
        public void setRemunAddOuRetif(string mes, string cpf, bool ehRetif, ref string msgErr, string codTbl)
        {
            msgErr = "";
            // soNumero strips non-digits, so a CPF with no digits at all is reported as invalid.
            if (!(Componentes.SYRELIN.Bases.Funcao.soNumero(cpf).Equals("")))
            {
                string cpt = getCptNumeric(mes);
                string wereR = "where COMPE_REMUN = '" + cpt + "'";
                string nmCp = "RECIB_ESOCI";
                if (codTbl.Equals("S-1210"))
                {
                    wereR = "where COMPE_PGTO = '" + cpt + "'";
                    nmCp = "RECIB_ESOCI_1210";
                }
                // wereR is reused by the later updates, so the select and the updates always hit
                // the same rows.
                wereR += " and CPF_REMUN = '" + Componentes.SYRELIN.Bases.Funcao.soNumero(cpf) + "'";
                System.Data.DataSet DS = ObjConexao.getDataSet("select " + nmCp + " from REMUNERA " + wereR, ref Conn);
                string recibE = "";
                // Takes the first non-empty receipt among possibly several rows for the CPF and
                // month.
                foreach (System.Data.DataRow reg in DS.Tables[0].Rows)
                    if (!(reg[nmCp].ToString().Equals("")))
                    {
                        recibE = reg[nmCp].ToString();
                        break;
                    }
                // The checks run in this order and can raise an error only when ehRetif is true.
                // Because & does not short-circuit, recibPodeRetif is still evaluated when ehRetif
                // is false.
                if (DS.Tables[0].Rows.Count == 0 & ehRetif)
                    msgErr = "Não foi encontrado o mês da remuneração do CPF: " + Componentes.SYRELIN.Bases.Funcao.FmtCNPJ_CPF(cpf);
                else if (recibE.Equals("") & ehRetif)
                    msgErr = "O CPF: " + Componentes.SYRELIN.Bases.Funcao.FmtCNPJ_CPF(cpf) + " não consta como enviado na tabela de remuneração.";
                else if (!(recibPodeRetif(recibE)) & ehRetif)
                    msgErr = "O CPF: " + Componentes.SYRELIN.Bases.Funcao.FmtCNPJ_CPF(cpf) + " precisa ser sincronizado pois o nr do Recibo e invalido.";
                else
                {
                    if (ehRetif)
                    {
                        string nmCEr = "IDENT_ENVI1";
                        if (codTbl.Equals("S-1210")) nmCEr = "IDENT_ENVI2";
                        // A false return from alterBD becomes the only error for this CPF.
                        if (!(FInsti.ExecBco.alterBD("update REMUNERA set " + nmCEr + " = '" + getCodRetif() + "' " + wereR)))
                            msgErr = "O cpf " + Componentes.SYRELIN.Bases.Funcao.FmtCNPJ_CPF(cpf) + " nao foi alterado";
                    }
                    else
                    {
                        if (codTbl.Equals("S-1210"))
                            FInsti.ExecBco.alterBD("update REMUNERA set RECIB_ESOCI_1210 = null " + wereR);
                        else
                        {
                            FInsti.ExecBco.alterBD("update REMUNERA set RECIB_ESOCI = null " + wereR);
                            // Tenho que Limpar o codig_envio na tabela de resumo_folha tbm e para os meses, pq não foi enviado!!
                            DS.Dispose();
                            // Finds the payroll summaries of this CPF that match the remuneration
                            // filter from getWereRemuner.
                            string sqsm = "select RF.CODIG_RESUM from SERVI_VINCU SV join RESUMO_FOLHA RF on SV.CODIG_VINCU = RF.CODIG_VINCU join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI left join SERVI_VINCU_EX SVEX on RF.CODIG_VINCU = SVEX.CODIG_VINEX";
                            sqsm += " left join RECIBO REC on RF.CODIG_RESUM = REC.CODIG_RESUM";
                            // In multi-company mode the filter may refer to secretariat and
                            // managing-unit columns, so those joins are added.
                            if (Empresa.EhMultESoc)
                                sqsm += " join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES";
                            sqsm += " join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " + getWereRemuner(codTbl, false, false) + " and S.CPF_SERVI = '" + Componentes.SYRELIN.Bases.Funcao.soNumero(cpf) + "'";
                            // Removing the "not yet sent" conditions makes summaries that were
                            // already sent match too, which is what they need to be cleared.
                            sqsm = sqsm.Replace(" and RF.IDENT_ENVIO is null", "").Replace(" and RM.RECIB_ESOCI_1210 is null", "");
                            DS = ObjConexao.getDataSet(sqsm, ref Conn);
                            foreach (System.Data.DataRow reg in DS.Tables[0].Rows)
                                FInsti.ExecBco.alterBD("update RESUMO_FOLHA set IDENT_ENVIO = null where CODIG_RESUM = '" + reg["CODIG_RESUM"].ToString() + "'");
                        }
                    }
                }
                // In the branch that clears summaries, DS was disposed and reassigned, so this
                // disposes the second dataset.
                DS.Dispose();
            }
            else
                msgErr = "CPF invalido";
        }
        /// <summary>
        /// Undoes a mark. For S-120x and S-1210 only REMUNERA rows that still hold the current
        /// retification code are cleared. For other codes every SERVIDOR row with that CPF loses
        /// CODIG_ESOCI.
        /// </summary>
        private void removRetif(string cpf, string codTbl)
        {
            if (!(Componentes.SYRELIN.Bases.Funcao.soNumero(cpf).Equals("")))
                if (codTbl.StartsWith("S-120") || codTbl.Equals("S-1210"))
                {
                    string nmCEr = "IDENT_ENVI1";
                    if (codTbl.Equals("S-1210")) nmCEr = "IDENT_ENVI2";
                    FInsti.ExecBco.alterBD("update REMUNERA set " + nmCEr + " = null where CPF_REMUN = '" + Componentes.SYRELIN.Bases.Funcao.soNumero(cpf) + "' and " + nmCEr + " = '" + getCodRetif() + "'");
                }
                else
                    FInsti.ExecBco.alterBD("update SERVIDOR set CODIG_ESOCI = null where CPF_SERVI = '" + Componentes.SYRELIN.Bases.Funcao.soNumero(cpf) + "'");
        }

        /// <summary>
        /// Creates the destination on first use, with the source column names and untyped (string)
        /// columns, then appends only source rows with a non-empty RECIBO, copying values as
        /// strings. The source must have a RECIBO column.
        /// </summary>
        public void addRowTblSincr(System.Data.DataTable tblComDad, ref System.Data.DataTable tblDestin)
        {
            if (tblDestin == null)
                if (tblComDad.Columns.Count > 0)
                {
                    tblDestin = new System.Data.DataTable();
                    for (int x = 0; x < tblComDad.Columns.Count; x++)
                        tblDestin.Columns.Add(tblComDad.Columns[x].ColumnName);
                }
            System.Data.DataRow reg;
            foreach (System.Data.DataRow regAux in tblComDad.Rows)
                if (!(regAux["RECIBO"].ToString().Equals("")))
                {
                    reg = tblDestin.NewRow();
                    // columExist skips source columns that an existing destination lacks, so
                    // tables with different layouts can be merged.
                    for (int x = 0; x < tblComDad.Columns.Count; x++)
                        if (comum.Funcoes.columExist(reg, tblComDad.Columns[x].ColumnName))
                            reg[tblComDad.Columns[x].ColumnName] = regAux[tblComDad.Columns[x].ColumnName].ToString();
                    tblDestin.Rows.Add(reg);
                }
        }
        /// <summary>
        /// Returns the S-1200 competence and passes back the payment competence through cpt1210.
        /// Both are numbers built by getCptNumeric from month/year text.
        /// </summary>
        private int getCpt1200ByRow(System.Data.DataRow reg, ref int cpt1210, string codTbl, bool forcIncRemun)
        {
            int cpt = comum.Funcoes.StrToInt(getCptNumeric(reg["MES_FOLHA"].ToString()));
            // For a 13th-salary payroll, the first four digits of the competence are kept and 13
            // is appended as the month.
            if (reg["TIPO_FOLHA"].ToString().Equals("3"))  // pagto de 13
                cpt = comum.Funcoes.StrToInt(cpt.ToString().Substring(0, 4) + "13");
            // DATA_PGTO takes precedence. PGTO_FOLHA is used only when DATA_PGTO is empty.
            if (!(reg["DATA_PGTO"].ToString().Equals("")))
                cpt1210 = comum.Funcoes.StrToInt(getCptNumeric(comum.Funcoes.StrToDate(reg["DATA_PGTO"].ToString()).ToString("MM/yyyy")));
            else
                cpt1210 = comum.Funcoes.StrToInt(getCptNumeric(comum.Funcoes.StrToDate(reg["PGTO_FOLHA"].ToString()).ToString("MM/yyyy")));
            // For a rescission payroll, an earlier payment competence replaces the payroll
            // competence.
            if (reg["TIPO_FOLHA"].ToString().Equals("4"))  // Pagto de RESCISÃO 
                if (cpt1210 < cpt) cpt = cpt1210;
            // When forced, makes sure a REMUNERA row exists for this institution, competence and
            // CPF, with IDENT_ENVI1 equal to the row's IDENT_ENVIO.
            if (forcIncRemun)
            {
                string sqlX = "select RM.* from REMUNERA RM where RM.CODIG_INSTI = '" + FInsti.Chave.Value.ToString() + "' and RM.COMPE_REMUN = '" + cpt.ToString() + "' and RM.CPF_REMUN = '" + reg["CPF_SERVI"].ToString() + "'";
                System.Data.DataSet DSR = ObjConexao.getDataSet(sqlX, ref Conn);
                bool insReg = (DSR.Tables[0].Rows.Count == 0);
                if (!insReg)
                {
                    // Looks for the row whose COMPE_REMUN and COMPE_PGTO equal cpt and cpt1210.
                    // Rows for the same competence with another payment competence do not count,
                    // so a new row is inserted.
                    System.Data.DataRow rgRm = utils.getLinhaTBL(DSR.Tables[0], "COMPE_REMUN", "COMPE_PGTO", cpt.ToString(), cpt1210.ToString());
                    insReg = (rgRm == null);
                    // An existing row is updated only when its IDENT_ENVI1 differs, keyed by all
                    // four identifying columns.
                    if (rgRm != null)
                        if (!(rgRm["IDENT_ENVI1"].ToString().Equals(reg["IDENT_ENVIO"].ToString())))
                            FInsti.ExecBco.alterBD("update REMUNERA RM set IDENT_ENVI1 = '" + reg["IDENT_ENVIO"].ToString() + "' where CODIG_INSTI = '" + rgRm["CODIG_INSTI"].ToString() + "' and COMPE_REMUN = '" + rgRm["COMPE_REMUN"].ToString() + "' and COMPE_PGTO = '" + rgRm["COMPE_PGTO"].ToString() + "' and CPF_REMUN = '" + rgRm["CPF_REMUN"].ToString() + "'");
                }
                if (insReg)
                {
                    bool EhPatro = false;
                    RemunerMes remunX = new RemunerMes();
                    remunX.fieldByName("CODIG_INSTI", false).Value = FInsti.Chave.Value.ToString();
                    remunX.fieldByName("COMPE_REMUN", false).Value = cpt.ToString();
                    remunX.fieldByName("COMPE_PGTO", false).Value = cpt1210.ToString();
                    remunX.fieldByName("CPF_REMUN", false).Value = reg["CPF_SERVI"].ToString();
                    remunX.fieldByName("TIPO_REMUN", false).Value = ESocial.getTpPgto(codTbl);
                    remunX.fieldByName("IDENT_ENVI1", false).Value = reg["IDENT_ENVIO"].ToString();
                    // EhPatro is passed by reference as montSQLInsercObj requires, and it is not
                    // read afterwards.
                    remunX.ExecBco.alterBD(remunX.montSQLInsercObj(remunX, ref EhPatro));
                }
                DSR.Dispose();
            }

            return cpt;
        }
    }
}
