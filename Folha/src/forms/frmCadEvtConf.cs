/*
 * Lets the user pick a criterion with radio buttons and then look up or confirm a code for it.
 * Both handlers build the same kind of lookup object from the checked button and hand it, along
 * with the code and description boxes, to a shared helper.
 */
using System;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using System.Data.Odbc;

namespace Folha.forms
{
    public partial class frmCadEvtConf : frmDialogo
    {
        public frmCadEvtConf()
        {
            InitializeComponent();
        }

        private void BtnLoc_Click(object sender, EventArgs e)
        {
            // Cargo stays as the lookup when none of UO, Secao or Setor is checked.
            SYRELINClassBD c = new Cargo();
            if (rbCrit_UO.Checked) { c = new UnidOrcam(); }
            else if (rbCrit_Secao.Checked) { c = new Secao(); }
            else if (rbCrit_Setor.Checked) { c = new Setor(); }
            Funcao.clicBtnCons(c, edtCod, edtDescr, 0, 1);
            c = null;
        }

        private void edtCod_Leave(object sender, EventArgs e)
        {
            // Leaving the code box runs the same selection as the search button, so typed and
            // searched codes use the same lookup.
            SYRELINClassBD c = new Cargo();
            if (rbCrit_UO.Checked) { c = new UnidOrcam(); }
            else if (rbCrit_Secao.Checked) { c = new Secao(); }
            else if (rbCrit_Setor.Checked) { c = new Setor(); }
            Funcao.saiCpoCod(c, edtCod, edtDescr, 0, 1);
            c = null;
        }
    }
}
