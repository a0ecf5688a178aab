/*
 * Lists and edits work accident reports through the frmListCadObj hooks. The constructor chooses
 * between the all-bonds query, ordered by employee name, and the one-bond query, filtered by @p0.
 * valPadrNovo sets the bond of a new row, and ajustColunas hides the key and the eSocial sending
 * fields.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Work accident reports (CAT) of one bond, or of all when matricula is empty (a new one then asks for the employee); sent to eSocial as S-2210.
    /// </summary>
    public partial class frmListCat : frmListCadObj
    {
        private string FMatricula;

        public frmListCat(string matricula)
        {
            // Null becomes "" so the Trim and Equals calls below cannot throw.
            FMatricula = (matricula) ?? "";
            FModelo = new Cat();
            this.Text = "CAT - Comunicações de Acidente de Trabalho";
            if (FMatricula.Trim().Equals(""))
                FSql = "select C.*, S.NOMES_SERVI from CAT C join SERVI_VINCU SV on C.CODIG_VINCU = SV.CODIG_VINCU " +
                       "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI order by S.NOMES_SERVI, C.DATA_CAT";
            else
            {
                // Only this branch sets FParams; the all-bonds query takes no parameters.
                FSql = "select C.* from CAT C where C.CODIG_VINCU = @p0 order by C.DATA_CAT";
                FParams = new object[] { FMatricula };
                this.Text += " - matrícula " + FMatricula;
            }
        }

        protected override bool valPadrNovo(DataRow row)
        {
            // An empty answer from pedeMatricula returns false and leaves the new row without a
            // bond.
            string matr = FMatricula.Trim().Equals("") ? pedeMatricula() : FMatricula;
            if (matr.Equals("")) return false;
            row["CODIG_VINCU"] = matr;
            return true;
        }

        protected override void ajustColunas()
        {
            lista.Columns["CODIG_CAT"].Visible = false;
            // The Contains checks let the same method work on both queries, whichever columns the
            // table actually has.
            if (lista.Columns.Contains("IDENT_ENVIO")) lista.Columns["IDENT_ENVIO"].Visible = false;
            if (lista.Columns.Contains("RECIB_ESOCI")) lista.Columns["RECIB_ESOCI"].Visible = false;
            if (lista.Columns.Contains("NOMES_SERVI")) lista.Columns["NOMES_SERVI"].HeaderText = "Nome";
        }
    }
}
