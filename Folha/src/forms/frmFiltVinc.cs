/*
 * Builds the filter part of a query that selects servants. The caller passes a base query, an
 * optional initial where clause and an option index. The user picks a listing mode, loads codes
 * into the list, and presses OK. BtnOkClick then appends a join or where clause to Sql and sets
 * Opcao and Exibir, which the caller reads after the dialog closes. Pressing "Critério manual"
 * swaps the assistant for a free-text editor whose text is appended as typed.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Folha.forms;

namespace Folha.forms
{
	public partial class frmFiltVinc : frmDialogo
	{
		/// <summary>
		/// A value of 0 leaves every mode selectable; 1 to 6 selects one mode on Shown and locks
		/// the others.
		/// </summary>
		private int FIdxPadr = 0;
		
		public frmFiltVinc(string sqlInicial, string wherInic, int idxPadr)
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			// The base query that BtnOkClick extends, so Sql holds the full statement only after
			// OK.
			sql = sqlInicial;
			this.wherInic = wherInic;
			FIdxPadr = idxPadr;
		}
		
		/// <summary>
		/// Stays '1' for "all" and manual modes; BtnOkClick sets '2' to '6' in the same order as
		/// the option indexes.
		/// </summary>
		char opcao = '1';
		
		public char Opcao
		{
			get { return opcao; }
			set { opcao = value; }
		}
		string exibir = "Todos";
		
		public string Exibir
		{
			get { return exibir; }
			set { exibir = value; }
		}
		string sql = "";
		
		public string Sql
		{
			get { return sql; }
			set { sql = value; }
		}
		string wherInic = "";  
		
		
		
		void BtnOkClick(object sender, EventArgs e) 
		{
			// In manual mode the editor text is appended as typed, and Opcao and Exibir keep their
			// earlier values.
			if(edtSqlManual.Visible) 
			{
				sql = sql + " " + edtSqlManual.Text.Trim();
				return; 
			}   
			string v_valor = "(";
			if( lista.Items.Count > 0 )
			{
				// "where 1 = 1" gives the "and ..." clauses below a valid where to attach to when
				// no initial clause was given.
				string wherBase = wherInic.Trim().Equals("") ? "where 1 = 1" : wherInic;
				for(int i = 0; i < lista.Items.Count; i++)
					v_valor = v_valor + "'" + lista.Items[i].Text.Replace("'", "''") + "', ";
					// Runs once after the loop. It drops the trailing ", " and closes the list;
					// for items 10 and O'B the result is ('10', 'O''B'), with quotes doubled.
					v_valor = v_valor.Substring(0, v_valor.Length - 2) + ")";
					if( rbProcUC.Checked )
					{
						// The join to SECRETARIA is what makes UNCON_SECRE available to filter on.
						sql = sql + " join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE " +
										wherBase + " and SEC.UNCON_SECRE in " + v_valor;
						exibir = "Unidade(s) Orçamentária(s): " + v_valor;
						opcao = '2';
					}
					else if( rbProcSecret.Checked ) 
					{
						sql = sql + " " + wherBase + " and SV.CODIG_EMPRE in " + v_valor;
						exibir = "Secretaria(s): " + v_valor;
						opcao = '3';
					}
					else if( rbProcSecao.Checked ) 
					{
					   sql = sql + " " + wherBase + " and SV.SECAO_SERVI in " + v_valor;
					   exibir = "Setor(es): " + v_valor;
					   opcao = '4';
					}
					else if( rbProcVinculo.Checked ) 
					{
					   sql = sql + " " + wherBase + " and SV.CODIG_SETOR in " + v_valor;
					   exibir = "Vínculo(s): " + v_valor;
					   opcao = '5';
					}
					else if( rbProcIndiv.Checked ) 
					{
					   sql = sql + " " + wherBase + " and SV.CODIG_VINCU in " + v_valor;
					   exibir = "Matrícula(s): " + v_valor;
					   opcao = '6';
					} 
			}
			else if( rbProcTodos.Checked ) 
			{
				// With "all" checked and an empty list, only the initial where clause is added.
				sql +=  wherInic; 
			} 
			else
			{
			   // Any other mode with nothing loaded clears Sql, so the caller gets an empty query.
			   sql = ""; 
			} 
		} 
		
		void RbProcTodosClick(object sender, EventArgs e)
		{
			if( rbProcTodos.Checked )
			{
				lista.Items.Clear();
				lista.Enabled = false;
				btnCarrList.Enabled = false;
				lista.Columns[0].Text = "";
				lista.Columns[1].Text = ""; 
			}
		}
		
		/// <summary>
		/// Shared by four of the radio buttons; each click clears any loaded codes.
		/// </summary>
		void RbProcUCClick(object sender, EventArgs e)
		{
			if(((RadioButton)sender).Checked)
			{
				lista.Items.Clear();
				lista.Enabled = true;
				btnCarrList.Enabled = true;
				lista.Columns[0].Text = "Código";
				lista.Columns[1].Text = "Descrição"; 
			}    
		}
		
		void RbProcIndivClick(object sender, EventArgs e)
		{
			if(((RadioButton)sender).Checked)
			{
				lista.Items.Clear();
				lista.Enabled = true;
				btnCarrList.Enabled = true;
				lista.Columns[0].Text = "Matrícula";
				lista.Columns[1].Text = "Nome do Servidor"; 
			}    
		}   
		
		/// <summary>
		/// Chooses the lookup class for the checked mode and runs Consultar with an empty argument.
		/// It then adds one row from the returned fields: cpoV is the code column and cpoN the
		/// description column, which are fields 1 and 3 for Servidor. With "all" checked there is
		/// no lookup, so the click acts as OK.
		/// </summary>
		void BtnCarrListClick(object sender, EventArgs e)
		{
			SYRELINClassBD lobj_obj = null; 
			int cpoV = 0;
			int cpoN = 1;
			
			if( rbProcUC.Checked ) 
			{
			   lobj_obj = new UnidControl();
			   cpoV = 0; 
			   cpoN = 1;   
			} 
			else if( rbProcSecret.Checked )
			{
			   lobj_obj = new UnidOrcam();
			   cpoV = 0;
			   cpoN = 1; 
			} 
			else if( rbProcSecao.Checked )
			{
			   lobj_obj = new Secao(); 
			   cpoV = 0;
			   cpoN = 1;
			}
			else if( rbProcVinculo.Checked )
			{
			   lobj_obj = new Setor();
			   cpoV = 0;
			   cpoN = 1;
			} 
			else if( rbProcIndiv.Checked )
			{
			   lobj_obj = new Servidor();
			   cpoV = 1;
			   cpoN = 3;
			}
			if( lobj_obj == null )
			{
			   btnOk.PerformClick();
			   return; 
			}
			lobj_obj.Consultar(""); 
			ListViewItem item = new ListViewItem(lobj_obj.Campos[cpoV].Value.ToString()); 
			lista.Items.Add(item);
			item.SubItems.Add(lobj_obj.Campos[cpoN].Value.ToString()); 
			lobj_obj = null;
		}
		
		/// <summary>
		/// Toggles a multiline editor that covers panel1. An empty editor is prefilled with the UC
		/// join when that mode is checked, then the initial where clause, adding SITUA_SERVI = '1'
		/// if it is not already there.
		/// </summary>
		void Button1Click(object sender, EventArgs e)
		{
			if (!edtSqlManual.Visible)
			{
			   edtSqlManual.Parent = this.panel1;
			   edtSqlManual.Visible = true;
			   edtSqlManual.Width = this.panel1.Width;
   				edtSqlManual.Height = this.panel1.Height;
			   edtSqlManual.Left = 0;
			   edtSqlManual.Top = 0;
			   btnSqlManual.Text = "Com assistente";
			   if (edtSqlManual.Text.Trim().Equals(""))
			   {
			   	  if( rbProcUC.Checked ) 
			   		edtSqlManual.Text = "join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE ";
					if( wherInic.Trim().Equals("") )
						edtSqlManual.Text += "where SV.SITUA_SERVI = '1'";  
					else
					{
						edtSqlManual.Text += wherInic.Trim();
						if (wherInic.Trim().IndexOf("SITUA_SERVI") < 0)
							edtSqlManual.Text += " and SV.SITUA_SERVI = '1'";
					}
			   }
			   edtSqlManual.BringToFront();
			}
			else
			{
			   btnSqlManual.Text = "Critério manual";
			   edtSqlManual.Visible = false;
			}
		}
		
		void definPadr(RadioButton rb, int idxAtual)
		{
		   rb.Checked = true;
		   rb.Enabled = true;
		   rb.Focus();  
		}
		
		void frmFiltVinc_Shown(object sender, EventArgs e)
		{
			if (FIdxPadr > 0) 
			{
				rbProcTodos.Enabled = false;
				rbProcUC.Enabled = false;
				rbProcSecret.Enabled = false;
				rbProcSecao.Enabled = false;
				rbProcVinculo.Enabled = false;
				rbProcIndiv.Enabled = false;
			}
			// Each loop breaks at once, so it acts as an if; definPadr re-enables only the
			// matching option.
			for (; FIdxPadr == 1;)
			{
			   definPadr(rbProcTodos, 1);
			   break;
			}
			for (; FIdxPadr == 2;)
			{
			   definPadr(rbProcUC, 2);
			   break;
			}
			for (; FIdxPadr == 3;)
			{
			   definPadr(rbProcSecret, 3);
			   break;
			}
			for (; FIdxPadr == 4;)
			{
			   definPadr(rbProcSecao, 4);
			   break;
			}
			for (; FIdxPadr == 5;)
			{
			   definPadr(rbProcVinculo, 5);
			   break;
			}
			for (; FIdxPadr == 6;)
			{
			   definPadr(rbProcIndiv, 6);
			   break;
			}
		}
	}
}
