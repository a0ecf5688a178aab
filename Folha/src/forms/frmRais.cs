/*
 * Builds the RAIS text file in two passes. gerRais first sums each bond's remuneration per month
 * from the payroll items, then walks the registered bonds and writes one record per bond that had
 * any remuneration, framing every record through registro. The sequence counter seq is passed by
 * reference through every registro call, so records are numbered in the order they are appended.
 * The Shown handler fills in default inputs and, in automatic mode, runs gerRais and closes; the
 * Gerar button checks the inputs before calling the same method.
 */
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
    /// RAIS of a base year in the fixed-width layout of the RAIS declaration file (records of 551
    /// characters): the responsible (type 0, the institution and its HR chief), the establishment
    /// (type 1), one record type 2 per bond with remuneration in the year and the totals (type 9).
    /// Each month's remuneration is the credits of the normal payrolls, without the credits
    /// frmTcm.ficaFora leaves out; the 13th salary is the credits of the payrolls of kind 3.
    /// Automatic mode (command line "RAIS") makes the file of the previous year in the program
    /// folder without asking.
    /// </summary>
    public partial class frmRais : frmDialogo
    {
        /// <summary>
        /// Set once by the constructor; when true, frmRais_Shown generates the file and closes the
        /// form with no user input.
        /// </summary>
        private bool FAutomatico;

        public frmRais(bool automatico)
        {
            InitializeComponent();
            FAutomatico = automatico;
        }

        /// <summary>
        /// Text field: accents removed, uppercased and trimmed, then cut or right-padded with
        /// spaces to exactly tam characters; null gives tam spaces. For example, "Maria " with tam
        /// 7 gives "MARIA  ".
        /// </summary>
        private static string alfa(object v, int tam)
        {
            string txt = Funcao.RemoveAcento(v == null ? "" : v.ToString()).ToUpper().Trim();
            return txt.Length > tam ? txt.Substring(0, tam) : txt.PadRight(tam);
        }

        /// <summary>
        /// Numeric field: after Funcao.soNumero, keeps the rightmost tam characters or left-pads
        /// with zeros. For example, "42" with tam 6 gives "000042", and "1234567" with tam 6 gives
        /// "234567".
        /// </summary>
        private static string num(object v, int tam)
        {
            string txt = Funcao.soNumero(v == null ? "" : v.ToString());
            return txt.Length > tam ? txt.Substring(txt.Length - tam) : txt.PadLeft(tam, '0');
        }

        /// <summary>
        /// v must not be null, because ToString is called on it directly. Unparsable values and
        /// DateTime.MinValue give as many zeros as fmt has characters, so "ddMMyyyy" gives eight
        /// zeros.
        /// </summary>
        private static string dat(object v, string fmt)
        {
            DateTime d;
            return DateTime.TryParse(v.ToString(), out d) && d > DateTime.MinValue ? d.ToString(fmt) : new string('0', fmt.Length);
        }

        /// <summary>
        /// Money as whole cents: 1234.567 rounds to 123457, and with tam 9 this becomes
        /// "000123457".
        /// </summary>
        private static string vlr(double v, int tam)
        {
            return num(Math.Round(v * 100).ToString("0"), tam);
        }

        /// <summary>Writes the RAIS of the year to arq; returns the number of bonds.</summary>
        public static int gerRais(int ano, string arq)
        {
            // The like pattern "%" + year matches payroll months ending in the base year; only
            // items of type 'V' are read.
            DataTable tbl = utils.getTblParam("select RF.CODIG_VINCU, F.MES_FOLHA, F.TIPO_FOLHA, IT.TIPO_EVENT, TP.EVVIN_TIPEV, IT.VALOR_EVENT " +
                "from ITENS_RESUMO IT join RESUMO_FOLHA RF on IT.CODIG_RESUM = RF.CODIG_RESUM join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV where F.MES_FOLHA like @p0 and IT.TIPO_EVENT = 'V'", "%" + ano.ToString());
            // Per bond, slots 0 to 11 hold months January to December and slot 12 holds the 13th
            // salary.
            Dictionary<string, double[]> rem = new Dictionary<string, double[]>();
            foreach (DataRow dr in tbl.Rows)
            {
                if (frmTcm.ficaFora(dr["EVVIN_TIPEV"].ToString(), "")) continue;
                // Month is taken from the first two digits: "03/2023" becomes "032023", so mes is
                // 3. Rows with fewer than six digits or a month outside 1 to 12 are skipped.
                string cpt = Funcao.soNumero(dr["MES_FOLHA"].ToString());
                if (cpt.Length < 6) continue;
                int mes = comum.Funcoes.StrToIntDef(cpt.Substring(0, 2), 0);
                if (mes < 1 || mes > 12) continue;
                string v = dr["CODIG_VINCU"].ToString();
                if (!rem.ContainsKey(v)) rem[v] = new double[13];
                double vlr = comum.Funcoes.StrToCurrDef(dr["VALOR_EVENT"].ToString(), 0);
                // Payroll kind 3 goes to slot 12 and kind 1 to its month; items of any other kind
                // are dropped.
                if (dr["TIPO_FOLHA"].ToString().Equals("3")) rem[v][12] += vlr;
                else if (dr["TIPO_FOLHA"].ToString().Equals("1")) rem[v][mes - 1] += vlr;
            }
            tbl.Dispose();
            // Sorted by name, so the type 2 records come out in name order.
            DataTable vincs = utils.getTblParam("select SV.CODIG_VINCU, S.PASEP_SERVI, S.NOMES_SERVI, S.CPF_SERVI, S.DTNAS_SERVI, SV.DTADM_SERVI, SV.DTDEM_SERVI, " +
                "S.VINCU_SERVI, FC.CBO_CARGO, SV.QTHOR_MES, S.GRINS_SERVI, S.NUMER_CTPS, S.SERIE_CTPS, S.RACOR_SERVI, S.SEXO_SERVI, S.DEFIC_SERVI, " +
                "SV.SALBA_PADRA from SERVI_VINCU SV join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI " +
                "left join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO order by S.NOMES_SERVI");
            Instituicao inst = new Instituicao();
            inst = inst.getInstit(Empresa.Cnpj);
            Servidor resp = new Servidor();
            // The responsible person is the servant whose registration number equals the
            // institution's HR chief registration.
            resp.Matricula.Value = inst.MatChefRH.Value;
            resp.setVlrObjChave();
            string cnpj = num(inst.Cnpj.Value, 14);
            string fone = Funcao.soNumero(inst.Telefone.Value.ToString());
            // Shared by records 0 and 1. The phone number splits into its last nine digits and the
            // digits before them: "11987654321" gives "11" and "987654321", and a number with nine
            // or fewer digits gives area "00".
            string ender = alfa(inst.End_rua.Value, 40) + num(inst.End_numer.Value, 6) + alfa("", 21) + alfa(inst.End_bairro.Value, 19) +
                           num(inst.End_cep.Value, 8) + num(inst.CodMunic.Value, 7) + alfa(Empresa.Cidade, 30) + alfa(inst.End_estado.Value, 2) +
                           num(fone.Length > 9 ? fone.Substring(0, fone.Length - 9) : "", 2) + num(fone, 9);
            // Shared with registro through ref, so the first record appended, type 0, gets
            // sequence 000001.
            int seq = 0;
            StringBuilder sb = new StringBuilder();
            // 0 - responsible for the declaration
            sb.AppendLine(registro(ref seq, cnpj, "0", "1" + cnpj + "1" + alfa(inst.Nome.Value, 40) + ender + "2" + new string('0', 8) +
                DateTime.Now.ToString("ddMMyyyy") + alfa("", 45) + alfa(resp.Nome.Value, 52) + alfa("", 24) + num(resp.Cpf.Value, 11) +
                new string('0', 12) + dat(resp.Nasc_data.Value, "ddMMyyyy")));
            // 1 - establishment
            sb.AppendLine(registro(ref seq, cnpj, "1", alfa(inst.Nome.Value, 52) + ender + alfa("", 45) + num(inst.Cnae.Value, 7) +
                num(inst.NatJurid.Value, 4) + "0000" + "01" + "1" + (rem.Count > 0 ? "0" : "1") + "00" + new string('0', 12) + ano.ToString() +
                "3" + "2" + "2" + new string('0', 30) + "2" + new string('0', 8) + new string('0', 92) + "1" + "2" + new string('0', 14) + "2" + "00"));
            // Counts only bonds found in rem. Bonds with no remuneration are skipped, and rem
            // entries with no matching bond are never written.
            int qt = 0;
            foreach (DataRow dr in vincs.Rows)
            {
                double[] r;
                if (!rem.TryGetValue(dr["CODIG_VINCU"].ToString(), out r)) continue;
                qt++;
                string meses = "";
                // Twelve 9-digit monthly amounts in cents, January first.
                for (int m = 0; m < 12; m++) meses += vlr(r[m], 9);
                // A dismissal is reported only when its year equals the base year; in that case
                // "11" plus ddMM is written, otherwise "00" plus "0000".
                bool deslig = dat(dr["DTDEM_SERVI"], "yyyy").Equals(ano.ToString());
                // 2 - bond
                sb.AppendLine(registro(ref seq, cnpj, "2", num(dr["PASEP_SERVI"], 11) + alfa(dr["NOMES_SERVI"], 52) + dat(dr["DTNAS_SERVI"], "ddMMyyyy") +
                    "10" + "0000" + num(dr["GRINS_SERVI"], 2) + num(dr["CPF_SERVI"], 11) + num(dr["NUMER_CTPS"], 8) + num(dr["SERIE_CTPS"], 5) +
                    dat(dr["DTADM_SERVI"], "ddMMyyyy") + "02" + vlr(comum.Funcoes.StrToCurrDef(dr["SALBA_PADRA"].ToString(), 0), 9) + "1" +
                    num(Math.Round(comum.Funcoes.StrToCurrDef(dr["QTHOR_MES"].ToString(), 0) / 5).ToString("0"), 2) + num(dr["CBO_CARGO"], 6) +
                    num(dr["VINCU_SERVI"], 2) + (deslig ? "11" + dat(dr["DTDEM_SERVI"], "ddMM") : "00" + "0000") + meses +
                    vlr(0, 9) + "00" + vlr(r[12], 9) + (r[12] > 0 ? "12" : "00") + num(dr["RACOR_SERVI"].ToString().Equals("") ? "9" : dr["RACOR_SERVI"], 1) +
                    (comum.Funcoes.StrToIntDef(dr["DEFIC_SERVI"].ToString(), 0) > 1 ? "1" : "2") + "0" + "2" + vlr(0, 9) +
                    (dr["SEXO_SERVI"].ToString().Equals("2") ? "2" : "1") + new string('0', 30) + "000" + new string('0', 8) + new string('0', 8) + "00" +
                    new string('0', 8) + "00" + new string('0', 8) + "00" + new string('0', 8) + new string('0', 88) + num(inst.CodMunic.Value, 7) +
                    new string('0', 36) + "2"));
            }
            vincs.Dispose();
            // 9 - totals
            sb.AppendLine(registro(ref seq, cnpj, "9", num("1", 6) + num(qt.ToString(), 6)));
            // ASCII is used for the output; alfa has already removed accents from the text fields.
            File.WriteAllText(arq, sb.ToString(), Encoding.ASCII);
            return qt;
        }

        /// <summary>Sequence, establishment's CNPJ, prefix and type, then the record's fields, to 551 characters.</summary>
        private static string registro(ref int seq, string cnpj, string tipo, string campos)
        {
            seq++;
            string lin = num(seq.ToString(), 6) + cnpj + "00" + tipo + campos;
            // Every line is exactly 551 characters, truncated or padded with spaces, whatever
            // length campos has.
            return lin.Length > 551 ? lin.Substring(0, 551) : lin.PadRight(551);
        }

        private void frmRais_Shown(object sender, EventArgs e)
        {
            // The default is the previous year, and the default file is RAIS<year>.txt in the
            // program folder.
            edtAno.Text = (DateTime.Now.Year - 1).ToString();
            edtArquivo.Text = Application.StartupPath + "\\RAIS" + edtAno.Text + ".txt";
            if (FAutomatico)
            {
                // The automatic path skips the checks in btnOk_Click and shows neither the wait
                // message nor the result.
                gerRais(DateTime.Now.Year - 1, edtArquivo.Text);
                Close();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            int ano = comum.Funcoes.StrToIntDef(edtAno.Text, 0);
            // Text that is not a number yields 0, so it is rejected together with any year before
            // 2000.
            if (ano < 2000)
            {
                MessageBox.Show("Ano inválido!!!");
                edtAno.Focus();
                return;
            }
            if (edtArquivo.Text.Trim().Equals(""))
            {
                Funcao.msgErroSimpl("Informe o arquivo da RAIS!");
                edtArquivo.Focus();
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
            // Only the file name is handed to the dialog; the folder from edtArquivo is not.
            dlg.FileName = Path.GetFileName(edtArquivo.Text);
            if (dlg.ShowDialog() == DialogResult.OK) edtArquivo.Text = dlg.FileName;
            dlg.Dispose();
        }
    }
}
