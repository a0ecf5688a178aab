/*
 * Maps payment receipts to the RECIBO table through the SYRELIN base model. The constructor builds
 * an executor on the connection held by infoBD, sets the alias "REC" and calls atualCampos.
 * atualCampos names each column, marks exercise and number as the composite key and publishes the
 * field list as Campos. Consultar opens the search form with the caller's filter. getRecibo loads
 * a row by summary key straight from infoBD.ObjConexao and copies it into this instance through
 * Funcao.setValueClassBD. The gross and tax amounts and the two flags are plain properties that
 * callers fill and read; nothing here computes them.
 */
using System;
using System.Windows.Forms;
using System.Data;

using Componentes.SYRELIN.Bases;
using Folha.classes;
namespace Folha
{
    /// <summary>
    /// Payment receipt keyed by year plus receipt number, with a flag for each tax that applies
    /// (INSS, IPM, IRRF, ISS).
    /// </summary>
    public class Recibo : SYRELINClassBD
    {
        /// <summary>
        /// These amounts live in memory only; they are not in Campos and are never saved to RECIBO.
        /// </summary>
        private double vlrBruto = 0;
        private double vlrISS = 0;
        private double vlrINSS = 0;
        private double vlrIRRF = 0;
                
        /// <summary>
        /// The second argument gives the column size in parentheses, so the exercise holds four
        /// characters and the receipt number five.
        /// </summary>
        private StrSYRELINField exerc = new StrSYRELINField("RECIBO", "(4)");
        private StrSYRELINField numer = new StrSYRELINField("RECIBO", "(5)");
        private DateTimeSYRELINField data = new DateTimeSYRELINField("RECIBO");
        private StrSYRELINField hist1 = new StrSYRELINField("RECIBO", "(80)");
        private StrSYRELINField hist2 = new StrSYRELINField("RECIBO", "(80)");
        private StrSYRELINField codVincul = new StrSYRELINField("RECIBO", "(15)");
        /// <summary>
        /// CODIG_RESUM links the receipt to a summary record and is the column getRecibo searches
        /// on.
        /// </summary>
        private IntSYRELINField chavResum = new IntSYRELINField("RECIBO");
        private CharSYRELINField aplicINSS = new CharSYRELINField("RECIBO");
        private CharSYRELINField aplicIPM = new CharSYRELINField("RECIBO");
        private CharSYRELINField aplicIRRF = new CharSYRELINField("RECIBO");
        private CharSYRELINField aplicISS = new CharSYRELINField("RECIBO");

        private StrSYRELINField catSfp = new StrSYRELINField("RECIBO", "(2)");
        private StrSYRELINField cbo = new StrSYRELINField("RECIBO", "(6)");
        private StrSYRELINField codRecDirf = new StrSYRELINField("RECIBO", "(4)");


        /// <summary>
        /// Neither flag is mapped to a column; ImpFedAut starts out true.
        /// </summary>
        private bool ehLocac = false;
        public bool ImpFedAut = true;

        public Recibo()
            : base()
        {
            
            // This is the same connection that getRecibo queries directly, so both paths see the
            // same database session.
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            this.StrApelid = "REC";
            // atualCampos runs last in the constructor, so column names and Campos are set before
            // any caller uses the instance.
            atualCampos();
        }

        private void atualCampos()
        {
            this.exerc.NomField = "EXERC_RECIB";
            // Both exercise and number are flagged as key, so a row is identified by the pair and
            // not by the number alone.
            this.exerc.isChavPrim = true;

            this.numer.NomField = "NRREC_RECIB";
            this.numer.isChavPrim = true;

            this.data.NomField = "DATAS_RECIB";
            // Only the date and CODIG_VINCU are marked required; the other mapped columns may be
            // left empty.
            this.data.Requerido = true;
            this.data.ApelidField = "Data";
            this.hist1.NomField = "HIST1_RECIB";
            this.hist2.NomField = "HIST2_RECIB";
            this.codVincul.NomField = "CODIG_VINCU";
            this.codVincul.Requerido = true;
            this.codVincul.ApelidField = "Matrícula";
            // CODIG_RESUM gets no caption, like the tax flags and tax codes below it.
            this.chavResum.NomField = "CODIG_RESUM";
            this.aplicINSS.NomField = "APLIC_INSS";
            this.aplicIPM.NomField = "APLIC_IPM";
            this.aplicIRRF.NomField = "APLIC_IRRF";
            this.aplicISS.NomField = "APLIC_ISS";
            this.catSfp.NomField = "CATEG_SEFIP";
            this.cbo.NomField = "CBO_RECIB";
            this.codRecDirf.NomField = "CDREC_DIRF";

            // Only the fields in this array are read and written; the amounts and flags above are
            // left out.
            SYRELINField[] aux = { this.exerc, this.numer, this.data, this.hist1, this.hist2, this.codVincul, 
                               this.chavResum, this.aplicINSS, this.aplicIPM, this.aplicIRRF, this.aplicISS, 
                               this.catSfp, this.cbo, this.codRecDirf };
            this.Campos = aux;
        }

        /// <summary>
        /// Unlike Avaliacao.Consultar, the caller's filter is handed on to the search through
        /// WherAux.
        /// </summary>
        public override void Consultar(string wherAux)
        {
            Consulta c = new Consulta(this);
            c.WherAux = wherAux;
            c.getConsulta();
        }

        /// <summary>
        /// Fills this instance with the first receipt linked to the given summary key and returns
        /// it. When no row matches, its earlier field values remain unchanged.
        /// </summary>
        public Recibo getRecibo(string chavResum)
        {
            // objAux refers to this same instance, so setValueClassBD writes straight into the
            // current receipt.
            SYRELINClassBD objAux =  this;
            // A null key gives an empty comparison value, and any non-digit characters are dropped
            // before the key is placed in the query.
            string strSQL = "select * from RECIBO where CODIG_RESUM = '" + (chavResum == null ? "" : Funcao.soNumero(chavResum)) + "'";
            // The query goes through infoBD.ObjConexao and not through ExecBco, and the row is
            // copied field by field afterwards.
            DataSet ds = infoBD.ObjConexao.getDataSet(strSQL, ref infoBD.Conn);
            // The second check skips a first row whose first column reads as empty text. In that
            // case nothing is copied, just as when no row comes back.
            if (ds.Tables[0].Rows.Count > 0)
                if (ds.Tables[0].Rows[0][0].ToString().Equals("") == false)
                    Funcao.setValueClassBD(ref objAux, ds.Tables[0].Rows[0]);
            // The DataSet is only needed while its row is copied, so it is disposed before
            // returning.
            ds.Dispose();
            ds = null;

            // The cast always succeeds because objAux is this instance, which is returned whether
            // or not a row was found. Callers must check a field such as Numer to tell whether one
            // was loaded.
            return (Recibo)objAux;
        }

        /// <summary>
        /// The setters only store the value. Changing VlrBruto does not recompute VlrISS, VlrINSS
        /// or VlrIRRF.
        /// </summary>
        public double VlrBruto
        {
            get { return vlrBruto; }
            set
            {
                vlrBruto = value;
            }
        }
        public double VlrISS
        {
            get { return vlrISS; }
            set
            {
                vlrISS = value;
            }
        }
        public double VlrINSS
        {
            get { return vlrINSS; }
            set
            {
                vlrINSS = value;
            }
        }
        public double VlrIRRF
        {
            get { return vlrIRRF; }
            set
            {
                vlrIRRF = value;
            }
        }
        public CharSYRELINField AplicINSS
        {
            get { return aplicINSS; }
            set { aplicINSS = value; }
        }
        public CharSYRELINField AplicIPM
        {
            get { return aplicIPM; }
            set { aplicIPM = value; }
        }
        public CharSYRELINField AplicIRRF
        {
            get { return aplicIRRF; }
            set { aplicIRRF = value; }
        }
        public CharSYRELINField AplicISS
        {
            get { return aplicISS; }
            set { aplicISS = value; }
        }
        public StrSYRELINField Exerc
        {
            get { return exerc; }
            set { exerc = value; }
        }
        public StrSYRELINField Numer
        {
            get { return numer; }
            set { numer = value; }
        }
        public DateTimeSYRELINField Data
        {
            get { return data; }
            set { data = value; }
        }
        public StrSYRELINField Hist1
        {
            get { return hist1; }
            set { hist1 = value; }
        }
        public StrSYRELINField Hist2
        {
            get { return hist2; }
            set { hist2 = value; }
        }
        public StrSYRELINField CodVincul
        {
            get { return codVincul; }
            set { codVincul = value; }
        }
        public IntSYRELINField ChavResum
        {
            get { return chavResum; }
            set { chavResum = value; }
        }
        public StrSYRELINField CatSfp
        {
            get { return catSfp; }
            set { catSfp = value; }
        }
        public StrSYRELINField Cbo
        {
            get { return cbo; }
            set { cbo = value; }
        }
        public StrSYRELINField CodRecDirf
        {
            get { return codRecDirf; }
            set { codRecDirf = value; }
        }
        /// <summary>
        /// EhLocac only wraps the in-memory flag; setting it does not change the mapped columns or
        /// the tax flags.
        /// </summary>
        public bool EhLocac
        {
            get { return ehLocac; }
            set { ehLocac = value; }
        }
    }
}
