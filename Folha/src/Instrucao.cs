/*
 * Keeps education levels (instrução) in the INSTRUCAO table, with an integer key and a required
 * description of up to 150 characters. The constructor attaches the shared database executor and
 * then binds the fields. Consultar opens a Consulta built over the instance itself.
 */
using Componentes.SYRELIN.Bases;
using System.Windows.Forms;
using Folha.classes;

namespace Folha
{
  public class Instrucao : SYRELINClassBD
  {
    /* 
     * Classe que representa a Instrução de um servidor
    */

    #region declaração das propriedades da classe

    //campos representado a classe
    private IntSYRELINField chave = new IntSYRELINField("INSTRUCAO");
    private StrSYRELINField nome = new StrSYRELINField("INSTRUCAO", "(150)");

    #endregion

    #region construtores da classe

    public Instrucao()
    {
      ExecBco = new ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);

      atualCampos();
    }

    #region Atualiza Campos

    private void atualCampos()
    {
      // chave primária
      chave.NomField = "CODIG_INSTR";
      chave.isChavPrim = true;

      nome.NomField = "DESCR_INSTR";
      // Marked required, so the description is the one column besides the key that must be filled.
      nome.Requerido = true;

      // campos da lista de campos
      Campos = new SYRELINField[] { chave,nome };

    }

    #endregion

    #endregion

    #region métodos herdados

    public override void Consultar(string wherAux)
    {
      // wherAux is not passed on; the Consulta receives only this object.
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
