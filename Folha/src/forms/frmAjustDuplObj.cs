/*
 * Builds and runs the statements that collapse several records of one table into a main record.
 * The main code comes either from the search button or from edtCodPrinc being filled by the caller
 * before the form is shown; either way exibParaAjust then lists the other records and the tables
 * that reference this one. btnOk_Click builds one update and one delete per single-column foreign
 * key, plus a SEQUENCIAL delete, asks for confirmation and runs every update before any delete.
 * FClasse and the edtCodPrinc text are shared by all steps, and both end up inside the generated
 * SQL.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Folha.classes;
using Componentes.SYRELIN.Bases;

namespace Folha.forms
{
	/// <summary>
	/// Merges duplicate records of any SYRELINClassBD. Every foreign key that points at its table is
	/// repointed to the main code, and then the checked records that are no longer referenced are
	/// deleted.
	/// </summary>
	public class frmAjustDuplObj : frmDialogo
    {
        /// <summary>
        /// Campos[0] of this class gives both the table name and the key column, and StrApelid
        /// gives the alias used in the listing and in the delete statements. Consultar and
        /// setVlrObjChave load the main record into its own fields.
        /// </summary>
        private SYRELINClassBD FClasse;
        private Label label39;
        private TextBox edtDescprinc;
        private Label label1;
        private ListView listaRegSecund;
        private ColumnHeader colCod;
        private ColumnHeader colDesc;
        private TextBox edtTblEvolv;
        private Label label2;
        public TextBox edtCodPrinc;
        public Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnRegPrinc;
		/// <summary>
		/// Index into Campos of the description field. Campos[0] is always used as the key.
		/// </summary>
		private int FIdxDescReg = 1;
        /// <summary>
        /// Raw SQL text. An empty string means no extra filter.
        /// </summary>
        private string FWherAux = "";
        //Faz quanto preenche a lista pega essa descrição e não pega a que está no segundo campo (Uma chave só)
        private string FDescrFixa = "";

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The alias is part of every generated statement. Without it the merge cannot run, so OK
        /// is hidden.
        /// </summary>
        private void verifStrApeld(SYRELINClassBD classe)
        {
            // This runs for the merged class and again for each referencing class, so one empty
            // alias anywhere hides OK. Nothing in this form makes the button visible again.
            if (classe.StrApelid.Equals(""))
            {
                Funcao.msgErroSimpl("A propriedade StrApelid da Classe: " + classe.ToString() + " está vazia. Favor preencher");
                btnOk.Visible = false;
            }
        }

        /// <summary>
        /// A negative idxDescReg keeps the default 1. wherAux is ANDed into the listing query.
        /// </summary>
        public frmAjustDuplObj(SYRELINClassBD classe, int idxDescReg, string wherAux, string descrFixa)
		{
			InitializeComponent();
            FClasse = classe;
            // With 0 the description column is the key column itself. With -1 or lower, column 1
            // is used.
            if (idxDescReg > -1)
                FIdxDescReg = idxDescReg;
            this.Text = "Classe: " + classe.ToString() + " Tabela: " + classe.Campos[0].NomTable;
            FWherAux = wherAux;
            FDescrFixa = descrFixa;
            // The check runs in the constructor, so OK is already hidden when the form first
            // appears.
            verifStrApeld(FClasse);
        }

        /// <summary>
        /// Tables whose foreign keys reference this class's table. Their aliases are also checked,
        /// since the delete subqueries use them.
        /// </summary>
        private string[] getTabelasFK()
        {
            System.Collections.ArrayList lstTbls = new System.Collections.ArrayList();
            // Only keys whose referenced table is this class's table are kept. A table holding two
            // foreign keys to it is listed twice.
            ForeignK[] foreignKs = infoBD.getAllFK();
            foreach (ForeignK foreign in foreignKs)
            {
                if (foreign.TblRef.Equals(FClasse.Campos[0].NomTable)) {
                    lstTbls.Add(foreign.TblOrig);
                    verifStrApeld(infoBD.classByName(foreign.TblOrig));
                }
            }
            // The ArrayList is copied into a plain string array for the caller.
            string[] tbls = new string[lstTbls.Count];
            lstTbls.CopyTo(tbls);
            lstTbls.Clear();
            foreignKs = null;
            return tbls;
        }

        /// <summary>
        /// Lists every record except the main one, ordered by description. Records whose stored
        /// description equals the main one start checked, even when FDescrFixa is shown.
        /// </summary>
        private void exibParaAjust()
        {
            utils.inicParada("Preenchendo os demais registros...");
            listaRegSecund.Items.Clear();
			string NomFieldCod = FClasse.Campos[0].NomField;
			string NomFieldDesc = FClasse.Campos[FIdxDescReg].NomField;
            // Builds "select A.key, A.desc from TABLE A where A.key <> main", so the main record
            // never appears among the ones to replace.
            string cSql = "select " + FClasse.StrApelid + "." + NomFieldCod + ", " + FClasse.StrApelid + "." + NomFieldDesc + " from " + FClasse.Campos[0].NomTable + " " + FClasse.StrApelid +
                " where " + FClasse.StrApelid + "." + NomFieldCod + " <> '" + edtCodPrinc.Text + "'";
            if (!FWherAux.Equals(""))
                cSql += " and " + FWherAux;
            cSql += " order by " + FClasse.StrApelid + "." + NomFieldDesc;
            DataSet objDSetReg = infoBD.ObjConexao.getDataSet(cSql, ref infoBD.Conn);
            string Desc = "";
            bool lAjus;
            foreach (DataRow row in objDSetReg.Tables[0].Rows)
            {
                utils.cancParada(objDSetReg.Tables[0].Rows.Count, false);
                if (!FDescrFixa.Equals(""))
                    Desc = FDescrFixa;
                else
                    Desc = row[NomFieldDesc].ToString();
                lAjus = row[NomFieldDesc].ToString().Equals(edtDescprinc.Text);
                utils.insItemListV(listaRegSecund, new string[] { row[NomFieldCod].ToString(), Desc }, objDSetReg.Tables[0].Rows.Count, lAjus);
            }
            objDSetReg.Dispose();
            objDSetReg = null;
            // The foreign-key lookup runs after the list is filled, so any alias warnings appear
            // after the records are shown.
            string[] tbls = getTabelasFK();
            edtTblEvolv.Text = "";
            foreach (string str in tbls)
                edtTblEvolv.Text += str + ", ";
            // The text stays empty when no table references this one. Otherwise "A, B, " is
            // trimmed to "A, B".
            if (!edtTblEvolv.Text.Equals(""))
                edtTblEvolv.Text = edtTblEvolv.Text.Remove(edtTblEvolv.Text.Length - 2);
            utils.finalParada();
        }

		private void btnRegPrinc_Click(object sender, EventArgs e)
		{
			// chavNula decides whether a record was chosen. When it reports a null key, both boxes
			// and the list keep their previous contents.
			FClasse.Consultar("");
			if (!Funcao.chavNula(FClasse))
            {
				// edtCodPrinc is read-only, and the code set here is the value written into every
				// update and excluded from the listing.
				edtCodPrinc.Text = FClasse.Campos[0].Value.ToString();
				edtDescprinc.Text = FClasse.Campos[FIdxDescReg].Value.ToString();
                exibParaAjust();
            }
		}

		/// <summary>
		/// The checked codes become a quoted list. With 5 and 7 checked, "'5','7','" becomes
		/// "'5','7'" once the last two characters are removed.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			string cNewCods = "'";
			for (int i = 0; i < listaRegSecund.Items.Count; i++)
				if (listaRegSecund.Items[i].Checked)
					cNewCods += listaRegSecund.Items[i].Text + "','";
			if (cNewCods.Equals("'"))
			{
				Funcao.msgErroSimpl("Não existe item marcado!!!");
				return;
			}
			cNewCods = cNewCods.Remove(cNewCods.Length - 2);
            // This is the same foreign-key filter as in getTabelasFK, applied again now that the
            // statements are built.
            ForeignK[] foreignK = infoBD.getAllFK();
            string cSql = "";
            ExecBanco objExec = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            ArrayList tblsUpd = new ArrayList();
            ArrayList tblsDel = new ArrayList();
            foreach (ForeignK foreign in foreignK)
            {
                if (foreign.TblRef.Equals(FClasse.Campos[0].NomTable))
                {
                    // Composite keys are reported and skipped, while the other foreign keys are
                    // still processed.
                    if (foreign.CpoRef.Length > 1)
                    {
                        Funcao.msgErroSimpl("A tabela possui chave composta. O sistema não está pronto para isso");
                    }
                    else
                    {
                        // objClasAux supplies the alias for the subquery, and cNomField is the
                        // referencing column in the table that points here.
                        SYRELINClassBD objClasAux = infoBD.classByName(foreign.TblOrig);
                        string cNomField = foreign.CpoOrig[0].ToString();
                        // For table T with column C, main code 3 and checked 5 and 7, this gives
                        // "update T set C = '3' where C in ('5','7')".
                        cSql = "update " + foreign.TblOrig + " set " + cNomField + " = '" + edtCodPrinc.Text + "' where " + cNomField + " in (" + cNewCods + ")";
                        tblsUpd.Add(cSql);
                        // Deletes only codes no longer referenced from that table. Updates run
                        // before deletes, so references are moved by then.
                        cSql = "delete from " + FClasse.Campos[0].NomTable + " " + FClasse.StrApelid +
                                " where " + FClasse.StrApelid + "." + FClasse.Campos[0].NomField + " not in (select " + objClasAux.StrApelid + "." + cNomField + " from " + foreign.TblOrig + " " + objClasAux.StrApelid + " where " + objClasAux.StrApelid + "." + cNomField + " is not null)" +
                                " and " + FClasse.StrApelid + "." + FClasse.Campos[0].NomField + " in (" + cNewCods + ")";
                        // Each delete checks only one referencing table. When no foreign key
                        // points at this table, no delete of the checked records is built, and
                        // only the SEQUENCIAL statement below runs.
                        tblsDel.Add(cSql);
                    }
                }
            }
            foreignK = null;
            // This is added last, so it runs after the record deletes. It removes every SEQUENCIAL
            // row whose TABEL_SEQUE names this table.
            cSql = "delete from SEQUENCIAL where TABEL_SEQUE = '" + FClasse.Campos[0].NomTable + "'";
            tblsDel.Add(cSql);
            // Answering No leaves the database unchanged.
            if (MessageBox.Show("Deseja mesmo executar as " + (tblsUpd.Count + tblsDel.Count).ToString() + " instruções?", "Sistemas Exemplo", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                utils.inicParada("Aguarde executando instrucoes...");
                // All updates finish before the first delete. Both loops report progress against
                // the combined statement count.
                for (int i = 0; i < tblsUpd.Count; i++)
                {
                    utils.cancParada(tblsUpd.Count + tblsDel.Count, false);
                    objExec.alterBD(tblsUpd[i].ToString());
                }
                for(int i=0; i < tblsDel.Count; i++)
                {
                    utils.cancParada(tblsUpd.Count + tblsDel.Count, false);
                    objExec.alterBD(tblsDel[i].ToString());
                }
                utils.finalParada();
            }
            tblsUpd.Clear();
            tblsUpd = null;
            tblsDel.Clear();
            tblsDel = null;
            objExec = null;
		}

		/// <summary>
		/// When edtCodPrinc is filled before showing, the main record is loaded and the list is
		/// built without a search.
		/// </summary>
		private void frmAjustDuplObj_Shown(object sender, EventArgs e)
		{
            // The form is made resizable and given a fixed height each time it is shown.
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.Height = 575;
            if (!edtCodPrinc.Text.Equals(""))
            {
                // The key is set first so setVlrObjChave loads the record by it. The description
                // then comes from the loaded fields unless FDescrFixa overrides it.
                FClasse.Campos[0].Value = edtCodPrinc.Text;
                FClasse.setVlrObjChave();
                if (!FDescrFixa.Equals(""))
                    edtDescprinc.Text = FDescrFixa;
                else
                    edtDescprinc.Text = FClasse.Campos[FIdxDescReg].Value.ToString();
                exibParaAjust();
            }
		}

        #region Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAjustDuplObj));
			this.label39 = new System.Windows.Forms.Label();
			this.edtDescprinc = new System.Windows.Forms.TextBox();
			this.edtCodPrinc = new System.Windows.Forms.TextBox();
            this.btnRegPrinc = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.listaRegSecund = new System.Windows.Forms.ListView();
            this.colCod = new System.Windows.Forms.ColumnHeader();
            this.colDesc = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.edtTblEvolv = new System.Windows.Forms.TextBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnOk.DialogResult = DialogResult.OK;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.panel2.Location = new System.Drawing.Point(5, 596);
			this.panel2.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
			this.panel1.Controls.Add(this.edtTblEvolv);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.listaRegSecund);
			this.panel1.Controls.Add(this.edtCodPrinc);
			this.panel1.Controls.Add(this.btnRegPrinc);
			this.panel1.Controls.Add(this.label39);
			this.panel1.Controls.Add(this.edtDescprinc);
			this.panel1.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
			this.panel1.Size = new System.Drawing.Size(533, 584);
			// 
			// label39
			// 
			this.label39.AutoSize = true;
			this.label39.Location = new System.Drawing.Point(9, 11);
			this.label39.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(229, 21);
			this.label39.TabIndex = 90;
			this.label39.Text = "Selecione o registro principal:";
			// 
			// edtDescprinc
			// 
			this.edtDescprinc.Location = new System.Drawing.Point(92, 32);
			this.edtDescprinc.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.edtDescprinc.Name = "edtDescprinc";
			this.edtDescprinc.ReadOnly = true;
			this.edtDescprinc.Size = new System.Drawing.Size(429, 27);
			this.edtDescprinc.TabIndex = 89;
			this.edtDescprinc.TabStop = false;
			// 
			// edtCodPrinc
			// 
			this.edtCodPrinc.Location = new System.Drawing.Point(9, 32);
			this.edtCodPrinc.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.edtCodPrinc.Name = "edtCodPrinc";
			this.edtCodPrinc.ReadOnly = true;
			this.edtCodPrinc.Size = new System.Drawing.Size(85, 27);
			this.edtCodPrinc.TabIndex = 92;
			this.edtCodPrinc.TabStop = false;
			// 
			// btnRegPrinc
			// 
			this.btnRegPrinc.CpoCodigo = null;
			this.btnRegPrinc.CpoDescricao = null;
			this.btnRegPrinc.Image = ((System.Drawing.Image)(resources.GetObject("btnRegPrinc.Image")));
			this.btnRegPrinc.IndxCpoCodRet = 0;
			this.btnRegPrinc.IndxCpoDescRet = 0;
			this.btnRegPrinc.Location = new System.Drawing.Point(232, 3);
			this.btnRegPrinc.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.btnRegPrinc.Name = "btnRegPrinc";
			this.btnRegPrinc.ObjConsSimples = null;
			this.btnRegPrinc.ObjConsulta = null;
			this.btnRegPrinc.Objetos = null;
			this.btnRegPrinc.Size = new System.Drawing.Size(29, 27);
			this.btnRegPrinc.TabIndex = 91;
			this.btnRegPrinc.TabStop = false;
			this.btnRegPrinc.UseVisualStyleBackColor = true;
			this.btnRegPrinc.WherCons = "";
			this.btnRegPrinc.Click += new System.EventHandler(this.btnRegPrinc_Click);
			// 
			// listaRegSecund
			// 
			this.listaRegSecund.CheckBoxes = true;
			this.listaRegSecund.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCod,
            this.colDesc});
			this.listaRegSecund.FullRowSelect = true;
			this.listaRegSecund.Location = new System.Drawing.Point(11, 84);
			this.listaRegSecund.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.listaRegSecund.Name = "listaRegSecund";
			this.listaRegSecund.Size = new System.Drawing.Size(510, 401);
			this.listaRegSecund.TabIndex = 93;
			this.listaRegSecund.UseCompatibleStateImageBehavior = false;
			this.listaRegSecund.View = System.Windows.Forms.View.Details;
			// 
			// colCod
			// 
			this.colCod.Text = "Código";
			this.colCod.Width = 55;
			// 
			// colDesc
			// 
			this.colDesc.Text = "Descrição";
			this.colDesc.Width = 320;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(7, 63);
			this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(258, 21);
			this.label1.TabIndex = 94;
			this.label1.Text = "Registros que serão substituidos:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(9, 492);
			this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(156, 21);
			this.label2.TabIndex = 95;
			this.label2.Text = "Tabelas envolvidas:";
			// 
			// edtTblEvolv
			// 
			this.edtTblEvolv.Location = new System.Drawing.Point(13, 515);
			this.edtTblEvolv.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.edtTblEvolv.Multiline = true;
			this.edtTblEvolv.Name = "edtTblEvolv";
			this.edtTblEvolv.ReadOnly = true;
			this.edtTblEvolv.Size = new System.Drawing.Size(508, 56);
			this.edtTblEvolv.TabIndex = 96;
			this.edtTblEvolv.TabStop = false;
			// 
			// frmAjustDuplObj
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(544, 639);
			this.Margin = new System.Windows.Forms.Padding(7);
			this.Name = "frmAjustDuplObj";
			this.Text = "Ajuste de duplicidade de registros";
			this.Shown += new System.EventHandler(this.frmAjustDuplObj_Shown);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
        }
    }
}
