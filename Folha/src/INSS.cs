/*
 * Maps the INSS table onto an object built on SYRELINClassBD, reads the brackets in force on a
 * given date, and refreshes the table from a web service. The three columns LIMIT_INSS, PERCE_INSS
 * and INICI_INSS are all marked as key. getFxsINSS picks the newest group of rows whose start date
 * is not after the date asked for. When no group qualifies, it uses the oldest group instead, and
 * it returns one Inss object per row. attTblWEB receives or downloads the table as XML and writes
 * each row with alterar or inserir.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using comum;
using Componentes.SYRELIN.Bases;

namespace Folha
{
    /*
    'Histórico de INSS
    */
    public class Inss : SYRELINClassBD
    {
        /// <summary>
        /// Each field is created with the table name INSS only. Its column name and key flag are
        /// set later in atualCampos, which the constructor calls.
        /// </summary>
        private DoubSYRELINField limite = new DoubSYRELINField("INSS");
        private DoubSYRELINField percent = new DoubSYRELINField("INSS");
        private DateTimeSYRELINField datInicio = new DateTimeSYRELINField("INSS");

        /*'---------------------------------------------------
         '                  Método Construtor
         '---------------------------------------------------*/
        public Inss()
            : base()
        {
            // ExecBco is bound to the shared connection in classes.infoBD before atualCampos runs.
            // Each new Inss, including each element built by getFxsINSS, gets its own ExecBanco
            // over that same connection.
            ExecBco = new ExecBanco(global::Folha.classes.infoBD.ObjConexao, ref global::Folha.classes.infoBD.Conn);
            this.atualCampos();
        }
        /*'---------------------------------------------------
        '          Inicializa parâmetros dos campos
        '---------------------------------------------------*/
        private void atualCampos()
        {
            limite.NomField = "LIMIT_INSS";
            limite.isChavPrim = true;
            percent.NomField = "PERCE_INSS";
            percent.isChavPrim = true;
            percent.TamField = "(6, 4)";
            datInicio.NomField = "INICI_INSS";
            datInicio.isChavPrim = true;

            // This array, in this order, becomes base.Campos. All three fields are key fields, so
            // a row is identified by limit, percentage and start date together.
            SYRELINField[] camposAux = { limite, percent, datInicio };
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

        /// <summary>
        /// Método que retorna um array com os valores de INSS da data passada por parametro
        /// </summary>
        /// <param name="data">Data para retornar os valores de INSS</param>
        /// <returns>Array com os valores de INSS da data passada por parametro</returns>
        public Inss[] getFxsINSS(DateTime data)
        {
            // Asks for every row whose start date is on or before data, newest start date first
            // and, within a date, by ascending limit. The third argument is built from the date,
            // for example INSS15062020 for 15/06/2020.
            DataSet dsAux = classes.utils.getDsBdOuMemor("", "1", "INSS" + data.ToString("ddMMyyyy"), "select * from INSS where INICI_INSS <= '" + ExecBco.getFormDatSQL(data) + "' order by INICI_INSS desc, LIMIT_INSS", ExecBco);
            
            // verDat holds the start date of the first row read. It stays empty while no row has
            // been seen, which is how the fallback below detects an empty result.
            String verDat = "";
            System.Data.DataTable dtAux = new DataTable();
            foreach (DataRow drAux in dsAux.Tables[0].Rows)
            {
                // On the first row the column names are copied into dtAux. Columns.Add with only a
                // name creates string columns, so every value is copied as text.
                if (verDat.Equals("")){
                    verDat = drAux["INICI_INSS"].ToString();
                    for (int i = 0; i < dsAux.Tables[0].Columns.Count; i++)
                        dtAux.Columns.Add(dsAux.Tables[0].Columns[i].ColumnName);
                }
                // Only rows sharing the first row's start date are kept, and because of the
                // descending order the first different date ends the loop. Example: with tables
                // starting 01/01/2020 and 01/03/2020 and data 15/06/2020, only the 01/03/2020 rows
                // are kept.
                if (verDat.Equals(drAux["INICI_INSS"].ToString()))
                {
                    DataRow dr = dtAux.NewRow();
                    for (int i = 0; i < dsAux.Tables[0].Columns.Count; i++)
                        dr[i] = drAux[dsAux.Tables[0].Columns[i].ColumnName].ToString();
                    dtAux.Rows.Add(dr);
                }
                else
                    break;
            }//Foreach
            // No row on or before data means the date precedes every table or the table is empty.
            // The oldest start date is then looked up and its rows are used instead.
            if (verDat.Equals(""))
            {
                DateTime dtInic = DateTime.MinValue;
                String sql = "select min(INICI_INSS) from INSS";
                dsAux.Dispose();
                // This query goes straight to classes.infoBD.ObjConexao rather than through
                // getDsBdOuMemor.
                dsAux = classes.infoBD.ObjConexao.getDataSet(sql, ref classes.infoBD.Conn);
                if (dsAux.Tables[0].Rows.Count > 0)
                    if (!dsAux.Tables[0].Rows[0][0].ToString().Equals(""))
                        dtInic = comum.Funcoes.StrToDate(dsAux.Tables[0].Rows[0][0].ToString());
                dsAux.Dispose();
                // dtInic still at MinValue means min returned no date. The message is shown, but
                // the method carries on and uses MinValue in the next query.
                if (dtInic == DateTime.MinValue)
                    MessageBox.Show("A tabela de INSS está vazia!!!\nAcesse Administrativo/Atualização geral das Tabelas Auxiliares");
                // Same selection and grouping as above, now anchored at the oldest start date, so
                // only that first table's rows can match.
                sql = "select * from INSS where INICI_INSS <= '" + ExecBco.getFormDatSQL(dtInic) + "' order by INICI_INSS desc, LIMIT_INSS";
                dsAux = classes.infoBD.ObjConexao.getDataSet(sql, ref classes.infoBD.Conn);
                foreach (DataRow drAux in dsAux.Tables[0].Rows)
                {
                    if (verDat.Equals(""))
                    {
                        verDat = drAux["INICI_INSS"].ToString();
                        for (int i = 0; i < dsAux.Tables[0].Columns.Count; i++)
                            dtAux.Columns.Add(dsAux.Tables[0].Columns[i].ColumnName);
                    }
                    if (verDat.Equals(drAux["INICI_INSS"].ToString()))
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
            // The array has one element per kept row, in ascending limit order, and is empty when
            // no row was kept.
            Inss[] retorn = new Inss[dtAux.Rows.Count];
            int conta = 0;
            foreach (DataRow dr in dtAux.Rows)
            {
                retorn[conta] = new Inss();
                // The start date is parsed with Convert.ToDateTime under the current culture and
                // stored as dd/MM/yyyy text. Limit and percentage are kept as the text read from
                // the row.
                retorn[conta].DatInicio.Value = Convert.ToDateTime(dr["INICI_INSS"].ToString()).Date.ToString("dd/MM/yyyy");
                retorn[conta].Limite.Value = dr["LIMIT_INSS"].ToString();
                retorn[conta].Percent.Value = dr["PERCE_INSS"].ToString();
                conta++;
            }
            dtAux = null;
            if (dsAux != null) dsAux.Dispose(); dsAux = null;
            return retorn;
        }
        /// <summary>
        /// Método que atualiza table de INSS a partir da WEB
        /// </summary>
        /// <param name="EstrutXML">EXML com a tabela de INSS</param>
        /// <param name="comMsg">Atributo que define se irá mostrar, ou não, uma tela com uma msg</param>
        /// <returns>true se atualizou a tabela, false se deu erro</returns>
        public static bool attTblWEB(string EstrutXML, bool comMsg)
        {
            // The wait screen opens only when comMsg is set, yet finalParada is called on every
            // path, and a second time when the web call fails.
            if (comMsg)
                classes.utils.inicParada("AGUARDE, verificando o INSS...");
            // Drops the value stored under teto_inss in the main form, when that form exists,
            // before the table may change.
            if (classes.infoBD.frmPrin != null)
                classes.infoBD.frmPrin.remVlrVar("teto_inss");

            bool retorn = false;

            // The service object is disposed in finally whether or not a download happens.
            cf3.cf3 servicoWeb = (cf3.cf3)classes.utils.getServCF(true, "cf3");
            DataSet ds = null;
            String sql = "select * from INSS";
            try
            {
                // A non-blank EstrutXML is used as given. Otherwise the table is fetched by
                // sending a zipped identifier from getIDWeb and the zipped query select * from
                // INSS, and the reply is unzipped into EstrutXML.
                if (EstrutXML.Trim().Equals(""))
                {
                    byte[] result = servicoWeb.getDSXML3(comum.Funcoes.StrToByteArr(comum.Funcoes.getZIP2(classes.utils.getIDWeb(DateTime.Now, 0))),
                                                     comum.Funcoes.StrToByteArr(comum.Funcoes.getZIP2(sql)), true);
                    EstrutXML = Funcoes.getUnZIP2(comum.Funcoes.ByteArrToStr(result));
                }
            }
            catch
            {
                // Any exception is swallowed here. EstrutXML keeps its passed value, so with an
                // empty argument nothing is parsed and the method returns false.
                classes.utils.finalParada();
                if (comMsg)
                    MessageBox.Show("Erro ao tentar acessar o Servidor WEB!!!");
                ds = null;
            }
            finally
            {
                servicoWeb.Dispose(); servicoWeb = null;
            }
            if (!EstrutXML.Equals(""))
            {
                // The XML text is turned into bytes with Encoding.Default and read into a DataSet,
                // and only its first table is used below.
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
                    objAux = new Inss();
                    Componentes.SYRELIN.Bases.Funcao.setValueClassBD(ref objAux, dr);
                    // When setVlrObjChave returns true, the row is written with alterar using a
                    // fresh object refilled from the row, so the update carries the downloaded
                    // values. Otherwise the filled object is inserted.
                    if (objAux.setVlrObjChave())
                    {
                        objAux = new Inss();
                        Componentes.SYRELIN.Bases.Funcao.setValueClassBD(ref objAux, dr);
                        objAux.alterar();
                    }
                    else
                        objAux.inserir();
                }
                ds.Dispose(); ds = null; objAux = null;
                // true means the XML was parsed and every row was written. It does not tell
                // whether any row actually changed.
                retorn = true;
            }
            classes.utils.finalParada();
            return retorn;
        }
    }


}
