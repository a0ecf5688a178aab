/*
 * Lists function nominations from MOV_FUNCAO for one bond (CODIG_VINCU = @p0, by start date) or
 * for all bonds with the servant's name, by name then start. temFrmCad returns true and abreFrmCad
 * builds a MovFuncao and opens frmCadMovFuncao modally: insert when given no row, edit otherwise.
 * Both new-record paths take the bond from the fixed matricula or from pedeMatricula.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// History of the functions (nominations) of one bond (MOV_FUNCAO: start, function, end, act), or of all when matricula is empty; each one is kept in frmCadMovFuncao (double click or Novo).
    /// </summary>
    public partial class frmListMovFuncao : frmListCadObj
    {
        private string FMatricula;

        public frmListMovFuncao(string matricula)
        {
            // A null matricula becomes empty, which selects the all-bonds query.
            FMatricula = (matricula) ?? "";
            FModelo = new MovFuncao();
            this.Text = "Histórico de nomeações (funções)";
            if (FMatricula.Trim().Equals(""))
                FSql = "select M.*, S.NOMES_SERVI from MOV_FUNCAO M join SERVI_VINCU SV on M.CODIG_VINCU = SV.CODIG_VINCU " +
                       "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI order by S.NOMES_SERVI, M.INICI_FUNCA";
            else
            {
                FSql = "select M.* from MOV_FUNCAO M where M.CODIG_VINCU = @p0 order by M.INICI_FUNCA";
                FParams = new object[] { FMatricula };
                this.Text += " - matrícula " + FMatricula;
            }
        }

        protected override bool valPadrNovo(DataRow row)
        {
            string matr = FMatricula.Trim().Equals("") ? pedeMatricula() : FMatricula;
            // An empty answer from the prompt cancels: false is returned and the row is left
            // untouched.
            if (matr.Equals("")) return false;
            row["CODIG_VINCU"] = matr;
            return true;
        }

        protected override void ajustColunas()
        {
            // Only the all-bonds query has NOMES_SERVI, hence the check.
            if (lista.Columns.Contains("NOMES_SERVI")) lista.Columns["NOMES_SERVI"].HeaderText = "Nome";
        }

        protected override bool temFrmCad { get { return true; } }

        protected override void abreFrmCad(DataRow row)
        {
            MovFuncao mov = new MovFuncao();
            frmCadMovFuncao frm = new frmCadMovFuncao();
            // A null row means a new record: the MovFuncao starts with only its bond set; an empty
            // prompt answer returns before the form is shown.
            if (row == null)
            {
                string matr = FMatricula.Trim().Equals("") ? pedeMatricula() : FMatricula;
                if (matr.Equals("")) return;
                mov.CodVincul.Value = matr;
                frm.TpAbert = Tipos.ShowFormCad.tpInserir;
            }
            else
            {
                // An existing row is copied by its current values; a false setVlrObjChave ends
                // here without opening the form.
                copiaValores(mov, row, DataRowVersion.Current);
                if (!mov.setVlrObjChave()) return;
                frm.TpAbert = Tipos.ShowFormCad.tpAlterar;
            }
            // Both paths hand the same object to the form, which is disposed after ShowDialog
            // returns.
            frm.Objeto = mov;
            frm.ShowDialog();
            frm.Dispose();
        }
    }
}
