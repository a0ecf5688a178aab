/*
 * Loads the rows of a SQL query for one SYRELINClassBD object into a read-only grid, hides columns
 * the object has no field for and uses field aliases as headers. Choosing a row (OK button,
 * double-click or the inherited BefCliEnt event) opens the edit form from getFrmCad for that row's
 * key. When the title contains "SIOPE" and FObj's string form contains Secao or UnidOrcam, it
 * instead stores a code picked from a lookup or pasted with Ctrl+V. After a change, field values
 * are normalised and written back into the current row, so the grid updates without a new query.
 */
using System;
using System.Data;
using System.Windows.Forms;
using comum;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using auxVB;

namespace Folha.forms
{
  /// <summary>
  /// Grid that lists records of one SYRELINClassBD object, opens the matching edit form for the current
  /// row, sets SIOPE codes, and prints or exports the rows shown.
  /// </summary>
  public class frmListRegObj : frmDialogo
  {
    /// <summary>
    /// Its fields decide which columns show, their headers and which edit form opens; the table of
    /// Campos[0] is treated as the main table.
    /// </summary>
    private SYRELINClassBD FObj;
    private DataGridView listRegist;
    /// <summary>
    /// Query run on Shown; the constructor swaps an empty value for a select of every column of the
    /// main table.
    /// </summary>
    private System.String FSqlPadr = "";
    /// <summary>
    /// Name of the column widened to 300 on Shown.
    /// </summary>
    private System.String FCpoDescr = "";
    /// <summary>
    /// When non-empty it becomes the window title, so it also decides whether the SIOPE paths run,
    /// since the designer title has no "SIOPE".
    /// </summary>
    private System.String FTitRel = "";
    private System.ComponentModel.IContainer components = null;
    private Button btnExpExcel;

    public frmListRegObj(SYRELINClassBD objRPM, System.String sqlPadr, System.String cpoDescr, System.String titRelat)
    {
      InitializeComponent();
      FObj         = objRPM;
      FSqlPadr     = sqlPadr;
      FCpoDescr    = cpoDescr;
      FTitRel      = titRelat;
      // Needs FObj.Campos to have at least one field.
      if (FSqlPadr.Equals("")) FSqlPadr = "select * from "+FObj.Campos[0].NomTable;
    }

    private void frmListRegObj_Shown(System.Object sender, System.EventArgs e)
    {
      if (!FTitRel.Equals("")) Text = FTitRel;
      // For UnidOrcam the export button prints a report instead, so it is widened and relabelled.
      if (FObj.ToString().Equals("Folha.UnidOrcam"))
      {
        btnExpExcel.Width *= 2;
        btnExpExcel.Text   = "Imprimir Unidades Orçamentárias";
      }
      Cursor      = Cursors.WaitCursor;
      DataSet ds  = infoBD.ObjConexao.getDataSet(FSqlPadr,ref infoBD.Conn);
      listRegist.DataSource = ds.Tables[0];
      // A column stays visible only if fieldByName finds a field of that name; the second argument
      // false is passed so a missing name gives null.
      for (int i=0; i < listRegist.ColumnCount; i++)
        if (FObj.fieldByName(listRegist.Columns[i].Name, false) == null)
          listRegist.Columns[i].Visible = false;
      // Aliases apply only to main-table fields; columns from other tables keep their raw names.
      foreach (SYRELINField c in FObj.Campos)
        if (!c.ApelidField.Equals(""))
          if (c.NomTable.Equals(FObj.Campos[0].NomTable))
            listRegist.Columns[c.NomField].HeaderText = c.ApelidField;
      listRegist.Columns[FCpoDescr].Width = 300;
      listRegist.Show();
      Cursor    = Cursors.Default;
      // Subscribed only after the grid is filled; the event then takes the same path as the OK
      // button.
      BefCliEnt += new BefCliEntEventHandler(clicEntDGV);
    }

    /// <summary>
    /// Picks the edit form from FObj's string form, passing FObj cast to the matching type; returns
    /// null for any other object.
    /// </summary>
    private frmCadastro getFrmCad()
    {
      frmCadastro formC = null;
      if (FObj.ToString().Equals("Folha.Cargo"))
        formC    = new frmCargo((Cargo)FObj);
      else if (FObj.ToString().Equals("Folha.UnidOrcam"))
        formC    = new frmUnidOrcam((UnidOrcam)FObj);
      else if (FObj.ToString().Equals("Folha.TipoEvento"))
        formC    = new frmTipoEvento((TipoEvento)FObj);
      else if (FObj.ToString().Equals("Folha.Secao"))
        formC    = new frmSecao((Secao)FObj);
      return formC;
    }

    /// <summary>
    /// Loads the current row into the edit form's object without showing the form, then saves
    /// codPadrao (or a looked-up code) into SIOPE_SECAO and refreshes the row.
    /// </summary>
    private void ajustSecaoSiop(String codPadrao)
    {
      frmCadastro formC         = getFrmCad();
      if (formC != null)
      {
        listRegist.Focus();
        foreach (SYRELINField g in formC.Objeto.Campos)
          if (g.isChavPrim) g.Value = listRegist.CurrentRow.Cells[g.NomField].Value.ToString();
        formC.Objeto.setVlrObjChave();
        formC.TpAbert = Componentes.SYRELIN.Bases.Tipos.ShowFormCad.tpAlterar;
        if (codPadrao.Equals(""))
        {
          EscSiope fCons   = new EscSiope();
          String c         = listRegist.CurrentRow.Cells["DESCR_SECAO"].Value.ToString().Trim();
          // The lookup starts from the last word of the description: "SECRETARIA DE SAUDE" gives
          // "SAUDE", then "SAUDE+"; a single word is kept whole; an empty text stays empty.
          if (c.IndexOf(" ") > 0) c = c.Substring(c.LastIndexOf(" ")).Trim();
          if (!c.Equals(""))      c = c+"+";
          fCons.ArgInicCons = c.Trim();
          fCons.Consultar("");
          if (!Funcao.chavNula(fCons))
          {
            codPadrao = fCons.Chave.Value.ToString();
            // The copied code can be pasted on other rows with Ctrl+V, which calls this method
            // with it and skips the lookup.
            Clipboard.SetDataObject(codPadrao);
          }
          fCons      = null;
        }
        if (!codPadrao.Equals(""))
        {
          formC.Objeto.fieldByName("SIOPE_SECAO", false).Value = codPadrao;
          formC.Objeto.alterar();
          // Forces the row refresh below.
          formC.HouvAlter = true;
        }
        if (formC.HouvAlter)
        {
          foreach (SYRELINField m in formC.Objeto.Campos)
          {
            // Empty integer fields become "0" and decimal fields pass through Funcao.fmtNum before
            // being shown.
            if (frmFilAvancado.getTipoCampo(m).Equals("IntSYRELINField") && m.Value.ToString().Equals(""))
              m.Value = "0";
            else if (frmFilAvancado.getTipoCampo(m).Equals("DoubSYRELINField"))
              m.Value = Funcao.fmtNum(m.Value.ToString());
            // Fields of other tables, or absent from the query result, are not written to the
            // grid.
            if (m.NomTable.Equals(formC.Objeto.Campos[0].NomTable))
              if (Funcoes.columExist( (DataTable)listRegist.DataSource,m.NomField))
                listRegist.CurrentRow.Cells[m.NomField].Value = (m.Value.ToString());
          }
        }
        formC.Dispose();
      }
    }

    /// <summary>
    /// Uses a new UnidOrcam keyed by the row's CODIG_SECRE instead of an edit form, saves the code
    /// and mirrors it into SIOPE_SECRE.
    /// </summary>
    private void ajustUnidOrcSiop(String codPadrao)
    {
      listRegist.Focus();
      if (codPadrao.Equals(""))
      {
        CatSIOP fCons      = new CatSIOP();
        SYRELINConsSimples[] c = frmUnidOrcam.getCatSiop();
        fCons.Consultar(c,codPadrao);
        // Only a key above zero counts as a selection.
        if (fCons.Chave > 0)
        {
          codPadrao      = fCons.Chave.ToString();
          Clipboard.SetDataObject(codPadrao);
        }
        fCons      = null;
      }
      if (!codPadrao.Equals(""))
      {
        UnidOrcam unid       = new UnidOrcam();
        unid.Chave.Value     = listRegist.CurrentRow.Cells["CODIG_SECRE"].Value.ToString();
        unid.setVlrObjChave();
        unid.CatSiop.Value   = codPadrao;
        unid.alterar();
        listRegist.CurrentRow.Cells["SIOPE_SECRE"].Value = codPadrao;
      }
    }

    private void btnOk_Click(System.Object sender, System.EventArgs e)
    {
      // The title and FObj's string form choose the path; the Secao test comes first here.
      if (Text.Contains("SIOPE") && FObj.ToString().Contains("Secao"))
      {
        ajustSecaoSiop("");
      }
      else if (Text.Contains("SIOPE") && FObj.ToString().Contains("UnidOrcam"))
      {
        ajustUnidOrcSiop("");
      }
      else
      {
        frmCadastro formC = getFrmCad();
        if (formC != null)
        {
          listRegist.Focus();
          foreach (SYRELINField g in formC.Objeto.Campos)
            if (g.isChavPrim) g.Value = listRegist.CurrentRow.Cells[g.NomField].Value.ToString();
          formC.Objeto.setVlrObjChave();
          formC.TpAbert = Componentes.SYRELIN.Bases.Tipos.ShowFormCad.tpAlterar;
          // Changes reach the grid only if the form reports HouvAlter.
          formC.ShowDialog();
          if (formC.HouvAlter)
          {
            foreach (SYRELINField m in formC.Objeto.Campos)
            {
              if (frmFilAvancado.getTipoCampo(m).Equals("IntSYRELINField") && m.Value.ToString().Equals(""))
                m.Value = "0";
              else if (frmFilAvancado.getTipoCampo(m).Equals("DoubSYRELINField"))
              {
                // An empty decimal becomes "0" before formatting.
                if (m.Value.ToString().Equals("")) m.Value = "0";
                m.Value = Funcao.fmtNum(m.Value.ToString());
              }
              if (m.NomTable.Equals(formC.Objeto.Campos[0].NomTable))
                if (Funcoes.columExist( (DataTable)listRegist.DataSource,m.NomField))
                  listRegist.CurrentRow.Cells[m.NomField].Value = (m.Value.ToString());
            }
          }
          formC.Dispose();
        }
        else
          MessageBox.Show("Cadastro indisponível...");
      }
    }

    private void listRegist_DoubleClick(object sender, EventArgs e)
    {
      // Double-click does nothing while the OK button is disabled.
      if (btnOk.Enabled) btnOk_Click(null,null);
    }

    private void btnExpExcel_Click(object sender, EventArgs e)
    {
      // Export works on the grid's current contents; the table is disposed at the end on both
      // paths.
      DataTable tbl  = utils.getTblDGV(listRegist);
      if (FObj.ToString().Equals("Folha.UnidOrcam"))
      {
        // Fixed report of code, description and TCM body at widths 10, 59 and 10, all with 'L'.
        ColReport[] cols = new ColReport[3];
        cols[0] = new ColReport();
        cols[0].FieldName = "CODIG_SECRE";
        cols[0].Display   = "CODIGO";
        cols[0].Tamanho   = 10;
        cols[0].AlinAbrev = 'L';
        cols[1] = new ColReport();
        cols[1].FieldName = "DESCR_SECRE";
        cols[1].Display   = "DESCRICAO";
        cols[1].Tamanho   = 59;
        cols[1].AlinAbrev = 'L';
        cols[2] = new ColReport();
        cols[2].FieldName = "ORGAO_SECRE";
        cols[2].Display   = "ORGAO_TCM";
        cols[2].Tamanho   = 10;
        cols[2].AlinAbrev = 'L';
        RPMReport rel    = new RPMReport("",false);
        rel.LinTitulo    = new String[] { "RELACAO DE UNIDADES ORCAMENTARIAS VINCULADAS",FTitRel };
        rel.ContReg      = true;
        rel.relBasico(tbl,cols,null,null,"");
        rel              = null;
        cols             = null;
      }
      else
      {
        SaveFileDialog dlgSalvar = new SaveFileDialog();
        dlgSalvar.Title    = "Informe o local que será salva o arquivo!!!";
        dlgSalvar.FileName = "relCadastral";
        dlgSalvar.Filter   = "Arquivos Excel|*.xls;*.xlsx";
        // Cancelling writes nothing; the dialog is disposed either way.
        if (dlgSalvar.ShowDialog() == DialogResult.OK)
          ModelPers.getExcelTbl(tbl,dlgSalvar.FileName,true);
        dlgSalvar.Dispose();
        dlgSalvar = null;
      }
      tbl.Dispose();
    }

    private void clicEntDGV()
    {
      btnOk_Click(null,null);
    }

    private void frmListRegObj_KeyDown(object sender, KeyEventArgs e)
    {
      // Ctrl+V passes clipboard text as the code; empty text falls back to the lookup. Other
      // objects or titles ignore it.
      if (e.KeyData == (Keys.V | Keys.Control))
      {
        if (Text.Contains("SIOPE") && FObj.ToString().Contains("UnidOrcam"))
          ajustUnidOrcSiop(Clipboard.GetText());
        else if (Text.Contains("SIOPE") && FObj.ToString().Contains("Secao"))
          ajustSecaoSiop(Clipboard.GetText());
      }
    }

    #region "Windows Form Designer generated code"
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The grid is read-only with no new-row line, and the form opens maximized.
    /// </summary>
    private void InitializeComponent() {
            this.listRegist = new System.Windows.Forms.DataGridView();
            this.btnExpExcel = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listRegist)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(407, 6);
            this.btnOk.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.btnOk.Size = new System.Drawing.Size(211, 34);
            this.btnOk.Text = "&Alterar registro";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(622, 6);
            this.btnFechar.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.btnFechar.Size = new System.Drawing.Size(118, 34);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnExpExcel);
            this.panel2.Location = new System.Drawing.Point(6, 454);
            this.panel2.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.panel2.Size = new System.Drawing.Size(748, 47);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.btnExpExcel, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listRegist);
            this.panel1.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.panel1.Size = new System.Drawing.Size(748, 438);
            // 
            // listRegist
            // 
            this.listRegist.AllowUserToAddRows = false;
            this.listRegist.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listRegist.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listRegist.Location = new System.Drawing.Point(5, 4);
            this.listRegist.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.listRegist.Name = "listRegist";
            this.listRegist.ReadOnly = true;
            this.listRegist.RowHeadersWidth = 25;
            this.listRegist.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.listRegist.Size = new System.Drawing.Size(739, 428);
            this.listRegist.TabIndex = 116;
            this.listRegist.DoubleClick += new System.EventHandler(this.listRegist_DoubleClick);
            // 
            // btnExpExcel
            // 
            this.btnExpExcel.Location = new System.Drawing.Point(11, 6);
            this.btnExpExcel.Name = "btnExpExcel";
            this.btnExpExcel.Size = new System.Drawing.Size(211, 34);
            this.btnExpExcel.TabIndex = 2;
            this.btnExpExcel.Text = "Exportar para Excel";
            this.btnExpExcel.UseVisualStyleBackColor = true;
            this.btnExpExcel.Click += new System.EventHandler(this.btnExpExcel_Click);
            // 
            // frmListRegObj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(762, 508);
            this.Margin = new System.Windows.Forms.Padding(8, 9, 8, 9);
            this.MaximizeBox = true;
            this.Name = "frmListRegObj";
            this.Text = "Exibição dos dados cadastrais em grade";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.frmListRegObj_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmListRegObj_KeyDown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listRegist)).EndInit();
            this.ResumeLayout(false);

    }
    #endregion
  }
}
