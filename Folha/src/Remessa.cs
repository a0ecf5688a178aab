/*
 * Keeps one row per bank remittance file in the REMESSA table. A row is identified by bank,
 * agreement and remittance number together, and also holds the control unit, card flag, generation
 * and credit dates, multi-bank flag, account key and an auxiliary title. The constructor attaches
 * the shared executor and binds the fields. Consultar opens a Consulta over this object.
 */
using Componentes.SYRELIN.Bases;
using System;
using System.Windows.Forms;
using Folha.classes;

namespace Folha
{
  public class Remessa : SYRELINClassBD
  {
    /* 
     * Classe que representa a remessa de um mês
    */

    #region declaração das propriedades da classe

    //campos representado a classe
    private IntSYRELINField chavBco = new IntSYRELINField("REMESSA");
    /// <summary>
    /// Agreement code of up to 20 characters; it is the second of the three key columns.
    /// </summary>
    private StrSYRELINField convenio = new StrSYRELINField("REMESSA", "(20)");
    /// <summary>
    /// Remittance number; together with bank and agreement it makes the composite key, so the same
    /// number may repeat under another bank or agreement.
    /// </summary>
    private IntSYRELINField remes = new IntSYRELINField("REMESSA");
    private IntSYRELINField unidCont = new IntSYRELINField("REMESSA");
    /// <summary>
    /// One-character card flag; ehMultBco is a one-character flag in the same way.
    /// </summary>
    private CharSYRELINField cartao = new CharSYRELINField("REMESSA");
    private DateTimeSYRELINField datGerac = new DateTimeSYRELINField("REMESSA");
    private DateTimeSYRELINField datCred = new DateTimeSYRELINField("REMESSA");
    private CharSYRELINField ehMultBco = new CharSYRELINField("REMESSA");
    /// <summary>
    /// Plain string rather than a SYRELIN field and absent from Campos, so it is not mapped to any
    /// column.
    /// </summary>
    private String codSecret = "";
    private IntSYRELINField chavConta = new IntSYRELINField("REMESSA");
    private StrSYRELINField titAuxil = new StrSYRELINField("REMESSA", "(50)");

    #endregion

    #region construtores da classe

    public Remessa()
    {
      ExecBco = new ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);

      atualCampos();
    }

    #region Atualiza Campos

    private void atualCampos()
    {
      // chave primária
      chavBco.NomField = "BANCO_REMES";
      // Three fields carry isChavPrim, so the key is composite; all three must hold values to
      // identify a row.
      chavBco.isChavPrim = true;

      convenio.NomField = "CONVE_REMES";
      convenio.isChavPrim = true;

      remes.NomField = "REMES_REMES";
      remes.isChavPrim = true;

      // campos da lista de campos
      unidCont.NomField = "UNCON_REMES";
      cartao.NomField = "CARTA_REMES";
      datGerac.NomField = "GERAC_REMES";
      datCred.NomField = "CREDI_REMES";
      ehMultBco.NomField = "MULTI_BANCO";
      chavConta.NomField = "CODIG_CONTA";
      titAuxil.NomField = "TITUL_AUXIL";

      // carga da lista
      Campos = new SYRELINField[] { chavBco, convenio, remes, unidCont, cartao, datGerac, datCred
                               , ehMultBco,chavConta, titAuxil };
    }

    #endregion

    #endregion

    #region métodos herdados

    public override void Consultar(string wherAux)
    {
      Consulta c = new Consulta(this);

      c.getConsulta();

      c = null;
    }

    #endregion

    #region métodos da classe

    #endregion

    #region propriedades da classe

    public DateTimeSYRELINField DatGerac { get => datGerac; set => datGerac = value; }
    public DateTimeSYRELINField DatCred { get => datCred; set => datCred = value; }
    public IntSYRELINField ChavBco { get => chavBco; set => chavBco = value; }
    public StrSYRELINField Convenio { get => convenio; set => convenio = value; }
    public IntSYRELINField Remes { get => remes; set => remes = value; }
    public IntSYRELINField UnidCont { get => unidCont; set => unidCont = value; }
    public CharSYRELINField Cartao { get => cartao; set => cartao = value; }
    public string CodSecret { get => codSecret; set => codSecret = value; }
    public CharSYRELINField EhMultBco { get => ehMultBco; set => ehMultBco = value; }
    public IntSYRELINField ChavConta { get => chavConta; set => chavConta = value; }
    public StrSYRELINField TitAuxil { get => titAuxil; set => titAuxil = value; }

    #endregion

  }//fim da classe Remessa
}
