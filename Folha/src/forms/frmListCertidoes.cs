/*
 * Lists the public certificates kept in a remote Access database (Certidoes.mdb) under a per-kind
 * web folder, and lets the user add, edit, delete or download-and-open them. carrCert fetches the
 * rows through the cfFolWeb service as zipped XML, reformats the due dates, records the highest
 * sequence number and binds the table to the grid. ajustCertidao and btnExcluir_Click run SQL
 * through auxFolWeb.execSQL and then call carrCert again to refresh the grid. btnOk_Click
 * downloads the selected row's PDF to a temp folder and opens it. FDiretCert picks the folder for
 * every call, and FMaiorSeq from the latest load supplies the key for the next insert.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Folha.classes;

using Componentes.SYRELIN.Bases;

using comum;
using System.Data;
using System.IO;

namespace Folha.forms
{
    public class frmListCertidoes : frmDialogo
    {
        public DataGridView listCertidoes;
        private Button btnExcluir;

        private Button btnAlterar;

        private Button btnNovo;
        /// <summary>
        /// Lowercased subfolder name given to the constructor. getDirCertid appends it to
        /// "certidoes\\", and the value "rpm" shows the bulk button in the edit dialog.
        /// </summary>
        private string FDiretCert;

        /// <summary>
        /// Highest SEQUE_CERTI found by the last successful carrCert. An insert uses this value
        /// plus one, so it is only current right after a reload.
        /// </summary>
        private int FMaiorSeq;
        private IContainer components;

        /// <summary>
        /// When soImprim is true the three edit buttons are hidden and only printing and closing
        /// remain. Loading waits for the Shown event.
        /// </summary>
        public frmListCertidoes(string diretCert, bool soImprim)
        {
            FMaiorSeq = 0;
            FDiretCert = "";
            components = null;
            InitializeComponent();
            FDiretCert = diretCert.ToLower();
            btnNovo.Visible = !soImprim;
            btnAlterar.Visible = !soImprim;
            btnExcluir.Visible = !soImprim;
        }

        /// <summary>
        /// Relative folder used both for the remote database path and as the upload target.
        /// </summary>
        private string getDirCertid()
        {
            return "certidoes\\" + FDiretCert;
        }

        /// <summary>
        /// Every button is disabled first. Only a parsed result turns Alterar, Excluir and Imprimir
        /// back on, and only when rows exist. A null reply, a reply of five characters or fewer, an
        /// "ID001" reply or an exception leaves them off, and finally re-enables Nova in every
        /// case.
        /// </summary>
        private void carrCert()
        {
            btnNovo.Enabled = false;
            btnAlterar.Enabled = false;
            btnExcluir.Enabled = false;
            btnOk.Enabled = false;
            // Columns are cleared so the rebinding below builds a fresh set and the lookups by
            // name apply to the new table.
            listCertidoes.Columns.Clear();
            utils.inicParada("Aguarde, buscando na Web...");
            cfFolWeb.cfFolWeb cfFolWeb = (cfFolWeb.cfFolWeb)utils.getServCF(true, "cfFolWeb");
            cfFolWeb.Url = utils.getVlrConfig(Application.StartupPath, "url_certidoes", "http://vale-sistemas.example/wc/cfFolWeb.asmx");
            string str = "";
            try
            {
                string str2 = getDirCertid() + "\\Certidoes.mdb";
                string s = "select * from CERTIDOES order by VENCI_CERTI desc, TITUL_CERTI";
                // The credential and the query are each zipped and turned into bytes before the
                // call, and the reply comes back the same way and is unzipped below.
                byte[] dSAcess = cfFolWeb.getDSAcess(Funcoes.StrToByteArr(Funcoes.getZIP2(Funcao.getMD5(utils.getIDWeb(DateTime.Now, 0m)))), Funcoes.StrToByteArr(Funcoes.getZIP2(s)), str2);
                utils.finalParada();
                if (dSAcess != null)
                {
                    str = Funcoes.getUnZIP2(Funcoes.ByteArrToStr(dSAcess));
                    if (str.Length > 5)
                    {
                        // A reply starting with "ID001" is treated as an error message from the
                        // service and shown as-is instead of being parsed as XML.
                        if (str.Substring(0, 5).Equals("ID001"))
                        {
                            MessageBox.Show(str);
                        }
                        else
                        {
                            MemoryStream stream = new MemoryStream(Funcoes.StrToByteArr(str));
                            DataSet ds = new DataSet();
                            ds.ReadXml(stream);
                            ((IDisposable)stream).Dispose();
                            if (ds.Tables.Count > 0)
                            {
                                FMaiorSeq = 0;
                                foreach (DataRow dataRow in ds.Tables[0].Rows)
                                {
                                    // VENCI_CERTI arrives as a number and is rewritten in place as
                                    // dd/MM/yyyy text. ajustCertidao later reads this text back
                                    // and turns it into yyyyMMdd.
                                    dataRow["VENCI_CERTI"] = Funcoes.getDatByNumer(Funcoes.StrToInt(dataRow["VENCI_CERTI"].ToString())).ToString("dd/MM/yyyy");
                                    // Tracks the maximum sequence, e.g. rows 3, 7 and 5 leave
                                    // FMaiorSeq at 7, so the next insert uses 8.
                                    if (Funcoes.StrToInt(dataRow["SEQUE_CERTI"].ToString()) > FMaiorSeq)
                                    {
                                        FMaiorSeq = Funcoes.StrToInt(dataRow["SEQUE_CERTI"].ToString());
                                    }
                                }
                                listCertidoes.DataSource = ds.Tables[0];
                                // Hides every bound column, then shows only description and due
                                // date, with the due date moved to the first position.
                                for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                                {
                                    listCertidoes.Columns[ds.Tables[0].Columns[i].ColumnName].Visible = false;
                                }
                                listCertidoes.Columns["TITUL_CERTI"].HeaderText = "Descrição";
                                listCertidoes.Columns["TITUL_CERTI"].Visible = true;
                                listCertidoes.Columns["TITUL_CERTI"].Width = 430;
                                listCertidoes.Columns["VENCI_CERTI"].HeaderText = "Vencimento";
                                listCertidoes.Columns["VENCI_CERTI"].Visible = true;
                                listCertidoes.Columns["VENCI_CERTI"].Width = 80;
                                listCertidoes.Columns["VENCI_CERTI"].DisplayIndex = 0;
                                listCertidoes.Show();
                                ((IDisposable)ds).Dispose();
                                btnAlterar.Enabled = listCertidoes.Rows.Count > 0;
                                btnExcluir.Enabled = listCertidoes.Rows.Count > 0;
                                btnOk.Enabled = listCertidoes.Rows.Count > 0;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                str = "Houve excessão: " + ex.Message.ToString();
                utils.finalParada();
                MessageBox.Show(str);
            }
            finally
            {
                ((IDisposable)cfFolWeb).Dispose();
                btnNovo.Enabled = true;
            }
        }

        /// <summary>
        /// Loading on Shown lets the form appear before the web call and its wait message run.
        /// </summary>
        private void frmListCertidoes_Shown(object sender, EventArgs e)
        {
            carrCert();
        }

        /// <summary>
        /// ehAdd selects INSERT with key FMaiorSeq + 1; otherwise the current row is edited and
        /// updated by its SEQUE_CERTI. The database is written only when the dialog returns OK,
        /// nothing cancelled, and the upload succeeded or was not needed.
        /// </summary>
        private void ajustCertidao(bool ehAdd)
        {
            frmCadCertidao frmCadCertidao = new frmCadCertidao();
            // The bulk option is offered only for the "rpm" folder.
            frmCadCertidao.btnEmMassa.Visible = FDiretCert.Equals("rpm");
            string nomArqAnt = "";
            if (!ehAdd)
            {
                // In edit mode, nomArqAnt keeps the stored file name. If the dialog returns it
                // unchanged, nothing is uploaded and that name is saved again.
                nomArqAnt = listCertidoes.CurrentRow.Cells["ARQUI_CERTI"].Value.ToString();
                frmCadCertidao.edtArquivo.Text = nomArqAnt;
                frmCadCertidao.edtVcto.Text = listCertidoes.CurrentRow.Cells["VENCI_CERTI"].Value.ToString();
                frmCadCertidao.edtDescricao.Text = listCertidoes.CurrentRow.Cells["TITUL_CERTI"].Value.ToString();
            }
            if (frmCadCertidao.ShowDialog() == DialogResult.OK)
            {
                bool cancela = false;
                bool enviou = true;
                string nomArq = nomArqAnt;
                string msg = "";
                if (!nomArqAnt.Equals(frmCadCertidao.edtArquivo.Text))
                {
                    // Only the file name part is stored and uploaded. The chosen path is kept for
                    // the existence check and the upload source.
                    nomArq = new FileInfo(frmCadCertidao.edtArquivo.Text).Name;
                    DataTable tblDGV = utils.getTblDGV(listCertidoes);
                    // The name is checked against every row loaded in the grid, the row being
                    // edited included. Answering No, which is the default button, cancels both the
                    // upload and the database change.
                    if (utils.getLinhaTBL(tblDGV, "ARQUI_CERTI", nomArq) != null)
                    {
                        if (MessageBox.Show("Já existe na Web um arquivo com esse nome. Deseja substitui-lo agora?", "Vale Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            cancela = true;
                        }
                    }
                    tblDGV.Dispose();
                    // A missing local file cancels the operation even if the user already agreed
                    // to replace.
                    if (!File.Exists(frmCadCertidao.edtArquivo.Text))
                    {
                        cancela = true;
                        Funcao.msgErroSimpl("Arquivo em PDF inexistente!");
                    }
                    else if (!cancela)
                    {
                        auxFolWeb auxFolWeb = new auxFolWeb();
                        auxFolWeb.UrlCtChq = utils.getVlrConfig(Application.StartupPath, "url_certidoes", "http://vale-sistemas.example/wc/cfFolWeb.asmx");
                        auxFolWeb.CNPJInsti = "";
                        auxFolWeb.FRemoveLog = true;
                        string dirCertid = getDirCertid();
                        int serverErr = 0;
                        enviou = auxFolWeb.envArqByte(frmCadCertidao.edtArquivo.Text, nomArq, dirCertid, true, ref msg, ref serverErr);
                    }
                }
                if (!cancela)
                {
                    if (enviou)
                    {
                        string sql = "";
                        // The due date is written as a bare yyyyMMdd number, matching the numeric
                        // form carrCert converts back. Single quotes in the text values are
                        // doubled for the SQL literals.
                        string valor = Funcoes.StrToDate(frmCadCertidao.edtVcto.Text).ToString("yyyyMMdd");
                        string descricao = frmCadCertidao.edtDescricao.Text.Replace("'", "''");
                        string arquivo = nomArq.Replace("'", "''");
                        if (ehAdd)
                        {
                            sql = "insert into CERTIDOES (SEQUE_CERTI, TITUL_CERTI, VENCI_CERTI, ARQUI_CERTI) values (" + (FMaiorSeq + 1).ToString() + ", '" + descricao + "', " + valor + ", '" + arquivo + "')";
                        }
                        else
                        {
                            sql = "update CERTIDOES set TITUL_CERTI = '" + descricao + "', VENCI_CERTI = " + valor + ", ARQUI_CERTI = '" + arquivo + "' where SEQUE_CERTI = " + listCertidoes.CurrentRow.Cells["SEQUE_CERTI"].Value.ToString();
                        }
                        // The grid reloads only when the SQL call reports success, which also
                        // refreshes FMaiorSeq.
                        if (auxFolWeb.execSQL(getDirCertid() + "\\Certidoes.mdb", sql, ""))
                        {
                            carrCert();
                        }
                    }
                    else
                    {
                        // Reached when envArqByte returned false; msg holds the text it filled in.
                        Funcao.msgErroSimpl("O arquivo: " + nomArq + " não foi enviado. Msg retorno: " + msg);
                    }
                }
            }
            frmCadCertidao.Dispose();
        }

        private void btnNovo_Click(object sender, EventArgs e)
        {
            ajustCertidao(true);
        }

        private void btnAlterar_Click(object sender, EventArgs e)
        {
            listCertidoes.Focus();
            ajustCertidao(false);
        }

        /// <summary>
        /// The delete runs only after Yes; No is the default button. The grid reloads only if
        /// execSQL reports success.
        /// </summary>
        private void btnExcluir_Click(object sender, EventArgs e)
        {
            listCertidoes.Focus();
            if (MessageBox.Show("Deseja mesmo deletar a certidão selecionada?", "Vale Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes && auxFolWeb.execSQL(getDirCertid() + "\\Certidoes.mdb", "delete from CERTIDOES where SEQUE_CERTI = " + listCertidoes.CurrentRow.Cells["SEQUE_CERTI"].Value.ToString(), ""))
            {
                carrCert();
            }
        }

        /// <summary>
        /// Accepts a single plain file name: not empty, no character that is invalid in file names
        /// (which includes path separators), and not "." or "..". The name is joined to local and
        /// remote folders, so it must not span directories.
        /// </summary>
        private static bool ehNomeArquivo(string nome)
        {
            return !string.IsNullOrEmpty(nome) && nome.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && nome != "." && nome != "..";
        }

        /// <summary>
        /// Downloads the selected row's file into the temp "Certidoes" folder and opens it. A name
        /// that fails ehNomeArquivo stops the method before any transfer.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            listCertidoes.Focus();
            if (!ehNomeArquivo(listCertidoes.CurrentRow.Cells["ARQUI_CERTI"].Value.ToString()))
            {
                Funcao.msgErroSimpl("Erro ao tentar buscar o arquivo: " + listCertidoes.CurrentRow.Cells["ARQUI_CERTI"].Value.ToString() + "!");
                return;
            }
            auxFolWeb auxFolWeb = new auxFolWeb();
            auxFolWeb.FComAguard = true;
            auxFolWeb.FComMsg = true;
            auxFolWeb.UrlCtChq = utils.getVlrConfig(Application.StartupPath, "url_certidoes", "http://vale-sistemas.example/wc/cfFolWeb.asmx");
            // The download source adds "Dados\\CtChq\\" in front of the same folder that uploads
            // use.
            string dirArq = "Dados\\CtChq\\" + getDirCertid();
            string error = "";
            string dirLocal = frmFolha.getPathTemp("") + "\\Certidoes";
            // utils.finalParada is called on both outcomes to close the wait display before an
            // error message or the opened file.
            if (!auxFolWeb.buscArqByte(listCertidoes.CurrentRow.Cells["ARQUI_CERTI"].Value.ToString(), dirArq, dirLocal, false, ref error))
            {
                utils.finalParada();
                Funcao.msgErroSimpl("Erro ao tentar buscar o arquivo: " + listCertidoes.CurrentRow.Cells["ARQUI_CERTI"].Value.ToString() + "!");
            }
            else
            {
                utils.finalParada();
                utils.abreArquiv(dirLocal + "\\" + listCertidoes.CurrentRow.Cells["ARQUI_CERTI"].Value.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout of the grid and buttons. The base dialog's OK button is relabeled "Imprimir" and
        /// wired to download. Alterar and Excluir start disabled until a load finds rows, and Shown
        /// is hooked to start loading.
        /// </summary>
        private void InitializeComponent()
        {
            this.listCertidoes = new System.Windows.Forms.DataGridView();
            this.btnExcluir = new System.Windows.Forms.Button();
            this.btnAlterar = new System.Windows.Forms.Button();
            this.btnNovo = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listCertidoes)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(531, 5);
            this.btnOk.Text = "&Imprimir";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(631, 5);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnExcluir);
            this.panel2.Controls.Add(this.btnAlterar);
            this.panel2.Controls.Add(this.btnNovo);
            this.panel2.Location = new System.Drawing.Point(5, 466);
            this.panel2.Size = new System.Drawing.Size(735, 38);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.btnNovo, 0);
            this.panel2.Controls.SetChildIndex(this.btnAlterar, 0);
            this.panel2.Controls.SetChildIndex(this.btnExcluir, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listCertidoes);
            this.panel1.Size = new System.Drawing.Size(735, 454);
            // 
            // listCertidoes
            // 
            this.listCertidoes.AllowUserToAddRows = false;
            this.listCertidoes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listCertidoes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listCertidoes.Location = new System.Drawing.Point(7, 7);
            this.listCertidoes.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.listCertidoes.MultiSelect = false;
            this.listCertidoes.Name = "listCertidoes";
            this.listCertidoes.ReadOnly = true;
            this.listCertidoes.RowHeadersWidth = 25;
            this.listCertidoes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.listCertidoes.Size = new System.Drawing.Size(718, 438);
            this.listCertidoes.TabIndex = 10;
            // 
            // btnExcluir
            // 
            this.btnExcluir.Enabled = false;
            this.btnExcluir.Location = new System.Drawing.Point(225, 5);
            this.btnExcluir.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnExcluir.Name = "btnExcluir";
            this.btnExcluir.Size = new System.Drawing.Size(119, 27);
            this.btnExcluir.TabIndex = 24;
            this.btnExcluir.TabStop = false;
            this.btnExcluir.Text = "Excluir atual";
            this.btnExcluir.UseVisualStyleBackColor = true;
            this.btnExcluir.Click += new System.EventHandler(this.btnExcluir_Click);
            // 
            // btnAlterar
            // 
            this.btnAlterar.Enabled = false;
            this.btnAlterar.Location = new System.Drawing.Point(108, 5);
            this.btnAlterar.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnAlterar.Name = "btnAlterar";
            this.btnAlterar.Size = new System.Drawing.Size(119, 27);
            this.btnAlterar.TabIndex = 23;
            this.btnAlterar.TabStop = false;
            this.btnAlterar.Text = "Alterar atual";
            this.btnAlterar.UseVisualStyleBackColor = true;
            this.btnAlterar.Click += new System.EventHandler(this.btnAlterar_Click);
            // 
            // btnNovo
            // 
            this.btnNovo.Location = new System.Drawing.Point(5, 5);
            this.btnNovo.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnNovo.Name = "btnNovo";
            this.btnNovo.Size = new System.Drawing.Size(103, 27);
            this.btnNovo.TabIndex = 22;
            this.btnNovo.TabStop = false;
            this.btnNovo.Text = "Nova";
            this.btnNovo.UseVisualStyleBackColor = true;
            this.btnNovo.Click += new System.EventHandler(this.btnNovo_Click);
            // 
            // frmListCertidoes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(746, 509);
            this.Name = "frmListCertidoes";
            this.Text = "Listagem de Certidões Públicas";
            this.Shown += new System.EventHandler(this.frmListCertidoes_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listCertidoes)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
