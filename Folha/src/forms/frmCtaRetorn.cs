/*
 * Reads the bank's account-opening return file named in edtArquivo and writes the granted accounts
 * onto SERVIDOR, matching by CPF. BtnOkClick accepts the file only when its first line carries the
 * MCIF470 tag, then takes each line's CPF, name, branch, account and three-character status at
 * fixed positions; status "000" with a nonzero account becomes an update, listed rejection codes
 * go to listLog with a reason, and counts close the log. BtnSalvLogClick writes listLog to a text
 * file and BtnLocArqClick picks the input file.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Folha.classes;
using Componentes.SYRELIN.Bases;

namespace Folha.forms
{
	/// <summary>
	/// Summary description for frmCtaRetorn.
	/// </summary>
	public class frmCtaRetorn : frmDialogo
	{
		private System.Windows.Forms.Button btnLocArq;
		private System.Windows.Forms.Button btnSalvLog;
		private System.Windows.Forms.ListBox listLog;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox edtArquivo;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmCtaRetorn()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		
		private void BtnOkClick(object sender, System.EventArgs e)
		{
			StreamReader ler = new StreamReader(edtArquivo.Text);
			String linha, cpf, nome, fila, agend, conta;
			Int32 qtdErros=0, qtdIncl=0;
			// Updates run over the main connection infoBD.Conn.
			ExecBanco bco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn) ;

			linha = ler.ReadLine();
			nome  = "";
			cpf   = "";
			listLog.Items.Clear() ; 
			// Only the first line is tested for the tag at positions 14-20; the loop then starts
			// with this same line.
			if ((linha!=null) && (linha.Length>=20) && (linha.Substring(13,7)=="MCIF470")) // arquivo de Retorno identificado 
			{
				 // Stops at end of file or at the first blank line; every line must reach 127
				 // characters for Substring(124, 3).
				 while ((linha!=null) && (!(linha.Trim().Equals(""))))
					{
						// Zero-based offsets of the remittance layout: status 125-127, CPF 9-19,
						// name 28-87, branch 105-109, account 113-124.
						fila  = linha.Substring(124, 3);
						cpf   = linha.Substring(8,11).Trim() ;
						nome  = linha.Substring(27,60).Trim();
						agend = linha.Substring(104,5).Trim();
						conta = linha.Substring(112,12).Trim();
						switch(fila)
						{
							// A blank account counts neither as included nor as an error.
							case "000": if (conta.Length==0)
											break;
										// Strips leading zeros, e.g. "000012345678" becomes
										// "12345678"; an all-zero account ends empty and nothing
										// is updated.
										while ((conta!=null) && (!(conta.Equals(""))))
										{
											if (conta[0].ToString()!="0")
												break;
											conta=conta.Remove(0,1) ;
										}
										if (conta.Trim().Length>0)
										{
											// Sets bank '001', the returned branch and account and
											// type 'C' on every SERVIDOR row with this CPF,
											// doubling quotes in each value; qtdIncl counts the
											// line whether or not any row matched.
											bco.alterBD(@"update SERVIDOR set BANCO_SERVI = '001',
														AGENC_SERVI = '"+agend.Replace("'", "''")+@"', CONTA_SERVI = '"+conta.Replace("'", "''")+@"', TPCTA_SERVI = 'C'
														where CPF_SERVI = '"+cpf.Replace("'", "''")+@"'"); 
											qtdIncl += 1;
										}
										break ;
							// Each listed rejection code adds two log lines, employee then reason,
							// and counts as one error.
							case "001" : qtdErros += 1;
											listLog.Items.Add("CPF: "+cpf+" "+nome);
											listLog.Items.Add("- tipo pessoa inválido");
											break;
							case "002" : qtdErros += 1;
											listLog.Items.Add("CPF: "+cpf+" "+nome);
											listLog.Items.Add("- tipo CPF/CNPJ inválido");
											break;
							case "003" : qtdErros += 1;
											listLog.Items.Add("CPF: "+cpf+" "+nome);
											listLog.Items.Add("- CPF/CNPJ inválido");
											break;
							case "004" : qtdErros += 1;
											listLog.Items.Add("CPF: "+cpf+" "+nome);
											listLog.Items.Add("- data nascimento invalida");
											break;
							case "005" : qtdErros += 1;
											listLog.Items.Add("CPF: "+cpf+" "+nome);
											listLog.Items.Add("- nome cliente inválido");
											break;
							case "006" : qtdErros += 1;
											listLog.Items.Add("CPF: "+cpf+" "+nome);
											listLog.Items.Add("- agência/dv inválido");
											break;
							case "007" : qtdErros += 1;
											listLog.Items.Add("CPF: "+cpf+" "+nome);
											listLog.Items.Add("- mais de 5 clientes cadastrados para CPF informado");
											break;
							case "008" : qtdErros += 1;
											listLog.Items.Add("CPF: "+cpf+" "+nome);
											listLog.Items.Add("- cliente BBCampus fora da faixa etária (16 a 28 anos)");
											break;
							case "009" : qtdErros += 1;
											listLog.Items.Add("CPF: "+cpf+" "+nome);
											listLog.Items.Add("- cliente BBCampus não é pessoa física");
											break;
							case "010" : qtdErros += 1;
											listLog.Items.Add("CPF: "+cpf+" "+nome);
											listLog.Items.Add("- dados pessoa física divergentes");
											break;
							case "011" : qtdErros += 1;
											listLog.Items.Add("CPF: "+cpf+" "+nome);
											listLog.Items.Add("- dados pessoa jurídica divergentes");
											break;
							case "013" : qtdErros += 1;
											listLog.Items.Add("CPF: "+cpf+" "+nome);
											listLog.Items.Add("- cliente BBCampus não titular CPF");
											break;
							case "014" : qtdErros += 1;
											listLog.Items.Add("CPF: "+cpf+" "+nome);
											listLog.Items.Add("- perfil agência incompatível com tipo pessoa");
											break;
							// Unlisted codes, such as "012", are counted nowhere.
							default:		break;
						}	
						linha = ler.ReadLine();
					} 
				listLog.Items.Add("QUANTIDADE C/ ERRO.:"+qtdErros.ToString());
				listLog.Items.Add("QUANTIDADE INCLUIDA:"+qtdIncl.ToString());
				// The total is included plus errors, so it can be lower than the number of lines
				// read.
				listLog.Items.Add("TOTAL DO ARQUIVO...:"+(qtdIncl+qtdErros).ToString());
			}	 
			else
				MessageBox.Show("Arquivo de Retorno não reconhecido!!!");
			
			ler.Close();
			bco = null ;
			ler = null ;
		}
		
		private void BtnSalvLogClick(object sender, System.EventArgs e)
		{
			SaveFileDialog ofd = new SaveFileDialog() ;
			// Makes sure the Arquivos folder exists so the dialog can open in it.
			DirectoryInfo dirInfo = new DirectoryInfo(Application.StartupPath+"\\Arquivos") ;
			if (!(dirInfo.Exists))
				dirInfo.Create() ;
			dirInfo = null ;
			ofd.InitialDirectory = Application.StartupPath+"\\Arquivos" ;
			ofd.FileName = "LogRetCtaBB.txt" ;
			if (ofd.ShowDialog()==DialogResult.OK) 
			{
				// ASCII encoding writes accented characters of the log as '?'.
				StreamWriter escrever = new StreamWriter(ofd.FileName, false, Encoding.ASCII) ;
				for (int i=0;i<listLog.Items.Count;i++)
					escrever.WriteLine(listLog.Items[i].ToString()) ;
				escrever.Close() ;
			}
			ofd = null ;  
		}

		private void BtnLocArqClick(object sender, System.EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog() ;
			// Starts in the folder where frmCtaBBRemes writes its remittance by default.
			ofd.InitialDirectory = Application.StartupPath+"\\Arquivos" ;
			if (ofd.ShowDialog()==DialogResult.OK) 
				edtArquivo.Text = ofd.FileName ;
		}

		private void label1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void edtArquivo_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCtaRetorn));
			this.label1 = new System.Windows.Forms.Label();
			this.edtArquivo = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.listLog = new System.Windows.Forms.ListBox();
			this.btnSalvLog = new System.Windows.Forms.Button();
			this.btnLocArq = new System.Windows.Forms.Button();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Location = new System.Drawing.Point(335, 4);
			this.btnOk.Text = "&Receber";
			this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
			// 
			// btnFechar
			// 
			this.btnFechar.Location = new System.Drawing.Point(412, 4);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnSalvLog);
			this.panel2.Location = new System.Drawing.Point(4, 326);
			this.panel2.Size = new System.Drawing.Size(494, 32);
			this.panel2.Controls.SetChildIndex(this.btnSalvLog, 0);
			this.panel2.Controls.SetChildIndex(this.btnOk, 0);
			this.panel2.Controls.SetChildIndex(this.btnFechar, 0);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnLocArq);
			this.panel1.Controls.Add(this.listLog);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.edtArquivo);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Size = new System.Drawing.Size(494, 316);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(7, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(123, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Arquivo de Retorno:";
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// edtArquivo
			// 
			this.edtArquivo.Location = new System.Drawing.Point(128, 6);
			this.edtArquivo.Name = "edtArquivo";
			this.edtArquivo.Size = new System.Drawing.Size(355, 23);
			this.edtArquivo.TabIndex = 1;
			this.edtArquivo.TextChanged += new System.EventHandler(this.edtArquivo_TextChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(7, 41);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(85, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Log de Erros:";
			// 
			// listLog
			// 
			this.listLog.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listLog.FormattingEnabled = true;
			this.listLog.ItemHeight = 16;
			this.listLog.Location = new System.Drawing.Point(10, 62);
			this.listLog.Name = "listLog";
			this.listLog.Size = new System.Drawing.Size(473, 244);
			this.listLog.TabIndex = 3;
			// 
			// btnSalvLog
			// 
			this.btnSalvLog.Location = new System.Drawing.Point(256, 4);
			this.btnSalvLog.Name = "btnSalvLog";
			this.btnSalvLog.Size = new System.Drawing.Size(76, 23);
			this.btnSalvLog.TabIndex = 2;
			this.btnSalvLog.Text = "&Salvar Log";
			this.btnSalvLog.UseVisualStyleBackColor = true;
			this.btnSalvLog.Click += new System.EventHandler(this.BtnSalvLogClick);
			// 
			// btnLocArq
			// 
			this.btnLocArq.Image = ((System.Drawing.Image)(resources.GetObject("btnLocArq.Image")));
			this.btnLocArq.Location = new System.Drawing.Point(461, 7);
			this.btnLocArq.Name = "btnLocArq";
			this.btnLocArq.Size = new System.Drawing.Size(21, 21);
			this.btnLocArq.TabIndex = 5;
			this.btnLocArq.UseVisualStyleBackColor = true;
			this.btnLocArq.Click += new System.EventHandler(this.BtnLocArqClick);
			// 
			// frmCtaRetorn
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(502, 362);
			this.Name = "frmCtaRetorn";
			this.Text = "Recebimento do Arquivo de Abertura de Conta Corrente";
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
