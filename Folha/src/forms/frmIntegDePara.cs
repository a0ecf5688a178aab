/*
 * Lets the user replace one code field of a database record with a new value picked from a lookup.
 * The lookup used depends on the table of the record's first field, filtered by the extra
 * condition passed in. On OK, after a yes/no confirmation, the new code is written into the named
 * field and the record is inserted or updated.
 */
using System;
using System.Windows.Forms;
using System.Data.OracleClient;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms {
    public partial class frmIntegDePara : frmDialogo {
        Integ_Resumo FIntResum;
        SYRELINClassBD FClassAlterar = null;

        string FCpoCodAlter = "";
        string FWherComplCons = "";

        public frmIntegDePara(Integ_Resumo classIntResum, SYRELINClassBD classAlterar, string cpoCodAlterar, string wherCompCons) {
            InitializeComponent();
            FIntResum = classIntResum;
            FClassAlterar = classAlterar;
            FCpoCodAlter = cpoCodAlterar;
            FWherComplCons = wherCompCons;
        }

        private void btnPara_Click(object sender, EventArgs e) {
            SYRELINClassBD objTBL = null;
            string cpoCod = "";
            string cpoDesc = "";
            // Only INTEG_EVENTO (accounts) and INTCTA_ELEME (elements) have a lookup; for any
            // other table objTBL stays null and the fields are left unchanged.
            if (FClassAlterar.Campos[0].NomTable.Equals("INTEG_EVENTO")) {
                objTBL = FIntResum.getConsCta(FWherComplCons);
                cpoCod = "CODIG_CONTA";
                cpoDesc = "DESCR_CONTA";
            } else if (FClassAlterar.Campos[0].NomTable.Equals("INTCTA_ELEME")) {
                objTBL = FIntResum.getConsElem(FWherComplCons);
                cpoCod = "CODIG_ELEME";
                cpoDesc = "DESCR_ELEME";
            }
            if (!Funcao.chavNula(objTBL)) {
                edtCodPara.Text = objTBL.fieldByName(cpoCod, false).Value.ToString();
                edtDescPara.Text = objTBL.fieldByName(cpoDesc, false).Value.ToString();
            }
        }

        private void btnOk_Click(object sender, EventArgs e) {
            // None keeps the dialog open on empty input or a "No" answer.
            this.DialogResult = System.Windows.Forms.DialogResult.None;
            if (edtDescPara.Text.Equals("")) {
                Funcao.msgErroSimpl("Informe os dados para a alteração");
                edtCodPara.Focus();
            } else if (MessageBox.Show("Deseja mesmo alterar de: " + edtDescAtual.Text + " para " + edtDescPara.Text + "?", "Contoso Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {

                // The result of setVlrObjChave decides the write: false inserts a new record, true
                // updates the existing one.
                bool exis = FClassAlterar.setVlrObjChave();
                FClassAlterar.fieldByName(FCpoCodAlter, false).Value = edtCodPara.Text;
                if (!exis)
                    FClassAlterar.inserir();
                else
                    FClassAlterar.alterar();
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }
    }
}
