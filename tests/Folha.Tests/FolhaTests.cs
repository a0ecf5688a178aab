using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Folha.forms;
using Xunit;

namespace Folha.Tests
{
    /// <summary>The payroll jobs (Folha menu): processing, licence, payslips, bank file, terminations, vacations, comparison, receipts.</summary>
    public class FolhaTests
    {
        private static DataTable tbl(string sql, params object[] vlrs)
        {
            return utils.getTblParam(sql, vlrs);
        }

        /// <summary>Value of one event (by its internal link) of a bond in a payroll, 0 when absent.</summary>
        private static double evento(int chavFolha, string matric, int evtVinc)
        {
            DataTable t = tbl("select sum(IT.VALOR_EVENT) from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV " +
                "where RF.CODIG_FOLHA = @p0 and RF.CODIG_VINCU = @p1 and TP.EVVIN_TIPEV = @p2", chavFolha, matric, evtVinc);
            return comum.Funcoes.StrToCurrDef(t.Rows[0][0].ToString(), 0);
        }

        private static double liquido(int chavFolha, string matric)
        {
            DataTable t = tbl("select sum(case when TP.TIPO_TIPEV = 'V' then IT.VALOR_EVENT else -IT.VALOR_EVENT end) from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM " +
                "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV where RF.CODIG_FOLHA = @p0 and RF.CODIG_VINCU = @p1", chavFolha, matric);
            return comum.Funcoes.StrToCurrDef(t.Rows[0][0].ToString(), 0);
        }

        [Fact]
        public void Processamento_CalculaSalarioINSSeIRRFPelasFaixas()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                int fol = BaseComFolha.ChavFolha;
                // 1.500,00: INSS 9% (band up to 2.195,12), IRRF base 1.365,00 exempt
                Assert.Equal(1500, evento(fol, "1001", 1));
                Assert.Equal(135, evento(fol, "1001", 8));
                Assert.Equal(0, evento(fol, "1001", 10));
                Assert.Equal(1365, liquido(fol, "1001"));
                // 3.000,00: INSS 11% = 330,00; IRRF (3.000 - 330) x 7,5% - 134,08 = 66,17
                Assert.Equal(3000, evento(fol, "1002", 1));
                Assert.Equal(330, evento(fol, "1002", 8));
                Assert.Equal(66.17, evento(fol, "1002", 10), 2);
                Assert.Equal(2603.83, liquido(fol, "1002"), 2);
            }
        }

        [Fact]
        public void NovaFolha_SoDeCompetenciaLiberadaPelaLicenca()
        {
            lock (BaseFirebird.Trava)
            {
                BaseComFolha.Abre();
                Assert.Equal("04/2014", frmPrincipal.UltCpt);
                foreach (string cpt in new[] { "05/2014", "03/2014" })
                    using (var dlg = new Dialogos())
                    using (frmCadFolha frm = new frmCadFolha())
                    {
                        frm.Objeto = new Folha();
                        frm.TpAbert = Tipos.ShowFormCad.tpInserir;
                        frm.Show();
                        Application.DoEvents();
                        frm.Controls.Find("edtCompet", true)[0].Text = cpt;
                        frm.Controls.Find("edtData", true)[0].Text = "31/" + cpt;
                        ((RadioButton)frm.Controls.Find("rbTipo_1", true)[0]).Checked = true;
                        ((RadioButton)frm.Controls.Find("rbSub_1", true)[0]).Checked = true;
                        frm.BtnSalvarClick(null, System.EventArgs.Empty);
                        if (cpt == "05/2014")
                            Assert.Contains("liberado apenas até a competência: 04/2014", dlg.Mensagens);
                    }
                Assert.Equal(0, tbl("select * from FOLHA where MES_FOLHA = '052014'").Rows.Count);
                Assert.Equal(1, tbl("select * from FOLHA where MES_FOLHA = '032014'").Rows.Count);
            }
        }
    }
}
