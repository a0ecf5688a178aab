/*
 * Edits one exam record that belongs to the health-monitoring record passed to the constructor,
 * binding the controls to fields of the base form's Objeto cast to ExameMonSa. The constructor
 * attaches showCadast to BefShowCad, and showCadast then attaches the insert and save hooks and
 * binds each control. On Shown, insert mode fills defaults through clicNovo; otherwise the
 * procedure description is looked up through ESocial. Saving is cancelled when the exam date is
 * blank, earlier than the parent's DATA_ASO, or an enabled field is left unfilled.
 */
using System;
using System.Windows.Forms;
using comum;
using System.Data;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using static Componentes.SYRELIN.Bases.Tipos;

namespace Folha.forms
{
  public partial class frmCadExMonSaude : frmCadastro
  {
    /// <summary>
    /// Parent record: supplies CODIG_MONSA for new rows and DATA_ASO as the default and lower bound
    /// of the exam date.
    /// </summary>
    private MonSaudeTrab FObjMonsa;

    public frmCadExMonSaude(MonSaudeTrab objMonsa)
    {
      InitializeComponent();

      BefShowCad += new BefShowCadEventHandler(showCadast);
      btnNovo.Click += new EventHandler(clicNovo);

      FObjMonsa = objMonsa;
    }

    private void clicNovo(object sender, EventArgs e)
    {
      // DATA_ASO is reformatted as dd/MM/yyyy to fit the 99/99/9999 mask, so a new exam starts on
      // the ASO date.
      edtDtExame.Text = Funcoes.StrToDate( FObjMonsa.fieldByName("DATA_ASO", false).Value.ToString()).ToString("dd/MM/yyyy");
      rbOrdem_Inicial.Checked = true;
      rbResult_Normal.Checked = true;

      edtDtExame.Focus();
    }

    /// <summary>
    /// Runs before insert and copies the parent key, so the new exam row is stored under this
    /// monitoring record.
    /// </summary>
    private void antInserir()
    {
      ((ExameMonSa)Objeto).fieldByName("CODIG_MONSA", false).Value = FObjMonsa.fieldByName("CODIG_MONSA", false).Value;
    }

    private void antClicSalv(ref bool cancel)
    {
      // Checked first, so the date comparison below is only reached when the mask holds digits.
      if ( Funcao.soNumero(edtDtExame.Text).Equals("") )
      {
        cancel = true;
        MessageBox.Show("Data inválida!!!", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Error);
        edtDtExame.Focus();
      }
      else if ( Funcoes.StrToDate(edtDtExame.Text) < Funcoes.StrToDate(FObjMonsa.fieldByName("DATA_ASO", false).Value.ToString()) )
      {
        cancel = true;
        MessageBox.Show("A data do exame não pode ser anterior à do ASO!!!", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Error);
        edtDtExame.Focus();
      }
      else
      {
        // Pipe-delimited field list handed to temCpoSemPreenc; campoObg receives the control to
        // focus when it reports a blank field.
        string obrgPreenc = "|OBSER_EXAME|";

        Control campoObg = null;
        if (frmCadCat.temCpoSemPreenc(Objeto, this, obrgPreenc, ref campoObg))
        {
          cancel = true;
          
          Funcao.msgErroSimpl("Todos os campos habilitados devem estar preenchidos!!!");

          campoObg.Focus();          
        }
      }
    }

    /// <summary>
    /// Each radio group shares one field, and each button's VlrChecked ("1"/"2" for order, "1" to
    /// "4" for result) is the value it represents.
    /// </summary>
    private void showCadast()
    {
      ((ExameMonSa)Objeto).OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
      BefCcSalv += new BefCcSalvEventHandler(antClicSalv);

      utils.setObjSrcRPMControl(Objeto, this);

      edtDtExame.DataField  = ((ExameMonSa)Objeto).fieldByName("DATA_EXAME", false);
      edtCodProcDiag.DataField = ((ExameMonSa)Objeto).fieldByName("PROCE_EXAME", false);
      rbOrdem_Inicial.DataField = ((ExameMonSa)Objeto).fieldByName("ORDEM_EXAME", false);
      rbOrdem_Sequenc.DataField = ((ExameMonSa)Objeto).fieldByName("ORDEM_EXAME", false);
      rbResult_Normal.DataField = ((ExameMonSa)Objeto).fieldByName("RESUL_EXAME", false);
      rbResult_Alter.DataField = ((ExameMonSa)Objeto).fieldByName("RESUL_EXAME", false);
      rbResult_Estav.DataField = ((ExameMonSa)Objeto).fieldByName("RESUL_EXAME", false);
      rbResult_Agrav.DataField = ((ExameMonSa)Objeto).fieldByName("RESUL_EXAME", false);
      edtObserv.DataField = ((ExameMonSa)Objeto).fieldByName("OBSER_EXAME", false);
    }

    private void frmCadExMonSaude_Shown(object sender, EventArgs e)
    {      
      if (TpAbert == ShowFormCad.tpInserir)
        clicNovo(null, null);
      else
      {
        // reg[1] is the description shown beside the stored code.
        string[] reg = ESocial.getDadTabESocial(27, null, ((ExameMonSa)Objeto).fieldByName("PROCE_EXAME", false).Value.ToString());
        edtDescrProcDiag.Text = reg[1];
      }
    }

    /// <summary>
    /// Static code/description list of exam types; codes jump from 5 to 10.
    /// </summary>
    public static DataTable getTblTipExame()
    {
      DataTable tblEvt = new DataTable();

      tblEvt.Columns.Add("CODIGO");
      tblEvt.Columns.Add("DESCRICAO");

      tblEvt.Rows.Add(new object[]{"1", "Exame médico admissional"});
      tblEvt.Rows.Add(new object[]{"2", "Exame médico periódico, conforme Norma Regulamentadora 07 - NR-07 e/ou planejamento do Programa de Controle Médico de Saúde Ocupacional - PCMSO)"});
      tblEvt.Rows.Add(new object[]{"3", "Exame médico de retorno ao trabalho"});
      tblEvt.Rows.Add(new object[]{"4", "Exame médico de mudança de função"});
      tblEvt.Rows.Add(new object[]{"5", "Exame médico de monitoração pontual, não enquadrado nos demais casos"});
      tblEvt.Rows.Add(new object[]{"10", "Exame médico demissional"});

      return tblEvt;
    }

    private void btnProcDiag_Click(object sender, EventArgs e)
    {
      // The lookup is seeded with the current code; an empty reg[0] means nothing was picked, so
      // both boxes stay unchanged.
      string[] reg = ESocial.getRegTab27(edtCodProcDiag.Text.Trim());

      if ( !reg[0].Equals("") )
      {
        edtCodProcDiag.Text = reg[0];
        edtDescrProcDiag.Text = reg[1];
      }
    }

    private void edtCodProcDiag_KeyDown(object sender, KeyEventArgs e)
    {
      // Space or the plus key opens the lookup, since the code box is read-only.
      if ( e.KeyCode == Keys.Space || e.KeyCode == Keys.Oemplus )
        btnProcDiag_Click(null, null);
    }
  }
}
