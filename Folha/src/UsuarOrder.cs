/*
 * Keeps a user's ordering settings in USUAR_ORDFOLHA. The integer user code alone is the key, so
 * there is at most one row per user. Each row holds two ordering strings of up to 100 characters,
 * one for conference (ORDER_CONFE) and one for payroll (ORDER_FOLHA). The constructor attaches the
 * shared executor and binds the fields, and Consultar opens a Consulta over this object.
 */
using Componentes.SYRELIN.Bases;
using System.Windows.Forms;
using Folha.classes;

namespace Folha
{
  public class UsuarOrder : SYRELINClassBD
  {
    /* 
     * Classe que representa a ordenação de um usuário
    */

    #region declaração das propriedades da classe

    //campos representado a classe
    private IntSYRELINField chave = new IntSYRELINField("USUAR_ORDFOLHA");
    private StrSYRELINField conferen = new StrSYRELINField("USUAR_ORDFOLHA", "(100)");
    private StrSYRELINField folha = new StrSYRELINField("USUAR_ORDFOLHA", "(100)");

    #endregion

    #region construtores da classe

    public UsuarOrder()
    {
      ExecBco = new ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);

      atualCampos();
    }

    #region Atualiza Campos

    private void atualCampos()
    {
      // chave primária
      chave.NomField = "CODIG_USUAR";
      // Single key column, so a second insert for the same user code is a duplicate key.
      chave.isChavPrim = true;

      conferen.NomField = "ORDER_CONFE";
      folha.NomField = "ORDER_FOLHA";

      // campos da lista de campos
      Campos = new SYRELINField[] { chave, conferen, folha };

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
    public IntSYRELINField Chave { get => chave; set => chave = value; }
    public StrSYRELINField Conferen { get => conferen; set => conferen = value; }
    public StrSYRELINField Folha { get => folha; set => folha = value; }
    #endregion
  }
}
