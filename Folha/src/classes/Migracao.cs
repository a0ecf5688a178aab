/*
 * Copies payroll registry and financial data, supplied as DataTables whose columns carry the
 * database field names, into this system's database through the SYRELINClassBD record classes.
 * Most migrate methods follow the same steps for each row of their table. They show an optional
 * cancellable progress bar and skip rows whose key already loads, or whose description matches
 * when IgDuplDescr is off. They copy still-empty fields from same-named columns with
 * assocCpoVlrDR, fill fixed defaults with assocVlrPadr, format text with ajustTxtVarchar and
 * insert, often writing the chosen key back into the row. migrCadastro runs the registry
 * migrations in a fixed order, and migrFinancAux turns payroll event rows into folha, resumo and
 * item records, or into RESUMAO rows on a second connection. The static routines near the end
 * repair rescission and vacation links on data already in the database, and the last region
 * migrates institutions, vacations and travel orders from tables the caller passes in.
 */
using System;
using System.Collections.Generic;
using Componentes.SYRELIN.Bases;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using Folha.forms;
using comum;

namespace Folha.classes
{
    /// <summary>
    /// Classe para fazer a migração entre os bancos, com o layout similar
    /// </summary>
    public class Migracao
    {
        #region métodos estáticos
        /// <summary>
        /// Pega a classe padrão do Resumao para gerar os campos da tabela.
        /// </summary>
        /// <returns></returns>
        public static SYRELINClassBD getClassResumao()
        {
            // A Servidor instance is used only as a holder here: its own field list is dropped and
            // replaced by the RESUMAO fields built below, so callers get an object that behaves as
            // a RESUMAO record, not as a server. Every field is created with the table name
            // RESUMAO, so all seventeen belong to one table for any code that filters fields by
            // the table of the first one.
            SYRELINClassBD objRPM = new Servidor();
            objRPM.Campos = null;
            // cria os campos
            ArrayList campos = new ArrayList();
            SYRELINField cpo = new IntSYRELINField("RESUMAO");
            cpo.NomField = "SEQUE_RESUM";         campos.Add(cpo);
            cpo = new StrSYRELINField("RESUMAO", "(60)");
            cpo.NomField = "TITUL_FOLHA";         campos.Add(cpo);
            cpo = new CharSYRELINField("RESUMAO");
            cpo.NomField = "TIPO_FOLHA";          campos.Add(cpo);
            cpo = new CharSYRELINField("RESUMAO");
            cpo.NomField = "SUBTP_FOLHA";         campos.Add(cpo);
            cpo = new CharSYRELINField("RESUMAO");
            cpo.NomField = "COMPL_FOLHA";         campos.Add(cpo);
            cpo = new StrSYRELINField("RESUMAO", "(6)");
            cpo.NomField = "MES_FOLHA";           campos.Add(cpo);
            cpo = new DateTimeSYRELINField("RESUMAO");
            cpo.NomField = "DATA_PGTO";           campos.Add(cpo);
            cpo = new StrSYRELINField("RESUMAO", "(15)");
            cpo.NomField = "CODIG_VINCU";         campos.Add(cpo);
            cpo = new IntSYRELINField("RESUMAO");
            cpo.NomField = "FUNCA_SERVI";         campos.Add(cpo);
            cpo = new IntSYRELINField("RESUMAO");
            cpo.NomField = "SECAO_SERVI";         campos.Add(cpo);
            cpo = new IntSYRELINField("RESUMAO");
            cpo.NomField = "EMPRE_SERVI";         campos.Add(cpo);
            cpo = new IntSYRELINField("RESUMAO");
            cpo.NomField = "SETOR_SERVI";         campos.Add(cpo);
            cpo = new IntSYRELINField("RESUMAO");
            cpo.NomField = "CODIG_EVENT";         campos.Add(cpo);
            cpo = new CharSYRELINField("RESUMAO");
            cpo.NomField = "TIPO_EVENT";          campos.Add(cpo);
            cpo = new DoubSYRELINField("RESUMAO");
            // QUANT_EVENT is the only field given an explicit size, (13, 4), which keeps four
            // decimal places for quantities; VALOR_EVENT keeps whatever size DoubSYRELINField
            // assigns on its own.
            cpo.NomField = "QUANT_EVENT";         cpo.TamField = "(13, 4)";
            campos.Add(cpo);
            cpo = new DoubSYRELINField("RESUMAO");
            cpo.NomField = "VALOR_EVENT";         campos.Add(cpo);
            cpo = new CharSYRELINField("RESUMAO");
            cpo.NomField = "TPPRE_RESUM";         campos.Add(cpo);

            // cria os campos no objeto
            objRPM.Campos = new SYRELINField[campos.Count];
            // The ArrayList is copied into an array sized to its count, so the order in which
            // fields were added above becomes the column order that addColTblResumao produces.
            campos.CopyTo(objRPM.Campos);
            campos.Clear();
            return objRPM;
        }

        /// <summary>
        /// Appends one column per RESUMAO field, named as the field and in the same order, so a
        /// caller can build TblFinanc rows that migrFinancAux later hands to Funcao.setValueClassBD
        /// in RESUMAO mode. Columns are added, not replaced, so calling it on a table that already
        /// has one of these names makes DataTable throw a duplicate-name exception.
        /// </summary>
        public static void addColTblResumao(ref System.Data.DataTable tblResumao)
        {
            SYRELINClassBD objRPM = getClassResumao();
            for (int i = 0; i < objRPM.Campos.Length; i++)
                tblResumao.Columns.Add(objRPM.Campos[i].NomField);
            objRPM = null;
        }
        #endregion

        #region métodos locais
        /// <summary>
        /// Fills the object's still-empty fields from same-named columns of the row. Only fields of
        /// the first field's table are touched, so fields the class holds for other tables are left
        /// alone. A field counts as empty when its trimmed text is blank, when an Int or Doub field
        /// reads "0", or when a DateTime field converts to DateTime.MinValue; any other value, such
        /// as a key set before the call, is kept. The row must have a column for every such field,
        /// because the indexer is used without a check.
        /// </summary>
        private void assocCpoVlrDR(ref SYRELINClassBD objRPM, System.Data.DataRow reg)
        {
            bool campoVaziou = false;
            string nomTabl = objRPM.Campos[0].NomTable;
            // para cada campo da classe
            for (int i = 0; i < objRPM.Campos.Length; i++)
                // se for uma classe de uma tabela no banco
                if (objRPM.Campos[i].NomTable.Equals(nomTabl))
                {
                    // Example: an Int field holding "0" is treated as empty and overwritten from
                    // the row, while one already holding "15" keeps that value.
                    campoVaziou = objRPM.Campos[i].Value.ToString().Trim().Equals("");
                    if (!campoVaziou)
                    {
                        if ((frmFilAvancado.getTipoCampo(objRPM.Campos[i]).Equals("IntSYRELINField")) ||
                            (frmFilAvancado.getTipoCampo(objRPM.Campos[i]).Equals("DoubSYRELINField")))
                            campoVaziou = objRPM.Campos[i].Value.ToString().Trim().Equals("0");
                        else
                            if (frmFilAvancado.getTipoCampo(objRPM.Campos[i]).Equals("DateTimeSYRELINField"))
                                campoVaziou = (Funcoes.StrToDate(objRPM.Campos[i].Value.ToString()).Equals(DateTime.MinValue));
                    }
                    if (campoVaziou)
                    {
                        // DBNull prints as an empty string, so this test catches cells holding the
                        // literal word NULL in any case; such a cell becomes an empty value
                        // instead of the four letters.
                        if (reg[objRPM.Campos[i].NomField].ToString().ToUpper().Equals("NULL"))
                            objRPM.Campos[i].Value = "";
                        else
                            objRPM.Campos[i].Value = reg[objRPM.Campos[i].NomField].ToString();
                    }
                }
        }

        /// <summary>
        /// Puts the default into the field when its trimmed text is blank; with ignorZero the text
        /// "0" is replaced as well. Example: Cargo's CarVinc holding "0" becomes "999" because that
        /// call passes true, while Servidor's VincRais holding "0" keeps it because that call
        /// passes false. A blank default such as an empty Admissao text leaves the field blank.
        /// </summary>
        private static void assocVlrPadr(ref SYRELINField cpo, string vlrPadrao, bool ignorZero)
        {
            if (cpo.Value.ToString().Trim().Equals(""))
                cpo.Value = vlrPadrao;
            if (ignorZero)
                if (cpo.Value.ToString().Trim().Equals("0"))
                    cpo.Value = vlrPadrao;
        }

        /// <summary>
        /// Rebuilds the columns of tbl so they match the object's own-table fields, ready for a
        /// caller to fill and hand to a migrate method. Fields are filtered by the first field's
        /// table, the same rule assocCpoVlrDR uses. Then one extra column is chosen by table name;
        /// several of these are read straight from the row later, such as CPF_SERVI in migraDepend,
        /// TOTAL_DIARIA in migraDiarias and INICI_SALAR in migraCargos.
        /// </summary>
        public void addCposObjTbl(SYRELINClassBD objRPM, ref System.Data.DataTable tbl)
        {
            // limpa a tabela
            tbl.Columns.Clear();

            // cria os campos dos campos
            string nomTabl = objRPM.Campos[0].NomTable;
            // para cada campo da classe
            for (int i = 0; i < objRPM.Campos.Length; i++)
                // se for uma classe de uma tabela no banco
                if (objRPM.Campos[i].NomTable.Equals(nomTabl))
                    tbl.Columns.Add(objRPM.Campos[i].NomField);

            // adiciona o campo da matricula do vinculo
            if (objRPM.Campos[0].NomTable.Equals("SERVIDOR"))
                tbl.Columns.Add("CODIG_VINCU");
            else if (objRPM.Campos[0].NomTable.Equals("DEPENDENTE"))
                tbl.Columns.Add("CPF_SERVI");
            else if (objRPM.Campos[0].NomTable.Equals("PORTARIA"))
                tbl.Columns.Add("TOTAL_DIARIA");
            else if (objRPM.Campos[0].NomTable.Equals("CARGO"))
                tbl.Columns.Add("INICI_SALAR");
            // adiciona o campo da matricula do vinculo
            if (objRPM.Campos[0].NomTable.Equals("SERVI_VINCU"))
                tbl.Columns.Add("MATRI_ESOCI");
        }

        /// <summary>
        /// Mantem o cpf único no servidor
        /// </summary>
        /// <param name="cpf"></param>
        /// <param name="codServ"></param>
        /// <param name="pasep"></param>
        public static Servidor getServNaMarr(string cpf, string codServ, string pasep, string nome, string chavAnt)
        {
            // Finds an existing server through a chain of fallbacks, each tried only while
            // Funcao.chavNula still reports no match. The order is the previous-system key
            // chavAnt, then the numeric server code, then the CPF, and last the name. CPF and
            // PASEP are reduced to digits first, so punctuation in the source does not block the
            // CPF lookup. Callers test the result with chavNula or a null check before using its
            // key.
            cpf = Funcao.soNumero(cpf);
            pasep = Funcao.soNumero(pasep);

            Servidor objServ = new Servidor();

            // With an empty chavAnt the key lookup is skipped and objServ is still the freshly
            // created Servidor when the chavNula test runs.
            if (!chavAnt.Equals(""))
                objServ = objServ.getServByChavAnt(chavAnt);

            if (Funcao.chavNula(objServ))
            {
                // o CPF não é de vários - vai pelo codigo do servidor
                objServ = new Servidor();
                // A code that does not parse, or is zero or negative, leaves codSer at 0 and skips
                // the code lookup, so objServ stays a fresh Servidor for the CPF step.
                int codSer = 0; int.TryParse(codServ, out codSer);
                if (codSer > 0)
                    objServ = objServ.getServidor(codSer);
                if (Funcao.chavNula(objServ))
                    if (Funcao.soNumero(cpf).Length > 5)
                    {
                        // The CPF lookup runs only when the CPF has more than five digits and
                        // contains none of the sequences 9999, 1111 or 00000000. Repeated-digit
                        // values therefore never match a server; for example, eleven nines is
                        // refused here.
                        if (!(cpf.Contains("9999") || cpf.Contains("1111") || cpf.Contains("00000000")))
                        {
                            objServ = new Servidor();
                            object cpfS = cpf;
                            objServ = objServ.getServidor(cpfS);
                        }
                    }
            }

            // verifica se tem CPF errado - mais pesquisado pelo nome
            if (Funcao.chavNula(objServ) && Funcao.soNumero(cpf).Equals(""))
                if (!nome.Equals(""))
                {
                    objServ = new Servidor();
                    objServ = objServ.getServByNom(nome);
                }

            return objServ;
        }

        /// <summary>
        /// Verifica as variáveis string - e tenta acertar menor caixa, bem como os erros gramaticais mais comuns.
        /// </summary>
        /// <param name="objRPM"></param>
        private static void ajustTxtVarchar(SYRELINClassBD objRPM)
        {
            // Every non-blank field whose type is StrSYRELINField is passed through
            // frmMigraFolli.getTxtFmt and the result is stored back. Int, Doub, Char and DateTime
            // fields are untouched, and no table filter is applied here.
            for (int i = 0; i < objRPM.Campos.Length; i++)
            {
                if (frmFilAvancado.getTipoCampo(objRPM.Campos[i]).Equals("StrSYRELINField"))
                    if (!objRPM.Campos[i].Value.ToString().Trim().Equals(""))
                        objRPM.Campos[i].Value = frmMigraFolli.getTxtFmt(objRPM.Campos[i].Value.ToString());
            }
        }
        #endregion

        #region propriedades
        // tabelas a serem migradas
        public System.Data.DataTable TblServidor = null;
        /// <summary>
        /// Each Tbl field is an input that the caller fills before the matching migrate method; a
        /// method whose table is still null returns at once, without opening the progress bar or
        /// touching the database.
        /// </summary>
        public System.Data.DataTable TblDepend = null;
        public System.Data.DataTable TblUnContr = null;
        public System.Data.DataTable TblUnGest = null;
        public System.Data.DataTable TblUnOrc = null;
        public System.Data.DataTable TblSecao = null;
        public System.Data.DataTable TblSitFunc = null;
        public System.Data.DataTable TblCargo = null;
        public System.Data.DataTable TblServVinc = null;
        public System.Data.DataTable TblServVincEx = null;
        public System.Data.DataTable TblEvFixos = null;
        public System.Data.DataTable TblTpEvto = null;
        public System.Data.DataTable TblFinanc = null;
        public System.Data.DataTable TblAfast = null;
        // se vai na progress bar ou direto (outra aplicação)
        public bool ComProgress = true;
        // se mostra a mensagem de erro
        public bool ComMsgErro = false;
        // se vai ignorar a inserção na base devido a igualdade dos campos 
        public bool IgDuplDescr = true;
        // campos do retorno de erro no serviço vinculo
        public System.Data.DataTable TblRetSVRept = null;
        /// <summary>
        /// TblRetSVRept and TblRFNaoGrav start null and are created by addRetorno on the first
        /// refused row, taking that row's column names. TblRetSVRept gathers vinculo rows that were
        /// refused or failed to insert. TblRFNaoGrav gathers financial rows whose matricula could
        /// not be resolved or whose resumo failed to insert.
        /// </summary>
        public System.Data.DataTable TblRFNaoGrav = null;
        // mensagem de aguarde da barra de progresso
        public string MsgAguarde = "";
        #endregion

        /// <summary>
        /// Método construtor
        /// </summary>
        public Migracao()
        {
        }

        /// <summary>
        /// Migra a tabela de servidor
        /// </summary>
        public void migraServidor(bool mantemCPFUnico)
        {
            // Inserts one server per row of TblServidor unless an existing one is found. How
            // existing servers are searched is decided from the first row only. If it carries
            // CHAVE_ANTER, the CPF rule is switched off. If it also carries CODIG_SERVI, no lookup
            // happens at all and every row is inserted with its own code as the key.
            if (TblServidor == null)
                return;

            if (ComProgress)
                utils.inicParada("AGUARDE, migrando os Servidores...");

            System.Data.DataSet dtsCpf = infoBD.ObjConexao.getDataSet("select CPF_SERVI from SERVIDOR", ref infoBD.Conn);
            SYRELINClassBD objBD = null;
            SYRELINField objCpo;
            int codServMigrar = 0;
            bool tem_CHAVE_ANTER = false;
            bool codServExist = false;
            // verifica se o SERVIDOR tem a CHAVE ANTERIOR
            if (TblServidor.Rows.Count > 0)
                if (!TblServidor.Rows[0]["CHAVE_ANTER"].ToString().Equals(""))
                {
                    // Turning mantemCPFUnico off overrides the caller's argument for the whole
                    // run. Rows are then matched only through getServNaMarr's chavAnt and code
                    // steps, and only when ComMsgErro is set.
                    mantemCPFUnico = false;
                    tem_CHAVE_ANTER = true;
                    if (!TblServidor.Rows[0]["CODIG_SERVI"].ToString().Equals(""))
                        codServExist = true;
                }
            string chAnt = "";
            // percorre a tabela
            foreach (System.Data.DataRow reg in TblServidor.Rows)
            {
                if (ComProgress)
                    if (utils.cancParada(TblServidor.Rows.Count, true)) break;
                // When the first row had no CHAVE_ANTER, chAnt keeps its initial empty value, so
                // getServNaMarr starts from the server code.
                if (tem_CHAVE_ANTER)
                    chAnt = reg["CHAVE_ANTER"].ToString();
                // elimina caracteres estranhos
                reg["CPF_SERVI"] = Funcao.soNumero(reg["CPF_SERVI"].ToString());
                // The digit-only CPF and PASEP are written back into the row, so both the lookup
                // below and the copy made by assocCpoVlrDR see the cleaned values.
                reg["PASEP_SERVI"] = Funcao.soNumero(reg["PASEP_SERVI"].ToString());


                // verifica se o servidor ja existe na base
                if (!codServExist)
                {
                    // With neither mantemCPFUnico nor ComMsgErro, objBD becomes null and every row
                    // is inserted as a new server without any search.
                    if (mantemCPFUnico)
                        objBD = getServNaMarr(reg["CPF_SERVI"].ToString(), reg["CODIG_SERVI"].ToString(),
                                reg["PASEP_SERVI"].ToString(), reg["NOMES_SERVI"].ToString(), chAnt);
                    else
                        if (ComMsgErro)
                            objBD = getServNaMarr("", reg["CODIG_SERVI"].ToString(), "", "", chAnt);
                        else
                            objBD = null;
                } else
                    objBD = null;

                // A row is inserted only when no existing server was found. When one was found,
                // nothing from the row is written and the loop moves on.
                if (Funcao.chavNula(objBD))
                {
                    objBD = new Servidor();
                    if (codServExist)
                        ((Servidor)objBD).Chave.Value = ((Servidor)objBD).Chave.Value = reg["CODIG_SERVI"].ToString();                        
                    else
                    {
                        // pega o sequencial do servidor
                        // obtem o sequencial caso queira ser adicionado na mesma ordem
                        codServMigrar = 0; int.TryParse(Funcao.soNumero(reg["CODIG_SERVI"].ToString()), out codServMigrar);
                        // When codes are not forced, a positive CODIG_SERVI becomes the key, read
                        // after non-digits are stripped so "00123" gives 123. Otherwise
                        // infoBD.getSequencial draws one, with 999999 passed as an extra argument.
                        if (!(codServMigrar > 0))
                            ((Servidor)objBD).Chave.Value = infoBD.getSequencial(((Servidor)objBD).Chave, new int[] { 999999 });
                        else
                            ((Servidor)objBD).Chave.Value = codServMigrar.ToString();
                            // This assignment sits after the inner if/else, not inside its else,
                            // so the row always ends up holding the key actually used, including a
                            // drawn sequential.
                            reg["CODIG_SERVI"] = ((Servidor)objBD).Chave.Value.ToString();
                    }
                    // faz a migração dos campos que estão com o mesmo nome
                    assocCpoVlrDR(ref objBD, reg);
                    
                    // verifica os campos que estão com o conteúdo vazio, associando valores padrões
                    objCpo = ((Servidor)objBD).EstCivil;            assocVlrPadr(ref objCpo, "6", false);
                    // These defaults, like the EstCivil one just above, run after the row copy, so
                    // they fill only what the row left blank. Every one passes ignorZero false, so
                    // a "0" from the row is kept.
                    objCpo = ((Servidor)objBD).TipoDefic;           assocVlrPadr(ref objCpo, "1", false);
                    objCpo = ((Servidor)objBD).Raca;                assocVlrPadr(ref objCpo, "8", false);
                    objCpo = ((Servidor)objBD).Instrucao;           assocVlrPadr(ref objCpo, "4", false);
                    objCpo = ((Servidor)objBD).VincRais;            assocVlrPadr(ref objCpo, "35", false);
                    objCpo = ((Servidor)objBD).BloqGeral;           assocVlrPadr(ref objCpo, "2", false);
                    // Sexo is reduced to the codes 1 and 2: "F" becomes "2", and any other value,
                    // including empty or "M", becomes "1".
                    if (!((Servidor)objBD).Sexo.Value.ToString().Equals("1") && !((Servidor)objBD).Sexo.Value.ToString().Equals("2"))
                    {
                        if (((Servidor)objBD).Sexo.Value.ToString().Equals("F"))
                            ((Servidor)objBD).Sexo.Value = "2";
                        else
                            ((Servidor)objBD).Sexo.Value = "1";
                    }
                    // An empty birth date becomes today's date thirty years back, written as
                    // dd/MM/yyyy.
                    objCpo = ((Servidor)objBD).Nasc_data;           assocVlrPadr(ref objCpo, DateTime.Now.AddYears(-30).ToString("dd/MM/yyyy"), false);
                    // VincRais was defaulted without ignorZero, so a "0" copied from the row
                    // survives until here and is cleared to empty.
                    if (((Servidor)objBD).VincRais.Value.ToString().Equals("0"))
                        ((Servidor)objBD).VincRais.Value = "";
                    // remove caracteres de controle de campos
                    ((Servidor)objBD).Cpf.Value = Funcao.soNumero(((Servidor)objBD).Cpf.Value.ToString());
                    ((Servidor)objBD).End_cep.Value = Funcao.soNumero(((Servidor)objBD).End_cep.Value.ToString());
                    ((Servidor)objBD).Telefone.Value = Funcao.soNumero(((Servidor)objBD).Telefone.Value.ToString());

                    // acerta os valores das variáveis varchar
                    ajustTxtVarchar(objBD);

                    // caso tenha banco, tem que ter conta
                    if (!((Servidor)objBD).Banco.Value.ToString().Trim().Equals(""))
                    {
                        ((Servidor)objBD).Banco.Value = Funcao.soNumero(((Servidor)objBD).Banco.Value.ToString()).PadLeft(3, '0');
                        // The bank code above was reduced to digits and left-padded to three, so
                        // "1" becomes "001". A server with a bank then gets account type "C" when
                        // none was given, while a server without a bank keeps its account type as
                        // copied.
                        if (((Servidor)objBD).TipConta.Value.ToString().Trim().Equals(""))
                            ((Servidor)objBD).TipConta.Value = "C";
                    }

                    // An RG issuer that is only a slash is cleared.
                    if (((Servidor)objBD).Rg_orgao.Value.ToString().Equals("/"))
                        ((Servidor)objBD).Rg_orgao.Value = "";
                    
                    // tenta inserir
                    objBD.ExecBco.ComMsgErro = ComMsgErro;
                    // With error messages off, UsuarLog is set to 0 on the executor; every insert
                    // in this class repeats this pair of settings before calling inserir.
                    if (!ComMsgErro)
                        objBD.ExecBco.UsuarLog = 0;
                    // The result of inserir is not used here, unlike migraVincuIndiv, which sends
                    // rows whose insert fails to a return table.
                    objBD.inserir();
                }
                objBD = null;
            }
            GC.Collect();

            if (ComProgress)
                utils.finalParada();
        }

        /// <summary>
        /// Migra as dependentes
        /// </summary>
        public void migraDepend()
        {
            // Inserts one dependent per row of TblDepend. A row with a positive CODIG_DEPEN is
            // always inserted. Any other row is inserted only when no dependent with the same
            // accent-free name exists for its server. The server is taken from CPF_SERVI when that
            // column exists and has digits, and from CODIG_SERVI otherwise.
            if (TblDepend == null)
                return;

            if (ComProgress)
                utils.inicParada("AGUARDE, migrando os Dependentes...");

            SYRELINClassBD objBD = null;
            int countCod;
            SYRELINField objCpo;
            string servCpf = "";
            Servidor objServ;
            object cpfServ, codiDepend;
            bool codDepCad = false;
            foreach (System.Data.DataRow reg in TblDepend.Rows)
            {
                if (ComProgress)
                    if (utils.cancParada(TblDepend.Rows.Count, true)) break;
                objBD = new Dependente();

                // verifica se ja existe o codigo dependente
                codDepCad = Funcoes.StrToInt(reg["CODIG_DEPEN"].ToString()) > 0;
                servCpf = "";
                
                // verifica se ja existe o dependente na base
                // existe a situação que se for vazio o CPF, vale a do servidor
                if (!codDepCad)
                {
                    if (Funcoes.columExist(reg, "CPF_SERVI"))
                        servCpf = Funcao.soNumero(reg["CPF_SERVI"].ToString());
                    // getQtDepCad returns a count, and only a count of zero lets the row through.
                    // For example, an empty servCpf with CODIG_SERVI 42 counts server 42's
                    // dependents that have this name.
                    if (servCpf.Equals(""))
                        countCod = ((Dependente)objBD).getQtDepCad(Funcoes.StrToInt(reg["CODIG_SERVI"].ToString()), Funcao.RemoveAcento(reg["NOMES_DEPEN"].ToString()));                        
                    else
                        countCod = ((Dependente)objBD).getQtDepCad(servCpf, Funcao.RemoveAcento(reg["NOMES_DEPEN"].ToString()));
                    // A row with neither a CPF_SERVI nor a CODIG_SERVI gets the count 999999,
                    // which is non-zero, so the row is not inserted.
                    if (servCpf.Equals("") && reg["CODIG_SERVI"].ToString().Equals(""))
                        countCod = 999999;
                } else
                    countCod = 0;

                if (countCod == 0)
                {
                    // The insert starts from a fresh Dependente rather than the object used for
                    // getQtDepCad. The key comes from the row's CODIG_DEPEN when it is positive
                    // and from a sequential otherwise.
                    objBD = new Dependente();

                    // faz a migração dos campos que estão com o mesmo nome
                    assocCpoVlrDR(ref objBD, reg);

                    // verifica se tem codigo
                    if (!(Funcoes.StrToInt(((Dependente)objBD).Chave.Value.ToString()) > 0))
                        ((Dependente)objBD).Chave.Value = infoBD.getSequencial(((Dependente)objBD).Chave);

                    // remove campo nao numerico
                    ((Dependente)objBD).Cpf.Value = Funcao.soNumero(((Dependente)objBD).Cpf.Value.ToString());
                    // verifica os campos que estão com o conteúdo vazio, associando valores padrões
                    objCpo = ((Dependente)objBD).Parent;        assocVlrPadr(ref objCpo, "3", false);
                    // Like Parent above, these defaults pass ignorZero false, so only blank values
                    // are replaced.
                    objCpo = ((Dependente)objBD).Defic;         assocVlrPadr(ref objCpo, "2", false);
                    objCpo = ((Dependente)objBD).Univers;       assocVlrPadr(ref objCpo, "2", false);
                    objCpo = ((Dependente)objBD).EhDepIRRF;     assocVlrPadr(ref objCpo, "1", false);
                    objCpo = ((Dependente)objBD).EhDepSALF;     assocVlrPadr(ref objCpo, "1", false);
                    // A missing birth date becomes the first day of the year seven years before
                    // the current one, written as dd/MM/yyyy.
                    objCpo = ((Dependente)objBD).DatNasc;       assocVlrPadr(ref objCpo, Funcoes.StrToDate("01/01/" + (DateTime.Now.Year - 7).ToString()).ToString("dd/MM/yyyy"), false);
                    // tenta acertar as variáveis varchar
                    ajustTxtVarchar(objBD);

                    objBD.ExecBco.ComMsgErro = ComMsgErro;
                    if (!ComMsgErro)
                        objBD.ExecBco.UsuarLog = 0;

                    // procura a matricula do servidor relacionado
                    if (!servCpf.Equals(""))
                    {
                        // ChavServi is set only when the row's CPF found a server. A row matched
                        // through CODIG_SERVI keeps whatever server key assocCpoVlrDR copied from
                        // the row.
                        objServ = new Servidor();
                        cpfServ = new object();
                        cpfServ = servCpf;
                        objServ = objServ.getServidor(cpfServ);
                        if (!Funcao.chavNula(objServ))
                            ((Dependente)objBD).ChavServi.Value = objServ.Chave.Value;
                        cpfServ = null;
                        objServ = null;
                    }
                    objBD.inserir();
                }
                objBD = null;
            }

            if (ComProgress)
                utils.finalParada();
        }

        /// <summary>
        /// Remap o código do afastamento do SFP
        /// </summary>
        /// <param name="codMovim"></param>
        /// <returns></returns>
        public static int getTpAfastByCodSfp(string codMovim)
        {
            // Maps a leave code from the source system to this system's leave type. A numeric code
            // passes through StrToIntDef unchanged, while the listed letter codes are remapped.
            // Any other text keeps the StrToIntDef default of 0, which migraAfast treats as no
            // valid type. Examples: "15" gives 15, "Q3" gives 50 and "N1" gives 0.
            codMovim = codMovim.Trim();
            int ret = Funcoes.StrToIntDef(codMovim, 0);
            if (codMovim.Equals("X"))
                ret = 1;
            else if (codMovim.Equals("R"))
                ret = 60;
            else if (codMovim.Equals("W"))
                ret = 87;
            else if (codMovim.Equals("Y"))
                ret = 40;
            else if (codMovim.Equals("N2"))
                ret = 83;
            else if (codMovim.Equals("O1") || codMovim.Equals("O2") || codMovim.Equals("O3"))
                ret = 10;
            else if (codMovim.Equals("P1") || codMovim.Equals("P2") || codMovim.Equals("P3"))
                ret = 40;
            else if (codMovim.Equals("Q1") || codMovim.Equals("Q2") || codMovim.Equals("Q3") || codMovim.Equals("Q4") || codMovim.Equals("Q5") || codMovim.Equals("Q6"))
                ret = 50;

            return ret;
        }

        /// <summary>
        /// Migra a tabela de Afastamentos
        /// </summary>
        public void migraAfast()
        {
            // Each row's TIPOS_AFAST is overwritten with the mapped number before anything else,
            // so a row skipped later still carries the mapped value in TblAfast. Rows whose mapped
            // type is not positive are skipped entirely.
            if (TblAfast == null)
                return;

            if (ComProgress)
                utils.inicParada("AGUARDE, migrando os Afastamentos...");

            SYRELINClassBD objClassBD = null;
            // percorre a tabela
            foreach (System.Data.DataRow reg in TblAfast.Rows)
            {
                if (ComProgress)
                    if (utils.cancParada(TblAfast.Rows.Count, true)) break;
                
                // converte o codigo correspondente
                reg["TIPOS_AFAST"] = getTpAfastByCodSfp(reg["TIPOS_AFAST"].ToString()).ToString();

                // se não tem codigo válido não faz nada ...
                if (Funcoes.StrToInt(reg["TIPOS_AFAST"].ToString()) > 0)
                {
                    // verifica se não tem final e no inicio tem uma data valida
                    if ((Funcao.valData(reg["INICI_MATER"].ToString()) &&
                        Funcao.soNumero(reg["FINAL_MATER"].ToString()).Equals("")))
                    {
                        // verifica se é um afastamento de saúde...
                        if (Funcoes.StrToIntDef(reg["TIPOS_AFAST"].ToString(), 0) == 1)
                            reg["FINAL_MATER"] = Funcoes.StrToDate(reg["INICI_MATER"].ToString().ToString()).AddYears(2).ToString("dd/MM/yyyy");
                        else if (Funcoes.StrToIntDef(reg["TIPOS_AFAST"].ToString(), 0) == 50)
                            reg["FINAL_MATER"] = Funcoes.StrToDate(reg["INICI_MATER"].ToString().ToString()).AddDays(120).ToString("dd/MM/yyyy");
                    }
                    // e tem que ter uma datas validas                    
                    if (!reg["CODIG_VINCU"].ToString().Equals("") && !Funcao.soNumero(reg["INICI_MATER"].ToString()).Equals(""))
                        if (!Funcao.soNumero(reg["INICI_MATER"].ToString()).Equals("FINAL_MATER"))
                        {
                            // Reached only when the row has a CODIG_VINCU and a start date with
                            // digits. The end date was filled just above for open leaves with a
                            // valid start: type 1 ends two years after the start, type 50 ends 120
                            // days after it, and other types stay open.
                            objClassBD = new Afastamento();
                            // The Afastamento takes every field from the row. Unlike the other
                            // migrations, no key is set or checked first, so a repeated row is
                            // passed to inserir again.
                            assocCpoVlrDR(ref objClassBD, reg);
                            ajustTxtVarchar(objClassBD);
                            objClassBD.ExecBco.ComMsgErro = ComMsgErro;
                            if (!ComMsgErro)
                                objClassBD.ExecBco.UsuarLog = 0;
                            objClassBD.inserir();
                            
                            objClassBD = null;
                        }
                }
            }

            if (ComProgress)
                utils.finalParada();
        }

        /// <summary>
        /// Tenta associar um código válido
        /// </summary>
        /// <param name="descrCargo"></param>
        /// <returns></returns>
        public string getCargVincNaMarra(string descrCargo)
        {
            // Guesses a cargo link code from words in the description and returns "999" when
            // nothing matches. The tests run in order and the first hit wins. "VICE PREFEITO"
            // matches PREFEITO and then VICE, giving "2", and a text holding both PROFESSOR and
            // VEREADOR gives "4". Matching is case-sensitive, so only uppercase descriptions can
            // match.
            string ret = "999";
            if (descrCargo.Contains("PREFEITO"))
            {
                if (descrCargo.Contains("VICE"))
                    ret = "2";
                else
                    ret = "1";
            }
            else if (descrCargo.Contains("PROFESSOR"))
                ret = "4";
            else if (descrCargo.Contains("VEREADOR"))
                ret = "3";
            else if (descrCargo.Contains("PRESIDENTE DA CAMARA"))
                ret = "5";
            else if (descrCargo.Contains("SECRETARIO DE"))
                ret = "11";
            else if (descrCargo.Contains("SECRETARIA DE"))
                ret = "11";
            else if (descrCargo.Contains("SECRETARIO MUN"))
                ret = "11";
            else if (descrCargo.Contains("SECRETARIA MUN"))
                ret = "11";

            return ret;
        }

        /// <summary>
        /// Migra os cargos
        /// </summary>
        public void migraCargos()
        {
            // Inserts cargos and, for every row that gets past the description check, a salary
            // record. With IgDuplDescr off, a cargo with the same description causes the whole row
            // to be skipped, salary included. Otherwise a cargo whose positive code already exists
            // is not inserted again, but its salary record still is.
            if (TblCargo == null)
                return;

            if (ComProgress)
                utils.inicParada("Migrando os Cargos/Salários");

            SYRELINClassBD objBD;
            CargoSalario objCargSal;
            // moment is read once before the loop, so every default salary start in one run uses
            // the same year.
            DateTime moment = DateTime.Now;
            SYRELINField objCpo;
            bool jaTeCargo;
            foreach (System.Data.DataRow reg in TblCargo.Rows)
            {
                if (ComProgress)
                    if (utils.cancParada(TblCargo.Rows.Count, true)) break;

                objBD = new Cargo();
                jaTeCargo = false;

                // verifica se o nome é igual do cargo
                if (!IgDuplDescr)
                {
                    objBD = ((Cargo)objBD).getCargo(reg["DESCR_CARGO"].ToString());
                    jaTeCargo = !Funcao.chavNula(objBD);
                }

                if (!jaTeCargo)
                {
                    // verifica se aceita o código
                    if (Funcoes.StrToIntDef(reg["CODIG_CARGO"].ToString(), 0) > 0)
                    {
                        objBD = new Cargo();
                        ((Cargo)objBD).Chave.Value = reg["CODIG_CARGO"].ToString();
                        // The result of setVlrObjChave is kept in jaTeCargo and only decides the
                        // cargo insert further down. The object is replaced right after, so
                        // nothing it loaded is reused.
                        jaTeCargo = objBD.setVlrObjChave();                    
                    }

                    objBD = new Cargo();
                    // Empty or "0" codes draw a sequential, with 999999 passed along, and any
                    // other text is kept. The key is written back to the row so the salary record
                    // below points to the right cargo.
                    if (reg["CODIG_CARGO"].ToString().Equals("") || reg["CODIG_CARGO"].ToString().Equals("0"))
                        ((Cargo)objBD).Chave.Value = infoBD.getSequencial(((Cargo)objBD).Chave, new int[]{ 999999});
                    else
                        ((Cargo)objBD).Chave.Value = reg["CODIG_CARGO"].ToString();
                    reg["CODIG_CARGO"] = ((Cargo)objBD).Chave.Value.ToString();

                    assocCpoVlrDR(ref objBD, reg);

                    // verifica os campos que estão com o conteúdo vazio, associando valores padrões
                    objCpo = ((Cargo)objBD).CarVinc;        assocVlrPadr(ref objCpo, "999", true);
                    // CarVinc, on the line above, passes ignorZero true, so both blank and "0"
                    // become "999"; Ativo here only replaces a blank.
                    objCpo = ((Cargo)objBD).Ativo;          assocVlrPadr(ref objCpo, "1", false);

                    ajustTxtVarchar(objBD);
                    objBD.ExecBco.ComMsgErro = ComMsgErro;
                    if (!ComMsgErro)
                        objBD.ExecBco.UsuarLog = 0;

                    // jaTeCargo guards only this insert; the CargoSalario below is inserted either
                    // way.
                    if (!jaTeCargo)
                        objBD.inserir();

                    // pega o objeto de cargos & salarios
                    objCargSal = new CargoSalario();
                    objCargSal.ChavCarg.Value = reg["CODIG_CARGO"].ToString();
                    objCargSal.Valor.Value = reg["VALOR_CARGO"].ToString();
                    // A salary start with no digits becomes the first day of moment's year;
                    // otherwise the row text is stored as given.
                    if (Funcao.soNumero(reg["INICI_SALAR"].ToString()).Equals(""))
                        objCargSal.Inicio.Value = Funcoes.StrToDate("01/01/" + moment.Year.ToString());
                    else
                        objCargSal.Inicio.Value = reg["INICI_SALAR"].ToString();

                    // The salary executor always has error messages off, whatever ComMsgErro
                    // holds.
                    objCargSal.ExecBco.ComMsgErro = false;
                    if (!ComMsgErro)
                        objCargSal.ExecBco.UsuarLog = 0;

                    objCargSal.inserir();

                    // libera a memoria
                    objCargSal = null;
                    objBD = null;
                }
            }

            if (ComProgress)
                utils.finalParada();
        }

        /// <summary>
        /// Migra as tabelas de Situação funcional
        /// </summary>
        public void migraSitFunc()
        {
            // Functional situations are stored through the Setor class, keyed by CODIG_SETOR. A
            // row whose code already loads is skipped. Otherwise an empty or "0" code draws a
            // sequential, and the key is written back to the row.
            if (TblSitFunc == null)
                return;

            if (ComProgress)
                utils.inicParada("Migrando as Situações funcionais");

            SYRELINClassBD objClassBD;
            foreach (System.Data.DataRow reg in TblSitFunc.Rows)
            {
                if (ComProgress)
                    if (utils.cancParada(TblSitFunc.Rows.Count, true)) break;

                objClassBD = new Setor();
                // verifica se o código existe... caso sim ignora ...
                ((Setor)objClassBD).Chave.Value = reg["CODIG_SETOR"].ToString();
                if (!objClassBD.setVlrObjChave())
                {
                    objClassBD = new Setor();
                    if (reg["CODIG_SETOR"].ToString().Equals("") || reg["CODIG_SETOR"].ToString().Equals("0"))
                        ((Setor)objClassBD).Chave.Value = infoBD.getSequencial(((Setor)objClassBD).Chave, new int[] { 999999 });
                    else
                        ((Setor)objClassBD).Chave.Value = reg["CODIG_SETOR"].ToString();
                    reg["CODIG_SETOR"] = ((Setor)objClassBD).Chave.Value.ToString();

                    assocCpoVlrDR(ref objClassBD, reg);
                    ajustTxtVarchar(objClassBD);
                    
                    // When the row gave no SetVinc, it is inferred from substrings of the name;
                    // the first hit wins and an unmatched name gets "999". For example, a name
                    // containing both "EFETI" and "COMISS" gives "2". ajustTxtVarchar has already
                    // run, so these tests see the formatted name.
                    if (((Setor)objClassBD).SetVinc.Value.ToString().Equals(""))
                    {
                        if (((Setor)objClassBD).Nome.Value.ToString().Contains("EFETI"))
                            ((Setor)objClassBD).SetVinc.Value = "2";
                        else if (((Setor)objClassBD).Nome.Value.ToString().Contains("TEMPO"))
                            ((Setor)objClassBD).SetVinc.Value = "3";
                        else if (((Setor)objClassBD).Nome.Value.ToString().Contains("CONTR"))
                            ((Setor)objClassBD).SetVinc.Value = "3";
                        else if (((Setor)objClassBD).Nome.Value.ToString().Contains("COMISS"))
                            ((Setor)objClassBD).SetVinc.Value = "4";
                        else if (((Setor)objClassBD).Nome.Value.ToString().Contains("INATI"))
                            ((Setor)objClassBD).SetVinc.Value = "5";
                        else if (((Setor)objClassBD).Nome.Value.ToString().Contains("PENSI"))
                            ((Setor)objClassBD).SetVinc.Value = "6";
                        else if (((Setor)objClassBD).Nome.Value.ToString().Contains("POLIT"))
                            ((Setor)objClassBD).SetVinc.Value = "7";
                        else if (((Setor)objClassBD).Nome.Value.ToString().Contains("VEREA"))
                            ((Setor)objClassBD).SetVinc.Value = "1";
                        else
                            ((Setor)objClassBD).SetVinc.Value = "999";
                    }

                    objClassBD.ExecBco.ComMsgErro = ComMsgErro;
                    if (!ComMsgErro)
                        objClassBD.ExecBco.UsuarLog = 0;

                    objClassBD.inserir();
                    objClassBD = null;
                }
            }

            if (ComProgress)
                utils.finalParada();
        }

        /// <summary>
        /// Migra as tabelas de Secretaria - Concedem
        /// </summary>
        public void migraSecret()
        {
            // Budget units come from TblUnOrc. A row is skipped when, with IgDuplDescr off, getUO
            // finds the same description, or when a positive CODIG_SECRE already loads. Keys for
            // empty or "0" codes come from frmUnidOrcam.getSeqUO, and unlike cargos the chosen key
            // is not written back to the row.
            if (TblUnOrc == null)
                return;

            if (ComProgress)
                utils.inicParada("Migrando as Secretarias...");

            SYRELINClassBD objBD;
            SYRELINField objCpo;
            bool jaTeSecre = false;
            foreach (System.Data.DataRow reg in TblUnOrc.Rows)
            {
                if (ComProgress)
                    if (utils.cancParada(TblUnOrc.Rows.Count, true)) break;

                objBD = new UnidOrcam();

                jaTeSecre = false;

                // verifica se o nome é igual do cargo
                if (!IgDuplDescr)
                {
                    objBD = ((UnidOrcam)objBD).getUO(reg["DESCR_SECRE"].ToString());
                    jaTeSecre = !Funcao.chavNula(objBD);
                }

                if (!jaTeSecre)
                {
                    // verifica se aceita o código
                    if (Funcoes.StrToIntDef(reg["CODIG_SECRE"].ToString(), 0) > 0)
                    {
                        objBD = new UnidOrcam();
                        ((UnidOrcam)objBD).Chave.Value = reg["CODIG_SECRE"].ToString();
                        jaTeSecre = objBD.setVlrObjChave();
                    }
                    if (!jaTeSecre)
                    {
                        objBD = new UnidOrcam();
                        if (reg["CODIG_SECRE"].ToString().Equals("") ||
                            reg["CODIG_SECRE"].ToString().Equals("0"))
                            ((UnidOrcam)objBD).Chave.Value = frmUnidOrcam.getSeqUO();
                        else
                            ((UnidOrcam)objBD).Chave.Value = reg["CODIG_SECRE"].ToString();

                        assocCpoVlrDR(ref objBD, reg);
                        // verifica os campos que estão com o conteúdo vazio, associando valores padrões
                        objCpo = ((UnidOrcam)objBD).Situac;         assocVlrPadr(ref objCpo, "1", false);
                        // UnidGest and UnidContr pass ignorZero true, so a "0" from the row also
                        // gets the default; Situac, above, only fills a blank.
                        objCpo = ((UnidOrcam)objBD).UnidGest;       assocVlrPadr(ref objCpo, "10101", true);
                        objCpo = ((UnidOrcam)objBD).UnidContr;      assocVlrPadr(ref objCpo, "1", true);

                        ajustTxtVarchar(objBD);
                        objBD.ExecBco.ComMsgErro = ComMsgErro;
                        if (!ComMsgErro)
                            objBD.ExecBco.UsuarLog = 0;
                        objBD.inserir();
                    }
                }
                objBD = null;
            }

            if (ComProgress)
                utils.finalParada();
        }

        /// <summary>
        /// Migra as tabelas de Unidade de controle
        /// </summary>
        public void migraUnContr()
        {
            // A row whose CODIG_CONTR already loads is skipped. Only an empty code draws a
            // sequential; any other text, including "0", is kept as the key. No description check
            // is made, whatever IgDuplDescr holds.
            if (TblUnContr == null)
                return;

            if (ComProgress)
                utils.inicParada("Migrando as Unidades de Controle...");

            SYRELINClassBD objBD;
            foreach (System.Data.DataRow reg in TblUnContr.Rows)
            {
                if (ComProgress)
                    if (utils.cancParada(TblUnContr.Rows.Count, true)) break;

                objBD = new UnidControl();
                // verifica se o código existe... caso sim ignora ...
                ((UnidControl)objBD).Chave.Value = reg["CODIG_CONTR"].ToString();
                if (!objBD.setVlrObjChave())
                {
                    objBD = new UnidControl();
                    if (reg["CODIG_CONTR"].ToString().Equals(""))
                        ((UnidControl)objBD).Chave.Value = infoBD.getSequencial(((UnidControl)objBD).Chave);
                    else
                        ((UnidControl)objBD).Chave.Value = reg["CODIG_CONTR"].ToString();

                    assocCpoVlrDR(ref objBD, reg);
                    ajustTxtVarchar(objBD);
                    objBD.ExecBco.ComMsgErro = ComMsgErro;
                    if (!ComMsgErro)
                        objBD.ExecBco.UsuarLog = 0;
                    objBD.inserir();
                }
                objBD = null;
            }

            if (ComProgress)
                utils.finalParada();
        }

        /// <summary>
        /// Migra as tabelas de Unidade Gestora
        /// </summary>
        public void migraUnGest()
        {
            // Follows the same steps as migraUnContr, keyed by CODIG_UNGES. The CNPJ is reduced to
            // digits after the text formatting, so any punctuation from the source is gone before
            // the insert.
            if (TblUnGest == null)
                return;

            if (ComProgress)
                utils.inicParada("Migrando as Unidades Gestoras...");

            SYRELINClassBD objBD;
            foreach (System.Data.DataRow reg in TblUnGest.Rows)
            {
                if (ComProgress)
                    if (utils.cancParada(TblUnGest.Rows.Count, true)) break;

                objBD = new UnidGestor();
                // verifica se o código existe... caso sim ignora ...
                ((UnidGestor)objBD).Chave.Value = reg["CODIG_UNGES"].ToString();
                if (!objBD.setVlrObjChave())
                {
                    objBD = new UnidGestor();
                    if (reg["CODIG_UNGES"].ToString().Equals(""))
                        ((UnidGestor)objBD).Chave.Value = infoBD.getSequencial(((UnidGestor)objBD).Chave);
                    else
                        ((UnidGestor)objBD).Chave.Value = reg["CODIG_UNGES"].ToString();

                    assocCpoVlrDR(ref objBD, reg);
                    ajustTxtVarchar(objBD);
                    ((UnidGestor)objBD).Cnpj.Value = Funcao.soNumero(((UnidGestor)objBD).Cnpj.Value.ToString());

                    objBD.ExecBco.ComMsgErro = ComMsgErro;
                    if (!ComMsgErro)
                        objBD.ExecBco.UsuarLog = 0;
                    objBD.inserir();
                }
                objBD = null;
            }

            if (ComProgress)
                utils.finalParada();
        }

        /// <summary>
        /// Migra as tabelas de Seção
        /// </summary>
        public void migraSecao()
        {
            // Follows migraSecret for sections: an optional description check with getsecao, an
            // existence check for positive codes, and frmSecao.getSeqSecao for empty or "0" codes.
            if (TblSecao == null)
                return;

            if (ComProgress)
                utils.inicParada("Migrando os Setores/Departamentos...");

            SYRELINClassBD objBD;
            SYRELINField objCpo;
            bool jaTeSecao;
            foreach (System.Data.DataRow reg in TblSecao.Rows)
            {
                if (ComProgress)
                    if (utils.cancParada(TblSecao.Rows.Count, true)) break;

                objBD = new Secao();
                jaTeSecao = false;
                // verifica se o nome é igual do cargo
                if (!IgDuplDescr)
                {
                    objBD = ((Secao)objBD).getsecao(reg["DESCR_SECAO"].ToString());
                    jaTeSecao = !Funcao.chavNula(objBD);
                }

                if (!jaTeSecao)
                {
                    // verifica se aceita o código
                    if (Funcoes.StrToIntDef(reg["CODIG_SECAO"].ToString(), 0) > 0)
                    {
                        objBD = new Secao();
                        ((Secao)objBD).Chave.Value = reg["CODIG_SECAO"].ToString();
                        jaTeSecao = objBD.setVlrObjChave();
                    }
                    if (!jaTeSecao)
                    {
                        objBD = new Secao();
                        if (reg["CODIG_SECAO"].ToString().Equals("") ||
                            reg["CODIG_SECAO"].ToString().Equals("0"))
                            ((Secao)objBD).Chave.Value = frmSecao.getSeqSecao();
                        else
                            ((Secao)objBD).Chave.Value = reg["CODIG_SECAO"].ToString();

                        assocCpoVlrDR(ref objBD, reg);
                        objCpo = ((Secao)objBD).Situac;         assocVlrPadr(ref objCpo, "1", false);
                        
                        ajustTxtVarchar(objBD);
                        objBD.ExecBco.ComMsgErro = ComMsgErro;
                        if (!ComMsgErro)
                            objBD.ExecBco.UsuarLog = 0;
                        objBD.inserir();
                    }
                }
                objBD = null;
            }

            if (ComProgress)
                utils.finalParada();
        }

        /// <summary>
        /// Appends a text copy of reg to tblRet. On first use it creates tblRet with string columns
        /// named like those of reg's own table. Later calls copy values by position, so every row
        /// sent to the same tblRet must come from a table with the same column layout.
        /// </summary>
        private void addRetorno(ref System.Data.DataTable tblRet, System.Data.DataRow reg)
        {
            // cria a tabela de retorno
            if (tblRet == null)
            {
                tblRet = new System.Data.DataTable();
                for (int i = 0; i < reg.Table.Columns.Count; i++)
                    tblRet.Columns.Add(reg.Table.Columns[i].ColumnName);
            }
            // adiciona o registro
            System.Data.DataRow newReg;
            newReg = tblRet.NewRow();
            for (int i = 0; i < reg.Table.Columns.Count; i++)
                newReg[i] = reg[i].ToString();
            tblRet.Rows.Add(newReg);
            newReg = null;
        }

        /// <summary>
        /// Migra o serviço vinculo individualmente
        /// </summary>
        /// <param name="reg">Registro a ser migrado</param>
        public void migraVincuIndiv(System.Data.DataRow reg)
        {
            // Migrates one vinculo row; migraVincu calls it once per row. ComMsgErro sets the
            // duplicate rule. When it is set, a matricula that already loads is refused and the
            // row goes to TblRetSVRept. When it is not set, no check is made, and only a failed
            // insert sends the row there.
            SYRELINClassBD objBD = new ServiVincul();
            ((ServiVincul)objBD).CodVincul.Value = reg["CODIG_VINCU"].ToString();
            // A server search happens only when the row has all three of NOMES_SERVI, CPF_SERVI
            // and PASEP_SERVI, or has CHAVE_ANTER_S; otherwise ChavServi keeps what assocCpoVlrDR
            // copied.
            bool servExist = (Funcoes.columExist(reg, "NOMES_SERVI") &&
                    Funcoes.columExist(reg, "CPF_SERVI") && Funcoes.columExist(reg, "PASEP_SERVI")) ||
                    Funcoes.columExist(reg, "CHAVE_ANTER_S");
                bool jaTeMatri = true ;
                if (ComMsgErro)  // assim não permite eventos com matricula em vários
                    jaTeMatri = !objBD.setVlrObjChave();
                if (jaTeMatri)
                {
                    Servidor servWork = null;
                    objBD = new ServiVincul();
                    // An empty or "0" matricula draws one from frmServiVincul.getMatrSeq;
                    // otherwise the row's code is used.
                    if (reg["CODIG_VINCU"].ToString().Equals("") || reg["CODIG_VINCU"].ToString().Equals("0"))
                        ((ServiVincul)objBD).CodVincul.Value = frmServiVincul.getMatrSeq("", null);
                    else
                        ((ServiVincul)objBD).CodVincul.Value = reg["CODIG_VINCU"].ToString();
                    assocCpoVlrDR(ref objBD, reg);
                    // verifica o servidor
                    if (servExist)
                    {
                        // With CHAVE_ANTER_S present, the other three columns are optional and
                        // each missing one is passed as empty. An empty CPF skips the CPF step of
                        // getServNaMarr and lets the name step run when a name is present.
                        if (Funcoes.columExist(reg, "CHAVE_ANTER_S"))
                        {
                            servWork = getServNaMarr(Funcoes.columExist(reg, "CPF_SERVI") ? reg["CPF_SERVI"].ToString() : "", reg["CODIG_SERVI"].ToString(),
                                Funcoes.columExist(reg, "PASEP_SERVI") ? reg["PASEP_SERVI"].ToString() : "",
                                Funcoes.columExist(reg, "NOMES_SERVI") ? reg["NOMES_SERVI"].ToString() : "", reg["CHAVE_ANTER_S"].ToString());
                        } else
                            servWork = getServNaMarr(reg["CPF_SERVI"].ToString(), reg["CODIG_SERVI"].ToString(),
                                reg["PASEP_SERVI"].ToString(), reg["NOMES_SERVI"].ToString(), "");
                    }
                    // Only null is tested here, so a server object returned without a match still
                    // has its key copied, whatever that key holds.
                    if (servWork != null)
                        ((ServiVincul)objBD).ChavServi.Value = servWork.Chave.Value.ToString();

                    // verifica os campos que estão com o conteúdo vazio, associando valores padrões
                    SYRELINField objCpo;               
                    // Admissao defaults first, to one year before today, and Posse, DtTrien and
                    // PerAquis then default to that admission value. This order must stay: moving
                    // Posse above Admissao would let it take an empty admission text.
                    objCpo = ((ServiVincul)objBD).Admissao;         assocVlrPadr(ref objCpo, DateTime.Now.AddYears(-1).ToString("dd/MM/yyyy"), false);
                    objCpo = ((ServiVincul)objBD).Posse;            assocVlrPadr(ref objCpo, ((ServiVincul)objBD).Admissao.Value.ToString(), false);
                    objCpo = ((ServiVincul)objBD).DtTrien;          assocVlrPadr(ref objCpo, ((ServiVincul)objBD).Admissao.Value.ToString(), false);
                    objCpo = ((ServiVincul)objBD).PerAquis;         assocVlrPadr(ref objCpo, ((ServiVincul)objBD).Admissao.Value.ToString(), false);
                    objCpo = ((ServiVincul)objBD).TrienAut;         assocVlrPadr(ref objCpo, "2", false);
                    objCpo = ((ServiVincul)objBD).SalFamAut;        assocVlrPadr(ref objCpo, "1", false);
                    objCpo = ((ServiVincul)objBD).QuinqAut;         assocVlrPadr(ref objCpo, "2", false);
                    // Funcao defaults to the Cargo value, so a vinculo without a function uses its
                    // cargo code.
                    objCpo = ((ServiVincul)objBD).Funcao;           assocVlrPadr(ref objCpo, ((ServiVincul)objBD).Cargo.Value.ToString(), false);
                    objCpo = ((ServiVincul)objBD).Horista;          assocVlrPadr(ref objCpo, "2", false);
                    objCpo = ((ServiVincul)objBD).Situacao;         assocVlrPadr(ref objCpo, "1", false);
                    // verifica a situcao
                    if (!reg["DTDEM_SERVI"].ToString().Equals(""))
                        ((ServiVincul)objBD).Situacao.Value = "2";
                    // A non-empty DTDEM_SERVI, just above, forces situation "2" even over a value
                    // copied from the row. Here SECAO_SERVI is read straight from the row, so the
                    // column must exist, and an empty or zero value sets Secao to "1".
                    if (Funcoes.StrToIntDef(reg["SECAO_SERVI"].ToString(), 0) == 0)
                        ((ServiVincul)objBD).Secao.Value = "1";

                    objCpo = ((ServiVincul)objBD).TipPrevid;            assocVlrPadr(ref objCpo, "1", false);
                    objCpo = ((ServiVincul)objBD).PerAquisMan;          assocVlrPadr(ref objCpo, "2", false);
                    objCpo = ((ServiVincul)objBD).EhVincPrinc;          assocVlrPadr(ref objCpo, "1", false);
                    // HoraMes defaults to 180 only when blank; a "0" copied from the row is kept,
                    // since ignorZero is false.
                    objCpo = ((ServiVincul)objBD).HoraMes;              assocVlrPadr(ref objCpo, "180", false);
                    objCpo = ((ServiVincul)objBD).ProfCD;               assocVlrPadr(ref objCpo, "2", false);
                    objCpo = ((ServiVincul)objBD).Secao;                assocVlrPadr(ref objCpo, "1", false);
                    objCpo = ((ServiVincul)objBD).Setor;                assocVlrPadr(ref objCpo, "3", false);
                    // ajusta os campos do tipo varchar
                    ajustTxtVarchar(objBD);
                    objBD.ExecBco.ComMsgErro = ComMsgErro;
                    if (!ComMsgErro)
                        objBD.ExecBco.UsuarLog = 0;

                    // The matricula actually used is written into the row before the insert, so a
                    // row copied to TblRetSVRept after a failed insert shows it, including a
                    // freshly drawn one.
                    reg["CODIG_VINCU"] = ((ServiVincul)objBD).CodVincul.Value.ToString();
                    // faz um teste em caso de nao conseguir inserir...
                    if (!objBD.inserir())
                        addRetorno(ref TblRetSVRept, reg);
                    else
                        if (Funcoes.columExist(reg, "MATRI_ESOCI") && !reg["MATRI_ESOCI"].ToString().Equals(""))
                        {
                            // faz o relacionamento entre a matricula o eSocial
                            ServiVinculExtra objESoc = new ServiVinculExtra();
                            // The eSocial link is created only after the vinculo insert succeeds
                            // and only when the row has a non-empty MATRI_ESOCI. Its own insert
                            // result is not checked.
                            objESoc.CodVincul.Value = ((ServiVincul)objBD).CodVincul.Value.ToString();
                            objESoc.CodVinculESoc.Value = reg["MATRI_ESOCI"].ToString();
                            ajustTxtVarchar(objESoc);
                            objESoc.ExecBco.ComMsgErro = ComMsgErro;
                            if (!ComMsgErro)
                                objESoc.ExecBco.UsuarLog = 0;
                            objESoc.inserir();
                            objESoc = null;
                        }
                } else
                    addRetorno(ref TblRetSVRept, reg);
                
                objBD = null;
        }

        /// <summary>
        /// Migra a tabela de Vinculos dos servidores
        /// </summary>
        public void migraVincu()
        {
            if (TblServVinc == null)
                return;

            if (ComProgress)
                utils.inicParada("AGUARDE, migrando os Vínculos...");

            // Any exception stops the remaining rows and is passed on to the caller, as in the other migrations.
            try
            {
                // percorre a tabela
                foreach (System.Data.DataRow reg in TblServVinc.Rows)
                {
                    if (ComProgress)
                        if (utils.cancParada(TblServVinc.Rows.Count, true)) break;
                    // Each row goes through migraVincuIndiv with this object's flags. Refused rows
                    // collect in TblRetSVRept instead of stopping the loop.
                    migraVincuIndiv(reg);
                }
            }
            catch
            {
                throw;
            }

            GC.Collect();
            if (ComProgress)
                utils.finalParada();
        }

        /// <summary>
        /// Migra a tabela de Vinculos dos servidores
        /// </summary>
        public void migraVincuEx()
        {
            if (TblServVincEx == null)
                return;

            if (ComProgress)
                utils.inicParada("AGUARDE, migrando os Vínculos Extras...");

            try
            {
                // Rows are copied whole into ServiVinculExtra by Funcao.setValueClassBD, with no
                // existence check. Any exception ends the loop and is dropped by the empty catch
                // below, so the rows after it are not migrated; the progress bar is still closed
                // afterwards.
                SYRELINClassBD objClass = null;
                // percorre a tabela
                foreach (System.Data.DataRow reg in TblServVincEx.Rows)
                {
                    if (ComProgress)
                        if (utils.cancParada(TblServVincEx.Rows.Count, true)) break;

                    objClass = new ServiVinculExtra();
                    Funcao.setValueClassBD(ref objClass, reg);

                    ajustTxtVarchar(objClass);
                    objClass.ExecBco.ComMsgErro = ComMsgErro;
                    if (!ComMsgErro)
                        objClass.ExecBco.UsuarLog = 0;
                    objClass.inserir();
                    objClass = null;
                }
            }
            catch
            {
                // deve ter ocorrido uma segunda tentativa de import - pois foi pedido para gerar relatorio de bads.
            }

            GC.Collect();
            if (ComProgress)
                utils.finalParada();
        }

        /// <summary>
        /// Migra a tabela de eventos Fixos
        /// </summary>
        public void migraEvFixos()
        {
            if (TblEvFixos == null)
                return;

            if (ComProgress)
                utils.inicParada("AGUARDE, migrando os Eventos fixos...");

            try
            {
                // Same flow as migraVincuEx, for EventFixo rows, including the catch that ends the
                // loop without a message on the first exception.
                SYRELINClassBD objClass = null;
                // percorre a tabela
                foreach (System.Data.DataRow reg in TblEvFixos.Rows)
                {
                    if (ComProgress)
                        if (utils.cancParada(TblEvFixos.Rows.Count, true)) break;

                    objClass = new EventFixo();
                    Funcao.setValueClassBD(ref objClass, reg);

                    ajustTxtVarchar(objClass);
                    objClass.ExecBco.ComMsgErro = ComMsgErro;
                    if (!ComMsgErro)
                        objClass.ExecBco.UsuarLog = 0;
                    objClass.inserir();
                    objClass = null;
                }
            }
            catch
            {
                // deve ter ocorrido uma segunda tentativa de import - pois foi pedido para gerar relatorio de bads.
            }

            GC.Collect();
            if (ComProgress)
                utils.finalParada();
        }

        /// <summary>
        /// Rotina para forçar o ajuste da base de calculo com a configuração padrão do evento.
        /// </summary>
        /// <param name="tpEvto"></param>
        /// <param name="vlrPadrao"></param>
        private static void forcBasCalc(ref SYRELINClassBD tpEvto, string vlrPadrao)
        {
            ((TipoEvento)tpEvto).AplicINSS.Value = vlrPadrao;
            ((TipoEvento)tpEvto).AplicIPM.Value = vlrPadrao;
            ((TipoEvento)tpEvto).AplicIRRF.Value = vlrPadrao;
            ((TipoEvento)tpEvto).AplicDecim.Value = vlrPadrao;
            ((TipoEvento)tpEvto).AplicFeria.Value = vlrPadrao;
        }

        /// <summary>
        /// Ajusta o tipo de evento
        /// </summary>
        /// <param name="tpEvto"></param>
        public static void ajustTpEvt(ref SYRELINClassBD tpEvto)
        {
            // verifica a exibição do evento - nat_renda
            SYRELINField objCpo = ((TipoEvento)tpEvto).ExbRefer; assocVlrPadr(ref objCpo, "1", false);
            // verifica se tem vinculo preenchido
            objCpo = ((TipoEvento)tpEvto).EvtVinc; assocVlrPadr(ref objCpo, "999", true);

            // EvtVinc, above, passes ignorZero true, so a blank or "0" link becomes "999"; the
            // tests below treat 0 and 999 as no link yet and may replace it based on the name.
            // Each forcBasCalc call sets the five application flags, INSS, IPM, IRRF, décimo and
            // férias, to a single value.
            objCpo = ((TipoEvento)tpEvto).EhDeducao; assocVlrPadr(ref objCpo, "2", false);
            
            // faz o ajuste para descontos
            if (((TipoEvento)tpEvto).Tipo.Value.ToString().Equals("D"))
            {
                // For discounts, any name without FALTA or ABATE TETO gets every flag "1". Names
                // with either get "2", and FALTA also sets link "30" over any value from the row.
                // Names are uppercased before each test.
                if (!((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Contains("FALTA") && 
                    !((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Contains("ABATE TETO"))
                    forcBasCalc(ref tpEvto, "1");
                else {
                    forcBasCalc(ref tpEvto, "2");
                    if (((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Contains("FALTA"))
                        ((TipoEvento)tpEvto).EvtVinc.Value = "30";
                }

                // verifica se nao tem vinculo verifica
                if (Funcoes.StrToInt(((TipoEvento)tpEvto).EvtVinc.Value.ToString()) == 0 ||
                    Funcoes.StrToInt(((TipoEvento)tpEvto).EvtVinc.Value.ToString()) == 999)
                {
                            // These are exact whole-name matches. For example "I.N.S.S." gets link
                            // "8" and "P ALIMENTICIA" gets "6", while "DESCONTO INSS" keeps its
                            // current link.
                            if (((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Equals("PENSAO ALIMENTICIA") ||
                            ((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Equals("P. ALIMENTICIA") ||
                            ((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Equals("P ALIMENTICIA"))
                            ((TipoEvento)tpEvto).EvtVinc.Value = "6";
                        else
                            if (((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Equals("INSS") ||
                                ((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Equals("I N S S") || 
                                ((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Equals("I.N.S.S.") ||
                                ((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Equals("PREVIDENCIA - INSS"))
                                ((TipoEvento)tpEvto).EvtVinc.Value = "8";
                            else
                                if (((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Equals("IRRF") || 
                                    ((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Equals("I R R F") ||
                                    ((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Equals("I.R.R.F."))
                                    ((TipoEvento)tpEvto).EvtVinc.Value = "10";
                }
            } else {
                // complementa com os codigos sugeridos de vinculo
                if (Funcoes.StrToInt(((TipoEvento)tpEvto).EvtVinc.Value.ToString()) == 0 ||
                    Funcoes.StrToInt(((TipoEvento)tpEvto).EvtVinc.Value.ToString()) == 999)
                {
                        // Credits are tested in order and the first hit wins, so specific patterns
                        // sit before general ones. A name with 13, SALARIO and ADIAN gets "16"
                        // with flags "2" before the plain 13 SALARIO rule, which gives "11" with
                        // flags "1", can see it. Likewise "1/3 FERIAS PROP" gets "31" before "18",
                        // and MATERNIDADE with MUN gets "62" before "20".
                        if (((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Equals("SALARIO FAMILIA"))
                        {
                            ((TipoEvento)tpEvto).EvtVinc.Value = "7";
                            forcBasCalc(ref tpEvto, "2");
                        }
                        else
                            if (((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Contains("13") &&
                                ((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Contains("SALARIO") &&
                                (((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Contains("ADIAN") || ((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Contains("ANTEC")))
                            {
                                forcBasCalc(ref tpEvto, "2");
                                ((TipoEvento)tpEvto).EvtVinc.Value = "16";
                            }
                            else
                                if (((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Contains("13") &&
                                    ((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Contains("SALARIO"))
                                {
                                    ((TipoEvento)tpEvto).EvtVinc.Value = "11";
                                    forcBasCalc(ref tpEvto, "1");
                                }
                                else
                                    if (((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Contains("1/3") &&
                                    ((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Contains("FER") &&
                                        ((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Contains("PROP"))
                                        ((TipoEvento)tpEvto).EvtVinc.Value = "31";
                                    else
                                        if (((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Contains("1/3") &&
                                    ((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Contains("FER"))
                                            ((TipoEvento)tpEvto).EvtVinc.Value = "18";
                                        else
                                            if (((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Contains("MATERNIDADE") &&
                                        ((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Contains("MUN"))
                                                ((TipoEvento)tpEvto).EvtVinc.Value = "62";
                                            else
                                                if (((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().Contains("MATERNIDADE"))
                                                    ((TipoEvento)tpEvto).EvtVinc.Value = "20";
                                                else
                                                    if (((TipoEvento)tpEvto).Nome.Value.ToString().StartsWith("VENCIMENTO") ||
                                                        ((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().StartsWith("PROVENTO") ||
                                                        ((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().StartsWith("SALARIO"))
                                                    {
                                                        ((TipoEvento)tpEvto).EvtVinc.Value = "1";
                                                        // Example: "SALARIO BASE" contains neither 13 nor
                                                        // 1/3, so it reaches this branch through
                                                        // StartsWith("SALARIO") and gets link "1" with every
                                                        // flag "1". The VENCIMENTO test reads the name as
                                                        // stored, without ToUpper.
                                                        forcBasCalc(ref tpEvto, "1");
                                                    } else
                                                        if ((((TipoEvento)tpEvto).Nome.Value.ToString().ToUpper().StartsWith("SUBSIDIO")))
                                                        {
                                                            forcBasCalc(ref tpEvto, "1");
                                                            ((TipoEvento)tpEvto).EvtVinc.Value = "2";
                                                        }
                }

            }

            // Text formatting runs last, so every name test above sees the name as copied from the
            // row.
            ajustTxtVarchar(tpEvto);
        }

        /// <summary>
        /// Migra a tabela de tipos de evento
        /// </summary>
        public void migrTipEvto()
        {
            // Each row's description is accent-stripped and uppercased in place before use, so the
            // duplicate check, the copied field and any later reader of TblTpEvto all see that
            // form.
            if (TblTpEvto == null)
                return;

            if (ComProgress)
                utils.inicParada("Migrando os Tipos de Eventos...");

            SYRELINClassBD objBD;
            bool jaTeEvent = false;
            foreach (System.Data.DataRow reg in TblTpEvto.Rows)
            {
                if (ComProgress)
                    if (utils.cancParada(TblTpEvto.Rows.Count, true)) break;

                reg["DESCR_TIPEV"] = Funcoes.RemoveAcento(reg["DESCR_TIPEV"].ToString()).ToUpper();
                objBD = new TipoEvento();
                jaTeEvent = false; 
                // verifica se o nome é igual do cargo
                if (!IgDuplDescr)
                    jaTeEvent = TipoEvento.getEvByDescr_Tp(frmMigraFolli.getTxtFmt(reg["DESCR_TIPEV"].ToString()), reg["TIPO_TIPEV"].ToString().ToUpper()) > 0;
                if (!jaTeEvent)
                {
                    // A row without a positive code gets one written into the row. By default it
                    // comes from the key's own sequence. When the extra setting SEPCREDDEB is not
                    // "2", type "V" events draw from EVENTOCRED and all others from EVENTODEB.
                    // getCfgExtra is given "2" as its default, so an absent setting keeps the
                    // single sequence.
                    if (Funcoes.StrToIntDef(reg["CODIG_TIPEV"].ToString(), 0) == 0)
                    {
                        if (utils.getCfgExtra("SEPCREDDEB", -1, "2").Equals("2"))
                            reg["CODIG_TIPEV"] = infoBD.getSequencial(((TipoEvento)objBD).Chave);
                        else
                        {
                            if (reg["TIPO_TIPEV"].Equals("V"))
                                reg["CODIG_TIPEV"] = infoBD.getSequencial("EVENTOCRED");
                            else
                                reg["CODIG_TIPEV"] = infoBD.getSequencial("EVENTODEB");
                        }                        
                    }
                    ((TipoEvento)objBD).Chave.Value = reg["CODIG_TIPEV"].ToString();
                    // An event whose code already loads is skipped. Otherwise a fresh TipoEvento
                    // is filled from the row, which now holds the code, adjusted by ajustTpEvt and
                    // inserted.
                    jaTeEvent = objBD.setVlrObjChave();

                    if (!jaTeEvent)
                    {
                        objBD = new TipoEvento();
                        assocCpoVlrDR(ref objBD, reg);
                        ajustTpEvt(ref objBD);
                        
                        objBD.ExecBco.ComMsgErro = ComMsgErro;
                        if (!ComMsgErro)
                            objBD.ExecBco.UsuarLog = 0;
                        objBD.inserir();
                    }
                }
                objBD = null;
            }

            if (ComProgress)
                utils.finalParada();
        }

        /// <summary>
        /// Rotina para fazer a migração do cadastro
        /// </summary>
        public void migrCadastro(bool mantCPFUnico)
        {
            // Runs every registry migration in a fixed order; each one does nothing when its table
            // is null. Servers come before vinculos because migraVincuIndiv finds servers through
            // getServNaMarr. Dependents come after servers because they are matched by server CPF
            // or code. Cargos, sections and units come before the vinculos whose fields hold their
            // codes.
            migrTipEvto();
            migraServidor(mantCPFUnico);
            migraUnContr();
            migraUnGest();
            migraSecret();
            migraSecao();
            migraSitFunc();
            migraCargos();
            migraVincu();
            migraVincuEx();
            migraEvFixos();
            migraDepend();
            migraAfast();
        }

        /// <summary>
        /// Turns each TblFinanc row, one payroll event of one matricula, into database records.
        /// With objCnxResumao null, it finds or creates the folha by title, finds or creates the
        /// matricula's RESUMO_FOLHA in that folha, and inserts one item. Otherwise it writes a
        /// RESUMAO row through the separate connection. Rows whose matricula cannot be resolved go
        /// to TblRFNaoGrav.
        /// </summary>
        private void migrFinancAux(Componentes.SYRELIN.Bases.Conexao objCnxResumao, IDbConnection ConnResumao)
        {
            if (TblFinanc == null)
                return;

            // MsgAguarde, when set, replaces both default progress texts.
            if (ComProgress)
                if (!MsgAguarde.Equals(""))
                    utils.inicParada(MsgAguarde);
                else
                    if (objCnxResumao == null)
                        utils.inicParada("Aguarde, migrando o financeiro...");
                    else
                        utils.inicParada("Atenção, salvando em RESUMAO.GDB...");
            
            string mesPag;
            SYRELINClassBD objResumao = null;
            ExecBanco objExe = null;
            int seqResumao = 0;
            bool jaTinhaResumao = false;
            System.Data.DataSet dtsAux = null;
            bool cpfNaoExist = false;

            Folha folhaTrab;            
            ResumoFolha objResFol;
            ItemFolha objItemFol;
            // In database mode, dtsAux caches every folha's code and title. New folhas are added
            // to it after insert, so later rows with the same title find them without another
            // query.
            if (objCnxResumao == null)
                dtsAux = infoBD.ObjConexao.getDataSet("select F.CODIG_FOLHA, F.TITUL_FOLHA from FOLHA F", ref infoBD.Conn);
            else
            {
                objResumao = getClassResumao();
                objExe = new ExecBanco(objCnxResumao, ref ConnResumao);
                objExe.ComMsgErro = ComMsgErro;

                // In RESUMAO mode, numbering continues from the current max(SEQUE_RESUM). An empty
                // table yields an empty value that StrToIntDef turns into 0, so the first
                // matricula gets 1.
                System.Data.DataSet dts = objCnxResumao.getDataSet("select max(SEQUE_RESUM) from RESUMAO", ref ConnResumao);
                if (dts.Tables[0].Rows.Count > 0)
                    seqResumao = Funcoes.StrToIntDef(dts.Tables[0].Rows[0][0].ToString(), 0);
                dts.Dispose();
            }

            System.Data.DataSet dtsAuxFol = null;
            // Sorting by MES_FOLHA and calling ToTable points TblFinanc at a sorted copy. The
            // caller's original table is no longer what this field holds, and every row edit below
            // lands in the copy.
            TblFinanc.DefaultView.Sort = "MES_FOLHA";
            TblFinanc = TblFinanc.DefaultView.ToTable();

            // folAnt is the folha whose RESUMO_FOLHA rows are loaded in dtsAuxFol. lstMtrAgrup
            // lists the matriculas already seen in RESUMAO mode as |A|B|; the bars on both sides
            // keep matricula 12 from matching inside 123.
            int folAnt = -1;
            string lstMtrAgrup = "|";
            // percorre a tabela
            foreach (System.Data.DataRow reg in TblFinanc.Rows)
            {
                cpfNaoExist = false;
                // The return value of cancParada is not used here, so this loop never breaks on
                // it.
                if (ComProgress)
                    utils.cancParada(TblFinanc.Rows.Count, false);

                bool jaTinha;
                jaTinha = false;
                // A row with no CODIG_VINCU is resolved through CPF_SERVI when that column exists.
                // The server's Matricula becomes the row's CODIG_VINCU, and an unknown CPF marks
                // the row for TblRFNaoGrav. Without the column the row goes on with an empty
                // matricula.
                if (reg["CODIG_VINCU"].ToString().Equals(""))
                    if (Funcoes.columExist(reg, "CPF_SERVI"))
                    {
                        object cpfServ = reg["CPF_SERVI"].ToString();
                        Servidor objServ = new Servidor();
                        objServ = objServ.getServidor(cpfServ);
                        if (!Funcao.chavNula(objServ))
                            reg["CODIG_VINCU"] = objServ.Matricula.Value.ToString();
                        else
                            cpfNaoExist = true;
                        objServ = null;
                        cpfServ = null;
                    }

                // MES_FOLHA is read as MMYYYY: a slash is inserted after two characters, and month
                // 13 is turned into 12, so "13YYYY" becomes "12/YYYY". A value shorter than two
                // characters makes Insert throw.
                mesPag = reg["MES_FOLHA"].ToString().Insert(2, "/");
                // troca o 13 por 12
                if (mesPag.Substring(0, 2).Equals("13"))
                    mesPag = "12" + mesPag.Substring(2);
                // The vinculo is loaded when any of function, section, company or sector is empty,
                // or when TPPRE_RESUM is empty, and its values fill only the empty cells. If the
                // matricula does not load, the row is refused just like an unknown CPF.
                if (!(!reg["FUNCA_SERVI"].ToString().Equals("") && !reg["SECAO_SERVI"].ToString().Equals("") &&
                    !reg["EMPRE_SERVI"].ToString().Equals("") && !reg["SETOR_SERVI"].ToString().Equals("")) ||
                    reg["TPPRE_RESUM"].ToString().Equals(""))
                {
                    // verifica se tem que preencher os campos de empresa
                    ServiVincul objSv = new ServiVincul();
                    objSv.CodVincul.Value = reg["CODIG_VINCU"].ToString();
                    if (!objSv.setVlrObjChave())
                        cpfNaoExist = true;
                    else {
                        // verifica se tem que preencher os campos de empresa
                        if (reg["FUNCA_SERVI"].ToString().Equals(""))
                            reg["FUNCA_SERVI"] = objSv.Funcao.Value.ToString();
                        if (reg["SECAO_SERVI"].ToString().Equals(""))
                            reg["SECAO_SERVI"] = objSv.Secao.Value.ToString();
                        if (reg["EMPRE_SERVI"].ToString().Equals(""))
                            reg["EMPRE_SERVI"] = objSv.Secretaria.Value.ToString();
                        if (reg["SETOR_SERVI"].ToString().Equals(""))
                            reg["SETOR_SERVI"] = objSv.Setor.Value.ToString();
                        if (reg["TPPRE_RESUM"].ToString().Equals(""))
                            reg["TPPRE_RESUM"] = objSv.TipPrevid.Value.ToString();
                        objSv = null;
                    }
                }

                if (!cpfNaoExist)
                {
                    // verifica algumas flags
                    if (Funcoes.StrToInt(reg["SECAO_SERVI"].ToString()) == 0)
                        reg["SECAO_SERVI"] = "1";
                    // A section of 0, on the line above, becomes "1", and a sector of 0 becomes
                    // "3", the same defaults migraVincuIndiv gives a new vinculo.
                    if (Funcoes.StrToInt(reg["SETOR_SERVI"].ToString()) == 0)
                        reg["SETOR_SERVI"] = "3";

                    // adiciona as matriculas para somar, caso o evento se repita
                    if (objCnxResumao != null)
                    {
                        // Example in RESUMAO mode, starting from a maximum of 10: rows for
                        // matriculas A, A, B get 11, 11, 12. A later row for A takes the current
                        // value, 12, because A is already listed. Only rows grouped by matricula
                        // get one number per matricula.
                        if (lstMtrAgrup.IndexOf("|" + reg["CODIG_VINCU"].ToString() + "|") < 0)
                        {
                            lstMtrAgrup += reg["CODIG_VINCU"].ToString() + "|";
                            // incrementa o seq
                            seqResumao++;
                        }

                        // gera o registro de resumao
                        reg["SEQUE_RESUM"] = seqResumao.ToString();
                        // objResumao is the single object from getClassResumao, reused for every
                        // row. setValueClassBD refreshes it from the row before each insert
                        // statement is built and run on the RESUMAO connection.
                        Funcao.setValueClassBD(ref objResumao, reg);
                        objExe.alterBD(objResumao.montSQLInsercObj(objResumao, ref jaTinhaResumao));
                    } else {
                        // verifica se tem o Movimento do resumo
                        System.Data.DataRow objRF = utils.getLinhaTBL(dtsAux.Tables[0], "TITUL_FOLHA", reg["TITUL_FOLHA"].ToString());
                        // The folha is resolved in three steps. A title found in the dtsAux cache
                        // gives objRF and its code. Otherwise getFolha is asked by title. Only
                        // when both fail is a new folha created. A folha found by getFolha is not
                        // added to the cache, so later rows with that title ask again.
                        folhaTrab = new Folha();
                        if (objRF == null)
                            folhaTrab = folhaTrab.getFolha(reg["TITUL_FOLHA"].ToString());
                        if (objRF == null && Funcao.chavNula(folhaTrab))
                        {
                            // cria o objeto de resumo
                            folhaTrab.Chave.Value = infoBD.getSequencial(folhaTrab.Chave);
                            folhaTrab.FolVinc.Value = folhaTrab.Chave.Value;
                            folhaTrab.Tipo.Value = reg["TIPO_FOLHA"].ToString();
                            // A new folha is dated the 10th of the payment month, and its
                            // competences are the digits of mesPag, so "12/YYYY" gives "12YYYY".
                            // Its status is "2", type, complement and title come from the row, and
                            // subtype "1" is used when the row has no SUBTP_FOLHA column.
                            folhaTrab.Data.Value = "10/" + mesPag;
                            folhaTrab.Compet.Value = Funcao.soNumero(mesPag);
                            folhaTrab.CompGFIP.Value = folhaTrab.Compet.Value;
                            folhaTrab.CompContab.Value = folhaTrab.Compet.Value;
                            if (!reg["DATA_PGTO"].ToString().Equals(""))
                                folhaTrab.DtPgto.Value = reg["DATA_PGTO"].ToString();
                            // verifica se tem subtipo
                            if (Funcoes.columExist(reg, "SUBTP_FOLHA"))
                                folhaTrab.SubTipo.Value = reg["SUBTP_FOLHA"].ToString();
                            else
                                folhaTrab.SubTipo.Value = "1";
                            folhaTrab.Status.Value = "2";
                            folhaTrab.Titulo.Value = reg["TITUL_FOLHA"].ToString();
                            folhaTrab.EhCompl.Value = reg["COMPL_FOLHA"].ToString();
                            folhaTrab.ExecBco.ComMsgErro = ComMsgErro;
                            if (!ComMsgErro)
                                folhaTrab.ExecBco.UsuarLog = 0;
                            // Only a successful insert adds the folha to the cache. After a failed
                            // one, the next row with the same title tries to create it again.
                            if (folhaTrab.inserir())
                                utils.addRowTblVlrObj(dtsAux.Tables[0], folhaTrab);
                        } else
                        {
                            if (objRF != null)
                                folhaTrab.Chave.Value = objRF["CODIG_FOLHA"].ToString();
                        }
                        // pega a tabela de resumos de folhas
                        if (folAnt != Funcoes.StrToInt(folhaTrab.Chave.Value.ToString()))
                        {
                            // The RESUMO_FOLHA cache is reloaded only when the folha differs from
                            // the previous row's. Consecutive rows of one folha share a single
                            // query, while alternating folhas reload it each time.
                            folAnt = Funcoes.StrToInt(folhaTrab.Chave.Value.ToString());
                            if (dtsAuxFol != null)
                                dtsAuxFol.Dispose();
                            dtsAuxFol = infoBD.ObjConexao.getDataSet("select RF.CODIG_RESUM, RF.CODIG_VINCU from RESUMO_FOLHA RF where RF.CODIG_FOLHA = " + folAnt.ToString(), ref infoBD.Conn);
                        }
                        objRF = null;
                        // tenta achar com CPF / verifica se existe
                        objResFol = new ResumoFolha();
                        // A matricula that already has a resumo in this folha reuses its
                        // CODIG_RESUM; otherwise a new resumo is built from the row's organisation
                        // fields.
                        objRF = utils.getLinhaTBL(dtsAuxFol.Tables[0], "CODIG_VINCU", reg["CODIG_VINCU"].ToString());

                        // verifica se da chave do servidor 
                        if (objRF == null)
                        {
                            objResFol.ChavFol.Value = folhaTrab.Chave.Value;
                            objResFol.Funcao.Value = reg["FUNCA_SERVI"].ToString();
                            objResFol.Pendente.Value = "2";
                            objResFol.Matricula.Value = reg["CODIG_VINCU"].ToString();
                            objResFol.Secao.Value = reg["SECAO_SERVI"].ToString();
                            objResFol.Secretaria.Value = reg["EMPRE_SERVI"].ToString();
                            objResFol.Setor.Value = reg["SETOR_SERVI"].ToString();
                            objResFol.TipPrev.Value = reg["TPPRE_RESUM"].ToString();
                            objResFol.ExecBco.ComMsgErro = ComMsgErro;
                            if (!ComMsgErro)
                                objResFol.ExecBco.UsuarLog = 0;

                            jaTinha = false;
                            // Without SEQUE_RESUM, the key comes from getNewResFol, which is
                            // called repeatedly until it returns a positive value. Once the loop
                            // ends jaTinha is already true, so the insert below runs only for rows
                            // that supplied their own SEQUE_RESUM.
                            if (Funcoes.StrToIntDef(reg["SEQUE_RESUM"].ToString(), 0) == 0)
                            {
                                while (!jaTinha)
                                {
                                    // gera o primary key do resumo da folha
                                    objResFol.Chave.Value = objResFol.getNewResFol(objResFol.ChavFol.Value.ToString(),
                                            Funcoes.StrToInt(objResFol.Chave.Value.ToString()), null, false, 0, 0, 0);
                                    jaTinha = Funcoes.StrToInt(objResFol.Chave.Value.ToString()) > 0;
                                }
                            }
                            else
                                objResFol.Chave.Value = reg["SEQUE_RESUM"].ToString();
                            if (!jaTinha)
                                jaTinha = objResFol.inserir();

                            // A resumo that exists or was inserted is added to dtsAuxFol, so later
                            // events of the same matricula reuse it. A failed insert sends the row
                            // to TblRFNaoGrav, but the item below is still inserted with the
                            // resumo key already set.
                            if (jaTinha)
                                utils.addRowTblVlrObj(dtsAuxFol.Tables[0], objResFol);
                            else
                                addRetorno(ref TblRFNaoGrav, reg);
                        }
                        else
                            objResFol.Chave.Value = objRF["CODIG_RESUM"].ToString();
                        objRF = null;

                        // cria os ítens da folha
                        objItemFol = new ItemFolha();
                        // Each row becomes one item, with the event code reduced to digits. No
                        // existing item is looked for, so a repeated row adds another item.
                        objItemFol.CodEvent.Value = Funcao.soNumero(reg["CODIG_EVENT"].ToString());
                        objItemFol.ChavResumo.Value = objResFol.Chave.Value;
                        objItemFol.Tipo.Value = reg["TIPO_EVENT"].ToString();
                        objItemFol.Qtde.Value = reg["QUANT_EVENT"].ToString();
                        objItemFol.Valor.Value = reg["VALOR_EVENT"].ToString();

                        // Item insert errors are never shown, whatever ComMsgErro holds.
                        objItemFol.ExecBco.ComMsgErro = false;
                        if (!ComMsgErro)
                            objItemFol.ExecBco.UsuarLog = 0;

                        objItemFol.inserir();

                        folhaTrab = null;
                        objResFol = null;
                        objItemFol = null;
                        }
                } else {
                    // nçao encontrou a matricula
                    addRetorno(ref TblRFNaoGrav, reg);
                }
            }
            
            objResumao = null;
            // Both cached DataSets are released after the loop; in RESUMAO mode dtsAux was never
            // loaded and is still null.
            if (dtsAux != null)
                dtsAux.Dispose();
            if (dtsAuxFol != null)
                dtsAuxFol.Dispose();

            if (ComProgress)
                utils.finalParada();
        }

        /// <summary>
        /// Rotina para fazer a migração do financeiro
        /// </summary>
        public void migrFinanc()
        {
            // Database mode: a null RESUMAO connection makes migrFinancAux write folha, resumo and
            // item records on infoBD's connection.
            migrFinancAux(null, null);
        }

        /// <summary>
        /// Rotina para fazer a migração do financeiro, porém salvando no RESUMAO.GDB - altere objCnxResumao para nulo para salvar no banco atual.
        /// </summary>        
        public void migrFinanc(Conexao objCnxResumao, IDbConnection ConnResumao)
        {
            migrFinancAux(objCnxResumao, ConnResumao);
        }
        #region correção de base vs Progress

        /// <summary>
        /// Adiciona uma rescisão padrão - caso não exista.
        /// </summary>
        /// <param name="codResum"></param>
        /// <param name="sv"></param>
        public static void addRescPadrao(ref Rescisao objResc, int codResum, ServiVincul sv)
        {
            // Leaves in objResc the rescission for the resumo; failing that, the one for the
            // matricula; failing both, a newly inserted one. The new record takes the vinculo's
            // demission date, its last pay from sv.getBaseDecim for the MM/yyyy of that date, and
            // a base salary from Cargo.getSalBasMens on that date. sv must therefore already hold
            // Demissao.
            objResc = new Rescisao();
            objResc = objResc.getRescisao(codResum.ToString(), true);
            // verifica se a rescisao já existe para o servidor - ou se e só no resumo de folha
            if (Funcao.chavNula(objResc))
            {
                objResc = new Rescisao();
                objResc = objResc.getRescisao(sv.CodVincul.Value.ToString());
            }
            // insere uma rescisão padrão para a folha de resumo e matricula
            if (Funcao.chavNula(objResc))
            {
                objResc = new Rescisao();
                objResc.Chave.Value = infoBD.getSequencial(objResc.Chave);
                objResc.ChavResum.Value = codResum.ToString();
                objResc.CodVincul.Value = sv.CodVincul.Value.ToString();
                objResc.FormResci.Value = "";
                objResc.Data.Value = sv.Demissao.Value.ToString();
                objResc.Deslig.Value = "12"; // - JDispensa s/ justa causa Art.480 CLT
                objResc.Compl.Value = "2"; // nao
                objResc.UltRemun.Value = sv.getBaseDecim(Funcoes.StrToDate(objResc.Data.Value.ToString()).ToString("MM/yyyy"), false, 11);
                Cargo objCargo = new Cargo();
                objResc.SalBase.Value = objCargo.getSalBasMens(sv, Funcoes.StrToDate(objResc.Data.Value.ToString()), false, false, 1);
                objResc.inserir();
                objCargo = null;
            }
        }

        /// <summary>
        /// Faz o ajuste das demissões
        /// </summary>
        /// <param name="dat1"></param>
        /// <param name="dat2"></param>
        public static void addRescisao(System.DateTime dat1, System.DateTime dat2)
        {
            // Repairs rescission payrolls between dat1 and dat2. Each RESUMO_FOLHA in a type 5
            // folha dated in that range that has no rescission gets its vinculo marked as
            // dismissed when needed, and a standard rescission is created through addRescPadrao.
            // The dates are put into the SQL text through getFormDatSQL.
            utils.inicParada("Aguarde, ajustando as rescisões...");
            // ajuste com excessão = obviamente erro
            Rescisao objRes = new Rescisao();
            string sql = "select RF.CODIG_RESUM, RF.CODIG_VINCU, SV.CODIG_SETOR, SV.DTDEM_SERVI, " +
                "F.DATA_FOLHA, SV.SITUA_SERVI from RESUMO_FOLHA RF " +
                "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                "join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU " +
                "where F.TIPO_FOLHA = '5' and " +
                "F.DATA_FOLHA between '" + objRes.ExecBco.getFormDatSQL(dat1) +
                "' and '" + objRes.ExecBco.getFormDatSQL(dat2) + "'";

            System.Data.DataSet dts = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            ServiVincul objSv;
            foreach (System.Data.DataRow row in dts.Tables[0].Rows)
            {
                if (utils.cancParada(dts.Tables[0].Rows.Count, true))
                    break;
                // procura o resummo
                objRes = new Rescisao();
                // The same lookup by resumo that addRescPadrao begins with; a resumo that already
                // has a rescission is left alone.
                objRes = objRes.getRescisao(row["CODIG_RESUM"].ToString(), true);
                // verifica se a rescisao já existe para o servidor - ou se e só no resumo de folha
                if (Funcao.chavNula(objRes))
                {
                    objSv = new ServiVincul();
                    objSv.CodVincul.Value = row["CODIG_VINCU"].ToString();
                    objSv.setVlrObjChave();
                    
                    // DTDEM_SERVI may come back with a time part; everything from the first space
                    // is cut, so "dd/MM/yyyy 00:00:00" keeps only the date.
                    if (row["DTDEM_SERVI"].ToString().IndexOf(" ") > 0)
                        row["DTDEM_SERVI"] = row["DTDEM_SERVI"].ToString().Remove(row["DTDEM_SERVI"].ToString().IndexOf(" "));
                    // The vinculo is altered when its situation is not "2" or it has no demission
                    // date, and an empty date is taken from DATA_FOLHA. This must happen before
                    // addRescPadrao, which reads Demissao for the rescission date and salary
                    // month.
                    if (!row["SITUA_SERVI"].ToString().Equals("2") || row["DTDEM_SERVI"].ToString().Equals(""))
                    {
                        if (row["DTDEM_SERVI"].ToString().Equals(""))
                            row["DTDEM_SERVI"] = Funcoes.StrToDate(row["DATA_FOLHA"].ToString()).ToString("dd/MM/yyyy");
                        objSv.Situacao.Value = "2";
                        objSv.Demissao.Value = row["DTDEM_SERVI"].ToString();
                        objSv.alterar();
                    }
                    addRescPadrao(ref objRes, Funcoes.StrToInt(row["CODIG_RESUM"].ToString()), objSv);
                    objSv = null;
                }
                objRes = null;
            }
            dts.Dispose(); dts = null;
            utils.finalParada();
        }

        /// <summary>
        /// Rotina para ajustar o relacionamento das férias do sistema pelo evento do Progress com RESUMO_FOLHA
        /// </summary>
        public static void addFerMarr(System.DateTime dat1, System.DateTime dat2, bool comMsgErr, ref System.Data.DataTable tblRetorn, int chavFol)
        {            
            // Links vacation records to the RESUMO_FOLHA that paid them. When tblRetorn is given,
            // it only reports what the link would be. With chavFol positive, it checks one folha's
            // resumos that have events with link 18 or 23. Otherwise it checks resumos of type 4
            // folhas, or with link 18 events, whose folha date is between dat1 and dat2. Resumos
            // already present in FERIAS are counted or reported as used.
            utils.inicParada("Aguarde, ajustando as férias...");
            // pega a tabela de férias, com período aquisitivo null
            Ferias objFer = new Ferias();
            string sql =  "select RF.CODIG_RESUM, RF.CODIG_VINCU, F.DATA_FOLHA, F.TIPO_FOLHA from RESUMO_FOLHA RF " +
                        "join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " +
                        "join ITENS_RESUMO IT on RF.CODIG_RESUM = IT.CODIG_RESUM " +
                        "join TIPO_EVENTO TP on IT.CODIG_EVENT = TP.CODIG_TIPEV ";
            if (chavFol > 0)
                sql += "where F.CODIG_FOLHA = '" + chavFol.ToString() + "' and (TP.EVVIN_TIPEV = 18 or TP.EVVIN_TIPEV = 23)";
            else
                sql += "where (F.TIPO_FOLHA = '4' or TP.EVVIN_TIPEV = 18) and " +
                        "F.DATA_FOLHA between '" + objFer.ExecBco.getFormDatSQL(dat1) +
                        "' and '" + objFer.ExecBco.getFormDatSQL(dat2) + "'";
            // The grouping yields one row per resumo even when it has several matching events, and
            // the newest folha comes first.
            sql +=  " group by RF.CODIG_RESUM, RF.CODIG_VINCU, F.DATA_FOLHA, F.TIPO_FOLHA order by F.DATA_FOLHA desc";
            
            System.Data.DataSet dts = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            // pega as férias ligadas a essa folha (chavResum)
            string sqlFerias = "select CODIG_RESUM from FERIAS where CODIG_RESUM is not null";
            if (chavFol > 0)
                sqlFerias = "select F.CODIG_RESUM from FERIAS F join RESUMO_FOLHA RF on F.CODIG_RESUM = RF.CODIG_RESUM where RF.CODIG_FOLHA = '" + chavFol.ToString() + "'";
            // dtsFer lists the resumos already tied to a vacation record, limited to the folha
            // when chavFol is positive. It is searched in memory for each row instead of querying
            // FERIAS each time.
            System.Data.DataSet dtsFer = infoBD.ObjConexao.getDataSet(sqlFerias, ref infoBD.Conn);

            ServiVincul objSv;
            int countOk = 0;
            int countNotOk = 0;
            // acerta a tabela de retorno
            if (tblRetorn != null)
            {
                // In report mode the three columns are added once, only if missing. Report rows
                // are found through a MATRICULA column, which the caller's table has to provide.
                if (!Funcoes.columExist(tblRetorn, "AQUIS_INICI"))
                    tblRetorn.Columns.Add("AQUIS_INICI", typeof(DateTime));
                if (!Funcoes.columExist(tblRetorn, "AQUIS_FINAL"))
                    tblRetorn.Columns.Add("AQUIS_FINAL", typeof(DateTime));
                if (!Funcoes.columExist(tblRetorn, "OBSERVACAO"))
                    tblRetorn.Columns.Add("OBSERVACAO");
                
            }
            System.Data.DataRow rowFolha, rowFol;
            DateTime dataFolha;
            foreach (System.Data.DataRow row in dts.Tables[0].Rows)
            {
                // The second argument of cancParada is true only when there is no report table.
                if (utils.cancParada(dts.Tables[0].Rows.Count, (tblRetorn == null)?true:false)) break;
                // verifica se a matricula ja esta amarrada na folha
                rowFolha = utils.getLinhaTBL(dtsFer.Tables[0], "CODIG_RESUM", row["CODIG_RESUM"].ToString());
                if (rowFolha == null)
                {
                    // pega a data da folha
                    dataFolha = Funcoes.StrToDate(row["DATA_FOLHA"].ToString());
                    // For a type 4 folha the reference date moves one month forward, so a folha in
                    // month 03 searches for vacations as of month 04.
                    if (row["TIPO_FOLHA"].ToString().Equals("4"))
                        dataFolha = dataFolha.AddMonths(1);

                    // traz as informações do servidor
                    objSv = new ServiVincul();
                    objSv.CodVincul.Value = row["CODIG_VINCU"].ToString();
                    objSv.setVlrObjChave();

                    string sqlWork = "";
                    frmListFerInd.addFerIndiv(objSv, ref sqlWork);

                    // tenta achar pelo período já aberto anterior, com a data da folha
                    objFer = new Ferias();
                    // The period is searched in a fixed order. First comes the last open period as
                    // of the reference date, then the one whose aquisitive period ends in the
                    // reference year. If both fail, the aquisitive start is moved back to the year
                    // before the reference year, vacations are generated again, and three more
                    // searches follow.
                    objFer = objFer.getUltFerias(objSv, dataFolha, true);
                    // tenta pegar pelo exercício do final do aquisitivo
                    if (Funcao.chavNula(objFer))
                    {
                        objFer = new Ferias();
                        objFer = objFer.getFerExercAqsFinal(objSv, dataFolha.Year, true);
                    }
                    // recua o período aquisitivo em um ano e gera as férias novamente
                    if (Funcao.chavNula(objFer))
                    {
                        try
                        {
                            // Day and month of PerAquis are kept and the year becomes the
                            // reference year minus one; only objSv is changed before addFerIndiv
                            // is called again.
                            objSv.PerAquis.Value = Funcoes.StrToDate(Funcoes.StrToDate(objSv.PerAquis.Value.ToString()).ToString("dd/MM") + "/" + (dataFolha.Year - 1).ToString());
                        }
                        catch
                        {
                            // dia inexistente no ano anterior
                            objSv.PerAquis.Value = Funcoes.StrToDate("28/" + Funcoes.StrToDate(objSv.PerAquis.Value.ToString()).ToString("MM") + "/" + (dataFolha.Year - 1).ToString());
                        }
                        frmListFerInd.addFerIndiv(objSv, ref sqlWork);
                        objFer = new Ferias();
                        // This search uses the year of DATA_FOLHA rather than the shifted
                        // reference date, so the two years differ for a type 4 folha in month 12.
                        objFer = objFer.getFerExercAqsFinal(objSv, Funcoes.StrToDate(row["DATA_FOLHA"].ToString()).Year, true);
                        // tenta pegar o exercicio maior
                        if (Funcao.chavNula(objFer))
                        {
                            objFer = new Ferias();
                            objFer = objFer.getFerExercAqsInicial(objSv, dataFolha.Year, true);
                        }
                        // tenta pegar o menor período disponivel
                        if (Funcao.chavNula(objFer))
                        {
                            objFer = new Ferias();
                            objFer = objFer.getPrimFerDisp(objSv);
                        }
                    }

                    // In link mode, a vacation with an empty ChavResum gets this resumo, and
                    // countOk grows when alterar succeeds. One already linked is left as is and
                    // not counted. With comMsgErr, a message box reports a matricula for which no
                    // period was found.
                    if (tblRetorn == null)
                    {
                        if (Funcao.chavNula(objFer))
                        {
                            if (comMsgErr)
                                MessageBox.Show("A Matrícula: " + objSv.CodVincul.Value.ToString() + " não tem direito a Férias. Verifique...");
                        } else
                        {
                            // verifica se o Id do registro de férias ja está informado, caso sim - pula o registro
                            if (objFer.ChavResum.Value.ToString().Equals(""))
                            {
                                objFer.ChavResum.Value = row["CODIG_RESUM"].ToString();
                                if (objFer.alterar())
                                    countOk++;
                            }
                        }
                    }
                    else
                    {
                        // Report mode never alters records. It fills the aquisitive dates and an
                        // observation on the MATRICULA's row and counts free periods in countOk;
                        // matriculas that have no row in tblRetorn are ignored.
                        rowFol = utils.getLinhaTBL(tblRetorn, "MATRICULA", objSv.CodVincul.Value.ToString());
                        if (rowFol != null)
                        {
                            if (Funcao.chavNula(objFer))
                                rowFol["OBSERVACAO"] = "Periodo indisponível ao servidor...";
                            else
                            {
                                rowFol["AQUIS_INICI"] = objFer.AquiInic.Value.ToString();
                                rowFol["AQUIS_FINAL"] = objFer.AquiFinal.Value.ToString();
                                // verifica se ja tem relacionamento marcado
                                if (!objFer.ChavResum.Value.ToString().Equals(""))
                                    rowFol["OBSERVACAO"] = "Periodo ja utilizado";
                                else
                                    countOk++;
                            }
                        }
                    }
                    objSv = null;
                    objFer = null;                    
                } else
                {
                    // já ta amarrado...
                    if (tblRetorn == null)
                        countNotOk++;
                    else
                    {
                        // For a resumo that is already linked, report mode shows the period found
                        // by getByChavRF, and when chavFol is positive the observation notes that
                        // it was used in this folha.
                        rowFol = utils.getLinhaTBL(tblRetorn, "MATRICULA", row["CODIG_VINCU"].ToString());
                        if (rowFol != null)
                        {
                            objFer = new Ferias();
                            objFer = objFer.getByChavRF(Funcoes.StrToInt(row["CODIG_RESUM"].ToString()));
                            rowFol["AQUIS_INICI"] = objFer.AquiInic.Value.ToString();
                            rowFol["AQUIS_FINAL"] = objFer.AquiFinal.Value.ToString();                    
                        
                            rowFol["OBSERVACAO"] = "Periodo ja utilizado";
                            if (chavFol > 0)
                                rowFol["OBSERVACAO"] = rowFol["OBSERVACAO"] + " nessa folha";
                            objFer = null; 
                        }
                    }
                }
                rowFol = null;
            }

            utils.finalParada();
            // The summary box appears only in link mode; in report mode the results stay in
            // tblRetorn.
            if (tblRetorn == null)
                if (!(dts.Tables[0].Rows.Count == 0))
                    MessageBox.Show("Verificadas: " + dts.Tables[0].Rows.Count.ToString() + " ajustadas: " + countOk.ToString() + " Qtde que tinha amarração antes: " + countNotOk.ToString());
                else
                    MessageBox.Show("Nenhum registro com amarração em férias ou 1/3 foi encontrado sem amarração na tabela de férias!!!");
            dts.Dispose(); dts = null;
            dtsFer.Dispose(); dtsFer = null;
        }

        /// <summary>
        /// Rotina para ajustar eventos de férias duplicados - erro em migrações de bases.
        /// </summary>
        public static void ajusDuplicFerMarr()
        {
            // Finds resumo and matricula pairs tied to more than one vacation record and clears
            // ChavResum on the record that getFerByResum returns, one record per pair per run. A
            // pair with three records still has two linked after one run. count over AQUIS_INICI
            // skips records where that column is null, and countNotOk counts the records cleared.
            utils.inicParada("Aguarde, ajustando duplicidade em férias...");
            // pega a tabela de férias, com período aquisitivo não nullo
            Ferias objFer = new Ferias();
            string sql = "select FER.CODIG_RESUM, FER.CODIG_VINCU, count(FER.AQUIS_INICI) as QTDE " +
                "from FERIAS FER where FER.CODIG_RESUM is not null " +
                " group by FER.CODIG_RESUM, FER.CODIG_VINCU";
            System.Data.DataSet dts = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

            int countNotOk = 0;

            foreach (System.Data.DataRow row in dts.Tables[0].Rows)
            {
                if (utils.cancParada(dts.Tables[0].Rows.Count, true)) break;
                if (Funcoes.StrToIntDef(row["QTDE"].ToString(), 0) > 1)
                {
                    objFer = new Ferias();
                    objFer = objFer.getFerByResum(Funcoes.StrToInt(row["CODIG_RESUM"].ToString()));
                    if (!Funcao.chavNula(objFer))
                    {
                        objFer.ChavResum.Value = "";
                        if (objFer.alterar())
                            countNotOk++;
                    }
                    objFer = null;
                }
            }

            utils.finalParada();
            MessageBox.Show("Verificadas: " + dts.Tables[0].Rows.Count.ToString() + " ajustadas: " + countNotOk.ToString());
            dts.Dispose(); dts = null;
        }
        #endregion

        #region Financeiro Federal

        /// <summary>
        /// Migra a tabela de Instituicao
        /// </summary>
        public void migraInstit(System.Data.DataTable tblComInsti)
        {
            // A row whose CODIG_INSTI already loads is skipped, and an empty or "0" code draws a
            // sequential. CNPJ, phone and street number are reduced to digits. Fixed defaults then
            // fill a blank CNAE, FPAS, legal nature, district or state.
            if (tblComInsti == null)
                return;

            if (ComProgress)
                utils.inicParada("Migrando as Instituicoes...");
            SYRELINClassBD objClassBD;
            SYRELINField objCpo;
            // percorre a tabela
            foreach (System.Data.DataRow reg in tblComInsti.Rows)
            {
                if (ComProgress)
                    if (utils.cancParada(tblComInsti.Rows.Count, true)) break;

                objClassBD = new Instituicao();
                // verifica se o código existe... caso sim ignora ...
                ((Instituicao)objClassBD).Chave.Value = reg["CODIG_INSTI"].ToString();
                if (!objClassBD.setVlrObjChave())
                {
                    objClassBD = new Instituicao();
                    if (reg["CODIG_INSTI"].ToString().Equals("") || reg["CODIG_INSTI"].ToString().Equals("0"))
                        ((Instituicao)objClassBD).Chave.Value = ((Instituicao)objClassBD).Chave.Value = infoBD.getSequencial(((Instituicao)objClassBD).Chave);
                    else
                        ((Instituicao)objClassBD).Chave.Value = reg["CODIG_INSTI"].ToString();

                    assocCpoVlrDR(ref objClassBD, reg);
                    // altera o campo do CNPJ
                    ((Instituicao)objClassBD).Cnpj.Value = Funcao.soNumero(((Instituicao)objClassBD).Cnpj.Value.ToString());
                    ((Instituicao)objClassBD).Telefone.Value = Funcao.soNumero(((Instituicao)objClassBD).Telefone.Value.ToString());
                    ((Instituicao)objClassBD).End_numer.Value = Funcao.soNumero(((Instituicao)objClassBD).End_numer.Value.ToString());

                    // se tiver vazio, associa numa constante
                    objCpo = ((Instituicao)objClassBD).Cnae;        assocVlrPadr(ref objCpo, "75116", false);
                    objCpo = ((Instituicao)objClassBD).Fpas;        assocVlrPadr(ref objCpo, "582", false);
                    objCpo = ((Instituicao)objClassBD).NatJurid;    assocVlrPadr(ref objCpo, "1031", false);
                    objCpo = ((Instituicao)objClassBD).End_bairro;  assocVlrPadr(ref objCpo, "CENTRO", false);
                    objCpo = ((Instituicao)objClassBD).End_estado;  assocVlrPadr(ref objCpo, "PA", false);
                    ajustTxtVarchar(objClassBD);
                    objClassBD.ExecBco.ComMsgErro = ComMsgErro;
                    if (!ComMsgErro)
                        objClassBD.ExecBco.UsuarLog = 0;
                    objClassBD.inserir();
                }
                objClassBD = null;
            }

            if (ComProgress)
                utils.finalParada();
        }

        /// <summary>
        /// Migra os Pagamentos de Ferias
        /// </summary>
        public void migraFerias(System.Data.DataTable tblComFerias)
        {
            // The row is copied into a Ferias object first so that setVlrObjChave can test the key
            // the row implies. A record that already loads is skipped, and a second fresh object
            // is filled for the insert.
            if (tblComFerias == null)
                return;

            if (ComProgress)
                utils.inicParada("Migrando as Férias...");
            SYRELINClassBD objClassBD;
            SYRELINField objCpo;
            // percorre a tabela
            foreach (System.Data.DataRow reg in tblComFerias.Rows)
            {
                if (ComProgress)
                    if (utils.cancParada(tblComFerias.Rows.Count, true)) break;

                objClassBD = new Ferias();
                assocCpoVlrDR(ref objClassBD, reg);
                if (!objClassBD.setVlrObjChave())
                {
                    objClassBD = new Ferias();
                    assocCpoVlrDR(ref objClassBD, reg);

                    objCpo = ((Ferias)objClassBD).Ativo;    assocVlrPadr(ref objCpo, "1", false);
                    objClassBD.ExecBco.ComMsgErro = ComMsgErro;
                    ajustTxtVarchar(objClassBD);
                    // acerta/inclui as datas de gozo vazias
                    if (Funcao.soNumero(((Ferias)objClassBD).GozoInic.Value.ToString()).Equals(""))
                    {
                       // A missing vacation start is the day after the aquisitive end. The finish
                       // is 29 days later, a 30-day span, unless the start falls in February,
                       // where it is the last day of that February. Example: an aquisitive end on
                       // the last day of January gives a start on February 1 and a finish on
                       // February 28 or 29.
                       DateTime finAquisit = Funcoes.StrToDate(((Ferias)objClassBD).AquiFinal.Value.ToString()).AddDays(1);
                       ((Ferias)objClassBD).GozoInic.Value = finAquisit.ToString("dd/MM/yyyy");
                       if (!(finAquisit.Month == 2))
                            ((Ferias)objClassBD).GozoFinal.Value = finAquisit.AddDays(29);
                       else
                           ((Ferias)objClassBD).GozoFinal.Value = Funcoes.StrToDate(System.DateTime.DaysInMonth(finAquisit.Year, finAquisit.Month).ToString() + "/" +
                               finAquisit.ToString("MM/yyyy"));
                    }
                    if (!ComMsgErro)
                        objClassBD.ExecBco.UsuarLog = 0;
                    objClassBD.inserir();
                }
                objClassBD = null;
            }

            if (ComProgress)
                utils.finalParada();
        }

        /// <summary>
        /// Migra as Portarias de Viagens
        /// </summary>
        public void migraDiarias(System.Data.DataTable tblComPortarias)
        {
            // Migrates travel orders, first completing a missing day count, unit value, fiscal
            // year and end date in the row itself. As in migraFerias, the row is copied once to
            // test whether its key already exists, and rows that exist are skipped.
            if (tblComPortarias == null)
                return;

            if (ComProgress)
                utils.inicParada("Migrando as Portarias de Viagens...");
            SYRELINClassBD objClassBD;
            SYRELINField objCpo;
            int tamCampo;
            string histr1 = "";

            // percorre a tabela
            foreach (System.Data.DataRow reg in tblComPortarias.Rows)
            {
                if (ComProgress)
                    if (utils.cancParada(tblComPortarias.Rows.Count, true)) break;

                objClassBD = new Portaria();
                assocCpoVlrDR(ref objClassBD, reg);
                if (!objClassBD.setVlrObjChave())
                {
                    objClassBD = new Portaria();
                    // acerta a quantidade de dias se tiver em branco ou 0
                    if (Funcoes.StrToCurrDef(reg["QUANT_PORTA"].ToString(), 0) <= 0)
                    {
                        // A missing or non-positive day count is derived from the dates. Equal
                        // start and end give half a day, written as "0,5"; otherwise the whole
                        // days between them are used. Example: day 10 to day 13 of one month gives
                        // 3. Two unreadable dates both become DateTime.MinValue, compare equal and
                        // give "0,5".
                        DateTime dataIni = Funcoes.StrToDateDef(reg["INICI_PORTA"].ToString(), DateTime.MinValue);
                        DateTime dataFin = Funcoes.StrToDateDef(reg["FINAL_PORTA"].ToString(), DateTime.MinValue);
                        if (dataIni == dataFin)
                            reg["QUANT_PORTA"] = "0,5";
                        else
                            reg["QUANT_PORTA"] = dataFin.Subtract(dataIni).Days;
                    }
                    // associa o valor unitario caso 
                    if (Funcoes.StrToCurrDef(reg["VALOR_PORTA"].ToString(), 0) <= 0)
                        if (Funcoes.columExist(reg, "TOTAL_RECEB"))
                            reg["VALOR_PORTA"] = System.Math.Round(Funcoes.StrToCurrDef(reg["TOTAL_RECEB"].ToString(), 0) / Funcoes.StrToCurrDef(reg["QUANT_PORTA"].ToString(), 0), 2);
                        else
                        {
                            // A missing unit value is the total divided by the day count, rounded
                            // to two places. TOTAL_RECEB is used when that column exists,
                            // otherwise a positive TOTAL_DIARIA. Example: 300 over 3 days gives
                            // 100, and 45 over 0,5 days gives 90.
                            if (Funcoes.columExist(reg, "TOTAL_DIARIA"))
                                if (Funcoes.StrToCurrDef(reg["TOTAL_DIARIA"].ToString(), 0) > 0)
                                    reg["VALOR_PORTA"] = System.Math.Round(Funcoes.StrToCurrDef(reg["TOTAL_DIARIA"].ToString(), 0) / Funcoes.StrToCurrDef(reg["QUANT_PORTA"].ToString(), 0), 2);
                        }
                    // gera o exercicio - caso não exista
                    if (Funcoes.StrToIntDef(reg["EXERC_PORTA"].ToString(), 0) <= 0)
                        reg["EXERC_PORTA"] = Funcoes.StrToDateDef(reg["DATAS_PORTA"].ToString(), DateTime.MinValue).Year.ToString();
                    // se não tiver o final - monta de acordo com os dias prov.
                    if (Funcao.soNumero(reg["FINAL_PORTA"].ToString()).Equals(""))
                        reg["FINAL_PORTA"] = Funcoes.StrToDate(reg["INICI_PORTA"].ToString()).AddDays(Funcoes.StrToCurr(reg["QUANT_PORTA"].ToString()) - 1).ToString("dd/MM/yyyy");

                    // The completed row is copied into the fresh Portaria. A missing end date was
                    // set to the start plus the day count minus one, so 3 days from day 10 end on
                    // day 12. Situac and DeFunc pass ignorZero true, so "0" also becomes "1".
                    assocCpoVlrDR(ref objClassBD, reg);
                    objCpo = ((Portaria)objClassBD).Situac;  assocVlrPadr(ref objCpo, "1", true);
                    objCpo = ((Portaria)objClassBD).DeFunc;  assocVlrPadr(ref objCpo, "1", true);

                    ajustTxtVarchar(objClassBD);

                    // conserta os caracteres que extrapolam o campo
                    tamCampo = Funcoes.StrToInt(Funcao.soNumero(objClassBD.fieldByName("HIST1_PORTA", false).TamField)) - 2;
                    // The usable length is the digits of HIST1_PORTA's declared size minus two, so
                    // "(80)" gives 78. Text beyond that point in HIST1 is moved to the front of
                    // HIST2, and HIST2 is then cut to the same length, so anything beyond two
                    // lengths is dropped.
                    if (objClassBD.fieldByName("HIST1_PORTA", false).Value.ToString().Length > tamCampo)
                    {
                        histr1 = objClassBD.fieldByName("HIST1_PORTA", false).Value.ToString().Substring(tamCampo);
                        objClassBD.fieldByName("HIST1_PORTA", false).Value = objClassBD.fieldByName("HIST1_PORTA", false).Value.ToString().Remove(tamCampo);
                        objClassBD.fieldByName("HIST2_PORTA", false).Value = histr1 + objClassBD.fieldByName("HIST2_PORTA", false).Value.ToString().Trim();
                        if (objClassBD.fieldByName("HIST2_PORTA", false).Value.ToString().Length > tamCampo)
                            objClassBD.fieldByName("HIST2_PORTA", false).Value = objClassBD.fieldByName("HIST2_PORTA", false).Value.ToString().Remove(tamCampo);
                    }

                    objClassBD.ExecBco.ComMsgErro = ComMsgErro;
                    if (!ComMsgErro)
                        objClassBD.ExecBco.UsuarLog = 0;
                    objClassBD.inserir();
                }
                objClassBD = null;
            }

            if (ComProgress)
                utils.finalParada();
        }
    #endregion
    }
}
