using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Componentes.SYRELIN.Bases;

namespace comum
{
    /// <summary>
    /// Funções gerais (conversões ao modo Delphi com formatos brasileiros, tabelas em CSV/XML,
    /// compactação, formatações e envio de e-mail) usadas por todo o sistema.
    /// Valores em branco convertem para zero (ou DateTime.MinValue); texto inválido gera
    /// FormatException nas funções sem "Def".
    /// </summary>
    public static class Funcoes
    {
        private static readonly CultureInfo ptBR = CultureInfo.GetCultureInfo("pt-BR");

        #region Conversões
        public static int StrToInt(string texto)
        {
            if (texto == null || texto.Trim().Equals("")) return 0;
            return int.Parse(texto.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        public static int StrToIntDef(string texto, int vlrPadrao)
        {
            int ret;
            if (texto == null || !int.TryParse(texto.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out ret))
                return vlrPadrao;
            return ret;
        }

        public static double StrToCurr(string texto)
        {
            if (texto == null || texto.Trim().Equals("")) return 0;
            return double.Parse(ajusNum(texto.Trim()), NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public static double StrToCurrDef(string texto, double vlrPadrao = 0)
        {
            double ret;
            if (texto == null || !double.TryParse(ajusNum(texto.Trim()), NumberStyles.Float, CultureInfo.InvariantCulture, out ret))
                return vlrPadrao;
            return ret;
        }

        public static DateTime StrToDate(string texto)
        {
            if (texto == null || texto.Trim().Equals("")) return DateTime.MinValue;
            DateTime ret;
            if (!tentaData(texto, out ret))
                throw new FormatException("'" + texto + "' não é uma data válida");
            return ret;
        }

        public static DateTime StrToDateDef(string texto, DateTime vlrPadrao = default(DateTime))
        {
            DateTime ret;
            if (texto == null || !tentaData(texto, out ret))
                return vlrPadrao;
            return ret;
        }

        private static bool tentaData(string texto, out DateTime data)
        {
            texto = texto.Trim();
            return DateTime.TryParse(texto, ptBR, DateTimeStyles.AllowWhiteSpaces, out data) ||
                   DateTime.TryParse(texto, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out data);
        }

        /// <summary>
        /// Passa um número em texto para o formato invariante ("1.234,56" -> "1234.56"). Um ponto
        /// só, seguido de 3 dígitos, é separador de milhar (pt-BR); seguido de outra quantidade é
        /// a vírgula decimal.
        /// </summary>
        private static string ajusNum(string texto)
        {
            string s = texto.Replace(" ", "").Replace("R$", "");
            if (s.IndexOf(',') >= 0)
                s = s.Replace(".", "").Replace(',', '.');
            else
            {
                int pos = s.IndexOf('.');
                if (pos >= 0 && (s.IndexOf('.', pos + 1) >= 0 || s.Length - pos - 1 == 3))
                    s = s.Replace(".", "");
            }
            return s;
        }

        /// <summary>
        /// Deixa só o número (sinal, dígitos e a vírgula decimal da cultura atual, sem milhar),
        /// pronto para double.Parse; vazio vira "0".
        /// </summary>
        public static string fmtNum(string texto)
        {
            if (texto == null) return "0";
            StringBuilder sb = new StringBuilder();
            foreach (char c in texto)
                if (char.IsDigit(c) || c == ',' || c == '.' || c == '-')
                    sb.Append(c);
            string s = ajusNum(sb.ToString());
            if (s.Replace("-", "").Replace(".", "").Equals("")) return "0";
            return s.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        }

        public static byte[] StrToByteArr(string texto)
        {
            return Encoding.UTF8.GetBytes(texto ?? "");
        }

        public static string ByteArrToStr(byte[] bytes)
        {
            if (bytes == null) return "";
            return Encoding.UTF8.GetString(bytes);
        }



        #endregion

        #region Datas
        private static readonly string[] nomMeses = { "janeiro", "fevereiro", "março", "abril", "maio", "junho", "julho",
                                                      "agosto", "setembro", "outubro", "novembro", "dezembro" };

        /// <summary>Data sem a hora ("01/02/2010 00:00:00" -> "01/02/2010").</summary>
        public static string getDatSemHor(string data)
        {
            if (data == null || data.Trim().Equals("")) return "";
            DateTime dt;
            if (tentaData(data, out dt)) return dt.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            data = data.Trim();
            int pos = data.IndexOf(' ');
            return pos > 0 ? data.Remove(pos) : data;
        }

        /// <summary>Data de um número aaaammdd (20240131 -> 31/01/2024); inválido dá DateTime.MinValue.</summary>
        public static DateTime getDatByNumer(int numero)
        {
            try
            {
                return new DateTime(numero / 10000, numero / 100 % 100, numero % 100);
            }
            catch (ArgumentOutOfRangeException)
            {
                return DateTime.MinValue;
            }
        }

        public static DateTime getDataHora()
        {
            return DateTime.Now;
        }

        /// <summary>Data e hora do texto; texto vazio dá a data e hora atuais.</summary>
        public static DateTime getDatHor(string dataHora)
        {
            if (dataHora == null || dataHora.Trim().Equals("")) return DateTime.Now;
            return StrToDate(dataHora);
        }

        public static bool possuiData(string data)
        {
            DateTime dt;
            return data != null && tentaData(data, out dt) && dt > DateTime.MinValue;
        }

        /// <summary>"17 de março de 2024".</summary>
        public static string getDataExtenso(DateTime data)
        {
            return data.Day.ToString() + " de " + nomMeses[data.Month - 1] + " de " + data.Year.ToString();
        }

        /// <summary>Horas semanais a partir das horas mensais (200 horas / 5 = 40 horas).</summary>
        public static double getHorSem(double horMes, int divisor)
        {
            return Math.Round(horMes / divisor, 2);
        }
        #endregion

        #region Textos e formatações
        public static string RemoveAcento(string texto)
        {
            return RemoveAcento(texto, false);
        }

        /// <summary>
        /// Troca as letras acentuadas e o "ç" pelas letras sem acento; com remCaracEsp também
        /// retira os demais caracteres fora do ASCII (º, ª, °...).
        /// </summary>
        public static string RemoveAcento(string texto, bool remCaracEsp)
        {
            if (texto == null) return "";
            string decomp = texto.Normalize(NormalizationForm.FormD);
            StringBuilder sb = new StringBuilder(texto.Length);
            foreach (char c in decomp)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark) continue;
                if (remCaracEsp && c > 126) continue;
                sb.Append(c);
            }
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>Só caracteres ASCII imprimíveis: acentos retirados, os demais trocados por subst.</summary>
        public static string SoAscii(string texto, string subst)
        {
            string semAcento = RemoveAcento(texto, false);
            StringBuilder sb = new StringBuilder(semAcento.Length);
            foreach (char c in semAcento)
            {
                if (c < 32 || c > 126) sb.Append(subst);
                else sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>XML sem acentos (o conteúdo vai a arquivos ASCII e ao servidor).</summary>
        public static string getXMLAjus(string xml)
        {
            return RemoveAcento(xml, false);
        }

        /// <summary>
        /// Primeira letra maiúscula: de cada palavra (separada por separador) quando todasPalav,
        /// senão só a do texto; minuscResto põe o restante em minúsculas.
        /// </summary>
        public static string getPrimMaiusc(string texto, bool todasPalav, char separador, bool minuscResto)
        {
            if (texto == null) return "";
            char[] cars = (minuscResto ? texto.ToLower() : texto).ToCharArray();
            bool inicio = true;
            for (int i = 0; i < cars.Length; i++)
            {
                if (cars[i] == separador)
                {
                    if (todasPalav) inicio = true;
                    continue;
                }
                if (inicio && char.IsLetter(cars[i]))
                {
                    cars[i] = char.ToUpper(cars[i]);
                    inicio = false;
                }
            }
            return new string(cars);
        }

        /// <summary>
        /// Texto com o tamanho exato tam: 'E' alinha à esquerda (completa à direita com preench),
        /// 'D' alinha à direita; o excesso é cortado.
        /// </summary>
        public static string ajustEspacText(char alinh, char preench, string texto, int tam)
        {
            if (texto == null) texto = "";
            if (texto.Length > tam) texto = texto.Substring(0, tam);
            if (alinh == 'D' || alinh == 'd') return texto.PadLeft(tam, preench);
            return texto.PadRight(tam, preench);
        }

        /// <summary>Só números, letras e espaços (retira pontuação e demais caracteres especiais).</summary>
        public static string soNumLetEsp(string texto)
        {
            if (texto == null) return "";
            StringBuilder sb = new StringBuilder(texto.Length);
            foreach (char c in texto.Trim())
                if (char.IsLetterOrDigit(c) || c == ' ')
                    sb.Append(c);
            return sb.ToString();
        }

        public static string remZerEsq(string texto)
        {
            if (texto == null) return "";
            return texto.Trim().TrimStart('0');
        }

        public static string FmtCNPJ_CPF(string campo)
        {
            return Funcao.FmtCNPJ_CPF(campo);
        }

        /// <summary>CEP "66000000" -> "66000-000".</summary>
        public static string fmtCEP(string cep)
        {
            string nr = Funcao.soNumero(cep);
            if (nr.Equals("")) return "";
            nr = nr.PadLeft(8, '0');
            if (nr.Length != 8) return nr;
            return nr.Substring(0, 5) + "-" + nr.Substring(5);
        }

        /// <summary>Projeto/atividade "2001" -> "2.001".</summary>
        public static string FmtPjtAtiv(string codigo)
        {
            string nr = Funcao.soNumero(codigo);
            if (nr.Length <= 1) return nr;
            return nr.Insert(1, ".");
        }

        /// <summary>
        /// Elemento de despesa "31901101" -> "3.1.90.11.01". comSubElem false mostra só o elemento
        /// (6 dígitos: "3.1.90.11"); true mostra todos os dígitos, no mínimo os 8 do subelemento.
        /// </summary>
        public static string FmtElement(string codigo, bool comSubElem)
        {
            string nr = Funcao.soNumero(codigo);
            if (!comSubElem && nr.Length > 6) nr = nr.Substring(0, 6);
            if (comSubElem && nr.Length < 8) nr = nr.PadRight(8, '0');
            return fmtElem(nr);
        }

        /// <summary>Elemento com 8 dígitos (subelemento): "319011" -> "3.1.90.11.00".</summary>
        public static string FmtElement_8(string codigo)
        {
            string nr = Funcao.soNumero(codigo).PadRight(8, '0');
            return fmtElem(nr.Substring(0, 8));
        }

        private static string fmtElem(string nr)
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (i < nr.Length)
            {
                int tam = i < 2 ? 1 : 2;
                if (i + tam > nr.Length) tam = nr.Length - i;
                if (sb.Length > 0) sb.Append('.');
                sb.Append(nr.Substring(i, tam));
                i += tam;
            }
            return sb.ToString();
        }

        /// <summary>Sexo pelo prenome ("1" masculino, "2" feminino): prenome terminado em "A" é feminino.</summary>
        public static string getSexNaMarr(string nome)
        {
            string prenome = RemoveAcento(nome ?? "").Trim().ToUpper();
            int pos = prenome.IndexOf(' ');
            if (pos > 0) prenome = prenome.Remove(pos);
            return prenome.EndsWith("A") ? "2" : "1";
        }

        public static bool EmailOK(string email)
        {
            if (email == null) return false;
            return Regex.IsMatch(email.Trim(), @"^[^@\s;,]+@[^@\s;,]+\.[^@\s;,]+$");
        }

        #region Extenso
        private static readonly string[] extUnid = { "", "um", "dois", "três", "quatro", "cinco", "seis", "sete", "oito", "nove", "dez",
                                                    "onze", "doze", "treze", "quatorze", "quinze", "dezesseis", "dezessete", "dezoito", "dezenove" };
        private static readonly string[] extDez = { "", "", "vinte", "trinta", "quarenta", "cinquenta", "sessenta", "setenta", "oitenta", "noventa" };
        private static readonly string[] extCent = { "", "cento", "duzentos", "trezentos", "quatrocentos", "quinhentos", "seiscentos",
                                                    "setecentos", "oitocentos", "novecentos" };

        private static string extGrupo(int n)
        {
            if (n == 100) return "cem";
            string ret = extCent[n / 100];
            int resto = n % 100;
            if (resto > 0)
            {
                if (!ret.Equals("")) ret += " e ";
                if (resto < 20) ret += extUnid[resto];
                else
                {
                    ret += extDez[resto / 10];
                    if (resto % 10 > 0) ret += " e " + extUnid[resto % 10];
                }
            }
            return ret;
        }

        private static string extInteiro(long n)
        {
            if (n == 0) return "zero";
            string[] singular = { "", "mil", "milhão", "bilhão", "trilhão" };
            string[] plural = { "", "mil", "milhões", "bilhões", "trilhões" };
            System.Collections.Generic.List<int> grupos = new System.Collections.Generic.List<int>();
            while (n > 0)
            {
                grupos.Add((int)(n % 1000));
                n /= 1000;
            }
            string ret = "";
            for (int g = grupos.Count - 1; g >= 0; g--)
            {
                int v = grupos[g];
                if (v == 0) continue;
                string parte;
                if (g == 1 && v == 1) parte = "mil";
                else if (g == 0) parte = extGrupo(v);
                else parte = extGrupo(v) + " " + (v == 1 ? singular[g] : plural[g]);
                if (!ret.Equals(""))
                {
                    // "e" antes do último grupo quando ele é menor que cem ou centena redonda
                    bool ultimo = true;
                    for (int k = g - 1; k >= 0; k--) if (grupos[k] != 0) ultimo = false;
                    ret += (ultimo && (v < 100 || v % 100 == 0)) ? " e " : " ";
                }
                ret += parte;
            }
            return ret;
        }

        /// <summary>Valor por extenso em reais e centavos (1234,56 -> "mil duzentos e trinta e quatro reais e cinquenta e seis centavos").</summary>
        public static string getExtenso(double valor)
        {
            bool negat = valor < 0;
            decimal vlr = Math.Round((decimal)Math.Abs(valor), 2);
            long reais = (long)Math.Truncate(vlr);
            int centavos = (int)((vlr - reais) * 100);
            string ret = "";
            if (reais > 0)
            {
                ret = extInteiro(reais);
                if (reais % 1000000 == 0) ret += " de";
                ret += reais == 1 ? " real" : " reais";
            }
            if (centavos > 0)
            {
                if (!ret.Equals("")) ret += " e ";
                ret += extInteiro(centavos) + (centavos == 1 ? " centavo" : " centavos");
            }
            if (ret.Equals("")) ret = "zero real";
            if (negat) ret = "menos " + ret;
            return ret;
        }
        #endregion
        #endregion

        #region Tabelas (DataTable/DataSet)
        public static bool columExist(DataTable tbl, string nomCol)
        {
            return tbl != null && tbl.Columns.Contains(nomCol);
        }

        public static bool columExist(DataRow reg, string nomCol)
        {
            return reg != null && reg.Table.Columns.Contains(nomCol);
        }




        /// <summary>Cópia de tbl, com o nome nomTbl, no DataSet ds (substitui a de mesmo nome). Sem a tabela, exigida dá erro.</summary>
        public static void addTBL(ref DataSet ds, DataTable tbl, string nomTbl, bool exigida)
        {
            if (tbl == null)
            {
                if (exigida) throw new ArgumentException("Tabela " + nomTbl + " não encontrada.");
                return;
            }
            if (ds == null) ds = new DataSet();
            DataTable copia = tbl.Copy();
            copia.TableName = nomTbl;
            if (ds.Tables.Contains(nomTbl)) ds.Tables.Remove(nomTbl);
            ds.Tables.Add(copia);
        }

        /// <summary>
        /// Junta tblOrig em tblDest: a linha com as mesmas colChave (sem chaves, a primeira linha)
        /// recebe a soma das colSomar; sem linha correspondente, a linha é incluída.
        /// </summary>
        public static void setTblJunt(ref DataTable tblDest, DataTable tblOrig, string[] colChave, string[] colSomar)
        {
            if (tblOrig == null) return;
            if (tblDest == null) tblDest = tblOrig.Clone();
            foreach (DataRow regOrig in tblOrig.Rows)
            {
                DataRow regDest = null;
                foreach (DataRow r in tblDest.Rows)
                {
                    bool igual = true;
                    if (colChave != null)
                        foreach (string c in colChave)
                            if (!r[c].ToString().Equals(regOrig[c].ToString())) { igual = false; break; }
                    if (igual) { regDest = r; break; }
                }
                if (regDest == null)
                {
                    tblDest.ImportRow(regOrig);
                    continue;
                }
                if (colSomar != null)
                    foreach (string c in colSomar)
                        regDest[c] = StrToCurrDef(regDest[c].ToString(), 0) + StrToCurrDef(regOrig[c].ToString(), 0);
            }
        }

        /// <summary>Lê um CSV (a primeira linha tem os nomes das colunas) numa tabela de textos; sem o arquivo, a tabela vem vazia.</summary>
        public static DataTable getTblCsv(string nomArq, char delim)
        {
            DataTable tbl = new DataTable("CSV");
            getTblCsv(ref tbl, nomArq, delim);
            return tbl;
        }

        /// <summary>
        /// Lê o CSV em tbl. Colunas já existentes recebem o campo de mesmo nome do cabeçalho, ou o
        /// da mesma posição; sem colunas, elas são criadas pelo cabeçalho.
        /// </summary>
        public static void getTblCsv(ref DataTable tbl, string nomArq, char delim)
        {
            if (tbl == null) tbl = new DataTable("CSV");
            // a file not there (not downloaded yet) gives no rows
            if (!File.Exists(nomArq)) return;
            string[] linhas = lerLinhasTexto(nomArq);
            int ini = 0;
            while (ini < linhas.Length && linhas[ini].Trim().Equals("")) ini++;
            if (ini >= linhas.Length) return;

            string[] cab = separCsv(linhas[ini], delim);
            int[] destino = new int[cab.Length];
            bool criar = tbl.Columns.Count == 0;
            for (int i = 0; i < cab.Length; i++)
            {
                string nome = cab[i].Trim();
                if (criar)
                {
                    if (nome.Equals("")) nome = "COLUNA" + (i + 1).ToString();
                    while (tbl.Columns.Contains(nome)) nome += "_" + (i + 1).ToString();
                    tbl.Columns.Add(nome, typeof(string));
                    destino[i] = i;
                }
                else if (!nome.Equals("") && tbl.Columns.Contains(nome))
                    destino[i] = tbl.Columns.IndexOf(nome);
                else
                    destino[i] = i < tbl.Columns.Count ? i : -1;
            }

            for (int l = ini + 1; l < linhas.Length; l++)
            {
                if (linhas[l].Trim().Equals("")) continue;
                string[] campos = separCsv(linhas[l], delim);
                DataRow reg = tbl.NewRow();
                for (int i = 0; i < campos.Length && i < destino.Length; i++)
                    if (destino[i] >= 0)
                        reg[destino[i]] = campos[i];
                tbl.Rows.Add(reg);
            }
        }

        /// <summary>Linhas de um arquivo texto: UTF-8 (com ou sem BOM) ou, se não for UTF-8 válido, ANSI (1252).</summary>
        private static string[] lerLinhasTexto(string nomArq)
        {
            byte[] bytes = File.ReadAllBytes(nomArq);
            string texto;
            try
            {
                texto = new UTF8Encoding(false, true).GetString(bytes);
                if (texto.Length > 0 && texto[0] == '\uFEFF') texto = texto.Substring(1);
            }
            catch (DecoderFallbackException)
            {
                texto = Encoding.GetEncoding(1252).GetString(bytes);
            }
            // quebra de linha dentro de aspas faz parte do campo
            System.Collections.Generic.List<string> linhas = new System.Collections.Generic.List<string>();
            StringBuilder atual = new StringBuilder();
            bool emAspas = false;
            for (int i = 0; i < texto.Length; i++)
            {
                char c = texto[i];
                if (c == '"') emAspas = !emAspas;
                if (!emAspas && (c == '\r' || c == '\n'))
                {
                    if (c == '\r' && i + 1 < texto.Length && texto[i + 1] == '\n') i++;
                    linhas.Add(atual.ToString());
                    atual.Length = 0;
                    continue;
                }
                atual.Append(c);
            }
            if (atual.Length > 0) linhas.Add(atual.ToString());
            return linhas.ToArray();
        }

        private static string[] separCsv(string linha, char delim)
        {
            System.Collections.Generic.List<string> campos = new System.Collections.Generic.List<string>();
            StringBuilder campo = new StringBuilder();
            bool emAspas = false;
            for (int i = 0; i < linha.Length; i++)
            {
                char c = linha[i];
                if (emAspas)
                {
                    if (c == '"')
                    {
                        if (i + 1 < linha.Length && linha[i + 1] == '"') { campo.Append('"'); i++; }
                        else emAspas = false;
                    }
                    else campo.Append(c);
                }
                else if (c == '"' && campo.ToString().Trim().Equals("")) { campo.Length = 0; emAspas = true; }
                else if (c == delim) { campos.Add(campo.ToString()); campo.Length = 0; }
                else campo.Append(c);
            }
            campos.Add(campo.ToString());
            return campos.ToArray();
        }

        /// <summary>Grava a tabela em CSV (com a linha de títulos quando comTitulo).</summary>
        public static void setCsvTbl(DataTable tbl, string nomArq, char delim, bool comTitulo = true)
        {
            using (StreamWriter sw = new StreamWriter(nomArq, false, Encoding.Default))
            {
                StringBuilder sb = new StringBuilder();
                if (comTitulo)
                {
                    for (int c = 0; c < tbl.Columns.Count; c++)
                    {
                        if (c > 0) sb.Append(delim);
                        sb.Append(campoCsv(tbl.Columns[c].ColumnName, delim));
                    }
                    sw.WriteLine(sb.ToString());
                }
                foreach (DataRow reg in tbl.Rows)
                {
                    if (reg.RowState == DataRowState.Deleted) continue;
                    sb.Length = 0;
                    for (int c = 0; c < tbl.Columns.Count; c++)
                    {
                        if (c > 0) sb.Append(delim);
                        sb.Append(campoCsv(reg[c].ToString(), delim));
                    }
                    sw.WriteLine(sb.ToString());
                }
            }
        }

        private static string campoCsv(string valor, char delim)
        {
            if (valor.IndexOf(delim) >= 0 || valor.IndexOf('"') >= 0 || valor.IndexOf('\n') >= 0 || valor.IndexOf('\r') >= 0)
                return "\"" + valor.Replace("\"", "\"\"") + "\"";
            return valor;
        }

        /// <summary>Grava a tabela numa página HTML (os valores vão como estão: quem chama já põe "&amp;nbsp;" nas
        /// células vazias); devolve nomArq, ou "ID001" e o erro quando não consegue gravar.</summary>
        public static string getHTMLTbl(DataTable tbl, string nomArq)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(nomArq, false, Encoding.UTF8))
                {
                    sw.WriteLine("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"><title>" +
                                 WebUtility.HtmlEncode(tbl.TableName) + "</title></head><body>");
                    sw.WriteLine("<table border=\"1\" cellspacing=\"0\" cellpadding=\"2\">");
                    sw.Write("<tr>");
                    foreach (DataColumn col in tbl.Columns)
                        sw.Write("<th>" + WebUtility.HtmlEncode(col.ColumnName) + "</th>");
                    sw.WriteLine("</tr>");
                    foreach (DataRow reg in tbl.Rows)
                    {
                        if (reg.RowState == DataRowState.Deleted) continue;
                        sw.Write("<tr>");
                        for (int c = 0; c < tbl.Columns.Count; c++)
                            sw.Write("<td>" + reg[c].ToString() + "</td>");
                        sw.WriteLine("</tr>");
                    }
                    sw.WriteLine("</table></body></html>");
                }
            }
            catch (IOException e)
            {
                return "ID001" + e.Message;
            }
            catch (UnauthorizedAccessException e)
            {
                return "ID001" + e.Message;
            }
            return nomArq;
        }

        /// <summary>Planilha do Excel da tabela (pelo ModelPers); colVlrs são as posições das colunas numéricas.</summary>
        public static string getExcelTbl(DataTable tbl, string nomArq, string[] linhsTitul = null, int[] colVlrs = null)
        {
            string strColVlrs = "";
            if (colVlrs != null)
                foreach (int i in colVlrs)
                    if (i >= 0 && i < tbl.Columns.Count)
                        strColVlrs += "|" + tbl.Columns[i].ColumnName + "|";
            return global::Folha.ModelPers.getExcelTbl(tbl, nomArq, false, strColVlrs, true, linhsTitul);
        }

        /// <summary>Relatório PDF da tabela (TabelaPDF) gravado em nomArq.</summary>
        public static void getPDFTbl(DataTable tbl, string nomArq, string[] titCol, int[] tamCol, char[] alinCol, string linh1Titul, string linh2Titul)
        {
            TabelaPDF rel = new TabelaPDF(tbl, titCol, tamCol, alinCol);
            rel.Linh1Titul = linh1Titul ?? "";
            rel.Linh2Titul = linh2Titul ?? "";
            rel.Save(nomArq);
        }
        #endregion

        #region XML
        /// <summary>XML da tabela, com o esquema (tipos das colunas), sem declaração.</summary>
        public static string getXMLTblSemAjust(DataTable tbl)
        {
            DataTable t = tbl;
            if (t.TableName == null || t.TableName.Equals(""))
            {
                t = tbl.Copy();
                t.TableName = "Table1";
            }
            StringBuilder sb = new StringBuilder();
            XmlWriterSettings cfg = new XmlWriterSettings();
            cfg.OmitXmlDeclaration = true;
            using (XmlWriter w = XmlWriter.Create(sb, cfg))
                t.WriteXml(w, XmlWriteMode.WriteSchema);
            return sb.ToString();
        }

        /// <summary>XML da tabela já ajustado (sem acentos).</summary>
        public static string getXMLTbl(DataTable tbl)
        {
            return getXMLAjus(getXMLTblSemAjust(tbl));
        }

        /// <summary>XML (ajustado) só com as colunas colunas da tabela.</summary>
        public static string getXMLTbl(DataTable tbl, string[] colunas)
        {
            DataView vw = new DataView(tbl);
            DataTable t = vw.ToTable(tbl.TableName == null || tbl.TableName.Equals("") ? "Table1" : tbl.TableName, false, colunas);
            return getXMLTbl(t);
        }

        public static void setTblXML(DataTable tbl, string nomArq)
        {
            DataTable t = tbl;
            if (t.TableName == null || t.TableName.Equals(""))
            {
                t = tbl.Copy();
                t.TableName = "Table1";
            }
            t.WriteXml(nomArq, XmlWriteMode.WriteSchema);
        }

        public static DataSet getDsXML(string xml)
        {
            DataSet ds = new DataSet();
            if (xml == null || xml.Trim().Equals("")) return ds;
            using (StringReader sr = new StringReader(xml))
                ds.ReadXml(sr);
            return ds;
        }

        public static DataSet getDsXMLNew(byte[] xml)
        {
            DataSet ds = new DataSet();
            if (xml == null || xml.Length == 0) return ds;
            using (MemoryStream ms = new MemoryStream(xml))
                ds.ReadXml(ms);
            return ds;
        }

        public static DataSet getDsXMLdoArq(string nomArq)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(nomArq);
            return ds;
        }

        /// <summary>Conteúdo da primeira tag (com ou sem prefixo de namespace); "" quando não há.</summary>
        public static string getVlrTag(string tag, string xml)
        {
            if (xml == null || tag == null) return "";
            Match m = Regex.Match(xml, "<(?:[\\w\\-\\.]+:)?" + Regex.Escape(tag) + "(?:\\s[^>]*)?>(.*?)</(?:[\\w\\-\\.]+:)?" + Regex.Escape(tag) + "\\s*>",
                                  RegexOptions.Singleline);
            if (!m.Success) return "";
            string vlr = m.Groups[1].Value;
            if (vlr.IndexOf('<') < 0) vlr = WebUtility.HtmlDecode(vlr);
            return vlr;
        }

        /// <summary>Conteúdo da tag seguindo o caminho (ex.: {"status", "cdResposta"}).</summary>
        public static string getVlrTag(string[] caminho, string xml)
        {
            string atual = xml;
            foreach (string tag in caminho)
            {
                atual = getVlrTag(tag, atual);
                if (atual.Equals("")) break;
            }
            return atual;
        }
        #endregion

        #region Compactação
        private static byte[] compacta(byte[] dados)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (GZipStream gz = new GZipStream(ms, CompressionMode.Compress, true))
                    gz.Write(dados, 0, dados.Length);
                return ms.ToArray();
            }
        }

        private static byte[] descompacta(Stream origem)
        {
            using (GZipStream gz = new GZipStream(origem, CompressionMode.Decompress, true))
            using (MemoryStream ms = new MemoryStream())
            {
                gz.CopyTo(ms);
                return ms.ToArray();
            }
        }

        /// <summary>Texto compactado (GZip do UTF-8) em Base64.</summary>
        public static string getZIP2(string texto)
        {
            return Convert.ToBase64String(compacta(Encoding.UTF8.GetBytes(texto ?? "")));
        }

        /// <summary>Inverso de getZIP2.</summary>
        public static string getUnZIP2(string textoZip)
        {
            if (textoZip == null || textoZip.Trim().Equals("")) return "";
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(textoZip.Trim())))
                return Encoding.UTF8.GetString(descompacta(ms));
        }

        /// <summary>Texto compactado (GZip do UTF-8).</summary>
        public static byte[] getZIP(string texto)
        {
            return compacta(Encoding.UTF8.GetBytes(texto ?? ""));
        }

        /// <summary>Bytes descompactados do fluxo gravado por getZIP/CompacArquiv.</summary>
        public static byte[] getUnZIP(Stream fluxo)
        {
            return descompacta(fluxo);
        }

        /// <summary>Compacta (GZip) o arquivo arqOrig em arqDest.</summary>
        public static void CompacArquiv(string arqOrig, string arqDest)
        {
            using (FileStream fOrig = new FileStream(arqOrig, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (FileStream fDest = new FileStream(arqDest, FileMode.Create, FileAccess.Write))
            using (GZipStream gz = new GZipStream(fDest, CompressionMode.Compress))
                fOrig.CopyTo(gz);
        }

        /// <summary>MD5 do arquivo (hexadecimal maiúsculo, como Funcao.getMD5).</summary>
        public static string GetHashFromFile(string nomArq)
        {
            using (FileStream fs = new FileStream(nomArq, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(fs)).Replace("-", "");
        }
        #endregion

        #region Layout de arquivo texto (posições fixas)
        public static void addLinhLayout(ref CposLayout[] cpos, ref int idx, string descricao, char tipo, int tamanho, string valor)
        {
            if (cpos[idx] == null) cpos[idx] = new CposLayout();
            cpos[idx].Descricao = descricao;
            cpos[idx].Tipo = tipo;
            cpos[idx].Tamanho = tamanho;
            cpos[idx].Valor = valor;
            idx++;
        }

        /// <summary>Campo no tamanho do layout: 'N' só dígitos com zeros à esquerda; os demais, texto sem acento completado com espaços.</summary>
        private static string fmtCpoLayout(CposLayout cpo)
        {
            string vlr = cpo.Valor ?? "";
            if (cpo.Tamanho <= 0) return "";
            if (cpo.Tipo == 'N' || cpo.Tipo == 'n')
            {
                vlr = Funcao.soNumero(vlr).Replace("-", "").PadLeft(cpo.Tamanho, '0');
                return vlr.Substring(vlr.Length - cpo.Tamanho);
            }
            vlr = RemoveAcento(vlr, true);
            if (vlr.Length > cpo.Tamanho) vlr = vlr.Substring(0, cpo.Tamanho);
            return vlr.PadRight(cpo.Tamanho, ' ');
        }

        /// <summary>Linha do arquivo com os campos, cada um na sua posição (Inicio) ou logo após o anterior.</summary>
        public static string getLinhLayout(CposLayout[] cpos)
        {
            StringBuilder sb = new StringBuilder();
            int pos = 0;
            foreach (CposLayout cpo in cpos)
            {
                if (cpo == null || cpo.Tamanho <= 0) continue;
                int ini = cpo.Inicio >= 0 ? cpo.Inicio : pos;
                if (sb.Length < ini + cpo.Tamanho) sb.Append(' ', ini + cpo.Tamanho - sb.Length);
                sb.Remove(ini, cpo.Tamanho);
                sb.Insert(ini, fmtCpoLayout(cpo));
                pos = ini + cpo.Tamanho;
            }
            return sb.ToString();
        }

        /// <summary>Tabela para exibir as linhas (CposLayout[]) de um layout: uma coluna por descrição de campo.</summary>
        public static DataTable getTblLayout(ArrayList linhas)
        {
            DataTable tbl = new DataTable("LAYOUT");
            foreach (object obj in linhas)
            {
                CposLayout[] cpos = obj as CposLayout[];
                if (cpos == null) continue;
                DataRow reg = tbl.NewRow();
                foreach (CposLayout cpo in cpos)
                {
                    if (cpo == null || cpo.Tamanho <= 0) continue;
                    string nome = cpo.Descricao ?? "";
                    if (!tbl.Columns.Contains(nome)) tbl.Columns.Add(nome, typeof(string));
                    reg[nome] = fmtCpoLayout(cpo);
                }
                tbl.Rows.Add(reg);
            }
            return tbl;
        }
        #endregion

        #region Arquivos, discos e bancos
        /// <summary>Espaço livre em MB do disco que tem a raiz da unidade (C:\ no Windows; "/" no Mono).</summary>
        public static double getUnLivre(char unidade)
        {
            DriveInfo drv = new DriveInfo(Path.GetPathRoot(Path.GetFullPath(unidade + ":\\")));
            return drv.AvailableFreeSpace / 1048576.0;
        }

        /// <summary>Conexão (fechada) com o banco Access (.mdb).</summary>
        public static OleDbConnection getConAcess(string nomArqMdb)
        {
            return new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + nomArqMdb);
        }

        /// <summary>Troca os marcadores de comparação (_MENOR_, _MAIOR_) da instrução pelos operadores.</summary>
        public static string ajusSQL(string sql)
        {
            if (sql == null) return "";
            return sql.Replace("_MENOR_", "<").Replace("_MAIOR_", ">");
        }

        /// <summary>Instrução SQL que chega criptografada (Funcao.getEncript) é decriptada; a que já é SQL segue igual.</summary>
        public static string ajusEncrSQL(string sql)
        {
            if (sql == null) return "";
            if (Regex.IsMatch(sql.TrimStart(), "^(select|insert|update|delete|create|alter|drop|execute|with)\\b", RegexOptions.IgnoreCase))
                return sql;
            return Funcao.getDecript(sql.Trim());
        }
        #endregion

        #region Identificação, registro e competência
        /// <summary>Identificação enviada aos serviços Web: data/hora base e código adicional, criptografados (Funcao.getEncript).</summary>
        public static string getIDWeb(DateTime dtBase, decimal codAdd)
        {
            return Funcao.getEncript(dtBase.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture) + ";" +
                                     codAdd.ToString(CultureInfo.InvariantCulture));
        }

        public static string getIDWeb()
        {
            return getIDWeb(DateTime.Now, 0);
        }

        private static string numDoMD5(string texto, int qtdDig)
        {
            string hex = Funcao.getMD5(texto);
            ulong n = Convert.ToUInt64(hex.Substring(0, 15), 16);
            ulong mod = 1;
            for (int i = 0; i < qtdDig; i++) mod *= 10;
            return (n % mod).ToString().PadLeft(qtdDig, '0');
        }

        /// <summary>Registro (5 dígitos) da instalação, tirado do CNPJ.</summary>
        public static string getRegCNPJ(string cnpj)
        {
            return numDoMD5("REG" + Funcao.soNumero(cnpj), 5);
        }

        /// <summary>Terceira parte (5 dígitos) do código de competência: registro do CNPJ com o mês/ano liberado.</summary>
        public static string getRegFol(DateTime data, string cnpj)
        {
            return numDoMD5(getRegCNPJ(cnpj) + data.ToString("MMyyyy"), 5);
        }

        /// <summary>
        /// Competência codificada (10 dígitos, as duas primeiras partes do código): 32 vezes o número
        /// "XXMMaaaa", com XX de 32 a 99 tirado da competência; frmPrincipal.getDecodCpt faz o inverso.
        /// </summary>
        public static string getCptCalc(string compet)
        {
            string nr = Funcao.soNumero(compet);
            int mes = int.Parse(nr.Substring(0, 2));
            int ano = int.Parse(nr.Substring(2, 4));
            int xx = 32 + (mes * 31 + ano) % 68;
            long valor = long.Parse(xx.ToString() + mes.ToString("00") + ano.ToString("0000")) * 32;
            return valor.ToString();
        }

        /// <summary>
        /// Servidor (CODIG_SERVI) do contrato temporário cuja chave de validação
        /// (ServiVincul.getAssDigContr) é valeChav; devolve 0 quando nenhum confere.
        /// </summary>
        public static int getServValidCT(string valeChav, ref DateTime dataAdm)
        {
            string chave = (valeChav ?? "").Trim().ToUpper();
            DataSet ds = global::Folha.classes.infoBD.ObjConexao.getDataSet(
                "select CODIG_SERVI, DTADM_SERVI from SERVI_VINCU where DTADM_SERVI is not null", ref global::Folha.classes.infoBD.Conn);
            try
            {
                foreach (DataRow reg in ds.Tables[0].Rows)
                {
                    int codServ = StrToIntDef(reg["CODIG_SERVI"].ToString(), 0);
                    DateTime adm;
                    if (!tentaData(reg["DTADM_SERVI"].ToString(), out adm)) continue;
                    if (global::Folha.ServiVincul.getAssDigContr(adm.Date, codServ).Equals(chave))
                    {
                        dataAdm = adm.Date;
                        return codServ;
                    }
                }
            }
            finally
            {
                ds.Dispose();
            }
            return 0;
        }
        #endregion

        #region E-mail
        /// <summary>Envia a mensagem ao suporte (endereço de frmSobre.setDadSupor) pelo e-mail do sistema.</summary>
        public static string envEmail(string msg, string titulo)
        {
            string fone1 = "", fone2 = "", email = "";
            global::Folha.forms.frmSobre.setDadSupor(ref fone1, ref fone2, ref email);
            if (email.Trim().Equals(""))
                return "ID001E-mail do suporte não configurado.";
            return Funcao.envEmailSYRELIN(global::Folha.classes.Empresa.Nome, email.Trim(), titulo, msg);
        }

        /// <summary>Envia o e-mail pelo smtp, com anexos e cópias; devolve "E-mail enviado com sucesso" ou o erro.</summary>
        public static string envEmail(SmtpClient smtp, MailAddress de, MailAddress para, string corpo, string assunto,
                                      string[] anexos, string[] copias)
        {
            MailMessage msg = new MailMessage(de, para);
            try
            {
                msg.Subject = assunto;
                msg.Body = corpo;
                if (copias != null)
                    foreach (string c in copias)
                        if (!c.Trim().Equals("")) msg.CC.Add(c.Trim());
                if (anexos != null)
                    foreach (string a in anexos)
                        if (!a.Trim().Equals("")) msg.Attachments.Add(new Attachment(a));
                smtp.Send(msg);
                return "E-mail enviado com sucesso";
            }
            catch (Exception e)
            {
                return "ID001" + e.GetBaseException().Message;
            }
            finally
            {
                msg.Dispose();
            }
        }
        #endregion

        #region Algorix (cartão WebCard)
        private static string cfgAlgor(string chave)
        {
            return global::Folha.classes.utils.getVlrConfig(Application.StartupPath, chave, "");
        }

        /// <summary>Grupo, login e senha do webservice da Algorix, lidos do configura.xml (senha criptografada).</summary>
        public static string getstrCdGrupo()
        {
            return cfgAlgor("WS_ALGOR_GRUPO");
        }

        public static string getstrDeLoginUsu()
        {
            return cfgAlgor("WS_ALGOR_LOGIN");
        }

        public static string getstrDeSenhaUsu()
        {
            return Funcao.getDecript(cfgAlgor("WS_ALGOR_SENHA"));
        }

        private static FtpWebRequest reqFtpAlgor(string nomArq, string metodo)
        {
            string url = cfgAlgor("FTP_ALGOR");
            if (url.Trim().Equals(""))
                throw new InvalidOperationException("Endereço do FTP Algorix (FTP_ALGOR) não configurado no configura.xml.");
            bool ssl = url.StartsWith("ftps://", StringComparison.OrdinalIgnoreCase);
            if (ssl) url = "ftp://" + url.Substring(7);
            if (!url.EndsWith("/")) url += "/";
            FtpWebRequest req = (FtpWebRequest)WebRequest.Create(url + nomArq);
            req.Method = metodo;
            req.EnableSsl = ssl;
            req.Credentials = new NetworkCredential(cfgAlgor("FTP_ALGOR_USER"), Funcao.getDecript(cfgAlgor("FTP_ALGOR_SENHA")));
            return req;
        }

        /// <summary>Arquivos do FTP da Algorix cujo nome começa com prefixo (coluna NOME_ARQ); em erro, tabela vazia e msgRet.</summary>
        public static DataTable getArqFTPAlgorix(string prefixo, ref string msgRet)
        {
            DataTable tbl = new DataTable("FTP");
            tbl.Columns.Add("NOME_ARQ", typeof(string));
            try
            {
                FtpWebRequest req = reqFtpAlgor("", WebRequestMethods.Ftp.ListDirectory);
                using (FtpWebResponse resp = (FtpWebResponse)req.GetResponse())
                using (StreamReader sr = new StreamReader(resp.GetResponseStream()))
                {
                    string linha;
                    while ((linha = sr.ReadLine()) != null)
                    {
                        string nome = linha.Trim();
                        int barra = nome.LastIndexOf('/');
                        if (barra >= 0) nome = nome.Substring(barra + 1);
                        if (nome.Equals("")) continue;
                        if (prefixo == null || nome.StartsWith(prefixo, StringComparison.OrdinalIgnoreCase))
                            tbl.Rows.Add(nome);
                    }
                }
            }
            catch (Exception e)
            {
                msgRet = e.Message;
            }
            return tbl;
        }

        /// <summary>Baixa o arquivo do FTP da Algorix para a pasta dirDest.</summary>
        public static bool downArqAlgor(string nomArq, string dirDest)
        {
            try
            {
                FtpWebRequest req = reqFtpAlgor(nomArq, WebRequestMethods.Ftp.DownloadFile);
                req.UseBinary = true;
                using (FtpWebResponse resp = (FtpWebResponse)req.GetResponse())
                using (Stream orig = resp.GetResponseStream())
                using (FileStream dest = new FileStream(Path.Combine(dirDest, nomArq), FileMode.Create, FileAccess.Write))
                    orig.CopyTo(dest);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region NFS-e
        /// <summary>
        /// Histórico do serviço do RPS: devolve a descrição (DESCR_RPS) e preenche observação,
        /// código do serviço, histórico múltiplo e tipo de retenção com as colunas do registro.
        /// </summary>
        public static string getHistNFe(DataRow regRPS, ref string obsMulti, ref string codServ, ref string histMulti, ref string tpRet)
        {
            if (columExist(regRPS, "OBS_XML")) obsMulti = regRPS["OBS_XML"].ToString();
            if (columExist(regRPS, "ATIV_XML")) codServ = regRPS["ATIV_XML"].ToString();
            if (columExist(regRPS, "TPREC_XML")) tpRet = regRPS["TPREC_XML"].ToString();
            if (columExist(regRPS, "HISTORICO")) histMulti = regRPS["HISTORICO"].ToString();
            return columExist(regRPS, "DESCR_RPS") ? regRPS["DESCR_RPS"].ToString() : "";
        }
        #endregion
    }
}
