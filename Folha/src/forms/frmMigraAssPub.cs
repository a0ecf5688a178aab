using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Imports the payroll of the Assessor Público software from its MANAD file (records K050,
    /// K150, K250 and K300, split into CSVs by frmManad.gerCSVArqManad). The rubrics of K150 are
    /// first listed in the event-mapping file of the import folder (getPathConfTpEvt), where the
    /// user associates each one with an event of this payroll (frmAjustEvtoMigr); then
    /// frmManad.getTblResumao creates the missing units, positions, servants and links and
    /// returns the payroll rows that Migracao.migrFinanc writes.
    /// </summary>
    public partial class frmMigraAssPub : frmDialogo
    {
        /// <summary>
        /// Name of the event-mapping file kept in the import folder (table ITENS: CODIGO,
        /// DESCRICAO, TIPO_EVENT, EVENTO_RPM, DESCR_RPM), read and written by frmAjustEvtoMigr.
        /// </summary>
        private const string cstArqConfTpEvt = "ConfTpEvt.xml";

        public frmMigraAssPub()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Path of the event-mapping file of the imports. With an empty diretorio it lies in the
        /// folder Import of the program, which is created when missing; the import files fetched
        /// from the web (frmPrincipal) and the scripts of frmFiltCons live in that same folder.
        /// </summary>
        public static string getPathConfTpEvt(string diretorio)
        {
            if (diretorio == null || diretorio.Trim().Equals(""))
                diretorio = Application.StartupPath + "\\Import";
            if (!Directory.Exists(diretorio))
                Directory.CreateDirectory(diretorio);
            return diretorio + "\\" + cstArqConfTpEvt;
        }

        /// <summary>
        /// Adds to the mapping file every K150 rubric it does not list yet. The type comes from
        /// the first K300 line of the rubric (IND_RUBR "P" is an earning, "V"; anything else "D");
        /// a rubric already created by an earlier import (CHAVE_ANTER) comes associated.
        /// Rubrics already in the file keep their association.
        /// </summary>
        public static void montEvtosXML(string dirCSV, string pathConf)
        {
            DataSet dsConf = new DataSet();
            if (File.Exists(pathConf))
                dsConf.ReadXml(pathConf);
            if (dsConf.Tables.Count == 0)
            {
                dsConf.Tables.Add("ITENS");
                dsConf.Tables[0].Columns.Add("CODIGO");
                dsConf.Tables[0].Columns.Add("DESCRICAO");
                dsConf.Tables[0].Columns.Add("TIPO_EVENT");
                dsConf.Tables[0].Columns.Add("EVENTO_RPM");
                dsConf.Tables[0].Columns.Add("DESCR_RPM");
            }

            DataTable tblRubr = Funcoes.getTblCsv(dirCSV + "\\K150_Event.csv", '|');
            DataTable tblItens = Funcoes.getTblCsv(dirCSV + "\\K300_Itens.csv", '|');
            DataRow row;
            DataRow rowItem;
            TipoEvento tpEvt;
            int codEvt;
            foreach (DataRow rowRubr in tblRubr.Rows)
            {
                if (utils.getLinhaTBL(dsConf.Tables[0], "CODIGO", rowRubr["COD_RUBRICA"].ToString()) != null)
                    continue;
                row = dsConf.Tables[0].NewRow();
                row["CODIGO"] = rowRubr["COD_RUBRICA"].ToString();
                row["DESCRICAO"] = rowRubr["DESC_RUBRICA"].ToString();
                rowItem = utils.getLinhaTBL(tblItens, "COD_RUBR", rowRubr["COD_RUBRICA"].ToString());
                if (rowItem != null && rowItem["IND_RUBR"].ToString().Equals("P"))
                    row["TIPO_EVENT"] = "V";
                else
                    row["TIPO_EVENT"] = "D";
                codEvt = TipoEvento.getEvByChavAnt(rowRubr["COD_RUBRICA"].ToString());
                row["EVENTO_RPM"] = codEvt.ToString();
                row["DESCR_RPM"] = "";
                if (codEvt > 0)
                {
                    tpEvt = new TipoEvento();
                    tpEvt.Chave.Value = codEvt;
                    if (tpEvt.setVlrObjChave())
                        row["DESCR_RPM"] = tpEvt.Nome.Value.ToString();
                    tpEvt = null;
                }
                dsConf.Tables[0].Rows.Add(row);
            }
            dsConf.WriteXml(pathConf);

            tblItens.Dispose();
            tblRubr.Dispose();
            dsConf.Dispose();
        }

        /// <summary>
        /// The whole import: MANAD file to CSVs, association of the rubrics, registers and the
        /// financial rows. ehVazio true keeps the imported registers active (a new base); false
        /// marks them as inactive history (SITUA "2"/"3", as getTblResumao does). Returns false
        /// when the user gives up at the file or at the association step.
        /// </summary>
        public static bool migraManad(bool ehVazio)
        {
            string dirCSV = "";
            frmManad.gerCSVArqManad(ref dirCSV);
            if (dirCSV.Equals(""))
                return false;

            string pathConf = getPathConfTpEvt("");
            montEvtosXML(dirCSV, pathConf);

            frmAjustEvtoMigr frmAjusta = new frmAjustEvtoMigr(pathConf, "", "1");
            frmAjusta.Text = "Associação das rubricas do MANAD aos eventos da folha";
            bool assocOk = frmAjusta.ShowDialog() == DialogResult.OK;
            frmAjusta.Dispose();
            if (!assocOk)
                return false;

            // The association may have changed: getAssocRPM_1 reads the file again.
            frmMigraLayout.limpAssoc();
            DataTable tblResumao = frmManad.getTblResumao(dirCSV, ehVazio, "1");
            if (tblResumao == null)
                return false;

            Migracao objMigrac = new Migracao();
            objMigrac.TblFinanc = tblResumao;
            objMigrac.migrFinanc();
            int naoGrav = objMigrac.TblRFNaoGrav == null ? 0 : objMigrac.TblRFNaoGrav.Rows.Count;
            objMigrac = null;
            tblResumao.Dispose();

            if (naoGrav > 0)
                Funcao.msgErroSimpl("Importação concluída, porém " + naoGrav.ToString() + " lançamento(s) não foram gravados (matrícula não encontrada)!");
            else
                Funcao.msgInfoSimpl("Importação concluída!");
            return true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            btnOk.Enabled = false;
            try
            {
                if (migraManad(chBxBaseVazia.Checked))
                    DialogResult = DialogResult.OK;
            }
            finally
            {
                btnOk.Enabled = true;
            }
        }
    }
}
