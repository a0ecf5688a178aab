/*
 * Builds the per-payee detail records and the closing trailer records of a bank credit remittance
 * file. The layout is chosen from the bank field, the bank description text and the FCxSICOV and
 * FLayouForne flags. Both methods share the caller's sequence counter by reference: escDetal
 * advances it, and escFinal builds its trailer counts from it, so escFinal belongs after the last
 * detail call. Payment lines go to arqTxt, and some layouts also write register lines to arqCad.
 * In the generic layout, subsPersLayout can rewrite lines from dsPers, keyed by the record codes
 * 5, 6, 8 and 9.
 */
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
	    /// <summary>
	    /// Writes one payee's record(s) and advances seq. Most layouts write one line and add 1.
	    /// The generic layout writes a segment A and a segment B and adds 2, so seq 3 gives A=3,
	    /// B=4 and returns 5.
	    /// </summary>
	    private void escDetal(StreamWriter arqTxt, StreamWriter arqCad, bool cartao, ref int seq, DadBcFunc dadFunc, DataSet dsPers)
		{
			string linha;
			string agencia = Funcao.soNumLet(dadFunc.Agencia);
			string conta = Funcao.soNumLet(dadFunc.Conta);
			string operCta;
			// The "n" format writes the amount with the culture's decimal digits before soNumero
			// runs, so the text carries implied decimals rather than a separator.
			string valor = Funcao.soNumero(dadFunc.Valor.ToString("n"), false);
			Servidor servidor;
			string linSegB = "";
			// Zero or negative amounts write nothing and leave seq unchanged, so they take no
			// sequence number.
			if (dadFunc.Valor <= 0.0)
			{
				return;
			}
			// Bank 237 is handled here only when the description lacks "CNAB 240"; otherwise it
			// falls through to the generic segment A/B layout at the end.
			if (edtBanco.Text.Equals("237") && !edtDescBcoConv.Text.Contains("CNAB 240"))
			{
				// After the warning, a zero-filled CPF is used so the two substrings below still
				// have eleven characters to split.
				if (dadFunc.Cpf.Trim().Equals(""))
				{
					MessageBox.Show("O Funcionário: " + dadFunc.Nome + ", está sem o CPF.", "Exemplo Sistemas", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					dadFunc.Cpf = "00000000000";
				}
				// The CPF is split into body and last two digits, e.g. "12345678901" gives
				// "123456789" and "01".
				string cpfSemDv = dadFunc.Cpf.Substring(0, dadFunc.Cpf.Length - 2);
				string dvCpf = dadFunc.Cpf.Substring(dadFunc.Cpf.Length - 2);
				// Drops the agency's last character, e.g. "12345" becomes "1234".
				agencia = agencia.Remove(agencia.Length - 1);
				if (cartao)
				{
					linha = "1" + utils.fmtTextArq('A', "", 287) + "0" + utils.fmtTextArq('A', dadFunc.Nome, 26) + utils.fmtTextArq('N', cpfSemDv, 9) + "0000" + dvCpf + utils.fmtTextArq('A', "", 34) + utils.fmtTextArq('N', edtRemessa.Text, 7) + Funcoes.StrToDate(edtDatCredt.Text).ToString("yyyyMMdd") + utils.fmtTextArq('N', conta, 7) + utils.fmtTextArq('N', valor, 15) + utils.fmtTextArq('A', "", 31) + "0000000" + utils.fmtTextArq('A', "", 55) + utils.fmtTextArq('N', seq.ToString(), 6);
				}
				else
				{
					linha = "1" + utils.fmtTextArq('A', "", 61) + utils.fmtTextArq('N', agencia, 5) + "07180" + utils.fmtTextArq('N', conta, 8) + "  " + utils.fmtTextArq('A', dadFunc.Nome, 38) + "000000" + utils.fmtTextArq('N', valor, 13) + "298" + utils.fmtTextArq('A', "", 52) + utils.fmtTextArq('N', seq.ToString(), 6);
				}
			}
			else if (edtBanco.Text.Equals("104") && FCxSICOV)
			{
				// Account type 'C' maps to "001" and 'S' to "037"; any other type, including an
				// unset one, gets "013".
				if (dadFunc.TpCta == 'C')
				{
					operCta = "001";
				}
				else if (dadFunc.TpCta == 'S')
				{
					operCta = "037";
				}
				else
				{
					operCta = "013";
				}
				// Only the first four agency characters are kept, e.g. "12345" becomes "1234";
				// shorter values pass unchanged.
				if (agencia.Length > 4)
				{
					agencia = agencia.Remove(4);
				}
				linha = "E" + utils.fmtTextArq('A', dadFunc.Nome, 25) + utils.fmtTextArq('N', agencia, 4) + operCta + utils.fmtTextArq('N', conta, 9) + "  " + Funcoes.StrToDate(edtDatCredt.Text).ToString("yyyyMMdd") + utils.fmtTextArq('N', valor, 15) + "03" + utils.fmtTextArq('A', "", 80) + "2";
			}
			else if (edtBanco.Text.Equals("037"))
			{
				if (agencia.Length > 4)
				{
					agencia = agencia.Remove(4);
				}
				ServiVincul serviVincul = new ServiVincul();
				serviVincul.CodVincul.Value = dadFunc.Matricula;
				serviVincul.setVlrObjChave();
				servidor = new Servidor();
				servidor = servidor.getServidor(dadFunc.Matricula);
				// FTblSeq037 is passed by ref, so this call can update form state that later
				// payees see.
				string matrBanpar = getMatrBanpar(servidor, ref FTblSeq037, FOpcMatr037, serviVincul);
				// Eight zeros plus a seven-digit number give a 15-character key; for one principal
				// CNPJ the key is instead the registration digits without leading zeros,
				// right-aligned in 15 characters.
				string chavMatr = "00000000" + utils.fmtTextArq('N', matrBanpar, 7);
				if (Empresa.CnpjPrinc.Equals("05105283000150"))
				{
					chavMatr = utils.fmtTextArq('N', Funcoes.remZerEsq(Funcao.soNumero(dadFunc.Matricula, false)), 15);
				}
				if (FLayouForne)
				{
					linha = "1" + utils.fmtTextArq('N', Funcoes.remZerEsq(chavMatr), 5) + utils.fmtTextArq('N', "pgto FORNE", 10) + utils.fmtTextArq('N', dadFunc.Cpf, 14) + utils.fmtTextArq('A', dadFunc.Nome, 30);
					// "01" when the payee's own bank is 37, "02" for any other bank.
					if (Funcoes.StrToInt(dadFunc.Banco) == 37)
					{
						linha += "01";
					}
					else
					{
						linha += "02";
					}
					linha = linha + utils.fmtTextArq('N', dadFunc.Banco, 3) + utils.fmtTextArq('N', agencia, 4) + utils.fmtTextArq('N', conta, 10) + utils.fmtTextArq('N', valor, 11);
				}
				else
				{
					// The non-supplier layout writes a payment line and also a full register line
					// to arqCad for the same key.
					linha = chavMatr + "037" + utils.fmtTextArq('N', agencia, 4) + utils.fmtTextArq('N', conta, 10) + utils.fmtTextArq('N', valor, 17) + utils.fmtTextArq('N', "0", 17) + utils.fmtTextArq('A', "", 54);
					string value3 = "99";
					string codTpCta = "01";
					if (dadFunc.TpCta == 'S')
					{
						codTpCta = "07";
					}
					// The code is "99" only when SetVinc is "2"; any other value gives "00".
					if (!serviVincul.SetVinc.Value.ToString().Equals("2"))
					{
						value3 = "00";
					}
					string sexo = "M";
					if (servidor.Sexo.Value.ToString().Equals("2"))
					{
						sexo = "F";
					}
					int estCivil = 1;
					// If parsing fails, TryParse sets estCivil to 0, so the check below turns it
					// into 4 like any other value outside 1..4.
					int.TryParse(servidor.EstCivil.Value.ToString(), out estCivil);
					if (estCivil < 1 || estCivil > 4)
					{
						estCivil = 4;
					}
					string ufRg = "";
					// When the issuer text is longer than two characters, its last two become ufRg
					// and are cut off, and a trailing '/' or '-' is then dropped, e.g. "ABC/XY"
					// gives ufRg "XY" and issuer "ABC".
					if (servidor.Rg_orgao.Value.ToString().Length > 2)
					{
						ufRg = servidor.Rg_orgao.Value.ToString().Substring(servidor.Rg_orgao.Value.ToString().Length - 2).PadLeft(2, ' ');
						servidor.Rg_orgao.Value = servidor.Rg_orgao.Value.ToString().Remove(servidor.Rg_orgao.Value.ToString().Length - 2).Trim();
						if (servidor.Rg_orgao.Value.ToString().Length > 1 && (servidor.Rg_orgao.Value.ToString()[servidor.Rg_orgao.Value.ToString().Length - 1].ToString().Equals("/") || servidor.Rg_orgao.Value.ToString()[servidor.Rg_orgao.Value.ToString().Length - 1].ToString().Equals("-")))
						{
							servidor.Rg_orgao.Value = servidor.Rg_orgao.Value.ToString().Remove(servidor.Rg_orgao.Value.ToString().Length - 1).Trim();
						}
					}
					if (servidor.Nasc_data.Value.ToString().Trim().Equals(""))
					{
						// A blank birth date only raises a warning; the record is still written
						// with whatever StrToDate returns for it.
						MessageBox.Show("O Funcionário: " + servidor.Nome.Value.ToString() + "\nestá com a Data de Nascimento em Branco!!!");
					}
					servidor.Rg_nr.Value = Funcao.soNumero(servidor.Rg_nr.Value.ToString(), false);
					string telefone = Funcao.soNumero(servidor.Telefone.Value.ToString(), false);
					// An empty phone gets a fixed placeholder for 'S' accounts and "0" otherwise.
					// A number of up to nine digits gets a fixed prefix plus the number padded to
					// nine, and longer numbers are used as they are.
					if (telefone.Equals(""))
					{
						if (dadFunc.TpCta == 'S')
						{
							telefone = "091999999999";
						}
						else
						{
							telefone = "0";
						}
					}
					else if (!(telefone.Length > 9))
					{
						telefone = "091" + utils.fmtTextArq('A', telefone, 9);
					}
					string linCad = chavMatr + utils.fmtTextArq('N', dadFunc.Cpf, 11) + utils.fmtTextArq('N', servidor.Rg_nr.Value.ToString(), 15) + utils.fmtTextArq('A', servidor.Rg_orgao.Value.ToString(), 15) + utils.fmtTextArq('A', ufRg, 2) + utils.fmtTextArq('A', servidor.Nome.Value.ToString(), 40) + Funcoes.StrToDate(serviVincul.Admissao.Value.ToString()).ToString("ddMMyyyy") + utils.fmtTextArq('A', servidor.End_rua.Value.ToString(), 30) + utils.fmtTextArq('A', "CASA", 30) + utils.fmtTextArq('A', servidor.End_bairro.Value.ToString(), 20) + utils.fmtTextArq('A', servidor.End_numer.Value.ToString(), 6) + utils.fmtTextArq('A', servidor.End_cidade.Value.ToString(), 25) + utils.fmtTextArq('A', servidor.End_estado.Value.ToString(), 2) + utils.fmtTextArq('N', servidor.End_cep.Value.ToString(), 9) + value3 + utils.fmtTextArq('N', telefone, 12) + Funcoes.StrToDate(servidor.Nasc_data.Value.ToString()).ToString("ddMMyyyy") + utils.fmtTextArq('A', servidor.Pai.Value.ToString(), 40) + utils.fmtTextArq('A', servidor.Mae.Value.ToString(), 40) + sexo + utils.fmtTextArq('N', estCivil.ToString(), 2) + utils.fmtTextArq('A', "", 40) + "0000037" + utils.fmtTextArq('N', agencia, 4) + utils.fmtTextArq('N', conta, 10) + codTpCta + utils.fmtTextArq('A', "", 40) + utils.fmtTextArq('N', "0", 26) + utils.fmtTextArq('A', "", 12) + utils.fmtTextArq('N', "0", 8) + utils.fmtTextArq('N', Funcao.soNumero(dadFunc.RendBruta.ToString("n"), false), 17) + utils.fmtTextArq('N', "0", 83);
					// The register line is written before the payment line, which goes out at the
					// end of the method.
					arqCad.WriteLine(linCad);
					servidor = null;
					serviVincul = null;
				}
			}
			else if (FLayouForne && Funcoes.StrToInt(edtBanco.Text) == 1)
			{
				// This layout keeps at most five agency characters, e.g. "123456" becomes "12345".
				if (agencia.Length > 5)
				{
					agencia = agencia.Remove(5);
				}
				string formaLanc = "01";
				string text11 = "06";
				string text12 = "30";
				string text13 = "1";
				string text14 = "1";
				// Payees at bank "001" keep "01". Other banks get "41" when the amount reaches
				// FVlrTed and "03" below it, e.g. FVlrTed 5000 and amount 6000 give "41".
				if (!dadFunc.Banco.PadLeft(3, '0').Equals("001"))
				{
					if (dadFunc.Valor >= FVlrTed)
					{
						formaLanc = "41";
					}
					else
					{
						formaLanc = "03";
					}
				}
				string vlrFmt = dadFunc.Valor.ToString("n");
				string text16 = "";
				servidor = new Servidor();
				servidor = servidor.getServidor(dadFunc.Matricula);
				linha = utils.fmtTextArq('A', servidor.Nome.Value.ToString(), 30) + "1" + utils.fmtTextArq('N', servidor.Cpf.Value.ToString(), 14) + Funcoes.StrToDate(edtDatCredt.Text).ToString("ddMMyyyy") + utils.fmtTextArq('N', vlrFmt, 15) + utils.fmtTextArq('N', "0", 20) + formaLanc + text11 + text12 + Funcao.soNumLet(dadFunc.Banco).PadLeft(3, '0') + utils.fmtTextArq('N', agencia, 5) + utils.fmtTextArq('N', conta, 12) + text13 + utils.fmtTextArq('A', servidor.End_rua.Value.ToString(), 30) + utils.fmtTextArq('A', servidor.End_cidade.Value.ToString(), 20) + utils.fmtTextArq('N', servidor.End_cep.Value.ToString(), 8) + utils.fmtTextArq('A', servidor.End_estado.Value.ToString(), 2) + text14 + text16;
				string linCad = utils.fmtTextArq('A', servidor.Nome.Value.ToString(), 30) + "1" + utils.fmtTextArq('N', servidor.Cpf.Value.ToString(), 14) + Funcao.soNumLet(dadFunc.Banco).PadLeft(3, '0') + utils.fmtTextArq('N', agencia, 5) + utils.fmtTextArq('N', conta, 12) + utils.fmtTextArq('A', servidor.End_rua.Value.ToString(), 30) + utils.fmtTextArq('A', servidor.End_cidade.Value.ToString(), 20) + utils.fmtTextArq('N', servidor.End_cep.Value.ToString(), 8) + utils.fmtTextArq('A', servidor.End_estado.Value.ToString(), 2) + text16;
				// This layout writes a register line to arqCad for every paid payee alongside the
				// payment line.
				arqCad.WriteLine(linCad);
				servidor = null;
			}
			else
			{
				string text17 = utils.fmtTextArq('A', "", 20) + utils.fmtTextArq('N', "", 23) + utils.fmtTextArq('A', "", 52) + "0" + utils.fmtTextArq('A', "", 10);
				string text18 = utils.fmtTextArq('A', "", 12) + "00000000";
				string value8 = "000";
				string dtSegB = "00000000";
				string prefCta = "0000";
				// For bank 104 the fixed tails, the "700" code and the "0001" account prefix
				// replace the defaults. One company CNPJ also takes the credit date into segment
				// B.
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
						dtSegB = Funcoes.StrToDate(edtDatCredt.Text).ToString("ddMMyyyy");
					}
					value8 = "700";
					prefCta = "0001";
					if (Empresa.CnpjPrinc.Equals("04302816000120") && dadFunc.TpCta.ToString().Equals("P"))
					{
						prefCta = "0013";
					}
				}
				// An 'S' account type forces the "0037" prefix for every bank, overriding the 104
				// prefixes above.
				if (dadFunc.TpCta == 'S')
				{
					prefCta = "0037";
				}
				conta = conta.PadLeft(9, '0');
				// For bank 104 the prefix is dropped when it would overflow the 13-digit account
				// field, e.g. "0001" plus a ten-digit account is 14, so only the account is used.
				if (edtBanco.Text.Equals("104") && prefCta.Length + Funcao.soNumero(conta, false).Length > 13)
				{
					prefCta = "";
				}
				linha = utils.fmtTextArq('N', edtBanco.Text, 3) + "00013" + utils.fmtTextArq('N', seq.ToString(), 5) + "A000" + value8 + utils.fmtTextArq('N', edtBanco.Text, 3) + utils.fmtTextArq('N', agencia, 6) + utils.fmtTextArq('N', prefCta + conta, 13) + " " + utils.fmtTextArq('A', dadFunc.Nome, 30) + text18 + Funcoes.StrToDate(edtDatCredt.Text).ToString("ddMMyyyy") + "BRL" + utils.fmtTextArq('N', valor, 30) + text17;
				// Personalised layout code "5" may rewrite segment A before it is written.
				subsPersLayout(dsPers, "5", seq, ref linha, dadFunc);
				// Segment B takes the next number, so it is numbered one above its segment A.
				seq++;
				servidor = new Servidor();
				servidor = servidor.getServidor(dadFunc.Matricula);
				linSegB = utils.fmtTextArq('N', edtBanco.Text, 3) + "00013" + utils.fmtTextArq('N', seq.ToString(), 5) + "B   1" + utils.fmtTextArq('N', servidor.Cpf.Value.ToString(), 14) + utils.fmtTextArq('A', servidor.End_rua.Value.ToString(), 30) + utils.fmtTextArq('N', servidor.End_numer.Value.ToString(), 5) + utils.fmtTextArq('A', "CASA", 15) + utils.fmtTextArq('A', servidor.End_bairro.Value.ToString(), 15) + utils.fmtTextArq('A', servidor.End_cidade.Value.ToString(), 20) + utils.fmtTextArq('A', servidor.End_cep.Value.ToString(), 8) + utils.fmtTextArq('A', servidor.End_estado.Value.ToString(), 2) + dtSegB + utils.fmtTextArq('N', "0", 75) + utils.fmtTextArq('A', "", 30);
				// Personalised layout code "6" may rewrite segment B the same way.
				subsPersLayout(dsPers, "6", seq, ref linSegB, dadFunc);
				servidor = null;
			}
			arqTxt.WriteLine(linha);
			// Only the generic branch fills linSegB, so the other layouts write a single line per
			// employee.
			if (!linSegB.Trim().Equals(""))
			{
				arqTxt.WriteLine(linSegB);
			}
			// This increment runs for every written payee, giving the +1 of single-line layouts
			// and the second +1 of the generic layout.
			seq++;
		}

	    /// <summary>
	    /// Writes the trailer record(s) for the file from the running seq and the total amount. Its
	    /// trailer counts use seq, seq+1 or seq+3 depending on the layout, so seq must hold the
	    /// value escDetal left.
	    /// </summary>
	    private void escFinal(StreamWriter arqTxt, StreamWriter arqCad, bool cartao, ref int seq, double total, DataSet dsPers)
		{
            // The bank-1 supplier layout gets no trailer at all, in arqTxt or arqCad.
            if (FLayouForne && Funcoes.StrToInt(edtBanco.Text) == 1) return;
            string linha;
			// The total is formatted the same way as each detail amount, so both use the same
			// implied-decimal digits.
			string vlrTotal = Funcao.soNumero(total.ToString("n"), false);
			if (edtBanco.Text.Equals("237") && !edtDescBcoConv.Text.Contains("CNAB 240"))
			{
				if (cartao)
				{
					// The card layout repeats seq twice and the account layout once, both taken as
					// escDetal left it, without adding 1.
					linha = "9" + utils.fmtTextArq('N', seq.ToString(), 6) + utils.fmtTextArq('N', vlrTotal, 17) + utils.fmtTextArq('A', "", 470) + utils.fmtTextArq('N', seq.ToString(), 6);
				}
				else
				{
					linha = "9" + utils.fmtTextArq('N', vlrTotal, 13) + utils.fmtTextArq('A', "", 180) + utils.fmtTextArq('N', seq.ToString(), 6);
				}
			}
			else if (edtBanco.Text.Equals("104") && FCxSICOV)
			{
				// Here and in the next two layouts the count is seq+1, e.g. seq 10 writes 000011.
				linha = "Z" + utils.fmtTextArq('N', (seq + 1).ToString(), 6) + utils.fmtTextArq('N', "0", 17) + utils.fmtTextArq('N', vlrTotal, 17) + utils.fmtTextArq('A', "", 109);
			}
			else if (edtBanco.Text.Equals("037"))
			{
				if (FLayouForne)
				{
					linha = "9" + utils.fmtTextArq('N', (seq + 1).ToString(), 5) + utils.fmtTextArq('N', vlrTotal, 11) + utils.fmtTextArq('A', "", 66);
				}
				else
				{
					linha = "999999999999999" + utils.fmtTextArq('N', (seq + 1).ToString(), 6) + utils.fmtTextArq('N', vlrTotal, 17) + utils.fmtTextArq('A', "", 82);
					// The register file gets its own trailer only in the non-supplier 037 layout,
					// matching the detail branch that filled arqCad.
					string linCad = "999999999999999" + utils.fmtTextArq('N', (seq + 1).ToString(), 6) + utils.fmtTextArq('A', "", 561);
					arqCad.WriteLine(linCad);
				}
			}
			else
			{
				string complem = utils.fmtTextArq('A', "", 171) + utils.fmtTextArq('N', "0", 10);
				if (edtBanco.Text.Equals("104"))
				{
					complem = "000000" + utils.fmtTextArq('A', "", 175);
				}
				linha = utils.fmtTextArq('N', edtBanco.Text, 3) + "00015" + utils.fmtTextArq('A', "", 9) + utils.fmtTextArq('N', (seq + 1).ToString(), 6) + utils.fmtTextArq('N', vlrTotal, 18) + utils.fmtTextArq('N', "0", 18) + complem;
				// The first generic trailer is written at once after code "8" rewrites it; the
				// second, built below, goes through the common write at the end.
				subsPersLayout(dsPers, "8", seq, ref linha, null);
				arqTxt.WriteLine(linha);
				complem = utils.fmtTextArq('A', "", 195) + utils.fmtTextArq('N', "0", 10);
				if (edtBanco.Text.Equals("104"))
				{
					complem = utils.fmtTextArq('A', "", 205);
				}
				// The second generic trailer counts seq+3, e.g. seq 10 gives 000013.
				linha = utils.fmtTextArq('N', edtBanco.Text, 3) + "99999" + utils.fmtTextArq('A', "", 9) + "000001" + utils.fmtTextArq('N', (seq + 3).ToString(), 6) + "000000" + complem;
				subsPersLayout(dsPers, "9", seq, ref linha, null);
			}
			// Bank 237 with a "CNAB 240" description writes its last line without a line
			// terminator; every other layout ends with one.
			if (edtBanco.Text.Equals("237") && edtDescBcoConv.Text.Contains("CNAB 240"))
			{
				arqTxt.Write(linha);
			}
			else
			{
				arqTxt.WriteLine(linha);
			}
		}
   }
}
