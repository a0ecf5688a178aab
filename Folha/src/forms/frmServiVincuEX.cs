/*
 * Edits the extra-data record of one bond, keyed by the matrícula given to the constructor. The
 * constructor loads that record with setVlrObjChave, picks alter mode when it exists and insert
 * mode when it does not, and binds every control to a field of the shared servivinculextra object.
 * When the form is shown, it hooks the insert and load events, sets up the progression lookup,
 * hides the new and search buttons, and drops all tab pages but the one asked for. antInserir
 * restores the key before an insert, and aoCarrObjeto fills the progression description after a
 * load.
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
    /// Extra data of a bond (SERVI_VINCU_EX): bank account and progression table, SIOPE data, eSocial data (transfer, inactivity, other bond, internship). With tabPagManter only that page is kept (frmServi opens the SIOPE or the eSocial page).
    /// </summary>
    public partial class frmServiVincuEX : frmCadastro
    {
        /// <summary>
        /// The one record object used by the constructor, both event handlers and the base form
        /// through Objeto.
        /// </summary>
        private ServiVinculExtra servivinculextra = new ServiVinculExtra();

        public frmServiVincuEX(string matricula, string tabPagManter)
        {
            InitializeComponent();
            // Null arguments become "", so the later Equals calls on these fields cannot throw.
            FTabPagManter = tabPagManter ?? "";
            FMatricula = matricula ?? "";
            // With an empty matrícula no load is tried, and TpAbert is not set here.
            if (!(matricula ?? "").Equals(""))
            {
                servivinculextra.CodVincul.Value = matricula;
                if (servivinculextra.setVlrObjChave())
                    TpAbert = Tipos.ShowFormCad.tpAlterar;
                else
                {
                    // A bond without extra data gets its row on the first save.
                    servivinculextra.CodVincul.Value = matricula;
                    TpAbert = Tipos.ShowFormCad.tpInserir;
                }
            }
            Objeto = servivinculextra;
            ultCpo = edtEstagLocTrab;
            cpoDescr = null;
            utils.setObjSrcRPMControl(servivinculextra, this);
            lblMatricula.DataField = servivinculextra.CodVincul;
            edtBanco.DataField = servivinculextra.Banco;
            edtAgencia.DataField = servivinculextra.Agencia;
            edtConta.DataField = servivinculextra.Conta;
            // The three radio buttons are bound to the same TipConta field, so they act as one
            // choice.
            rbTipConta_1.DataField = servivinculextra.TipConta;
            rbTipConta_2.DataField = servivinculextra.TipConta;
            rbTipConta_3.DataField = servivinculextra.TipConta;
            edtTabProgr.DataField = servivinculextra.TabProgr;
            edtHoraConcur.DataField = servivinculextra.HoraConcur;
            edtMargLiq.DataField = servivinculextra.MargLiq;
            edtCodVinculBanp.DataField = servivinculextra.CodVinculBanp;
            edtSegSiope.DataField = servivinculextra.SegSiope;
            edtTipoCatSiope.DataField = servivinculextra.TipoCatSiope;
            edtCatProfSiope.DataField = servivinculextra.CatProfSiope;
            chBxQual1.DataField = servivinculextra.QualSiope1;
            chBxQual2.DataField = servivinculextra.QualSiope2;
            chBxQual3.DataField = servivinculextra.QualSiope3;
            chBxQual4.DataField = servivinculextra.QualSiope4;
            chBxQual5.DataField = servivinculextra.QualSiope5;
            chBxQual6.DataField = servivinculextra.QualSiope6;
            chBxQual7.DataField = servivinculextra.QualSiope7;
            edtCodVinculESoc.DataField = servivinculextra.CodVinculESoc;
            edtCnpjCedente.DataField = servivinculextra.CnpjCedente;
            edtTipoSess.DataField = servivinculextra.TipoSessEsoial;
            edtAdmisCed.DataField = servivinculextra.AdmisCed;
            edtMatricCed.DataField = servivinculextra.MatricCed;
            edtTipPrevCed.DataField = servivinculextra.TipPrevCed;
            edtTipBenef.DataField = servivinculextra.TipBenef;
            edtDtInativ.DataField = servivinculextra.DtInativ;
            edtCnpjAposent.DataField = servivinculextra.CnpjAposent;
            edtCnpjOutVinc.DataField = servivinculextra.CnpjOutVinc;
            edtCategOutVinc.DataField = servivinculextra.CategOutVinc;
            edtBaseOutVinc.DataField = servivinculextra.BaseOutVinc;
            edtOpcRemConc.DataField = servivinculextra.OpcRemConc;
            // The internship fields are fetched by column name through fieldByName rather than
            // typed properties. All six level buttons share ESTAG_NIVEL.
            gbNivEstag_1.DataField = servivinculextra.fieldByName("ESTAG_NIVEL", false);
            gbNivEstag_2.DataField = servivinculextra.fieldByName("ESTAG_NIVEL", false);
            gbNivEstag_3.DataField = servivinculextra.fieldByName("ESTAG_NIVEL", false);
            gbNivEstag_4.DataField = servivinculextra.fieldByName("ESTAG_NIVEL", false);
            gbNivEstag_8.DataField = servivinculextra.fieldByName("ESTAG_NIVEL", false);
            gbNivEstag_9.DataField = servivinculextra.fieldByName("ESTAG_NIVEL", false);
            chBxEstagObrig.DataField = servivinculextra.fieldByName("ESTAG_OBRIG", false);
            edtEstagAtuac.DataField = servivinculextra.fieldByName("ESTAG_AREA", false);
            edtEstagSegur.DataField = servivinculextra.fieldByName("ESTAG_SEGUR", false);
            edtEstagSuperv.DataField = servivinculextra.fieldByName("ESTAG_SUPER", false);
            edtEstagLocTrab.DataField = servivinculextra.fieldByName("ESTAG_LOCAL", false);
        }

        private void antInserir()
        {
            // The key is the bond's matrícula.
            servivinculextra.CodVincul.Value = FMatricula;
        }

        private void frmServiVincuEX_Shown(object sender, EventArgs e)
        {
            // These handlers are attached only here, after the constructor has already loaded the
            // record, so that first load does not run aoCarrObjeto.
            servivinculextra.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
            servivinculextra.OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrObjeto);
            btnTabProgr.ObjConsulta = new Progressao();
            // In the Progressao lookup result, column 0 fills the code box and column 1 fills the
            // description box.
            btnTabProgr.IndxCpoCodRet = 0;
            btnTabProgr.IndxCpoDescRet = 1;
            btnTabProgr.CpoCodigo = edtTabProgr;
            btnTabProgr.CpoDescricao = edtDescTabProgr;
            // The record belongs to one bond: no new ones and no search.
            btnNovo.Visible = false;
            btnLocalizar.Visible = false;
            // The loop runs backward so each RemoveAt shifts only pages already visited. For
            // example, with pages A, B, C and B kept, C is removed at index 2, B is skipped, and A
            // is removed at index 0.
            if (!FTabPagManter.Equals(""))
                for (int i = tabControl1.TabPages.Count - 1; i >= 0; i--)
                    if (!tabControl1.TabPages[i].Name.Equals(FTabPagManter))
                        tabControl1.TabPages.RemoveAt(i);
        }

        private void aoCarrObjeto()
        {
            Progressao objTabProgr = new Progressao();
            // The progression code is read back from the record as text and used as the key of a
            // new Progressao lookup.
            objTabProgr.Chave.Value = servivinculextra.TabProgr.Value.ToString();
            // If no progression matches that code, the description box is cleared instead of
            // keeping an old value.
            edtDescTabProgr.Text = objTabProgr.setVlrObjChave() ? objTabProgr.Sigla.Value.ToString() : "";
        }

        /// <summary>
        /// Both fields start as "", and the constructor always overwrites them with non-null
        /// values.
        /// </summary>
        private string FTabPagManter = "";
        private string FMatricula = "";
    }
}
