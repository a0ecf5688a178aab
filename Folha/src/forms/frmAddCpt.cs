/*
 * Runs a monthly dialog where the user enters a period code in three numeric boxes, checks it and
 * stores the new period. When the form is shown, it resolves the shared FCNPJ from either an
 * institution record or the company, then builds the registration label and reveals the action
 * buttons. The code can be typed, pasted from the clipboard when the validate button gains focus,
 * or fetched online by getCodCompet. That reply is split at its dashes, written into the boxes and
 * validated straight away. Validation derives a date from boxes one and two, matches box three
 * against getRegFol for that date and FCNPJ, and only then calls gravCpt and updates UltCpt.
 */
using System;
using System.Text;
using System.Windows.Forms;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// The class inherits btnOk, btnFechar, panel1 and panel2 from frmDialogo; InitializeComponent
    /// places this form's controls inside those two panels.
    /// </summary>
    public class frmAddCpt : frmDialogo
    {
        #region variaveis privadas
        /// <summary>
        /// FEhFolOld is set once by the constructor. It chooses where Shown reads the CNPJ from, is
        /// passed to gravCpt, and adds the restart notice after a successful validation.
        /// </summary>
        private bool FEhFolOld = false;
        /// <summary>
        /// This is static, so it is shared by every instance and kept between openings. Shown sets
        /// it, and the slip button reads it.
        /// </summary>
        private static string FCNPJ = "";
        private bool FEClpBord = false;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox edtCod3;
        private System.Windows.Forms.TextBox edtCod2;
        private System.Windows.Forms.TextBox edtCod1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnValidCod;
        private System.Windows.Forms.Label lblReg;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        public System.Windows.Forms.Button btnImpBolet;
        public System.Windows.Forms.Label lblMensAtt;
        public System.Windows.Forms.Button btnGetCodCpt;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region construtores
        /// <summary>
        /// The flag is only read by later events such as Shown and the validate click, so it is in
        /// place before any of them can run.
        /// </summary>
        public frmAddCpt(bool EhFolOld)
            : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            this.FEhFolOld = EhFolOld;
		}
        #endregion

        /// <summary>
        /// This is static, so it can be used without an instance. It appends cnpj directly to
        /// whatever getVlrConfig returns for key url_listBolet, so the base address must end where
        /// the CNPJ belongs, as the built-in one does with its trailing "=". An empty cnpj opens
        /// the bare base address.
        /// </summary>
        public static void impRelBolet(string cnpj)
        {
            string path;
            path = global::Folha.classes.utils.getVlrConfig(Application.StartupPath, "url_listBolet", "http://www.payroll-vendor.example/myadmin/listBolet.aspx?cnpj_insti=") + cnpj;
            global::Folha.classes.utils.abreArquiv(path);
        }
        /// <summary>
        /// Because FCNPJ is static and starts as "", clicking before any Shown has run opens the
        /// address with no CNPJ appended.
        /// </summary>
        private void btnImpBolet_Click(object sender, System.EventArgs e)
        {
            impRelBolet(FCNPJ);
        }

        /// <summary>
        /// The rewrite uses sender, but the length check reads edtCod1 directly. The two are the
        /// same box because this handler is wired only to edtCod1.
        /// </summary>
        private void edtCod1_TextChanged(object sender, System.EventArgs e)
        {
            ((TextBox)sender).Text = Componentes.SYRELIN.Bases.Funcao.soNumero(((TextBox)sender).Text);
            // Reaching five characters moves focus to the next field, so typing flows across all
            // three parts.
            if (edtCod1.Text.Trim().Length >= 5)
            {
                // This also fires when Text is set from code. When the paste or online paths fill
                // the boxes in order, focus moves from box one to two to three and ends on
                // edtCod3.
                edtCod2.Focus();
            }
        }

        private void edtCod2_TextChanged(object sender, System.EventArgs e)
        {
            ((TextBox)sender).Text = Componentes.SYRELIN.Bases.Funcao.soNumero(((TextBox)sender).Text);
            if (edtCod2.Text.Trim().Length >= 5)
            {
                edtCod3.Focus();
            }
        }

        /// <summary>
        /// The last box has no focus jump. Its TabIndex of 6 is followed by btnValidCod at 7, so
        /// Tab from here lands on the button and raises its Enter handler.
        /// </summary>
        private void edtCod3_TextChanged(object sender, System.EventArgs e)
        {
            ((TextBox)sender).Text = Componentes.SYRELIN.Bases.Funcao.soNumero(((TextBox)sender).Text);
        }

        /// <summary>
        /// btnGetCodCpt_Click also calls this directly with null arguments. It reads the three
        /// boxes as they are at that moment. On either failure the dialog stays open, and focus
        /// goes to the box that has to be corrected.
        /// </summary>
        private void btnValidCod_Click(object sender, System.EventArgs e)
        {
            // The first two fields decode to a month/year that gets "01/" in front. A code that
            // does not form a valid date is rejected before StrToDate ever sees it.
            string sCpt = global::Folha.frmPrincipal.getDecodCpt(edtCod1.Text + edtCod2.Text);
            string sData = "01/" + sCpt;
            if (!Componentes.SYRELIN.Bases.Funcao.valData(sData))
            {
                System.Windows.Forms.MessageBox.Show("Registro inválido!!!", "SYRELIN Soluções", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                // Focus returns to box one because the date is decoded from boxes one and two
                // together.
                edtCod1.Focus();
            }
            else
            {               
                // The third field must match the value getRegFol derives from that date and FCNPJ.
                // So the same first two parts fail under a different CNPJ.
                string sRegFol = Funcoes.getRegFol(Funcoes.StrToDate(sData), FCNPJ);
                // Equals is an exact ordinal comparison, so edtCod3 must match sRegFol character
                // for character, including any leading zeros.
                if (!edtCod3.Text.Equals(sRegFol))
                {
                    System.Windows.Forms.MessageBox.Show("Registro do Software Inválido!!!", "SYRELIN Soluções", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    edtCod3.Focus();
                }
                else
                {
                    // The period is stored first, then UltCpt is updated, so memory only changes
                    // after gravCpt returns.
                    global::Folha.frmPrincipal.gravCpt(sCpt,FEhFolOld);
                    global::Folha.frmPrincipal.UltCpt = sCpt;
                    System.Windows.Forms.MessageBox.Show("Competência atualizada com sucesso!!!", "SYRELIN Soluções", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);                    
                    // Both modes close the form after success, but only old-payroll mode shows the
                    // second notice first.
                    if (FEhFolOld)
                    {
                        System.Windows.Forms.MessageBox.Show("A Folha de pagamento deverá ser reiniciada!!!", "SYRELIN Soluções", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    }
                    Close();
                }                
            }
        }

        /// <summary>
        /// This runs on every showing of the form. FCNPJ has to be resolved before lblReg is built
        /// from it, which is why the label is set after both branches.
        /// </summary>
        private void frmAddCpt_Shown(object sender, System.EventArgs e)
        {
            // In old-payroll mode the CNPJ comes from Instituicao key "1", else from the first
            // non-empty CNPJ_INSTI. If neither yields one, FCNPJ keeps its previous value.
            if (FEhFolOld)
            {
                global::Folha.Instituicao classInsti = new global::Folha.Instituicao();
                classInsti.Chave.Value = "1";
                // The Cnpj value from the key "1" record is used only when setVlrObjChave returns
                // true. Otherwise the code falls back to scanning the table.
                if (classInsti.setVlrObjChave())
                {
                    FCNPJ = classInsti.Cnpj.Value.ToString();
                }
                else
                {
                    System.Data.DataSet dataSet = global::Folha.classes.infoBD.ObjConexao.getDataSet("select CNPJ_INSTI from INSTITUICAO", ref global::Folha.classes.infoBD.Conn);
                    // Rows are taken in the order the query returns them. A null column reads as
                    // "" through DBNull.ToString, so it is skipped like an empty one.
                    foreach (System.Data.DataRow dataRow in dataSet.Tables[0].Rows)
                    {
                        if (!dataRow[0].ToString().Equals(""))
                        {
                            FCNPJ = dataRow[0].ToString();
                            break;
                        }
                    }
                    dataSet.Dispose();
                    dataSet = null;
                }
                classInsti = null;
            }
            else
            {
                FCNPJ = global::Folha.classes.Empresa.Cnpj;
                string fone1 = "",fone2 = "",email = "";
                // The three contact strings start as "" and are filled by reference. Only fone1
                // goes through fmtFone; fone2 and email are inserted as they come.
                global::Folha.forms.frmSobre.setDadSupor(ref fone1,ref fone2,ref email);
                // This reads the visibility set before this method runs, because the hide further
                // down comes after this check.
                if (btnImpBolet.Visible)
                {
                    lblMensAtt.Text = "Por segurança, o sistema solicitará mensalmente o código da competência. "+
                        "Esse código consta no boleto do mês corrente. Caso os CORREIOS não tenha entregue o boleto ainda, "+
                        "favor efetuar a impressão através desse assistente. Qualquer dúvida entre em contato conosco através dos telefones "+ 
                        Componentes.SYRELIN.Bases.Funcao.fmtFone(fone1) +", "+ fone2 +" ou via email: \"" + email +"\"." ;
                }
            }
            // In old-payroll mode with no CNPJ found, this uses the value left from an earlier
            // opening, or "" on the very first one.
            lblReg.Text = "Registro: " + Funcoes.getRegCNPJ(FCNPJ);

            // The designer hides btnOk, and it becomes visible only here.
            btnGetCodCpt.Visible = true;
            btnValidCod.Visible = true;
            btnOk.Visible = true;

            // The comparison is exact against a digits-only literal, so a CnpjPrinc stored with
            // punctuation would not match, and the button would stay visible.
            if (global::Folha.classes.Empresa.CnpjPrinc.Equals("12345678000100"))
            {
                btnImpBolet.Visible = false;
            }            
        }

        private void addClipBord()
        {
            if (System.Windows.Forms.Clipboard.ContainsText())
            {
                string val = Componentes.SYRELIN.Bases.Funcao.soNumero(System.Windows.Forms.Clipboard.GetText());
                if (val.Length == 15)
                {
                    btnValidCod.Focus();
                    System.Threading.Thread.Sleep(5000);
                    edtCod1.Text = val.Substring(0, 5);
                    edtCod2.Text = val.Substring(5, 5);
                    edtCod3.Text = val.Substring(10, 5);
                }
            }
        }

        /// <summary>
        /// Only edtCod1 has a KeyDown handler, so Ctrl+V in the other two boxes does not move
        /// focus.
        /// </summary>
        private void edtCod1_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the exact Ctrl+V chord matches. With Shift or Alt also held, KeyData differs
            // and focus stays here.
            if (e.KeyData == (Keys.Control | Keys.V))
            {
                btnValidCod.Focus();
            }
        }

        /// <summary>
        /// Ctrl+V in edtCod1 moves focus here, so this Enter handler does the split. After
        /// soNumero, a clipboard text of exactly 15 characters fills the three fields five at a
        /// time, e.g. "111112222233333" gives "11111", "22222" and "33333". Any other length leaves
        /// the fields as they are.
        /// </summary>
        private void btnValidCod_Enter(object sender, EventArgs e)
        {
            // Enter is raised on any arrival of focus, including Tab from edtCod3 or a mouse press
            // just before Click. Any 15-character clipboard text therefore replaces the typed
            // values right before validation reads them.
            if (System.Windows.Forms.Clipboard.ContainsText())
            {
                string val = Componentes.SYRELIN.Bases.Funcao.soNumero(System.Windows.Forms.Clipboard.GetText());
                if (val.Length == 15)
                {
                    edtCod1.Text = val.Substring(0, 5);
                    edtCod2.Text = val.Substring(5, 5);
                    edtCod3.Text = val.Substring(10, 5);
                }
            }
        }

        /// <summary>
        /// This always returns a string and never throws from the web call. It returns "" for an
        /// empty reply, an "ERRO" reply or one that fails to unzip, the exception text for a
        /// communication failure, and the unzipped reply otherwise. The call is wrapped by
        /// inicParada and finalParada.
        /// </summary>
        public static String getCodCompet()
        {
            global::Folha.classes.utils.inicParada("AGUARDE, buscando o código da competencia...");
            string ret = "";
            // CF2 is obtained outside the try, so the finally block disposes it only once it
            // exists.
            global::Folha.cf2.cf2 CF2 = (global::Folha.cf2.cf2)global::Folha.classes.utils.getServCF(true, "cf2");
            try
            {
                try
                {
                    // The movement date is read through an ExecBanco on the shared connection from
                    // infoBD.
                    DateTime mDataMov = Componentes.SYRELIN.Bases.Funcao.getData(new global::Componentes.SYRELIN.Bases.ExecBanco(global::Folha.classes.infoBD.ObjConexao, ref global::Folha.classes.infoBD.Conn));
                    // The period is the first day of the movement month, e.g. a movement date on
                    // the 17th becomes the 1st of that month.
                    mDataMov = Funcoes.StrToDate("01/" + mDataMov.ToString("MM/yyyy"));

                    System.Data.DataTable dt = new System.Data.DataTable();
                    dt.Columns.Add("CNPJ_INSTI");
                    dt.Columns.Add("DATA_INIC");

                    System.Data.DataRow dr = dt.NewRow();
                    // The request always carries the main company's CNPJ stripped by soNumero,
                    // even in old-payroll mode, where FCNPJ may come from INSTITUICAO instead.
                    dr["CNPJ_INSTI"] = Componentes.SYRELIN.Bases.Funcao.soNumero(global::Folha.classes.Empresa.CnpjPrinc);
                    // The "/" in these custom formats is the current culture's date separator,
                    // both here and in the ToString feeding StrToDate above.
                    dr["DATA_INIC"] = mDataMov.ToString("dd/MM/yyyy");
                    dt.Rows.Add(dr);                
                    
                    string paramWork = Funcoes.getXMLTblSemAjust(dt);
                    dt.Dispose();
                    dt = null;
                    dr = null;

                    // The first argument is the zipped MD5 of getIDWeb for now. The second is the
                    // zipped XML of the one-row table built above.
                    byte[] a = CF2.getCodCPTFol(Funcoes.StrToByteArr(Funcoes.getZIP2(Componentes.SYRELIN.Bases.Funcao.getMD5(global::Folha.classes.utils.getIDWeb(DateTime.Now, 0)))), Funcoes.StrToByteArr(Funcoes.getZIP2(paramWork)));
                    if (!Funcoes.ByteArrToStr(a).Trim().Equals(""))
                    {
                        try
                        {
                            ret = Funcoes.getUnZIP2(Funcoes.ByteArrToStr(a));
                            // Any reply containing "ERRO", or one that cannot be unzipped, returns
                            // "", so the caller shows its error path.
                            if (ret.IndexOf("ERRO") >= 0)
                            {
                                ret = "";
                            }
                        }
                        catch
                        {
                            ret = "";
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A communication failure returns its text instead of throwing. The caller
                    // shows it because it has no "-".
                    ret = "Erro com a comunicação com a WEB: " + ex.ToString();
                }
            }
            finally
            {
                CF2.Dispose();
                CF2 = null;
            }
            // finalParada is placed after the try/finally, so it runs once the service object has
            // been disposed, just before returning.
            global::Folha.classes.utils.finalParada();            
            return ret;
        }

        /// <summary>
        /// Worked example: a reply "11111-22222-33333" gives parte1 "11111-", then the remainder
        /// "22222-33333", then parte2 "22222-" and parte3 "33333". With extra dashes, parte3 keeps
        /// everything after the second one, so "1-2-3-4" gives parte3 "3-4".
        /// </summary>
        private void btnGetCodCpt_Click(object sender, EventArgs e)
        {
            string val = getCodCompet();
            
            if(val.Contains("-")) {
                // Each part keeps its trailing "-". The TextChanged handlers pass every field
                // through soNumero before validation reads it.
                string parte1 = val.Substring(0,val.IndexOf("-")+1);
                string parte2 = "";
                string parte3 = "";
                
                val =  val.Substring(val.IndexOf("-")+1);
                // A reply with only one "-" fills nothing and shows no message.
                if (val.Contains("-")) {
                    parte2 = val.Substring(0,val.IndexOf("-")+1); 
                    val = val.Substring(val.IndexOf("-")+1);
                    parte3 = val;
                
                    // Each assignment raises that box's TextChanged handler, which rewrites the
                    // text and moves focus just as typing does, all before the direct validation
                    // call below.
                    edtCod1.Text = parte1;
                    edtCod2.Text = parte2;
                    edtCod3.Text = parte3;
                    // btnValidCod_Click uses neither argument, so null sender and args are
                    // accepted here.
                    btnValidCod_Click(null,null);
                }
             } else {
                // Any reply without "-" lands here, including the empty string getCodCompet
                // returns for an "ERRO" reply or one that fails to unzip.
                Componentes.SYRELIN.Bases.Funcao.msgErroSimpl(val);
             }   
        }            

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The shown InitializeComponent never assigns components, so it stays null here, and
            // the check keeps Dispose from calling into null.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddCpt));
            this.label1 = new System.Windows.Forms.Label();
            this.lblMensAtt = new System.Windows.Forms.Label();
            this.btnImpBolet = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.edtCod1 = new System.Windows.Forms.TextBox();
            this.edtCod2 = new System.Windows.Forms.TextBox();
            this.edtCod3 = new System.Windows.Forms.TextBox();
            this.btnValidCod = new System.Windows.Forms.Button();
            this.lblReg = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.btnGetCodCpt = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(361, 4);
            this.btnOk.Visible = false;
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(439, 4);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblReg);
            this.panel2.Location = new System.Drawing.Point(4, 305);
            this.panel2.Size = new System.Drawing.Size(520, 32);
            this.panel2.Controls.SetChildIndex(this.lblReg, 0);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnGetCodCpt);
            this.panel1.Controls.Add(this.textBox2);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.btnValidCod);
            this.panel1.Controls.Add(this.edtCod3);
            this.panel1.Controls.Add(this.edtCod2);
            this.panel1.Controls.Add(this.edtCod1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.btnImpBolet);
            this.panel1.Controls.Add(this.lblMensAtt);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Size = new System.Drawing.Size(520, 295);            
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(5, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "ATENÇÃO!!!";
            // 
            // lblMensAtt
            // 
            this.lblMensAtt.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMensAtt.Location = new System.Drawing.Point(8, 37);
            this.lblMensAtt.Name = "lblMensAtt";
            this.lblMensAtt.Size = new System.Drawing.Size(503, 162);
            this.lblMensAtt.TabIndex = 1;
            this.lblMensAtt.Text = resources.GetString("lblMensAtt.Text");
            // 
            // btnImpBolet
            // 
            this.btnImpBolet.Location = new System.Drawing.Point(113, 161);
            this.btnImpBolet.Name = "btnImpBolet";
            this.btnImpBolet.Size = new System.Drawing.Size(293, 23);
            this.btnImpBolet.TabIndex = 2;
            this.btnImpBolet.Text = "Impressão do Boleto/Nota Fiscal Eletrônica";
            this.btnImpBolet.UseVisualStyleBackColor = true;
            this.btnImpBolet.Click += new System.EventHandler(this.btnImpBolet_Click);
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 235);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(204, 16);
            this.label3.TabIndex = 3;
            this.label3.Text = "Informe o código da competência:";            
            //
            // edtCod1
            //
            this.edtCod1.Font = new System.Drawing.Font("Courier New", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtCod1.Location = new System.Drawing.Point(9, 256);
            this.edtCod1.Name = "edtCod1";
            this.edtCod1.Size = new System.Drawing.Size(86, 24);
            this.edtCod1.TabIndex = 4;
            this.edtCod1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.edtCod1.TextChanged += new System.EventHandler(this.edtCod1_TextChanged);
            this.edtCod1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edtCod1_KeyDown);
            //
            // edtCod2
            //
            this.edtCod2.Font = new System.Drawing.Font("Courier New", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtCod2.Location = new System.Drawing.Point(104, 256);
            this.edtCod2.Name = "edtCod2";
            this.edtCod2.Size = new System.Drawing.Size(86, 24);
            this.edtCod2.TabIndex = 5;
            this.edtCod2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.edtCod2.TextChanged += new System.EventHandler(this.edtCod2_TextChanged);
            //
            // edtCod3
            //
            this.edtCod3.Font = new System.Drawing.Font("Courier New", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtCod3.Location = new System.Drawing.Point(198, 256);
            this.edtCod3.Name = "edtCod3";
            this.edtCod3.Size = new System.Drawing.Size(86, 24);
            this.edtCod3.TabIndex = 6;
            this.edtCod3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.edtCod3.TextChanged += new System.EventHandler(this.edtCod3_TextChanged);
            //
            // btnValidCod
            //
            this.btnValidCod.Location = new System.Drawing.Point(292, 255);
            this.btnValidCod.Name = "btnValidCod";
            this.btnValidCod.Size = new System.Drawing.Size(125, 25);
            this.btnValidCod.TabIndex = 7;
            this.btnValidCod.Text = "Aplicar o código";
            this.btnValidCod.UseVisualStyleBackColor = true;
            this.btnValidCod.Click += new System.EventHandler(this.btnValidCod_Click);
            this.btnValidCod.Enter += new System.EventHandler(this.btnValidCod_Enter);
            //
            // lblReg
            //
            this.lblReg.AutoSize = true;
            this.lblReg.ForeColor = System.Drawing.Color.Blue;
            this.lblReg.Location = new System.Drawing.Point(8, 6);
            this.lblReg.Name = "lblReg";
            this.lblReg.Size = new System.Drawing.Size(60, 16);
            this.lblReg.TabIndex = 2;
            this.lblReg.Text = "Registro:";
            //
            // textBox1
            //
            this.textBox1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Enabled = false;
            this.textBox1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(96, 258);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(8, 20);
            this.textBox1.TabIndex = 9;
            this.textBox1.TabStop = false;
            this.textBox1.Text = "-";
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // textBox2
            //
            this.textBox2.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Enabled = false;
            this.textBox2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox2.Location = new System.Drawing.Point(190, 258);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(8, 20);
            this.textBox2.TabIndex = 10;
            this.textBox2.TabStop = false;
            this.textBox2.Text = "-";
            this.textBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // btnGetCodCpt
            //
            this.btnGetCodCpt.Location = new System.Drawing.Point(113, 196);
            this.btnGetCodCpt.Name = "btnGetCodCpt";
            this.btnGetCodCpt.Size = new System.Drawing.Size(293, 23);
            this.btnGetCodCpt.TabIndex = 11;
            this.btnGetCodCpt.Text = "Obter o código on-line";
            this.btnGetCodCpt.UseVisualStyleBackColor = true;
            this.btnGetCodCpt.Click += new System.EventHandler(this.btnGetCodCpt_Click);
            //
            // frmAddCpt
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(528, 341);
            this.Name = "frmAddCpt";
            this.Text = "Manutenção Mensal";
            this.Shown += new System.EventHandler(this.frmAddCpt_Shown);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
	}
}
