using Folha.classes;
using System;
using System.Windows.Forms;

namespace Folha
{
	public partial class frmPrincipal : Form
	{
        #region Variaveis Globais

        public classes.auxFiltAvanc AuxFiltAvanc;
        //Componentes

        public System.Data.DataSet DSMemor2;             // DataSet - Data Set de Trabalho Principal
        #endregion

        #region Menu
        // Menu superior do formulário com as opções de:
        // - Arquivo
        // - Cadastro
        // - Folha
        // - Procedimentos Complementares
        // - Relatórios
        // - Janelas
        // - Sobre
        //
        // Menu de contexto
        // - menu que será exibido ao pressionar a tecla direita do mouse.
        //
        #region Variaveis dos Menus
        private System.Windows.Forms.ToolStripMenuItem menMargCons;
        private System.Windows.Forms.ToolStripMenuItem menEvAdm;

        private System.Windows.Forms.ToolStripMenuItem menWCFuncBqTmp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripMenuItem menWCTotFunc2;
        private System.Windows.Forms.ToolStripMenuItem menWCTotForn2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem memEnvAverbCF;
        private System.Windows.Forms.ToolStripMenuItem memBloqFornCF;
        private System.Windows.Forms.ToolStripMenuItem menWCFornInat;
        private System.Windows.Forms.ToolStripMenuItem menWCFornAtiv;
        private System.Windows.Forms.ToolStripMenuItem menWCFuncInat;
        private System.Windows.Forms.ToolStripMenuItem menWCFuncAtiv;
        private System.Windows.Forms.ToolStripMenuItem menWCTotFunc;
        private System.Windows.Forms.ToolStripMenuItem menWCTotForn;
        private System.Windows.Forms.ToolStripMenuItem memRelWebCard;
        private System.Windows.Forms.ToolStripMenuItem menModDir;
        private System.Windows.Forms.ToolStripMenuItem menDesbqCtCF;
        private System.Windows.Forms.ToolStripMenuItem menAltFuncCF;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem menBloqCtCF;
        private System.Windows.Forms.ToolStripMenuItem memInFornCF;
        private System.Windows.Forms.ToolStripMenuItem memInFuncCF;
        private System.Windows.Forms.ToolStripMenuItem menCF;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem menDepCta;
        private System.Windows.Forms.ToolStripMenuItem menReqDiv;
        private System.Windows.Forms.ToolStripMenuItem menConfCta;
        private System.Windows.Forms.ToolStripMenuItem menConfPsp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem menEspec;
        private System.Windows.Forms.ToolStripButton btnCedC;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton btnResum;
        private System.Windows.Forms.ToolStripButton btnRecib;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton btnPortar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton btnConven;
        private System.Windows.Forms.ToolStripButton btnSair;
        private System.Windows.Forms.ToolStripButton BtnGfip;
        private System.Windows.Forms.ToolStripButton btnTCM;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton btnFolha;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnFunc;
        private System.Windows.Forms.ToolStripMenuItem menRelRecib;
        private System.Windows.Forms.ToolStripMenuItem menCedulC;
        private System.Windows.Forms.ToolStripMenuItem menDiarPer;
        private System.Windows.Forms.ToolStripMenuItem menDiarFunc;
        private System.Windows.Forms.ToolStripMenuItem menPortViag;
        private System.Windows.Forms.ToolStripMenuItem menRecibGer;
        private System.Windows.Forms.ToolStripMenuItem menRelAniver;
        private System.Windows.Forms.ToolStripMenuItem menRelDemit;
        private System.Windows.Forms.ToolStripMenuItem menRelAdm;
        private System.Windows.Forms.ToolStripMenuItem menRelConven;
        private System.Windows.Forms.ToolStripMenuItem menRelSetor;
        private System.Windows.Forms.ToolStripMenuItem menRelUO;
        private System.Windows.Forms.ToolStripMenuItem menRelUG;
        private System.Windows.Forms.ToolStripMenuItem menRelUC;
        private System.Windows.Forms.ToolStripMenuItem menRelVinc;
        private System.Windows.Forms.ToolStripMenuItem menRelTpEvto;
        private System.Windows.Forms.ToolStripMenuItem menRelCarg;
        private System.Windows.Forms.ToolStripMenuItem menRelFuncCarg;
        private System.Windows.Forms.ToolStripMenuItem menTermVale;
        private System.Windows.Forms.ToolStripMenuItem menTermSalFam;
        private System.Windows.Forms.ToolStripMenuItem popModelo;
        private System.Windows.Forms.ToolStripMenuItem popConfig;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menSalFamINSS;
        private System.Windows.Forms.ToolStripMenuItem menSalFamIPM;
        private System.Windows.Forms.ToolStripMenuItem salárioMínimoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menIPM;
        private System.Windows.Forms.Panel panPrinc;
        private System.Windows.Forms.ToolStripMenuItem memFinFunc;
        private System.Windows.Forms.ToolStripMenuItem menResFolPer;
        private System.Windows.Forms.ToolStripMenuItem menDivers;
        private System.Windows.Forms.ToolStripMenuItem menConveniad;
        private System.Windows.Forms.ToolStripMenuItem menRelAfast;
        private System.Windows.Forms.ToolStripMenuItem menAfasPerApp;
        private System.Windows.Forms.ToolStripMenuItem menAfasPerIni;
        private System.Windows.Forms.Label LblMenu;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStripMenuItem resumoPorNívelEouCargoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menCadastro;
        private System.Windows.Forms.ToolStripMenuItem menFolha;
        private System.Windows.Forms.ToolStripMenuItem menUtilit;
        private System.Windows.Forms.ToolStripMenuItem menAdm;
        private System.Windows.Forms.ToolStripMenuItem menProcFol;
        private System.Windows.Forms.ToolStripMenuItem menVales;
        private System.Windows.Forms.ToolStripMenuItem menMeioMag;
        private System.Windows.Forms.ToolStripMenuItem menGFip;
        private System.Windows.Forms.ToolStripMenuItem menRais;
        private System.Windows.Forms.ToolStripMenuItem menDirf;
        private System.Windows.Forms.ToolStripMenuItem menSicov;
        private System.Windows.Forms.ToolStripMenuItem menTCM;
        private System.Windows.Forms.ToolStripMenuItem menConven;
        private System.Windows.Forms.ToolStripMenuItem menPasep;
        private System.Windows.Forms.ToolStripMenuItem remPspRem;
        private System.Windows.Forms.ToolStripMenuItem remPspRet;
        private System.Windows.Forms.ToolStripMenuItem menBB;
        private System.Windows.Forms.ToolStripMenuItem remAbertCont;
        private System.Windows.Forms.ToolStripMenuItem remAbCtRem;
        private System.Windows.Forms.ToolStripMenuItem remAbCtRet;
        private System.Windows.Forms.ToolStripMenuItem menCalculad;
        private System.Windows.Forms.ToolStripMenuItem menFuncionar;
        private System.Windows.Forms.ToolStripMenuItem menFavorec;
        private System.Windows.Forms.ToolStripMenuItem menHistoric;
        private System.Windows.Forms.ToolStripMenuItem menSair;
        private System.Windows.Forms.ToolStripMenuItem menINSS;
        private System.Windows.Forms.ToolStripMenuItem menIRRF;
        private System.Windows.Forms.ToolStripMenuItem menUO;
        private System.Windows.Forms.ToolStripMenuItem menUsuar;
		private System.Windows.Forms.ToolStripMenuItem menTabProg;
		private System.Windows.Forms.ToolStripMenuItem menTipAval;
		private System.Windows.Forms.ToolStripMenuItem menCargo;
		private System.Windows.Forms.ToolStripMenuItem menSitFunc;
		private System.Windows.Forms.ToolStripMenuItem menSecao;
		private System.Windows.Forms.ToolStripMenuItem menAliqu;
		private System.Windows.Forms.ToolStripMenuItem menInstituicao;
		private System.Windows.Forms.ToolStripMenuItem menUC;
        private System.Windows.Forms.ToolStripMenuItem menUG;
        private System.Windows.Forms.ToolStripMenuItem menTipEventRaiz;
        private System.Windows.Forms.ToolStripMenuItem menBasMalDir;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem relaçãoDeFuncionáriosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relaçãoDeFuncionárioscamposConfiguráveisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resumoPorCompetênciaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem conferênciasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contábeisFinanceiroToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cadastraisToolStripMenuItem;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ToolStripMenuItem rescisãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem menSobre;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripStatusLabel stPainel2;
        private System.Windows.Forms.ToolStripStatusLabel stPanel1;
        private System.Windows.Forms.ToolStripMenuItem sobreToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripMenuItem relatóriosToolStripMenuItem;
        public System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem cancelarCartãoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menBuscArqDeb;
        private System.Windows.Forms.ToolStripMenuItem menTrocSen;
        private System.Windows.Forms.ToolStripMenuItem menCartConsig;
        private System.Windows.Forms.ToolStripMenuItem menMalDirCedC;
        public System.Windows.Forms.ToolStripMenuItem menFinanc;
        private System.Windows.Forms.ToolStripMenuItem menConsHorExtr;
        private System.Windows.Forms.ToolStripMenuItem menConvCred;
        private System.Windows.Forms.ToolStripMenuItem importarDoAplicativoDeDiáriasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menGerarDiaria;
        private System.Windows.Forms.ToolStripMenuItem menAttTblAux;
        private System.Windows.Forms.ToolStripMenuItem menExpTblAux;
        private System.Windows.Forms.ToolStripMenuItem menUserFaltas;
        private System.Windows.Forms.ToolStripMenuItem menConsQtde;
        private System.Windows.Forms.ToolStripMenuItem popMigrarFolDelphi;
        private System.Windows.Forms.ToolStripMenuItem menImpRecTXT;
        private System.Windows.Forms.ToolStripMenuItem menGerRecib;
        private System.Windows.Forms.ToolStripMenuItem menRelAtesPer;
        private System.Windows.Forms.ToolStripMenuItem consHEFunc;
        private System.Windows.Forms.ToolStripMenuItem consHESecr;
        private System.Windows.Forms.ToolStripMenuItem consHESetor;
        private System.Windows.Forms.ToolStripMenuItem menImpPortTxt;
        private System.Windows.Forms.ToolStripMenuItem menAnivRel;
        private System.Windows.Forms.ToolStripMenuItem menAnivArq;
        private System.Windows.Forms.ToolStripMenuItem menBkpPeriod;
        private System.Windows.Forms.ToolStripMenuItem menAuxManad;
        private System.Windows.Forms.ToolStripMenuItem menEXECSQLDir;
        private System.Windows.Forms.ToolStripMenuItem tabelaDeIncidênciasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relaçãoDeRescisõesPorPeríodoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem funcionáriosComEventoFixoporEventoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem boletosNFsEletrônicaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relaçãoCompletaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relaçãoDeNãoAverbadosNaÚltimaFolhaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem margemBanparáToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem arquivoCadastroMargemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem arquivoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importacaoCadastralDeArquivoTextoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ajustarOCódigoDaCompetênciaToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripMenuItem importarSoftwareFolliToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripMenuItem estruturaDeFechamentoDoCadastroToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menAlterBases;
        private System.Windows.Forms.ToolStripMenuItem importarFolhaAssessorPúblicoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modelosPersonalizadosDeMalaDiretaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gerarArquivoEmHtmlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gerarParaModeloPersonalizadoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem compararValoresDeDuasFolhasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem filtroSimplificadoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem filtroCompletoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contraChequeDiretoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem penalidadesToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuSolfDiarias;
        private System.Windows.Forms.ToolStripMenuItem cadastroToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem portariaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem utilitáriosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calculadoraToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem atualizarCadastroDeFuncionáriosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem relatóriosToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem menEnvCtChqServ;
        private System.Windows.Forms.ToolStripMenuItem enviarAsPortariasAoServidorWEBToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importarDoMóduloWebToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resumoDeDiáriasPorPeríToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem relaçãoPortalDaTransparênciaEmHtmlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem controlesExtrasToolStripMenuItem;
		private System.Windows.Forms.Button button8;
        private System.Windows.Forms.ToolStripMenuItem popPortServ;
        private System.Windows.Forms.ToolStripMenuItem atualizarDadosCadastraisDosServidoresToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manutençãoDeMensagensToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem envioDaCédulaCToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem popAjusTablesSpace;
        private System.Windows.Forms.ToolStripMenuItem impSVExcelPadrao;
        private System.Windows.Forms.ToolStripMenuItem unifCPFs;
        private System.Windows.Forms.ToolStripMenuItem exportarDadosParaOSistemaDeDiáriasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menExpDadCadast;
        private System.Windows.Forms.ToolStripMenuItem cadastroDeSetoresEmitentesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem onLineViaWEBToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem atravésDeArquivoExcelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem compararDadosDeUmServidorToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem níveisFaixasSalariaisToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem validarAssinaturaDigitalDeContratoTemporárioToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem usuáriosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menGeraGfip;
        private System.Windows.Forms.ToolStripMenuItem comparaçãoEntreFolhaEProgramaSefipToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listarTodosOsCadastrosComNITToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem boletosNFsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reciboDePagamentoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem favorecidosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem instituiçõesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unidadesOrçamentáriasToolStripMenuItem;
        private ToolStripMenuItem expExercExcel;
        private ToolStripMenuItem resAnuUOExcel;
        private ToolStripMenuItem menArqTCU;
        private ToolStripMenuItem menEcontas;
        private ToolStripMenuItem TCM_FmtTCU;
        private ToolStripMenuItem TCM_PlanContrat;
        private ToolStripMenuItem menConsPerson;
        private ToolStripMenuItem popMargConsig;
        private ToolStripMenuItem popMargMensal;
        private ToolStripMenuItem popUserMargem;
        private ToolStripMenuItem popConvMargem;
        private ToolStripMenuItem menExcProcDiar;
        private ToolStripMenuItem menCargFilt;
        private ToolStripMenuItem porHtmlPortal;
        private ToolStripMenuItem PopHtmlCtChq;
        private ToolStripMenuItem PopHtmlValCtChq;
        private ToolStripMenuItem PopHtmlPortTransp;
        private ToolStripMenuItem menExcScriptWC;
        private ToolStripMenuItem popEnvLogCtChq;
        private Label lblModDisp;
        private ToolStripMenuItem popRemArqPortal;
        private ToolStripMenuItem popRemCedC;
        private ToolStripMenuItem popRemPorTrans;
        private ToolStripMenuItem popRemCtChq;
        private ToolStripMenuItem menSiopeMunic;
        private ToolStripMenuItem menImpEscolSiope;
        private ToolStripMenuItem menGerarCSVSiope;
        private ToolStripMenuItem menAjudaSiope;
        private ToolStripMenuItem menAjusSiopeLista;
        private ToolStripMenuItem menSiopListCarg;
        private ToolStripMenuItem menSiopListUO;
        private ToolStripMenuItem menSiopListSecao;
        private ToolStripButton btnConsCpoConf;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripMenuItem menRelPortal;
        private ToolStripMenuItem menDiarPortal;
        private ToolStripMenuItem menConsLog;
        private ToolStripMenuItem popEnvSenhaEmail;
        private ToolStripMenuItem popEnvSenhIndiv;
        private ToolStripMenuItem popEnvSenhMassa;
        private ToolStripMenuItem popEnvSenhManual;
        private ToolStripMenuItem menImpNFe;
        private Label lblRiscDeBloq;
        private ToolStripMenuItem menExpFoto;
        private ToolStripMenuItem menBxVersaoNova;
        private ToolStripMenuItem popConvContr;
        private ToolStripMenuItem menTblEsocial;
        private PictureBox logoESocial;
        private ToolStripMenuItem gerarPDFDasPortariasPorPeríodoToolStripMenuItem;
        private ToolStripMenuItem menSecretaria;
        private ToolStripMenuItem remPasepInval;
        private ToolStripMenuItem TCM_IntegSIAP;
        private ToolStripMenuItem TCM_Siap_Contratados;
        private PictureBox logoSIAP;
        private ToolStripMenuItem menImpCert;
        private ToolStripMenuItem menPerfilServ;
        private ToolStripMenuItem arquivoFeiraDoLivroToolStripMenuItem;
        private ToolStripMenuItem menEvent_RPMCg;
        private ToolStripMenuItem resAnuEvtExcel;
        private ToolStripMenuItem menTcmRes022015;
        private ToolStripMenuItem menAjustFantPort;
        private ToolStripMenuItem menTestFTPsAlgor;
        private ToolStripMenuItem menFiltSiope;
        private ToolStripMenuItem resAnuFuncEvt;
        private ToolStripMenuItem menEvtAfast;
        private ToolStripMenuItem resGeralUO;
        public ToolStripMenuItem escalaDeFériasToolStripMenuItem;
        public ToolStripMenuItem menFuncEsp;
        public ToolStripMenuItem atestadosToolStripMenuItem;
        public ToolStripMenuItem penalidadesToolStripMenuItem1;
        public ToolStripMenuItem capacitaçõesQualificaçõesToolStripMenuItem;
        public ToolStripMenuItem digitalizaçãoDeDocumentosToolStripMenuItem;
        public ToolStripMenuItem menFuncAval;
        public ToolStripMenuItem menCat;
        private ToolStripMenuItem menMonitSaudServid;
        private ToolStripMenuItem menAgentNociv;
        public ToolStripMenuItem menTipEvent;
        private ToolStripMenuItem menModTrab;
        public ToolStripMenuItem menFuncModTrab;
        #endregion

        #endregion
        // Menu superior do formulário com as opções de:
        // - Arquivo
        // - Cadastro
        // - Folha
        // - Procedimentos Complementares
        // - Relatórios
        // - Janelas
        // - Sobre
        //
        #region Métodos do Sistema
        private static void exibMensBib(string pathAtual)
        {
            if (global::Folha.classes.Empresa.CnpjPrinc == null) carrDadInsti("", null);
            if (global::Folha.classes.Empresa.CnpjPrinc != null)
                if (global::Folha.classes.Empresa.CnpjPrinc.Equals("04302816000120"))
                    return;
            int numReg, maxReg, indP;
            string texto, cap;
            string baseMens = "";
            cap = "";

            System.Random rndia;

            rndia = new Random();
            numReg = rndia.Next(2) + 1;
            Mensagem obj = new Mensagem();
            obj.Chave.Value = numReg;
            if (numReg == 1)
                maxReg = 24073;
            else
                maxReg = 8219;

            numReg = rndia.Next(maxReg) + 1;
            rndia = null;

            if (obj.setVlrObjChave())
            {
                if (global::Folha.classes.infoBD.Banco == Componentes.SYRELIN.Bases.Conexao.Banco.Oracle) obj.Texto.CodBinario = comum.Funcoes.StrToByteArr(comum.Funcoes.getUnZIP2(comum.Funcoes.ByteArrToStr(obj.Texto.CodBinario)));

                System.IO.MemoryStream obStream = new System.IO.MemoryStream(obj.Texto.CodBinario);
                System.IO.StreamReader obReader = new System.IO.StreamReader(obStream, System.Text.Encoding.Default);
                texto = obReader.ReadLine();
                while ((texto != null) && (!texto.Trim().Equals("")))
                {
                    baseMens = texto;
                    if (texto[0].ToString().Equals("»"))
                    {
                        cap = texto.Substring(1);
                        indP = cap.IndexOf("[");
                        cap = cap.Substring(0, indP - 1) + " " + Componentes.SYRELIN.Bases.Funcao.soNumero(cap.Substring(indP));
                    }

                    numReg--;
                    if (numReg == 0)
                    {
                        if (texto[0].ToString().Equals("»")) baseMens = obReader.ReadLine();
                        break;
                    }

                    texto = obReader.ReadLine();
                }

                obReader.Close();
                obReader = null;

                int re2 = baseMens.IndexOf(" ");
                cap = cap + ":" + (baseMens.Substring(0, re2));
                baseMens = baseMens.Substring(re2 + 1);

                forms.frmExibMens frmExib = new forms.frmExibMens(baseMens + "\n\n" + cap);
                frmExib.ShowDialog();
                frmExib.Dispose();
            }
            else
            {
                if (!System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + @"\Dados\conf1.dat"))
                    MessageBox.Show("Arquivo com mensagens inexistente!!!", "Sistemas Exemplo", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                else
                {
                    classes.infoBD.gravMensBiblica();
                }
            }
        }
        private static void corrigAtt(string arqDLL, string arqDLLAtt)
        {
            try
            {
                if (!System.IO.File.Exists(arqDLL))
                    if (System.IO.File.Exists(arqDLLAtt)) System.IO.File.Move(arqDLLAtt, arqDLL);
            }
            catch { }
        }

        // - Verifica se existem versões diferentes para atualizar a versão do BD e atualizar atualizador
        private static bool versDif()
        {
            bool verif = false;
            Configuracao obj = new Configuracao();
            obj.Chave.Value = 1;

            if (obj.setVlrObjChave())
            {
                int verEXE = comum.Funcoes.StrToInt(Componentes.SYRELIN.Bases.Funcao.soNumero(classes.infoBD.getVersao()));
                int nVerExe;
                int.TryParse(Componentes.SYRELIN.Bases.Funcao.soNumero(obj.VersEXE.Value.ToString()), out nVerExe);
                int nVerBD;
                int.TryParse(Componentes.SYRELIN.Bases.Funcao.soNumero(obj.VersBD.Value.ToString()), out nVerBD);

                if (nVerExe > verEXE)
                {
                    System.Data.DataSet tabelAux;
                    Atualiza objAt;

                    tabelAux = classes.infoBD.ObjConexao.getDataSet(@"select * from ATUALIZA where ARQUI_ATUAL like '%NEW.%'", ref classes.infoBD.Conn);
                    string p = System.Windows.Forms.Application.StartupPath;
                    string pastaBase = System.IO.Path.GetFullPath(p).TrimEnd('\\') + @"\";

                    foreach (System.Data.DataRow dr in tabelAux.Tables[0].Rows)
                    {
                        string arqDest = System.IO.Path.GetFullPath(p + @"\" + dr["ARQUI_ATUAL"].ToString());
                        if (!arqDest.StartsWith(pastaBase, StringComparison.OrdinalIgnoreCase))
                            continue;

                        objAt = new Atualiza();
                        objAt.Nome.Value = dr["ARQUI_ATUAL"].ToString();
                        objAt.setVlrObjChave();

                        if (!verif) verif = true;
                        System.IO.FileStream fs = new System.IO.FileStream(arqDest, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                        fs.Write(objAt.ArqBinar.CodBinario, 0, objAt.ArqBinar.CodBinario.Length);
                        fs.Close();
                    }

                    objAt = null;
                    tabelAux = null;
                }

                if (verEXE > nVerBD)
                {
                    classes.utils.finalParada();

                    if (classes.infoBD.atuaBD(nVerBD, obj.ExecBco))
                    {
                        obj.VersBD.Value = classes.infoBD.getVersao();
                        obj.alterar();
                    }
                }
            }
            
            obj = null;
            return verif;
        }
        #endregion
    }
}
