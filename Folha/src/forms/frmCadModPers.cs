/*
 * Maintains personalized Word models (ModelPers records): picks the type, the integration mode,
 * the attached Word file and an optional field filter. The constructor binds the edit controls to
 * modPers fields. Shown then builds the type lookup and attaches the new, locate, before-save,
 * state-change and after-load hooks. Saving runs through antClicSalv, which validates with taOk,
 * draws a new key on insert and writes the record itself. Uploading a file, clearing or changing
 * the filter, and cloning also write straight to the database. altArqWord builds a sample Word
 * file for the current model; both direct editing and cloning use it. FArqByte carries the loaded
 * file bytes from clicNovo and clicLocalizar to antClicSalv.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Componentes.SYRELIN.Bases.Controle;
using System.IO;
using comum;

namespace Folha.forms
{
    /// <summary>
    /// Buttons such as btnNovo, btnSalvar and btnLocalizar, plus BefCcSalv, BtnSalvarClick and
    /// WherCons, come from frmCadastro. This class only hooks into them.
    /// </summary>
    public class frmCadModPers : frmCadastro
    {
        /// <summary>
        /// The one record the form edits. The bound controls read and write its fields, and
        /// btnClone_Click reuses it for the copy by switching its state to insert.
        /// </summary>
        private ModelPers modPers = new ModelPers();
        /// <summary>
        /// Filled in frmCadModPers_Shown with 13 entries and handed to btntpMalaDir as the lookup
        /// list.
        /// </summary>
        private TpMalaDir[] tpMalaDir;
        /// <summary>
        /// File bytes of the current record. clicNovo clears them, clicLocalizar takes them from
        /// the loaded record, and antClicSalv checks them for null or empty.
        /// </summary>
        private byte[] FArqByte = null;

        public frmCadModPers()
        {
            // Must come first, because the lines below reference controls that InitializeComponent
            // creates. Before it runs those fields are null.
            InitializeComponent();
            // Objeto and modPers are the same instance, so the OnAfterLoadControl handler attached
            // in Shown fires for this record.
            this.Objeto = modPers;
            this.ultCpo = edtDescricao;
            this.cpoDescr = edtDescricao;
            utils.setObjSrcRPMControl(modPers, this);

            // The designer leaves every DataField null, and the bindings to modPers fields are set
            // here.
            lblCodigo.DataField = modPers.ChavMod;
            edtCodtpMalaDir.DataField = modPers.TpModel;
            edtDescricao.DataField = modPers.Descr;
            // Both radio buttons are bound to EhSubsDirec. Their VlrChecked values, "1" for
            // Individual and "2" for Mala direta, are what gets stored.
            rbInteg_MalDir.DataField = modPers.EhSubsDirec;
            rbInteg_Indiv.DataField = modPers.EhSubsDirec;
            // edtFiltro is hidden in the designer but bound to ChavFiltr. btnAssocCpConf_Click
            // changes the filter key by writing into its Text.
            edtFiltro.DataField = modPers.ChavFiltr;
        }

        /// <summary>
        /// Passes the candidates 1 to 500 inclusive to infoBD.getSequencial together with the key
        /// field. The result becomes ChavMod on insert.
        /// </summary>
        private int getSequenc()
        {
            int vRet = 0;
            List<int> vSeqList = new List<int>();
            for (int xS = 1; xS <= 500; xS++)
                vSeqList.Add(xS);
            int[] vSeq = new int[vSeqList.Count];
            vSeqList.CopyTo(vSeq);

            // The key field is passed so that getSequencial can pick a value from vSeq for it.
            vRet = infoBD.getSequencial(modPers.ChavMod, vSeq);
            vSeqList.Clear();
            vSeqList = null;
            return vRet;
        }

        /// <summary>
        /// New records default to Mala direta, which taOk rejects for type 13.
        /// </summary>
        private void clicNovo(Object sender, EventArgs e)
        {
            rbInteg_MalDir.Checked = true;
            // Without this, bytes from a previously located record would count as an uploaded
            // file, and antClicSalv would skip the placeholder for the new record.
            FArqByte = null;
            edtCodtpMalaDir.Focus();
        }

        /// <summary>
        /// Keeps the binary loaded with the record. antClicSalv stores a placeholder only when this
        /// is null or empty.
        /// </summary>
        private void clicLocalizar(Object sender, EventArgs e)
        {
            FArqByte = modPers.ModelDc.CodBinario;
            // Unlike localOnStateChange, this also needs a located record before the field list
            // button is enabled.
            btnCposIntegr.Enabled = (rbInteg_Indiv.Checked && !Funcao.chavNula(modPers)); 
        }

        private void antClicSalv(ref bool cancel)
        {
            // taOk(true) shows its own message. Setting cancel stops the base save.
            if (!taOk(true))
            {
                cancel = true;
                return;
            }
            bool vOk = (FArqByte == null);
            // Two steps, so that Length is read only when FArqByte is not null.
            if (!vOk) vOk = FArqByte.Length == 0;
            if (vOk) //se nao subiu o arquivo, cadastra um aleatorio para nao crashar no select ao abrir
            {
                FArqByte = Encoding.Default.GetBytes("123");
                // When FArqByte has content, ModelDc.Value is left alone here.
                modPers.ModelDc.Value = FArqByte; 
            }

            // Only inserts draw a new key; an edit keeps the existing ChavMod.
            if (modPers.State != Tipos.State.dsEdit) modPers.ChavMod.Value = getSequenc();
            // Descr and TpModel are copied from the controls' current text just before the write.
            modPers.Descr.Value = edtDescricao.Text;
            modPers.TpModel.Value = edtCodtpMalaDir.Text;
            infoBD.gravModPers(modPers, false, true);
            // cancel is set on success too. The record has already been written by gravModPers
            // here, and the state is set back to nav by hand.
            cancel = true;
            modPers.State = Tipos.State.dsBrowse;
        }

        private void localOnStateChange()
        {
            // Runs on every state change and follows the Individual radio button only, whether or
            // not a key exists.
            btnCposIntegr.Enabled = rbInteg_Indiv.Checked;

            // The file, field-configuration and clone actions need a saved key and no pending
            // edit, that is, Salvar disabled.
            btnLoadArqu.Enabled = (!Funcao.chavNula(modPers) && !btnSalvar.Enabled);
            // The filter maintenance button follows the file upload button, so both need a saved
            // key and no pending edit.
            btnAssocCpConf.Enabled = btnLoadArqu.Enabled;
            btnAltArqDiret.Enabled = (!Funcao.chavNula(modPers) && !btnSalvar.Enabled);
            btnClone.Enabled = (!Funcao.chavNula(modPers) && !btnSalvar.Enabled);
            // When no document is stored, the direct-edit button stays off even for a saved
            // record.
            if (btnAltArqDiret.Enabled)
                if (modPers.ModelDc.Value.ToString().Equals("")) btnAltArqDiret.Enabled = false;

            // A filter key above zero means configurable fields are associated, and the button
            // turns red. Otherwise it takes the colour of btnAltArqDiret.
            if (Funcoes.StrToInt(modPers.ChavFiltr.Value.ToString()) > 0)
                btnAssocCpConf.ForeColor = Color.Red;
            else
                btnAssocCpConf.ForeColor = btnAltArqDiret.ForeColor;
        }

        private void aoCarrObjeto()
        {
            // Reset on every load, because the next line appends with +=. With extension "docx"
            // the label reads "Formato atual: .docx do Word". With "" it keeps only the prefix.
            lblForma.Text = "Formato atual: ";
            String vExt = ModelPers.getExtensao(modPers);
            if (!vExt.Equals(""))
                lblForma.Text += "." + vExt + " do Word";

            // A non-empty TpModel must be numeric, because Convert.ToInt32 throws FormatException
            // otherwise.
            if (!modPers.TpModel.Value.ToString().Equals(""))
            {
                TpMalaDir vObj = new TpMalaDir();
                vObj.Chave = Convert.ToInt32(modPers.TpModel.Value.ToString());
                // setDesObj fills Nome from Chave, and Nome is shown in the read-only description
                // box.
                vObj.setDesObj();
                edtDesctpMalaDir.Text = vObj.Nome;
                vObj = null;
            }
            else
                edtDesctpMalaDir.Text = "";
        }

        private void frmCadModPers_Shown(object sender, EventArgs e)
        {
            // The lookup offers type keys 1 through 13, one TpMalaDir each, with the description
            // filled by setDesObj.
            tpMalaDir = new TpMalaDir[13];
            // Index xS 0 to 12 gives Chave 1 to 13.
            for (int xS = 0; xS < tpMalaDir.Length; xS++)
            {
                tpMalaDir[xS] = new TpMalaDir();
                tpMalaDir[xS].Chave = xS + 1;
                tpMalaDir[xS].setDesObj();
            }
            btntpMalaDir.ObjConsSimples = new TpMalaDir();
            btntpMalaDir.Objetos = tpMalaDir;
            // The lookup returns column 0 as the code into edtCodtpMalaDir and column 1 as the
            // description into edtDesctpMalaDir.
            btntpMalaDir.IndxCpoCodRet = 0;
            btntpMalaDir.IndxCpoDescRet = 1;
            btntpMalaDir.CpoCodigo = edtCodtpMalaDir;
            btntpMalaDir.CpoDescricao = edtDesctpMalaDir;
            // The handlers are attached here rather than in the constructor. Shown is raised only
            // once per form instance, so they are not attached twice.
            this.btnNovo.Click += new EventHandler(clicNovo);
            this.btnLocalizar.Click += new EventHandler(clicLocalizar);
            this.BefCcSalv += new BefCcSalvEventHandler(antClicSalv);
            modPers.OnStateChange += new SYRELINClassBD.OnStateChangeEventHandler(localOnStateChange);
            this.Objeto.OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrObjeto);

            // Rows with a null SUBST_WORD are set to '2', the VlrChecked value of rbInteg_MalDir,
            // so these models load with Mala direta selected instead of with neither radio button
            // checked.
            modPers.ExecBco.alterBD("update MODEL_PERSO set SUBST_WORD = '2' where SUBST_WORD is null");

            // In this mode the search is limited to type 5 or to keys from 500 up.
            if (frmPrincipal.ehSofDiar()) WherCons = "(TIPO_MODEL = '5' or CHAVE_MODEL >= 500)";
        }

        /// <summary>
        /// Reads the whole file into ModelDc and writes the record at once, without waiting for the
        /// Save button. The (int) cast limits the file to under 2 GB.
        /// </summary>
        private void assArqDoc(String pathArquivo)
        {
            // A missing or locked file makes this constructor throw before anything is read or
            // written, and the exception reaches the calling handler.
            FileStream fs = new FileStream(pathArquivo, FileMode.Open, FileAccess.Read);
            BinaryReader br = new BinaryReader(fs);
            // Reads the whole file in one call. fs.Length bytes are requested, so a 30 000 byte
            // file fills a 30 000 byte array.
            modPers.ModelDc.CodBinario = br.ReadBytes((int)fs.Length);
            br.Close();
            fs.Dispose();
            fs = null;
            // Unlike antClicSalv, this passes true as the second argument of gravModPers.
            infoBD.gravModPers(modPers, true, true);
        }

        private void btnLoadArqu_Click(object sender, EventArgs e)
        {
            // An Individual-only type (13) set to Mala direta stops here, before the file dialog
            // opens.
            if (!taOk(true)) return;

            if (Funcao.chavNula(modPers))
                MessageBox.Show("Localize ou salve o modelo!!!");
            else
            {
                //capturar o arquivo e associar o modelo
                OpenFileDialog opnFrm = new OpenFileDialog();
                // Only .doc, .docx and .rtf files are listed.
                opnFrm.Filter = "Arquivos Word|*.doc;*.docx;*.rtf";
                if (opnFrm.ShowDialog() == DialogResult.OK)
                {
                    assArqDoc(opnFrm.FileName);
                    // Enabled at once, because a document now exists, without waiting for the next
                    // state change.
                    btnAltArqDiret.Enabled = true;
                }
                opnFrm.Dispose();
                opnFrm = null;
            }
        }

        private String get1Servid()
        {
            String vSrv = "";
            // Takes the highest code among rows with SITUA_SERVI '1'. If the active codes are 7
            // and 42, this returns "42".
            DataSet dtsAux = infoBD.ObjConexao.getDataSet("select max(SV.CODIG_SERVI) from SERVI_VINCU SV where SV.SITUA_SERVI = '1'", ref infoBD.Conn);
            // An empty result and a null max both leave the return value as "", because
            // DBNull.ToString() gives "".
            if (dtsAux.Tables[0].Rows.Count > 0)
                if (!dtsAux.Tables[0].Rows[0][0].ToString().Equals(""))
                    vSrv = dtsAux.Tables[0].Rows[0][0].ToString();
            dtsAux.Dispose();
            dtsAux = null;
            return vSrv;
        }

        private bool taOk(bool comMsg)
        {
            bool vOk = true;
            // The pipes make this an exact match against a list of codes: "|13|" contains "|13|"
            // but not "|1|" or "|3|". To add more codes, write them as "|13|14|".
            if ("|13|".Contains("|" + edtCodtpMalaDir.Text + "|"))
                if (!rbInteg_Indiv.Checked)
                {
                    vOk = false;
                    if (comMsg) Funcao.msgErroSimpl("Esse tipo de mala direta tem que ser com substituição de palavras!");
                }
            // An empty type code gives "||", which "|13|" does not contain, so a blank type
            // passes.
            return vOk;
        }

        /// <summary>
        /// Returns the path of the generated Word file. It returns "" when validation fails or when
        /// no model is picked in the list. The sample data uses the code returned by get1Servid.
        /// </summary>
        private string altArqWord(bool soSalvArq)
        {
            // The "" result also tells btnClone_Click that no file was generated.
            if (!taOk(true)) return "";

            String rStr = "";
            String vSrv = get1Servid();
            // If get1Servid returned "", the filter becomes "where SV.CODIG_SERVI = ''".
            String vWhereAux = "where SV.CODIG_SERVI = '" + vSrv + "'";
            // The list dialog is limited to the current model's key. FModelPers stays null if
            // nothing is picked.
            frmListModelPers vForm = new frmListModelPers(vWhereAux, "CHAVE_MODEL = '" + modPers.ChavMod.Value.ToString() + "'", "");
            vForm.ShowDialog();
            if (vForm.FModelPers != null)
            {
                vForm.FModelPers.FAbrEAguar = true;
                // Passes soSalvArq on to the model, so clone and direct edit can act differently
                // while the file is built.
                vForm.FModelPers.SoSalvaArq = soSalvArq;
                // Types 3, 5, 9, 10 and 12 each have their own generator. Every other type uses
                // exibMaladirPadr with the server filter.
                if (vForm.FModelPers.TpModel.Value.ToString().Equals("3"))
                    vForm.FModelPers.gerMalCedC(vWhereAux.Remove(0, 6)); //6 = "where "
                else if (vForm.FModelPers.TpModel.Value.ToString().Equals("5"))
                    vForm.FModelPers.gerArqMalPers(frmPortaria.getCposMalaDPort(), null);
                else if (vForm.FModelPers.TpModel.Value.ToString().Equals("9"))
                {
                    ServiVincul vServidor = new ServiVincul();
                    vServidor = vServidor.getVincul(Funcoes.StrToInt(vSrv), "");
                    Ferias vFerias = new Ferias();
                    // Vacation records are read for the sample server as of the current date taken
                    // from its connection.
                    Ferias[] vFeriasAux = vFerias.getFerias(vServidor, Funcao.getData(vServidor.ExecBco), true, false);
                    if (vFeriasAux != null)
                    {
                        frmFerias vFrmFerias = new frmFerias();
                        // Only the first vacation record found is used for the sample.
                        vFrmFerias.getMalaReqFer(vFeriasAux[0]);
                        vFrmFerias.Dispose();
                    }
                    else
                        Funcao.msgErroSimpl("Não foi encontrado ferias para o servidor código: " + vSrv + "!!!");
                    vFeriasAux = null;
                    vFerias = null;
                    vServidor = null;
                }
                else if (vForm.FModelPers.TpModel.Value.ToString().Equals("10"))
                {
                    // 26 fixed sample strings, including the company name and city, are passed
                    // with the field list from frmFerias.getCposMalaDRecFer.
                    string[] vCps = new string[] { "000001", "NOME DO SERVIDOR", "999.999.999-00", "FUNCAO DO SERVIDOR", "99/99/9999", "99/99/9999", "99/99/9999", "99/99/9999", "1,00", "99/99/9999", "1,00", "1,00", "1,00", "1,00", "1,00", "1,00", "1,00", "1,00", "Um real", "Um real", "Data por extenso", Empresa.Nome, Empresa.Cidade, "UNIDADE DE CONTROLE", "UNIDADE ORÇAMENTÁRIA", "DEPARTAMENTO" };
                    vForm.FModelPers.gerArqMalPers(frmFerias.getCposMalaDRecFer(), vCps);
                } else if (vForm.FModelPers.TpModel.Value.ToString().Equals("12"))
                    vForm.FModelPers.gerMalDirConsCont(Application.StartupPath + @"\MalaDiretaN.xls");
                else
                    vForm.FModelPers.exibMaladirPadr(vWhereAux, null, null, false, false);

                // Set whether or not the file is uploaded afterwards. btnClone_Click relies on
                // this path.
                rStr = vForm.FModelPers.pathArqWord;
                // The upload happens only after the user confirms, and never when soSalvArq is
                // true. The default button is No.
                if (!vForm.FModelPers.pathArqWord.Equals("") && !soSalvArq)
                    if (MessageBox.Show("Confirma as alterações no arquivo de mala direta?", "SYRELIN Soluções",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        assArqDoc(vForm.FModelPers.pathArqWord);
            }
            // FModelPers is read above, before the dialog is disposed.
            vForm.Dispose();
            return rStr;
        }

        private void btnAltArqDiret_Click(object sender, EventArgs e)
        {
            // The returned path is not needed here. Any upload happens inside altArqWord after the
            // user confirms.
            altArqWord(false);
        }

        /// <summary>
        /// tblCpos needs CAMPO and VALOR columns. Both arrays are replaced, hold one entry per row
        /// in row order, and are empty for an empty table.
        /// </summary>
        public static void setCpoExtrasTBL(DataTable tblCpos, ref string[] cpoExt, ref string[] vlrExt)
        {
            // A table with 3 rows gives two arrays of length 3, indexed the same way as the rows.
            cpoExt = new string[tblCpos.Rows.Count];
            vlrExt = new string[tblCpos.Rows.Count];
            for (int x = 0; x < vlrExt.Length; x++)
            {
                cpoExt[x] = tblCpos.Rows[x]["CAMPO"].ToString();
                vlrExt[x] = tblCpos.Rows[x]["VALOR"].ToString();
            }
        }

        /// <summary>
        /// Types other than 5, 10 and 13 send no extra fields, so only the standard query columns
        /// are listed.
        /// </summary>
        private void btnCposIntegr_Click(object sender, EventArgs e)
        {
            String[] vCpoExtra = null;
            String[] VvalrExtr = null;

            // Types 5 and 10 take their extra field names from other forms, with blank values.
            // Type 13 takes names and values from a table.
            if (modPers.TpModel.Value.ToString().Equals("5"))
            {
                vCpoExtra = frmPortaria.getCposMalaDPort();
                VvalrExtr = new string[vCpoExtra.Length];
                for (int x = 0; x < VvalrExtr.Length; x++) VvalrExtr[x] = ""; //é só para exibir os cpos diferentes e os que devem ser alterados automaticamente
            }
            else if (modPers.TpModel.Value.ToString().Equals("10"))
            {
                vCpoExtra = frmFerias.getCposMalaDRecFer();
                VvalrExtr = new string[vCpoExtra.Length];
                for (int x = 0; x < VvalrExtr.Length; x++) VvalrExtr[x] = ""; //é só para exibir os cpos diferentes e os que devem ser alterados automaticamente
            }
            else if (modPers.TpModel.Value.ToString().Equals("13"))
            {
                DataTable vTblCps = frmCadCatAgNociv.getTblCposMalaPPP();
                // Both arrays are replaced through ref and filled row by row.
                setCpoExtrasTBL(vTblCps, ref vCpoExtra, ref VvalrExtr);
                vTblCps.Dispose();
            }

            DataTable vDtbFil = null;
            // Each column of the returned query table becomes one line of the list shown below.
            DataTable vDtbCpos = frmCampConfgAv.getTblConsDir("SV.CODIG_SERVI = '" + get1Servid() + "'", vCpoExtra, VvalrExtr, null, true, -1, ref vDtbFil);
            // getTblConsDir must have filled vDtbFil, since it is disposed without a null check.
            vDtbFil.Dispose();
            DataTable vDtbAux = new DataTable();
            vDtbAux.Columns.Add("CAMPO");
            vDtbAux.Columns.Add("COLOCAR_NO_WORD");

            for (int x = 0; x < vDtbCpos.Columns.Count; x++)
            {
                DataRow vRow = vDtbAux.NewRow();
                vRow["CAMPO"] = vDtbCpos.Columns[x].ColumnName;
                // Each query column becomes a placeholder. For example, column NOMES_SERVI is
                // shown as <NOMES_SERVI>.
                vRow["COLOCAR_NO_WORD"] = "<" + vDtbCpos.Columns[x].ColumnName + ">";
                vDtbAux.Rows.Add(vRow);
            }
            vDtbCpos.Dispose();
            frmConsSimples vForm = new frmConsSimples(new string[] { modPers.ChavMod.Value.ToString() }, this.Name, "");
            // With btnOk hidden and returning no result, the dialog works as a read-only list, and
            // btnConfig takes its place.
            vForm.btnOk.DialogResult = DialogResult.None;
            vForm.btnOk.Visible = false;
            vForm.btnConfig.Visible = true;
            // btnConfig moves into the spot left by the hidden btnOk.
            vForm.btnConfig.Left = vForm.btnOk.Left;
            vForm.listaCons.DataSource = vDtbAux;
            // The column widths are set after DataSource, because the columns exist only once the
            // table is bound.
            vForm.listaCons.Columns["CAMPO"].Width = 170;
            vForm.listaCons.Columns["COLOCAR_NO_WORD"].Width = 200;
            vForm.ShowDialog();
            vForm.Dispose();
            vDtbAux.Dispose();
            vDtbAux = null;
        }

        /// <summary>
        /// These clicks set the button only on user action; localOnStateChange recomputes it on
        /// each state change.
        /// </summary>
        private void rbInteg_MalDir_Click(object sender, EventArgs e)
        {
            btnCposIntegr.Enabled = false;
        }

        private void rbInteg_Indiv_Click(object sender, EventArgs e)
        {
            btnCposIntegr.Enabled = true;
        }

        /// <summary>
        /// Filters titled MOD_&lt;key&gt; belong to a model, for example MOD_12 to key 12. Only
        /// filters whose model still exists, is not the current one, and still points at that
        /// filter are offered. When none exist, a message is shown and the chooser still opens.
        /// </summary>
        private int getChavFilJaConf()
        {
            int vFil = 0;
            // Every filter whose title starts with MOD_ is checked against its owning model below.
            DataSet dtsMod = infoBD.ObjConexao.getDataSet("select CHAVE_FILTRO, TITUL_FILTRO from FILTRO where TITUL_FILTRO like 'MOD_%'", ref infoBD.Conn);
            DataTable dtbFils = new DataTable();
            dtbFils.Columns.Add("FILTRO");
            dtbFils.Columns.Add("MODELO");
            if (dtsMod.Tables[0].Rows.Count == 0)
                Funcao.msgErroSimpl("Nenhuma configuração estabelecida foi encontrada!");
            else
                foreach (DataRow dtrMod in dtsMod.Tables[0].Rows)
                {
                    ModelPers vModPer = new ModelPers();
                    // soNumero keeps the digits of the title, so "MOD_12" gives key 12, and
                    // setVlrObjChave then loads that model.
                    vModPer.ChavMod.Value = Funcao.soNumero(dtrMod["TITUL_FILTRO"].ToString());
                    if (vModPer.setVlrObjChave())
                        if (!vModPer.ChavMod.Value.ToString().Equals(modPers.ChavMod.Value.ToString()))
                            if (vModPer.ChavFiltr.Value.ToString().Equals(dtrMod["CHAVE_FILTRO"].ToString()))
                                dtbFils.Rows.Add(dtrMod["CHAVE_FILTRO"].ToString(), vModPer.Descr.Value.ToString());
                    vModPer = null;
                }
            dtsMod.Dispose();
            dtsMod = null;

            String vDescr = "";
            // vFil becomes the FILTRO key the user picks and is passed through StrToInt.
            vFil = Funcoes.StrToInt(utils.getChaveConsSimples("Selecione o modelo", "FILTRO", "MODELO", dtbFils, ref vDescr));
            dtbFils.Dispose();
            return vFil;
        }

        /// <summary>
        /// vSair ends the handler after options that finish on their own. Option 1 falls through to
        /// edit the current filter, and option 3 clears the association.
        /// </summary>
        private void btnAssocCpConf_Click(object sender, EventArgs e)
        {
            // A blank or non-numeric ChavFiltr counts as 0, that is, no filter.
            int vFil = Funcoes.StrToIntDef(modPers.ChavFiltr.Value.ToString(), 0);
            bool vJuvarTx = false;
            bool vSair = false;

            // With a filter there are four options. Without one there are two: reuse another
            // model's filter, or start a new one.
            if (vFil > 0)
            {
                frmOpcoes4 vForm = new frmOpcoes4();
                vForm.rbOpcao_1.Text = "Alterar os campos que foram selecionados anteriormente";
                vForm.rbOpcao_2.Text = "Utilizar os campos de um modelo já configurado";
                vForm.rbOpcao_3.Text = "Remover essa associação e deixar com campos automáticos";
                vForm.rbOpcao_4.Text = "Exibir os dados de um servidor para conferência";
                // Closing the dialog any other way than OK sets vSair and ends the handler.
                if (vForm.ShowDialog() == DialogResult.OK)
                {
                    if (vForm.rbOpcao_2.Checked)
                    {
                        vSair = true;
                        vFil = getChavFilJaConf();
                        // Because vSair is set, the handler returns before the save at the end.
                        if (vFil > 0) edtFiltro.Text = vFil.ToString();
                    }
                    else if (vForm.rbOpcao_3.Checked)
                        vJuvarTx = true;
                    else if (vForm.rbOpcao_4.Checked)
                    {
                        vSair = true;
                        Servidor vSrv = new Servidor();
                        vSrv.Consultar("SV.SITUA_SERVI = '1'");
                        if (!Funcao.chavNula(vSrv))
                            modPers.exibMaladirPadr("where SV.CODIG_VINCU = '" + vSrv.Matricula.Value.ToString() + "'", null, null, false, true);
                        vSrv = null;
                    }
                }
                else
                    vSair = true;
                vForm.Dispose();
                if (vSair) return;
            }
            else
            {
                // Option 2 keeps vSair false with vFil 0, so the code below creates a new filter.
                vSair = false;
                frmOpcoes vForm = new frmOpcoes();
                vForm.rbOpcao_1.Text = "Utilizar os campos de um modelo já configurado";
                vForm.rbOpcao_2.Text = "Iniciar uma nova configuração para esse modelo";
                if (vForm.ShowDialog() == DialogResult.OK)
                {
                    if (vForm.rbOpcao_1.Checked)
                    {
                        vSair = true;
                        vFil = getChavFilJaConf();
                        if (vFil > 0) edtFiltro.Text = vFil.ToString();
                    }
                }
                else
                    vSair = true;
                vForm.Dispose();
                if (vSair) return;
            }

            #region
            // On arrival either vJuvarTx is set, or vFil is an existing filter to edit (option 1),
            // or vFil is 0 for a new filter.
            if (vJuvarTx)
                edtFiltro.Text = "0";
            else
            {
                Filtro vFilt = new Filtro();
                if (vFil > 0)
                {
                    vFilt.Chave.Value = vFil;
                    // Loads the filter record so that its title can be compared with this model's
                    // key.
                    vFilt.setVlrObjChave();
                    // Only the model named in the filter title may edit its fields. A filter taken
                    // from another model is blocked while that model exists.
                    if (!vFilt.Titul.Value.ToString().Equals("MOD_" + modPers.ChavMod.Value.ToString()))
                    {
                        vSair = true;
                        ModelPers vModPer = new ModelPers();
                        vModPer.ChavMod.Value = Funcao.soNumero(vFilt.Titul.Value.ToString());
                        // If the owning model no longer exists, editing goes ahead here.
                        if (!vModPer.setVlrObjChave()) vSair = false;
                        else Funcao.msgErroSimpl("A alteração dos campos só poderá ser feita no modelo original (" + vModPer.Descr.Value.ToString() + ")");
                        vModPer = null;
                    }
                }
                else
                {
                    // With model key 12 the new filter is titled "MOD_12".
                    vFilt.Titul.Value = "MOD_" + modPers.ChavMod.Value.ToString();
                    // A new filter starts with these four default fields.
                    vFilt.CampFunc.Value = "|SV.CODIG_VINCU|S.NOMES_SERVI|S.CPF_SERVI|SV.CODIG_EMPRE|";
                }

                if (!vSair)
                {
                    DataTable vTblAuxFilt = null;
                    // Opens the field editor on vFilt with base "MODEL_PERSO".
                    frmCampConfgAv.getTblConsDir("MODEL_PERSO", null, null, vFilt, false, -1, ref vTblAuxFilt);
                    vTblAuxFilt.Dispose();
                    // After the editor, Chave holds the saved filter. edtFiltro is updated only
                    // when the key changed.
                    vFil = Funcoes.StrToIntDef(vFilt.Chave.Value.ToString(), 0);
                    if (vFil > 0)
                        if (vFil != Funcoes.StrToIntDef(edtFiltro.Text, 0))
                            edtFiltro.Text = vFilt.Chave.Value.ToString();
                }
                vFilt = null;
            }

            // Saving stores ChavFiltr through edtFiltro's binding, but only when the form has a
            // pending edit.
            if (btnSalvar.Enabled) BtnSalvarClick(null, null); //salvando o cpo de filtro
            #endregion
        }

        private void btnClone_Click(object sender, EventArgs e)
        {
            // Both Word and Excel must be closed before cloning.
            if (frmListModelPers.applAbert("WINWORD"))
            {
                MessageBox.Show("O MS-Word deverá ser fechado antes de prosseguir.", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (frmListModelPers.applAbert("EXCEL"))
            {
                MessageBox.Show("O Excel deverá ser fechado antes de prosseguir.", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // An empty description, including a cancelled prompt, leaves the model untouched.
            String vNovDescr = utils.inputQuery("Informe a descrição da cópia:", "", false);
            if (!vNovDescr.Equals(""))
            {
                // The Word file is generated while ChavMod still holds the source key. soSalvArq
                // true skips the confirmation and the upload inside altArqWord.
                String vpathArqNvo = altArqWord(true);
                // The source key is kept so that it can be compared after the save.
                int vCodMd = Funcoes.StrToInt(modPers.ChavMod.Value.ToString());
                modPers.State = Tipos.State.dsInsert;
                //troca o cod do modelo e a descricao, adiciona ao bd e depois salva o arquivo
                modPers.ChavMod.Value = "";
                edtDescricao.Text = vNovDescr;
                // Runs the same save path as the Salvar button, including the BefCcSalv hook
                // antClicSalv.
                BtnSalvarClick(null, null);
                modPers.setControlObjeto(this);
                // The file is attached only when the save gave a key different from the source
                // model and a file was generated, so the source model's own file is not replaced
                // here.
                if (Funcoes.StrToInt(modPers.ChavMod.Value.ToString()) != vCodMd && !vpathArqNvo.Equals(""))
                    assArqDoc(vpathArqNvo);
            }
        }

        private void btnExbDados_Click(object sender, EventArgs e)
        {
            // Does the same as option 4 of btnAssocCpConf_Click: picks an active server and shows
            // its data with exibMaladirPadr.
            Servidor vSrv = new Servidor();
            vSrv.Consultar("SV.SITUA_SERVI = '1'");
            if (!Funcao.chavNula(vSrv))
                modPers.exibMaladirPadr("where SV.CODIG_VINCU = '" + vSrv.Matricula.Value.ToString() + "'", null, null, false, true);
            vSrv = null;
        }

        /// <summary>
        /// InitializeComponent adds nothing to this container, so it stays null and Dispose skips
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the container when there is one, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and lays out the controls. btnLoadArqu, btnAltArqDiret, btnAssocCpConf and
        /// btnClone start disabled until localOnStateChange enables them. The radio buttons get
        /// VlrChecked "1" and "2". The Shown event is attached here, while the new, locate and save
        /// hooks are attached later in frmCadModPers_Shown.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCadModPers));
            this.lblCodigo = new Componentes.SYRELIN.Bases.Controle.SYRELINLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.edtDescricao = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.label2 = new System.Windows.Forms.Label();
            this.btnLoadArqu = new System.Windows.Forms.Button();
            this.btntpMalaDir = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.edtDesctpMalaDir = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.edtCodtpMalaDir = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnAltArqDiret = new System.Windows.Forms.Button();
            this.grBxTpInteg = new System.Windows.Forms.GroupBox();
            this.btnCposIntegr = new Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons();
            this.rbInteg_Indiv = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.rbInteg_MalDir = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
            this.edtFiltro = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
            this.btnAssocCpConf = new System.Windows.Forms.Button();
            this.btnClone = new System.Windows.Forms.Button();
            this.lblForma = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.grBxTpInteg.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblForma);
            this.panel1.Controls.Add(this.btnClone);
            this.panel1.Controls.Add(this.btnAssocCpConf);
            this.panel1.Controls.Add(this.edtFiltro);
            this.panel1.Controls.Add(this.grBxTpInteg);
            this.panel1.Controls.Add(this.btnAltArqDiret);
            this.panel1.Controls.Add(this.btntpMalaDir);
            this.panel1.Controls.Add(this.edtDesctpMalaDir);
            this.panel1.Controls.Add(this.label37);
            this.panel1.Controls.Add(this.edtCodtpMalaDir);
            this.panel1.Controls.Add(this.btnLoadArqu);
            this.panel1.Controls.Add(this.edtDescricao);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblCodigo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Margin = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(559, 428);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(4, 439);
            this.panel2.Margin = new System.Windows.Forms.Padding(5);
            this.panel2.Size = new System.Drawing.Size(559, 38);
            this.btnNovo.Location = new System.Drawing.Point(4, 5);
            this.btnNovo.Size = new System.Drawing.Size(93, 27);
            this.btnSalvar.Location = new System.Drawing.Point(95, 5);
            this.btnSalvar.Size = new System.Drawing.Size(93, 27);
            this.btnCancelar.Location = new System.Drawing.Point(186, 5);
            this.btnCancelar.Size = new System.Drawing.Size(93, 27);
            this.btnExcluir.Location = new System.Drawing.Point(278, 5);
            this.btnExcluir.Size = new System.Drawing.Size(93, 27);
            this.btnLocalizar.Location = new System.Drawing.Point(369, 5);
            this.btnLocalizar.Size = new System.Drawing.Size(93, 27);
            this.btnFechar.Location = new System.Drawing.Point(460, 5);
            this.btnFechar.Size = new System.Drawing.Size(93, 27);
            // 
            // lblCodigo
            // 
            this.lblCodigo.DataField = null;
            this.lblCodigo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodigo.Location = new System.Drawing.Point(14, 37);
            this.lblCodigo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.ObjSource = null;
            this.lblCodigo.Size = new System.Drawing.Size(129, 20);
            this.lblCodigo.TabIndex = 0;
            this.lblCodigo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(129, 25);
            this.label1.TabIndex = 5;
            this.label1.Text = "Código:";
            // 
            // edtDescricao
            // 
            this.edtDescricao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtDescricao.DataField = null;
            this.edtDescricao.Location = new System.Drawing.Point(10, 192);
            this.edtDescricao.Margin = new System.Windows.Forms.Padding(4);
            this.edtDescricao.Name = "edtDescricao";
            this.edtDescricao.ObjSource = null;
            this.edtDescricao.Size = new System.Drawing.Size(536, 27);
            this.edtDescricao.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 169);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(129, 24);
            this.label2.TabIndex = 7;
            this.label2.Text = "Descrição:";
            // 
            // btnLoadArqu
            // 
            this.btnLoadArqu.Enabled = false;
            this.btnLoadArqu.Location = new System.Drawing.Point(9, 242);
            this.btnLoadArqu.Margin = new System.Windows.Forms.Padding(4);
            this.btnLoadArqu.Name = "btnLoadArqu";
            this.btnLoadArqu.Size = new System.Drawing.Size(537, 27);
            this.btnLoadArqu.TabIndex = 4;
            this.btnLoadArqu.TabStop = false;
            this.btnLoadArqu.Text = "Associar arquivo do Ms-Word ao Modelo Personalizado";
            this.btnLoadArqu.UseVisualStyleBackColor = true;
            this.btnLoadArqu.Click += new System.EventHandler(this.btnLoadArqu_Click);
            // 
            // btntpMalaDir
            // 
            this.btntpMalaDir.CpoCodigo = null;
            this.btntpMalaDir.CpoDescricao = null;
            this.btntpMalaDir.Image = ((System.Drawing.Image)(resources.GetObject("btntpMalaDir.Image")));
            this.btntpMalaDir.IndxCpoCodRet = 0;
            this.btntpMalaDir.IndxCpoDescRet = 0;
            this.btntpMalaDir.Location = new System.Drawing.Point(249, 4);
            this.btntpMalaDir.Margin = new System.Windows.Forms.Padding(4);
            this.btntpMalaDir.Name = "btntpMalaDir";
            this.btntpMalaDir.ObjConsSimples = null;
            this.btntpMalaDir.ObjConsulta = null;
            this.btntpMalaDir.Objetos = null;
            this.btntpMalaDir.Size = new System.Drawing.Size(30, 27);
            this.btntpMalaDir.TabIndex = 105;
            this.btntpMalaDir.TabStop = false;
            this.btntpMalaDir.UseVisualStyleBackColor = true;
            this.btntpMalaDir.WherCons = "";
            // 
            // edtDesctpMalaDir
            // 
            this.edtDesctpMalaDir.Location = new System.Drawing.Point(162, 33);
            this.edtDesctpMalaDir.Margin = new System.Windows.Forms.Padding(4);
            this.edtDesctpMalaDir.Name = "edtDesctpMalaDir";
            this.edtDesctpMalaDir.ReadOnly = true;
            this.edtDesctpMalaDir.Size = new System.Drawing.Size(383, 27);
            this.edtDesctpMalaDir.TabIndex = 1;
            this.edtDesctpMalaDir.TabStop = false;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(118, 10);
            this.label37.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(130, 21);
            this.label37.TabIndex = 104;
            this.label37.Text = "Tipo de modelo:";
            // 
            // edtCodtpMalaDir
            // 
            this.edtCodtpMalaDir.DataField = null;
            this.edtCodtpMalaDir.Location = new System.Drawing.Point(121, 33);
            this.edtCodtpMalaDir.Margin = new System.Windows.Forms.Padding(4);
            this.edtCodtpMalaDir.Name = "edtCodtpMalaDir";
            this.edtCodtpMalaDir.ObjSource = null;
            this.edtCodtpMalaDir.Size = new System.Drawing.Size(41, 27);
            this.edtCodtpMalaDir.TabIndex = 0;
            // 
            // btnAltArqDiret
            // 
            this.btnAltArqDiret.Enabled = false;
            this.btnAltArqDiret.Location = new System.Drawing.Point(9, 289);
            this.btnAltArqDiret.Margin = new System.Windows.Forms.Padding(4);
            this.btnAltArqDiret.Name = "btnAltArqDiret";
            this.btnAltArqDiret.Size = new System.Drawing.Size(537, 27);
            this.btnAltArqDiret.TabIndex = 5;
            this.btnAltArqDiret.TabStop = false;
            this.btnAltArqDiret.Text = "Alterar o modelo associado diretamente no MS-Word";
            this.btnAltArqDiret.UseVisualStyleBackColor = true;
            this.btnAltArqDiret.Click += new System.EventHandler(this.btnAltArqDiret_Click);
            // 
            // grBxTpInteg
            // 
            this.grBxTpInteg.Controls.Add(this.btnCposIntegr);
            this.grBxTpInteg.Controls.Add(this.rbInteg_Indiv);
            this.grBxTpInteg.Controls.Add(this.rbInteg_MalDir);
            this.grBxTpInteg.Location = new System.Drawing.Point(12, 75);
            this.grBxTpInteg.Margin = new System.Windows.Forms.Padding(4);
            this.grBxTpInteg.Name = "grBxTpInteg";
            this.grBxTpInteg.Padding = new System.Windows.Forms.Padding(4);
            this.grBxTpInteg.Size = new System.Drawing.Size(535, 50);
            this.grBxTpInteg.TabIndex = 2;
            this.grBxTpInteg.TabStop = false;
            this.grBxTpInteg.Text = "Tipo de integração do o MS-Word:";
            // 
            // btnCposIntegr
            // 
            this.btnCposIntegr.CpoCodigo = null;
            this.btnCposIntegr.CpoDescricao = null;
            this.btnCposIntegr.Image = ((System.Drawing.Image)(resources.GetObject("btnCposIntegr.Image")));
            this.btnCposIntegr.IndxCpoCodRet = 0;
            this.btnCposIntegr.IndxCpoDescRet = 0;
            this.btnCposIntegr.Location = new System.Drawing.Point(494, 17);
            this.btnCposIntegr.Margin = new System.Windows.Forms.Padding(4);
            this.btnCposIntegr.Name = "btnCposIntegr";
            this.btnCposIntegr.ObjConsSimples = null;
            this.btnCposIntegr.ObjConsulta = null;
            this.btnCposIntegr.Objetos = null;
            this.btnCposIntegr.Size = new System.Drawing.Size(30, 27);
            this.btnCposIntegr.TabIndex = 106;
            this.btnCposIntegr.TabStop = false;
            this.btnCposIntegr.UseVisualStyleBackColor = true;
            this.btnCposIntegr.WherCons = "";
            this.btnCposIntegr.Click += new System.EventHandler(this.btnCposIntegr_Click);
            // 
            // rbInteg_Indiv
            // 
            this.rbInteg_Indiv.AutoSize = true;
            this.rbInteg_Indiv.DataField = null;
            this.rbInteg_Indiv.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbInteg_Indiv.Location = new System.Drawing.Point(111, 21);
            this.rbInteg_Indiv.Margin = new System.Windows.Forms.Padding(4);
            this.rbInteg_Indiv.Name = "rbInteg_Indiv";
            this.rbInteg_Indiv.ObjSource = null;
            this.rbInteg_Indiv.Size = new System.Drawing.Size(381, 21);
            this.rbInteg_Indiv.TabIndex = 1;
            this.rbInteg_Indiv.Text = "Individual com substitição de campos. <NOME>, <CPF>, ";
            this.rbInteg_Indiv.UseVisualStyleBackColor = true;
            this.rbInteg_Indiv.VlrChecked = "1";
            this.rbInteg_Indiv.Click += new System.EventHandler(this.rbInteg_Indiv_Click);
            // 
            // rbInteg_MalDir
            // 
            this.rbInteg_MalDir.AutoSize = true;
            this.rbInteg_MalDir.DataField = null;
            this.rbInteg_MalDir.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbInteg_MalDir.Location = new System.Drawing.Point(8, 21);
            this.rbInteg_MalDir.Margin = new System.Windows.Forms.Padding(4);
            this.rbInteg_MalDir.Name = "rbInteg_MalDir";
            this.rbInteg_MalDir.ObjSource = null;
            this.rbInteg_MalDir.Size = new System.Drawing.Size(93, 21);
            this.rbInteg_MalDir.TabIndex = 0;
            this.rbInteg_MalDir.Text = "Mala direta";
            this.rbInteg_MalDir.UseVisualStyleBackColor = true;
            this.rbInteg_MalDir.VlrChecked = "2";
            this.rbInteg_MalDir.Click += new System.EventHandler(this.rbInteg_MalDir_Click);
            // 
            // edtFiltro
            // 
            this.edtFiltro.DataField = null;
            this.edtFiltro.Location = new System.Drawing.Point(495, 162);
            this.edtFiltro.Margin = new System.Windows.Forms.Padding(4);
            this.edtFiltro.Name = "edtFiltro";
            this.edtFiltro.ObjSource = null;
            this.edtFiltro.Size = new System.Drawing.Size(41, 27);
            this.edtFiltro.TabIndex = 106;
            this.edtFiltro.Visible = false;
            // 
            // btnAssocCpConf
            // 
            this.btnAssocCpConf.Enabled = false;
            this.btnAssocCpConf.Location = new System.Drawing.Point(9, 336);
            this.btnAssocCpConf.Margin = new System.Windows.Forms.Padding(4);
            this.btnAssocCpConf.Name = "btnAssocCpConf";
            this.btnAssocCpConf.Size = new System.Drawing.Size(537, 27);
            this.btnAssocCpConf.TabIndex = 109;
            this.btnAssocCpConf.TabStop = false;
            this.btnAssocCpConf.Text = "Manutenção para campos configuráveis no modelo atual (OPCIONAL)";
            this.btnAssocCpConf.UseVisualStyleBackColor = true;
            this.btnAssocCpConf.Click += new System.EventHandler(this.btnAssocCpConf_Click);
            // 
            // btnClone
            // 
            this.btnClone.Enabled = false;
            this.btnClone.Location = new System.Drawing.Point(9, 388);
            this.btnClone.Margin = new System.Windows.Forms.Padding(4);
            this.btnClone.Name = "btnClone";
            this.btnClone.Size = new System.Drawing.Size(537, 27);
            this.btnClone.TabIndex = 110;
            this.btnClone.TabStop = false;
            this.btnClone.Text = "Fazer uma cópia idêntica do modelo atual com nova descrição";
            this.btnClone.UseVisualStyleBackColor = true;
            this.btnClone.Click += new System.EventHandler(this.btnClone_Click);
            // 
            // lblForma
            // 
            this.lblForma.AutoSize = true;
            this.lblForma.ForeColor = System.Drawing.Color.Blue;
            this.lblForma.Location = new System.Drawing.Point(11, 135);
            this.lblForma.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblForma.Name = "lblForma";
            this.lblForma.Size = new System.Drawing.Size(120, 21);
            this.lblForma.TabIndex = 111;
            this.lblForma.Text = "Formato atual:";
            // 
            // frmCadModPers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(568, 482);
            this.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.Name = "frmCadModPers";
            this.Text = "Cadastro de Modelos Personalizados";
            this.Shown += new System.EventHandler(this.frmCadModPers_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.grBxTpInteg.ResumeLayout(false);
            this.grBxTpInteg.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblCodigo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnLoadArqu;
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtDescricao;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Type lookup button. Its list and target boxes are set in frmCadModPers_Shown.
        /// </summary>
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btntpMalaDir;
        /// <summary>
        /// Read-only type description, filled by the lookup and by aoCarrObjeto.
        /// </summary>
        private System.Windows.Forms.TextBox edtDesctpMalaDir;
        private System.Windows.Forms.Label label37;
        /// <summary>
        /// Type code box. taOk compares its text against the Individual-only codes.
        /// </summary>
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtCodtpMalaDir;
        /// <summary>
        /// Enabled only for a saved record with a stored document and no pending edit.
        /// </summary>
        private System.Windows.Forms.Button btnAltArqDiret;
        private System.Windows.Forms.GroupBox grBxTpInteg;
        /// <summary>
        /// Stores "1" in EhSubsDirec when checked, and enables the field list button on click.
        /// </summary>
        private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbInteg_Indiv;
        /// <summary>
        /// Stores "2" in EhSubsDirec when checked, and disables the field list button on click.
        /// </summary>
        private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton rbInteg_MalDir;
        /// <summary>
        /// A lookup button type, but its Click handler builds and shows its own field list.
        /// </summary>
        private Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons btnCposIntegr;
        /// <summary>
        /// Hidden holder of the filter key, bound to ChavFiltr.
        /// </summary>
        private Componentes.SYRELIN.Bases.Controle.JalvoTix edtFiltro;
        /// <summary>
        /// Its text turns red in localOnStateChange when a filter key above zero is set.
        /// </summary>
        private System.Windows.Forms.Button btnAssocCpConf;
        private System.Windows.Forms.Button btnClone;
        /// <summary>
        /// Rewritten by aoCarrObjeto on each record load.
        /// </summary>
        private System.Windows.Forms.Label lblForma;
    }
}
