/*
 * Borderless notice that shows the count of open invoices in red, with btnOk hidden. One button
 * opens frmNFeFolha starting two years before today; the other asks for a message and emails it
 * with the company name appended, then shows the text Funcoes.envEmail returns.
 */
using System;
using Componentes.SYRELIN.Bases;
using comum;
using Folha.classes;

namespace Folha.forms
{
    public partial class frmExibMsgBolVc : frmDialogo
    {
        public frmExibMsgBolVc(int qtdPend)
        {
            InitializeComponent();
            lblMens.Text =
                "ATENÇÃO!!!\n\nForam encontradas " + qtdPend +
                " Notas Fiscais de Manutenção do Sistema de Folha de Pagamento em aberto. Para evitar transtornos com bloqueio parcial automático do sistema, você poderá imprimir nesse assistente e solicitar o pagamento.";
        }

        private void btnExibNFPend_Click(object sender, EventArgs e)
        {
            var f = new frmNFeFolha(DateTime.Now.AddYears(-2), true);
            f.ShowDialog();
            f.Dispose();
        }

        private void btnEnvEmail_Click(object sender, EventArgs e)
        {
            var s = utils.inputQuery("Escreva o texto da mensagem para envio:", "");
            // Nothing is sent when the entered text is empty.
            if (!s.Equals(""))
            {
                utils.inicParada("AGUARDE, enviando o e-mail...");
                var s1 = Funcoes.envEmail(s + "\nEnviado por: " + Empresa.Nome,
                    "Justificativa Bloqueio automático");
                utils.finalParada();
                Funcao.msgInfoSimpl(s1);
            }
        }
    }
}
