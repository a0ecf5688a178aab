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
        private ToolStripMenuItem menArquivo;
        private ToolStripMenuItem menProcCompl;
        private ToolStripMenuItem menJanelas;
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
        #region Código do designer
        /// <summary>
        /// Cria os menus, a barra de ferramentas, o painel e a barra de status da janela principal e liga os eventos.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuSolfDiarias = new System.Windows.Forms.MenuStrip();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menArquivo = new System.Windows.Forms.ToolStripMenuItem();
            this.menCadastro = new System.Windows.Forms.ToolStripMenuItem();
            this.menFolha = new System.Windows.Forms.ToolStripMenuItem();
            this.menProcCompl = new System.Windows.Forms.ToolStripMenuItem();
            this.relatóriosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menJanelas = new System.Windows.Forms.ToolStripMenuItem();
            this.menSobre = new System.Windows.Forms.ToolStripMenuItem();
            this.menAlterBases = new System.Windows.Forms.ToolStripMenuItem();
            this.menTrocSen = new System.Windows.Forms.ToolStripMenuItem();
            this.menUsuar = new System.Windows.Forms.ToolStripMenuItem();
            this.usuáriosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menConsLog = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menAdm = new System.Windows.Forms.ToolStripMenuItem();
            this.menBkpPeriod = new System.Windows.Forms.ToolStripMenuItem();
            this.menAttTblAux = new System.Windows.Forms.ToolStripMenuItem();
            this.menExpTblAux = new System.Windows.Forms.ToolStripMenuItem();
            this.menBxVersaoNova = new System.Windows.Forms.ToolStripMenuItem();
            this.menImpCert = new System.Windows.Forms.ToolStripMenuItem();
            this.menTestFTPsAlgor = new System.Windows.Forms.ToolStripMenuItem();
            this.estruturaDeFechamentoDoCadastroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menEXECSQLDir = new System.Windows.Forms.ToolStripMenuItem();
            this.onLineViaWEBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.atravésDeArquivoExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.validarAssinaturaDigitalDeContratoTemporárioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unifCPFs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menSair = new System.Windows.Forms.ToolStripMenuItem();
            this.menFuncionar = new System.Windows.Forms.ToolStripMenuItem();
            this.controlesExtrasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.escalaDeFériasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menFuncEsp = new System.Windows.Forms.ToolStripMenuItem();
            this.atestadosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.penalidadesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.capacitaçõesQualificaçõesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.digitalizaçãoDeDocumentosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menFuncAval = new System.Windows.Forms.ToolStripMenuItem();
            this.menCat = new System.Windows.Forms.ToolStripMenuItem();
            this.menMonitSaudServid = new System.Windows.Forms.ToolStripMenuItem();
            this.menAgentNociv = new System.Windows.Forms.ToolStripMenuItem();
            this.menFuncModTrab = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.instituiçõesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menInstituicao = new System.Windows.Forms.ToolStripMenuItem();
            this.menUG = new System.Windows.Forms.ToolStripMenuItem();
            this.menUC = new System.Windows.Forms.ToolStripMenuItem();
            this.unidadesOrçamentáriasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menUO = new System.Windows.Forms.ToolStripMenuItem();
            this.menSecretaria = new System.Windows.Forms.ToolStripMenuItem();
            this.menCargo = new System.Windows.Forms.ToolStripMenuItem();
            this.níveisFaixasSalariaisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menTabProg = new System.Windows.Forms.ToolStripMenuItem();
            this.menSitFunc = new System.Windows.Forms.ToolStripMenuItem();
            this.menSecao = new System.Windows.Forms.ToolStripMenuItem();
            this.menEspec = new System.Windows.Forms.ToolStripMenuItem();
            this.menTipAval = new System.Windows.Forms.ToolStripMenuItem();
            this.menModTrab = new System.Windows.Forms.ToolStripMenuItem();
            this.penalidadesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menTipEventRaiz = new System.Windows.Forms.ToolStripMenuItem();
            this.menTipEvent = new System.Windows.Forms.ToolStripMenuItem();
            this.menEvent_RPMCg = new System.Windows.Forms.ToolStripMenuItem();
            this.menEvtAfast = new System.Windows.Forms.ToolStripMenuItem();
            this.menAliqu = new System.Windows.Forms.ToolStripMenuItem();
            this.menINSS = new System.Windows.Forms.ToolStripMenuItem();
            this.menIRRF = new System.Windows.Forms.ToolStripMenuItem();
            this.menIPM = new System.Windows.Forms.ToolStripMenuItem();
            this.menSalFamINSS = new System.Windows.Forms.ToolStripMenuItem();
            this.menSalFamIPM = new System.Windows.Forms.ToolStripMenuItem();
            this.salárioMínimoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.favorecidosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menFavorec = new System.Windows.Forms.ToolStripMenuItem();
            this.menHistoric = new System.Windows.Forms.ToolStripMenuItem();
            this.menConven = new System.Windows.Forms.ToolStripMenuItem();
            this.menConvCred = new System.Windows.Forms.ToolStripMenuItem();
            this.menProcFol = new System.Windows.Forms.ToolStripMenuItem();
            this.contraChequeDiretoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rescisãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resumoPorCompetênciaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.compararValoresDeDuasFolhasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menMargCons = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.menRecibGer = new System.Windows.Forms.ToolStripMenuItem();
            this.menGerRecib = new System.Windows.Forms.ToolStripMenuItem();
            this.menImpRecTXT = new System.Windows.Forms.ToolStripMenuItem();
            this.reciboDePagamentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menGerarDiaria = new System.Windows.Forms.ToolStripMenuItem();
            this.menPortViag = new System.Windows.Forms.ToolStripMenuItem();
            this.cadastroDeSetoresEmitentesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importarDoAplicativoDeDiáriasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menImpPortTxt = new System.Windows.Forms.ToolStripMenuItem();
            this.gerarPDFDasPortariasPorPeríodoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menMeioMag = new System.Windows.Forms.ToolStripMenuItem();
            this.menGFip = new System.Windows.Forms.ToolStripMenuItem();
            this.menGeraGfip = new System.Windows.Forms.ToolStripMenuItem();
            this.comparaçãoEntreFolhaEProgramaSefipToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listarTodosOsCadastrosComNITToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menRais = new System.Windows.Forms.ToolStripMenuItem();
            this.menDirf = new System.Windows.Forms.ToolStripMenuItem();
            this.menCedulC = new System.Windows.Forms.ToolStripMenuItem();
            this.menAuxManad = new System.Windows.Forms.ToolStripMenuItem();
            this.menTCM = new System.Windows.Forms.ToolStripMenuItem();
            this.menEcontas = new System.Windows.Forms.ToolStripMenuItem();
            this.TCM_FmtTCU = new System.Windows.Forms.ToolStripMenuItem();
            this.menArqTCU = new System.Windows.Forms.ToolStripMenuItem();
            this.expExercExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.resAnuUOExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.resAnuEvtExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.resAnuFuncEvt = new System.Windows.Forms.ToolStripMenuItem();
            this.resGeralUO = new System.Windows.Forms.ToolStripMenuItem();
            this.TCM_IntegSIAP = new System.Windows.Forms.ToolStripMenuItem();
            this.TCM_Siap_Contratados = new System.Windows.Forms.ToolStripMenuItem();
            this.TCM_PlanContrat = new System.Windows.Forms.ToolStripMenuItem();
            this.menTcmRes022015 = new System.Windows.Forms.ToolStripMenuItem();
            this.menSiopeMunic = new System.Windows.Forms.ToolStripMenuItem();
            this.menImpEscolSiope = new System.Windows.Forms.ToolStripMenuItem();
            this.menFiltSiope = new System.Windows.Forms.ToolStripMenuItem();
            this.menAjusSiopeLista = new System.Windows.Forms.ToolStripMenuItem();
            this.menSiopListCarg = new System.Windows.Forms.ToolStripMenuItem();
            this.menSiopListUO = new System.Windows.Forms.ToolStripMenuItem();
            this.menSiopListSecao = new System.Windows.Forms.ToolStripMenuItem();
            this.menGerarCSVSiope = new System.Windows.Forms.ToolStripMenuItem();
            this.menAjudaSiope = new System.Windows.Forms.ToolStripMenuItem();
            this.menPasep = new System.Windows.Forms.ToolStripMenuItem();
            this.menConfPsp = new System.Windows.Forms.ToolStripMenuItem();
            this.remPspRem = new System.Windows.Forms.ToolStripMenuItem();
            this.remPspRet = new System.Windows.Forms.ToolStripMenuItem();
            this.remPasepInval = new System.Windows.Forms.ToolStripMenuItem();
            this.menBB = new System.Windows.Forms.ToolStripMenuItem();
            this.remAbertCont = new System.Windows.Forms.ToolStripMenuItem();
            this.menConfCta = new System.Windows.Forms.ToolStripMenuItem();
            this.remAbCtRem = new System.Windows.Forms.ToolStripMenuItem();
            this.remAbCtRet = new System.Windows.Forms.ToolStripMenuItem();
            this.margemBanparáToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.arquivoCadastroMargemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.arquivoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.arquivoFeiraDoLivroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menSicov = new System.Windows.Forms.ToolStripMenuItem();
            this.menUtilit = new System.Windows.Forms.ToolStripMenuItem();
            this.importacaoCadastralDeArquivoTextoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importarSoftwareFolliToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importarFolhaAssessorPúblicoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.impSVExcelPadrao = new System.Windows.Forms.ToolStripMenuItem();
            this.menExpDadCadast = new System.Windows.Forms.ToolStripMenuItem();
            this.menExpFoto = new System.Windows.Forms.ToolStripMenuItem();
            this.compararDadosDeUmServidorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menBasMalDir = new System.Windows.Forms.ToolStripMenuItem();
            this.menModDir = new System.Windows.Forms.ToolStripMenuItem();
            this.menMalDirCedC = new System.Windows.Forms.ToolStripMenuItem();
            this.gerarArquivoEmHtmlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gerarParaModeloPersonalizadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menCF = new System.Windows.Forms.ToolStripMenuItem();
            this.memInFuncCF = new System.Windows.Forms.ToolStripMenuItem();
            this.menAltFuncCF = new System.Windows.Forms.ToolStripMenuItem();
            this.memInFornCF = new System.Windows.Forms.ToolStripMenuItem();
            this.memBloqFornCF = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.menBloqCtCF = new System.Windows.Forms.ToolStripMenuItem();
            this.menDesbqCtCF = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelarCartãoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.memEnvAverbCF = new System.Windows.Forms.ToolStripMenuItem();
            this.menBuscArqDeb = new System.Windows.Forms.ToolStripMenuItem();
            this.menExcProcDiar = new System.Windows.Forms.ToolStripMenuItem();
            this.menExcScriptWC = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.memRelWebCard = new System.Windows.Forms.ToolStripMenuItem();
            this.menWCTotForn = new System.Windows.Forms.ToolStripMenuItem();
            this.menWCTotForn2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.menWCTotFunc = new System.Windows.Forms.ToolStripMenuItem();
            this.menWCTotFunc2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.menWCFuncAtiv = new System.Windows.Forms.ToolStripMenuItem();
            this.menWCFuncInat = new System.Windows.Forms.ToolStripMenuItem();
            this.menWCFuncBqTmp = new System.Windows.Forms.ToolStripMenuItem();
            this.menWCFornAtiv = new System.Windows.Forms.ToolStripMenuItem();
            this.menWCFornInat = new System.Windows.Forms.ToolStripMenuItem();
            this.menCartConsig = new System.Windows.Forms.ToolStripMenuItem();
            this.menConveniad = new System.Windows.Forms.ToolStripMenuItem();
            this.boletosNFsEletrônicaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.boletosNFsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menImpNFe = new System.Windows.Forms.ToolStripMenuItem();
            this.menTblEsocial = new System.Windows.Forms.ToolStripMenuItem();
            this.cadastraisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relaçãoDeFuncionáriosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relaçãoDeFuncionárioscamposConfiguráveisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filtroSimplificadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filtroCompletoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menRelFuncCarg = new System.Windows.Forms.ToolStripMenuItem();
            this.menCargFilt = new System.Windows.Forms.ToolStripMenuItem();
            this.menPerfilServ = new System.Windows.Forms.ToolStripMenuItem();
            this.menRelCarg = new System.Windows.Forms.ToolStripMenuItem();
            this.menRelTpEvto = new System.Windows.Forms.ToolStripMenuItem();
            this.tabelaDeIncidênciasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menRelVinc = new System.Windows.Forms.ToolStripMenuItem();
            this.menRelUC = new System.Windows.Forms.ToolStripMenuItem();
            this.menRelUG = new System.Windows.Forms.ToolStripMenuItem();
            this.menRelUO = new System.Windows.Forms.ToolStripMenuItem();
            this.menRelSetor = new System.Windows.Forms.ToolStripMenuItem();
            this.menRelConven = new System.Windows.Forms.ToolStripMenuItem();
            this.menRelAdm = new System.Windows.Forms.ToolStripMenuItem();
            this.menRelDemit = new System.Windows.Forms.ToolStripMenuItem();
            this.menEvAdm = new System.Windows.Forms.ToolStripMenuItem();
            this.menRelAniver = new System.Windows.Forms.ToolStripMenuItem();
            this.menAnivRel = new System.Windows.Forms.ToolStripMenuItem();
            this.menAnivArq = new System.Windows.Forms.ToolStripMenuItem();
            this.conferênciasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menRelAfast = new System.Windows.Forms.ToolStripMenuItem();
            this.menAfasPerApp = new System.Windows.Forms.ToolStripMenuItem();
            this.menAfasPerIni = new System.Windows.Forms.ToolStripMenuItem();
            this.menUserFaltas = new System.Windows.Forms.ToolStripMenuItem();
            this.menRelAtesPer = new System.Windows.Forms.ToolStripMenuItem();
            this.menConsHorExtr = new System.Windows.Forms.ToolStripMenuItem();
            this.consHEFunc = new System.Windows.Forms.ToolStripMenuItem();
            this.consHESecr = new System.Windows.Forms.ToolStripMenuItem();
            this.consHESetor = new System.Windows.Forms.ToolStripMenuItem();
            this.relaçãoDeRescisõesPorPeríodoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.funcionáriosComEventoFixoporEventoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relaçãoCompletaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relaçãoDeNãoAverbadosNaÚltimaFolhaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contábeisFinanceiroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menResFolPer = new System.Windows.Forms.ToolStripMenuItem();
            this.resumoPorNívelEouCargoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.memFinFunc = new System.Windows.Forms.ToolStripMenuItem();
            this.menRelRecib = new System.Windows.Forms.ToolStripMenuItem();
            this.menDiarFunc = new System.Windows.Forms.ToolStripMenuItem();
            this.menDiarPer = new System.Windows.Forms.ToolStripMenuItem();
            this.menDivers = new System.Windows.Forms.ToolStripMenuItem();
            this.menVales = new System.Windows.Forms.ToolStripMenuItem();
            this.menTermVale = new System.Windows.Forms.ToolStripMenuItem();
            this.menTermSalFam = new System.Windows.Forms.ToolStripMenuItem();
            this.menReqDiv = new System.Windows.Forms.ToolStripMenuItem();
            this.menDepCta = new System.Windows.Forms.ToolStripMenuItem();
            this.relaçãoPortalDaTransparênciaEmHtmlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menRelPortal = new System.Windows.Forms.ToolStripMenuItem();
            this.menDiarPortal = new System.Windows.Forms.ToolStripMenuItem();
            this.menAjustFantPort = new System.Windows.Forms.ToolStripMenuItem();
            this.menFinanc = new System.Windows.Forms.ToolStripMenuItem();
            this.menConsQtde = new System.Windows.Forms.ToolStripMenuItem();
            this.menConsPerson = new System.Windows.Forms.ToolStripMenuItem();
            this.menCalculad = new System.Windows.Forms.ToolStripMenuItem();
            this.sobreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.popConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.popModelo = new System.Windows.Forms.ToolStripMenuItem();
            this.modelosPersonalizadosDeMalaDiretaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ajustarOCódigoDaCompetênciaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.popMargConsig = new System.Windows.Forms.ToolStripMenuItem();
            this.popMargMensal = new System.Windows.Forms.ToolStripMenuItem();
            this.popUserMargem = new System.Windows.Forms.ToolStripMenuItem();
            this.popConvMargem = new System.Windows.Forms.ToolStripMenuItem();
            this.popConvContr = new System.Windows.Forms.ToolStripMenuItem();
            this.popPortServ = new System.Windows.Forms.ToolStripMenuItem();
            this.porHtmlPortal = new System.Windows.Forms.ToolStripMenuItem();
            this.PopHtmlCtChq = new System.Windows.Forms.ToolStripMenuItem();
            this.PopHtmlValCtChq = new System.Windows.Forms.ToolStripMenuItem();
            this.PopHtmlPortTransp = new System.Windows.Forms.ToolStripMenuItem();
            this.popRemArqPortal = new System.Windows.Forms.ToolStripMenuItem();
            this.popRemCedC = new System.Windows.Forms.ToolStripMenuItem();
            this.popRemPorTrans = new System.Windows.Forms.ToolStripMenuItem();
            this.popRemCtChq = new System.Windows.Forms.ToolStripMenuItem();
            this.menEnvCtChqServ = new System.Windows.Forms.ToolStripMenuItem();
            this.envioDaCédulaCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.popEnvLogCtChq = new System.Windows.Forms.ToolStripMenuItem();
            this.manutençãoDeMensagensToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.atualizarDadosCadastraisDosServidoresToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.popEnvSenhaEmail = new System.Windows.Forms.ToolStripMenuItem();
            this.popEnvSenhIndiv = new System.Windows.Forms.ToolStripMenuItem();
            this.popEnvSenhMassa = new System.Windows.Forms.ToolStripMenuItem();
            this.popEnvSenhManual = new System.Windows.Forms.ToolStripMenuItem();
            this.popAjusTablesSpace = new System.Windows.Forms.ToolStripMenuItem();
            this.popMigrarFolDelphi = new System.Windows.Forms.ToolStripMenuItem();
            this.cadastroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.portariaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.atualizarCadastroDeFuncionáriosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.utilitáriosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calculadoraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.enviarAsPortariasAoServidorWEBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importarDoMóduloWebToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportarDadosParaOSistemaDeDiáriasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.relatóriosToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.resumoDeDiáriasPorPeríToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnFunc = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnFolha = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.BtnGfip = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.btnTCM = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.btnConven = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPortar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.btnRecib = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.btnResum = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCedC = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.btnConsCpoConf = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSair = new System.Windows.Forms.ToolStripButton();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.stPanel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.stPainel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.panPrinc = new System.Windows.Forms.Panel();
            this.LblMenu = new System.Windows.Forms.Label();
            this.lblModDisp = new System.Windows.Forms.Label();
            this.lblRiscDeBloq = new System.Windows.Forms.Label();
            this.logoESocial = new System.Windows.Forms.PictureBox();
            this.logoSIAP = new System.Windows.Forms.PictureBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.menuStrip1.SuspendLayout();
            this.menuSolfDiarias.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panPrinc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoESocial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoSIAP)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menArquivo,
                this.menCadastro,
                this.menFolha,
                this.menProcCompl,
                this.relatóriosToolStripMenuItem,
                this.menJanelas,
                this.menSobre});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1008, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // menuSolfDiarias
            // 
            this.menuSolfDiarias.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.cadastroToolStripMenuItem,
                this.utilitáriosToolStripMenuItem,
                this.relatóriosToolStripMenuItem1});
            this.menuSolfDiarias.Location = new System.Drawing.Point(0, 0);
            this.menuSolfDiarias.Name = "menuSolfDiarias";
            this.menuSolfDiarias.Size = new System.Drawing.Size(1008, 24);
            this.menuSolfDiarias.TabIndex = 5;
            this.menuSolfDiarias.Visible = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.popConfig,
                this.popModelo,
                this.modelosPersonalizadosDeMalaDiretaToolStripMenuItem,
                this.ajustarOCódigoDaCompetênciaToolStripMenuItem,
                this.toolStripSeparator15,
                this.popMargConsig,
                this.popPortServ,
                this.popEnvSenhaEmail,
                this.popAjusTablesSpace,
                this.popMigrarFolDelphi});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // menArquivo
            // 
            this.menArquivo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menAlterBases,
                this.menTrocSen,
                this.menUsuar,
                this.toolStripSeparator2,
                this.menAdm,
                this.toolStripSeparator3,
                this.menSair});
            this.menArquivo.Name = "menArquivo";
            this.menArquivo.Text = "&Arquivo";
            // 
            // menCadastro
            // 
            this.menCadastro.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menFuncionar,
                this.controlesExtrasToolStripMenuItem,
                this.toolStripSeparator4,
                this.instituiçõesToolStripMenuItem,
                this.menCargo,
                this.níveisFaixasSalariaisToolStripMenuItem,
                this.menTabProg,
                this.menSitFunc,
                this.menSecao,
                this.menEspec,
                this.menTipAval,
                this.menModTrab,
                this.penalidadesToolStripMenuItem,
                this.menTipEventRaiz,
                this.menAliqu,
                this.favorecidosToolStripMenuItem,
                this.menConven,
                this.menConvCred});
            this.menCadastro.Name = "menCadastro";
            this.menCadastro.Text = "&Cadastro";
            // 
            // menFolha
            // 
            this.menFolha.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menProcFol,
                this.contraChequeDiretoToolStripMenuItem,
                this.rescisãoToolStripMenuItem,
                this.resumoPorCompetênciaToolStripMenuItem,
                this.compararValoresDeDuasFolhasToolStripMenuItem,
                this.menMargCons,
                this.toolStripSeparator13,
                this.menRecibGer,
                this.menGerarDiaria,
                this.menMeioMag});
            this.menFolha.Name = "menFolha";
            this.menFolha.Text = "&Folha";
            // 
            // menProcCompl
            // 
            this.menProcCompl.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menUtilit,
                this.menBasMalDir,
                this.menCF,
                this.menCartConsig,
                this.menConveniad,
                this.boletosNFsEletrônicaToolStripMenuItem,
                this.menTblEsocial});
            this.menProcCompl.Name = "menProcCompl";
            this.menProcCompl.Text = "&Procedimentos Complementares";
            // 
            // relatóriosToolStripMenuItem
            // 
            this.relatóriosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.cadastraisToolStripMenuItem,
                this.conferênciasToolStripMenuItem,
                this.contábeisFinanceiroToolStripMenuItem,
                this.menDivers,
                this.relaçãoPortalDaTransparênciaEmHtmlToolStripMenuItem});
            this.relatóriosToolStripMenuItem.Name = "relatóriosToolStripMenuItem";
            this.relatóriosToolStripMenuItem.Text = "&Relatórios";
            // 
            // menJanelas
            // 
            this.menJanelas.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menFinanc,
                this.menConsQtde,
                this.menConsPerson,
                this.menCalculad});
            this.menJanelas.Name = "menJanelas";
            this.menJanelas.Text = "&Janelas";
            // 
            // menSobre
            // 
            this.menSobre.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.sobreToolStripMenuItem});
            this.menSobre.Name = "menSobre";
            this.menSobre.Text = "&Sobre";
            // 
            // menAlterBases
            // 
            this.menAlterBases.Name = "menAlterBases";
            this.menAlterBases.Text = "Alterar a base de dados";
            this.menAlterBases.Click += new System.EventHandler(this.menAlterBases_Click);
            // 
            // menTrocSen
            // 
            this.menTrocSen.Name = "menTrocSen";
            this.menTrocSen.Text = "Trocar a senha";
            this.menTrocSen.Click += new System.EventHandler(this.menTrocSen_Click);
            // 
            // menUsuar
            // 
            this.menUsuar.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.usuáriosToolStripMenuItem,
                this.menConsLog});
            this.menUsuar.Name = "menUsuar";
            this.menUsuar.Text = "Usuários";
            // 
            // usuáriosToolStripMenuItem
            // 
            this.usuáriosToolStripMenuItem.Name = "usuáriosToolStripMenuItem";
            this.usuáriosToolStripMenuItem.Text = "Cadastro de usuários";
            this.usuáriosToolStripMenuItem.Click += new System.EventHandler(this.UsuáriosToolStripMenuItemClick);
            // 
            // menConsLog
            // 
            this.menConsLog.Name = "menConsLog";
            this.menConsLog.Text = "Consultar o log dos usuários";
            this.menConsLog.Click += new System.EventHandler(this.menLog_User_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // menAdm
            // 
            this.menAdm.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menBkpPeriod,
                this.menAttTblAux,
                this.menExpTblAux,
                this.menBxVersaoNova,
                this.menImpCert,
                this.menTestFTPsAlgor,
                this.estruturaDeFechamentoDoCadastroToolStripMenuItem,
                this.menEXECSQLDir,
                this.validarAssinaturaDigitalDeContratoTemporárioToolStripMenuItem,
                this.unifCPFs});
            this.menAdm.Name = "menAdm";
            this.menAdm.Text = "Administrativo";
            // 
            // menBkpPeriod
            // 
            this.menBkpPeriod.Name = "menBkpPeriod";
            this.menBkpPeriod.Text = "Efetuar um back-up";
            this.menBkpPeriod.Click += new System.EventHandler(this.menBkpPeriod_Click);
            // 
            // menAttTblAux
            // 
            this.menAttTblAux.Name = "menAttTblAux";
            this.menAttTblAux.Text = "Atualizar as tabelas auxiliares (INSS, IRRF, salário-família e salário mínimo)";
            this.menAttTblAux.Click += new System.EventHandler(this.menAttTblAux_Click);
            // 
            // menExpTblAux
            // 
            this.menExpTblAux.Name = "menExpTblAux";
            this.menExpTblAux.Text = "Exportar as tabelas auxiliares";
            this.menExpTblAux.Click += new System.EventHandler(this.menExpTblAux_Click);
            // 
            // menBxVersaoNova
            // 
            this.menBxVersaoNova.Name = "menBxVersaoNova";
            this.menBxVersaoNova.Text = "Baixar a versão nova";
            this.menBxVersaoNova.Click += new System.EventHandler(this.menBxVersaoNova_Click);
            // 
            // menImpCert
            // 
            this.menImpCert.Name = "menImpCert";
            this.menImpCert.Text = "Imprimir as certidões";
            this.menImpCert.Click += new System.EventHandler(this.menImpCert_Click);
            // 
            // menTestFTPsAlgor
            // 
            this.menTestFTPsAlgor.Name = "menTestFTPsAlgor";
            this.menTestFTPsAlgor.Text = "Testar a conexão FTPs";
            this.menTestFTPsAlgor.Click += new System.EventHandler(this.menTestFTPsAlgor_Click);
            // 
            // estruturaDeFechamentoDoCadastroToolStripMenuItem
            // 
            this.estruturaDeFechamentoDoCadastroToolStripMenuItem.Name = "estruturaDeFechamentoDoCadastroToolStripMenuItem";
            this.estruturaDeFechamentoDoCadastroToolStripMenuItem.Text = "Estrutura de fechamento do cadastro";
            this.estruturaDeFechamentoDoCadastroToolStripMenuItem.Click += new System.EventHandler(this.estruturaDeFechamentoDoCadastroToolStripMenuItem_Click);
            // 
            // menEXECSQLDir
            // 
            this.menEXECSQLDir.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.onLineViaWEBToolStripMenuItem,
                this.atravésDeArquivoExcelToolStripMenuItem});
            this.menEXECSQLDir.Name = "menEXECSQLDir";
            this.menEXECSQLDir.Text = "Executar instruções SQL";
            // 
            // onLineViaWEBToolStripMenuItem
            // 
            this.onLineViaWEBToolStripMenuItem.Name = "onLineViaWEBToolStripMenuItem";
            this.onLineViaWEBToolStripMenuItem.Text = "On-line via WEB";
            this.onLineViaWEBToolStripMenuItem.Click += new System.EventHandler(this.onLineViaWEBToolStripMenuItem_Click);
            // 
            // atravésDeArquivoExcelToolStripMenuItem
            // 
            this.atravésDeArquivoExcelToolStripMenuItem.Name = "atravésDeArquivoExcelToolStripMenuItem";
            this.atravésDeArquivoExcelToolStripMenuItem.Text = "Através de arquivo Excel";
            this.atravésDeArquivoExcelToolStripMenuItem.Click += new System.EventHandler(this.atravésDeArquivoExcelToolStripMenuItem_Click);
            // 
            // validarAssinaturaDigitalDeContratoTemporárioToolStripMenuItem
            // 
            this.validarAssinaturaDigitalDeContratoTemporárioToolStripMenuItem.Name = "validarAssinaturaDigitalDeContratoTemporárioToolStripMenuItem";
            this.validarAssinaturaDigitalDeContratoTemporárioToolStripMenuItem.Text = "Validar assinatura digital de contrato temporário";
            this.validarAssinaturaDigitalDeContratoTemporárioToolStripMenuItem.Click += new System.EventHandler(this.validarAssinaturaDigitalDeContratoTemporárioToolStripMenuItem_Click);
            // 
            // unifCPFs
            // 
            this.unifCPFs.Name = "unifCPFs";
            this.unifCPFs.Text = "Unificar CPFs";
            this.unifCPFs.Click += new System.EventHandler(this.unifCPFs_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // menSair
            // 
            this.menSair.Name = "menSair";
            this.menSair.Text = "Sair";
            this.menSair.Click += new System.EventHandler(this.mnSair);
            // 
            // menFuncionar
            // 
            this.menFuncionar.Name = "menFuncionar";
            this.menFuncionar.Text = "Funcionários";
            this.menFuncionar.Click += new System.EventHandler(this.FuncionáriosToolStripMenuItemClick);
            // 
            // controlesExtrasToolStripMenuItem
            // 
            this.controlesExtrasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.escalaDeFériasToolStripMenuItem,
                this.menFuncEsp,
                this.atestadosToolStripMenuItem,
                this.penalidadesToolStripMenuItem1,
                this.capacitaçõesQualificaçõesToolStripMenuItem,
                this.digitalizaçãoDeDocumentosToolStripMenuItem,
                this.menFuncAval,
                this.menCat,
                this.menMonitSaudServid,
                this.menAgentNociv,
                this.menFuncModTrab});
            this.controlesExtrasToolStripMenuItem.Name = "controlesExtrasToolStripMenuItem";
            this.controlesExtrasToolStripMenuItem.Text = "Controles extras";
            // 
            // escalaDeFériasToolStripMenuItem
            // 
            this.escalaDeFériasToolStripMenuItem.Name = "escalaDeFériasToolStripMenuItem";
            this.escalaDeFériasToolStripMenuItem.Text = "Escala de férias";
            this.escalaDeFériasToolStripMenuItem.Click += new System.EventHandler(this.EscalaDeFériasToolStripMenuItemClick);
            // 
            // menFuncEsp
            // 
            this.menFuncEsp.Name = "menFuncEsp";
            this.menFuncEsp.Text = "Funções especiais";
            this.menFuncEsp.Click += new System.EventHandler(this.menFuncEsp_Click);
            // 
            // atestadosToolStripMenuItem
            // 
            this.atestadosToolStripMenuItem.Name = "atestadosToolStripMenuItem";
            this.atestadosToolStripMenuItem.Text = "Atestados";
            this.atestadosToolStripMenuItem.Click += new System.EventHandler(this.atestadosToolStripMenuItem_Click);
            // 
            // penalidadesToolStripMenuItem1
            // 
            this.penalidadesToolStripMenuItem1.Name = "penalidadesToolStripMenuItem1";
            this.penalidadesToolStripMenuItem1.Text = "Penalidades";
            this.penalidadesToolStripMenuItem1.Click += new System.EventHandler(this.penalidadesToolStripMenuItem1_Click);
            // 
            // capacitaçõesQualificaçõesToolStripMenuItem
            // 
            this.capacitaçõesQualificaçõesToolStripMenuItem.Name = "capacitaçõesQualificaçõesToolStripMenuItem";
            this.capacitaçõesQualificaçõesToolStripMenuItem.Text = "Capacitações/Qualificações";
            this.capacitaçõesQualificaçõesToolStripMenuItem.Click += new System.EventHandler(this.capacitaçõesQualificaçõesToolStripMenuItem_Click);
            // 
            // digitalizaçãoDeDocumentosToolStripMenuItem
            // 
            this.digitalizaçãoDeDocumentosToolStripMenuItem.Name = "digitalizaçãoDeDocumentosToolStripMenuItem";
            this.digitalizaçãoDeDocumentosToolStripMenuItem.Text = "Digitalização de documentos";
            this.digitalizaçãoDeDocumentosToolStripMenuItem.Click += new System.EventHandler(this.digitalizaçãoDeDocumentosToolStripMenuItem_Click);
            // 
            // menFuncAval
            // 
            this.menFuncAval.Name = "menFuncAval";
            this.menFuncAval.Text = "Avaliações";
            this.menFuncAval.Click += new System.EventHandler(this.menFuncAval_Click);
            // 
            // menCat
            // 
            this.menCat.Name = "menCat";
            this.menCat.Text = "CAT - Comunicação de acidente de trabalho";
            this.menCat.Click += new System.EventHandler(this.menCat_Click);
            // 
            // menMonitSaudServid
            // 
            this.menMonitSaudServid.Name = "menMonitSaudServid";
            this.menMonitSaudServid.Text = "Monitoramento da saúde do servidor";
            this.menMonitSaudServid.Click += new System.EventHandler(this.menMonitSaudServid_Click);
            // 
            // menAgentNociv
            // 
            this.menAgentNociv.Name = "menAgentNociv";
            this.menAgentNociv.Text = "Agentes nocivos";
            this.menAgentNociv.Click += new System.EventHandler(this.menAgentNociv_Click);
            // 
            // menFuncModTrab
            // 
            this.menFuncModTrab.Name = "menFuncModTrab";
            this.menFuncModTrab.Text = "Modalidade de trabalho dos funcionários";
            this.menFuncModTrab.Click += new System.EventHandler(this.menFuncModTrab_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // instituiçõesToolStripMenuItem
            // 
            this.instituiçõesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menInstituicao,
                this.menUG,
                this.menUC,
                this.unidadesOrçamentáriasToolStripMenuItem});
            this.instituiçõesToolStripMenuItem.Name = "instituiçõesToolStripMenuItem";
            this.instituiçõesToolStripMenuItem.Text = "Instituições";
            // 
            // menInstituicao
            // 
            this.menInstituicao.Name = "menInstituicao";
            this.menInstituicao.Text = "Instituição";
            this.menInstituicao.Click += new System.EventHandler(this.InstituiçãoToolStripMenuItem1Click);
            // 
            // menUG
            // 
            this.menUG.Name = "menUG";
            this.menUG.Text = "Unidades gestoras";
            this.menUG.Click += new System.EventHandler(this.MenuInstituicaoClick);
            // 
            // menUC
            // 
            this.menUC.Name = "menUC";
            this.menUC.Text = "Unidades de controle";
            this.menUC.Click += new System.EventHandler(this.UnidadesDeControleToolStripMenuItemClick);
            // 
            // unidadesOrçamentáriasToolStripMenuItem
            // 
            this.unidadesOrçamentáriasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menUO,
                this.menSecretaria});
            this.unidadesOrçamentáriasToolStripMenuItem.Name = "unidadesOrçamentáriasToolStripMenuItem";
            this.unidadesOrçamentáriasToolStripMenuItem.Text = "Unidades orçamentárias";
            // 
            // menUO
            // 
            this.menUO.Name = "menUO";
            this.menUO.Text = "Cadastro de unidades orçamentárias";
            this.menUO.Click += new System.EventHandler(this.UnidadesToolStripMenuItemClick);
            // 
            // menSecretaria
            // 
            this.menSecretaria.Name = "menSecretaria";
            this.menSecretaria.Text = "Lotações";
            this.menSecretaria.Click += new System.EventHandler(this.menSecretaria_Click);
            // 
            // menCargo
            // 
            this.menCargo.Name = "menCargo";
            this.menCargo.Text = "Cargos";
            this.menCargo.Click += new System.EventHandler(this.CargosToolStripMenuItemClick);
            // 
            // níveisFaixasSalariaisToolStripMenuItem
            // 
            this.níveisFaixasSalariaisToolStripMenuItem.Name = "níveisFaixasSalariaisToolStripMenuItem";
            this.níveisFaixasSalariaisToolStripMenuItem.Text = "Níveis/faixas salariais";
            this.níveisFaixasSalariaisToolStripMenuItem.Click += new System.EventHandler(this.níveisFaixasSalariaisToolStripMenuItem_Click);
            // 
            // menTabProg
            // 
            this.menTabProg.Name = "menTabProg";
            this.menTabProg.Text = "Tabela de progressão";
            this.menTabProg.Click += new System.EventHandler(this.menTabProg_Click);
            // 
            // menSitFunc
            // 
            this.menSitFunc.Name = "menSitFunc";
            this.menSitFunc.Text = "Vínculos";
            this.menSitFunc.Click += new System.EventHandler(this.VínculosToolStripMenuItemClick);
            // 
            // menSecao
            // 
            this.menSecao.Name = "menSecao";
            this.menSecao.Text = "Seções";
            this.menSecao.Click += new System.EventHandler(this.SeçõesToolStripMenuItemClick);
            // 
            // menEspec
            // 
            this.menEspec.Name = "menEspec";
            this.menEspec.Text = "Especialidades";
            this.menEspec.Click += new System.EventHandler(this.MenEspecClick);
            // 
            // menTipAval
            // 
            this.menTipAval.Name = "menTipAval";
            this.menTipAval.Text = "Tipos de avaliação";
            this.menTipAval.Click += new System.EventHandler(this.TiposDeAvaliaçãoToolStripMenuItemClick);
            // 
            // menModTrab
            // 
            this.menModTrab.Name = "menModTrab";
            this.menModTrab.Text = "Modalidades de trabalho";
            this.menModTrab.Click += new System.EventHandler(this.menModTrab_Click);
            // 
            // penalidadesToolStripMenuItem
            // 
            this.penalidadesToolStripMenuItem.Name = "penalidadesToolStripMenuItem";
            this.penalidadesToolStripMenuItem.Text = "Tipos de penalidades";
            this.penalidadesToolStripMenuItem.Click += new System.EventHandler(this.penalidadesToolStripMenuItem_Click);
            // 
            // menTipEventRaiz
            // 
            this.menTipEventRaiz.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menTipEvent,
                this.menEvent_RPMCg,
                this.menEvtAfast});
            this.menTipEventRaiz.Name = "menTipEventRaiz";
            this.menTipEventRaiz.Text = "Eventos";
            // 
            // menTipEvent
            // 
            this.menTipEvent.Name = "menTipEvent";
            this.menTipEvent.Text = "Tipos de eventos";
            this.menTipEvent.Click += new System.EventHandler(this.TipoDeEventosToolStripMenuItemClick);
            // 
            // menEvent_RPMCg
            // 
            this.menEvent_RPMCg.Name = "menEvent_RPMCg";
            this.menEvent_RPMCg.Text = "Eventos por cargo";
            this.menEvent_RPMCg.Click += new System.EventHandler(this.menEvent_RPMCg_Click);
            // 
            // menEvtAfast
            // 
            this.menEvtAfast.Name = "menEvtAfast";
            this.menEvtAfast.Text = "Eventos de afastamento";
            this.menEvtAfast.Click += new System.EventHandler(this.menEvtAfast_Click);
            // 
            // menAliqu
            // 
            this.menAliqu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menINSS,
                this.menIRRF,
                this.menIPM,
                this.menSalFamINSS,
                this.menSalFamIPM,
                this.salárioMínimoToolStripMenuItem});
            this.menAliqu.Name = "menAliqu";
            this.menAliqu.Text = "Tabelas e alíquotas";
            // 
            // menINSS
            // 
            this.menINSS.Name = "menINSS";
            this.menINSS.Text = "INSS";
            this.menINSS.Click += new System.EventHandler(this.MenINSSClick);
            // 
            // menIRRF
            // 
            this.menIRRF.Name = "menIRRF";
            this.menIRRF.Text = "IRRF";
            this.menIRRF.Click += new System.EventHandler(this.MenIRRFClick);
            // 
            // menIPM
            // 
            this.menIPM.Name = "menIPM";
            this.menIPM.Text = "IPM (previdência própria)";
            this.menIPM.Click += new System.EventHandler(this.MenIPMClick);
            // 
            // menSalFamINSS
            // 
            this.menSalFamINSS.Name = "menSalFamINSS";
            this.menSalFamINSS.Text = "Salário-família (INSS)";
            this.menSalFamINSS.Click += new System.EventHandler(this.MenSalFamClick);
            // 
            // menSalFamIPM
            // 
            this.menSalFamIPM.Name = "menSalFamIPM";
            this.menSalFamIPM.Text = "Salário-família (IPM)";
            this.menSalFamIPM.Click += new System.EventHandler(this.MenSalFamIPMClick);
            // 
            // salárioMínimoToolStripMenuItem
            // 
            this.salárioMínimoToolStripMenuItem.Name = "salárioMínimoToolStripMenuItem";
            this.salárioMínimoToolStripMenuItem.Text = "Salário mínimo";
            this.salárioMínimoToolStripMenuItem.Click += new System.EventHandler(this.SalárioMínimoToolStripMenuItemClick);
            // 
            // favorecidosToolStripMenuItem
            // 
            this.favorecidosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menFavorec,
                this.menHistoric});
            this.favorecidosToolStripMenuItem.Name = "favorecidosToolStripMenuItem";
            this.favorecidosToolStripMenuItem.Text = "Favorecidos";
            // 
            // menFavorec
            // 
            this.menFavorec.Name = "menFavorec";
            this.menFavorec.Text = "Cadastro de favorecidos";
            this.menFavorec.Click += new System.EventHandler(this.MenFavorecClick);
            // 
            // menHistoric
            // 
            this.menHistoric.Name = "menHistoric";
            this.menHistoric.Text = "Históricos";
            this.menHistoric.Click += new System.EventHandler(this.MenHistoricClick);
            // 
            // menConven
            // 
            this.menConven.Name = "menConven";
            this.menConven.Text = "Convênios";
            this.menConven.Click += new System.EventHandler(this.MenConvenClick);
            // 
            // menConvCred
            // 
            this.menConvCred.Name = "menConvCred";
            this.menConvCred.Text = "Convênios de crédito";
            this.menConvCred.Click += new System.EventHandler(this.menConvCred_Click);
            // 
            // menProcFol
            // 
            this.menProcFol.Name = "menProcFol";
            this.menProcFol.Text = "Processamento da folha";
            this.menProcFol.Click += new System.EventHandler(this.ProcessamentoToolStripMenuItemClick);
            // 
            // contraChequeDiretoToolStripMenuItem
            // 
            this.contraChequeDiretoToolStripMenuItem.Name = "contraChequeDiretoToolStripMenuItem";
            this.contraChequeDiretoToolStripMenuItem.Text = "Contra-cheque direto";
            this.contraChequeDiretoToolStripMenuItem.Click += new System.EventHandler(this.contraChequeDiretoToolStripMenuItem_Click);
            // 
            // rescisãoToolStripMenuItem
            // 
            this.rescisãoToolStripMenuItem.Name = "rescisãoToolStripMenuItem";
            this.rescisãoToolStripMenuItem.Text = "Rescisão";
            this.rescisãoToolStripMenuItem.Click += new System.EventHandler(this.RescisãoToolStripMenuItemClick);
            // 
            // resumoPorCompetênciaToolStripMenuItem
            // 
            this.resumoPorCompetênciaToolStripMenuItem.Name = "resumoPorCompetênciaToolStripMenuItem";
            this.resumoPorCompetênciaToolStripMenuItem.Text = "Resumo por competência";
            this.resumoPorCompetênciaToolStripMenuItem.Click += new System.EventHandler(this.ResumoPorCompetênciaToolStripMenuItemClick);
            // 
            // compararValoresDeDuasFolhasToolStripMenuItem
            // 
            this.compararValoresDeDuasFolhasToolStripMenuItem.Name = "compararValoresDeDuasFolhasToolStripMenuItem";
            this.compararValoresDeDuasFolhasToolStripMenuItem.Text = "Comparar os valores de duas folhas";
            this.compararValoresDeDuasFolhasToolStripMenuItem.Click += new System.EventHandler(this.compararValoresDeDuasFolhasToolStripMenuItem_Click);
            // 
            // menMargCons
            // 
            this.menMargCons.Name = "menMargCons";
            this.menMargCons.Text = "Margem consignável";
            this.menMargCons.Click += new System.EventHandler(this.MenMargConsClick);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            // 
            // menRecibGer
            // 
            this.menRecibGer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menGerRecib,
                this.menImpRecTXT,
                this.reciboDePagamentoToolStripMenuItem});
            this.menRecibGer.Name = "menRecibGer";
            this.menRecibGer.Text = "Recibos";
            // 
            // menGerRecib
            // 
            this.menGerRecib.Name = "menGerRecib";
            this.menGerRecib.Text = "Gerar recibos";
            this.menGerRecib.Click += new System.EventHandler(this.menGerRecib_Click);
            // 
            // menImpRecTXT
            // 
            this.menImpRecTXT.Name = "menImpRecTXT";
            this.menImpRecTXT.Text = "Importar recibos de arquivo texto";
            this.menImpRecTXT.Click += new System.EventHandler(this.menImpRecTXT_Click);
            // 
            // reciboDePagamentoToolStripMenuItem
            // 
            this.reciboDePagamentoToolStripMenuItem.Name = "reciboDePagamentoToolStripMenuItem";
            this.reciboDePagamentoToolStripMenuItem.Text = "Recibo de pagamento";
            this.reciboDePagamentoToolStripMenuItem.Click += new System.EventHandler(this.reciboDePagamentoToolStripMenuItem_Click);
            // 
            // menGerarDiaria
            // 
            this.menGerarDiaria.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menPortViag,
                this.cadastroDeSetoresEmitentesToolStripMenuItem,
                this.importarDoAplicativoDeDiáriasToolStripMenuItem,
                this.menImpPortTxt,
                this.gerarPDFDasPortariasPorPeríodoToolStripMenuItem});
            this.menGerarDiaria.Name = "menGerarDiaria";
            this.menGerarDiaria.Text = "Diárias";
            // 
            // menPortViag
            // 
            this.menPortViag.Name = "menPortViag";
            this.menPortViag.Text = "Portarias de viagem";
            this.menPortViag.Click += new System.EventHandler(this.MenPortViagClick);
            // 
            // cadastroDeSetoresEmitentesToolStripMenuItem
            // 
            this.cadastroDeSetoresEmitentesToolStripMenuItem.Name = "cadastroDeSetoresEmitentesToolStripMenuItem";
            this.cadastroDeSetoresEmitentesToolStripMenuItem.Text = "Cadastro de setores emitentes";
            this.cadastroDeSetoresEmitentesToolStripMenuItem.Click += new System.EventHandler(this.cadastroDeSetoresEmitentesToolStripMenuItem_Click);
            // 
            // importarDoAplicativoDeDiáriasToolStripMenuItem
            // 
            this.importarDoAplicativoDeDiáriasToolStripMenuItem.Name = "importarDoAplicativoDeDiáriasToolStripMenuItem";
            this.importarDoAplicativoDeDiáriasToolStripMenuItem.Text = "Importar do aplicativo de diárias";
            this.importarDoAplicativoDeDiáriasToolStripMenuItem.Click += new System.EventHandler(this.importarDoAplicativoDeDiáriasToolStripMenuItem_Click);
            // 
            // menImpPortTxt
            // 
            this.menImpPortTxt.Name = "menImpPortTxt";
            this.menImpPortTxt.Text = "Importar portarias de arquivo texto";
            this.menImpPortTxt.Click += new System.EventHandler(this.menImpPortTxt_Click);
            // 
            // gerarPDFDasPortariasPorPeríodoToolStripMenuItem
            // 
            this.gerarPDFDasPortariasPorPeríodoToolStripMenuItem.Name = "gerarPDFDasPortariasPorPeríodoToolStripMenuItem";
            this.gerarPDFDasPortariasPorPeríodoToolStripMenuItem.Text = "Gerar PDF das portarias por período";
            // 
            // menMeioMag
            // 
            this.menMeioMag.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menGFip,
                this.menRais,
                this.menDirf,
                this.menCedulC,
                this.menAuxManad,
                this.menTCM,
                this.menSiopeMunic,
                this.menPasep,
                this.menBB,
                this.margemBanparáToolStripMenuItem,
                this.menSicov});
            this.menMeioMag.Name = "menMeioMag";
            this.menMeioMag.Text = "Meio magnético";
            // 
            // menGFip
            // 
            this.menGFip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menGeraGfip,
                this.comparaçãoEntreFolhaEProgramaSefipToolStripMenuItem,
                this.listarTodosOsCadastrosComNITToolStripMenuItem});
            this.menGFip.Name = "menGFip";
            this.menGFip.Text = "GFIP/SEFIP";
            this.menGFip.Click += new System.EventHandler(this.GFIPSEFIPToolStripMenuItemClick);
            // 
            // menGeraGfip
            // 
            this.menGeraGfip.Name = "menGeraGfip";
            this.menGeraGfip.Text = "Geração do arquivo SEFIP";
            this.menGeraGfip.Click += new System.EventHandler(this.geraçãoDoArquivoSefipreToolStripMenuItem_Click);
            // 
            // comparaçãoEntreFolhaEProgramaSefipToolStripMenuItem
            // 
            this.comparaçãoEntreFolhaEProgramaSefipToolStripMenuItem.Name = "comparaçãoEntreFolhaEProgramaSefipToolStripMenuItem";
            this.comparaçãoEntreFolhaEProgramaSefipToolStripMenuItem.Text = "Comparação entre a folha e o programa SEFIP";
            this.comparaçãoEntreFolhaEProgramaSefipToolStripMenuItem.Click += new System.EventHandler(this.comparaçãoEntreFolhaEProgramaSefipToolStripMenuItem_Click);
            // 
            // listarTodosOsCadastrosComNITToolStripMenuItem
            // 
            this.listarTodosOsCadastrosComNITToolStripMenuItem.Name = "listarTodosOsCadastrosComNITToolStripMenuItem";
            this.listarTodosOsCadastrosComNITToolStripMenuItem.Text = "Listar todos os cadastros com NIT";
            this.listarTodosOsCadastrosComNITToolStripMenuItem.Click += new System.EventHandler(this.listarTodosOsCadastrosComNITToolStripMenuItem_Click);
            // 
            // menRais
            // 
            this.menRais.Name = "menRais";
            this.menRais.Text = "RAIS";
            this.menRais.Click += new System.EventHandler(this.MenRaisClick);
            // 
            // menDirf
            // 
            this.menDirf.Name = "menDirf";
            this.menDirf.Text = "DIRF";
            this.menDirf.Click += new System.EventHandler(this.MenDirfClick);
            // 
            // menCedulC
            // 
            this.menCedulC.Name = "menCedulC";
            this.menCedulC.Text = "Cédula C (comprovante de rendimentos)";
            this.menCedulC.Click += new System.EventHandler(this.MenCedulCClick);
            // 
            // menAuxManad
            // 
            this.menAuxManad.Name = "menAuxManad";
            this.menAuxManad.Text = "MANAD";
            this.menAuxManad.Click += new System.EventHandler(this.menAuxManad_Click);
            // 
            // menTCM
            // 
            this.menTCM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menEcontas,
                this.TCM_FmtTCU,
                this.TCM_IntegSIAP,
                this.menTcmRes022015});
            this.menTCM.Name = "menTCM";
            this.menTCM.Text = "TCM";
            // 
            // menEcontas
            // 
            this.menEcontas.Name = "menEcontas";
            this.menEcontas.Text = "e-Contas";
            this.menEcontas.Click += new System.EventHandler(this.MenEcontasClick);
            this.menEcontas.Click += new System.EventHandler(this.TCM_Econtas_Click);
            // 
            // TCM_FmtTCU
            // 
            this.TCM_FmtTCU.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menArqTCU,
                this.expExercExcel,
                this.resAnuUOExcel,
                this.resAnuEvtExcel,
                this.resAnuFuncEvt,
                this.resGeralUO});
            this.TCM_FmtTCU.Name = "TCM_FmtTCU";
            this.TCM_FmtTCU.Text = "Formato TCU";
            // 
            // menArqTCU
            // 
            this.menArqTCU.Name = "menArqTCU";
            this.menArqTCU.Text = "Arquivo TCU";
            this.menArqTCU.Click += new System.EventHandler(this.menArqTCU_Click);
            // 
            // expExercExcel
            // 
            this.expExercExcel.Name = "expExercExcel";
            this.expExercExcel.Text = "Exercício em Excel";
            this.expExercExcel.Click += new System.EventHandler(this.expExercExcel_Click);
            // 
            // resAnuUOExcel
            // 
            this.resAnuUOExcel.Name = "resAnuUOExcel";
            this.resAnuUOExcel.Text = "Resumo anual por unidade orçamentária em Excel";
            this.resAnuUOExcel.Click += new System.EventHandler(this.resAnuUOExcel_Click);
            // 
            // resAnuEvtExcel
            // 
            this.resAnuEvtExcel.Name = "resAnuEvtExcel";
            this.resAnuEvtExcel.Text = "Resumo anual por evento em Excel";
            this.resAnuEvtExcel.Click += new System.EventHandler(this.resAnuEvtExcel_Click);
            // 
            // resAnuFuncEvt
            // 
            this.resAnuFuncEvt.Name = "resAnuFuncEvt";
            this.resAnuFuncEvt.Text = "Resumo anual por funcionário e evento";
            this.resAnuFuncEvt.Click += new System.EventHandler(this.resAnuFuncEvt_Click);
            // 
            // resGeralUO
            // 
            this.resGeralUO.Name = "resGeralUO";
            this.resGeralUO.Text = "Resumo geral por unidade orçamentária";
            this.resGeralUO.Click += new System.EventHandler(this.resGeralUO_Click);
            // 
            // TCM_IntegSIAP
            // 
            this.TCM_IntegSIAP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.TCM_Siap_Contratados,
                this.TCM_PlanContrat});
            this.TCM_IntegSIAP.Name = "TCM_IntegSIAP";
            this.TCM_IntegSIAP.Text = "Integração SIAP";
            // 
            // TCM_Siap_Contratados
            // 
            this.TCM_Siap_Contratados.Name = "TCM_Siap_Contratados";
            this.TCM_Siap_Contratados.Text = "Contratados";
            this.TCM_Siap_Contratados.Click += new System.EventHandler(this.TCM_Siap_Contratados_Click);
            // 
            // TCM_PlanContrat
            // 
            this.TCM_PlanContrat.Name = "TCM_PlanContrat";
            this.TCM_PlanContrat.Text = "Planilha de contratados";
            this.TCM_PlanContrat.Click += new System.EventHandler(this.TCM_PlanContrat_Click);
            // 
            // menTcmRes022015
            // 
            this.menTcmRes022015.Name = "menTcmRes022015";
            this.menTcmRes022015.Text = "Resolução TCM 02/2015";
            this.menTcmRes022015.Click += new System.EventHandler(this.menTcmRes022015_Click);
            // 
            // menSiopeMunic
            // 
            this.menSiopeMunic.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menImpEscolSiope,
                this.menFiltSiope,
                this.menAjusSiopeLista,
                this.menGerarCSVSiope,
                this.menAjudaSiope});
            this.menSiopeMunic.Name = "menSiopeMunic";
            this.menSiopeMunic.Text = "SIOPE municipal";
            // 
            // menImpEscolSiope
            // 
            this.menImpEscolSiope.Name = "menImpEscolSiope";
            this.menImpEscolSiope.Text = "Importar escolas";
            this.menImpEscolSiope.Click += new System.EventHandler(this.menImpEscolSiope_Click);
            // 
            // menFiltSiope
            // 
            this.menFiltSiope.Name = "menFiltSiope";
            this.menFiltSiope.Text = "Filtro";
            this.menFiltSiope.Click += new System.EventHandler(this.menFiltSiope_Click);
            // 
            // menAjusSiopeLista
            // 
            this.menAjusSiopeLista.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menSiopListCarg,
                this.menSiopListUO,
                this.menSiopListSecao});
            this.menAjusSiopeLista.Name = "menAjusSiopeLista";
            this.menAjusSiopeLista.Text = "Ajustar listagens";
            // 
            // menSiopListCarg
            // 
            this.menSiopListCarg.Name = "menSiopListCarg";
            this.menSiopListCarg.Text = "Cargos";
            this.menSiopListCarg.Click += new System.EventHandler(this.menSiopListCarg_Click);
            // 
            // menSiopListUO
            // 
            this.menSiopListUO.Name = "menSiopListUO";
            this.menSiopListUO.Text = "Unidades orçamentárias";
            this.menSiopListUO.Click += new System.EventHandler(this.menSiopListUO_Click);
            // 
            // menSiopListSecao
            // 
            this.menSiopListSecao.Name = "menSiopListSecao";
            this.menSiopListSecao.Text = "Seções";
            this.menSiopListSecao.Click += new System.EventHandler(this.menSiopListSecao_Click);
            // 
            // menGerarCSVSiope
            // 
            this.menGerarCSVSiope.Name = "menGerarCSVSiope";
            this.menGerarCSVSiope.Text = "Gerar arquivo CSV";
            this.menGerarCSVSiope.Click += new System.EventHandler(this.menGerarCSVSiope_Click);
            // 
            // menAjudaSiope
            // 
            this.menAjudaSiope.Name = "menAjudaSiope";
            this.menAjudaSiope.Text = "Ajuda";
            this.menAjudaSiope.Click += new System.EventHandler(this.menAjudaSiope_Click);
            // 
            // menPasep
            // 
            this.menPasep.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menConfPsp,
                this.remPspRem,
                this.remPspRet,
                this.remPasepInval});
            this.menPasep.Name = "menPasep";
            this.menPasep.Text = "PASEP";
            // 
            // menConfPsp
            // 
            this.menConfPsp.Name = "menConfPsp";
            this.menConfPsp.Text = "Configuração do convênio";
            this.menConfPsp.Click += new System.EventHandler(this.MenConfPspClick);
            // 
            // remPspRem
            // 
            this.remPspRem.Name = "remPspRem";
            this.remPspRem.Text = "Remessa";
            this.remPspRem.Click += new System.EventHandler(this.RemessaToolStripMenuItemClick);
            // 
            // remPspRet
            // 
            this.remPspRet.Name = "remPspRet";
            this.remPspRet.Text = "Retorno";
            this.remPspRet.Click += new System.EventHandler(this.RetornoToolStripMenuItemClick);
            // 
            // remPasepInval
            // 
            this.remPasepInval.Name = "remPasepInval";
            this.remPasepInval.Text = "PASEP inválidos";
            this.remPasepInval.Click += new System.EventHandler(this.remPasepInval_Click);
            // 
            // menBB
            // 
            this.menBB.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.remAbertCont});
            this.menBB.Name = "menBB";
            this.menBB.Text = "Banco do Brasil";
            // 
            // remAbertCont
            // 
            this.remAbertCont.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menConfCta,
                this.remAbCtRem,
                this.remAbCtRet});
            this.remAbertCont.Name = "remAbertCont";
            this.remAbertCont.Text = "Abertura de conta";
            // 
            // menConfCta
            // 
            this.menConfCta.Name = "menConfCta";
            this.menConfCta.Text = "Configuração do convênio";
            this.menConfCta.Click += new System.EventHandler(this.MenConfCtaClick);
            // 
            // remAbCtRem
            // 
            this.remAbCtRem.Name = "remAbCtRem";
            this.remAbCtRem.Text = "Remessa";
            this.remAbCtRem.Click += new System.EventHandler(this.RemessaToolStripMenuItem1Click);
            // 
            // remAbCtRet
            // 
            this.remAbCtRet.Name = "remAbCtRet";
            this.remAbCtRet.Text = "Retorno";
            this.remAbCtRet.Click += new System.EventHandler(this.RetornoToolStripMenuItem1Click);
            // 
            // margemBanparáToolStripMenuItem
            // 
            this.margemBanparáToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.arquivoCadastroMargemToolStripMenuItem,
                this.arquivoToolStripMenuItem,
                this.arquivoFeiraDoLivroToolStripMenuItem});
            this.margemBanparáToolStripMenuItem.Name = "margemBanparáToolStripMenuItem";
            this.margemBanparáToolStripMenuItem.Text = "Margem Banpará";
            // 
            // arquivoCadastroMargemToolStripMenuItem
            // 
            this.arquivoCadastroMargemToolStripMenuItem.Name = "arquivoCadastroMargemToolStripMenuItem";
            this.arquivoCadastroMargemToolStripMenuItem.Text = "Arquivo de cadastro de margem";
            this.arquivoCadastroMargemToolStripMenuItem.Click += new System.EventHandler(this.arquivoCadastroMargemToolStripMenuItem_Click);
            // 
            // arquivoToolStripMenuItem
            // 
            this.arquivoToolStripMenuItem.Name = "arquivoToolStripMenuItem";
            this.arquivoToolStripMenuItem.Text = "Arquivo de consignações";
            this.arquivoToolStripMenuItem.Click += new System.EventHandler(this.arquivoToolStripMenuItem_Click);
            // 
            // arquivoFeiraDoLivroToolStripMenuItem
            // 
            this.arquivoFeiraDoLivroToolStripMenuItem.Name = "arquivoFeiraDoLivroToolStripMenuItem";
            this.arquivoFeiraDoLivroToolStripMenuItem.Text = "Arquivo da feira do livro";
            this.arquivoFeiraDoLivroToolStripMenuItem.Click += new System.EventHandler(this.arquivoFeiraDoLivroToolStripMenuItem_Click);
            // 
            // menSicov
            // 
            this.menSicov.Name = "menSicov";
            this.menSicov.Text = "SICOV";
            // 
            // menUtilit
            // 
            this.menUtilit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.importacaoCadastralDeArquivoTextoToolStripMenuItem,
                this.importarSoftwareFolliToolStripMenuItem,
                this.importarFolhaAssessorPúblicoToolStripMenuItem,
                this.impSVExcelPadrao,
                this.menExpDadCadast,
                this.menExpFoto,
                this.compararDadosDeUmServidorToolStripMenuItem});
            this.menUtilit.Name = "menUtilit";
            this.menUtilit.Text = "Utilitários";
            // 
            // importacaoCadastralDeArquivoTextoToolStripMenuItem
            // 
            this.importacaoCadastralDeArquivoTextoToolStripMenuItem.Name = "importacaoCadastralDeArquivoTextoToolStripMenuItem";
            this.importacaoCadastralDeArquivoTextoToolStripMenuItem.Text = "Importação cadastral de arquivo texto";
            this.importacaoCadastralDeArquivoTextoToolStripMenuItem.Click += new System.EventHandler(this.importacaoCadastralDeArquivoTextoToolStripMenuItem_Click);
            // 
            // importarSoftwareFolliToolStripMenuItem
            // 
            this.importarSoftwareFolliToolStripMenuItem.Name = "importarSoftwareFolliToolStripMenuItem";
            this.importarSoftwareFolliToolStripMenuItem.Text = "Importar do software Folli";
            this.importarSoftwareFolliToolStripMenuItem.Click += new System.EventHandler(this.importarSoftwareFolliToolStripMenuItem_Click);
            // 
            // importarFolhaAssessorPúblicoToolStripMenuItem
            // 
            this.importarFolhaAssessorPúblicoToolStripMenuItem.Name = "importarFolhaAssessorPúblicoToolStripMenuItem";
            this.importarFolhaAssessorPúblicoToolStripMenuItem.Text = "Importar folha do Assessor Público";
            this.importarFolhaAssessorPúblicoToolStripMenuItem.Click += new System.EventHandler(this.importarFolhaAssessorPúblicoToolStripMenuItem_Click);
            // 
            // impSVExcelPadrao
            // 
            this.impSVExcelPadrao.Name = "impSVExcelPadrao";
            this.impSVExcelPadrao.Text = "Importar servidores de planilha Excel padrão";
            this.impSVExcelPadrao.Click += new System.EventHandler(this.impSVExcelPadrao_Click);
            // 
            // menExpDadCadast
            // 
            this.menExpDadCadast.Name = "menExpDadCadast";
            this.menExpDadCadast.Text = "Exportar dados cadastrais";
            this.menExpDadCadast.Click += new System.EventHandler(this.menExpDadCadast_Click);
            // 
            // menExpFoto
            // 
            this.menExpFoto.Name = "menExpFoto";
            this.menExpFoto.Text = "Exportar fotos";
            this.menExpFoto.Click += new System.EventHandler(this.menExpFoto_Click);
            // 
            // compararDadosDeUmServidorToolStripMenuItem
            // 
            this.compararDadosDeUmServidorToolStripMenuItem.Name = "compararDadosDeUmServidorToolStripMenuItem";
            this.compararDadosDeUmServidorToolStripMenuItem.Text = "Comparar dados de um servidor";
            this.compararDadosDeUmServidorToolStripMenuItem.Click += new System.EventHandler(this.compararDadosDeUmServidorToolStripMenuItem_Click);
            // 
            // menBasMalDir
            // 
            this.menBasMalDir.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menModDir,
                this.menMalDirCedC,
                this.gerarArquivoEmHtmlToolStripMenuItem,
                this.gerarParaModeloPersonalizadoToolStripMenuItem});
            this.menBasMalDir.Name = "menBasMalDir";
            this.menBasMalDir.Text = "Mala direta";
            // 
            // menModDir
            // 
            this.menModDir.Name = "menModDir";
            this.menModDir.Text = "Gerar arquivo de mala direta";
            this.menModDir.Click += new System.EventHandler(this.MenModDirClick);
            // 
            // menMalDirCedC
            // 
            this.menMalDirCedC.Name = "menMalDirCedC";
            this.menMalDirCedC.Text = "Mala direta da cédula C";
            this.menMalDirCedC.Click += new System.EventHandler(this.menMalDirCedC_Click);
            // 
            // gerarArquivoEmHtmlToolStripMenuItem
            // 
            this.gerarArquivoEmHtmlToolStripMenuItem.Name = "gerarArquivoEmHtmlToolStripMenuItem";
            this.gerarArquivoEmHtmlToolStripMenuItem.Text = "Gerar arquivo em HTML";
            this.gerarArquivoEmHtmlToolStripMenuItem.Click += new System.EventHandler(this.gerarArquivoEmHtmlToolStripMenuItem_Click);
            // 
            // gerarParaModeloPersonalizadoToolStripMenuItem
            // 
            this.gerarParaModeloPersonalizadoToolStripMenuItem.Name = "gerarParaModeloPersonalizadoToolStripMenuItem";
            this.gerarParaModeloPersonalizadoToolStripMenuItem.Text = "Gerar para modelo personalizado";
            this.gerarParaModeloPersonalizadoToolStripMenuItem.Click += new System.EventHandler(this.gerarParaModeloPersonalizadoToolStripMenuItem_Click);
            // 
            // menCF
            // 
            this.menCF.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.memInFuncCF,
                this.menAltFuncCF,
                this.memInFornCF,
                this.memBloqFornCF,
                this.toolStripSeparator16,
                this.menBloqCtCF,
                this.menDesbqCtCF,
                this.cancelarCartãoToolStripMenuItem,
                this.toolStripSeparator17,
                this.memEnvAverbCF,
                this.menBuscArqDeb,
                this.menExcProcDiar,
                this.menExcScriptWC,
                this.toolStripSeparator18,
                this.memRelWebCard});
            this.menCF.Name = "menCF";
            this.menCF.Text = "Cartão convênio (WebCard)";
            // 
            // memInFuncCF
            // 
            this.memInFuncCF.Name = "memInFuncCF";
            this.memInFuncCF.Text = "Incluir funcionário";
            this.memInFuncCF.Click += new System.EventHandler(this.MemInFuncCFClick);
            // 
            // menAltFuncCF
            // 
            this.menAltFuncCF.Name = "menAltFuncCF";
            this.menAltFuncCF.Text = "Alterar funcionário";
            this.menAltFuncCF.Click += new System.EventHandler(this.MenAltFuncCFClick);
            // 
            // memInFornCF
            // 
            this.memInFornCF.Name = "memInFornCF";
            this.memInFornCF.Text = "Incluir fornecedor";
            this.memInFornCF.Click += new System.EventHandler(this.MemInFornCFClick);
            // 
            // memBloqFornCF
            // 
            this.memBloqFornCF.Name = "memBloqFornCF";
            this.memBloqFornCF.Text = "Bloquear fornecedor";
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            // 
            // menBloqCtCF
            // 
            this.menBloqCtCF.Name = "menBloqCtCF";
            this.menBloqCtCF.Text = "Bloquear cartão";
            this.menBloqCtCF.Click += new System.EventHandler(this.MenBloqCtCFClick);
            // 
            // menDesbqCtCF
            // 
            this.menDesbqCtCF.Name = "menDesbqCtCF";
            this.menDesbqCtCF.Text = "Desbloquear cartão";
            this.menDesbqCtCF.Click += new System.EventHandler(this.DesbloquearCartãoToolStripMenuItemClick);
            // 
            // cancelarCartãoToolStripMenuItem
            // 
            this.cancelarCartãoToolStripMenuItem.Name = "cancelarCartãoToolStripMenuItem";
            this.cancelarCartãoToolStripMenuItem.Text = "Cancelar cartão";
            this.cancelarCartãoToolStripMenuItem.Click += new System.EventHandler(this.cancelarCartãoToolStripMenuItem_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            // 
            // memEnvAverbCF
            // 
            this.memEnvAverbCF.Name = "memEnvAverbCF";
            this.memEnvAverbCF.Text = "Enviar averbações";
            this.memEnvAverbCF.Click += new System.EventHandler(this.MemEnvAverbCFClick);
            // 
            // menBuscArqDeb
            // 
            this.menBuscArqDeb.Name = "menBuscArqDeb";
            this.menBuscArqDeb.Text = "Buscar arquivo de débitos";
            this.menBuscArqDeb.Click += new System.EventHandler(this.menBuscArqDeb_Click);
            // 
            // menExcProcDiar
            // 
            this.menExcProcDiar.Name = "menExcProcDiar";
            this.menExcProcDiar.Text = "Executar o processamento diário";
            this.menExcProcDiar.Click += new System.EventHandler(this.menExcProcDiar_Click);
            // 
            // menExcScriptWC
            // 
            this.menExcScriptWC.Name = "menExcScriptWC";
            this.menExcScriptWC.Text = "Executar os scripts do WebCard";
            this.menExcScriptWC.Click += new System.EventHandler(this.menExcScriptWC_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            // 
            // memRelWebCard
            // 
            this.memRelWebCard.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menWCTotForn,
                this.menWCTotForn2,
                this.toolStripSeparator19,
                this.menWCTotFunc,
                this.menWCTotFunc2,
                this.toolStripSeparator20,
                this.menWCFuncAtiv,
                this.menWCFuncInat,
                this.menWCFuncBqTmp,
                this.menWCFornAtiv,
                this.menWCFornInat});
            this.memRelWebCard.Name = "memRelWebCard";
            this.memRelWebCard.Text = "Relatórios do WebCard";
            // 
            // menWCTotForn
            // 
            this.menWCTotForn.Name = "menWCTotForn";
            this.menWCTotForn.Text = "Totais por fornecedor (sintético)";
            this.menWCTotForn.Click += new System.EventHandler(this.MenWCTotFornClick);
            // 
            // menWCTotForn2
            // 
            this.menWCTotForn2.Name = "menWCTotForn2";
            this.menWCTotForn2.Text = "Totais por fornecedor (analítico)";
            this.menWCTotForn2.Click += new System.EventHandler(this.MenWCTotForn2Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            // 
            // menWCTotFunc
            // 
            this.menWCTotFunc.Name = "menWCTotFunc";
            this.menWCTotFunc.Text = "Totais por funcionário (sintético)";
            this.menWCTotFunc.Click += new System.EventHandler(this.MenWCTotFuncClick);
            // 
            // menWCTotFunc2
            // 
            this.menWCTotFunc2.Name = "menWCTotFunc2";
            this.menWCTotFunc2.Text = "Extrato por funcionário";
            this.menWCTotFunc2.Click += new System.EventHandler(this.MenWCTotFunc2Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            // 
            // menWCFuncAtiv
            // 
            this.menWCFuncAtiv.Name = "menWCFuncAtiv";
            this.menWCFuncAtiv.Text = "Funcionários ativos";
            this.menWCFuncAtiv.Click += new System.EventHandler(this.MenWCFuncAtivClick);
            // 
            // menWCFuncInat
            // 
            this.menWCFuncInat.Name = "menWCFuncInat";
            this.menWCFuncInat.Text = "Funcionários inativos";
            this.menWCFuncInat.Click += new System.EventHandler(this.MenWCFuncInatClick);
            // 
            // menWCFuncBqTmp
            // 
            this.menWCFuncBqTmp.Name = "menWCFuncBqTmp";
            this.menWCFuncBqTmp.Text = "Funcionários bloqueados temporariamente";
            this.menWCFuncBqTmp.Click += new System.EventHandler(this.MenWCFuncBqTmpClick);
            // 
            // menWCFornAtiv
            // 
            this.menWCFornAtiv.Name = "menWCFornAtiv";
            this.menWCFornAtiv.Text = "Fornecedores ativos";
            // 
            // menWCFornInat
            // 
            this.menWCFornInat.Name = "menWCFornInat";
            this.menWCFornInat.Text = "Fornecedores inativos";
            // 
            // menCartConsig
            // 
            this.menCartConsig.Name = "menCartConsig";
            this.menCartConsig.Text = "Carta de consignação";
            this.menCartConsig.Click += new System.EventHandler(this.menCartConsig_Click);
            // 
            // menConveniad
            // 
            this.menConveniad.Name = "menConveniad";
            this.menConveniad.Text = "Importar conveniados";
            this.menConveniad.Click += new System.EventHandler(this.MenConveniadClick);
            // 
            // boletosNFsEletrônicaToolStripMenuItem
            // 
            this.boletosNFsEletrônicaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.boletosNFsToolStripMenuItem,
                this.menImpNFe});
            this.boletosNFsEletrônicaToolStripMenuItem.Name = "boletosNFsEletrônicaToolStripMenuItem";
            this.boletosNFsEletrônicaToolStripMenuItem.Text = "Boletos/NFs eletrônicas";
            // 
            // boletosNFsToolStripMenuItem
            // 
            this.boletosNFsToolStripMenuItem.Name = "boletosNFsToolStripMenuItem";
            this.boletosNFsToolStripMenuItem.Text = "Relação de boletos/NFs";
            this.boletosNFsToolStripMenuItem.Click += new System.EventHandler(this.boletosNFsToolStripMenuItem_Click);
            // 
            // menImpNFe
            // 
            this.menImpNFe.Name = "menImpNFe";
            this.menImpNFe.Text = "Notas fiscais eletrônicas";
            this.menImpNFe.Click += new System.EventHandler(this.menImpNFe_Click);
            // 
            // menTblEsocial
            // 
            this.menTblEsocial.Name = "menTblEsocial";
            this.menTblEsocial.Text = "eSocial";
            this.menTblEsocial.Click += new System.EventHandler(this.menTblEsocial_Click);
            // 
            // cadastraisToolStripMenuItem
            // 
            this.cadastraisToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.relaçãoDeFuncionáriosToolStripMenuItem,
                this.relaçãoDeFuncionárioscamposConfiguráveisToolStripMenuItem,
                this.menRelFuncCarg,
                this.menCargFilt,
                this.menPerfilServ,
                this.menRelCarg,
                this.menRelTpEvto,
                this.tabelaDeIncidênciasToolStripMenuItem,
                this.menRelVinc,
                this.menRelUC,
                this.menRelUG,
                this.menRelUO,
                this.menRelSetor,
                this.menRelConven,
                this.menRelAdm,
                this.menRelDemit,
                this.menEvAdm,
                this.menRelAniver});
            this.cadastraisToolStripMenuItem.Name = "cadastraisToolStripMenuItem";
            this.cadastraisToolStripMenuItem.Text = "Cadastrais";
            // 
            // relaçãoDeFuncionáriosToolStripMenuItem
            // 
            this.relaçãoDeFuncionáriosToolStripMenuItem.Name = "relaçãoDeFuncionáriosToolStripMenuItem";
            this.relaçãoDeFuncionáriosToolStripMenuItem.Text = "Relação de funcionários";
            this.relaçãoDeFuncionáriosToolStripMenuItem.Click += new System.EventHandler(this.RelaçãoDeFuncionáriosToolStripMenuItemClick);
            // 
            // relaçãoDeFuncionárioscamposConfiguráveisToolStripMenuItem
            // 
            this.relaçãoDeFuncionárioscamposConfiguráveisToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.filtroSimplificadoToolStripMenuItem,
                this.filtroCompletoToolStripMenuItem});
            this.relaçãoDeFuncionárioscamposConfiguráveisToolStripMenuItem.Name = "relaçãoDeFuncionárioscamposConfiguráveisToolStripMenuItem";
            this.relaçãoDeFuncionárioscamposConfiguráveisToolStripMenuItem.Text = "Relação de funcionários (campos configuráveis)";
            // 
            // filtroSimplificadoToolStripMenuItem
            // 
            this.filtroSimplificadoToolStripMenuItem.Name = "filtroSimplificadoToolStripMenuItem";
            this.filtroSimplificadoToolStripMenuItem.Text = "Filtro simplificado";
            this.filtroSimplificadoToolStripMenuItem.Click += new System.EventHandler(this.filtroSimplificadoToolStripMenuItem_Click);
            // 
            // filtroCompletoToolStripMenuItem
            // 
            this.filtroCompletoToolStripMenuItem.Name = "filtroCompletoToolStripMenuItem";
            this.filtroCompletoToolStripMenuItem.Text = "Filtro completo";
            this.filtroCompletoToolStripMenuItem.Click += new System.EventHandler(this.filtroCompletoToolStripMenuItem_Click);
            // 
            // menRelFuncCarg
            // 
            this.menRelFuncCarg.Name = "menRelFuncCarg";
            this.menRelFuncCarg.Text = "Funcionários por cargo";
            this.menRelFuncCarg.Click += new System.EventHandler(this.MenRelFuncCargClick);
            // 
            // menCargFilt
            // 
            this.menCargFilt.Name = "menCargFilt";
            this.menCargFilt.Text = "Cargos utilizados pelos funcionários";
            this.menCargFilt.Click += new System.EventHandler(this.menCargFilt_Click);
            // 
            // menPerfilServ
            // 
            this.menPerfilServ.Name = "menPerfilServ";
            this.menPerfilServ.Text = "Perfil dos servidores";
            this.menPerfilServ.Click += new System.EventHandler(this.menPerfilServ_Click);
            // 
            // menRelCarg
            // 
            this.menRelCarg.Name = "menRelCarg";
            this.menRelCarg.Text = "Cargos";
            this.menRelCarg.Click += new System.EventHandler(this.MenRelCargClick);
            // 
            // menRelTpEvto
            // 
            this.menRelTpEvto.Name = "menRelTpEvto";
            this.menRelTpEvto.Text = "Tipos de eventos";
            this.menRelTpEvto.Click += new System.EventHandler(this.MenRelTpEvtoClick);
            // 
            // tabelaDeIncidênciasToolStripMenuItem
            // 
            this.tabelaDeIncidênciasToolStripMenuItem.Name = "tabelaDeIncidênciasToolStripMenuItem";
            this.tabelaDeIncidênciasToolStripMenuItem.Text = "Tabela de incidências";
            this.tabelaDeIncidênciasToolStripMenuItem.Click += new System.EventHandler(this.tabelaDeIncidênciasToolStripMenuItem_Click);
            // 
            // menRelVinc
            // 
            this.menRelVinc.Name = "menRelVinc";
            this.menRelVinc.Text = "Vínculos";
            this.menRelVinc.Click += new System.EventHandler(this.MenRelVincClick);
            // 
            // menRelUC
            // 
            this.menRelUC.Name = "menRelUC";
            this.menRelUC.Text = "Unidades de controle";
            this.menRelUC.Click += new System.EventHandler(this.MenRelUCClick);
            // 
            // menRelUG
            // 
            this.menRelUG.Name = "menRelUG";
            this.menRelUG.Text = "Unidades gestoras";
            this.menRelUG.Click += new System.EventHandler(this.MenRelUGClick);
            // 
            // menRelUO
            // 
            this.menRelUO.Name = "menRelUO";
            this.menRelUO.Text = "Unidades orçamentárias";
            this.menRelUO.Click += new System.EventHandler(this.MenRelUOClick);
            // 
            // menRelSetor
            // 
            this.menRelSetor.Name = "menRelSetor";
            this.menRelSetor.Text = "Seções";
            this.menRelSetor.Click += new System.EventHandler(this.MenRelSetorClick);
            // 
            // menRelConven
            // 
            this.menRelConven.Name = "menRelConven";
            this.menRelConven.Text = "Convênios";
            this.menRelConven.Click += new System.EventHandler(this.MenRelConvenClick);
            // 
            // menRelAdm
            // 
            this.menRelAdm.Name = "menRelAdm";
            this.menRelAdm.Text = "Admissões";
            this.menRelAdm.Click += new System.EventHandler(this.MenRelAdmClick);
            // 
            // menRelDemit
            // 
            this.menRelDemit.Name = "menRelDemit";
            this.menRelDemit.Text = "Demissões";
            this.menRelDemit.Click += new System.EventHandler(this.MenRelDemitClick);
            // 
            // menEvAdm
            // 
            this.menEvAdm.Name = "menEvAdm";
            this.menEvAdm.Text = "Evolução das admissões por cargo";
            this.menEvAdm.Click += new System.EventHandler(this.MenEvAdmClick);
            // 
            // menRelAniver
            // 
            this.menRelAniver.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menAnivRel,
                this.menAnivArq});
            this.menRelAniver.Name = "menRelAniver";
            this.menRelAniver.Text = "Aniversariantes";
            // 
            // menAnivRel
            // 
            this.menAnivRel.Name = "menAnivRel";
            this.menAnivRel.Text = "Relatório";
            this.menAnivRel.Click += new System.EventHandler(this.menAnivRel_Click);
            // 
            // menAnivArq
            // 
            this.menAnivArq.Name = "menAnivArq";
            this.menAnivArq.Text = "Arquivo";
            this.menAnivArq.Click += new System.EventHandler(this.menAnivArq_Click);
            // 
            // conferênciasToolStripMenuItem
            // 
            this.conferênciasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menRelAfast,
                this.menAfasPerApp,
                this.menAfasPerIni,
                this.menUserFaltas,
                this.menRelAtesPer,
                this.menConsHorExtr,
                this.relaçãoDeRescisõesPorPeríodoToolStripMenuItem,
                this.funcionáriosComEventoFixoporEventoToolStripMenuItem});
            this.conferênciasToolStripMenuItem.Name = "conferênciasToolStripMenuItem";
            this.conferênciasToolStripMenuItem.Text = "Conferências";
            // 
            // menRelAfast
            // 
            this.menRelAfast.Name = "menRelAfast";
            this.menRelAfast.Text = "Afastamentos na competência";
            this.menRelAfast.Click += new System.EventHandler(this.AToolStripMenuItemClick);
            // 
            // menAfasPerApp
            // 
            this.menAfasPerApp.Name = "menAfasPerApp";
            this.menAfasPerApp.Text = "Afastamentos por período";
            this.menAfasPerApp.Click += new System.EventHandler(this.MenAfasPerAppClick);
            // 
            // menAfasPerIni
            // 
            this.menAfasPerIni.Name = "menAfasPerIni";
            this.menAfasPerIni.Text = "Afastamentos por data de início";
            this.menAfasPerIni.Click += new System.EventHandler(this.MenAfasPerIniClick);
            // 
            // menUserFaltas
            // 
            this.menUserFaltas.Name = "menUserFaltas";
            this.menUserFaltas.Text = "Faltas";
            this.menUserFaltas.Click += new System.EventHandler(this.menUserFaltas_Click);
            // 
            // menRelAtesPer
            // 
            this.menRelAtesPer.Name = "menRelAtesPer";
            this.menRelAtesPer.Text = "Atestados por período";
            this.menRelAtesPer.Click += new System.EventHandler(this.menRelAtesPer_Click);
            // 
            // menConsHorExtr
            // 
            this.menConsHorExtr.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.consHEFunc,
                this.consHESecr,
                this.consHESetor});
            this.menConsHorExtr.Name = "menConsHorExtr";
            this.menConsHorExtr.Text = "Horas extras";
            // 
            // consHEFunc
            // 
            this.consHEFunc.Name = "consHEFunc";
            this.consHEFunc.Text = "Por funcionário";
            this.consHEFunc.Click += new System.EventHandler(this.consHEFunc_Click);
            // 
            // consHESecr
            // 
            this.consHESecr.Name = "consHESecr";
            this.consHESecr.Text = "Por secretaria";
            this.consHESecr.Click += new System.EventHandler(this.consHESecr_Click);
            // 
            // consHESetor
            // 
            this.consHESetor.Name = "consHESetor";
            this.consHESetor.Text = "Por seção";
            this.consHESetor.Click += new System.EventHandler(this.consHESetor_Click);
            // 
            // relaçãoDeRescisõesPorPeríodoToolStripMenuItem
            // 
            this.relaçãoDeRescisõesPorPeríodoToolStripMenuItem.Name = "relaçãoDeRescisõesPorPeríodoToolStripMenuItem";
            this.relaçãoDeRescisõesPorPeríodoToolStripMenuItem.Text = "Relação de rescisões por período";
            this.relaçãoDeRescisõesPorPeríodoToolStripMenuItem.Click += new System.EventHandler(this.relaçãoDeRescisõesPorPeríodoToolStripMenuItem_Click);
            // 
            // funcionáriosComEventoFixoporEventoToolStripMenuItem
            // 
            this.funcionáriosComEventoFixoporEventoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.relaçãoCompletaToolStripMenuItem,
                this.relaçãoDeNãoAverbadosNaÚltimaFolhaToolStripMenuItem});
            this.funcionáriosComEventoFixoporEventoToolStripMenuItem.Name = "funcionáriosComEventoFixoporEventoToolStripMenuItem";
            this.funcionáriosComEventoFixoporEventoToolStripMenuItem.Text = "Funcionários com evento fixo (por evento)";
            // 
            // relaçãoCompletaToolStripMenuItem
            // 
            this.relaçãoCompletaToolStripMenuItem.Name = "relaçãoCompletaToolStripMenuItem";
            this.relaçãoCompletaToolStripMenuItem.Text = "Relação completa";
            this.relaçãoCompletaToolStripMenuItem.Click += new System.EventHandler(this.relaçãoCompletaToolStripMenuItem_Click);
            // 
            // relaçãoDeNãoAverbadosNaÚltimaFolhaToolStripMenuItem
            // 
            this.relaçãoDeNãoAverbadosNaÚltimaFolhaToolStripMenuItem.Name = "relaçãoDeNãoAverbadosNaÚltimaFolhaToolStripMenuItem";
            this.relaçãoDeNãoAverbadosNaÚltimaFolhaToolStripMenuItem.Text = "Relação de não averbados na última folha";
            this.relaçãoDeNãoAverbadosNaÚltimaFolhaToolStripMenuItem.Click += new System.EventHandler(this.relaçãoDeNãoAverbadosNaÚltimaFolhaToolStripMenuItem_Click);
            // 
            // contábeisFinanceiroToolStripMenuItem
            // 
            this.contábeisFinanceiroToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menResFolPer,
                this.resumoPorNívelEouCargoToolStripMenuItem,
                this.memFinFunc,
                this.menRelRecib,
                this.menDiarFunc,
                this.menDiarPer});
            this.contábeisFinanceiroToolStripMenuItem.Name = "contábeisFinanceiroToolStripMenuItem";
            this.contábeisFinanceiroToolStripMenuItem.Text = "Contábeis/Financeiro";
            // 
            // menResFolPer
            // 
            this.menResFolPer.Name = "menResFolPer";
            this.menResFolPer.Text = "Resumo da folha por período";
            this.menResFolPer.Click += new System.EventHandler(this.MenResFolPerClick);
            // 
            // resumoPorNívelEouCargoToolStripMenuItem
            // 
            this.resumoPorNívelEouCargoToolStripMenuItem.Name = "resumoPorNívelEouCargoToolStripMenuItem";
            this.resumoPorNívelEouCargoToolStripMenuItem.Text = "Resumo por nível e/ou cargo";
            this.resumoPorNívelEouCargoToolStripMenuItem.Click += new System.EventHandler(this.ResumoPorNívelEouCargoToolStripMenuItemClick);
            // 
            // memFinFunc
            // 
            this.memFinFunc.Name = "memFinFunc";
            this.memFinFunc.Text = "Financeiro anual do funcionário";
            this.memFinFunc.Click += new System.EventHandler(this.MemFinFuncClick);
            // 
            // menRelRecib
            // 
            this.menRelRecib.Name = "menRelRecib";
            this.menRelRecib.Text = "Recibos por período";
            this.menRelRecib.Click += new System.EventHandler(this.MenRelRecibClick);
            // 
            // menDiarFunc
            // 
            this.menDiarFunc.Name = "menDiarFunc";
            this.menDiarFunc.Text = "Diárias por funcionário";
            this.menDiarFunc.Click += new System.EventHandler(this.MenDiarFuncClick);
            // 
            // menDiarPer
            // 
            this.menDiarPer.Name = "menDiarPer";
            this.menDiarPer.Text = "Diárias por período";
            this.menDiarPer.Click += new System.EventHandler(this.MenDiarPerClick);
            // 
            // menDivers
            // 
            this.menDivers.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menVales,
                this.menTermSalFam,
                this.menReqDiv,
                this.menDepCta});
            this.menDivers.Name = "menDivers";
            this.menDivers.Text = "Diversos";
            // 
            // menVales
            // 
            this.menVales.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menTermVale});
            this.menVales.Name = "menVales";
            this.menVales.Text = "Vales";
            // 
            // menTermVale
            // 
            this.menTermVale.Name = "menTermVale";
            this.menTermVale.Text = "Termo de vale-transporte";
            this.menTermVale.Click += new System.EventHandler(this.MenTermValeClick);
            // 
            // menTermSalFam
            // 
            this.menTermSalFam.Name = "menTermSalFam";
            this.menTermSalFam.Text = "Termo de salário-família";
            this.menTermSalFam.Click += new System.EventHandler(this.MenTermSalFamClick);
            // 
            // menReqDiv
            // 
            this.menReqDiv.Name = "menReqDiv";
            this.menReqDiv.Text = "Requerimentos diversos";
            this.menReqDiv.Click += new System.EventHandler(this.MenReqDivClick);
            // 
            // menDepCta
            // 
            this.menDepCta.Name = "menDepCta";
            this.menDepCta.Text = "Autorização de depósito em conta";
            this.menDepCta.Click += new System.EventHandler(this.MenDepCtaClick);
            // 
            // relaçãoPortalDaTransparênciaEmHtmlToolStripMenuItem
            // 
            this.relaçãoPortalDaTransparênciaEmHtmlToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.menRelPortal,
                this.menDiarPortal,
                this.menAjustFantPort});
            this.relaçãoPortalDaTransparênciaEmHtmlToolStripMenuItem.Name = "relaçãoPortalDaTransparênciaEmHtmlToolStripMenuItem";
            this.relaçãoPortalDaTransparênciaEmHtmlToolStripMenuItem.Text = "Portal da transparência";
            // 
            // menRelPortal
            // 
            this.menRelPortal.Name = "menRelPortal";
            this.menRelPortal.Text = "Relação de funcionários";
            this.menRelPortal.Click += new System.EventHandler(this.menRelPortal_Click);
            // 
            // menDiarPortal
            // 
            this.menDiarPortal.Name = "menDiarPortal";
            this.menDiarPortal.Text = "Diárias";
            this.menDiarPortal.Click += new System.EventHandler(this.menDiarPortal_Click);
            // 
            // menAjustFantPort
            // 
            this.menAjustFantPort.Name = "menAjustFantPort";
            this.menAjustFantPort.Text = "Ajustar o nome fantasia da instituição";
            this.menAjustFantPort.Click += new System.EventHandler(this.menAjustFantPort_Click);
            // 
            // menFinanc
            // 
            this.menFinanc.Name = "menFinanc";
            this.menFinanc.Text = "Financeiro do funcionário";
            this.menFinanc.Click += new System.EventHandler(this.menFinanc_Click);
            // 
            // menConsQtde
            // 
            this.menConsQtde.Name = "menConsQtde";
            this.menConsQtde.Text = "Quantitativo de funcionários";
            this.menConsQtde.Click += new System.EventHandler(this.menConsQtde_Click);
            // 
            // menConsPerson
            // 
            this.menConsPerson.Name = "menConsPerson";
            this.menConsPerson.Text = "Consultas personalizadas";
            this.menConsPerson.Click += new System.EventHandler(this.menConsPerson_Click);
            // 
            // menCalculad
            // 
            this.menCalculad.Name = "menCalculad";
            this.menCalculad.Text = "Calculadora";
            this.menCalculad.Click += new System.EventHandler(this.CalculadoraToolStripMenuItemClick);
            // 
            // sobreToolStripMenuItem
            // 
            this.sobreToolStripMenuItem.Name = "sobreToolStripMenuItem";
            this.sobreToolStripMenuItem.Text = "O sistema";
            this.sobreToolStripMenuItem.Click += new System.EventHandler(this.OSistemaToolStripMenuItemClick);
            // 
            // popConfig
            // 
            this.popConfig.Name = "popConfig";
            this.popConfig.Text = "Configurações do sistema";
            this.popConfig.Click += new System.EventHandler(this.PopConfigClick);
            // 
            // popModelo
            // 
            this.popModelo.Name = "popModelo";
            this.popModelo.Text = "Modelos de documentos";
            this.popModelo.Click += new System.EventHandler(this.PopModeloClick);
            // 
            // modelosPersonalizadosDeMalaDiretaToolStripMenuItem
            // 
            this.modelosPersonalizadosDeMalaDiretaToolStripMenuItem.Name = "modelosPersonalizadosDeMalaDiretaToolStripMenuItem";
            this.modelosPersonalizadosDeMalaDiretaToolStripMenuItem.Text = "Modelos personalizados de mala direta";
            this.modelosPersonalizadosDeMalaDiretaToolStripMenuItem.Click += new System.EventHandler(this.modelosPersonalizadosDeMalaDiretaToolStripMenuItem_Click);
            // 
            // ajustarOCódigoDaCompetênciaToolStripMenuItem
            // 
            this.ajustarOCódigoDaCompetênciaToolStripMenuItem.Name = "ajustarOCódigoDaCompetênciaToolStripMenuItem";
            this.ajustarOCódigoDaCompetênciaToolStripMenuItem.Text = "Ajustar o código da competência";
            this.ajustarOCódigoDaCompetênciaToolStripMenuItem.Click += new System.EventHandler(this.ajustarOCódigoDaCompetênciaToolStripMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            // 
            // popMargConsig
            // 
            this.popMargConsig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.popMargMensal,
                this.popUserMargem,
                this.popConvMargem,
                this.popConvContr});
            this.popMargConsig.Name = "popMargConsig";
            this.popMargConsig.Text = "Margem consignável";
            // 
            // popMargMensal
            // 
            this.popMargMensal.Name = "popMargMensal";
            this.popMargMensal.Text = "Margem mensal";
            this.popMargMensal.Click += new System.EventHandler(this.menMargMensal_Click);
            // 
            // popUserMargem
            // 
            this.popUserMargem.Name = "popUserMargem";
            this.popUserMargem.Text = "Usuários da margem";
            this.popUserMargem.Click += new System.EventHandler(this.menUserMargem_Click);
            // 
            // popConvMargem
            // 
            this.popConvMargem.Name = "popConvMargem";
            this.popConvMargem.Text = "Sincronizar os convênios";
            this.popConvMargem.Click += new System.EventHandler(this.menConvMargem_Click);
            // 
            // popConvContr
            // 
            this.popConvContr.Name = "popConvContr";
            this.popConvContr.Text = "Contratos dos convênios";
            this.popConvContr.Click += new System.EventHandler(this.popConvContr_Click);
            // 
            // popPortServ
            // 
            this.popPortServ.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.porHtmlPortal,
                this.popRemArqPortal,
                this.menEnvCtChqServ,
                this.envioDaCédulaCToolStripMenuItem,
                this.popEnvLogCtChq,
                this.manutençãoDeMensagensToolStripMenuItem,
                this.atualizarDadosCadastraisDosServidoresToolStripMenuItem});
            this.popPortServ.Name = "popPortServ";
            this.popPortServ.Text = "Portal do servidor";
            // 
            // porHtmlPortal
            // 
            this.porHtmlPortal.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.PopHtmlCtChq,
                this.PopHtmlValCtChq,
                this.PopHtmlPortTransp});
            this.porHtmlPortal.Name = "porHtmlPortal";
            this.porHtmlPortal.Text = "Gerar HTML";
            // 
            // PopHtmlCtChq
            // 
            this.PopHtmlCtChq.Name = "PopHtmlCtChq";
            this.PopHtmlCtChq.Text = "Acesso ao contra-cheque on-line";
            this.PopHtmlCtChq.Click += new System.EventHandler(this.PopHtmlCtChq_Click);
            // 
            // PopHtmlValCtChq
            // 
            this.PopHtmlValCtChq.Name = "PopHtmlValCtChq";
            this.PopHtmlValCtChq.Text = "Validação do contra-cheque on-line";
            this.PopHtmlValCtChq.Click += new System.EventHandler(this.PopHtmlValCtChq_Click);
            // 
            // PopHtmlPortTransp
            // 
            this.PopHtmlPortTransp.Name = "PopHtmlPortTransp";
            this.PopHtmlPortTransp.Text = "Portal da transparência";
            this.PopHtmlPortTransp.Click += new System.EventHandler(this.PopHtmlPortTransp_Click);
            // 
            // popRemArqPortal
            // 
            this.popRemArqPortal.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.popRemCedC,
                this.popRemPorTrans,
                this.popRemCtChq});
            this.popRemArqPortal.Name = "popRemArqPortal";
            this.popRemArqPortal.Text = "Remover arquivos do portal";
            // 
            // popRemCedC
            // 
            this.popRemCedC.Name = "popRemCedC";
            this.popRemCedC.Text = "Cédulas C";
            this.popRemCedC.Click += new System.EventHandler(this.popRemCedC_Click);
            // 
            // popRemPorTrans
            // 
            this.popRemPorTrans.Name = "popRemPorTrans";
            this.popRemPorTrans.Text = "Portal da transparência";
            this.popRemPorTrans.Click += new System.EventHandler(this.popRemPorTrans_Click);
            // 
            // popRemCtChq
            // 
            this.popRemCtChq.Name = "popRemCtChq";
            this.popRemCtChq.Text = "Contra-cheques";
            this.popRemCtChq.Click += new System.EventHandler(this.popRemCtChq_Click);
            // 
            // menEnvCtChqServ
            // 
            this.menEnvCtChqServ.Name = "menEnvCtChqServ";
            this.menEnvCtChqServ.Text = "Enviar os contra-cheques ao servidor";
            this.menEnvCtChqServ.Click += new System.EventHandler(this.menEnvCtChqServ_Click);
            // 
            // envioDaCédulaCToolStripMenuItem
            // 
            this.envioDaCédulaCToolStripMenuItem.Name = "envioDaCédulaCToolStripMenuItem";
            this.envioDaCédulaCToolStripMenuItem.Text = "Envio da cédula C";
            this.envioDaCédulaCToolStripMenuItem.Click += new System.EventHandler(this.envioDaCédulaCToolStripMenuItem_Click);
            // 
            // popEnvLogCtChq
            // 
            this.popEnvLogCtChq.Name = "popEnvLogCtChq";
            this.popEnvLogCtChq.Text = "Logotipo do contra-cheque";
            this.popEnvLogCtChq.Click += new System.EventHandler(this.popEnvLogCtChq_Click);
            // 
            // manutençãoDeMensagensToolStripMenuItem
            // 
            this.manutençãoDeMensagensToolStripMenuItem.Name = "manutençãoDeMensagensToolStripMenuItem";
            this.manutençãoDeMensagensToolStripMenuItem.Text = "Manutenção de mensagens";
            this.manutençãoDeMensagensToolStripMenuItem.Click += new System.EventHandler(this.manutençãoDeMensagensToolStripMenuItem_Click);
            // 
            // atualizarDadosCadastraisDosServidoresToolStripMenuItem
            // 
            this.atualizarDadosCadastraisDosServidoresToolStripMenuItem.Name = "atualizarDadosCadastraisDosServidoresToolStripMenuItem";
            this.atualizarDadosCadastraisDosServidoresToolStripMenuItem.Text = "Atualizar dados cadastrais dos servidores";
            this.atualizarDadosCadastraisDosServidoresToolStripMenuItem.Click += new System.EventHandler(this.atualizarDadosCadastraisDosServidoresToolStripMenuItem_Click);
            // 
            // popEnvSenhaEmail
            // 
            this.popEnvSenhaEmail.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.popEnvSenhIndiv,
                this.popEnvSenhMassa,
                this.popEnvSenhManual});
            this.popEnvSenhaEmail.Name = "popEnvSenhaEmail";
            this.popEnvSenhaEmail.Text = "Enviar senha por e-mail";
            // 
            // popEnvSenhIndiv
            // 
            this.popEnvSenhIndiv.Name = "popEnvSenhIndiv";
            this.popEnvSenhIndiv.Text = "Individual";
            this.popEnvSenhIndiv.Click += new System.EventHandler(this.popEnvSenhIndiv_Click);
            // 
            // popEnvSenhMassa
            // 
            this.popEnvSenhMassa.Name = "popEnvSenhMassa";
            this.popEnvSenhMassa.Text = "Em massa";
            this.popEnvSenhMassa.Click += new System.EventHandler(this.popEnvSenhMassa_Click);
            // 
            // popEnvSenhManual
            // 
            this.popEnvSenhManual.Name = "popEnvSenhManual";
            this.popEnvSenhManual.Text = "Manual";
            this.popEnvSenhManual.Click += new System.EventHandler(this.popEnvSenhManual_Click);
            // 
            // popAjusTablesSpace
            // 
            this.popAjusTablesSpace.Name = "popAjusTablesSpace";
            this.popAjusTablesSpace.Text = "Ajustar o tablespace (Oracle)";
            this.popAjusTablesSpace.Click += new System.EventHandler(this.popAjusTablesSpace_Click);
            // 
            // popMigrarFolDelphi
            // 
            this.popMigrarFolDelphi.Name = "popMigrarFolDelphi";
            this.popMigrarFolDelphi.Text = "Migrar a folha Delphi";
            this.popMigrarFolDelphi.Click += new System.EventHandler(this.popMigrarFolDelphi_Click);
            // 
            // cadastroToolStripMenuItem
            // 
            this.cadastroToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.portariaToolStripMenuItem,
                this.toolStripMenuItem3,
                this.toolStripMenuItem4});
            this.cadastroToolStripMenuItem.Name = "cadastroToolStripMenuItem";
            this.cadastroToolStripMenuItem.Text = "&Cadastro";
            // 
            // portariaToolStripMenuItem
            // 
            this.portariaToolStripMenuItem.Name = "portariaToolStripMenuItem";
            this.portariaToolStripMenuItem.Text = "Portarias de viagem";
            this.portariaToolStripMenuItem.Click += new System.EventHandler(this.MenPortViagClick);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.atualizarCadastroDeFuncionáriosToolStripMenuItem,
                this.toolStripMenuItem5});
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Text = "Cadastros auxiliares";
            // 
            // atualizarCadastroDeFuncionáriosToolStripMenuItem
            // 
            this.atualizarCadastroDeFuncionáriosToolStripMenuItem.Name = "atualizarCadastroDeFuncionáriosToolStripMenuItem";
            this.atualizarCadastroDeFuncionáriosToolStripMenuItem.Text = "Atualizar o cadastro de funcionários";
            this.atualizarCadastroDeFuncionáriosToolStripMenuItem.Click += new System.EventHandler(this.atualizarCadastroDeFuncionáriosToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Text = "Projetos/atividades";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Text = "Sair";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // utilitáriosToolStripMenuItem
            // 
            this.utilitáriosToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.calculadoraToolStripMenuItem,
                this.toolStripMenuItem1});
            this.utilitáriosToolStripMenuItem.Name = "utilitáriosToolStripMenuItem";
            this.utilitáriosToolStripMenuItem.Text = "&Utilitários";
            // 
            // calculadoraToolStripMenuItem
            // 
            this.calculadoraToolStripMenuItem.Name = "calculadoraToolStripMenuItem";
            this.calculadoraToolStripMenuItem.Text = "Calculadora";
            this.calculadoraToolStripMenuItem.Click += new System.EventHandler(this.CalculadoraToolStripMenuItemClick);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.enviarAsPortariasAoServidorWEBToolStripMenuItem,
                this.importarDoMóduloWebToolStripMenuItem,
                this.exportarDadosParaOSistemaDeDiáriasToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "Servidor WEB";
            // 
            // enviarAsPortariasAoServidorWEBToolStripMenuItem
            // 
            this.enviarAsPortariasAoServidorWEBToolStripMenuItem.Name = "enviarAsPortariasAoServidorWEBToolStripMenuItem";
            this.enviarAsPortariasAoServidorWEBToolStripMenuItem.Text = "Enviar as portarias ao servidor WEB";
            this.enviarAsPortariasAoServidorWEBToolStripMenuItem.Click += new System.EventHandler(this.enviarAsPortariasAoServidorWEBToolStripMenuItem_Click);
            // 
            // importarDoMóduloWebToolStripMenuItem
            // 
            this.importarDoMóduloWebToolStripMenuItem.Name = "importarDoMóduloWebToolStripMenuItem";
            this.importarDoMóduloWebToolStripMenuItem.Text = "Importar do módulo WEB";
            this.importarDoMóduloWebToolStripMenuItem.Click += new System.EventHandler(this.importarDoMóduloWebToolStripMenuItem_Click);
            // 
            // exportarDadosParaOSistemaDeDiáriasToolStripMenuItem
            // 
            this.exportarDadosParaOSistemaDeDiáriasToolStripMenuItem.Name = "exportarDadosParaOSistemaDeDiáriasToolStripMenuItem";
            this.exportarDadosParaOSistemaDeDiáriasToolStripMenuItem.Text = "Exportar dados para o sistema de diárias";
            // 
            // relatóriosToolStripMenuItem1
            // 
            this.relatóriosToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripMenuItem2});
            this.relatóriosToolStripMenuItem1.Name = "relatóriosToolStripMenuItem1";
            this.relatóriosToolStripMenuItem1.Text = "&Relatórios";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.resumoDeDiáriasPorPeríToolStripMenuItem});
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "Diárias";
            // 
            // resumoDeDiáriasPorPeríToolStripMenuItem
            // 
            this.resumoDeDiáriasPorPeríToolStripMenuItem.Name = "resumoDeDiáriasPorPeríToolStripMenuItem";
            this.resumoDeDiáriasPorPeríToolStripMenuItem.Text = "Resumo de diárias por período";
            this.resumoDeDiáriasPorPeríToolStripMenuItem.Click += new System.EventHandler(this.resumoDeDiáriasPorPeríToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.btnFunc,
                this.toolStripSeparator1,
                this.btnFolha,
                this.toolStripSeparator5,
                this.BtnGfip,
                this.toolStripSeparator6,
                this.btnTCM,
                this.toolStripSeparator7,
                this.btnConven,
                this.toolStripSeparator8,
                this.btnPortar,
                this.toolStripSeparator9,
                this.btnRecib,
                this.toolStripSeparator10,
                this.btnResum,
                this.toolStripSeparator11,
                this.btnCedC,
                this.toolStripSeparator12,
                this.btnConsCpoConf,
                this.toolStripSeparator14,
                this.btnSair});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1008, 25);
            this.toolStrip1.TabIndex = 1;
            // 
            // btnFunc
            // 
            this.btnFunc.Name = "btnFunc";
            this.btnFunc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnFunc.Text = "Funcionários";
            this.btnFunc.Click += new System.EventHandler(this.FuncionáriosToolStripMenuItemClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // btnFolha
            // 
            this.btnFolha.Name = "btnFolha";
            this.btnFolha.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnFolha.Text = "Folha";
            this.btnFolha.Click += new System.EventHandler(this.ProcessamentoToolStripMenuItemClick);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // BtnGfip
            // 
            this.BtnGfip.Name = "BtnGfip";
            this.BtnGfip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.BtnGfip.Text = "SEFIP";
            this.BtnGfip.Click += new System.EventHandler(this.geraçãoDoArquivoSefipreToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // btnTCM
            // 
            this.btnTCM.Name = "btnTCM";
            this.btnTCM.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnTCM.Text = "TCM";
            this.btnTCM.Click += new System.EventHandler(this.TCM_Econtas_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // btnConven
            // 
            this.btnConven.Name = "btnConven";
            this.btnConven.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnConven.Text = "Convênios";
            this.btnConven.Click += new System.EventHandler(this.MenConvenClick);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // btnPortar
            // 
            this.btnPortar.Name = "btnPortar";
            this.btnPortar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPortar.Text = "Portarias";
            this.btnPortar.Click += new System.EventHandler(this.MenPortViagClick);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // btnRecib
            // 
            this.btnRecib.Name = "btnRecib";
            this.btnRecib.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnRecib.Text = "Recibos";
            this.btnRecib.Click += new System.EventHandler(this.menImpRecTXT_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // btnResum
            // 
            this.btnResum.Name = "btnResum";
            this.btnResum.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnResum.Text = "Resumo";
            this.btnResum.Click += new System.EventHandler(this.ResumoPorCompetênciaToolStripMenuItemClick);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // btnCedC
            // 
            this.btnCedC.Name = "btnCedC";
            this.btnCedC.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCedC.Text = "Cédula C";
            this.btnCedC.Click += new System.EventHandler(this.MenCedulCClick);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // btnConsCpoConf
            // 
            this.btnConsCpoConf.Name = "btnConsCpoConf";
            this.btnConsCpoConf.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnConsCpoConf.Text = "Relação configurável";
            this.btnConsCpoConf.Click += new System.EventHandler(this.filtroCompletoToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            // 
            // btnSair
            // 
            this.btnSair.Name = "btnSair";
            this.btnSair.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSair.Text = "Sair";
            this.btnSair.Click += new System.EventHandler(this.mnSair);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripButton1});
            this.toolStrip2.Location = new System.Drawing.Point(0, 49);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(1008, 25);
            this.toolStrip2.TabIndex = 2;
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = "Baixar a versão nova";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            this.toolStripButton1.MouseLeave += new System.EventHandler(this.toolStripButton1_MouseLeave);
            this.toolStripButton1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.toolStripButton1_MouseMove);
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripButton2});
            this.toolStrip3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.TabIndex = 3;
            this.toolStrip3.Visible = false;
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Name = "toolStripButton2";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.stPanel1,
                this.stPainel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 668);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1008, 22);
            this.statusStrip1.TabIndex = 4;
            // 
            // stPanel1
            // 
            this.stPanel1.Name = "stPanel1";
            this.stPanel1.Spring = true;
            this.stPanel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // stPainel2
            // 
            this.stPainel2.Name = "stPainel2";
            this.stPainel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panPrinc
            // 
            this.panPrinc.BackColor = System.Drawing.Color.Blue;
            this.panPrinc.ContextMenuStrip = this.contextMenuStrip1;
            this.panPrinc.Controls.Add(this.lblRiscDeBloq);
            this.panPrinc.Controls.Add(this.lblModDisp);
            this.panPrinc.Controls.Add(this.LblMenu);
            this.panPrinc.Controls.Add(this.logoESocial);
            this.panPrinc.Controls.Add(this.logoSIAP);
            this.panPrinc.Controls.Add(this.button2);
            this.panPrinc.Controls.Add(this.button8);
            this.panPrinc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panPrinc.Location = new System.Drawing.Point(0, 74);
            this.panPrinc.Name = "panPrinc";
            this.panPrinc.Size = new System.Drawing.Size(1008, 594);
            this.panPrinc.TabIndex = 6;
            this.panPrinc.DoubleClick += new System.EventHandler(this.Panel1DoubleClick);
            // 
            // LblMenu
            // 
            this.LblMenu.AutoSize = true;
            this.LblMenu.BackColor = System.Drawing.Color.Transparent;
            this.LblMenu.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.LblMenu.ForeColor = System.Drawing.Color.White;
            this.LblMenu.Location = new System.Drawing.Point(8, 8);
            this.LblMenu.Name = "LblMenu";
            this.LblMenu.Size = new System.Drawing.Size(0, 19);
            this.LblMenu.TabIndex = 0;
            // 
            // lblModDisp
            // 
            this.lblModDisp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblModDisp.AutoSize = true;
            this.lblModDisp.BackColor = System.Drawing.Color.Transparent;
            this.lblModDisp.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.lblModDisp.ForeColor = System.Drawing.Color.Transparent;
            this.lblModDisp.Location = new System.Drawing.Point(740, 550);
            this.lblModDisp.Name = "lblModDisp";
            this.lblModDisp.Size = new System.Drawing.Size(250, 29);
            this.lblModDisp.TabIndex = 1;
            this.lblModDisp.Text = "Folha de Pagamento";
            // 
            // lblRiscDeBloq
            // 
            this.lblRiscDeBloq.BackColor = System.Drawing.Color.Yellow;
            this.lblRiscDeBloq.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular);
            this.lblRiscDeBloq.Location = new System.Drawing.Point(0, 297);
            this.lblRiscDeBloq.Name = "lblRiscDeBloq";
            this.lblRiscDeBloq.Size = new System.Drawing.Size(1008, 46);
            this.lblRiscDeBloq.TabIndex = 2;
            this.lblRiscDeBloq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblRiscDeBloq.Visible = false;
            this.lblRiscDeBloq.Click += new System.EventHandler(this.lblRiscDeBloq_Click);
            this.lblRiscDeBloq.MouseLeave += new System.EventHandler(this.lblRiscDeBloq_MouseLeave);
            this.lblRiscDeBloq.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblRiscDeBloq_MouseMove);
            // 
            // logoESocial
            // 
            this.logoESocial.BackColor = System.Drawing.Color.Transparent;
            this.logoESocial.Location = new System.Drawing.Point(8, 500);
            this.logoESocial.Name = "logoESocial";
            this.logoESocial.Size = new System.Drawing.Size(120, 80);
            this.logoESocial.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.logoESocial.TabIndex = 3;
            this.logoESocial.TabStop = false;
            this.logoESocial.Paint += new System.Windows.Forms.PaintEventHandler(this.PictureBox1Paint);
            // 
            // logoSIAP
            // 
            this.logoSIAP.BackColor = System.Drawing.Color.Transparent;
            this.logoSIAP.Location = new System.Drawing.Point(136, 500);
            this.logoSIAP.Name = "logoSIAP";
            this.logoSIAP.Size = new System.Drawing.Size(120, 80);
            this.logoSIAP.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.logoSIAP.TabIndex = 4;
            this.logoSIAP.TabStop = false;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(8, 40);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(120, 23);
            this.button2.TabIndex = 5;
            this.button2.Text = "Suporte";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.Button2Click);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(136, 40);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(75, 23);
            this.button8.TabIndex = 6;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.Timer1Tick);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // frmPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 690);
            this.Controls.Add(this.panPrinc);
            this.Controls.Add(this.toolStrip3);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmPrincipal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Folha de Pagamento";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPrincipal_FormClosing);
            this.Shown += new System.EventHandler(this.FrmPrincipalShown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPrincipalKeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FrmPrincipalKeyPress);
            this.MouseCaptureChanged += new System.EventHandler(this.frmPrincipal_MouseCaptureChanged);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmPrincipal_MouseMove);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.menuSolfDiarias.ResumeLayout(false);
            this.menuSolfDiarias.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoESocial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoSIAP)).EndInit();
            this.panPrinc.ResumeLayout(false);
            this.panPrinc.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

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
                    string pastaBase = System.IO.Path.GetFullPath(p.TrimEnd('\\') + @"\");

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
