/*
 * Describes table CONTEXTR_TPEVT as a record with an integer primary key and a required
 * description of up to 40 characters, bound to the main connection. The constructor must run
 * atualCampos so both fields have their column names before Campos exposes them.
 */
namespace Folha
{
  using System.Windows.Forms;
  using comum;
  using Componentes.SYRELIN.Bases;
  using global::Folha.classes;

  public class ContExtTpEvt : SYRELINClassBD
  {
    private IntSYRELINField chave = new IntSYRELINField("CONTEXTR_TPEVT");
    public IntSYRELINField Chave
    {
      get { return this.chave; }
      set { this.chave = value; }
    }

    private StrSYRELINField nome = new StrSYRELINField("CONTEXTR_TPEVT", "(40)");
    public StrSYRELINField Nome
    {
      get { return this.nome; }
      set { this.nome = value; }
    }

    public ContExtTpEvt()
    {
      this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
      this.atualCampos();
      this.PermCadCons = true;
    }

    private void atualCampos()
    {
      this.chave.NomField = "EXTRA_TIPEV";
      this.chave.isChavPrim = true;
      this.nome.NomField = "DESCR_EXTRA";
      this.nome.Requerido = true;

      this.Campos = new SYRELINField[] { this.chave, this.nome };
    }

    /// <summary>
    /// Ignores wherAux and hands this record to Consulta for the lookup.
    /// </summary>
    public override void Consultar(string wherAux)
    {
      Consulta c = new Consulta(this);
      c.getConsulta();
      c = null;
    }
  }
}
