/*
 * Lists the fields a Consulta can be searched by and keeps the chosen one in Consulta.IndxCpo. It
 * runs the search through exibDados with the typed text, shows the row count, and hands the chosen
 * row back through clickOK. The Shown handler fills the field combo once. FIdxCampos maps each
 * combo position back to its index in Campos, since null fields and fields with OpcCons false are
 * skipped. FCarregando keeps the combo's change handler quiet while it is filled, so only one
 * search runs on open.
 */
using System;
using System.Windows.Forms;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Search screen of classes.Consulta: the user picks the field to search by, types the start
    /// of the value ("+" separates parts searched anywhere) and Enter lists the rows; OK (or a
    /// double click / Enter on the list) loads the chosen row into the object through
    /// Consulta.clickOK.
    /// </summary>
    public partial class frmConsulta : frmDialogo
    {
        private Consulta FConsulta;
        /// <summary>
        /// Combo position to index in FConsulta.Campos. For example, if Campos[1] is not
        /// searchable, combo items 0 and 1 map to 0 and 2. It stays empty until Shown runs.
        /// </summary>
        private int[] FIdxCampos = new int[0];
        /// <summary>
        /// True while Shown fills cbCampo. Setting SelectedIndex there raises SelectedIndexChanged,
        /// which must not search or overwrite IndxCpo yet.
        /// </summary>
        private bool FCarregando = false;

        /// <summary>
        /// Raised for every cell the list formats, so the caller can colour rows.
        /// </summary>
        public event DataGridViewCellFormattingEventHandler OnCelFormat;

        public frmConsulta(Consulta consulta)
        {
            InitializeComponent();
            FConsulta = consulta;
            BefCliEnt += new BefCliEntEventHandler(clicEnter);
        }

        private void frmConsulta_Shown(object sender, EventArgs e)
        {
            FCarregando = true;
            cbCampo.Items.Clear();
            System.Collections.Generic.List<int> idx = new System.Collections.Generic.List<int>();
            if (FConsulta.Campos != null)
                for (int i = 0; i < FConsulta.Campos.Length; i++)
                    if (FConsulta.Campos[i] != null && FConsulta.Campos[i].OpcCons)
                    {
                        idx.Add(i);
                        cbCampo.Items.Add(FConsulta.Campos[i].Display);
                        // The field already held in IndxCpo is preselected, so the screen reopens
                        // on the last field used.
                        if (i == FConsulta.IndxCpo)
                            cbCampo.SelectedIndex = cbCampo.Items.Count - 1;
                    }
            FIdxCampos = idx.ToArray();
            // If IndxCpo is not among the searchable fields, the first one is chosen and written
            // back, so the search uses a field the combo shows. With no searchable fields the
            // combo stays empty and IndxCpo is left as it was.
            if (cbCampo.SelectedIndex < 0 && cbCampo.Items.Count > 0)
            {
                cbCampo.SelectedIndex = 0;
                FConsulta.IndxCpo = FIdxCampos[0];
            }
            FCarregando = false;
            // Searches once with the current text, even if empty, so the list is filled when the
            // screen opens.
            pesquisar();
            edtArgumento.Focus();
            edtArgumento.SelectAll();
        }

        private void pesquisar()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // exibDados returns the number of rows shown. The finally block restores the
                // cursor even if the search throws.
                int qtd = FConsulta.exibDados(edtArgumento.Text);
                lblQtde.Text = "Registros: " + qtd.ToString();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void clicEnter()
        {
            // Enter searches when the typing box has focus and confirms when the list has it. On
            // any other control it does nothing.
            if (ActiveControl == edtArgumento)
                pesquisar();
            else if (ActiveControl == listaCons)
                FConsulta.clickOK();
        }

        private void cbCampo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the loading phase and the -1 index a cleared combo reports.
            if (FCarregando || cbCampo.SelectedIndex < 0)
                return;
            FConsulta.IndxCpo = FIdxCampos[cbCampo.SelectedIndex];
            pesquisar();
            edtArgumento.Focus();
        }

        private void btnPesquisar_Click(object sender, EventArgs e)
        {
            pesquisar();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            FConsulta.clickOK();
        }

        private void listaCons_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 on the header row, so double-clicking a header never confirms.
            if (e.RowIndex >= 0)
                FConsulta.clickOK();
        }

        private void listaCons_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (OnCelFormat != null)
                OnCelFormat(sender, e);
        }
    }
}
