using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Register of a bond's exposure to a harmful agent (CAT_AGNOCIV): start, activity, agent, evaluation and protection; the list of exposures is frmListCatAgNociv. Also lists the fields of a PPP document model.
    /// </summary>
    public partial class frmCadCatAgNociv : frmCadastro
    {
        public frmCadCatAgNociv()
        {
            InitializeComponent();
            Objeto = new CatAgentNociv();
            iniciar();
        }

        private void iniciar()
        {
            cpoDescr = edtAtivid;
            ultCpo = edtObs;
            BefShowCad += new BefShowCadEventHandler(showCadast);
            btnNovo.Click += new EventHandler(clicNovo);
        }

        private void showCadast()
        {
            CatAgentNociv obj = (CatAgentNociv)Objeto;
            utils.setObjSrcRPMControl(obj, this);
            lblCodigo.DataField = obj.Campos[0];
            edtMatricula.DataField = obj.fieldByName("CODIG_VINCU", false);
            edtDataInic.DataField = obj.fieldByName("DATA_AGNOC", false);
            edtAgente.DataField = obj.fieldByName("AGENT_AGNOC", false);
            edtTpAval.DataField = obj.fieldByName("TPAVA_AGNOC", false);
            edtAtivid.DataField = obj.fieldByName("ATIV_AGNOC", false);
            edtObs.DataField = obj.fieldByName("OBSER_AGNOC", false);

            obj.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
        }

        private void clicNovo(object sender, EventArgs e)
        {

            edtMatricula.Focus();
        }

        /// <summary>
        /// Fields a PPP (professional profile) document model can use: one row per column of
        /// the harmful-agents record (CAMPO), with an empty VALOR.
        /// </summary>
        public static DataTable getTblCposMalaPPP()
        {
            DataTable tbl = new DataTable("CAMPOS_PPP");
            tbl.Columns.Add("CAMPO");
            tbl.Columns.Add("VALOR");
            CatAgentNociv ag = new CatAgentNociv();
            foreach (SYRELINField f in ag.Campos)
                if (f.NomTable.Equals(ag.Campos[0].NomTable) && !f.NomField.Equals("") && !f.isChavPrim)
                    tbl.Rows.Add("PPP_" + f.NomField, "");
            return tbl;
        }

        private void antInserir()
        {
            SYRELINField chave = Objeto.Campos[0];
            chave.Value = infoBD.getSequencial(chave, null);
        }

    }
}
