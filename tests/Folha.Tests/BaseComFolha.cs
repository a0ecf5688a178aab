using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using FirebirdSql.Data.FirebirdClient;
using Folha.classes;
using Folha.forms;

namespace Folha.Tests
{
    /// <summary>
    /// A base with a computed payroll: made once per test run through the program's new-base path
    /// (atuaBD(0), execTblInic, addRegBasic, as Main on an empty base), then through the program's own classes an institution, a
    /// managing unit, a control unit, a budget unit (secretaria), a section, a bond type (SETOR), a
    /// cargo with its salary, two employees with their bonds and the normal payroll of 04/2014,
    /// processed by frmFolha's Processar button. Abre() gives each test its own copy, connected.
    /// </summary>
    public static class BaseComFolha
    {
        public const string Compet = "042014";
        public const string Cnpj = "11222333000181";
        /// <summary>Bonds (CODIG_VINCU) and salaries of the two employees.</summary>
        public static readonly string[] Matric = { "1001", "1002" };
        public static readonly double[] Salario = { 1500, 3000 };
        /// <summary>Key of the 04/2014 payroll (CODIG_FOLHA).</summary>
        public static int ChavFolha;
        private static string pronta;

        /// <summary>A copy of the ready base, connected to infoBD as the program is after login; returns its path. Call inside lock (BaseFirebird.Trava).</summary>
        public static string Abre()
        {
            // the Brazilian culture on each test's thread (dates, amounts), as the program runs with it
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR");
            if (pronta == null) pronta = monta();
            string path = BaseFirebird.NomeBase();
            File.Copy(pronta, path);
            conecta(path);
            return path;
        }

        private static void conecta(string path)
        {
            // the settings file the program reads beside its exe
            File.WriteAllText(Path.Combine(Application.StartupPath, "configura.xml"), "<configura><config><Banco>FIREBIRD</Banco><MULTI_BANCO>N</MULTI_BANCO>" +
                "<TpServidor>0</TpServidor><namBanco>FOLHA</namBanco><pathBanco>" + path + "</pathBanco><userBanco>" + Funcao.getEncript("SYSDBA") +
                "</userBanco><passBanco>" + Funcao.getEncript("masterkey") + "</passBanco></config></configura>");
            BaseFirebird.Conecta(path);
            infoBD.ObjConexao.NivUsuar = 6;
            if (infoBD.frmPrin == null) infoBD.frmPrin = new frmPrincipal();
            // the main window's lookup caches start empty after a login (an earlier processing filled them from another base)
            infoBD.frmPrin.DSMemor2 = null;
            infoBD.frmPrin.RPMSimpDS = null;
            // the filter FrmPrincipalShown makes
            if (infoBD.frmPrin.AuxFiltAvanc == null) infoBD.frmPrin.AuxFiltAvanc = new auxFiltAvanc();
            frmPrincipal.carrDadInsti("");
            frmPrincipal.carrCpt();
            // the settings FrmPrincipalShown reads after login
            frmPrincipal.OpcEvtProg = utils.getCfgExtra("LCPROGSEP", -1, "2")[0];
            frmPrincipal.MantSalMi = utils.getCfgExtra("MANTALMI", -1, "1").Equals("1");
            frmPrincipal.AddCPC = utils.getCfgExtra("ADD_CPD", -1, "1").Equals("1");
            frmPrincipal.DecMedia = utils.getCfgExtra("13_MEDIA", -1, "2")[0];
            frmPrincipal.DecCtaVcto = utils.getCfgExtra("13_CTAVCTO", -1, "2").Equals("1");
        }

        private static string monta()
        {
            string path = BaseFirebird.NovaBase();
            string tblInic = Path.Combine(Application.StartupPath, "TblIniciais.xml");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TblIniciais.xml"), tblInic, true);
            BaseFirebird.Conecta(path);
            using (new Dialogos())
            {
                string opc = "";
                infoBD.atuaBD(0, new Configuracao().ExecBco);
                infoBD.execTblInic(ref opc);
                frmImporTXT.addRegBasic();
            }
            // the GPS form image, as Main stores it on a new base
            infoBD.gravModel(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "imagens", "ModeloGPS.JPG")), "GPS", true);
            conecta(path);

            Instituicao inst = new Instituicao();
            inst.Chave.Value = "1"; inst.Nome.Value = "PREFEITURA MUNICIPAL DE EXEMPLO"; inst.Cnpj.Value = Cnpj;
            inst.CodMunic.Value = "1501402"; inst.End_estado.Value = "PA";
            inst.inserir();
            frmPrincipal.carrDadInsti("");
            UnidGestor ug = new UnidGestor();
            ug.Chave.Value = "1"; ug.Nome.Value = "PREFEITURA MUNICIPAL"; ug.Cnpj.Value = Cnpj; ug.ChavInsti.Value = "1";
            ug.inserir();
            ContasUG cta = new ContasUG();
            cta.Chave.Value = "1"; cta.ChavUG.Value = "1"; cta.Cnpj.Value = Cnpj; cta.ChavBanco.Value = "1"; cta.Agencia.Value = "1234";
            cta.Conta.Value = "99999"; cta.Convenio.Value = "123456"; cta.Remessa.Value = "0";
            cta.inserir();
            UnidControl uc = new UnidControl();
            uc.Chave.Value = "1"; uc.Nome.Value = "ADMINISTRACAO";
            uc.inserir();
            UnidOrcam uo = new UnidOrcam();
            uo.Chave.Value = "1"; uo.Nome.Value = "SECRETARIA DE ADMINISTRACAO"; uo.UnidGest.Value = "1"; uo.UnidContr.Value = "1"; uo.Situac.Value = "1";
            uo.inserir();
            Secao sec = new Secao();
            sec.Chave.Value = "1"; sec.Nome.Value = "RECURSOS HUMANOS"; sec.Situac.Value = "1";
            sec.inserir();
            Setor set = new Setor();
            set.Chave.Value = "1"; set.Nome.Value = "EFETIVO"; set.SetVinc.Value = "2";
            set.inserir();
            Cargo carg = new Cargo();
            carg.Chave.Value = "1"; carg.Nome.Value = "AGENTE ADMINISTRATIVO"; carg.Salario.Value = "1500,00";
            carg.CarVinc.Value = "999"; carg.SetVinc.Value = "2"; carg.Ativo.Value = "1";
            carg.inserir();
            for (int i = 0; i < 2; i++)
            {
                Servidor serv = new Servidor();
                serv.Chave.Value = (i + 1).ToString(); serv.Nome.Value = i == 0 ? "ANA MARIA SOUZA" : "JOSE CARLOS LIMA";
                serv.Cpf.Value = i == 0 ? "52998224725" : "11144477735"; serv.Nasc_data.Value = "10/05/1980"; serv.Sexo.Value = i == 0 ? "F" : "M";
                serv.Banco.Value = "1"; serv.Agencia.Value = "1234"; serv.Conta.Value = "5678" + i; serv.TipConta.Value = "C";
                serv.inserir();
                ServiVincul vinc = new ServiVincul();
                vinc.CodVincul.Value = Matric[i]; vinc.ChavServi.Value = serv.Chave.Value; vinc.Secretaria.Value = "1"; vinc.Setor.Value = "1";
                vinc.Secao.Value = "1"; vinc.Cargo.Value = "1"; vinc.Funcao.Value = "1"; vinc.Situacao.Value = "1";
                vinc.Admissao.Value = "02/01/2013"; vinc.Posse.Value = "02/01/2013"; vinc.Horista.Value = "2"; vinc.TipPrevid.Value = "1";
                vinc.SalBasPadr.Value = Salario[i].ToString("N2"); vinc.EhVincPrinc.Value = "1"; vinc.SalFamAut.Value = "1";
                vinc.inserir();
            }

            ChavFolha = NovaFolha(new DateTime(2014, 4, 30), "1");
            Processa(ChavFolha);

            infoBD.Conn.Close();
            FbConnection.ClearAllPools();
            return path;
        }

        /// <summary>A FOLHA row as frmCadFolha saves it (open, subtype normal), of the month of data and type tipo (1 normal, 3 13th, 4 vacation, 5 termination); returns its key.</summary>
        public static int NovaFolha(DateTime data, string tipo)
        {
            Folha fol = new Folha();
            fol.Chave.Value = infoBD.getSequencial(fol.Chave, null);
            fol.Compet.Value = data.ToString("MMyyyy"); fol.CompGFIP.Value = fol.Compet.Value; fol.Data.Value = data.ToString("dd/MM/yyyy"); fol.DtPgto.Value = fol.Data.Value;
            fol.Tipo.Value = tipo; fol.SubTipo.Value = "1"; fol.Status.Value = "1"; fol.Titulo.Value = frmCadFolha.getTitFolha(data, tipo);
            fol.EhCompl.Value = "2"; fol.FolVazia.Value = "2"; fol.AverbFol.Value = "2";
            fol.inserir();
            return comum.Funcoes.StrToInt(fol.Chave.Value.ToString());
        }

        /// <summary>frmFolha (Folha > Processamento da folha, or Contracheque direto) shown on a payroll of the list, as a user picks it.</summary>
        public static frmFolha AbreFolha(int chavFolha, bool ctChqDireto = false)
        {
            Folha fol = new Folha();
            fol.Chave.Value = chavFolha;
            fol.setVlrObjChave();
            frmFolha frm = new frmFolha(ctChqDireto);
            Responde(() => { frm.Show(); Application.DoEvents(); });
            ((NumericUpDown)frm.Controls.Find("edtExercicio", true)[0]).Value = comum.Funcoes.StrToDate(fol.Data.Value.ToString()).Year;
            // termination payrolls are listed when "Exibir as folhas de rescisão" is ticked
            ((CheckBox)frm.Controls.Find("chBxExibResc", true)[0]).Checked = fol.Tipo.Value.ToString().Equals("5");
            Dialogos.Chama(frm, "carrListFolha");
            utils.posDGV((DataGridView)frm.Controls.Find("listFolhas", true)[0], "CODIG_FOLHA", chavFolha.ToString());
            Dialogos.Chama(frm, "ListFolhasCellEnter", null, null);
            return frm;
        }

        /// <summary>
        /// Runs acao answering each window it opens as a user would: a question gets Yes (or No when sim
        /// is false), the filter of Processar gets "all", other dialogs OK after preenche fills them.
        /// Returns the texts of the windows. Call it outside a Dialogos.
        /// </summary>
        public static string Responde(Action acao, bool sim = true, Action<Form> preenche = null)
        {
            string msgs = "";
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                        if (f.Modal)
                        {
                            if (preenche != null) preenche(f);
                            if (f is frmFiltVinc && f.DialogResult == DialogResult.None) Dialogos.Chama(f, "BtnOkClick", null, EventArgs.Empty);
                            if (f.GetType().FullName.Contains("CommonDialog"))
                            {
                                if (!Uteis.arquivoPronto(f)) return;
                                // the file dialog: the name it offers, in the current folder
                                foreach (Control c in todos(f))
                                    if (c is ComboBox && Path.HasExtension(c.Text)) c.Text = Path.GetFullPath(Path.GetFileName(c.Text));
                                msgs += f.Text + "\n";
                                foreach (Control c in todos(f))
                                    if (c is Button && (c.Text.Equals("Save") || c.Text.Equals("Open"))) ((Button)c).PerformClick();
                                return;
                            }
                            FieldInfo texto = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                            FieldInfo botoes = f.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance);
                            msgs += (texto != null ? texto.GetValue(f) : f.Text) + "\n";
                            string bt = botoes == null ? "" : botoes.GetValue(f).ToString();
                            f.DialogResult = !bt.StartsWith("YesNo") ? DialogResult.OK : sim ? DialogResult.Yes : DialogResult.No;
                            return;
                        }
                };
                timer.Start();
                acao();
                Application.DoEvents();
            }
            return msgs;
        }

        private static System.Collections.Generic.IEnumerable<Control> todos(Control pai)
        {
            foreach (Control c in pai.Controls)
            {
                yield return c;
                foreach (Control n in todos(c)) yield return n;
            }
        }

        /// <summary>
        /// Processes a payroll as frmFolha's Processar button does (the payroll chosen in the list, the
        /// filter answered with "all"); returns the messages. Call it outside a Dialogos.
        /// </summary>
        public static string Processa(int chavFolha, Action<Form> preenche = null, bool sim = true)
        {
            using (frmFolha frm = AbreFolha(chavFolha))
                return Responde(() =>
                {
                    Dialogos.Chama(frm, "BtnProcessClick", null, EventArgs.Empty);
                    // the workers end in finalizProc, which drops FTblFolha
                    FieldInfo tbl = typeof(frmFolha).GetField("FTblFolha", BindingFlags.NonPublic | BindingFlags.Instance);
                    DateTime limite = DateTime.Now.AddMinutes(2);
                    while (tbl.GetValue(frm) != null && DateTime.Now < limite)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(20);
                    }
                }, sim, preenche);
        }
    }
}
