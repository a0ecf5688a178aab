/*
 * Edits one management unit record by binding each control to a field of a UnidGestor. Just before
 * an insert, a key is drawn from infoBD.getSequencial. Whenever a record is loaded, the
 * institution name is filled in beside its code. A save is cancelled when a non-empty CNPJ fails
 * the check. The insert and load handlers and the save hook are attached in Shown, so they act
 * only once the form is on screen.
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
    /// Register of the management units (table UN_GESTORA).
    /// </summary>
    public partial class frmUnidGestor : frmCadastro
    {
        private UnidGestor unidgestor = new UnidGestor();

        /// <summary>
        /// When objUG is null a fresh UnidGestor is edited; otherwise the caller's own object is
        /// bound, so values typed here land in that instance.
        /// </summary>
        public frmUnidGestor(UnidGestor objUG)
        {
            InitializeComponent();
            if (objUG != null) unidgestor = objUG;
            Objeto = unidgestor;
            ultCpo = edtChavInsti;
            cpoDescr = edtDescricao;
            utils.setObjSrcRPMControl(unidgestor, this);
            lblCodigo.DataField = unidgestor.Chave;
            edtDescricao.DataField = unidgestor.Nome;
            edtCnpj.DataField = unidgestor.Cnpj;
            edtTipoUG.DataField = unidgestor.TipoUG;
            edtOrgaoTCM.DataField = unidgestor.OrgaoTCM;
            edtMatGestor.DataField = unidgestor.MatGestor;
            edtLimContr.DataField = unidgestor.LimContr;
            edtChavInsti.DataField = unidgestor.ChavInsti;
        }

        private void antInserir()
        {
            // The key is taken when the record is saved, as in frmSetor/frmEspecialidade.
            unidgestor.Chave.Value = infoBD.getSequencial(unidgestor.Chave, null);
        }

        private void frmUnidGestor_Shown(object sender, EventArgs e)
        {
            // Hooked to OnBeforeInsert, so only an insert draws a new sequential key.
            unidgestor.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
            unidgestor.OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrObjeto);
            btnChavInsti.ObjConsulta = new Instituicao();
            btnChavInsti.IndxCpoCodRet = 0;
            btnChavInsti.IndxCpoDescRet = 1;
            btnChavInsti.CpoCodigo = edtChavInsti;
            btnChavInsti.CpoDescricao = edtDescChavInsti;
            BefCcSalv += new frmCadastro.BefCcSalvEventHandler(antClicSalv);
        }

        private void aoCarrObjeto()
        {
            Instituicao objChavInsti = new Instituicao();
            objChavInsti.Chave.Value = unidgestor.ChavInsti.Value.ToString();
            // An institution code with no match clears the name box, so a name from an earlier
            // record never stays beside a new code.
            edtDescChavInsti.Text = objChavInsti.setVlrObjChave() ? objChavInsti.Nome.Value.ToString() : "";
        }

        /// <summary>
        /// Runs through BefCcSalv before a save; setting the ref flag cancel to true stops it.
        /// Clearing ActiveControl first takes focus off the editor being typed in, so its text is
        /// committed before it is read.
        /// </summary>
        private void antClicSalv(ref bool cancel)
        {
            // Only the digits of the CNPJ are stored; a CNPJ given must be valid.
            this.ActiveControl = null;
            // For example, 12.345.678/0001-90 is stored as 12345678000190.
            unidgestor.Cnpj.Value = Funcao.soNumero(edtCnpj.Text);
            if (!unidgestor.Cnpj.Value.ToString().Equals("") && !Funcao.cpf_cnpjOK(unidgestor.Cnpj.Value.ToString()))
            {
                // Besides cancelling, focus goes back to the CNPJ box so the user can correct it.
                cancel = true;
                MessageBox.Show("CNPJ inválido!!!", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Error);
                edtCnpj.Focus();
            }
        }
    }
}
