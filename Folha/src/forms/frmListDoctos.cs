/*
 * Resolves the employee's service key from a bond, then lists that employee's scanned documents
 * from the documents database by description. The document description together with FChavServ
 * identifies a document for opening, changing and deleting. Every dialog that may change the data
 * is followed by carrLista, so the grid and button states always reflect the database.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Scanned documents of an employee (COPIA_DOCTO in the documents database, CopiaDocto):
    /// listed by description, opened for reading, included or changed in frmCadDoctDig, and
    /// deleted. With an empty matricula the employee is asked first.
    /// </summary>
    public partial class frmListDoctos : frmDialogo
    {
        private string FMatricula;
        /// <summary>
        /// Stays 0 until Shown resolves the bond; it keys every query and every CopiaDocto used
        /// here.
        /// </summary>
        private int FChavServ = 0;

        public frmListDoctos(string matricula)
        {
            InitializeComponent();
            FMatricula = matricula ?? "";
        }

        private void carrLista()
        {
            DataTable tbl = new DataTable();
            IDbConnection conn = infoBD.ConnDig;
            IDbDataAdapter adap = infoBD.ObjConeDig.getDataAdapter("select DESCR_DOCUM, FISIC_DOCUM from COPIA_DOCTO where CODIG_SERVI = " +
                (infoBD.ObjConeDig.BancoDados == Conexao.Banco.Oracle ? ":p0" : "@p0") + " order by DESCR_DOCUM", ref conn);
            if (adap != null)
            {
                IDbDataParameter par = adap.SelectCommand.CreateParameter();
                par.ParameterName = (infoBD.ObjConeDig.BancoDados == Conexao.Banco.Oracle ? ":p0" : "@p0");
                par.Value = FChavServ.ToString();
                adap.SelectCommand.Parameters.Add(par);
                DataSet ds = new DataSet();
                adap.Fill(ds);
                if (ds.Tables.Count > 0) tbl = ds.Tables[0];
            }
            listDoctos.DataSource = tbl;
            // Column 0 is DESCR_DOCUM and column 1 is FISIC_DOCUM, following the select order; the
            // check avoids indexing an empty column set.
            if (listDoctos.Columns.Count > 0)
            {
                listDoctos.Columns[0].HeaderText = "Documento";
                listDoctos.Columns[0].Width = 320;
                listDoctos.Columns[1].HeaderText = "Arquivo";
                listDoctos.Columns[1].Width = 220;
            }
            // With no rows, change, delete and open are disabled, so each of them only runs with a
            // document present.
            btnAlterar.Enabled = listDoctos.Rows.Count > 0;
            btnExcluir.Enabled = listDoctos.Rows.Count > 0;
            btnOk.Enabled = listDoctos.Rows.Count > 0;
        }

        private void frmListDoctos_Shown(object sender, EventArgs e)
        {
            // With no matricula, the bond is taken from a Servidor lookup; an empty result closes
            // the form below.
            if (FMatricula.Trim().Equals(""))
            {
                Servidor s = new Servidor();
                s.Consultar("");
                FMatricula = s.Matricula.Value.ToString();
            }
            ServiVincul sv = new ServiVincul();
            sv.CodVincul.Value = FMatricula;
            // The form closes from Shown when no bond was given or it does not load, so no list is
            // loaded with a zero key.
            if (FMatricula.Equals("") || !sv.setVlrObjChave())
            {
                Close();
                return;
            }
            // A non-numeric ChavServi becomes 0.
            FChavServ = comum.Funcoes.StrToIntDef(sv.ChavServi.Value.ToString(), 0);
            this.Text = "Documentos digitalizados - matrícula " + FMatricula;
            carrLista();
        }

        private string descAtual()
        {
            // "" means no current row, and every caller stops on it.
            if (listDoctos.CurrentRow == null) return "";
            return listDoctos.CurrentRow.Cells["DESCR_DOCUM"].Value.ToString();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            // A new document starts with an empty description and the flag true. The list is
            // reloaded however the dialog ends.
            frmCadDoctDig frm = new frmCadDoctDig(FChavServ, "", true);
            frm.ShowDialog();
            frm.Dispose();
            carrLista();
        }

        private void btnAlterar_Click(object sender, EventArgs e)
        {
            string desc = descAtual();
            if (desc.Equals("")) return;
            frmCadDoctDig frm = new frmCadDoctDig(FChavServ, desc, false);
            // The current description is also placed in the edit field of the dialog.
            frm.edtDescDocto.Text = desc;
            frm.ShowDialog();
            frm.Dispose();
            carrLista();
        }

        private void btnExcluir_Click(object sender, EventArgs e)
        {
            string desc = descAtual();
            if (desc.Equals("")) return;
            // No is the default button, so pressing Enter does not delete.
            if (MessageBox.Show("Deseja mesmo excluir o documento \"" + desc + "\"?", "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            CopiaDocto cop = new CopiaDocto();
            cop.ChavServi.Value = FChavServ.ToString();
            cop.DescrDcto.Value = desc;
            // The && short-circuit means excluir only runs after Autoriza(cop, 4) succeeds, and
            // the list reloads only when the delete also succeeds.
            if (frmLogin.Autoriza(cop, 4) && cop.excluir())
                carrLista();
        }

        private void listDoctos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, so double-clicking a header does not open a document.
            if (e.RowIndex >= 0) btnOk_Click(sender, e);
        }

        /// <summary>Writes the document to a temporary file and opens it.</summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            string desc = descAtual();
            if (desc.Equals("")) return;
            CopiaDocto cop = new CopiaDocto();
            cop.ChavServi.Value = FChavServ.ToString();
            cop.DescrDcto.Value = desc;
            // A missing record and an empty or null binary are reported the same way.
            if (!cop.setVlrObjChave() || cop.BinDcto.CodBinario == null || cop.BinDcto.CodBinario.Length == 0)
            {
                MessageBox.Show("Documento sem arquivo gravado!!!");
                return;
            }
            string ext = Path.GetExtension(cop.FisicDcto.Value.ToString());
            // Without an extension in the stored file name, the file is opened as .pdf.
            if (ext.Equals("")) ext = ".pdf";
            // For example, with FChavServ 12 and extension ".jpg", the name is "docto_12_" +
            // soNumLet(desc) + ".jpg" in the temporary folder.
            string arq = Path.Combine(Path.GetTempPath(), "docto_" + FChavServ.ToString() + "_" + Funcao.soNumLet(desc) + ext);
            // WriteAllBytes overwrites a file of the same name, so opening the same document again
            // replaces the earlier copy.
            File.WriteAllBytes(arq, cop.BinDcto.CodBinario);
            utils.abreArquiv(arq);
        }
    }
}
