/*
 * Imports a PASEP return file chosen by the user and applies it to the SERVIDOR table. The first
 * line must carry "FPSFP057" at offsets 2–9; after that, fixed-width records are read in order
 * until end of file or the first blank line. A "20" record sets the current CPF and name, each
 * "23" record logs an error message under that CPF, and each "25" record writes its PASEP number
 * to the servant with that CPF. The log can then be saved to an ASCII text file, and the receive
 * button is hidden when frmPrincipal.FBloqDir is true.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.forms
{
	public partial class frmPasepRetorn : frmDialogo
	{
		
		public frmPasepRetorn() {
			InitializeComponent();
		}
		/// <summary>
		/// Records depend on their order: a "23" or "25" line applies to the CPF of the most recent
		/// "20" line. For 20, 23, 23, 25, the log shows one CPF header and two messages, and both
		/// counters end at 1.
		/// </summary>
		void BtnOkClick(object sender, EventArgs e) {
			StreamReader Arquivo = new StreamReader(edtArquivo.Text);
			string linha, CPFant, CPFatu, Nome, PASEP, CampoRegistro;
			int CS_Falha = 0, CS_OK = 0;
			
			ExecBanco ExecSql = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
			
			try {
				linha = Arquivo.ReadLine();
				CPFant = "";
				Nome = "";
				CPFatu = "";
				listLog.Items.Clear();
				// Any line shorter than the offsets read below throws; the finally block still
				// closes the reader.
				if(linha != null && linha.Length >= 10 && linha.Substring(2,8) == "FPSFP057") {
					while((linha != null) && ! linha.Trim().Equals("")) {
						CampoRegistro = linha.Substring(0, 2);
						switch(CampoRegistro) {
							case "20" : {
								CPFatu = linha.Substring(67, 11);
								Nome = linha.Substring(17, 50);
								break;
							}
							case "23" : {
								// CPFant makes a servant with several "23" lines in a row count
								// once as a failure and get a single header.
								if(CPFant != CPFatu) {
									CPFant = CPFatu;
									CS_Falha++;
									listLog.Items.Add("CPF: " + CPFatu + " " + Nome);
								}
								string Mens = linha.Substring(6, 80);
								listLog.Items.Add("- " + Mens);
								break;
							}
							case "25" : {
								PASEP = linha.Substring(78, 11);
								ExecSql.alterBD("update SERVIDOR set PASEP_SERVI = '" + PASEP.Replace("'", "''") + "' where CPF_SERVI = '" + CPFatu.Replace("'", "''") +"'");
								CS_OK++;
								break;
							}
						}
						linha = Arquivo.ReadLine();
					}
					
					// The total adds the two counters, so a CPF that has both a "23" and a "25"
					// record is counted twice.
					listLog.Items.Add("QUANTIDADE C/ ERRO.:" + CS_Falha);
					listLog.Items.Add("QUANTIDADE INCLUIDA:" + CS_OK);
					listLog.Items.Add("TOTAL DO ARQUIVO...:" + (CS_OK + CS_Falha));
				}
				else MessageBox.Show("Arquivo de Retorno não reconhecido!!!");
			}
			finally {
				Arquivo.Close();
				ExecSql = null;
			}
		}
		
		/// <summary>
		/// Creates the Arquivos folder under the startup path if it is missing, then overwrites the
		/// chosen file with one line per log entry.
		/// </summary>
		void BtnSalvLogClick(object sender, EventArgs e) {
			SaveFileDialog arqSave = new SaveFileDialog();
			DirectoryInfo diretorio = new DirectoryInfo(Application.StartupPath + "\\Arquivos");
			if(!diretorio.Exists) diretorio.Create();
			diretorio = null;
			
			arqSave.InitialDirectory = Application.StartupPath + "\\Arquivos";
			arqSave.FileName = "LogRetPASEP.txt";
			if(arqSave.ShowDialog() == DialogResult.OK) {
				StreamWriter ArqSalvo = new StreamWriter(arqSave.FileName, false, Encoding.ASCII);
				for(int X = 0; X < listLog.Items.Count; X++)
					ArqSalvo.WriteLine(listLog.Items[X].ToString());
				ArqSalvo.Close();
			}
			arqSave = null;
			
		}
		
		void BtnLocArqClick(object sender, EventArgs e) {
			OpenFileDialog Arquivo = new OpenFileDialog();
			Arquivo.InitialDirectory = Application.StartupPath + "\\Arquivos";
			
			if(Arquivo.ShowDialog() == DialogResult.OK)
				edtArquivo.Text = Arquivo.FileName;
		}
		
		void frmPasepRetorn_Shown(object sender, EventArgs e) {
			btnOk.Visible = ! frmPrincipal.FBloqDir;
		}
	}
}
