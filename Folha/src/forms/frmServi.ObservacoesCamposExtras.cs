/*
 * Adds to the servant form its handling of event destinations, the observations grid, the colours
 * of the vínculos grid, the eSocial municipality and country pickers, and links to the extra-field
 * screens. Each dialog is disposed after it closes. The observation handlers reload the grid
 * through carrListObs after each change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using static Componentes.SYRELIN.Bases.Tipos;
using Folha.classes;
using System.Data;

namespace Folha.forms
{
    public partial class frmServi : frmCadastro
    {
        /// <summary>
        /// Requires change authorization and takes the event code from the selected row of
        /// listEvFixo, using 0 when it is not numeric. The first option runs frmDirf.validPensDep
        /// for the year of Funcao.getData. The second option looks up an Event_Dest by matrícula
        /// and event. If none is found, the insert form opens; otherwise the user picks between
        /// changing and deleting, and the delete confirmation defaults to No.
        /// </summary>
        private void btnDirecEvt_Click(object sender, EventArgs e) {
            if(!frmLogin.Autoriza(Objeto, (int)Auditor.TpAuditoria.Alteracao)) return;
            listEvFixo.Focus();
            int vCodEvt = comum.Funcoes.StrToIntDef(listEvFixo.CurrentRow.Cells["CODIG_EVENT"].Value.ToString(), 0);
            frmOpcoes op = new frmOpcoes();
            op.rbOpcao_1.Text = "Ajustar Pensão Alimentícia/Dependentes";
            op.rbOpcao_2.Text = "Destinar um evento como valor base de outro servidor";
            if(op.ShowDialog() == DialogResult.OK) {
                if(op.rbOpcao_1.Checked) {
                    frmDirf.validPensDep(Funcao.getData(Objeto.ExecBco).Year, edtMatricula.Text, vCodEvt.ToString());
                } else {
                    bool isFind = false;
                    string vCodVinc = edtMatricula.Text;
                    var Objeto2 = new Event_Dest();
                    Objeto2.CodVincOrig.Value = vCodVinc;
                    Objeto2.CodEvtOrig.Value = vCodEvt;
                    if(Objeto2.setVlrObjChave()) isFind = true;
                    if(!isFind) {
                        // A fresh empty object goes to the insert form; the origin link and event
                        // reach that form through its constructor arguments.
                        Objeto2 = new Event_Dest();
                        frmCadEvent_Dest frm2 = new frmCadEvent_Dest(vCodVinc, vCodEvt);
                        frm2.Objeto = Objeto2;
                        frm2.TpAbert = ShowFormCad.tpInserir;
                        frm2.ShowDialog();
                        frm2.Dispose();
                    } else {
                        frmOpcoes op2 = new frmOpcoes();
                        op2.rbOpcao_1.Text = "Alterar o destino atual";
                        op2.rbOpcao_2.Text = "Excluir essa destinação";
                        if(op2.ShowDialog() == DialogResult.OK) {
                            if(op2.rbOpcao_1.Checked) {
                                frmCadEvent_Dest frm2 = new frmCadEvent_Dest(vCodVinc, vCodEvt);
                                frm2.Objeto = Objeto2;
                                frm2.TpAbert = ShowFormCad.tpAlterar;
                                frm2.ShowDialog();
                                frm2.Dispose();
                            } else {
                                if(MessageBox.Show("Deseja mesmo excluir a destinação do Evento?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                    Objeto2.excluir();
                            }
                        }
                        op2.Dispose();
                    }
                    Objeto2 = null;
                }
            }
            op.Dispose();
        }
        /// <summary>
        /// Runs no query while the observations group box is hidden. Loads the current servant's
        /// observations with the highest key first, hides both key columns, and enables alter and
        /// delete only when there are rows.
        /// </summary>
        private void carrListObs() {
            if(!gb_Observ.Visible) return;
            string SQL = "select * from OBS_SERVIDOR where CODIG_SERVI = '" + ((Servidor)Objeto).Chave.Value.ToString().Replace("'", "''") + "' order by CHAVE_OBSER desc";
            DataSet DtSet = infoBD.ObjConexao.getDataSet(SQL, ref infoBD.Conn);
            listObs.DataSource = DtSet.Tables[0];
            listObs.Columns["CHAVE_OBSER"].Visible = false;
            listObs.Columns["CODIG_SERVI"].Visible = false;
            listObs.Columns["OBSER_OBSER"].HeaderText = "DESCRIÇÃO";
            listObs.Columns["OBSER_OBSER"].Width = 500;
            DtSet.Dispose();
            DtSet = null;
            btnExcObs.Enabled = listObs.Rows.Count > 0;
            btnAltObs.Enabled = btnExcObs.Enabled;
            if(listObs.Rows.Count > 0) listObs.Focus();
        }
        /// <summary>
        /// Links the new observation to the servant's key. The list is reloaded after the dialog
        /// closes, whatever its result.
        /// </summary>
        private void btnNovObs_Click(object sender, EventArgs e) {
            Obs_Servidor Objeto = new Obs_Servidor();
            Objeto.ChavServi.Value = ((Servidor)this.Objeto).Chave.Value.ToString();
            frmCadObserv frm = new frmCadObserv();
            frm.Objeto = Objeto;
            frm.TpAbert = ShowFormCad.tpInserir;
            frm.ShowDialog();
            frm.Dispose();
            Objeto = null;
            carrListObs();
        }
        /// <summary>
        /// Keeps the selected key so that, after the reload, posDGV can select the same observation
        /// again.
        /// </summary>
        private void btnAltObs_Click(object sender, EventArgs e) {
            listObs.Focus();
            string sChave = listObs.CurrentRow.Cells["CHAVE_OBSER"].Value.ToString();
            SYRELINClassBD Objeto = new Obs_Servidor();
            utils.setVlrObj_DataGridView(listObs, ref Objeto);
            frmCadObserv frm = new frmCadObserv();
            frm.Objeto = Objeto;
            frm.TpAbert = ShowFormCad.tpAlterar;
            frm.ShowDialog();
            frm.Dispose();
            Objeto = null;
            carrListObs();
            utils.posDGV(listObs, "CHAVE_OBSER", sChave);
        }
        /// <summary>
        /// Deletion needs delete authorization on the servant and then a confirmation that defaults
        /// to No.
        /// </summary>
        private void btnExcObs_Click(object sender, EventArgs e) {
            listObs.Focus();
            if(frmLogin.Autoriza((Servidor)Objeto, (int)Auditor.TpAuditoria.Exclusao)) {
                if(MessageBox.Show("Deseja mesmo excluir a Observação?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes) {
                    SYRELINClassBD Objeto = new Obs_Servidor();
                    utils.setVlrObj_DataGridView(listObs, ref Objeto);
                    Objeto.excluir();
                    Objeto = null;
                    carrListObs();
                }
            }
        }
        /// <summary>
        /// The button's Enabled state is used as the check that the grid has rows.
        /// </summary>
        private void listObs_DoubleClick(object sender, EventArgs e) {
            if(btnAltObs.Enabled) btnAltObs_Click(null, null);
        }
        /// <summary>
        /// A row turns red when SITUA_SERVI is "2" or CODIG_VINCU starts with "REC", which is
        /// checked before the green case, so such a row is never green. A row turns green when
        /// SITUA_SERVI is "3"; all other rows keep the default colour.
        /// </summary>
        private void listVinculos_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e) {
            if(((DataGridView)sender).Rows[e.RowIndex].Cells["SITUA_SERVI"].Value.ToString().Equals("2") || ((DataGridView)sender).Rows[e.RowIndex].Cells["CODIG_VINCU"].Value.ToString().StartsWith("REC"))
                ((DataGridView)sender).Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
            else if(((DataGridView)sender).Rows[e.RowIndex].Cells["SITUA_SERVI"].Value.ToString().Equals("3"))
                ((DataGridView)sender).Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Green;
        }


        /// <summary>
        /// getMunic gives the code, the name and the state in elements 0, 1 and 2; on null, no
        /// field changes. ajustExibMunicEsocial runs in both cases.
        /// </summary>
        private void btnCodCidNasc_Click(object sender, EventArgs e) {
            var munic = ESocial.getMunic();
            if(munic != null) {
                this.edtCodCidNasc.Text = munic[0];
                this.edtNasc_Cidade.Text = ESocial.removeAcentMunic(munic[1]);
                this.EdtDescMunicNascEsocial.Text = ESocial.removeAcentMunic(munic[1].ToUpper());
                this.edtNasc_Estado.Text = munic[2];
                this.edtEnd_Rua.Focus();
            }
            ajustExibMunicEsocial();
        }

        private void btnCodCidEnd_Click(object sender, EventArgs e) {
            var munic = ESocial.getMunic();
            if(munic != null) {
                this.edtCodCidEnd.Text = munic[0];
                this.edtEnd_Cidade.Text = ESocial.removeAcentMunic(munic[1]);
                this.EdtDescMunicEnderEsocial.Text = ESocial.removeAcentMunic(munic[1].ToUpper());
                this.edtEnd_Estado.Text = munic[2];
                this.edtEnd_CEP.Focus();
            }
            ajustExibMunicEsocial();
        }
        /// <summary>
        /// Unlike the municipality pickers, display is adjusted only when a country was chosen.
        /// </summary>
        private void btnNacion_Click(object sender, EventArgs e) {
            var pais = ESocial.getPais();
            if(pais != null) {
                this.edtCodNacion.Text = pais[0];
                this.edtDescNacion.Text = pais[1];
                this.ajustExibMunicEsocial();
            }
        }

        /// <summary>
        /// Fills the field with the "105"/"Brasil" pair only when it is empty on entry, so an
        /// existing choice is kept.
        /// </summary>
        private void edtCodNacion_Enter(object sender, EventArgs e) {
            if(this.edtCodNacion.Text.Equals("")) {
                this.edtCodNacion.Text = "105";
                this.edtDescNacion.Text = "Brasil";
            }
        }

        /// <summary>
        /// Blocks a blank matrícula; otherwise the extra-field screen opens for it, receiving the
        /// given tab name.
        /// </summary>
        private void abrSvEx(string tabPagManter) {
            if(this.edtMatricula.Text.Trim().Equals("")) {
                Funcao.msgErroSimpl("Matrícula vazia!");
            } else frmServiVincul.abreCpoExtra(this.edtMatricula.Text, tabPagManter);
        }

        private void btnCpExtSiope_Click(object sender, EventArgs e) {
            abrSvEx("tabSiope");
        }

        private void btnCpExtESoc_Click(object sender, EventArgs e) {
            abrSvEx("tabEsocial");
        }

    }
}
