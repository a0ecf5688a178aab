/*
 * Maps a row of RESCISAO onto SYRELIN fields and looks one up either by payroll summary key or by
 * link code. The constructor creates the executor, sets the default query that adds the summary's
 * payment date, and calls atualCampos, which names each column and fixes the field array. Both
 * getRescisao overloads build a WHERE clause with quotes doubled and hand it to auxGetResc.
 * auxGetResc runs a plain RESCISAO query, fills this same object from the first row and returns
 * it. Repeated lookups on one instance therefore share and overwrite the same fields.
 */
using System;
using System.Data;

using comum;

using Folha.classes;
using Componentes.SYRELIN.Bases;
using static Componentes.SYRELIN.Bases.Tipos;

namespace Folha
{
    /// <summary>
    /// Termination record of an employment link, read with the payment date of its linked payroll
    /// summary; the left join keeps terminations that have no summary.
    /// </summary>
    public class Rescisao : SYRELINClassBD
    {
        /// <summary>
        /// The only field marked as primary key.
        /// </summary>
        private IntSYRELINField chave = new IntSYRELINField("RESCISAO");
        private IntSYRELINField deslig = new IntSYRELINField("RESCISAO");
        /// <summary>
        /// Payroll summary key: the default query joins RESUMO_FOLHA on it, and getRescisao(string,
        /// bool) searches by it.
        /// </summary>
        private IntSYRELINField chavResum = new IntSYRELINField("RESCISAO");
        private DateTimeSYRELINField data = new DateTimeSYRELINField("RESCISAO");
        private StrSYRELINField observacao = new StrSYRELINField("RESCISAO", "(200)");
        private StrSYRELINField codVincul = new StrSYRELINField("RESCISAO", "(15)");
        private DoubSYRELINField ultRemun = new DoubSYRELINField("RESCISAO");
        private DoubSYRELINField salBase = new DoubSYRELINField("RESCISAO");
        private CharSYRELINField compl = new CharSYRELINField("RESCISAO");
        private CharSYRELINField bloqResc = new CharSYRELINField("RESCISAO");
        private CharSYRELINField averbResc = new CharSYRELINField("RESCISAO");
        private DateTimeSYRELINField dtCriac = new DateTimeSYRELINField("RESCISAO");

        //esocial
        private StrSYRELINField mesAverb = new StrSYRELINField("RESCISAO", "(6)");
        private StrSYRELINField formResci = new StrSYRELINField("RESCISAO", "(50)");
        private StrSYRELINField compContab = new StrSYRELINField("RESCISAO", "(6)");
        private StrSYRELINField idEnvio = new StrSYRELINField("RESCISAO", "(15)");
        private StrSYRELINField recESocial = new StrSYRELINField("RESCISAO", "(30)");
        /// <summary>
        /// Belongs to RESUMO_FOLHA and comes only from the default join; auxGetResc reads RESCISAO
        /// alone, so this field is not loaded there.
        /// </summary>
        private DateTimeSYRELINField dataPgt = new DateTimeSYRELINField("RESUMO_FOLHA");
        ////////////////////////////////////////////////////////////////////////////
        public Rescisao()
        {
            // Must exist before any query on this object, so it is created ahead of the field
            // setup.
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            // When CODIG_RESUM matches no summary, the left join returns DATA_PGTO as null, so
            // DataPgt stays empty for that row.
            SqlPadrao = "select RC.*, RF.DATA_PGTO from RESCISAO RC left join RESUMO_FOLHA RF on RC.CODIG_RESUM = RF.CODIG_RESUM";
            // Same alias that SqlPadrao gives RESCISAO.
            StrApelid = "RC";
            StrTitul = "Rescisões";
            atualCampos();
        }
        ////////////////////////////////////////////////////////////////////////////
        private void atualCampos()
        {
            chave.NomField = "CODIG_RESCI";
            chave.isChavPrim = true;
            deslig.NomField = "DESLI_RESCI";
            chavResum.NomField = "CODIG_RESUM";
            data.NomField = "DATA_RESCI";
            observacao.NomField = "OBSER_RESCI";
            codVincul.NomField = "CODIG_VINCU";
            ultRemun.NomField = "ULTRM_RESCI";
            salBase.NomField = "SABAS_RESCI";
            compl.NomField = "COMPL_RESCI";
            bloqResc.NomField = "BLOQU_RESCI";
            averbResc.NomField = "AVERB_RESCI";
            dtCriac.NomField = "CRIAC_RESCI";

            //esocial
            mesAverb.NomField = "MES_AVERB";
            formResci.NomField = "FORMU_RESCI";
            compContab.NomField = "COMPE_CONTA";
            dataPgt.NomField = "DATA_PGTO";
            idEnvio.NomField = "IDENT_ENVIO";
            recESocial.NomField = "RECIB_ESOCI";

            // The order of this array is the field order the base class works with; a new column
            // must be added here as well as named above.
            SYRELINField[] c = { chave, deslig, chavResum, data, observacao, codVincul, ultRemun, salBase, 
                             compl, bloqResc, averbResc, dtCriac, mesAverb, formResci, compContab, dataPgt,
                             idEnvio, recESocial };
            this.Campos = c;
        }
        ////////////////////////////////////////////////////////////////////////////
        public override void Consultar(string wherAux)
        {
            Consulta con = new Consulta(this);
            con.getConsulta();
            con = null;
        }
        ////////////////////////////////////////////////////////////////////////////
        private Rescisao auxGetResc(string where)
        {
            // objt is this object typed as the base class so it can be passed by ref to
            // setValueClassBD; the method casts whatever objt holds back to Rescisao on return.
            SYRELINClassBD objt = this;
            // The where text is appended unchanged, which is why both getRescisao overloads double
            // the quotes in their values before calling.
            string sql = "select * from RESCISAO where " + where;
            DataSet dtst = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            // Only the first row is read, and it counts as no match when its first column is
            // empty. With several matches, which row comes first is up to the database, since the
            // query has no order by.
            if (dtst.Tables[0].Rows.Count > 0)
                if (!dtst.Tables[0].Rows[0][0].ToString().Equals(""))
                {
                    // Reason code 22 is always read back as 21, so code that reads a termination
                    // never sees 22.
                    Funcao.setValueClassBD(ref objt, dtst.Tables[0].Rows[0]);
                    //22-Falecimento -> 21-RPPS Óbito
                    if (((Rescisao)objt).deslig.Value.ToString().Equals("22"))
                        ((Rescisao)objt).deslig.Value = "21";
                }
            dtst.Dispose();
            dtst = null;
            // With no usable row this object is returned as it was, so its fields keep the values
            // from the constructor or from an earlier lookup on the same instance.
            return (Rescisao)objt;
        }
        //////////////////////////////////////////////////////////////////////////
        public Rescisao getRescisao(string chavResum, bool trazExonCgComiss)
        {
            // Terminations with reason 97 are left out unless asked for. A null key is treated as
            // empty.
            string where = "CODIG_RESUM = '" + (chavResum ?? "").Replace("'", "''") + "'";
            if (!trazExonCgComiss)
                where += " and DESLI_RESCI <> '97'";
            // For example, key 123 with trazExonCgComiss false gives CODIG_RESUM = '123' and
            // DESLI_RESCI <> '97'; with true, only the first condition is sent.
            return auxGetResc(where);
        }
        //////////////////////////////////////////////////////////////////////////
        public Rescisao getRescisao(string matricula)
        {
            // A link code such as A'B becomes 'A''B' in the clause. No reason filter is applied
            // here, so a reason 97 termination can be returned by this overload.
            string where = "CODIG_VINCU = '" + (matricula ?? "").Replace("'", "''") + "'";
            return auxGetResc(where);
        }
        ////////////////////////////////////////////////////////////////////////////
        public DateTimeSYRELINField DtCriac
        {
            get { return this.dtCriac; }
            set { this.dtCriac = value; }
        }
        public CharSYRELINField AverbResc
        {
            get { return this.averbResc; }
            set { this.averbResc = value; }
        }
        public CharSYRELINField BloqResc
        {
            get { return this.bloqResc; }
            set { this.bloqResc = value; }
        }
        public CharSYRELINField Compl
        {
            get { return this.compl; }
            set { this.compl = value; }
        }
        public IntSYRELINField Chave
        {
            get { return this.chave; }
            set { this.chave = value; }
        }
        public IntSYRELINField Deslig
        {
            get { return this.deslig; }
            set { this.deslig = value; }
        }
        public IntSYRELINField ChavResum
        {
            get { return this.chavResum; }
            set { this.chavResum = value; }
        }
        public DateTimeSYRELINField Data
        {
            get { return this.data; }
            set { this.data = value; }
        }
        public StrSYRELINField Observacao
        {
            get { return this.observacao; }
            set { this.observacao = value; }
        }
        public StrSYRELINField CodVincul
        {
            get { return this.codVincul; }
            set { this.codVincul = value; }
        }
        public DoubSYRELINField UltRemun
        {
            get { return this.ultRemun; }
            set { this.ultRemun = value; }
        }
        public DoubSYRELINField SalBase
        {
            get { return this.salBase; }
            set { this.salBase = value; }
        }
        //esocial
        public StrSYRELINField MesAverb
        {
            get { return this.mesAverb; }
            set { this.mesAverb = value; }
        }
        public StrSYRELINField FormResci
        {
            get { return this.formResci; }
            set { this.formResci = value; }
        }
        public StrSYRELINField CompContab
        {
            get { return this.compContab; }
            set { this.compContab = value; }
        }
        public StrSYRELINField IdEnvio
        {
            get { return this.idEnvio; }
            set { this.idEnvio = value; }
        }
        public StrSYRELINField RecESocial
        {
            get { return this.recESocial; }
            set { this.recESocial = value; }
        }
        public DateTimeSYRELINField DataPgt
        {
            get { return this.dataPgt; }
            set { this.dataPgt = value; }
        }
    }
}
