namespace Folha
{
  using System.Windows.Forms;
  using comum;
  using Componentes.SYRELIN.Bases;
  using Folha.classes;

  /// <summary>
  /// Register of extra-event types, keyed by an integer code with a required description.
  /// </summary>
  public class ContExtTpEvt : RPMClassBD
  {
    private IntRPMField chave = new IntRPMField("CONTEXTR_TPEVT");
    public IntRPMField Chave
    {
      get { return this.chave; }
      set { this.chave = value; }
    }

    private StrRPMField nome = new StrRPMField("CONTEXTR_TPEVT", "(40)");
    public StrRPMField Nome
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
      // Both fields are built on the same table name; NomField is what binds each one to its own
      // column.
      this.chave.NomField = "EXTRA_TIPEV";
      this.chave.isChavPrim = true;
      this.nome.NomField = "DESCR_EXTRA";
      this.nome.Requerido = true;

      this.Campos = new RPMField[] { this.chave, this.nome };
    }

    public override void Consultar(string wherAux)
    {
      Consulta c = new Consulta(this);
      c.getConsulta();
      c = null;
    }
  }
}
