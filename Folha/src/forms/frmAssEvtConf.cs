using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Imports event configurations (EVENT_CONFIG: event, register field and rule) from an Excel
    /// sheet whose columns have the table's column names; each row is inserted or, when its key
    /// already exists, updated.
    /// </summary>
    public partial class frmAssEvtConf : frmDialogo
    {
        public frmAssEvtConf()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Saves every row of the sheet as an EventConfig (columns named as EVENT_CONFIG's).
        /// </summary>
        public static void gravECdeTbl(DataTable tblExcel)
        {
            int qtdIns = 0, qtdAlt = 0;
            utils.inicParada("Aguarde, gravando as configurações dos eventos...");
            foreach (DataRow dr in tblExcel.Rows)
            {
                utils.cancParada(tblExcel.Rows.Count, false);
                EventConfig ec = new EventConfig();
                foreach (SYRELINField f in ec.Campos)
                    if (f.NomTable.Equals("EVENT_CONFIG") && f.isChavPrim && tblExcel.Columns.Contains(f.NomField))
                        f.Value = dr[f.NomField].ToString();
                bool existe = ec.setVlrObjChave();
                foreach (SYRELINField f in ec.Campos)
                    if (f.NomTable.Equals("EVENT_CONFIG") && tblExcel.Columns.Contains(f.NomField))
                        f.Value = dr[f.NomField].ToString();
                if (existe) { if (ec.alterar()) qtdAlt++; }
                else if (ec.inserir()) qtdIns++;
            }
            utils.finalParada();
            Funcao.msgInfoSimpl("Configurações incluídas: " + qtdIns.ToString() + "\nConfigurações alteradas: " + qtdAlt.ToString());
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Planilha Excel|*.xls;*.xlsx";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                DataTable tbl = ModelPers.getTblExcel(dlg.FileName);
                gravECdeTbl(tbl);
                tbl.Dispose();
            }
            dlg.Dispose();
        }
    }
}
