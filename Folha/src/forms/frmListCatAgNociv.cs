using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Exposure to harmful agents (CAT_AGNOCIV; eSocial S-2240) of one bond or of all. tipo "1": upkeep in the grid; tipo "2": choose a record of the bond for the eSocial routines, confirmed with btnRetificar; btnAltCat lets the records be corrected first.
    /// </summary>
    public partial class frmListCatAgNociv : frmListCadObj
    {
        private string FMatricula;

        public frmListCatAgNociv(string matricula, string tipo)
        {
            FMatricula = (matricula) ?? "";
            FModelo = new CatAgentNociv();
            EhSelecao = (tipo == "2");
            this.Text = "Condições ambientais - agentes nocivos";
            if (FMatricula.Trim().Equals(""))
                FSql = "select A.*, S.NOMES_SERVI from CAT_AGNOCIV A join SERVI_VINCU SV on A.CODIG_VINCU = SV.CODIG_VINCU " +
                       "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI order by S.NOMES_SERVI, A.DATA_AGNOC";
            else
            {
                FSql = "select A.* from CAT_AGNOCIV A where A.CODIG_VINCU = @p0 order by A.DATA_AGNOC";
                FParams = new object[] { FMatricula };
                this.Text += " - matrícula " + FMatricula;
            }
            InitializeComponent();
            btnRetificar.Text = "Marcar selecionado para retificação";
            btnRetificar.Width = 240;
            btnRetificar.Left = btnFechar.Left - 244;
        }

        protected override bool valPadrNovo(DataRow row)
        {
            string matr = FMatricula.Trim().Equals("") ? pedeMatricula() : FMatricula;
            if (matr.Equals("")) return false;
            row["CODIG_VINCU"] = matr;
            return true;
        }

        protected override void ajustColunas()
        {
            lista.Columns["CODIG_AGNOC"].Visible = false;
            if (lista.Columns.Contains("CODIG_SERVI")) lista.Columns["CODIG_SERVI"].Visible = false;
            if (lista.Columns.Contains("NOMES_SERVI")) lista.Columns["NOMES_SERVI"].HeaderText = "Nome";
        }

        /// <summary>The button that confirms the chosen record (tipo "2").</summary>
        public Button btnRetificar { get { return btnOk; } }

        protected override void frmListCadObj_Shown(object sender, EventArgs e)
        {
            base.frmListCadObj_Shown(sender, e);
            if (!EhSelecao) btnAltCat.Visible = false;
        }

        private void btnAltCat_Click(object sender, EventArgs e)
        {
            // In the choice mode the records may be corrected in the grid before one is chosen.
            lista.ReadOnly = false;
            btnSalvar.Visible = true;
            btnAltCat.Enabled = false;
        }
    }
}
