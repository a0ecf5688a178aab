using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Register of a work accident communication (CAT) of a bond: date and time, type, number and notes; the full CAT is kept in the CAT list. Also checks forms for empty required fields.
    /// </summary>
    public partial class frmCadCat : frmCadastro
    {
        public frmCadCat()
        {
            InitializeComponent();
            Objeto = new Cat();
            iniciar();
        }

        private void iniciar()
        {
            cpoDescr = edtObs;
            ultCpo = edtObs;
            BefShowCad += new BefShowCadEventHandler(showCadast);
            btnNovo.Click += new EventHandler(clicNovo);
        }

        private void showCadast()
        {
            Cat obj = (Cat)Objeto;
            utils.setObjSrcRPMControl(obj, this);
            lblCodigo.DataField = obj.fieldByName("CODIG_CAT", false);
            edtMatricula.DataField = obj.fieldByName("CODIG_VINCU", false);
            edtData.DataField = obj.fieldByName("DATA_CAT", false);
            edtHora.DataField = obj.fieldByName("HORA_CAT", false);
            edtTipoAcid.DataField = obj.fieldByName("TPACI_CAT", false);
            edtNrCat.DataField = obj.fieldByName("NUMER_CAT", false);
            edtObs.DataField = obj.fieldByName("OBSER_CAT", false);
            obj.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);


        }

        private void antInserir()
        {
            SYRELINField chave = Objeto.fieldByName("CODIG_CAT", false);
            chave.Value = infoBD.getSequencial(chave, null);
        }

        private void clicNovo(object sender, EventArgs e)
        {

            edtMatricula.Focus();
        }

        /// <summary>
        /// Finds an enabled, visible, editable control of the form, bound to a field of the
        /// object and left empty, whose column is not in cposExcec ("|COLUMN|..."). campo gets it.
        /// </summary>
        public static bool temCpoSemPreenc(SYRELINClassBD obj, Control form, string cposExcec, ref Control campo)
        {
            foreach (Control c in form.Controls)
            {
                if (c.HasChildren && temCpoSemPreenc(obj, c, cposExcec, ref campo))
                    return true;
                SYRELINField f = null;
                string txt = "";
                bool ro = false;
                if (c is Componentes.SYRELIN.Bases.Controle.JalvoTix)
                {
                    f = ((Componentes.SYRELIN.Bases.Controle.JalvoTix)c).DataField;
                    txt = c.Text.Trim();
                    ro = ((TextBox)c).ReadOnly;
                }
                else if (c is Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit)
                {
                    f = ((Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit)c).DataField;
                    txt = Funcao.soNumLet(c.Text);
                    ro = ((MaskedTextBox)c).ReadOnly;
                }
                if (f == null || !c.Enabled || !c.Visible || ro)
                    continue;
                if (obj != null && !f.NomTable.Equals(obj.Campos[0].NomTable))
                    continue;
                if (txt.Equals("") && !cposExcec.Contains("|" + f.NomField + "|"))
                {
                    campo = c;
                    return true;
                }
            }
            return false;
        }

    }
}
