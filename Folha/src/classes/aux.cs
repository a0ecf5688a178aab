/*
 * Plain data holders: each class only stores values in public fields or get/set properties, with
 * no calculation, validation or I/O of its own. Callers fill the holders and read them back, so
 * any rule, such as date order in Periodo or the scale of a percentage, depends on the code that
 * uses them. Numbers start at zero, most strings start as empty text, and table, writer, array and
 * account references start at null, unless noted otherwise.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using comum;

namespace Folha.classes
{
    /// <summary>
    /// Holds two dates with no check on their order: Data1 may be later than Data2. Both stay
    /// DateTime.MinValue until they are assigned.
    /// </summary>
    public class Periodo
    {
        private DateTime data1;
        private DateTime data2;
        public DateTime Data2
        {
            get { return data2; }
            set { data2 = value; }
        }
        public DateTime Data1
        {
            get { return data1; }
            set { data1 = value; }
        }
    }

    /// <summary>
    /// Holds numeric values as doubles plus three int counters. Every value starts at 0 and nothing
    /// here resets them, so a reused instance keeps its earlier values.
    /// </summary>
    public class ResGFIP
    {
        private double basCalSemDec = 0;
        private double basCalDec = 0;
        private double vlrDecim = 0;
        private double basRecibo = 0;
        private double basCalIPM = 0;
        private double totSalFam = 0;
        private double totSalMat = 0;
        private double inssConsig = 0;
        private double inssConsigPS = 0;
        private double totSalFam2 = 0;
        private double totSalMat2 = 0;
        private double ipmConsig = 0;
        private int qtdeFunc = 0;
        private int qtdeIPM = 0;
        private int qtdeRecib = 0;
        public int QtdeRecib
        {
            get { return qtdeRecib; }
            set { qtdeRecib = value; }
        }
        /// <summary>
        /// Percentages are stored as plain doubles; nothing here fixes whether 20 or 0.20 is meant.
        /// </summary>
        private double percPatrFol = 0;
        private double percPatrIPMFol = 0;
        private double percComplIPMFol = 0;
        private double totAfastIPM = 0;
        private double totAfastMat13 = 0;
        private double basForINSS = 0;
        private double auxReclusIPM = 0;
        private double patronINSS = 0;
        private double irrfConsig = 0;
        private double pensAlimen = 0;
        /// <summary>
        /// A public field, not a property; it stays null until a caller assigns a DataTable, so
        /// readers must check for null before using it.
        /// </summary>
        public DataTable tblAposEspec = null;
        public double BasRecibo
        {
            get { return basRecibo; }
            set { basRecibo = value; }
        }
        public double InssConsig
        {
            get { return inssConsig; }
            set { inssConsig = value; }
        }
        public double InssConsigPS
        {
            get { return inssConsigPS; }
            set { inssConsigPS = value; }
        }
        public double IpmConsig
        {
            get { return ipmConsig; }
            set { ipmConsig = value; }
        }
        public int QtdeFunc
        {
            get { return qtdeFunc; }
            set { qtdeFunc = value; }
        }
        public int QtdeIPM
        {
            get { return qtdeIPM; }
            set { qtdeIPM = value; }
        }
        public double TotSalMat
        {
            get { return totSalMat; }
            set { totSalMat = value; }
        }
        public double TotSalFam
        {
            get { return totSalFam; }
            set { totSalFam = value; }
        }
        public double TotSalMat2
        {
            get { return totSalMat2; }
            set { totSalMat2 = value; }
        }
        public double TotSalFam2
        {
            get { return totSalFam2; }
            set { totSalFam2 = value; }
        }
        public double VlrDecim
        {
            get { return vlrDecim; }
            set { vlrDecim = value; }
        }
        public double BasCalDec
        {
            get { return basCalDec; }
            set { basCalDec = value; }
        }
        public double BasCalIPM
        {
            get { return basCalIPM; }
            set { basCalIPM = value; }
        }
        public double BasCalSemDec
        {
            get { return basCalSemDec; }
            set { basCalSemDec = value; }
        }
        public double PercPatrFol
        {
            get { return percPatrFol; }
            set { percPatrFol = value; }
        }
        public double PercPatrIPMFol
        {
            get { return percPatrIPMFol; }
            set { percPatrIPMFol= value; }
        }
        public double PercComplIPMFol
        {
            get { return percComplIPMFol; }
            set { percComplIPMFol= value; }
        }
        public double TotAfastIPM
        {
            get { return totAfastIPM; }
            set { totAfastIPM= value; }
        }
        public double TotAfastMat13
        {
            get { return totAfastMat13; }
            set { totAfastMat13 = value; }
        }
        public double BasForINSS
        {
            get { return basForINSS; }
            set { basForINSS = value; }
        }
        public double AuxReclusIPM
        {
            get { return auxReclusIPM; }
            set { auxReclusIPM = value; }
        }
        public double PatronINSS
        {
            get { return patronINSS; }
            set { patronINSS = value; }
        }
        public double IrrfConsig
        {
            get { return irrfConsig; }
            set { irrfConsig = value; }
        }
        public double PensAlimen
        {
            get { return pensAlimen; }
            set { pensAlimen = value; }
        }
    }

    /// <summary>
    /// Groups a base, a total and a percentage. No method derives one from the others, so TotDesc
    /// is whatever the caller stored. baseCalc has no initializer but, as a double field, also
    /// starts at 0.
    /// </summary>
    public class BasConsig
    {
        private double baseCalc;
        private double totDesc = 0;
        private double percent = 0;
        public double BaseCalc
        {
            get { return baseCalc; }
            set { baseCalc = value; }
        }
        public double TotDesc
        {
            get { return totDesc; }
            set { totDesc = value; }
        }
        public double Percent
        {
            get { return percent; }
            set { percent = value; }
        }

    }

    /// <summary>
    /// Pairs an int version number with SQL text. Sql starts null because it has no initializer,
    /// unlike most strings in this file.
    /// </summary>
    public class InstSQLAtt
    {
        private int versao;
        private string sql;

        public InstSQLAtt() { }
        public int Versao
        {
            get { return versao; }
            set { versao = value; }
        }

        public string Sql
        {
            get { return sql; }
            set { sql = value; }
        }

    }

    /// <summary>
    /// Two doubles for progress display; Percent is not computed from VlrProgress here.
    /// </summary>
    public class auxProgress
    {
        private double vlrProgress = 0;
        private double percent = 0;
        public double VlrProgress
        {
            get { return vlrProgress; }
            set { vlrProgress = value; }
        }
        public double Percent
        {
            get { return percent; }
            set { percent = value; }
        }
    }

    /// <summary>
    /// Bundles three title strings, a StreamWriter, two DataTables, and several flags and options.
    /// </summary>
    public class KitContChq
    {
        private bool ehCompl = false;
        /// <summary>
        /// The mode is kept as text that defaults to "1", not as a number or enum.
        /// </summary>
        private string modGraf = "1";
        private string linh1Tit = "";
        private string linh2Tit = "";
        private string linh3Tit = "";
        /// <summary>
        /// Only holds the writer reference; this class never opens, flushes or disposes it, so the
        /// code that assigns it owns its lifetime.
        /// </summary>
        private System.IO.StreamWriter arqTxt = null;
        private System.Data.DataTable tblDados = null;
        private System.Data.DataTable tblItens = null;
        /// <summary>
        /// EvtsCons and PercMarCons are public fields rather than properties; PercMarCons defaults
        /// to 30.
        /// </summary>
        public string EvtsCons = "";
        public double PercMarCons = 30;

        public bool EhCompl
        {
            get { return ehCompl; }
            set { ehCompl = value; }
        }

        public string ModGraf
        {
            get { return modGraf; }
            set { modGraf = value; }
        }

        public string Linh1Tit
        {
            get { return linh1Tit; }
            set { linh1Tit = value; }
        }
        public string Linh2Tit
        {
            get { return linh2Tit; }
            set { linh2Tit = value; }
        }
        public string Linh3Tit
        {
            get { return linh3Tit; }
            set { linh3Tit = value; }
        }
        public System.IO.StreamWriter ArqTxt
        {
            get { return arqTxt; }
            set { arqTxt = value; }
        }
        public System.Data.DataTable TblDados
        {
            get { return tblDados; }
            set { tblDados = value; }
        }
        public System.Data.DataTable TblItens
        {
            get { return tblItens; }
            set { tblItens = value; }
        }

        //flag para imprimir os dados do
        //cabecalho da folha da instituicao
        //nas paginas subsequentes 
        public bool ImpCabInst = true;

        /// <summary>
        /// A public field that defaults to false, unlike ImpCabInst, which defaults to true.
        /// </summary>
        public bool AplicFGTS = false;

    }

    /// <summary>
    /// Holds the values for one record: a text identifier, a category code that defaults to "13", a
    /// date, a decimal amount, three double amounts, an int key and two flags.
    /// </summary>
    public class auxGerRecib
    {
        private string matric = "";
        private string catSfp = "13";
        /// <summary>
        /// Starts at DateTime.MinValue, so a holder that was never given a date reads as that
        /// value.
        /// </summary>
        private DateTime data = DateTime.MinValue;
        /// <summary>
        /// Valor is a decimal while IssCons, InssCons and IrrfCons are doubles, so combining them
        /// needs an explicit cast.
        /// </summary>
        private decimal valor = 0;
        private double issCons = 0;
        private double inssCons = 0;
        private double irrfCons = 0;
        private int chavSecret = 0;
        private bool impFedAut = false;
        private bool ehRecLocac = false;

        public string Matric
        {
            get { return matric; }
            set { matric = value; }
        }
        public string CatSfp
        {
            get { return catSfp; }
            set { catSfp = value; }
        }
        public DateTime Data
        {
            get { return data; }
            set { data = value; }
        }
        public decimal Valor
        {
            get { return valor; }
            set { valor = value; }
        }
        public double IssCons
        {
            get { return issCons; }
            set { issCons = value; }
        }
        public double InssCons
        {
            get { return inssCons; }
            set { inssCons = value; }
        }
        public double IrrfCons
        {
            get { return irrfCons; }
            set { irrfCons = value; }
        }
        public int ChavSecret
        {
            get { return chavSecret; }
            set { chavSecret = value; }
        }
        public bool ImpFedAut
        {
            get { return impFedAut; }
            set { impFedAut = value; }
        }
        public bool EhRecLocac
        {
            get { return ehRecLocac; }
            set { ehRecLocac = value; }
        }

        /// <summary>
        /// Histor1, Histor2 and Cbo are public fields that default to empty text, not properties.
        /// </summary>
        public string Histor1 = "";
        public string Histor2 = "";
        public string Cbo = "";
    }

    /// <summary>
    /// Pairs an int with a string, starting at 0 and empty text.
    /// </summary>
    public class auxEventConf
    {
        private int chavEvto = 0;
        private string formEvConf = "";
        public int ChavEvto
        {
            get { return chavEvto; }
            set { chavEvto = value; }
        }
        public string FormEvConf
        {
            get { return formEvConf; }
            set { formEvConf = value; }
        }
    }

    public class auxFiltAvanc
    {
        /// <summary>
        /// Starts null; nothing here allocates the array, so readers must check for null before
        /// indexing it.
        /// </summary>
        public string[] FTodXMLBkpSeq = null;
        //Monta o WHERE das consultas
        public string SqlWher = "";
        //Indica se deve listar somente os funcionarios ativos
        public bool SoAtiv = true;
    }

    /// <summary>
    /// Descricao and CNPJ are plain strings with no format check; CtaUG stays null until it is
    /// assigned.
    /// </summary>
    public class auxUnidGest
    {
        public string Descricao = "";
        public string CNPJ = "";
        public ContasUG CtaUG = null;
    }
}
