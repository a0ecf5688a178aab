using Componentes.SYRELIN.Bases;
using System;
using System.Windows.Forms;
using Folha.classes;

namespace Folha
{
  /// <summary>
  /// Maps SEQUENCIAL, holding the last key used for each table, keyed by table name.
  /// </summary>
  public class Sequencial : SYRELINClassBD
  {
    /* 
     * Classe que representa a sequencial para uma tabela
    */

    #region declaração das propriedades da classe

    //campos representado a classe
    private StrSYRELINField tabela = new StrSYRELINField("SEQUENCIAL", "(30)");
    private IntSYRELINField ultSequen = new IntSYRELINField("SEQUENCIAL");


    #endregion

    #region construtores da classe

    public Sequencial()
    {
      ExecBco = new ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);

      atualCampos();
    }

    #region Atualiza Campos

    private void atualCampos()
    {
      // chave primária
      tabela.NomField = "TABEL_SEQUE";
      tabela.isChavPrim = true;

      ultSequen.NomField = "ULTIM_SEQUE";


      // campos da lista de campos
      Campos = new SYRELINField[] { tabela, ultSequen };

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

    #region métodos da classe

    ///<sumary> Método que altera a seqüencia ou inseri caso naõ exista de acordo com a tabelaa </sumary> 
    public static void ajustSequenc(String nomTbl, int chaveSalv)
    {
      Sequencial seq = new Sequencial();
      seq.Tabela.Value = nomTbl;
      if (seq.setVlrObjChave())
      {
        seq.UltSequen.Value = chaveSalv.ToString();
        seq.alterar();
      }
      else
      {
        // A new instance is used for the insert rather than the one whose key lookup failed.
        seq = new Sequencial();
        seq.Tabela.Value = nomTbl;
        seq.UltSequen.Value = chaveSalv.ToString();
        seq.inserir();
      }

      seq = null;
    }
    #endregion

    #region propriedades da classe

    public StrSYRELINField Tabela { get => tabela; set => tabela = value; }
    public IntSYRELINField UltSequen { get => ultSequen; set => ultSequen = value; }

    #endregion

  }//fim da classe Sequencial
}
