/*
 * Shows the change history kept in the ALTER_DIVER and LOG_EXTRA tables in a read-only grid, and
 * lets the user export the grid to an Excel file. The constructor used decides which rows appear.
 * A record object yields the entries keyed by that record's primary-key values. A prepared
 * DataTable is shown as given. A user key leads to a date-range query over every user's entries,
 * or one user's entries when the key is non-empty. Loading starts in the Shown handler; both query
 * paths merge log rows with LOG_EXTRA rows, then turn stored field names, raw values and encrypted
 * user keys into readable text through getVlrSubs and the list builders it uses. conecBDLog opens
 * the separate log database whose connection in infoBD every log query here prefers over the main
 * one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Folha.classes;
using Componentes.SYRELIN.Bases.Controle;
using comum;
using Componentes.SYRELIN.Bases;

namespace Folha.forms
{
    /// <summary>
    /// Dialog built on frmDialogo; it reuses the base panel1, panel2, btnOk and btnFechar and adds
    /// only the grid and the export button.
    /// </summary>
    public class frmLog : frmDialogo
    {
        private DataGridView lista;
        public Button btnExpExcel;
        /// <summary>
        /// Record whose history is shown in record mode. exibLogUser overwrites this field for each
        /// row with the object it resolves, so after that path runs the field no longer holds a
        /// constructor argument.
        /// </summary>
        private SYRELINClassBD objPrinc;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the grid to panel1 and the export button to panel2 of the base dialog. It hooks the
        /// grid's focus colours, the export click and the Shown event that triggers loading. The
        /// export button starts disabled and is enabled only after a load has produced rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.lista = new System.Windows.Forms.DataGridView();
            this.btnExpExcel = new System.Windows.Forms.Button();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lista)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(806, 5);
            this.btnOk.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            // 
            // btnFechar
            // 
            this.btnFechar.Location = new System.Drawing.Point(907, 5);
            this.btnFechar.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnExpExcel);
            this.panel2.Location = new System.Drawing.Point(5, 636);
            this.panel2.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.panel2.Size = new System.Drawing.Size(1010, 38);
            this.panel2.Controls.SetChildIndex(this.btnOk, 0);
            this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
            this.panel2.Controls.SetChildIndex(this.btnExpExcel, 0);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lista);
            this.panel1.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.panel1.Size = new System.Drawing.Size(1010, 624);
            // 
            // lista
            // 
            this.lista.AllowUserToAddRows = false;
            this.lista.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lista.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lista.Location = new System.Drawing.Point(7, 10);
            this.lista.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lista.MultiSelect = false;
            this.lista.Name = "lista";
            this.lista.ReadOnly = true;
            this.lista.RowHeadersWidth = 25;
            this.lista.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.lista.Size = new System.Drawing.Size(992, 605);
            this.lista.TabIndex = 8;
            this.lista.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.lista_CellEnter);
            this.lista.Enter += new System.EventHandler(this.ListaEnter);
            this.lista.Leave += new System.EventHandler(this.ListaLeave);
            // 
            // btnExpExcel
            // 
            this.btnExpExcel.Enabled = false;
            this.btnExpExcel.Location = new System.Drawing.Point(6, 4);
            this.btnExpExcel.Margin = new System.Windows.Forms.Padding(4);
            this.btnExpExcel.Name = "btnExpExcel";
            this.btnExpExcel.Size = new System.Drawing.Size(121, 28);
            this.btnExpExcel.TabIndex = 11;
            this.btnExpExcel.Text = "&Exp. p/ Excel";
            this.btnExpExcel.UseVisualStyleBackColor = true;
            this.btnExpExcel.Click += new System.EventHandler(this.btnExpExcel_Click);
            // 
            // frmLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 679);
            this.Margin = new System.Windows.Forms.Padding(7, 7, 7, 7);
            this.MaximizeBox = true;
            this.Name = "frmLog";
            this.Text = "Exemplo Sistemas - LOG do Sistema";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.FrmLogShown);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lista)).EndInit();
            this.ResumeLayout(false);

        }

        #region Declarações
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// External log table for table mode. When non-null, the Shown handler displays it instead
        /// of querying, so it must already contain DATA_NUMERO, HORA_NUMERO, CODIG_LOGEX,
        /// DATA_ALTER, HORA_ALTER, CAMPO_ALTER, VLANT_ALTER, DESCR_USUAR and DESCR_ADM, because the
        /// grid setup indexes those columns by name.
        /// </summary>
        private DataTable FTblComLog = null;
        /// <summary>
        /// User key for the per-user mode; the default empty value makes exibLogUser list every
        /// user's changes.
        /// </summary>
        private string FChavUser = "";
        #endregion

        #region frmLog
        public frmLog(SYRELINClassBD objPrinc)
        {
            this.objPrinc = objPrinc;
            InitializeComponent();
        }

        public frmLog(DataTable tblLogExt)
        {
            FTblComLog = tblLogExt;
            InitializeComponent();
        }

        /// <summary>
        /// Leaves objPrinc and FTblComLog null, and that combination is what sends FrmLogShown to
        /// exibLogUser.
        /// </summary>
        public frmLog(string chavUser)
        {
            FChavUser = chavUser;
            InitializeComponent();
        }
        #endregion

        #region Combobox
        /// <summary>
        /// Labels for EVEN_FIXO.ATIVO_EVENT codes, used by getVlrSubs through assocVlrTp_3. Keys
        /// run 1 to 3 in list order, so a stored "3" shows the third label.
        /// </summary>
        public static IList<ConsDivers> getSitEvtFx()
        {
            IList<ConsDivers> consSimpAux = new List<ConsDivers>();
            ConsDivers consAux = new ConsDivers();
            consAux.Chave = 1;
            consAux.Nome = "Sim";
            consSimpAux.Add(consAux);
            consAux = null;

            consAux = new ConsDivers();
            consAux.Chave = 2;
            consAux.Nome = "Não";
            consSimpAux.Add(consAux);
            consAux = null;

            consAux = new ConsDivers();
            consAux.Chave = 3;
            consAux.Nome = "Retornar apenas manualmente";
            consSimpAux.Add(consAux);
            consAux = null;

            return consSimpAux;
        }
        
        /// <summary>
        /// Builds the labels for SERVI_VINCU.SITUA_SERVI by creating a frmServiVincul only to read
        /// the radio buttons in its gBSituacao box. Each button's VlrChecked text, converted by
        /// Funcoes.StrToInt, becomes the key and its Text becomes the label, in the order of the
        /// Controls collection.
        /// </summary>
        public static IList<ConsDivers> getSitServVinc()
        {
            ConsDivers consAux;
            IList<ConsDivers> consSimpAux = new List<ConsDivers>();
            frmServiVincul objPsq;
            bool ehDemit = false;

            objPsq = new frmServiVincul(null, 0, DateTime.MinValue, 0);

            for (int i = 0; i < objPsq.gBSituacao.Controls.Count; i++)
            {
                // Other control types in the box are skipped by comparing the full type name
                // string with the radio button class, so labels and other controls never produce
                // entries.
                if (objPsq.gBSituacao.Controls[i].GetType().ToString().Equals("Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton"))
                {
                    consAux = new ConsDivers();
                    consAux.Chave = Funcoes.StrToInt(((SYRELINRadioButton)objPsq.gBSituacao.Controls[i]).VlrChecked);
                    // Records whether any button already supplies key 2, so the fallback entry
                    // below is added only when it is missing.
                    if (consAux.Chave == 2)
                        ehDemit = true;

                    consAux.Nome = ((SYRELINRadioButton)objPsq.gBSituacao.Controls[i]).Text;
                    consSimpAux.Add(consAux);
                    consAux = null;
                }
            }

            // Key 2 is always present in the result. If no button carries that value, a "Demitido"
            // entry is appended, so stored 2 values still resolve to a label instead of the
            // invalid-fill text.
            if (!ehDemit)
            {
                consAux = new ConsDivers();
                consAux.Chave = 2;
                consAux.Nome = "Demitido";
                consSimpAux.Add(consAux);
                consAux = null;
            }

            // The temporary form is used only to read its buttons and is disposed before
            // returning.
            objPsq.Dispose(); objPsq = null;
            consAux = null;

            return consSimpAux;
        }

        /// <summary>
        /// Same extraction as getSitServVinc, here over the gbTpPrev box for TPPRE_VINCU codes,
        /// with no fallback entry added.
        /// </summary>
        public static IList<ConsDivers> getTpPrevServVinc()
        {
            ConsDivers consAux;
            IList<ConsDivers> consSimpAux = new List<ConsDivers>();
            frmServiVincul objPsq;

            objPsq = new frmServiVincul(null, 0, DateTime.MinValue, 0);

            for (int i = 0; i < objPsq.gbTpPrev.Controls.Count; i++)
            {
                if (objPsq.gbTpPrev.Controls[i].GetType().ToString().Equals("Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton"))
                {
                    consAux = new ConsDivers();
                    consAux.Chave = Funcoes.StrToInt(((SYRELINRadioButton)objPsq.gbTpPrev.Controls[i]).VlrChecked);
                    consAux.Nome = ((SYRELINRadioButton)objPsq.gbTpPrev.Controls[i]).Text;
                    consSimpAux.Add(consAux);
                    consAux = null;
                }
            }

            objPsq.Dispose(); objPsq = null;
            consAux = null;

            return consSimpAux;
        }

        /// <summary>
        /// Same radio-button extraction over frmServi's gb_TipDefic box, for SERVIDOR.DEFIC_SERVI;
        /// the form is created with empty arguments only so its buttons can be read.
        /// </summary>
        public static IList<ConsDivers> getTipDefic()
        {
            ConsDivers consAux;
            IList<ConsDivers> consSimpAux = new List<ConsDivers>();
            frmServi objPsq;

            objPsq = new frmServi("", 0, "");

            for (int i = 0; i < objPsq.gb_TipDefic.Controls.Count; i++)
            {
                if (objPsq.gb_TipDefic.Controls[i].GetType().ToString().Equals("Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton"))
                {
                    consAux = new ConsDivers();
                    consAux.Chave = Funcoes.StrToInt(((SYRELINRadioButton)objPsq.gb_TipDefic.Controls[i]).VlrChecked);
                    consAux.Nome = ((SYRELINRadioButton)objPsq.gb_TipDefic.Controls[i]).Text;
                    consSimpAux.Add(consAux);
                    consAux = null;
                }
            }

            objPsq.Dispose(); objPsq = null;
            consAux = null;

            return consSimpAux;
        }

        /// <summary>
        /// Fixed labels for SERVIDOR.SEXO_SERVI: key 1 and key 2 in that order.
        /// </summary>
        public static IList<ConsDivers> getSexo()
        {
            ConsDivers consAux;
            IList<ConsDivers> consSimpAux = new List<ConsDivers>();

            consAux = new ConsDivers();
            consAux.Chave = 1;
            consAux.Nome = "Masculino";
            consSimpAux.Add(consAux);

            consAux = new ConsDivers();
            consAux.Chave = 2;
            consAux.Nome = "Feminino";
            consSimpAux.Add(consAux);
            consAux = null;

            return consSimpAux;
        }

        /// <summary>
        /// Fixed labels for SERVI_VINCU.PROFE_CDSD codes 1 to 3.
        /// </summary>
        public static IList<ConsDivers> getProfCDSD()
        {
            ConsDivers consAux;
            IList<ConsDivers> consSimpAux = new List<ConsDivers>();

            consAux = new ConsDivers();
            consAux.Chave = 1;
            consAux.Nome = "CD";
            consSimpAux.Add(consAux);

            consAux = new ConsDivers();
            consAux.Chave = 2;
            consAux.Nome = "SD";
            consSimpAux.Add(consAux);

            consAux = new ConsDivers();
            consAux.Chave = 3;
            consAux.Nome = "MC";
            consSimpAux.Add(consAux);
            consAux = null;

            return consSimpAux;
        }

        /// <summary>
        /// Builds one entry per row of tblCDados, keyed by CODIG_CONTA. The label is OBSER_CONTA
        /// when that column exists and is not blank. Otherwise it is composed from DESCR_UNGES,
        /// AGENC_CONTA and CONTA_CONTA: unit X, agency 12 and account 345 give "X AG. 12 CONTA 345
        /// ", with a trailing space because the blank observation is still appended.
        /// </summary>
        public static IList<ConsDivers> getContasUG(DataTable tblCDados)
        {
            ConsDivers consAux = null;
            IList<ConsDivers> consSimpAux = new List<ConsDivers>();

            foreach (DataRow linha in tblCDados.Rows)
            {
                consAux = new ConsDivers();
                consAux.Chave = Funcoes.StrToInt(linha["CODIG_CONTA"].ToString());
                // columExist guards tables that lack OBSER_CONTA. The same flag is reused in the
                // composed label, so a missing column is never indexed.
                bool temObser = Funcoes.columExist(linha, "OBSER_CONTA");
                if (temObser)
                    if (!linha["OBSER_CONTA"].ToString().Equals(""))
                        consAux.Nome = linha["OBSER_CONTA"].ToString();

                if (consAux.Nome.Equals(""))
                    consAux.Nome = linha["DESCR_UNGES"].ToString() + " AG. " + linha["AGENC_CONTA"].ToString() + " CONTA " + linha["CONTA_CONTA"].ToString() + " " + (temObser ? linha["OBSER_CONTA"].ToString() : "");

                consSimpAux.Add(consAux);
            }
            consAux = null;

            return consSimpAux;
        }

        /// <summary>
        /// Fixed labels for DEPENDENTE.PAREN_DEPEN codes 1 to 3.
        /// </summary>
        public static IList<ConsDivers> getParentesco()
        {
            ConsDivers consAux;
            IList<ConsDivers> consSimpAux = new List<ConsDivers>();

            consAux = new ConsDivers();
            consAux.Chave = 1;
            consAux.Nome = "Filho(a)";
            consSimpAux.Add(consAux);

            consAux = new ConsDivers();
            consAux.Chave = 2;
            consAux.Nome = "Esposo(a)";
            consSimpAux.Add(consAux);

            consAux = new ConsDivers();
            consAux.Chave = 3;
            consAux.Nome = "Outros";
            consSimpAux.Add(consAux);
            consAux = null;

            return consSimpAux;
        }

        /// <summary>
        /// Fixed list with keys 1 to 9 in the order listed.
        /// </summary>
        public static IList<ConsDivers> getSegSiope()
        {
            ConsDivers consAux;
            IList<ConsDivers> consSimpAux = new List<ConsDivers>();

            consAux = new ConsDivers();
            consAux.Chave = 1;
            consAux.Nome = "Creche";
            consSimpAux.Add(consAux);

            consAux = new ConsDivers();
            consAux.Chave = 2;
            consAux.Nome = "Pre-escola";
            consSimpAux.Add(consAux);

            consAux = new ConsDivers();
            consAux.Chave = 3;
            consAux.Nome = "Fundamental 1";
            consSimpAux.Add(consAux);

            consAux = new ConsDivers();
            consAux.Chave = 4;
            consAux.Nome = "Fundamental 2";
            consSimpAux.Add(consAux);

            consAux = new ConsDivers();
            consAux.Chave = 5;
            consAux.Nome = "Medio";
            consSimpAux.Add(consAux);

            consAux = new ConsDivers();
            consAux.Chave = 6;
            consAux.Nome = "Profissional";
            consSimpAux.Add(consAux);

            consAux = new ConsDivers();
            consAux.Chave = 7;
            consAux.Nome = "Administrativo";
            consSimpAux.Add(consAux);

            consAux = new ConsDivers();
            consAux.Chave = 8;
            consAux.Nome = "EJA";
            consSimpAux.Add(consAux);

            consAux = new ConsDivers();
            consAux.Chave = 9;
            consAux.Nome = "Especial";
            consSimpAux.Add(consAux);
            consAux = null;

            return consSimpAux;
        }

        /// <summary>
        /// Keys 1 and 2 match the codes getVlrSubs derives from the stored letter of
        /// TIPO_EVENTO.TIPO_TIPEV.
        /// </summary>
        public static IList<ConsDivers> getTipoEvento()
        {
            ConsDivers consAux;
            IList<ConsDivers> consSimpAux = new List<ConsDivers>();

            consAux = new ConsDivers();
            consAux.Chave = 1;
            consAux.Nome = "V - Vantagem";
            consSimpAux.Add(consAux);

            consAux = new ConsDivers();
            consAux.Chave = 2;
            consAux.Nome = "D - Desconto";
            consSimpAux.Add(consAux);
            consAux = null;

            return consSimpAux;
        }

        /// <summary>
        /// Radio-button extraction over frmServiVincuEX's gbNivEstag box, for
        /// SERVI_VINCU_EX.ESTAG_NIVEL. The button is cast once into rdbAux and both key and label
        /// are read from it.
        /// </summary>
        public static IList<ConsDivers> getNivEstag()
        {
            ConsDivers consAux;
            IList<ConsDivers> consSimpAux = new List<ConsDivers>();
            SYRELINRadioButton rdbAux;
            frmServiVincuEX objPsq;

            objPsq = new frmServiVincuEX("", "");
            for (int i = 0; i < objPsq.gbNivEstag.Controls.Count; i++)
            {
                if (objPsq.gbNivEstag.Controls[i].GetType().ToString().Equals("Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton"))
                {
                    consAux = new ConsDivers();
                    rdbAux = (SYRELINRadioButton)objPsq.gbNivEstag.Controls[i];
                    consAux.Chave = Funcoes.StrToInt(rdbAux.VlrChecked);
                    consAux.Nome = rdbAux.Text;
                    consSimpAux.Add(consAux);
                    consAux = null;
                }
            }
            objPsq.Dispose(); objPsq = null;
            rdbAux = null;
            consAux = null;

            return consSimpAux;
        }

        #endregion

        #region Métodos
        /// <summary>
        /// Fallback text for a stored code that has no label. Blank or whitespace-only input yields
        /// an empty string, so missing values stay empty; any other text yields "PREENCHIMENTO
        /// INCORRETO". vlrGrav must not be null, because Trim is called on it.
        /// </summary>
        public static string getTxtInvalid(string vlrGrav)
        {
            if (vlrGrav.Trim().Equals(""))
                return "";
            else
                return "PREENCHIMENTO INCORRETO";
        }

        /// <summary>
        /// Translates a stored code into its label by a linear search; the first entry whose Chave,
        /// printed as text, equals vlrGrav wins. The comparison is textual, so "02" or " 2" do not
        /// match key 2 and fall back to getTxtInvalid. For example, "" gives "", and "7" against
        /// keys 1 to 3 gives the invalid-fill text.
        /// </summary>
        public static string assocVlrTp_3(IList<ConsDivers> consSimpAux, string vlrGrav)
        {
            string vlrAux;

            vlrAux = getTxtInvalid(vlrGrav);
            for (int j = 0; j < consSimpAux.Count; j++)
                if (consSimpAux[j].Chave.ToString().Equals(vlrGrav))
                {
                    vlrAux = consSimpAux[j].Nome;
                    break;
                }

            return vlrAux;
        }

        /// <summary>
        /// Turns a value stored in the change log into display text, chosen by table name and field
        /// name. tpCpo reports how the value was treated: "0" unchanged, "1" yes/no flag, "2"
        /// looked up through a ConsSimples object, "3" looked up in a ConsDivers list, "4" inverted
        /// yes/no flag. Most branches only set a flag or consCmb, and those are resolved after the
        /// if chain. Unknown table and field pairs keep the raw value, apart from the final date
        /// step.
        /// </summary>
        public static string getVlrSubs(string nomTbl, string nomCpo, string vlrGrav, ref string tpCpo)
        {
            string vlrAux = vlrGrav;
            // The kind defaults to "0". List-based branches set "3" at once; the others get "1",
            // "4" or "2" in the resolution step after the chain.
            tpCpo = "0";
            // tp1 marks ordinary Sim/Não flags and tp4 marks the inverted flag. Both are only
            // decided here and acted on after the branch chain.
            bool tp1 = false;
            bool tp4 = false;
            // Set only by branches whose labels come from a ConsSimples subclass; the lookup
            // itself happens after the chain through setDesObj.
            ConsSimples consCmb = null;

            int vlrChav = 0;

            if (nomTbl.Equals("RESUMO_FOLHA") && nomCpo.Equals("PENDE_SERVI"))
                tp1 = true;
            else if (nomTbl.Equals("FERIAS"))
            {
                if (nomCpo.Equals("BXFOL_FERIA"))
                    tp1 = true;
                else if (nomCpo.Equals("PERIO_ATIVO"))
                    tp4 = true;
            }
            else if (nomTbl.Equals("SERVI_VINCU"))
            {
                // An empty VINCU_PRINC is treated as "1", so together with the flag branch below
                // it displays as "Sim" instead of staying blank.
                if (nomCpo.Equals("VINCU_PRINC") && vlrGrav.Equals(""))
                    vlrGrav = "1";

                if (nomCpo.Equals("HORIS_SERVI") || nomCpo.Equals("FERIA_MANUA") || nomCpo.Equals("APLIC_SAFAM") ||
                    nomCpo.Equals("APLIC_TRIEN") || nomCpo.Equals("APLIC_QUINQ") || nomCpo.Equals("VINCU_PRINC"))
                    tp1 = true;
                else if (nomCpo.Equals("SITUA_SERVI"))
                {
                    tpCpo = "3";
                    IList<ConsDivers> consSimpAux = getSitServVinc();
                    vlrAux = assocVlrTp_3(consSimpAux, vlrGrav);
                    consSimpAux = null;
                }
                else if (nomCpo.Equals("TPPRE_VINCU"))
                {
                    tpCpo = "3";
                    IList<ConsDivers> consSimpAux = getTpPrevServVinc();
                    vlrAux = assocVlrTp_3(consSimpAux, vlrGrav);
                    consSimpAux = null;
                }
                else if (nomCpo.Equals("PROFE_CDSD"))
                {
                    tpCpo = "3";
                    IList<ConsDivers> consSimpAux = getProfCDSD();
                    vlrAux = assocVlrTp_3(consSimpAux, vlrGrav);
                    consSimpAux = null;
                }
            }
            else if (nomTbl.Equals("SERVIDOR"))
            {
                if (nomCpo.Equals("BLOQU_SERVI"))
                    tp1 = true;
                else if (nomCpo.Equals("SEXO_SERVI"))
                {
                    tpCpo = "3";
                    IList<ConsDivers> consSimpAux = getSexo();
                    vlrAux = assocVlrTp_3(consSimpAux, vlrGrav);
                    consSimpAux = null;
                }
                else if (nomCpo.Equals("NACIO_SERVI"))
                {
                    // TryParse leaves vlrChav at 0 when the stored text is not an integer. The
                    // lookup then runs with key 0, and if that gives no name, the getTxtInvalid
                    // fallback decides the output.
                    Int32.TryParse(vlrGrav, out vlrChav);
                    consCmb = new Nacionalid();
                    consCmb.Chave = vlrChav;
                }
                else if (nomCpo.Equals("CIVIL_SERVI"))
                {
                    Int32.TryParse(vlrGrav, out vlrChav);
                    consCmb = new EstadCivil();
                    consCmb.Chave = vlrChav;
                }
                else if (nomCpo.Equals("DEFIC_SERVI"))
                {
                    tpCpo = "3";
                    IList<ConsDivers> consSimpAux = getTipDefic();
                    vlrAux = assocVlrTp_3(consSimpAux, vlrGrav);
                    consSimpAux = null;
                }
                else if (nomCpo.Equals("RACOR_SERVI"))
                {
                    Int32.TryParse(vlrGrav, out vlrChav);
                    consCmb = new RacaDir();
                    consCmb.Chave = vlrChav;
                }
                else if (nomCpo.Equals("GRINS_SERVI"))
                {
                    Int32.TryParse(vlrGrav, out vlrChav);
                    consCmb = new InstrucaoDir();
                    consCmb.Chave = vlrChav;
                }
                else if (nomCpo.Equals("VINCU_SERVI"))
                {
                    Int32.TryParse(vlrGrav, out vlrChav);
                    consCmb = new VinculRais();
                    consCmb.Chave = vlrChav;
                }
                else if (nomCpo.Equals("SANGU_SERVI"))
                {
                    // Blood type is looked up only for a positive integer. Zero, blank or
                    // non-numeric values skip consCmb and are returned raw with tpCpo "0".
                    if (Funcoes.StrToIntDef(vlrGrav, 0) > 0)
                    {
                        Int32.TryParse(vlrGrav, out vlrChav);
                        consCmb = new Tip_Sangue();
                        consCmb.Chave = vlrChav;
                    }
                }
            }
            else if (nomTbl.Equals("TIPO_EVENTO"))
            {
                if (nomCpo.Equals("APLIC_PREVI") || nomCpo.Equals("APLIC_IPMA") || nomCpo.Equals("APLIC_IRRF") ||
                    nomCpo.Equals("CALCU_DECIM") || nomCpo.Equals("CALCU_FERIA") || nomCpo.Equals("CALCU_RAIS") ||
                    nomCpo.Equals("EXIBE_REFER") || nomCpo.Equals("MARGE_EVENT"))
                    tp1 = true;
                else if (nomCpo.Equals("TIPO_TIPEV"))
                {
                    tpCpo = "3";
                    IList<ConsDivers> consSimpAux = getTipoEvento();
                    // Event types are stored as letters. "V" becomes key 1 and every other value,
                    // blank included, becomes key 2, so an unexpected letter displays as "D -
                    // Desconto".
                    if (vlrGrav.Equals("V"))
                        vlrGrav = "1";
                    else
                        vlrGrav = "2";

                    vlrAux = assocVlrTp_3(consSimpAux, vlrGrav);
                    consSimpAux = null;
                }
            }
            else if (nomTbl.Equals("AFAST_MATERNIDADE"))
            {
                if (nomCpo.Equals("TIPOS_AFAST"))
                {
                    Int32.TryParse(vlrGrav, out vlrChav);
                    consCmb = new TipoAfastam2();
                    consCmb.Chave = vlrChav;
                }
            }
            else if (nomTbl.Equals("SECRETARIA"))
            {
                if (nomCpo.Equals("FUNDE_SECRE") || nomCpo.Equals("SITUA_SECRE"))
                    tp1 = true;
                else if (nomCpo.Equals("SIOPE_SECRE"))
                {
                    Int32.TryParse(vlrGrav, out vlrChav);
                    consCmb = new CatSIOP();
                    consCmb.Chave = vlrChav;
                }
            }
            else if (nomTbl.Equals("SECAO"))
            {
                if (nomCpo.Equals("SITUA_SECAO"))
                    tp1 = true;
            }
            else if (nomTbl.Equals("CARGO"))
            {
                if (nomCpo.Equals("PROGR_AUTOM") || nomCpo.Equals("ATIVO_CARGO"))
                    tp1 = true;
            }
            else if (nomTbl.Equals("DEPENDENTE"))
            {
                if (nomCpo.Equals("PAREN_DEPEN"))
                {
                    tpCpo = "3";
                    IList<ConsDivers> consSimpAux = getParentesco();
                    vlrAux = assocVlrTp_3(consSimpAux, vlrGrav);
                    consSimpAux = null;
                }
            }
            else if (nomTbl.Equals("EVEN_FIXO"))
            {
                if (nomCpo.Equals("ADD_FERIA") || nomCpo.Equals("ADD_RESCI") || nomCpo.Equals("ADD_DECIM"))
                    tp1 = true;
                else if (nomCpo.Equals("ATIVO_EVENT"))
                {
                    tpCpo = "3";
                    IList<ConsDivers> consSimpAux = getSitEvtFx();
                    vlrAux = assocVlrTp_3(consSimpAux, vlrGrav);
                    consSimpAux = null;
                }
            }
            else if (nomTbl.Equals("SERVI_VINCU_EX"))
            {
                // Pipes on both sides make Contains a whole-name test, so a field whose name is
                // only a fragment of ESTAG_OBRIG does not match.
                if ("|ESTAG_OBRIG|".Contains("|" + nomCpo + "|"))
                    tp1 = true;
                else if ("|ESTAG_NIVEL|".Contains("|" + nomCpo + "|"))
                {
                    tpCpo = "3";
                    IList<ConsDivers> consSimpAux = getNivEstag();
                    vlrAux = assocVlrTp_3(consSimpAux, vlrGrav);
                    consSimpAux = null;
                }
                else if (nomCpo.Equals("QUAL1_SIOPE") || nomCpo.Equals("QUAL2_SIOPE") || nomCpo.Equals("QUAL3_SIOPE") ||
                         nomCpo.Equals("QUAL4_SIOPE") || nomCpo.Equals("QUAL5_SIOPE") || nomCpo.Equals("QUAL6_SIOPE") ||
                         nomCpo.Equals("QUAL7_SIOPE"))
                {
                    // Any value other than "S", blank included, displays as "N"; an "S" is kept as
                    // stored.
                    if (!vlrGrav.Equals("S"))
                        vlrAux = "N";
                }
                else if (nomCpo.Equals("TPCAT_SIOPE") && !vlrGrav.Equals(""))
                {
                    // Only codes 1 and 2 get a category label; other non-empty codes are returned
                    // as stored.
                    if(vlrGrav.Equals("1"))
                        vlrAux = "PROFISSIONAIS DO MAGISTERIO";
                    else if(vlrGrav.Equals("2"))
                        vlrAux = "OUTROS PROFISSIONAIS";
                }
                else if (nomCpo.Equals("CATPRO_SIOPE") && !vlrGrav.Equals(""))
                {
                    // The label keeps the code in front: code 5 whose description is X becomes "5
                    // - X". The description is whatever setDesObj fills in for the key that
                    // StrToInt produced.
                    CatSIOPEspec consAux = new CatSIOPEspec();
                    consAux.Chave = Funcoes.StrToInt(vlrGrav);
                    consAux.setDesObj();
                    vlrAux = vlrGrav + " - " + consAux.Nome;
                    consAux = null;
                }
            }

            // Flag resolution: "1" shows as "Sim", "2" as "Não", and any other value, blank
            // included, is left as stored.
            if (tp1)
            {
                if (vlrGrav.Equals("1"))
                    vlrAux = "Sim";
                else if (vlrGrav.Equals("2"))
                    vlrAux = "Não";

                tpCpo = "1";
            }
            else if (tp4)
            {
                // Inverted flag for FERIAS.PERIO_ATIVO: "1" or blank shows as "Não", "2" shows as
                // "Sim", and anything else stays raw.
                if (vlrGrav.Equals("1") || vlrGrav.Trim().Equals(""))
                    vlrAux = "Não";
                else if (vlrGrav.Equals("2"))
                    vlrAux = "Sim";

                tpCpo = "4";
            }
            else if (consCmb != null)
            {
                // setDesObj fills Nome from the key set in the branch. A blank name means the key
                // has no description, and getTxtInvalid then chooses between empty output and the
                // invalid-fill text.
                consCmb.setDesObj();
                
                if (!consCmb.Nome.Trim().Equals(""))
                {
                    vlrAux = consCmb.Nome;
                    // Only VINCU_SERVI keeps the numeric code in front: key 10 with name X gives
                    // "10 - X".
                    if (nomCpo.Equals("VINCU_SERVI"))
                        vlrAux = consCmb.Chave.ToString() + " - " + vlrAux;
                }
                else
                    vlrAux = getTxtInvalid(vlrGrav);

                consCmb = null;
                tpCpo = "2";
            }

            // Any result that Funcao.valData accepts as a date goes through Funcoes.getDatSemHor,
            // whichever branch produced it, raw values included. Fields whose name contains OBSE
            // keep their text as it is.
            if (Funcao.valData(vlrAux) && !nomCpo.Contains("OBSE"))
                vlrAux = Funcoes.getDatSemHor(vlrAux);

            return vlrAux;
        }
        #endregion

        #region Eventos

        #region Form
        /// <summary>
        /// Loads the grid when the form first appears. With neither a record nor a table it hands
        /// over to exibLogUser. With a table it only sorts and shows it. With a record it queries
        /// that record's log, merges in LOG_EXTRA rows, translates each row and sorts the result
        /// newest first. Both local paths close the utils.inicParada wait indicator with
        /// utils.finalParada at the end.
        /// </summary>
        private void FrmLogShown(object sender, System.EventArgs e)
        {
            int i;
            string comandoSQL;
            string logAux = "";
            bool exib;
            SYRELINField cpoAux;
            DataSet dstLog;
            string campAux;

            // Makes the dialog resizable and sets its height at runtime, after the layout from
            // InitializeComponent has been applied.
            FormBorderStyle = FormBorderStyle.Sizable;
            Height = 533;

            // Per-user mode: there is no record and no table, so the date-range view takes over
            // and this handler does nothing more. exibLogUser opens and closes its own wait
            // indicator.
            if (objPrinc == null && FTblComLog == null)
            {
                exibLogUser(FChavUser);
                return;
            }

            utils.inicParada("Aguarde, consultando o log...");

            lista.Columns.Clear();

            if (FTblComLog == null)
            {
                cpoAux = null;
                // Builds the record's log key from its primary-key field values in field order,
                // each followed by a pipe. ResumoFolha also includes CODIG_VINCU even though that
                // field is not a primary key. Key values 15 and 3 give "15|3|", which is trimmed
                // below to "15|3", the form matched against CHVS_ALTER.
                for (i = 0; i < objPrinc.Campos.Length; i++)
                {
                    exib = objPrinc.Campos[i].isChavPrim;
                    if (objPrinc.ToString().Equals("Folha.ResumoFolha") && objPrinc.Campos[i].NomField.Equals("CODIG_VINCU"))
                        exib = true;

                    if (exib)
                        logAux = logAux + objPrinc.getVlrCpo(objPrinc.ExecBco, objPrinc.Campos[i], false, true) + "|";
                }

                // A record with no key fields produces an empty key. Then nothing is queried, the
                // grid stays unbound and the export button stays disabled.
                if (!logAux.Equals(""))
                {
                    logAux = logAux.Remove(logAux.Length - 1);
                    comandoSQL = 
                        "select DATA_ALTER, HORA_ALTER, CAMPO_ALTER, VLANT_ALTER, " +
                        "USUAR_ALTER, ADM_AUTOR, TABEL_ALTER from ALTER_DIVER " +
                        "where TABEL_ALTER = '" + objPrinc.Campos[0].NomTable + "' and CHVS_ALTER = '" + logAux.Replace("'", "''") + "' " +
                        "order by DATA_ALTER desc, HORA_ALTER desc";

                    // Log queries use the dedicated log connection when conecBDLog has opened one,
                    // and the main connection otherwise; every log query in this class repeats the
                    // same choice.
                    if (infoBD.ConnLog == null)
                        dstLog = infoBD.ObjConexao.getDataSet(comandoSQL, ref infoBD.Conn);
                    else
                        dstLog = infoBD.ObjConeLog.getDataSet(comandoSQL, ref infoBD.ConnLog);


                    comandoSQL = "";
                    // Only RESUMO_FOLHA and RESCISAO records get extra entries. These are stored
                    // in LOG_EXTRA with the resumo key in CAMPO_LOGEX; for a Rescisao the key
                    // comes from ChavResum, not from the record's own key.
                    if (objPrinc.Campos[0].NomTable.Equals("RESUMO_FOLHA"))
                        comandoSQL = "select * from LOG_EXTRA where TABEL_LOGEX = 'RESUMO_FOLHA' and CAMPO_LOGEX = '" + ((ResumoFolha)objPrinc).Chave.Value.ToString() + "'";
                    else if(objPrinc.Campos[0].NomTable.Equals("RESCISAO"))
                        comandoSQL = "select * from LOG_EXTRA where TABEL_LOGEX = 'RESCISAO' and CAMPO_LOGEX = '" + ((Rescisao)objPrinc).ChavResum.Value.ToString() + "'";
                    
                    if(!comandoSQL.Equals(""))
                    {
                        DataSet defLogAnt;

                        if (infoBD.ConnLog == null)
                            defLogAnt = infoBD.ObjConexao.getDataSet(comandoSQL, ref infoBD.Conn);
                        else
                            defLogAnt = infoBD.ObjConeLog.getDataSet(comandoSQL, ref infoBD.ConnLog);

                        // Each extra entry carries its timestamp in CODIG_LOGEX, which is parsed
                        // into the same date and time text the ALTER_DIVER rows use. The new rows
                        // are appended after the ordered query results, which is why the table is
                        // sorted again later.
                        foreach (DataRow linhaAux in defLogAnt.Tables[0].Rows)
                        {
                            DataRow linhaNova = dstLog.Tables[0].NewRow();
                            linhaNova["DATA_ALTER"] = Funcoes.StrToDate(linhaAux["CODIG_LOGEX"].ToString()).ToString("dd/MM/yyyy");
                            linhaNova["HORA_ALTER"] = Funcoes.StrToDate(linhaAux["CODIG_LOGEX"].ToString()).ToString("HH:mm:ss");
                            linhaNova["CAMPO_ALTER"] = "Manter a atualizacao automatica?";
                            linhaNova["VLANT_ALTER"] = linhaAux["VLANT_LOGEX"].ToString();
                            linhaNova["USUAR_ALTER"] = linhaAux["USUAR_LOGEX"].ToString();
                            linhaNova["ADM_AUTOR"] = linhaAux["ADM_AUTOR"].ToString();
                            dstLog.Tables[0].Rows.Add(linhaNova);
                        }
                        defLogAnt.Dispose(); defLogAnt = null;
                    }

                    // Helper columns are added only when there are rows, so the grid column setup
                    // further down must stay behind a matching row check.
                    if (dstLog.Tables[0].Rows.Count > 0)
                    {
                        dstLog.Tables[0].Columns.Add("DESCR_USUAR");
                        dstLog.Tables[0].Columns.Add("DESCR_ADM");
                        dstLog.Tables[0].Columns.Add("DATA_NUMERO", typeof(Int32));
                        dstLog.Tables[0].Columns.Add("HORA_NUMERO", typeof(Int32));

                        Usuario consAux;
                        foreach (DataRow linhaAux in dstLog.Tables[0].Rows)
                        {
                            // CAMPO_ALTER holds the database field name. When the record knows
                            // that field, the stored previous value is translated through
                            // getVlrSubs, and the field name is replaced by its alias when one is
                            // set. logAux receives the tpCpo output, which does no harm because
                            // the key string is no longer needed.
                            campAux = linhaAux["CAMPO_ALTER"].ToString();
                            cpoAux = objPrinc.fieldByName(campAux, false);

                            if (cpoAux != null)
                            {
                                linhaAux["VLANT_ALTER"] = getVlrSubs(cpoAux.NomTable, linhaAux["CAMPO_ALTER"].ToString(), linhaAux["VLANT_ALTER"].ToString(), ref logAux);
                                if (!cpoAux.ApelidField.Equals(""))
                                {
                                    campAux = cpoAux.ApelidField;
                                    linhaAux["CAMPO_ALTER"] = campAux;
                                }
                            }

                            // USUAR_ALTER holds an encrypted user key; it is decrypted for the
                            // lookup, and the stored name is decrypted for display. Key 999999
                            // gets the fixed name "exemplo" without any lookup.
                            consAux = new Usuario();
                            consAux.Chave.Value = Funcao.getDecript(linhaAux["USUAR_ALTER"].ToString());
                            if (consAux.Chave.Value.ToString().Equals("999999"))
                                consAux.Nome.Value = "exemplo";
                            else
                                consAux.setVlrObjChave();

                            linhaAux["DESCR_USUAR"] = Funcao.getDecript(consAux.Nome.Value.ToString());

                            // The authorizer is looked up only when its decrypted key differs from
                            // the user's. Otherwise consAux still holds the user, so DESCR_ADM
                            // repeats the user's name.
                            if (!Funcao.getDecript(linhaAux["ADM_AUTOR"].ToString()).Equals(Funcao.getDecript(linhaAux["USUAR_ALTER"].ToString())))
                            {
                                consAux.Chave.Value = Funcao.getDecript(linhaAux["ADM_AUTOR"].ToString());
                                if (consAux.Chave.Value.ToString().Equals("999999"))
                                    consAux.Nome.Value = "exemplo";
                                else
                                    consAux.setVlrObjChave();
                            }

                            linhaAux["DESCR_ADM"] = Funcao.getDecript(consAux.Nome.Value.ToString());
                            // Marker values stored in place of a field name for inserts, deletes
                            // and key changes are shown as words. A key change on SERVI_VINCU
                            // reads as a changed registration number.
                            if (linhaAux["CAMPO_ALTER"].ToString().Equals("RPMINSERT"))
                                linhaAux["CAMPO_ALTER"] = "INCLUSÃO";
                            else if (linhaAux["CAMPO_ALTER"].ToString().Equals("RPMDELETE"))
                                linhaAux["CAMPO_ALTER"] = "EXCLUSÃO";
                            else if (linhaAux["CAMPO_ALTER"].ToString().Equals("RPMUPDCHAVE"))
                            {
                                if(linhaAux["TABEL_ALTER"].ToString().Equals("SERVI_VINCU"))
                                    linhaAux["CAMPO_ALTER"] = "Matrícula alterada";
                                else
                                    linhaAux["CAMPO_ALTER"] = "Campo chave alterado";
                            }

                            // Date and time are also stored as yyyyMMdd and HHmmss integers
                            // because the text forms do not sort in time order: dd/MM/yyyy sorts
                            // by day first. The time 09:07:05 becomes 90705, which compares
                            // correctly with 143000 for 14:30:00.
                            linhaAux["DATA_NUMERO"] = Funcoes.StrToDate(linhaAux["DATA_ALTER"].ToString()).ToString("yyyyMMdd");
                            linhaAux["HORA_NUMERO"] = Funcoes.StrToDate(linhaAux["HORA_ALTER"].ToString()).ToString("HHmmss");
                        }
                        consAux = null;
                    }

                    if (dstLog.Tables[0].Rows.Count > 0)
                    {
                        // Sorting on the numeric columns puts the merged LOG_EXTRA rows in place
                        // among the query rows. ToTable binds a sorted copy, so the grid order no
                        // longer depends on the view.
                        dstLog.Tables[0].DefaultView.Sort = "DATA_NUMERO desc, HORA_NUMERO desc";
                        lista.DataSource = dstLog.Tables[0].DefaultView.ToTable();
                    }

                    dstLog = null;
                }

                cpoAux = null;
            }
            else
            {
                // External table: only sorted newest first and shown, so it must already contain
                // DATA_NUMERO and HORA_NUMERO.
                FTblComLog.DefaultView.Sort = "DATA_NUMERO desc, HORA_NUMERO desc";
                lista.DataSource = FTblComLog.DefaultView.ToTable();
            }

            // Columns exist only after a binding with rows, so styling is skipped for an empty
            // log. USUAR_ALTER and ADM_AUTOR hold encrypted keys and are hidden in favour of the
            // decrypted names. An external table instead hides CODIG_LOGEX and moves date and time
            // to the front.
            if (lista.Rows.Count > 0)
            {
                if (FTblComLog == null)
                {
                    lista.Columns["USUAR_ALTER"].Visible = false;
                    lista.Columns["ADM_AUTOR"].Visible = false;
                }
                else
                {
                    lista.Columns["CODIG_LOGEX"].Visible = false;
                    lista.Columns["DATA_ALTER"].DisplayIndex = 0;
                    lista.Columns["HORA_ALTER"].DisplayIndex = 1;
                }
                
                // The numeric sort columns are hidden in every mode.
                lista.Columns["DATA_NUMERO"].Visible = false;
                lista.Columns["HORA_NUMERO"].Visible = false;

                lista.Columns["DATA_ALTER"].HeaderText = "DATA";
                lista.Columns["DATA_ALTER"].Width = 80;
                lista.Columns["DATA_ALTER"].DefaultCellStyle.Format = "dd/MM/yyyy";

                lista.Columns["HORA_ALTER"].HeaderText = "HORA";
                lista.Columns["HORA_ALTER"].Width = 70;

                lista.Columns["CAMPO_ALTER"].HeaderText = "CAMPO";
                lista.Columns["CAMPO_ALTER"].Width = 150;
                
                lista.Columns["VLANT_ALTER"].HeaderText = "VLR. ANTERIOR";
                lista.Columns["VLANT_ALTER"].Width = 250;

                lista.Columns["DESCR_USUAR"].HeaderText = "USUARIO";
                lista.Columns["DESCR_USUAR"].Width = 90;

                lista.Columns["DESCR_ADM"].HeaderText = "AUTORIZOU";
                lista.Columns["DESCR_ADM"].Width = 90;
            }

            // Export is possible only while the grid has rows.
            btnExpExcel.Enabled = lista.Rows.Count > 0;

            utils.finalParada();
        }

        /// <summary>
        /// The grid turns yellow while it has focus and white when focus leaves. Both handlers act
        /// on the sender rather than the field, so they work for whichever grid raised the event.
        /// </summary>
        private void ListaLeave(object sender, EventArgs e)
        {
            DataGridView lista = (DataGridView)sender;
            lista.DefaultCellStyle.BackColor = Color.White;
        }

        private void ListaEnter(object sender, EventArgs e)
        {
            DataGridView lista = (DataGridView)sender;
            lista.DefaultCellStyle.BackColor = Color.Yellow;
        }
        #endregion

        /// <summary>
        /// Shows every log entry within a chosen period, optionally for one user only. ALTER_DIVER
        /// rows are filtered by date in SQL; LOG_EXTRA rows are fetched whole, or per user, and
        /// filtered by date in memory. Each row is then translated: table names become titles,
        /// field names become aliases, raw values become labels or key descriptions, and encrypted
        /// user keys become names. The user can cancel the translation loop, which empties the
        /// result.
        /// </summary>
        private void exibLogUser(string chavUsuar)
        {
            SYRELINField cpoAux;
            Periodo meuPeriodo;
            ExecBanco ExecBco;         
                   
            // The period defaults to the first day of the current month up to now. A Data1 equal
            // to DateTime.MinValue signals that the prompt was cancelled, and then nothing is
            // loaded.
            meuPeriodo = utils.getPeriod("Informe o período do Log", DateTime.Parse("01/" + DateTime.Now.ToString("MM/yyyy")), DateTime.Now);
            if (meuPeriodo.Data1.Equals(DateTime.MinValue))
                return;
           
            utils.inicParada("Aguarde, buscando Log de alterações...");

            bool cancAux = false;

            // ExecBco is built on the same connection as the queries and is used here only to
            // format the period dates for SQL.
            if (infoBD.ConnLog == null)
                ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            else
                ExecBco = new ExecBanco(infoBD.ObjConeLog, ref infoBD.ConnLog);

            string comandoSQL =
                "select DATA_ALTER, HORA_ALTER, TABEL_ALTER, CAMPO_ALTER, VLANT_ALTER, " +
                "USUAR_ALTER, ADM_AUTOR, CHVS_ALTER from ALTER_DIVER where TABEL_ALTER <> 'LOG_EXTRA' " +
                "and DATA_ALTER between '" + ExecBco.getFormDatSQL(meuPeriodo.Data1) + "' and '" + ExecBco.getFormDatSQL(meuPeriodo.Data2) + "'";

            // Stored user keys are encrypted, so the filter compares against the encrypted form of
            // chavUsuar; an empty key lists every user.
            if (!chavUsuar.Equals(""))
                comandoSQL = comandoSQL + " and USUAR_ALTER = '" + Funcao.getEncript(chavUsuar).Replace("'", "''") + "'";

            comandoSQL = comandoSQL + " order by DATA_ALTER desc, HORA_ALTER desc";

            DataSet dstLog;

            if (infoBD.ConnLog == null)
                dstLog = infoBD.ObjConexao.getDataSet(comandoSQL, ref infoBD.Conn);
            else
                dstLog = infoBD.ObjConeLog.getDataSet(comandoSQL, ref infoBD.ConnLog);



            // Helper columns are added before the merge so extra rows can be marked; EHLOG_EXTRA
            // is "1" only for rows that came from LOG_EXTRA.
            dstLog.Tables[0].Columns.Add("EHLOG_EXTRA");
            dstLog.Tables[0].Columns.Add("DATA_NUMERO", typeof(Int32));
            dstLog.Tables[0].Columns.Add("HORA_NUMERO", typeof(Int32));

            cpoAux = null;
           
            string campAux;
            string logAux = "";

            comandoSQL = "select * from LOG_EXTRA";
            if (!chavUsuar.Equals(""))
                comandoSQL = comandoSQL + " where USUAR_LOGEX = '" + Funcao.getEncript(chavUsuar).Replace("'", "''") + "'";

            DataSet tblLogExtra;

            if (infoBD.ConnLog == null)
                tblLogExtra = infoBD.ObjConexao.getDataSet(comandoSQL, ref infoBD.Conn);
            else
                tblLogExtra = infoBD.ObjConeLog.getDataSet(comandoSQL, ref infoBD.ConnLog);

            // The timestamp is formatted to dd/MM/yyyy and parsed back, which drops the time of
            // day. The comparison is therefore by date only, so an entry on the last day of the
            // period counts even when its time is later than the time part of Data2.
            foreach (DataRow linhaLogReal in tblLogExtra.Tables[0].Rows)
                if (Funcoes.StrToDate(Funcoes.StrToDate(linhaLogReal["CODIG_LOGEX"].ToString()).ToString("dd/MM/yyyy"))  >= meuPeriodo.Data1 && 
                    Funcoes.StrToDate(Funcoes.StrToDate(linhaLogReal["CODIG_LOGEX"].ToString()).ToString("dd/MM/yyyy")) <= meuPeriodo.Data2)
                {
                    DataRow linhaLog = dstLog.Tables[0].NewRow();
                    linhaLog["DATA_ALTER"] = Funcoes.StrToDate(linhaLogReal["CODIG_LOGEX"].ToString()).ToString("dd/MM/yyyy");
                    linhaLog["HORA_ALTER"] = Funcoes.StrToDate(linhaLogReal["CODIG_LOGEX"].ToString()).ToString("HH:mm:ss");
                    linhaLog["TABEL_ALTER"] = linhaLogReal["TABEL_LOGEX"].ToString();
                    linhaLog["CAMPO_ALTER"] = linhaLogReal["CAMPO_LOGEX"].ToString();
                    linhaLog["VLANT_ALTER"] = linhaLogReal["VLANT_LOGEX"].ToString();
                    linhaLog["USUAR_ALTER"] = linhaLogReal["USUAR_LOGEX"].ToString();
                    linhaLog["ADM_AUTOR"] = linhaLogReal["ADM_AUTOR"].ToString();
                    linhaLog["EHLOG_EXTRA"] = "1";
                    dstLog.Tables[0].Rows.Add(linhaLog);
                }
            tblLogExtra.Dispose(); tblLogExtra = null;

            // The control table from frmConfigura supplies the captions for CONFIGURACAO field
            // names. It is loaded once for the whole loop, and the helper form is disposed right
            // away.
            if (dstLog.Tables[0].Rows.Count > 0)
            {
                DataTable tblVlrCtrl = null;
                frmConfigura objAux = new frmConfigura();
                objAux.carrTblVlrContr(ref tblVlrCtrl, objAux, true);
                objAux.Dispose(); objAux = null;

                dstLog.Tables[0].Columns.Add("DESCR_USUAR");
                dstLog.Tables[0].Columns.Add("DESCR_ADM");

                Usuario consAux;
                foreach (DataRow linha in dstLog.Tables[0].Rows)
                {                    
                    // utils.cancParada lets the user stop the loop. A cancel discards every row
                    // further down, not only the rows not yet translated.
                    if (utils.cancParada(dstLog.Tables[0].Rows.Count, true))
                    {
                        cancAux = true;
                        break;
                    }

                    DataRow linhaComInfo;
                    
                    if (linha["EHLOG_EXTRA"].ToString().Equals("1"))
                    {
                        // For extra rows, a fresh Configuracao serves only to hold the StrTitul
                        // title that is written into TABEL_ALTER at the end of the iteration; this
                        // overwrites the objPrinc field.
                        objPrinc = new Configuracao();

                        if (linha["TABEL_ALTER"].ToString().Equals("CONFIGURACAO"))
                        {
                            objPrinc.StrTitul = "Configurações";
                            // When utils.getLinhaTBL returns a control row for the stored field
                            // name, its TEXTO_CONTROL caption replaces the name; with no row
                            // found, the raw name stays.
                            linhaComInfo = utils.getLinhaTBL(tblVlrCtrl, "CONTROLE", linha["CAMPO_ALTER"].ToString());
                            if (linhaComInfo != null)
                                linha["CAMPO_ALTER"] = linhaComInfo["TEXTO_CONTROL"].ToString();
                            linhaComInfo = null;
                        }
                        else if (linha["TABEL_ALTER"].ToString().Equals("RESUMO_FOLHA") || linha["TABEL_ALTER"].ToString().Equals("RESCISAO"))
                        {
                            // For these extra entries CAMPO_ALTER holds a resumo key. When that
                            // record loads, the value column is rewritten into a sentence that
                            // names the registration number and either the rescission or the title
                            // of the related Folha.
                            ResumoFolha resumAux = new ResumoFolha();
                            resumAux.Chave.Value = linha["CAMPO_ALTER"].ToString();
                            
                            if (resumAux.setVlrObjChave())
                            {
                                linha["VLANT_ALTER"] = "Matrícula: " + resumAux.Matricula.Value.ToString() + " desativou a Atualização Automática";
                                if (linha["TABEL_ALTER"].ToString().Equals("RESCISAO"))
                                {
                                    objPrinc.StrTitul = "Rescisões";
                                    linha["VLANT_ALTER"] = linha["VLANT_ALTER"].ToString() + " na Rescisão";
                                }
                                else
                                {
                                    objPrinc.StrTitul = "Servidores na Folha";
                                    Folha folAux = new Folha();
                                    folAux.Chave.Value = resumAux.ChavFol.Value.ToString();
                                    folAux.setVlrObjChave();
                                    linha["VLANT_ALTER"] = linha["VLANT_ALTER"].ToString() + " na " + folAux.Titulo.Value.ToString();
                                    folAux = null;
                                }

                                linha["CAMPO_ALTER"] = "Manter a atualizacao automatica?";
                            }
                            resumAux = null;
                        }
                    }
                    else
                    {
                        logAux = linha["CAMPO_ALTER"].ToString();

                        // Regular rows store the table name encrypted. infoBD.classByName maps the
                        // decrypted name to a record object; when it finds none, the field cannot
                        // be resolved and the row keeps its raw field name and value.
                        objPrinc = infoBD.classByName(Funcao.getDecript(linha["TABEL_ALTER"].ToString()));
                        if (objPrinc != null)
                            cpoAux = objPrinc.fieldByName(logAux, false);
                        else
                            cpoAux = null;


                        if (cpoAux != null)
                        {
                            // Same translation as in FrmLogShown. The tpCpo output again lands in
                            // logAux, which is reloaded from the row on each iteration.
                            linha["VLANT_ALTER"] = getVlrSubs(cpoAux.NomTable, linha["CAMPO_ALTER"].ToString(), linha["VLANT_ALTER"].ToString(), ref logAux);
                            if (!cpoAux.ApelidField.Equals(""))
                            {
                                campAux = cpoAux.ApelidField;
                                linha["CAMPO_ALTER"] = campAux;
                            }
                        }
                    }

                    // When the authorizer's key equals the user's, consAux still holds the user,
                    // so the user's name is written as the authorizer too.
                    consAux = new Usuario();
                    consAux.Chave.Value = Funcao.getDecript(linha["USUAR_ALTER"].ToString());
                    consAux.setVlrObjChave();
                    linha["DESCR_USUAR"] = Funcao.getDecript(consAux.Nome.Value.ToString());

                    if (!Funcao.getDecript(linha["ADM_AUTOR"].ToString()).Equals(Funcao.getDecript(linha["USUAR_ALTER"].ToString())))
                    {
                        consAux.Chave.Value = Funcao.getDecript(linha["ADM_AUTOR"].ToString());
                        consAux.setVlrObjChave();
                    }

                    linha["DESCR_ADM"] = Funcao.getDecript(consAux.Nome.Value.ToString());
                    // Delete and insert rows describe the whole record, so the previous-value
                    // column is replaced with the affected key from CHVS_ALTER. For inserts that
                    // text is then refined per table below.
                    if (linha["CAMPO_ALTER"].ToString().Equals("RPMDELETE"))
                    {
                        linha["CAMPO_ALTER"] = "EXCLUSÃO";
                        linha["VLANT_ALTER"] = "Chave excluída: " + linha["CHVS_ALTER"].ToString();
                    }
                    else if (linha["CAMPO_ALTER"].ToString().Equals("RPMINSERT"))
                    {
                        linha["CAMPO_ALTER"] = "INCLUSÃO";
                        linha["VLANT_ALTER"] = "Chave incluída: " + linha["CHVS_ALTER"].ToString();
                        if (linha["TABEL_ALTER"].ToString().Equals("SERVI_VINCU"))
                            linha["VLANT_ALTER"] = "Matrícula: " + linha["CHVS_ALTER"].ToString();
                        else if (linha["TABEL_ALTER"].ToString().Equals("SERVIDOR"))
                        {
                            // A SERVIDOR insert shows the record's name and formatted CPF when the
                            // key loads; otherwise the "Chave incluída" text stays.
                            Servidor servAux = new Servidor();
                            servAux.Chave.Value = linha["CHVS_ALTER"].ToString();
                            if (servAux.setVlrObjChave())
                                linha["VLANT_ALTER"] = servAux.Nome.Value.ToString() + " CPF: " + Funcao.FmtCNPJ_CPF(servAux.Cpf.Value.ToString());
                            servAux = null;
                        }
                        else if (linha["TABEL_ALTER"].ToString().Equals("FOLHA"))
                        {
                            Folha folAux = new Folha();
                            folAux.Chave.Value = linha["CHVS_ALTER"].ToString();
                            if (folAux.setVlrObjChave())
                                linha["VLANT_ALTER"] = folAux.Titulo.Value.ToString();
                            folAux = null;
                        }
                        else if (linha["TABEL_ALTER"].ToString().Equals("CARGO_SALARIO"))
                            linha["VLANT_ALTER"] = "Salário do Cargo: " + linha["CHVS_ALTER"].ToString().Remove(linha["CHVS_ALTER"].ToString().IndexOf("|")) + " a partir de: " + linha["CHVS_ALTER"].ToString().Substring(linha["CHVS_ALTER"].ToString().IndexOf("|") + 1);
                        else if (linha["TABEL_ALTER"].ToString().Equals("RESUMO_FOLHA") || linha["TABEL_ALTER"].ToString().Equals("ITENS_RESUMO"))
                        {
                            // Keys of these tables have two parts joined by a pipe: the part
                            // before the first pipe is the resumo key, and for ITENS_RESUMO the
                            // part after it names the event. A key without a pipe makes IndexOf
                            // return -1 and Remove throw.
                            ResumoFolha resumAux = new ResumoFolha();
                            resumAux.Chave.Value = linha["CHVS_ALTER"].ToString().Remove(linha["CHVS_ALTER"].ToString().IndexOf("|"));
                            if (resumAux.setVlrObjChave())
                            {
                                Folha folAux = new Folha();
                                folAux.Chave.Value = resumAux.ChavFol.Value.ToString();
                                folAux.setVlrObjChave();
                                linha["VLANT_ALTER"] = "Matricula: " + resumAux.Matricula.Value.ToString() + " Folha: " + folAux.Titulo.Value.ToString();
                                if(linha["TABEL_ALTER"].ToString().Equals("ITENS_RESUMO"))
                                    linha["VLANT_ALTER"] = linha["VLANT_ALTER"].ToString() + " Evento: " + linha["CHVS_ALTER"].ToString().Substring(linha["CHVS_ALTER"].ToString().IndexOf("|") + 1);
                                folAux = null;
                            }
                            resumAux = null;
                        }
                        else if (linha["TABEL_ALTER"].ToString().Equals("EVEN_FIXO"))
                        {
                            // EVEN_FIXO keys are split at the first pipe into registration and
                            // event, so "123|45" shows as "Matricula: 123 Evento: 45". The key
                            // needs a pipe, as Remove throws on -1. The following branch covers
                            // single-part keys of the remaining tables.
                            linha["VLANT_ALTER"] = "Matricula: " + linha["CHVS_ALTER"].ToString().Remove(linha["CHVS_ALTER"].ToString().IndexOf("|")) + " Evento: " + linha["CHVS_ALTER"].ToString().Substring(linha["CHVS_ALTER"].ToString().IndexOf("|") + 1);
                        }
                        else if (!linha["CHVS_ALTER"].ToString().Contains("|"))
                            linha["VLANT_ALTER"] = "Campo código: " + linha["CHVS_ALTER"].ToString();
                    }
                    else if (linha["CAMPO_ALTER"].ToString().Equals("RPMDELETE"))
                        linha["CAMPO_ALTER"] = "EXCLUSÃO";
                    else if (linha["CAMPO_ALTER"].ToString().Equals("RPMUPDCHAVE"))
                    {
                        // Key changes are reported without a value; SERVI_VINCU gets a wording of
                        // its own.
                        if (linha["TABEL_ALTER"].ToString().Equals("SERVI_VINCU"))
                            linha["CAMPO_ALTER"] = "Matrícula alterada";
                        else
                            linha["CAMPO_ALTER"] = "Campo chave alterado";
                    }

                    // Same numeric sort columns as in FrmLogShown; extra rows already hold date
                    // and time text in the formats parsed here.
                    linha["DATA_NUMERO"] = Funcoes.StrToDate(linha["DATA_ALTER"].ToString()).ToString("yyyyMMdd");
                    linha["HORA_NUMERO"] = Funcoes.StrToDate(linha["HORA_ALTER"].ToString()).ToString("HHmmss");
                    // objPrinc holds the object chosen for this row, and its non-empty StrTitul
                    // replaces the stored table name in the TABELA column. When classByName found
                    // nothing, objPrinc is null and the stored name stays.
                    if (objPrinc != null)
                        if (!objPrinc.StrTitul.Equals(""))
                            linha["TABEL_ALTER"] = objPrinc.StrTitul;
                }
                consAux = null;
                tblVlrCtrl.Dispose(); tblVlrCtrl = null;
            }

            // A cancelled run ends with an empty grid; AcceptChanges commits the cleared table
            // before it is bound.
            if (cancAux)
            {
                dstLog.Tables[0].Rows.Clear();
                dstLog.Tables[0].AcceptChanges();
            }

            utils.finalParada();

            // The grid is bound even when empty, and the column setup runs regardless. Every
            // column below except DESCR_USUAR and DESCR_ADM comes from the query or was added
            // before the merge. Those two exist only when rows were present, hence the columExist
            // checks.
            dstLog.Tables[0].DefaultView.Sort = "DATA_NUMERO desc, HORA_NUMERO desc";
            lista.DataSource = dstLog.Tables[0].DefaultView.ToTable();

            lista.Columns["USUAR_ALTER"].Visible = false;
            lista.Columns["ADM_AUTOR"].Visible = false;
            lista.Columns["CHVS_ALTER"].Visible = false;
            lista.Columns["EHLOG_EXTRA"].Visible = false;
            lista.Columns["DATA_NUMERO"].Visible = false;
            lista.Columns["HORA_NUMERO"].Visible = false;

            lista.Columns["DATA_ALTER"].HeaderText = "DATA";
            lista.Columns["DATA_ALTER"].Width = 80;
            lista.Columns["DATA_ALTER"].DefaultCellStyle.Format = "dd/MM/yyyy";

            lista.Columns["HORA_ALTER"].HeaderText = "HORA";
            lista.Columns["HORA_ALTER"].Width = 70;

            lista.Columns["TABEL_ALTER"].HeaderText = "TABELA";
            lista.Columns["TABEL_ALTER"].Width = 150;

            lista.Columns["CAMPO_ALTER"].HeaderText = "CAMPO";
            lista.Columns["CAMPO_ALTER"].Width = 210;

            lista.Columns["VLANT_ALTER"].HeaderText = "VLR. ANTERIOR ou VLR INCLUIDO";
            lista.Columns["VLANT_ALTER"].Width = 550;

            if (Funcoes.columExist(dstLog.Tables[0], "DESCR_USUAR"))
            {
                lista.Columns["DESCR_USUAR"].HeaderText = "USUARIO";
                lista.Columns["DESCR_USUAR"].Width = 90;
            }

            if (Funcoes.columExist(dstLog.Tables[0], "DESCR_ADM"))
            {
                lista.Columns["DESCR_ADM"].HeaderText = "AUTORIZOU";
                lista.Columns["DESCR_ADM"].Width = 90;
            }

            btnExpExcel.Enabled = lista.Rows.Count > 0;
        }

        private void lista_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Opens the separate Firebird log database once and stores it in infoBD.ConnLog, which the
        /// queries in this class then prefer. Returns true when a connection is open, whether it
        /// was opened here or earlier. msgErro is cleared first and carries a message when the
        /// connection is refused or fails.
        /// </summary>
        public static bool conecBDLog(ref string msgErro)
        {
            msgErro = "";
            if (infoBD.ConnLog != null)
                return true;

            // The path comes from the PATH_LOG_GDB setting. Without it, the photo database path is
            // reused with FOTOS.GDB replaced by LOG.GDB, so host:dir\FOTOS.GDB becomes
            // host:dir\LOG.GDB. If both settings are empty, no connection is attempted and false
            // is returned with an empty message.
            string pathLog = utils.getCfgExtra("PATH_LOG_GDB", -1, "");
            if (pathLog.Equals(""))
                pathLog = utils.getCfgExtra("PATH_FOTOS_GDB", -1, "").Replace("FOTOS.GDB", "LOG.GDB");

            // A path starting with localhost counts as local. On a machine whose local config has
            // SUPORTE = S, only such paths are opened.
            bool todLocalAux = pathLog.StartsWith("localhost");
            bool pChekPlus = false;
            if (!pathLog.Equals(""))
            {
                try
                {
                    if (utils.getVlrConfig(Application.StartupPath, "SUPORTE", "N").ToUpper().Equals("S") && !todLocalAux)
                    {
                        msgErro = "A base extra configurada para log não será exibida nesse computador de suporte!";
                    }
                    else
                    {
                        // The password comes from the local configuration and is decrypted before
                        // the connection is built; the connection is opened at once, so a bad path
                        // or password fails here.
                        infoBD.ObjConeLog = new Conexao(Conexao.Banco.Firebird, "LOG", pathLog, "SYSDBA", Funcao.getDecript(utils.getVlrConfig(Application.StartupPath, "passBancoLog", "jkqSxn9NAPOEqPobW1937qU1t1G6FDwQ")));
                        infoBD.ConnLog = infoBD.ObjConeLog.getConexao();
                        infoBD.ConnLog.Open();
                        pChekPlus = true;
                    }
                }
                catch
                {
                    // Any failure while creating or opening the connection drops the connection
                    // object and reports the path. ConnLog is cleared below because pChekPlus is
                    // still false.
                    infoBD.ObjConeLog = null;
                    msgErro = "A base configurada para LOG no caminho: " + pathLog + ", não está corretamente configurada! Para configurar corretamente, acesse o";
                }
            }

            // Every path that did not finish opening leaves ConnLog null, so the log queries fall
            // back to the main connection.
            if (!pChekPlus)
                infoBD.ConnLog = null;

            return pChekPlus;
        }

        /// <summary>
        /// Exports what the grid shows to an .xls file chosen by the user, through utils.getTblDGV
        /// and ModelPers.getExcelTbl, then offers to open it. arqAux stays empty when the save
        /// dialog is cancelled, which skips the open prompt.
        /// </summary>
        private void btnExpExcel_Click(object sender, EventArgs e)
        {
            DataTable tblDados;

            SaveFileDialog dlgArquiv = new SaveFileDialog();
            dlgArquiv.FileName = "Relacao.xls";
            dlgArquiv.Filter = "Arquivos XLS|*.xls";
            string arqAux = "";
            if (dlgArquiv.ShowDialog() == DialogResult.OK)
            {
                arqAux = dlgArquiv.FileName;
                tblDados = utils.getTblDGV(lista, true);
                ModelPers.getExcelTbl(tblDados, arqAux, true, "", true, null);
                tblDados.Dispose();
            }
            dlgArquiv.Dispose();

            if (!arqAux.Equals(""))
            {
                if (MessageBox.Show("Deseja abrir o arquivo gerado?", "Exemplo Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    utils.abreArquiv(arqAux);
            }
          
        }
    }
}
