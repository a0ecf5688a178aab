using Componentes.SYRELIN.Bases;
using System.Windows.Forms;
using Folha.classes;

namespace Folha
{
  /// <summary>
  /// Maps RPM_SETOR, a sector identified by CODIG_SETOR with a description of up to 40 characters.
  /// </summary>
  public class RPMSetor : RPMClassBD
  {
    /* 
     * Classe que representa o setor da folha de pagamento
    */

    #region declaração das propriedades da classe

    //campos representado a classe
    private IntRPMField chave = new IntRPMField("RPM_SETOR");
    private StrRPMField nome = new StrRPMField("RPM_SETOR", "(40)");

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

      nome.NomField = "DESCR_SETOR";


      // campos da lista de campos
      RPMField[] campos = new RPMField[] { chave, nome };
      Campos = campos;

      campos = null;
    }

    #endregion

    #endregion

    #region métodos herdados

    /// <summary>
    /// wherAux is ignored and the generic lookup screen is built from the field list.
    /// </summary>
    public override void Consultar(string wherAux)
    {
      Consulta c = new Consulta(this);

      c.getConsulta();

      c = null;
    }

    #endregion

    #region propriedades da classe
    public IntRPMField Chave { get => chave; set => chave = value; }
    public StrRPMField Nome { get => nome; set => nome = value; }
    #endregion
  }
}
