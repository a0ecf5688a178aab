// Stand-in of the vendor's web services (see Principal.cs): cf2.asmx (the competence code of the licence) and
// cf3.asmx (selects on the web base, its date and time, the login of the vendor's users).
using System;
using System.Data;
using Componentes.SYRELIN.Bases;

namespace ServWeb
{
    public class Cf2
    {
        /// <summary>
        /// Competence code for the institution and month of the zipped table (CNPJ_INSTI, DATA_INIC). The licence
        /// lives in CF_MENSALIDADE (LIBER_MENSA "1" = released, SITUA_MENSA "2" = blocked); the stand-in issues no
        /// code, so its answer is the reason (with no "-", which the client would read as code parts).
        /// </summary>
        public byte[] getCodCPTFol(byte[] id, byte[] param)
        {
            DataTable t = BaseWeb.Tabela(BaseWeb.UnzipB(param));
            string cnpj = Funcao.soNumero(t.Rows[0]["CNPJ_INSTI"].ToString());
            string compet = comum.Funcoes.StrToDate(t.Rows[0]["DATA_INIC"].ToString()).ToString("MM/yyyy");
            DataTable m = BaseWeb.Consulta(BaseWeb.Padrao, "select LIBER_MENSA, SITUA_MENSA from CF_MENSALIDADE where CNPJ_MENSA = @p0",
                Funcao.getEncript(cnpj)).Tables[0];
            string resp;
            if (m.Rows.Count == 0)
                resp = "Instituição " + cnpj + " sem contrato no servidor. Entre em contato com o suporte.";
            else if (Funcao.getDecript(m.Rows[0]["LIBER_MENSA"].ToString()).Equals("1") && !Funcao.getDecript(m.Rows[0]["SITUA_MENSA"].ToString()).Equals("2"))
                resp = "O código da competência " + compet + " ainda não foi emitido para a instituição " + cnpj + ". Entre em contato com o suporte.";
            else
                resp = "Competência " + compet + " não liberada para a instituição " + cnpj + ". Entre em contato com o suporte.";
            return BaseWeb.ZipB(resp);
        }
    }

    public class Cf3
    {
        /// <summary>Zipped DataSet XML of a select on the web base (sql zipped), with its schema when comEstrutura.</summary>
        public byte[] getDSXML3(byte[] id, byte[] sql, bool comEstrutura)
        {
            string resp = BaseWeb.Roda(BaseWeb.Padrao, BaseWeb.UnzipB(sql), comEstrutura);
            if (!resp.StartsWith("ID000"))
                throw new Exception(resp.Substring(5));
            return BaseWeb.ZipB(resp.Substring(5));
        }

        /// <summary>This machine's date and time: &lt;DATA&gt; dd/MM/yyyy and &lt;HORA&gt; HH:mm:ss.</summary>
        public string getDatHor()
        {
            DateTime agora = DateTime.Now;
            return "<NewDataSet><Table><DATA>" + agora.ToString("dd/MM/yyyy") + "</DATA><HORA>" + agora.ToString("HH:mm:ss") + "</HORA></Table></NewDataSet>";
        }

        /// <summary>Login of a user of the vendor (table XML: LOGIN_USER, SENHA_USER, CNPJ_FORNE, TIPO_AUTOR) against CF_USUARIO.</summary>
        public string getUserOk(string id, string xmlTbl)
        {
            DataRow r = BaseWeb.Tabela(xmlTbl).Rows[0];
            DataTable u = BaseWeb.Consulta(BaseWeb.Padrao, "select LOGIN_USER from CF_USUARIO where LOGIN_USER = @p0 and SENHA_USER = @p1 and CNPJ_FORNE = @p2 and TIPO_AUTOR = @p3",
                r["LOGIN_USER"].ToString(), Funcao.getEncript(r["SENHA_USER"].ToString()), r["CNPJ_FORNE"].ToString(), r["TIPO_AUTOR"].ToString()).Tables[0];
            return u.Rows.Count > 0 ? "SUCESSO: usuário " + r["LOGIN_USER"] + " autorizado." : "Usuário ou senha inválidos.";
        }
    }
}
