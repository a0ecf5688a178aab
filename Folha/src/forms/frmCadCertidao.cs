/*
 * A dialog for registering one certificate PDF. Picking a file guesses its expiry date and
 * description from the file name, and OK closes with DialogResult.OK only once the date, file and
 * description all pass validation. A hidden bulk button syncs a fixed local folder with a remote
 * Access database through a web service. It reads the rows already stored, uploads each unlisted
 * certificate file whose name yields a date and category, and inserts a row for each upload.
 * Failures are listed in a report. The file picker and the bulk loop share addDadosPadr for the
 * name parsing.
 */
namespace Folha.forms
{
    using Componentes.SYRELIN.Bases;
    using global::Folha.cfFolWeb;
    using global::Folha.classes;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class frmCadCertidao : frmDialogo
    {
        private IContainer components = null;
        private Label label1;
        private Label lblCaminho;
        private Label lblObs;
        public Button btnEmMassa;
        private Button btnLocArq;
        /// <summary>
        /// The entry fields are public, so code outside the form can read or preset the file,
        /// description and date.
        /// </summary>
        public TextBox edtArquivo;
        public TextBox edtDescricao;
        public MaskedTextBox edtVcto;

        public frmCadCertidao()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Both outputs are cleared first and are set only together: vcto holds a dd/MM/yyyy string
        /// only when a valid date and a known category were both found. Otherwise both stay empty,
        /// which is why callers test only vcto.
        /// </summary>
        private void addDadosPadr(string arquivo, ref string vcto, ref string descricao)
        {
            vcto = "";
            descricao = "";
            FileInfo fInfo = new FileInfo(arquivo);
            // Only the lowercased bare file name is examined, so keyword matches ignore case. The
            // keywords are unaccented, such as "falencia" and "certidao rf".
            string str = fInfo.Name.ToLower();
            fInfo = null;
            if (str.StartsWith("certi"))
            {
                // If soNumero returns 25032024, the two inserts give 25/03/2024. Fewer than four
                // characters from it derive nothing.
                string num = Funcao.soNumero(str.Substring(Math.Max(0, str.Length - 15)));
                if (num.Length < 4)
                    return;
                // The second Insert counts the slash already added at index 2. That puts the
                // slashes after the day and after the month, and Funcao.valData rejects any result
                // that is not a date.
                string str2 = num.Insert(2, "/").Insert(5, "/");
                if (Funcao.valData(str2))
                {
                    // The first matching keyword wins. A name holding both "federal" and "fgts"
                    // gets "Certidão Federal", so reordering these branches changes how files are
                    // categorized.
                    if (str.Contains("judicial") || str.Contains("falencia"))
                    {
                        descricao = "Certidão Judicial Civil";
                    }
                    else if (str.Contains("federal") || str.Contains("inss") || str.Contains("certidao rf"))
                    {
                        descricao = "Certidão Federal";
                    }
                    else if (str.Contains("municipal") || str.Contains("prefeitura"))
                    {
                        descricao = "Certidão Municipal";
                    }
                    else if (str.Contains("fgts"))
                    {
                        descricao = "Certidão do FGTS";
                    }
                    else if (str.Contains("trabalhista"))
                    {
                        descricao = "Certidão negativa de débitos trabalhistas";
                    }
                    else if (str.Contains("estadual") || str.Contains("sefa"))
                    {
                        descricao = "Certidão Estadual";
                    }
                    // A valid date with no recognized keyword returns with vcto still empty. The
                    // bulk loop then reports that file as not associated.
                    if (descricao.Equals(""))
                    {
                        return;
                    }
                    vcto = str2;
                }
            }
        }

        private void btnEmMassa_Click(object sender, EventArgs e)
        {
            // index holds the highest SEQUE_CERTI read from the server and later becomes the next
            // key to insert.
            int index = 0;
            DataSet set = new DataSet();
            // This server-side relative path is used both for the Certidoes.mdb database and as
            // the upload destination.
            string path = @"certidoes\rpm";
            // The wait indicator is closed right after the service call and again in the catch, so
            // it is dismissed whether or not the call throws.
            global::Folha.classes.utils.inicParada("Aguarde, todos arquivos na Web...");
            global::Folha.cfFolWeb.cfFolWeb ws = (global::Folha.cfFolWeb.cfFolWeb)global::Folha.classes.utils.getServCF(true, "cfFolWeb");
            ws.Url = "http://servicos.example/wc/cfFolWeb.asmx";
            string msgErro = "";
            string strSQL = "select SEQUE_CERTI, ARQUI_CERTI from CERTIDOES";
            try
            {
                string path_bd = path + @"\Certidoes.mdb";
                // The first argument is an ID built from the current time, hashed and zipped. The
                // SQL is zipped too, and the reply comes back as a zipped string.
                byte[] bDS = ws.getDSAcess(comum.Funcoes.StrToByteArr(comum.Funcoes.getZIP2(Funcao.getMD5(global::Folha.classes.utils.getIDWeb(DateTime.Now, 0)))),
                                           comum.Funcoes.StrToByteArr(comum.Funcoes.getZIP2(strSQL)),
                                           path_bd);
                global::Folha.classes.utils.finalParada();
                if (bDS != null)
                {
                    msgErro = comum.Funcoes.getUnZIP2(comum.Funcoes.ByteArrToStr(bDS));
                    // A reply starting with "ID001" is shown to the user as a message. Any other
                    // reply longer than five characters is parsed as DataSet XML, and shorter
                    // replies are ignored.
                    if (msgErro.Length > 5)
                    {
                        if (msgErro.Substring(0, 5).Equals("ID001"))
                        {
                            MessageBox.Show(msgErro);
                        }
                        else
                        {
                            MemoryStream stream = new MemoryStream(comum.Funcoes.StrToByteArr(msgErro));
                            set.ReadXml(stream);
                            foreach (DataRow linhaTbl in set.Tables[0].Rows)
                            {
                                if (comum.Funcoes.StrToInt(linhaTbl["SEQUE_CERTI"].ToString()) > index)
                                    index = comum.Funcoes.StrToInt(linhaTbl["SEQUE_CERTI"].ToString());

                                // Stored file names are lowercased so the later lookups against
                                // lowercased disk names match regardless of case.
                                linhaTbl["ARQUI_CERTI"] = linhaTbl["ARQUI_CERTI"].ToString().ToLower();
                            }
                            stream.Dispose();
                            stream = null;
                        }
                    }
                }
                bDS = null;
            }
            catch (Exception exc)
            {
                msgErro = "Houve excessão: " + exc.Message.ToString();
                global::Folha.classes.utils.finalParada();
                MessageBox.Show(msgErro);
            }
            finally
            {
                ws.Dispose();
                ws = null;
            }

            // No table means the query failed or returned a message. In that case the folder is
            // never scanned and nothing is uploaded.
            if (set.Tables.Count == 0)
            {
                set.Dispose();
                return;
            }
            DirectoryInfo di = new DirectoryInfo(@"G:\Meu Drive\Certidoes");
            int qtdArq = 0;
            // After this increment, index is the first unused sequence number. For example, a
            // stored maximum of 41 makes the first insert use 42.
            index++;
            // This first pass only counts the pending files, meaning those not in the table whose
            // names start with "certid". The total feeds the "Etapa n/total" progress text.
            foreach (FileInfo f in di.GetFiles())
            {
                DataRow linhaTbl = global::Folha.classes.utils.getLinhaTBL(set.Tables[0], "ARQUI_CERTI", f.Name.ToLower());
                if (linhaTbl == null)
                    if (f.Name.ToLower().StartsWith("certid"))
                        qtdArq++;
            }

            string vcto = "";
            string descricao = "";
            DataTable erros = new DataTable();
            erros.Columns.Add("ARQUIVO");
            erros.Columns.Add("OBS");

            strSQL = "";
            bool arq = false;
            auxFolWeb folWebClass = new auxFolWeb();
            folWebClass.UrlCtChq = "http://servicos.example/wc/cfFolWeb.asmx";
            int idArq = 0;
            string msgRetorno = "";
            int qtdEtapa = 1;
            int totOk = 0;
            // The second pass applies the same two filters as the counting pass, so qtdEtapa runs
            // from 1 up to qtdArq.
            foreach (FileInfo f in di.GetFiles())
            {
                DataRow linhaTbl = global::Folha.classes.utils.getLinhaTBL(set.Tables[0], "ARQUI_CERTI", f.Name.ToLower());
                if (linhaTbl == null)
                {
                    if (f.Name.ToLower().StartsWith("certid"))
                    {
                        frmPrincipal.FAuxAguard = "Etapa: " + qtdEtapa.ToString() + "/" + qtdArq.ToString();
                        vcto = "";
                        descricao = "";
                        addDadosPadr(f.FullName, ref vcto, ref descricao);
                        if (!vcto.Equals(""))
                        {
                            folWebClass.CNPJInsti = "";
                            folWebClass.FRemoveLog = true;
                            // The file is uploaded first, and a database row is written only if
                            // the upload reports success.
                            arq = folWebClass.envArqByte(f.FullName, f.Name, path, true, ref msgRetorno, ref idArq);
                            if (arq)
                            {
                                totOk++;
                                //Faz o INSERT aqui!
                                strSQL = "insert into CERTIDOES (SEQUE_CERTI, TITUL_CERTI, VENCI_CERTI, ARQUI_CERTI) values (" + index + ", '" +
                                    descricao + "', " + comum.Funcoes.StrToDate(vcto).ToString("yyyyMMdd") + ", '" + f.Name.ToLower().Replace("'", "''") + "')";
                                // The date is written as a bare yyyyMMdd number, so 25/03/2024
                                // becomes 20240325, and quotes in the file name are doubled. index
                                // advances only when execSQL succeeds, so a failed insert's number
                                // is reused by the next file.
                                if (auxFolWeb.execSQL(path + @"\Certidoes.mdb", strSQL, "http://servicos.example/wc/cfFolWeb.asmx"))
                                    index++;
                            }
                            else
                                erros.Rows.Add(new object[] { f.Name, "NAO ENVIOU O ARQUIVO!" });
                        }
                        else
                            erros.Rows.Add(new object[] { f.Name, "NAO ASSOCIOU alterado em: " + f.LastWriteTime.ToString() });
                        // The step counter advances for every pending file, whether it succeeded
                        // or failed.
                        qtdEtapa++;
                    }
                }
            }
            di = null;
            folWebClass = null;
            // totOk counts successful uploads even where the insert that followed failed. When any
            // file failed, only the error report is shown.
            if (erros.Rows.Count > 0)
                frmCargo.exbRelFunc(erros, "Arquivos não enviados");
            else Funcao.msgInfoSimpl("Certidões sincronizadas! Quantidade adicionada: " + totOk.ToString());
            erros.Dispose();
            set.Dispose();
        }

        /// <summary>
        /// The date and description boxes are overwritten only when the name yielded both values.
        /// Otherwise whatever the user typed stays.
        /// </summary>
        private void btnLocArq_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Arquivos PDF|*.pdf";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string vcto = "";
                string descricao = "";
                this.edtArquivo.Text = dlg.FileName;
                addDadosPadr(dlg.FileName, ref vcto, ref descricao);
                if (!vcto.Equals(""))
                {
                    this.edtVcto.Text = vcto;
                    this.edtDescricao.Text = descricao;
                }
            }
            dlg = null;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The result is set to No before validating, so only the branch where all three checks
            // pass reports OK.
            base.DialogResult = DialogResult.No;
            // The checks run in order: date, then file, then description. Only the first failure
            // is shown.
            if (!Funcao.valData(this.edtVcto.Text))
            {
                Funcao.msgErroSimpl("Data de vencimento inválida!");
            }
            else if (this.edtArquivo.Text.Trim().Equals(""))
            {
                Funcao.msgErroSimpl("Informe o arquivo PDF!");
            }
            else if (this.edtDescricao.Text.Trim().Equals(""))
            {
                Funcao.msgErroSimpl("Informe uma descrição para a certidão!");
            }
            else
            {
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The date mask 99/99/9999 matches the dd/MM/yyyy text that addDadosPadr
        /// produces. btnEmMassa is created hidden, and since it is public it can be made visible
        /// from outside the form.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmCadCertidao));
            this.lblObs = new Label();
            this.edtDescricao = new TextBox();
            this.edtVcto = new MaskedTextBox();
            this.label1 = new Label();
            this.lblCaminho = new Label();
            this.edtArquivo = new TextBox();
            this.btnLocArq = new Button();
            this.btnEmMassa = new Button();
            base.panel2.SuspendLayout();
            base.panel1.SuspendLayout();
            base.SuspendLayout();
            this.btnOk.Location = new Point(0x1c3, 5);
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnFechar.Location = new Point(0x227, 5);
            base.panel2.Controls.Add(this.btnEmMassa);
            base.panel2.Location = new Point(5, 0xeb);
            base.panel2.Size = new Size(0x28f, 0x26);
            base.panel2.Controls.SetChildIndex(this.btnOk, 0);
            base.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            base.panel2.Controls.SetChildIndex(this.btnEmMassa, 0);
            base.panel1.Controls.Add(this.lblObs);
            base.panel1.Controls.Add(this.edtDescricao);
            base.panel1.Controls.Add(this.edtVcto);
            base.panel1.Controls.Add(this.label1);
            base.panel1.Controls.Add(this.lblCaminho);
            base.panel1.Controls.Add(this.btnLocArq);
            base.panel1.Controls.Add(this.edtArquivo);
            base.panel1.Size = new Size(0x28f, 0xdf);
            this.lblObs.AutoSize = true;
            this.lblObs.Location = new Point(10, 0x85);
            this.lblObs.Margin = new Padding(4, 0, 4, 0);
            this.lblObs.Name = "lblObs";
            this.lblObs.Size = new Size(0xb3, 0x15);
            this.lblObs.TabIndex = 0x79;
            this.lblObs.Text = "Descrição da Certidão:";
            this.edtDescricao.Location = new Point(12, 0x9e);
            this.edtDescricao.Margin = new Padding(4, 3, 4, 3);
            this.edtDescricao.Name = "edtDescricao";
            this.edtDescricao.Size = new Size(0x279, 0x1b);
            this.edtDescricao.TabIndex = 120;
            this.edtVcto.Location = new Point(0x218, 0x42);
            this.edtVcto.Margin = new Padding(4, 3, 4, 3);
            this.edtVcto.Mask = "99\\/99\\/9999";
            this.edtVcto.Name = "edtVcto";
            this.edtVcto.Size = new Size(0x6d, 0x1b);
            this.edtVcto.TabIndex = 0x77;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(532, 0x2a);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x67, 0x15);
            this.label1.TabIndex = 0x76;
            this.label1.Text = "Vencimento:";
            this.lblCaminho.AutoSize = true;
            this.lblCaminho.Location = new Point(8, 0x2a);
            this.lblCaminho.Margin = new Padding(4, 0, 4, 0);
            this.lblCaminho.Name = "lblCaminho";
            this.lblCaminho.Size = new Size(0xc1, 0x15);
            this.lblCaminho.TabIndex = 0x75;
            this.lblCaminho.Text = "Caminho do Arquivo PDF";
            this.edtArquivo.Location = new Point(12, 0x43);
            this.edtArquivo.Margin = new Padding(4, 3, 4, 3);
            this.edtArquivo.Name = "edtArquivo";
            this.edtArquivo.Size = new Size(0x1fe, 0x1b);
            this.edtArquivo.TabIndex = 0x74;
            this.btnLocArq.Image = (Image)resources.GetObject("btnLocArq.Image");
            this.btnLocArq.Location = new Point(0x1ee, 0x44);
            this.btnLocArq.Margin = new Padding(4, 3, 4, 3);
            this.btnLocArq.Name = "btnLocArq";
            this.btnLocArq.Size = new Size(0x1b, 0x19);
            this.btnLocArq.TabIndex = 0x73;
            this.btnLocArq.UseVisualStyleBackColor = true;
            this.btnLocArq.Click += new EventHandler(this.btnLocArq_Click);
            this.btnEmMassa.Location = new Point(10, 5);
            this.btnEmMassa.Margin = new Padding(4, 3, 4, 3);
            this.btnEmMassa.Name = "btnEmMassa";
            this.btnEmMassa.Size = new Size(0x77, 0x1b);
            this.btnEmMassa.TabIndex = 0x1a;
            this.btnEmMassa.TabStop = false;
            this.btnEmMassa.Text = "Em massa";
            this.btnEmMassa.UseVisualStyleBackColor = true;
            this.btnEmMassa.Visible = false;
            this.btnEmMassa.Click += new EventHandler(this.btnEmMassa_Click);
            base.AutoScaleDimensions = new SizeF(9f, 19f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x29a, 0x116);
            base.Name = "frmCadCertidao";
            this.Text = "Cadastro de Certidão";
            base.panel2.ResumeLayout(false);
            base.panel1.ResumeLayout(false);
            base.panel1.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
