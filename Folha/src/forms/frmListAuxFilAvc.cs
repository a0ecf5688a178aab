using Componentes.SYRELIN.Bases;
using Folha.classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Folha.forms
{
    public class frmListAuxFilAvc : frmDialogo
    {
        /// <summary>
        /// Public, so code outside the form can read which items are checked once the dialog
        /// closes.
        /// </summary>
        public ListView lista;
        ColumnHeader colCodigo;
        ColumnHeader colNome;
        CheckBox chBxTodos;
        private IContainer components = null;

        public frmListAuxFilAvc(string sql)
        {
            InitializeComponent();
            // The designer creates the box checked; resetting it here matches it to the items,
            // which all start unchecked.
            chBxTodos.Checked = false;
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            ListViewItem item;
            // Only columns 0 and 1 of the first result table are read: column 0 becomes the item
            // text (the code) and column 1 its single subitem (the description).
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                item = new ListViewItem(dr[0].ToString());
                item.Checked = false;
                lista.Items.Add(item);
                item.SubItems.Add(dr[1].ToString());
            }
            item = null;
            ds.Dispose();
            ds = null;
        }

        private void chBxTodos_Click(object sender, EventArgs e)
        {
            utils.checkListView(lista, chBxTodos.Checked);
        }

        private void lista_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            frmFolha.ordListView(lista, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lista = new ListView();
            this.colCodigo = new ColumnHeader();
            this.colNome = new ColumnHeader();
            this.chBxTodos = new CheckBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(320, 4);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new Point(398, 4);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chBxTodos);
            this.panel2.Location = new Point(4, 327);
            this.panel2.Size = new Size(479, 32);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.chBxTodos, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lista);
            this.panel1.Size = new Size(479, 317);
            // 
            // lista
            // 
            this.lista.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.lista.CheckBoxes = true;
            this.lista.Columns.AddRange(new ColumnHeader[] {
                this.colCodigo,
                this.colNome});
            this.lista.FullRowSelect = true;
            this.lista.Location = new Point(5, 4);
            this.lista.Name = "lista";
            this.lista.Size = new Size(469, 308);
            this.lista.TabIndex = 2;
            this.lista.UseCompatibleStateImageBehavior = false;
            this.lista.View = View.Details;
            this.lista.ColumnClick += new ColumnClickEventHandler(this.lista_ColumnClick);
            // 
            // colCodigo
            // 
            this.colCodigo.Text = "Cod.";
            this.colCodigo.Width = 50;
            // 
            // colNome
            // 
            this.colNome.Text = "Descrição";
            this.colNome.Width = 400;
            // 
            // chBxTodos
            // 
            this.chBxTodos.Checked = true;
            this.chBxTodos.CheckState = CheckState.Checked;
            this.chBxTodos.Location = new Point(12, 4);
            this.chBxTodos.Name = "chBxTodos";
            this.chBxTodos.Size = new Size(104, 24);
            this.chBxTodos.TabIndex = 4;
            this.chBxTodos.Text = "Todo(a)s";
            this.chBxTodos.UseVisualStyleBackColor = true;
            this.chBxTodos.Click += new EventHandler(this.chBxTodos_Click);
            // 
            // frmListAuxFilAvc
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(487, 363);
            this.Name = "frmListAuxFilAvc";
            this.Text = "Listagem auxiliar do Filtro Completo";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
