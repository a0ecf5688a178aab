namespace Folha
{
  using System.Windows.Forms;
  using comum;
  using Componentes.SYRELIN.Bases;
  using Folha.classes;

  /// <summary>
  /// Layout settings for one agreement spreadsheet import: which sheet and columns hold the key,
  /// contract, value and references, plus up to nine return texts.
  /// </summary>
  public class ConvenExcel : RPMClassBD
  {
    /// <summary>
    /// Kept outside Campos, so it is never read from or written to the table.
    /// </summary>
    public string CNPJ_Gestora = "";

    private IntRPMField chave = new IntRPMField("CONVENEXCEL");
    public IntRPMField Chave
    {
      get { return this.chave; }
      set { this.chave = value; }
    }

    private StrRPMField nome = new StrRPMField("CONVENEXCEL", "(40)");
    public StrRPMField Nome
    {
      get { return this.nome; }
      set { this.nome = value; }
    }

    private CharRPMField tipIdent = new CharRPMField("CONVENEXCEL");
    public CharRPMField TipIdent
    {
      get { return this.tipIdent; }
      set { this.tipIdent = value; }
    }

    private StrRPMField chavsEvtos = new StrRPMField("CONVENEXCEL", "(80)");
    public StrRPMField ChavsEvtos
    {
      get { return this.chavsEvtos; }
      set { this.chavsEvtos = value; }
    }

    private StrRPMField nomPlanilha = new StrRPMField("CONVENEXCEL", "(80)");
    public StrRPMField NomPlanilha
    {
      get { return this.nomPlanilha; }
      set { this.nomPlanilha = value; }
    }

    private StrRPMField nomColChave = new StrRPMField("CONVENEXCEL", "(80)");
    public StrRPMField NomColChave
    {
      get { return this.nomColChave; }
      set { this.nomColChave = value; }
    }

    private StrRPMField nomColContr = new StrRPMField("CONVENEXCEL", "(80)");
    public StrRPMField NomColContr
    {
      get { return this.nomColContr; }
      set { this.nomColContr = value; }
    }

    private StrRPMField nomColValor = new StrRPMField("CONVENEXCEL", "(80)");
    public StrRPMField NomColValor
    {
      get { return this.nomColValor; }
      set { this.nomColValor = value; }
    }

    private StrRPMField nomColRef1 = new StrRPMField("CONVENEXCEL", "(80)");
    public StrRPMField NomColRef1
    {
      get { return this.nomColRef1; }
      set { this.nomColRef1 = value; }
    }

    private StrRPMField nomColRef2 = new StrRPMField("CONVENEXCEL", "(80)");
    public StrRPMField NomColRef2
    {
      get { return this.nomColRef2; }
      set { this.nomColRef2 = value; }
    }

    private StrRPMField nomColVlrDesc = new StrRPMField("CONVENEXCEL", "(80)");
    public StrRPMField NomColVlrDesc
    {
      get { return this.nomColVlrDesc; }
      set { this.nomColVlrDesc = value; }
    }

    private StrRPMField nomColRetorn = new StrRPMField("CONVENEXCEL", "(80)");
    public StrRPMField NomColRetorn
    {
      get { return this.nomColRetorn; }
      set { this.nomColRetorn = value; }
    }

    private StrRPMField retorn1 = new StrRPMField("CONVENEXCEL", "(80)");
    public StrRPMField Retorn1
    {
      get { return this.retorn1; }
      set { this.retorn1 = value; }
    }

    private StrRPMField retorn2 = new StrRPMField("CONVENEXCEL", "(80)");
    public StrRPMField Retorn2
    {
      get { return this.retorn2; }
      set { this.retorn2 = value; }
    }

    private StrRPMField retorn3 = new StrRPMField("CONVENEXCEL", "(80)");
    public StrRPMField Retorn3
    {
      get { return this.retorn3; }
      set { this.retorn3 = value; }
    }

    private StrRPMField retorn4 = new StrRPMField("CONVENEXCEL", "(80)");
    public StrRPMField Retorn4
    {
      get { return this.retorn4; }
      set { this.retorn4 = value; }
    }

    private StrRPMField retorn5 = new StrRPMField("CONVENEXCEL", "(80)");
    public StrRPMField Retorn5
    {
      get { return this.retorn5; }
      set { this.retorn5 = value; }
    }

    private StrRPMField retorn6 = new StrRPMField("CONVENEXCEL", "(80)");
    public StrRPMField Retorn6
    {
      get { return this.retorn6; }
      set { this.retorn6 = value; }
    }

    private StrRPMField retorn7 = new StrRPMField("CONVENEXCEL", "(80)");
    public StrRPMField Retorn7
    {
      get { return this.retorn7; }
      set { this.retorn7 = value; }
    }

    private StrRPMField retorn8 = new StrRPMField("CONVENEXCEL", "(80)");
    public StrRPMField Retorn8
    {
      get { return this.retorn8; }
      set { this.retorn8 = value; }
    }

    private StrRPMField retorn9 = new StrRPMField("CONVENEXCEL", "(80)");
    public StrRPMField Retorn9
    {
      get { return this.retorn9; }
      set { this.retorn9 = value; }
    }

    private IntRPMField posTitul = new IntRPMField("CONVENEXCEL");
    public IntRPMField PosTitul
    {
      get { return this.posTitul; }
      set { this.posTitul = value; }
    }

    private StrRPMField delimColun = new StrRPMField("CONVENEXCEL", "(1)");
    public StrRPMField DelimColun
    {
      get { return this.delimColun; }
      set { this.delimColun = value; }
    }

    private StrRPMField colunRetorn = new StrRPMField("CONVENEXCEL", "(200)");
    public StrRPMField ColunRetorn
    {
      get { return this.colunRetorn; }
      set { this.colunRetorn = value; }
    }

    private StrRPMField sepArqRetor = new StrRPMField("CONVENEXCEL", "(1)");
    public StrRPMField SepArqRetor
    {
      get { return this.sepArqRetor; }
      set { this.sepArqRetor = value; }
    }

    public ConvenExcel()
    {
      this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
      // The StrApelid is set before atualCampos, unlike in CposExtras, where it is set after.
      this.StrApelid = "CVXLS";
      this.atualCampos();
      this.RemActEspSalv = false;
    }

    /// <summary>
    /// Every field must be given its column name here and be listed in Campos, or it takes no part
    /// in loading or saving.
    /// </summary>
    private void atualCampos()
    {
      this.chave.NomField = "CODIG_CONVE";
      this.chave.isChavPrim = true;
      this.nome.NomField = "DESCR_CONVE";
      this.tipIdent.NomField = "TIPID_CONVE";
      this.chavsEvtos.NomField = "EVETS_CONVE";
      this.nomPlanilha.NomField = "PLANI_CONVE";
      this.nomColChave.NomField = "COLCH_CONVE";
      this.NomColContr.NomField = "COLCT_CONVE";
      this.nomColValor.NomField = "COLVL_CONVE";
      this.nomColRef1.NomField = "COLRF1_CONVE";
      this.nomColRef2.NomField = "COLRF2_CONVE";
      this.nomColVlrDesc.NomField = "COLVD_CONVE";
      this.nomColRetorn.NomField = "COLRT_CONVE";
      this.retorn1.NomField = "RET1_CONVE";
      this.retorn2.NomField = "RET2_CONVE";
      this.retorn3.NomField = "RET3_CONVE";
      this.retorn4.NomField = "RET4_CONVE";
      this.retorn5.NomField = "RET5_CONVE";
      this.retorn6.NomField = "RET6_CONVE";
      this.retorn7.NomField = "RET7_CONVE";
      this.retorn8.NomField = "RET8_CONVE";
      this.retorn9.NomField = "RET9_CONVE";
      this.posTitul.NomField = "POSIC_TITUL";
      this.delimColun.NomField = "DELIM_CONVE";
      this.colunRetorn.NomField = "COLUN_RETOR";
      this.sepArqRetor.NomField = "SEPAR_RETOR";

      // The array size must match the number of initializers; adding a field means raising 25 and
      // listing it here.
      RPMField[] cpos = new RPMField[25] {
        this.chave, this.nome, this.tipIdent, this.chavsEvtos, this.nomPlanilha, this.nomColChave, this.NomColContr, this.nomColValor, this.nomColRef1, this.nomColRef2, 
        this.nomColVlrDesc, this.nomColRetorn, this.retorn1, this.retorn2, this.retorn3, this.retorn4, this.retorn5, this.retorn6, this.retorn7, this.retorn8, this.retorn9, 
        this.posTitul, this.delimColun, this.colunRetorn, this.sepArqRetor
      };
      this.Campos = cpos;
      cpos = null;
    }

    public override void Consultar(string wherAux)
    {
      Consulta c = new Consulta(this);
      c.getConsulta();
      c = null;
    }

    /// <summary>
    /// Retorna descrição do retorno num determinado campo
    /// </summary>
    /// <param name="nrRetorn">nr que representa o retorno(se = -1 é COM DIFERENCA, se = 0 é SEM RETORNO, se = 8 é MARGEM INSUFICIENTE, senão assume o campo de retorno indicado)</param>
    public string getRetByNr(int nrRetorn)
    {
      // The codes -1, 0 and 8 are fixed meanings and are checked first. So code 8 never reaches
      // RET8_CONVE, and its stored text is not returned by this method. Codes 1 to 7 and 9 map to
      // RETn_CONVE, so 3 gives the value of RET3_CONVE. Any other number builds a column name that
      // is not in Campos.
      if (nrRetorn == -1) return "COM DIFERENCA";
      else if (nrRetorn == 0) return "SEM RETORNO";
      else if (nrRetorn == 8) return "MARGEM INSUFICIENTE";
      else return this.fieldByName("RET" + nrRetorn.ToString() + "_CONVE", false).Value.ToString();
    }
  }
}
