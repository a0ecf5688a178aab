/*
 * Shows an error as a short message and a detailed internal message, and lets the user email the
 * detailed text to support. The send button starts hidden, and when it is clicked envEmail runs on
 * a worker thread. A bulk mode is kept under one key in the main form's in-memory XML store.
 * iniciArmazErro stores an empty table there, and while that entry is non-empty each dialog that
 * is shown adds its short message as a row and closes itself. finalArmazErro clears the entry, and
 * dialogs then stay open again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Net.Mail;
using System.Threading;
using System.Windows.Forms;
using comum;


namespace Folha.forms
{
/// <summary>
/// Dialog that shows a system error, sends it to support by email, and can collect errors in bulk
/// instead of showing them.
/// </summary>
public
class frmErro : frmDialogo
{
    /// <summary>
    /// The short message shown at the top. Only this text is recorded as a row during bulk
    /// collection.
    /// </summary>
    public TextBox edtMensRPM;

    private Label label2;

    /// <summary>
    /// The detailed message. Its text becomes the email body in envEmail.
    /// </summary>
    public TextBox edtMensInterna;

    protected override void Dispose(System.Boolean disposing)
    {
        if(disposing)
        {
            if(this.components !=
               null)
            {
                this.components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.label2 = new System.Windows.Forms.Label();
        this.edtMensInterna = new System.Windows.Forms.TextBox();
        this.edtMensRPM = new System.Windows.Forms.TextBox();
        this.panel2.SuspendLayout();
        this.panel1.SuspendLayout();
        this.SuspendLayout();
        //
        // btnOk
        //
        this.btnOk.Location = new System.Drawing.Point(300,
                                                       5);
        this.btnOk.Margin =
        new System.Windows.Forms.Padding(5,
                                         5,
                                         5,
                                         5);
        this.btnOk.Size = new System.Drawing.Size(126,
                                                  27);
        this.btnOk.TabIndex = 1;
        this.btnOk.Text = "&Enviar o Erro";
        this.btnOk.Visible = false;
        this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
        //
        // btnFechar
        //
        this.btnFechar.TabIndex = 0;
        //
        // panel1
        //
        this.panel1.Controls.Add(this.edtMensRPM);
        this.panel1.Controls.Add(this.edtMensInterna);
        this.panel1.Controls.Add(this.label2);
        //
        // label2
        //
        this.label2.Location =
        new System.Drawing.Point(9,
                                 61);
        this.label2.Margin =
        new System.Windows.Forms.Padding(4,
                                         0,
                                         4,
                                         0);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(247,
                                                   27);
        this.label2.TabIndex = 2;
        this.label2.Text = "Mensagem Interna do Sistema:";
        //
        // edtMensInterna
        //
        this.edtMensInterna.BackColor =
        System.Drawing.SystemColors.ActiveCaptionText;
        this.edtMensInterna.ForeColor = System.Drawing.Color.Red;
        this.edtMensInterna.Location =
        new System.Drawing.Point(13,
                                 86);
        this.edtMensInterna.Margin =
        new System.Windows.Forms.Padding(4,
                                         4,
                                         4,
                                         4);
        this.edtMensInterna.Multiline = true;
        this.edtMensInterna.Name = "edtMensInterna";
        this.edtMensInterna.ReadOnly = true;
        this.edtMensInterna.Size = new System.Drawing.Size(505,
                                                           218);
        this.edtMensInterna.TabIndex = 3;
        this.edtMensInterna.TabStop = false;
        //
        // edtMensRPM
        //
        this.edtMensRPM.BackColor = System.Drawing.SystemColors.Control;
        this.edtMensRPM.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.edtMensRPM.ForeColor = System.Drawing.Color.Red;
        this.edtMensRPM.Location = new System.Drawing.Point(13,
                                                            10);
        this.edtMensRPM.Margin =
        new System.Windows.Forms.Padding(4,
                                         4,
                                         4,
                                         4);
        this.edtMensRPM.Multiline = true;
        this.edtMensRPM.Name = "edtMensRPM";
        this.edtMensRPM.ReadOnly = true;
        this.edtMensRPM.Size = new System.Drawing.Size(507,
                                                       49);
        this.edtMensRPM.TabIndex = 4;
        this.edtMensRPM.TabStop = false;
        //
        // frmErro
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(9F,
                                                            19F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(544,
                                                  374);
        this.Margin =
        new System.Windows.Forms.Padding(5,
                                         6,
                                         5,
                                         6);
        this.Name = "frmErro";
        this.Text = "Contoso Sistemas - Mensagem de Erro";
        this.Shown += new System.EventHandler(this.frmErro_Shown);
        this.panel2.ResumeLayout(false);
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        this.ResumeLayout(false);
    }

    private IContainer components = null;

    public frmErro() => InitializeComponent();

    private void envEmail()
    {
        // Port 587 with EnableSsl set, so the client secures the connection before it
        // authenticates.
        SmtpClient _SMTP =
        new SmtpClient("smtp.gmail.com",
                       587);
        _SMTP.EnableSsl =
        true;
        MailAddress _mFROM =
        new MailAddress("erros.folha@contoso.example",
                        "Erro Folha");
        MailAddress _mTO =
        new MailAddress("suporte@contoso.example",
                        "Suporte");
        MailMessage _message =
        new MailMessage(_mFROM,
                        _mTO);
        // The email body is the internal message, and the subject is the company name.
        _message.Body =
        this.edtMensInterna.Text;
        _message.Subject =
        global::Folha.classes.Empresa.Nome;

        // The login account is the same address as the sender, and the domain is passed as an
        // empty string.
        System.Net.NetworkCredential _id =
        new System.Net.NetworkCredential("erros.folha@contoso.example",
                                         "<SMTP_PASSWORD>",
                                         "");
        _SMTP.Credentials =
        _id;
        // A failed send only shows a message box. Nothing is thrown back to the caller.
        try
        {
            _SMTP.Send(_message);
            MessageBox.Show("Email enviado com sucesso!!!");
        }
        catch
        {
            MessageBox.Show("Erro ao tentar enviar Mensagem de ERRO!!!");
        }
    }

    /// <summary>
    /// Thread.Start returns at once, so the cursor is restored before the email is sent. The button
    /// stays disabled afterwards, so each dialog can send its error only once.
    /// </summary>
    private void BtnOkClick(
    object sender,
    EventArgs e)
    {
        this.Cursor =
        Cursors.WaitCursor;
        this.btnOk.Enabled =
        false;
        // The email is sent on a separate thread so the dialog does not freeze while the SMTP call
        // runs.
        Thread pthreadMensagem =
        new Thread(new ThreadStart(this.envEmail));
        pthreadMensagem.Start();
        this.Cursor =
        Cursors.Default;
        this.btnOk.Enabled =
        false;
    }

    
#region TRATAMENTO DE ERROS EM MASSA

    /// <summary>
    /// The single key shared by iniciArmazErro, finalArmazErro and frmErro_Shown. All three must
    /// use the same string for bulk mode to work.
    /// </summary>
    public static System.String getTitErrMass() => "erroEmMassa";

    /// <summary>
    /// Starts bulk collection by storing an empty one-column table under the bulk key. While this
    /// entry is non-empty, error dialogs record their message instead of staying open.
    /// </summary>
    public static void iniciArmazErro()
    {
        DataTable tblArmazErro =
        new DataTable();

        // Each row added by frmErro_Shown fills this single column with edtMensRPM text.
        tblArmazErro.Columns.Add("MENSA_RPM");
        global::Folha.classes.infoBD.frmPrin.addXMLMemor(getTitErrMass(),
                            Funcoes.getXMLTblSemAjust(tblArmazErro));
        // Only the serialised XML is kept in the store, so the table itself is no longer needed.
        tblArmazErro.Dispose();
    }

    /// <summary>
    /// An empty string ends collection, because frmErro_Shown treats an empty entry as inactive.
    /// </summary>
    public static void finalArmazErro()
    {
        global::Folha.classes.infoBD.frmPrin.addXMLMemor(getTitErrMass(),
                            "");
    }

    private void frmErro_Shown(
    object sender,
    EventArgs e)
    {
        // Passed by reference to getXMLMemor, and its value is not read afterwards.
        System.Int32 pvlrBuscTam = 0;

        System.String xmlBdds = "";
        // With no main form there is no store, so the dialog is always shown normally.
        if (global::Folha.classes.infoBD.frmPrin != null)
        xmlBdds =
        global::Folha.classes.infoBD.frmPrin.getXMLMemor(getTitErrMass(),
                            ref pvlrBuscTam);
        // While bulk collection is active, the message is appended as a new row, the table is
        // saved back, and the dialog closes at once.
        if(!xmlBdds.Equals(""))
        {
            // Tables[0] is the one-column table written by iniciArmazErro or by an earlier dialog.
            // For example, after three errors in bulk mode it holds three rows.
            DataSet dsTabela =
            Funcoes.getDsXML(xmlBdds);
            dsTabela.Tables[0].Rows.Add(new object[]
            {
                edtMensRPM.Text
            });
            global::Folha.classes.infoBD.frmPrin.addXMLMemor(getTitErrMass(),
                                Funcoes.getXMLTblSemAjust(dsTabela.Tables[0]));
            dsTabela.Dispose();
            // Closing inside Shown means a collected error only flashes on screen and never waits
            // for the user.
            this.Close();
        }
    }
#endregion 
}
}
