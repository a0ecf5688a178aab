/*
 * Runs the payroll print button. It first checks a lock flag and one configuration value, asks
 * whether to preview, and validates an optional folder for automatic PDF copies. It then derives
 * three strings from the form's controls: the report title TitRelat, the unit caption lblTitUnid
 * and the SQL filter wherPers. These strings and the base query from getSqlFolha feed a chain of
 * independent blocks, one per report checkbox, run top to bottom. Each block creates a fresh
 * RPMReport and RelFecham, and some blocks change SqlGeral, wherPers, TitRelat or Empresa for the
 * blocks after them. The guide block also turns the XML returned by impGuia into DataSets to
 * produce a CSV file, a PDF, a spreadsheet or a mail merge.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using comum;
using Componentes.SYRELIN.Bases;
using Folha;
using Folha.classes;
using Root.Reports;
using static comum.Funcoes;
using static Folha.classes.infoBD;

namespace Folha.forms
  {
    public partial class frmFolha : frmPadrao
      {
        /// <summary>
        /// Click handler of the print button. The dialogs, filter building and the two lookup
        /// queries run before any report block, so a click with no report checkbox ticked still
        /// validates the PDF folder and can still switch Empresa to another gestor unit.
        /// </summary>
        private void BtnImpRelClick(object sender, EventArgs e)

          {
            // With the lock flag set, the nested condition reduces to cbRelLiq || cbRelLiq2 ||
            // cbFolPgto || cbFuncPEvt, so those four reports are refused while the guide,
            // summaries and other reports pass through. This runs before the button is disabled,
            // so returning here leaves it enabled.
            if (frmPrincipal.FBloqFech)
                if (!(!cbRelLiq.Checked && !cbRelLiq2.Checked && !cbFolPgto.Checked) || cbFuncPEvt.Checked)
                  {
                    Funcao.msgErroSimpl("Sistema desconfigurado para esse procedimento! Favor entrar com contato com a Nortec Sistemas");
                    return;
                  }

            Configuracao auxConfg   = new Configuracao();
            auxConfg.Chave.Value = 1;
            auxConfg.setVlrObjChave();
            bool JtBuscCheck        = (auxConfg.JtSitDemais.Value).ToString().Equals("1");
            auxConfg = null;

            // For one specific employer CNPJ, a cleared JtSitDemais flag brings up a Yes/No
            // confirmation whose default button is No. Answering No ends the click before anything
            // is disabled or queried.
            if (Empresa.Cnpj.Equals("22980999000115") && !JtBuscCheck)
              {
                // NOTE: Chamado HD-17125 (v. 1.4.976)
                // Avisar que está assim e continuar se quiser
                if (MessageBox.Show("Foi alterada a configuração: \"Considerar apenas vínculos: Efetivo e demais\". Deseja continuar mesmo assim?",
                                    "Nortec Sistemas",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button2)
                      == DialogResult.No)
                    return;
              }


            // dirImpReport is passed to every RPMReport built below. It becomes true when the user
            // answers No to the preview question.
            bool dirImpReport          = false;
            DialogResult chbx_prevVisu = MessageBox.Show("Deseja visualizar a impressão?",
                                                  "Nortec Sistemas",
                                                  MessageBoxButtons.YesNoCancel,
                                                  MessageBoxIcon.Question);

            // DirSalvAutom is cleared first, so a folder set on an earlier click is not reused
            // when the box is now blank. A non-blank entry must name an existing directory.
            // Otherwise an error is shown, focus moves to the box and the click ends.
            frmVisReport.DirSalvAutom  = "";
            if (!edtDirPDF.Text.Trim().Equals(""))
              {
                if (Directory.Exists(edtDirPDF.Text.Trim()))
                    frmVisReport.DirSalvAutom = edtDirPDF.Text.Trim();
                else
                  {
                    MessageBox.Show("Diretório para cópia automática em PDF inválido!!!",
                                    "Nortec Sistemas",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    edtDirPDF.Focus();
                    return;
                  }

              }


            // Cancel is acted on only here, after the folder check, so an invalid folder still
            // shows its error even when the user chose Cancel.
            if (chbx_prevVisu == DialogResult.Cancel)
                return;

            dirImpReport = chbx_prevVisu == DialogResult.No;
            string CNPJGestor = Empresa.Cnpj;
            string NomeEmpr   = Empresa.Nome;

            // Unless the legal nature code is 1066, a typed control unit code is handed to
            // ajustOrdFolha. This happens before getSqlFolha and getOrdByFolha are first called.
            if (!Empresa.NatJurid.Trim().Equals("1066"))
                if (!edtCodUCImp.Text.Equals(""))
                  {
                    ajustOrdFolha(edtCodUCImp.Text);
                  }

            // SitFuncFiltro keeps -1 when no branch picks a single situation. The filter branches
            // set it to a setor code between 1 and 6, and the setor query further down can
            // overwrite it when exactly one SETOR_SERVI remains. The guide block passes it to
            // impGuia and uses it for the situation label.
            int SitFuncFiltro   = -1;
            // Disabled here so a second click cannot start another run while dialogs are open. The
            // guide's two early exits and the last line of the method enable it again.
            btnImpRel.Enabled   = false;

            // GerDPLRAIS is true for folha type 3. It is forwarded to impFolha, impGuia,
            // GPS.setCompDTGPS and the section, secretaria and general summary reports.
            bool GerDPLRAIS     = folha.Tipo.Value.ToString().Equals("3");

            RelFecham RelFecham;
            // SqlGeral is the shared select that every listing extends with wherPers and an
            // order-by. The bank-filter branch and the bank-listing block below rewrite it in
            // place, and later blocks see the rewritten text.
            string SqlGeral     = getSqlFolha();
            string wherPers;

            // The title starts with the folha title. Unless SubTipo is 1, the competence follows
            // with a slash inserted after its second character, so a six-digit mmyyyy value is
            // shown as mm/yyyy.
            string TitRelat     = folha.Titulo.Value.ToString();
            if (!folha.SubTipo.Value.ToString().Equals("1"))
              TitRelat += " - " + folha.Compet.Value.ToString().Insert(2, "/");

            // Default unit caption. Later branches append to it or replace it, and the last
            // assignment wins: FDescrUCs and the personalised title both overwrite anything set
            // before them.
            string lblTitUnid   = "Unidade: " + edtDescUCImp.Text;
            if (edtCodUCImp.Text.Trim().Equals(""))
                lblTitUnid      = "Unidade: TODAS";

            RPMReport newReport;
            int qtdUc           = 0;
            bool RelPersonaliz  = false;
            bool marcAll        = false;

            // Counts the rows of listDetalhes whose OPC cell is ticked. A cell whose text is empty
            // counts as unticked; any other value is cast to bool. Two or more ticked rows with
            // detail by UC switch the caption prefix to 'Unidades: '.
            for (int i = 0; i < listDetalhes.RowCount; i++)
              {
                marcAll = false;
                if (!listDetalhes.Rows[i].Cells["OPC"].Value.ToString().Equals(""))
                    marcAll = (bool)listDetalhes.Rows[i].Cells["OPC"].Value;

                if (marcAll) qtdUc++;
              }

            // NOTE: Ajuste feito para pegar mais de uma unidade selecionada
            if (qtdUc > 1 && rbDet_UC.Checked) lblTitUnid = "Unidades: ";
            if (rbDet_Setor.Checked) filt_Vincul_UC_UO();

            // A non-blank result from getWherPers(true) selects the personalised path. A blank
            // result falls through to the else branch, which builds the filter from the radio
            // buttons and check boxes.
            wherPers = getWherPers(true);

            // When FDescrUCs holds text, it replaces the caption, including the plural prefix
            // chosen above.
            if (!FDescrUCs.Equals("")) lblTitUnid = "Unidade: " + FDescrUCs;

            // Personalised path: the title gets ' - PERSONALIZADO'. The caption becomes FTitFiltro
            // or, when that is empty, a title the user types. With the guide checkbox ticked, the
            // caption is blanked instead. RelPersonaliz goes to every RelFecham below, and
            // impFolha receives its negation.
            if (!wherPers.Trim().Equals(""))
              {
                TitRelat += " - PERSONALIZADO";

                // NOTE: Só para Tipos de GPS diferente dos do tipo marcado abaixo essa função é chamada
                if (!cbGuiaInss.Checked)
                  {
                    if (FTitFiltro.Equals(""))
                        lblTitUnid = classes.utils.inputQuery("Informe um título para o relatório", "RELATORIO PERSONALIZADO", false);
                    else
                        lblTitUnid = FTitFiltro;
                  }
                else
                    lblTitUnid = "";

                RelPersonaliz = true;
              }
            else
              {
                // Filter path driven by chBxUtFilPagIn. 'where ' is prefixed to
                // getWherResPers(true), and the bank, account and situation conditions are
                // appended after it with ' and '. So getWherResPers must return bare conditions,
                // without a 'where' of its own.
                if (chBxUtFilPagIn.Checked)
                  {
                    wherPers = "where " + getWherResPers(true);

                    // With detail by setor, this looks up the distinct gestor units the filter
                    // reaches. If exactly one comes back and its CNPJ differs from Empresa's,
                    // Empresa.Cnpj and Empresa.Nome are switched to it; zero or several units
                    // leave Empresa as it is. The switch is not undone in this method, so the
                    // guide header below uses the new name.
                    if (rbDet_Setor.Checked)
                      {
                        DataSet DsRet = ObjConexao.getDataSet("select UG.CNPJ_UNGES, UG.DESCR_UNGES " +
                                                              "  from ITENS_RESUMO IT " +
                                                              "  join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                                                              "  join SECRETARIA  SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE" +
                                                              "  join UN_GESTORA   UG on SEC.GESTO_SECRE = UG.CODIG_UNGES" +
                                                              "  join FOLHA         F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                                                              wherPers + " group by UG.CNPJ_UNGES, UG.DESCR_UNGES", ref Conn);
                        if (DsRet.Tables[0].Rows.Count == 1)
                            if (!Empresa.Cnpj.Equals(DsRet.Tables[0].Rows[0]["CNPJ_UNGES"].ToString()))
                              {
                                Empresa.Cnpj = DsRet.Tables[0].Rows[0]["CNPJ_UNGES"].ToString();
                                Empresa.Nome = DsRet.Tables[0].Rows[0]["DESCR_UNGES"].ToString();
                              }
                        DsRet.Dispose();
                      }

                    // Caption suffix: FSelecao when it is set and detail is not by setor.
                    // Otherwise, when detail is neither by UC nor by setor, the second cell of the
                    // grid's current row is appended after ' - '.
                    if (!FSelecao.Equals("") && !rbDet_Setor.Checked)
                        lblTitUnid += FSelecao;
                    else if (!rbDet_UC.Checked && !rbDet_Setor.Checked)
                        lblTitUnid += " - " + listDetalhes.CurrentRow.Cells[1].Value.ToString();

                    // Bank filter, applied when a bank code is entered and 'with account' is
                    // selected. For folha status 2 without ChBxBuscCadast, it tests the bank
                    // stored on RESUMO_FOLHA. Otherwise it tests SERVIDOR and SERVI_VINCU_EX,
                    // where a SERVI_VINCU_EX bank takes precedence. A row passes if SERVIDOR has
                    // the bank and SERVI_VINCU_EX has none, or if SERVI_VINCU_EX has the bank.
                    if (!edtCodBco.Text.Trim().Equals("") && rbExFc_CCta.Checked)
                      {
                        // NOTE: Ajuste para pegar na tabela RESUMO_FOLHA o banco se o relatório for da situação 'Todas'!!!
                        if ((folha.Status.Value.ToString().Equals("2")) && (!ChBxBuscCadast.Checked))
                            wherPers += " and RF.BANCO_SERVI = '" + edtCodBco.Text.Replace("'", "''") + "'";
                        else
                          {

                            // NOTE: Remendo feito para o relatório de Lote Bancário buscar na tabela servidor as informações caso informe a conta no servidor ou vínculo.
                            SqlGeral = SqlGeral.Replace("join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU",
                                                        "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX");
                            // This condition uses the SVEX alias, which exists only because of the
                            // Replace just above. That Replace does nothing unless getSqlFolha's
                            // text contains the exact join string, spacing included, so the two
                            // must be kept in sync.
                            wherPers += " and ((S.BANCO_SERVI = '" + edtCodBco.Text.Replace("'", "''") + "' and SVEX.BANCO_SERVI is null) or (SVEX.BANCO_SERVI = '" + edtCodBco.Text.Replace("'", "''") + "'))";
                          }

                        lblTitUnid += " - Banco: " + edtDescBco.Text;
                      }


                    // Account presence filter: 'with account' requires a non-null bank, and
                    // 'without account' accepts a null or empty one. The same status-2 rule as the
                    // bank filter decides whether RESUMO_FOLHA or SERVIDOR is tested.
                    if (rbExFc_CCta.Checked)
                      {
                        // NOTE: Ajuste para pegar na tabela RESUMO_FOLHA o banco se o relatório for da situação 'Todas'!!!
                        lblTitUnid += " - Func. com Conta";
                        if ((folha.Status.Value.ToString().Equals("2")) && (!ChBxBuscCadast.Checked))
                            wherPers += " and not RF.BANCO_SERVI is null";
                        else
                            wherPers += " and not S.BANCO_SERVI is null";
                      }
                    else if (rbExFc_SCta.Checked)
                      {
                        // NOTE: Ajuste para pegar na tabela RESUMO_FOLHA o banco se o relatório for da situação 'Todas'!!!
                        lblTitUnid += " - Func. sem Conta";
                        if ((folha.Status.Value.ToString().Equals("2")) && (!ChBxBuscCadast.Checked))
                            wherPers += " and (RF.BANCO_SERVI = '' or RF.BANCO_SERVI is null)";
                        else
                            wherPers += " and (S.BANCO_SERVI = '' or S.BANCO_SERVI is null)";
                      }


                    if (rbSit_Todos.Checked)
                      {
                        if (lblExibFilImpr.Visible)
                            TitRelat += " (" + lblExibFilImpr.Text + ")";
                        else
                            TitRelat += " - TODOS";
                      }

                    else if (rbSit_Efet.Checked)
                        TitRelat += " - CONCURSADOS";

                    else if (JtBuscCheck)
                            TitRelat += " - CONTRATADOS";

                    if (!rbSit_Todos.Checked)
                      {
                        if (rbSit_Efet.Checked)
                          {
                            wherPers += " and RF.SETOR_SERVI = 2";
                            SitFuncFiltro = 2;
                          }

                        if (JtBuscCheck)
                          {
                            if (!rbSit_Efet.Checked)
                              {
                                wherPers += " and RF.SETOR_SERVI <> 2";
                                SitFuncFiltro = 3;
                              }
                          }
                        else
                          {
                            // For example, rbSit_Comis appends ' and RF.SETOR_SERVI = 4', adds ' -
                            // COMISSIONADOS' to the title and sets SitFuncFiltro to 4, which the
                            // guide later prints as COMISSIONADOS.
                            if (rbSit_AgPol.Checked)
                              { wherPers += " and RF.SETOR_SERVI in (1, 7)"; TitRelat += " - AG. POLITICO";   SitFuncFiltro = 1; }

                            else if (rbSit_Comis.Checked)
                              { wherPers += " and RF.SETOR_SERVI = 4"; TitRelat += " - COMISSIONADOS";        SitFuncFiltro = 4; }

                            else if (rbSit_Contr.Checked)
                              { wherPers += " and RF.SETOR_SERVI = 3"; TitRelat += " - CONTRATADOS";          SitFuncFiltro = 3; }

                            else if (rbSit_Inat.Checked)
                              { wherPers += " and RF.SETOR_SERVI = 5"; TitRelat += " - INATIVOS";             SitFuncFiltro = 5; }

                            else if (rbSit_Pens.Checked)
                              { wherPers += " and RF.SETOR_SERVI = 6"; TitRelat += " - PENSIONISTAS";         SitFuncFiltro = 6; }
                          }
                      }
                  }

                else
                  {
                    // Default path: the filter starts from the folha key and, if a control unit
                    // code is typed, limits secretarias to that unit. The bank test here reads
                    // SERVIDOR directly, without the SERVI_VINCU_EX precedence used in the branch
                    // above.
                    wherPers = "where RF.CODIG_FOLHA = '" + folha.Chave.Value + "'";
                    if (!edtCodUCImp.Text.Trim().Equals(""))
                        wherPers += " and SEC.UNCON_SECRE = '" + edtCodUCImp.Text.Replace("'", "''") + "'";

                    if (!edtCodBco.Text.Trim().Equals("") && rbExFc_CCta.Checked)
                      {
                        // NOTE: Ajuste para pegar na tabela RESUMO_FOLHA o banco se o relatório for da situação 'Todas'!!!
                        if (folha.Status.Value.ToString().Equals("2") && !ChBxBuscCadast.Checked)
                            wherPers += " and RF.BANCO_SERVI = '" + edtCodBco.Text.Replace("'", "''") + "'";
                        else
                            wherPers += " and S.BANCO_SERVI = '" + edtCodBco.Text.Replace("'", "''") + "'";

                        lblTitUnid += " - Banco: " + edtDescBco.Text;
                      }

                    if (rbExFc_CCta.Checked)
                      {
                        // NOTE: Ajuste para pegar na tabela RESUMO_FOLHA o banco se o relatório for da situação 'Todas'!!!
                        lblTitUnid += " - Func. com Conta";
                        if (folha.Status.Value.ToString().Equals("2") && !ChBxBuscCadast.Checked)
                            wherPers += " and not RF.BANCO_SERVI is null";
                        else
                            wherPers += " and not S.BANCO_SERVI is null";
                      }

                    else if (rbExFc_SCta.Checked)
                      {
                        // NOTE: Ajuste para pegar na tabela RESUMO_FOLHA o banco se o relatório for da situação 'Todas'!!!
                        lblTitUnid += " - Func. sem Conta";
                        if (folha.Status.Value.ToString().Equals("2") && !ChBxBuscCadast.Checked)
                            wherPers += " and (RF.BANCO_SERVI = '' or RF.BANCO_SERVI is null)";
                        else
                            wherPers += " and (S.BANCO_SERVI = '' or S.BANCO_SERVI is null)";
                      }

                    if (rbSit_Todos.Checked) TitRelat += " - TODOS";
                    else if (rbSit_Efet.Checked) TitRelat += " - CONCURSADOS";

                    if (!rbSit_Todos.Checked)
                      {
                        if (rbSit_Efet.Checked)
                          {
                            wherPers += " and RF.SETOR_SERVI = 2";
                            SitFuncFiltro = 2;
                          }

                        if (JtBuscCheck)
                          {
                            if (!rbSit_Efet.Checked)
                              {
                                wherPers += " and RF.SETOR_SERVI <> 2";
                                TitRelat += " - CONTRATADOS";
                                SitFuncFiltro = 3;
                              }
                          }
                        else
                          {
                            if (rbSit_AgPol.Checked)
                              { wherPers += " and RF.SETOR_SERVI in (1, 7)"; TitRelat += " - AG. POLITICO";   SitFuncFiltro = 1; }
                            else if (rbSit_Comis.Checked)
                              { wherPers += " and RF.SETOR_SERVI = 4"; TitRelat += " - COMISSIONADOS";        SitFuncFiltro = 4; }
                            else if (rbSit_Contr.Checked)
                              { wherPers += " and RF.SETOR_SERVI = 3"; TitRelat += " - CONTRATADOS";          SitFuncFiltro = 3; }
                            else if (rbSit_Inat.Checked)
                              { wherPers += " and RF.SETOR_SERVI = 5"; TitRelat += " - INATIVOS";             SitFuncFiltro = 5; }
                            else if (rbSit_Pens.Checked)
                              { wherPers += " and RF.SETOR_SERVI = 6"; TitRelat += " - PENSIONISTAS";         SitFuncFiltro = 6; }
                          }
                      }
                  }
              }

            // ajustEmpPorUC receives the finished filter once both branches are done and before
            // the institution, setor and report queries below run.
            ajustEmpPorUC(wherPers);


            // For employers flagged EhMultESoc, this collects the distinct CODIG_INSTI values the
            // filter reaches. This query already carries the SERVI_VINCU_EX left join, so a filter
            // on the SVEX alias resolves here.
            if (Empresa.EhMultESoc)
              {
                string SqlInst   = "select UG.CODIG_INSTI" +
                                   "  from ITENS_RESUMO IT" +
                                   "  join TIPO_EVENTO TP   on IT.CODIG_EVENT = TP.CODIG_TIPEV" +
                                   "  join RESUMO_FOLHA RF  on IT.CODIG_RESUM = RF.CODIG_RESUM" +
                                   "  join FOLHA         F  on RF.CODIG_FOLHA = F.CODIG_FOLHA" +
                                   "  join CARGO        FC  on RF.FUNCA_SERVI = FC.CODIG_CARGO" +
                                   "  join SERVI_VINCU  SV  on RF.CODIG_VINCU = SV.CODIG_VINCU" +
                                   "  left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX" +
                                   "  join SERVIDOR      S  on SV.CODIG_SERVI = S.CODIG_SERVI" +
                                   "  join SECRETARIA  SEC  on RF.EMPRE_SERVI = SEC.CODIG_SECRE" +
                                   "  join UN_GESTORA   UG  on SEC.GESTO_SECRE = UG.CODIG_UNGES" +
                                   "  join SETOR        ST  on RF.SETOR_SERVI = ST.CODIG_SETOR" +
                                   "  join SECAO        SC  on RF.SECAO_SERVI = SC.CODIG_SECAO " +
                                    wherPers +
                                   "  group by UG.CODIG_INSTI";

                DataSet DsRet     = ObjConexao.getDataSet(SqlInst, ref Conn);
                string CodigInsti = "";
                foreach (DataRow dsrow in DsRet.Tables[0].Rows)
                    CodigInsti   += dsrow[0] + "|";

                // Joins the codes with '|', so rows 4 and 7 give '4|7'. Remove drops the trailing
                // separator. With no rows, the string stays empty and Remove is skipped, which
                // avoids Remove(-1). The result is stored in the main form's CHAVE_MULTINST
                // variable.
                if (CodigInsti.Length > 0)
                    CodigInsti    = CodigInsti.Remove(CodigInsti.Length - 1);
                DsRet.Dispose();
                infoBD.frmPrin.setVlrVar("CHAVE_MULTINST", CodigInsti);
              }


            if (!rbSit_Todos.Visible || taFiltrado())
              {
                // This query has no SERVI_VINCU_EX join of its own, so the join is added by
                // Replace whenever the filter mentions the SVEX alias. The replaced text must
                // match the join written here, spacing included.
                string SqlSetores   = "select RF.SETOR_SERVI" +
                                      "  from ITENS_RESUMO IT" +
                                      "  join TIPO_EVENTO TP   on IT.CODIG_EVENT = TP.CODIG_TIPEV" +
                                      "  join RESUMO_FOLHA RF  on IT.CODIG_RESUM = RF.CODIG_RESUM" +
                                      "  join FOLHA         F  on RF.CODIG_FOLHA = F.CODIG_FOLHA" +
                                      "  join CARGO        FC  on RF.FUNCA_SERVI = FC.CODIG_CARGO" +
                                      "  join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU" +
                                      "  join CARGO         C  on SV.FUNCA_SERVI = C.CODIG_CARGO" +
                                      "  join SERVIDOR      S  on SV.CODIG_SERVI = S.CODIG_SERVI" +
                                      "  join SECRETARIA  SEC  on RF.EMPRE_SERVI = SEC.CODIG_SECRE" +
                                      "  join SECAO        SC  on RF.SECAO_SERVI = SC.CODIG_SECAO" +
                                      "  join SETOR        ST  on RF.SETOR_SERVI = ST.CODIG_SETOR " +
                                      wherPers + " group by RF.SETOR_SERVI";

                // NOTE: Remendo feito para o relatório de Lote Bancário buscar na tabela servidor as informações caso informe a conta no servidor ou vínculo.
                if (wherPers.Contains("SVEX."))
                    SqlSetores = SqlSetores.Replace("join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU",
                                                    "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX");

                DataSet DsRet       = ObjConexao.getDataSet(SqlSetores, ref Conn);
                if (DsRet.Tables[0].Rows.Count == 1)
                    SitFuncFiltro   = StrToIntDef(DsRet.Tables[0].Rows[0][0].ToString(), 0);

                DsRet.Dispose();
              }


            //gera o relatorio...
            if (cbRelLiq.Checked)
              {
                // Each report block below creates a new RPMReport with the same print mode and
                // ordering fields. It then binds a RelFecham to that report, the competence and
                // the folha key converted with StrToInt, and copies the personalised flag.
                newReport                = new RPMReport("", dirImpReport);
                newReport.OrdConfer      = FOrdConfer;
                newReport.OrdFechFol     = FOrdFechFol;
                // Three title lines: the title, the caption followed by the report label between
                // the marker text shared with the other listings, and an empty third line. The
                // guide block passes only two lines.
                newReport.LinTitulo      = new string[3] { TitRelat, lblTitUnid + "RPMCF40-L|Relatorio LiquidoRPMCF39-R|", "" };
                RelFecham                = new RelFecham(newReport, folha.Compet.Value.ToString(), StrToInt(folha.Chave.Value.ToString()));
                RelFecham.EhPerson       = RelPersonaliz;

                // impRelLiqui gets the base select, the filter and getOrdByFolha's order. The
                // literals false, '2' and true sit where the bank listing passes OrdByBanco, TpRel
                // and ExibFuncSemCtr.
                RelFecham.impRelLiqui(SqlGeral + " " + wherPers + " order by " + getOrdByFolha(), false, "2", true);
              }


            if (cbRelLiq2.Checked)
              {
                // Bank listing, printed only when the options dialog returns OK; either option
                // sets OrdByBanco, and Cancel prints nothing. Option 1 orders by servant name then
                // link and passes ExibFuncSemCtr false. Option 2 keeps the folha order.
                bool OrdByBanco        = false;
                bool ExibFuncSemCtr    = true;
                string TpRelLiqReq     = " order by " + getOrdByFolha();

                frmOpcoes frmOpcoes    = new frmOpcoes();
                frmOpcoes.rbOpcao_1.Text = "Relatório para Banco em Ordem Alfabética";
                frmOpcoes.rbOpcao_2.Text = "Relatório por Ordem de Fechamento Contábil";

                if (frmOpcoes.ShowDialog() == DialogResult.OK)
                  {
                    if (frmOpcoes.rbOpcao_1.Checked) {
                      TpRelLiqReq       = " order by S.NOMES_SERVI, RF.CODIG_VINCU";
                      ExibFuncSemCtr    = false;
                    }
                    OrdByBanco          = true;
                  }

                frmOpcoes.Dispose();
                if (OrdByBanco)
                  {
                    newReport                   = new RPMReport("", dirImpReport);
                    newReport.OrdConfer         = FOrdConfer;
                    newReport.OrdFechFol        = FOrdFechFol;
                    newReport.LinTitulo         = new string[3] { TitRelat, lblTitUnid + "RPMCF40-L|Relatorio para BancoRPMCF39-R|", "" };
                    RelFecham                   = new RelFecham(newReport, folha.Compet.Value.ToString(), StrToInt(folha.Chave.Value.ToString()));
                    RelFecham.EhPerson          = RelPersonaliz;

                    // Bank, agency and account columns are inserted just before the first
                    // lowercase 'from'; the -1 places them before the space that precedes it.
                    // SERVIDOR's columns are used for status 1 or with ChBxBuscCadast, and
                    // RESUMO_FOLHA's otherwise. SqlGeral keeps these extra columns for the reports
                    // that follow in this click.
                    if (folha.Status.Value.ToString().Equals("1") || ChBxBuscCadast.Checked)
                        SqlGeral           = SqlGeral.Insert(SqlGeral.IndexOf("from") - 1, ", S.BANCO_SERVI, S.AGENC_SERVI, S.CONTA_SERVI");
                    else
                        SqlGeral           = SqlGeral.Insert(SqlGeral.IndexOf("from") - 1, ", RF.BANCO_SERVI, RF.AGENC_SERVI, RF.CONTA_SERVI");


                    // TpRel is '3' for CPF with account. It is '2' for CPF alone, or for 'without
                    // account' when FWherAux is not empty, because && binds before ||. Otherwise
                    // it is '1'.
                    string TpRel       = "1";
                    if      ( rbExb_CPF_Cta.Checked)
                        TpRel          = "3";
                    else if (rbExFc_SCta.Checked && !FWherAux.Equals("") || rbExb_CPF.Checked)
                        TpRel = "2";

                    RelFecham.impRelLiqui(SqlGeral + " " + wherPers + TpRelLiqReq, OrdByBanco, TpRel, ExibFuncSemCtr);
                  }
              }


            // Payment sheet. With rbComHE_Nao, events whose EVVIN_TIPEV is 12 or 13 are excluded;
            // these are the same events cbFuncHorExt's block selects. The flags passed are
            // !RelPersonaliz, true, the file option, GerDPLRAIS and the CPF option.
            if (cbFolPgto.Checked)
              {
                newReport                = new RPMReport("", dirImpReport);
                newReport.OrdConfer      = FOrdConfer;
                newReport.OrdFechFol     = FOrdFechFol;
                newReport.LinTitulo      = new string[3] { TitRelat, lblTitUnid, "" };
                RelFecham                = new RelFecham(newReport, folha.Compet.Value.ToString(), StrToInt(folha.Chave.Value.ToString()));
                RelFecham.EhPerson       = RelPersonaliz;

                if (rbComHE_Nao.Checked)
                    RelFecham.impFolha(SqlGeral + " " + wherPers + " and TP.EVVIN_TIPEV not in (12, 13) order by " + getOrdByFolha(),
                                       !RelPersonaliz,
                                       true,
                                       rbFolArq_Sim.Checked,
                                       GerDPLRAIS,
                                       rbFolCPF_Sim.Checked);
                else
                    RelFecham.impFolha(SqlGeral + " " + wherPers + " order by " + getOrdByFolha(),
                                       !RelPersonaliz,
                                       true,
                                       rbFolArq_Sim.Checked,
                                       GerDPLRAIS,
                                       rbFolCPF_Sim.Checked);
            }


            // Per-event listing. frmListEvent receives a distinct-event query over the same
            // filter, including the SERVI_VINCU_EX join so an SVEX bank condition resolves. The
            // chosen codes come back as text that is placed inside 'in (...)'.
            if (cbFuncPEvt.Checked)
              {
                newReport                = new RPMReport("", dirImpReport);
                newReport.OrdConfer      = FOrdConfer;
                newReport.OrdFechFol     = FOrdFechFol;
                newReport.LinTitulo      = new string[3] { TitRelat, lblTitUnid + "RPMCF40-L|Relatorio de EventosRPMCF39-R|", "" };
                RelFecham                = new RelFecham(newReport, folha.Compet.Value.ToString(), StrToInt(folha.Chave.Value.ToString()));
                RelFecham.EhPerson       = RelPersonaliz;

                frmListEvent frmListEvent = new frmListEvent("select TP.CODIG_TIPEV, TP.DESCR_TIPEV" +
                                                             "  from ITENS_RESUMO IT" +
                                                             "  join TIPO_EVENTO TP  on IT.CODIG_EVENT = TP.CODIG_TIPEV" +
                                                             "  join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM" +
                                                             "  join CARGO        FC on RF.FUNCA_SERVI = FC.CODIG_CARGO" +
                                                             "  join SERVI_VINCU  SV on RF.CODIG_VINCU = SV.CODIG_VINCU" +
                                                             "  join SERVIDOR      S on SV.CODIG_SERVI = S.CODIG_SERVI" +
                                                             "  join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE" +
                                                             "  join SECAO        SC on RF.SECAO_SERVI = SC.CODIG_SECAO  " +
                                                             "  left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX " +
                                                              wherPers + " group by TP.CODIG_TIPEV, TP.DESCR_TIPEV order by TP.CODIG_TIPEV", "", false);

                string ListaEventos = frmListEvent.getEvtos();
                frmListEvent.Dispose();
                // An empty selection or the literal text CANCELOU skips the report. With
                // TpImpCposConf, Conferencia.consCpoConf receives both the full query and the bare
                // filter with the event list. Otherwise impRelEvto prints the rows ordered by
                // event, then servant name.
                if (!ListaEventos.Trim().Equals("") && !ListaEventos.Trim().Equals("CANCELOU"))
                  {
                    if (TpImpCposConf.Checked)
                      {
                        Conferencia objConfer = new Conferencia();
                        objConfer.consCpoConf(SqlGeral + " " + wherPers + " and TP.CODIG_TIPEV in (" + ListaEventos + ")",
                                              wherPers + " and TP.CODIG_TIPEV in (" + ListaEventos + ")",
                                              null);
                        objConfer = null;
                      }
                    else
                        RelFecham.impRelEvto(SqlGeral + " " + wherPers + " and TP.CODIG_TIPEV in (" + ListaEventos + ") order by IT.CODIG_EVENT, S.NOMES_SERVI");
                  }
              }


            // Guide block. Without FTemIPM, bloqGuia(true) can stop the click here. This return
            // re-enables the button first and skips every report block after this one.
            if (cbGuiaInss.Checked)
              {
                if (!FTemIPM)
                    if (bloqGuia(true))
                      {
                        btnImpRel.Enabled = true;
                        return;
                      }

                newReport                = new RPMReport("", dirImpReport);
                newReport.OrdConfer      = FOrdConfer;
                newReport.OrdFechFol     = FOrdFechFol;
                newReport.LinTitulo      = new string[2] { TitRelat, lblTitUnid };
                RelFecham                = new RelFecham(newReport, folha.Compet.Value.ToString(), StrToInt(folha.Chave.Value.ToString()));
                RelFecham.EhPerson       = RelPersonaliz;

                // wherPers is copied so the PASEP condition, added when rbSoPasep_Sim is chosen,
                // applies to the guide queries. The condition is removed again at the end of the
                // block, before the later reports run.
                string wherPersGuia = wherPers;
                if (rbSoPasep_Sim.Checked)
                    wherPers += " and not S.PASEP_SERVI is null";

                string SqlGuia;
                // SqlGuia sums IT.VALOR_EVENT by event link type, the two APLIC flags, event type
                // and RF.TPPRE_RESUM, plus one grouping key exposed as CODIGO and DESCRICAO.
                // TpAgrupGuia tells impGuia which key is used: '1' secretaria, '3' secao, '2'
                // control unit. Only the control unit branch adds the UNID_CONTROLE join.
                string TpAgrupGuia       = "1";
                if (rbOpcGuiaSecre.Checked)
                    SqlGuia              = "select TP.EVVIN_TIPEV, TP.APLIC_PREVI, TP.APLIC_IPMA, IT.TIPO_EVENT, RF.TPPRE_RESUM, RF.EMPRE_SERVI as CODIGO, SEC.DESCR_SECRE as DESCRICAO, sum(IT.VALOR_EVENT) as TOTAL" +
                                           "  from ITENS_RESUMO IT" +
                                           "  join TIPO_EVENTO TP  on IT.CODIG_EVENT = TP.CODIG_TIPEV" +
                                           "  join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM" +
                                           "  join CARGO        FC on RF.FUNCA_SERVI = FC.CODIG_CARGO" +
                                           "  join SERVI_VINCU  SV on RF.CODIG_VINCU = SV.CODIG_VINCU" +
                                           "  join SERVIDOR      S on SV.CODIG_SERVI = S.CODIG_SERVI" +
                                           "  join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE" +
                                           "  join SECAO        SC on RF.SECAO_SERVI = SC.CODIG_SECAO " +
                                           "  left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX " +
                                           wherPers +
                                           " group by TP.EVVIN_TIPEV, TP.APLIC_PREVI, TP.APLIC_IPMA, IT.TIPO_EVENT, RF.TPPRE_RESUM, RF.EMPRE_SERVI, SEC.DESCR_SECRE" +
                                           " order by RF.EMPRE_SERVI";
                else if (rbOpcGuiaSecao.Checked)
                  {
                    SqlGuia              = "select TP.EVVIN_TIPEV, TP.APLIC_PREVI, TP.APLIC_IPMA, IT.TIPO_EVENT, RF.TPPRE_RESUM, RF.SECAO_SERVI as CODIGO, SC.DESCR_SECAO as DESCRICAO, sum(IT.VALOR_EVENT) as TOTAL" +
                                           "  from ITENS_RESUMO IT" +
                                           "  join TIPO_EVENTO TP  on IT.CODIG_EVENT = TP.CODIG_TIPEV" +
                                           "  join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM" +
                                           "  join CARGO        FC on RF.FUNCA_SERVI = FC.CODIG_CARGO" +
                                           "  join SERVI_VINCU  SV on RF.CODIG_VINCU = SV.CODIG_VINCU" +
                                           "  join SERVIDOR      S on SV.CODIG_SERVI = S.CODIG_SERVI" +
                                           "  join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE" +
                                           "  join SECAO        SC on RF.SECAO_SERVI = SC.CODIG_SECAO " +
                                           "  left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX " +
                                           wherPers +
                                           " group by TP.EVVIN_TIPEV, TP.APLIC_PREVI, TP.APLIC_IPMA, IT.TIPO_EVENT, RF.TPPRE_RESUM, RF.SECAO_SERVI, SC.DESCR_SECAO" +
                                           " order by RF.SECAO_SERVI";
                    TpAgrupGuia          = "3";
                  }
                else
                  {
                    SqlGuia              = "select TP.EVVIN_TIPEV, TP.APLIC_PREVI, TP.APLIC_IPMA, IT.TIPO_EVENT, RF.TPPRE_RESUM, SEC.UNCON_SECRE as CODIGO, UC.DESCR_CONTR as DESCRICAO, sum(IT.VALOR_EVENT) as TOTAL" +
                                           "  from ITENS_RESUMO IT" +
                                           "  join TIPO_EVENTO TP  on IT.CODIG_EVENT = TP.CODIG_TIPEV" +
                                           "  join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM" +
                                           "  join CARGO        FC on RF.FUNCA_SERVI = FC.CODIG_CARGO" +
                                           "  join SERVI_VINCU  SV on RF.CODIG_VINCU = SV.CODIG_VINCU" +
                                           "  join SERVIDOR      S on SV.CODIG_SERVI = S.CODIG_SERVI" +
                                           "  join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE" +
                                           "  join UNID_CONTROLE UC on SEC.UNCON_SECRE = UC.CODIG_CONTR" +
                                           "  join SECAO        SC on RF.SECAO_SERVI = SC.CODIG_SECAO " +
                                           "  left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX " +
                                           wherPers +
                                           " group by TP.EVVIN_TIPEV, TP.APLIC_PREVI, TP.APLIC_IPMA, IT.TIPO_EVENT, RF.TPPRE_RESUM, SEC.UNCON_SECRE, UC.DESCR_CONTR" +
                                           " order by SEC.UNCON_SECRE";
                    TpAgrupGuia          = "2";
                  }

                // TpCompGuia is '1' by default, '2' with rbComp_Patron and '3' with rbComp_Segur.
                // It is passed to impGuia unchanged.
                string TpCompGuia        = "1";
                if (rbComp_Patron.Checked)
                    TpCompGuia           = "2";
                else if (rbComp_Segur.Checked)
                    TpCompGuia           = "3";

                // TpGuia '1' is the default guide. With FTemIPM, a four-option dialog can switch
                // it to '2' (mail merge) or '3' (PDF), or set TpAgrupGuia to '9' for a CSV per
                // servant. When bloqGuia(false) is true, option 1 is disabled and option 2
                // preselected. Closing without OK keeps TpGuia '1' and the grouping chosen above.
                string TpGuia            = "1";
                string XmlGuia;
                if (FTemIPM)
                  {
                    frmOpcoes4 frmOpcoes4       = new frmOpcoes4();
                    frmOpcoes4.rbOpcao_1.Text   = "Guia do INSS";
                    if (bloqGuia(false))
                      {
                        frmOpcoes4.rbOpcao_1.Text    = "Guia do INSS (Apenas até 09/2022)";
                        frmOpcoes4.rbOpcao_1.Enabled = false;
                        frmOpcoes4.rbOpcao_2.Checked = true;
                      }
                    frmOpcoes4.rbOpcao_2.Text   = "Guia da Previdência Municipal (MALA DIRETA WORD)";
                    frmOpcoes4.rbOpcao_3.Text   = "Guia da Previdência Municipal (Padrão do sistema em PDF)";
                    frmOpcoes4.rbOpcao_4.Text   = "Exportar para arquivo CSV por servidor individualizado";

                    if (frmOpcoes4.ShowDialog() == DialogResult.OK)
                      {
                        if (frmOpcoes4.rbOpcao_2.Checked)
                            TpGuia      = "2";
                        else if (frmOpcoes4.rbOpcao_3.Checked)
                            TpGuia      = "3";
                        else if (frmOpcoes4.rbOpcao_4.Checked)
                            TpAgrupGuia = "9";
                      }

                    frmOpcoes4.Dispose();
                  }

                // Grouping '9' replaces the query with one grouped per link (RF.CODIG_VINCU with
                // the servant name) and ordered by name. It has to come after the dialog, because
                // '9' is set only there.
                if (TpAgrupGuia.Equals("9"))
                    SqlGuia              = "select TP.EVVIN_TIPEV, TP.APLIC_PREVI, TP.APLIC_IPMA, IT.TIPO_EVENT, RF.TPPRE_RESUM, RF.CODIG_VINCU as CODIGO, S.NOMES_SERVI as DESCRICAO, sum(IT.VALOR_EVENT) as TOTAL" +
                                           "  from ITENS_RESUMO IT" +
                                           "  join TIPO_EVENTO TP  on IT.CODIG_EVENT = TP.CODIG_TIPEV" +
                                           "  join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM" +
                                           "  join CARGO        FC on RF.FUNCA_SERVI = FC.CODIG_CARGO" +
                                           "  join SERVI_VINCU  SV on RF.CODIG_VINCU = SV.CODIG_VINCU" +
                                           "  join SERVIDOR      S on SV.CODIG_SERVI = S.CODIG_SERVI" +
                                           "  join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE" +
                                           "  join UNID_CONTROLE UC on SEC.UNCON_SECRE = UC.CODIG_CONTR" +
                                           "  join SECAO        SC on RF.SECAO_SERVI = SC.CODIG_SECAO " +
                                           "  left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX " +
                                           wherPers +
                                           " group by TP.EVVIN_TIPEV, TP.APLIC_PREVI, TP.APLIC_IPMA, IT.TIPO_EVENT, RF.TPPRE_RESUM, RF.CODIG_VINCU, S.NOMES_SERVI" +
                                           " order by S.NOMES_SERVI";

                // impGuia returns the guide data as XML text. The steps below parse it with
                // getDsXML or DataSet.ReadXml, and an empty string skips the on-screen guide.
                XmlGuia = RelFecham.impGuia(SqlGuia, GerDPLRAIS, folha.Chave.Value.ToString(), TpAgrupGuia, SitFuncFiltro, !rbImp_Graf.Checked, TpCompGuia, TpGuia);

                // CSV export for grouping '9'. '01/' plus the competence with a slash is parsed as
                // a date. That date names the suggested file, Previdencia plus MMyyyy, and
                // supplies the year and zero-padded month columns.
                if (TpAgrupGuia.Equals("9"))
                  {
                    DateTime DtCompet       = StrToDate("01/" + folha.Compet.Value.ToString().Insert(2, "/"));
                    SaveFileDialog SalvArq  = new SaveFileDialog();
                    SalvArq.FileName        = "Previdencia" + DtCompet.ToString("MMyyyy") + ".csv";
                    if (SalvArq.ShowDialog() == DialogResult.OK)
                      {
                        // The payer code is read from the CFG_IDFONT_IPM extra setting, with a
                        // default when it is missing, then confirmed by the user. A value that
                        // StrToInt turns into 0 stops the export with an error. A valid value is
                        // saved back before the file is written.
                        string IdFontPag    = classes.utils.getCfgExtra("CFG_IDFONT_IPM", -1, "81");
                        IdFontPag           = classes.utils.inputQuery("Informe o Código de Identificação da Fonte Pagadora:", IdFontPag, false);
                        if (StrToInt(IdFontPag) == 0)
                            Funcao.msgErroSimpl("Código da fonte pagadora inválido");
                        else
                          {
                            classes.utils.setCfgExtra("CFG_IDFONT_IPM", -1, IdFontPag);
                            // inicParada receives a wait message before the XML is parsed,
                            // cancParada is called for every row with the total row count, and
                            // finalParada runs after the file and DataSet are closed.
                            classes.utils.inicParada("Aguarde, gerando o arquivo CSV!!!");
                            DataSet DsGuia        = getDsXML(XmlGuia);
                            // Opening with append false replaces any existing file at the chosen
                            // path instead of adding to it.
                            StreamWriter CsvFile  = new StreamWriter(SalvArq.FileName, false, Encoding.Default);
                            Servidor Serv;
                            // ServGravados is a '|'-delimited list of the SECRE_GPS values already
                            // written, starting as '|'. A servant with several XML rows therefore
                            // gets a single CSV line, taken from its first row. After 12 and 30 it
                            // reads '|12|30|'. The surrounding pipes keep code 3 from matching
                            // inside 30.
                            string ServGravados   = "|";
                            foreach (DataRow dsrow in DsGuia.Tables[0].Rows)
                              {
                                classes.utils.cancParada(DsGuia.Tables[0].Rows.Count, false);
                                if (!ServGravados.Contains("|" + dsrow["SECRE_GPS"].ToString() + "|"))
                                  {
                                    Serv = new Servidor();
                                    Serv = Serv.getServidor(dsrow["SECRE_GPS"].ToString());
                                    // Line layout: SECRE_GPS; servant name; year; month;
                                    // BASE_CALCU; VALOR_CONSI; VALOR_PATRO; a single-space field;
                                    // payer code; trailing ';'. Amounts are formatted with 'n' in
                                    // the current culture and then stripped of '.'. Under a
                                    // culture with '.' thousands and ',' decimals, 1234.5 becomes
                                    // '1.234,50' and is written as '1234,50'.
                                    CsvFile.WriteLine(dsrow["SECRE_GPS"].ToString() + ";" +
                                                      Serv.Nome.Value.ToString() + ";" +
                                                      DtCompet.Year.ToString() + ";" +
                                                      DtCompet.Month.ToString().PadLeft(2, '0') + ";" +
                                                      StrToCurr(dsrow["BASE_CALCU"].ToString()).ToString("n").Replace(".", "") + ";" +
                                                      StrToCurr(dsrow["VALOR_CONSI"].ToString()).ToString("n").Replace(".", "") + ";" +
                                                      StrToCurr(dsrow["VALOR_PATRO"].ToString()).ToString("n").Replace(".", "") + "; ;" +
                                                      IdFontPag + ";");
                                    ServGravados += dsrow["SECRE_GPS"].ToString() + "|";
                                    Serv = null;
                                  }
                              }

                            // XmlGuia is cleared once the file is written, so the on-screen guide
                            // step below is skipped for this export.
                            CsvFile.Close();
                            CsvFile.Dispose();
                            CsvFile = null;
                            DsGuia.Dispose();
                            XmlGuia = "";
                            classes.utils.finalParada();
                          }
                      }
                  }

                // On-screen guide, run when rbImp_Graf is chosen and XML is left. A blank CompGFIP
                // on the folha object is filled with the competence, and that change stays on
                // folha. GPS.setCompDTGPS then writes the guide competence text and due date into
                // CompetGPS and VctoGPS.
                if (rbImp_Graf.Checked && !XmlGuia.Equals(""))
                  {
                    string CompetGPS   = "";
                    DateTime VctoGPS   = DateTime.MinValue;
                    if (folha.CompGFIP.Value.ToString().Equals(""))
                        folha.CompGFIP.Value = folha.Compet.Value.ToString();
                    GPS.setCompDTGPS(GerDPLRAIS, folha.CompGFIP.Value.ToString(), ref CompetGPS, ref VctoGPS);

                    string SitFuncGuia = "TODOS";
                    DadFixGPS DadGuia;
                    if (rbSit_Todos.Visible)
                      {
                        switch (SitFuncFiltro)
                          {
                            case 1: SitFuncGuia = "AGENTE POLÍTICO"; break;
                            case 2: SitFuncGuia = "EFETIVOS";        break;
                            case 3: SitFuncGuia = "CONTRATADOS";     break;
                            case 4: SitFuncGuia = "COMISSIONADOS";   break;
                            case 5: SitFuncGuia = "INATIVOS";        break;
                            case 6: SitFuncGuia = "PENSIONISTAS";    break;
                            case 7: SitFuncGuia = "AGENTE POLÍTICO"; break;
                          }
                      }
                    else
                      {
                        Setor itemSetor       = new Setor();
                        itemSetor.Chave.Value = SitFuncFiltro;
                        if (itemSetor.setVlrObjChave())
                            SitFuncGuia       = itemSetor.Nome.Value.ToString();
                        itemSetor = null;
                      }

                    if (!ChBxExbSitFcGuia.Checked)
                        SitFuncGuia = "";

                    // The CNPJ starts as the formatted Empresa.CnpjPrinc, and the user may edit
                    // it. A value failing cpf_cnpjOK ends the click after re-enabling the button,
                    // so the remaining report blocks are skipped.
                    DadGuia      = new DadFixGPS();
                    DadGuia.Cnpj = Funcao.FmtCNPJ_CPF(Empresa.CnpjPrinc);
                    DadGuia.Cnpj = classes.utils.inputQuery("Confirme o CNPJ da Guia:", DadGuia.Cnpj, false);
                    if (!Funcao.cpf_cnpjOK(DadGuia.Cnpj))
                      {
                        Funcao.msgErroSimpl("O CNPJ informado para a Guia é inválido!!!");
                        btnImpRel.Enabled = true;
                        return;
                      }

                    DadGuia.Cnpj = Funcao.FmtCNPJ_CPF(DadGuia.Cnpj);
                    // soNumero strips the formatting before the comparison with Empresa.Cnpj. When
                    // the digits differ and a gestor unit with that CNPJ exists, Empresa takes its
                    // CNPJ and name, so DadGuia.Descr below shows that unit.
                    if (!Funcao.soNumero(DadGuia.Cnpj).Equals(Empresa.Cnpj))
                      {
                        UnidGestor UnidGest = new UnidGestor();
                        UnidGest = UnidGest.getUGbyCNPJ(DadGuia.Cnpj);
                        if (!Funcao.chavNula(UnidGest))
                          {
                            Empresa.Cnpj = UnidGest.Cnpj.Value.ToString();
                            Empresa.Nome = UnidGest.Nome.Value.ToString();
                          }
                        UnidGest = null;
                      }

                    // The address lines come from Empresa: Lin1Ender is 'street, number -
                    // district', and Lin2Ender is 'CEP: formatted CEP - city/state'.
                    DadGuia.Descr     = Empresa.Nome;
                    DadGuia.SitFunc   = SitFuncGuia;
                    DadGuia.Compet    = CompetGPS;
                    DadGuia.Vcto      = VctoGPS.ToString("dd/MM/yyyy");
                    DadGuia.Lin1Ender = Empresa.Lograd + ", " + Empresa.Nr + " - " + Empresa.Bairro;
                    DadGuia.Lin2Ender = "CEP: " + fmtCEP(Empresa.Cep) + " - " + Empresa.Cidade + "/" + Empresa.Estado;

                    // Overdue guide. When the due date is before today and TpGuia is '1',
                    // frmAjustVctoGPS opens, and OK replaces the due date and reads a percentage.
                    // Other guide types keep the date with a 0 percentage. A percentage of 0 or
                    // less for TpGuia '1' just shows a warning, and processing goes on.
                    if (StrToDate(DadGuia.Vcto).Date < DateTime.Now.Date)
                      {
                        double VlrLiqui, VlrCorr;
                        double PercCorr = 0;
                        frmAjustVctoGPS frmAjustVcto = new frmAjustVctoGPS();
                        frmAjustVcto.edtVcto.Text    = DadGuia.Vcto;
                        if (TpGuia.Equals("1"))
                            if (frmAjustVcto.ShowDialog() == DialogResult.OK)
                              {
                                DadGuia.Vcto = frmAjustVcto.edtVcto.Text;
                                double.TryParse(Funcao.fmtNum(frmAjustVcto.edtPercCorr.Text), out PercCorr);
                              }
                        frmAjustVcto.Dispose();

                        if (PercCorr <= 0 && TpGuia.Equals("1"))
                            MessageBox.Show("Guia vencida deverá ter uma correção!!!");

                        MemoryStream StreamXml = new MemoryStream(Encoding.Default.GetBytes(XmlGuia));
                        DataSet DsGuia         = new DataSet();
                        DsGuia.ReadXml(StreamXml);
                        StreamXml.Dispose();
                        StreamXml = null;
                        // For every XML row, VALOR_ATM gets VALOR_LIQUI times the percentage,
                        // rounded to cents, and VALOR_TOTAL gets the sum. For example, 1000.00 at
                        // 2.5 gives 25.00 and 1025.00, and a 0 percentage leaves the total equal
                        // to VALOR_LIQUI. The table is then serialised back into XmlGuia.
                        foreach (DataRow dsrow in DsGuia.Tables[0].Rows)
                          {
                            VlrLiqui             = StrToCurr(Funcao.fmtNum(dsrow["VALOR_LIQUI"].ToString()));
                            VlrCorr              = Math.Round(VlrLiqui * PercCorr / 100, 2);
                            dsrow["VALOR_ATM"]   = VlrCorr.ToString("n");
                            dsrow["VALOR_TOTAL"] = (VlrLiqui + VlrCorr).ToString("n");
                          }

                        XmlGuia = getXMLTbl(DsGuia.Tables[0]);
                        DsGuia.Dispose();
                        DsGuia = null;
                      }

                    // Default guide type: a dialog offers the PDF guides or a spreadsheet for
                    // checking, and cancelling produces neither. The PDF is saved as GpsPDF.pdf in
                    // the application folder and shown through the RPMReport created at the start
                    // of this block.
                    if (TpGuia.Equals("1"))
                      {
                        frmOpcoes frmOpcoes       = new frmOpcoes();
                        frmOpcoes.rbOpcao_1.Text  = "Gerar as guias do INSS";
                        frmOpcoes.rbOpcao_2.Text  = "Exibir planilha excel com todas as guias para conferência";
                        if (frmOpcoes.ShowDialog() == DialogResult.OK)
                          {
                            string CaminArq = "";
                            if (frmOpcoes.rbOpcao_1.Checked)
                              {
                                GPS GuiaGPS    = new GPS();
                                Report RepGPS  = GuiaGPS.getGPSPDF(DadGuia, XmlGuia);
                                CaminArq       = Application.StartupPath + "\\GpsPDF.pdf";
                                RepGPS.Save(CaminArq);
                                newReport.visualiza(CaminArq);
                                GuiaGPS = null;
                                RepGPS  = null;
                              }
                            else if (frmOpcoes.rbOpcao_2.Checked)
                              {
                                // Spreadsheet rows copy the guide columns under new names.
                                // VALOR_BRUTO takes VALOR_TOTAL, which the overdue step sets to
                                // VALOR_LIQUI plus the ATM value, and VALOR_LIQUIDO adds VALOR_ATM
                                // to VALOR_LIQUI.
                                DataSet DsGuia     = getDsXML(XmlGuia);
                                DataTable TblGuia  = new DataTable();
                                TblGuia.Columns.Add("UNIDADE");
                                TblGuia.Columns.Add("BASE_CALCULO");
                                TblGuia.Columns.Add("VALOR_BRUTO");
                                TblGuia.Columns.Add("AUX_RECLUSAO");
                                TblGuia.Columns.Add("SAL_MATERNIDADE");
                                TblGuia.Columns.Add("SAL_FAMILIA");
                                TblGuia.Columns.Add("PATRONAL");
                                TblGuia.Columns.Add("SEGURADOS");
                                TblGuia.Columns.Add("JUROS");
                                TblGuia.Columns.Add("VALOR_LIQUIDO");

                                DataRow NovaLin;
                                string ColsNum;
                                foreach (DataRow dsrow in DsGuia.Tables[0].Rows)
                                  {
                                    NovaLin                    = TblGuia.NewRow();
                                    NovaLin["UNIDADE"]         = dsrow["SECRE_GPS"].ToString();
                                    NovaLin["BASE_CALCULO"]    = dsrow["BASE_CALCU"].ToString();
                                    NovaLin["VALOR_BRUTO"]     = dsrow["VALOR_TOTAL"].ToString();
                                    NovaLin["AUX_RECLUSAO"]    = dsrow["VALOR_RECLU"].ToString();
                                    NovaLin["SAL_MATERNIDADE"] = dsrow["VALOR_SAMAT"].ToString();
                                    NovaLin["SAL_FAMILIA"]     = dsrow["VALOR_SAFAM"].ToString();
                                    NovaLin["PATRONAL"]        = dsrow["VALOR_PATRO"].ToString();
                                    NovaLin["SEGURADOS"]       = dsrow["VALOR_CONSI"].ToString();
                                    NovaLin["JUROS"]           = dsrow["VALOR_ATM"].ToString();
                                    NovaLin["VALOR_LIQUIDO"]   = (StrToCurr(dsrow["VALOR_LIQUI"].ToString()) + StrToCurr(dsrow["VALOR_ATM"].ToString())).ToString("n");
                                    TblGuia.Rows.Add(NovaLin);
                                  }

                                CaminArq = Application.StartupPath + "\\relGuia.xls";
                                ColsNum  = "";
                                // The loop starts at 1, so ColsNum lists every column except
                                // UNIDADE, each followed by '|'. getExcelTbl writes relGuia.xls in
                                // the application folder, and abreArquiv then opens it.
                                for (int i = 1; i < TblGuia.Columns.Count; i++)
                                    ColsNum += TblGuia.Columns[i].ColumnName + "|";

                                ModelPers.getExcelTbl(TblGuia, CaminArq, true, ColsNum, true, null);
                                DsGuia.Dispose();
                                TblGuia.Dispose();
                                classes.utils.abreArquiv(CaminArq);
                              }
                          }

                        frmOpcoes.Dispose();
                        frmOpcoes = null;
                      }
                    else
                      {
                        // Guide types '2' and '3': the XML rows are extended with header columns
                        // (due date, CNPJ, name, situation, competence and address), repeated on
                        // every row, for the model or PDF to read.
                        MemoryStream StreamXml = new MemoryStream(Encoding.Default.GetBytes(XmlGuia));
                        DataSet DsGuia         = new DataSet();
                        DsGuia.ReadXml(StreamXml);
                        StreamXml.Dispose();
                        StreamXml = null;

                        DsGuia.Tables[0].Columns.Add("VALOR_BRUTO");
                        DsGuia.Tables[0].Columns.Add("VENCIMENTO");
                        DsGuia.Tables[0].Columns.Add("CNPJ_INSTITUICAO");
                        DsGuia.Tables[0].Columns.Add("NOME_INSTITUICAO");
                        DsGuia.Tables[0].Columns.Add("SITUA_FUNCIONAL");
                        DsGuia.Tables[0].Columns.Add("COMPETENCIA");
                        DsGuia.Tables[0].Columns.Add("LOGRADOURO");
                        DsGuia.Tables[0].Columns.Add("NUMERO");
                        DsGuia.Tables[0].Columns.Add("BAIRRO");
                        DsGuia.Tables[0].Columns.Add("CEP");
                        DsGuia.Tables[0].Columns.Add("CIDADE");
                        DsGuia.Tables[0].Columns.Add("ESTADO");

                        double VlrPatro, VlrConsi, VlrAux;
                        // Amounts are reformatted with 'n'. An unparsable value becomes zero,
                        // because double.TryParse yields 0 on failure, while VALOR_RECLU goes
                        // through StrToCurr instead. VALOR_BRUTO is VALOR_PATRO plus VALOR_CONSI,
                        // so 200 and 110 give 310.
                        foreach (DataRow dsrow in DsGuia.Tables[0].Rows)
                          {
                            VlrPatro = 0;
                            double.TryParse(dsrow["VALOR_PATRO"].ToString(), out VlrPatro);
                            dsrow["VALOR_PATRO"]      = VlrPatro.ToString("n");
                            VlrConsi = 0;
                            double.TryParse(dsrow["VALOR_CONSI"].ToString(), out VlrConsi);
                            dsrow["VALOR_CONSI"]      = VlrConsi.ToString("n");
                            dsrow["VALOR_BRUTO"]      = (VlrPatro + VlrConsi).ToString("n");
                            VlrAux = 0;
                            double.TryParse(dsrow["VALOR_SAMAT"].ToString(), out VlrAux);
                            dsrow["VALOR_SAMAT"]      = VlrAux.ToString("n");
                            VlrAux = 0;
                            double.TryParse(dsrow["VALOR_SAFAM"].ToString(), out VlrAux);
                            dsrow["VALOR_SAFAM"]      = VlrAux.ToString("n");
                            dsrow["VALOR_RECLU"]      = StrToCurr(dsrow["VALOR_RECLU"].ToString()).ToString("n");
                            VlrAux = 0;
                            double.TryParse(dsrow["VALOR_TOTAL"].ToString(), out VlrAux);
                            dsrow["VALOR_TOTAL"]      = VlrAux.ToString("n");
                            VlrAux = 0;
                            double.TryParse(dsrow["VALOR_LIQUI"].ToString(), out VlrAux);
                            dsrow["VALOR_LIQUI"]      = VlrAux.ToString("n");
                            VlrAux = 0;
                            double.TryParse(dsrow["BASE_CALCU"].ToString(), out VlrAux);
                            dsrow["BASE_CALCU"]       = VlrAux.ToString("n");
                            VlrAux = 0;
                            double.TryParse(dsrow["TOTAL_AFAST"].ToString(), out VlrAux);
                            dsrow["TOTAL_AFAST"]      = VlrAux.ToString("n");
                            dsrow["VENCIMENTO"]       = DadGuia.Vcto;
                            dsrow["CNPJ_INSTITUICAO"] = DadGuia.Cnpj;
                            dsrow["NOME_INSTITUICAO"] = DadGuia.Descr;
                            dsrow["SITUA_FUNCIONAL"]  = DadGuia.SitFunc;
                            dsrow["COMPETENCIA"]      = DadGuia.Compet;
                            dsrow["LOGRADOURO"]       = Empresa.Lograd;
                            dsrow["NUMERO"]           = Empresa.Nr;
                            dsrow["BAIRRO"]           = Empresa.Bairro;
                            dsrow["CEP"]              = fmtCEP(Empresa.Cep);
                            dsrow["CIDADE"]           = Empresa.Cidade;
                            dsrow["ESTADO"]           = Empresa.Estado;
                          }

                        // Type '2' lets the user pick a model with TIPO_MODEL 7 and runs
                        // gerMalDirGuia on the table when one is chosen. Type '3' builds the PDF
                        // with guiaIPMPDF, saves it as GuiaIPM.pdf in the application folder and
                        // shows it when a report is returned.
                        if (TpGuia.Equals("2"))
                          {
                            frmListModelPers frmListModel = new frmListModelPers("", "TIPO_MODEL = '7'", "");
                            frmListModel.ShowDialog();
                            if (frmListModel.FModelPers != null)
                                frmListModel.FModelPers.gerMalDirGuia(DsGuia.Tables[0]);
                            frmListModel.FModelPers = null;
                            frmListModel.Dispose();
                          }
                        else
                          {
                            guiaIPMPDF GuiaIPM = new guiaIPMPDF(DsGuia.Tables[0]);
                            Report RepGuia     = GuiaIPM.getGuiaPDF();
                            if (RepGuia != null)
                              {
                                string CaminArq = Application.StartupPath + "\\GuiaIPM.pdf";
                                RepGuia.Save(CaminArq);
                                newReport.visualiza(CaminArq);
                                RepGuia = null;
                              }
                          }

                        DsGuia.Dispose();
                        DsGuia = null;
                      }

                    DadGuia = null;
                  }

                // Restores the filter saved before the PASEP condition, so the later report blocks
                // get the filter as it was before the guide.
                wherPers = wherPersGuia;
              }


            // Events whose EVVIN_TIPEV is 12 or 13, written here as quoted text, go to impRelHE in
            // folha order. The payment sheet above excludes the same two when rbComHE_Nao is set.
            if (cbFuncHorExt.Checked)
              {
                newReport               = new RPMReport("", dirImpReport);
                newReport.OrdConfer     = FOrdConfer;
                newReport.OrdFechFol    = FOrdFechFol;
                newReport.LinTitulo     = new string[3] { TitRelat, lblTitUnid + "RPMCF40-L|Relatorio H.ExtrasRPMCF39-R|", "" };
                RelFecham               = new RelFecham(newReport, folha.Compet.Value.ToString(), StrToInt(folha.Chave.Value.ToString()));
                RelFecham.EhPerson      = RelPersonaliz;
                RelFecham.impRelHE(SqlGeral + " " + wherPers + " and TP.EVVIN_TIPEV in ('12', '13') order by " + getOrdByFolha());
              }


            // Unlike most blocks, this RPMReport gets a name. Events with EVVIN_TIPEV 6, ordered
            // by servant name and link, go to impPensao. ds is passed by reference starting as
            // null, and its returned value is not read here.
            if (cbPenAlim.Checked)
              {
                newReport                = new RPMReport("P. Alimenticias", dirImpReport);
                newReport.OrdConfer      = FOrdConfer;
                newReport.OrdFechFol     = FOrdFechFol;
                newReport.LinTitulo      = new string[3] { TitRelat, lblTitUnid + "RPMCF40-L|P. AlimenticiasRPMCF39-R|", "" };
                RelFecham                = new RelFecham(newReport, folha.Compet.Value.ToString(), StrToInt(folha.Chave.Value.ToString()));
                RelFecham.EhPerson       = RelPersonaliz;

                DataTable ds             = null;
                RelFecham.impPensao(SqlGeral + " " + wherPers + " and TP.EVVIN_TIPEV = '6' order by S.NOMES_SERVI, RF.CODIG_VINCU", ref ds);
              }

            // Pending list. Dialog option 2 selects PENDE_SERVI '2', and anything else, including
            // cancel, selects '1'. The next question defaults to No, and No sets OrdByUC, which
            // keeps the grouping by secretaria.
            if (cbFuncPend.Checked)
              {
                string TpCompetRel = "1";
                frmOpcoes frmOpcoes         = new frmOpcoes();
                frmOpcoes.rbOpcao_1.Text    = "Exibir os que estão Pendentes de Conferência(Marcados)";
                frmOpcoes.rbOpcao_2.Text    = "Exibir os que não estão Pendentes (Desmarcados)";

                if (frmOpcoes.ShowDialog() == DialogResult.OK)
                    if (frmOpcoes.rbOpcao_2.Checked)
                        TpCompetRel = "2";

                frmOpcoes.Dispose();
                frmOpcoes                   = null;
                bool OrdByUC                = MessageBox.Show("O relatório será ordenador por setor?",
                                                              "Nortec Sistemas",
                                                              MessageBoxButtons.YesNo,
                                                              MessageBoxIcon.Question,
                                                              MessageBoxDefaultButton.Button2) == DialogResult.No;

                string SqlBase             = "select RF.CODIG_VINCU, S.NOMES_SERVI, RF.EMPRE_SERVI, SEC.DESCR_SECRE" +
                                             "  from ITENS_RESUMO IT" +
                                             "  join TIPO_EVENTO TP   on IT.CODIG_EVENT = TP.CODIG_TIPEV" +
                                             "  join RESUMO_FOLHA RF  on IT.CODIG_RESUM = RF.CODIG_RESUM" +
                                             "  join CARGO        FC  on RF.FUNCA_SERVI = FC.CODIG_CARGO" +
                                             "  join SERVI_VINCU  SV  on RF.CODIG_VINCU = SV.CODIG_VINCU" +
                                             "  join SERVIDOR      S  on SV.CODIG_SERVI = S.CODIG_SERVI" +
                                             "  join SECRETARIA  SEC  on RF.EMPRE_SERVI = SEC.CODIG_SECRE" +
                                             "  join SECAO        SC  on RF.SECAO_SERVI = SC.CODIG_SECAO " +
                                             "  left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX ";

                newReport                   = new RPMReport("Funcionarios Pendentes de Conferencia", dirImpReport);
                newReport.OrdConfer         = FOrdConfer;
                newReport.OrdFechFol        = FOrdFechFol;
                newReport.LinTitulo         = new string[3] { TitRelat, lblTitUnid, "" };
                RelFecham                   = new RelFecham(newReport, folha.Compet.Value.ToString(), StrToInt(folha.Chave.Value.ToString()));
                RelFecham.EhPerson          = RelPersonaliz;
                // The query filters on RF.PENDE_SERVI, groups one row per link and secretaria, and
                // orders by secretaria, then name, before the optional rewrite below.
                SqlBase                    += " " + wherPers + " and RF.PENDE_SERVI = '" + TpCompetRel + "' group by RF.CODIG_VINCU, S.NOMES_SERVI, RF.EMPRE_SERVI, SEC.DESCR_SECRE order by RF.EMPRE_SERVI, S.NOMES_SERVI";

                // Answering Yes switches the grouping to secao. The first Replace changes
                // 'RF.EMPRE_SERVI, SEC.DESCR_SECRE' in both the select list and the group by. The
                // order by reads 'RF.EMPRE_SERVI, S.NOMES_SERVI', so the first Replace misses it,
                // and the second turns it into 'SC.CODIG_SECAO, S.NOMES_SERVI'.
                if (!OrdByUC)
                  {
                    SqlBase                 = SqlBase.Replace("RF.EMPRE_SERVI, SEC.DESCR_SECRE", "SC.CODIG_SECAO, SC.DESCR_SECAO");
                    SqlBase                 = SqlBase.Replace("order by RF.EMPRE_SERVI", "order by SC.CODIG_SECAO");
                  }

                RelFecham.impFuncPend(SqlBase, OrdByUC);
              }

            // impResSecao gets the full query in folha order, GerDPLRAIS and false.
            if (cbResumDep.Checked)
              {
                newReport                = new RPMReport("", dirImpReport);
                newReport.OrdConfer      = FOrdConfer;
                newReport.OrdFechFol     = FOrdFechFol;
                newReport.LinTitulo      = new string[3] { TitRelat, lblTitUnid, "" };
                RelFecham                = new RelFecham(newReport, folha.Compet.Value.ToString(), StrToInt(folha.Chave.Value.ToString()));
                RelFecham.EhPerson       = RelPersonaliz;
                RelFecham.impResSecao(SqlGeral + " " + wherPers + " order by " + getOrdByFolha(), GerDPLRAIS, false);
              }

            if (cbResumSec.Checked)
              {
                newReport                = new RPMReport("", dirImpReport);
                newReport.OrdConfer      = FOrdConfer;
                newReport.OrdFechFol     = FOrdFechFol;
                newReport.LinTitulo      = new string[3] { TitRelat, lblTitUnid, "" };
                RelFecham                = new RelFecham(newReport, folha.Compet.Value.ToString(), StrToInt(folha.Chave.Value.ToString()));
                RelFecham.EhPerson       = RelPersonaliz;
                int TpUnidContr          = 0;
                int SitFuncInt;

                if (!edtCodUCImp.Text.Equals(""))
                    int.TryParse(edtCodUCImp.Text, out TpUnidContr);

                if (taFiltrado())
                    SitFuncInt = -1;
                else if (!rbSit_Todos.Checked)
                  {
                    if (rbSit_Efet.Checked) SitFuncInt = 2;
                    else SitFuncInt = 3;
                  }
                else SitFuncInt = 0;

                RelFecham.impResSecre(SqlGeral + " " + wherPers + " order by " + getOrdByFolha(), GerDPLRAIS, false, TpUnidContr, SitFuncInt, edtDescBco.Text.Trim(), folha.Tipo.Value.ToString());
              }

            // General summary. Option 1 prints every event. Option 2 limits the query to the
            // events picked in frmListEvent and sets impResGeral's last flag. An empty or CANCELOU
            // selection, or closing the options dialog, prints nothing.
            if (cbResum.Checked)
              {
                frmOpcoes frmOpcoes         = new frmOpcoes();
                frmOpcoes.rbOpcao_1.Text    = "Resumo padrão com todos os eventos da folha";
                frmOpcoes.rbOpcao_2.Text    = "Resumo simplificado com eventos selecionáveis";

                if (frmOpcoes.ShowDialog() == DialogResult.OK)
                  {
                    newReport                = new RPMReport("", dirImpReport);
                    newReport.OrdConfer      = FOrdConfer;
                    newReport.OrdFechFol     = FOrdFechFol;
                    newReport.LinTitulo      = new string[3] { TitRelat, lblTitUnid, "" };
                    RelFecham                = new RelFecham(newReport, folha.Compet.Value.ToString(), StrToInt(folha.Chave.Value.ToString()));
                    RelFecham.EhPerson       = RelPersonaliz;

                    if (frmOpcoes.rbOpcao_1.Checked)
                        RelFecham.impResGeral(SqlGeral + " " + wherPers + " order by " + getOrdByFolha(), GerDPLRAIS, false, false, false);
                    else if (frmOpcoes.rbOpcao_2.Checked)
                      {
                        // The event list query matches the per-event listing's query, including
                        // the SERVI_VINCU_EX join, so a filter on the SVEX alias still resolves.
                        frmListEvent frmListEvent = new frmListEvent("select TP.CODIG_TIPEV, TP.DESCR_TIPEV" +
                                                                     "  from ITENS_RESUMO IT" +
                                                                     "  join TIPO_EVENTO TP  on IT.CODIG_EVENT = TP.CODIG_TIPEV" +
                                                                     "  join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM" +
                                                                     "  join CARGO        FC on RF.FUNCA_SERVI = FC.CODIG_CARGO" +
                                                                     "  join SERVI_VINCU  SV on RF.CODIG_VINCU = SV.CODIG_VINCU" +
                                                                     "  join SERVIDOR      S on SV.CODIG_SERVI = S.CODIG_SERVI" +
                                                                     "  join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE" +
                                                                     "  join SECAO        SC on RF.SECAO_SERVI = SC.CODIG_SECAO " +
                                                                     "  left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX " +
                                                                      wherPers + " group by TP.CODIG_TIPEV, TP.DESCR_TIPEV order by TP.CODIG_TIPEV", "", false);

                        string ListaEventos = frmListEvent.getEvtos();
                        frmListEvent.Dispose();
                        if (!ListaEventos.Trim().Equals("") && !ListaEventos.Trim().Equals("CANCELOU"))
                            RelFecham.impResGeral(SqlGeral + " " + wherPers + " and TP.CODIG_TIPEV in (" + ListaEventos + ") order by " + getOrdByFolha(), GerDPLRAIS, false, false, true);
                      }
                  }

                frmOpcoes.Dispose();
              }

            // The filter and title are changed in place using FC.CODIG_RPMCG: not 10 with
            // rbVig_Nao, exactly 10 otherwise. This is the last report block, so no other report
            // sees the change. impRelEvto then lists events with EVVIN_TIPEV 32.
            if (chBxContSind.Checked)
              {
                if (rbVig_Nao.Checked)
                  {
                    wherPers += " and FC.CODIG_RPMCG <> 10";
                    TitRelat += " (NAO VIGILANTES)";
                  }
                else
                  {
                    wherPers += " and FC.CODIG_RPMCG = 10";
                    TitRelat += " (VIGILANTES)";
                  }


                newReport                = new RPMReport("", dirImpReport);
                newReport.OrdConfer      = FOrdConfer;
                newReport.OrdFechFol     = FOrdFechFol;
                newReport.LinTitulo      = new string[3] { TitRelat, lblTitUnid + "RPMCF40-L|Relatorio de EventosRPMCF39-R|", "" };
                RelFecham                = new RelFecham(newReport, folha.Compet.Value.ToString(), StrToInt(folha.Chave.Value.ToString()));
                RelFecham.EhPerson       = RelPersonaliz;
                RelFecham.impRelEvto(SqlGeral + " " + wherPers + " and TP.EVVIN_TIPEV in ('32')  order by IT.CODIG_EVENT, S.NOMES_SERVI");

              }


            // Re-enables the print button once the checked report blocks have run.
            btnImpRel.Enabled = true;
          }
      }
}
