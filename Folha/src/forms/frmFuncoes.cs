/*
 * Shows a list of strings in a window that slides up from the bottom of the screen and returns the
 * 1-based number of the chosen row, or 0. getPosConsult loads the lines into a one-column
 * DataTable, opens the form modally with the previous choice, and after ShowDialog reads the
 * static result that confirma sets on Enter or double-click. The Shown handler runs the slide
 * animation, then preselects the previous row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;

namespace Folha.forms
{
	public partial class frmFuncoes : frmPadrao
	{
		/// <summary>
		/// Static so the value set by confirma is still readable in getPosConsult after the form
		/// closes; each new instance overwrites it with resultAnt.
		/// </summary>
		static int result;
		
		public frmFuncoes(int resultAnt) {
			InitializeComponent();
			
			// Starts just below the visible working area, horizontally centred, so the Shown
			// handler can slide it into view.
			Top = Screen.PrimaryScreen.WorkingArea.Height;
			Left = (Screen.PrimaryScreen.WorkingArea.Width - Width) / 2;
			
			result = resultAnt;
		}
        /*===============================================================
         *	Evento - Quando a Janela Surgir na Frente do JanelaPrincipal
         *===============================================================*/		
		void FrmFuncoesShown(object sender, EventArgs e) {
            // Moves up 35 pixels per step and clamps to the resting top. With a working height of
            // 1000 and form height 383 the top goes 1000, 965, … 615, then is clamped to 617.
            while (Top > (Screen.PrimaryScreen.WorkingArea.Height - Height)) {
                Top -= 35;
                Refresh();
                if (Top < (Screen.PrimaryScreen.WorkingArea.Height - Height))
                    Top = Screen.PrimaryScreen.WorkingArea.Height - Height;
            }
			
            // result is 1-based and 0 means no previous choice; a 3 selects grid row index 2.
            if (result > 0)
				lista.BindingContext[lista.DataSource].Position = result -1;
		}
		
		/*=================================================================
         *              GetPosConsult
         *  ==============================================================*/
		public static int getPosConsult(string txtCapt, int ultPosic, string[] linhas, int Largura = 0) {
            frmFuncoes cons = new frmFuncoes(ultPosic);
			
			cons.Text = txtCapt;    // Texto de Captura do Form.
			
			if (Largura >0 )
            	cons.Width = Largura;

            /*------------------------------------
			 *	Cria a DataTable de Apresentação
			 *-----------------------------------*/
			DataTable dt;
            dt = new DataTable();
            dt.Columns.Add("COLUNA1");
			
			DataRow dr;
			
			foreach(string linha in linhas) {
				dr = dt.NewRow();
				dr[0] = linha;
				dt.Rows.Add(dr);
			}
			
			cons.lista.DataSource = dt;
			cons.lista.Columns[0].Width = cons.lista.Width;
			
			// Any close not made through confirma gives 0.
			if (cons.ShowDialog() != DialogResult.OK)
                result = 0;
			
			cons.Dispose();
			
			return result;
        }
		
		
        /*==========================================
         *  Confirma a Escolha
         *==========================================*/
		void confirma() {
			// An empty line marks a disabled function. The dialog still closes with OK, but the
			// caller receives 0.
			if (lista.CurrentRow.Cells[0].Value.ToString().ToString().Equals("")) {
				result = 0;
				Funcao.msgErroSimpl("Funcão desabilitada para esse usuário!");
			}
			else
            	result = lista.BindingContext[lista.DataSource].Position + 1;
			
			DialogResult =  System.Windows.Forms.DialogResult.OK;
			Close();
		}
		
		void FrmFuncoesKeyUp(object sender, KeyEventArgs e) {
			if (e.KeyData == Keys.Return)
				confirma();
				
		}
		
		void ListaCellDoubleClick(object sender, DataGridViewCellEventArgs e) {
			confirma();
		}
	}
}
