/*
 * Builds a one-employee payslip in memory and checks the PDF that comum.CtChqPDF renders from it.
 * A header table and an event table, both keyed by CODIG_FOLHA and CODIG_VINCU, feed the
 * generator. The document is saved to a temporary file, and the pdftotext tool turns it back into
 * text so that the name and the IRRF base can be asserted.
 */
using System.Data;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Folha.Tests
{
    public class ContraChequeTests
    {
        [Fact]
        public void CtChqPDF_GravaOContraChequeComNomeELiquido()
        {
            // Amounts such as "3.000,00" are written with the pt-BR comma and dot, so the thread
            // culture is set before any of them is parsed.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
            DataTable dados = new DataTable();
            foreach (string c in new[] { "ENVIO_OK", "CODIG_FOLHA", "CODIG_VINCU", "TIT1", "TIT2", "TIT3", "LINHA1FUNC", "LINHA2FUNC", "LINHA3FUNC",
                "MENS1_CTCHQ", "MENS2_CTCHQ", "MENS_BANCO", "SALARBASE", "BASEINSS", "BASEIRRF", "ALIQIRRF", "EXCED_DIARI", "RODAPE" })
                dados.Columns.Add(c);
            dados.Rows.Add("0", "1", "10", "PREFEITURA MUNICIPAL DE EXEMPLO", "CNPJ 00.000.000/0001-00", "Folha Mensal 03/2024",
                "10 - MARIA JOSÉ DA SILVA", "Cargo: PROFESSORA", "Lotação: EDUCAÇÃO", "", "", "", "3.000,00", "3.000,00", "2.670,00", "7,5", "0", "");
            DataTable itens = new DataTable();
            foreach (string c in new[] { "CODIG_FOLHA", "CODIG_VINCU", "CODEVENTO", "DESCEVENTO", "REFERENCIA", "VANTAGEM", "DESCONTO" })
                itens.Columns.Add(c);
            // Both item rows carry folha "1" and vinculo "10", the same as the header row, so they
            // are matched to it.
            itens.Rows.Add("1", "10", "1", "SALARIO BASE", "30", "3.000,00", "0");
            itens.Rows.Add("1", "10", "2", "INSS", "11", "0", "330,00");

            comum.CtChqPDF ctChq = new comum.CtChqPDF(dados, itens, "1", "00000000000100");
            ctChq.DuasVias = false;
            string pdf = BaseFirebird.Temporario("CtChq_", ".pdf");
            ctChq.getCtChqPDF(1).Save(pdf);

            // The "-" argument makes pdftotext write to standard output. The output is read to the
            // end before WaitForExit, so a full pipe cannot block the child process.
            Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            string texto = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            Assert.Contains("MARIA JOSÉ DA SILVA", texto);
            // 2.670,00 is the BASEIRRF column of the header row: 3.000,00 less the 330,00 of INSS.
            Assert.Contains("2.670,00", texto);
        }
    }
}
