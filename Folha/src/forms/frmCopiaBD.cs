/*
 * Lets the user open a second connection to a source base, tick tables in a checklist and copy
 * every row of each ticked table into the current base, filling a fresh table-class object per row
 * and calling its insert. The Shown handler builds the checklist from infoBD's class list,
 * btnConectar_Click keeps the source connection in FCnxOrig and FConnOrig, and btnOk_Click reads
 * each table with select * through that connection, counting inserts that succeed and fail. The
 * source connection stays open until FormClosed closes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Copies the tables of another base of the system (connected through frmConectAux) into
    /// the current one, row by row through the table classes. tipo "1": the whole base into a
    /// new base; "2": adds another base's rows, keeping the rows whose key already exists; "3":
    /// only the change log (ALTER_DIVER).
    /// </summary>
    public partial class frmCopiaBD : frmDialogo
    {
        /// <summary>
        /// Mode passed to the constructor: "2" turns on the existing-key skip in btnOk_Click, "3"
        /// pre-ticks only ALTER_DIVER, and any other value is a plain copy.
        /// </summary>
        private string FTipo;
        /// <summary>
        /// Set together by btnConectar_Click; FConnOrig stays null until a connection is made,
        /// which btnOk_Click checks before copying.
        /// </summary>
        private Conexao FCnxOrig = null;
        private IDbConnection FConnOrig = null;
        /// <summary>
        /// Several classes may map the same table; getClasse always takes the first one found here.
        /// </summary>
        private SYRELINClassBD[] FClasses;

        public frmCopiaBD(string tipo)
        {
            InitializeComponent();
            FTipo = tipo;
            if (tipo.Equals("2")) Text = "Adicionar os dados de outra base";
            else if (tipo.Equals("3")) Text = "Copiar o log de alterações de outra base";
            else Text = "Copiar os dados de outra base";
        }

        private void frmCopiaBD_Shown(object sender, EventArgs e)
        {
            FClasses = infoBD.getAllClassBD();
            List<string> tabs = new List<string>();
            listTabelas.Items.Clear();
            foreach (SYRELINClassBD c in FClasses)
            {
                string tab = c.Campos[0].NomTable;
                // Classes mapped to a table already listed are skipped, so each table appears
                // once.
                if (tabs.Contains(tab))
                    continue;
                tabs.Add(tab);
                // In mode "3" only ALTER_DIVER starts ticked; in every other mode all tables start
                // ticked.
                bool marca = FTipo.Equals("3") ? tab.Equals("ALTER_DIVER") : true;
                listTabelas.Items.Add(tab, marca);
            }
        }

        private void btnConectar_Click(object sender, EventArgs e)
        {
            frmConectAux frm = new frmConectAux();
            if (frm.ShowDialog() == DialogResult.OK && frm.ConnAux != null)
            {
                FCnxOrig = frm.ObjCnxAux;
                FConnOrig = frm.ConnAux;
                // Falls back to the path typed in the connect dialog when the connection reports
                // an empty Database name.
                lblOrigem.Text = "Origem: " + (FConnOrig.Database.Equals("") ? frm.edtCamBD.Text : FConnOrig.Database);
            }
            frm.Dispose();
        }

        private SYRELINClassBD getClasse(string tabela)
        {
            // Builds a new object of the matching class through its parameterless constructor, so
            // every row is filled into a clean instance; null means no class maps the table.
            foreach (SYRELINClassBD c in FClasses)
                if (c.Campos[0].NomTable.Equals(tabela))
                    return (SYRELINClassBD)Activator.CreateInstance(c.GetType());
            return null;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (FConnOrig == null)
            {
                Funcao.msgErroSimpl("Conecte-se primeiro à base de origem!");
                return;
            }
            if (listTabelas.CheckedItems.Count == 0)
                return;
            if (MessageBox.Show("Confirma a cópia das tabelas marcadas para a base atual?", "Exemplo Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            int qtdIns = 0, qtdErro = 0;
            bool cancelou = false;
            foreach (object item in listTabelas.CheckedItems)
            {
                string tabela = item.ToString();
                DataSet ds = FCnxOrig.getDataSet("select * from " + tabela, ref FConnOrig, false);
                // A table that returns nothing is skipped without counting anything.
                if (ds == null || ds.Tables.Count == 0)
                    continue;
                utils.inicParada("Aguarde, copiando a tabela " + tabela + "...");
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // A true return stops this table and, through cancelou, every remaining table
                    // too.
                    if (utils.cancParada(ds.Tables[0].Rows.Count, true))
                    {
                        cancelou = true;
                        break;
                    }
                    SYRELINClassBD obj = getClasse(tabela);
                    // With no class for the table the row loop ends and its rows count neither as
                    // inserted nor as errors.
                    if (obj == null)
                        break;
                    Funcao.setValueClassBD(ref obj, dr);
                    if (FTipo.Equals("2"))
                    {
                        // Mode "2": a second instance filled from the same row is looked up by key
                        // in the current base; when setVlrObjChave returns true the row is skipped
                        // and not counted.
                        SYRELINClassBD existe = getClasse(tabela);
                        Funcao.setValueClassBD(ref existe, dr);
                        if (existe.setVlrObjChave())
                            continue;
                    }
                    if (obj.inserir()) qtdIns++; else qtdErro++;
                }
                utils.finalParada();
                ds.Dispose();
                if (cancelou)
                    break;
            }
            // Totals cover every table processed, including a run stopped by cancel; the error
            // line appears only when some insert failed.
            Funcao.msgInfoSimpl("Registros copiados: " + qtdIns.ToString() + (qtdErro > 0 ? "\nRegistros com erro: " + qtdErro.ToString() : ""));
        }

        private void frmCopiaBD_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (FConnOrig != null && FConnOrig.State == ConnectionState.Open)
                FConnOrig.Close();
        }
    }
}
