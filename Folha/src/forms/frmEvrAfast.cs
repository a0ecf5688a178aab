/*
 * Lets the user pick an absence type and edit its ConfTipAfast record: how the value is
 * calculated, how events are displayed, whether fixed items post on partial absence, and three
 * comma-separated code lists. Shown prepares the lookup button and, if a code was passed in, runs
 * btnAfast_Click directly. btnAfast_Click loads the record, or creates and inserts one with
 * defaults from addVlrPadrConfTpAfast, then fills the radios, the checkbox and the three grids
 * through carrLista. The three "Configurar" buttons go through configEvto, which saves a code list
 * at once. btnSalvAlter saves only the radio and checkbox choices. FConfTpAfast is the state they
 * share, and the configuration buttons stay disabled until a record is loaded.
 */
using System;
using System.Data;
using System.Windows.Forms;
using comum;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Componentes.SYRELIN.Bases.Controle;

namespace Folha.forms
{
    public partial class frmEvrAfast : frmDialogo
    {
        /// <summary>
        /// Record for the absence type currently selected; replaced on every selection in
        /// btnAfast_Click and read or written by carrLista, configEvto and btnSalvAlter.
        /// </summary>
        ConfTipAfast FConfTpAfast;
        public frmEvrAfast(int chavAfast)
        {
            InitializeComponent();
            // Only a positive key prefills the code box; otherwise Shown finds it empty and waits
            // for a manual lookup.
            if (chavAfast > 0)
                this.edtCodAfast.Text = chavAfast.ToString();
        }

        private void frmEvrAfast_Shown(object sender, EventArgs e)
        {
            btnAfast.ObjConsSimples = new classes.TipoAfastam2();
            // The lookup object and its list must be set before the simulated click below, because
            // btnAfast_Click reads ObjConsSimples.
            btnAfast.Objetos = frmAfastamento.getArrTipAfast();

            if (!edtCodAfast.Text.Equals(""))
            {
                btnAfast.ObjConsSimples.Chave = Funcoes.StrToInt(edtCodAfast.Text);
                // Sets the key and then calls the click handler with null arguments, so a
                // preselected type goes through the same loading path as a manual pick.
                btnAfast_Click(null,null);
            }
        }

        /// <summary>
        /// Turns on or off the four buttons that act on FConfTpAfast, so nothing edits a record
        /// that is not loaded.
        /// </summary>
        private void habDesabConf(bool habilita)
        {
            this.btnAbCad.Enabled = habilita;
            this.btnConfEvt.Enabled = habilita;
            this.btnConfCodInter.Enabled = habilita;
            this.btnConfAjuCust.Enabled = habilita;
        }

        /// <summary>
        /// Maps the configuration kind to its stored code-list field: "1" EVENT_FORA, "2"
        /// EVVIN_FORA, "3" EVVIN_AJCUS; any other kind returns "".
        /// </summary>
        private string getCodGravByTpCfg(string tpCfg, ConfTipAfast confTpAfast)
        {
            string codigosEvtos = "";
            if (tpCfg.Equals("1"))
                codigosEvtos = confTpAfast.fieldByName("EVENT_FORA".ToString(), false).Value.ToString();
            else if (tpCfg.Equals("2"))
                codigosEvtos = confTpAfast.fieldByName("EVVIN_FORA".ToString(), false).Value.ToString();
            else if (tpCfg.Equals("3"))
                codigosEvtos = confTpAfast.fieldByName("EVVIN_AJCUS".ToString(), false).Value.ToString();
            return codigosEvtos;
        }

        private void carrLista(string tpCfg, DataGridView lista)
        {
            // Columns are cleared first. When the stored list is empty no query runs, so the grid
            // is left without columns.
            lista.Columns.Clear();
            string codigosEvtos = getCodGravByTpCfg(tpCfg, FConfTpAfast);
            if (!codigosEvtos.Equals(""))
            {
                DataTable tbl = new DataTable();

                string SQLTipEv = "";
                if (tpCfg.Equals("2") || (tpCfg.Equals("3")))
                {
                    // The internal-code table is aliased to CODIG_TIPEV/DESCR_TIPEV so the row
                    // lookup below uses one column name for both sources.
                    SQLTipEv = "select RPM.CODIG_RPMEV as CODIG_TIPEV, RPM.DESCR_RPMEV as DESCR_TIPEV " +
                               "from RPM_EVENTO RPM where RPM.TIPO_RPMEV = 'V'";
                    tbl.Columns.Add("CODIGO INTERNO");
                }
                else if (tpCfg.Equals("1"))
                {
                    SQLTipEv = "select TP.CODIG_TIPEV, TP.DESCR_TIPEV from TIPO_EVENTO TP where TP.TIPO_TIPEV = 'V'";
                    tbl.Columns.Add("EVENTO");
                }

                System.Data.DataSet tblTipEv = infoBD.ObjConexao.getDataSet(SQLTipEv, ref infoBD.Conn);
                // Each stored code is looked up in the query result, and codes with no matching
                // row are skipped. For example "7,66" gives two rows, shown as "007 - description"
                // and "066 - description" because the code is padded to three digits.
                string[] vlrs = codigosEvtos.Trim().Split(',');
                foreach (string itm in vlrs)
                {
                    DataRow rw = utils.getLinhaTBL(tblTipEv.Tables[0], "CODIG_TIPEV", itm);
                    if (rw != null)
                        tbl.Rows.Add(new object[] { rw["CODIG_TIPEV"].ToString().PadLeft(3, '0') + " - " + rw["DESCR_TIPEV"] });
                }
                tblTipEv.Dispose();

                lista.DataSource = tbl;
                // The local table has exactly one column, so index 0 is always present here.
                lista.Columns[0].Width = 240;
                tbl.Dispose();
            }
            // Runs whether the list was empty or not, so each load ends with the configuration
            // buttons enabled.
            habDesabConf(true);
        }

        /// <summary>
        /// Links an event to an absence type that has none (CODIG_TIPEV empty). A fixed table turns
        /// the type code into a linked-event code, for example "10" gives "26" and "52" gives "81".
        /// Returns the event code it linked, or 0 if the type is not found, already has an event,
        /// or no event exists or is created.
        /// </summary>
        private static int forcEvtAfast(string codTpAfast, bool forcAddEvt)
        {
            int ret = 0;
            TipoAfastam tpAfast = new TipoAfastam();
            tpAfast.fieldByName("CODIG_TIPAF").Value = codTpAfast;
            if (tpAfast.setVlrObjChave())
            {
                if (tpAfast.fieldByName("CODIG_TIPEV").Value.ToString().Equals(""))
                {
                    string evvin = "";
                    // Codes not listed leave evvin empty, and the creation step below is then
                    // skipped.
                    if (codTpAfast.Equals("1"))
                        evvin = "68";
                    else if (codTpAfast.Equals("10"))
                        evvin = "26";
                    else if (codTpAfast.Equals("20"))
                        evvin = "26";
                    else if (codTpAfast.Equals("30"))
                        evvin = "26";
                    else if (codTpAfast.Equals("40"))
                        evvin = "26";
                    else if (codTpAfast.Equals("50"))
                        evvin = "20";
                    else if (codTpAfast.Equals("51"))
                        evvin = "20";
                    else if (codTpAfast.Equals("52"))
                        evvin = "81";
                    else if (codTpAfast.Equals("80"))
                        evvin = "70";
                    else if (codTpAfast.Equals("81"))
                        evvin = "61";
                    else if (codTpAfast.Equals("82"))
                        evvin = "65";
                    else if (codTpAfast.Equals("83"))
                        evvin = "69";
                    else if (codTpAfast.Equals("85"))
                        evvin = "76";
                    else if (codTpAfast.Equals("86"))
                        evvin = "72";
                    else if (codTpAfast.Equals("89"))
                        evvin = "89";
                    else if (codTpAfast.Equals("90"))
                        evvin = "77";
                    else if (codTpAfast.Equals("91"))
                        evvin = "82";
                    else if (codTpAfast.Equals("92"))
                        evvin = "86";
                    else if (codTpAfast.Equals("98"))
                        evvin = "84";

                    ret = TipoEvento.getEvByEvVinc(Funcoes.StrToInt(evvin));
                    // When no event exists and creation was not forced, the user is asked, and a
                    // Yes answer turns on creation.
                    if ((ret == 0) && (!forcAddEvt))
                        if (MessageBox.Show("Não existe evento cadastrado para esse afastamento. Deseja forçar a criação de um?", "Sistemas Exemplo", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                            forcAddEvt = true;

                    // Creation needs all three conditions: no event found, creation forced, and a
                    // mapped linked code.
                    if ((ret == 0) & forcAddEvt & !evvin.Equals(""))
                    {
                        RPMEvento rpmEv = new RPMEvento();
                        rpmEv.Chave.Value = evvin;
                        rpmEv.setVlrObjChave();

                        // Extra setting SEPCREDDEB, default "2", decides whether getSequenc
                        // numbers credit and debit events separately.
                        bool cfgSepCrDb = utils.getCfgExtra("SEPCREDDEB", -1, "2").Equals("1");

                        Migracao mgEv = new Migracao();
                        mgEv.TblTpEvto = new DataTable();
                        TipoEvento evForc = new TipoEvento();
                        mgEv.addCposObjTbl(evForc, ref mgEv.TblTpEvto);
                        DataRow rwEv = mgEv.TblTpEvto.NewRow();
                        // The new event takes the next code from getSequenc and the name of the
                        // internal code it is linked to; the flag fields are all set to "1".
                        rwEv["CODIG_TIPEV"] = frmTipoEvento.getSequenc(evForc, cfgSepCrDb, true).ToString();
                        rwEv["DESCR_TIPEV"] = rpmEv.Nome.Value.ToString();
                        rwEv["TIPO_TIPEV"] = "V";
                        rwEv["EVVIN_TIPEV"] = evvin;
                        rwEv["APLIC_PREVI"] = "1";
                        rwEv["APLIC_IPMA"] = "1";
                        rwEv["APLIC_IRRF"] = "1";
                        rwEv["CALCU_DECIM"] = "1";
                        rwEv["CALCU_FERIA"] = "1";
                        rwEv["CALCU_RAIS"] = "1";
                        rwEv["CALCU_LICPR"] = "1";
                        mgEv.TblTpEvto.Rows.Add(rwEv);
                        mgEv.migrTipEvto();
                        mgEv.TblTpEvto.Dispose();
                        mgEv = null; rpmEv = null; evForc = null;
                        // Looked up again instead of reusing the generated code, so ret holds what
                        // was actually stored.
                        ret = TipoEvento.getEvByEvVinc(Funcoes.StrToInt(evvin));
                    }

                    //verifica se existe o evento... caso exista, vincula ao tipo de afastamento
                    if (ret > 0)
                    {
                        tpAfast.fieldByName("CODIG_TIPEV".ToString(), false).Value = ret.ToString();
                        // Saves the link on the absence type, so later calls find CODIG_TIPEV
                        // filled and return 0 without changes.
                        tpAfast.ExecBco.alterBD(tpAfast.montSQLAlterObj(tpAfast));
                    }
                }
            }
            tpAfast = null;

            return ret;
        }

        /// <summary>
        /// Fills defaults in confTpAfast without saving them; callers persist the record.
        /// TIPO_BSCAL becomes "2". TIPO_EXIBE comes from a company-level extra setting when sv's
        /// employer has UNCON_SECRE, otherwise "1" when an event is linked and "3" when not.
        /// Excluded events, excluded internal codes and fixed internal codes are set as below.
        /// </summary>
        public static void addVlrPadrConfTpAfast(int codEvtCompar, ref ConfTipAfast confTpAfast, ServiVincul sv, bool forcAddEvt)
        {
            confTpAfast.fieldByName("TIPO_BSCAL".ToString(), false).Value = "2";

            //padrao de exibição
            string padrExib = "";
            //verificar se existe alguma cfg de empresa
            if (sv != null)
            {
                // Single quotes in the link code are doubled before being put into the SQL
                // literal.
                DataSet tblEmpre = infoBD.ObjConexao.getDataSet("select SEC.UNCON_SECRE from SERVI_VINCU SV join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE where SV.CODIG_VINCU = '" + sv.CodVincul.Value.ToString().Replace("'", "''") + "'", ref infoBD.Conn);
                if (tblEmpre.Tables[0].Rows.Count > 0)
                    if (!tblEmpre.Tables[0].Rows[0][0].ToString().Equals(""))
                        padrExib = utils.getCfgExtra(EventFixo.getNomVarAfastUC(confTpAfast.fieldByName("CHAVE_AFAST", false).Value.ToString(), tblEmpre.Tables[0].Rows[0][0].ToString()), -1, padrExib);
                tblEmpre.Dispose();
                tblEmpre = null;
            }

            TipoEvento te = new TipoEvento();
            te.Chave.Value = codEvtCompar.ToString();
            // te keeps the event loaded for the original codEvtCompar; it is not reloaded after
            // forcEvtAfast, so the test further down uses that first event's linked code.
            te.setVlrObjChave();
            //codigo do evento
            if (Funcao.chavNula(te))
                codEvtCompar = forcEvtAfast(confTpAfast.fieldByName("CHAVE_AFAST", false).Value.ToString(), forcAddEvt);

            //se nao configurado na empresa
            if (padrExib.Equals(""))
                if (codEvtCompar > 0)
                    padrExib = "1";
                else
                    padrExib = "3";

            confTpAfast.fieldByName("TIPO_EXIBE".ToString(), false).Value = padrExib;

            confTpAfast.fieldByName("EVENT_FORA", false).Value = "";
            confTpAfast.fieldByName("EVVIN_FORA", false).Value = "";

            //caso tenha o afastamento esta vinculado a um evento, bota ele para ficar fora do calculo
            if (codEvtCompar > 0)
                confTpAfast.fieldByName("EVENT_FORA", false).Value = codEvtCompar.ToString();

            //se não for cod de tratamento proprio que tiram a ocorrencia, coloca redutores
            confTpAfast.fieldByName("EVVIN_FORA", false).Value = "7,11,18,15,24,35,56,60,66,71,78";
            // Both values are wrapped in pipes so a whole code is matched: "6" does not match
            // inside "|26|". For example, absence type 10 gives an empty EVVIN_AJCUS; a type not
            // in either list, with an event linked to "7", gets "7,66,78".
            if (("|26|68|69|70|".Contains("|" + te.EvtVinc.Value.ToString() + "|")) ||
                            ("|1|10|20|30|40|80|83|".Contains("|" + confTpAfast.fieldByName("CHAVE_AFAST", false).Value.ToString() + "|")))
                        confTpAfast.fieldByName("EVVIN_AJCUS", false).Value = "";
            else
                confTpAfast.fieldByName("EVVIN_AJCUS", false).Value = "7,66,78";
            te = null;
        }

        private void btnAfast_Click(object sender, EventArgs e)
        {
            // A zero key means nothing was chosen, and the handler does nothing.
            if (btnAfast.ObjConsSimples.Chave > 0)
            {
                btnAfast.ObjConsSimples.setDesObj();

                habDesabConf(false);

                this.edtCodAfast.Text = btnAfast.ObjConsSimples.Chave.ToString();
                this.edtDescAfast.Text = btnAfast.ObjConsSimples.Nome;

                FConfTpAfast = new ConfTipAfast();
                FConfTpAfast.fieldByName("CHAVE_AFAST", false).Value = btnAfast.ObjConsSimples.Chave.ToString();
                // If no record exists for this type, a fresh object gets the defaults, which may
                // ask to create an event, and is inserted at once.
                if (!FConfTpAfast.setVlrObjChave())
                {
                    FConfTpAfast = new ConfTipAfast();
                    FConfTpAfast.fieldByName("CHAVE_AFAST", false).Value = btnAfast.ObjConsSimples.Chave.ToString();
                    addVlrPadrConfTpAfast(((TipoAfastam2)btnAfast.ObjConsSimples).CodEvto, ref FConfTpAfast, null, false);
                    FConfTpAfast.inserir();

                    this.btnSalvAlter.Enabled = true;

                    // Reloaded because forcEvtAfast may have linked a new event to this type.
                    btnAfast.Objetos = frmAfastamento.getArrTipAfast();
                    btnAfast.ObjConsSimples.setDesObj();
                }
                else
                    habDesabConf(true);

                // Stored codes map to the radios as in btnSalvAlter; an unknown value leaves the
                // current radio checked.
                string valor = FConfTpAfast.fieldByName("TIPO_BSCAL", false).Value.ToString();
                if (valor.Equals("1")) this.rbTpCalc_EvFixo.Checked = true;
                else if (valor.Equals("2")) this.rbTpCalc_Compet.Checked = true;
                else if (valor.Equals("3")) this.rbTpCalc_Media.Checked = true;

                valor = FConfTpAfast.fieldByName("TIPO_EXIBE", false).Value.ToString();
                if (valor.Equals("1")) this.rbExib_EvtUnic.Checked = true;
                else if (valor.Equals("2")) this.rbExib_SubVct.Checked = true;
                else if (valor.Equals("3")) this.rbExib_NaoMod.Checked = true;

                valor = FConfTpAfast.fieldByName("IGNOR_PARCI", false).Value.ToString();
                // An empty value counts as "1", so the checkbox starts checked for records that
                // never stored it.
                if (valor.Equals("")) valor = "1";
                this.chBxIgnParc.Checked = valor.Equals("1");

                carrLista("1", this.listaEvent);
                carrLista("2", this.listaRPMEvent);
                carrLista("3", this.listaAjuCust);

                // Setting the radios does not fire their Click handlers, and this line leaves save
                // disabled after every load.
                btnSalvAlter.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the multi-select list for one configuration kind with the current codes
        /// preselected. The stored "7,66" is passed as "|7|66|".
        /// </summary>
        private void configEvto(string tpCfg)
        {
            string VlrPJstfCod = getCodGravByTpCfg(tpCfg, FConfTpAfast);
            string SQLTp = "";
            if (tpCfg.Equals("2") || (tpCfg.Equals("3")))
            {
                SQLTp = "select RPM.CODIG_RPMEV as CODIG_TIPEV, RPM.DESCR_RPMEV as DESCR_TIPEV " +
                           "from RPM_EVENTO RPM where RPM.TIPO_RPMEV = 'V' order by RPM.CODIG_RPMEV";
            }
            else
                SQLTp = "select TP.CODIG_TIPEV, TP.DESCR_TIPEV from TIPO_EVENTO TP where TP.ATIVO_TIPEV <> '2' and TP.TIPO_TIPEV = 'V' order by TP.CODIG_TIPEV";

            if (!VlrPJstfCod.Equals(""))
                VlrPJstfCod = "|" + VlrPJstfCod.Replace(",", "|") + "|";
            var fListagem = new forms.frmListEvent(SQLTp, VlrPJstfCod, false);
            fListagem.EhMultCfg = true;
            if (tpCfg.Equals("2") || (tpCfg.Equals("3")))
            {
                fListagem.lblTxtCfg.Text = "Selecione o(s)Código Interno(s)";
                fListagem.Text = "Código Interno para \"" + edtDescAfast.Text + "\"";
            }
            else
            {
                fListagem.lblTxtCfg.Text = "Selecione o(s)Evento(s)";
                fListagem.Text = "Eventos para \"" + edtDescAfast.Text + "\"";
            }
            string evtsCfgs = fListagem.getEvtos();
            // Spaces are removed before storing so the comma list matches what carrLista splits. A
            // result containing "CANCELOU" leaves everything unchanged.
            string evtsCfgsCod = evtsCfgs.Replace(" ", "");
            if (!evtsCfgsCod.Contains("CANCELOU"))
            {
                if (tpCfg.Equals("2"))
                {
                    FConfTpAfast.fieldByName("EVVIN_FORA", false).Value = evtsCfgsCod;
                    carrLista("2", this.listaRPMEvent);
                }
                else if (tpCfg.Equals("3"))
                {
                    FConfTpAfast.fieldByName("EVVIN_AJCUS", false).Value = evtsCfgsCod;
                    carrLista("3", this.listaAjuCust);
                }
                else
                {
                    FConfTpAfast.fieldByName("EVENT_FORA", false).Value = evtsCfgsCod;
                    carrLista("1", this.listaEvent);
                }
                // Saved immediately, apart from btnSalvAlter; radio and checkbox edits are copied
                // into the record only in btnSalvAlter, so this save does not include them.
                FConfTpAfast.alterar();
            }
        }

        private void btnConfEvt_Click(object sender, EventArgs e)
        {
            configEvto("1");
        }

        private void btnConfCodInter_Click(object sender, EventArgs e)
        {
            configEvto("2");
        }

        private void btnConfAjuCust_Click(object sender, EventArgs e)
        {
            configEvto("3");
        }

        /// <summary>
        /// Shared Click handler for all three calculation radios; it only marks that there are
        /// changes to save.
        /// </summary>
        private void rbTpCalc_EvFixo_Click(object sender, EventArgs e)
        {
            btnSalvAlter.Enabled = true;
        }

        /// <summary>
        /// Shared Click handler for all three display radios.
        /// </summary>
        private void rbExib_EvtUnic_Click(object sender, EventArgs e)
        {
            btnSalvAlter.Enabled = true;
        }

        private void btnSalvAlter_Click(object sender, EventArgs e)
        {
            // If no radio is checked the field is stored as "".
            string valor = "";
            if (this.rbTpCalc_EvFixo.Checked) valor = "1";
            else if (this.rbTpCalc_Compet.Checked) valor = "2";
            else if (this.rbTpCalc_Media.Checked) valor = "3";
            FConfTpAfast.fieldByName("TIPO_BSCAL", false).Value = valor;

            valor = "";
            if (this.rbExib_EvtUnic.Checked) valor = "1";
            else if (this.rbExib_SubVct.Checked) valor = "2";
            else if (this.rbExib_NaoMod.Checked) valor = "3";
            FConfTpAfast.fieldByName("TIPO_EXIBE", false).Value = valor;

            // The checkbox is stored as "1" when checked and "2" when not, matching how the load
            // reads it.
            valor = "2";
            if (this.chBxIgnParc.Checked) valor = "1";
            FConfTpAfast.fieldByName("IGNOR_PARCI", false).Value = valor;

            FConfTpAfast.alterar();
            btnSalvAlter.Enabled = false;
            habDesabConf(true);
        }

        /// <summary>
        /// Opens the edit form for the selected absence type in alter mode. An empty TBL18_TIPAF is
        /// first filled from ESocial.getCodAfastEsoc using the type code, and the lookup list is
        /// reloaded only if the form reports changes.
        /// </summary>
        private void btnAbCad_Click(object sender, EventArgs e)
        {
            frmCadTipAfast frm = new frmCadTipAfast();
            TipoAfastam tpAfast = new TipoAfastam();
            tpAfast.fieldByName("CODIG_TIPAF").Value = this.edtCodAfast.Text;
            tpAfast.setVlrObjChave();
            if (tpAfast.fieldByName("TBL18_TIPAF").Value.ToString().Equals(""))
                tpAfast.fieldByName("TBL18_TIPAF").Value = ESocial.getCodAfastEsoc(Funcoes.StrToInt(tpAfast.fieldByName("CODIG_TIPAF").Value.ToString())).ToString().Trim();
            frm.Objeto = tpAfast;
            frm.TpAbert = Componentes.SYRELIN.Bases.Tipos.ShowFormCad.tpAlterar;
            frm.ShowDialog();

            if (frm.HouvAlter)
                btnAfast.Objetos = frmAfastamento.getArrTipAfast();

            frm.Dispose();
            tpAfast = null;
        }

        private void chBxIgnParc_Click(object sender, EventArgs e)
        {
            // Marks that there are changes to save, like the radio handlers.
            btnSalvAlter.Enabled = true;
        }
    }
}
