/*
 * Provides a Windows Forms screen, built on frmCadastro, for editing one control unit record. The
 * constructor binds the record's key, name and two sort-order fields to controls. On Shown, the
 * form attaches insert, new-record and before-load hooks and, if the record already has a key,
 * loads it for editing. Each state change of the record enables or disables three buttons: one
 * lists linked departments, one lists positions through an advanced filter, and one sets a
 * per-unit option for each leave type's pay event. That option is kept with getCfgExtra and
 * setCfgExtra under a name built from the leave type key and the unit key, and it can be copied to
 * every other unit.
 */
using comum;
using Folha.classes;
using System;
using System.Data;
using System.Windows.Forms;

namespace Folha.forms
{
	public class frmUnidControl : frmCadastro
	{
		/// <summary>
		/// The record edited by the form. A non-null constructor argument replaces this default
		/// instance, so a null argument leaves a new empty object.
		/// </summary>
		private UnidControl unidControl = new UnidControl();

		/// <summary>
		/// Filter state created on each Shown and handed to the advanced filter dialog; the SqlWher
		/// text that the dialog fills is then passed to the position list.
		/// </summary>
		public auxFiltAvanc FAuxFiltAvanc;

		private Componentes.SYRELIN.Bases.Controle.SYRELINLabel lblCodigo;

		private Componentes.SYRELIN.Bases.Controle.JalvoTix edtDescricao;

		private Label label1;

		private Label label2;

		private GroupBox groupBox6;

		private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton OrdFec_UOSC;

		private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton OrdFec_UO;

		private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton OrdFec_SC;

		private GroupBox groupBox1;

		private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton OrdConf_SC;

		private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton OrdConf_UOSC;

		private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton OrdConf_UO;

		private Button btnUOVincul;

		private Button btnManCargVag;

		private Button btnConfEvtAfastUC;

		private Button button1;

		private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton OrdConf_UOST;

		private Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton OrdFec_UOST;

		/// <summary>
		/// Leave type key of the last confirmed adjustment. It stays empty until the first
		/// confirmation.
		/// </summary>
		private string FUltAfastConf = "";

		private System.ComponentModel.IContainer components = null;

		public frmUnidControl(UnidControl uc)
		{
			InitializeComponent();
			if (uc != null)
			{
				unidControl = uc;
			}
			// This assignment, the bindings and the OnStateChange subscription all come after the
			// replacement above, so they attach to the passed record and not to the discarded
			// default.
			Objeto = unidControl;
			ultCpo = edtDescricao;
			cpoDescr = edtDescricao;
			utils.setObjSrcRPMControl(unidControl, this);
			unidControl.OnStateChange += localOnStateChange;
			// The key is shown in a label and the description in the only text box, which is also
			// the first and last field for focus handling.
			lblCodigo.DataField = unidControl.Chave;
			edtDescricao.DataField = unidControl.Nome;
			// All four radio buttons in a group share one field; the checked one writes its
			// VlrChecked value, "1" to "4".
			OrdConf_UO.DataField = unidControl.TpOrdemConfer;
			OrdConf_UOSC.DataField = unidControl.TpOrdemConfer;
			OrdConf_SC.DataField = unidControl.TpOrdemConfer;
			OrdConf_UOST.DataField = unidControl.TpOrdemConfer;
			OrdFec_UO.DataField = unidControl.TpOrdemFolha;
			OrdFec_UOSC.DataField = unidControl.TpOrdemFolha;
			OrdFec_SC.DataField = unidControl.TpOrdemFolha;
			OrdFec_UOST.DataField = unidControl.TpOrdemFolha;
		}

		private void antInserir()
		{
			// A new record takes its key from the next sequence number of the key field before
			// insertion.
			unidControl.Chave.Value = infoBD.getSequencial(unidControl.Chave, null);
		}

		/// <summary>
		/// Empty sort orders are set to "1" before the controls load, so one option in each group
		/// is selected.
		/// </summary>
		private void BefLoadObjeto()
		{
			if (unidControl.TpOrdemConfer.Value.ToString().Trim().Equals(""))
			{
				unidControl.TpOrdemConfer.Value = "1";
			}
			if (unidControl.TpOrdemFolha.Value.ToString().Trim().Equals(""))
			{
				unidControl.TpOrdemFolha.Value = "1";
			}
		}

		private void clicNovo(object sender, EventArgs e)
		{
			// A new record starts with both orders sorted by budget unit, matching the "1" value
			// given to empty orders on load.
			OrdConf_UO.Checked = true;
			OrdFec_UO.Checked = true;
			// Focus goes to the description because the key is filled by the sequence rather than
			// typed.
			edtDescricao.Focus();
		}

		private void localOnStateChange()
		{
			// Linked units are shown only for a record in the downs state with a key; the other
			// two buttons need only a key.
			btnUOVincul.Enabled = (unidControl.State == Componentes.SYRELIN.Bases.Tipos.State.dsEdit && !Componentes.SYRELIN.Bases.Funcao.chavNula(unidControl));
			btnManCargVag.Enabled = !Componentes.SYRELIN.Bases.Funcao.chavNula(unidControl);
			btnConfEvtAfastUC.Enabled = !Componentes.SYRELIN.Bases.Funcao.chavNula(unidControl);
		}

		private void frmUnidControlShown(object sender, EventArgs e)
		{
			FAuxFiltAvanc = new auxFiltAvanc();
			// The handlers are attached on Shown rather than in the constructor, so they are added
			// every time the form is shown.
			unidControl.OnBeforeInsert += antInserir;
			btnNovo.Click += clicNovo;
			unidControl.BefLoadControl += BefLoadObjeto;
			// When the form opens with an existing record, it is loaded into the controls and put
			// in the downs state with fields enabled.
			if (!Componentes.SYRELIN.Bases.Funcao.chavNula(unidControl))
			{
				// BefLoadControl was attached just above, so BefLoadObjeto is already hooked
				// before this first load of the controls.
				unidControl.setControlObjeto(this);
				unidControl.State = Componentes.SYRELIN.Bases.Tipos.State.dsEdit;
				utils.setEnabCampos(this, true);
			}
		}

		private void btnUOVincul_Click(object sender, EventArgs e)
		{
			// Without a key the click does nothing; the enabling in localOnStateChange normally
			// prevents this case.
			if (!Componentes.SYRELIN.Bases.Funcao.chavNula(unidControl))
			{
				// Single quotes in the key are doubled so the value stays inside the SQL string
				// literal.
				string sql = "select SEC.* from SECRETARIA SEC join UNID_CONTROLE UC on SEC.UNCON_SECRE = UC.CODIG_CONTR where UC.CODIG_CONTR = '" + unidControl.Chave.Value.ToString().Replace("'", "''") + "'";
				// The query selects the SECRETARIA rows whose UNCON_SECRE equals this unit's key,
				// and the title names the unit by its current description text.
				frmUnidOrcam.getRelUO_Ajust(sql, "Unidade de Controle: " + edtDescricao.Text);
			}
		}

		private void btnManCargVag_Click(object sender, EventArgs e)
		{
			// The active-only checkbox is hidden here; choosing Cancel in the filter skips the
			// list entirely.
			frmFilAvancado frmFilAvancado = new frmFilAvancado(FAuxFiltAvanc, "5", null, false);
			frmFilAvancado.ChBxApenAtiv.Visible = false;
			if (frmFilAvancado.ShowDialog() == DialogResult.OK)
			{
				// The filter's WHERE text built by the advanced filter dialog limits the positions
				// listed for this unit.
				frmListCargUC frmListCargUC = new frmListCargUC(0, Funcoes.StrToInt(unidControl.Chave.Value.ToString()), FAuxFiltAvanc.SqlWher);
				frmListCargUC.ShowDialog();
				frmListCargUC.Dispose();
			}
			frmFilAvancado.Dispose();
		}

		private void btnConfEvtAfastUC_Click(object sender, EventArgs e)
		{
			// Holds the option value each time a setting is read, and later the value to be saved.
			string text = "";
			// Four text columns: leave type key, name, event code and the current stored option.
			DataTable dataTable = new DataTable();
			dataTable.Columns.Add("TIPO");
			dataTable.Columns.Add("DESCRICAO");
			dataTable.Columns.Add("COD_EVT");
			dataTable.Columns.Add("OPC");
			TipoAfastam2[] arrTipAfast = frmAfastamento.getArrTipAfast();
			foreach (TipoAfastam2 tipoAfastam in arrTipAfast)
			{
				// Leave types with no pay event code (zero or less) are left out, since there is
				// no event to adjust.
				if (tipoAfastam.CodEvto > 0)
				{
					// For example, leave type 3 on unit 12 reads the setting named by
					// getNomVarAfastUC("3", "12"), and the reader's default "1" fills the OPC
					// column when nothing is stored.
					text = utils.getCfgExtra(EventFixo.getNomVarAfastUC(tipoAfastam.Chave.ToString(), unidControl.Chave.Value.ToString()), -1, "1");
					dataTable.Rows.Add(tipoAfastam.Chave, tipoAfastam.Nome, tipoAfastam.CodEvto.ToString(), text);
				}
			}
			arrTipAfast = null;
			frmConsSimples frmConsSimples = new frmConsSimples(null, base.Name, FUltAfastConf);
			// The widths and header texts depend on the column names added above; renaming a
			// column there breaks these indexers.
			frmConsSimples.Width = 650;
			frmConsSimples.listaCons.DataSource = dataTable;
			frmConsSimples.listaCons.Columns["TIPO"].Width = 80;
			frmConsSimples.listaCons.Columns["DESCRICAO"].HeaderText = "DESCRIÇÃO";
			frmConsSimples.listaCons.Columns["DESCRICAO"].Width = 320;
			frmConsSimples.listaCons.Columns["COD_EVT"].Width = 140;
			frmConsSimples.listaCons.Columns["COD_EVT"].HeaderText = "Cod. do Evento";
			frmConsSimples.listaCons.Columns["OPC"].Width = 40;
			// Cancelling the list closes it without opening the option dialog and without changing
			// any setting.
			if (frmConsSimples.ShowDialog() == DialogResult.OK)
			{
				// The option is read again for the selected row rather than taken from the OPC
				// cell, and "1" is assumed when no setting exists.
				text = utils.getCfgExtra(EventFixo.getNomVarAfastUC(frmConsSimples.listaCons.CurrentRow.Cells["TIPO"].Value.ToString(), unidControl.Chave.Value.ToString()), -1, "1");
				// The four option texts match the stored values "1" to "4" in order.
				frmOpcoes4 frmOpcoes = new frmOpcoes4();
				frmOpcoes.Text = frmConsSimples.listaCons.CurrentRow.Cells["DESCRICAO"].Value.ToString();
				frmOpcoes.rbOpcao_1.Text = "Acumular as Bases em Evento Único";
				frmOpcoes.rbOpcao_2.Text = "Substituir o Vencimento pelo Correspondente no Afastamento";
				frmOpcoes.rbOpcao_3.Text = "Não modificar a exibição dos Eventos";
				frmOpcoes.rbOpcao_4.Text = "Automatizar demais eventos ignorando o Evento de Afastamento";
				// A stored value outside "1" to "4" leaves no option checked, but confirming then
				// saves "1".
				if (text.Equals("1"))
				{
					frmOpcoes.rbOpcao_1.Checked = true;
				}
				else if (text.Equals("2"))
				{
					frmOpcoes.rbOpcao_2.Checked = true;
				}
				else if (text.Equals("3"))
				{
					frmOpcoes.rbOpcao_3.Checked = true;
				}
				else if (text.Equals("4"))
				{
					frmOpcoes.rbOpcao_4.Checked = true;
				}
				// Cancelling the option dialog leaves the stored setting and FUltAfastConf
				// unchanged.
				if (frmOpcoes.ShowDialog() == DialogResult.OK)
				{
					// Starts at "1" so that when none of options 2 to 4 is checked, the stored
					// value falls back to accumulating bases in one event.
					text = "1";
					// The chosen leave type is remembered and passed to the list on the next open,
					// and it is also the type written for this and, if confirmed, all other units.
					FUltAfastConf = frmConsSimples.listaCons.CurrentRow.Cells["TIPO"].Value.ToString();
					if (frmOpcoes.rbOpcao_2.Checked)
					{
						text = "2";
					}
					else if (frmOpcoes.rbOpcao_3.Checked)
					{
						text = "3";
					}
					else if (frmOpcoes.rbOpcao_4.Checked)
					{
						text = "4";
					}
					// The current unit is saved first, whether or not the value is then copied to
					// other units.
					utils.setCfgExtra(EventFixo.getNomVarAfastUC(FUltAfastConf, unidControl.Chave.Value.ToString()), -1, text);
					// The default button is the second one (No), so pressing Enter does not
					// overwrite the other units.
					if (MessageBox.Show("Deseja atribuir essa configuração para as demais Unidades de Controles?", "Northwind Sistemas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						// Only the current unit is excluded, so every other row in UNID_CONTROLE
						// gets the chosen option for this leave type; the key is numeric here,
						// unlike the quoted string key in the linked-units query.
						string sql = "select CODIG_CONTR from UNID_CONTROLE where CODIG_CONTR <> " + Funcoes.StrToInt(unidControl.Chave.Value.ToString()).ToString();
						DataSet dataSet = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
						// Each other unit gets its own setting name from the same leave type and
						// that unit's key.
						foreach (DataRow row in dataSet.Tables[0].Rows)
						{
							utils.setCfgExtra(EventFixo.getNomVarAfastUC(FUltAfastConf, row["CODIG_CONTR"].ToString()), -1, text);
						}
						// The data set is disposed only after the loop. An exception raised in
						// setCfgExtra would skip this call and the success message.
						dataSet.Dispose();
						MessageBox.Show("Configurações efetuadas com sucesso", "Northwind Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				frmOpcoes.Dispose();
			}
			frmConsSimples.Dispose();
			// Both dialogs and the table are disposed here whatever the user chose, because every
			// path through the method reaches this point.
			dataTable.Dispose();
			dataTable = null;
		}

		private void frmUnidControl_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Releases the filter state; the next Shown creates a fresh one.
			FAuxFiltAvanc = null;
		}

		private void button1_Click(object sender, EventArgs e)
		{
			// Opens the position list for every unit in turn, one modal dialog after another; the
			// button is hidden.
			string sql = "select CODIG_CONTR from UNID_CONTROLE";
			DataSet dataSet = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
			foreach (DataRow row in dataSet.Tables[0].Rows)
			{
				// An empty filter text is passed, so no advanced filter narrows each unit's list.
				frmListCargUC frmListCargUC = new frmListCargUC(0, Funcoes.StrToInt(row[0].ToString()), "");
				frmListCargUC.ShowDialog();
				frmListCargUC.Dispose();
			}
			dataSet.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			// components is never assigned in this class, so in practice only the base disposal
			// runs.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.edtDescricao = new Componentes.SYRELIN.Bases.Controle.JalvoTix();
			this.lblCodigo = new Componentes.SYRELIN.Bases.Controle.SYRELINLabel();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.OrdFec_SC = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
			this.OrdFec_UOSC = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
			this.OrdFec_UO = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.OrdConf_SC = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
			this.OrdConf_UOSC = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
			this.OrdConf_UO = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
			this.btnUOVincul = new System.Windows.Forms.Button();
			this.btnManCargVag = new System.Windows.Forms.Button();
			this.btnConfEvtAfastUC = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.OrdConf_UOST = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
			this.OrdFec_UOST = new Componentes.SYRELIN.Bases.Controle.SYRELINRadioButton();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			this.panel1.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.btnConfEvtAfastUC);
			this.panel1.Controls.Add(this.btnManCargVag);
			this.panel1.Controls.Add(this.btnUOVincul);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.groupBox6);
			this.panel1.Controls.Add(this.lblCodigo);
			this.panel1.Controls.Add(this.edtDescricao);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Location = new System.Drawing.Point(4, 9);
			this.panel1.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
			this.panel1.Size = new System.Drawing.Size(562, 325);
			this.panel2.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.panel2.Location = new System.Drawing.Point(4, 341);
			this.panel2.Margin = new System.Windows.Forms.Padding(7, 5, 7, 5);
			this.panel2.Size = new System.Drawing.Size(562, 38);
			this.btnNovo.Location = new System.Drawing.Point(3, 5);
			this.btnSalvar.Location = new System.Drawing.Point(94, 5);
			this.btnCancelar.Location = new System.Drawing.Point(185, 5);
			this.btnExcluir.Location = new System.Drawing.Point(276, 5);
			this.btnLocalizar.Location = new System.Drawing.Point(367, 5);
			this.btnFechar.Location = new System.Drawing.Point(458, 5);
			this.label1.Location = new System.Drawing.Point(25, 19);
			this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 25);
			this.label1.TabIndex = 0;
			this.label1.Text = "Código:";
			this.label2.Location = new System.Drawing.Point(25, 261);
			this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 24);
			this.label2.TabIndex = 1;
			this.label2.Text = "Descrição:";
			this.edtDescricao.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.edtDescricao.DataField = null;
			this.edtDescricao.Location = new System.Drawing.Point(29, 288);
			this.edtDescricao.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.edtDescricao.Name = "edtDescricao";
			this.edtDescricao.ObjSource = null;
			this.edtDescricao.Size = new System.Drawing.Size(501, 27);
			this.edtDescricao.TabIndex = 1;
			this.lblCodigo.DataField = null;
			this.lblCodigo.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblCodigo.Location = new System.Drawing.Point(29, 43);
			this.lblCodigo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
			this.lblCodigo.Name = "lblCodigo";
			this.lblCodigo.ObjSource = null;
			this.lblCodigo.Size = new System.Drawing.Size(128, 21);
			this.lblCodigo.TabIndex = 0;
			this.lblCodigo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.groupBox6.Controls.Add(this.OrdFec_UOST);
			this.groupBox6.Controls.Add(this.OrdFec_SC);
			this.groupBox6.Controls.Add(this.OrdFec_UOSC);
			this.groupBox6.Controls.Add(this.OrdFec_UO);
			this.groupBox6.Location = new System.Drawing.Point(29, 196);
			this.groupBox6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.groupBox6.Size = new System.Drawing.Size(504, 48);
			this.groupBox6.TabIndex = 51;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Nos fechamentos ordenar por:";
			this.OrdFec_SC.AutoSize = true;
			this.OrdFec_SC.DataField = null;
			this.OrdFec_SC.Location = new System.Drawing.Point(196, 21);
			this.OrdFec_SC.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.OrdFec_SC.Name = "OrdFec_SC";
			this.OrdFec_SC.ObjSource = null;
			this.OrdFec_SC.Size = new System.Drawing.Size(146, 25);
			this.OrdFec_SC.TabIndex = 2;
			this.OrdFec_SC.TabStop = true;
			this.OrdFec_SC.Text = "Departamentos";
			this.OrdFec_SC.UseVisualStyleBackColor = true;
			this.OrdFec_SC.VlrChecked = "3";
			this.OrdFec_UOSC.AutoSize = true;
			this.OrdFec_UOSC.DataField = null;
			this.OrdFec_UOSC.Location = new System.Drawing.Point(99, 21);
			this.OrdFec_UOSC.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.OrdFec_UOSC.Name = "OrdFec_UOSC";
			this.OrdFec_UOSC.ObjSource = null;
			this.OrdFec_UOSC.Size = new System.Drawing.Size(96, 25);
			this.OrdFec_UOSC.TabIndex = 1;
			this.OrdFec_UOSC.TabStop = true;
			this.OrdFec_UOSC.Text = "UO/Dep.";
			this.OrdFec_UOSC.UseVisualStyleBackColor = true;
			this.OrdFec_UOSC.VlrChecked = "2";
			this.OrdFec_UO.AutoSize = true;
			this.OrdFec_UO.DataField = null;
			this.OrdFec_UO.Location = new System.Drawing.Point(13, 21);
			this.OrdFec_UO.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.OrdFec_UO.Name = "OrdFec_UO";
			this.OrdFec_UO.ObjSource = null;
			this.OrdFec_UO.Size = new System.Drawing.Size(83, 25);
			this.OrdFec_UO.TabIndex = 0;
			this.OrdFec_UO.TabStop = true;
			this.OrdFec_UO.Text = "U. Orç.";
			this.OrdFec_UO.UseVisualStyleBackColor = true;
			this.OrdFec_UO.VlrChecked = "1";
			this.groupBox1.Controls.Add(this.OrdConf_UOST);
			this.groupBox1.Controls.Add(this.OrdConf_SC);
			this.groupBox1.Controls.Add(this.OrdConf_UOSC);
			this.groupBox1.Controls.Add(this.OrdConf_UO);
			this.groupBox1.Location = new System.Drawing.Point(29, 124);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.groupBox1.Size = new System.Drawing.Size(504, 48);
			this.groupBox1.TabIndex = 52;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "A Ordem de Conferência será por:";
			this.OrdConf_SC.AutoSize = true;
			this.OrdConf_SC.DataField = null;
			this.OrdConf_SC.Location = new System.Drawing.Point(196, 21);
			this.OrdConf_SC.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.OrdConf_SC.Name = "OrdConf_SC";
			this.OrdConf_SC.ObjSource = null;
			this.OrdConf_SC.Size = new System.Drawing.Size(146, 25);
			this.OrdConf_SC.TabIndex = 2;
			this.OrdConf_SC.TabStop = true;
			this.OrdConf_SC.Text = "Departamentos";
			this.OrdConf_SC.UseVisualStyleBackColor = true;
			this.OrdConf_SC.VlrChecked = "3";
			this.OrdConf_UOSC.AutoSize = true;
			this.OrdConf_UOSC.DataField = null;
			this.OrdConf_UOSC.Location = new System.Drawing.Point(99, 21);
			this.OrdConf_UOSC.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.OrdConf_UOSC.Name = "OrdConf_UOSC";
			this.OrdConf_UOSC.ObjSource = null;
			this.OrdConf_UOSC.Size = new System.Drawing.Size(96, 25);
			this.OrdConf_UOSC.TabIndex = 1;
			this.OrdConf_UOSC.TabStop = true;
			this.OrdConf_UOSC.Text = "UO/Dep.";
			this.OrdConf_UOSC.UseVisualStyleBackColor = true;
			this.OrdConf_UOSC.VlrChecked = "2";
			this.OrdConf_UO.AutoSize = true;
			this.OrdConf_UO.DataField = null;
			this.OrdConf_UO.Location = new System.Drawing.Point(13, 21);
			this.OrdConf_UO.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.OrdConf_UO.Name = "OrdConf_UO";
			this.OrdConf_UO.ObjSource = null;
			this.OrdConf_UO.Size = new System.Drawing.Size(83, 25);
			this.OrdConf_UO.TabIndex = 0;
			this.OrdConf_UO.TabStop = true;
			this.OrdConf_UO.Text = "U. Orç.";
			this.OrdConf_UO.UseVisualStyleBackColor = true;
			this.OrdConf_UO.VlrChecked = "1";
			this.btnUOVincul.Location = new System.Drawing.Point(281, 11);
			this.btnUOVincul.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.btnUOVincul.Name = "btnUOVincul";
			this.btnUOVincul.Size = new System.Drawing.Size(252, 27);
			this.btnUOVincul.TabIndex = 90;
			this.btnUOVincul.Text = "Un. Orçamentárias vinculadas";
			this.btnUOVincul.UseVisualStyleBackColor = true;
			this.btnUOVincul.Click += new System.EventHandler(btnUOVincul_Click);
			this.btnManCargVag.Enabled = false;
			this.btnManCargVag.Location = new System.Drawing.Point(281, 40);
			this.btnManCargVag.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.btnManCargVag.Name = "btnManCargVag";
			this.btnManCargVag.Size = new System.Drawing.Size(252, 27);
			this.btnManCargVag.TabIndex = 91;
			this.btnManCargVag.Text = "Manutenção de Cargos/Vagas";
			this.btnManCargVag.UseVisualStyleBackColor = true;
			this.btnManCargVag.Click += new System.EventHandler(btnManCargVag_Click);
			this.btnConfEvtAfastUC.Enabled = false;
			this.btnConfEvtAfastUC.Location = new System.Drawing.Point(232, 70);
			this.btnConfEvtAfastUC.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.btnConfEvtAfastUC.Name = "btnConfEvtAfastUC";
			this.btnConfEvtAfastUC.Size = new System.Drawing.Size(300, 27);
			this.btnConfEvtAfastUC.TabIndex = 93;
			this.btnConfEvtAfastUC.Text = "Ajustar Eventos de Afastamentos";
			this.btnConfEvtAfastUC.UseVisualStyleBackColor = true;
			this.btnConfEvtAfastUC.Click += new System.EventHandler(btnConfEvtAfastUC_Click);
			this.button1.Location = new System.Drawing.Point(401, 103);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 94;
			this.button1.Text = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Visible = false;
			this.button1.Click += new System.EventHandler(button1_Click);
			this.OrdConf_UOST.AutoSize = true;
			this.OrdConf_UOST.DataField = null;
			this.OrdConf_UOST.Location = new System.Drawing.Point(344, 21);
			this.OrdConf_UOST.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.OrdConf_UOST.Name = "OrdConf_UOST";
			this.OrdConf_UOST.ObjSource = null;
			this.OrdConf_UOST.Size = new System.Drawing.Size(155, 25);
			this.OrdConf_UOST.TabIndex = 3;
			this.OrdConf_UOST.TabStop = true;
			this.OrdConf_UOST.Text = "UO/Sit.Funcional";
			this.OrdConf_UOST.UseVisualStyleBackColor = true;
			this.OrdConf_UOST.VlrChecked = "4";
			this.OrdFec_UOST.AutoSize = true;
			this.OrdFec_UOST.DataField = null;
			this.OrdFec_UOST.Location = new System.Drawing.Point(344, 21);
			this.OrdFec_UOST.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.OrdFec_UOST.Name = "OrdFec_UOST";
			this.OrdFec_UOST.ObjSource = null;
			this.OrdFec_UOST.Size = new System.Drawing.Size(155, 25);
			this.OrdFec_UOST.TabIndex = 4;
			this.OrdFec_UOST.TabStop = true;
			this.OrdFec_UOST.Text = "UO/Sit.Funcional";
			this.OrdFec_UOST.UseVisualStyleBackColor = true;
			this.OrdFec_UOST.VlrChecked = "4";
			base.AutoScaleDimensions = new System.Drawing.SizeF(9f, 19f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(571, 383);
			base.Margin = new System.Windows.Forms.Padding(7);
			base.Name = "frmUnidControl";
			this.Text = "Cadastro de Unidades de Controles";
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(frmUnidControl_FormClosing);
			base.Shown += new System.EventHandler(frmUnidControlShown);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
