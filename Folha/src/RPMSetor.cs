/*
 * Keeps payroll sectors in the RPM_SETOR table, with an integer key CODIG_SETOR and a name of up
 * to 40 characters. The constructor attaches the shared database executor and then binds the
 * fields. Consultar opens a Consulta built over this object.
 */
using Componentes.SYRELIN.Bases;
using System.Windows.Forms;
using Folha.classes;

namespace Folha
{
  public class RPMSetor : SYRELINClassBD
  {
    /* 
     * Classe que representa o setor da folha de pagamento
    */

    #region declaração das propriedades da classe

    //campos representado a classe
    private IntSYRELINField chave = new IntSYRELINField("RPM_SETOR");
    private StrSYRELINField nome = new StrSYRELINField("RPM_SETOR", "(40)");

    #endregion

    #region construtores da classe

    public RPMSetor()
    {
      ExecBco = new ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);

      atualCampos();
    }

    #region Atualiza Campos

    private void atualCampos()
    {
      // chave primária
      chave.NomField = "CODIG_SETOR";
      chave.isChavPrim = true;

      // Unlike the description fields of several sibling classes, this one is not marked required.
      nome.NomField = "DESCR_SETOR";


      // campos da lista de campos
      SYRELINField[] campos = new SYRELINField[] { chave, nome };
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

    #region propriedades da classe
    public IntSYRELINField Chave { get => chave; set => chave = value; }
    public StrSYRELINField Nome { get => nome; set => nome = value; }
    #endregion
  }
}
