/*
 * Runs one card operation chosen by the constructor argument: "1" unblocks, "2" cancels, and
 * anything else blocks, with the block type shown only in that case. The CPF is typed or taken
 * from the server search. btnOk_Click loads the matching CartaoWeb record, adds the card number
 * when one is given, calls the matching CartaoWeb method and shows the text it returns.
 */
using System;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Card of the WebCard system (class CartaoWeb, provider web service): operation "1"
    /// unblocks, "2" cancels, "3" blocks (permanently or temporarily) the card of the CPF given
    /// or of the employee chosen in the search. The provider's answer is shown.
    /// </summary>
    public partial class frmCFBloqCart : frmDialogo
    {
        private string FOper;

        public frmCFBloqCart(string oper)
        {
            InitializeComponent();
            FOper = oper;
            // The block type group only matters for operation "3"; the first option is preselected
            // so Bloquear always receives a type.
            gbTpBloq.Visible = oper.Equals("3");
            rbTpBloq_1.Checked = true;
            // Any value other than "1" or "2" is handled as a block, here and in btnOk_Click.
            if (oper.Equals("1")) { Text = "Desbloqueio do cartão"; btnOk.Text = "&Desbloquear"; }
            else if (oper.Equals("2")) { Text = "Cancelamento do cartão"; btnOk.Text = "&Cancelar cartão"; }
            else { Text = "Bloqueio do cartão"; btnOk.Text = "&Bloquear"; }
        }

        private void btnLocServ_Click(object sender, EventArgs e)
        {
            Servidor serv = new Servidor();
            serv.Consultar("");
            if (!Funcao.chavNula(serv))
            {
                edtCPF.Text = Funcao.soNumero(serv.Cpf.Value.ToString());
                lblNome.Text = serv.Nome.Value.ToString();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string cpf = Funcao.soNumero(edtCPF.Text);
            // Either a valid CPF or a non-empty card number is enough. An invalid CPF is still
            // passed on when a card number is given.
            if (!Funcao.cpf_cnpjOK(cpf) && Funcao.soNumero(edtNrCartao.Text).Equals(""))
            {
                Funcao.msgErroSimpl("Informe um CPF válido ou o número do cartão!");
                edtCPF.Focus();
                return;
            }
            if (MessageBox.Show("Confirma: " + Text + "?", "Exemplo Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            CartaoWeb cart = new CartaoWeb();
            cart.fieldByName("CPF_CARTA", false).Value = cpf;
            if (!cart.setVlrObjChave())
                cart.fieldByName("CPF_CARTA", false).Value = cpf;
            // Set after setVlrObjChave, so a typed card number, reduced to digits, replaces the
            // NUMER_CARTA of any loaded record.
            if (!Funcao.soNumero(edtNrCartao.Text).Equals(""))
                cart.fieldByName("NUMER_CARTA", false).Value = Funcao.soNumero(edtNrCartao.Text);
            string ret;
            // For a block, the first option sends type "1" and the second sends "2".
            if (FOper.Equals("1"))
                ret = cart.DesBloquear("Aguarde, desbloqueando o cartão...");
            else if (FOper.Equals("2"))
                ret = cart.Cancelar("Aguarde, cancelando o cartão...");
            else
                ret = cart.Bloquear("Aguarde, bloqueando o cartão...", rbTpBloq_1.Checked ? "1" : "2");
            // An answer starting with "ERRO" gets the error icon; any other text is shown as
            // information.
            MessageBox.Show("Retorno: " + ret, "Exemplo Sistemas", MessageBoxButtons.OK, ret.StartsWith("ERRO") ? MessageBoxIcon.Error : MessageBoxIcon.Information);
        }
    }
}
