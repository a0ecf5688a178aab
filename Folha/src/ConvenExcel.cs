/*
 * Maps table CONVENEXCEL to a record of 25 fields: an integer primary key, a description, a
 * one-character type, text columns holding a sheet name and several column names, nine return
 * texts, an integer title position and two one-character separators. The field objects are created
 * knowing only the table; atualCampos then gives each its column name and gathers all of them, in
 * a fixed order, into Campos. getRetByNr turns a return number into text, either one of three
 * fixed labels or the value of the matching RETn_CONVE field found by name.
 */
namespace Folha
{
  using System.Windows.Forms;
  using comum;
  using Componentes.SYRELIN.Bases;
  using global::Folha.classes;

  public class ConvenExcel : SYRELINClassBD
  {
    /// <summary>
    /// A plain string, not a SYRELIN field and not placed in Campos, so it is not one of the mapped
    /// columns and lives only on this object.
    /// </summary>
    public string CNPJ_Gestora = "";

    private IntSYRELINField chave = new IntSYRELINField("CONVENEXCEL");
    public IntSYRELINField Chave
    {
      get { return this.chave; }
      set { this.chave = value; }
    }

    private StrSYRELINField nome = new StrSYRELINField("CONVENEXCEL", "(40)");
    public StrSYRELINField Nome
    {
      get { return this.nome; }
      set { this.nome = value; }
    }

    /// <summary>
    /// Type column TIPID_CONVE, held as a single character rather than as text.
    /// </summary>
    private CharSYRELINField tipIdent = new CharSYRELINField("CONVENEXCEL");
    public CharSYRELINField TipIdent
    {
      get { return this.tipIdent; }
      set { this.tipIdent = value; }
    }

    /// <summary>
    /// Column EVETS_CONVE, a text of up to 80 characters.
    /// </summary>
    private StrSYRELINField chavsEvtos = new StrSYRELINField("CONVENEXCEL", "(80)");
    public StrSYRELINField ChavsEvtos
    {
      get { return this.chavsEvtos; }
      set { this.chavsEvtos = value; }
    }

    private StrSYRELINField nomPlanilha = new StrSYRELINField("CONVENEXCEL", "(80)");
    public StrSYRELINField NomPlanilha
    {
      get { return this.nomPlanilha; }
      set { this.nomPlanilha = value; }
    }

    private StrSYRELINField nomColChave = new StrSYRELINField("CONVENEXCEL", "(80)");
    public StrSYRELINField NomColChave
    {
      get { return this.nomColChave; }
      set { this.nomColChave = value; }
    }

    private StrSYRELINField nomColContr = new StrSYRELINField("CONVENEXCEL", "(80)");
    public StrSYRELINField NomColContr
    {
      get { return this.nomColContr; }
      set { this.nomColContr = value; }
    }

    private StrSYRELINField nomColValor = new StrSYRELINField("CONVENEXCEL", "(80)");
    public StrSYRELINField NomColValor
    {
      get { return this.nomColValor; }
      set { this.nomColValor = value; }
    }

    private StrSYRELINField nomColRef1 = new StrSYRELINField("CONVENEXCEL", "(80)");
    public StrSYRELINField NomColRef1
    {
      get { return this.nomColRef1; }
      set { this.nomColRef1 = value; }
    }

    private StrSYRELINField nomColRef2 = new StrSYRELINField("CONVENEXCEL", "(80)");
    public StrSYRELINField NomColRef2
    {
      get { return this.nomColRef2; }
      set { this.nomColRef2 = value; }
    }

    private StrSYRELINField nomColVlrDesc = new StrSYRELINField("CONVENEXCEL", "(80)");
    public StrSYRELINField NomColVlrDesc
    {
      get { return this.nomColVlrDesc; }
      set { this.nomColVlrDesc = value; }
    }

    private StrSYRELINField nomColRetorn = new StrSYRELINField("CONVENEXCEL", "(80)");
    public StrSYRELINField NomColRetorn
    {
      get { return this.nomColRetorn; }
      set { this.nomColRetorn = value; }
    }

    /// <summary>
    /// The nine columns RET1_CONVE to RET9_CONVE are read by getRetByNr through a name built from a
    /// number, so their NomField values must keep the RETn_CONVE pattern or that lookup stops
    /// finding them.
    /// </summary>
    private StrSYRELINField retorn1 = new StrSYRELINField("CONVENEXCEL", "(80)");
    public StrSYRELINField Retorn1
    {
      get { return this.retorn1; }
      set { this.retorn1 = value; }
    }

    private StrSYRELINField retorn2 = new StrSYRELINField("CONVENEXCEL", "(80)");
    public StrSYRELINField Retorn2
    {
      get { return this.retorn2; }
      set { this.retorn2 = value; }
    }

    private StrSYRELINField retorn3 = new StrSYRELINField("CONVENEXCEL", "(80)");
    public StrSYRELINField Retorn3
    {
      get { return this.retorn3; }
      set { this.retorn3 = value; }
    }

    private StrSYRELINField retorn4 = new StrSYRELINField("CONVENEXCEL", "(80)");
    public StrSYRELINField Retorn4
    {
      get { return this.retorn4; }
      set { this.retorn4 = value; }
    }

    private StrSYRELINField retorn5 = new StrSYRELINField("CONVENEXCEL", "(80)");
    public StrSYRELINField Retorn5
    {
      get { return this.retorn5; }
      set { this.retorn5 = value; }
    }

    private StrSYRELINField retorn6 = new StrSYRELINField("CONVENEXCEL", "(80)");
    public StrSYRELINField Retorn6
    {
      get { return this.retorn6; }
      set { this.retorn6 = value; }
    }

    private StrSYRELINField retorn7 = new StrSYRELINField("CONVENEXCEL", "(80)");
    public StrSYRELINField Retorn7
    {
      get { return this.retorn7; }
      set { this.retorn7 = value; }
    }

    private StrSYRELINField retorn8 = new StrSYRELINField("CONVENEXCEL", "(80)");
    public StrSYRELINField Retorn8
    {
      get { return this.retorn8; }
      set { this.retorn8 = value; }
    }

    private StrSYRELINField retorn9 = new StrSYRELINField("CONVENEXCEL", "(80)");
    public StrSYRELINField Retorn9
    {
      get { return this.retorn9; }
      set { this.retorn9 = value; }
    }

    /// <summary>
    /// Column POSIC_TITUL, the only integer besides the key.
    /// </summary>
    private IntSYRELINField posTitul = new IntSYRELINField("CONVENEXCEL");
    public IntSYRELINField PosTitul
    {
      get { return this.posTitul; }
      set { this.posTitul = value; }
    }

    /// <summary>
    /// Column DELIM_CONVE, sized for a single character.
    /// </summary>
    private StrSYRELINField delimColun = new StrSYRELINField("CONVENEXCEL", "(1)");
    public StrSYRELINField DelimColun
    {
      get { return this.delimColun; }
      set { this.delimColun = value; }
    }

    /// <summary>
    /// Column COLUN_RETOR, the widest text here at 200 characters.
    /// </summary>
    private StrSYRELINField colunRetorn = new StrSYRELINField("CONVENEXCEL", "(200)");
    public StrSYRELINField ColunRetorn
    {
      get { return this.colunRetorn; }
      set { this.colunRetorn = value; }
    }

    private StrSYRELINField sepArqRetor = new StrSYRELINField("CONVENEXCEL", "(1)");
    public StrSYRELINField SepArqRetor
    {
      get { return this.sepArqRetor; }
      set { this.sepArqRetor = value; }
    }

    /// <summary>
    /// Binds to the main connection, sets the alias CVXLS, maps the columns and turns off
    /// RemActEspSalv for this class.
    /// </summary>
    public ConvenExcel()
    {
      this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
      this.StrApelid = "CVXLS";
      this.atualCampos();
      this.RemActEspSalv = false;
    }

    private void atualCampos()
    {
      this.chave.NomField = "CODIG_CONVE";
      this.chave.isChavPrim = true;
      this.nome.NomField = "DESCR_CONVE";
      this.tipIdent.NomField = "TIPID_CONVE";
      this.chavsEvtos.NomField = "EVETS_CONVE";
      this.nomPlanilha.NomField = "PLANI_CONVE";
      this.nomColChave.NomField = "COLCH_CONVE";
      // Goes through the NomColContr property rather than the field; both give the same object
      // here, because atualCampos runs inside the constructor before any caller could use the
      // setter.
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

      // The declared size 25 must equal the number of items listed or the code does not compile;
      // the listing order becomes the order of Campos.
      SYRELINField[] cpos = new SYRELINField[25] {
        this.chave, this.nome, this.tipIdent, this.chavsEvtos, this.nomPlanilha, this.nomColChave, this.NomColContr, this.nomColValor, this.nomColRef1, this.nomColRef2, 
        this.nomColVlrDesc, this.nomColRetorn, this.retorn1, this.retorn2, this.retorn3, this.retorn4, this.retorn5, this.retorn6, this.retorn7, this.retorn8, this.retorn9, 
        this.posTitul, this.delimColun, this.colunRetorn, this.sepArqRetor
      };
      this.Campos = cpos;
      cpos = null;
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

    /// <summary>
    /// Retorna descrição do retorno num determinado campo
    /// </summary>
    /// <param name="nrRetorn">nr que representa o retorno(se = -1 é COM DIFERENCA, se = 0 é SEM RETORNO, se = 8 é MARGEM INSUFICIENTE, senão assume o campo de retorno indicado)</param>
    public string getRetByNr(int nrRetorn)
    {
      // The values -1, 0 and 8 are tested first, so 8 always gives the fixed text and RET8_CONVE
      // is never read here. Any other number n builds a column name: 3 gives RET3_CONVE, and that
      // field's current Value is returned as a string. What happens for a number with no such
      // column, such as 12 or -5, depends on fieldByName.
      if (nrRetorn == -1) return "COM DIFERENCA";
      else if (nrRetorn == 0) return "SEM RETORNO";
      else if (nrRetorn == 8) return "MARGEM INSUFICIENTE";
      else return this.fieldByName("RET" + nrRetorn.ToString() + "_CONVE", false).Value.ToString();
    }
  }
}
