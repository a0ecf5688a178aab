using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Annual RAIS data: for the year, one line per bond with the employer's CNPJ, the
    /// employee's PIS/PASEP, name, CPF, birth, admission and dismissal, RAIS bond type, CBO of the
    /// function, hours per month and the remuneration of each month (credits of the normal
    /// payrolls, without the credits frmTcm.ficaFora leaves out) plus the 13th salary (payrolls of
    /// kind 3), as ';' separated text. Automatic mode (command line "RAIS") makes the file of the
    /// previous year in the program folder without asking.
    /// </summary>
    public partial class frmRais : frmDialogo
    {
        private bool FAutomatico;

        public frmRais(bool automatico)
        {
            InitializeComponent();
            FAutomatico = automatico;
        }

        private static string dat(object v)
        {
            DateTime d;
            return DateTime.TryParse(v.ToString(), out d) && d > DateTime.MinValue ? d.ToString("dd/MM/yyyy") : "";
        }

        /// <summary>Writes the RAIS data of the year to arq; returns the number of bonds.</summary>
        public static int gerRais(int ano, string arq)
        {
            DataTable tbl = utils.getTblParam("select RF.CODIG_VINCU, F.MES_FOLHA, F.TIPO_FOLHA, IT.TIPO_EVENT, TP.EVVIN_TIPEV, IT.VALOR_EVENT " +
                "from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV where F.MES_FOLHA like @p0 and IT.TIPO_EVENT = 'V'", "%" + ano.ToString());
            Dictionary<string, double[]> rem = new Dictionary<string, double[]>();
            foreach (DataRow dr in tbl.Rows)
            {
                if (frmTcm.ficaFora(dr["EVVIN_TIPEV"].ToString(), "")) continue;
                string cpt = Funcao.soNumero(dr["MES_FOLHA"].ToString());
                if (cpt.Length < 6) continue;
                int mes = comum.Funcoes.StrToIntDef(cpt.Substring(0, 2), 0);
                if (mes < 1 || mes > 12) continue;
                string v = dr["CODIG_VINCU"].ToString();
                if (!rem.ContainsKey(v)) rem[v] = new double[13];
                double vlr = comum.Funcoes.StrToCurrDef(dr["VALOR_EVENT"].ToString(), 0);
                if (dr["TIPO_FOLHA"].ToString().Equals("3")) rem[v][12] += vlr;
                else if (dr["TIPO_FOLHA"].ToString().Equals("1")) rem[v][mes - 1] += vlr;
            }
            tbl.Dispose();
            DataTable vincs = utils.getTblParam("select SV.CODIG_VINCU, S.PASEP_SERVI, S.NOMES_SERVI, S.CPF_SERVI, S.DTNAS_SERVI, SV.DTADM_SERVI, SV.DTDEM_SERVI, " +
                "S.VINCU_SERVI, FC.CBO_CARGO, SV.QTHOR_MES from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                "left join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO order by S.NOMES_SERVI");
            StringBuilder sb = new StringBuilder();
            sb.Append("CNPJ;PIS_PASEP;NOME;CPF;NASCIMENTO;ADMISSAO;DEMISSAO;VINCULO_RAIS;CBO;HORAS_MES");
            for (int m = 1; m <= 12; m++) sb.Append(";REM_" + m.ToString("00"));
            sb.AppendLine(";REM_13");
            int qt = 0;
            foreach (DataRow dr in vincs.Rows)
            {
                double[] r;
                if (!rem.TryGetValue(dr["CODIG_VINCU"].ToString(), out r)) continue;
                qt++;
                sb.Append(Funcao.soNumero(Empresa.Cnpj) + ";" + Funcao.soNumero(dr["PASEP_SERVI"].ToString()) + ";" + Funcao.RemoveAcento(dr["NOMES_SERVI"].ToString()) + ";" +
                          Funcao.soNumero(dr["CPF_SERVI"].ToString()) + ";" + dat(dr["DTNAS_SERVI"]) + ";" + dat(dr["DTADM_SERVI"]) + ";" + dat(dr["DTDEM_SERVI"]) + ";" +
                          dr["VINCU_SERVI"] + ";" + dr["CBO_CARGO"] + ";" + dr["QTHOR_MES"]);
                foreach (double v in r) sb.Append(";" + v.ToString("0.00"));
                sb.AppendLine();
            }
            vincs.Dispose();
            File.WriteAllText(arq, sb.ToString(), Encoding.Default);
            return qt;
        }

        private void frmRais_Shown(object sender, EventArgs e)
        {
            edtAno.Text = (DateTime.Now.Year - 1).ToString();
            edtArquivo.Text = Application.StartupPath + "\\RAIS" + edtAno.Text + ".txt";
            if (FAutomatico)
            {
                gerRais(DateTime.Now.Year - 1, edtArquivo.Text);
                Close();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            int ano = comum.Funcoes.StrToIntDef(edtAno.Text, 0);
            if (ano < 2000)
            {
                MessageBox.Show("Ano inválido!!!");
                edtAno.Focus();
                return;
            }
            utils.inicParada("Aguarde, montando a RAIS...");
            int qt = gerRais(ano, edtArquivo.Text);
            utils.finalParada();
            Funcao.msgInfoSimpl(qt.ToString() + " vínculo(s) no arquivo " + edtArquivo.Text);
        }

        private void btnLocArq_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = Path.GetFileName(edtArquivo.Text);
            if (dlg.ShowDialog() == DialogResult.OK) edtArquivo.Text = dlg.FileName;
            dlg.Dispose();
        }
    }
}
