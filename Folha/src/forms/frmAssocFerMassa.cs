using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Writes off vacation periods in bulk. Without a sheet: the employees of the payroll who
    /// have the vacation third event (link 18) get their oldest open period (FERIAS without
    /// CODIG_RESUM) tied to their summary in this payroll. With an Excel sheet (columns
    /// MATRICULA or CODIG_VINCU, GOZO_INICI, GOZO_FINAL and optionally AQUIS_INICI), each
    /// employee's period (the given one or the oldest open) gets the enjoyment dates and is
    /// closed (PERIO_ATIVO '2'), without tying it to the payroll.
    /// </summary>
    public partial class frmAssocFerMassa : frmDialogo
    {
        private int FCodFolha;
        private string FArqXls;
        private DataTable FTbl;

        public frmAssocFerMassa(int codFolha, string arqXls)
        {
            InitializeComponent();
            FCodFolha = codFolha;
            FArqXls = arqXls ?? "";
            Text = FArqXls.Equals("") ? "Baixa de férias pelo evento da folha" : "Baixa de férias pela planilha";
        }

        private void frmAssocFerMassa_Shown(object sender, EventArgs e)
        {
            utils.inicParada("Aguarde, montando a relação...");
            try
            {
                FTbl = FArqXls.Equals("") ? getTblFolha() : getTblPlanilha();
            }
            finally
            {
                utils.finalParada();
            }
            listFerias.DataSource = FTbl;
            foreach (DataGridViewColumn c in listFerias.Columns)
                c.ReadOnly = !c.Name.Equals("OPC");
            listFerias.Columns["OPC"].HeaderText = "";
            listFerias.Columns["OPC"].Width = 30;
            listFerias.Columns["OPC"].DisplayIndex = 0;
            if (listFerias.Columns.Contains("CODIG_RESUM")) listFerias.Columns["CODIG_RESUM"].Visible = false;
            lblQtde.Text = "Registros: " + FTbl.Rows.Count.ToString();
        }

        private DataTable novaTbl()
        {
            DataTable tbl = new DataTable("FERIAS");
            tbl.Columns.Add("OPC", typeof(bool));
            tbl.Columns.Add("CODIG_VINCU");
            tbl.Columns.Add("NOMES_SERVI");
            tbl.Columns.Add("AQUIS_INICI");
            tbl.Columns.Add("AQUIS_FINAL");
            tbl.Columns.Add("GOZO_INICI");
            tbl.Columns.Add("GOZO_FINAL");
            tbl.Columns.Add("CODIG_RESUM");
            tbl.Columns.Add("RESULTADO");
            return tbl;
        }

        private static string fmtData(object v)
        {
            return v == null || v.ToString().Equals("") ? "" : Funcoes.StrToDate(v.ToString()).ToString("dd/MM/yyyy");
        }

        private DataTable getTblFolha()
        {
            DataTable tbl = novaTbl();
            DataTable ds = utils.getTblParam("select RF.CODIG_RESUM, RF.CODIG_VINCU, S.NOMES_SERVI, FE.AQUIS_INICI, FE.AQUIS_FINAL, FE.GOZO_INICI, FE.GOZO_FINAL " +
                "from RESUMO_FOLHA RF join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                "join FERIAS FE on RF.CODIG_VINCU = FE.CODIG_VINCU where RF.CODIG_FOLHA = @p0 and TP.EVVIN_TIPEV = @p1 and FE.CODIG_RESUM is null " +
                "order by S.NOMES_SERVI, FE.AQUIS_INICI", FCodFolha, 18);
            List<string> feitos = new List<string>();
            foreach (DataRow dr in ds.Rows)
            {
                if (feitos.Contains(dr["CODIG_VINCU"].ToString()))
                    continue;
                feitos.Add(dr["CODIG_VINCU"].ToString());
                tbl.Rows.Add(true, dr["CODIG_VINCU"].ToString(), dr["NOMES_SERVI"].ToString(), fmtData(dr["AQUIS_INICI"]), fmtData(dr["AQUIS_FINAL"]),
                             fmtData(dr["GOZO_INICI"]), fmtData(dr["GOZO_FINAL"]), dr["CODIG_RESUM"].ToString(), "");
            }
            ds.Dispose();
            return tbl;
        }

        private DataTable getTblPlanilha()
        {
            DataTable tbl = novaTbl();
            DataTable plan = ModelPers.getTblExcel(FArqXls);
            string colMatr = plan.Columns.Contains("MATRICULA") ? "MATRICULA" : "CODIG_VINCU";
            if (!plan.Columns.Contains(colMatr) || !plan.Columns.Contains("GOZO_INICI") || !plan.Columns.Contains("GOZO_FINAL"))
            {
                Funcao.msgErroSimpl("A planilha deve ter as colunas MATRICULA (ou CODIG_VINCU), GOZO_INICI e GOZO_FINAL!");
                plan.Dispose();
                return tbl;
            }
            foreach (DataRow dr in plan.Rows)
            {
                string matr = dr[colMatr].ToString().Trim();
                if (matr.Equals(""))
                    continue;
                DataTable per;
                if (plan.Columns.Contains("AQUIS_INICI") && Funcao.valData(dr["AQUIS_INICI"].ToString()))
                    per = utils.getTblParam("select FE.AQUIS_INICI, FE.AQUIS_FINAL, S.NOMES_SERVI from FERIAS FE join SERVI_VINCU SV on FE.CODIG_VINCU = SV.CODIG_VINCU " +
                        "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where FE.CODIG_VINCU = @p0 and FE.AQUIS_INICI = @p1", matr, Funcoes.StrToDate(dr["AQUIS_INICI"].ToString()));
                else
                    per = utils.getTblParam("select FE.AQUIS_INICI, FE.AQUIS_FINAL, S.NOMES_SERVI from FERIAS FE join SERVI_VINCU SV on FE.CODIG_VINCU = SV.CODIG_VINCU " +
                        "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI where FE.CODIG_VINCU = @p0 and FE.CODIG_RESUM is null and (FE.PERIO_ATIVO is null or FE.PERIO_ATIVO <> @p1) " +
                        "order by FE.AQUIS_INICI", matr, "2");
                string res = "";
                string ini = Funcao.valData(dr["GOZO_INICI"].ToString()) ? fmtData(dr["GOZO_INICI"]) : "";
                string fim = Funcao.valData(dr["GOZO_FINAL"].ToString()) ? fmtData(dr["GOZO_FINAL"]) : "";
                if (per.Rows.Count == 0)
                    res = "ERRO: período aberto não encontrado";
                else if (ini.Equals("") || fim.Equals(""))
                    res = "ERRO: período de gozo inválido";
                else if (!frmCadFerias.valdGozFerias(Funcoes.StrToDate(per.Rows[0]["AQUIS_FINAL"].ToString()), Funcoes.StrToDate(ini), Funcoes.StrToDate(fim), ref res))
                    res = "ERRO: " + res;
                tbl.Rows.Add(res.Equals(""), matr, per.Rows.Count > 0 ? per.Rows[0]["NOMES_SERVI"].ToString() : "",
                             per.Rows.Count > 0 ? fmtData(per.Rows[0]["AQUIS_INICI"]) : "", per.Rows.Count > 0 ? fmtData(per.Rows[0]["AQUIS_FINAL"]) : "",
                             ini, fim, "", res);
                per.Dispose();
            }
            plan.Dispose();
            return tbl;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            listFerias.EndEdit();
            int qtd = 0;
            utils.inicParada("Aguarde, baixando as férias...");
            foreach (DataRow dr in FTbl.Rows)
            {
                utils.cancParada(FTbl.Rows.Count, false);
                if (!(dr["OPC"] is bool) || !(bool)dr["OPC"] || dr["RESULTADO"].ToString().StartsWith("ERRO") || dr["AQUIS_INICI"].ToString().Equals(""))
                    continue;
                Ferias fer = new Ferias();
                fer.CodVincu.Value = dr["CODIG_VINCU"].ToString();
                fer.AquiInic.Value = dr["AQUIS_INICI"].ToString();
                if (!fer.setVlrObjChave())
                {
                    dr["RESULTADO"] = "ERRO: período não encontrado";
                    continue;
                }
                if (FArqXls.Equals(""))
                    fer.ChavResum.Value = dr["CODIG_RESUM"].ToString();
                else
                {
                    fer.GozoInic.Value = dr["GOZO_INICI"].ToString();
                    fer.GozoFinal.Value = dr["GOZO_FINAL"].ToString();
                    fer.Ativo.Value = "2";
                }
                if (fer.alterar())
                {
                    dr["RESULTADO"] = "Baixado";
                    dr["OPC"] = false;
                    qtd++;
                }
            }
            utils.finalParada();
            Funcao.msgInfoSimpl("Períodos baixados: " + qtd.ToString());
        }
    }
}
