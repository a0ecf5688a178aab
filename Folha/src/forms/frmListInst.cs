/*
 * Lets the user pick institutions for processing, returning their keys in ChavIinstSel and whether
 * all were checked in SelecTudo. On Shown it first gives the principal institution's CNPJ to
 * gestora units that have none. It then lists the institutions linked to those units, falling back
 * to the principal one, with check marks taken from FCNPJPadrao. It may renumber the lowest
 * institution key to 1. On OK it accepts one, all, or, while frmDirf is open, any subset, and it
 * confirms on its own when only one item is listed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using comum;
using Folha.classes;

namespace Folha.forms
{
    public class frmListInst : frmDialogo
    {
        private ListView listaInsti;
        private ColumnHeader cpoCNPJ;
        private ColumnHeader cpoDescInst;
        /// <summary>
        /// Result keys, normally one element. It holds one key per checked item only when frmDirf
        /// is open and not every item is checked.
        /// </summary>
        public String[] ChavIinstSel = null;
        public Boolean SelecTudo = false;
        /// <summary>
        /// Pipe-delimited digit-only CNPJs to pre-check. Each row's formatted CNPJ is reduced by
        /// soNumero and looked up as "|digits|"; an empty value checks every row.
        /// </summary>
        private String FCNPJPadrao = "";
        /// <summary>
        /// Key of the row whose CNPJ equals Empresa.CnpjPrinc. It stays 0 if no listed row matches.
        /// </summary>
        private int FChavPrinc = 0;
        private System.ComponentModel.IContainer components = null;

        public frmListInst(String cnpjPadrao)
        {
            InitializeComponent();
            FCNPJPadrao = cnpjPadrao;
        }
        //////////////////////
        private void frmListInst_Shown(object sender, EventArgs e)
        {
            String LSQLSC;
            // Collects codes of gestora units with no CNPJ into a list such as "3,7,", later
            // trimmed to "3,7" for the IN clause.
            string LSQL = "SELECT UG.CODIG_UNGES "+
                          "FROM UN_GESTORA UG "+
                          "WHERE (UG.CNPJ_UNGES = '' OR UG.CNPJ_UNGES is null) "+
                          "GROUP BY UG.CODIG_UNGES";

            DataSet LTabRes = infoBD.ObjConexao.getDataSet(LSQL, ref infoBD.Conn);

            string chaGruPrinc = "";
            foreach (DataRow LDataRow in LTabRes.Tables[0].Rows)
                chaGruPrinc += LDataRow["CODIG_UNGES"].ToString() + ",";

            Instituicao LInstit = new Instituicao();
            if (!chaGruPrinc.Equals(""))
            {
                chaGruPrinc = chaGruPrinc.Remove(chaGruPrinc.Length - 1);
                // LInstit is replaced by the principal institution. Its Cnpj fills the update, and
                // its ExecBco also runs the later key renumbering.
                LInstit = LInstit.getInstit(Empresa.CnpjPrinc);
                LSQL = "UPDATE UN_GESTORA UG SET " +
                       "UG.CNPJ_UNGES = '" + LInstit.Cnpj.Value.ToString().Replace("'", "''") + "' " +
                       "WHERE UG.CODIG_UNGES IN (" + chaGruPrinc + ")";
                LInstit.ExecBco.alterBD(LSQL);
            }
            LTabRes.Dispose();
            LTabRes = null;

            // Groups to keep one row per institution even when several gestora units share its
            // CNPJ.
            LSQL = "SELECT I.CODIG_INSTI, "+
                   "       I.CNPJ_INSTI, "+
                   "       I.NOMES_INSTI "+
                   "FROM UN_GESTORA UG "+
                   "JOIN INSTITUICAO I ON UG.CNPJ_UNGES = I.CNPJ_INSTI "+
                   "GROUP BY I.CODIG_INSTI, I.CNPJ_INSTI, I.NOMES_INSTI";
            LTabRes = infoBD.ObjConexao.getDataSet(LSQL, ref infoBD.Conn);
            if (LTabRes.Tables[0].Rows.Count == 0)
            {
                Funcao.msgErroSimpl("Não foi encontrado Unidade Gestora vinculada ao CNPJ principal!");
                LSQL = "SELECT I.CODIG_INSTI, "+
                       "       I.CNPJ_INSTI, "+
                       "       I.NOMES_INSTI "+
                       "FROM INSTITUICAO I " +
                       "WHERE I.CNPJ_INSTI = '" + Empresa.CnpjPrinc.Replace("'", "''") + "'";
                LTabRes = infoBD.ObjConexao.getDataSet(LSQL, ref infoBD.Conn);
                // Keeps only one matching institution: with 3 rows, row 0 is deleted twice and the
                // last row remains.
                for (int y = LTabRes.Tables[0].Rows.Count; y > 1; y--)
                {
                    LTabRes.Tables[0].Rows[0].Delete();
                    LTabRes.Tables[0].AcceptChanges();
                }
            }
            // Sentinel for the smallest CODIG_INSTI seen. A key that cannot be parsed counts as 0.
            int menorChav = 99999999;
            Boolean marc;
            foreach (DataRow LDataRow in LTabRes.Tables[0].Rows)
            {
                if (Funcoes.StrToIntDef(LDataRow["CODIG_INSTI"].ToString(), 0) < menorChav)
                  menorChav = Funcoes.StrToIntDef(LDataRow["CODIG_INSTI"].ToString(), 0);
                // This compares the raw stored CNPJ, so it must run before the next line replaces
                // the value with its formatted version.
                if (LDataRow["CNPJ_INSTI"].ToString().Equals(Empresa.CnpjPrinc))
                {
                    LDataRow["NOMES_INSTI"] = LDataRow["NOMES_INSTI"].ToString() + " (Principal)";
                    FChavPrinc = Funcoes.StrToInt(LDataRow["CODIG_INSTI"].ToString());
                }
                LDataRow["CNPJ_INSTI"] = Funcao.FmtCNPJ_CPF(LDataRow["CNPJ_INSTI"].ToString());
                marc = true;
                if (!FCNPJPadrao.Equals(""))
                  marc = FCNPJPadrao.Contains("|" + Funcao.soNumero(LDataRow["CNPJ_INSTI"].ToString()) + "|");
                utils.insItemListV(listaInsti,
                                   new string[] { LDataRow["CNPJ_INSTI"].ToString(),
                                                  LDataRow["NOMES_INSTI"].ToString() },
                                   0, marc);
            }
            // With a single row, the principal key is preselected; it is 0 if that row is not the
            // principal.
            if (LTabRes.Tables[0].Rows.Count == 1)
            {
                ChavIinstSel = new String[1];
                ChavIinstSel[0] = FChavPrinc.ToString();
            }
            LTabRes.Dispose();
            LTabRes = null;
            // If no institution has key 1, the smallest key is renumbered to 1 and FChavPrinc and
            // the preselection follow it. Otherwise the preselection, if any, gets the smallest
            // key.
            if (menorChav != 1)
            {
                Instituicao LInstitTmp = new Instituicao();
                LInstitTmp.Chave.Value = "1";
                if (!LInstitTmp.setVlrObjChave())
                {
                    LSQLSC = "UPDATE INSTITUICAO I " +
                    "SET I.CODIG_INSTI = '1' "+
                    "WHERE I.CODIG_INSTI = '" + menorChav.ToString() + "'";
                    LInstit.ExecBco.alterBD(LSQLSC);
                    if (FChavPrinc == menorChav)
                      FChavPrinc = 1;
                    if (ChavIinstSel != null)
                      ChavIinstSel[0] = FChavPrinc.ToString();
                }
                else
                    if (ChavIinstSel != null) 
                      ChavIinstSel[0] = menorChav.ToString();
                LInstitTmp = null;
            }
            LInstit = null;
            // A single item confirms at once. If it is unchecked because of FCNPJPadrao, the
            // "select one" message appears instead.
            if (listaInsti.Items.Count == 1)
              btnOk_Click(this, null);
        }
        ///////////////////////
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Resetting to None keeps the form open when the checks below fail.
            DialogResult = DialogResult.None;

            int totMarc = 0;
            int sel = 0;
            // sel ends as the index of the last checked item.
            for (int i = 0; i < listaInsti.Items.Count; i++)
                if (listaInsti.Items[i].Checked == true)
                {
                    sel = i;
                    totMarc++;
                }

            SelecTudo = totMarc == listaInsti.Items.Count;
            // With frmDirf open, any subset is accepted, and each checked item's key is found from
            // the digits of its CNPJ text.
            Boolean ehDirf = PerdaSalar.formTaAberto("frmDirf");
            if (ehDirf)
            {
              ChavIinstSel = new string[totMarc];
              int c = 0;
              for (int i = 0; i < listaInsti.Items.Count; i++)
                  if (listaInsti.Items[i].Checked == true)
                  {
                      Instituicao LInstitTmp = new Instituicao();
                      LInstitTmp.getInstit(Funcao.soNumero(listaInsti.Items[i].Text));
                      ChavIinstSel[c] = LInstitTmp.Chave.Value.ToString();
                      c++;
                  }
            }
            else
              if (ChavIinstSel == null)
                ChavIinstSel = new string[1];

            if (totMarc == 0) 
                MessageBox.Show("Selecione uma instituição!!!", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            else
                if ((totMarc > 1) && (totMarc != listaInsti.Items.Count) && !ehDirf)
                    MessageBox.Show("Você deverá selecionar todas ou apenas uma Instituição!!!", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                else
                {
                    // When every item is checked, the result collapses to the principal key alone.
                    // For example, 3 checked items give one entry, FChavPrinc.
                    if (SelecTudo)
                    {
                       ChavIinstSel = new String[1];
                       ChavIinstSel[0] = FChavPrinc.ToString();
                    }
                    else
                        if (!ehDirf)
                        {
                          // With exactly one item checked, its key is looked up by CNPJ and
                          // overwrites the array allocated above or in Shown.
                          Instituicao LInstitTmp = new Instituicao();
                          LInstitTmp = LInstitTmp.getInstit(Funcao.soNumero(listaInsti.Items[sel].Text));
                          ChavIinstSel[0] = LInstitTmp.Chave.Value.ToString();
                          LInstitTmp = null;
                        }
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The details view with checkboxes has CNPJ and description columns, in the order
        /// insItemListV fills them.
        /// </summary>
        private void InitializeComponent()
        {
            this.listaInsti = new ListView();
            this.cpoCNPJ = new ColumnHeader();
            this.cpoDescInst = new ColumnHeader();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // btnOk
            this.btnOk.Location = new Point(351, 4);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // btnFechar
            this.btnFechar.Location = new Point(429, 4);
            // panel2
            this.panel2.Location = new Point(4, 188);
            this.panel2.Size = new Size(510, 32);
            // panel1
            this.panel1.Controls.Add(this.listaInsti);
            this.panel1.Size = new Size(510, 178);
            // listaInsti
            this.listaInsti.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.listaInsti.CheckBoxes = true;
            this.listaInsti.Columns.AddRange(new ColumnHeader[] { this.cpoCNPJ, this.cpoDescInst });
            this.listaInsti.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.listaInsti.FullRowSelect = true;
            this.listaInsti.Location = new Point(4, 4);
            this.listaInsti.Name = "listaInsti";
            this.listaInsti.Size = new Size(501, 169);
            this.listaInsti.TabIndex = 43;
            this.listaInsti.UseCompatibleStateImageBehavior = false;
            this.listaInsti.View = View.Details;
            // cpoCNPJ
            this.cpoCNPJ.Text = "CNPJ";
            this.cpoCNPJ.Width = 150;
            // cpoDescInst
            this.cpoDescInst.Text = "Descrição";
            this.cpoDescInst.Width = 330;
            // frmListInst
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(518, 224);
            this.Name = "frmListInst";
            this.Text = "Selecione a instituição";
            this.Shown += new EventHandler(this.frmListInst_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
