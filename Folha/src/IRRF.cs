/*
 * Maps the IRRF table onto an object built on SYRELINClassBD, with limit, percentage and start
 * date as key columns plus four non-key deduction values. It reads the brackets in force on a
 * date, derives a yearly amount from the lowest limit, and refreshes the table from a web service.
 * getFxsIRRF takes the newest group of rows starting on or before the date, or the oldest group
 * when none qualifies. attTblWEB writes each downloaded row with alterar or inserir. It then
 * rebuilds the whole table when the local copy ends up with more rows than the download.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using comum;
using Componentes.SYRELIN.Bases;
using System.Windows.Forms;
using System.IO;

namespace Folha
{
    /*
    'Histórico de IRRF
    */
    public class Irrf : SYRELINClassBD
    {
        /// <summary>
        /// Only limite, percent and datInicio become key columns in atualCampos. deducao, depend,
        /// dedSimpl and ded65Anos are plain columns.
        /// </summary>
        private DoubSYRELINField limite = new DoubSYRELINField("IRRF");
        private DoubSYRELINField percent = new DoubSYRELINField("IRRF");
        private DateTimeSYRELINField datInicio = new DateTimeSYRELINField("IRRF");
        private DoubSYRELINField deducao = new DoubSYRELINField("IRRF");
        private DoubSYRELINField depend = new DoubSYRELINField("IRRF");
        private DoubSYRELINField dedSimpl = new DoubSYRELINField("IRRF");
        private DoubSYRELINField ded65Anos = new DoubSYRELINField("IRRF");

        /*'---------------------------------------------------
         '                  Método Construtor
         '---------------------------------------------------*/
        public Irrf()
            : base()
        {
            // ExecBco is bound to the shared connection in classes.infoBD before the fields are
            // set up. Every Irrf, including each element returned by getFxsIRRF, builds its own
            // ExecBanco over that connection.
            ExecBco = new ExecBanco(global::Folha.classes.infoBD.ObjConexao, ref global::Folha.classes.infoBD.Conn);
            this.atualCampos();
        }
        /*'---------------------------------------------------
        '          Inicializa parâmetros dos campos
        '---------------------------------------------------*/
        private void atualCampos()
        {
            limite.NomField = "LIMIT_IRRF";
            limite.isChavPrim = true;
            percent.NomField = "PERCE_IRRF";
            percent.isChavPrim = true;
            percent.TamField = "(6, 4)";
            datInicio.NomField = "INICI_IRRF";
            datInicio.isChavPrim = true;
            deducao.NomField = "DEDUC_IRRF";
            depend.NomField = "VLRDP_IRRF";
            dedSimpl.NomField = "DEDUC_SIMPL";
            ded65Anos.NomField = "DEDUC_65ANOS";

            // This array, in this order, becomes base.Campos. All seven columns are mapped, and
            // the first three form the composite key.
            SYRELINField[] camposAux = { limite, percent, datInicio, deducao, depend, dedSimpl, ded65Anos };
            base.Campos = camposAux;
        }
        /*'---------------------------------------------------
        '        Sobrecarga do método Consultar
        '
        ' Parâmetros do método:
        '
        '    wherAux:     Clausula SQL WHERE (opcional)
         '---------------------------------------------------*/
        public override void Consultar(String wherAux)
        {

        }
        /*'---------------------------------------------------
        ' PROPRIEDADES
        '---------------------------------------------------*/

        public Componentes.SYRELIN.Bases.DoubSYRELINField Deducao
        {
            get { return deducao; }
            set { deducao = value; }
        }

        public Componentes.SYRELIN.Bases.DoubSYRELINField Depend
        {
            get { return depend; }
            set { depend = value; }
        }
        public Componentes.SYRELIN.Bases.DoubSYRELINField Limite
        {
            get { return limite; }
            set { limite = value; }
        }

        public Componentes.SYRELIN.Bases.DoubSYRELINField Percent
        {
            get { return percent; }
            set { percent = value; }
        }
        public Componentes.SYRELIN.Bases.DateTimeSYRELINField DatInicio
        {
            get { return datInicio; }
            set { datInicio = value; }
        }

        public Componentes.SYRELIN.Bases.DoubSYRELINField DedSimpl
        {
            get { return dedSimpl; }
            set { dedSimpl = value; }
        }
        public Componentes.SYRELIN.Bases.DoubSYRELINField Ded65Anos
        {
            get { return ded65Anos; }
            set { ded65Anos = value; }
        }

        /// <summary>
        /// Método que retorna um array com os valores de IRRF da data passada por parametro
        /// </summary>
        /// <param name="data">Data para retornar os valores de IRRF</param>
        /// <returns>Array com os valores de IRRF da data passada por parametro</returns>
        public Irrf[] getFxsIRRF(DateTime data)
        {
            // Selects every row starting on or before data, newest start first and by ascending
            // limit within a date. The third argument is built from the date, for example
            // IRRF_MEM_15062020.
            DataSet dsAux = classes.utils.getDsBdOuMemor("", "1", "IRRF_MEM_" + data.ToString("ddMMyyyy"), "select * from IRRF where INICI_IRRF <= '" + ExecBco.getFormDatSQL(data) + "' order by INICI_IRRF desc, LIMIT_IRRF", ExecBco);
            String verDat = "";
            System.Data.DataTable dtAux = new DataTable();
            foreach (DataRow drAux in dsAux.Tables[0].Rows)
            {
                // The first row fixes verDat and copies the column names. Columns added by name
                // only are string columns, so values are copied as text.
                if (verDat.Equals(""))
                {
                    verDat = drAux["INICI_IRRF"].ToString();
                    for (int i = 0; i < dsAux.Tables[0].Columns.Count; i++)
                        dtAux.Columns.Add(dsAux.Tables[0].Columns[i].ColumnName);
                }
                // Rows are kept until the start date changes. With the descending order, this
                // leaves only the newest table not after data.
                if (verDat.Equals(drAux["INICI_IRRF"].ToString()))
                {
                    DataRow dr = dtAux.NewRow();
                    for (int i = 0; i < dsAux.Tables[0].Columns.Count; i++)
                        dr[i] = drAux[dsAux.Tables[0].Columns[i].ToString()].ToString();
                    dtAux.Rows.Add(dr);
                }
                else
                    break;
            }//Foreach
            // Nothing was found on or before data, so the oldest start date in IRRF is read. If
            // none exists, the user is told the table is empty before the query runs with
            // MinValue.
            if (verDat.Equals(""))
            {
                DateTime dtInic = DateTime.MinValue;
                String sql = "select min(INICI_IRRF) from IRRF";
                dsAux.Dispose();
                dsAux = classes.infoBD.ObjConexao.getDataSet(sql, ref classes.infoBD.Conn);
                if (dsAux.Tables[0].Rows.Count > 0)
                    if (!dsAux.Tables[0].Rows[0][0].ToString().Equals(""))
                        dtInic = comum.Funcoes.StrToDate(dsAux.Tables[0].Rows[0][0].ToString());
                dsAux.Dispose();
                if (dtInic == DateTime.MinValue)
                    MessageBox.Show("A tabela de IRRF está vazia!!!\nAcesse Administrativo/Atualização geral das Tabelas Auxiliares");
                // Anchored at the oldest start date, the same query can only return that first
                // table's rows.
                sql = "select * from IRRF where INICI_IRRF <= '" + ExecBco.getFormDatSQL(dtInic) + "' order by INICI_IRRF desc, LIMIT_IRRF";
                dsAux = classes.infoBD.ObjConexao.getDataSet(sql, ref classes.infoBD.Conn);
                foreach (DataRow drAux in dsAux.Tables[0].Rows)
                {
                    if (verDat.Equals(""))
                    {
                        verDat = drAux["INICI_IRRF"].ToString();
                        for (int i = 0; i < dsAux.Tables[0].Columns.Count; i++)
                            dtAux.Columns.Add(dsAux.Tables[0].Columns[i].ColumnName);
                    }
                    if (verDat.Equals(drAux["INICI_IRRF"].ToString()))
                    {
                        DataRow dr = dtAux.NewRow();
                        for (int i = 0; i < dsAux.Tables[0].Columns.Count; i++)
                            dr[i] = drAux[dsAux.Tables[0].Columns[i].ColumnName].ToString();
                        dtAux.Rows.Add(dr);
                    }
                    else
                        break;
                }//Foreach
            }
            // One Irrf per kept row, in ascending limit order; an empty dtAux gives an empty
            // array.
            Irrf[] retorn = new Irrf[dtAux.Rows.Count];
            int conta = 0;
            foreach (DataRow dr in dtAux.Rows)
            {
                retorn[conta] = new Irrf();
                retorn[conta].DatInicio.Value = Convert.ToDateTime(dr["INICI_IRRF"].ToString()).Date.ToString("dd/MM/yyyy"); ;
                retorn[conta].Limite.Value = dr["LIMIT_IRRF"].ToString();
                retorn[conta].Percent.Value = dr["PERCE_IRRF"].ToString();
                // These fields are set through the private members. That is allowed inside the
                // class and reaches the same objects the properties return.
                retorn[conta].deducao.Value = dr["DEDUC_IRRF"].ToString();
                retorn[conta].depend.Value = dr["VLRDP_IRRF"].ToString();
                retorn[conta].dedSimpl.Value = dr["DEDUC_SIMPL"].ToString();
                // A blank DEDUC_65ANOS is replaced by a fixed value written with a comma as
                // decimal separator, so this field is never left empty in the result.
                if (!dr["DEDUC_65ANOS"].ToString().Equals(""))
                    retorn[conta].ded65Anos.Value = dr["DEDUC_65ANOS"].ToString();
                else
                    retorn[conta].ded65Anos.Value = "1903,98";

                conta++;
            }
            dtAux.Dispose();
            dtAux = null;
            if (dsAux != null) dsAux.Dispose();
            dsAux = null;
            return retorn;
        }
        /// <summary>
        /// Método str´tico que retorna o valor máximo de isento de IRRF
        /// </summary>
        /// <param name="Exerc">Exercicio selecionado</param>
        /// <param name="exBco">Execução de banco corrente</param>
        /// <returns>Valor máximo de isento de IRRF</returns>
        public static double getVlrMinExerc(string Exerc, ExecBanco exBco)
        {
            double retorn = 0;

            // 31/12 of the given exercise is the cutoff. With this ordering, the first row is the
            // lowest limit of the newest table starting on or before that day.
            string sql = "select INICI_IRRF, LIMIT_IRRF from IRRF where INICI_IRRF <= '" + exBco.getFormDatSQL(comum.Funcoes.StrToDate("31/12/" + Exerc))
              + "' order by INICI_IRRF desc, LIMIT_IRRF";
            // Only the date formatting uses exBco; the query itself runs on the shared connection
            // in classes.infoBD.
            System.Data.DataSet dsAux = classes.infoBD.ObjConexao.getDataSet(sql, ref classes.infoBD.Conn);
            // The limit is read only when a row exists and its start date is not blank. Otherwise
            // the result stays 0 and is returned unchanged.
            if (dsAux.Tables[0].Rows.Count > 0)
                if (!dsAux.Tables[0].Rows[0][0].ToString().Equals(""))
                    retorn = comum.Funcoes.StrToCurr(dsAux.Tables[0].Rows[0]["LIMIT_IRRF"].ToString());
            dsAux.Dispose();
            dsAux = null;
            // A positive monthly limit is made yearly and increased by 25 percent, rounded to two
            // decimals. Example: 1500.50 gives 18006.00, plus 4501.50, so 22507.50.
            if (retorn > 0)
            {
                retorn = retorn * 12;
                retorn = retorn + Math.Round((retorn * 25) / 100, 2);
            }

            return retorn;
        }
        /// <summary>
        /// Método que atualiza table de IRRF a partir da WEB
        /// </summary>
        /// <param name="EstrutXML">EXML com a tabela de IRRF</param>
        /// <param name="comMsg">Atributo que define se irá mostrar, ou não, uma tela com uma msg</param>
        /// <returns>true se atualizou a tabela, false se deu erro</returns>
        public static bool attTblWEB(string EstrutXML, bool comMsg)
        {
            // The wait screen opens only when comMsg is set, while finalParada runs on every path,
            // twice when the web call fails.
            if (comMsg)
                classes.utils.inicParada("AGUARDE, verificando o IRRF...");
            bool retorn = false;

            cf3.cf3 servicoWeb = (cf3.cf3)classes.utils.getServCF(true, "cf3");
            DataSet ds = null;
            String sql = "select * from IRRF";
            try
            {
                // A blank EstrutXML triggers the download. A zipped identifier from getIDWeb and
                // the zipped query are sent, and the unzipped reply becomes the XML to load.
                if (EstrutXML.Trim().Equals(""))
                {
                    byte[] result = servicoWeb.getDSXML3(comum.Funcoes.StrToByteArr(comum.Funcoes.getZIP2(classes.utils.getIDWeb(DateTime.Now, 0))),
                                                     comum.Funcoes.StrToByteArr(comum.Funcoes.getZIP2(sql)), true);
                    EstrutXML = Funcoes.getUnZIP2(comum.Funcoes.ByteArrToStr(result));
                }
            }
            catch
            {
                // The failure is swallowed. With an empty argument EstrutXML stays blank, nothing
                // is parsed and false is returned.
                classes.utils.finalParada();
                if (comMsg)
                    MessageBox.Show("Erro ao tentar acessar o Servidor WEB!!!");
                ds = null;
            }
            finally
            {
                // The service object is disposed here whether or not a download happened.
                servicoWeb.Dispose(); servicoWeb = null;
            }

            if (!EstrutXML.Equals(""))
            {
                // The XML is encoded with Encoding.Default and read into a DataSet whose first
                // table holds the rows.
                MemoryStream MyMemoryStreamOBJ = new MemoryStream(System.Text.Encoding.Default.GetBytes(EstrutXML));
                ds = new DataSet();
                ds.ReadXml(MyMemoryStreamOBJ);
                MyMemoryStreamOBJ.Dispose();
                MyMemoryStreamOBJ = null;
            }

            if (ds != null)
            {
                SYRELINClassBD objAux;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    objAux = new Irrf();
                    Componentes.SYRELIN.Bases.Funcao.setValueClassBD(ref objAux, dr);
                    // When setVlrObjChave returns true, the same object is refilled from the row
                    // before alterar. Otherwise it is inserted as filled.
                    if (objAux.setVlrObjChave())
                    {
                        Componentes.SYRELIN.Bases.Funcao.setValueClassBD(ref objAux, dr);
                        objAux.alterar();
                    }
                    else
                        objAux.inserir();
                }
                // After the merge, a local table with more rows than the download still has rows
                // beyond those downloaded. In that case every IRRF row is deleted and all
                // downloaded rows are written again, so the table matches the download.
                DataSet dsAux = classes.infoBD.ObjConexao.getDataSet("select * from IRRF", ref classes.infoBD.Conn);
                if(dsAux.Tables[0].Rows.Count > ds.Tables[0].Rows.Count){
                    objAux = new Irrf();
                    // The delete runs through a new Irrf's ExecBco, which works over the shared
                    // connection.
                    objAux.ExecBco.alterBD("delete from IRRF");
                    objAux = null;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objAux = new Irrf();
                        Componentes.SYRELIN.Bases.Funcao.setValueClassBD(ref objAux, dr);
                        // Same write rule as the first pass, except that alterar works on a fresh
                        // object refilled from the row.
                        if (objAux.setVlrObjChave())
                        {
                            objAux = new Irrf();
                            Componentes.SYRELIN.Bases.Funcao.setValueClassBD(ref objAux, dr);
                            objAux.alterar();
                        }
                        else
                            objAux.inserir();
                    }
                }
                // dsAux exists only inside this block, so it is disposed here rather than at the
                // end of the method.
                dsAux.Dispose(); dsAux = null;
                ds.Dispose(); ds = null; objAux = null;
                // true means the XML was parsed and every row was written, whether or not the
                // table was rebuilt.
                retorn = true;
            }
            classes.utils.finalParada();
            return retorn;
        }
    }
}
