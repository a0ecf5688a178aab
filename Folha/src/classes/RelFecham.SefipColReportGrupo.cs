/*
 * Compares each server's INSS figures for one payroll month against a corrected SEFIP Firebird
 * database that the user picks, and shows the comparison in a grid. confSefip opens the chosen GDB
 * file and asks for an institution. If needed, it narrows the payroll queries to the management
 * units that share that institution's CNPJ. It then lists the servers paid in the month and, for
 * each one with a PASEP, totals payroll events through carrTblRes and reads the SEFIP row with the
 * same inscription, writing payroll, SEFIP and difference columns onto the server row. Payroll
 * data goes through infoBD.Conn, while SEFIP data goes through the local mConn, which is closed
 * before the grid opens. ColReport and Grupo are plain property holders: a column's settings, and
 * a group that points at two ColReport entries plus flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Componentes.SYRELIN.Bases;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Text;

using System.Data.OracleClient;

using auxVB;
using comum;
using Folha.forms;
using System.Net.NetworkInformation;

namespace Folha.classes
{
    public partial class RelFecham
    {
        /// <summary>
        /// compet is used two ways: as "01/" + compet for the date that selects the employer rate,
        /// and through Funcao.soNumero for comparison with F.MES_FOLHA. The method ends with no
        /// output if the dialog is cancelled, the server answer is blank, the connection fails or
        /// no institution is chosen.
        /// </summary>
        public static void confSefip(String compet)
        {

            IDbConnection mConn = null;
            Conexao mConexao = null;
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.Title = "Selecione o Arquivo GDB SEFIP Corrigido";
            ofd.InitialDirectory = @"D:\Utilitarios\Editor de bytes\Teste";

            ofd.FileName = "SFPDB001.GDB";

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                string vServidor = utils.inputQuery("Informe o Servidor/Porta:", "localhost/3050", false);

                if (!vServidor.Trim().Equals(""))
                {
                    // The data source joins the server answer and the chosen path with a colon,
                    // e.g. "localhost/3050" and the picked GDB give
                    // "localhost/3050:<path>\SFPDB001.GDB".
                    mConexao = new Conexao(Conexao.Banco.Firebird, "FOLHA", vServidor + ":" + ofd.FileName, "SYSDBA",
                            "masterkey");

                    mConn = mConexao.getConexao();

                    try
                    {
                        if (mConn.State != ConnectionState.Open)
                            mConn.Open();
                    }
                    catch (Exception x)
                    {
                        // Setting the connection to null makes the check after the dialog end the
                        // method once the message is shown.
                        mConn = null;
                        MessageBox.Show("Erro ao tentar abrir a conexão: " + x.Message);
                    }
                }
            }

            ofd.Dispose();

            if (mConn == null)
                return;


            int codigInst = 1;

            bool vTodas = true;

            // vTodas comes back by reference, and only when it is false are the queries limited to
            // the institution's management units.
            codigInst = Funcoes.StrToIntDef(Instituicao.getInstSelec(ref vTodas, "")[0], 0);

            if (codigInst == 0)
                return;

            String whereInst = "";

            Instituicao instTemp = new Instituicao();

            instTemp.Chave.Value = codigInst.ToString();
            instTemp.setVlrObjChave();


            if (!vTodas)
            {
                string msel = "";

                // Quotes in the CNPJ are doubled so they stay inside the SQL literal, and group by
                // yields one row per unit code.
                string vsql = "select UG.CODIG_UNGES from UN_GESTORA UG where UG.CNPJ_UNGES = '" + Convert.ToString(instTemp.Cnpj.Value).Replace("'", "''") + "' group by UG.CODIG_UNGES";

                DataSet dsU = infoBD.ObjConexao.getDataSet(vsql, ref infoBD.Conn);

                foreach (DataRow vrowU in dsU.Tables[0].Rows)
                    msel += "(SEC.GESTO_SECRE = " + vrowU["CODIG_UNGES"].ToString() + ")or";

                // Each row appends "(...)or", so dropping the last two characters removes the
                // trailing "or". With no rows there is no unit to compare, so the method ends.
                if (msel.Length == 0)
                {
                    dsU.Dispose();
                    mConn.Close();
                    return;
                }
                msel = msel.Remove(msel.Length - 2);

                // With units 5 and 7, msel becomes "(SEC.GESTO_SECRE = 5)or(SEC.GESTO_SECRE = 7)",
                // and the outer parentheses keep the OR group together once it is appended after "
                // and ".
                if (dsU.Tables[0].Rows.Count > 1)
                    msel = "(" + msel + ")";

                dsU.Dispose();
                dsU = null;

                whereInst = msel;
            }

            utils.inicParada("Aguarde, analisando a SEFIP...");



            // Yields one row per server (PASEP and name) that has a payroll summary in the month,
            // restricted by whereInst when it is set.
            String sql = "select S.PASEP_SERVI, S.NOMES_SERVI from RESUMO_FOLHA RF join SERVI_VINCU SV on RF.CODIG_VINCU = SV.CODIG_VINCU "+
                "join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI join "+
                "FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA where F.MES_FOLHA = '"+Funcao.soNumero(compet)+"'";
            if (!whereInst.Equals(""))
                sql += " and " + whereInst;
            sql += " group by S.PASEP_SERVI, S.NOMES_SERVI";

           DataSet dsServi = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

           // Columns.Add with only a name creates string columns, so the doubles stored below
           // become text, and every later sum re-reads them through StrToCurrDef.
           dsServi.Tables[0].Columns.Add("BASE_SEM13_FOLHA");
           dsServi.Tables[0].Columns.Add("BASE_SEM13_SEFIP");
           dsServi.Tables[0].Columns.Add("BASE_SEM13_DIFER");
           dsServi.Tables[0].Columns.Add("PATRONAL_FOLHA");
           dsServi.Tables[0].Columns.Add("PATRONAL_SEFIP");
           dsServi.Tables[0].Columns.Add("PATRONAL_DIFER");
           dsServi.Tables[0].Columns.Add("SEGURADO_FOLHA");
           dsServi.Tables[0].Columns.Add("SEGURADO_SEFIP");
           dsServi.Tables[0].Columns.Add("SEGURADO_DIFER");

           // tblEvtB starts null and is passed by reference to carrTblRes for every server, so a
           // table it assigns carries over to later servers, while tblEvtC is recreated for each
           // server.
           DataTable tblEvtB = null;

           Double percPatr = utils.getPercPatr(true, Funcoes.StrToDate("01/" + compet));

           bool cancel = false;
            foreach (DataRow vrow in dsServi.Tables[0].Rows)
            {
                // Breaking out leaves the remaining rows without comparison values, but the
                // connection is still closed and the grid is still shown.
                if (utils.cancParada(dsServi.Tables[0].Rows.Count, true))
                {
                    cancel = true;
                    break;
                }

                // Servers without a PASEP are skipped, so all nine comparison columns stay empty
                // for them.
                if (!vrow["PASEP_SERVI"].ToString().Equals(""))
                {
                    String whereFolha;

                    // Payroll types '2' and '3' are excluded, so only the other payrolls of the
                    // month count toward the totals.
                    whereFolha = frmFolha.getSqlFolha() + " where F.MES_FOLHA = '" + Funcao.soNumero(compet) +
        "' and F.TIPO_FOLHA <> '2' and F.TIPO_FOLHA <> '3' and S.PASEP_SERVI = "+"'"+vrow["PASEP_SERVI"].ToString().Replace("'", "''")+"'";

                    if (!whereInst.Equals(""))
                        whereFolha += " and " + whereInst;

                    DataSet dsFolha = infoBD.ObjConexao.getDataSet(whereFolha, ref infoBD.Conn);
                   

                    DataTable tblEvtC = new System.Data.DataTable();

                    foreach (DataRow vrowF in dsFolha.Tables[0].Rows)
                    {
                        carrTblRes(ref tblEvtC, ref tblEvtB, vrowF, compet);                        
                    }

                    Double valMes13 = 0;

                    // Event 999999 adds to both the base and valMes13, which feeds the employer
                    // share. EVENT_VINCU 8 or 27 adds to SEGURADO_FOLHA. Because of the else-if, a
                    // 999999 row never counts as both.
                    foreach (DataRow vDr in tblEvtC.Rows)
                    {
                        double vVlr = Funcoes.StrToCurrDef(vDr["VALOR_EVENT"].ToString(), 0);
                        if (vDr["CODIG_EVENT"].ToString().Equals("999999"))
                        {
                            vrow["BASE_SEM13_FOLHA"] = Funcoes.StrToCurrDef(vrow["BASE_SEM13_FOLHA"].ToString(), 0) + vVlr;
                            valMes13 += vVlr;
                        }
                        else if (vDr["EVENT_VINCU"].ToString().Equals("8") || vDr["EVENT_VINCU"].ToString().Equals("27"))
                            vrow["SEGURADO_FOLHA"] = Funcoes.StrToCurrDef(vrow["SEGURADO_FOLHA"].ToString(), 0) + vVlr;
                    }

                    // percPatr is a percentage, so a base of 1000.00 with percPatr 20 gives 1000 ×
                    // 0.20 = 200.00, rounded to cents.
                    double vVlA = Math.Round((double)(valMes13 * (percPatr/100)),2);

                    vrow["PATRONAL_FOLHA"] = vVlA;    

                    tblEvtC.Dispose();
                    tblEvtC = null;

                    dsFolha.Dispose();
                    dsFolha = null;

                    // The SEFIP person is matched by nu_inscricao against the server's PASEP, with
                    // quotes doubled as in the payroll query.
                    string sqlSefip = @"select S.nu_inscricao, PF.no_pessoa, IT.vr_remuneracao_sem_13_salario, IT.vr_remuneracao_13_salario,  IT.vr_base_calc_13_sal_prev_social, IT.vr_base_calculo_previdencia,  IT.vr_base_calculo_trabalhador, IT.vr_retido_segudo, IT.vr_devido_inss from SFPTB054_MVTOFINANTRABALOC IT
join SFPTB010_VINCULO SV on IT.NU_VINCULO = SV.NU_VINCULO join SFPTB005_PESSOA S on SV.NU_PESSOA_FILHO = S.NU_PESSOA
join SFPTB007_PESSOANATURAL PF on S.NU_PESSOA = PF.NU_PESSOA where S.nu_inscricao = '" + vrow["PASEP_SERVI"].ToString().Replace("'", "''") + "'";

                    DataSet dsSEFIP = mConexao.getDataSet(sqlSefip, ref mConn);

                    // Only the first SEFIP row is read. With no rows, the SEFIP columns stay empty
                    // for this server.
                    if (dsSEFIP.Tables[0].Rows.Count > 0)
                    {
                        // The SEFIP base adds the remuneration without and with the 13th salary,
                        // e.g. 3000.00 + 0.00 = 3000.00, to set against the payroll's 999999
                        // total.
                        vrow["BASE_SEM13_SEFIP"] = Funcoes.StrToCurrDef(dsSEFIP.Tables[0].Rows[0]["vr_remuneracao_sem_13_salario"].ToString(), 0) +
                        Funcoes.StrToCurrDef(dsSEFIP.Tables[0].Rows[0]["vr_remuneracao_13_salario"].ToString(), 0);

                        vrow["SEGURADO_SEFIP"] = Funcoes.StrToCurrDef(dsSEFIP.Tables[0].Rows[0]["vr_devido_inss"].ToString(), 0);
                    }

                    // Differences are payroll minus SEFIP, rounded to cents, e.g. 3000.00 −
                    // 2950.50 = 49.50. A positive value means the payroll is higher.
                    vrow["BASE_SEM13_DIFER"] = Math.Round(Funcoes.StrToCurrDef(vrow["BASE_SEM13_FOLHA"].ToString(), 0) - Funcoes.StrToCurrDef(vrow["BASE_SEM13_SEFIP"].ToString(), 0),2);
                    vrow["SEGURADO_DIFER"] = Math.Round(Funcoes.StrToCurrDef(vrow["SEGURADO_FOLHA"].ToString(), 0) - Funcoes.StrToCurrDef(vrow["SEGURADO_SEFIP"].ToString(), 0),2);

                    dsSEFIP.Dispose();
                    dsSEFIP = null;
                }
            } //servidores

            // Only the SEFIP connection is closed here, and infoBD.Conn is left open for the rest
            // of the program.
            mConn.Close();
            mConn = null;
            mConexao = null;

           

            utils.finalParada();

            // The grid is modal, so dsServi is disposed only after the user closes it.
            frmTesteTBL frm = new frmTesteTBL(dsServi.Tables[0]);

            frm.ShowDialog();
            frm.Dispose();
           

            dsServi.Dispose();
            dsServi = null;

        }

        /// <summary>
        /// These static fields are shared by every caller of RelFecham, and FtodEvtNaoIncid starts
        /// as a lone "|".
        /// </summary>
        private static bool FEhFolOld = false;
        private static bool FEhImpor = false;
        private static DataTable FTblIncFol = null;
        private static string FtodEvtNaoIncid = "|";

    }
    /// <summary>
    /// Holds one report column's settings with no behaviour. It starts visible, at ColInic 0, with
    /// an empty EspAntes and with both Currency and Integer false.
    /// </summary>
    public class ColReport
    {
        private String fieldName;
        private String display;
        private int tamanho;
        private int colInic = 0;
        private char alinAbrev;
        private bool visivel = true;
        private String espAntes = "";
        private bool currency = false;
        private bool integer = false;

        public ColReport() { }

        public Boolean Integer
        {
            get { return this.integer; }
            set { integer = value; }
        }

        public String EspAntes
        {
            get { return this.espAntes; }
            set { espAntes = value; }
        }
        public Boolean Currency
        {
            get { return this.currency; }
            set { currency = value; }
        }

        public String FieldName
        {
            get { return this.fieldName; }
            set { fieldName = value; }
        }

        public Boolean Visivel
        {
            get { return this.visivel; }
            set { visivel = value; }
        }

        public String Display
        {
            get { return this.display; }
            set { display = value; }
        }

        public int Tamanho
        {
            get { return this.tamanho; }
            set { tamanho = value; }
        }
        
        public int ColInic
        {
            get { return this.colInic; }
            set { colInic = value; }
        }

        public char AlinAbrev
        {
            get { return this.alinAbrev; }
            set { alinAbrev = value; }
        }
    }

    /// <summary>
    /// Holds a grouping's settings: code and description columns as ColReport, a subtitle and a
    /// closing title. SomGrupo, ContReg and NovPagFim all start true.
    /// </summary>
    public class Grupo
    {
        private ColReport cpoCodig;
        private ColReport cpoDescr;
        private String subTitDesc;
        private String titFechGrp = "TOTAL DO GRUPO: ";
        private bool somGrupo = true;
        private bool contReg = true;
        private bool novPagFim = true;

        public Grupo() { }

        public String TitFechGrp
        {
            get { return this.titFechGrp; }
            set { titFechGrp = value; }
        }

        public bool NovPagFim
        {
            get { return this.novPagFim; }
            set { novPagFim = value; }
        }

        public bool SomGrupo
        {
            get { return this.somGrupo; }
            set { somGrupo = value; }
        }

        public bool ContReg
        {
            get { return this.contReg; }
            set { contReg = value; }
        }

        public String SubTitDesc
        {
            get { return this.subTitDesc; }
            set { subTitDesc = value; }
        }

        public ColReport CpoCodig
        {
            get { return this.cpoCodig; }
            set { cpoCodig = value; }
        }

        public ColReport CpoDescr
        {
            get { return this.cpoDescr; }
            set { cpoDescr = value; }
        }
    }

}
