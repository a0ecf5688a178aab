/*
 * Stores copies of documents in table COPIA_DOCTO through a second connection kept in
 * infoBD.ObjConeDig and infoBD.ConnDig, separate from the main one. conecDigit creates that
 * connection once and the constructor calls it before binding ExecBco to it. gravCopDcto writes
 * one record: it looks for the row by service key and the description's old value, then inserts or
 * updates it. On Oracle the text values go in as escaped literals and the binary through
 * gravBinOrac; on other databases all values are named parameters.
 */
using System;
using System.Data;
using comum;
using System.Data.OracleClient;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
  public class CopiaDocto : SYRELINClassBD
  {
    /// <summary>
    /// Returns true at once when the connection object already exists, so configuration is read
    /// only on first use. Otherwise it builds a Firebird connection from the PATH_DIGIT_GDB setting
    /// and a decrypted stored password, and returns false after an error box when the path is empty
    /// or any step throws.
    /// </summary>
    public static bool conecDigit()
    {
      if (infoBD.ObjConeDig != null)
        return true;

      bool tc = false;
      string pathBanco = utils.getCfgExtra("PATH_DIGIT_GDB");

      if (pathBanco.Equals(""))
      {
        System.Windows.Forms.MessageBox.Show("O caminho do módulo de Digitalização de Documentos está vazio.", "Contoso Sistemas", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        return false;
      }

      try { infoBD.ObjConeDig = new Conexao(Conexao.Banco.Firebird, "DIGITAL", pathBanco, "SYSDBA", Funcao.getDecript(utils.getVlrConfig(System.Windows.Forms.Application.StartupPath, "passBancoDig", "Y7RhA8ee4BdeEPIfRnBW1Q=="))); infoBD.ConnDig = infoBD.ObjConeDig.getConexao(); tc = true; }
      catch { System.Windows.Forms.MessageBox.Show("O módulo de Digitalização de Documentos não está configurado corretamente.", "Contoso Sistemas", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error); }
      return tc;
    }

    private static string escSql(string valor)
    {
      // Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. d'agua
      // becomes d''agua; null becomes an empty string.
      return valor == null ? "" : valor.Replace("'", "''");
    }

    private static void addParam(IDbCommand cmd, Conexao.Banco bcoDados, string nome, string valor)
    {
      IDbDataParameter p = cmd.CreateParameter();
      // MySQL parameters get a ? prefix and all others an @ prefix, matching the way gravCopDcto
      // rewrites @ to ? in MySQL command text.
      p.ParameterName = (bcoDados == Conexao.Banco.MySQL ? "?" : "@") + nome;
      p.Value = valor;
      cmd.Parameters.Add(p);
    }

    public static void gravCopDcto(Conexao.Banco bcoDados, CopiaDocto copDcto, bool updByte)
    {
      // The row is found by the service key and the description's OldValue, so a document whose
      // description changed still matches its existing row, and the update then writes the new
      // description.
      int chv = comum.Funcoes.StrToInt((((SYRELINField)copDcto.ChavServi).Value).ToString());
      string antDcto = ((SYRELINField)copDcto.DescrDcto).OldValue.ToString();
      string novDcto = ((SYRELINField)copDcto.DescrDcto).Value.ToString();
      string fisDcto = ((SYRELINField)copDcto.fisicDcto).Value.ToString();
      bool isOrac = bcoDados == Conexao.Banco.Oracle;
      // On Oracle the old, new and physical values are inlined as escaped literals; elsewhere they
      // are the placeholders @ant, @nov and @fis, bound later through addParam.
      string whrDcto = "where CODIG_SERVI = '" + chv.ToString() + "' and DESCR_DOCUM = " + (isOrac ? "'" + escSql(antDcto) + "'" : "@ant");
      string vlrNov = isOrac ? "'" + escSql(novDcto) + "'" : "@nov";
      string vlrFis = isOrac ? "'" + escSql(fisDcto) + "'" : "@fis";
      bool isUpd = false;

      bool achou;
      if (isOrac)
      {
        // Oracle existence check: any returned row means the record is already there.
        DataSet cpDig = infoBD.ObjConeDig.getDataSet("select * from COPIA_DOCTO " + whrDcto, ref infoBD.ConnDig);
        achou = cpDig.Tables[0].Rows.Count > 0;
        cpDig.Dispose(); cpDig = null;
      }
      else
      {
        if (infoBD.ConnDig.State != ConnectionState.Open)
          infoBD.ConnDig.Open();
        IDbCommand cmdSel = infoBD.ObjConeDig.getCommand();
        cmdSel.Connection = infoBD.ConnDig;
        cmdSel.CommandText = "select * from COPIA_DOCTO " + whrDcto;
        // Every @ in the text becomes ?, which is sound here because on this path all values are
        // parameters rather than literals.
        if (bcoDados == Conexao.Banco.MySQL)
          cmdSel.CommandText = cmdSel.CommandText.Replace("@", "?");
        addParam(cmdSel, bcoDados, "ant", antDcto);
        // achou is true when the reader yields at least one row.
        using (IDataReader rd = cmdSel.ExecuteReader()) achou = rd.Read();
        cmdSel.Dispose(); cmdSel = null;
      }

      string ins = "";
      IDbCommand cmd = infoBD.ObjConeDig.getCommand();
      cmd.Connection = infoBD.ConnDig;
      // On Oracle the insert is kept in ins and passed to gravBinOrac, which also writes the
      // binary; elsewhere it goes straight into cmd, with @mod carrying the binary.
      if (!achou)
      {
        // ---------------------------------- vai fazer um insert na tabela "digital.gdb" ---------------------------------- //
        if (isOrac)
          ins = "insert into COPIA_DOCTO (CODIG_SERVI, DESCR_DOCUM, FISIC_DOCUM, BINAR_DOCUM) " +
            "values ('" + chv.ToString() + "', " + vlrNov + ", " + vlrFis + ", '42595525204')";
        else cmd.CommandText = "insert into COPIA_DOCTO (CODIG_SERVI, DESCR_DOCUM, FISIC_DOCUM, BINAR_DOCUM) " +
            "values ('" + chv.ToString() + "', " + vlrNov + ", " + vlrFis + ", @mod)";
      }
      else
      {
        // With updByte false, BINAR_DOCUM is left as stored and only the description and physical
        // name change.
        if (updByte)
          cmd.CommandText = "update COPIA_DOCTO set DESCR_DOCUM = " + vlrNov + ", FISIC_DOCUM = " + vlrFis + ", BINAR_DOCUM = @mod " + whrDcto;
        else cmd.CommandText = "update COPIA_DOCTO set DESCR_DOCUM = " + vlrNov + ", FISIC_DOCUM = " + vlrFis + " " + whrDcto;
        isUpd = true;
      }

      if (infoBD.ConnDig.State != ConnectionState.Open)
        infoBD.ConnDig.Open();

      if (isOrac)
      {
        // gravBinOrac gets the bytes, the insert text (empty when the row exists), this
        // row-locking select and cmd, whose CommandText holds the update when the row exists.
        string sqlSelModBin = "select BINAR_DOCUM from COPIA_DOCTO " + whrDcto + " FOR UPDATE";
        infoBD.ObjConeDig.gravBinOrac(copDcto.BinDcto.CodBinario, ins, sqlSelModBin, (OracleCommand)cmd);
      }
      else
      {
        // The rewrite to ? happens before any parameter is added, so it touches only the SQL text.
        if (bcoDados == Conexao.Banco.MySQL)
          cmd.CommandText = cmd.CommandText.Replace("@", "?");
        addParam(cmd, bcoDados, "nov", novDcto);
        addParam(cmd, bcoDados, "fis", fisDcto);
        // @ant occurs only in the update's where clause, so it is bound only on update; the insert
        // has no where.
        if (isUpd)
          addParam(cmd, bcoDados, "ant", antDcto);

        IDbDataParameter param = infoBD.ObjConeDig.getParam();
        // MySQL receives the bytes as a string decoded with the system default encoding; other
        // databases receive the byte array itself.
        if (bcoDados == Conexao.Banco.MySQL)
        {
          param.ParameterName = "?mod";
          param.Value = System.Text.Encoding.Default.GetString(copDcto.BinDcto.CodBinario);
        }
        else
        {
          param.ParameterName = "@mod";
          param.Value = copDcto.BinDcto.CodBinario;
        }

        // The @mod parameter is added whenever the SQL holds it: on an insert, or on an update
        // with updByte true.
        if (updByte || !achou)
          cmd.Parameters.Add(param);

        cmd.ExecuteNonQuery();
        param = null;
      }

      cmd.Dispose(); cmd = null;
    }

    /// <summary>
    /// conecDigit must run first because ExecBco is built on infoBD.ObjConeDig and ConnDig; its
    /// return value is not checked.
    /// </summary>
    public CopiaDocto()
    {
      CopiaDocto.conecDigit();
      this.ExecBco = new ExecBanco(infoBD.ObjConeDig, ref infoBD.ConnDig);
      this.atualCampos();
    }

    private IntSYRELINField chavServi = new IntSYRELINField("COPIA_DOCTO");
    public IntSYRELINField ChavServi
    {
      get { return this.chavServi; }
      set { this.chavServi = value; }
    }

    private StrSYRELINField descrDcto = new StrSYRELINField("COPIA_DOCTO", "(40)");
    public StrSYRELINField DescrDcto
    {
      get { return this.descrDcto; }
      set { this.descrDcto = value; }
    }

    private StrSYRELINField fisicDcto = new StrSYRELINField("COPIA_DOCTO", "(60)");
    public StrSYRELINField FisicDcto
    {
      get { return this.fisicDcto; }
      set { this.fisicDcto = value; }
    }

    private BinSYRELINField binDcto = new BinSYRELINField("COPIA_DOCTO");
    public BinSYRELINField BinDcto
    {
      get { return this.binDcto; }
      set { this.binDcto = value; }
    }

    /// <summary>
    /// Service key and description together form the primary key, the same pair gravCopDcto matches
    /// in its where clause.
    /// </summary>
    private void atualCampos()
    {
      this.chavServi.NomField = "CODIG_SERVI";
      this.chavServi.isChavPrim = true;
      this.descrDcto.NomField = "DESCR_DOCUM";
      this.descrDcto.isChavPrim = true;
      this.fisicDcto.NomField = "FISIC_DOCUM";
      this.binDcto.NomField = "BINAR_DOCUM";

      SYRELINField[] cpos = new SYRELINField[4] { this.chavServi, this.descrDcto, this.fisicDcto, this.binDcto };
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
  }
}
