/*
 * Lists every SETOR row as a checkable item, ticking all of them or only the codes passed in. The
 * "Todas" box sets every item to its own state through utils.checkListView. lista is public and
 * btnOk returns DialogResult.OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Folha.classes;
using comum;

namespace Folha.forms
{
  public class frmListSetor : frmDialogo
  {
    /// <summary>
    /// Codes to pre-check; only read when checTodos is false, and must then be non-null.
    /// </summary>
    private Int32[] setorCheck;
    private Boolean checTodos;
    public ListView lista;
    private ColumnHeader colCodigo;
    private ColumnHeader colNome;
    private CheckBox chBxTodos;
    private System.ComponentModel.IContainer components = null;
  
    public frmListSetor(Int32[] setorCheck, Boolean checTodos)
    {
      InitializeComponent();
      this.setorCheck = setorCheck;
      this.checTodos  = checTodos;
    }

    /// <summary>
    /// Linear search unless checTodos is set: with {2, 5}, code 5 gives true and 3 gives false.
    /// </summary>
    private bool checaItem(int codSec)
    {
      bool retorno = false;
      if (!checTodos)
      {
        foreach (Int32 v in setorCheck)
          if (v == codSec)
          {
            retorno = true;
            break;
          }
      }
      else
        retorno = true;
      return retorno;
    }
   
    private void frmListSetor_Shown(object sender, System.EventArgs e)
    {
      // Runs on Shown, listing items in code order.
      DataSet ds  = infoBD.ObjConexao.getDataSet("select CODIG_SETOR, DESCR_SETOR from SETOR order by CODIG_SETOR",ref infoBD.Conn);
      ListViewItem itens;
      foreach (DataRow row in ds.Tables[0].Rows)
      {
        itens   = new ListViewItem(row["CODIG_SETOR"].ToString());
        // The code text is parsed with Funcoes.StrToInt before matching.
        itens.Checked = checaItem(Funcoes.StrToInt(row["CODIG_SETOR"].ToString()));
        lista.Items.Add(itens);    
        itens.SubItems.Add(row["DESCR_SETOR"].ToString());
      }
      itens     = null;
      ds.Dispose();
      ds        = null;
    }

    /// <summary>
    /// Handles Click, so the box's new state is applied to every item.
    /// </summary>
    private void chBxTodos_Click(object sender, EventArgs e)
    {
      utils.checkListView(lista,chBxTodos.Checked);
    }

    #region "Windows Form Designer generated code"
    protected override void Dispose(bool disposing)
    {
      if( disposing )
      {
        if(components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.lista = new System.Windows.Forms.ListView();
      this.colCodigo = new System.Windows.Forms.ColumnHeader();
      this.colNome = new System.Windows.Forms.ColumnHeader();
      this.chBxTodos = new System.Windows.Forms.CheckBox();
      this.panel2.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnOk
      // 
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.Location = new System.Drawing.Point(198, 4);
      // 
      // btnFechar
      // 
      this.btnFechar.Location = new System.Drawing.Point(276, 4);
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.chBxTodos);
      this.panel2.Location = new System.Drawing.Point(4, 250);
      this.panel2.Size = new System.Drawing.Size(357, 32);
      this.panel2.Controls.SetChildIndex(this.btnOk, 0);
      this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
      this.panel2.Controls.SetChildIndex(this.chBxTodos, 0);
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.lista);
      this.panel1.Size = new System.Drawing.Size(357, 240);
      // 
      // lista
      // 
      this.lista.CheckBoxes = true;
      this.lista.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
      this.colCodigo,
      this.colNome});
      this.lista.FullRowSelect = true;
      this.lista.Location = new System.Drawing.Point(4, 4);
      this.lista.Name = "lista";
      this.lista.Size = new System.Drawing.Size(346, 230);
      this.lista.TabIndex = 2;
      this.lista.UseCompatibleStateImageBehavior = false;
      this.lista.View = System.Windows.Forms.View.Details;
      // 
      // colCodigo
      // 
      this.colCodigo.Text = "Cod.";
      this.colCodigo.Width = 50;
      // 
      // colNome
      // 
      this.colNome.Text = "Descrição";
      this.colNome.Width = 280;
      // 
      // chBxTodos
      // 
      this.chBxTodos.Checked = true;
      this.chBxTodos.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chBxTodos.Location = new System.Drawing.Point(13, 4);
      this.chBxTodos.Name = "chBxTodos";
      this.chBxTodos.Size = new System.Drawing.Size(104, 24);
      this.chBxTodos.TabIndex = 4;
      this.chBxTodos.Text = "Todas";
      this.chBxTodos.UseVisualStyleBackColor = true;
      this.chBxTodos.Click += new System.EventHandler(this.chBxTodos_Click);
      // 
      // frmListSetor
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(365, 286);
      this.Name = "frmListSetor";
      this.Text = "Situações funcionais";
      this.Shown += new System.EventHandler(this.frmListSetor_Shown);
      this.panel2.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
