using Componentes.SYRELIN.Bases;
using System;
using System.Windows.Forms;
using Folha.classes;

namespace Folha
{
  /// <summary>
  /// Maps one row of REMESSA, a month's remittance, identified by bank, agreement and remittance
  /// number together.
  /// </summary>
  public class Remessa : RPMClassBD
  {
    /* 
     * Classe que representa a remessa de um mês
    */

    #region declaração das propriedades da classe

    //campos representado a classe
    private IntRPMField chavBco = new IntRPMField("REMESSA");
    /// <summary>
    /// The length in parentheses is passed with the table name when the field is built, so it
    /// should match the column definition.
    /// </summary>
    private StrRPMField convenio = new StrRPMField("REMESSA", "(20)");
    private IntRPMField remes = new IntRPMField("REMESSA");
    private IntRPMField unidCont = new IntRPMField("REMESSA");
    private CharRPMField cartao = new CharRPMField("REMESSA");
    private DateTimeRPMField datGerac = new DateTimeRPMField("REMESSA");
    private DateTimeRPMField datCred = new DateTimeRPMField("REMESSA");
    private CharRPMField ehMultBco = new CharRPMField("REMESSA");
    /// <summary>
    /// CodSecret is a plain string and is not listed in Campos, so it is never read from or written
    /// to the table.
    /// </summary>
    private String codSecret = "";
    private IntRPMField chavConta = new IntRPMField("REMESSA");
    private StrRPMField titAuxil = new StrRPMField("REMESSA", "(50)");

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
      Campos = new RPMField[] { chavBco, convenio, remes, unidCont, cartao, datGerac, datCred
                               , ehMultBco,chavConta, titAuxil };
    }

    #endregion

    #endregion

    #region métodos herdados

    /// <summary>
    /// wherAux is not used; the lookup screen is built from this object's own field list.
    /// </summary>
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

    public DateTimeRPMField DatGerac { get => datGerac; set => datGerac = value; }
    public DateTimeRPMField DatCred { get => datCred; set => datCred = value; }
    public IntRPMField ChavBco { get => chavBco; set => chavBco = value; }
    public StrRPMField Convenio { get => convenio; set => convenio = value; }
    public IntRPMField Remes { get => remes; set => remes = value; }
    public IntRPMField UnidCont { get => unidCont; set => unidCont = value; }
    public CharRPMField Cartao { get => cartao; set => cartao = value; }
    public string CodSecret { get => codSecret; set => codSecret = value; }
    public CharRPMField EhMultBco { get => ehMultBco; set => ehMultBco = value; }
    public IntRPMField ChavConta { get => chavConta; set => chavConta = value; }
    public StrRPMField TitAuxil { get => titAuxil; set => titAuxil = value; }

    #endregion

  }//fim da classe Remessa
}
