/*
 * Registers a consignment letter for a bond and prints it. The constructor ties the edit controls
 * to the fields of one CartaCons record and hands it to the base form as Objeto. The save and
 * insert hooks are attached only once the form is shown: antSalvar rejects a bond that cannot be
 * found, and antInserir fills the defaults, the number and the time just before the insert. The
 * servant's name is looked up from the bond code (ServiVincul, then Servidor) when a letter loads
 * and when the bond field is left. The margin and print buttons read that same record and the same
 * lookups.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Register of consignment letters (CARTA_CONS): the letter (number, year and type as key)
    /// gives a bond's available payroll margin (VALOR) on a date; the margin can be taken from
    /// the margin calculation of a competence (frmMargem, as the payslip does) and the saved
    /// letter is printed (an HTML page opened in the browser).
    /// Letter types: 1 - loan (empréstimo consignado), 2 - consigned credit card, 3 - other.
    /// </summary>
    public partial class frmCartConsig : frmCadastro
    {
        /// <summary>
        /// The one record the form edits; the hooks, the margin button and the print button all
        /// read and write its fields.
        /// </summary>
        private CartaCons carta;

        public frmCartConsig()
        {
            InitializeComponent();
            carta = new CartaCons();
            Objeto = carta;
            ultCpo = edtValor;
            utils.setObjSrcRPMControl(carta, this);
            // Each edit control is tied to the matching field of carta, so loading a letter fills
            // the controls and saving reads them back.
            lblCodigo.DataField = carta.Chave;
            edtExerc.DataField = carta.Exerc;
            edtTipo.DataField = carta.Tipo;
            edtData.DataField = carta.Data;
            edtMatric.DataField = carta.CodVincu;
            edtValor.DataField = carta.Valor;
            // Defaults to the previous month: run in March it shows February of the same year, and
            // in January it shows December of the year before.
            edtCompet.Text = DateTime.Now.AddMonths(-1).ToString("MM/yyyy");
        }

        private void frmCartConsig_Shown(object sender, EventArgs e)
        {
            // Once attached, antInserir runs before each insert and aoCarrObjeto runs after a
            // letter is loaded into the controls.
            carta.OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
            carta.OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrObjeto);
            BefCcNov += new frmCadastro.BefCcNovEventHandler(antClicNov);
            BefCcSalv += new frmCadastro.BefCcSalvEventHandler(antSalvar);
        }

        /// <summary>
        /// Setting cancel stops the save. Because of the short-circuit, a blank bond code fails
        /// without a lookup; otherwise the code must be found by setVlrObjChave.
        /// </summary>
        private void antSalvar(ref bool cancel)
        {
            ServiVincul sv = new ServiVincul();
            sv.CodVincul.Value = edtMatric.Text.Trim();
            if (edtMatric.Text.Trim().Equals("") || !sv.setVlrObjChave())
            {
                Funcao.msgErroSimpl("Informe uma matrícula válida!");
                edtMatric.Focus();
                cancel = true;
            }
        }

        /// <summary>
        /// A new letter gets the next number, the year of its date when none is typed and the
        /// time it was recorded.
        /// </summary>
        private void antInserir()
        {
            // A blank or unparsable date becomes today, written back as dd/MM/yyyy, so the year
            // used next agrees with the stored date.
            DateTime data = Funcoes.StrToDateDef(carta.Data.Value.ToString(), DateTime.MinValue);
            if (data == DateTime.MinValue)
            {
                data = DateTime.Now.Date;
                carta.Data.Value = data.ToString("dd/MM/yyyy");
            }
            // An empty or zero year takes the year of the date: a letter dated in March of some
            // year gets that same year.
            if (carta.Exerc.Value.ToString().Equals("") || carta.Exerc.Value.ToString().Equals("0"))
                carta.Exerc.Value = data.Year;
            // Empty or zero type falls back to 1, the loan letter.
            if (carta.Tipo.Value.ToString().Equals("") || carta.Tipo.Value.ToString().Equals("0"))
                carta.Tipo.Value = 1;
            // The key is taken only here, after the defaults are set, so only a letter that is
            // actually inserted draws a number. The time is stored as 24-hour HH:mm:ss.
            carta.Chave.Value = infoBD.getSequencial(carta.Chave, null);
            carta.Hora.Value = DateTime.Now.ToString("HH:mm:ss");
        }

        /// <summary>
        /// Prefills the screen for a new letter and clears the name left over from the letter shown
        /// before; antInserir repeats the defaults on the record in case the fields were emptied.
        /// </summary>
        private void antClicNov()
        {
            edtData.Text = DateTime.Now.ToString("dd/MM/yyyy");
            edtExerc.Text = DateTime.Now.Year.ToString();
            edtTipo.Text = "1";
            lblNome.Text = "";
        }

        /// <summary>
        /// Two lookups give the name: bond code to ServiVincul, then its ChavServi to Servidor. The
        /// label is cleared first, so a letter whose bond or servant is not found shows no name
        /// rather than the previous one.
        /// </summary>
        private void aoCarrObjeto()
        {
            lblNome.Text = "";
            if (carta.CodVincu.Value.ToString().Equals(""))
                return;
            ServiVincul sv = new ServiVincul();
            sv.CodVincul.Value = carta.CodVincu.Value;
            if (sv.setVlrObjChave())
            {
                Servidor serv = new Servidor();
                serv.Chave.Value = sv.ChavServi.Value;
                if (serv.setVlrObjChave())
                    lblNome.Text = serv.Nome.Value.ToString();
            }
        }

        /// <summary>
        /// When Consultar leaves serv with a key, its Matricula goes into the bond field and the
        /// name goes into the label.
        /// </summary>
        private void btnLocServ_Click(object sender, EventArgs e)
        {
            Servidor serv = new Servidor();
            serv.Consultar("");
            if (!Funcao.chavNula(serv))
            {
                edtMatric.Text = serv.Matricula.Value.ToString();
                lblNome.Text = serv.Nome.Value.ToString();
            }
        }

        /// <summary>
        /// Same lookup as aoCarrObjeto, but on the typed text. It only informs the user; the save
        /// is still checked by antSalvar.
        /// </summary>
        private void edtMatric_Leave(object sender, EventArgs e)
        {
            lblNome.Text = "";
            if (edtMatric.Text.Trim().Equals(""))
                return;
            ServiVincul sv = new ServiVincul();
            sv.CodVincul.Value = edtMatric.Text.Trim();
            if (sv.setVlrObjChave())
            {
                Servidor serv = new Servidor();
                serv.Chave.Value = sv.ChavServi.Value;
                if (serv.setVlrObjChave())
                    lblNome.Text = serv.Nome.Value.ToString();
            }
            else
                lblNome.Text = "Matrícula não encontrada!";
        }

        /// <summary>
        /// Available margin of the bond in the competence's regular payroll (MARGEM_DISPON of
        /// frmMargem.getTblMargem).
        /// </summary>
        private void btnCalcMarg_Click(object sender, EventArgs e)
        {
            if (edtMatric.Text.Trim().Equals(""))
            {
                Funcao.msgErroSimpl("Informe a matrícula!");
                edtMatric.Focus();
                return;
            }
            // The competence is checked as a full date with day 01, so "02/2024" is tested as
            // "01/02/2024".
            if (!Funcao.valData("01/" + edtCompet.Text))
            {
                Funcao.msgErroSimpl("Competência inválida!");
                edtCompet.Focus();
                return;
            }
            // Option "2" and a filter on RF.CODIG_VINCU limit the calculation to the typed bond.
            // Any quote in the code is doubled so it stays inside the SQL literal.
            frmMargem margem = new frmMargem("2", "RF.CODIG_VINCU = '" + edtMatric.Text.Trim().Replace("'", "''") + "'", edtCompet.Text);
            // Only the first row is used, and the helper form is disposed as soon as the table is
            // obtained.
            DataTable tbl = margem.getTblMargem(true, 0, false, null, false);
            margem.Dispose();
            if (tbl.Rows.Count == 0)
                Funcao.msgErroSimpl("Sem folha normal da matrícula na competência " + edtCompet.Text + "!");
            else
                edtValor.Text = Funcoes.StrToCurrDef(tbl.Rows[0]["MARGEM_DISPON"].ToString(), 0).ToString("n");
            tbl.Dispose();
        }

        /// <summary>
        /// Gives the phrase that follows "para fins de" in the letter. Any type other than "1" or
        /// "2", blank included, gets the generic wording.
        /// </summary>
        private static string getDescTipo(string tipo)
        {
            switch (tipo)
            {
                case "1": return "empréstimo consignado";
                case "2": return "cartão de crédito consignado";
                default: return "consignação em folha de pagamento";
            }
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // Prints only a saved or located letter in browse state. All values come from carta,
            // not from the controls, so unsaved edits are never printed.
            if (carta.State != Tipos.State.dsBrowse || carta.Chave.Value.ToString().Equals(""))
            {
                Funcao.msgErroSimpl("Salve ou localize a carta antes de imprimir!");
                return;
            }
            ServiVincul sv = new ServiVincul();
            sv.CodVincul.Value = carta.CodVincu.Value;
            if (!sv.setVlrObjChave())
            {
                Funcao.msgErroSimpl("Matrícula não encontrada!");
                return;
            }
            Servidor serv = new Servidor();
            serv.Chave.Value = sv.ChavServi.Value;
            serv.setVlrObjChave();
            Cargo cargo = new Cargo();
            cargo.Chave.Value = sv.Cargo.Value;
            // A position that is not found leaves the text empty, and its clause is then left out
            // of the letter.
            string descCargo = cargo.setVlrObjChave() ? cargo.Nome.Value.ToString() : "";
            double valor = Funcoes.StrToCurrDef(carta.Valor.Value.ToString(), 0);
            // An unparsable value prints as 0 and an unparsable date prints as today. A missing
            // admission date drops the "admitido(a) em" clause.
            DateTime data = Funcoes.StrToDateDef(carta.Data.Value.ToString(), DateTime.Now.Date);
            DateTime dtAdm = Funcoes.StrToDateDef(sv.Admissao.Value.ToString(), DateTime.MinValue);
            string adm = dtAdm == DateTime.MinValue ? "" : dtAdm.ToString("dd/MM/yyyy");

            // Every text taken from the database or the company data goes through HtmlEncode; only
            // the letter number, the formatted value and the dates are inserted as they are.
            StringBuilder html = new StringBuilder();
            html.AppendLine("<html><head><meta charset=\"utf-8\"><title>Carta de consignação</title></head>");
            html.AppendLine("<body style=\"font-family: Arial; font-size: 12pt; margin: 60px;\">");
            html.AppendLine("<p style=\"text-align: center;\"><b>" + WebUtility.HtmlEncode(Empresa.Nome) + "</b><br/>CNPJ: " + WebUtility.HtmlEncode(Funcao.FmtCNPJ_CPF(Empresa.Cnpj)) + "<br/>" +
                WebUtility.HtmlEncode(Empresa.Lograd + ", " + Empresa.Nr + " - " + Empresa.Bairro + " - " + Empresa.Cidade + "/" + Empresa.Estado) + "</p>");
            html.AppendLine("<h3 style=\"text-align: center;\">CARTA DE CONSIGNAÇÃO Nº " + carta.Chave.Value.ToString() + "/" + carta.Exerc.Value.ToString() + "</h3>");
            html.AppendLine("<p style=\"text-align: justify;\">Declaramos, para fins de " + WebUtility.HtmlEncode(getDescTipo(carta.Tipo.Value.ToString())) + ", que o(a) servidor(a) <b>" +
                WebUtility.HtmlEncode(serv.Nome.Value.ToString()) + "</b>, CPF " + WebUtility.HtmlEncode(Funcao.FmtCNPJ_CPF(serv.Cpf.Value.ToString())) + ", matrícula " +
                WebUtility.HtmlEncode(sv.CodVincul.Value.ToString()) + (descCargo.Equals("") ? "" : ", cargo " + WebUtility.HtmlEncode(descCargo)) +
                (adm.Equals("") ? "" : ", admitido(a) em " + adm) + ", possui margem consignável disponível de <b>R$ " + valor.ToString("n") + "</b> (" +
                WebUtility.HtmlEncode(Funcoes.getExtenso(valor)) + ").</p>");
            html.AppendLine("<p style=\"text-align: right;\">" + WebUtility.HtmlEncode(Empresa.Cidade) + ", " + Funcoes.getDataExtenso(data) + ".</p>");
            html.AppendLine("<p style=\"text-align: center; margin-top: 80px;\">_______________________________________<br/>Responsável pelo Departamento de Pessoal</p>");
            html.AppendLine("</body></html>");
            // The file in the temp folder is named after the number and year, so printing the same
            // letter again overwrites the same file. It is written as UTF-8 to match the page's
            // meta charset and then opened.
            string nomArq = Path.Combine(Path.GetTempPath(), "CartaConsig_" + carta.Chave.Value.ToString() + "_" + carta.Exerc.Value.ToString() + ".html");
            File.WriteAllText(nomArq, html.ToString(), Encoding.UTF8);
            utils.abreArquiv(nomArq);
        }
    }
}
