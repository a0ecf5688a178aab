/*
 * Keeps race entries (raça) in the RACA table, with an integer key and a required description of
 * up to 30 characters. The constructor attaches the shared executor and binds the fields.
 * Consultar opens a Consulta over this object.
 */
using Componentes.SYRELIN.Bases;
using System.Windows.Forms;
using Folha.classes;

namespace Folha
{
  public class Raca : SYRELINClassBD
  {
    #region declaração das propriedades da classe

    //campos representado a classe
    private IntSYRELINField chave = new IntSYRELINField("RACA");
    private StrSYRELINField nome = new StrSYRELINField("RACA", "(30)");

    #endregion

    #region construtores da classe

    public Raca()
    {
      ExecBco = new ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);

      atualCampos();
    }

    #region Atualiza Campos

    private void atualCampos()
    {
      // chave primária
      chave.NomField = "CODIG_RACA";
      chave.isChavPrim = true;

      nome.NomField = "DESCR_RACA";
      // Required, so a row without a description is not expected.
      nome.Requerido = true;

      // campos da lista de campos
      Campos = new SYRELINField[] { chave, nome };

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

    #region propriedades da classe
    public IntSYRELINField Chave { get => chave; set => chave = value; }
    public StrSYRELINField Nome { get => nome; set => nome = value; }
    #endregion

  }//fim da classe Raca
}
