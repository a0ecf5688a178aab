/*
 * Maps the DEPENDENTE table's columns onto typed field objects for the SYRELINClassBD base and
 * decides, for a payroll competence, which of a servant's dependents count for income-tax (IRRF)
 * deduction and for family allowance (salário família). The getQtDep overloads collect a servant's
 * dependent rows, either filtered from a preloaded DataTable or read from the database. They hand
 * those rows to getQtDeps, which runs ehDoIRRF on each row and tallies both counts in a ResDepend.
 * The getQtDepCad overloads count dependents already stored under a given name for a servant. Text
 * values placed in SQL or filter strings first pass through escTexto.
 */
using System;
using System.Data;

using Folha.classes;
using auxVB;
using comum;
using Componentes.SYRELIN.Bases;

namespace Folha   
{
    public class Dependente: SYRELINClassBD
    {
        /// <summary>
        /// Field objects are created knowing only their table; column names, display aliases and
        /// the primary-key flag are assigned later in atualCampos.
        /// </summary>
        private IntSYRELINField chave = new IntSYRELINField("DEPENDENTE");
        private StrSYRELINField nome = new StrSYRELINField("DEPENDENTE","(60)");
        private IntSYRELINField chavServi = new IntSYRELINField("DEPENDENTE");
        private DateTimeSYRELINField datNasc = new DateTimeSYRELINField("DEPENDENTE");
        private CharSYRELINField parent = new CharSYRELINField("DEPENDENTE");
        private CharSYRELINField defic = new CharSYRELINField("DEPENDENTE");
        private CharSYRELINField univers = new CharSYRELINField("DEPENDENTE");
        private CharSYRELINField ehDepIRRF = new CharSYRELINField("DEPENDENTE");
        private CharSYRELINField ehDepSALF = new CharSYRELINField("DEPENDENTE");
        private StrSYRELINField cpf = new StrSYRELINField("DEPENDENTE", "(14)");
        private StrSYRELINField chavAnter = new StrSYRELINField("DEPENDENTE", "(20)");
        private IntSYRELINField tipEsocial = new IntSYRELINField("DEPENDENTE");
        private CharSYRELINField sexo = new CharSYRELINField("DEPENDENTE");


        public Dependente()
        {
            // infoBD.Conn is passed by ref, so ExecBanco can replace the shared connection object
            // seen by the rest of the program.
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        /// <summary>
        /// Binds each field to its column name and, for fields shown to users, a display alias
        /// (ApelidField); only CODIG_DEPEN is marked as primary key.
        /// </summary>
        private void atualCampos()
        {
            chave.NomField = "CODIG_DEPEN";
            chave.isChavPrim = true;
            nome.NomField = "NOMES_DEPEN"; nome.ApelidField = "Nome do dependente";
            chavServi.NomField = "CODIG_SERVI";
            datNasc.NomField = "NASCI_DEPEN"; datNasc.ApelidField = "Dt Nasc. Dep.";
            parent.NomField = "PAREN_DEPEN";  parent.ApelidField = "Parentesco";
            defic.NomField = "DEFIC_DEPEN";
            univers.NomField = "UNIVE_DEPEN";
            ehDepIRRF.NomField = "DEPEN_IRRF";
            ehDepSALF.NomField = "DEPEN_SALFA";
            cpf.NomField = "CPF_DEPEN";     cpf.ApelidField = "CPF"; 
            chavAnter.NomField = "CHAVE_ANTER";
            sexo.NomField = "SEXO_DEPEN"; sexo.ApelidField = "Sexo";
            tipEsocial.NomField = "TIPO_ESOCI"; tipEsocial.ApelidField = "Classif. eSocial";
            // CPF_SERVI belongs to the SERVIDOR table, not DEPENDENTE; it lives only in Campos, so
            // no property of this class exposes it.
            StrSYRELINField cpfSrv = new StrSYRELINField("SERVIDOR", "(14)");
            cpfSrv.NomField = "CPF_SERVI";
            // Campos holds references to the field objects as they are now; replacing one later
            // through a property setter leaves the old object in this array.
            SYRELINField[] _Campos = {chave, nome, chavServi, datNasc, parent, defic, univers, ehDepIRRF, ehDepSALF, cpf, chavAnter, sexo, tipEsocial,
                                  cpfSrv,
                                 };
            Campos = _Campos;
        }

        // usado no painel do servidor
        public override void Consultar(string wherAux)
        {
            // The wherAux argument is not used; Consulta is built over this instance and runs its
            // own query through getConsulta.
            Consulta cons = new Consulta(this);
            cons.getConsulta();
            cons = null;
        } //consultar()

        /// <summary>
        /// Busca informações de dependentes no DataTable do grid para o cálculo do IRRF.
        /// </summary>
        /// <param name="reg">Dependente consultado no grid.</param>
        /// <param name="ehDepSF">True se for dependente de salário família. False caso contrário.</param>
        /// <param name="compet">Competência da folha.</param>
        /// <returns>True caso o dependente tenha direito ao desconto do IRRF.</returns>
        public static bool ehDoIRRF(DataRow reg, ref bool ehDepSF, string compet)
        {
            // Any value other than "2" counts as yes, including an empty column; ehDepSF is
            // written here, so the caller gets it even when the method returns early below.
            bool ehDep = !reg["DEPEN_IRRF"].ToString().Equals("2");
            ehDepSF = !reg["DEPEN_SALFA"].ToString().Equals("2");
            if (!ehDep && !ehDepSF) return false;
            // Competence arrives as "MMYYYY" or "MM/YYYY"; adding the slash makes Substring(0, 2)
            // the month and Substring(3) the year.
            if (compet.IndexOf("/") < 0) { compet = compet.Insert(2, "/"); }
            int maximo, idade;
            // Reference date is the last day of the competence month, built day/month/year:
            // "03/2024" gives DaysInMonth(2024, 3) = 31 and the string "31/03/2024".
            DateTime dtRef = Funcoes.StrToDate(DateTime.DaysInMonth(Funcoes.StrToInt(compet.Substring(3)), Funcoes.StrToInt(compet.Substring(0, 2))).ToString() + "/" + compet);
            // A disabled dependent, or any relationship code other than "1", gets a limit of 999,
            // which in practice means no age limit; code "1" dependents are limited to 24 when
            // UNIVE_DEPEN is "1" and to 21 otherwise.
            if (reg["DEFIC_DEPEN"].ToString().Equals("1") || !reg["PAREN_DEPEN"].ToString().Equals("1")) { maximo = 999; }
            else
            {
                if (reg["UNIVE_DEPEN"].ToString().Equals("1")) { maximo = 24; }
                else { maximo = 21; }
            }
            // When NASCI_DEPEN does not parse, TryParse leaves datNasc at DateTime.MinValue and
            // the age is computed from that date.
            DateTime.TryParse(reg["NASCI_DEPEN"].ToString(), out DateTime datNasc);
            idade = Funcao.calcIdade(datNasc, dtRef);
            // Example: relationship "1", not disabled, not a university student, aged 22 on the
            // reference date, so the limit is 21 and ehDep becomes false.
            if (ehDep) { ehDep = idade <= maximo; }
            // Family allowance ignores the IRRF limit: it requires relationship code "1" and
            // either age up to 13 or DEFIC_DEPEN "1"; the stored flag only decides whether this
            // check runs. In the example above, age 22 and not disabled, ehDepSF ends false.
            if (ehDepSF)
            {
                ehDepSF = false;
                maximo = 13;
                if ((idade <= maximo || reg["DEFIC_DEPEN"].ToString() == "1") && reg["PAREN_DEPEN"].ToString() == "1") { ehDepSF = true; }
            }
            return ehDep;
        } //ehDoIRRF()

        // Usado pelo cálculo
        private ResDepend getQtDeps(string compet, DataRow[] Rows)
        {
            // Both counts start at zero, so an empty Rows array yields a ResDepend with 0 and 0.
            ResDepend resDep = new ResDepend();
            resDep.DepIRRF = 0;
            resDep.DepSalFam = 0;
            bool ehIRRF = false;
            bool ehDepSF = false;
            // Any exception from ehDoIRRF leaves the loop and propagates to the caller unchanged.
            try
            {
                foreach (DataRow reg in Rows)
                {
                    // ehDepSF is reassigned by every ehDoIRRF call, so one row's result never
                    // carries into the next.
                    ehIRRF = ehDoIRRF(reg, ref ehDepSF, compet);
                    if (ehIRRF) { resDep.DepIRRF += 1; }
                    if (ehDepSF) { resDep.DepSalFam += 1; }
                }
            }
            catch { throw; }
            return resDep;
        } //getQtDeps()

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted literal in a SQL statement or
        /// DataTable.Select filter; null is returned as is.
        /// </summary>
        private static string escTexto(string valor)
        {
            return valor == null ? valor : valor.Replace("'", "''");
        } //escTexto()

        /// <summary>
        /// Retornar a quantidade de dependentes do servidor.
        /// </summary>
        /// <param name="tblCDep">DataTable com os dependentes de todos os servidores.</param>
        /// <param name="compet">Competência a ser considerada para os cálculos.</param>
        /// <param name="chavSrv">Chave do servidor no banco.</param>
        /// <returns>ResDepend com QtDepIRRF+QtDepSalFam+0</returns>
        public ResDepend getQtDep(DataTable tblCDep, string compet, int chavSrv)
        {
            DataRow[] dtRows;
            // With a preloaded table the servant key is matched as a quoted value in the DataTable
            // filter.
            if (tblCDep != null) { dtRows = tblCDep.Select("CODIG_SERVI = '" + chavSrv.ToString() + "'"); }
            else
            {
                // Without a preloaded table the servant's rows are read from DEPENDENTE and then
                // filtered again with the same expression before counting.
                string sql = "select * from DEPENDENTE where CODIG_SERVI = " + chavSrv.ToString() ;
                DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                dtRows = ds.Tables[0].Select("CODIG_SERVI = '" + chavSrv.ToString() + "'");
                ds.Dispose();
                ds = null;
            }
            return getQtDeps(compet, dtRows);
        } //getQtDep()

        /// <summary>
        /// Retornar a quantidade de dependentes do servidor.
        /// </summary>
        /// <param name="tblCDep">DataTable com os dependentes de todos os servidores.</param>
        /// <param name="compet">Competência a ser considerada para os cálculos.</param>
        /// <param name="CPF">CPF do servidor.</param>
        /// <returns>ResDepend com QtDepIRRF+QtDepSalFam+0</returns>
        public ResDepend getQtDep(DataTable tblCDep, string compet, string CPF)
        {
            DataRow[] dtRows;
            // The preloaded table must carry a CPF_SERVI column for this filter, as the joined
            // query below provides.
            if (tblCDep != null) { dtRows = tblCDep.Select("CPF_SERVI = '" + escTexto(CPF) + "'"); }
            else
            {
                string sql = "select D.*, S.CPF_SERVI from DEPENDENTE D join SERVIDOR S on D.CODIG_SERVI = S.CODIG_SERVI where S.CPF_SERVI = '" + escTexto(CPF) + "'";
                DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                // This re-filter needs CPF_SERVI in the result, so the query also returns
                // S.CPF_SERVI alongside the D.* columns.
                dtRows = ds.Tables[0].Select("CPF_SERVI = '" + escTexto(CPF) + "'");
                ds = null;
            }
            return getQtDeps(compet, dtRows);
        } //getQtDep()

        /// <summary>
        /// Returns the first column of the first row as an int; with no rows or a value that is not
        /// an integer the result is 0.
        /// </summary>
        private int getQtDepCad (string sql)
        {
            int retorno = 0;
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            if (ds.Tables[0].Rows.Count > 0) { int.TryParse(ds.Tables[0].Rows[0][0].ToString(), out retorno); }
            ds.Dispose();
            ds = null;
            return retorno;
        } //getQtDepCad()

        /// <summary>
        /// Retornar a quantidade de dependentes cadastrados
        /// </summary>
        /// <param name="chavServidor">Chave do servidor no banco de dados</param>
        /// <param name="nomDep">Nome do dependente</param>
        /// <returns>Quantidade de dependentes cadastrados</returns>
        public int getQtDepCad(int chavServidor, string nomDep)
        {
            // Counts rows matching both the servant key and the exact dependent name; a result
            // above 0 means that name is already stored for the servant.
            string sql = "select count(D.CODIG_SERVI) as QTDE from DEPENDENTE D join SERVIDOR S on D.CODIG_SERVI = S.CODIG_SERVI where S.CODIG_SERVI = '" +
                         chavServidor.ToString() + "' and D.NOMES_DEPEN = '" + escTexto(nomDep) + "'";
            return getQtDepCad(sql);
        } //getQtDepCad()

        /// <summary>
        /// Retornar a quantidade de dependentes cadastrados
        /// </summary>
        /// <param name="CPF">CPF do servidor</param>
        /// <param name="nomDep">Nome no dependente</param>
        /// <returns>Quantidade de dependentes cadastrados</returns>
        public int getQtDepCad(string CPF, string nomDep)
        {
            // Same count as the key-based overload, but the servant is identified by CPF through
            // the join with SERVIDOR.
            string sql = "select count(D.CODIG_SERVI) as QTDE from DEPENDENTE D join SERVIDOR S on D.CODIG_SERVI = S.CODIG_SERVI where S.CPF_SERVI = '" +
                     escTexto(CPF) + "' and D.NOMES_DEPEN = '" + escTexto(nomDep) + "'";
            return getQtDepCad(sql);
        } //getQtDepCad()

        #region Campos do banco

        /// <summary>
        /// These setters swap the whole field object; Campos still holds the object set in
        /// atualCampos, so a replaced field is not seen through Campos.
        /// </summary>
        public IntSYRELINField ChavServi
        {
            get { return chavServi; }
            set { chavServi = value; }
        } 
        public DateTimeSYRELINField DatNasc
        {
            get { return datNasc; }
            set { datNasc = value; }
        } 
        public CharSYRELINField Parent
        {
            get { return parent; }
            set { parent = value; }
        } 
        public CharSYRELINField Defic
        {
            get { return defic; }
            set { defic = value; }
        } 
        public CharSYRELINField Univers
        {
            get { return univers; }
            set { univers = value; }
        }

        #endregion Campos do banco

        /// <summary>
        /// Chave Primária.
        /// </summary>
        public IntSYRELINField Chave
        {
            get { return chave; }
            set { chave = value; }
        }
        /// <summary>
        /// Maps NOMES_DEPEN, shown to users as "Nome do dependente".
        /// </summary>
        public StrSYRELINField Nome
        {
            get { return nome; }
            set { nome = value; }
        }

        public CharSYRELINField EhDepIRRF
        {
            get { return ehDepIRRF; }
            set { ehDepIRRF = value; }
        } 

        public CharSYRELINField EhDepSALF
        {
            get { return ehDepSALF; }
            set { ehDepSALF = value; }
        } 

        public StrSYRELINField Cpf
        {
            get { return cpf; }
            set { cpf = value; }
        }

        public StrSYRELINField ChavAnter
        {
            get { return chavAnter; }
            set { chavAnter = value; }
        }
        public CharSYRELINField Sexo
        {
            get { return sexo; }
            set { sexo = value; }
        }

        /// <summary>
        /// Maps TIPO_ESOCI, shown to users as "Classif. eSocial"; like the other setters, assigning
        /// here does not update Campos.
        /// </summary>
        public IntSYRELINField TipEsocial
        {
            get { return tipEsocial; }
            set { tipEsocial = value; }
        }
    } //Class Dependente
} //namespace Folha
