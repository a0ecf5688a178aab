/*
 * Edits progression tables through the inherited register form, binding its fields to one shared
 * Progressao record, while the steps sit in a grid read straight from ITENS_PROGR. carrItens
 * reloads that grid and the button states after a load, after a save and on first show; adding or
 * deleting a step goes through ItemProgress and then reloads the grid. Steps can be edited only
 * once the table has a numeric key. impCargByProg is static and prints a table's steps and the
 * positions and levels that point at it.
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
    /// Register of the progression tables (PROGRESSAO) and their steps (ITENS_PROGR: years of service and percentage), used by Cargo for the salary progression.
    /// </summary>
    public partial class frmProgressao : frmCadastro
    {
        private Progressao progressao = new Progressao();

        public frmProgressao()
        {
            InitializeComponent();
            Objeto = progressao;
            ultCpo = chBxComposta;
            cpoDescr = edtNome;
            utils.setObjSrcRPMControl(progressao, this);
            lblCodigo.DataField = progressao.Chave;
            edtSigla.DataField = progressao.Sigla;
            edtSigla2.DataField = progressao.Sigla2;
            edtNome.DataField = progressao.Nome;
            chBxComposta.DataField = progressao.Composta;
        }

        private void antInserir()
        {
            // The key is taken when the record is saved, as in frmSetor/frmEspecialidade.
            progressao.Chave.Value = infoBD.getSequencial(progressao.Chave, null);
        }

        private void frmProgressao_Shown(object sender, EventArgs e)
        {
            progressao.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
            // carrItens runs after each load and each save so the grid follows the current key;
            // the direct call fills it for the state at first show.
            progressao.OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(carrItens);
            AftCcSalv += new frmCadastro.AftCcSalvEventHandler(carrItens);
            carrItens();
        }

        private void carrItens()
        {
            // An empty or non-numeric key gives 0, and a 0 key disables both step buttons below.
            int cod = comum.Funcoes.StrToIntDef(progressao.Chave.Value.ToString(), 0);
            DataTable tbl = utils.getTblParam("select ANOS_PROGR, PERCE_PROGR from ITENS_PROGR where CODIG_PROGR = @p0 order by ANOS_PROGR", cod);
            listItens.DataSource = tbl;
            // The check guards the renaming when the grid has not generated the columns.
            if (listItens.Columns.Contains("ANOS_PROGR"))
            {
                listItens.Columns["ANOS_PROGR"].HeaderText = "Anos";
                listItens.Columns["PERCE_PROGR"].HeaderText = "Percentual";
            }
            btnAddItem.Enabled = cod > 0;
            // Deleting also needs at least one row in the grid.
            btnExcItem.Enabled = cod > 0 && listItens.Rows.Count > 0;
        }

        private void btnAddItem_Click(object sender, EventArgs e)
        {
            if (Funcao.chavNula(progressao)) return;
            // Both values parse with the current culture and must be above zero; for example, "0"
            // or "abc" for the years shows the message and puts focus back on that box.
            double anos, perc;
            if (!double.TryParse(edtAnos.Text, out anos) || anos <= 0)
            {
                MessageBox.Show("Quantidade de anos inválida!!!");
                edtAnos.Focus();
                return;
            }
            if (!double.TryParse(edtPercent.Text, out perc) || perc <= 0)
            {
                MessageBox.Show("Percentual inválido!!!");
                edtPercent.Focus();
                return;
            }
            // The new step carries the table key and the parsed numbers turned back into text.
            ItemProgress it = new ItemProgress();
            it.ChavProg.Value = progressao.Chave.Value;
            it.Anos.Value = anos.ToString();
            it.Percent.Value = perc.ToString();
            // The inputs are cleared and the grid reloaded only when inserir succeeds, so after a
            // failed insert the typed values stay for another try.
            if (it.inserir())
            {
                edtAnos.Text = "";
                edtPercent.Text = "";
                carrItens();
            }
        }

        private void btnExcItem_Click(object sender, EventArgs e)
        {
            if (listItens.CurrentRow == null) return;
            if (MessageBox.Show("Confirma a Exclusão da progressão?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            // The step to delete is identified by the table key plus the years and percentage read
            // from the selected row.
            ItemProgress it = new ItemProgress();
            it.ChavProg.Value = progressao.Chave.Value;
            it.Anos.Value = listItens.CurrentRow.Cells["ANOS_PROGR"].Value.ToString();
            it.Percent.Value = listItens.CurrentRow.Cells["PERCE_PROGR"].Value.ToString();
            // Autoriza(it, 4) must pass first; the && skips excluir when it does not, and the grid
            // reloads only after a successful delete.
            if (frmLogin.Autoriza(it, 4) && it.excluir())
                carrItens();
        }

        /// <summary>
        /// Report of the positions (CARGO) and levels (NIVEL) that use the progression table,
        /// with its steps.
        /// </summary>
        public static void impCargByProg(Progressao prog)
        {
            // The report has three sections separated by rule lines: the steps, then the positions
            // whose TABEL_PROGR is this code, then the levels with the same link.
            int cod = comum.Funcoes.StrToIntDef(prog.Chave.Value.ToString(), 0);
            // The wait notice opened here is closed by finalParada just before the preview.
            utils.inicParada("Aguarde, montando a impressão...");
            RPMReport relat = new RPMReport("", false);
            relat.LinTitulo = new string[] { "CARGOS DA TABELA DE PROGRESSAO" + "RPMCF40-L|RPMCF39-R|",
                "Tabela: " + cod.ToString() + " - " + prog.Sigla.Value.ToString() + prog.Sigla2.Value.ToString() + "RPMCF79-L|" };
            relat.titulo(false);
            relat.tracos(true);
            relat.linhNormal("Anos" + "RPMCF15-L|" + "Percentual" + "RPMCF20-R|", "ID_BOLD");
            DataTable tbl = utils.getTblParam("select ANOS_PROGR, PERCE_PROGR from ITENS_PROGR where CODIG_PROGR = @p0 order by ANOS_PROGR", cod);
            foreach (DataRow reg in tbl.Rows)
            {
                relat.linhNormal(reg["ANOS_PROGR"].ToString() + "RPMCF15-L|" + reg["PERCE_PROGR"].ToString() + "RPMCF20-R|", "");
                relat.ultLinha(3);
            }
            relat.tracos(true);
            relat.linhNormal("Codigo" + "RPMCF10-L|" + "Cargo" + "RPMCF69-L|", "ID_BOLD");
            tbl = utils.getTblParam("select CODIG_CARGO, DESCR_CARGO from CARGO where TABEL_PROGR = @p0 order by DESCR_CARGO", cod);
            // An empty section still gets one line, so its header is not left alone.
            if (tbl.Rows.Count == 0)
                relat.linhNormal("-------------  Nenhum cargo  -------------" + "RPMCF79-C|", "");
            foreach (DataRow reg in tbl.Rows)
            {
                relat.linhNormal(reg["CODIG_CARGO"].ToString() + "RPMCF10-L|" + reg["DESCR_CARGO"].ToString() + "RPMCF69-L|", "");
                relat.ultLinha(3);
            }
            relat.tracos(true);
            relat.linhNormal("Codigo" + "RPMCF10-L|" + "Nivel/Faixa" + "RPMCF69-L|", "ID_BOLD");
            tbl = utils.getTblParam("select CODIG_NIVEL, DESCR_NIVEL from NIVEL where TABEL_PROGR = @p0 order by DESCR_NIVEL", cod);
            // Same placeholder rule for the levels section.
            if (tbl.Rows.Count == 0)
                relat.linhNormal("-------------  Nenhum nivel  -------------" + "RPMCF79-C|", "");
            foreach (DataRow reg in tbl.Rows)
            {
                relat.linhNormal(reg["CODIG_NIVEL"].ToString() + "RPMCF10-L|" + reg["DESCR_NIVEL"].ToString() + "RPMCF69-L|", "");
                relat.ultLinha(3);
            }
            relat.tracos(true);
            utils.finalParada();
            relat.TipImpr = '2';
            relat.visualiza();
        }
    }
}
