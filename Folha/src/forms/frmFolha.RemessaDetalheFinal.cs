namespace Folha.forms
{
	using System;
	using System.Data;
	using System.IO;
	using System.Windows.Forms;
	using auxVB;
	using comum;
	using Componentes.SYRELIN.Bases;
	using global::Folha.classes;

	public partial class frmFolha : frmPadrao
	{
	    private void escDetal(StreamWriter arqTxt, StreamWriter arqCad, bool cartao, ref int seq, DadBcFunc dadFunc, DataSet dsPers)
		{
			string text;
			string text2 = Funcao.soNumLet(dadFunc.Agencia);
			string text3 = Funcao.soNumLet(dadFunc.Conta);
			string text4;
			// "n" formatting gives two decimals, and keeping only the digits turns the amount into
			// cents, e.g. 1234.5 becomes "1,234.50", which becomes "123450".
			string text5 = Funcao.soNumero(dadFunc.Valor.ToString("n"), false);
			Servidor servidor;
			string value = "";
			// Zero or negative amounts write nothing, and seq is left unchanged, so they do not
			// take up a record number.
			if (dadFunc.Valor <= 0.0)
			{
				return;
			}
			if (edtBanco.Text.Equals("237") && !edtDescBcoConv.Text.Contains("CNAB 240"))
			{
				if (dadFunc.Cpf.Trim().Equals(""))
				{
					MessageBox.Show("O Funcionário: " + dadFunc.Nome + ", está sem o CPF.", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					// A blank CPF is swapped for eleven zeros so that the two Substring calls
					// below still have digits to split, after the user has been warned.
					dadFunc.Cpf = "00000000000";
				}
				// The CPF is split into its body and its last two digits, e.g. "12345678901" gives
				// "123456789" and "01"; the layout writes them in separate fields.
				string text6 = dadFunc.Cpf.Substring(0, dadFunc.Cpf.Length - 2);
				string str = dadFunc.Cpf.Substring(dadFunc.Cpf.Length - 2);
				// This layout takes the agency without its last character.
				text2 = text2.Remove(text2.Length - 1);
				if (cartao)
				{
					text = "1" + utils.fmtTextArq('A', "", 287) + "0" + utils.fmtTextArq('A', dadFunc.Nome, 26) + utils.fmtTextArq('N', text6, 9) + "0000" + str + utils.fmtTextArq('A', "", 34) + utils.fmtTextArq('N', edtRemessa.Text, 7) + Funcoes.StrToDate(edtDatCredt.Text).ToString("yyyyMMdd") + utils.fmtTextArq('N', text3, 7) + utils.fmtTextArq('N', text5, 15) + utils.fmtTextArq('A', "", 31) + "0000000" + utils.fmtTextArq('A', "", 55) + utils.fmtTextArq('N', seq.ToString(), 6);
				}
				else
				{
					text = "1" + utils.fmtTextArq('A', "", 61) + utils.fmtTextArq('N', text2, 5) + "07180" + utils.fmtTextArq('N', text3, 8) + "  " + utils.fmtTextArq('A', dadFunc.Nome, 38) + "000000" + utils.fmtTextArq('N', text5, 13) + "298" + utils.fmtTextArq('A', "", 52) + utils.fmtTextArq('N', seq.ToString(), 6);
				}
			}
			else if (edtBanco.Text.Equals("104") && FCxSICOV)
			{
				if (dadFunc.TpCta == 'C')
				{
					text4 = "001";
				}
				else if (dadFunc.TpCta == 'S')
				{
					text4 = "037";
				}
				else
				{
					text4 = "013";
				}
				// The agency is cut to its first 4 characters to fit the 4-digit field.
				if (text2.Length > 4)
				{
					text2 = text2.Remove(4);
				}
				text = "E" + utils.fmtTextArq('A', dadFunc.Nome, 25) + utils.fmtTextArq('N', text2, 4) + text4 + utils.fmtTextArq('N', text3, 9) + "  " + Funcoes.StrToDate(edtDatCredt.Text).ToString("yyyyMMdd") + utils.fmtTextArq('N', text5, 15) + "03" + utils.fmtTextArq('A', "", 80) + "2";
			}
			else if (edtBanco.Text.Equals("037"))
			{
				if (text2.Length > 4)
				{
					text2 = text2.Remove(4);
				}
				ServiVincul serviVincul = new ServiVincul();
				serviVincul.CodVincul.Value = dadFunc.Matricula;
				serviVincul.setVlrObjChave();
				servidor = new Servidor();
				servidor = servidor.getServidor(dadFunc.Matricula);
				string value2 = getMatrBanpar(servidor, ref FTblSeq037, FOpcMatr037, serviVincul);
				// Eight zeros plus seven digits give a 15-character key, the same width as the
				// alternative on the next branch.
				string text7 = "00000000" + utils.fmtTextArq('N', value2, 7);
				if (Empresa.CnpjPrinc.Equals("05105283000150"))
				{
					text7 = utils.fmtTextArq('N', Funcoes.remZerEsq(Funcao.soNumero(dadFunc.Matricula, false)), 15);
				}
				if (FLayouForne)
				{
					text = "1" + utils.fmtTextArq('N', Funcoes.remZerEsq(text7), 5) + utils.fmtTextArq('N', "pgto FORNE", 10) + utils.fmtTextArq('N', dadFunc.Cpf, 14) + utils.fmtTextArq('A', dadFunc.Nome, 30);
					if (Funcoes.StrToInt(dadFunc.Banco) == 37)
					{
						text += "01";
					}
					else
					{
						text += "02";
					}
					text = text + utils.fmtTextArq('N', dadFunc.Banco, 3) + utils.fmtTextArq('N', text2, 4) + utils.fmtTextArq('N', text3, 10) + utils.fmtTextArq('N', text5, 11);
				}
				else
				{
					text = text7 + "037" + utils.fmtTextArq('N', text2, 4) + utils.fmtTextArq('N', text3, 10) + utils.fmtTextArq('N', text5, 17) + utils.fmtTextArq('N', "0", 17) + utils.fmtTextArq('A', "", 54);
					string value3 = "99";
					string value4 = "01";
					if (dadFunc.TpCta == 'S')
					{
						value4 = "07";
					}
					if (!serviVincul.SetVinc.Value.ToString().Equals("2"))
					{
						value3 = "00";
					}
					string value5 = "M";
					if (servidor.Sexo.Value.ToString().Equals("2"))
					{
						value5 = "F";
					}
					int num = 1;
					// TryParse leaves 0 when it fails, so any value outside 1..4, including text
					// that is not a number, ends up as 4.
					int.TryParse(servidor.EstCivil.Value.ToString(), out num);
					if (num < 1 || num > 4)
					{
						num = 4;
					}
					string text8 = "";
					if (servidor.Rg_orgao.Value.ToString().Length > 2)
					{
						// The last two characters of the issuing body are split off into their own
						// field, e.g. "SSP/PA" gives "PA", and the rest is trimmed.
						text8 = servidor.Rg_orgao.Value.ToString().Substring(servidor.Rg_orgao.Value.ToString().Length - 2).PadLeft(2, ' ');
						servidor.Rg_orgao.Value = servidor.Rg_orgao.Value.ToString().Remove(servidor.Rg_orgao.Value.ToString().Length - 2).Trim();
						// A trailing "/" or "-" left over from that split is removed, so "SSP/"
						// becomes "SSP".
						if (servidor.Rg_orgao.Value.ToString().Length > 1 && (servidor.Rg_orgao.Value.ToString()[servidor.Rg_orgao.Value.ToString().Length - 1].ToString().Equals("/") || servidor.Rg_orgao.Value.ToString()[servidor.Rg_orgao.Value.ToString().Length - 1].ToString().Equals("-")))
						{
							servidor.Rg_orgao.Value = servidor.Rg_orgao.Value.ToString().Remove(servidor.Rg_orgao.Value.ToString().Length - 1).Trim();
						}
					}
					if (servidor.Nasc_data.Value.ToString().Trim().Equals(""))
					{
						MessageBox.Show("O Funcionário: " + servidor.Nome.Value.ToString() + "\nestá com a Data de Nascimento em Branco!!!");
					}
					servidor.Rg_nr.Value = Funcao.soNumero(servidor.Rg_nr.Value.ToString(), false);
					string text9 = Funcao.soNumero(servidor.Telefone.Value.ToString(), false);
					// An empty phone gets a fixed default that depends on the account type. Up to
					// 9 digits get the prefix added to reach 12 digits. Longer numbers are written
					// as they are.
					if (text9.Equals(""))
					{
						if (dadFunc.TpCta == 'S')
						{
							text9 = "091999999999";
						}
						else
						{
							text9 = "0";
						}
					}
					else if (!(text9.Length > 9))
					{
						text9 = "091" + utils.fmtTextArq('A', text9, 9);
					}
					string value6 = text7 + utils.fmtTextArq('N', dadFunc.Cpf, 11) + utils.fmtTextArq('N', servidor.Rg_nr.Value.ToString(), 15) + utils.fmtTextArq('A', servidor.Rg_orgao.Value.ToString(), 15) + utils.fmtTextArq('A', text8, 2) + utils.fmtTextArq('A', servidor.Nome.Value.ToString(), 40) + Funcoes.StrToDate(serviVincul.Admissao.Value.ToString()).ToString("ddMMyyyy") + utils.fmtTextArq('A', servidor.End_rua.Value.ToString(), 30) + utils.fmtTextArq('A', "CASA", 30) + utils.fmtTextArq('A', servidor.End_bairro.Value.ToString(), 20) + utils.fmtTextArq('A', servidor.End_numer.Value.ToString(), 6) + utils.fmtTextArq('A', servidor.End_cidade.Value.ToString(), 25) + utils.fmtTextArq('A', servidor.End_estado.Value.ToString(), 2) + utils.fmtTextArq('N', servidor.End_cep.Value.ToString(), 9) + value3 + utils.fmtTextArq('N', text9, 12) + Funcoes.StrToDate(servidor.Nasc_data.Value.ToString()).ToString("ddMMyyyy") + utils.fmtTextArq('A', servidor.Pai.Value.ToString(), 40) + utils.fmtTextArq('A', servidor.Mae.Value.ToString(), 40) + value5 + utils.fmtTextArq('N', num.ToString(), 2) + utils.fmtTextArq('A', "", 40) + "0000037" + utils.fmtTextArq('N', text2, 4) + utils.fmtTextArq('N', text3, 10) + value4 + utils.fmtTextArq('A', "", 40) + utils.fmtTextArq('N', "0", 26) + utils.fmtTextArq('A', "", 12) + utils.fmtTextArq('N', "0", 8) + utils.fmtTextArq('N', Funcao.soNumero(dadFunc.RendBruta.ToString("n"), false), 17) + utils.fmtTextArq('N', "0", 83);
					// The employee details record goes to the second file only in this layout, one
					// line per paid employee.
					arqCad.WriteLine(value6);
					servidor = null;
					serviVincul = null;
				}
			}
			else if (FLayouForne && Funcoes.StrToInt(edtBanco.Text) == 1)
			{
				// The agency is cut to its first 5 characters to fit the 5-digit field.
				if (text2.Length > 5)
				{
					text2 = text2.Remove(5);
				}
				string text10 = "01";
				string text11 = "06";
				string text12 = "30";
				string text13 = "1";
				string text14 = "1";
				if (!dadFunc.Banco.PadLeft(3, '0').Equals("001"))
				{
					// Payees at another bank get one of two codes, depending on whether the amount
					// reaches the FVlrTed threshold.
					if (dadFunc.Valor >= FVlrTed)
					{
						text10 = "41";
					}
					else
					{
						text10 = "03";
					}
				}
				string text15 = dadFunc.Valor.ToString("n");
				string text16 = "";
				servidor = new Servidor();
				servidor = servidor.getServidor(dadFunc.Matricula);
				text = utils.fmtTextArq('A', servidor.Nome.Value.ToString(), 30) + "1" + utils.fmtTextArq('N', servidor.Cpf.Value.ToString(), 14) + Funcoes.StrToDate(edtDatCredt.Text).ToString("ddMMyyyy") + utils.fmtTextArq('N', text15, 15) + utils.fmtTextArq('N', "0", 20) + text10 + text11 + text12 + Funcao.soNumLet(dadFunc.Banco).PadLeft(3, '0') + utils.fmtTextArq('N', text2, 5) + utils.fmtTextArq('N', text3, 12) + text13 + utils.fmtTextArq('A', servidor.End_rua.Value.ToString(), 30) + utils.fmtTextArq('A', servidor.End_cidade.Value.ToString(), 20) + utils.fmtTextArq('N', servidor.End_cep.Value.ToString(), 8) + utils.fmtTextArq('A', servidor.End_estado.Value.ToString(), 2) + text14 + text16;
				string value7 = utils.fmtTextArq('A', servidor.Nome.Value.ToString(), 30) + "1" + utils.fmtTextArq('N', servidor.Cpf.Value.ToString(), 14) + Funcao.soNumLet(dadFunc.Banco).PadLeft(3, '0') + utils.fmtTextArq('N', text2, 5) + utils.fmtTextArq('N', text3, 12) + utils.fmtTextArq('A', servidor.End_rua.Value.ToString(), 30) + utils.fmtTextArq('A', servidor.End_cidade.Value.ToString(), 20) + utils.fmtTextArq('N', servidor.End_cep.Value.ToString(), 8) + utils.fmtTextArq('A', servidor.End_estado.Value.ToString(), 2) + text16;
				// Each payee here is also written to the register file, using the same bank,
				// agency and account as the payment line.
				arqCad.WriteLine(value7);
				servidor = null;
			}
			else
			{
				string text17 = utils.fmtTextArq('A', "", 20) + utils.fmtTextArq('N', "", 23) + utils.fmtTextArq('A', "", 52) + "0" + utils.fmtTextArq('A', "", 10);
				string text18 = utils.fmtTextArq('A', "", 12) + "00000000";
				string value8 = "000";
				string value9 = "00000000";
				string value10 = "0000";
				if (edtBanco.Text.Equals("104"))
				{
					text17 = "000000000   01N1210000000000000000000000000                                        06          0          ";
					if (Empresa.Cnpj.Equals("13707794000170"))
					{
						text17 = "000000000   01N1210000000000000000000000000                                        00          0          ";
					}
					text18 = utils.fmtTextArq('N', seq.ToString(), 6) + " ".PadLeft(13, ' ') + "1";
					if (Empresa.Cnpj.Equals("13707794000170"))
					{
						text17 = "000000000   01N1210000000000000000000000000                                        00          0          ";
						text18 = utils.fmtTextArq('N', seq.ToString(), 6) + " ".PadLeft(13, ' ') + "0";
						// The date in the B segment is filled only for this CNPJ; otherwise it
						// stays as zeros.
						value9 = Funcoes.StrToDate(edtDatCredt.Text).ToString("ddMMyyyy");
					}
					value8 = "700";
					value10 = "0001";
					if (Empresa.CnpjPrinc.Equals("04302816000120") && dadFunc.TpCta.ToString().Equals("P"))
					{
						value10 = "0013";
					}
				}
				// A 'S' account type always sets the prefix, whatever bank branch came before.
				if (dadFunc.TpCta == 'S')
				{
					value10 = "0037";
				}
				// The account is padded to 9 digits before the prefix is added, so the prefix and
				// the account together fill the 13-digit field, e.g. "0001" plus "000012345".
				text3 = text3.PadLeft(9, '0');
				// If the prefix and the account together would go over 13 digits, the prefix is
				// dropped so that the account is not cut off.
				if (edtBanco.Text.Equals("104") && value10.Length + Funcao.soNumero(text3, false).Length > 13)
				{
					value10 = "";
				}
				text = utils.fmtTextArq('N', edtBanco.Text, 3) + "00013" + utils.fmtTextArq('N', seq.ToString(), 5) + "A000" + value8 + utils.fmtTextArq('N', edtBanco.Text, 3) + utils.fmtTextArq('N', text2, 6) + utils.fmtTextArq('N', value10 + text3, 13) + " " + utils.fmtTextArq('A', dadFunc.Nome, 30) + text18 + Funcoes.StrToDate(edtDatCredt.Text).ToString("ddMMyyyy") + "BRL" + utils.fmtTextArq('N', text5, 30) + text17;
				// Custom layout settings, keyed by segment code, may rewrite the line after it is
				// built, so field positions here are only the default.
				subsPersLayout(dsPers, "5", seq, ref text, dadFunc);
				// The A segment and the B segment each take their own sequence number, so every
				// employee in this layout uses two numbers: one here and one at the end of the
				// method.
				seq++;
				servidor = new Servidor();
				servidor = servidor.getServidor(dadFunc.Matricula);
				value = utils.fmtTextArq('N', edtBanco.Text, 3) + "00013" + utils.fmtTextArq('N', seq.ToString(), 5) + "B   1" + utils.fmtTextArq('N', servidor.Cpf.Value.ToString(), 14) + utils.fmtTextArq('A', servidor.End_rua.Value.ToString(), 30) + utils.fmtTextArq('N', servidor.End_numer.Value.ToString(), 5) + utils.fmtTextArq('A', "CASA", 15) + utils.fmtTextArq('A', servidor.End_bairro.Value.ToString(), 15) + utils.fmtTextArq('A', servidor.End_cidade.Value.ToString(), 20) + utils.fmtTextArq('A', servidor.End_cep.Value.ToString(), 8) + utils.fmtTextArq('A', servidor.End_estado.Value.ToString(), 2) + value9 + utils.fmtTextArq('N', "0", 75) + utils.fmtTextArq('A', "", 30);
				subsPersLayout(dsPers, "6", seq, ref value, dadFunc);
				servidor = null;
			}
			arqTxt.WriteLine(text);
			// Only the generic branch fills value, so the other layouts write a single line per
			// employee.
			if (!value.Trim().Equals(""))
			{
				arqTxt.WriteLine(value);
			}
			// This increment gives the next employee a new number; in the generic layout it
			// numbers the line after the B segment.
			seq++;
		}

	    private void escFinal(StreamWriter arqTxt, StreamWriter arqCad, bool cartao, ref int seq, double total, DataSet dsPers)
		{
            // This layout has no closing lines, so nothing is written.
            if (FLayouForne && Funcoes.StrToInt(edtBanco.Text) == 1) return;
            string text;
			string text2 = Funcao.soNumero(total.ToString("n"), false);
			if (edtBanco.Text.Equals("237") && !edtDescBcoConv.Text.Contains("CNAB 240"))
			{
				if (cartao)
				{
					text = "9" + utils.fmtTextArq('N', seq.ToString(), 6) + utils.fmtTextArq('N', text2, 17) + utils.fmtTextArq('A', "", 470) + utils.fmtTextArq('N', seq.ToString(), 6);
				}
				else
				{
					text = "9" + utils.fmtTextArq('N', text2, 13) + utils.fmtTextArq('A', "", 180) + utils.fmtTextArq('N', seq.ToString(), 6);
				}
			}
			else if (edtBanco.Text.Equals("104") && FCxSICOV)
			{
				// The counter field is one past seq, which counts this closing line too.
				text = "Z" + utils.fmtTextArq('N', (seq + 1).ToString(), 6) + utils.fmtTextArq('N', "0", 17) + utils.fmtTextArq('N', text2, 17) + utils.fmtTextArq('A', "", 109);
			}
			else if (edtBanco.Text.Equals("037"))
			{
				if (FLayouForne)
				{
					text = "9" + utils.fmtTextArq('N', (seq + 1).ToString(), 5) + utils.fmtTextArq('N', text2, 11) + utils.fmtTextArq('A', "", 66);
				}
				else
				{
					text = "999999999999999" + utils.fmtTextArq('N', (seq + 1).ToString(), 6) + utils.fmtTextArq('N', text2, 17) + utils.fmtTextArq('A', "", 82);
					// The details file gets its own closing line with the same counter, so both
					// files end together.
					string value = "999999999999999" + utils.fmtTextArq('N', (seq + 1).ToString(), 6) + utils.fmtTextArq('A', "", 561);
					arqCad.WriteLine(value);
				}
			}
			else
			{
				string text3 = utils.fmtTextArq('A', "", 171) + utils.fmtTextArq('N', "0", 10);
				if (edtBanco.Text.Equals("104"))
				{
					text3 = "000000" + utils.fmtTextArq('A', "", 175);
				}
				// The lot trailer counts seq + 1, and the file trailer below counts seq + 3; they
				// differ by the extra lines at file level.
				text = utils.fmtTextArq('N', edtBanco.Text, 3) + "00015" + utils.fmtTextArq('A', "", 9) + utils.fmtTextArq('N', (seq + 1).ToString(), 6) + utils.fmtTextArq('N', text2, 18) + utils.fmtTextArq('N', "0", 18) + text3;
				// Custom layout settings for segments "8" and "9" may rewrite these trailers, and
				// they receive no employee.
				subsPersLayout(dsPers, "8", seq, ref text, null);
				arqTxt.WriteLine(text);
				text3 = utils.fmtTextArq('A', "", 195) + utils.fmtTextArq('N', "0", 10);
				if (edtBanco.Text.Equals("104"))
				{
					text3 = utils.fmtTextArq('A', "", 205);
				}
				text = utils.fmtTextArq('N', edtBanco.Text, 3) + "99999" + utils.fmtTextArq('A', "", 9) + "000001" + utils.fmtTextArq('N', (seq + 3).ToString(), 6) + "000000" + text3;
				subsPersLayout(dsPers, "9", seq, ref text, null);
			}
			// For this layout the last line is written without a line break.
			if (edtBanco.Text.Equals("237") && edtDescBcoConv.Text.Contains("CNAB 240"))
			{
				arqTxt.Write(text);
			}
			else
			{
				arqTxt.WriteLine(text);
			}
		}
   }
}
