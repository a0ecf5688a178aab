using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Componentes.SYRELIN.Bases.Controle;
using Folha.classes;

namespace Folha.forms
{
    /// <summary>
    /// Description of frmCadastro.
    /// </summary>
    public partial class frmCadastro : frmPadrao
    {
        /// <summary>
        /// Mode the form was opened in; FrmCadastroShown reads it to load, lock or start an insert,
        /// and BtnNovoClick refuses new records when it is Consulta.
        /// </summary>
        private Tipos.ShowFormCad tpAbert = Tipos.ShowFormCad.tpNulo;
        public delegate void BefShowCadEventHandler();
        public delegate void AftCcSalvEventHandler();
        /// <summary>
        /// Handlers of the "Bef" events get a ref flag; setting it to true makes the caller stop
        /// before the save, delete or search.
        /// </summary>
        public delegate void BefCcSalvEventHandler(ref bool cancel);
        public delegate void BefCcNovEventHandler();
        public delegate void BefCcExcEventHandler(ref bool cancel);
        public delegate void AftCcExcEventHandler();
        public delegate void AftCcCancEventHandler();
        public delegate void BefCcLocEventHandler(ref bool cancel);
        public delegate void AftCcLocEventHandler();

        /// <summary>
        /// Objeto para parametrização do form
        /// </summary>
        private SYRELINClassBD objeto;
        
        #region Campos private/public
        public Object ultCpo = null;
        public TextBox cpoDescr = null;
        private bool houvAlter = false;
        private string wherCons = "";
        private bool FPermCPFVazio = false;
        #endregion

        #region Construtor
        /// <summary>
        /// Every event gets an empty handler here, so the form can raise them without null checks
        /// even when a subclass attaches nothing.
        /// </summary>
        public frmCadastro()
        {
            InitializeComponent();
            BefShowCad += new BefShowCadEventHandler(auxBefShowCad);
            AftCcSalv += new AftCcSalvEventHandler(auxAftCcSalv);
            BefCcSalv += new BefCcSalvEventHandler(auxBefCcSalv);
            BefCcNov += new BefCcNovEventHandler(auxBefCcNov);
            BefCcExc += new BefCcExcEventHandler(auxBefCcExc);
            AftCcExc += new AftCcExcEventHandler(auxAftCcExc);
            AftCcCanc += new AftCcCancEventHandler(auxAftCcCanc);
            BefCcLoc += new BefCcLocEventHandler(auxBefCcLoc);
            AftCcLoc += new AftCcLocEventHandler(auxAftCcLoc);
        }
        #endregion

        #region Eventos Padrão
        public event BefShowCadEventHandler BefShowCad;
        public event AftCcSalvEventHandler AftCcSalv;
        public event BefCcSalvEventHandler BefCcSalv;
        public event BefCcNovEventHandler BefCcNov;
        public event BefCcExcEventHandler BefCcExc;
        public event AftCcExcEventHandler AftCcExc;
        public event AftCcCancEventHandler AftCcCanc;
        public event BefCcLocEventHandler BefCcLoc;
        public event AftCcLocEventHandler AftCcLoc;
        #endregion									

        #region Auxiliares Eventos padrão
        private void auxBefShowCad() 
        {
            //nada a fazer	
        }

        private void auxAftCcSalv()
        {
            //nada a fazer
        }

        private void auxBefCcSalv(ref bool cancel)
        { 
            //nada a fazer
        }

        private void auxBefCcNov()
        {
            //nada a fazer
        }

        private void auxBefCcExc(ref bool cancel)
        {
            //nada a fazer
        }
	
        private void auxAftCcExc()
        {
            //nada a fazer
        }
		
        private void auxAftCcCanc()
        {
            //nada a fazer
        }
	
        private void auxBefCcLoc(ref bool cancel)
        {
            //nada a fazer
        }
	
        private void auxAftCcLoc()
        {
            //nada a fazer
        }

        #endregion

        #region Propriedades
        public string WherCons
        {
            get
            {
                return wherCons;
            }
            set
            {
                wherCons = value;
            }
        }

        public bool HouvAlter
        {
            get
            {
                return houvAlter;
            }
            set
            {
                houvAlter = value;
            }
        }

        public SYRELINClassBD Objeto
        {
            get
            {
                return objeto;
            }
            set
            {
                objeto = value;
            }
        }

        public Tipos.ShowFormCad TpAbert
        {
            get
            {
                return tpAbert;
            }
            set
            {
                tpAbert = value;
            }
        }
        #endregion

        #region Eventos do tipo exec().

        /// <summary>
        /// Clique do botão "Novo" do formulário
        /// </summary>
        public void BtnNovoClick(object sender, EventArgs e)
        {
            // A form opened only for viewing cancels any pending state before warning, so the
            // buttons return to browsing.
            if (tpAbert == Tipos.ShowFormCad.tpConsultar)
            {
                BtnCancelarClick(null, null);

                MessageBox.Show("Esse cadastro está bloqueado para nova inclusões!!!", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // In Insercao mode the object is not cleared, so values the caller loaded before
                // showing the form survive into the new record.
                if (tpAbert != Tipos.ShowFormCad.tpInserir)
                    objeto.Clear();
               
                //habilitar campos
                utils.setEnabCampos(this, true);

                //limpa conteúdo dos campos
                Funcao.limpaCampos(this);

                //sempre tem que estar antes, pois o .clear() limpa os campos do objeto, descartanto as alterações feitas nos campos de busca
                BefCcNov();

                // The state change comes last because the object's state handler
                // (localOnStateChange) toggles the buttons based on it.
                objeto.State = Tipos.State.dsInsert;
            }
        }

        /// <summary>
        /// Walks the container tree depth-first and returns the first JalvoTix or SYRELINMaskEdit bound
        /// to the field, or null when none is found, so the save can focus the empty required
        /// control.
        /// </summary>
        private Control cpoObrigBrco(Control contaner, SYRELINField rpmField)
        {
            Control c = null;

            foreach (Control f in contaner.Controls)
            {
                if ((f.GetType().ToString() == "System.Windows.Forms.GroupBox") ||
                     (f.GetType().ToString() == "System.Windows.Forms.Panel") ||
                    (f.GetType().ToString() == "System.Windows.Forms.TabControl") ||
                    (f.GetType().ToString() == "System.Windows.Forms.TabPage"))
                {
                    c = cpoObrigBrco(f, rpmField);

                    if (c != null)
                        break;
                }
                else
                {
                    if ((f.GetType().ToString() == "Componentes.SYRELIN.Bases.Controle.JalvoTix") ||
                         (f.GetType().ToString() == "Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit"))
                    {
                        // JalvoTix is matched by field reference, while SYRELINMaskEdit is matched by
                        // field name; a mask edit bound to a different SYRELINField instance with the
                        // same name still matches.
                        if (f.GetType().ToString() == "Componentes.SYRELIN.Bases.Controle.JalvoTix")
                            if (((JalvoTix)f).DataField == rpmField)
                                c = f;

                        if (f.GetType().ToString() == "Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit")
                            if (((SYRELINMaskEdit)f).DataField.NomField == rpmField.NomField)
                                c = f;

                        if (c != null)
                            break;
                    }
                }
            }

            return c;
        }

        /// <summary>
        /// Returns the pipe-delimited list of columns whose changes must be sent to eSocial for the
        /// table, or an empty string for any other table. Each name is wrapped in pipes, so a
        /// lookup such as "|SEXO_SERVI|" cannot match part of a longer name.
        /// </summary>
        public static string getCpoESocial(string nomTabela)
        {
            string cpos = "";

            if (nomTabela.Equals("SERVIDOR"))
            {
                cpos = "|DTNAS_SERVI|NOMES_SERVI|DEFIC_SERVI|NACIO_SERVI|GRINS_SERVI"+
                        "|CIVIL_SERVI|RACOR_SERVI|SEXO_SERVI|ESTAD_SERVI|MUNIC_ENDER|CEP_SERVI|BAIRR_SERVI|LOGRA_SERVI|";
            }
            else
                if (nomTabela.Equals("SERVI_VINCU"))
                {
                    cpos = "|DTADM_SERVI|POSSE_SERVI|FUNCA_SERVI|CODIG_CARGO|TPPRE_VINCU|CODIG_SETOR|";
                }
                else
                    if (nomTabela.Equals("SERVI_VINCU_EX"))
                    {
                        cpos = "|CNPJ_SESSA|TIPO_SESSA|DTADM_SESSA|MATRIC_SESSA|TPPRE_SESSA|TPBEN_INATI|";
                    }
                    else
                        if (nomTabela.Equals("DEPENDENTE"))
                        {
                            cpos = "|DEPEN_IRRF|NOMES_DEPEN|SEXO_DEPEN|DEFIC_DEPEN|PAREN_DEPEN|NASCI_DEPEN|DEPEN_SALFA|TIPO_ESOCI|";
                        }
                        else
                            if (nomTabela.Equals("TIPO_EVENTO"))
                            {
                                cpos = "|DESCR_TIPEV|EVVIN_TIPEV|APLIC_PREVI|APLIC_IPMA|APLIC_IRRF|NATUR_ESOCI|";
                            }

            return cpos;
        }

        /// <summary>
        /// True when at least one eSocial column differs from its old value. Only the first changed
        /// column is looked at, so ehRetif is set only when that first change is DTADM_SERVI,
        /// POSSE_SERVI or CODIG_SETOR and the stored receipt can still be rectified.
        /// </summary>
        private bool teveAlterCpoESocial(SYRELINClassBD classe, ref bool ehRetif)
        {
            bool teve = false;
            ehRetif = false;
            // The table name is taken from the first field, so the object must have at least one
            // field.
            String cpos = getCpoESocial(classe.Campos[0].NomTable);
            
            foreach (SYRELINField f in classe.Campos)
            {
                if (cpos.Contains("|"+f.NomField+"|"))
                {
                    if (!f.OldValue.ToString().Equals(f.Value.ToString()))
                    {
                        if ("|DTADM_SERVI|POSSE_SERVI|CODIG_SETOR|".Contains("|" + f.NomField + "|"))
                        {
                            if (frmESocial.recibPodeRetif(classe.fieldByName("RECIB_ESOCI", false).Value.ToString()))
                                ehRetif = true;
                        }

                        teve = true;
                        break;
                    }
                }
            }



            // A change only counts while the linked employment bond has situation "1"; a bond with
            // a non-null key and any other situation clears the flag.
            if (teve)
            {    
                ServiVincul sv = null;
                
                if (classe.Campos[0].NomTable.Equals("SERVIDOR"))
                {
                    sv = new ServiVincul();

                    ((SYRELINField)sv.CodVincul).Value = classe.fieldByName("CODIG_VINCU", false).Value.ToString();
                
                    sv.setVlrObjChave();
                }
                else
                    if (classe.Campos[0].NomTable.Equals("DEPENDENTE"))
                    {                        
                        Servidor ser = new Servidor();
                        // For a dependant, the bond is reached through the employee's registration
                        // number, found from CODIG_SERVI.
                        ser = ser.getServidor((comum.Funcoes.StrToInt(classe.fieldByName("CODIG_SERVI", false).Value.ToString())));
                        
                        sv = new ServiVincul();

                        ((SYRELINField)sv.CodVincul).Value = ((SYRELINField)ser.Matricula).Value.ToString();

                        sv.setVlrObjChave();

                        ser = null;
                    }
                    else
                        if (classe.Campos[0].NomTable.Equals("SERVI_VINCU"))
                            sv = (ServiVincul) classe;

                if (!Funcao.chavNula(sv) && !((SYRELINField)sv.Situacao).Value.ToString().Equals("1"))
                    teve = false;

                
                sv = null;
                
            }

            return teve;
        }

        /// <summary>
        /// Returns the institution code of the management unit that owns the bond's department, or
        /// 0 when no row matches. Single quotes are doubled because the registration number is
        /// concatenated into the SQL text.
        /// </summary>
        public static int getChavInstiSV(string matricula)
        {
            int instiSV = 0;
            string sql = "select UG.CODIG_INSTI from SERVI_VINCU SV join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE" +
            " join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES where SV.CODIG_VINCU = '"+(matricula ?? "").Replace("'", "''")+"'";

            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            if (ds.Tables[0].Rows.Count > 0)
                instiSV = comum.Funcoes.StrToInt(ds.Tables[0].Rows[0][0].ToString());

            ds.Dispose();

            return instiSV;
        }
        
        /// <summary>
        /// Clique do botão "Salvar" do formulário
        /// </summary>
        public void BtnSalvarClick(object sender, EventArgs e)
        {
            bool teveAlterESocial = false;
            
            //Setar o usuario logado para auditoria
            if (infoBD.ObjConexao.UsuarLog != infoBD.frmPrin.ChavUsuarInic)
                infoBD.ObjConexao.UsuarLog = infoBD.frmPrin.ChavUsuarInic;

            // This refreshes the logged-in user code after the audit user has been synchronised
            // above.
            infoBD.recupCodUsuarLog();

            //Somente o Supervisor pode alterar as tabelas na base.
            if (frmPrincipal.BloqAltUs)
            {
                MessageBox.Show("Esse usuário não tem permissão para alteração na Base de Dados!!!", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Clearing the active control makes the focused editor commit its value before
            // validation. The check further down only goes ahead when focus was not taken back in
            // the meantime.
            this.ActiveControl = null;
            // Mono ignores a null ActiveControl: making Salvar the active control validates the field the same way,
            // also when Salvar is hidden (frmServi's Vínculos tab) and can't take the focus
            if (this.ActiveControl != null) this.ActiveControl = btnSalvar;

            // variável para controle do cadastro incompleto
            bool incomp = false;
            //verifica se campo descrição tá vazio  
            if (cpoDescr != null)
            {
                if (cpoDescr.Text.Trim().Equals(""))
                {

                    incomp = true;

                    // These two forms never keep an incomplete record, so a blank description
                    // closes the form instead of asking for input.
                    if ((base.Name.Equals("frmItemFolha"))||( base.Name == "frmEventFixo"))
                    {
                        // fecha o formulario direto para não causar erro de digitação
                        // nestes formularios não deixa cadastro incompleto
                        Close();
                    }
                    else
                    {
                        
                        if (base.Name.Equals("frmServi"))
                            Funcao.msgErroSimpl("O Campo \"Nome do servidor\" não pode ficar em branco. Verifique...");
                        else
                            Funcao.msgErroSimpl("O Campo \"Descrição\" não pode ficar em branco. Verifique...");
                        
                        cpoDescr.Focus();
                    }

                    return;
                }
            }

            // The object is synchronised with the controls before and after BefCcSalv, so whatever
            // the handler writes into either side is included in the save.
            if ((this.ActiveControl == null) || (this.ActiveControl == btnSalvar))
            {
                //informa o objeto para ControlSourc
                objeto.setObjetoControl(this);

                //antes de tudo salva as alterações
                BefCcSalv(ref incomp);

                //coloca o form novamente nos seeus controles
                objeto.setObjetoControl(this);

                //Se o evento gerar cadastro incompleto retorna
                if (incomp)
                    return;

                // Obter os campos que precisam da alteração no eSocial.
                String eSocialCampos = getCpoESocial(objeto.Campos[0].NomTable);

                // The favoured-party form, the empty-CPF option, category 888 bonds and bonds
                // whose situation is not "1" all clear the list, so no eSocial fields become
                // required and no eSocial change is detected.
                if (this.Name.Equals("frmFavorecido"))
                    eSocialCampos = "";
                else
                    if (FPermCPFVazio)
                        eSocialCampos = "";
                    else
                        if (objeto.Campos[0].NomTable.Equals("SERVI_VINCU"))
                        {
                            // Se categoria = 888 então não enviará eSocial porque se trata de dados do tansferidos.
                            if (((ServiVincul) objeto).CarVinc.Value.Equals("888"))
                                eSocialCampos = "";

                            if (!((ServiVincul) objeto).Situacao.Value.Equals("1"))
                                eSocialCampos = "";
                        }


                // Identifica se houve alteração em algum dos campos que serão enviados ao eSocial.
                bool eh_retifS2205o206 = false;
                // A newly inserted dependant always counts as an eSocial change. Other tables are
                // compared only while editing and only when the list is not empty.
                if (objeto.Campos[0].NomTable.Equals("DEPENDENTE") && objeto.State == Tipos.State.dsInsert)
                    teveAlterESocial = true;
                else 
                    if ((objeto.State == Tipos.State.dsEdit) && !eSocialCampos.Equals(""))  
                    teveAlterESocial = teveAlterCpoESocial(objeto, ref eh_retifS2205o206);

                //antes de tudo verifica se os campos requeridos foram preenchidos           

                foreach (SYRELINField f in objeto.Campos)
                {    
                    // eSocial columns are made required permanently on the field object, except
                    // for SERVI_VINCU_EX. Both an empty string and "0" count as missing.
                    if (!f.Requerido && !f.NomTable.Equals("SERVI_VINCU_EX"))
                        if (eSocialCampos.Contains("|" + f.NomField + "|"))
                            f.Requerido = true;

                    string v = "";

                    if (f.Value != null)
                        v = f.Value.ToString();

                    if ((f.Requerido) && ((v.Equals("")) || (v.Equals("0"))))
                    {
                    
                        string nomCpo = f.NomField;
                    
                        if (!f.ApelidField.Equals(""))
                            nomCpo = f.ApelidField;

                        Control ctrl;
                        ctrl = cpoObrigBrco(this, f);
                        
                        if (ctrl != null)
                        {
                            MessageBox.Show ("O Campo: '"+ nomCpo +"' está sem valor. Verifique...");
                            ctrl.Focus();
                        }
                        else
                            MessageBox.Show("O Campo: '" + nomCpo + "' está sem valor. Verifique...");
                           
                        return;
                    }
                }
                
                // ALTERAÇÃO
               if (objeto.State == Tipos.State.dsEdit)
               {
                    // Level 3 is the edit permission, 2 the insert permission and 4 the delete
                    // permission passed to frmLogin.Autoriza.
                    if (frmLogin.Autoriza(objeto, 3))
                    {
                        if (objeto.alterar())
                        {
                            houvAlter = true;

                            // Event types go to the event-rectification routine. A rectifiable
                            // bond change goes to addPRetif. Any other change is queued as a bond
                            // change; for a dependant, the employee is queued.
                            if ("|SERVIDOR|DEPENDENTE|SERVI_VINCU|SERVI_VINCU_EX|TIPO_EVENTO|".Contains("|"+ objeto.Campos[0].NomTable +"|" ))
                            {
                                if (teveAlterESocial)
                                {
                                    if (objeto.Campos[0].NomTable.Equals("TIPO_EVENTO"))
                                    {
                                        string s_proc_retif_eSocial = "";
                                        TipoEvento te = (TipoEvento)objeto;
                                        frmESocial.setTpEvtRetif(te, ref s_proc_retif_eSocial);
                                        te = null;
                                    }
                                    else
                                        if (eh_retifS2205o206)
                                            frmESocial.addPRetif(objeto);
                                        else
                                        {
                                            if (objeto.Campos[0].NomTable.Equals("DEPENDENTE"))
                                            {
                                                Servidor ser = new Servidor();
                                                ser = ser.getServidor((comum.Funcoes.StrToInt(objeto.fieldByName("CODIG_SERVI", false).Value.ToString())));

                                                frmESocial.addAlterSV(ser, false, DateTime.MinValue);

                                                ser = null;
                                            }
                                            else
                                                frmESocial.addAlterSV(objeto, false, DateTime.MinValue);
                                        }
                                }
                            }
                        }
                        // The state returns to browsing and the old values are reset even when
                        // alterar fails, as long as authorisation succeeded.
                        objeto.State = Tipos.State.dsBrowse;
                        objeto.setOldValue(true);
                    }
                }
                else //INSERCAO
                    if (frmLogin.Autoriza(objeto, 2))
                    {
                        if (objeto.inserir())
                        {
                            houvAlter = true;

                            if ((objeto.Campos[0].NomTable.Equals("DEPENDENTE")) && teveAlterESocial)
                            {
                                Servidor ser = new Servidor();
                                ser = ser.getServidor((comum.Funcoes.StrToInt(objeto.fieldByName("CODIG_SERVI", false).Value.ToString())));

                                frmESocial.addAlterSV(ser, false, DateTime.MinValue);

                                ser = null;
                            }
                        }
                        objeto.setControlObjeto(this);
                        objeto.State = Tipos.State.dsBrowse;
                        
                    }
            

                AftCcSalv();
            }
            

        }

        /// <summary>
        /// Operação de Cancelar
        /// </summary>
        public void Cancelar()
        {
            // Reloading the controls from the object throws away any unsaved edits on screen.
            objeto.setControlObjeto(this);

            this.ActiveControl = null;

            objeto.State = Tipos.State.dsBrowse;

            // The fields are disabled only when no record is loaded; AftCcCanc runs last so
            // handlers see the final state.
            if (Funcao.chavNula(objeto))
                utils.setEnabCampos(this, false);

            //sempre depois da chave do objeto setado para nulo (limpando)
            AftCcCanc();
        }

        /// <summary>
        /// Clique do botão "Cancelar" do formulário
        /// </summary>
        private void BtnCancelarClick(object sender, EventArgs e)
        {
            Cancelar();
        }

        /// <summary>
        /// Clique do botão "Excluir" do formulário
        /// </summary>
        private void BtnExcluirClick(object sender, EventArgs e)
        {
            //Setar o usuario logado para auditoria
            if (infoBD.ObjConexao.UsuarLog != infoBD.frmPrin.ChavUsuarInic)
                infoBD.ObjConexao.UsuarLog = infoBD.frmPrin.ChavUsuarInic;

            //Somente o Supervisor pode alterar as tabelas na base.
            if (frmPrincipal.BloqAltUs)
            {
                MessageBox.Show("Esse usuário não tem permissão para alteração na Base de Dados!!!", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
          
           
            bool cancel = false;

            //antes de fazer a exclusão
            BefCcExc(ref cancel);

            if (cancel)
                return;
          
            if (!frmLogin.Autoriza(objeto, 4))
                return;

            if (MessageBox.Show("Confirma a Exclusão?", "Exemplo Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                if (objeto.excluir())
                    houvAlter = true;

                Funcao.limpaCampos(this);
            }

            int ch = 0;
            // A key that does not parse as a number, or is zero or below, is treated as no record
            // and disables the fields.
            int.TryParse(objeto.Campos[0].Value.ToString(), out ch);
            if (ch <= 0)
                utils.setEnabCampos(this, false);

            //depois de limpar os campos...
            AftCcExc();
        }

        /// <summary>
        /// Clique do botão "Localizar" do formulário
        /// </summary>
        public void BtnLocalizarClick(object sender, EventArgs e)
        {

            //Setar o usuario logado para auditoria
            infoBD.recupCodUsuarLog();

            bool cancel = false;
            BefCcLoc(ref cancel);

            //se cancel for true retorna
            if (cancel)
                return;
            
            //mudando o estado para buscando
            objeto.State = Tipos.State.dsInactive;

            //setando o objeto na consultar
            objeto.Consultar(wherCons);

            //Insere a referência ao objeto na propriedade ControlSo urce do
            //objeto "RPMClassDB"(responsável por implementar as funcionalidades do
            //nosso objeto de persistência), os controles são os objetos
            //Atribuir uma referência ao objeto "RPMClassDB" para a propriedade
            //ControlSource dos componentes do form como "Edit", "MaskEdit" etc
            //faz com que estes componentes passem a ter suas propriedades
            //ReadOnly, Visible e até mesmo a mudar o curso do mouse de acordo com
            //o estado em que o objeto "RPMClassDB" se encontra naquele momento.
            objeto.setControlObjeto(this); //setando os campos do objeto nos campos do formulario

            //voltando o objeto para o estado inicial
            objeto.State = Tipos.State.dsBrowse;
        
            // The fields are enabled only when the search loaded a key.
            if (!objeto.Campos[0].Value.ToString().Equals(""))
            {
                utils.setEnabCampos(this, true);
            }
            else
                utils.setEnabCampos(this, false);

            AftCcLoc();
        }


        /// <summary>
        /// Clique do botão "Fechar" do formulário
        /// </summary>
        private void BtnFecharClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Evento onStateChange da classe SYRELINClassBD
        /// </summary>
        public void localOnStateChange()
        {
            //Activate the New button when browsing (2)
            btnNovo.Enabled = (objeto.State == Tipos.State.dsBrowse);

            //Activate the Excluir button when eather browsing (2) and the key is not null
            btnExcluir.Enabled = (btnNovo.Enabled && (!Funcao.chavNula(objeto)));
            btnLocalizar.Enabled = btnNovo.Enabled;
            btnFechar.Enabled = btnNovo.Enabled;
            //Activate the Salvar button when inserting (0) or editing (1)
            btnSalvar.Enabled = (objeto.State == Tipos.State.dsEdit || objeto.State == Tipos.State.dsInsert);
            btnCancelar.Enabled = btnSalvar.Enabled;

        }

        /// <summary>
        /// Seta legth dos campos encontrados
        /// </summary>
        private void setLengCpos(Control contaner)
        {
            bool apeli;

            foreach (Control f in contaner.Controls)
            {
                if ((f.GetType().ToString() == "System.Windows.Forms.GroupBox") ||
                    (f.GetType().ToString() == "System.Windows.Forms.Panel") ||
                    (f.GetType().ToString() == "System.Windows.Forms.TabControl") ||
                    (f.GetType().ToString() == "System.Windows.Forms.TabPage"))
                {
                    setLengCpos(f);
                }
                else
                {
                    if (f.GetType().ToString() == "Componentes.SYRELIN.Bases.Controle.JalvoTix")
                    {
                        JalvoTix ed = ((JalvoTix)f);
                        if (ed.DataField != null)
                        {
                            if (ed.DataField.GetType().ToString().Equals("Componentes.SYRELIN.Bases.StrSYRELINField"))
                            {
                                //este if é para que não vire letra maiúscula (campo apelido) do cadastro tabela tipo de evento

                                apeli = ("|APELI_TIPEV|".Contains("|"+ ed.DataField.NomField +"|"));

                                ed.MaxLength = comum.Funcoes.StrToInt(Funcao.soNumero(ed.DataField.TamField));

                                // Fields are forced to upper case except APELI_TIPEV, objects
                                // whose name contains ConvenExcel, and editors already set to
                                // lower case.
                                if ( !objeto.ToString().Contains("ConvenExcel")  & !apeli)
                                {
                                    if (ed.CharacterCasing != CharacterCasing.Lower)
                                        ed.CharacterCasing = CharacterCasing.Upper;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes every RPM control under the container non-editable. Edits and masked edits become
        /// read-only, lookup buttons are hidden and other RPM controls are disabled. A control that
        /// throws is skipped.
        /// </summary>
        private void setReadOnly(Control contaner)
        {
            foreach (Control f in contaner.Controls)
            {
                if ((f.GetType().ToString() == "System.Windows.Forms.GroupBox") ||
                    (f.GetType().ToString() == "System.Windows.Forms.Panel") ||
                    (f.GetType().ToString() == "System.Windows.Forms.TabControl") ||
                    (f.GetType().ToString() == "System.Windows.Forms.TabPage"))
                {
                    setReadOnly(f);
                }
                else
                {
                    if (f.GetType().ToString().StartsWith("Componentes.SYRELIN.Bases.Controle.RPM"))
                    {
                        try
                        {
                            if (f.GetType().ToString() == "Componentes.SYRELIN.Bases.Controle.JalvoTix")
                                ((JalvoTix)f).ReadOnly = true;
                            else
                                if (f.GetType().ToString() == "Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit")
                                    ((SYRELINMaskEdit)f).ReadOnly = true;
                            else
                                    if (f.GetType().ToString() == "Componentes.SYRELIN.Bases.Controle.SYRELINBtnCons")
                                ((SYRELINBtnCons)f).Visible = false;
                            else
                                        f.Enabled = false;
                        }
                        catch
                        {
                            continue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ocorre este evento sempre que a tela eh exibida
        /// </summary>
        private void FrmCadastroShown(object sender, EventArgs e)
        {
            try
            {
                // BefShowCad runs first so that subclasses can assign objeto before it is used
                // below.
                BefShowCad();

                //Attache the onStateChange method to handle state changes
                objeto.OnStateChange += new SYRELINClassBD.OnStateChangeEventHandler(localOnStateChange);

                //set o estado do objeto para RPMClassDB.State.dsBrowse e inicializa o controle de formulario
                objeto.State = Tipos.State.dsBrowse;

                utils.setEnabCampos(this, false);

                // Reads the CPF_VAZIO extra setting; "1" allows an empty CPF, which also switches
                // off eSocial checks on save.
                FPermCPFVazio = utils.getCfgExtra("CPF_VAZIO", -1, "2").Equals("1"); // na posição CPF_VAZIO, se "1", então permite cpf vazio.


                /*motivos de mudança de estado*/
                /*Consulta*/
                switch (tpAbert)
                {
                    case Tipos.ShowFormCad.tpConsultar:
                        objeto.State = Tipos.State.dsLoad;

                        objeto.setControlObjeto(this); //setando os campos do objeto nos campos do formulario

                        //voltando o objeto para o estado inicial
                        objeto.State = Tipos.State.dsBrowse;

                        utils.setEnabCampos(this, false);
                        break;
                    /*Alteração*/
                    case Tipos.ShowFormCad.tpAlterar:
                        objeto.State = Tipos.State.dsLoad;

                        objeto.setControlObjeto(this); //setando os campos do objeto nos campos do formulario

                        //voltando o objeto para o estado inicial
                        objeto.State = Tipos.State.dsBrowse;

                        utils.setEnabCampos(this, true);
                        break;
                    /*Inserção*/
                    case Tipos.ShowFormCad.tpInserir:
                        BtnNovoClick(null, null);
                        break;
                }


                //seta o length dos campos encotrados
                setLengCpos(this);

                //Senha == 1 significa usuario consulta
                if ( infoBD.ObjConexao.NivUsuar == 1 )
                {
                    btnNovo.Visible = false;
                    btnCancelar.Visible = false;
                    btnExcluir.Visible = false;
                    btnSalvar.Visible = false;
                    setReadOnly(this);              
                }
            }
            catch (Exception x)
            {
                MessageBox.Show("Erro ao carregar as configurações. Erro: " + x.Message);
            }
        }

        private void msgUltCpo()
        {
            if ((objeto.State == Tipos.State.dsEdit) || (objeto.State == Tipos.State.dsInsert))
            {
                switch (MessageBox.Show("Gostaria de salvar as alterações?", "Exemplo Sistemas", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        BtnSalvarClick(null, null);
                        break;
                    case DialogResult.No:
                        BtnCancelarClick(null, null);
                        break;
                    case DialogResult.Cancel:
                        break;
                }
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool retorno = true;
            switch (keyData)
            {
                // Enter on the control set as ultCpo asks whether to save instead of moving focus.
                // It returns true, so the key is consumed.
                case Keys.Return:
                    {
                        //verifica se é o ultimo campo
                        if (this.ActiveControl == ultCpo)
                        {
                            msgUltCpo();
                            keyData = Keys.None;
                        }
                        else
                            retorno = base.ProcessCmdKey(ref msg, keyData);                        
                    }
                    break;
                default:
                    retorno = base.ProcessCmdKey(ref msg, keyData);
                    break;
            }
            return retorno;
        }

        /// <summary>
        /// Evento realizado sempre que a tela eh fechada
        /// </summary>
        private void FrmCadastroFormClosing(object sender, FormClosingEventArgs e)
        {
            string cDescr = "";
            string complem = "a alteração?";

            if (objeto.State == Tipos.State.dsInsert)
                complem = "a inclusão?";

            if (cpoDescr != null)
                cDescr = cpoDescr.Text;


            // The prompt appears for any edit, but for an insert only when the description has
            // text; a blank new record is dropped silently.
            if (!frmPrincipal.BloqAltUs)
                if ((objeto.State == Tipos.State.dsEdit) || (objeto.State == Tipos.State.dsInsert && !cDescr.Trim().Equals("")))
                    if (MessageBox.Show("Gostaria de salvar " + complem, "Exemplo Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        BtnSalvarClick(null, null);
                        // A save that did not go through keeps the form open; a form that starts a new record after saving closes
                        if ((objeto.State == Tipos.State.dsEdit) || (objeto.State == Tipos.State.dsInsert && cpoDescr != null && !cpoDescr.Text.Trim().Equals("")))
                            e.Cancel = true;
                    }
                    else
                        BtnCancelarClick(null, null);

            System.GC.Collect();
        }

        /// <summary>
        /// Atalhos do formulario
        /// </summary>
        private void FrmCadastroKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Insert:
                    btnNovo.Focus();
                    // Each shortcut focuses its button and sends Enter, so it triggers the same
                    // click handler.
                    SendKeys.Send("{ENTER}");
                    break;
                case Keys.F2:
                    btnSalvar.Focus();
                    SendKeys.Send("{ENTER}");
                    break;
                case Keys.F7:
                    btnLocalizar.Focus();
                    SendKeys.Send("{ENTER}");
                    break;
                case Keys.F11:
                    frmLog frmL = new frmLog(objeto);
                    frmL.ShowDialog();
                    frmL.Dispose();
                    break;
            }
        }
        #endregion

        #region Método

        /// <summary>
        /// Tells a handler whether the user is leaving through Cancelar or with no active control,
        /// so validation on leaving a field can be skipped.
        /// </summary>
        public bool taCancelando()
        {
            bool retorno = false;
            if ((this.ActiveControl == null) || (this.ActiveControl.Name.Equals(btnCancelar.Name)))
                retorno = true;
            return retorno;
        }

        #endregion
    }
}
