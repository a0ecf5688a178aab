/*
 * Lets the user pick employees and then apply one bulk change to all of them. The constructor uses
 * tipo to show either the field panel or the event panel. btnSelec runs a filter dialog and then a
 * selection list, which stores the chosen registrations as XML in the main form's shared memory.
 * getMatriculas reads that XML back. btnOk_Click checks that something was selected, asks for
 * authorization and confirmation, then calls altCampo or altEvento. FormClosed empties the shared
 * memory keys, so selecting must happen before Aplicar in every opening.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Bulk change of the employees chosen with the filter and the selection list: tipo "1"
    /// writes one value into one register field (catalogue AuxAlterMassa: SERVIDOR, SERVI_VINCU
    /// or SERVI_VINCU_EX); tipo "2" includes/changes, deletes, activates or deactivates one fixed
    /// event (EVEN_FIXO) with its quantity and value.
    /// </summary>
    public partial class frmAltCadMassa : frmDialogo
    {
        /// <summary>
        /// Set once in the constructor; "1" selects field mode and any other value selects event
        /// mode.
        /// </summary>
        private string FTipo;
        /// <summary>
        /// Holds fields in the same order as cbCampo.Items, so the combo's SelectedIndex indexes
        /// this list directly.
        /// </summary>
        private List<SYRELINField> FCampos = new List<SYRELINField>();

        public frmAltCadMassa(string tipo)
        {
            InitializeComponent();
            FTipo = tipo;
            gbCampo.Visible = tipo.Equals("1");
            gbEvento.Visible = !tipo.Equals("1");
            Text = tipo.Equals("1") ? "Alteração cadastral em massa" : "Alteração de eventos fixos em massa";
            if (tipo.Equals("1"))
            {
                AuxAlterMassa aux = new AuxAlterMassa();
                // Skips CODIG_VINCU, the key each record is found by, and fields with no name; the
                // combo shows the alias when it is non-empty and the field name otherwise.
                foreach (SYRELINField f in aux.Campos)
                    if (!f.NomField.Equals("CODIG_VINCU") && !f.NomField.Equals(""))
                    {
                        FCampos.Add(f);
                        cbCampo.Items.Add(f.ApelidField.Equals("") ? f.NomField : f.ApelidField);
                    }
                if (cbCampo.Items.Count > 0)
                    cbCampo.SelectedIndex = 0;
            }
            // Starts with one action checked, so altEvento's final else branch is the
            // include/change case.
            rbAcao_Incluir.Checked = true;
        }

        /// <summary>
        /// Sets up the lookup button to write result column 0 into edtCodEvt and column 1 into
        /// edtDescEvt.
        /// </summary>
        private void frmAltCadMassa_Shown(object sender, EventArgs e)
        {
            btnEvento.ObjConsulta = new TipoEvento();
            btnEvento.IndxCpoCodRet = 0;
            btnEvento.IndxCpoDescRet = 1;
            btnEvento.CpoCodigo = edtCodEvt;
            btnEvento.CpoDescricao = edtDescEvt;
        }

        /// <summary>
        /// Clears the description first so no stale text remains; StrToIntDef turns non-numeric
        /// text into 0, which skips the lookup.
        /// </summary>
        private void edtCodEvt_Leave(object sender, EventArgs e)
        {
            edtDescEvt.Text = "";
            if (Funcoes.StrToIntDef(edtCodEvt.Text, 0) > 0)
            {
                TipoEvento tp = new TipoEvento();
                tp.Chave.Value = edtCodEvt.Text;
                if (tp.setVlrObjChave())
                    edtDescEvt.Text = tp.Nome.Value.ToString();
            }
        }

        private void btnSelec_Click(object sender, EventArgs e)
        {
            // Excludes SITUA_SERVI '2'. A non-blank filter is appended with "and", e.g. "A = 1"
            // gives "where SV.SITUA_SERVI <> '2' and A = 1".
            string wher = "where SV.SITUA_SERVI <> '2'";
            frmFiltCons frmF = new frmFiltCons(true, false, "", "");
            DialogResult dr = frmF.ShowDialog();
            if (dr == DialogResult.OK && !frmF.SqlWher.Trim().Equals(""))
                wher += " and " + frmF.SqlWher;
            frmF.Dispose();
            // A cancelled filter stops here, after its dialog has already been disposed.
            if (dr != DialogResult.OK)
                return;
            frmExibFuncFil frmE = new frmExibFuncFil("", wher, true, true);
            // The save checkbox is forced on and hidden so the user cannot turn it off.
            frmE.chBxSalvar.Checked = true;
            frmE.chBxSalvar.Visible = false;
            frmE.ShowDialog();
            frmE.Dispose();
            // The count comes from the shared memory, not from the dialog's result.
            lblSelec.Text = "Servidores selecionados: " + getMatriculas().Count.ToString();
        }

        private List<string> getMatriculas()
        {
            List<string> lista = new List<string>();
            int idx = 0;
            // Returns an empty list when nothing is stored under the key, or when the table has no
            // CODIG_VINCU column.
            string xml = infoBD.frmPrin.getXMLMemor(frmFolha.getTitMatrChec(), ref idx);
            if (!xml.Equals(""))
            {
                DataSet ds = Funcoes.getDsXML(xml);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Columns.Contains("CODIG_VINCU"))
                    foreach (DataRow dr in ds.Tables[0].Rows)
                        lista.Add(dr["CODIG_VINCU"].ToString());
            }
            return lista;
        }

        private void altCampo(List<string> matriculas)
        {
            SYRELINField campo = FCampos[cbCampo.SelectedIndex];
            string valor = edtValor.Text.Trim();
            int qtd = 0;
            utils.inicParada("Aguarde, alterando o cadastro...");
            foreach (string matr in matriculas)
            {
                // Checked before each record; on break, qtd still counts the records already
                // changed, and finalParada still runs.
                if (utils.cancParada(matriculas.Count, true))
                    break;
                SYRELINClassBD obj = null;
                // The table decides how the record is loaded: SERVIDOR through getServidor,
                // SERVI_VINCU_EX by CODIG_VINEX, and otherwise ServiVincul by CodVincul.
                if (campo.NomTable.Equals("SERVIDOR"))
                {
                    Servidor s = new Servidor();
                    obj = s.getServidor(matr);
                }
                else if (campo.NomTable.Equals("SERVI_VINCU_EX"))
                {
                    obj = new ServiVinculExtra();
                    obj.fieldByName("CODIG_VINEX", false).Value = matr;
                    if (!obj.setVlrObjChave())
                    {
                        // When no extra record exists, the key and value are set again and the
                        // record is inserted; continue then skips the update below.
                        obj.fieldByName("CODIG_VINEX", false).Value = matr;
                        obj.fieldByName(campo.NomField, false).Value = valor;
                        if (obj.inserir()) qtd++;
                        continue;
                    }
                }
                else
                {
                    ServiVincul sv = new ServiVincul();
                    sv.CodVincul.Value = matr;
                    obj = sv.setVlrObjChave() ? sv : null;
                }
                // Skips records that were not found or whose key is null.
                if (obj == null || Funcao.chavNula(obj))
                    continue;
                obj.fieldByName(campo.NomField, false).Value = valor;
                if (obj.alterar()) qtd++;
            }
            utils.finalParada();
            Funcao.msgInfoSimpl("Servidores alterados: " + qtd.ToString());
        }

        private void altEvento(List<string> matriculas)
        {
            // The code is checked once before the loop; zero, negative or non-numeric input stops
            // with a message.
            int codEvt = Funcoes.StrToIntDef(edtCodEvt.Text, 0);
            if (codEvt <= 0)
            {
                Funcao.msgErroSimpl("Informe o evento!");
                edtCodEvt.Focus();
                return;
            }
            int qtd = 0;
            utils.inicParada("Aguarde, alterando os eventos fixos...");
            foreach (string matr in matriculas)
            {
                if (utils.cancParada(matriculas.Count, true))
                    break;
                EventFixo ef = new EventFixo();
                ef.Matricula.Value = matr;
                ef.CodEvent.Value = codEvt.ToString();
                // Delete, activate and deactivate only act on rows that exist; include/change
                // updates existing rows and inserts missing ones.
                bool existe = ef.setVlrObjChave();
                bool ok = false;
                if (rbAcao_Excluir.Checked)
                    ok = existe && ef.excluir();
                else if (rbAcao_Ativar.Checked || rbAcao_Desativar.Checked)
                {
                    if (existe)
                    {
                        // Ativar writes "1" and Desativar writes "2".
                        ef.Ativo.Value = rbAcao_Ativar.Checked ? "1" : "2";
                        ok = ef.alterar();
                    }
                }
                else
                {
                    ef.Matricula.Value = matr;
                    ef.CodEvent.Value = codEvt.ToString();
                    // StrToCurrDef writes 0 when the text is blank or invalid.
                    ef.Qtde.Value = Funcoes.StrToCurrDef(edtQtde.Text, 0).ToString();
                    ef.Valor.Value = Funcoes.StrToCurrDef(edtVlrEvt.Text, 0).ToString();
                    // A new row starts with Ativo "1"; an existing row keeps its current Ativo.
                    if (!existe)
                        ef.Ativo.Value = "1";
                    ok = existe ? ef.alterar() : ef.inserir();
                }
                if (ok) qtd++;
            }
            utils.finalParada();
            Funcao.msgInfoSimpl("Servidores alterados: " + qtd.ToString());
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Order of checks: a non-empty selection, authorization level 6, then a Yes/No prompt
            // that defaults to No.
            List<string> matriculas = getMatriculas();
            if (matriculas.Count == 0)
            {
                Funcao.msgErroSimpl("Selecione os servidores primeiro!");
                return;
            }
            Usuario usu = new Usuario();
            if (!frmLogin.Autoriza(usu, 6))
                return;
            if (MessageBox.Show("Confirma a alteração de " + matriculas.Count.ToString() + " servidor(es)?", "Exemplo Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            if (FTipo.Equals("1"))
                altCampo(matriculas);
            else
                altEvento(matriculas);
        }

        private void frmAltCadMassa_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears both memory keys so the next opening starts with no selection.
            infoBD.frmPrin.addXMLMemor(frmFolha.getTitMatrChec(), "");
            infoBD.frmPrin.addXMLMemor(frmFolha.getTitMatrFora(), "");
        }
    }
}
