/*
 * A Windows Forms record-editing form, derived from frmCadastro, whose fields hold references to
 * its tabs, grids, buttons, masked edits, radio buttons and lookup arrays, plus a Dispose override
 * that releases its component container. The fields carry no initializers, so each is null until
 * some other code of this partial class assigns it. Lookup arrays sit beside the controls, so
 * selection code can keep typed records next to the text boxes that show them. Disposal follows
 * the standard pattern: managed components go first, only on explicit disposal, and the base form
 * always cleans up last.
 */
using System.Net.Mail;
using System.Data.OracleClient;
using System.Windows.Forms;
using Folha.classes;
using Microsoft.VisualBasic;


using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using auxVB;

namespace Folha.forms
{
  public partial class frmServi : frmCadastro
  {
    /// <summary>
    /// JalvoTix is used for most free-text inputs, while plain TextBox fields such as edtSecret or
    /// the description boxes sit beside them; code that reads or clears the form must handle both
    /// types, since they are separate classes.
    /// </summary>
    private JalvoTix edtTit_Uf;
    private System.Windows.Forms.Label label49;
    private JalvoTix edtEmail;
    private System.Windows.Forms.Label label44;
    private System.Windows.Forms.Label label48;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox edtSecret;
    private System.Windows.Forms.Label lblSetor;
    private System.Windows.Forms.Label lblSecao;
    private System.Windows.Forms.Label lblCargo;
    private System.Windows.Forms.Label lblFuncao;
    private System.Windows.Forms.Label lblQtdHor;
    private System.Windows.Forms.Label lblQtdProgr;
    private System.Windows.Forms.Label lblQtdVale;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.TabPage tabAfast;
    /// <summary>
    /// listAfast works with btnNovAfast, btnAltAfast and btnExcAfast, which share its suffix; the
    /// same grid-plus-three-buttons layout repeats for listObs with btnNovObs, btnAltObs and
    /// btnExcObs.
    /// </summary>
    private System.Windows.Forms.DataGridView listAfast;
    private System.Windows.Forms.Button btnAltAfast;
    private System.Windows.Forms.Button btnExcAfast;
    private System.Windows.Forms.Button btnNovAfast;
    /// <summary>
    /// These three value boxes are plain TextBox controls, so any number shown in them is stored as
    /// text and must be parsed by whoever reads them.
    /// </summary>
    private System.Windows.Forms.TextBox edtVlrBruto;
    private System.Windows.Forms.TextBox edtVlrLiquido;
    private System.Windows.Forms.TextBox edtVlrDesc;
    private System.Windows.Forms.Label label46;
    private System.Windows.Forms.Label label47;
    private System.Windows.Forms.Label label45;
    private System.Windows.Forms.Button btnAlterar;
    private System.Windows.Forms.Button btnNovEvent;
    private System.Windows.Forms.Button btnExcEvent;
    private System.Windows.Forms.TabPage tabEvFixo;
    private System.Windows.Forms.TabControl tabControlServ;
    private System.Windows.Forms.TabControl tabControlVincul;
    private System.Windows.Forms.DataGridView listEvFixo;
    private System.Windows.Forms.TabPage tabVinc;
    /// <summary>
    /// Unlike most controls here, btnNovVincul is public, so code outside the class can reach it
    /// directly; renaming or making it private breaks any such caller.
    /// </summary>
    public System.Windows.Forms.Button btnNovVincul;
    private System.Windows.Forms.DataGridView listVinculos;
    /// <summary>
    /// The three list-filter radio buttons are standard RadioButton controls, while the
    /// account-type, sex and deficiency options use SYRELINRadioButton; they are separate types, so
    /// code that treats them the same way needs a shared base class.
    /// </summary>
    private System.Windows.Forms.RadioButton rbListFunc_Ativ;
    private System.Windows.Forms.RadioButton rbListFunc_Inat;
    private System.Windows.Forms.RadioButton rbListFunc_Pend;
    private System.Windows.Forms.GroupBox groupBox5;
    private System.Windows.Forms.Label label43;
    private JalvoTix edtConta;
    private JalvoTix edtAgencia;
    private JalvoTix edtBanco;
    private System.Windows.Forms.Label label41;
    private SYRELINRadioButton rbTpCta_CC;
    private SYRELINRadioButton rbTpCta_Poup;
    private SYRELINRadioButton rbTpCta_CtSal;
    private System.Windows.Forms.GroupBox gbTpConta;
    private System.Windows.Forms.TabPage tbVincEmpreg;
    /// <summary>
    /// Each SYRELINBtnCons button is paired by name with a code box and, for several, a description
    /// TextBox; for example btnEstCivil goes with edtCodEstCivil and edtDesEstCivil, and btnRacaCor
    /// with edtCodRaca and edtDescRaca.
    /// </summary>
    private SYRELINBtnCons btnRacaCor;
    private SYRELINBtnCons btnVincRais;
    private SYRELINBtnCons btnGrauInst;
    private SYRELINBtnCons btnNacion;
    private SYRELINBtnCons btnEstCivil;
    private System.Windows.Forms.TextBox edtDesEstCivil;
    private System.Windows.Forms.TextBox edtDescRaca;
    private System.Windows.Forms.TextBox edtDescInstrucao;
    private JalvoTix edtObserv;
    /// <summary>
    /// listaServ is protected internal, so subclasses and any code in the same assembly can read or
    /// change this grid directly.
    /// </summary>
    protected internal System.Windows.Forms.DataGridView listaServ;
    private JalvoTix edtCodInstruc;
    private System.Windows.Forms.TextBox edtDescNacion;
    private JalvoTix edtCodNacion;
    private JalvoTix edtCodRaca;
    private JalvoTix edtCodEstCivil;
    private System.Windows.Forms.TextBox edtDescVincRais;
    private JalvoTix edtCodVincRais;
    private SYRELINRadioButton rbSexo_Femin;
    private SYRELINRadioButton rbSexo_Masc;
    /// <summary>
    /// The seven rbDefic_ options sit next to the public gb_TipDefic group box; code outside the
    /// class that hides or disables that box affects every option inside it.
    /// </summary>
    private SYRELINRadioButton rbDefic_Nenhum;
    private SYRELINRadioButton rbDefic_Fisica;
    private SYRELINRadioButton rbDefic_Auditiva;
    private SYRELINRadioButton rbDefic_Visual;
    private SYRELINRadioButton rbDefic_Mental;
    private SYRELINRadioButton rbDefic_Multipla;
    private SYRELINRadioButton rbDefic_Reabilit;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label label40;
    private System.Windows.Forms.Label label37;
    private System.Windows.Forms.Label label42;
    private System.Windows.Forms.Label label39;
    private System.Windows.Forms.Label label38;
    private JalvoTix edtPai;
    private JalvoTix edtMae;
    private System.Windows.Forms.TabPage tbInfExtras;
    private JalvoTix edtEnd_Estado;
    /// <summary>
    /// Inputs that need a fixed format, such as CEP, phone, dates, CPF and Pasep, use
    /// SYRELINMaskEdit instead of JalvoTix.
    /// </summary>
    private SYRELINMaskEdit edtEnd_CEP;
    private JalvoTix edtEnd_Cidade;
    private SYRELINMaskEdit edtTelefone;
    private JalvoTix edtEnd_Bairro;
    private JalvoTix edtEnd_Numer;
    private JalvoTix edtEnd_Rua;
    private JalvoTix edtNasc_Estado;
    private JalvoTix edtNasc_Cidade;
    private SYRELINMaskEdit edtNasc_Data;
    private SYRELINMaskEdit edtHab_Valid;
    private JalvoTix edtHab_Cat;
    private JalvoTix edtHab_Numer;
    private JalvoTix edtRegNasc_Livro;
    private SYRELINMaskEdit edtCPF;
    private JalvoTix edtRegNasc_Folha;
    private JalvoTix edtRegNasc_Numer;
    private JalvoTix edtCTPS_DRT;
    private SYRELINMaskEdit edtCTPS_Data;
    private JalvoTix edtCTPS_Serie;
    private JalvoTix edtCTPS_Numer;
    private JalvoTix edtRegCon_Orgao;
    private JalvoTix edtRegCon_Numer;
    private JalvoTix edtReservista;
    private JalvoTix edtTit_Secao;
    private JalvoTix edtTitZona;
    private JalvoTix edtTit_Numer;
    private SYRELINMaskEdit edtRG_Data;
    private JalvoTix edtRg_Orgao;
    private JalvoTix edtRg_Numer;
    private SYRELINMaskEdit edtPasep;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.Label label17;
    private System.Windows.Forms.Label lblNasc_Cidade;
    private System.Windows.Forms.Label lblNasc_Estad;
    private System.Windows.Forms.Label label20;
    private System.Windows.Forms.Label label21;
    private System.Windows.Forms.Label label22;
    private System.Windows.Forms.Label label23;
    private System.Windows.Forms.Label label24;
    private System.Windows.Forms.Label label25;
    private System.Windows.Forms.Label label26;
    private System.Windows.Forms.Label label27;
    private System.Windows.Forms.Label label28;
    private System.Windows.Forms.Label label29;
    private System.Windows.Forms.Label label30;
    private System.Windows.Forms.Label label31;
    private System.Windows.Forms.Label label32;
    private System.Windows.Forms.Label label35;
    private System.Windows.Forms.Label label34;
    private System.Windows.Forms.Label label33;
    private System.Windows.Forms.Label label36;
    private System.Windows.Forms.TextBox edtMatricula;
    private JalvoTix edtNome;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TabPage tabComplem;
    private System.Windows.Forms.TabPage tabServDadPess;
    private SYRELINCheckBox chBxBloqFunc;
    private System.Windows.Forms.Label label50;
    private System.Windows.Forms.Label lblInicPerAquis;
    /// <summary>
    /// btnImpVinc, gb_TipDefic, btnCpExtSiope and btnCpExtESoc are also public, so external code
    /// may show, hide or wire them.
    /// </summary>
    public System.Windows.Forms.Button btnImpVinc;
    private JalvoTix edtTpSang;
    private System.Windows.Forms.Label label51;
    private SYRELINBtnCons btnTpSangue;
    private SYRELINBtnCons btnCtasUG;
    public System.Windows.Forms.GroupBox gb_TipDefic;
    private SYRELINBtnCons BtnUO;
    private System.Windows.Forms.Panel painEscConta;
    private System.Windows.Forms.Label lblContaCpoExtra;
    private SYRELINBtnCons btnBuscCpoExtr;
    private System.Windows.Forms.Button btnDirecEvt;
    private System.Windows.Forms.GroupBox gb_Observ;
    private System.Windows.Forms.Button btnAltObs;
    private System.Windows.Forms.Button btnExcObs;
    private System.Windows.Forms.Button btnNovObs;
    private System.Windows.Forms.DataGridView listObs;
    private System.Windows.Forms.Label lblDescBco;
    private SYRELINBtnCons btnCodCidNasc;
    private JalvoTix edtCodCidNasc;
    private SYRELINBtnCons btnCodCidEnd;
    private JalvoTix edtCodCidEnd;
    private JalvoTix edtAplelido;
    private System.Windows.Forms.Label label52;
    private System.Windows.Forms.TextBox EdtDescMunicEnderEsocial;
    private System.Windows.Forms.TextBox EdtDescMunicNascEsocial;
    public System.Windows.Forms.Button btnCpExtSiope;
    public System.Windows.Forms.Button btnCpExtESoc;
    /// <summary>
    /// These typed arrays start as null; code that indexes them must first check that they are
    /// assigned, or it will throw NullReferenceException.
    /// </summary>
    private Tip_Sangue[] tipo_Sangue;
    private EstadCivil[] estCivil;
    private RacaDir[] racaCor;
    private InstrucaoDir[] instrucao;
    private VinculRais[] vincRais;
    private auxCtaUG[] ctasUGs;

    /// <summary> 
    /// Limpar os recursos que estão sendo usados.
    /// </summary>
    /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
    protected override void Dispose(bool disposing)
    {
      // disposing is true only for an explicit Dispose call. When the finalizer runs instead,
      // other managed objects may already be finalized, so they are left alone.
      if (disposing)
      {
        // components is null when the form never created a container, and the check avoids a
        // NullReferenceException during disposal.
        if (components != null)
        {
          components.Dispose();
        }
      }
      // This runs whether or not disposing is true, so frmCadastro and the underlying Form always
      // release their own resources and the window handle. Skipping it would leave the base
      // classes undisposed.
      base.Dispose(disposing);
    }
  }
}
