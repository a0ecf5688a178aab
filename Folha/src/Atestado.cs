/*
 * Keeps medical certificate (atestado) records in the ATESTADO table and mirrors each one into an
 * absence (Afastamento) record. The constructor attaches a database executor on the shared
 * connection and binds every field to its column through atualCampos. Callers fill the field
 * objects and use the inherited insert, update and delete operations. The static addRemAtestAfast
 * creates, updates or deletes the matching absence. When a payroll is found, it then rebuilds that
 * payroll's fixed events and absence events for the employment link.
 */
using System;
using Componentes.SYRELIN.Bases;
using comum;

namespace Folha
{
  public class Atestado : SYRELINClassBD
  {
    #region declaração das propriedades da classe

    /// <summary>
    /// Only primary key field; every other column is keyed by this code.
    /// </summary>
    private IntSYRELINField chave = new IntSYRELINField("ATESTADO");
    /// <summary>
    /// Employment link code of at most 15 characters; addRemAtestAfast uses it to find the absence,
    /// the ServiVincul record and the payroll summary.
    /// </summary>
    private StrSYRELINField codVincul = new StrSYRELINField("ATESTADO", "(15)");
    private DateTimeSYRELINField inicio = new DateTimeSYRELINField("ATESTADO");
    private DateTimeSYRELINField fim = new DateTimeSYRELINField("ATESTADO");

    private StrSYRELINField cid = new StrSYRELINField("ATESTADO", "(10)");
    private StrSYRELINField medNome = new StrSYRELINField("ATESTADO", "(60)");
    private StrSYRELINField medCRM = new StrSYRELINField("ATESTADO", "(30)");
    private StrSYRELINField localAtest = new StrSYRELINField("ATESTADO", "(100)");
    private StrSYRELINField observacao = new StrSYRELINField("ATESTADO", "(500)");


    #endregion



    #region construtores da classe

    public Atestado()
    {
      ExecBco = new ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);

      atualCampos();

      StrApelid = "ATE";
      StrTitul = "Atestados";
    }

    #region Atualiza Campos

    private void atualCampos()
    {
      // chave primária
      chave.NomField = "CODIG_ATEST";
      chave.isChavPrim = true;


      codVincul.NomField = "CODIG_VINCU";
      inicio.NomField = "INICI_ATEST"; inicio.ApelidField = "Inicio";
      fim.NomField = "FINAL_ATEST"; fim.ApelidField = "Fim";

      cid.NomField = "CID_ATEST"; cid.ApelidField = "CID";
      medNome.NomField = "MEDIC_ATEST"; medNome.ApelidField = "Medico";
      medCRM.NomField = "CRM_ATEST"; medCRM.ApelidField = "CRM";
      localAtest.NomField = "LOCAL_ATEST"; localAtest.ApelidField = "Local";
      observacao.NomField = "OBSER_ATEST"; observacao.ApelidField = "Observação";



      // campos da lista de campos
      SYRELINField[] campos = new SYRELINField[] { chave, codVincul, inicio, fim, cid, medNome, medCRM, localAtest, observacao };
      // Campos keeps these exact instances, so a field object swapped in later through a property
      // setter is not part of the list.
      Campos = campos;

      campos = null;
    }

    #endregion

    #endregion

    #region métodos herdados

    public override void Consultar(string wherAux)
    {

    }

    #endregion

    #region métodos da classe

    /// <summary>
    /// Absence and payroll side of saving an atestado; chavFol may be 0 to let the method find the
    /// payroll itself, and chavServ is only used when a new absence is inserted.
    /// </summary>
    public static void addRemAtestAfast(Atestado atest, int chavServ, bool ehExclusao, int chavFol)
    {
      Afastamento afast = new Afastamento();
      afast.CodVincul.Value = atest.CodVincul.Value.ToString();
      afast.Inicio.Value = atest.Inicio.Value.ToString();

      ServiVincul sv = null;

      // Looks up the absence by the link code and start date copied from the atestado; a new
      // absence is built only when this finds nothing and the call is not a deletion.
      if (!afast.setVlrObjChave() && !ehExclusao)
      {
        sv = new ServiVincul();
        sv.CodVincul.Value = atest.CodVincul.Value.ToString();
        sv.setVlrObjChave();
        // Starts the insert from a fresh object, so no values left by the failed lookup are
        // carried into it.
        afast = new Afastamento();

        afast.ChavServ.Value = chavServ.ToString();
        afast.CodVincul.Value = atest.CodVincul.Value.ToString();
        afast.Inicio.Value = atest.Inicio.Value.ToString();
        afast.Fim.Value = atest.Fim.Value.ToString();
        afast.Observacao.Value = atest.Observacao.Value.ToString();
        afast.Tipo.Value = "81";  // atestado
        afast.Data.Value = atest.Inicio.Value.ToString();
        // Base pay for the absence is computed by the employment link for the atestado's start
        // month, passed as month and four-digit year.
        afast.RemBase.Value = sv.getRemAfast(afast, Funcoes.StrToDate(atest.Inicio.Value.ToString()).ToString("MM/yyyy"));

        afast.inserir();

      }
      else if (ehExclusao)
        afast.excluir();
      else
      {
        afast.Inicio.Value = atest.Inicio.Value.ToString();
        afast.Fim.Value = atest.Fim.Value.ToString();
        afast.Observacao.Value = atest.Observacao.Value.ToString();
        afast.alterar();
      }


      // Achar no servidor corrente a folha do período e recalcular totais 
      if (chavFol == 0)
      {
        // With no payroll key from the caller, the executor's current date picks the month, and
        // that month's normal payroll summary for this link supplies the key; if none is found,
        // chavFol stays 0 and no recalculation runs.
        String msrEvt = Funcao.getData(afast.ExecBco).ToString("MM/yyyy");
        ResumoFolha res = new ResumoFolha();

        res = res.getResFolNorm(msrEvt, atest.CodVincul.Value.ToString(), true);
        if (!Funcao.chavNula(res))
          chavFol = Funcoes.StrToInt(res.ChavFol.Value.ToString());
        res = null;
      }


      if (chavFol > 0)
      {
        // sv is loaded only in the insert branch, so it is loaded here when still missing.
        if (Funcao.chavNula(sv))
        {
          sv = new ServiVincul();
          sv.CodVincul.Value = atest.CodVincul.Value.ToString();
          sv.setVlrObjChave();
        }

        Folha f = new Folha();
        f.Chave.Value = chavFol.ToString();
        f.setVlrObjChave();

        // Fixed events are rebuilt for the month of the payroll's own date, which can differ from
        // the atestado's month.
        EventFixo evtFixo = new EventFixo(sv, Funcoes.StrToDate(f.Data.Value.ToString()).ToString("MM/yyyy"));
        evtFixo.AddRemFixos(false, false, false);
        evtFixo = null;
        f = null;

        ResumoFolha resumo = new ResumoFolha();
        resumo = resumo.getResumo(chavFol, atest.CodVincul.Value.ToString());
        // The absence events are adjusted against the summary of this payroll and link, after the
        // fixed events are re-added.
        global::Folha.forms.frmServi.ajustEvtAfast(sv, resumo);

        resumo = null;
      }// if (chavFol > 0)

      sv = null;
      afast = null;

    }

    #endregion

    #region propriedades da classe

    public IntSYRELINField Chave { get => chave; set => chave = value; }
    public StrSYRELINField CodVincul { get => codVincul; set => codVincul = value; }
    public DateTimeSYRELINField Inicio { get => inicio; set => inicio = value; }
    public DateTimeSYRELINField Fim { get => fim; set => fim = value; }
    public StrSYRELINField Cid { get => cid; set => cid = value; }
    public StrSYRELINField MedNome { get => medNome; set => medNome = value; }
    public StrSYRELINField MedCRM { get => medCRM; set => medCRM = value; }
    public StrSYRELINField LocalAtest { get => localAtest; set => localAtest = value; }
    public StrSYRELINField Observacao { get => observacao; set => observacao = value; }

    #endregion

  }//fim da classe Atestado
}
