using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Register of the event types (table TIPO_EVENTO).
    /// </summary>
    public partial class frmTipoEvento : frmCadastro
    {
        private TipoEvento tipoevento = new TipoEvento();

        public frmTipoEvento(TipoEvento objTpEvt)
        {
            InitializeComponent();
            if (objTpEvt != null) tipoevento = objTpEvt;
            Objeto = tipoevento;
            ultCpo = chBxAtivo;
            cpoDescr = edtDescricao;
            utils.setObjSrcRPMControl(tipoevento, this);
            lblCodigo.DataField = tipoevento.Chave;
            edtDescricao.DataField = tipoevento.Nome;
            edtApelido.DataField = tipoevento.Apelido;
            rbTipo_V.DataField = tipoevento.Tipo;
            rbTipo_D.DataField = tipoevento.Tipo;
            edtFormEvt.DataField = tipoevento.FormEvt;
            edtEvtVinc.DataField = tipoevento.EvtVinc;
            edtRefer.DataField = tipoevento.Refer;
            edtNatEsocial.DataField = tipoevento.NatEsocial;
            edtElemEfet.DataField = tipoevento.ElemEfet;
            edtElemContr.DataField = tipoevento.ElemContr;
            chBxAplicINSS.DataField = tipoevento.AplicINSS;
            chBxAplicIPM.DataField = tipoevento.AplicIPM;
            chBxAplicIRRF.DataField = tipoevento.AplicIRRF;
            chBxAplicDecim.DataField = tipoevento.AplicDecim;
            chBxAplicFeria.DataField = tipoevento.AplicFeria;
            chBxAplicRais.DataField = tipoevento.AplicRais;
            chBxAplicLicPrem.DataField = tipoevento.AplicLicPrem;
            chBxExbRefer.DataField = tipoevento.ExbRefer;
            chBxEhMarCons.DataField = tipoevento.EhMarCons;
            chBxEhDeducao.DataField = tipoevento.EhDeducao;
            chBxAtivo.DataField = tipoevento.Ativo;
        }

        private void antInserir()
        {
            // The key is taken when the record is saved, as in frmSetor/frmEspecialidade.
            tipoevento.Chave.Value = getSequenc(tipoevento, utils.getCfgExtra("SEPCREDDEB", -1, "2").Equals("1"), tipoevento.Tipo.Value.ToString().Equals("V"));
        }

        private void frmTipoEvento_Shown(object sender, EventArgs e)
        {
            tipoevento.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
            tipoevento.OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrObjeto);
            btnEvtVinc.ObjConsulta = new RPMEvento();
            btnEvtVinc.IndxCpoCodRet = 0;
            btnEvtVinc.IndxCpoDescRet = 1;
            btnEvtVinc.CpoCodigo = edtEvtVinc;
            btnEvtVinc.CpoDescricao = edtDescEvtVinc;
            BefCcNov += new frmCadastro.BefCcNovEventHandler(antClicNov);
        }

        private void aoCarrObjeto()
        {
            RPMEvento objEvtVinc = new RPMEvento();
            objEvtVinc.Chave.Value = tipoevento.EvtVinc.Value.ToString();
            edtDescEvtVinc.Text = objEvtVinc.setVlrObjChave() ? objEvtVinc.Nome.Value.ToString() : "";
        }

        private void antClicNov()
        {
            // A new event starts as an active credit applied to every base, as the migrations
            // create them.
            rbTipo_V.Checked = true;
            chBxAplicINSS.Checked = true;
            chBxAplicIPM.Checked = true;
            chBxAplicIRRF.Checked = true;
            chBxAplicDecim.Checked = true;
            chBxAtivo.Checked = true;
            edtDescricao.Focus();
        }

        /// <summary>
        /// Next code of an event type: one sequence for all (TIPO_EVENTO) or, with the setting
        /// SEPCREDDEB = "1" (sepCredDeb), one for credits (EVENTOCRED) and one for debits
        /// (EVENTODEB), as Migracao and frmAjustEvtoMigr do.
        /// </summary>
        public static int getSequenc(TipoEvento tpEvt, bool sepCredDeb, bool ehCredito)
        {
            if (!sepCredDeb)
                return infoBD.getSequencial(tpEvt.Chave);
            return infoBD.getSequencial(ehCredito ? "EVENTOCRED" : "EVENTODEB");
        }

        /// <summary>
        /// Spreadsheet of the active events with their eSocial nature, for checking before the
        /// S-1010 (frmListRegObj opens each one and exports the list).
        /// </summary>
        public static void exibRelNatESocial()
        {
            string sql = "select CODIG_TIPEV, DESCR_TIPEV, TIPO_TIPEV, NATUR_ESOCI from TIPO_EVENTO where ATIVO_TIPEV <> '2' order by CODIG_TIPEV";
            frmListRegObj frm = new frmListRegObj(new TipoEvento(), sql, "DESCR_TIPEV", "Eventos ativos - natureza no eSocial");
            frm.ShowDialog();
            frm.Dispose();
        }
    }
}
