/*
 * Two table-mapped classes: SalFamilia over SAL_FAM and Ipm over IPM. Each declares its columns as
 * fields and flags every one as a key. Each has a lookup that returns the brackets in effect at a
 * given date. The lookup reads rows starting on or before that date, newest start first. It keeps
 * only the rows that share the first start date and turns each into a new instance. SalFamilia
 * also imports the whole SAL_FAM table from XML returned by a remote service, inserting or
 * updating each row. Ipm falls back to the earliest bracket group, and then to a fixed default,
 * when nothing matches.
 */
using System;
using System.Linq;
using System.Text;
using Componentes.SYRELIN.Bases;
using auxVB;
using Folha.classes;
using System.Windows.Forms;
using System.Data;
using Folha.cf3;
using comum;

namespace Folha
{
    public class SalFamilia : SYRELINClassBD
    {
        /// <summary>
        /// All four fields are built for table SAL_FAM. Their column names and key flags are set
        /// later in atualCampos.
        /// </summary>
        private DoubSYRELINField limite = new DoubSYRELINField("SAL_FAM");
        private DoubSYRELINField valor = new DoubSYRELINField("SAL_FAM");
        private DateTimeSYRELINField datInicio = new DateTimeSYRELINField("SAL_FAM");
        private CharSYRELINField tipo = new CharSYRELINField("SAL_FAM");

        public SalFamilia()
        {
            // The database executor is created before atualCampos runs, so the lookups below can
            // use ExecBco on any new instance.
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }
        
        private void atualCampos()
        {
            limite.NomField = "LIMIT_SALFA";
            limite.isChavPrim = true;
            valor.NomField = "VALOR_SALFA";
            valor.isChavPrim = true;            
            datInicio.NomField = "INICI_SALFA";
            datInicio.isChavPrim = true;            
            tipo.NomField = "TIPO_SALFA";
            tipo.isChavPrim = true;

            // Campos receives the four fields. Since each is flagged isChavPrim, a record is
            // identified by all four values together.
            SYRELINField[] c_Campos = {limite, valor, datInicio, tipo };
            Campos=c_Campos;
        }
        
        public override void Consultar(string wherAux)
        {
            
        }

        public CharSYRELINField Tipo
        {
            get { return tipo; }
            set { tipo = value; }
        }

        public DoubSYRELINField Limite
        {
            get { return limite; }
            set { limite = value; }
        }

        public DoubSYRELINField Valor
        {
            get { return valor; }
            set { valor = value; }
        }

        public DateTimeSYRELINField DatInicio
        {
            get { return datInicio; }
            set { datInicio = value; }
        }
        
                        
        public SalFamilia[] getFxsSalFam(DateTime data, char tipo)
        {
            // Type '2' is replaced by '1' when the extra setting SFIPM_SFINSS is "1", so both
            // types then read the same brackets.
            if (tipo.Equals('2'))
                if (utils.getCfgExtra("SFIPM_SFINSS", -1, "2").Equals("1"))
                    tipo = '1';

            string sql;
            DataSet ds;
            string strInic = "";
            DataTable dtTab = new DataTable();
            SalFamilia[] fxsSFs;

            // Sorting by start date descending puts the most recent group first. Within a group,
            // brackets come in ascending LIMIT_SALFA order.
            sql = "select * from SAL_FAM where INICI_SALFA <= '" + ExecBco.getFormDatSQL(data) + "' and TIPO_SALFA = '" + tipo.ToString() + "'" +
                " order by INICI_SALFA desc, LIMIT_SALFA";

            // The data comes through getDsBdOuMemor under a key built from "SAL_FAM", the type and
            // the date as ddMMyyyy. For example, type '1' gives "SAL_FAM1" followed by eight date
            // digits.
            ds = utils.getDsBdOuMemor("", "1", "SAL_FAM" + tipo.ToString() + data.ToString("ddMMyyyy"), sql, ExecBco);

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // The first row fixes the reference start date and copies every column name into
                // dtTab. Columns added by name alone hold strings.
                if (strInic.Equals(""))
                {
                    strInic = dr["INICI_SALFA"].ToString();
                    for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                        dtTab.Columns.Add(ds.Tables[0].Columns[i].ColumnName);
                }

                // Rows are copied while their start date matches the first row's. Because of the
                // ordering, the first different date ends the group. For rows starting D2, D2, D1,
                // two rows are kept.
                if (strInic.Equals(dr["INICI_SALFA"].ToString()))
                {
                    DataRow drNew = dtTab.NewRow();
                    for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                        drNew[i] = dr[ds.Tables[0].Columns[i].ToString()].ToString();
                    dtTab.Rows.Add(drNew);
                }
                else
                    break;
            }

            // With no matching rows, dtTab has no rows and an empty array is returned.
            fxsSFs = new SalFamilia[dtTab.Rows.Count];
            int w = 0;
            foreach (DataRow dr in dtTab.Rows)
            {
                fxsSFs[w] = new SalFamilia();
                // The start date is normalised to dd/MM/yyyy. Tipo is not set on the returned
                // instances.
                fxsSFs[w].DatInicio.Value = Convert.ToDateTime(dr["INICI_SALFA"].ToString()).Date.ToString("dd/MM/yyyy");
                fxsSFs[w].limite.Value = dr["LIMIT_SALFA"].ToString();
                fxsSFs[w].Valor.Value = dr["VALOR_SALFA"].ToString();

                w++;
            }

            dtTab.Dispose();
            dtTab=null;
            if (ds != null) ds.Dispose(); ds = null;

            return fxsSFs;
        }

        /// <summary>
        /// Returns true only when XML was obtained and parsed, whatever happens to individual rows.
        /// </summary>
        public static bool attTblWEB(string EstrutXML, bool comMsg)
        {
            if(comMsg)
                utils.inicParada("AGUARDE, verificando o Salário-Família...");

            DataSet ds = null;
            string sql;
            // The service object is released in the finally block, whether or not the call
            // succeeds.
            cf3.cf3 objWEB = (cf3.cf3)utils.getServCF(true, "cf3");
            bool result = false;

            sql = "select * from SAL_FAM";
            try
            {
                // The service is called only when no XML was passed in. The identifier and the SQL
                // are zipped and sent as bytes, and the byte reply is turned back into a string
                // and unzipped.
                if (EstrutXML.Trim().Equals(""))
                {
                    byte[] bRetorno = objWEB.getDSXML3(Funcoes.StrToByteArr(Funcoes.getZIP2(utils.getIDWeb(DateTime.Now, 0))),
                        Funcoes.StrToByteArr(Funcoes.getZIP2(sql)), true);

                    EstrutXML = Funcoes.ByteArrToStr(bRetorno);
                    EstrutXML = Funcoes.getUnZIP2(EstrutXML);
                }
            }
            catch
            {
                // The wait notice is closed here as well as at the end, so it does not stay open
                // while the error message is shown.
                utils.finalParada();
                if(comMsg)
                    MessageBox.Show("Erro ao tentar acessar o Servidor WEB!!!");
                ds = null;
            }
            finally
            {
                objWEB.Dispose(); objWEB = null;
            }

            if (!EstrutXML.Equals(""))
            {
                // The XML text is wrapped in a memory stream so that DataSet.ReadXml can build the
                // tables from it.
                System.IO.MemoryStream ms = new System.IO.MemoryStream(System.Text.UTF8Encoding.Default.GetBytes(EstrutXML));
                ds = new DataSet();
                ds.ReadXml(ms);
                ms.Dispose();
                ms = null;
            }

            if (ds != null)
            {
                SYRELINClassBD cl;
                // Only the first table is imported. If setVlrObjChave returns true, a fresh
                // instance is filled from the same row and saved with alterar. Otherwise the
                // filled instance is saved with inserir.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    cl = new SalFamilia();
                    Funcao.setValueClassBD(ref cl, dr);
                    if (cl.setVlrObjChave())
                    {
                        cl = new SalFamilia();
                        Funcao.setValueClassBD(ref cl, dr);
                        cl.alterar();
                    }
                    else
                        cl.inserir();                    
                }
                ds.Dispose(); ds = null;
                cl = null;

                result = true;
            }

            // Called even when comMsg is false and no notice was opened.
            utils.finalParada();
            return result;
        }
    }

    public class Ipm : SYRELINClassBD
    {
        /// <summary>
        /// All three fields belong to table IPM. Like SAL_FAM, every column is part of the key.
        /// </summary>
        private DoubSYRELINField limite = new DoubSYRELINField("IPM");
        private DoubSYRELINField percent = new DoubSYRELINField("IPM");
        private DateTimeSYRELINField datInicio = new DateTimeSYRELINField("IPM");

        public Ipm()
        {
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        private void atualCampos()
        {
            limite.NomField = "LIMIT_IPM";
            limite.isChavPrim = true;
            percent.NomField = "PERCE_IPM";
            percent.isChavPrim = true;
            // TamField gives the percentage column a size of (6, 4).
            percent.TamField = "(6, 4)";
            datInicio.NomField = "INICI_IPM";
            datInicio.isChavPrim = true;

            SYRELINField[] c_Campos = { limite, percent, datInicio };
            Campos = c_Campos;
        }

        public override void Consultar(string wherAux)
        {

        }

        public DoubSYRELINField Limite
        {
            get { return limite; }
            set { limite = value; }
        }

        public DoubSYRELINField Percent
        {
            get { return percent; }
            set { percent = value; }
        }

        public DateTimeSYRELINField DatInicio
        {
            get { return datInicio; }
            set { datInicio = value; }
        }
        
        /// <summary>
        /// This follows the same grouping as getFxsSalFam. The cache key is "IPM_MEM_" plus the
        /// date as ddMMyyyy.
        /// </summary>
        public Ipm[] getFxsIPM(DateTime data)
        {
            DataSet ds =  utils.getDsBdOuMemor("", "1", "IPM_MEM_" + data.ToString("ddMMyyyy"), "select * from IPM where INICI_IPM <= '" + ExecBco.getFormDatSQL(data) +
                                               "' order by INICI_IPM desc, LIMIT_IPM", ExecBco);

            string strInic = "";
            DataTable dtTab = new DataTable();
            Ipm[] fxsIpms;

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (strInic.Equals(""))
                {
                    strInic = dr["INICI_IPM"].ToString();
                    for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                        dtTab.Columns.Add(ds.Tables[0].Columns[i].ColumnName);
                }

                if (strInic.Equals(dr["INICI_IPM"].ToString()))
                {
                    DataRow drNew = dtTab.NewRow();
                    for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                        drNew[i] = dr[ds.Tables[0].Columns[i].ToString()].ToString();
                    dtTab.Rows.Add(drNew);
                }
                else
                    break;
            }

            // An empty strInic means no row starts on or before the date. The earliest start date
            // is then read straight from the database, bypassing the cache, and that earliest
            // group is loaded. For example, with groups starting in two years and a date before
            // both, the first year's brackets are returned.
            if (strInic.Equals(""))
            {
                DateTime minDat = DateTime.MinValue;
                string sql = "select min(INICI_IPM) from IPM";
                ds.Dispose();
                ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                // On an empty table, min returns an empty value and minDat stays
                // DateTime.MinValue. The next query then finds no rows.
                if (ds.Tables[0].Rows.Count > 0)
                    if (!ds.Tables[0].Rows[0][0].ToString().Equals(""))
                        minDat = comum.Funcoes.StrToDate(ds.Tables[0].Rows[0][0].ToString());

                ds.Dispose();
                sql = "select * from IPM where INICI_IPM <= '" + ExecBco.getFormDatSQL(minDat) + "'" +
                                                   " order by INICI_IPM desc, LIMIT_IPM";
                ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

                // dtTab still has no columns at this point, because the first pass found no row.
                // This pass adds the columns and the rows of the earliest group.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    if (strInic.Equals(""))
                    {

                        strInic = dr["INICI_IPM"].ToString();
                        for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                            dtTab.Columns.Add(ds.Tables[0].Columns[i].ColumnName);
                    }

                    if (strInic.Equals(dr["INICI_IPM"].ToString()))
                    {
                        DataRow drNew = dtTab.NewRow();
                        for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                            drNew[i] = dr[ds.Tables[0].Columns[i].ColumnName].ToString();
                        dtTab.Rows.Add(drNew);
                    }
                    else
                        break;
                }

            }

            fxsIpms = new Ipm[dtTab.Rows.Count];
            int w = 0;
            foreach (DataRow dr in dtTab.Rows)
            {
                fxsIpms[w] = new Ipm();
                fxsIpms[w].DatInicio.Value = Convert.ToDateTime(dr["INICI_IPM"].ToString()).Date.ToString("dd/MM/yyyy");
                fxsIpms[w].Limite.Value = dr["LIMIT_IPM"].ToString();
                fxsIpms[w].Percent.Value = dr["PERCE_IPM"].ToString();
                w++;
            }

            // When no bracket exists at all, a single default is returned. It starts on 1 January
            // of the current year, has limit 9999999.99 and 11 percent, and a message is shown to
            // the user.
            if (dtTab.Rows.Count == 0)
            {
                fxsIpms = new Ipm[1];
                fxsIpms[0] = new Ipm();
                fxsIpms[0].DatInicio.Value = "01/01/"+DateTime.Now.Year.ToString();
                fxsIpms[0].Limite.Value = "9999999.99";
                fxsIpms[0].Percent.Value = 11;

                Funcao.msgErroSimpl("Nessa base não tem faixa para Instituto Municipal. O percentual padrão será de 11%");
            }

            dtTab.Dispose();
            dtTab = null;
            if (ds != null) ds.Dispose(); ds = null;

            return fxsIpms;
        }   
    }    
}
