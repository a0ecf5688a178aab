using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Common base of the list forms that keep the records of one SYRELINClassBD class in an
    /// editable grid (frmListAtest, frmListCat, frmListMonitSaude, ...): the rows come from a
    /// select with parameters, new rows get the defaults of the derived form, and Salvar writes
    /// the added and changed rows through the class (inserir/alterar, with frmLogin.Autoriza),
    /// Excluir deletes the current one. In selection mode (EhSelecao) the Ok button closes the
    /// form with the current row chosen.
    /// </summary>
    public partial class frmListCadObj : frmDialogo
    {
        protected SYRELINClassBD FModelo;
        protected string FSql = "";
        protected object[] FParams = new object[0];
        protected DataTable FTbl = null;
        public bool EhSelecao = false;

        public frmListCadObj()
        {
            InitializeComponent();
        }

        /// <summary>A new instance of the class the form keeps.</summary>
        protected SYRELINClassBD novoObj()
        {
            return (SYRELINClassBD)Activator.CreateInstance(FModelo.GetType());
        }

        /// <summary>Defaults of a new row (key of the employee, dates...); false drops the row.</summary>
        protected virtual bool valPadrNovo(DataRow row) { return true; }

        /// <summary>
        /// True when the class has its own register form (abreFrmCad): new records and changes
        /// go through it instead of the grid.
        /// </summary>
        protected virtual bool temFrmCad { get { return false; } }

        /// <summary>Opens the register form for the row (null: a new record).</summary>
        protected virtual void abreFrmCad(DataRow row) { }

        /// <summary>Runs after a record was written (ehExclusao: after it was deleted).</summary>
        protected virtual void aposGravar(SYRELINClassBD obj, bool ehExclusao) { }

        /// <summary>
        /// Asks for an employee (Servidor lookup) and returns his bond (matrícula), or "" when
        /// none is chosen.
        /// </summary>
        protected static string pedeMatricula()
        {
            Servidor serv = new Servidor();
            serv.Consultar("");
            return serv.Matricula.Value.ToString();
        }

        /// <summary>Runs before a new record is inserted (sequential key...).</summary>
        protected virtual void antInserir(SYRELINClassBD obj)
        {
            foreach (SYRELINField f in obj.Campos)
                if (f.isChavPrim && f.Value.ToString().Trim().Equals("") &&
                    f.GetType().ToString().Equals("Componentes.SYRELIN.Bases.IntSYRELINField"))
                    f.Value = infoBD.getSequencial(f, null);
        }

        /// <summary>Validation of a row before it is written; false keeps it unsaved.</summary>
        protected virtual bool validaLinha(DataRow row) { return true; }

        /// <summary>Adjusts the columns after the grid is filled (headers, hidden columns).</summary>
        protected virtual void ajustColunas() { }

        private static string vlrCampo(SYRELINField f, object vlr)
        {
            if (vlr == null || vlr == DBNull.Value) return "";
            if (vlr is DateTime)
                return f.GetType().ToString().Equals("Componentes.SYRELIN.Bases.TimeSYRELINField") ?
                    ((DateTime)vlr).ToString("HH:mm:ss") : ((DateTime)vlr).ToString("dd/MM/yyyy");
            return vlr.ToString();
        }

        /// <summary>Copies the values of the row into the fields of the object that it has.</summary>
        protected static void copiaValores(SYRELINClassBD obj, DataRow row, DataRowVersion versao)
        {
            foreach (SYRELINField f in obj.Campos)
                if (row.Table.Columns.Contains(f.NomField) && f.NomTable.Equals(obj.Campos[0].NomTable))
                    f.Value = vlrCampo(f, row[f.NomField, versao]);
        }

        public void carrLista()
        {
            FTbl = utils.getTblParam(FSql, FParams);
            lista.DataSource = FTbl;
            foreach (DataGridViewColumn col in lista.Columns)
            {
                SYRELINField f = FModelo.fieldByName(col.Name, false);
                if (f == null)
                {
                    col.ReadOnly = true;
                    continue;
                }
                if (!f.ApelidField.Equals("")) col.HeaderText = f.ApelidField;
                if (f.GetType().ToString().Equals("Componentes.SYRELIN.Bases.DateTimeSYRELINField"))
                    col.DefaultCellStyle.Format = "dd/MM/yyyy";
                else if (f.GetType().ToString().Equals("Componentes.SYRELIN.Bases.DoubSYRELINField"))
                    col.DefaultCellStyle.Format = "n";
            }
            lista.ReadOnly = EhSelecao || temFrmCad;
            ajustColunas();
            btnExcluir.Enabled = !EhSelecao && lista.Rows.Count > 0;
            btnOk.Enabled = !EhSelecao || lista.Rows.Count > 0;
        }

        protected virtual void frmListCadObj_Shown(object sender, EventArgs e)
        {
            btnNovo.Visible = !EhSelecao;
            btnSalvar.Visible = !EhSelecao && !temFrmCad;
            btnExcluir.Visible = !EhSelecao;
            btnOk.Visible = EhSelecao;
            if (infoBD.ObjConexao.NivUsuar == 1)
            {
                // Level 1 only looks.
                btnNovo.Visible = false;
                btnSalvar.Visible = false;
                btnExcluir.Visible = false;
                lista.ReadOnly = true;
            }
            carrLista();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            if (FTbl == null) return;
            if (temFrmCad)
            {
                abreFrmCad(null);
                carrLista();
                return;
            }
            DataRow row = FTbl.NewRow();
            if (!valPadrNovo(row)) return;
            FTbl.Rows.Add(row);
            lista.CurrentCell = lista.Rows[lista.Rows.Count - 1].Cells[lista.FirstDisplayedCell != null ? lista.FirstDisplayedCell.ColumnIndex : 0];
            lista.Focus();
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            if (FTbl == null) return;
            lista.EndEdit();
            this.BindingContext[FTbl].EndCurrentEdit();
            bool gravou = false;
            foreach (DataRow row in FTbl.Select("", "", DataViewRowState.Added | DataViewRowState.ModifiedCurrent))
            {
                if (!validaLinha(row)) return;
                SYRELINClassBD obj = novoObj();
                bool ok;
                if (row.RowState == DataRowState.Added)
                {
                    copiaValores(obj, row, DataRowVersion.Current);
                    antInserir(obj);
                    ok = frmLogin.Autoriza(obj, 2) && obj.inserir();
                }
                else
                {
                    copiaValores(obj, row, DataRowVersion.Original);
                    if (!obj.setVlrObjChave()) continue;
                    copiaValores(obj, row, DataRowVersion.Current);
                    ok = frmLogin.Autoriza(obj, 3) && obj.alterar();
                }
                if (!ok) break;
                aposGravar(obj, false);
                gravou = true;
            }
            if (gravou) carrLista();
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            if (lista.CurrentRow == null || lista.CurrentRow.DataBoundItem == null) return;
            DataRow row = ((DataRowView)lista.CurrentRow.DataBoundItem).Row;
            if (row.RowState == DataRowState.Added)
            {
                row.Delete();
                return;
            }
            if (MessageBox.Show("Confirma a Exclusão?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            SYRELINClassBD obj = novoObj();
            copiaValores(obj, row, DataRowVersion.Original);
            if (frmLogin.Autoriza(obj, 4) && obj.excluir())
            {
                aposGravar(obj, true);
                carrLista();
            }
        }

        private void lista_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // A key is typed only on a new row; saved rows keep theirs.
            SYRELINField f = FModelo.fieldByName(lista.Columns[e.ColumnIndex].Name, false);
            if (f != null && f.isChavPrim && lista.Rows[e.RowIndex].DataBoundItem != null &&
                ((DataRowView)lista.Rows[e.RowIndex].DataBoundItem).Row.RowState != DataRowState.Added)
                e.Cancel = true;
        }

        private void lista_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            if (EhSelecao)
                this.DialogResult = DialogResult.OK;
            else if (temFrmCad && lista.Rows[e.RowIndex].DataBoundItem != null)
            {
                abreFrmCad(((DataRowView)lista.Rows[e.RowIndex].DataBoundItem).Row);
                carrLista();
            }
        }
    }
}
