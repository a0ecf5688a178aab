/*
 * Launches and removes payroll events in bulk and holds the filter helpers the other parts of
 * frmFolha use. btnLancContSind_Click rewrites the contribution event of every qualifying summary.
 * btnLcWCTblPend_Click sends monthly per-CPF totals of the linked-41 event to the remote servico
 * as updates. getWherFiltrFolha lets the user pick the simple filter, the advanced filter
 * (ExeFiltAvancFol, then ajustPainFiltro) or the unit selection (filt_Vincul_UC_UO), and leaves
 * the result in FWherAux. FCodsUCs and FCodsUOs keep earlier choices. exclEvtoFol and
 * btnExcRegGeral_Click delete an event without recalculation, and checkListObrigat exports items
 * whose type differs from the registered one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using comum;
using System.Collections;
using Folha.cf;
using Folha.classes;

namespace Folha.forms
{
    public partial class frmFolha : frmPadrao
    {
        #region Eventos
        /// <summary>
        /// Rewrites the contribution event in each summary of the folha that has a positive item of
        /// base event 1 or 20. Cargos that EhAgPolit flags, and links whose SvExtra.TeveCS is '3',
        /// are skipped. Only the first event linked to 32, the one with the lowest key, is used.
        /// </summary>
        void btnLancContSind_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Deseja mesmo lançar contribuição sindical a todos?", "Nortiva Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                utils.inicParada("AGUARDE, processando a contribuição sindical...");
                ItemFolha itFol;
                Evento _evt;

                string sql = "select TP.CODIG_TIPEV, RPMEV.FORMU_RPMEV from TIPO_EVENTO TP " +
                    "join RPM_EVENTO RPMEV on TP.EVVIN_TIPEV = RPMEV.CODIG_RPMEV where TP.EVVIN_TIPEV = '32' order by TP.CODIG_TIPEV";
                int chEvt = 0;
                string frmTp = "";
                DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // If no event is linked to 32, chEvt stays 0 and only the error is shown.
                    int.TryParse(ds.Tables[0].Rows[0]["CODIG_TIPEV"].ToString(), out chEvt);
                    frmTp = ds.Tables[0].Rows[0]["FORMU_RPMEV"].ToString();
                }
                if (chEvt == 0)
                {
                    utils.finalParada();
                    MessageBox.Show("Evento para contribuição não encontrado. Verifique...", "Nortiva Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Grouping gives one row per summary, even when it has several qualifying
                    // items.
                    sql = "select RF.CODIG_RESUM, RF.CODIG_VINCU, FC.CODIG_RPMCG from RESUMO_FOLHA RF " +
                        "join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                        "join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO where RF.CODIG_FOLHA = '" + folha.Chave.Value + "' and " +
                        "TP.EVVIN_TIPEV in (1, 20) and IT.VALOR_EVENT > 0 group by RF.CODIG_RESUM, RF.CODIG_VINCU, FC.CODIG_RPMCG";
                    ds.Dispose();
                    ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                    ServiVincul svinc;
                    bool eFoa;
                    foreach (DataRow drw in ds.Tables[0].Rows)
                    {
                        // When cancParada stops the loop, the summaries already processed keep
                        // their new item.
                        if (utils.cancParada(ds.Tables[0].Rows.Count, true))
                            break;
                        eFoa = EventFixo.EhAgPolit(drw["CODIG_RPMCG"].ToString());
                        if (!eFoa)
                        {
                            svinc = new ServiVincul();
                            svinc.CodVincul.Value = drw["CODIG_VINCU"].ToString();
                            svinc.setVlrObjChave();
                            if (svinc.SvExtra != null)
                                eFoa = svinc.SvExtra.TeveCS.Value.ToString().Equals("3");
                        }
                        if (!eFoa)
                        {
                            // The existing item is deleted first, so running this again replaces
                            // the contribution instead of adding a second one.
                            itFol = new ItemFolha();
                            itFol.ChavResumo.Value = drw["CODIG_RESUM"].ToString();
                            itFol.CodEvent.Value = chEvt;
                            itFol.ExecBco.UsuarLog = 0;
                            if (itFol.setVlrObjChave())
                                itFol.excluir();

                            // drw[0] is CODIG_RESUM, the first column the query selects.
                            itFol.ChavResumo.Value = drw[0].ToString();
                            itFol.CodEvent.Value = chEvt;
                            itFol.Compet = folha.Compet.Value.ToString();
                            itFol.FormTemp = frmTp;
                            itFol.Matricula.Value = drw["CODIG_VINCU"].ToString();
                            // The quantity and value come from getEvtCalculado(32), called after
                            // Compet, matrícula and FormTemp (the formula from RPM_EVENTO) are
                            // set. The item is inserted as type "D".
                            _evt = itFol.getEvtCalculado(32);
                            itFol.Tipo.Value = "D";
                            itFol.Qtde.Value = _evt.Qtde;
                            itFol.Valor.Value = _evt.Valor;
                            itFol.inserir();
                            itFol.FormTemp = "";
                        }
                    }
                    itFol = null;
                    _evt = null;
                    ds.Dispose();
                    ds = null;
                    utils.finalParada();
                }
            }
        }
        /// <summary>
        /// For each CPF with a linked-41 item in this folha, sums that CPF's linked-41 values over
        /// all folhas of the same month. It then runs an update of PAGO_DEBIT in CF_PENDPGT through
        /// the remote servico, with the CPF and CNPJ passed through getEncript. Each CPF shows its
        /// own result message.
        /// </summary>
        void btnLcWCTblPend_Click(object sender, EventArgs e)
        {
            string sql = "select S.CPF_SERVI from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where RF.CODIG_FOLHA = " + folha.Chave.Value + " and " +
                "TP.EVVIN_TIPEV = 41";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            string mesComp = folha.Compet.Value.ToString();
            // MES_DEBIT uses the MM/YYYY form, while MES_FOLHA is compared with the digits only.
            if (mesComp.IndexOf("/") < 0)
                mesComp = mesComp.Insert(2, "/");
            DataSet ds1 = null;
            double vlrOutrsD;
            bool exe;
            cf.servico rem = (cf.servico)utils.getServCF(true, "servico");
            foreach (DataRow drw in ds.Tables[0].Rows)
            {
                sql = "select sum(IT.VALOR_EVENT) from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                    "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                    "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                    "where F.MES_FOLHA = '" + Funcao.soNumero(mesComp) + "' and S.cpf_servi = '" + drw["CPF_SERVI"].ToString() +
                    "' and TP.EVVIN_TIPEV = 41";
                infoBD.Conn.Open();
                ds1 = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                vlrOutrsD = 0;
                if (ds1.Tables[0].Rows.Count > 0)
                    if (!ds1.Tables[0].Rows[0][0].ToString().Equals(""))
                        double.TryParse(ds1.Tables[0].Rows[0][0].ToString(), out vlrOutrsD);
                ds1.Dispose();
                ds1 = null;
                // The decimal comma becomes a dot so the value reads as an SQL number. For
                // example, 1234,5 becomes 1234.5.
                sql = "update CF_PENDPGT set PAGO_DEBIT = '" + vlrOutrsD.ToString().Replace(",", ".") + "' where CPF_FUNCI = '" +
                    Funcao.getEncript(drw["CPF_SERVI"].ToString()) + "' and CNPJ_INSTI = '" + Funcao.getEncript(Empresa.Cnpj) + "' and MES_DEBIT = '" +
                    mesComp + "'";

                utils.inicParada("Enviando " + drw["CPF_SERVI"].ToString());
                try
                {
                    // A failure for one CPF is shown, and the loop goes on with the next one.
                    exe = rem.execSQL("Fs+lI8E7ufM=", sql);
                    utils.finalParada();
                    if (exe)
                        MessageBox.Show("Instrução executada com sucesso!!!");
                    else
                        MessageBox.Show("Instrução " + sql + " não foi executada!!!");
                }
                catch (Exception ex)
                {
                    utils.finalParada();
                    MessageBox.Show("Erro: " + ex.Message);
                }
            }
            rem.Dispose();
            rem = null;
            ds.Dispose();
            ds = null;
        }
        #endregion
        #region Métodos Auxiliares
        /// <summary>
        /// Only the advanced filter overwrites FWherAux. For the other choices, the value set by
        /// their own code is kept.
        /// </summary>
        private void carrWherAux(bool filtAvanc)
        {
            if (filtAvanc)
                FWherAux = infoBD.frmPrin.AuxFiltAvanc.SqlWher;
        }
        public static string getTitMatrChec()
        {
            return "MATRI_CHECA";
        }
        public static string getTitMatrFora()
        {
            return "MATRI_FORA";
        }
        /// <summary>
        /// When an advanced filter is set, finds the control units (UNCON_SECRE) of this folha's
        /// summaries that match it. It then moves the detail panel to the first unit, clearing the
        /// secretaria and seção fields and reloading the detail list and the tab.
        /// </summary>
        private void ajustPainFiltro()
        {
            if (!infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim().Equals(""))
            {
                DataSet ds = null;
                try
                {
                    utils.inicParada("Aguarde, alterando configurações...");
                    string sql = "select SEC.UNCON_SECRE from ITENS_RESUMO IT join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                    "join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join CARGO FC on RF.FUNCA_SERVI = FC.CODIG_CARGO " +
                    "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                    "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join SECAO SC on RF.SECAO_SERVI = SC.CODIG_SECAO " +
                    "join SETOR ST on RF.SETOR_SERVI = ST.CODIG_SETOR where RF.CODIG_FOLHA = " + folha.Chave.Value + " and " +
                    infoBD.frmPrin.AuxFiltAvanc.SqlWher.Trim() + " group by SEC.UNCON_SECRE";

                    ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                    if (ds.Tables[0].Rows.Count >= 1)
                    {
                        // FUltUC changes only when the unit found differs from edtCodUC. When
                        // several units match, only the first row is used.
                        if (!ds.Tables[0].Rows[0][0].ToString().Equals(edtCodUC.Text))
                            FUltUC = Funcoes.StrToIntDef(ds.Tables[0].Rows[0][0].ToString(), 0);
                        // The panel is reset only when UC mode is off or shows another unit, so
                        // repeating a filter for the same unit does not reload it.
                        if (!rbDet_UC.Checked || !FUltUC.ToString().Equals(edtCodUC.Text))
                        {
                            rbDet_UC.Checked = true;
                            edtCodSecret.Text = "";
                            edtDescSecret.Text = "";
                            edtCodSecao.Text = "";
                            edtDescSecao.Text = "";
                            carrListDetal();
                            edtCodUC.Text = FUltUC.ToString();

                            UnidControl uc = new UnidControl();
                            uc.Chave.Value = FUltUC.ToString();
                            if (uc.setVlrObjChave())
                                edtDescUC.Text = uc.Nome.Value.ToString();
                            uc = null;
                            TabControl1SelectedIndexChanged(null, null);
                        }
                    }
                }
                finally
                {
                    if (ds != null)
                    {
                        ds.Dispose();
                        ds = null;
                    }
                    utils.finalParada();
                }
            }
        }
        /// <summary>
        /// Opens the advanced filter on the shared AuxFiltAvanc, with the active-only checkbox and
        /// the absence tab hidden. Returns true on OK, after ajustPainFiltro has adjusted the
        /// panel.
        /// </summary>
        private bool ExeFiltAvancFol()
        {
            bool filt = false;
            frmFilAvancado frm = new frmFilAvancado(infoBD.frmPrin.AuxFiltAvanc, "2");
            frm.ChBxApenAtiv.Visible = false;
            frm.tabControl1.TabPages.Remove(frm.tabAfast);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                filt = true;
                ajustPainFiltro();
            }
            frm.Dispose();
            return filt;
        }
        /// <summary>
        /// Asks for control units and then budget units, both limited to the sectors checked in
        /// listDetalhes. Returns false when either selection ends with an empty description. Only
        /// on success is the tab refreshed.
        /// </summary>
        public bool filt_Vincul_UC_UO()
        {
            bool result = true;
            string wherAux = "";
            int marc = 0;
            // Cells with an empty OPC value are skipped before the cast to bool. When every row is
            // checked, no sector condition is added. When none is checked, the current row's
            // sector is used.
            for (int i = 0; i < listDetalhes.RowCount; i++)
                if (!listDetalhes.Rows[i].Cells["OPC"].Value.ToString().Equals(""))
                    if ((bool)listDetalhes.Rows[i].Cells["OPC"].Value)
                        marc++;
            // With 5 rows and 2 checked, the loop builds "RF.SETOR_SERVI = 'a' or RF.SETOR_SERVI =
            // 'b' or ", and Remove cuts the final 4 characters " or ".
            if (marc != listDetalhes.RowCount)
            {
                for (int i = 0; i < listDetalhes.RowCount; i++)
                    if (!listDetalhes.Rows[i].Cells["OPC"].Value.ToString().Equals(""))
                        if ((bool)listDetalhes.Rows[i].Cells["OPC"].Value)
                            wherAux += "RF.SETOR_SERVI = '" + listDetalhes.Rows[i].Cells[0].Value.ToString() + "' or ";
                if (marc == 0)
                    wherAux = "RF.SETOR_SERVI = '" + listDetalhes.CurrentRow.Cells[0].Value.ToString() + "'";
                else
                    wherAux = wherAux.Remove(wherAux.Length - 4);
            }

            //carrega uc
            string sql = "select UC.CODIG_CONTR, UC.DESCR_CONTR from RESUMO_FOLHA RF " +
            "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join UNID_CONTROLE UC on SEC.UNCON_SECRE = UC.CODIG_CONTR " +
            "where RF.CODIG_FOLHA = '" + folha.Chave.Value.ToString() + "'";
            if (!wherAux.Equals(""))
                sql += " and (" + wherAux + ")";
            sql += " group by UC.CODIG_CONTR, UC.DESCR_CONTR order by UC.CODIG_CONTR";
            DataSet ds;
            ArrayList al;
            // On the first call, the selection starts with every control unit of the folha. Later
            // calls start from the codes chosen before.
            if (FCodsUCs == null)
            {
                al = new ArrayList();
                ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                foreach (DataRow drw in ds.Tables[0].Rows)
                    al.Add(drw["CODIG_CONTR"].ToString());
                ds.Dispose();
                ds = null;
                FCodsUCs = new string[al.Count];
                al.CopyTo(FCodsUCs);
                al.Clear();
            }
            FCodsUCs = utils.getChavesByCh("Selecione as Unidades de Controle", FCodsUCs, sql, ref FDescrUCs);
            if (FDescrUCs.Equals(""))
                result = false;
            else
            {
                string filtUC = "";
                // Budget units are limited to the chosen control units. A null FCodsUCs adds no
                // unit condition.
                if (FCodsUCs != null)
                {
                    foreach (string chUC in FCodsUCs)
                        filtUC += "SEC.UNCON_SECRE = '" + chUC + "' or ";
                    filtUC = filtUC.Remove(filtUC.Length - 4);
                }
                sql = "select SEC.CODIG_SECRE, SEC.DESCR_SECRE from RESUMO_FOLHA RF " +
                    "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE " +
                    "where RF.CODIG_FOLHA = '" + folha.Chave.Value.ToString() + "'";
                if (!filtUC.Equals(""))
                    sql += " and (" + filtUC + ")";
                if (!wherAux.Equals(""))
                    sql += " and (" + wherAux + ")";
                sql += " group by SEC.CODIG_SECRE, SEC.DESCR_SECRE order by SEC.CODIG_SECRE";
                
                // FCodsUOs follows the same rule: it is filled from the query only while it is
                // null.
                if (FCodsUOs == null)
                {
                    al = new ArrayList();
                    ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                    foreach (DataRow drw in ds.Tables[0].Rows)
                        al.Add(drw["CODIG_SECRE"].ToString());
                    ds.Dispose();
                    ds = null;
                    FCodsUOs = new string[al.Count];
                    al.CopyTo(FCodsUOs);
                    al.Clear();
                }
                FCodsUOs = utils.getChavesByCh("Selecione as Unidades Orçamentárias", FCodsUOs, sql, ref FDescrUOs);
                if (FDescrUOs.Equals(""))
                    result = false;
            }
            if (result)
                TabControl1SelectedIndexChanged(null, null);
            return result;
        }
        /// <summary>
        /// Asks which kind of filter to use, preselecting the choice saved in CFG_GAV_PADR, runs it
        /// and returns FWherAux. clicOk reports whether it was confirmed, and filtAvanc is true
        /// only for the advanced option.
        /// </summary>
        public string getWherFiltrFolha(ref bool clicOk, ref bool filtAvanc)
        {
            string optFil = utils.getCfgExtra("CFG_GAV_PADR", -1, "1");
            clicOk = false;
            filtAvanc = false;
            frmOpcoes3 frm = new frmOpcoes3();
            frm.rbOpcao_1.Text = "Utilizar filtro simplificado";
            frm.rbOpcao_2.Text = "Assistente com filtro completo (todos os campos)";
            // Option 3 can be chosen only while rbDet_Setor is checked. If 3 was saved but is
            // disabled, option 2 is preselected instead.
            frm.rbOpcao_3.Enabled = rbDet_Setor.Checked;
            frm.rbOpcao_3.Text = "Filtrar apenas Unidades de Controles e Orçamentárias";
            if (optFil.Equals("2"))
                frm.rbOpcao_2.Checked = true;
            else if (optFil.Equals("3"))
                frm.rbOpcao_3.Checked = true;
            else
                frm.rbOpcao_1.Checked = true;
            if (!frm.rbOpcao_3.Enabled && frm.rbOpcao_3.Checked)
                frm.rbOpcao_2.Checked = true;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (frm.rbOpcao_1.Checked)
                {
                    frmFiltCons frmF = new frmFiltCons(true, false, "", "");
                    if (frmF.ShowDialog() == DialogResult.OK)
                    {
                        clicOk = true;
                        // The simple filter replaces FWherAux only when it returns text. An empty
                        // result keeps the earlier filter.
                        if (!frmF.SqlWher.Equals(""))
                            FWherAux = frmF.SqlWher;
                    }
                    frmF.Dispose();
                }
                else if (frm.rbOpcao_2.Checked)
                {
                    clicOk = ExeFiltAvancFol();
                    filtAvanc = true;
                    optFil = "2";
                }
                else if (frm.rbOpcao_3.Checked)
                {
                    clicOk = filt_Vincul_UC_UO();
                    optFil = "3";
                }
                carrWherAux(filtAvanc);
            }
            frm.Dispose();
            // The choice is saved even when the dialog is cancelled. Option 1 leaves optFil as it
            // was read, so choosing it does not change the stored value.
            utils.setCfgExtra("CFG_GAV_PADR", -1, optFil);
            return FWherAux;
        }
        #endregion
        #region eventClick
        /// <summary>
        /// When the user confirms, the filter is applied and FMudTela1 is set.
        /// </summary>
        void btnConfAuxRel_Click(object sender, EventArgs e)
        {
            bool clicOk = false;
            bool filtAvanc = false;
            getWherFiltrFolha(ref clicOk, ref filtAvanc);
            if (clicOk)
            {
                carrWherAux(filtAvanc);
                FMudTela1 = true;
            }
        }
        /// <summary>
        /// Deletes without recalculation. With doFixo false, removes the event's items and
        /// REFER_RESUMO rows from unlocked summaries (PENDE_SERVI '1') of the folha. With doFixo
        /// true, removes the event from all fixed events. The result reflects only the first
        /// delete.
        /// </summary>
        private bool exclEvtoFol(int chavEvto, bool doFixo)
        {
            bool exc = false;
            string sql = "";
            if (!doFixo)
            {
                sql = "delete from ITENS_RESUMO IT where IT.CODIG_EVENT = '" + chavEvto.ToString() + "' and IT.CODIG_RESUM in (select RF.CODIG_RESUM from RESUMO_FOLHA RF where RF.PENDE_SERVI = '1' and RF.CODIG_FOLHA = '" + folha.Chave.Value.ToString() + "')";
            }
            else
                sql = "delete from EVEN_FIXO EV where EV.CODIG_EVENT = '" + chavEvto.ToString() + "'";
            exc = folha.ExecBco.alterBD(sql);
            if (!doFixo) {
                sql = "delete from REFER_RESUMO REF where REF.CODIG_EVENT = '" + chavEvto.ToString() + "' and REF.CODIG_RESUM in (select RF.CODIG_RESUM from RESUMO_FOLHA RF where RF.PENDE_SERVI = '1' and RF.CODIG_FOLHA = '" + folha.Chave.Value.ToString() + "')";
                folha.ExecBco.alterBD(sql);
                TipoEvento tev = new TipoEvento();
                tev.Chave.Value = chavEvto;
                tev.setVlrObjChave();
                // For the 13th-parcel event (linked 41), the WEBCard accounts for the competence
                // are adjusted after the deletes.
                if (tev.EvtVinc.Value.ToString().Equals("41"))
                    Conta.ajustGeralLctFolCpt(folha.Compet.Value.ToString(), "Aguarde, atualizando as contas WEBCard...");
                tev = null;
            }
            return exc;
        }
        /// <summary>
        /// Deletes the chosen event from every employee in the folha without recalculation. It
        /// refuses when an Aplic flag matches the type rule or when ehPadrNoFixo flags the linked
        /// event. Each delete needs two confirmations, with No as the default button.
        /// </summary>
        void btnExcRegGeral_Click(object sender, EventArgs e)
        {
            TipoEvento tipEvB = new TipoEvento();
            tipEvB.Consultar("");
            int chTev = 0;
            int.TryParse(tipEvB.Chave.Value.ToString(), out chTev);
            if (chTev > 0) {
                bool foaB = false;
                // tpAux is "1" for events of type "V" and "2" for all others. Any of the five
                // Aplic fields equal to tpAux blocks the delete.
                string tpAux = "1";
                if (!tipEvB.Tipo.Value.Equals("V"))
                    tpAux = "2";
                if (tipEvB.AplicDecim.Value.ToString().Equals(tpAux) ||
                    tipEvB.AplicFeria.ToString().Equals(tpAux) ||
                    tipEvB.AplicINSS.Value.ToString().Equals(tpAux) ||
                    tipEvB.AplicIPM.Value.ToString().Equals(tpAux) ||
                    tipEvB.AplicIRRF.Value.ToString().Equals(tpAux))
                    foaB = true;
                if (!foaB)
                    foaB = ehPadrNoFixo(Funcoes.StrToInt(tipEvB.EvtVinc.Value.ToString()));
                if (!foaB)
                {
                    if (MessageBox.Show("Deseja mesmo excluir o evento: " + tipEvB.Nome.Value.ToString() + " de todos os funcionários?", "Nortiva Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        if (MessageBox.Show("Essa opção deletará o evento de todos os funcionários \ne não poderá mais desfazer. Confirma a deleção?", "Nortiva Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            if (exclEvtoFol(chTev, false))
                            {
                                // The fixed-event deletion is offered only when EVEN_FIXO still
                                // holds at least one row for this event.
                                DataSet ds = infoBD.ObjConexao.getDataSet("select count(CODIG_EVENT) as QTDE from EVEN_FIXO where CODIG_EVENT = '" + chTev.ToString() + "'", ref infoBD.Conn);
                                if (ds.Tables[0].Rows.Count > 0)
                                    if (Funcoes.StrToInt(ds.Tables[0].Rows[0][0].ToString()) > 0)
                                        if (MessageBox.Show("Exclusão do Evento na Folha concluída com sucesso.\nDeseja excluir esses eventos dos fixos também?", "Nortiva Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                            if (MessageBox.Show("Essa opção deletará esse evento do Fixo de todos os funcionários \ne não poderá mais desfazer. Confirma a deleção?", "Nortiva Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                                if (exclEvtoFol(chTev, true))
                                                    MessageBox.Show("Evento fixo excluído com sucesso!!!", "Nortiva Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                else
                                                    MessageBox.Show("Não houve alteração!!!", "Nortiva Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                ds.Dispose();
                            }
                            else
                                MessageBox.Show("Não houve alteração!!!", "Nortiva Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                }
                else
                    MessageBox.Show("Esse evento não poderá ser excluido sem a atualização simultânea!!!", "Nortiva Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            tipEvB = null;
        }
        void cbRelLiq2_Click(object sender, EventArgs e)
        {
            RGExibCPF.Visible = cbRelLiq2.Checked;
        }
        void btnLancEvtEmMassa_Click(object sender, EventArgs e)
        {
            frmLancEvtEmMassa frm = new frmLancEvtEmMassa(folha, false);
            frm.ShowDialog();
            frm.Dispose();
            frm = null;
            infoBD.frmPrin.addXMLMemor(getTitMatrFora(), "");
        }
        private void cbFuncPEvt_Click(object sender, EventArgs e)
        {
            gbTpImpRelCons.Visible = false;
        }
        /// <summary>
        /// Lists the folha items whose type (IT.TIPO_EVENT) differs from the type registered for
        /// the event (TP.TIPO_TIPEV), and returns true only when there are none. The wait indicator
        /// is closed in both branches.
        /// </summary>
        private bool checkListObrigat(bool comMSG)
        {
            string sql = "select RF.CODIG_VINCU, S.NOMES_SERVI, IT.CODIG_EVENT, TP.DESCR_TIPEV, IT.TIPO_EVENT, TP.TIPO_TIPEV " +
                "from RESUMO_FOLHA RF join ITENS_RESUMO IT on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                "where RF.CODIG_FOLHA = '" + folha.Chave.Value.ToString() + "' and IT.TIPO_EVENT <> TP.TIPO_TIPEV " +
                "group by RF.CODIG_VINCU, S.NOMES_SERVI, IT.CODIG_EVENT, TP.DESCR_TIPEV, IT.TIPO_EVENT, TP.TIPO_TIPEV order by S.NOMES_SERVI";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            DataTable dt = new DataTable();
            dt.Columns.Add("MATRICULA");
            dt.Columns.Add("NOME");
            dt.Columns.Add("OBSERVACAO");
            DataRow drt;
            bool semDiverg;
            foreach (DataRow drw in ds.Tables[0].Rows) {
                drt = dt.NewRow();
                drt["MATRICULA"] = drw["CODIG_VINCU"].ToString();
                drt["NOME"] = drw["NOMES_SERVI"].ToString();
                drt["OBSERVACAO"] = "O Evento " + drw["CODIG_EVENT"].ToString() + "-" +
                    drw["DESCR_TIPEV"].ToString() + " está como \"" + drw["TIPO_TIPEV"].ToString() +
                    "\" no cadastro e como \"" + drw["TIPO_EVENT"].ToString() + "\" na folha do servidor";
                dt.Rows.Add(drt);
            }
            ds.Dispose();
            ds = null;
            semDiverg = dt.Rows.Count == 0;
            if (semDiverg)
            {
                utils.finalParada();
                if (comMSG)
                    MessageBox.Show("O check-list não encontrou divergências!!!");
            }
            else
            {
                // Divergences go to CheckListObrigatorio.xls in the base temp folder, overwriting
                // any earlier file, and the file is then opened.
                string arqXls = getPathTemp("") + "\\CheckListObrigatorio.xls";
                ModelPers.getExcelTbl(dt, arqXls);
                utils.finalParada();
                if (comMSG)
                    MessageBox.Show("O check-list encontrou divergências listadas na planilha excel " + arqXls + ". Aguarde a abertura do arquivo!!!");
                utils.abreArquiv(arqXls);
            }
            dt.Dispose();
            dt = null;
            drt = null;
            return semDiverg;
        }
        #endregion
    }
}
