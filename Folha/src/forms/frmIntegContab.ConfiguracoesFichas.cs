/*
 * Handles the events of the accounting-integration form and builds the tables behind its
 * commitment sheets. Grid row colors follow status codes in the rows, and option buttons, tabs and
 * cell entries reload the matching detail grids. The button handlers read the current row of a
 * grid, change records through FIntResum, then reload a grid, for example with listFolhas,
 * listConfCta or listUCConfig. The actions cover deleting, blocking or unblocking a summary,
 * linking or unlinking events and accounts, and keeping control units. getTblEmpenh walks the rows
 * shown in listUnEmpen and gathers entries through getTblLct and getTblsLctoPgtEmpen. It returns a
 * flat table, or for type "3" two pivot tables with totals and a check against getTblResGeral, and
 * btnImpFicha_Click turns its type "1" table into a PDF.
 */
using System;

using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Root.Reports;

using comum;

using Folha.classes;
using Componentes.SYRELIN.Bases;

namespace Folha.forms
    {
    public partial class frmIntegContab : frmDialogo
        {

        /// <summary>
        /// Bolds a row when its CODIGO cell reads exactly "TOTAL". The new font is built from the
        /// grid's own font, so only the weight changes and the family and size stay the same.
        /// </summary>
        private void listResUC_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
            {
            if ( ( (DataGridView) sender).Rows[e.RowIndex].Cells["CODIGO"].Value.ToString().Equals("TOTAL") )
                ( (DataGridView) sender).Rows[e.RowIndex].DefaultCellStyle.Font = new Font( ( (DataGridView) sender).Font, FontStyle.Bold);
            }

        /// <summary>
        /// Reloads the detail grids of whichever tab is in view. The grid columns are cleared
        /// before each reload, so the grids take the column layout of the newly loaded data instead
        /// of keeping the previous one.
        /// </summary>
        private void rbEmpenUOSt_Click(object sender, EventArgs e)
            {
            // Only tbResEmpen gets the commitment reload; any other selected tab takes the payment
            // branch.
            if ( tbCtPrincipal.SelectedTab == tbResEmpen )
                {
                listUnEmpen.Columns.Clear();
                listVantEmpen.Columns.Clear();
                listDescEmpen.Columns.Clear();

                carrResEmpen();
                }
            else
                {
                listUnPgto.Columns.Clear();
                listVantPgto.Columns.Clear();
                listResPgtoUC.Columns.Clear();

                carrResPgto();
                }
            }//EMPEN-SECRE

        /// <summary>
        /// Deletes every integration row tied to the selected summary's CODIG_FOLHA from five
        /// tables, after a Yes/No prompt whose default button is No.
        /// </summary>
        private void btnExcResum_Click(object sender, EventArgs e)
            {
            // Focusing listFol first makes CurrentRow below refer to the summary grid.
            listFol.Focus();

            if ( MessageBox.Show("Deseja mesmo remover definitivamente o resumo selecionado?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes )
                {
                // Single quotes are doubled so the code can sit inside the SQL string literals,
                // e.g. A'B becomes A''B.
                string codFol = listFol.CurrentRow.Cells["CODIG_FOLHA"].Value.ToString().Replace("'", "''");

                // Each table is cleared by its own alterBD call, in the order shown.
                string lcto = "delete from INTEG_RESUMO where CODIG_FOLHA = '" + codFol + "'";
                FIntResum.ExecBco.alterBD(lcto);

                lcto = "delete from INTEG_PREVIDENCIA where CODIG_FOLHA = '" + codFol + "'";
                FIntResum.ExecBco.alterBD(lcto);

                lcto = "delete from INTEG_REM where CODIG_FOLHA = '" + codFol + "'";
                FIntResum.ExecBco.alterBD(lcto);

                lcto = "delete from INTEG_FOLHA where CODIG_FOLHA = '" + codFol + "'";
                FIntResum.ExecBco.alterBD(lcto);

                lcto = "delete from INTEG_PENSAO where CODIG_FOLHA = '" + codFol + "'";
                FIntResum.ExecBco.alterBD(lcto);

                // Reloading the summary list removes the deleted entry from listFol.
                listFolhas();
                }
            }

        /// <summary>
        /// Lists the commitment entries for the unit row just entered. The current row supplies the
        /// project/activity code, whether PRINC_PJATV is "1", the company code, and a sector code.
        /// The sector code stays 0 unless rbEmpenUOSt is checked.
        /// </summary>
        private void listUnEmpen_CellEnter(object sender, DataGridViewCellEventArgs e)
            {
            int setor = 0;
            if ( rbEmpenUOSt.Checked )
                setor = comum.Funcoes.StrToInt( listUnEmpen.CurrentRow.Cells["SETOR_SERVI"].Value.ToString() );

            listLctoEmpen( comum.Funcoes.StrToInt( listUnEmpen.CurrentRow.Cells["CODIG_PJATV"].Value.ToString() ), listUnEmpen.CurrentRow.Cells["PRINC_PJATV"].Value.ToString().Equals("1")
                                , comum.Funcoes.StrToInt( listUnEmpen.CurrentRow.Cells["EMPRE_SERVI"].Value.ToString() ), setor );
            }

        /// <summary>
        /// Works like the commitment handler but feeds listLctoPgto. The same rbEmpenUOSt button
        /// decides whether SETOR_SERVI is read here too.
        /// </summary>
        private void listUnPgto_CellEnter(object sender, DataGridViewCellEventArgs e)
            {
            int setor = 0;
            if ( rbEmpenUOSt.Checked )
                setor = comum.Funcoes.StrToInt( listUnPgto.CurrentRow.Cells["SETOR_SERVI"].Value.ToString() );

            listLctoPgto( comum.Funcoes.StrToInt( listUnPgto.CurrentRow.Cells["CODIG_PJATV"].Value.ToString() ), listUnPgto.CurrentRow.Cells["PRINC_PJATV"].Value.ToString().Equals("1")
                          , comum.Funcoes.StrToInt( listUnPgto.CurrentRow.Cells["EMPRE_SERVI"].Value.ToString() ), setor );
            }

        /// <summary>
        /// Paints every row of the discount grid red, without checking any condition.
        /// </summary>
        private void listDescEmpen_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
            {
            ( (DataGridView) sender).Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
            }

        /// <summary>
        /// A row is shown in red when SITUA_SECRE is "2". The same rule is used in
        /// listUnEmpen_RowPrePaint.
        /// </summary>
        private void listUnPgto_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
            {
            if ( ( (DataGridView) sender).Rows[e.RowIndex].Cells["SITUA_SECRE"].Value.ToString().Equals("2") )
                ( (DataGridView) sender).Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
            }

        /// <summary>
        /// Same SITUA_SECRE "2" red rule as the payment unit grid.
        /// </summary>
        private void listUnEmpen_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
            {
            if ( ( (DataGridView) sender).Rows[e.RowIndex].Cells["SITUA_SECRE"].Value.ToString().Equals("2") )
                ( (DataGridView) sender).Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
            }

        /// <summary>
        /// The account-code adjustment button is enabled only when the entered account row has
        /// TIPO_CONTA "V". listConfCta then refreshes the event lists for that account.
        /// </summary>
        private void listCtaConfig_CellEnter(object sender, DataGridViewCellEventArgs e)
            {
            btnAjustCodCt.Enabled = listCtaConfig.CurrentRow.Cells["TIPO_CONTA"].Value.ToString().Equals("V");

            listConfCta();
            }

        /// <summary>
        /// Writes codCta into CONTA_EVENT of the event type codEvt. An empty codCta is used by
        /// btnRemEvt_Click to undo the link. The key field is filled and setVlrObjChave is called
        /// before the changed field is set, the same order followed for every alteration in this
        /// code. limpConsultas runs after each save, so a loop over many events calls it once per
        /// event.
        /// </summary>
        private void ajustEvt(string codEvt, string codCta)
            {
            SYRELINClassBD classe = FIntResum.getClassTipEvt(false);
            classe.fieldByName("CODIG_TIPEV", false).Value = codEvt;
            classe.setVlrObjChave();
            classe.fieldByName("CONTA_EVENT", false).Value = codCta;
            classe.alterar();

            classe = null;

            limpConsultas();
            }

        /// <summary>
        /// Links the selected account to events. With at most one selected cell, it confirms and
        /// changes only the event in the current row. With more, it changes the event in each
        /// selected cell's row.
        /// </summary>
        private void btnAddEvt_Click(object sender, EventArgs e)
            {
            listEvtCfg.Focus();
            // SelectedCells counts cells, not rows. For example, two cells picked in each of three
            // rows make the prompt say 6 events and call ajustEvt six times, with each row's event
            // set twice to the same account.
            if ( listEvtCfg.SelectedCells.Count <= 1 )
                {
                if ( MessageBox.Show("Deseja mesmo atribuir a conta " +  listCtaConfig.CurrentRow.Cells["DESCR_CONTA"].Value.ToString() + " ao evento " + listEvtCfg.CurrentRow.Cells["DESCR_TIPEV"].Value.ToString() + "?", "SYRELIN Soluçoes", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes )
                    {
                    ajustEvt( listEvtCfg.CurrentRow.Cells["CODIG_TIPEV"].Value.ToString(), listCtaConfig.CurrentRow.Cells["CODIG_CONTA"].Value.ToString() );
                    listConfCta();
                    }
                }
            else if ( MessageBox.Show("Deseja mesmo atribuir a conta " +  listCtaConfig.CurrentRow.Cells["DESCR_CONTA"].Value.ToString()
                                        + " aos " + listEvtCfg.SelectedCells.Count.ToString() + " eventos selecionados?", "SYRELIN Soluçoes", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes )
                {
                for ( int f = 0; f < listEvtCfg.SelectedCells.Count; f++ )
                    ajustEvt( listEvtCfg.Rows[ listEvtCfg.SelectedCells[f].RowIndex ].Cells["CODIG_TIPEV"].Value.ToString(), listCtaConfig.CurrentRow.Cells["CODIG_CONTA"].Value.ToString() );
                // The grid is refreshed once, after the whole loop, rather than after each event.
                listConfCta();
                }
            }//EV_ADD

        /// <summary>
        /// Removes the account link from events listed in listEvtCfgCta by passing an empty account
        /// code to ajustEvt. Selection counting and refresh work as in btnAddEvt_Click.
        /// </summary>
        private void btnRemEvt_Click(object sender, EventArgs e)
            {
            listEvtCfgCta.Focus();
            if ( listEvtCfgCta.SelectedCells.Count <= 1 )
                {
                if ( MessageBox.Show("Deseja mesmo remover a atribuição da conta " +  listCtaConfig.CurrentRow.Cells["DESCR_CONTA"].Value.ToString() + " ao evento " + listEvtCfgCta.CurrentRow.Cells["DESCR_TIPEV"].Value.ToString() + "?", "SYRELIN Soluçoes", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes )
                    {
                    ajustEvt( listEvtCfgCta.CurrentRow.Cells["CODIG_TIPEV"].Value.ToString(), "" );
                    listConfCta();
                    }
                }
            else if ( MessageBox.Show("Deseja mesmo remover a atribuição da conta " +  listCtaConfig.CurrentRow.Cells["DESCR_CONTA"].Value.ToString()
                                        + " aos " + listEvtCfgCta.SelectedCells.Count.ToString() + " eventos selecionados?", "SYRELIN Soluçoes", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes )
                {
                for ( int f = 0; f < listEvtCfgCta.SelectedCells.Count; f++ )
                    ajustEvt( listEvtCfgCta.Rows[ listEvtCfgCta.SelectedCells[f].RowIndex ].Cells["CODIG_TIPEV"].Value.ToString(), "" );
                listConfCta();
                }
            }//EV_REM

        /// <summary>
        /// Accounts whose TIPO_CONTA is "D" are shown in red.
        /// </summary>
        private void listCtaConfig_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
            {
            if ( ( (DataGridView) sender).Rows[e.RowIndex].Cells["TIPO_CONTA"].Value.ToString().Equals("D") )
                ( (DataGridView) sender).Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
            }

        /// <summary>
        /// Events whose TIPO_EVENT is "D" are shown in red, matching the account grid's rule.
        /// </summary>
        private void listEvtCfg_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
            {
            if ( ( (DataGridView) sender).Rows[e.RowIndex].Cells["TIPO_EVENT"].Value.ToString().Equals("D") )
                ( (DataGridView) sender).Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
            }

        /// <summary>
        /// Asks for a sector through getConsSetor and opens the mapping dialog for that sector and
        /// the selected account. The dialog is not opened when Funcao.chavNula reports the returned
        /// record as null.
        /// </summary>
        private void btnAjustCodCt_Click(object sender, EventArgs e)
            {
            SYRELINClassBD classe = FIntResum.getConsSetor("");
            if ( !Funcao.chavNula(classe) )
                {
                listCtaConfig.Focus();

                // Loads the sector/account mapping record that frmIntegDePara edits through its
                // CODIG_ELEME field.
                SYRELINClassBD cfgContab = FIntResum.getElem_SetCta( classe.fieldByName("CODIG_SETOR", false).Value.ToString(), listCtaConfig.CurrentRow.Cells["CODIG_CONTA"].Value.ToString() , true );
                frmIntegDePara formDePara = new frmIntegDePara( FIntResum, cfgContab, "CODIG_ELEME", "");

                // The dialog shows the chosen sector and account descriptions, and the element
                // code currently stored.
                formDePara.lblVlrAtual.Text = "Subdivisão: " + classe.fieldByName("DESCR_SETOR", false).Value.ToString()  + " Conta: " + listCtaConfig.CurrentRow.Cells["DESCR_CONTA"].Value.ToString();
                formDePara.edtDescAtual.Text = cfgContab.fieldByName("CODIG_ELEME", false).Value.ToString();

                // ShowDialog blocks until the dialog closes, so disposing the form right after it
                // is safe for this modal use.
                formDePara.ShowDialog();
                formDePara.Dispose();

                cfgContab = null;
                }
            }


        /// <summary>
        /// Loads the budget units into listUOConf. The left joins keep units that have no
        /// project/activity link or no control unit. The GROUP BY over every selected column
        /// collapses repeated rows, and the result is sorted by CODIG_SECRE.
        /// </summary>
        private void listagUOConf()
            {
            DataSet dsUO = FIntResum.getDataSet("select PJATUO.CODIG_PJATV, SEC.UNCON_SECRE, UC.DESCR_UNCON, SEC.CODIG_SECRE, SEC.DESCR_SECRE from INTEG_SECRETARIA SEC left join INTEG_PRJATIV_UO PJATUO on SEC.CODIG_SECRE = PJATUO.CODIG_SECRE left join INTEG_UC UC on SEC.UNCON_SECRE = UC.CODIG_UNCON group by PJATUO.CODIG_PJATV, SEC.UNCON_SECRE, UC.DESCR_UNCON, SEC.CODIG_SECRE, SEC.DESCR_SECRE order by SEC.CODIG_SECRE" );
            listUOConf.DataSource = dsUO.Tables[0];
            listUOConf.Focus();
            dsUO.Dispose();
            }


        /// <summary>
        /// Loads the control units and leaves only the description column visible, titled and 180
        /// pixels wide.
        /// </summary>
        private void listUCConfig()
            {
            DataSet dsUC = FIntResum.getDataSet("select * from INTEG_UC order by DESCR_UNCON" );

            listUCConf.DataSource = dsUC.Tables[0];
            // All columns are hidden first, so any column the query returns stays hidden unless it
            // is turned back on below.
            for ( int f = 0; f < listUCConf.Columns.Count; f++ )
                listUCConf.Columns[f].Visible = false;

            listUCConf.Columns["DESCR_UNCON"].Visible = true;
            listUCConf.Columns["DESCR_UNCON"].HeaderText = "Descrição";
            listUCConf.Columns["DESCR_UNCON"].Width = 180;

            dsUC.Dispose();

            // When there are control units, focus moves to their grid. When there are none, the
            // budget unit list is loaded directly instead.
            if ( listUCConf.Rows.Count > 0 )
                listUCConf.Focus();
            else
                listagUOConf();
            }//CONSLUCONFI

        /// <summary>
        /// Loads data only for the configuration tab being opened. The UC/UO tab loads both of its
        /// grids, control units first.
        /// </summary>
        private void tbCtConfig_SelectedIndexChanged(object sender, EventArgs e)
            {
            if ( tbCtConfig.SelectedTab == tbConfCtaEvt )
                listCtasConfig();
            else if ( tbCtConfig.SelectedTab == tbConfUC_UO )
                {
                listUCConfig();
                listagUOConf();
                }
            }

        /// <summary>
        /// Runs the control unit maintenance chosen in a three-option dialog: add, rename or
        /// delete.
        /// </summary>
        private void btnNovUC_Click(object sender, EventArgs e)
            {
            frmOpcoes3 frmOpe = new frmOpcoes3();
            frmOpe.rbOpcao_1.Text = "Incluir uma nova Unidade de Controle";
            frmOpe.rbOpcao_2.Text = "Alterar a descrição da Unidade Selecionada";
            frmOpe.rbOpcao_3.Text = "Remover definitivamente a Unidade Selecionada";

            // With no control units there is no current row, so rename and delete are turned off.
            if ( listUCConf.Rows.Count == 0 )
                {
                frmOpe.rbOpcao_2.Enabled = false;
                frmOpe.rbOpcao_3.Enabled = false;
                }
            else
                listUCConf.Focus();

            if ( frmOpe.ShowDialog() == DialogResult.OK )
                {
                if ( frmOpe.rbOpcao_1.Checked )
                    {
                    // An empty answer from inputQuery cancels the insert.
                    string descrUC = utils.inputQuery("Informe a Descrição da Unidade de Controle", "", false);
                    if ( !descrUC.Equals("") )
                        {
                        // The new code is the highest existing CODIG_UNCON plus one, e.g. a
                        // maximum of 7 gives 8. ultCod starts at 0 and is replaced only when the
                        // query returns a row.
                        DataSet dsCod = FIntResum.getDataSet("select max(CODIG_UNCON) as CODIGO from INTEG_UC" );

                        int ultCod = 0;
                        if ( dsCod.Tables[0].Rows.Count > 0 )
                            ultCod = comum.Funcoes.StrToInt( dsCod.Tables[0].Rows[0][0].ToString() );

                        dsCod.Dispose();

                        SYRELINClassBD classUC = FIntResum.getClassUC(false);
                        classUC.fieldByName("CODIG_UNCON", false).Value = ( ultCod + 1 ).ToString();
                        classUC.fieldByName("DESCR_UNCON", false).Value = descrUC.Trim();
                        classUC.inserir();

                        classUC = null;
                        listUCConfig();
                        }
                    }
                else if ( frmOpe.rbOpcao_2.Checked )
                    {
                    string descrUC = utils.inputQuery("Informe a nova Descrição da Unidade de Controle", listUCConf.CurrentRow.Cells["DESCR_UNCON"].Value.ToString(), false);
                    if ( !descrUC.Equals("") )
                        {
                        SYRELINClassBD classUC = FIntResum.getClassUC(false);
                        classUC.fieldByName("CODIG_UNCON", false).Value = listUCConf.CurrentRow.Cells["CODIG_UNCON"].Value.ToString();
                        classUC.setVlrObjChave();

                        classUC.fieldByName("DESCR_UNCON", false).Value = descrUC.Trim();
                        classUC.alterar();

                        // After the reload, posDGV puts the cursor back on the renamed unit by its
                        // code.
                        listUCConfig();
                        utils.posDGV( listUCConf, "CODIG_UNCON", classUC.fieldByName("CODIG_UNCON", false).Value.ToString() );

                        classUC = null;
                        }
                    }
                else
                    {
                    // Counts budget units still linked to the selected control unit through
                    // UNCON_SECRE. Deletion is refused while any are linked.
                    DataSet dsUC = FIntResum.getDataSet("select count(CODIG_SECRE) as QTDE from INTEG_SECRETARIA where UNCON_SECRE = '" + listUCConf.CurrentRow.Cells["CODIG_UNCON"].Value.ToString().Replace("'", "''") + "'" );

                    int qtdeUC = 0;
                    if ( dsUC.Tables[0].Rows.Count > 0 )
                        qtdeUC = comum.Funcoes.StrToInt( dsUC.Tables[0].Rows[0][0].ToString() );

                    dsUC.Dispose();

                    if ( qtdeUC > 0 )
                        {
                        Funcao.msgErroSimpl("Antes de excluir uma Unidade de Controle, as Unidades Orçamentárias deverão ser desvinculadas da mesma!");
                        return;
                        }
                    else if ( MessageBox.Show("Deseja mesmo remover definitivamente a Unidade selecionada?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes )
                        {
                        SYRELINClassBD classUC = FIntResum.getClassUC(false);
                        classUC.fieldByName("CODIG_UNCON", false).Value = listUCConf.CurrentRow.Cells["CODIG_UNCON"].Value.ToString();
                        classUC.setVlrObjChave();

                        classUC.excluir();
                        classUC = null;
                        listUCConfig();
                        }
                    }
                }

            // Disposes the options dialog after any outcome that reaches this point, including
            // Cancel.
            frmOpe.Dispose();
            }//IU_UC_CF

        /// <summary>
        /// Saves FUltFolClic under the key "UltFolha" in the configuration kept at the
        /// application's startup path.
        /// </summary>
        private void frmIntegContab_FormClosing(object sender, FormClosingEventArgs e)
            {
            utils.setVlrConfig( Application.StartupPath, "UltFolha", FUltFolClic.ToString(), false );
            }

        /// <summary>
        /// Switches the selected summary between STATU_FOLHA "2" and "1". A summary at "2" goes to
        /// "1", and any other status goes to "2". The prompt text follows the chosen direction.
        /// </summary>
        private void btnBloqResum_Click(object sender, EventArgs e)
            {
            listFol.Focus();

            string msgMudStatu = "Deseja mesmo bloquear o resumo?";
            string statusDest = "2";

            if ( listFol.CurrentRow.Cells["STATU_FOLHA"].Value.ToString().Equals("2") )
                {
                msgMudStatu = "Deseja mesmo desbloquear o resumo?";
                statusDest = "1";
                }

            if ( MessageBox.Show(msgMudStatu, "SYRELIN Soluçoes", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes )
                {
                SYRELINClassBD classFolha = FIntResum.getClassFolha(false);
                classFolha.fieldByName("CODIG_FOLHA", false).Value = listFol.CurrentRow.Cells["CODIG_FOLHA"].Value.ToString();
                // The status is written only when setVlrObjChave returns true for the summary
                // code.
                if ( classFolha.setVlrObjChave() )
                    {
                    classFolha.fieldByName("STATU_FOLHA", false).Value = statusDest;
                    classFolha.alterar();

                    listFolhas();
                    // After the reload, the summary is selected again only when the list has more
                    // than one row.
                    if (listFol.Rows.Count > 1)
                        utils.posDGV( listFol, "CODIG_FOLHA", classFolha.fieldByName("CODIG_FOLHA", false).Value.ToString() );

                    classFolha = null;
                    }
                }
            }

        /// <summary>
        /// Summaries with STATU_FOLHA "2", the value set by btnBloqResum_Click when it blocks one,
        /// are shown in red.
        /// </summary>
        private void listFol_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
            {
            if ( ( (DataGridView) sender).Rows[e.RowIndex].Cells["STATU_FOLHA"].Value.ToString().Equals("2") )
                ( (DataGridView) sender).Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
            }

        /// <summary>
        /// Appends one entry row to tblDados when the value is greater than zero, or whenever
        /// forcZerad is true. Zero and negative values are dropped otherwise, e.g. "0,00" with
        /// forcZerad false adds nothing. The table needs all seven named columns, which
        /// getTblEmpenh creates only for type "1".
        /// </summary>
        private void inserRegDad(ref DataTable tblDados, string codID, string ficha, string descSecre, string element, string descrCta,
                                 string valor, string obs, bool forcZerad)
            {
            if ( ( comum.Funcoes.StrToCurr(valor) > 0 ) | forcZerad )
                {
                DataRow regAdd = tblDados.NewRow();

                regAdd["IDENTIFICACAO"] = codID;
                regAdd["FICHA"] = ficha;
                regAdd["DESCR_SECRE"] = descSecre;

                regAdd["ELEMENTO"] = element;
                regAdd["DESCRICAO"] = descrCta;
                regAdd["VALOR"] = valor;
                regAdd["OBSERVACAO"] = obs;

                tblDados.Rows.Add(regAdd);
                }
            }//INSERREGDAD


        /// <summary>
        /// Builds the commitment tables from the unit rows in listUnEmpen. Type "1" gives one row
        /// per entry with identification and observation. Type "3" pivots each unit into one row
        /// with a column per entry description and adds a table of debits. Any other type gives
        /// flat rows of project, unit, element, description and value. Only type "3" returns two
        /// tables and appends totals.
        /// </summary>
        private DataTable[] getTblEmpenh(string tpConsult)
            {
            if ( tpConsult.Equals("3") )
                utils.inicParada("Gerando as planilhas para conferência...");
            else
                utils.inicParada("Aguarde, gerando os empenhos...");

            // pjtAtiv is true only for type "1", and it selects the identification layout and the
            // per-entry rows.
            bool pjtAtiv = tpConsult.Equals("1");

            DataTable tblDad = utils.getTblDGV(listUnEmpen);
            DataTable tabela = new DataTable();

            DataTable planilTot = null;

            // For type "3", tabela starts with only PROJ_ATIV and UNIDADE. Its value columns are
            // added later, one per description, as the descriptions are met.
            if ( pjtAtiv )
                {
                tabela.Columns.Add("IDENTIFICACAO");
                tabela.Columns.Add("FICHA");
                tabela.Columns.Add("DESCR_SECRE");
                tabela.Columns.Add("OBSERVACAO");
                }
            else
                {
                tabela.Columns.Add("PROJ_ATIV");
                tabela.Columns.Add("UNIDADE");
                }

            if ( !tpConsult.Equals("3") )
                {
                tabela.Columns.Add("ELEMENTO");
                tabela.Columns.Add("DESCRICAO");
                tabela.Columns.Add("VALOR");
                }

            if ( tpConsult.Equals("3") )
                {
                planilTot = new DataTable();
                planilTot.Columns.Add("PROJ_ATIV");
                planilTot.Columns.Add("UNIDADE");
                }

            string identLinha, descrUnidade, projAtiv, obsercEmpenh;
            int codEmpre, codSetor;
            double somaOrig, vlrDebito;
            DataRow planilRegi;

            // Column title for the per-unit discount sum in the type "3" pivot.
            string TITULO_EXCEL_DESCONTOS = "Descontos(s/faltas)";

            foreach ( DataRow lin in tblDad.Rows )
                {
                utils.cancParada( tblDad.Rows.Count, false );

                codEmpre = comum.Funcoes.StrToInt( lin["EMPRE_SERVI"].ToString() );
                codSetor = 0;

                // identLinha joins the codes with dashes, e.g. project 2001 and company 3 give
                // "2001-3", and sector 12 extends it to "2001-3-12".
                identLinha = lin["CODIG_PJATV"].ToString() + "-" +  lin["EMPRE_SERVI"].ToString();
                descrUnidade = lin["EMPRE_SERVI"].ToString() + " " + lin["DESCR_SECRE"].ToString();

                // The project code is passed through StrToInt and back to text before use.
                projAtiv = comum.Funcoes.StrToInt( lin["CODIG_PJATV"].ToString() ).ToString();

                // The sector code and the sector suffixes are used only when the unit grid has a
                // SETOR_SERVI column.
                if ( comum.Funcoes.columExist(lin, "SETOR_SERVI") )
                    {
                    codSetor = comum.Funcoes.StrToInt( lin["SETOR_SERVI"].ToString() );

                    identLinha = identLinha + "-" + lin["SETOR_SERVI"].ToString();
                    descrUnidade = descrUnidade + "-" + lin["DESCR_SETOR"].ToString();
                    }

                obsercEmpenh = "";
                somaOrig = 0;
                vlrDebito = 0;
                // Type "1" only: the original entries are split into advantages (TIPO "V") and
                // debits, and the result becomes an observation. For example, 1000 and 200 give
                // "Original: (1,000.00 - 200.00 = 800.00)" under a culture that uses a comma for
                // thousands and a period for decimals.
                if ( pjtAtiv )
                    {
                    DataTable tabCalc = getTblLct( comum.Funcoes.StrToInt( projAtiv ), lin["PRINC_PJATV"].ToString().Equals("1"), codEmpre, codSetor,
                                                   "", FIntResum.fieldByName("CODIG_FOLHA", false).Value.ToString() , "0");
                    foreach ( DataRow linTab in tabCalc.Rows )
                        {
                        if ( linTab["TIPO"].ToString().Equals("V") )
                            somaOrig = somaOrig + comum.Funcoes.StrToCurr( linTab["VALOR_ORIGE"].ToString() );
                        else
                            vlrDebito = vlrDebito + comum.Funcoes.StrToCurr( linTab["VALOR_ORIGE"].ToString() );
                        }
                    tabCalc.Dispose();

                    obsercEmpenh = "Original: (" + somaOrig.ToString("n") + " - " + vlrDebito.ToString("n") + " = "
                                            + ( somaOrig - vlrDebito ).ToString("n") + ")";
                    }

                // Index 0 holds the calculated items and index 1 holds the debits for this unit,
                // as the inline comments below note.
                DataTable[] calcFicha = getTblsLctoPgtEmpen( comum.Funcoes.StrToInt( projAtiv ), lin["PRINC_PJATV"].ToString().Equals("1"), codEmpre, codSetor, "2",
                                                          FIntResum.fieldByName("CODIG_FOLHA", false).Value.ToString() );

                // vlrDebito is reset per unit and becomes the unit's total debits before the item
                // loop uses it.
                somaOrig = 0;
                vlrDebito = 0;
                foreach ( DataRow linCalc in calcFicha[1].Rows ) // tab_Debitos
                    vlrDebito = vlrDebito + comum.Funcoes.StrToCurr( linCalc["VALOR"].ToString() );

                planilRegi = null;
                foreach ( DataRow lanc in calcFicha[0].Rows ) // tab_Itens_Calculo
                    {
                    // Type "1" adds each item through inserRegDad, so zero or negative values are
                    // dropped. Item CODIGO "1" also adds a forced "Vantagens - Valor Líquido" row
                    // equal to its value minus the unit's debits, e.g. 5000 - 1200 = 3800.
                    if ( pjtAtiv )
                        {
                        inserRegDad(ref tabela, identLinha, projAtiv, descrUnidade, lanc["ELEMENTO"].ToString(),
                                    lanc["DESCRICAO"].ToString(), lanc["VALOR"].ToString(), obsercEmpenh , false);

                        if ( lanc["CODIGO"].ToString().Equals("1") )
                            inserRegDad(ref tabela, identLinha, projAtiv, descrUnidade, "", "Vantagens - Valor Líquido",
                                         ( comum.Funcoes.StrToCurr( lanc["VALOR"].ToString() ) - vlrDebito ).ToString("n"), obsercEmpenh , true);
                        }
                    else if ( comum.Funcoes.StrToCurr( lanc["VALOR"].ToString() ) > 0 )
                        {
                        // Type "3" skips item 999999 and files item "1" under
                        // "Vantagens(s/faltas)". One pivot row per unit is created on the first
                        // positive item and added once. Later items fill their own columns in that
                        // same row, and a unit with no positive item gets no row.
                        if ( tpConsult.Equals("3") )
                            {
                            if ( !lanc["CODIGO"].ToString().Equals("999999") )
                                {
                                bool incluView = false;

                                string titulExcel = lanc["DESCRICAO"].ToString();
                                if ( lanc["CODIGO"].ToString().Equals("1") )
                                    titulExcel = "Vantagens(s/faltas)";

                                if ( !comum.Funcoes.columExist(tabela, titulExcel) )
                                    tabela.Columns.Add(titulExcel);

                                if ( !comum.Funcoes.columExist(tabela, TITULO_EXCEL_DESCONTOS) )
                                    tabela.Columns.Add(TITULO_EXCEL_DESCONTOS);

                                if ( planilRegi == null )
                                    {
                                    planilRegi = tabela.NewRow();
                                    incluView = true;
                                    }

                                planilRegi["PROJ_ATIV"] = comum.Funcoes.FmtPjtAtiv(projAtiv);
                                planilRegi["UNIDADE"] = descrUnidade;
                                planilRegi[titulExcel] = lanc["VALOR"].ToString();

                                if ( incluView )
                                    tabela.Rows.Add(planilRegi);
                                }
                            }
                        else
                            tabela.Rows.Add(comum.Funcoes.FmtPjtAtiv( projAtiv ), descrUnidade, comum.Funcoes.FmtElement_8( lanc["ELEMENTO"].ToString() )
                                                , lanc["DESCRICAO"].ToString(), lanc["VALOR"].ToString() );
                        }

                    if ( !lanc["CODIGO"].ToString().Equals("999999") )
                        somaOrig = somaOrig + comum.Funcoes.StrToCurr( lanc["VALOR"].ToString() );
                    }

                // The unit's total debits go into the discount column of its pivot row, when that
                // row exists.
                if ( tpConsult.Equals("3") && planilRegi != null )
                    planilRegi[TITULO_EXCEL_DESCONTOS] = vlrDebito.ToString("n");

                // Cleared so the debit table below starts a fresh row for this unit.
                planilRegi = null;

                // Type "3" only: debits are pivoted the same way into planilTot, with one column
                // per positive debit description and one row per unit.
                if ( planilTot != null )
                    {
                    foreach ( DataRow lanc in calcFicha[1].Rows ) // tab_Debitos
                        if ( comum.Funcoes.StrToCurr( lanc["VALOR"].ToString() ) > 0 )
                            {
                            bool incluView = false;

                            string titulExcel = lanc["DESCRICAO"].ToString();
                            if ( !comum.Funcoes.columExist(planilTot, titulExcel) )
                                planilTot.Columns.Add(titulExcel);

                            if ( planilRegi == null )
                                {
                                planilRegi = planilTot.NewRow();
                                incluView = true;
                                }

                            planilRegi["PROJ_ATIV"] = comum.Funcoes.FmtPjtAtiv(projAtiv);
                            planilRegi["UNIDADE"] = descrUnidade;
                            planilRegi[titulExcel] = lanc["VALOR"].ToString();

                            if ( incluView )
                                planilTot.Rows.Add(planilRegi);
                            }
                    }
                }

            utils.finalParada();
            // Types other than "3" end here, after the wait message is closed, with the single
            // table.
            if ( planilTot == null )
                return new DataTable[] { tabela };

            utils.inicParada("Aguarde, totalizando as planilhas...");

            // A totals row is added to each table before the column loop so that it is the last row the loop
            // writes into. Its own cells are still empty during the summing, so they add nothing.
            tabela.Rows.Add("", "TOTALIZAÇÃO");
            planilTot.Rows.Add("", "TOTALIZAÇÃO");

            // The "VANT" name marks the first table so that only its columns feed the commitment
            // totals. planilTot gets its own totals row but does not add to somaOrig or vlrDebito.
            tabela.TableName = "VANT";

            DataTable[] ttTab = new DataTable[] { tabela, planilTot };

            somaOrig = 0;
            vlrDebito = 0;
            double valorRH;
            foreach ( DataTable tabPlanil in ttTab )
                {
                utils.cancParada( ttTab.Length, false );

                // Columns 0 and 1 hold the project and unit text, so only columns from index 2 on
                // are summed. Each sum is written into the last row: the TOTALIZAÇÃO row of
                // each table.
                for ( int col = 2; col < tabPlanil.Columns.Count; col++ )
                    {
                    valorRH = 0;
                    foreach ( DataRow reg in tabPlanil.Rows )
                        valorRH = valorRH + comum.Funcoes.StrToCurr( reg[ tabPlanil.Columns[col].ColumnName ].ToString() );

                    // Both tables have a totals row appended, so the column total goes there.
                    tabPlanil.Rows[tabPlanil.Rows.Count - 1][ tabPlanil.Columns[col].ColumnName ] = valorRH.ToString();

                    // In the first table, the discount column's total adds to vlrDebito, and every
                    // other value column from index 2 on adds to somaOrig.
                    if ( tabPlanil.TableName.Equals("VANT") )
                        {
                        if ( tabPlanil.Columns[col].ColumnName.Equals( TITULO_EXCEL_DESCONTOS ) )
                            vlrDebito = vlrDebito + valorRH;
                        else
                            somaOrig = somaOrig + valorRH;
                        }
                    }
                }

            // Net value for commitment rounded to two decimals, e.g. 10000 - 2500 = 7500.
            double totalReal = System.Math.Round( somaOrig - vlrDebito , 2);

            // These summary rows pass only two or three values, which fill the leading columns of
            // the pivot and leave the rest empty.
            ttTab[0].Rows.Add("");
            ttTab[0].Rows.Add("", "TOTAL DOS VALORES P/ EMPENHO");
            ttTab[0].Rows.Add("", "Vantagens", somaOrig.ToString() );
            ttTab[0].Rows.Add("", "Descontos", vlrDebito.ToString() );
            ttTab[0].Rows.Add("", "Líquido", totalReal.ToString() );

            // Totals again from the original payroll summary, to check them against the commitment
            // totals. TIPO_EVENT "V" counts as advantages. Other rows with CONTA_EVENT "2" count
            // as absences and deductions, and the rest count as discounts.
            DataTable resumGeral = getTblResGeral();
            double vlrFaltas = 0;
            somaOrig = 0;
            vlrDebito = 0;

            foreach ( DataRow reg in resumGeral.Rows )
                {
                if ( reg["TIPO_EVENT"].ToString().Equals("V") )
                    somaOrig = somaOrig + comum.Funcoes.StrToCurr( reg["TOTAL"].ToString() );
                else if ( reg["CONTA_EVENT"].ToString().Equals("2") )
                    vlrFaltas = vlrFaltas + comum.Funcoes.StrToCurr( reg["TOTAL"].ToString() );
                else
                    vlrDebito = vlrDebito + comum.Funcoes.StrToCurr( reg["TOTAL"].ToString() );
                }
            double totalResum = System.Math.Round( somaOrig - vlrFaltas - vlrDebito , 2);
            resumGeral.Dispose();

            ttTab[0].Rows.Add("", "TOTAL DOS RESUMOS ORIGINAIS DA FOLHA");
            ttTab[0].Rows.Add("", "Vantagens", somaOrig.ToString() );
            ttTab[0].Rows.Add("", "Faltas/Outras deduções", vlrFaltas.ToString() );
            ttTab[0].Rows.Add("", "Descontos", vlrDebito.ToString() );
            ttTab[0].Rows.Add("", "Valor líquido", totalResum.ToString() );

            ttTab[0].Rows.Add("");

            // Both net values are rounded before the comparison. A difference is reported as
            // summary minus commitment, e.g. 7500 against 7490 gives 10.
            if ( totalReal != totalResum )
                ttTab[0].Rows.Add("", "Diferença", (totalResum - totalReal).ToString() );
            else
                ttTab[0].Rows.Add("", "Sem diferença nos líquidos" );

            utils.finalParada();

            // Index 0 is the pivot with totals and the check section, and index 1 is the debit
            // pivot with its totals row.
            return ttTab;
            }//GETTBLEMPENH

        /// <summary>
        /// Asks where to save the commitment sheets and refuses a file that utils.arquivTaAbert
        /// reports as open. It builds the type "1" table and renders it through fichasEmpPDF with
        /// the current summary's title and type.
        /// </summary>
        private void btnImpFicha_Click(object sender, EventArgs e)
            {
            SaveFileDialog saveFile = new SaveFileDialog();
            saveFile.FileName = "FichasEmpenho.pdf";
            if ( saveFile.ShowDialog() == DialogResult.OK )
                {
                if ( utils.arquivTaAbert( saveFile.FileName ) )
                    Funcao.msgErroSimpl("Esse arquivo já está aberto! Tente com outro nome ou feche-o.");
                else
                    {
                    DataTable tabelEmpenh = getTblEmpenh("1")[0];

                    fichasEmpPDF ficha = new fichasEmpPDF(tabelEmpenh, listFol.CurrentRow.Cells["TITUL_FOLHA"].Value.ToString(), listFol.CurrentRow.Cells["TIPO_FOLHA"].Value.ToString() );
                    Report report = ficha.getFichasPDF();
                    // The file is saved and opened only when a report comes back. The table is
                    // disposed either way.
                    if ( report != null )
                        {
                        report.Save(saveFile.FileName);
                        utils.abreArquiv(saveFile.FileName);
                        report = null;
                        }
                    tabelEmpenh.Dispose();
                    }
                }
            saveFile.Dispose();
            }//BTNIMPFICH

        /// <summary>
        /// Entering any cell of this grid refreshes the shown entries through exibListLctoAtual.
        /// </summary>
        private void listPjtAtv_UO_CellEnter(object sender, DataGridViewCellEventArgs e)
            {
            exibListLctoAtual();
            }
        }//CLASSE
    }
