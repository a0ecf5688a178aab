using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Start-up import of a new base from the payroll "Folha Layout" (option 3 of the first
    /// start, infoBD.execTblInic): its MANAD file is imported as origin "1", the registers
    /// staying active. The rubric association used by frmManad.getTblResumao for that origin is
    /// getAssocRPM_1.
    /// </summary>
    public partial class frmMigraLayout : frmDialogo
    {
        /// <summary>
        /// Rubric association read from the mapping file, kept while a MANAD is imported
        /// (getTblResumao asks once per K300 line). limpAssoc forces a new read.
        /// </summary>
        private static DataTable FTblAssoc = null;

        public frmMigraLayout()
        {
            InitializeComponent();
        }

        public static void limpAssoc()
        {
            if (FTblAssoc != null)
                FTblAssoc.Dispose();
            FTblAssoc = null;
        }

        /// <summary>
        /// Event of this payroll associated with a rubric of origin "1", as saved in the mapping
        /// file of the import folder (frmMigraAssPub.getPathConfTpEvt, column EVENTO_RPM); 0 when
        /// the rubric is not listed or not associated.
        /// </summary>
        public static int getAssocRPM_1(string codRubr)
        {
            if (FTblAssoc == null)
            {
                string pathConf = frmMigraAssPub.getPathConfTpEvt("");
                DataSet dsConf = new DataSet();
                if (File.Exists(pathConf))
                    dsConf.ReadXml(pathConf);
                if (dsConf.Tables.Count > 0)
                    FTblAssoc = dsConf.Tables[0];
                else
                {
                    FTblAssoc = new DataTable("ITENS");
                    FTblAssoc.Columns.Add("CODIGO");
                    FTblAssoc.Columns.Add("EVENTO_RPM");
                }
            }
            DataRow row = utils.getLinhaTBL(FTblAssoc, "CODIGO", codRubr);
            if (row == null)
                return 0;
            return Funcoes.StrToIntDef(row["EVENTO_RPM"].ToString(), 0);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            btnOk.Enabled = false;
            try
            {
                if (frmMigraAssPub.migraManad(true))
                    DialogResult = DialogResult.OK;
            }
            finally
            {
                btnOk.Enabled = true;
            }
        }
    }
}
