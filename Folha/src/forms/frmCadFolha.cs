/*
 * Edits one Folha record whose fields are bound to the controls each time the register is shown,
 * and that same step hooks antInserir to the record's insert. The New button fills defaults for
 * today's date. Before saving, antClicSalv blurs the focused control, rejects a bad competence, an
 * unlicensed competence or a bad date by setting cancel, stores the competence as digits, and
 * fills a blank GFIP competence and title. The two static helpers give the full and short name of
 * a payroll type.
 */
using System;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Register of a payroll (FOLHA): competence, date, type (1 normal, 2 13th advance, 3 13th
    /// salary, 4 vacation, 5 termination), subtype (1 normal, 2 supplementary, 3 receipts),
    /// title, working days and the other payroll settings. Opened by the payroll screen with the
    /// Folha in Objeto; a new payroll gets the next key, status open and a title from its month
    /// and type.
    /// </summary>
    public partial class frmCadFolha : frmCadastro
    {
        public frmCadFolha()
        {
            InitializeComponent();
            cpoDescr = edtTitulo;
            ultCpo = edtTitulo;
            BefShowCad += new BefShowCadEventHandler(showCadast);
            btnNovo.Click += new EventHandler(clicNovo);
            BefCcSalv += new BefCcSalvEventHandler(antClicSalv);
        }

        /// <summary>
        /// Standard title of a payroll: its kind and month, e.g. "FOLHA NORMAL MES: 03/2024".
        /// </summary>
        public static string getTitFolha(DateTime data, string tipo)
        {
            string tit;
            switch (tipo)
            {
                case "2": tit = "FOLHA ADIANTAMENTO 13 SALARIO MES: "; break;
                case "3": tit = "FOLHA 13 SALARIO MES: "; break;
                case "4": tit = "FOLHA DE FERIAS MES: "; break;
                case "5": tit = "FOLHA DE RESCISAO MES: "; break;
                // Any code other than "2" to "5", including "1", an empty string or null, gets the
                // normal title.
                default: tit = "FOLHA NORMAL MES: "; break;
            }
            // Only month and year are kept, so a date of 15/03/2024 with type "4" gives "FOLHA DE
            // FERIAS MES: 03/2024".
            return tit + data.ToString("MM/yyyy");
        }

        /// <summary>
        /// Short name of the payroll type, used in the accounting integration files.
        /// </summary>
        public static string getDescTpFolResum(string tipo)
        {
            switch (tipo)
            {
                case "2": return "ADIANT13";
                case "3": return "DECIMO";
                case "4": return "FERIAS";
                case "5": return "RESCISAO";
                // As in getTitFolha, "1" and any unknown code map to NORMAL.
                default: return "NORMAL";
            }
        }

        private void showCadast()
        {
            Folha fol = (Folha)Objeto;
            utils.setObjSrcRPMControl(fol, this);
            lblCodigo.DataField = fol.Chave;
            edtCompet.DataField = fol.Compet;
            edtData.DataField = fol.Data;
            edtDtPgto.DataField = fol.DtPgto;
            edtTitulo.DataField = fol.Titulo;
            rbTipo_1.DataField = fol.Tipo;
            rbTipo_2.DataField = fol.Tipo;
            rbTipo_3.DataField = fol.Tipo;
            rbTipo_4.DataField = fol.Tipo;
            rbTipo_5.DataField = fol.Tipo;
            rbSub_1.DataField = fol.SubTipo;
            rbSub_2.DataField = fol.SubTipo;
            rbSub_3.DataField = fol.SubTipo;
            edtDiaUtAt.DataField = fol.DiaUtMsAt;
            edtDiaUtSg.DataField = fol.DiaUtMsSg;
            edtPercAntDec.DataField = fol.PercAntDec;
            edtCompGFIP.DataField = fol.CompGFIP;
            edtCompContab.DataField = fol.CompContab;
            chBxCompl.DataField = fol.EhCompl;
            chBxVazia.DataField = fol.FolVazia;
            chBxAverb.DataField = fol.AverbFol;
            // antInserir is attached here, so the key and status are set only through this
            // record's before-insert event.
            fol.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
        }

        private void clicNovo(object sender, EventArgs e)
        {
            Folha fol = (Folha)Objeto;
            DateTime hoje = Funcao.getData(fol.ExecBco);
            edtData.Text = hoje.ToString("dd/MM/yyyy");
            // Competence defaults to the month of the same date, so 15/03/2024 gives 03/2024.
            edtCompet.Text = hoje.ToString("MM/yyyy");
            rbTipo_1.Checked = true;
            rbSub_1.Checked = true;
            chBxCompl.Checked = false;
            chBxVazia.Checked = false;
            chBxAverb.Checked = false;
            edtCompet.Focus();
        }

        private string getTipoMarcado()
        {
            // Checked in the order 2 to 5; with no type button checked the result is "1".
            if (rbTipo_2.Checked) return "2";
            if (rbTipo_3.Checked) return "3";
            if (rbTipo_4.Checked) return "4";
            if (rbTipo_5.Checked) return "5";
            return "1";
        }

        private void antClicSalv(ref bool cancel)
        {
            // Clearing the active control makes the focused editor lose focus before its text is
            // read below.
            ActiveControl = null;
            Folha fol = (Folha)Objeto;
            string cpt = Funcao.soNumero(edtCompet.Text);
            // The length test runs first so Substring cannot throw. "03/2024" gives digits
            // "032024" and checks 01/03/2024; a competence "13/2024" is checked as 01/12/2024, so
            // month 13 is accepted.
            if (cpt.Length != 6 || !Funcao.valData("01/" + (cpt.StartsWith("13") ? "12" : cpt.Substring(0, 2)) + "/" + cpt.Substring(2)))
            {
                Funcao.msgErroSimpl("Competência inválida!");
                edtCompet.Focus();
                cancel = true;
                return;
            }
            // the licence: a payroll only of a competence the system is released for
            if (!frmPrincipal.CptAutoriz(cpt.Insert(2, "/"), true))
            {
                edtCompet.Focus();
                cancel = true;
                return;
            }
            if (!Funcao.valData(edtData.Text))
            {
                Funcao.msgErroSimpl("Data da folha inválida!");
                edtData.Focus();
                cancel = true;
                return;
            }
            // The competence is stored as digits only, for example "032024".
            fol.Compet.Value = cpt;
            // A GFIP competence with no digits copies the competence as typed.
            if (Funcao.soNumero(edtCompGFIP.Text).Equals(""))
                edtCompGFIP.Text = edtCompet.Text;
            if (edtTitulo.Text.Trim().Equals(""))
            {
                // The title uses the payroll date and the checked type, and is written to the
                // record as well as the edit.
                edtTitulo.Text = getTitFolha(Funcoes.StrToDate(edtData.Text), getTipoMarcado());
                fol.Titulo.Value = edtTitulo.Text;
            }
        }

        private void antInserir()
        {
            Folha fol = (Folha)Objeto;
            // The key is taken from the sequence only at insert, so an edited payroll keeps its
            // key.
            fol.Chave.Value = infoBD.getSequencial(fol.Chave, null);
            fol.Status.Value = "1";
        }

        private void edtCompet_Leave(object sender, EventArgs e)
        {
            // A typed title is never replaced, and no title is built while the payroll date is
            // invalid.
            if (edtTitulo.Text.Trim().Equals("") && Funcao.valData(edtData.Text))
                edtTitulo.Text = getTitFolha(Funcoes.StrToDate(edtData.Text), getTipoMarcado());
        }
    }
}
