using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Folha.classes;
using Folha.forms;
using Xunit;

namespace Folha.Tests
{
    public class ESocialTests
    {
        private static string vlr(string sql)
        {
            return infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn).Tables[0].Rows[0][0].ToString().Trim();
        }

        /// <summary>Opens the eSocial screen as its menu item does and waits for its list.</summary>
        private static frmESocial abreTela()
        {
            frmESocial frm = new frmESocial("1", null);
            using (new Dialogos())
            {
                frm.Show();
                for (int i = 0; i < 20; i++) Application.DoEvents();
            }
            return frm;
        }

        /// <summary>
        /// The signer started by Folha: alive after its start (it read its argument), and that argument as the
        /// process received it (Linux /proc); then it is ended.
        /// </summary>
        private static string argAssinador()
        {
            for (int t = 0; t < 100; t++)
            {
                foreach (Process p in Process.GetProcesses())
                {
                    string cmd = "";
                    try { cmd = File.ReadAllText("/proc/" + p.Id + "/cmdline"); } catch { }
                    string[] argv = cmd.Split('\0');
                    if (argv.Length > 2 && argv[argv.Length - 3].EndsWith("AssinadorXML.exe") && argv[argv.Length - 2].Contains("Envio.xml"))
                    {
                        System.Threading.Thread.Sleep(4000);
                        bool vivo = !p.HasExited;
                        if (vivo) p.Kill();
                        return vivo ? argv[argv.Length - 2] : "";
                    }
                }
                System.Threading.Thread.Sleep(50);
            }
            return "";
        }

        [Fact]
        public void S2200_LoteGeradoAssinadoEnviado_RecibosVoltamAosVinculos()
        {
            lock (BaseFirebird.Trava)
            {
                LegaisDados.Abre();
                string dir = Application.StartupPath + "\\Dados\\ESocial\\" + LegaisDados.Cnpj;
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
                try
                {
                    // Folha: the S-2200 row, "Gerar XML", both employees checked in the list
                    frmESocial frm = abreTela();
                    DataGridView lista = (DataGridView)frm.Controls.Find("listTbl", true)[0];
                    foreach (DataGridViewRow r in lista.Rows)
                        if (r.Cells["CODIGO"].Value.ToString().Equals("S-2200") && r.Cells["RETIFICAR"].Value.ToString().Equals("2"))
                            lista.CurrentCell = r.Cells["CODIGO"];
                    Assert.Equal("2", lista.CurrentRow.Cells["PENDENTE"].Value.ToString());
                    Timer escolhe = new Timer { Interval = 100 };
                    escolhe.Tick += (s, e) =>
                    {
                        foreach (Form f in Application.OpenForms)
                            if (f is frmExibFuncFil && f.Modal)
                            {
                                Dialogos.Chama(f, "btnOk_Click", null, EventArgs.Empty);
                                break;
                            }
                    };
                    escolhe.Start();
                    // the signer beside the program, its libraries found where the tests' are
                    string exe = Path.Combine(Application.StartupPath, "AssinadorXML.exe");
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AssinadorXML.exe"), exe, true);
                    Environment.SetEnvironmentVariable("MONO_PATH", AppDomain.CurrentDomain.BaseDirectory);
                    Dialogos.Chama(frm, "btnGerarXML_Click", null, EventArgs.Empty);
                    escolhe.Dispose();
                    frm.Dispose();

                    string envio = File.ReadAllText(dir + "\\Cod_1\\Envio.xml");
                    Assert.Contains("<envioLoteEventos grupo=\"2\">", envio);
                    Assert.Equal(2, envio.Split(new[] { "<evtAdmissao Id=\"ID1112223330000002" }, StringSplitOptions.None).Length - 1);
                    Assert.Contains("<cpfTrab>52998224725</cpfTrab>", envio);
                    Assert.Equal("_1_ EM PROC.", vlr("select RECIB_ESOCI from SERVI_VINCU where CODIG_VINCU = '" + LegaisDados.Matric[0] + "'"));
                    Assert.Equal("1", vlr("select SITUA_ESOCI from ESOCIAL where CODIG_ESOCI = 1"));

                    // the batch table reaches AssinadorXML whole (its XML keeps the quotes)
                    string arg = argAssinador();
                    Assert.Contains("xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"", arg);
                    Assert.EndsWith("&N", arg);

                    // AssinadorXML signs with the certificate of the user's store and sends to the eSocial stand-in
                    utils.setVlrConfig(Application.StartupPath, "URL_ESOC_ENVIO", "http://localhost:8095/servicos/empregador/enviarloteeventos/WsEnviarLoteEventos.svc");
                    utils.setVlrConfig(Application.StartupPath, "URL_ESOC_CONSULTA", "http://localhost:8095/servicos/empregador/consultarloteeventos/WsConsultarLoteEventos.svc");
                    AssinadorXML.FrmPrincipal ass = new AssinadorXML.FrmPrincipal(arg);
                    using (new Dialogos())
                    {
                        ass.Show();
                        Dialogos.Chama(ass, "bntAssinar_Click", null, EventArgs.Empty);
                    }
                    ((Timer)typeof(AssinadorXML.FrmPrincipal).GetField("timer1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ass)).Enabled = false;
                    ass.Dispose();
                    Assert.Contains("SignatureValue", File.ReadAllText(dir + "\\Cod_1\\Envio-ASSINADO.xml"));
                    Assert.Contains("<cdResposta>201</cdResposta>", File.ReadAllText(dir + "\\Cod_1\\RetornoEnvio.xml"));

                    // Folha reads the returns when the screen opens again: receipts in the bonds and the batch
                    abreTela().Dispose();
                    Assert.StartsWith("1.1.", vlr("select RECIB_ESOCI from SERVI_VINCU where CODIG_VINCU = '" + LegaisDados.Matric[0] + "'"));
                    Assert.StartsWith("1.1.", vlr("select RECIB_ESOCI from SERVI_VINCU where CODIG_VINCU = '" + LegaisDados.Matric[1] + "'"));
                    Assert.Equal("2", vlr("select SITUA_ESOCI from ESOCIAL where CODIG_ESOCI = 1"));
                    Assert.Equal("OK em 02/02", vlr("select RECIB_ESOCI from ESOCIAL where CODIG_ESOCI = 1"));
                }
                finally
                {
                    File.Delete(Path.Combine(Application.StartupPath, "AssinadorXML.exe"));
                    Environment.SetEnvironmentVariable("MONO_PATH", null);
                    infoBD.Conn.Close();
                }
            }
        }

        [Fact]
        public void TabelasDoEmpregador_LoteDoEmpregadorEDasRubricas_IdsMarcadosParaORetorno_NoMaximo50Eventos()
        {
            lock (BaseFirebird.Trava)
            {
                LegaisDados.Abre();
                string dir = Application.StartupPath + "\\Dados\\ESocial\\" + LegaisDados.Cnpj;
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
                string exe = Path.Combine(Application.StartupPath, "AssinadorXML.exe");
                try
                {
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AssinadorXML.exe"), exe, true);
                    Environment.SetEnvironmentVariable("MONO_PATH", AppDomain.CurrentDomain.BaseDirectory);
                    // the employer's row (one event) and the rubrics' row (one event per rubric): "Gerar XML" on each
                    frmESocial frm = abreTela();
                    DataGridView lista = (DataGridView)frm.Controls.Find("listTbl", true)[0];
                    string[] evtos = { "S-1000", "S-1010" };
                    int rubricas = 0;
                    for (int n = 0; n < evtos.Length; n++)
                    {
                        foreach (DataGridViewRow r in lista.Rows)
                            if (r.Cells["CODIGO"].Value.ToString().Equals(evtos[n]) && r.Cells["RETIFICAR"].Value.ToString().Equals(""))
                                lista.CurrentCell = r.Cells["CODIGO"];
                        rubricas = int.Parse(lista.CurrentRow.Cells["PENDENTE"].Value.ToString());
                        using (new Dialogos())
                            Dialogos.Chama(frm, "btnGerarXML_Click", null, EventArgs.Empty);
                        string cod = (n + 1).ToString();
                        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                        doc.Load(dir + "\\Cod_" + cod + "\\Envio.xml");
                        System.Xml.XmlNodeList evts = doc.GetElementsByTagName("evento");
                        Assert.Equal(n == 0 ? 1 : 50, evts.Count);
                        Assert.True(n == 0 || rubricas > 50);
                        foreach (System.Xml.XmlElement e in evts)
                            Assert.Equal(e.GetAttribute("Id"), ((System.Xml.XmlElement)e.FirstChild.FirstChild).GetAttribute("Id"));
                        Assert.Equal(evtos[n] + "1", vlr("select TABEL_ESOCI || SITUA_ESOCI from ESOCIAL where CODIG_ESOCI = " + cod));
                    }
                    // the rubrics tagged with the Ids the return processing reads back from Envio.xml; the rest still pending
                    System.Data.DataTable env = (System.Data.DataTable)Dialogos.Chama(frm, "getTblEnvioLote", "S-1010", dir + "\\Cod_2", "2");
                    Assert.Equal(50, env.Rows.Count);
                    foreach (System.Data.DataRow r in env.Rows)
                        Assert.Equal(r["CODIG_EVENT"].ToString(), vlr("select CODIG_EVENT from TIPO_EVENT_ESOCI where IDENT_ENVIO = '" + r["IDRPM"] + "'"));
                    Assert.Equal((rubricas - 50).ToString(), lista.CurrentRow.Cells["PENDENTE"].Value.ToString());
                    frm.Dispose();
                }
                finally
                {
                    // the signers opened (one a batch: Mono names the process mono, so the check for an open one misses it)
                    foreach (Process p in Process.GetProcesses())
                    {
                        string cmd = "";
                        try { cmd = File.ReadAllText("/proc/" + p.Id + "/cmdline"); } catch { }
                        if (cmd.Contains(exe + "\0")) p.Kill();
                    }
                    File.Delete(exe);
                    Environment.SetEnvironmentVariable("MONO_PATH", null);
                    infoBD.Conn.Close();
                }
            }
        }
    }
}
