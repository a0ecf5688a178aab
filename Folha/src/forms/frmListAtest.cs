/*
 * Lists and edits the medical certificates through the frmListCadObj hooks. The constructor picks
 * the query: either all bonds joined to the employee name, or one bond filtered by @p0.
 * valPadrNovo fills the bond of a new row, and validaLinha checks the period of a row. After each
 * save or delete, aposGravar updates the leave record when the setting allows it. FMatricula and
 * FChavFol are set once in the constructor and are the only state these hooks share.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Medical certificates (ATESTADO) of one bond, or of all when matricula is empty (a new one
    /// then asks for the employee). With the setting ASSOC_ATEST = "1" each certificate keeps its
    /// leave record in step (Atestado.addRemAtestAfast, payroll chavFol; 0 = normal payroll of the
    /// month).
    /// </summary>
    public partial class frmListAtest : frmListCadObj
    {
        private string FMatricula;
        private int FChavFol;

        public frmListAtest(string matricula, int chavFol)
        {
            // A null matricula becomes "" so the Trim and Equals calls below cannot throw.
            FMatricula = matricula ?? "";
            FChavFol = chavFol;
            FModelo = new Atestado();
            this.Text = "Atestados médicos";
            // An empty or blank matricula selects the all-bonds query, which is the only one that
            // brings NOMES_SERVI.
            if (FMatricula.Trim().Equals(""))
                FSql = "select A.*, S.NOMES_SERVI from ATESTADO A join SERVI_VINCU SV on A.CODIG_VINCU = SV.CODIG_VINCU " +
                       "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI order by S.NOMES_SERVI, A.INICI_ATEST";
            else
            {
                FSql = "select A.* from ATESTADO A where A.CODIG_VINCU = @p0 order by A.INICI_ATEST";
                // The bond reaches the query as the parameter @p0 instead of being concatenated
                // into the SQL.
                FParams = new object[] { FMatricula };
                this.Text += " - matrícula " + FMatricula;
            }
        }

        protected override bool valPadrNovo(DataRow row)
        {
            // When all bonds are listed, the bond of a new certificate is asked through
            // pedeMatricula; an empty answer makes the method return false and leaves CODIG_VINCU
            // unset.
            string matr = FMatricula.Trim().Equals("") ? pedeMatricula() : FMatricula;
            if (matr.Equals("")) return false;
            row["CODIG_VINCU"] = matr;
            return true;
        }

        protected override void ajustColunas()
        {
            lista.Columns["CODIG_ATEST"].Visible = false;
            // The Contains check is needed because the single-bond query has no NOMES_SERVI
            // column.
            if (lista.Columns.Contains("NOMES_SERVI")) lista.Columns["NOMES_SERVI"].HeaderText = "Nome";
        }

        protected override bool validaLinha(DataRow row)
        {
            DateTime d1, d2;
            // Both dates must parse with the current culture, and the end may not come before the
            // start. A one-day certificate with equal dates passes, while an empty or null field
            // fails TryParse.
            if (!DateTime.TryParse(row["INICI_ATEST"].ToString(), out d1) || !DateTime.TryParse(row["FINAL_ATEST"].ToString(), out d2) || d2 < d1)
            {
                MessageBox.Show("Período do atestado inválido (matrícula " + row["CODIG_VINCU"].ToString() + ")!!!");
                return false;
            }
            return true;
        }

        protected override void aposGravar(SYRELINClassBD obj, bool ehExclusao)
        {
            // Unless ASSOC_ATEST reads "1", nothing is done after a save or delete.
            if (!utils.getCfgExtra("ASSOC_ATEST", -1, "2").Equals("1")) return;
            Atestado atest = (Atestado)obj;
            ServiVincul sv = new ServiVincul();
            sv.CodVincul.Value = atest.CodVincul.Value.ToString();
            // The leave record is touched only when the bond loads. A non-numeric ChavServi
            // reaches addRemAtestAfast as 0, and ehExclusao lets the same call serve both saves
            // and deletes.
            if (sv.setVlrObjChave())
                Atestado.addRemAtestAfast(atest, comum.Funcoes.StrToIntDef(sv.ChavServi.Value.ToString(), 0), ehExclusao, FChavFol);
        }
    }
}
