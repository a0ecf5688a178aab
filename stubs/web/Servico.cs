// Stand-in of the vendor's web services (see Principal.cs): servico.asmx, the card agreement (WebCard) of the
// web base: its employees and cards (CF_FUNCIONARIO, CF_CARTAO, values encrypted by the client), the SQL
// instructions the client sends, and the deduction file of a competence (Util.dll's RelInsti.getArqFunc).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using Componentes.SYRELIN.Bases;
using Folha.cf;

namespace ServWeb
{
    public class Servico
    {
        /// <summary>Deduction file of the institution (cnpj, matric and compet encrypted; compet "" = the open period); the lines of matric when given.</summary>
        public byte[] getArqDeb(string chave, string cnpj, string matric, int maxSeq, string compet)
        {
            string cnpjDec = Funcao.getDecript(cnpj);
            string competDec = compet.Equals("") ? "" : Funcao.getDecript(compet);
            Util.RelInsti rel = new Util.RelInsti(Principal.ArqConfig, cnpjDec, false);
            double total = 0;
            string arq = rel.getArqFunc(rel.getFuncSint('1', competDec).DefaultView, competDec, ref total, competDec.Equals(""));
            if (!File.Exists(arq))
                return null;
            string matricDec = matric.Equals("") ? "" : Funcao.getDecript(matric);
            StringBuilder sb = new StringBuilder();
            foreach (string lin in File.ReadAllLines(arq, Encoding.Default))
                if (matricDec.Equals("") || lin.Contains(matricDec))
                    sb.AppendLine(lin);
            return Encoding.Default.GetBytes(sb.ToString());
        }

        /// <summary>Runs an instruction on the web base; true when a row was changed.</summary>
        public bool execSQL(string id, string sql)
        {
            string ret = BaseWeb.Roda(BaseWeb.Padrao, sql, false);
            int qtd;
            return ret.StartsWith("ID000") && int.TryParse(ret.Substring(5), out qtd) && qtd > 0;
        }

        /// <summary>Stores the employees with their active card; one already there is kept unless sobrescrever. Returns the ones stored.</summary>
        public Funcionario[] inserFunc(Funcionario[] funcs, bool sobrescrever)
        {
            List<Funcionario> ret = new List<Funcionario>();
            foreach (Funcionario f in funcs ?? new Funcionario[0])
            {
                bool existe = BaseWeb.Consulta(BaseWeb.Padrao, "select CPF_FUNCI from CF_FUNCIONARIO where CNPJ_INSTI = @p0 and CPF_FUNCI = @p1",
                    f.CnpjInsti, f.Cpf).Tables[0].Rows.Count > 0;
                if (existe && !sobrescrever)
                    continue;
                BaseWeb.Executa(BaseWeb.Padrao, "delete from CF_FUNCIONARIO where CNPJ_INSTI = @p0 and CPF_FUNCI = @p1", f.CnpjInsti, f.Cpf);
                BaseWeb.Executa(BaseWeb.Padrao, "insert into CF_FUNCIONARIO (CNPJ_INSTI, CPF_FUNCI, MATRI_FUNCI, DESCR_FUNCI, DEPEN_FUNCI, CELUL_FUNCI) " +
                    "values (@p0, @p1, @p2, @p3, @p4, @p5)", f.CnpjInsti, f.Cpf, f.Matric, f.Nome, f.Depen, f.Celular);
                if (f.CartAtivo != null)
                {
                    Cartao c = f.CartAtivo;
                    if (BaseWeb.Executa(BaseWeb.Padrao, "update CF_CARTAO set LIMIT_CARTA = @p2, ACUMU_CARTA = @p3, SITUA_CARTA = @p4 where CNPJ_INSTI = @p0 and CPF_FUNCI = @p1",
                            f.CnpjInsti, f.Cpf, c.Limite, c.Acumul, c.Situacao) == 0)
                        BaseWeb.Executa(BaseWeb.Padrao, "insert into CF_CARTAO (NUMER_CARTA, CNPJ_INSTI, CPF_FUNCI, LIMIT_CARTA, ACUMU_CARTA, SITUA_CARTA) " +
                            "values (@p0, @p1, @p2, @p3, @p4, @p5)", novoCartao(), f.CnpjInsti, f.Cpf, c.Limite, c.Acumul, c.Situacao);
                }
                ret.Add(f);
            }
            return ret.ToArray();
        }

        /// <summary>Next card number: type digit 1 (employee card) and a sequence from CF_SEQUENCIAL.</summary>
        private static string novoCartao()
        {
            DataTable t = BaseWeb.Consulta(BaseWeb.Padrao, "select ULTIM_SEQUE from CF_SEQUENCIAL where TABEL_SEQUE = @p0", "CF_CARTAO").Tables[0];
            int seq = t.Rows.Count > 0 ? Convert.ToInt32(t.Rows[0][0]) + 1 : 1;
            if (t.Rows.Count > 0)
                BaseWeb.Executa(BaseWeb.Padrao, "update CF_SEQUENCIAL set ULTIM_SEQUE = @p0 where TABEL_SEQUE = @p1", seq, "CF_CARTAO");
            else
                BaseWeb.Executa(BaseWeb.Padrao, "insert into CF_SEQUENCIAL (TABEL_SEQUE, ULTIM_SEQUE) values (@p0, @p1)", "CF_CARTAO", seq);
            return "1" + seq.ToString().PadLeft(15, '0');
        }
    }
}
