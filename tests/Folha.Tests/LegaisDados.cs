using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.Tests
{
    /// <summary>The test base of the legal files and eSocial.</summary>
    public static class LegaisDados
    {
        public const string Cnpj = BaseComFolha.Cnpj;

        /// <summary>
        /// The shared base with the computed 04/2014 payroll (BaseComFolha), completed through the program's own classes
        /// with what the legal files and eSocial read: the institution's registration data, the cargo's CBO and class,
        /// and the employees' personal data. Call inside lock (BaseFirebird.Trava).
        /// </summary>
        public static string Abre()
        {
            string path = BaseComFolha.Abre();
            grava(new Instituicao(), "CODIG_INSTI", 1, "CNAE_INSTI", "8411600", "NTJUR_INSTI", "1244", "FPAS_INSTI", "582",
                "LOGRA_INSTI", "RUA DAS FLORES", "NUMER_INSTI", "100", "BAIRR_INSTI", "CENTRO", "CEP_INSTI", "66000000",
                "FONE_INSTI", "9133334444", "CHFRH_INSTI", Matric[0], "ORDEN_INSTI", Matric[0], "TIPOS_GESTO", "3");
            grava(new Cargo(), "CODIG_CARGO", 1, "CBO_CARGO", 411005, "CODIG_RPMCG", 16);
            // the payroll's accounting competence, as frmCadFolha offers it
            grava(new Folha(), "CODIG_FOLHA", BaseComFolha.ChavFolha, "COMPE_CONTA", BaseComFolha.Compet);
            for (int i = 0; i < 2; i++)
                grava(new Servidor(), "CODIG_SERVI", i + 1, "PASEP_SERVI", i == 0 ? "12345678900" : "10987654320", "SEXO_SERVI", i == 0 ? "2" : "1", "RACOR_SERVI", "2",
                    "CIVIL_SERVI", "1", "GRINS_SERVI", "9", "NACIO_SERVI", "10", "MAE_SERVI", "MARIA DAS DORES",
                    "LOGRA_SERVI", "RUA A", "NRRES_SERVI", "10", "BAIRR_SERVI", "CENTRO", "CIDAD_SERVI", "BELEM", "ESTAD_SERVI", "PA",
                    "CEP_SERVI", "66000000", "MUNIC_ENDER", "1501402", "CIDAD_NASCI", "BELEM", "ESTAD_NASCI", "PA", "MUNIC_NATUR", "1501402",
                    "NUMER_CTPS", "123" + i, "SERIE_CTPS", "1");
            Empresa.CnpjPrinc = "";
            frmPrincipal.carrDadInsti("");
            return path;
        }

        public static string[] Matric { get { return BaseComFolha.Matric; } }

        /// <summary>The text of a PDF, read back by pdftotext.</summary>
        public static string TextoPdf(string pdf)
        {
            string txt = pdf + ".txt";
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" \"" + txt + "\"") { UseShellExecute = false }).WaitForExit();
            return File.ReadAllText(txt);
        }

        /// <summary>Settings of the shipped configura.xml (pointing at this machine) copied into the test's configura.xml.</summary>
        public static void Config(params string[] chaves)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            ds.ReadXml(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "configura.xml"));
            foreach (string c in chaves)
                utils.setVlrConfig(Application.StartupPath, c, ds.Tables[0].Rows[0][c].ToString());
        }

        private static void grava(SYRELINClassBD obj, params object[] cpos)
        {
            obj.fieldByName((string)cpos[0]).Value = cpos[1];
            bool existe = obj.setVlrObjChave();
            for (int i = 0; i < cpos.Length; i += 2)
                obj.fieldByName((string)cpos[i]).Value = cpos[i + 1];
            if (existe) obj.alterar(); else obj.inserir();
        }
    }

    /// <summary>
    /// Answers the modal windows of a step as a user would: a question is answered Yes unless its text matches
    /// <c>nao</c>, other message boxes OK; a program window is handed to <c>Trata</c> (which answers it and returns
    /// true) or closed with OK. Records the texts.
    /// </summary>
    public sealed class Atendente : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 100 };
        public string Mensagens = "";
        public Func<Form, bool> Trata;

        public Atendente(string nao = null)
        {
            timer.Tick += (s, e) =>
            {
                // the topmost window first (a message over a program window)
                for (int n = Application.OpenForms.Count - 1; n >= 0; n--)
                {
                    Form f = Application.OpenForms[n];
                    if (!f.Modal) continue;
                    FieldInfo texto = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (texto == null && Trata != null && Trata(f)) break;
                    if (texto == null && trataPadrao(f)) break;
                    string txt = texto != null ? (string)texto.GetValue(f) : f.Text;
                    Mensagens += txt + "\n";
                    FieldInfo botoes = f.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance);
                    bool pergunta = botoes != null && botoes.GetValue(f).ToString().StartsWith("YesNo");
                    f.DialogResult = !pergunta ? DialogResult.OK : (nao != null && Regex.IsMatch(txt, nao) ? DialogResult.No : DialogResult.Yes);
                    break;
                }
            };
            timer.Start();
        }

        /// <summary>Text typed in the program's input window (utils.inputQuery).</summary>
        public string Entrada;
        /// <summary>Competence ("MM/yyyy") checked in the competence window (frmCompets).</summary>
        public string Compet;
        /// <summary>File typed in a file window (open or save).</summary>
        public string Arquivo;

        private bool trataPadrao(Form f)
        {
            if (f is global::Folha.forms.frmCompets && Compet != null)
            {
                global::Folha.forms.frmCompets c = (global::Folha.forms.frmCompets)f;
                c.edtExercicio.Value = int.Parse(Compet.Substring(3));
                foreach (ListView l in new[] { c.lista1, c.lista2, c.lista3 })
                    foreach (ListViewItem i in l.Items)
                        i.Checked = i.Text.Equals(Compet);
                f.DialogResult = DialogResult.OK;
                return true;
            }
            if (f is global::Folha.forms.frmInputBox && Entrada != null)
            {
                ((global::Folha.forms.frmInputBox)f).edtText.Text = Entrada;
                f.DialogResult = DialogResult.OK;
                return true;
            }
            if (f.GetType().FullName.Contains("CommonDialog") && Arquivo != null)
            {
                if (!Uteis.arquivoPronto(f)) return true;
                int n = 0;
                foreach (Control c in todos(f))
                    if (c.GetType() == typeof(ComboBox) && n++ == 1) c.Text = Arquivo;
                foreach (Control c in todos(f))
                    if (c is Button && (c.Text.Equals("Save") || c.Text.Equals("Open"))) { ((Button)c).PerformClick(); break; }
                return true;
            }
            return false;
        }

        public static System.Collections.Generic.IEnumerable<Control> todos(Control p)
        {
            foreach (Control c in p.Controls) { yield return c; foreach (Control d in todos(c)) yield return d; }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
