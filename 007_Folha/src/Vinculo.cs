using Componentes.SYRELIN.Bases;
using System.Windows.Forms;
using Folha.classes;

namespace Folha
{
  /// <summary>
  /// Maps VINCULO, an employment bond type with a required description.
  /// </summary>
  public class Vinculo : RPMClassBD
  {
    #region declaração das propriedades da classe

    //campos representado a classe
    private IntRPMField chave = new IntRPMField("VINCULO");
    private StrRPMField nome = new StrRPMField("VINCULO", "(150)");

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
      nome.Requerido = true;

      // campos da lista de campos
      Campos = new RPMField[] { chave, nome };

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
    public IntRPMField Chave { get => chave; set => chave = value; }
    public StrRPMField Nome { get => nome; set => nome = value; }
    #endregion

  }//fim da classe Vinculo

}
