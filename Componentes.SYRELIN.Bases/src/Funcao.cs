/*
 * Static helpers shared by the forms and data classes: digit and text cleanup, padding and
 * justification, formatting and check-digit validation of CPF, CNPJ, PIS and voter-title numbers,
 * copying query rows into SYRELINClassBD fields, reading the database clock, hashing and DES text
 * encryption, dialogs, e-mail and web identification checks. No state is kept between calls apart
 * from the caption constant. Each method works only on its arguments, on the connection it is
 * given, or on the machine's temp folder and clock. Many helpers build on each other: soNumero and
 * inserCarac feed the formatters and validators, and getDecript supplies connection and mail
 * settings.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using Folha.forms;
using System.Security.Cryptography;
using System.IO;
using MySql.Data.MySqlClient;
using System.Net.Mail;
using System.Net;
namespace Componentes.SYRELIN.Bases
{
	/// <summary>
	/// Summary description for Funcao.
	/// </summary>
	public class Funcao
	{
		// Caption of the program's message boxes.
		public const string cCaptMsg = "SYRELIN Soluções";

		public Funcao()
		{
		}

		//Só retorna os números de uma string
		public static string soNumero(string texto)
		{
			// Null gives an empty string instead of an exception.
			if(texto == null)
				return "";

			// The sign comes from the raw first character, and every other non-digit is dropped,
			// so "-12a3" gives "-123".
			bool negat = false;
			if(texto.Length > 0)
				negat = texto[0].ToString().Equals("-");

			string num = "";		
			char[] StringArray = texto.Trim().ToCharArray();         
			for (int i = 0; i < StringArray.Length; i++)
			{
				if (Char.IsNumber(StringArray[i]))
					num += StringArray[i].ToString();
			}

			if(negat)
				num = "-" + num;

			return num;
		}

		// Digits only; the leading minus sign is kept only when comSinal is true.
		public static string soNumero(string texto, bool comSinal)
		{
			string num = soNumero(texto);
			if (!comSinal && num.StartsWith("-"))
				num = num.Substring(1);
			return num;
		}

		/// <summary>
		/// Keeps letters and digits after trimming and drops spaces and punctuation, so "AB-12 c"
		/// gives "AB12c". texto must not be null.
		/// </summary>
		public static string soNumLet(string texto)
		{
			string num = "";		
			char[] StringArray = texto.Trim().ToCharArray();         
			for (int i = 0; i < StringArray.Length; i++)
			{
				if (Char.IsNumber(StringArray[i]) || Char.IsLetter(StringArray[i]))
					num += StringArray[i].ToString();
			}
			return num;
		}

		/// <summary>
		/// Adiciona caractere à esquerda(right) ou a direito(left) da string
		/// </summary>
		/// <param name="alinh"></param>
		/// <param name="texto"></param>
		/// <param name="Qtde"></param>
		/// <returns></returns>
		public static string inserCarac(Tipos.Align alinh, string texto, int Qtde, char c)
		{
			string str = "";

			// Adds c until padding plus texto reaches Qtde. Text already Qtde long or longer comes
			// back whole and is never cut. Align.left puts the padding before the text,
			// Align.rigth after it: left, "42", 5, '0' gives "00042".
			while (str.Length < Qtde - texto.Length)
				str += c.ToString();
			if (alinh == Tipos.Align.left)
				str = str + texto;
			else
				str = texto + str;
			return str;
		}


		public static void limpaCampos(System.Windows.Forms.Control fForm)
		{
			#region Trecho de código para limpar campos JalvoTix, SYRELINTextBox, SYRELINMaskEdit 

			// Containers matched by exact runtime type name are searched recursively, and the
			// listed editors and labels get empty Text. Subclasses of these types have other type
			// names, so they are neither cleared nor descended into.
			foreach (System.Windows.Forms.Control c in fForm.Controls)
			{
				if ((c.GetType().ToString() == "System.Windows.Forms.GroupBox")  ||
					(c.GetType().ToString() == "System.Windows.Forms.Panel")  ||
					(c.GetType().ToString() == "System.Windows.Forms.TabControl") ||
					(c.GetType().ToString() == "System.Windows.Forms.TabPage"))
					limpaCampos(c);
				else if ( (c.GetType().ToString() == "System.Windows.Forms.TextBox") ||	 
					(c.GetType().ToString() == "Componentes.SYRELIN.Bases.Controle.JalvoTix") || 
					(c.GetType().ToString() == "Componentes.SYRELIN.Bases.Controle.SYRELINMaskEdit") ||
					(c.GetType().ToString() == "Componentes.SYRELIN.Bases.Controle.SYRELINLabel"))
					c.Text = "";
			}
			#endregion
		}

		// Loads obj with the first row of sql; null when the query returns no row.
		public static SYRELINClassBD getDataModelo(SYRELINClassBD obj, string sql)
		{
			// ret stays null unless a row came back. On success obj itself is filled and returned,
			// so the caller's object changes too.
			SYRELINClassBD ret = null;
			System.Data.DataSet ds = obj.ExecBco.ObjConexao.getDataSet(sql, ref obj.ExecBco.Conn);
			// Only the first table and its first row are used. Any extra rows are ignored.
			if (ds != null && ds.Tables[0].Rows.Count > 0)
			{
				ret = obj;
				setValueClassBD(ref ret, ds.Tables[0].Rows[0]);
			}
			if (ds != null) ds.Dispose();
			return ret;
		}

		/// <summary>
		/// Copies the reader's current record into every field of obj by column name NomField. Each
		/// field has its own try block, so a missing column or a failed conversion blanks only that
		/// field and the loop goes on.
		/// </summary>
		public static void setValueClassBD(ref SYRELINClassBD obj, System.Data.IDataReader dataRead)
		{
			foreach (SYRELINField campo in obj.Campos)
			{
				try
				{
					// Time fields are normalised to HH:mm:ss. Text that cannot be parsed leaves
					// DateTime's default, so the field becomes "00:00:00".
					if (campo.GetType().ToString().Equals("Componentes.SYRELIN.Bases.TimeSYRELINField"))
					{
						DateTime dat;

						DateTime.TryParse(dataRead[campo.NomField].ToString(), out dat);

						campo.Value = dat.ToString("HH:mm:ss");
					}
					else if (campo.GetType().ToString().Equals("Componentes.SYRELIN.Bases.DateTimeSYRELINField"))
						campo.Value = comum.Funcoes.getDatSemHor(dataRead[campo.NomField].ToString());
					else
						campo.Value = dataRead[campo.NomField].ToString();
					
					// A freshly loaded field starts with OldValue equal to Value.
					campo.OldValue = campo.Value;
				
                    // The bytes are copied after Value is set. If the column is not a byte array,
                    // the cast throws and the catch blanks Value and OldValue, even though they
                    // were already filled.
                    if (campo.GetType().ToString().Equals("Componentes.SYRELIN.Bases.BinSYRELINField"))
						((BinSYRELINField)campo).CodBinario = (byte[])dataRead[campo.NomField];
				}
				catch
				{
					campo.Value = "";
					campo.OldValue = "";
				}
			}
		}

		/// <summary>
		/// Same as the reader overload, but it reads a DataRow and has no HH:mm:ss handling for
		/// time fields.
		/// </summary>
		public static void setValueClassBD(ref SYRELINClassBD obj, System.Data.DataRow linTabel)
		{
			foreach (SYRELINField campo in obj.Campos)
			{
				try
				{
					if (campo.GetType().ToString().Equals("Componentes.SYRELIN.Bases.DateTimeSYRELINField"))
						campo.Value = comum.Funcoes.getDatSemHor(linTabel[campo.NomField].ToString());
					else
						campo.Value = linTabel[campo.NomField].ToString();
					
					campo.OldValue = campo.Value;
				
					if (campo.GetType().ToString().Equals("Componentes.SYRELIN.Bases.BinSYRELINField"))
						((BinSYRELINField)campo).CodBinario = (byte[])linTabel[campo.NomField];
				}
				catch
				{
					campo.Value = "";
					campo.OldValue = "";
				}
			}
		}

		/// <summary>
		/// Same body as the ref overload above. The fields are changed in place either way.
		/// </summary>
		public static void setValueClassBD(SYRELINClassBD obj, System.Data.DataRow linTabel)
		{
			foreach (SYRELINField campo in obj.Campos)
			{
				try
				{
					if (campo.GetType().ToString().Equals("Componentes.SYRELIN.Bases.DateTimeSYRELINField"))
						campo.Value = comum.Funcoes.getDatSemHor(linTabel[campo.NomField].ToString());
					else
						campo.Value = linTabel[campo.NomField].ToString();
					
					campo.OldValue = campo.Value;
				
					if (campo.GetType().ToString().Equals("Componentes.SYRELIN.Bases.BinSYRELINField"))
						((BinSYRELINField)campo).CodBinario = (byte[])linTabel[campo.NomField];
				}
				catch
				{
					campo.Value = "";
					campo.OldValue = "";
				}
			}
		}

		/// <summary>
		/// Grid-row version. Each field is read from the cell named NomField, and binary data is
		/// never loaded. A null cell Value throws inside the try and blanks the field.
		/// </summary>
		public static void setValueClassBD(ref SYRELINClassBD obj, System.Windows.Forms.DataGridViewRow linLista)
		{
			foreach (SYRELINField campo in obj.Campos)
			{
				try
				{
					if (campo.GetType().ToString().Equals("Componentes.SYRELIN.Bases.DateTimeSYRELINField"))
						campo.Value = comum.Funcoes.getDatSemHor(linLista.Cells[campo.NomField].Value.ToString());
					else
						campo.Value = linLista.Cells[campo.NomField].Value.ToString();
					
					campo.OldValue = campo.Value;					
				}
				catch
				{
					campo.Value = "";
					campo.OldValue = "";
				}
			}
		}

		/// <summary>
		/// Climbs the Parent links and returns the topmost ancestor of c. A control with no parent
		/// gives null, and c itself is never returned.
		/// </summary>
		public static System.Windows.Forms.Control getFormParent(System.Windows.Forms.Control c)
		{		
			System.Windows.Forms.Control cAux = c.Parent;
			System.Windows.Forms.Control cAux2 = cAux;
			while(cAux != null)
			{
				cAux = cAux.Parent;
				if(cAux == null)
				{
					// cAux2 holds the last non-null ancestor, so it becomes the result once the
					// climb runs off the top.
					cAux = cAux2;
					break;
				}					
				else
					cAux2 = cAux;

			}

			return cAux;
		}

		public static string fmtNum(string texto)
		{
		    return comum.Funcoes.fmtNum(texto);
		}

		/// <summary>
		/// Returns the alias written after tbl in sql: for "select * from FUNC F where ..." and tbl
		/// "FUNC", the result is "F". tbl must occur in sql and be followed by a space. The first
		/// occurrence is used, even when it sits inside a longer word.
		/// </summary>
		public static string getApelTbl(string tbl, string sql)
		{
			sql = sql.Substring(sql.IndexOf(tbl));

			string str = "";

			// Drops characters up to the first space after the table name. All the work is done in
			// the loop header.
			for (; sql[0].ToString() != " "; sql = sql.Remove(0, 1)) 
			{
			}

			//Remove espaços a mais
			sql = sql.Trim();

			//Pega o que vem depois dos espaços em branco
			char[] StringArray = sql.ToCharArray();
			// Keeps characters up to the next space, which gives the following word.
			foreach (char carac in StringArray)
				if (carac.ToString() != " ")
					str += carac.ToString();
				else
					break;

			return str;
		}

		/// <summary>
		/// Shows both texts in the modal frmErro dialog, which blocks until it is closed, and then
		/// disposes it.
		/// </summary>
		public static void mensErro(string mensSYRELIN, string mensInterna)
		{
			frmErro frmE = new frmErro();			
			frmE.edtMensRPM.Text = mensSYRELIN;
			frmE.edtMensInterna.Text = mensInterna;
			frmE.ShowDialog();
			frmE.Dispose();
		}

		/// <summary>
		/// True when obj is null or one of its leading primary-key fields is empty. The scan stops
		/// at the first non-key field and at any key field of ITEM_FILTRO, so only key fields
		/// listed before those are checked.
		/// </summary>
		public static bool chavNula(SYRELINClassBD obj)
		{
			if(obj == null) return true;

			bool nulo = false;				
			foreach (SYRELINField c in obj.Campos)
			{
				if (c.isChavPrim && (!c.NomTable.Equals("ITEM_FILTRO")))
				{
					// A key counts as empty in three cases: its text is "", it is an
					// IntSYRELINField holding "0" while obj.RemActEspSalv is set, or it is a
					// DateTimeSYRELINField whose text starts with 01/01/0001 (formatted
					// DateTime.MinValue).
					if ((c.Value.ToString().Equals("0") && c.GetType().ToString().Equals("Componentes.SYRELIN.Bases.IntSYRELINField") && obj.RemActEspSalv) ||
						c.Value.ToString().Equals("") || 
                        (c.Value.ToString().StartsWith("01/01/0001") && c.GetType().ToString().Equals("Componentes.SYRELIN.Bases.DateTimeSYRELINField")))                        
					{
						nulo = true;
						break;
					}
				}
				else
				  break;									
			}
			return nulo;
		}

		/// <summary>
		/// Remove acentos e o "ç"
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static string RemoveAcento(string str) 
		{		
			return comum.Funcoes.RemoveAcento(str);
		}

		/// <summary>
		/// Retorna somente as letras sem acento
		/// </summary>
		/// <param name="str"></param>
		/// <returns></returns>
		public static string RmvLetC_Acento(string str)
		{
			// Accented letters listed in Origem become spaces and are then dropped with every
			// other non-letter, so they vanish rather than turn into plain letters: "José's 2"
			// gives "Joss".
			string Origem = "àâêôûãõáéíóúçüÀÂÊÔÛÃÕÁÉÍÓÚÇÜ";
			string strAux = str;

			if(strAux == null)
				return "";

			#region Retirar Aspas simples e letras com acento
			strAux = strAux.Replace("'","");

			int indice;
			for(int i=0; i<strAux.Length; i++)
			{
				indice = Origem.IndexOf(strAux[i]);
				if(indice >= 0)
					strAux = strAux.Replace(Origem[indice],' ');				
			}
			#endregion

			#region Retirar o restante: números e pontuação
			string novoStr = strAux;
			strAux = "";			
			for(int i=0; i<novoStr.Length; i++)
				if(char.IsLetter(novoStr[i]))
					strAux += novoStr[i];			
			#endregion

			return strAux;
		}

		public static string RemoveEspac(string str) 
		{
			string aux = str;

			//Remove o espaço do início e do fim
			aux = aux.Trim();

			//Remove o "enter"
			aux = aux.Replace("\r\n","");

			//Remove o espaço no meio da string
			while(aux.IndexOf("  ") > 0)
			{
				// Removes one space from each double pair until none remain. The > 0 test is
				// enough because Trim leaves no space at index 0: "a\r\n b   c" gives "a b c".
				aux = aux.Remove(aux.IndexOf("  "), 1);
			}

			return aux;
		}

		/// <summary>
		/// Pads texto with spaces up to Qtde. inserCarac names the side that gets the padding, so
		/// left alignment asks it for rigth padding and the reverse. Text longer than Qtde comes
		/// back unchanged.
		/// </summary>
		public static string alinhTexto(Tipos.Align alinh, string texto, int Qtde)
		{
			string str = texto;
			int TamTexto = str.Length;

			if(alinh == Tipos.Align.left)
				str = inserCarac(Tipos.Align.rigth, str, Qtde," "[0]);
			else if (alinh == Tipos.Align.rigth)
				str = inserCarac(Tipos.Align.left, str, Qtde," "[0]);
			else
			{
				// For centring, the left side gets half the gap, rounded down, and the right side
				// the rest: "ab" at width 7 gets two spaces before it and three after.
				int NovoTamanho = (Qtde - str.Length)/2;
				str = inserCarac(Tipos.Align.left, str, NovoTamanho+TamTexto, " "[0]);
				str = inserCarac(Tipos.Align.rigth, str, Qtde, " "[0]);
			}
			return str;
		}

		public static string FmtCNPJ_CPF(string campo)
		{
			string nr = soNumero(campo);
			// Up to 11 digits are zero-filled to 11 and shown as 000.000.000-00, so "123" gives
			// "000.000.001-23". Longer input is zero-filled to 14 and shown as 00.000.000/0000-00.
			// Each Insert index counts the separators already added.
			if(nr.Length <= 11) //CPF provisoriamente entra aqui (ou seja, RG entra aqui);
			{
				nr = inserCarac(Tipos.Align.left, nr, 11, "0"[0]);

				nr = nr.Insert(3,".");
				nr = nr.Insert(7,".");
				nr = nr.Insert(11,"-");
			}
			else
			{
				nr = inserCarac(Tipos.Align.left, nr, 14, "0"[0]);

				nr = nr.Insert(2,".");
				nr = nr.Insert(6,".");
				nr = nr.Insert(10,"/");
				nr = nr.Insert(15,"-");
			}
			return nr;
		}

		public static string FmtPasep(string campo)
		{
			string nr = soNumero(campo);
			nr = inserCarac(Tipos.Align.left, nr, 11, "0"[0]);
			
			nr = nr.Insert(1,".");
			nr = nr.Insert(5,".");
			nr = nr.Insert(9,".");
			nr = nr.Insert(13,"-");
			return nr;
		}

		/// <summary>
		/// A blank code clears the description and returns null. Otherwise the code goes into field
		/// idxCpoCod and setVlrObjChave runs. If the description field is still empty afterwards, a
		/// message is shown and focus returns to the code box. obj is returned whether or not the
		/// record was found.
		/// </summary>
		public static SYRELINClassBD saiCpoCod(SYRELINClassBD obj, 
			System.Windows.Forms.TextBox cpoCod, System.Windows.Forms.TextBox cpoDescr,
			int idxCpoCod, int idxCpoDesc)
		{
			SYRELINClassBD retorno = null;
			// Clearing first means a stale description never stays next to a new code.
			cpoDescr.Text = "";
			if (!cpoCod.Text.Trim().Equals(""))
			{
				obj.Campos[idxCpoCod].Value = cpoCod.Text;
				obj.setVlrObjChave();
				if (obj.Campos[idxCpoDesc].Value.ToString().Trim().Equals(""))
				{
					System.Windows.Forms.MessageBox.Show("Registro não localizado!!!");
					cpoCod.Focus();
				}
				else
				    cpoDescr.Text = obj.Campos[idxCpoDesc].Value.ToString();

				retorno = obj;
				obj = null;
			}
			return retorno;
		}

		public static void clicBtnCons(SYRELINClassBD obj, 
			System.Windows.Forms.TextBox cpoCod, System.Windows.Forms.TextBox cpoDescr,
			int idxCpoCod, int idxCpoDesc)
		{
			// Focus moves to the code box first, so the TAB sent after a successful query starts
			// from it, as if the user had tabbed out.
			cpoCod.Focus();

			obj.Consultar(obj.SqlAuxCons);
			// After Consultar, a non-empty description field counts as a selection.
			if (!obj.Campos[idxCpoDesc].Value.ToString().Trim().Equals(""))
			{
				cpoCod.Text = obj.Campos[idxCpoCod].Value.ToString();
				System.Windows.Forms.SendKeys.Send("{TAB}");
			}
			obj = null;
		}

		/// <summary>
		/// Zero-fills to 11 digits and rejects all-equal digits. The first ten digits are weighted
		/// 3,2,9,8,7,6,5,4,3,2 and summed. With r = sum mod 11, the check digit is 0 when r &lt; 2,
		/// else 11 − r. For "1234567890", the sum is 231 and r is 0, so "12345678900" passes.
		/// </summary>
		public static bool PisOK(string pis)
		{
			int[] Mult = new int[]{3,2,9,8,7,6,5,4,3,2};

			pis = Funcao.soNumero(pis).PadLeft(11,'0');
			if (pis.Trim().Length < 6)
				return false;

			if(nrRept(pis))
				return false;

			//Calcula o dígito verificador, ou seja, o 11º nr.
			int soma = 0;
			for (int i=0; i<=9; i++)
				soma += int.Parse(pis[i].ToString()) * Mult[i];

			int resto = soma % 11;

			if(resto < 2)
				resto = 0;
			else
				resto = 11 - resto;

			// The check digit is always one character here, because 11 − r is at most 9 when r is
			// at least 2.
			return pis.EndsWith(resto.ToString());
		}

		/// <summary>
		/// Verifica se código PIS/PASEP é NIT
		/// </summary>
		/// <param name="pisPasep"></param>
		/// <returns></returns>
		public static bool ehNIT(string pisPasep)
		{
			// Only an 11-digit number that passes PisOK can qualify. The decision then rests on
			// its first three digits.
			pisPasep = Funcao.soNumero(pisPasep);

			//Testa se é PIS/PASEP
			if(!(pisPasep.Length == 11))
				return false;

			//Testa se número é válido
			if(!PisOK(pisPasep))
				return false;

			//Testa se número é NIT
			int index = int.Parse(pisPasep.Substring(0,3));

			bool nit;
			// The prefix must be 109–119, 167–168 or 267.
			if((index >= 109 && index <= 119) || (index >= 167 && index <= 168) || (index == 267))
				nit = true;
			else
				nit = false;

			return nit;
		}

		/// <summary>
		/// Verifica se todos os números são repetidos. Ex: 000000000000
		/// </summary>
		/// <param name="nr"></param>
		/// <returns></returns>
		private static bool nrRept(string nr)
		{
			// True when every character equals the first one, as in "11111111111". nr must not be
			// empty.
			int a;

			string AnteriorChar = nr.Substring(0,1);
			string Atual;

			bool Igual = true;

			for(a = 0; a < nr.Length; a++)
			{
				Atual = nr.Substring(a,1);

				if(Atual.CompareTo(AnteriorChar)!=0)
				{
					Igual = false;
					break;
				}
			}

			return Igual;
		}

		/// <summary>
		/// Expects 11 digits. The first check digit weights digits 0–8 from 10 down to 2. The
		/// second weights them from 11 down to 3 and adds twice the first. Each is 11 − (sum mod
		/// 11), and 10 or 11 becomes 0. Example: "00000000191" gives sums 2 and 21, digits 9 and 1,
		/// so it is valid.
		/// </summary>
		private static bool cpfOK(string cpf, ref string digitCalc)
		{
			bool Valido;
			int Temp1 = 0;
			int Temp2 = 0;
			int i;
			int Calculo;
			string cDigitos;
			string DigitCalcula = "";			

			if(!nrRept(cpf))
			{

				for (i = 8; i>=0;i--)
				{
					Calculo = int.Parse(cpf[i].ToString());
					Temp1 += (Calculo) * (10 - i);
					Temp2 += (Calculo) * (11 - i);
				}

				Temp1 = 11 - (Temp1 % 11);
				if (Temp1 > 9) Temp1 = 0;

				Temp2 += (Temp1*2);

				Temp2 = 11 - (Temp2 % 11);
				if(Temp2 > 9) Temp2 = 0;

				DigitCalcula =  Temp1.ToString() + Temp2.ToString();

				cDigitos = cpf.Substring(9);

				if (DigitCalcula.CompareTo(cDigitos)==0)
					Valido = true;
				else
					Valido = false;
			}
			else
				Valido = false;

			// digitCalc gets the computed pair even when it differs from the typed digits, and ""
			// for repeated-digit input.
			digitCalc = DigitCalcula;
			return Valido;
		}

		/// <summary>
		/// Expects 14 digits. The first check digit weights digits 0–11 as 5,4,3,2,9,8,7,6,5,4,3,2.
		/// The second weights them 6,5,4,3,2,9,…,3 and adds twice the first. Both use 11 − (sum mod
		/// 11), with 10 or 11 becoming 0, so "00000000000191" is valid.
		/// </summary>
		private static bool cnpjOK(string cnpj, ref string digitCalc)
		{
			bool Valido;
			int Temp1 = 0;
			int Temp2 = 0;
			int i;
			int Calculo;
			string cDigitos;
			string DigitCalcula = "";

			if(!nrRept(cnpj))
			{

				for (i = 11; i >= 0; i--)
				{
					Calculo = int.Parse(cnpj[i].ToString());

					if(i >= 4)
						Temp1 += (Calculo) * (13 - i);
					else
						Temp1 += (Calculo) * (5 - i);

					if(i >= 5)
						Temp2 += Calculo * (14 - i);
					else
						Temp2 += Calculo * (6 - i);					
				}

				Temp1 = 11 - (Temp1 % 11);
				if (Temp1 > 9) Temp1 = 0;

				Temp2 += (Temp1*2);

				Temp2 = 11 - (Temp2 % 11);
				if(Temp2 > 9) Temp2 = 0;

				DigitCalcula = Temp1.ToString() + Temp2.ToString();

				cDigitos = cnpj.Substring(12);

				if (DigitCalcula.CompareTo(cDigitos)==0)
					Valido = true;
				else
					Valido = false;
			}
			else
				Valido = false;

			digitCalc = DigitCalcula;
			return Valido;
		}

		
		public static bool cpf_cnpjOK(string doc)
		{
			string Digit = "";
			doc = soNumero(doc);
			// Up to 11 digits is checked as CPF, more as CNPJ, after zero-filling to 11 or 14
			// digits.
			if (doc.Length > 11) 
				return cnpjOK(doc.PadLeft(14,'0'), ref Digit);
			else
				return cpfOK(doc.PadLeft(11,'0'), ref Digit);
		}

		/// <summary>
		/// Same choice, and it also returns the computed check digits through Digit.
		/// </summary>
		public static bool cpf_cnpjOK(string doc, ref string Digit)
		{
			bool retorno = false;
			string D = "";
			doc = soNumero(doc);
			if (doc.Length > 11) 			  
				retorno = cnpjOK(doc.PadLeft(14,'0'), ref D);
			else
				retorno = cpfOK(doc.PadLeft(11,'0'), ref D);
			Digit = D;			

			return retorno;		
		}

		public static bool tituloOK(string NumTitulo)
		{
			NumTitulo = soNumero(NumTitulo);
			bool Valido = true;
			int Soma, d9, d10, calcula, unidade;
			// Zero-fills to 13 digits. d9 comes from digits 0–8 weighted 2,9,8,…,2. d10 comes from
			// digits 9 and 10 weighted 4 and 3, plus d9 weighted 2. Each is 11 − (sum mod 11). A
			// remainder of 0 or 1 gives 0, except that when digits 9–10 are "01" or "02", a
			// remainder of 0 gives 1. The number is valid only when digits 11 and 12 equal d9 and
			// d10.
			string TituloFormatado = NumTitulo.PadLeft(13,'0');

			Soma = int.Parse(TituloFormatado[0].ToString()) * 2;
			for(int i=1; i<9; i++)
				Soma += int.Parse(TituloFormatado[i].ToString()) * (11 - (i + 1));

			unidade = (Soma % 11);
			if(unidade == 0 || unidade == 1)
			{
				if( (TituloFormatado.Substring(9,2).Equals("01")) ||
					(TituloFormatado.Substring(9,2).Equals("02")) )
				{
					if(unidade == 0)
						d9 = 1;
					else
						d9 = 0;
				}
				else
					d9 = 0;
			}
			else
				d9 = 11 - unidade;


			Soma = int.Parse(TituloFormatado[9].ToString()) * 4 +
				int.Parse(TituloFormatado[10].ToString()) * 3 +
				d9 * 2;
			unidade = (Soma % 11);
			
			if(unidade == 0 || unidade == 1)
			{
				if( (TituloFormatado.Substring(9,2).Equals("01")) ||
					(TituloFormatado.Substring(9,2).Equals("02")) )
				{
					if(unidade == 0)
						d10 = 1;
					else
						d10 = 0;
				}
				else
					d10 = 0;
			}
			else
				d10 = 11 - unidade;

			if(!TituloFormatado[11].ToString().Equals(d9.ToString()) ||
				!TituloFormatado[12].ToString().Equals(d10.ToString()))
				Valido = false;

			return Valido;
		}

		/// <summary>
		/// Reads today's date from Firebird or Oracle. Any other database, or an empty result or
		/// value, falls back to the local date. The text is parsed with DateTime.Parse under the
		/// current culture.
		/// </summary>
		public static DateTime getData(ExecBanco excBco)
		{
			DateTime retorno = DateTime.Now.Date;
			System.Data.DataSet dataSet;

			if (excBco.ObjConexao.BancoDados == Conexao.Banco.Firebird)
			{
				dataSet = excBco.ObjConexao.getDataSet("select cast('today' as date) from rdb$database", ref excBco.Conn);

				if (dataSet.Tables[0].Rows.Count > 0)
					if(!dataSet.Tables[0].Rows[0][0].ToString().Equals(""))
						retorno = DateTime.Parse(dataSet.Tables[0].Rows[0][0].ToString());
				dataSet.Dispose();
				dataSet = null;
			}
			else if (excBco.ObjConexao.BancoDados == Conexao.Banco.Oracle)
			{
				dataSet = excBco.ObjConexao.getDataSet("select to_date(sysdate) DATA from dual", ref excBco.Conn);

				if (dataSet.Tables[0].Rows.Count > 0)
					if(!dataSet.Tables[0].Rows[0][0].ToString().Equals(""))
						retorno = DateTime.Parse(dataSet.Tables[0].Rows[0][0].ToString());
				dataSet.Dispose();
				dataSet = null;
			}
			return retorno;
		}

		/// <summary>
		/// Only Firebird is queried, otherwise the local time is returned. Parsing time-only text
		/// gives today's date with that time.
		/// </summary>
		public static DateTime getHora(ExecBanco excBco)
		{
			DateTime retorno = DateTime.Now;

			if (excBco.ObjConexao.BancoDados == Conexao.Banco.Firebird)
			{
				System.Data.DataSet dataSet = excBco.ObjConexao.getDataSet("select cast('now' as time) from rdb$database", ref excBco.Conn);

				if (dataSet.Tables[0].Rows.Count > 0)
					if(!dataSet.Tables[0].Rows[0][0].ToString().Equals(""))
						retorno = DateTime.Parse(dataSet.Tables[0].Rows[0][0].ToString());
				dataSet.Dispose();
				dataSet = null;
			}
			return retorno;
		}

		/// <summary>
		/// Server timestamp for Firebird or Oracle, local clock otherwise.
		/// </summary>
		public static DateTime getDataHora(ExecBanco excBco)
		{
			DateTime retorno = DateTime.Now;
			System.Data.DataSet dataSet;

			if (excBco.ObjConexao.BancoDados == Conexao.Banco.Firebird)
			{
				dataSet = excBco.ObjConexao.getDataSet("select cast('NOW' as timestamp) from rdb$database", ref excBco.Conn);

				if (dataSet.Tables[0].Rows.Count > 0)
					if(!dataSet.Tables[0].Rows[0][0].ToString().Equals(""))
						retorno = DateTime.Parse(dataSet.Tables[0].Rows[0][0].ToString());
				dataSet.Dispose();
				dataSet = null;
			}
			else if (excBco.ObjConexao.BancoDados == Conexao.Banco.Oracle)
			{
				dataSet = excBco.ObjConexao.getDataSet("select sysdate from dual", ref excBco.Conn);

				if (dataSet.Tables[0].Rows.Count > 0)
					if(!dataSet.Tables[0].Rows[0][0].ToString().Equals(""))
						retorno = DateTime.Parse(dataSet.Tables[0].Rows[0][0].ToString());
				dataSet.Dispose();
				dataSet = null;
			}
			return retorno;
		}

		/// <summary>
		/// MD5 of the UTF-8 text, written as each byte's decimal value with no padding or
		/// separator. The length therefore varies: a 0x05 byte adds "5" and 0xFF adds "255". It
		/// does not match getMD5's hex output.
		/// </summary>
		public static string encripSenha(string senha)
		{
			//cria um md5
			MD5CryptoServiceProvider obj_md = new MD5CryptoServiceProvider();
			//guarda o valor binario
			byte[] vlr;
			//cria um byte (concatenar strings)
			System.Text.UTF8Encoding obj_utf = new System.Text.UTF8Encoding();
			//string de retorno
			string result = "";

			//aplica o MD5 no valor da senha
			vlr = obj_md.ComputeHash(obj_utf.GetBytes(senha));

			//converte para string
			for(int i=0; i<vlr.Length; i++)
				result += vlr[i].ToString();
				
			return result;
		}

		/// <summary>
		/// MD5 of the UTF-8 text as 32 uppercase hex characters, with BitConverter's dashes
		/// removed.
		/// </summary>
		public static string getMD5(string texto)
		{			
			//cria um md5
			MD5CryptoServiceProvider obj_md = new MD5CryptoServiceProvider();
			//guarda o valor binario
			byte[] vlr;
			//cria um byte (concatenar strings)
			System.Text.UTF8Encoding obj_utf = new System.Text.UTF8Encoding();

			//aplica o MD5 no valor da senha
			vlr = obj_md.ComputeHash(obj_utf.GetBytes(texto));

			//converte para string
			return System.BitConverter.ToString(vlr).Replace("-","");
		}

		/// <summary>
		/// DES-encrypts the ASCII bytes of texto through Encryptor, with key and IV taken from the
		/// same fixed text, and returns Base64. Any failure leaves "". Text that RemoveAcento would
		/// change gets a message and returns "". That test runs after encrypting, and ASCII
		/// encoding turns such characters into '?'.
		/// </summary>
		public static string getEncript(string texto)
		{
			string retorno = "";

			byte[] Key = null;
			byte[] bIV = null;
			byte[] Criptografado = null;
			byte[] originalByte = null;

			try
			{
				Encryptor e = new Encryptor (EncryptTransformer.EncryptionAlgorithm.Des);
				// Convert the texts into byte arrays.
				byte[] plainText1 = System.Text.Encoding.ASCII.GetBytes (texto);		
				bIV = System.Text.Encoding.ASCII.GetBytes ("<CHAVE8>");
				// Perform the encryption and get the encrypted text during the process.
				Key = System.Text.Encoding.ASCII.GetBytes ("<CHAVE8>");
				e.IV = bIV;
				originalByte = e.Encrypt(plainText1, Key);

				// Get the key and initialization vector generated during the encryption.			
				bIV = e.IV;
				Key = e.Key;
				
				Criptografado = originalByte; 

				e = null;

				// Convert the encrypted text into a printable string.
				retorno = Convert.ToBase64String (Criptografado);
			}
			catch
			{}		

			if (texto.Equals(RemoveAcento(texto)))
				return retorno;
			else
			{
				System.Windows.Forms.MessageBox.Show("Criptografia com acento ou cedilha não permitida!!!");
				return "";
			}
		}
		
		/// <summary>
		/// Reverses getEncript with the same fixed key and IV. On any failure, such as text that is
		/// not Base64, the input comes back unchanged.
		/// </summary>
		public static string getDecript(string texto)
		{
			string plainText = "";	
			byte[] bIV = null;
			try
			{
				Decryptor p = new Decryptor(EncryptTransformer.EncryptionAlgorithm.Des);
				p.IV = System.Text.Encoding.ASCII.GetBytes ("<CHAVE8>");
				bIV = System.Text.Encoding.ASCII.GetBytes ("<CHAVE8>");
				byte[] originalByte = p.Decrypt(System.Convert.FromBase64String(texto), bIV);			
				
				plainText = System.Text.Encoding.ASCII.GetString (originalByte);
				p = null;
			}
			catch
			{
				plainText = texto;
			}

			return plainText;
		}

		/// <summary>
		/// Retorna se é um feriado (Nacional) ou o dia
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		private static bool Feriado(DateTime data)
		{
			// Compares only day and month, so the same list applies every year and holidays whose
			// date changes from year to year are not covered.
			bool ehFeriado;

			string strData = data.ToString("dd\\/MM");

			//Usa a barra invertida porque dá problema no formato de data		
			if( (strData == "01/01") ||     //Confraternização Universal
				(strData == "21/04") ||     //Tiradentes
				(strData == "01/05") ||     //Dia Mundial Trabalho
				(strData == "07/09") ||     //Independência do Brasil
				(strData == "12/10") ||     //Nossa Sra Aparecida	
				(strData == "02/11") ||     //Finados
				(strData == "15/11") ||     //Proclamação da República
				(strData == "25/12"))       //Natal
				ehFeriado = true;
			else 
				ehFeriado = false;

			return ehFeriado;
		}

		/// <summary>
		/// Counts the weekdays of the competence month that are not in Feriado's list. compet is
		/// "MM/yyyy", or "MMyyyy", which gets a slash after two characters. Each day is parsed from
		/// day-first text under the current culture.
		/// </summary>
		public static int getDiaUtMes(string compet)
		{
			int QtdDias = 0;
			if (compet.IndexOf("/") < 0)
				compet = compet.Insert(2,"/");
			DateTime data = DateTime.Parse("01/" + compet);
			int i = DateTime.DaysInMonth(data.Year, data.Month);
			DayOfWeek dia;

			for(int d=1; d<=i; d++)
			{
				data = DateTime.Parse(d.ToString().PadLeft(2,'0') + "/" + compet);
				dia = data.DayOfWeek;

				//Se for sábado ou domingo... continua o "for"
				if(dia == DayOfWeek.Sunday || dia == DayOfWeek.Saturday)
					continue;
					else if(!Feriado(data))
						QtdDias++;
			}

			return QtdDias;
		}

		/// <summary>
		/// Verifica se a data é válida
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public static bool valData(string data)
		{
			#region Inicial
			//Remove a hora da data
			data = data.Trim();
			// Anything after the first space, such as a time, is dropped before the checks.
			if(data.IndexOf(" ") > 0)
				data = data.Remove(data.IndexOf(" ")).Trim();

			// The 6 to 10 length range covers forms from d/M/yy to dd/MM/yyyy.
			if(data.Length > 10 || data.Length < 6)
				return false;
							
			bool valida = true;			
			#endregion
			
			#region Testa se é somente os números, barra ou ponto
			string texto = "";
			string cTestar = "-./";
			char[] StringArray = data.Trim().ToCharArray();         
			foreach (char c in StringArray)
			{				
				if (cTestar.IndexOf(c.ToString()) >= 0)   
					texto += c.ToString();				
			}
			// Exactly two separators from "-./" are required, so ddMMyyyy or dd/MM fail here.
			if(texto.Length != 2)
				return false;
			#endregion
		
			#region Verifica se é uma data válida
			try	
			{
				// Parsing follows the current culture's day and month order.
				DateTime.Parse(data);
			}
			catch
			{
				valida = false;
			}
			#endregion

			return valida;
		}

		/// <summary>
		/// retorn a linha da tabela baseado no campo "campo" e seu valor "Valor"
		/// </summary>
		/// <param name="tbl"></param>
		/// <param name="campo"></param>
		/// <param name="Valor"></param>
		/// <returns></returns>
		public static System.Data.DataRow getLinhaTBL(System.Data.DataTable tbl, string campo, string vlrLocaliz)
		{
			// Builds a DataTable.Select filter of the form campo = 'value', with single quotes
			// doubled so the value stays a string literal. A null value searches for ''. Returns
			// the first match, or null when there is none.
			System.Data.DataRow[] dresult = tbl.Select(campo + " = '" +  (vlrLocaliz == null ? "" : vlrLocaliz.Replace("'", "''")) + "'");
			if(dresult.Length > 0)
				return dresult[0];
			else
				return null;
		}

		public static string getDirArq(string arquivo)
		{
			string path = "";

			// FileInfo does not need the file to exist. Only the folder part of the path is
			// returned.
			FileInfo fi = new FileInfo(arquivo);
			path = fi.DirectoryName;
			fi = null;
			return path;
		}

		/// <summary>
		/// Punctuation that forcJust accepts as a line end even without a following space.
		/// </summary>
		private static bool pontuacao(char carac)
		{
			return 
				carac.ToString().Equals(",") ||
				carac.ToString().Equals(".") ||
				carac.ToString().Equals(";") ||
				carac.ToString().Equals(":");
		}

		/// <summary>
		/// Index of the last space, or 0 when there is none, so a space at index 0 looks the same
		/// as no space.
		/// </summary>
		private static byte getPosUltEsp(string texto)
		{
			byte b = 0;
			for (int i = texto.Length - 1; i >= 0; i--)
			{
				if(texto[i].ToString().Equals(" "))
				{
					b = (byte)i;
					break;
				}
			}
			return b;		
		}

		/// <summary>
		/// Cuts one line of at most largura characters off the front of linText, returns it
		/// justified, and leaves the rest in linText. Longer text is cut at largura − 1. When that
		/// point is not a space and the kept part does not end in punctuation, the cut moves back
		/// to the last space. Text that already fits is returned whole.
		/// </summary>
		private static string forcJust(ref string linText, byte largura)
		{
			int posUltEsp = 0;
			string LinRetorno = linText;

			if(linText.Length != largura)			
				if(linText.Length > largura)
				{
					#region Força string ter o tamanho desejado
					posUltEsp = largura - 1;
					LinRetorno = linText.Substring(0, posUltEsp);

					if(!linText[posUltEsp].ToString().Equals(" ") && !pontuacao(LinRetorno[LinRetorno.Length - 1]))
					{
						posUltEsp = Funcao.getPosUltEsp(LinRetorno);
						LinRetorno = linText.Substring(0, posUltEsp);
					}					
					
					linText = linText.Substring(posUltEsp).Trim();
					#endregion
				}
			
			// posUltEsp is still 0 when no cut was made, so this empties linText once all its text
			// has been returned.
			if(posUltEsp <= 0)
				linText = "";

			#region Força Jutificar o texto
			// All the missing width goes in as extra spaces at the line's last space: "ab cd" at
			// width 7 becomes "ab   cd".
			posUltEsp = Funcao.getPosUltEsp(LinRetorno);
			if(posUltEsp > 0)
				LinRetorno = LinRetorno.Insert(posUltEsp, "".PadLeft(largura-LinRetorno.Length,' '));
			#endregion

			return LinRetorno;
		}

		/// <summary>
		/// Função que retorna um arraylist por linha do texto apontado
		/// </summary>
		/// <param name="texto"></param>
		/// <returns></returns>
		public static System.Collections.ArrayList getTexJust(System.Collections.ArrayList texto, byte largura)
		{
			// Each entry of texto is a source line, and a blank entry yields "" and ends a
			// paragraph. A non-blank entry is appended to the carried text. forcJust then cuts
			// justified lines from it while it is longer than largura.
			System.Collections.ArrayList ArrayRetorno = new System.Collections.ArrayList();
			string linText = "";

			for(int i = 0; i < texto.Count; i++)
			{
				if(texto[i].ToString().Trim().Equals(""))
					ArrayRetorno.Add("");
				else
				{
					linText += texto[i].ToString().TrimEnd(null);
					ArrayRetorno.Add(forcJust(ref linText, largura));
					// The added space keeps the remainder apart from the next source line's words.
					if(linText.Length > 0)
						linText += " ";

					while(linText.Length > largura)
					{
						ArrayRetorno.Add(forcJust(ref linText, largura));
						if(linText.Length > 0)
							linText += " ";
					}
				}

				//Quando chegar no final da string e ela for maior que 0... grava 
				if(!linText.Trim().Equals(""))
				{
					// The remainder is written unjustified when this is the last entry or the next
					// entry is blank. Otherwise it is carried into the next line's text.
					if((i + 2) > texto.Count)
						ArrayRetorno.Add(linText);
					else
						if(texto[i+1].ToString().Trim().Equals(""))
					{
						ArrayRetorno.Add(linText);
						linText = "";
					}
				}
			}
			return ArrayRetorno;
		}

		public static string getDatExtens(System.DateTime data)
		{
			// Day, month name and year joined by " DE ". The month name comes from the current
			// culture and is upper-cased.
			return (data.ToString("dd") + " DE " + data.ToString("MMMM").ToUpper() + " DE " + data.ToString("yyyy"));
		}

		/// <summary>
		/// Retorna as vezes que a string "strOcorr" aparece na string "texto". 
		/// </summary>
		/// <param name="texto"></param>
		/// <param name="strOcorr"></param>
		/// <returns></returns>
		public static int getQtdOcorr(string texto, string strOcorr)
		{
			// Counts by cutting each found occurrence out of the local copy until none is left.
			// strOcorr must not be empty.
			int Qtd = 0;
			while(texto.Contains(strOcorr))
			{
				texto = texto.Remove(texto.IndexOf(strOcorr), strOcorr.Length);
				Qtd ++;
			}
			return Qtd;
		}

		public static string fmtFone(string telefone)
		{
			// Under 7 digits, the bare digits are returned. 7 and 8 digits get a dash before the
			// last four. 9 to 11 digits take the first two as an area code in parentheses:
			// "1134567890" gives "(11)3456-7890". Over 11 digits stay unformatted.
			string fone = soNumero(telefone);
			if(fone.Length < 7)
				return fone;

			if(fone.Length == 7)
				fone = fone.Insert(3,"-");			
			else if (fone.Length == 8)
				fone = fone.Insert(4,"-");
			else if (fone.Length == 9)
				fone = "(" + fone.Substring(0,2) + ")" + fone.Substring(2,3) + "-" + fone.Substring(5,4);
			else if (fone.Length == 10)
				fone = "(" + fone.Substring(0,2) + ")" + fone.Substring(2,4) + "-" + fone.Substring(6,4);
			else if (fone.Length == 11)
				fone = "(" + fone.Substring(0,2) + ")" + fone.Substring(2,5) + "-" + fone.Substring(7,4);

			return fone;
		}

		public static void setPerQuinz(string compet, char Quinzen, ref DateTime dat1, ref DateTime dat2)
		{
			// By default the span runs from the 21st of the month before compet to the 20th of
			// compet, and AddMonths rolls January back to the previous year's December. Quinzen
			// '1' ends it on the 5th and '2' starts it on the 6th. Any other value keeps the full
			// span.
			dat1 = DateTime.Parse("21/" + DateTime.Parse("01/" + compet).AddMonths(-1).ToString("MM/yyyy"));
			dat2 = DateTime.Parse("20/" + compet);

			if(Quinzen.ToString().Equals("1"))
				dat2 = DateTime.Parse("05/" + compet);
			else if (Quinzen.ToString().Equals("2"))
				dat1 = DateTime.Parse("06/" + compet);
		}

		/// <summary>
		/// Calcula a idade de uma determinada pessoa
		/// </summary>
		/// <param name="dNasc"></param>
		/// <param name="DtBase"></param>
		/// <returns></returns>
		public static int calcIdade(DateTime dNasc, DateTime DtBase)
		{
			//Caso seja ano bissexto... troca o dia 29/02 --> 28/02
		    if(dNasc.ToString("dd/MM").Equals("29/02") && !DateTime.IsLeapYear(DtBase.Year))
				dNasc = dNasc.AddDays(-1);

			// Year difference, less one when the base day comes before the birthday within the
			// year. Someone born on 29/02 ages on 28/02 in a non-leap base year.
			int idade = DtBase.Year - dNasc.Year;
			if(DtBase.Month < dNasc.Month || (DtBase.Month == dNasc.Month && DtBase.Day < dNasc.Day))
				idade --;

			return idade;
		}

		public static int getQtdCasDec(SYRELINField campo)
		{
			int Retorno = 0;

			// Only DoubSYRELINField has decimals, so every other field gives 0.
			if(!campo.GetType().ToString().Equals("Componentes.SYRELIN.Bases.DoubSYRELINField"))
				return Retorno;

			string forma = campo.TamField;

			//Pega somente a parte que faz referência a qtde de casa decimais
			int i = forma.LastIndexOf(",");
			// For TamField "15,2", the text from the last comma is ",2", whose digits give 2. Text
			// that cannot be parsed gives 0.
			if(i > 0)
				forma = forma.Substring(i);

			int.TryParse(soNumero(forma), out Retorno);			
			return Retorno;
		}

		public static string getWhere(string sqlOrig)
		{
			// Returns the text from the first WHERE, in any case, up to a following GROUP BY or
			// ORDER BY, trimmed. Without a WHERE it returns "". Example: "select * from T where
			// A=1 order by B" gives "where A=1".
			if(sqlOrig.ToUpper().IndexOf("WHERE") < 0)
				return "";
				
			string where = sqlOrig.Substring(sqlOrig.ToUpper().IndexOf("WHERE"));
			
			// GROUP BY is removed first, which also removes any ORDER BY after it.
			if(where.ToUpper().IndexOf("GROUP BY") >= 0)
				where = where.Remove(where.ToUpper().IndexOf("GROUP BY"));
			if(where.ToUpper().IndexOf("ORDER BY") >= 0)
				where = where.Remove(where.ToUpper().IndexOf("ORDER BY"));
			where = where.Trim();
			return where;
		}

		public static void msgErroSimpl(string msg)
		{
			// Modal OK box with the program caption and a stop icon.
			System.Windows.Forms.MessageBox.Show(msg, cCaptMsg, 
				System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop);
		}

		public static void msgInfoSimpl(string msg)
		{
			System.Windows.Forms.MessageBox.Show(msg, cCaptMsg, 
				System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
		}

		#region Sistema de cartão convênio (Util.dll)
		// IN-list of the encrypted dates (dd/MM/yyyy, as stored in CF_VENDA.DATA_VENDA) from dat1 to dat2.
		public static string getBetwCript(DateTime dat1, DateTime dat2)
		{
			string ret = "";
			// If dat1 is later than dat2, no items are built.
			for (DateTime d = dat1.Date; d <= dat2.Date; d = d.AddDays(1))
				ret += (ret.Equals("") ? "" : ", ") + "'" + getEncript(d.ToString("dd/MM/yyyy")) + "'";
			// An empty list becomes '' so IN ('') still parses.
			if (ret.Equals(""))
				ret = "''";
			return ret;
		}

		// Company card: the card number starts with the type digit 2 (the numbers "1" and "2" alone stand for every card of the type).
		public static bool valCartEmpr(string numCart)
		{
			string nr = soNumero(numCart);
			// A lone digit is rejected, so at least two digits are needed.
			return nr.Length > 1 && nr[0] == '2';
		}

		// Identification made by comum.Funcoes.getIDWeb(now, codAdd), accepted for five minutes either side.
		private static bool idWebOK(string id, decimal codAdd, bool comMD5)
		{
			// Builds the expected identification for each minute from five before to five after
			// now, 11 candidates, and accepts only an exact, case-sensitive match. With comMD5,
			// each candidate is first hashed by getMD5, so id must be the uppercase hex digest.
			if (id == null || id.Trim().Equals(""))
				return false;
			DateTime agora = DateTime.Now;
			for (int m = -5; m <= 5; m++)
			{
				string idAux = comum.Funcoes.getIDWeb(agora.AddMinutes(m), codAdd);
				if (comMD5)
					idAux = getMD5(idAux);
				if (idAux.Equals(id))
					return true;
			}
			return false;
		}

		public static bool idOK(string id)
		{
			// Plain identification with additional code 0.
			return idWebOK(id, 0, false);
		}

		// The same identification sent as its MD5, as Folha sends it to the web services.
		public static bool idOK2(string id)
		{
			return idWebOK(id, 0, true);
		}

		// Identification with the additional code 3.
		public static bool idOK3(string id3)
		{
			return idWebOK(id3, 3, false);
		}

		// Writable folder of the card system; its txtWebCard subfolder holds the deduction files.
		public static string getDirLivre()
		{
			string dir = System.IO.Path.GetTempPath();
			// A trailing separator lets callers append names directly. CreateDirectory does
			// nothing when the folder already exists.
			if (!dir.EndsWith("\\") && !dir.EndsWith("/"))
				dir += "\\";
			System.IO.Directory.CreateDirectory(dir + "txtWebCard");
			return dir;
		}

		// Deduction file of a competence for an institution.
		public static string getNomTxtDeb(string compet, string cnpj)
		{
			// Only the digits of cnpj and compet are used, so differently punctuated forms of the
			// same values name the same file.
			return getDirLivre() + "txtWebCard\\" + soNumero(cnpj) + "_" + soNumero(compet) + ".txt";
		}
		#endregion

		// Yes/No question; true when the user answers Yes.
		public static bool msgYesNo(string msg)
		{
			return System.Windows.Forms.MessageBox.Show(msg, cCaptMsg, 
				System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes;
		}

		//Gera senha aleatória
		public static string getSenhAleat(string cpf)
		{		
			string str;
			byte[] bytes = new byte[4];
			using (RandomNumberGenerator r = RandomNumberGenerator.Create())
				r.GetBytes(bytes);
			// Six digits from 4 random bytes: the unsigned value modulo 888888, plus 111111, lies
			// between 111111 and 999998.
			str = (111111 + (int)(BitConverter.ToUInt32(bytes, 0) % 888888)).ToString();

			return str;
		}

		//Verifica é banco de dados é MySQL
		public static bool ehMySQL(string cnpj)
		{
			// False only for the two numbers listed. The pipes on both sides mean only a whole,
			// unformatted number matches.
			return (!("|22980999000115|01613321000124|".Contains("|" + cnpj + "|")));			
		}

		public static bool coloTblMinusc(Conexao objCnx)
		{
			// A null database name gives false, otherwise the result depends on the name's prefix.
			if(objCnx.NomeBD == null)
				return false;
			else 
				return objCnx.NomeBD.StartsWith("rpmsolucoes");
		}
        
		//Retorna execBanco para MySQL
		public static ExecBanco getExBcoMYSQL(string nomBco, ref string msgErro)
		{
			string str = "";
			msgErro = "";

			// str, the third Conexao argument, is chosen by nomBco from decrypted values, one of
			// them read with key servCedulac and an encrypted default. Names not listed leave str
			// empty.
			if(nomBco.Equals("cedulac"))
				str = getDecript(Folha.classes.utils.getVlrConfig(System.Windows.Forms.Application.StartupPath, "servCedulac", "Tzp234aQn/kxn/4Ryclyb5OHbZkwfjek+uIbJY3KAnQ="));
			else if(nomBco.Equals("folhaweb"))
				str = getDecript("2efwYICdh7cEyvtjQ46pIBkEdc5585gzcuYYN7vJXiY=");
			else if(nomBco.Equals("rpmsolucoes3"))
				str = getDecript("rnWoJvvNlI/SnMUriMJEGv6CQjtwC/QYRGW9FqKpJOA=");
			else if (nomBco.Contains("rpmbase") || nomBco.Equals("portaltransp"))
				str = nomBco + getDecript("GPqXUj6Kxu5D1Oq/S4vj5fR8+FI6sDQ2");

			ExecBanco exbco = null;
			Conexao conBco = new Conexao(Conexao.Banco.MySQL, nomBco, str, nomBco, getDecript(Folha.classes.utils.getVlrConfig(System.Windows.Forms.Application.StartupPath, "passBancoWeb", "m3nzGOHPap/AgvyZEmZS+Q==")));
			
			// If opening fails, msgErro gets an ID001-prefixed text with str and the error, and
			// null is returned. A returned ExecBanco has ComMsgErro turned off.
			System.Data.IDbConnection con = conBco.getConexao();
			try
			{
				con.Open();
				exbco = new ExecBanco(conBco, ref con);
				exbco.ComMsgErro = false;
			}
			catch(Exception ex)
			{
				msgErro = "ID001Erro ao abrir a conexao da base: (" + str + "). Msg retorno: " + ex.Message;				
			}	
			return exbco;
		}

		/// <summary>
		/// Sends msg by SMTP on port 587, with host, login and password decrypted by getDecript.
		/// The sender is the decrypted login shown as txtDe, and the recipient is shown as
		/// "Suporte". The result is a success text or "ID001" plus the base exception, always
		/// followed by the origin address in parentheses.
		/// </summary>
		public static string envEmailSYRELIN(string txtDe, string emailDestino, string titulo, string msg)
		{
			string retorno = "";

			#region Obtenção dos dados
			//Obtenção do Host
			string hostE = "EUk+WpqO6Bw7r0Xjuv/AOECu0Tm1elcl";
			string log = "/NPxNDYfXFm6aGvYzIccHVUFsdAJFBLvlBrexf6H/WQ=";
			string pas = "B4/sfKehhazgMnSG5QogMA==";
			#endregion

			#region Proteções para Envio do Email (Host, Porta - [fixa...] e Senha)
			SmtpClient client = new SmtpClient(Funcao.getDecript(hostE), 587);
			NetworkCredential cred = new NetworkCredential(Funcao.getDecript(log), Funcao.getDecript(pas), "");
			client.Credentials = cred;	
			#endregion

			#region Dados do "de" e "para" 
			MailAddress from = new MailAddress(Funcao.getDecript(log), txtDe);
			MailAddress to = new MailAddress(emailDestino, "Suporte");
			#endregion

			#region Mensagem do email
			MailMessage message = new MailMessage(from, to);
			message.Body = msg;
			message.Subject = titulo;
			message.Priority = MailPriority.Normal;			
			#endregion

			try
			{				
				client.Send(message);
				retorno = "Email enviado com sucesso";				
			}
			catch(Exception e)
			{				
				retorno = "ID001" + e.GetBaseException().ToString();
			}
			finally
			{
				// The message is disposed whether or not sending succeeded.
				message.Dispose();
				message = null;
			}			

			retorno = retorno + " (Origem: " + Funcao.getDecript(log) + ")";

			client = null;
			from = null;
			to = null;
			cred = null;

			return retorno;
		}
	}
}
