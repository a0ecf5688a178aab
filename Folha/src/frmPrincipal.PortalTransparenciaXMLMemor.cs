/*
 * Main-form members for the transparency-portal report, a small in-memory store of saved query
 * XML, one-off data repairs, and running lists of SQL statements. relPortTransp picks a mode
 * tpExec from the principal CNPJ and the user's choices, optionally asks which events to include,
 * and builds the output with portTranspPDF, saving the event lists per user or in a config file.
 * getXMLMemor, addXMLMemor, remXMLMemor and getDSMemor share the AuxXMLMemor list, keyed by a
 * title string; add relies on get to find an existing entry. execSQLPront takes a table of
 * statements from the web base or an Excel file and runs them one by one, counting successes.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Folha.cf3;
using Folha.classes;
using Folha.forms;
using Componentes.SYRELIN.Bases;
using comum;
using auxVB;

namespace Folha
{
    public partial class frmPrincipal : System.Windows.Forms.Form
    {
        /// <summary>
        /// tpExec is '1' for the standard PDF, '3' forced for a fixed set of CNPJs with no dialog,
        /// '4' for sending to the server and '5' for CSV. Modes '3' and '4' skip the save dialog,
        /// so the default file name "relacaoPortal.pdf" is what reaches Save.
        /// </summary>
        private static void relPortTransp(bool ehOld)
        {
            SaveFileDialog svDialog = new SaveFileDialog();

            svDialog.FileName = "relacaoPortal.pdf";
            char tpExec = '1';

            // Entries are wrapped in pipes and searched as "|cnpj|", so only a whole CNPJ matches,
            // never a fragment.
            string paraDifJCVC = "|01613321000124|11690164000104|11487685000169|07356585000126|";
            if ((Empresa.CnpjPrinc.Equals("22980999000115") || Empresa.CnpjPrinc.Equals("22938658000181")) || paraDifJCVC.Contains("|" + Empresa.CnpjPrinc + "|"))
            {
                tpExec = '3';
            }

            if (!tpExec.Equals('3'))
            {
                forms.frmOpcoes3 frmOp = new forms.frmOpcoes3();
                frmOp.Width = 500;
                frmOp.rbOpcao_1.Text = "Gerar planilha em formato PDF padrão do sistema";
                frmOp.rbOpcao_2.Text = "Enviar arquivos ao Servidor Zeta - Transparência Folha de Pagamento";
                frmOp.rbOpcao_3.Text = "Gerar planilha em formato .CSV para exportação";

                // The send option is enabled, and then preselected, only when the TEM_PS extra
                // setting is "1".
                if (utils.getCfgExtra("TEM_PS", -1, "2").Equals("1"))
                {
                    frmOp.rbOpcao_2.Checked = true;
                }
                else
                {
                    frmOp.rbOpcao_2.Enabled = false;
                }

                // Cancel ends the method; otherwise the chosen option sets tpExec, and the first
                // option keeps '1'.
                if (frmOp.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
                else if (frmOp.rbOpcao_2.Checked)
                {
                    tpExec = '4';
                }
                else if (frmOp.rbOpcao_3.Checked)
                {
                    tpExec = '5';
                }
                frmOp.Dispose();
            }

            bool avanca = true;
            // Only modes that write a local file ('1' and '5') ask for a target file name.
            if (! (tpExec.Equals('3') || tpExec.Equals('4')))
            {
                avanca = svDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK;
            }
            if (avanca)
            {
                string Fmm_aaaa = utils.inputQuery("Informe a competência:", DateTime.Now.AddMonths(-1).ToString("MM/yyyy"), false);
                if (!Fmm_aaaa.Equals(""))
                {
                    bool varasTodos = true;
                    string tagEXE = "EVTFORA_PT";
                    string tagDENT = "EVTDENT_PT";
                    string cfgEvFora = "";
                    string origValor = "TUDO";
                    string cfgEvDent = origValor;
                    // Event selection applies to mode '1' only. Other modes keep cfgEvFora empty
                    // and cfgEvDent as "TUDO".
                    if (!tpExec.Equals('3') && !tpExec.Equals('4') && !tpExec.Equals('5'))
                    {
                        varasTodos = false;
                        // This list is the fallback when no stored setting exists for the included
                        // events.
                        cfgEvDent = "1,2,8,9,10,20";
                        forms.frmOpcoes frmOp = new forms.frmOpcoes();
                        frmOp.rbOpcao_1.Text = "Informar evento separado por vírgula";
                        frmOp.rbOpcao_2.Text = "Utilizar todas as vantagens e descontos obrigatórios";
                        if (frmOp.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }
                        else if (frmOp.rbOpcao_2.Checked)
                        {
                            varasTodos = true;
                        }
                        frmOp.Dispose();
                        // ehOld reads the event lists from the config file in the application
                        // folder; otherwise they come from the extra settings of the logged-in
                        // user (UsuarLog).
                        if (ehOld)
                        {
                            cfgEvFora = utils.getVlrConfig(Application.StartupPath, tagEXE, cfgEvFora);
                            cfgEvDent = utils.getVlrConfig(Application.StartupPath, tagDENT, cfgEvDent);
                        }
                        else
                        {
                            cfgEvFora = utils.getCfgExtra(tagEXE, classes.infoBD.ObjConexao.UsuarLog, cfgEvFora);
                            cfgEvDent = utils.getCfgExtra(tagDENT, classes.infoBD.ObjConexao.UsuarLog, cfgEvDent);
                        }
                        bool mudou_idicat = (cfgEvFora.Trim().Equals(""));

                        if (!varasTodos)
                        {
                            // origValor keeps the loaded list so a later comparison can tell
                            // whether the user edited it.
                            origValor = cfgEvDent;
                            cfgEvDent = utils.inputQuery("Eventos que farão parte do resumo separados por vírgula. Ex.: 1,2,15(preenchimento obrigatorio).", cfgEvDent, false);
                        }

                        // With all events chosen, the excluded list is cleared and the included
                        // list falls back to origValor, which in this branch is still "TUDO".
                        if (varasTodos)
                            cfgEvFora = "";
                        if (cfgEvDent.Trim().Equals("") && !varasTodos)
                        {
                            MessageBox.Show("Nenhum evento foi informado para cálculo do relatório!");
                            return;
                        }
                        if (varasTodos)
                            cfgEvDent = origValor;
                    }

                    // The constructor receives the competência, the event lists, ehOld and the
                    // mode; Save then writes to the dialog's file name.
                    classes.portTranspPDF vPortPDF = new portTranspPDF(Fmm_aaaa, cfgEvFora, cfgEvDent, ehOld, tpExec);

                    vPortPDF.Save(svDialog.FileName);
                    
                    // Settings are saved only for an explicit event list. An unchanged list is
                    // saved without asking; a changed one asks first, with No as the default
                    // button.
                    if (!varasTodos)
                    {
                        bool gravarEsta_AgoraSim = true;
                        if (!cfgEvDent.Equals(origValor))
                            gravarEsta_AgoraSim = MessageBox.Show("Houve alteração na configuração do Resumo. Deseja salvar as alterações?",
                                "Zeta Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes;
                        if (gravarEsta_AgoraSim)
                        {
                            if (ehOld)
                            {
                                classes.utils.setVlrConfig(Application.StartupPath, tagEXE, cfgEvFora, false);
                                classes.utils.setVlrConfig(Application.StartupPath, tagDENT, cfgEvDent, false);
                            }
                            else
                            {
                                classes.utils.setCfgExtra(tagEXE, classes.infoBD.ObjConexao.UsuarLog, cfgEvFora);
                                classes.utils.setCfgExtra(tagDENT, classes.infoBD.ObjConexao.UsuarLog, cfgEvDent);
                            }
                        }

                    }
                    // Only mode '1' offers to open the written file.
                    if (!tpExec.Equals('3') && !tpExec.Equals('4') && !tpExec.Equals('5'))
                        if (MessageBox.Show("Arquivo gravado como: " + svDialog.FileName + ". Deseja abrí-lo?",
                            "Zeta Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                            classes.utils.abreArquiv(svDialog.FileName);

                    vPortPDF = null;
                }
            }
            svDialog.Dispose();
            svDialog = null;
        }

        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            forms.frmCadProjAtiv frmC = new forms.frmCadProjAtiv(null);
            frmC.ShowDialog();
            frmC.Dispose();
        }

        private void menFuncEsp_Click(object sender, EventArgs e)
        {
            frmFuncEsp frmC = new frmFuncEsp();
            frmC.ShowDialog();
            frmC.Dispose();
        }

        private void digitalizaçãoDeDocumentosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CopiaDocto.conecDigit())
            {
                frmListDoctos frmC = new frmListDoctos("");
                frmC.ShowDialog();
                frmC.Dispose();
            }
        }

        private void atestadosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmListAtest frmC = new frmListAtest("", 0);
            frmC.ShowDialog();
            frmC.Dispose();
        }

        private void penalidadesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmFuncPenal frmC = new frmFuncPenal("", 0);
            frmC.ShowDialog();
            frmC.Dispose();

        }

        private void capacitaçõesQualificaçõesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmFuncQualif frmC = new frmFuncQualif(0);
            frmC.ShowDialog();
            frmC.Dispose();
        }

        /// <summary>
        /// Opens the backup read-only, unzips it into bytes and loads those bytes as a DataSet from
        /// XML. The file stream is closed in finally even when unzipping throws, and the exception
        /// still reaches the caller.
        /// </summary>
        private DataSet getDsAjust(string nomArqBkp)
        {
            FileStream fStreamZip = null;
            byte[] arqZipByte = null;
            try
            {
                fStreamZip = new FileStream(nomArqBkp, FileMode.Open, FileAccess.Read, FileShare.Read);
                arqZipByte = Funcoes.getUnZIP(fStreamZip);
            }
            finally
            {
                if (fStreamZip != null)
                {
                    fStreamZip.Close();
                    fStreamZip.Dispose();
                }
            }
            MemoryStream transf = new MemoryStream(arqZipByte);
            DataSet dsResult = new DataSet();
            dsResult.ReadXml(transf);
            transf.Dispose();
            transf = null;
            return dsResult;
        }

        /// <summary>
        /// Reads a CSV that must have CPF_SERVI and CODIG_SERVI columns and marks each row TEM =
        /// "S" or "N" by whether its CPF exists in SERVIDOR on the web base. It then appends a row
        /// listing the missing codes and writes the file back in place.
        /// </summary>
        private void percorrFora()
        {
            utils.inicParada("Aguarde, ajustando os servidore...");
            string arq = @"C:\Users\usuario\Desktop\RelacaoAnterior.csv";
            DataTable tblCSV = Funcoes.getTblCsv(arq, ';');
            if (!Funcoes.columExist(tblCSV, "TEM"))
                tblCSV.Columns.Add("TEM");

            System.Data.DataSet dbResult = utils.getDSWEB("select CPF_SERVI from SERVIDOR where CPF_SERVI <> 00000000000", "");
            string listaFalt = "(";
            foreach (DataRow item in tblCSV.Rows)
            {
                utils.cancParada(tblCSV.Rows.Count, false);
                DataRow linha = utils.getLinhaTBL(dbResult.Tables[0], "CPF_SERVI", item["CPF_SERVI"].ToString());
                if (linha == null)
                {
                    item["TEM"] = "N";
                    // Missing codes pile up as "(5,9," and get ")" at the end, so the final cell
                    // reads "(5,9,)" with a trailing comma.
                    listaFalt += item["CODIG_SERVI"].ToString() + ",";
                }
                else
                    item["TEM"] = "S";
            }
            DataRow linhaFim = tblCSV.NewRow();
            linhaFim["CODIG_SERVI"] = listaFalt + ")";
            tblCSV.Rows.Add(linhaFim);
            Funcoes.setCsvTbl(tblCSV, arq, ';');
            dbResult.Dispose();
            tblCSV.Dispose();
            utils.finalParada();
        }

        /// <summary>
        /// Each CSV row is copied onto a new Servidor through setValueClassBD and saved with
        /// alterar, so every row must identify an existing employee record.
        /// </summary>
        private void ajusteDentro()
        {
            utils.inicParada("Aguarde, ajustando os servidore...");
            string arq = @"D:\DadosCorretos.csv";
            DataTable tblCSV = Funcoes.getTblCsv(arq, ';');

            SYRELINClassBD objTblAjust;
            foreach (DataRow item in tblCSV.Rows)
            {
                utils.cancParada(tblCSV.Rows.Count, false);
                objTblAjust = new Servidor();
                Funcao.setValueClassBD(ref objTblAjust, item);
                objTblAjust.alterar();
            }

            tblCSV.Dispose();
            utils.finalParada();
        }

        /// <summary>
        /// Finds every employee whose CPF_SERVI appears in the ALTER_DIVER change log after the
        /// cutoff date, once per key thanks to the group by. Each one is reloaded, its CPF is
        /// reduced to digits and the record is saved. The processed keys are shown at the end.
        /// </summary>
        private void ultQueAlterouEAjustCPF()
        {
            utils.inicParada("Aguarde, ajustando os servidore...");
            string strSQL = "select CHVS_ALTER from ALTER_DIVER where TABEL_ALTER = 'SERVIDOR' and CAMPO_ALTER = 'CPF_SERVI' and " +
                             "DATA_ALTER > '01/01/2014' group by CHVS_ALTER";
            DataSet dbResult = classes.infoBD.ObjConexao.getDataSet(strSQL, ref classes.infoBD.Conn);
            string msg = "(";
            Servidor X;
            foreach (DataRow item in dbResult.Tables[0].Rows)
            {
                // Unlike other loops here, cancParada's return is honoured, so the user can stop
                // midway; keys already handled stay changed.
                if (utils.cancParada(dbResult.Tables[0].Rows.Count, false))
                    break;
                msg += item["CHVS_ALTER"].ToString() + ",";
                X = new Servidor();
                X = X.getServidor(Funcoes.StrToInt(item["CHVS_ALTER"].ToString()));
                X.Cpf.Value = Funcao.soNumero(X.Cpf.Value.ToString());
                X.alterar();
            }
            msg += ")";
            dbResult.Dispose();
            dbResult = null;
            MessageBox.Show(msg);
            utils.finalParada();
        }

        private void atualizarDadosCadastraisDosServidoresToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string msgResult = "";
            frmFolha.ajusCadAuxWeb(ref msgResult);
            MessageBox.Show(msgResult);
        }

        private void manutençãoDeMensagensToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmListWebMsg frmC = new frmListWebMsg(0);
            frmC.ShowDialog();
            frmC.Dispose();
        }

        private void envioDaCédulaCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmPortalCedC frmC = new frmPortalCedC(0, "");
            frmC.ShowDialog();
            frmC.Dispose();
        }

        private void popAjusTablesSpace_Click(object sender, EventArgs e)
        {
            classes.infoBD.ajusTablesSpace();
            MessageBox.Show("Processo Finalizado!!!");
        }


        /// <summary>
        /// usado para receber dados salvo no XML pela tela pesquisar ou busca.
        /// </summary>
        public string getXMLMemor(string idXML, ref int idxRet)
        {
            // Linear search over AuxXMLMemor; the first exact IdXML match wins. idxRet stays -1
            // and "" is returned when nothing matches or the list throws.
            idxRet = -1;
            string result = "";
            try
            {
                for (int i = 0; i < AuxXMLMemor.Count; i++)
                {
                    if (AuxXMLMemor[i].IdXML.Equals(idXML))
                    {
                        result = AuxXMLMemor[i].TxtXml;
                        idxRet = i;
                        break;
                    }
                }
            }
            catch { }
            return result;

        }
        /// <summary>
        /// usado para salvar XML na memoria pela tela pesquisar ou busca.
        /// </summary>
        /// <param name="id">id ou titulo do xml salvo</param>
        /// <param name="txtXml">XML</param>
        public void addXMLMemor(string id, string txtXml)
        {
            try
            {
                // Saving empty text removes the entry with that exact id instead of storing a
                // blank entry.
                if (txtXml.Equals(""))
                    remXMLMemor(id, '0');
                else
                {
                    int idxChg = 0;
                    string txtAtu = getXMLMemor(id, ref idxChg);
                    // Reusing the index from getXMLMemor updates an existing id in place, so the
                    // list never holds two entries with the same id.
                    if (idxChg >= 0)
                    {
                        AuxXMLMemor[idxChg].TxtXml = txtXml;
                    }
                    else
                    {
                        auxXMLMemor X = new auxXMLMemor();
                        X.IdXML = id;
                        X.TxtXml = txtXml;
                        AuxXMLMemor.Add(X);
                        X = null;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Remover XML
        /// </summary>
        /// <param name="idXML">id ou titulo do xml salvo</param>
        /// <param name="tpCompar">tipo de comparação ( 0 = igual, 1 = contem)</param>
        public void remXMLMemor(string idXML, char tpCompar)
        {
            try
            {
                int idxRem = -1;
                for (int i = 0; i < AuxXMLMemor.Count; i++)
                {
                    bool efetRem = false;
                    // tpCompar '0' needs an exact id; '1' uses StartsWith (a prefix test); any
                    // other value removes nothing. Only the first match is removed.
                    if (tpCompar.ToString().Equals("0"))
                        efetRem = (AuxXMLMemor[i].IdXML.Equals(idXML));
                    else if (tpCompar.ToString().Equals("1"))
                        efetRem = (AuxXMLMemor[i].IdXML.StartsWith(idXML));
                    if (efetRem)
                    {
                        idxRem = i;
                        break;
                    }
                }
                if (idxRem >= 0)
                    AuxXMLMemor.RemoveAt(idxRem);
            }
            catch { }
        }

        /// <summary>
        /// Returns null when DSMemor2 is unset or has no table named titPadrao. Otherwise the
        /// DataSet holds a copy of that table, filtered by whereSelect as a DataTable.Select
        /// expression when it is not empty.
        /// </summary>
        public DataSet getDSMemor2(string titPadrao, string whereSelect)
        {
            DataSet dbResult = null;

            if (classes.infoBD.frmPrin.DSMemor2 != null)
            {
                DataTable tblSel = new DataTable();
                tblSel = classes.infoBD.frmPrin.DSMemor2.Tables[titPadrao];
                // seleciona somente uma determinada tabela
                if (tblSel != null)
                {
                    dbResult = new DataSet();
                    if (!whereSelect.Equals(""))
                    {
                        // Clone copies only the schema, so ImportRow is used to bring over each
                        // row that matches the filter.
                        DataTable tblFinal = tblSel.Clone();
                        DataRow[] r = tblSel.Select(whereSelect);
                        foreach (DataRow x in r)
                            tblFinal.ImportRow(x);
                        tblSel = tblFinal.DefaultView.ToTable();
                        tblFinal.Dispose();
                    }
                    dbResult.Tables.Add(tblSel.DefaultView.ToTable());
                    tblSel.Dispose();
                }
            }
            return dbResult;
        }

        /// <summary>
        /// pesquisar XML salvo na memoria , pela tela pesquisar ou busca.
        /// </summary>
        /// <param name="comMsg">exibir msg caso não encontre os dados.</param>
        /// <param name="titPadrao">caso vazio. exibir tela para usuario escolher. </param>
        public DataSet getDSMemor(bool comMsg, string titPadrao)
        {
            // Returns null when the store is empty (with an optional message) and an empty DataSet
            // when the user picks nothing. Callers therefore must handle both cases.
            DataSet dbRetXML = null;
            string idRet = "";

            DataTable newTable = new DataTable();
            newTable.Columns.Add("TITULO");
            DataRow newRow;
            int t;
            for (t = 0; t < AuxXMLMemor.Count; t++)
            {
                newRow = newTable.NewRow();
                newRow["TITULO"] = AuxXMLMemor[t].IdXML;
                newTable.Rows.Add(newRow);
            }
            if (newTable.Rows.Count > 0)
            {
                // An empty titPadrao lets the user pick a saved title from a list; otherwise that
                // title is used directly.
                if (titPadrao.Equals(""))
                {
                    frmConsSimples frmC = new frmConsSimples(null, this.Name, "");
                    frmC.listaCons.DataSource = newTable;
                    frmC.listaCons.Columns["TITULO"].HeaderText = "TÍTULO DA CONSULTA";
                    frmC.listaCons.Columns["TITULO"].Width = 380;
                    if (frmC.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        idRet = frmC.listaCons.CurrentRow.Cells["TITULO"].Value.ToString();
                    frmC.Dispose();
                    newTable.Dispose();
                    newTable = null;
                }
                else
                {
                    idRet = titPadrao;
                }
                if (!idRet.Equals(""))
                {
                    int idxChg = 0;
                    // When the title is not stored, getXMLMemor returns "" and getDsXML receives
                    // empty text.
                    dbRetXML = Funcoes.getDsXML(getXMLMemor(idRet, ref idxChg));
                }
                else
                    dbRetXML = new DataSet();
            }
            else
            {
                if (comMsg)
                    Funcao.msgErroSimpl("Não existem dados na memória!!!");
            }
            return dbRetXML;

        }

        private void impSVExcelPadrao_Click(object sender, EventArgs e)
        {
            frmAdmMassa frmC = new frmAdmMassa();
            frmC.ShowDialog();
            frmC.Dispose();

        }

        private void menFuncAval_Click(object sender, EventArgs e)
        {
            frmFuncAval frmC = new frmFuncAval("");
            frmC.ShowDialog();
            frmC.Dispose();
        }

        /// <summary>
        /// Lists CPFs held by more than one employee record, after first deleting employee rows
        /// that have no link in SERVI_VINCU.
        /// </summary>
        private void unifCPFs_Click(object sender, EventArgs e)
        {

            utils.inicParada("Aguarde, verificando duplicidades!!!");

            ExecBanco execBanco = new ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);
            // This delete runs first, so records without links never count toward QTDE.
            string strSQL = "delete from SERVIDOR S where S.CODIG_SERVI not in (select SV.CODIG_SERVI from SERVI_VINCU SV)";
            execBanco.alterBD(strSQL);
            execBanco = null;

            strSQL = "select S.CPF_SERVI, count(S.CODIG_SERVI) as QTDE from SERVIDOR S " +
                     "where S.CPF_SERVI is not null group by S.CPF_SERVI";
            DataSet dbResult = classes.infoBD.ObjConexao.getDataSet(strSQL, ref classes.infoBD.Conn);
            DataTable tblResult1 = new DataTable();
            tblResult1.Columns.Add("CPF");
            tblResult1.Columns.Add("NOME");
            tblResult1.Columns.Add("QTDE");
            DataRow newRow;
            DataSet dbAux;
            foreach (DataRow item in dbResult.Tables[0].Rows)
            {
                if (utils.cancParada(dbResult.Tables[0].Rows.Count, false))
                    break;
                // Only CPFs that pass cpf_cnpjOK and occur more than once are listed; the name
                // shown is that of the first matching record.
                if (Funcao.cpf_cnpjOK(item["CPF_SERVI"].ToString()))
                    if (Funcoes.StrToInt(item["QTDE"].ToString()) > 1)
                    {
                        newRow = tblResult1.NewRow();
                        newRow["CPF"] = item["CPF_SERVI"].ToString();

                        strSQL = "select S.NOMES_SERVI from SERVIDOR S where S.CPF_SERVI = '" + item["CPF_SERVI"].ToString().Replace("'", "''") + "'";
                        dbAux = classes.infoBD.ObjConexao.getDataSet(strSQL, ref classes.infoBD.Conn);
                        newRow["NOME"] = dbAux.Tables[0].Rows[0][0].ToString();

                        newRow["QTDE"] = item["QTDE"].ToString();

                        dbAux.Dispose();
                        dbAux = null;

                        tblResult1.Rows.Add(newRow);
                    }

            }
            dbResult.Dispose();
            dbResult = null;
            newRow = null;
            utils.finalParada();

            frmConsSimples frmC2 = new frmConsSimples(null, this.Name, "");
            // The OK button is hidden and stops closing the dialog, and the CPF adjust button
            // takes its place; it is enabled only when duplicates exist.
            frmC2.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            frmC2.btnOk.Visible = false;
            frmC2.btnAjustCPF.Visible = true;
            frmC2.btnAjustCPF.Left = frmC2.btnOk.Left;
            frmC2.listaCons.DataSource = tblResult1;

            frmC2.btnAjustCPF.Enabled = tblResult1.Rows.Count > 0;
            frmC2.ShowDialog();
            frmC2.Dispose();
            tblResult1.Dispose();
            tblResult1 = null;
        }

        /// <summary>
        /// Sends the basicdiaria.bkp backup of the latest regular monthly folha (TIPO_FOLHA '1',
        /// COMPL_FOLHA '2', SUBTP_FOLHA '1') to the web server.
        /// </summary>
        private void menExpDadCadast_Click(object sender, EventArgs e)
        {
            string mm_aaaa = "";
            string strSQL = "select max(DATA_FOLHA) from FOLHA where TIPO_FOLHA = '1' and COMPL_FOLHA = '2' and SUBTP_FOLHA = '1'";
            DataSet dbLoc = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
            if (dbLoc.Tables[0].Rows.Count > 0)
                if (!dbLoc.Tables[0].Rows[0][0].ToString().Trim().Equals(""))
                {
                    DateTime outImp = Funcoes.StrToDate(dbLoc.Tables[0].Rows[0][0].ToString());
                    mm_aaaa = outImp.ToString("MM/yyyy");
                }
            dbLoc.Dispose();
            dbLoc = null;
            if (mm_aaaa.Equals(""))
            {
                System.Windows.Forms.MessageBox.Show("Período da última folha não encontrado!!!", "Zeta Sistemas", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            // The period runs from the first day of that folha's month to the day before the next
            // month's first day, i.e. the last day of the same month.
            mm_aaaa = "01/" + mm_aaaa;
            DateTime ini = Funcoes.StrToDate(mm_aaaa);
            DateTime fim = Funcoes.StrToDate(mm_aaaa);
            fim = fim.AddMonths(1);
            // getBkpPeriod returns the folder holding that period's backup; an empty path means
            // nothing is sent.
            string caminho = infoBD.getBkpPeriod(ini, fim.AddDays(-1), true);
            if (!caminho.Equals(""))
            {
                auxFolWeb objAF = new auxFolWeb();
                objAF.UrlCtChq = auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc);

                string msgRetServid = "";
                string pRostoJPEG = "";
                int idRostFazd = 0;
                objAF.envArqByte(caminho + "\\basicdiaria.bkp", "basicdiaria.bkp", pRostoJPEG, true, ref msgRetServid, ref idRostFazd);
                objAF = null;
            }
        }

        private void frmPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The pending-ordinance question applies only to this station type and a fixed
            // principal CNPJ; the timer is always disabled on closing.
            if (ehSofDiar() && Empresa.CnpjPrinc.Equals("22980999000115"))
                if (frmPortaria.temPortSemEnv())
                    if (System.Windows.Forms.MessageBox.Show("Tem portaria gerada sem envio ao servidor Web. Deseja enviar agora?", "Zeta Sistemas", System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        envDiarPend();
            timer1.Enabled = false;
        }

        private void cadastroDeSetoresEmitentesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ehSofDiar() && Empresa.CnpjPrinc.Equals("22980999000115"))
                Funcao.msgErroSimpl("Acesso não permitido à essa estação");
            else
            {
                frmCadUODiaria frmC = new frmCadUODiaria();
                frmC.ShowDialog();
                frmC.Dispose();
            }
        }

        /// <summary>
        /// Runs each row of tbl as a SQL statement and returns how many succeeded; a null table
        /// returns 0 without any message.
        /// </summary>
        public static int execSQLPront(DataTable tbl, ExecBanco exBco, bool comMsg)
        {
            int ret = 0;
            bool execEstaAgora = true;
            string msgErro = "";
            if (tbl != null)
            {
                // A first row whose first cell is literally "SQL_INSTR" or "INSTRUCAO" is a header
                // read as data, so it is deleted and the deletion accepted before counting.
                if (tbl.Rows.Count > 0)
                    if (tbl.Rows[0][0].ToString().Equals("SQL_INSTR") || tbl.Rows[0][0].ToString().Equals("INSTRUCAO"))
                    {
                        tbl.Rows[0].Delete();
                        tbl.AcceptChanges();
                    }
                if (tbl.Rows.Count > 0)
                {
                    frmGerInstPerson frmC = new frmGerInstPerson();
                    if (comMsg)
                    {
                        string src = "Confirma a execução de uma instruçao?";
                        // The question reports the real number of statements, e.g. "execução de 3
                        // instruções" for three rows.
                        if (tbl.Rows.Count > 1)
                            src = "Confirma a execução de " + tbl.Rows.Count + " instruções?";
                        execEstaAgora = System.Windows.Forms.MessageBox.Show(src, "Zeta Sistemas", System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes;
                    }
                    if (execEstaAgora)
                    {
                        utils.inicParada("Aguarde, executando instruções...");
                        string sqlIns = "";
                        if (exBco == null)
                            exBco = new ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);
                        // Per-statement error popups from ExecBanco are switched off during the
                        // loop and switched back on after it; errors are shown here only when
                        // comMsg is set.
                        exBco.ComMsgErro = false;
                        foreach (DataRow item in tbl.Rows)
                        {
                            // Cancelling is offered only when there are several statements.
                            if (tbl.Rows.Count > 1)
                                if (utils.cancParada(tbl.Rows.Count, true))
                                {
                                    break;
                                }
                            // The statement text comes from the SQL_INSTR or INSTRUCAO column when
                            // present, otherwise from the first column.
                            if (Funcoes.columExist(item, "SQL_INSTR"))
                                sqlIns = item["SQL_INSTR"].ToString();
                            else if (Funcoes.columExist(item, "INSTRUCAO"))
                                sqlIns = item["INSTRUCAO"].ToString();
                            else
                                sqlIns = item[0].ToString();
                            // Each statement passes through getSQLConsAjust before it runs, and
                            // blank results are skipped without counting.
                            sqlIns = frmC.getSQLConsAjust(sqlIns);
                            if (!sqlIns.Trim().Equals(""))
                                if (exBco.alterBD(sqlIns, ref msgErro))
                                    ret++;
                                else if (comMsg && !msgErro.Equals(""))
                                    Funcao.msgErroSimpl(msgErro);
                        }
                        utils.finalParada();
                        frmC.Dispose();
                        exBco.ComMsgErro = true;
                        exBco = null;
                    }
                }
                if (comMsg)
                {
                    if (ret > 0)
                        MessageBox.Show("Total de instruções executadas: " + ret);
                    else
                        MessageBox.Show("Nenhuma instrução foi executada!!!");
                }
            }
            return ret;
        }

        private void onLineViaWEBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Pulls this institution's stored instructions from the web base, leaving out any that
            // start with "select", ordered by title.
            string strSQL = "select SQL_INSTR from inst_direta where CNPJ_INSTR = '" + Funcao.soNumero(Empresa.CnpjPrinc) + "' and SQL_INSTR not like 'select%' order by TITUL_INSTR";
            cf3.cf3 servCF = (cf3.cf3)utils.getServCF(true, "cf3");
            DataSet dbResult = utils.getDSWEB(strSQL, "AGUARDE, buscando as instruções...");
            execSQLPront(dbResult.Tables[0], null, true);
            dbResult.Dispose();
            dbResult = null;
        }

        private void atravésDeArquivoExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog opf2 = new OpenFileDialog();
            if (opf2.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                DataTable tblExcel = ModelPers.getTblExcel(opf2.FileName);
                EventConfig ec = new EventConfig();
                bool auxCmp = true;
                // When every EVENT_CONFIG field of EventConfig has a matching column, the sheet is
                // imported as event configuration; otherwise its rows run as SQL statements.
                foreach (SYRELINField item in ec.Campos)
                {
                    if (item.NomTable.Equals("EVENT_CONFIG") && !Funcoes.columExist(tblExcel, item.NomField))
                    {
                        auxCmp = false;
                        break;
                    }
                }
                ec = null;
                if (auxCmp)
                    frmAssEvtConf.gravECdeTbl(tblExcel);
                else
                    execSQLPront(tblExcel, null, System.Windows.Forms.MessageBox.Show("Deseja exibir possiveis mensagens de erros?", "Zeta Sistemas",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes);
                tblExcel.Dispose();
                tblExcel = null;
            }
            opf2 = null;
        }

        /// <summary>
        /// True when INSTITUICAO holds more than one distinct CNPJ; false without querying when no
        /// principal CNPJ is set.
        /// </summary>
        public static bool EhInstiMultCNPJ()
        {
            if (Empresa.CnpjPrinc == null)
                return false;
            else
            {
                bool ret = false;
                DataSet dbResult = infoBD.ObjConexao.getDataSet("select I.CNPJ_INSTI from INSTITUICAO I group by I.CNPJ_INSTI", ref infoBD.Conn);
                if (dbResult.Tables[0].Rows.Count > 1)
                    ret = true;
                dbResult.Dispose();
                dbResult = null;
                return ret;
            }
        }

        private void compararDadosDeUmServidorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Servidor auxServ = new Servidor();
            auxServ.Consultar("");
            // Comparison runs only when a record was chosen and its CPF is not empty.
            if (!Funcao.chavNula(auxServ))
            {
                if (!auxServ.Cpf.Value.ToString().Equals(""))
                    frmListWebMsg.compDadServ(auxServ);
                else
                    Funcao.msgErroSimpl("Servidor com CPF em branco!!!");
            }
            auxServ = null;
        }

        private void níveisFaixasSalariaisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmNivel frmC = new frmNivel(0);
            frmC.ShowDialog();
            frmC = null;
        }

        private void validarAssinaturaDigitalDeContratoTemporárioToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DateTime dataAdm = DateTime.MinValue;
            // The key is upper-cased before validation, and an empty answer cancels.
            string valeChav = utils.inputQuery("Informe a chave de validação:", "", false).ToUpper();
            if (valeChav.Equals(""))
                return;
            // getServValidCT returns the employee code (0 or less when invalid) and fills the
            // admission date, which then selects the matching link.
            int idServid = Funcoes.getServValidCT(valeChav, ref dataAdm);

            if (idServid > 0)
            {
                ExecBanco execBanco = new ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);
                string strSQL = "select SV.CODIG_VINCU, S.NOMES_SERVI from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                                "where SV.DTADM_SERVI = '" + execBanco.getFormDatSQL(dataAdm) + "' and SV.CODIG_SERVI = '" + idServid.ToString() + "'";
                execBanco = null;
                DataSet dbResult = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
                if (dbResult.Tables[0].Rows.Count > 0)
                {
                    string msgBem = "Matrícula: " + dbResult.Tables[0].Rows[0]["CODIG_VINCU"].ToString() +
                                    "\nNome: " + dbResult.Tables[0].Rows[0]["NOMES_SERVI"].ToString() +
                                    "\nAdmissão: " + dataAdm.ToString("dd/MM/yyyy");
                    MessageBox.Show(msgBem, "Zeta Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                    Funcao.msgErroSimpl("O Código foi validado, porém, não encontrei as informações na Base local!!!");
                dbResult.Dispose();
                dbResult = null;
            }
            else
                Funcao.msgErroSimpl("A Chave informada é inválida!!!");
        }

        private void geraçãoDoArquivoSefipreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The option is refused while FBloqFech is set; after the dialog closes, the
            // institution variables are cleared from the shared table.
            if (FBloqFech)
            {
                Funcao.msgErroSimpl("Sistema desconfigurado para esse procedimento! Favor entrar com contato com a Zeta Sistemas");
                return;
            }
            frmGfip frmC = new frmGfip();
            frmC.ShowDialog();
            frmC.Dispose();
            classes.infoBD.frmPrin.remVlrVar("INSTI_COD");
            classes.infoBD.frmPrin.remVlrVar("INSTI_SELEC");

        }


    }
}
