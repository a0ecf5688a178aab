/*
 * Loads and saves the system settings screen: the single CONFIGURACAO record under key 1, five
 * images kept in table FOTO under fixed keys, and the SMTP account kept as CfgExtra EMAIL_*
 * values. The constructor binds each editor to a FConfig field. Shown loads the record into the
 * controls, loads the images and reads the e-mail values. Ok reads the controls back into FConfig
 * and writes everything. The image buttons save or delete right away, apart from Ok, and the
 * static helpers let other screens scale and store logos, build an SMTP client from the saved
 * account and pick or fill in the Cédula C data of a year.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using Folha.classes;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// System settings: the CONFIGURACAO record (payslip messages, vacation/maternity advances,
    /// WebCard closing day...), the logos kept in table FOTO (reports, payslip left/right and
    /// watermark, signature) and the SMTP account used to send e-mails (CfgExtra EMAIL_*).
    /// Also holds the helpers other screens use for logos, e-mail and the Cédula C data.
    /// </summary>
    public partial class frmConfigura : frmDialogo
    {
        /// <summary>
        /// Record edited by the screen, always under key 1; loaded in Shown and written back in
        /// btnOk_Click.
        /// </summary>
        private Configuracao FConfig = new Configuracao();

        public frmConfigura()
        {
            InitializeComponent();
            utils.setObjSrcRPMControl(FConfig, this);
            // These DataField bindings are what addTblVlrContr reads to list the screen's fields;
            // a control left unbound is not listed.
            edtDirAtual.DataField = FConfig.DirAtual;
            edtMens1.DataField = FConfig.Mens1;
            edtMens2.DataField = FConfig.Mens2;
            edtDiaFecWC.DataField = FConfig.DiaFecWC;
            chBxJtSitDemais.DataField = FConfig.JtSitDemais;
            chBxAntSalFut.DataField = FConfig.AntSalFut;
            chBxAntDecMat.DataField = FConfig.AntDecMat;
        }

        private void frmConfigura_Shown(object sender, EventArgs e)
        {
            // Only one configuration record exists, under key 1; when the lookup fails, the object
            // is cleared and the key set again so the screen starts from an empty record with that
            // key.
            FConfig.Chave.Value = "1";
            if (!FConfig.setVlrObjChave())
            {
                FConfig.Clear();
                FConfig.Chave.Value = "1";
            }
            // The state is dsLoad only while setControlObjeto fills the controls, and becomes
            // dsEdit afterwards for the user's changes.
            FConfig.State = Tipos.State.dsLoad;
            FConfig.setControlObjeto(this);
            FConfig.State = Tipos.State.dsEdit;
            // Each picture is paired with its FOTO key and delete button; the save and delete
            // handlers below use the same keys, so a key changed here must change there too.
            carrLogo(picLogRel, "LG_RELAT", btnDelLogRel);
            carrLogo(picLogCtEsq, "LG_CTCHQ_ESQUE", btnDelLogCtEsq);
            carrLogo(picLogCtDir, "LG_CTCHQ_DIREI", btnDelLogCtDir);
            carrLogo(picLogCtMarca, "LG_CTCHQ_MARCA", btnDelLogCtMarca);
            carrLogo(picAssin, "ASSIN_RPM", btnDelAssin);
            edtSmtp.Text = utils.getCfgExtra("EMAIL_SMTP", -1, "");
            edtPorta.Text = utils.getCfgExtra("EMAIL_PORTA", -1, "587");
            edtUsuEmail.Text = utils.getCfgExtra("EMAIL_USUARIO", -1, "");
            // The password is kept encrypted; an empty stored value is shown as empty without
            // calling getDecript.
            string senha = utils.getCfgExtra("EMAIL_SENHA", -1, "");
            edtSenhaEmail.Text = senha.Equals("") ? "" : Funcao.getDecript(senha);
            edtRemet.Text = utils.getCfgExtra("EMAIL_REMET", -1, "");
            // SSL is on when EMAIL_SSL is "1" or missing; btnOk_Click writes "1" or "2".
            chBxSSL.Checked = utils.getCfgExtra("EMAIL_SSL", -1, "1").Equals("1");
        }

        /// <summary>
        /// Shows the image stored under chave, scaled to the picture's height; when nothing is
        /// stored or the bytes are not a readable image, the picture is cleared and the delete
        /// button disabled.
        /// </summary>
        private void carrLogo(PictureBox pic, string chave, Button btnDel)
        {
            MemoryStream ms = frmEnvCtChqEmail.getImagLogo(chave);
            Image img = null;
            if (ms != null)
            {
                try { img = Image.FromStream(ms); }
                catch { img = null; }
            }
            pic.Image = img == null ? null : AjustTamImg(pic.Height, img);
            btnDel.Enabled = img != null;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // A user blocked from changes saves nothing here, including the e-mail account.
            if (frmPrincipal.BloqAltUs)
            {
                MessageBox.Show("Esse usuário não tem permissão para alteração na Base de Dados!!!", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Clearing ActiveControl makes the focused editor lose focus, so its pending edit is
            // committed before setObjetoControl reads the controls.
            ActiveControl = null;
            FConfig.setObjetoControl(this);
            // A separate probe object decides between update and insert, so FConfig keeps the
            // values just read from the screen.
            Configuracao existe = new Configuracao();
            existe.Chave.Value = "1";
            bool ok = existe.setVlrObjChave() ? FConfig.alterar() : FConfig.inserir();
            // The e-mail values are written whatever ok is; only the CONFIGURACAO result decides
            // the message and the closing of the form.
            utils.setCfgExtra("EMAIL_SMTP", -1, edtSmtp.Text.Trim());
            utils.setCfgExtra("EMAIL_PORTA", -1, Funcao.soNumero(edtPorta.Text));
            utils.setCfgExtra("EMAIL_USUARIO", -1, edtUsuEmail.Text.Trim());
            // Stored encrypted, matching the decryption in Shown and getClientEmail; an empty
            // password stays empty.
            utils.setCfgExtra("EMAIL_SENHA", -1, edtSenhaEmail.Text.Equals("") ? "" : Funcao.getEncript(edtSenhaEmail.Text));
            utils.setCfgExtra("EMAIL_REMET", -1, edtRemet.Text.Trim());
            utils.setCfgExtra("EMAIL_SSL", -1, chBxSSL.Checked ? "1" : "2");
            if (ok)
            {
                Funcao.msgInfoSimpl("Configurações gravadas!");
                Close();
            }
        }

        private void btnCedC_Click(object sender, EventArgs e)
        {
            // Suggests the current year minus one; text that is not a number, or zero, yields 0
            // and cancels.
            int ano = Funcoes.StrToIntDef(utils.inputQuery("Informe o ano calendário da Cédula C:", (DateTime.Now.Year - 1).ToString()), 0);
            if (ano <= 0)
                return;
            int codInsti = 0;
            // setDadFixCedC picks the institution and may already offer to fill in missing data;
            // the register then opens for that year and institution.
            setDadFixCedC(ano, ref codInsti);
            abrCadDadFixCedC(ano, codInsti);
        }

        private void btnTestEmail_Click(object sender, EventArgs e)
        {
            // Saves first, because getClientEmail reads the stored CfgExtra values, not the edits;
            // when the user is blocked, the account stored earlier is used.
            btnOk_Click(null, null);
            string remet = "";
            SmtpClient smtp = getClientEmail(ref remet);
            if (smtp == null)
                return;
            try
            {
                // The test message is sent from the sender address to itself.
                MailMessage msg = new MailMessage(remet, remet, "Teste de e-mail", "Teste de envio de e-mail da Folha de Pagamento.");
                smtp.Send(msg);
                msg.Dispose();
                Funcao.msgInfoSimpl("E-mail enviado para " + remet + "!");
            }
            catch (Exception ex)
            {
                // Any SMTP or connection error ends here and is shown with its message.
                Funcao.msgErroSimpl("Erro ao enviar o e-mail: " + ex.Message);
            }
        }

        /// <summary>
        /// Each save handler enables the delete button only when an image is shown afterwards, so
        /// cancelling the file dialog leaves the button as it was.
        /// </summary>
        private void btnLogRel_Click(object sender, EventArgs e) { salvLogo(picLogRel, "LG_RELAT"); btnDelLogRel.Enabled = picLogRel.Image != null; }
        private void btnDelLogRel_Click(object sender, EventArgs e) { delLogo(picLogRel, "LG_RELAT", btnDelLogRel); }
        private void btnLogCtEsq_Click(object sender, EventArgs e) { salvLogo(picLogCtEsq, "LG_CTCHQ_ESQUE"); btnDelLogCtEsq.Enabled = picLogCtEsq.Image != null; }
        private void btnDelLogCtEsq_Click(object sender, EventArgs e) { delLogo(picLogCtEsq, "LG_CTCHQ_ESQUE", btnDelLogCtEsq); }
        private void btnLogCtDir_Click(object sender, EventArgs e) { salvLogo(picLogCtDir, "LG_CTCHQ_DIREI"); btnDelLogCtDir.Enabled = picLogCtDir.Image != null; }
        private void btnDelLogCtDir_Click(object sender, EventArgs e) { delLogo(picLogCtDir, "LG_CTCHQ_DIREI", btnDelLogCtDir); }
        private void btnLogCtMarca_Click(object sender, EventArgs e) { salvLogo(picLogCtMarca, "LG_CTCHQ_MARCA"); btnDelLogCtMarca.Enabled = picLogCtMarca.Image != null; }
        private void btnDelLogCtMarca_Click(object sender, EventArgs e) { delLogo(picLogCtMarca, "LG_CTCHQ_MARCA", btnDelLogCtMarca); }
        private void btnAssin_Click(object sender, EventArgs e) { salvLogo(picAssin, "ASSIN_RPM"); btnDelAssin.Enabled = picAssin.Image != null; }
        private void btnDelAssin_Click(object sender, EventArgs e) { delLogo(picAssin, "ASSIN_RPM", btnDelAssin); }

        /// <summary>
        /// Rows (CONTROLE = CONFIGURACAO column, TEXTO_CONTROL = its caption on this screen) for
        /// every control of frm bound to a field, so logs can show readable names.
        /// </summary>
        public void carrTblVlrContr(ref DataTable tbl, frmConfigura frm, bool soCampos)
        {
            // tbl is replaced by a new table, and whatever was passed in is discarded.
            tbl = new DataTable("CONTROLES");
            tbl.Columns.Add("CONTROLE");
            tbl.Columns.Add("TEXTO_CONTROL");
            addTblVlrContr(tbl, frm);
        }

        private static void addTblVlrContr(DataTable tbl, Control contaner)
        {
            // Recurses into child controls, so bound controls nested inside containers are listed
            // too.
            foreach (Control c in contaner.Controls)
            {
                // Only these three control types carry a DataField; any other control is skipped
                // here but still searched for children.
                SYRELINField f = null;
                if (c is JalvoTix) f = ((JalvoTix)c).DataField;
                else if (c is SYRELINCheckBox) f = ((SYRELINCheckBox)c).DataField;
                else if (c is SYRELINMaskEdit) f = ((SYRELINMaskEdit)c).DataField;
                // The caption comes from Tag when it is set, otherwise from the control's Text.
                if (f != null)
                    tbl.Rows.Add(f.NomField, c.Tag != null ? c.Tag.ToString() : c.Text);
                if (c.HasChildren)
                    addTblVlrContr(tbl, c);
            }
        }

        /// <summary>
        /// The image scaled to the given height, keeping its proportion.
        /// </summary>
        public static Image AjustTamImg(int altura, Image img)
        {
            // A null image, a zero height or a non-positive target returns the image unchanged,
            // which also avoids division by zero.
            if (img == null || img.Height <= 0 || altura <= 0)
                return img;
            // Width keeps the proportion with integer math: a 400x200 image at height 50 gives
            // 400*50/200 = 100; a 1x1000 image at height 10 gives 0, raised to 1 so the Bitmap can
            // be created.
            int largura = Math.Max(1, img.Width * altura / img.Height);
            // The result is a new Bitmap drawn from img, separate from the stream img was read
            // from.
            Bitmap bmp = new Bitmap(largura, altura);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(img, 0, 0, largura, altura);
            }
            return bmp;
        }

        /// <summary>
        /// Asks for an image file, shows it in pic and stores it in table FOTO under chave.
        /// </summary>
        public static void salvLogo(PictureBox pic, string chave)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Imagens|*.jpg;*.jpeg;*.bmp;*.png;*.gif";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The original file bytes are what is stored; only the displayed copy is scaled. A
                // file that is not a readable image throws in Image.FromStream before gravFoto, so
                // nothing is stored.
                byte[] bytes = File.ReadAllBytes(dlg.FileName);
                using (MemoryStream ms = new MemoryStream(bytes))
                    pic.Image = AjustTamImg(pic.Height, Image.FromStream(ms));
                infoBD.gravFoto(bytes, chave);
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Removes the image stored under chave and clears pic.
        /// </summary>
        public static void delLogo(PictureBox pic, string chave, Button btnDel)
        {
            // No is the default button, so pressing Enter keeps the image.
            if (MessageBox.Show("Deseja mesmo excluir a imagem?", "Exemplo Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            Foto foto = new Foto();
            // Images are looked up through the Cpf field, which here holds the image key.
            foto.Cpf.Value = chave;
            if (foto.setVlrObjChave())
                foto.excluir();
            // The picture is cleared even when no stored record was found.
            pic.Image = null;
            if (btnDel != null)
                btnDel.Enabled = false;
        }

        /// <summary>
        /// SMTP client of the account set on this screen; remet gets the sender address. Null,
        /// with a message, when no account is configured.
        /// </summary>
        public static SmtpClient getClientEmail(ref string remet)
        {
            string host = utils.getCfgExtra("EMAIL_SMTP", -1, "");
            string usuario = utils.getCfgExtra("EMAIL_USUARIO", -1, "");
            // Server and user name are required; the password may be empty.
            if (host.Equals("") || usuario.Equals(""))
            {
                Funcao.msgErroSimpl("A conta de e-mail não foi configurada (Configurações do sistema)!");
                return null;
            }
            string senha = utils.getCfgExtra("EMAIL_SENHA", -1, "");
            if (!senha.Equals(""))
                senha = Funcao.getDecript(senha);
            remet = utils.getCfgExtra("EMAIL_REMET", -1, "");
            // Without an explicit sender, the user name is used as the sender address.
            if (remet.Equals(""))
                remet = usuario;
            // A port that does not parse, such as an empty value, falls back to 587.
            SmtpClient smtp = new SmtpClient(host, Funcoes.StrToIntDef(utils.getCfgExtra("EMAIL_PORTA", -1, "587"), 587));
            smtp.EnableSsl = utils.getCfgExtra("EMAIL_SSL", -1, "1").Equals("1");
            smtp.Credentials = new NetworkCredential(usuario, senha);
            return smtp;
        }

        /// <summary>
        /// Institution whose Cédula C complementary data (DadFixoCedC) is used for the year: the
        /// one chosen in the institution list when the base has several CNPJs, otherwise the
        /// main one. When no data exists for that year it offers to fill it in now.
        /// </summary>
        public static void setDadFixCedC(int anoCal, ref int codInsti)
        {
            // codInsti is reset first, so the caller's value is never used as input.
            codInsti = 0;
            if (frmPrincipal.EhInstiMultCNPJ())
            {
                bool selecTudo = false;
                // When several institutions are chosen, only the first one is used.
                string[] sel = Instituicao.getInstSelec(ref selecTudo, Empresa.CnpjPrinc);
                if (sel != null && sel.Length > 0)
                    codInsti = Funcoes.StrToIntDef(sel[0], 0);
            }
            // Falls back to the institution of the main CNPJ; if none is found, codInsti stays 0
            // and the data is looked up with institution 0.
            if (codInsti == 0)
            {
                Instituicao insti = new Instituicao();
                insti = insti.getInstit(Empresa.CnpjPrinc);
                if (insti != null)
                    codInsti = Funcoes.StrToIntDef(insti.Chave.Value.ToString(), 0);
            }
            DadFixoCedC dados = new DadFixoCedC();
            dados.AnoCalend.Value = anoCal.ToString();
            dados.ChavInsti.Value = codInsti.ToString();
            // Data that already exists is kept without opening the register.
            if (!dados.setVlrObjChave())
                if (MessageBox.Show("Os dados complementares da Cédula C de " + anoCal.ToString() + " não foram preenchidos. Deseja preenchê-los agora?",
                    "Exemplo Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    abrCadDadFixCedC(anoCal, codInsti);
        }

        private static void abrCadDadFixCedC(int anoCal, int codInsti)
        {
            DadFixoCedC dados = new DadFixoCedC();
            dados.AnoCalend.Value = anoCal.ToString();
            dados.ChavInsti.Value = codInsti.ToString();
            // existe decides whether the register opens to change the record or to insert a new
            // one.
            bool existe = dados.setVlrObjChave();
            if (!existe)
            {
                // The key is set again so a new record opens with the year and institution already
                // filled.
                dados.AnoCalend.Value = anoCal.ToString();
                dados.ChavInsti.Value = codInsti.ToString();
            }
            frmCadDadFixCedC frm = new frmCadDadFixCedC();
            frm.Objeto = dados;
            frm.TpAbert = existe ? Tipos.ShowFormCad.tpAlterar : Tipos.ShowFormCad.tpInserir;
            // The register is modal and is disposed once it closes.
            frm.ShowDialog();
            frm.Dispose();
        }
    }
}
