// Stand-in of the card provider's service wsInterfaceAtendimento.asmx (Algorix WebCard), which is not reachable
// from here (see Principal.cs). Each call gets <atend> with the card number (nu_cartao) and answers <cod>/<msg>:
// 0 done, 13 already so, 1 no such card. The card accounts are the rows of algorix_cartao in the web base.
using System;
using System.Data;

namespace ServWeb
{
    public class Atendimento
    {
        private static string resposta(int cod, string msg, string extra = "")
        {
            return "<retorno><cod>" + cod + "</cod><msg>" + System.Security.SecurityElement.Escape(msg) + "</msg>" + extra + "</retorno>";
        }

        private static string muda(string xml, string campo, string novo, string feito, string jaEstava)
        {
            string cartao = comum.Funcoes.getVlrTag("nu_cartao", xml);
            DataTable t = BaseWeb.Consulta(BaseWeb.Padrao, "select SITUACAO, VL_SALDO_DEV, CARTAO_CANCELADO from algorix_cartao where NU_CARTAO = @p0", cartao).Tables[0];
            if (t.Rows.Count == 0)
                return resposta(1, "Cartão " + cartao + " não encontrado.");
            if (t.Rows[0][campo].ToString().Equals(novo))
                return resposta(13, jaEstava);
            BaseWeb.Executa(BaseWeb.Padrao, "update algorix_cartao set " + campo + " = @p0 where NU_CARTAO = @p1", novo, cartao);
            return resposta(0, feito, campo.Equals("SITUACAO") && novo.Equals("B") ? "<vl_saldo_dev>" + t.Rows[0]["VL_SALDO_DEV"] + "</vl_saldo_dev>" : "");
        }

        public string Atend_BloquearContaCartao(string xml)
        {
            return muda(xml, "SITUACAO", "B", "Conta bloqueada.", "Conta já bloqueada.");
        }

        public string Atend_DesbloquearContaCartao(string xml)
        {
            return muda(xml, "SITUACAO", "A", "Conta desbloqueada.", "Conta já desbloqueada.");
        }

        public string Atend_DesbloquearCartao(string xml)
        {
            return muda(xml, "CARTAO_CANCELADO", "N", "Cartão desbloqueado.", "Cartão já desbloqueado.");
        }

        public string Atend_CancelarContaCartao(string xml)
        {
            return muda(xml, "SITUACAO", "C", "Conta cancelada.", "Conta já cancelada.");
        }
    }
}
