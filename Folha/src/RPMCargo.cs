/*
 * Keeps payroll job positions in the RPMCARGO table: an integer key, a name of up to 60 characters
 * and a single-character FUNDEB flag. getRPMCargServ resolves a link code to the position code
 * stored on that link's own job (CODIG_RPMCG of CARGO).
 */
using Componentes.SYRELIN.Bases;
using System;
using System.Data;
using System.Windows.Forms;
using Folha.classes;

namespace Folha
{
  public class RPMCargo : SYRELINClassBD
  {
    /* 
     * Classe que representa o Cargo da folha de pagamento
    */

    #region declaração das propriedades da classe

    //campos representado a classe
    private IntSYRELINField chave = new IntSYRELINField("RPMCARGO");
    private StrSYRELINField nome = new StrSYRELINField("RPMCARGO", "(60)");
    /// <summary>
    /// Single-character column FUNDE_CARGO, stored as a char field.
    /// </summary>
    private CharSYRELINField fundeb = new CharSYRELINField("RPMCARGO");

    #endregion

    #region construtores da classe

    public RPMCargo()
    {
      ExecBco = new ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);

      atualCampos();
    }

    #region Atualiza Campos

    private void atualCampos()
    {
      // chave primária
      chave.NomField = "CODIG_CARGO";
      chave.isChavPrim = true;

      nome.NomField = "DESCR_CARGO";
      fundeb.NomField = "FUNDE_CARGO";


      // campos da lista de campos
      SYRELINField[] campos = new SYRELINField[] { chave, nome, fundeb };
      Campos = campos;

      campos = null;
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

    /// <summary>
    /// Método que retorna a chave do cargo da Rpm de acordo com o cargo do servidor pela tabela RPMCARGO
    /// </summary>
    public static int getRPMCargServ(string matricula)
    {
      int res = 0;
      // Joins the link's function (FUNCA_SERVI) to CARGO. Null becomes an empty string and each
      // single quote is doubled inside the literal, so ab'c is sent as 'ab''c'.
      String sqlSelect = "select C.CODIG_RPMCG " +
                          " from CARGO C join SERVI_VINCU SV on C.CODIG_CARGO = SV.FUNCA_SERVI " +
                          " where SV.CODIG_VINCU = '" + (matricula ?? "").Replace("'", "''") + "'";

      System.Data.DataSet auxDS = classes.infoBD.ObjConexao.getDataSet(sqlSelect, ref classes.infoBD.Conn);

      // Returns 0 when there is no row, when the first value is empty, or when it is not an
      // integer, since TryParse writes 0 on failure.
      if (auxDS.Tables[0].Rows.Count > 0)
        if (!auxDS.Tables[0].Rows[0][0].ToString().Equals(""))
          int.TryParse(auxDS.Tables[0].Rows[0][0].ToString(), out res);


      // The DataSet is disposed before returning, so only the parsed int leaves the method.
      auxDS.Dispose();
      auxDS = null;

      return res;
    }

    #endregion

    #region propriedades da classe
    public IntSYRELINField Chave { get => chave; set => chave = value; }
    public StrSYRELINField Nome { get => nome; set => nome = value; }
    public CharSYRELINField Fundeb { get => fundeb; set => fundeb = value; }
    #endregion
  }
}
