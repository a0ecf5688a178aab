/*
 * Lists CONVENIADO rows in a read-only grid, filtered by type and optionally by institution, and
 * opens frmConveniad modally to insert or change a record. After a saved change the list is
 * reloaded and the same record is selected again. Deleting needs frmLogin.Autoriza with level 4
 * and a Yes answer, and the default button is No. The constructor arguments are kept in fields and
 * read on Shown and on every reload.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// List of the agreements (CONVENIADO): deduction agreements, or with ehCredito the credit/card
    /// ones (TIPO_CONVE '2'); new, change and delete go through frmConveniad. conveniado, when
    /// given, opens on that record; codInstFin limits the list to one financial institution.
    /// </summary>
    public partial class frmConven : frmDialogo
    {
        private bool FEhCredito;
        private Conveniado FConv;
        private int FCodInstFin;

        public frmConven(bool ehCredito, Conveniado conveniado, int codInstFin)
        {
            InitializeComponent();
            FEhCredito = ehCredito;
            FConv = conveniado;
            FCodInstFin = codInstFin;
            Text = ehCredito ? "Convênios de crédito" : "Convênios";
        }

        private void carrLista()
        {
            string sql = "select C.CODIG_CONVE, C.DESCR_CONVE, C.TIPO_CONVE, C.CODIG_EVENT from CONVENIADO C where ";
            // The credit list takes only TIPO_CONVE '2'. The other list takes every other type,
            // and the explicit null test keeps rows without a type, which "<> @p0" alone would
            // drop in SQL.
            sql += FEhCredito ? "C.TIPO_CONVE = @p0" : "(C.TIPO_CONVE is null or C.TIPO_CONVE <> @p0)";
            DataTable tbl;
            // A codInstFin of zero or less lists every institution, and @p1 is only bound when the
            // institution filter is added.
            if (FCodInstFin > 0)
                tbl = utils.getTblParam(sql + " and C.INSTI_CONVE = @p1 order by C.DESCR_CONVE", "2", FCodInstFin);
            else
                tbl = utils.getTblParam(sql + " order by C.DESCR_CONVE", "2");
            listConv.DataSource = tbl;
            listConv.Columns["CODIG_CONVE"].HeaderText = "Código";
            listConv.Columns["DESCR_CONVE"].HeaderText = "Descrição";
            listConv.Columns["DESCR_CONVE"].Width = 300;
            listConv.Columns["TIPO_CONVE"].HeaderText = "Tipo";
            listConv.Columns["CODIG_EVENT"].HeaderText = "Evento";
            // With no rows, Alterar and Excluir are disabled; getAtual also returns null when
            // there is no current row.
            btnAlterar.Enabled = tbl.Rows.Count > 0;
            btnExcluir.Enabled = tbl.Rows.Count > 0;
        }

        private void abrCad(Conveniado conv, Tipos.ShowFormCad tp)
        {
            frmConveniad frm = new frmConveniad();
            frm.Objeto = conv;
            frm.TpAbert = tp;
            // A new record gets its type from the list mode, "2" for credit and "1" otherwise,
            // before the dialog opens.
            if (tp == Tipos.ShowFormCad.tpInserir)
                conv.TipConv.Value = FEhCredito ? "2" : "1";
            frm.ShowDialog();
            // HouvAlter is read before Dispose. Nothing reloads if the dialog made no change;
            // otherwise posDGV selects the record again by its CODIG_CONVE.
            bool alt = frm.HouvAlter;
            frm.Dispose();
            if (alt)
            {
                carrLista();
                utils.posDGV(listConv, "CODIG_CONVE", conv.Chave.Value.ToString());
            }
        }

        private Conveniado getAtual()
        {
            if (listConv.CurrentRow == null)
                return null;
            Conveniado conv = new Conveniado();
            // Only the key is filled from the grid, and setVlrObjChave loads the rest. If it
            // returns false, getAtual returns null and the callers do nothing.
            conv.Chave.Value = listConv.CurrentRow.Cells["CODIG_CONVE"].Value.ToString();
            return conv.setVlrObjChave() ? conv : null;
        }

        private void frmConven_Shown(object sender, EventArgs e)
        {
            carrLista();
            // A conveniado passed in with a non-null key opens straight in change mode, after the
            // list has loaded.
            if (FConv != null && !Funcao.chavNula(FConv))
                abrCad(FConv, Tipos.ShowFormCad.tpAlterar);
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            abrCad(new Conveniado(), Tipos.ShowFormCad.tpInserir);
        }

        private void btnAlterar_Click(object sender, EventArgs e)
        {
            Conveniado conv = getAtual();
            if (conv != null)
                abrCad(conv, Tipos.ShowFormCad.tpAlterar);
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            Conveniado conv = getAtual();
            if (conv == null)
                return;
            // A refused authorization returns silently. The list reloads only when excluir returns
            // true.
            if (!frmLogin.Autoriza(conv, 4))
                return;
            if (MessageBox.Show("Confirma a exclusão do convênio " + conv.Nome.Value.ToString() + "?", "Exemplo Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                if (conv.excluir())
                    carrLista();
        }

        private void listConv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double clicks are ignored; row double clicks take the same path as Alterar.
            if (e.RowIndex >= 0)
                btnAlterar_Click(null, null);
        }
    }
}
