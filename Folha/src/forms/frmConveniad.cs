using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Register of an agreement (CONVENIADO) whose deductions come in a text file: name, type, payroll event and the positions/fields of the file (identification, value, detection, reference), key per insert.
    /// </summary>
    public partial class frmConveniad : frmCadastro
    {
        public frmConveniad()
        {
            InitializeComponent();
            Objeto = new Conveniado();
            iniciar();
        }

        private void iniciar()
        {
            cpoDescr = edtNome;
            ultCpo = chBxAcumVlr;
            BefShowCad += new BefShowCadEventHandler(showCadast);
            btnNovo.Click += new EventHandler(clicNovo);
        }

        private void showCadast()
        {
            Conveniado obj = (Conveniado)Objeto;
            utils.setObjSrcRPMControl(obj, this);
            lblCodigo.DataField = obj.Chave;
            edtNome.DataField = obj.Nome;
            edtTipConv.DataField = obj.TipConv;
            edtCodEvent.DataField = obj.CodEvent;
            edtTipIdent.DataField = obj.TipIdent;
            edtCampID.DataField = obj.CampIDConv;
            edtCampVlr.DataField = obj.CampVlrConv;
            edtCampDet.DataField = obj.CampDetConv;
            edtVlrDet.DataField = obj.VlrDetConv;
            edtCampRef.DataField = obj.CampRefConv;
            chBxAcumVlr.DataField = obj.AcumVlr;
            obj.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
            BefCcNov += new BefCcNovEventHandler(antClicNov);
        }

        private void antInserir()
        {
            // The key is taken when the record is saved, as in frmSetor/frmEspecialidade.
            Conveniado obj = (Conveniado)Objeto;
            obj.Chave.Value = infoBD.getSequencial(obj.Chave, null);
        }

        private void antClicNov()
        {
            // Novo clears the fields: the type the caller preset (frmConven) goes back into its field.
            edtTipConv.Text = ((Conveniado)Objeto).TipConv.Value.ToString();
        }

        private void clicNovo(object sender, EventArgs e)
        {

            edtNome.Focus();
        }


    }
}
