/*
 * Keeps a registry, table CAMPO_EXTRA, of extra columns defined for other tables, keyed by table
 * name and column name, each row with a type code, a size and a description. addCpo registers a
 * new column for a class under the next free name CPO_EXT_n. addCpoExtras extends a field array
 * with one field object for each registered column it does not already hold. Both take the table
 * name from the NomTable of the first field, so that field decides which table is meant.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using comum;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
  public class CposExtras : SYRELINClassBD
  {
    private StrSYRELINField tabela = new StrSYRELINField("CAMPO_EXTRA", "(20)");
    public StrSYRELINField Tabela
    {
      get { return this.tabela; }
      set { this.tabela = value; }
    }

    private StrSYRELINField campo = new StrSYRELINField("CAMPO_EXTRA", "(15)");
    public StrSYRELINField Campo
    {
      get { return this.campo; }
      set { this.campo = value; }
    }

    private StrSYRELINField tipo = new StrSYRELINField("CAMPO_EXTRA", "(1)");
    public StrSYRELINField Tipo
    {
      get { return this.tipo; }
      set { this.tipo = value; }
    }

    private IntSYRELINField tamanho = new IntSYRELINField("CAMPO_EXTRA");
    public IntSYRELINField Tamanho
    {
      get { return this.tamanho; }
      set { this.tamanho = value; }
    }

    private StrSYRELINField descricao = new StrSYRELINField("CAMPO_EXTRA", "(100)");
    public StrSYRELINField Descricao
    {
      get { return this.descricao; }
      set { this.descricao = value; }
    }

    public CposExtras()
    {
      this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
      this.atualCampos();
      this.StrApelid = "CE";
      this.StrTitul = "Campos Extras";
    }

    private void atualCampos()
    {
      ((SYRELINField)this.tabela).NomField = "TABEL_CAMPO";
      ((SYRELINField)this.tabela).isChavPrim = true;

      ((SYRELINField)this.campo).NomField = "CAMPO_CAMPO";
      ((SYRELINField)this.campo).isChavPrim = true;

      ((SYRELINField)this.tipo).NomField = "TIPO_CAMPO";
      ((SYRELINField)this.tamanho).NomField = "TAMAN_CAMPO";
      ((SYRELINField)this.descricao).NomField = "DESCR_CAMPO";

      SYRELINField[] cpos = new SYRELINField[] { this.tabela, this.campo, this.tipo, this.tamanho, this.descricao };
      this.Campos = cpos; cpos = null;
    }

    /// <summary>
    /// Does nothing; unlike the other record classes here, this one opens no lookup.
    /// </summary>
    public override void Consultar(string wherAux)
    {
    }

    //--*--* métodos static para a classe *--*--//
    public static void addCpo(SYRELINClassBD classe, string tipo, int tamanho, string descricao)
    {
      DataSet ds_aux = infoBD.ObjConexao.getDataSet("select CAMPO_CAMPO, DESCR_CAMPO from CAMPO_EXTRA where TABEL_CAMPO = '" + classe.Campos[0].NomTable + "'", ref infoBD.Conn);
      // Matching is by description, so a second column with the same description is refused with a
      // message and nothing is inserted.
      DataRow rowCon = utils.getLinhaTBL(ds_aux.Tables[0], "DESCR_CAMPO", descricao);

      if (rowCon != null) Funcao.msgErroSimpl("Esse campo já existe!");
      else
      {
        // The new name takes the highest number found among the stored names plus one: if soNumero
        // yields 1 and 4 for them, the column becomes CPO_EXT_5; with no rows it becomes
        // CPO_EXT_1.
        int nrCpExt = 0;
        foreach (DataRow row in ds_aux.Tables[0].Rows)
        {
          string nrCmp = Funcao.soNumero(row["CAMPO_CAMPO"].ToString());
          if (Funcoes.StrToInt(nrCmp) > nrCpExt) nrCpExt = Funcoes.StrToInt(nrCmp);
        }
        nrCpExt++;
        CposExtras cexInsert = new CposExtras();
        ((SYRELINField)cexInsert.tabela).Value = classe.Campos[0].NomTable;
        ((SYRELINField)cexInsert.campo).Value = "CPO_EXT_" + nrCpExt.ToString();
        ((SYRELINField)cexInsert.tipo).Value = tipo;
        ((SYRELINField)cexInsert.tamanho).Value = tamanho.ToString();
        ((SYRELINField)cexInsert.descricao).Value = descricao;
        // Only the registry row is inserted; nothing in this method changes the target table
        // itself.
        cexInsert.inserir();
        cexInsert = null;
      }
      rowCon = null; ds_aux.Dispose();
    }

    public static void addCpoExtras(ref SYRELINField[] cposAtual)
    {
      // Leaves the array untouched when no main CNPJ is set or when the FOL_PROCESS variable has a
      // value; an exception while reading that variable is ignored and the method goes on.
      if (Empresa.CnpjPrinc == null) return;
      try { if (infoBD.frmPrin.getVlrVar("FOL_PROCESS") != null) return; }
      catch { }
      string nomTabChamadora = cposAtual[0].NomTable;
      try
      {
        DataSet ds_aux = infoBD.ObjConexao.getDataSet("select * from CAMPO_EXTRA where TABEL_CAMPO = '" + nomTabChamadora + "'", ref infoBD.Conn);
        if (ds_aux.Tables[0].Rows.Count > 0)
        {
          // strVerificCps is a pipe-delimited list of the names already present; the surrounding
          // pipes make Contains match whole names only, so CPO_EXT_1 does not match inside
          // |CPO_EXT_12|.
          ArrayList tempRet = new ArrayList(); string strVerificCps = "|"; SYRELINField field;
          foreach (SYRELINField c in cposAtual)
          {
            tempRet.Add(c); strVerificCps += c.NomField + "|";
          }
          field = null;
          foreach (DataRow r in ds_aux.Tables[0].Rows)
          {
            if (!strVerificCps.Contains("|" + r["CAMPO_CAMPO"].ToString() + "|"))
            {
              // Type codes: 1 is text with TAMAN_CAMPO as its length, 2 is date-time, 3 is integer
              // and 4 is double.
              if (r["TIPO_CAMPO"].ToString().Equals("1"))
                field = new StrSYRELINField(nomTabChamadora, "(" + r["TAMAN_CAMPO"].ToString() + ")");
              else if (r["TIPO_CAMPO"].ToString().Equals("2"))
                field = new DateTimeSYRELINField(nomTabChamadora);
              else if (r["TIPO_CAMPO"].ToString().Equals("3"))
                field = new IntSYRELINField(nomTabChamadora);
              else if (r["TIPO_CAMPO"].ToString().Equals("4"))
                field = new DoubSYRELINField(nomTabChamadora);
              field.NomField = r["CAMPO_CAMPO"].ToString();
              // The registry description becomes the field's alias.
              field.ApelidField = r["DESCR_CAMPO"].ToString();
              tempRet.Add(field);

              // The name is added to the list so that a later row with the same name is skipped.
              strVerificCps += r["CAMPO_CAMPO"].ToString() + "|";
            }
          }
          // The caller's array is replaced only after every row is handled, so when anything
          // throws, the empty catch leaves cposAtual as it was.
          cposAtual = new SYRELINField[tempRet.Count];
          tempRet.CopyTo(cposAtual);
          tempRet.Clear(); tempRet = null;
        }
        ds_aux.Dispose();
      }
      catch { }
    }
  }
}
