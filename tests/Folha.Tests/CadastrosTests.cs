using System;
using System.IO;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Folha.forms;
using Xunit;

namespace Folha.Tests
{
    /// <summary>The register screens (menu Cadastro, Arquivo > Usuários), each through its own Novo/Salvar path.</summary>
    public class CadastrosTests
    {
        private static string baseCad;

        /// <summary>A base made once by the program's own new-base path (atuaBD, execTblInic), joined to infoBD,
        /// with the logged-in user of the highest level and the main window the register screens refer to.</summary>
        private static void conecta()
        {
            if (baseCad == null)
            {
                string path = BaseFirebird.NovaBase();
                BaseFirebird.Conecta(path);
                string tblInic = Path.Combine(Application.StartupPath, "TblIniciais.xml");
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TblIniciais.xml"), tblInic, true);
                try
                {
                    using (new Dialogos())
                    {
                        string opc = "";
                        infoBD.atuaBD(0, new Configuracao().ExecBco);
                        infoBD.execTblInic(ref opc);
                    }
                }
                finally { File.Delete(tblInic); }
                baseCad = path;
            }
            else
                BaseFirebird.Conecta(baseCad);
            infoBD.ObjConexao.NivUsuar = 6;
            frmPrincipal.BloqAltUs = false;
            if (infoBD.frmPrin == null)
                infoBD.frmPrin = new frmPrincipal();
        }

        private static string valor(string sql)
        {
            System.Data.DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            return ds.Tables[0].Rows.Count == 0 ? null : ds.Tables[0].Rows[0][0].ToString().Trim();
        }

        private static void texto(Form frm, string nome, string v)
        {
            Control c = frm.Controls.Find(nome, true)[0];
            c.Focus();
            c.Text = v;
        }

        /// <summary>Salvar clicked as a user clicks it: the focus is on the Salvar button.</summary>
        private static void salvar(frmCadastro frm)
        {
            frm.btnSalvar.Focus();
            frm.BtnSalvarClick(frm.btnSalvar, EventArgs.Empty);
        }

        [Fact]
        public void Instituicao_SalvaComOFocoNoBotao_RecusaCnpjInvalido_DadosDaInstituicaoSeguem()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                Empresa.Cnpj = "";
                try
                {
                    using (var dlg = new Dialogos())
                    using (frmInsti frm = new frmInsti(null))
                    {
                        frm.Show();
                        Application.DoEvents();
                        frm.BtnNovoClick(null, null);
                        texto(frm, "edtNome", "PREFEITURA MUNICIPAL DE TESTE");
                        texto(frm, "edtCNPJ", "11222333000182");
                        texto(frm, "edtFone", "7133334444");
                        texto(frm, "edtCodMunic", "2927408");
                        salvar(frm);
                        Assert.Contains("CNPJ inválido", dlg.Mensagens);
                        Assert.Null(valor("select NOMES_INSTI from INSTITUICAO"));

                        texto(frm, "edtCNPJ", "11222333000181");
                        salvar(frm);
                        Assert.Equal("PREFEITURA MUNICIPAL DE TESTE", valor("select NOMES_INSTI from INSTITUICAO where CNPJ_INSTI = '11222333000181'"));
                        Assert.Equal("11222333000181", Empresa.Cnpj);
                    }
                }
                finally { infoBD.Conn.Close(); }
            }
        }

        [Fact]
        public void Unidades_UGEUOComSiglaLotacaoEFundeb_UOSemUGNaoSalva()
        {
            lock (BaseFirebird.Trava)
            {
                conecta();
                try
                {
                    using (var dlg = new Dialogos())
                    {
                        using (frmUnidGestor frm = new frmUnidGestor(null))
                        {
                            frm.Show();
                            Application.DoEvents();
                            frm.BtnNovoClick(null, null);
                            texto(frm, "edtDescricao", "UG DE TESTE");
                            texto(frm, "edtCnpj", "11222333000181");
                            salvar(frm);
                        }
                        string ug = valor("select CODIG_UNGES from UN_GESTORA where DESCR_UNGES = 'UG DE TESTE'");
                        Assert.NotNull(ug);
                        using (frmUnidControl frm = new frmUnidControl(null))
                        {
                            frm.Show();
                            Application.DoEvents();
                            frm.BtnNovoClick(null, null);
                            frm.cpoDescr.Text = "UC DE TESTE";
                            salvar(frm);
                        }
                        using (frmLotacao frm = new frmLotacao(null))
                        {
                            frm.Show();
                            Application.DoEvents();
                            frm.BtnNovoClick(null, null);
                            frm.cpoDescr.Text = "LOTACAO DE TESTE";
                            salvar(frm);
                        }
                        string lot = valor("select CODIG_LOTAC from LOTACAO where DESCR_LOTAC = 'LOTACAO DE TESTE'");
                        using (frmUnidOrcam frm = new frmUnidOrcam(null))
                        {
                            frm.Show();
                            Application.DoEvents();
                            frm.BtnNovoClick(null, null);
                            texto(frm, "edtDescricao", "UO DE TESTE");
                            texto(frm, "edtSigla", "UOT");
                            texto(frm, "edtLotacao", lot);
                            frm.chBxFundeb.Checked = true;
                            salvar(frm);
                            Assert.Contains("'Unid. Gestora' está sem valor", dlg.Mensagens);
                            Assert.Null(valor("select CODIG_SECRE from SECRETARIA where DESCR_SECRE = 'UO DE TESTE'"));
                            texto(frm, "edtUnidGest", ug);
                            texto(frm, "edtUnidContr", valor("select CODIG_CONTR from UNID_CONTROLE where DESCR_CONTR = 'UC DE TESTE'"));
                            salvar(frm);
                        }
                        Assert.Equal("UOT|" + lot + "|1|" + ug, valor("select SIGLA_SECRE || '|' || LOTAC_SECRE || '|' || FUNDE_SECRE || '|' || GESTO_SECRE from SECRETARIA where DESCR_SECRE = 'UO DE TESTE'"));
                    }
                }
                finally { infoBD.Conn.Close(); }
            }
        }
    }
}
