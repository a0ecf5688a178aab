/*
 * Runs a Windows Forms screen for Servidor records and their employment links (ServiVincul). It
 * checks input before a save, refreshes the grid after saves and deletes, and loads the selected
 * grid row into the form. FrmServiShown hooks the save, delete, state-change and grid-entry events
 * to the other methods, then fills listaServ through carrListServ, trying other situation filters
 * until rows appear. When the current cell changes, ListaServCellEnter reloads the record through
 * forcAjustDadFrm. The Servidor State is shared by these methods: it is set to dsInactive while
 * the grid or form reloads, so cell entries are ignored, and back to dsBrowse afterwards. Other
 * helpers export a crest image, reprocess one servidor's payroll, print functional records to PDF
 * and open the financial view.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using Root.Reports;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using comum;
using Folha.classes;

namespace Folha.forms
{
    public partial class frmServi : frmCadastro
    {
        /// <summary>
        /// Pre-save hook bound to BefCcSalv in FrmServiShown. Each failed check sets cancel to
        /// true. The checks do not stop at the first failure, so one save attempt can show more
        /// than one message.
        /// </summary>
        private void antClicSalv(ref bool cancel)
        {
            // For one fixed main CNPJ, the birth municipality is required only when the
            // nationality code is "105" or "10". The address municipality and the mother's name
            // are always required for that CNPJ.
            if (global::Folha.classes.Empresa.CnpjPrinc.Equals("22980999000115"))
            {
                ((Servidor)this.Objeto).ChavMunNasc.Requerido = edtCodNacion.Text.Equals("105") || edtCodNacion.Text.Equals("10");
                ((Servidor)this.Objeto).ChavMunEnder.Requerido = true;
                ((Servidor)this.Objeto).Mae.Requerido = true;
            }

            // Focus is cleared here so that the ActiveControl test further down only sees focus
            // that a validation step below moved back to a field.
            this.ActiveControl = null;
            limpMascaras();

            // A loaded record (non-null key) that is not already in edit or insert mode is
            // switched to dsEdit, so the save treats it as a change to an existing row.
            if ( Objeto.State != Tipos.State.dsEdit && Objeto.State != Tipos.State.dsInsert && !Funcao.chavNula(Objeto) ) Objeto.State = Tipos.State.dsEdit;

            // FPermCPFVazio comes from the CPF_VAZIO setting read in FrmServiShown. When it is on,
            // the CPF is not checked at all.
            if ( !FPermCPFVazio ) 
            {
                // Two tests apply: the number must pass cpf_cnpjOK, and its soNumero form must be
                // exactly 11 characters long.
                if ( !Funcao.cpf_cnpjOK(edtCPF.Text) || !(Funcao.soNumero(edtCPF.Text).Length == 11) ) 
                { 
                    cancel = true;
                    Funcao.msgErroSimpl("CPF Inválido!!!");
                }
            }

            if ( !Funcao.soNumero(edtNasc_Data.Text).Equals("") )
            {
                // Age is measured up to the date returned for the Servidor's ExecBco, not the
                // local clock.
                int idade = global::Folha.classes.utils.getIdade(comum.Funcoes.StrToDate(edtNasc_Data.Text), Funcao.getData(((Servidor)this.Objeto).ExecBco));
                if ( idade < 18 )
                {
                    string msgErro = "";
                    // permitMenor18 fills msgErro. When it refuses, the user may still accept the
                    // record as an intern. No is the default button, so pressing Enter cancels the
                    // save.
                    if ( !permitMenor18(ref msgErro) )
                    {
                        if ( System.Windows.Forms.MessageBox.Show("O Servidor foi cadastrado com menos de 18 anos. Trata-se de um Estagiário?", "Contoso Sistemas", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No )
                        {
                            cancel = true;
                            Funcao.msgErroSimpl(msgErro);
                            edtNasc_Data.Focus();
                        }
                        else this.ActiveControl = null;
                    }
                }
                else if ( idade > 75 )
                {
                    // Over 75 needs two approvals: a Yes answer, then frmLogin.Autoriza with code
                    // 6. Refusing either one cancels. Ages from 18 to 75 pass with no prompt.
                    if ( System.Windows.Forms.MessageBox.Show("O Servidor foi cadastrado com mais de 75 anos. Confirma o cadastro?", "Contoso Sistemas", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No ) cancel = true;
                    else cancel = !frmLogin.Autoriza( (Servidor)this.Objeto, 6);

                    // Focusing the date field on cancel keeps ActiveControl set, which the later
                    // test also counts as a cancel.
                    if ( !cancel ) this.ActiveControl = null;
                    else edtNasc_Data.Focus();
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Favor preencher a data de nascimento!!!");
                cancel = true;
                edtNasc_Data.Focus();
            }

            // Any validation step that moved focus back to a field leaves ActiveControl set, and
            // that alone blocks the save (Mono ignores the null above and leaves it on Salvar).
            if ( this.ActiveControl != null && this.ActiveControl != btnSalvar ) cancel = true;
            // contaOK runs even when earlier checks already cancelled. When the bank data passes
            // and no account type is chosen, checking account (CC) is selected by default.
            if ( !contaOK(edtBanco.Text, edtAgencia.Text, edtConta.Text, true) )
            {
                cancel = true;
            }
            else if ( !rbTpCta_CC.Checked && !rbTpCta_Poup.Checked && !rbTpCta_CtSal.Checked ) rbTpCta_CC.Checked = true;
        }

        /// <summary>
        /// Shows a link's secretariat and situation on the form. For an existing servidor it also
        /// reloads the grid and selects that link's servidor. A link with a null key changes
        /// nothing.
        /// </summary>
        private void atualVincNovo(ServiVincul sv)
        {
            if ( Funcao.chavNula(sv) ) return;

            edtSecret.Text = sv.Secretaria.Value.ToString();
            // Situation codes map 1 to active, 2 to inactive and 3 to pending. Any other value
            // leaves the radio buttons as they were.
            switch ( sv.Situacao.Value.ToString() )
            {
                case "1": 
                    rbListFunc_Ativ.Checked = true;
                    break;
                case "2": 
                    rbListFunc_Inat.Checked = true;
                    break;
                case "3": 
                    rbListFunc_Pend.Checked = true;
                    break;
            }
            
            bool exibRecis = false;
            // exibRecis becomes trazPresServ in carrListServ, which then keeps rows whose function
            // is '999999'.
            if ( sv.CodVincul.Value.ToString().StartsWith("REC") ) exibRecis = true;

            // New records skip the reload. aposClicSalv clears FEhNew only after this call and
            // positions new records with forcPosChave instead.
            if ( !FEhNew )
            {
                // The link code is passed as matrPadr, so the query also returns that link's
                // servidor. codServPadr 0 puts the object in dsInactive during the reload.
                carrListServ(exibRecis, sv.CodVincul.Value.ToString(), 0);
                posServid(exibRecis);
                utils.posDGV(listaServ, "CODIG_SERVI", sv.ChavServi.Value.ToString());
            }
        }

        /// <summary>
        /// After-save hook. It acts only when edtMatricula is empty, meaning the servidor has no
        /// link yet. In that case it opens the new-link step, reloads the saved record, and shows
        /// the resulting link through atualVincNovo. ajustExibMunicEsocial runs after every save.
        /// </summary>
        private void aposClicSalv()
        {
            limpMascaras();
            if ( edtMatricula.Text.Trim().Equals("") )
            {
                if ( !Funcao.chavNula((Servidor)this.Objeto) ) BtnNovVinculClick(null, null);

                // The key is read before the branch because both paths need it to load the saved
                // servidor again.
                int codServ = Funcoes.StrToInt(((Servidor)this.Objeto).Chave.Value.ToString());
                if ( FEhNew )
                    forcPosChave(codServ);
                else
                {
                    // The saved record is reloaded by code into the current object.
                    ((Servidor)this.Objeto).Matricula.Value = "";
                    ((Servidor)this.Objeto).Chave.Value = codServ.ToString();
                    ((Servidor)this.Objeto).setVlrObjChave();
                }

                // The Matricula loaded after the save is the key used to look up the ServiVincul
                // that atualVincNovo displays.
                ServiVincul sv = new ServiVincul();
                sv.CodVincul.Value = ((Servidor)this.Objeto).Matricula.Value.ToString();
                sv.setVlrObjChave();
                atualVincNovo(sv);
                sv = null;
                // Clearing FEhNew after atualVincNovo means a new record never reaches the grid
                // reload inside it on this save.
                FEhNew = false;
                btnLocalizar.Enabled = true;
            }
            ajustExibMunicEsocial();
        }

        /// <summary>
        /// Sets up the lookup buttons. Each gets a lookup object, its array of choices, column 0 as
        /// code, column 1 as description, and the edits that receive them. The blood-type lookup
        /// fills only a description field. This must run after FAddTodBcos is read in
        /// FrmServiShown.
        /// </summary>
        private void carrObjConsSimpl()
        {
            btnTpSangue.ObjConsSimples = new global::Folha.classes.Tip_Sangue();
            btnTpSangue.Objetos = tipo_Sangue;
            btnTpSangue.IndxCpoCodRet = 0;
            btnTpSangue.IndxCpoDescRet = 1;
            btnTpSangue.CpoCodigo = null;
            btnTpSangue.CpoDescricao = edtTpSang;

            btnEstCivil.ObjConsSimples = new global::Folha.classes.EstadCivil();
            btnEstCivil.Objetos = estCivil;
            btnEstCivil.IndxCpoCodRet = 0;
            btnEstCivil.IndxCpoDescRet = 1;
            btnEstCivil.CpoCodigo = edtCodEstCivil;
            btnEstCivil.CpoDescricao = edtDesEstCivil;

            btnRacaCor.ObjConsSimples = new global::Folha.classes.RacaDir();
            btnRacaCor.Objetos = racaCor;
            btnRacaCor.IndxCpoCodRet = 0;
            btnRacaCor.IndxCpoDescRet = 1;
            btnRacaCor.CpoCodigo = edtCodRaca;
            btnRacaCor.CpoDescricao = edtDescRaca;

            btnGrauInst.ObjConsSimples = new global::Folha.classes.InstrucaoDir();
            btnGrauInst.Objetos = instrucao;
            btnGrauInst.IndxCpoCodRet = 0;
            btnGrauInst.IndxCpoDescRet = 1;
            btnGrauInst.CpoCodigo = edtCodInstruc;
            btnGrauInst.CpoDescricao = edtDescInstrucao;

            btnVincRais.ObjConsSimples = new global::Folha.classes.VinculRais();
            btnVincRais.Objetos = vincRais;
            btnVincRais.IndxCpoCodRet = 0;
            btnVincRais.IndxCpoDescRet = 1;
            btnVincRais.CpoCodigo = edtCodVincRais;
            btnVincRais.CpoDescricao = edtDescVincRais;

            bool ocultaBtnBco = false;
            if (ctasUGs.Length == 0 || FAddTodBcos) ocultaBtnBco = true;
            else if (ctasUGs.Length == 1)
            {
                ContasUG ugEDC = new ContasUG();
                ugEDC.Chave.Value = ctasUGs[0].Chave;
                ugEDC.setVlrObjChave();
                if (ugEDC.Convenio.Value.ToString().Contains("FOR")) ocultaBtnBco = true;
                ugEDC = null;
            }
            if (!ocultaBtnBco)
            {
                btnCtasUG.ObjConsSimples = new global::Folha.classes.auxCtaUG();
                btnCtasUG.Objetos = ctasUGs;
                btnCtasUG.IndxCpoCodRet = 0;
                btnCtasUG.IndxCpoDescRet = 1;
                // The bank lookup writes its code column into edtBanco and its description column
                // into edtAgencia.
                btnCtasUG.CpoCodigo = edtBanco;
                btnCtasUG.CpoDescricao = edtAgencia;
            }
            else
            {
                btnCtasUG.Visible = false;
                lblDescBco.Text = "";
                lblDescBco.Visible = true;
            }
        }

        /// <summary>
        /// Grid-entry hook (BefCliEnt). When the grid itself holds focus, focus moves to the tab
        /// control.
        /// </summary>
        private void clicEntDGV()
        {
            if (this.ActiveControl != null)
            {
                if (this.ActiveControl == listaServ) tabControlServ.Focus();
            }
        }

        /// <summary>
        /// State-change handler. The UO button is enabled only when no initial registration
        /// (FMatriInic) was given. Locate additionally requires that the record is not new.
        /// </summary>
        private void localOnStateChange()
        {
            BtnUO.Enabled = FMatriInic.Equals("");
            btnLocalizar.Enabled = BtnUO.Enabled && !FEhNew;
        }

        private void antClicExcl(ref bool cancel)
        {
            // The delete is blocked when delDependVincul fails for the current registration.
            if ( !frmServiVincul.delDependVincul(edtMatricula.Text, true) ) cancel = true;
        }

        /// <summary>
        /// AfterDelete handler. It hands back the Servidor, then reloads the grid filtered on key
        /// -999999999. That value is non-zero, so State is left unchanged. Delete stays enabled
        /// only if rows come back.
        /// </summary>
        private void aposExcluir(out SYRELINClassBD objRet)
        {
            objRet = (Servidor)this.Objeto;
            carrListServ(true, "", -999999999);
            btnExcluir.Enabled = (listaServ.Rows.Count > 0);
            utils.setEnabCampos(this, false);
        }

        /// <summary>
        /// Shown handler. It reads settings, hooks every event handler, and fills the grid, falling
        /// back through other situations and secretariats until some rows load. It then sets up the
        /// lookups and sets field editing rights from the user level.
        /// </summary>
        private void FrmServiShown(object sender, EventArgs e)
        {
            if (global::Folha.classes.Empresa.CnpjPrinc.Equals("01611666000149"))
            {
                gb_Observ.Visible = true;
                // Integer division: an observations box 90 pixels high makes the group 100 high.
                gb_Observ.Height = edtObserv.Height + (edtObserv.Height / 9);
                edtObserv.Visible = false;
            }

            // getCfgExtra is read with -1 and a default of "2". A setting counts as on only when
            // it returns "1".
            FEhProcessN = utils.getCfgExtra("PROCFOLNEW", -1, "2").Equals("1");
            FAddTodBcos = utils.getCfgExtra("TODOS_BANCO", -1, "2").Equals("1");
            lblDescBco.Visible = FAddTodBcos;

            // While frmFavorecido is not open, the search excludes function '999999'.
            if ( !PerdaSalar.formTaAberto("frmFavorecido") ) WherCons = "SV.FUNCA_SERVI <> '999999'";
            ((Servidor)this.Objeto).OnStateChange += new SYRELINClassBD.OnStateChangeEventHandler(localOnStateChange);
            ((Servidor)this.Objeto).OnBeforeInsert += new SYRELINClassBD.OnBeforeInsertEventHandler(antInserir);
            ((Servidor)this.Objeto).OnSetText += new SYRELINClassBD.OnSetTextEventHandler(limpMascaras);
            ((Servidor)this.Objeto).OnAfterLoadControl += new SYRELINClassBD.OnAfterLoadControlEventHandler(aoCarrObjeto);
            ((Servidor)this.Objeto).BeforePost += new SYRELINClassBD.BeforePostEventHandler(antSalvar);
            btnNovo.Click += this.clicNovo;
            btnLocalizar.Click += this.clicLocalizar;
            BefCcSalv += new BefCcSalvEventHandler(antClicSalv);
            AftCcSalv += new AftCcSalvEventHandler(aposClicSalv);
            BefCliEnt += new BefCliEntEventHandler(clicEntDGV);
            BefCcExc += new BefCcExcEventHandler(antClicExcl);
            ((Servidor)this.Objeto).AfterDelete += new SYRELINClassBD.AfterDeletEventHandler(aposExcluir);

            setArrayObjetos();
            // With no user filter, the secretariat starts at "1".
            if ( global::Folha.classes.Empresa.WherUsuar.Equals("") ) edtSecret.Text = "1";
            carrListServ(false, "", 0);

            //Controle de funcionários nas abas (ativo, inativo, pend)
            if (listaServ.Rows.Count == 0)
            {
                // Lists each situation other than inactive with its lowest company code. If the
                // first row is situation 1, active is chosen; otherwise pending is. The
                // secretariat becomes that row's company. Example: rows (1,'5') and (3,'2') give
                // active, secretariat 5.
                string sqlOrderBy = "select SITUA_SERVI, min(CODIG_EMPRE) from SERVI_VINCU where SITUA_SERVI <> '2' group by SITUA_SERVI order by SITUA_SERVI";
                DataSet dsOrderBy = global::Folha.classes.infoBD.ObjConexao.getDataSet(sqlOrderBy, ref global::Folha.classes.infoBD.Conn);
                if ( dsOrderBy.Tables[0].Rows.Count > 0 )
                {
                    if (dsOrderBy.Tables[0].Rows[0][0].ToString().Equals("1")) rbListFunc_Ativ.Checked = true;
                    else rbListFunc_Pend.Checked = true;

                    edtSecret.Text = dsOrderBy.Tables[0].Rows[0][1].ToString();
                }
                carrListServ(false, "", 0);
            }
            // Next fallback: inactive servidores, keeping the secretariat already set.
            if (listaServ.Rows.Count == 0)
            {
                rbListFunc_Inat.Checked = true;
                carrListServ(false, "", 0);
            }

            if (listaServ.Rows.Count == 0)
            {
                string sqlOrderBy = "select SITUA_SERVI, min(CODIG_EMPRE) from SERVI_VINCU where SITUA_SERVI <> '2' group by SITUA_SERVI order by SITUA_SERVI";
                DataSet dsOrderBy = global::Folha.classes.infoBD.ObjConexao.getDataSet(sqlOrderBy, ref global::Folha.classes.infoBD.Conn);
                if ( dsOrderBy.Tables[0].Rows.Count > 0 )
                {
                    if (dsOrderBy.Tables[0].Rows[0][0].ToString().Equals("1")) rbListFunc_Ativ.Checked = true;
                    else rbListFunc_Pend.Checked = true;

                    edtSecret.Text = dsOrderBy.Tables[0].Rows[0][1].ToString();
                }
                carrListServ(false, "", 0);
            }
            // Last fallback: pending situation.
            if (listaServ.Rows.Count == 0)
            {
                rbListFunc_Pend.Checked = true;
                carrListServ(false, "", 0);
            }

            carrObjConsSimpl();

            // For one fixed CNPJ, bank fields are editable from user level 3 upward. For all
            // others, level 5 is needed. Agency, account and account type follow the bank field.
            if ( global::Folha.classes.Empresa.Cnpj.Equals("22980999000115") )
                edtBanco.ReadOnly = global::Folha.classes.infoBD.ObjConexao.NivUsuar < 3;
            else
                edtBanco.ReadOnly = global::Folha.classes.infoBD.ObjConexao.NivUsuar < 5;

            edtAgencia.ReadOnly = edtBanco.ReadOnly;
            edtConta.ReadOnly = edtBanco.ReadOnly;
            gbTpConta.Enabled = !edtBanco.ReadOnly;
            // FPermCPFVazio is read here and used only in antClicSalv.
            FPermCPFVazio = utils.getCfgExtra("CPF_VAZIO", -1, "2").Equals("1");

            btnImpVinc.Visible = global::Folha.classes.Empresa.Cnpj.Equals("22980999000115");

            // With an empty grid the object is put in browse state so the form shows no record in
            // edit.
            if ( listaServ.Rows.Count == 0 ) ((Servidor)this.Objeto).State = Tipos.State.dsBrowse;

            if ( !PerdaSalar.formTaAberto( "frmFavorecido") )
            {
                // An initial registration starting with "REC" removes the employment-link tab,
                // unless frmFavorecido is open.
                if ( FMatriInic.StartsWith("REC") ) tabControlServ.TabPages.Remove(tbVincEmpreg);
            }

            btnDirecEvt.Visible = (global::Folha.classes.infoBD.ObjConexao.NivUsuar != 1);
        }

        /// <summary>
        /// Builds the servidor query and binds it to listaServ. trazPresServ keeps function
        /// '999999'. matrPadr adds one link's servidor. A non-zero codServPadr restricts the query
        /// to that servidor key and leaves State as it is.
        /// </summary>
        private void carrListServ(bool trazPresServ, string matrPadr, int codServPadr)
        {
            if (!trazPresServ && FMatriInic.StartsWith("REC")) trazPresServ = true;
            // While State is dsInactive, ListaServCellEnter returns early, so the cell entries
            // fired by rebinding do not load records.
            if (codServPadr == 0) ((Servidor)this.Objeto).State = Tipos.State.dsInactive; //Para entrar na select

            this.Cursor = Cursors.WaitCursor;

            // Left joins keep servidores that have no link. That is why the inactive filter also
            // accepts a null situation.
            string strSQL = "select S.CODIG_SERVI, S.NOMES_SERVI from SERVIDOR S left join SERVI_VINCU SV " + 
                            "on S.CODIG_SERVI = SV.CODIG_SERVI left join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE left join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO " +
                            "left join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO";
            if ( codServPadr != 0 )
            {
                strSQL += " where S.CODIG_SERVI = " + codServPadr.ToString();
            }
            else
            {
                // Without an initial registration, the filter uses the situation buttons and, when
                // there is no user filter, the secretariat. With one, only that link code is kept.
                // Single quotes are doubled inside literals.
                if ( FMatriInic.Trim().Equals("") )
                {
                    if ( rbListFunc_Ativ.Checked ) strSQL += " where (SV.SITUA_SERVI = '1')";
                    else if ( rbListFunc_Inat.Checked ) strSQL += " where ((SV.SITUA_SERVI = '2') or (SV.SITUA_SERVI is null))";
                    else if ( rbListFunc_Pend.Checked ) strSQL += " where (SV.SITUA_SERVI = '3')";

                    if ( global::Folha.classes.Empresa.WherUsuar.Equals("") )
                        if ( !edtSecret.Text.Trim().Equals("") ) strSQL += " and SV.CODIG_EMPRE = '" + edtSecret.Text.Replace("'", "''") + "'";
                }
                else strSQL += " where SV.CODIG_VINCU = '" + FMatriInic.Replace("'", "''") + "'";

                if ( !global::Folha.classes.Empresa.WherUsuar.Equals("") )
                {
                    // The user filter is appended as it stands, and then replaces the '999999'
                    // exclusions below.
                    strSQL += " and " + global::Folha.classes.Empresa.WherUsuar;

                }else
                {
                    strSQL += " and S.CODIG_SERVI <> '999999'";
                    if ( !trazPresServ ) strSQL += " and SV.FUNCA_SERVI <> '999999'";
                    // AND binds tighter than OR, so this link's servidor is returned even when it
                    // fails every earlier condition. For example, an inactive link shows while
                    // "active" is selected.
                    if ( !matrPadr.Equals("")) strSQL += " or SV.CODIG_VINCU = '" + matrPadr.Replace("'", "''") + "'";
                }
            }
            // Grouping turns a servidor with several links into one row.
            strSQL += " group by S.CODIG_SERVI, S.NOMES_SERVI order by S.NOMES_SERVI";

            DataSet ds = global::Folha.classes.infoBD.ObjConexao.getDataSet(strSQL, ref global::Folha.classes.infoBD.Conn);
            listaServ.DataSource = ds.Tables[0];
            // The hidden column 0 is named CODIG_SERVI, which posDGV and ListaServCellEnter look
            // up by name.
            listaServ.Columns[0].Visible = false;
            listaServ.Columns[0].Name = "CODIG_SERVI";
            listaServ.Columns[1].Name = "NOMES_SERVI";
            listaServ.Columns[1].HeaderText = "FUNCIONÁRIO";
            // The name column takes nine tenths of the grid width: 500 pixels gives 450.
            listaServ.Columns[1].Width = (listaServ.Width - listaServ.Width/10);
            listaServ.Show();

            ds = null;
            GC.Collect();

            if ( listaServ.Rows.Count > 0 )
            {
                ((Servidor)this.Objeto).State = Tipos.State.dsBrowse;
                utils.setEnabCampos(this, true);
                listaServ.Focus();
            }
            // A single row leaves FEhNew as it was, so a record just created keeps its new status.
            if ( listaServ.Rows.Count > 1 ) FEhNew = false;

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Loads the current Servidor into the controls while State is dsInactive, then returns to
        /// dsBrowse. Only the visible tab's data is loaded: links, extra notes, or the account view
        /// for the registration. Leave this order unchanged so grid events do not reload mid-fill.
        /// </summary>
        private void forcAjustDadFrm()
        {
            ((Servidor)this.Objeto).State = Tipos.State.dsInactive;

            ((Servidor)this.Objeto).setControlObjeto(this);
            edtSecret.Text = ((Servidor)this.Objeto).Secret.Value.ToString();

            if ( !edtNome.Enabled ) utils.setEnabCampos(this, true);
            if ( tabControlServ.SelectedTab == tbVincEmpreg ) carrListVinc();
            else if ( tabControlServ.SelectedTab == tbInfExtras ) carrListObs();
            else visEscConta(((Servidor)this.Objeto).Matricula.Value.ToString());
            // Leaves are reloaded only when that inner tab is showing. On the links tab, the grid
            // is positioned on FMatriLoc.
            if ( tabControlVincul.SelectedTab == tabAfast ) carrListAfast();
            if ( tabControlServ.SelectedTab == tabVinc ) utils.posDGV(listVinculos, "CODIG_VINCU", FMatriLoc);

            ((Servidor)this.Objeto).State = Tipos.State.dsBrowse;
            // Runs after State returns to dsBrowse.
            utils.setObjSrcRPMControl((Servidor)this.Objeto, this);
        }

        private void ListaServCellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Copies the Servidor's State onto the base object so both report the same mode.
            if ( ((Servidor)this.Objeto).State != Objeto.State ) Objeto.State = ((Servidor)this.Objeto).State;
            if ( ((Servidor)this.Objeto).State == Tipos.State.dsInactive ) return;

            // Reloads only when the row has a key, autSetServ is on, and the key differs from the
            // one loaded. Entering a cell of the same row again does nothing.
            if ( !listaServ.CurrentRow.Cells["CODIG_SERVI"].Value.ToString().Equals("") && ((Servidor)this.Objeto).State != Tipos.State.dsInactive && autSetServ &&
                listaServ.CurrentRow.Cells["CODIG_SERVI"].Value.ToString() != ((Servidor)this.Objeto).Chave.Value.ToString())
            {
                ((Servidor)this.Objeto).Matricula.Value = "";
                ((Servidor)this.Objeto).Chave.Value = listaServ.CurrentRow.Cells["CODIG_SERVI"].Value.ToString();
                ((Servidor)this.Objeto).setVlrObjChave();
                // Matricula is cleared before the key lookup, and FMatriInic is put back
                // afterwards when one was given.
                if (!FMatriInic.Equals("")) ((Servidor)this.Objeto).Matricula.Value = FMatriInic;
                forcAjustDadFrm(); 
            }
        }

        /// <summary>
        /// Writes the image stored under a fixed Foto key to imagens\Brasao.jpg in the startup
        /// folder, replacing any existing file. When the key is not found, nothing is written. The
        /// finally block closes the stream if the write throws.
        /// </summary>
        public static void forcBrasaoMun()
        {
            System.IO.FileStream fs = null;
            string nomArq = Application.StartupPath + "\\imagens\\Brasao.jpg";
            try
            {
                Foto foto = new Foto();
                foto.Cpf.Value = "LG_CTCHQ_ESQUE";
                if ( foto.setVlrObjChave() ) 
                {
                    fs = new System.IO.FileStream(nomArq, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                    fs.Write(foto.ImagFoto.CodBinario, 0, foto.ImagFoto.CodBinario.Length);
                    
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
                foto = null;
            }
            finally { if ( fs != null ) { fs.Close(); fs = null; } }
        }
        
        /// <summary>
        /// With a payroll key set (FChavFol &gt; 0), that payroll's summary is used. Otherwise the
        /// normal payroll for the ExecBco month, as "MM/yyyy", is used. Returns null when nothing
        /// is found or Pendente is "2".
        /// </summary>
        private ResumoFolha getResFolMes(string matricula)
        {
            ResumoFolha resFol = new ResumoFolha();

            if ( FChavFol > 0 ) resFol = resFol.getResumo(FChavFol, matricula);
            else 
            { 
                string anoMes = Funcao.getData(resFol.ExecBco).ToString("MM/yyyy");
                resFol.getResFolNorm(anoMes, matricula, true);
            }

            if ( Funcao.chavNula(resFol) ) resFol = null;
            else if ( resFol.Pendente.Value.ToString().Equals("2") ) resFol = null;

            return resFol;
        }

        /// <summary>
        /// Returns false for a null summary. When responOK is false the user is asked. The result
        /// is true only when the payroll row loads and is processed.
        /// </summary>
        private static bool ProcesFolServ(ResumoFolha res, bool responOK, ServiVincul sv)
        {
            if ( res == null ) return false;

            bool resultOK = false;
            if ( !responOK ) 
            {
                responOK = System.Windows.Forms.MessageBox.Show("Gostaria de atualizar a Folha do Servidor?", "Contoso Sistemas", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes;
            }
            if ( responOK )
            {
                utils.inicParada("Aguarde, atualizando a folha do servidor...");
                global::Folha.Folha fol = new global::Folha.Folha();
                fol.Chave.Value = res.ChavFol.Value;
                if ( fol.setVlrObjChave() ) 
                {
                    // The new routine is used only when PROCFOLNEW is "1" and libProcNew accepts
                    // this payroll. Otherwise Processar runs.
                    if ( utils.getCfgExtra("PROCFOLNEW", -1, "2").Equals("1") && frmFolha.libProcNew(fol) )
                    {
                        string msgAviso = "";
                        frmFolha.processNEW(fol, sv, 0, false, ref msgAviso, false, false);
                    }
                    else fol.Processar(sv, res, null, null, null, true);
                    resultOK = true;
                }
                fol = null;
                // finalParada also runs when the payroll lookup fails.
                utils.finalParada();
            }

            return resultOK;
        }

        /// <summary>
        /// Asks whether to print the current servidor or use a full filter, then exports the
        /// functional-record PDF. Cancelling the options dialog ends here.
        /// </summary>
        private void fichaFuncPDF()
        {
            bool imprimTodos = false;
            frmOpcoes opcs = new frmOpcoes();
                opcs.rbOpcao_1.Text = "Ficha Funcional do Servidor selecionado";
                opcs.rbOpcao_2.Text = "Filtro completo para impressões de fichas funcionais";

            if ( opcs.ShowDialog() == DialogResult.OK )
            {
                if ( opcs.rbOpcao_2.Checked ) imprimTodos = true;
            }
            else return;   
            opcs.Dispose();

            string strWhere = " where SV.CODIG_VINCU = '" + edtMatricula.Text.Replace("'", "''") + "'";
            if ( imprimTodos )
            {
                // The full filter starts by excluding function '999999' and adds the
                // advanced-filter SQL when one is given. The event-type and leave tabs are removed
                // first.
                strWhere = " where SV.FUNCA_SERVI <> '999999'";
                frmFilAvancado filtroAvan = new frmFilAvancado(global::Folha.classes.infoBD.frmPrin.AuxFiltAvanc, "1", null, false);
                filtroAvan.tabControl1.TabPages.Remove(filtroAvan.tabTipEv);
                filtroAvan.tabControl1.TabPages.Remove(filtroAvan.tabAfast);
                if ( filtroAvan.ShowDialog() == System.Windows.Forms.DialogResult.OK )
                {
                    if (!global::Folha.classes.infoBD.frmPrin.AuxFiltAvanc.SqlWher.Equals(""))
                        strWhere += " and " + global::Folha.classes.infoBD.frmPrin.AuxFiltAvanc.SqlWher;
                }
                filtroAvan.Dispose();
            }

            DataSet ds = null;
            // Every join is inner, so links missing a setor, cargo, section or secretariat are
            // left out of the PDF.
            string sqlFichaFunc = "select S.CPF_SERVI, S.NOMES_SERVI, S.BANCO_SERVI, S.AGENC_SERVI, S.CONTA_SERVI, S.LOGRA_SERVI, S.BAIRR_SERVI, S.CIDAD_SERVI, "+
                                  "S.ESTAD_SERVI, S.NRRES_SERVI, S.DTNAS_SERVI, S.CIDAD_NASCI, S.ESTAD_NASCI, S.GRINS_SERVI, S.CIVIL_SERVI, S.MAE_SERVI, S.PAI_SERVI, "+
                                  "S.IDENT_SERVI, S.EXPED_IDENT, S.ORGAO_IDENT, S.NUMER_CTPS, S.DRT_CTPS, S.EMISS_CTPS, S.PASEP_SERVI, S.PASEP_SERVI, S.NUMER_REGIS, S.LIVRO_REGIS, "+
                                  "S.FOLHA_REGIS, S.NUMER_CNH, S.CATEG_CNH, S.NUMER_TITUL, S.ZONA_TITUL, S.SECAO_TITUL, S.RESER_SERVI, SEC.DESCR_SECRE, SV.CODIG_VINCU, "+
                                  "SV.CODIG_SETOR, ST.DESCR_SETOR, SV.CODIG_CARGO, CG.DESCR_CARGO as CARGO, FC.DESCR_CARGO as FUNCAO, SC.DESCR_SECAO from SERVI_VINCU SV "+
                                  "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE "+
                                  "join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO join SETOR ST on SV.CODIG_SETOR = ST.CODIG_SETOR "+
                                  "join CARGO CG on SV.CODIG_CARGO = CG.CODIG_CARGO join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO" + 
                                  strWhere + " order by S.NOMES_SERVI";

            ds = global::Folha.classes.infoBD.ObjConexao.getDataSet(sqlFichaFunc, ref global::Folha.classes.infoBD.Conn);
            global::Folha.classes.fichaFuncPDF fichaPDF = new global::Folha.classes.fichaFuncPDF(ds.Tables[0]);
            Report pRpt = fichaPDF.getFichaPDF();
            // The PDF is saved as fichaFunc.pdf in the startup folder, replacing the previous one,
            // and then opened. Nothing is saved when getFichaPDF returns null.
            if ( pRpt != null )
            {
                string nomeArq = Application.StartupPath + "\\fichaFunc.pdf";
                pRpt.Save(nomeArq);
                global::Folha.classes.utils.abreArquiv(nomeArq);

                pRpt = null;
                ds.Dispose();
                ds = null;
            }
        }

        /// <summary>
        /// Opens the financial view for the current registration. When the link has a valid
        /// dismissal date, its month and year in "MM/yyyy" form are passed. Otherwise an empty
        /// string is passed.
        /// </summary>
        private void financeiro()
        {
            ServiVincul sv = new ServiVincul();
            sv.CodVincul.Value = edtMatricula.Text;
            sv.setVlrObjChave();
            string mesAno = "";
            if ( !sv.Demissao.Value.ToString().Equals("") )
                if ( Funcao.valData(sv.Demissao.Value.ToString()) )
                    mesAno = Funcoes.StrToDate(sv.Demissao.Value.ToString()).ToString("MM/yyyy");

            global::Folha.classes.utils.exibFinanc(sv, edtNome.Text, 2, mesAno, false, 0);
            sv = null;
        }

    }
}
