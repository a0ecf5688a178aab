/*
 * Keeps employment link types (vínculo) in the VINCULO table, with an integer key CODIG_VINCU and
 * a required description of up to 150 characters. The constructor attaches the shared executor and
 * binds the fields. Consultar opens a Consulta over this object.
 */
using Componentes.SYRELIN.Bases;
using System.Windows.Forms;
using Folha.classes;

namespace Folha
{
  public class Vinculo : SYRELINClassBD
  {
    #region declaração das propriedades da classe

    //campos representado a classe
    private IntSYRELINField chave = new IntSYRELINField("VINCULO");
    private StrSYRELINField nome = new StrSYRELINField("VINCULO", "(150)");

    #endregion

    #region construtores da classe

    public Vinculo()
    {
      ExecBco = new ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);

      atualCampos();
    }

    #region Atualiza Campos

    private void atualCampos()
    {
      // chave primária
      chave.NomField = "CODIG_VINCU";
      chave.isChavPrim = true;

      nome.NomField = "DESCR_VINCU";
      // Required, so every link type must carry a description.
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

  }//fim da classe Vinculo

}
