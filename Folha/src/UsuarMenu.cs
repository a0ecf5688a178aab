/*
 * Links users to menu entries in USUAR_MENU. The user code (up to 30 characters) and the menu name
 * (up to 150) together form the key, so each row is one user-menu pair and a user can hold many
 * menus. The constructor attaches the shared executor and binds the fields. Consultar opens a
 * Consulta over this object.
 */
using Componentes.SYRELIN.Bases;
using System.Windows.Forms;
using Folha.classes;

namespace Folha
{
  public class UsuarMenu : SYRELINClassBD
  {
    /* 
     * Classe que representa os menus de um usuário
    */

    #region declaração das propriedades da classe

    //campos representado a classe
    private StrSYRELINField chave = new StrSYRELINField("USUAR_MENU", "(30)");
    private StrSYRELINField menu = new StrSYRELINField("USUAR_MENU", "(150)");

    #endregion

    #region construtores da classe

    public UsuarMenu()
    {
      ExecBco = new ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);

      atualCampos();
    }

    #region Atualiza Campos

    private void atualCampos()
    {
      // chave primária
      chave.NomField = "CODIG_USUAR";
      chave.isChavPrim = true;

      menu.NomField = "MENU_USUAR";
      // Second key column; the pair, not the user alone, must be unique.
      menu.isChavPrim = true;

      // campos da lista de campos
      Campos = new SYRELINField[] { chave, menu };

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

    public StrSYRELINField Chave { get => chave; set => chave = value; }
    public StrSYRELINField Menu { get => menu; set => menu = value; }

    #endregion
  }
}
