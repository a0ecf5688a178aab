/*
 * Lists the messages a web service holds, lets the user create, edit or delete them and manage
 * their recipients through other forms, and a static helper compares one local employee record
 * against its copy on the web. Each web call sends a zipped MD5 of getIDWeb's value for the
 * current time, plus a zipped request, and unzips the reply. A reply starting with "ID001" is
 * shown as text; anything else is read as XML into a DataSet. carrWebMsg binds that DataSet to the
 * grid, and each edit or delete handler calls it again afterwards so the grid shows the server
 * state. FExerAux, fixed at construction, decides whether the list is filtered to one title. Each
 * call opens a wait notice with inicParada and closes it with finalParada before any message box
 * appears.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Folha.classes;
namespace Folha.forms
{
    public class frmListWebMsg : frmDialogo
    {
        private Button btnAltMsg;
        private Button btnExcMsg;
        private Button btnNovMsg;
        private DataGridView listWebMsg;
        private Button btnAddDest;
        /// <summary>
        /// Zero means the full list, with the recipient button visible. A positive value limits the
        /// query to the title frmCadWebMsg.getTitAvFer returns for it, and also drives the
        /// automatic setup in the constructor.
        /// </summary>
        private int FExerAux = 0;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because every line below uses the controls it
        /// creates.
        /// </summary>
        public frmListWebMsg(int ExerAux) : base()
        {
            InitializeComponent();

            FExerAux = ExerAux;
            // The recipient button exists only in the unfiltered mode. Its Enabled state is still
            // set later by carrWebMsg.
            btnAddDest.Visible = FExerAux == 0;
            if (FExerAux > 0)
            {
                // Loads synchronously before the form is shown, so the row count below is the
                // server's answer. The Shown handler loads the list again.
                carrWebMsg();
                if (listWebMsg.Rows.Count == 0)
                {
                    // The form is built with the exercise and disposed without ShowDialog, so only
                    // its constructor runs. The list is then reloaded to reflect the server after
                    // that constructor.
                    frmCadWebMsg frmCadWebMsg1 = new frmCadWebMsg(0, "", FExerAux);
                    frmCadWebMsg1.Dispose();

                    carrWebMsg();
                }
                // Reads CurrentRow, so it runs only when a row is loaded by this point. The
                // recipient form is built and disposed without being shown.
                if (listWebMsg.CurrentRow != null)
                {
                    frmListWebMsgFunc frmListWebMsgFunc1 = new frmListWebMsgFunc(comum.Funcoes.StrToInt(listWebMsg.CurrentRow.Cells["CODIG_MENSA"].Value.ToString()), FExerAux);
                    frmListWebMsgFunc1.Dispose();
                }
            }
        }

        /// <summary>
        /// Rebuilds the grid from the server. The reply replaces the DataSource only when it parses
        /// into at least one table. On an error, a short reply or an empty DataSet, the old rows
        /// and button states stay as they were.
        /// </summary>
        private void carrWebMsg()
        {
            classes.utils.inicParada("Aguarde, buscando na Web...");

            cfFolWeb.cfFolWeb cfFolWeb1 = (cfFolWeb.cfFolWeb)classes.utils.getServCF(true, "cfFolWeb");
            // getServCF supplies the client with its own URL. That URL is replaced only when
            // getUrlServCtChq returns a non-empty address for the main CNPJ.
            if (!auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc).Equals("")) cfFolWeb1.Url = auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc);

            string strWebMsg = "";
            try
            {
                // Names the database on the server side, relative to the company CNPJ, with a
                // backslash separator.
                string fil = Empresa.Cnpj + "\\mensagem\\MENSAGEM.mdb";
                string sel = "select * from WEB_MENSA";
                // Single quotes are doubled so the title stays inside the SQL literal; for
                // example, O'Neil is sent as O''Neil.
                if (FExerAux > 0) sel += " where TITUL_MENSA = '" + frmCadWebMsg.getTitAvFer(FExerAux).Replace("'", "''") + "'";

                // The token and the SQL are each zipped and converted to bytes, while the file
                // path goes as plain text.
                byte[] bytesDados = cfFolWeb1.getDSAcess(comum.Funcoes.StrToByteArr(comum.Funcoes.getZIP2(Componentes.SYRELIN.Bases.Funcao.getMD5(classes.utils.getIDWeb(DateTime.Now, 0)))), comum.Funcoes.StrToByteArr(comum.Funcoes.getZIP2(sel)), fil);
                // The wait notice closes before any parsing or message box, so it does not cover
                // the error dialog.
                classes.utils.finalParada();
                if (bytesDados != null)
                {
                    strWebMsg = comum.Funcoes.getUnZIP2(comum.Funcoes.ByteArrToStr(bytesDados));
                    // Replies of five characters or fewer, and a null reply, are dropped without
                    // any message.
                    if (strWebMsg.Length > 5)
                    {
                        if (strWebMsg.Substring(0, 5).Equals("ID001")) MessageBox.Show(strWebMsg);
                        else
                        {
                            System.IO.MemoryStream stream1 = new System.IO.MemoryStream(comum.Funcoes.StrToByteArr(strWebMsg));
                            DataSet dataSet1 = new DataSet();
                            // The reader rejects DTDs and has no resolver, so the XML cannot load
                            // outside resources while it is parsed.
                            dataSet1.ReadXml(System.Xml.XmlReader.Create(stream1, new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null }));
                            stream1.Dispose();
                            stream1 = null;

                            if (dataSet1.Tables.Count > 0)
                            {
                                listWebMsg.DataSource = dataSet1.Tables[0];

                                for (int i = 0; i < dataSet1.Tables[0].Columns.Count; i++)
                                    listWebMsg.Columns[dataSet1.Tables[0].Columns[i].ColumnName].Visible = false;

                                // If the reply lacks this column or DATA_MENSA, the lookup returns
                                // null and the property access throws. The catch below then
                                // reports it.
                                listWebMsg.Columns["TITUL_MENSA"].HeaderText = "Título";
                                listWebMsg.Columns["TITUL_MENSA"].Visible = true;
                                listWebMsg.Columns["TITUL_MENSA"].Width = 430;

                                listWebMsg.Columns["DATA_MENSA"].HeaderText = "Data";
                                listWebMsg.Columns["DATA_MENSA"].Visible = true;
                                listWebMsg.Columns["DATA_MENSA"].Width = 80;
                                // DisplayIndex 0 moves the date before the title on screen,
                                // without changing the column order in the table.
                                listWebMsg.Columns["DATA_MENSA"].DisplayIndex = 0;

                                listWebMsg.Show();

                                dataSet1.Dispose();
                                dataSet1 = null;

                                // Edit, delete and recipients need a current row, so they are
                                // enabled only when the grid has at least one row.
                                btnAltMsg.Enabled = (listWebMsg.Rows.Count > 0);
                                btnExcMsg.Enabled = (listWebMsg.Rows.Count > 0);
                                btnAddDest.Enabled = (listWebMsg.Rows.Count > 0);
                            }
                        }
                    }
                }
                bytesDados = null;
            }
            catch (Exception e)
            {
                strWebMsg = "Houve excessão: " + e.Message.ToString();
                classes.utils.finalParada();
                MessageBox.Show(strWebMsg);
            }
            finally
            {
                cfFolWeb1.Dispose();
                cfFolWeb1 = null;
            }
            // Runs after every path, including the exception path, so the new-message button is
            // always usable once a load has been attempted.
            btnNovMsg.Enabled = true;
        }
        /// <summary>
        /// Static, so other forms can call it without an instance. It reads the AUXCADASTRO row
        /// matching the employee's CPF and shows the local and web values side by side.
        /// </summary>
        public static void compDadServ(Servidor objServ)
        {
            classes.utils.inicParada("Aguarde, buscando na Web...");

            cfFolWeb.cfFolWeb cfFolWeb1 = (cfFolWeb.cfFolWeb)classes.utils.getServCF(true, "cfFolWeb");
            if (!auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc).Equals("")) cfFolWeb1.Url = auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc);

            string strWebMsg = "";
            try
            {
                string fil = Empresa.Cnpj + "\\FOLHAWEB.mdb";
                // The CPF is quoted with doubled single quotes in the same way as the message
                // title.
                string sel = "select * from AUXCADASTRO where CPF_SERVI = '" + objServ.Cpf.Value.ToString().Replace("'", "''") + "'";

                byte[] bytesDados = cfFolWeb1.getDSAcess(comum.Funcoes.StrToByteArr(comum.Funcoes.getZIP2(Componentes.SYRELIN.Bases.Funcao.getMD5(classes.utils.getIDWeb(DateTime.Now, 0)))), comum.Funcoes.StrToByteArr(comum.Funcoes.getZIP2(sel)), fil);
                classes.utils.finalParada();
                if (bytesDados != null)
                {
                    strWebMsg = comum.Funcoes.getUnZIP2(comum.Funcoes.ByteArrToStr(bytesDados));
                    if (strWebMsg.Length > 5)
                    {
                        if (strWebMsg.Substring(0, 5).Equals("ID001")) MessageBox.Show(strWebMsg);
                        else
                        {
                            System.IO.MemoryStream stream1 = new System.IO.MemoryStream(comum.Funcoes.StrToByteArr(strWebMsg));
                            DataSet dataSet1 = new DataSet();
                            dataSet1.ReadXml(System.Xml.XmlReader.Create(stream1, new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Prohibit, XmlResolver = null }));
                            stream1.Dispose();
                            stream1 = null;

                            if (dataSet1.Tables.Count > 0)
                            {
                                // Only the first row is used. If no row matches, Rows[0] throws
                                // and the catch shows the exception text.
                                DataRow rowAux = dataSet1.Tables[0].Rows[0];
                                bool dadDif = false;
                                // The local block uses the object's raw values. The web block
                                // formats the CPF and removes the time from the birth date with
                                // getDatSemHor.
                                string strAux = "Dados da folha local:\nNome: " + objServ.Nome.Value.ToString()
                                              + "\nCPF: " + Componentes.SYRELIN.Bases.Funcao.FmtCNPJ_CPF(objServ.Cpf.Value.ToString())
                                              + "\nEMAIL: " + objServ.Email.Value.ToString()
                                              + "\nDt. Nasc.: " + objServ.Nasc_data.Value.ToString()
                                              + "\nMatrícula: " + objServ.Matricula.Value.ToString()
                                              + "\nNome da Mãe: " + objServ.Mae.Value.ToString();
                                strAux += "\n\nDados do Servidor WEB"
                                        + "\nNome: " + rowAux["NOMES_SERVI"].ToString()
                                        + "\nCPF: " + Componentes.SYRELIN.Bases.Funcao.FmtCNPJ_CPF(rowAux["CPF_SERVI"].ToString())
                                        + "\nEMAIL: " + rowAux["EMAIL_SERVI"].ToString()
                                        + "\nDt. Nasc.: " + comum.Funcoes.getDatSemHor(rowAux["DTNAS_SERVI"].ToString())
                                        + "\nMatrícula: " + rowAux["CODIG_VINCU"].ToString()
                                        + "\nNome da Mãe: " + rowAux["MAE_SERVI"].ToString();

                                // Each web column except SITUA_SERVI is looked up on objServ by
                                // the same name and compared as exact strings. The loop stops at
                                // the first difference, so the result only says whether some field
                                // differs.
                                for (int i = 0; i < dataSet1.Tables[0].Columns.Count; i++)
                                    if (!dataSet1.Tables[0].Columns[i].ColumnName.Equals("SITUA_SERVI"))
                                        if (!objServ.fieldByName(dataSet1.Tables[0].Columns[i].ColumnName, false).Value.ToString().Equals(rowAux[dataSet1.Tables[0].Columns[i].ColumnName].ToString()))
                                        {
                                            dadDif = true;
                                            break;
                                        }
                                if (dadDif) strAux += "\n\nObs.: Tem campo na WEB diferente da Base Local.";
                                else strAux += "\n\nObs.: Todos os campos estão iguais.";

                                // A difference is shown as an error through msgErroSimpl. An exact
                                // match gets an exclamation box.
                                if (dadDif) Componentes.SYRELIN.Bases.Funcao.msgErroSimpl(strAux);
                                else MessageBox.Show(strAux, "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                                dataSet1.Dispose();
                                dataSet1 = null;
                            }
                        }
                    }
                }
                bytesDados = null;
            }
            catch (Exception e)
            {
                strWebMsg = "Houve excessão: " + e.Message.ToString();
                classes.utils.finalParada();
                MessageBox.Show(strWebMsg);
            }
            finally
            {
                cfFolWeb1.Dispose();
                cfFolWeb1 = null;
            }
        }
        /// <summary>
        /// Runs on the first display. In filtered mode this is the second fetch, after the one in
        /// the constructor.
        /// </summary>
        private void frmListWebMsg_Shown(object sender, EventArgs e)
        {
            carrWebMsg();
        }
        /// <summary>
        /// Opens the editor with code 0 and no exercise. A title that is blank after trimming
        /// counts as no change, so the list is not reloaded.
        /// </summary>
        private void btnNovMsg_Click(object sender, EventArgs e)
        {
            frmCadWebMsg frmCadWebMsg1 = new frmCadWebMsg(0, "", 0);
            frmCadWebMsg1.ShowDialog();
            string strTitMsg = frmCadWebMsg1.edtTitMsg.Text.Trim();
            frmCadWebMsg1.Dispose();

            if (!strTitMsg.Equals(""))
            {
                carrWebMsg();
                // posDGV reselects the row whose TITUL_MENSA matches the title just entered.
                classes.utils.posDGV(listWebMsg, "TITUL_MENSA", strTitMsg);
            }
        }
        /// <summary>
        /// Fetches the body of message chavMsg. It returns an empty string on a null reply.
        /// Exceptions become text starting with "ID001", so callers handle them like server errors.
        /// The finally block re-enables btnOk and btnFechar on every path.
        /// </summary>
        private string getStrMsg(int chavMsg)
        {
            string strWebMsg = "";
            classes.utils.inicParada("Aguarde a resposta do Servidor Web...");

            cfFolWeb.cfFolWeb cfFolWeb1 = (cfFolWeb.cfFolWeb)classes.utils.getServCF(true, "cfFolWeb");
            if (!auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc).Equals("")) cfFolWeb1.Url = auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc);

            try
            {
                byte[] bytesDados = cfFolWeb1.getStrMsg(comum.Funcoes.StrToByteArr(comum.Funcoes.getZIP2(Componentes.SYRELIN.Bases.Funcao.getMD5(classes.utils.getIDWeb(DateTime.Now, 0)))), Empresa.Cnpj, chavMsg);
                if (bytesDados != null) strWebMsg = comum.Funcoes.getUnZIP2(comum.Funcoes.ByteArrToStr(bytesDados));
                bytesDados = null;

                classes.utils.finalParada();
            }
            catch (Exception e)
            {
                classes.utils.finalParada();
                strWebMsg = "ID001Houve excessão: " + e.Message.ToString();
            }
            finally
            {
                cfFolWeb1.Dispose();
                cfFolWeb1 = null;

                btnOk.Enabled = true;
                btnFechar.Enabled = true;
            }

            return strWebMsg;
        }
        /// <summary>
        /// Loads the selected message's body and opens it in the editor with the grid's code, date,
        /// title and flag. The list is reloaded whatever the user does in the dialog.
        /// </summary>
        private void btnAltMsg_Click(object sender, EventArgs e)
        {
            listWebMsg.Focus();

            if (comum.Funcoes.StrToInt(listWebMsg.CurrentRow.Cells["TODOS_MENSA"].Value.ToString()) == 3)
            {
                Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Essa mensagem foi configurada para não sofrer alterações!!!");
                return;
            }

            string strWebMsg = getStrMsg(comum.Funcoes.StrToInt(listWebMsg.CurrentRow.Cells["CODIG_MENSA"].Value.ToString()));

            // The length check comes first so that Substring cannot throw on a short reply. An
            // error reply is shown and then cleared, so the editor is skipped.
            if (strWebMsg.Length >= 5 && strWebMsg.Substring(0, 5).Equals("ID001"))
            {
                MessageBox.Show(strWebMsg);
                strWebMsg = "";
            }

            if (!strWebMsg.Equals(""))
            {
                frmCadWebMsg frmCadWebMsg1 = new frmCadWebMsg(comum.Funcoes.StrToInt(listWebMsg.CurrentRow.Cells["CODIG_MENSA"].Value.ToString()), listWebMsg.CurrentRow.Cells["DATA_MENSA"].Value.ToString(), 0);

                if (listWebMsg.CurrentRow.Cells["TODOS_MENSA"].Value.ToString().Equals("1")) frmCadWebMsg1.rbTod_Sim.Checked = true;
                else frmCadWebMsg1.rbTod_Sim.Checked = false;

                frmCadWebMsg1.edtTitMsg.Text = listWebMsg.CurrentRow.Cells["TITUL_MENSA"].Value.ToString();
                frmCadWebMsg1.edtWebMsg.Text = strWebMsg;
                frmCadWebMsg1.ShowDialog();
                // The title is read after the dialog closes, without trimming, and is used only to
                // reselect the row.
                string strTitMsg = frmCadWebMsg1.edtTitMsg.Text;
                frmCadWebMsg1.Dispose();

                carrWebMsg();
                classes.utils.posDGV(listWebMsg, "TITUL_MENSA", strTitMsg);
            }
        }
        /// <summary>
        /// Asks for confirmation with No as the default button, then deletes the message through
        /// removMsg using the current row's code.
        /// </summary>
        private void btnExcMsg_Click(object sender, EventArgs e)
        {
            listWebMsg.Focus();

            if (MessageBox.Show("Deseja mesmo deletar a mensagem selecionada com os seus destinatários?", "Exemplo Sistemas",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                classes.utils.inicParada("Aguarde a resposta do Servidor Web...");

                string strAux = "";

                cfFolWeb.cfFolWeb cfFolWeb1 = (cfFolWeb.cfFolWeb)classes.utils.getServCF(true, "cfFolWeb");
                if (!auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc).Equals("")) cfFolWeb1.Url = auxFolWeb.getUrlServCtChq(Empresa.CnpjPrinc);
                try
                {
                    int chavMens = comum.Funcoes.StrToInt(listWebMsg.CurrentRow.Cells["CODIG_MENSA"].Value.ToString());

                    // The message code comes from the hidden CODIG_MENSA column, so a row must be
                    // current.
                    byte[] bytesDados = cfFolWeb1.removMsg(comum.Funcoes.StrToByteArr(comum.Funcoes.getZIP2(Componentes.SYRELIN.Bases.Funcao.getMD5(classes.utils.getIDWeb(DateTime.Now, 0)))), Empresa.Cnpj, chavMens);
                    if (bytesDados != null) strAux = comum.Funcoes.getUnZIP2(comum.Funcoes.ByteArrToStr(bytesDados));
                    bytesDados = null;

                    classes.utils.finalParada();
                }
                catch (Exception ex)
                {
                    classes.utils.finalParada();
                    strAux = "ID001Houve excessão: " + ex.Message.ToString();
                }
                finally
                {
                    cfFolWeb1.Dispose();
                    cfFolWeb1 = null;
                }

                // The server's reply is shown as it is, which is empty when the reply was null.
                // The list is reloaded even after a failure.
                MessageBox.Show(strAux);
                carrWebMsg();
            }
        }
        private void btnAddDest_Click(object sender, EventArgs e)
        {
            listWebMsg.Focus();

            if (comum.Funcoes.StrToInt(listWebMsg.CurrentRow.Cells["TODOS_MENSA"].Value.ToString()) == 3)
            {
                Componentes.SYRELIN.Bases.Funcao.msgErroSimpl("Essa mensagem foi configurada para não sofrer alterações!!!");
                return;
            }

            if (listWebMsg.CurrentRow.Cells["TODOS_MENSA"].Value.ToString().Equals("1"))
                MessageBox.Show("Essa mensagem está disponível a todos os servidores.", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else
            {
                int exercicio = 0;
                if (listWebMsg.CurrentRow.Cells["TODOS_MENSA"].Value.ToString().Equals("3"))
                {
                    string strExercicio = listWebMsg.CurrentRow.Cells["TITUL_MENSA"].Value.ToString();
                    if (strExercicio.Length > 4)
                    {
                        strExercicio = Componentes.SYRELIN.Bases.Funcao.soNumero(strExercicio.Substring(strExercicio.Length - 4));
                        exercicio = comum.Funcoes.StrToInt(strExercicio);
                    }
                    if (exercicio == 0) return;
                }

                // The dialog is modal and disposed right after it closes. The list is not
                // reloaded, because recipients are not shown in this grid.
                frmListWebMsgFunc frmListWebMsgFunc1 = new frmListWebMsgFunc(comum.Funcoes.StrToInt(listWebMsg.CurrentRow.Cells["CODIG_MENSA"].Value.ToString()), exercicio);
                frmListWebMsgFunc1.ShowDialog();
                frmListWebMsgFunc1.Dispose();
            }
        }

        /// <summary>
        /// Disposes the designer container, then lets the base dialog release its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Places the new buttons and grid on panel1 and panel2 from frmDialogo, hides btnOk, and
        /// starts every action button disabled until carrWebMsg enables them. It also wires the
        /// Shown event that triggers the first load.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAltMsg = new Button();
            this.btnExcMsg = new Button();
            this.btnNovMsg = new Button();
            this.listWebMsg = new DataGridView();
            this.btnAddDest = new Button();

            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listWebMsg)).BeginInit();
            this.SuspendLayout();

            this.btnOk.Location = new System.Drawing.Point(389, 4);
            this.btnOk.Visible = false;

            this.btnFechar.Location = new System.Drawing.Point(467, 4);

            this.panel2.Controls.Add(this.btnAddDest);
            this.panel2.Location = new System.Drawing.Point(4, 316);
            this.panel2.Size = new System.Drawing.Size(548, 32);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.btnAddDest, 0);

            this.panel1.Controls.Add(this.btnAltMsg);
            this.panel1.Controls.Add(this.btnExcMsg);
            this.panel1.Controls.Add(this.btnNovMsg);
            this.panel1.Controls.Add(this.listWebMsg);
            this.panel1.Size = new System.Drawing.Size(548, 306);

            this.btnAltMsg.Enabled = false;
            this.btnAltMsg.Location = new System.Drawing.Point(293, 277);
            this.btnAltMsg.Name = "btnAltMsg";
            this.btnAltMsg.Size = new System.Drawing.Size(124, 23);
            this.btnAltMsg.TabIndex = 118;
            this.btnAltMsg.TabStop = false;
            this.btnAltMsg.Text = "Alterar Atual";
            this.btnAltMsg.UseVisualStyleBackColor = true;
            this.btnAltMsg.Click += new EventHandler(this.btnAltMsg_Click);

            this.btnExcMsg.Enabled = false;
            this.btnExcMsg.Location = new System.Drawing.Point(418, 277);
            this.btnExcMsg.Name = "btnExcMsg";
            this.btnExcMsg.Size = new System.Drawing.Size(124, 23);
            this.btnExcMsg.TabIndex = 117;
            this.btnExcMsg.TabStop = false;
            this.btnExcMsg.Text = "Excluir Atual";
            this.btnExcMsg.UseVisualStyleBackColor = true;
            this.btnExcMsg.Click += new EventHandler(this.btnExcMsg_Click);

            this.btnNovMsg.Enabled = false;
            this.btnNovMsg.Location = new System.Drawing.Point(160, 277);
            this.btnNovMsg.Name = "btnNovMsg";
            this.btnNovMsg.Size = new System.Drawing.Size(132, 23);
            this.btnNovMsg.TabIndex = 116;
            this.btnNovMsg.TabStop = false;
            this.btnNovMsg.Text = "Nova Mensagem";
            this.btnNovMsg.UseVisualStyleBackColor = true;
            this.btnNovMsg.Click += new EventHandler(this.btnNovMsg_Click);

            this.listWebMsg.AllowUserToAddRows = false;
            this.listWebMsg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.listWebMsg.Location = new Point(3, 5);
            this.listWebMsg.Name = "listWebMsg";
            this.listWebMsg.ReadOnly = true;
            this.listWebMsg.RowHeadersWidth = 25;
            this.listWebMsg.ScrollBars = ScrollBars.Vertical;
            this.listWebMsg.Size = new Size(538, 268);
            this.listWebMsg.TabIndex = 115;

            this.btnAddDest.Enabled = false;
            this.btnAddDest.Location = new Point(5, 4);
            this.btnAddDest.Name = "btnAddDest";
            this.btnAddDest.Size = new Size(287, 23);
            this.btnAddDest.TabIndex = 117;
            this.btnAddDest.TabStop = false;
            this.btnAddDest.Text = "Manutenção dos destinatários da mensagem";
            this.btnAddDest.UseVisualStyleBackColor = true;
            this.btnAddDest.Click += new EventHandler(this.btnAddDest_Click);

            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(556, 352);
            this.Name = "frmListWebMsg";
            this.Text = "Mensagens disponíveis no Portal do Servidor";
            this.Shown += new EventHandler(this.frmListWebMsg_Shown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listWebMsg)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
