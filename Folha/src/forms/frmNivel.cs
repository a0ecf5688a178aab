/*
 * Edits one salary level and the dated list of its values. The constructor loads an existing level
 * when it gets a positive key and binds the level's fields to the edit controls. Once the form is
 * shown, handlers are hooked so the key is drawn at insert and the value grid is reloaded after
 * each load and save. Values are added and removed as separate NivelSalario records, keyed by
 * level and start date, and each change is followed by a reload of the grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Register of the salary levels (table NIVEL) and of their values by start date (NIVEL_SALARIO, read by Nivel.getVlrNivel).
    /// </summary>
    public partial class frmNivel : frmCadastro
    {
        /// <summary>
        /// The single level instance bound to the controls and handed to the base form as Objeto;
        /// every handler below reads its Chave.
        /// </summary>
        private Nivel nivel = new Nivel();

        public frmNivel(int chavNivel)
        {
            InitializeComponent();
            // A key of 0 or less opens an empty form, and a positive key that setVlrObjChave does
            // not find leaves TpAbert unchanged.
            if (chavNivel > 0)
            {
                nivel.Chave.Value = chavNivel;
                if (nivel.setVlrObjChave()) TpAbert = Tipos.ShowFormCad.tpAlterar;
            }
            Objeto = nivel;
            ultCpo = edtValorNivel;
            cpoDescr = edtDescricao;
            utils.setObjSrcRPMControl(nivel, this);
            lblCodigo.DataField = nivel.Chave;
            edtDescricao.DataField = nivel.Nome;
            edtTabProgr.DataField = nivel.TabProgr;
            edtValorNivel.DataField = nivel.Valor;
        }

        /// <summary>
        /// Runs as the level's OnBeforeInsert handler, so a new level has no key until its first
        /// save, and both value buttons stay disabled until then.
        /// </summary>
        private void antInserir()
        {
            // The key is taken when the record is saved, as in frmSetor/frmEspecialidade.
            nivel.Chave.Value = infoBD.getSequencial(nivel.Chave, null);
        }

        private void frmNivel_Shown(object sender, EventArgs e)
        {
            // carrSalar runs when the controls are loaded, after each save and once here, so the
            // grid and the buttons always follow the current key.
            nivel.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
            nivel.OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(carrSalar);
            AftCcSalv += new frmCadastro.AftCcSalvEventHandler(carrSalar);
            carrSalar();
        }

        private void carrSalar()
        {
            // A missing or non-numeric key becomes 0, which matches no NIVEL_SALARIO row and
            // disables both buttons below.
            int cod = comum.Funcoes.StrToIntDef(nivel.Chave.Value.ToString(), 0);
            DataTable tbl = utils.getTblParam("select INICI_SALAR, VALOR_SALAR from NIVEL_SALARIO where CODIG_NIVEL = @p0 order by INICI_SALAR", cod);
            listSalar.DataSource = tbl;
            // Captions and formats are set only when binding produced the columns; the rows arrive
            // ordered by start date.
            if (listSalar.Columns.Contains("INICI_SALAR"))
            {
                listSalar.Columns["INICI_SALAR"].HeaderText = "Vigência";
                listSalar.Columns["INICI_SALAR"].DefaultCellStyle.Format = "dd/MM/yyyy";
                listSalar.Columns["VALOR_SALAR"].HeaderText = "Valor";
                listSalar.Columns["VALOR_SALAR"].DefaultCellStyle.Format = "n";
            }
            btnAddValor.Enabled = cod > 0;
            // Deleting needs a saved level and at least one listed value.
            btnExcValor.Enabled = cod > 0 && listSalar.Rows.Count > 0;
        }

        private void btnAddValor_Click(object sender, EventArgs e)
        {
            // No value can be added before the level has a key.
            if (Funcao.chavNula(nivel)) return;
            DateTime dIni;
            double vlr;
            // TryParse uses the current culture, and the value must be a positive number; the
            // failing field gets focus and nothing is saved.
            if (!DateTime.TryParse(edtInicio.Text, out dIni))
            {
                MessageBox.Show("Data de vigência inválida!!!");
                edtInicio.Focus();
                return;
            }
            if (!double.TryParse(edtValor.Text, out vlr) || vlr <= 0)
            {
                MessageBox.Show("Valor inválido!!!");
                edtValor.Focus();
                return;
            }
            NivelSalario ns = new NivelSalario();
            ns.ChavNivel.Value = nivel.Chave.Value;
            // The start date is stored as a dd/MM/yyyy string, and together with the level key it
            // is how btnExcValor later finds the row.
            ns.Inicio.Value = dIni.ToString("dd/MM/yyyy");
            ns.Valor.Value = vlr.ToString();
            // The inputs are cleared and the grid is reloaded only when the insert succeeds.
            if (ns.inserir())
            {
                edtInicio.Text = "";
                edtValor.Text = "";
                carrSalar();
            }
        }

        private void btnExcValor_Click(object sender, EventArgs e)
        {
            if (listSalar.CurrentRow == null) return;
            // Button2 makes No the default answer.
            if (MessageBox.Show("Confirma a Exclusão do valor?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            NivelSalario ns = new NivelSalario();
            ns.ChavNivel.Value = nivel.Chave.Value;
            // The row is found by the level key plus the start date read back from the grid cell,
            // formatted the same way as on insert.
            ns.Inicio.Value = Convert.ToDateTime(listSalar.CurrentRow.Cells["INICI_SALAR"].Value).ToString("dd/MM/yyyy");
            // The && short-circuits, so excluir runs only when frmLogin.Autoriza accepts this
            // record with argument 4, and the grid is reloaded only after a successful deletion.
            if (frmLogin.Autoriza(ns, 4) && ns.excluir())
                carrSalar();
        }
    }
}
