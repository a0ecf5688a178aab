/*
 * Keeps, for each payroll, a copy of the event-type settings in INCID_FOLHA, with static helpers
 * to seed, read, delete and apply them. setIncidFol copies every TIPO_EVENTO row for a payroll
 * that has no rows yet. getTblInc reads them back and can fall back to TIPO_EVENTO, with columns
 * renamed to the INCID_FOLHA names. ajusIncTpEvt copies one event's settings onto another row by
 * column name, and the competence overload first picks a payroll for a month.
 */
using System;
using Componentes.SYRELIN.Bases;
using System.Data;
using Folha.classes;

namespace Folha
{
    public class IncidFolha:SYRELINClassBD
    {
        private IntSYRELINField chavFol = new IntSYRELINField("INCID_FOLHA");
        private IntSYRELINField chavEvto = new IntSYRELINField("INCID_FOLHA");
        private IntSYRELINField evtVinc = new IntSYRELINField("INCID_FOLHA");
        private CharSYRELINField aplicINSS = new CharSYRELINField("INCID_FOLHA");
        private CharSYRELINField aplicIPM = new CharSYRELINField("INCID_FOLHA");
        private CharSYRELINField aplicIRRF = new CharSYRELINField("INCID_FOLHA");
        private CharSYRELINField aplicDecim = new CharSYRELINField("INCID_FOLHA");
        private CharSYRELINField aplicFeria = new CharSYRELINField("INCID_FOLHA");

        public IncidFolha() {
            this.ExecBco = new Componentes.SYRELIN.Bases.ExecBanco(infoBD.ObjConexao, ref  infoBD.Conn);
            atualCampos();
            }
    
        private void atualCampos() 
        {
            // CODIG_FOLHA and CODIG_EVENT form the primary key; the other six fields are value
            // columns.
            chavFol.NomField = "CODIG_FOLHA";
            chavFol.isChavPrim = true;
            chavEvto.NomField = "CODIG_EVENT";
            chavEvto.isChavPrim = true;
            evtVinc.NomField = "EVVIN_EVENT";
            aplicINSS.NomField = "APLIC_PREVI";
            aplicIPM.NomField = "APLIC_IPMA";
            aplicIRRF.NomField = "APLIC_IRRF";
            aplicDecim.NomField = "CALCU_DECIM";
            aplicFeria.NomField = "CALCU_FERIA";
            
            
            SYRELINField[] campos = { chavFol, chavEvto, evtVinc,  aplicINSS, aplicIPM, aplicIRRF, aplicDecim, aplicFeria};
            this.Campos = campos;
            
        }
        
        public override void Consultar(string wherAux)
        {
            Consulta cons = new Consulta(this);
            cons.getConsulta();
        }

        /// <summary>
        /// Deletes all incidence rows of the payroll. The executor's UsuarLog is saved, set to 0
        /// for the delete, then restored.
        /// </summary>
        public static void remIncidFol(int chavFol, ExecBanco exBco) {
            string sql = "delete from INCID_FOLHA where CODIG_FOLHA = '" + chavFol.ToString() + "'";
            int banxAux = exBco.UsuarLog;
                exBco.UsuarLog = 0;
                exBco.alterBD(sql);
            exBco.UsuarLog = banxAux;
        }

        /// <summary>
        /// Calling this again for the same payroll adds nothing once rows exist, because any
        /// positive count skips the seeding.
        /// </summary>
        public static void setIncidFol(int chavFol) {
            int Cont = 0;
            string sql = "select count(CODIG_FOLHA) from INCID_FOLHA where CODIG_FOLHA = " + chavFol.ToString();
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            // Cont stays 0 when the count is missing, blank or not an integer, and that is treated
            // as no existing rows.
            if (ds.Tables[0].Rows.Count > 0) if (!ds.Tables[0].Rows[0][0].ToString().Equals("")) int.TryParse(ds.Tables[0].Rows[0][0].ToString(), out Cont);
            ds.Dispose(); ds = null;
            if (Cont == 0)
            {
                sql = "select * from TIPO_EVENTO";
                ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                IncidFolha obInc;
                // One insert per event type: CODIG_TIPEV maps to CODIG_EVENT, EVVIN_TIPEV to
                // EVVIN_EVENT, and the rest by the same name.
                foreach (DataRow reg in ds.Tables[0].Rows) {
                    obInc = new IncidFolha();
                    obInc.ChavFol.Value = chavFol.ToString();
                    obInc.ChavEvto.Value = reg["CODIG_TIPEV"].ToString();
                    obInc.EvtVinc.Value = reg["EVVIN_TIPEV"].ToString();
                    obInc.AplicINSS.Value = reg["APLIC_PREVI"].ToString();
                    obInc.AplicIPM.Value = reg["APLIC_IPMA"].ToString();
                    obInc.AplicIRRF.Value = reg["APLIC_IRRF"].ToString();
                    obInc.AplicDecim.Value = reg["CALCU_DECIM"].ToString();
                    obInc.AplicFeria.Value = reg["CALCU_FERIA"].ToString();
                    // Error messages are off and UsuarLog is 0 on this instance only during the
                    // insert; ComMsgErro is then set to true.
                    obInc.ExecBco.ComMsgErro = false;
                    obInc.ExecBco.UsuarLog = 0;
                    obInc.inserir();
                    obInc.ExecBco.ComMsgErro = true;
                    obInc = null;
                }
                ds.Dispose(); ds = null;
            }
        }

        /// <summary>
        /// Returns the payroll's rows. If there are none and forcTpEvto is true, it returns
        /// TIPO_EVENTO instead; otherwise, or when that is also empty, it returns null.
        /// </summary>
        private static DataTable getTblInc(int chavFol, bool forcTpEvto) {
            string sql = "select * from INCID_FOLHA where CODIG_FOLHA = " + chavFol.ToString();
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            if (ds.Tables[0].Rows.Count > 0)
                return ds.Tables[0];
            else if (forcTpEvto) {
                // The aliases give the fallback the CODIG_EVENT and EVVIN_EVENT names, so lookups
                // by CODIG_EVENT work on either table; the fallback has no CODIG_FOLHA column.
                sql = "select CODIG_TIPEV as CODIG_EVENT, EVVIN_TIPEV as EVVIN_EVENT, APLIC_PREVI, APLIC_IPMA, APLIC_IRRF,CALCU_DECIM,CALCU_FERIA from TIPO_EVENTO";
                ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
                if (ds.Tables[0].Rows.Count > 0) return ds.Tables[0];  else return null;
            }
            else
                return null;
        }
        public static DataTable getTblIncFol(int chavFolha) {
            return getTblInc(chavFolha, false);
        }

        public static DataTable getTblIncFol(int chavFolha, bool forcTblTpEvto)
        {
            return getTblInc(chavFolha, forcTblTpEvto);
        }

        /// <summary>
        /// Finds the row whose CODIG_EVENT equals codEvto and copies each of its columns, as
        /// strings, into regCLin where regCLin's table has a column of the same name. A null table
        /// or no match leaves regCLin unchanged. If regCLin has APLIC_IRRF but not CALCU_FERIA,
        /// only APLIC_IRRF is overwritten.
        /// </summary>
        public static void ajusIncTpEvt(DataTable tblIncFol, int codEvto, DataRow regCLin) {
            if (tblIncFol == null) return;
            DataRow regInc = utils.getLinhaTBL(tblIncFol, "CODIG_EVENT", codEvto.ToString());
            if (regInc != null)
                for (int ncp = 0; ncp < tblIncFol.Columns.Count; ncp++)
                    if (comum.Funcoes.columExist(regCLin.Table, tblIncFol.Columns[ncp].ColumnName)) 
                        regCLin[tblIncFol.Columns[ncp].ColumnName] = regInc[tblIncFol.Columns[ncp].ColumnName].ToString();
        }

        /// <summary>
        /// The month's payrolls are ordered by TIPO_FOLHA, SUBTP_FOLHA and COMPL_FOLHA descending,
        /// and the first one supplies the key. percPatr and percPatrIPM return the percentage those
        /// payrolls share, or 999999 when they differ. With no rows, both stay as passed in.
        /// </summary>
        public static DataTable getTblIncFol(string compet, ref double percPatr, ref double percPatrIPM) {
            string sql = "select CODIG_FOLHA, PERCE_PATRO, PATRO_IPM, TIPO_FOLHA, COMPL_FOLHA, SUBTP_FOLHA from FOLHA where MES_FOLHA = '" + Componentes.SYRELIN.Bases.Funcao.soNumero(compet) + "' order by TIPO_FOLHA, SUBTP_FOLHA, COMPL_FOLHA desc";
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            int chavFol = 0;
            if (ds.Tables[0].Rows.Count > 0)
                {
                    int.TryParse(ds.Tables[0].Rows[0]["CODIG_FOLHA"].ToString(), out chavFol);
                    double percAux = 0;
                    double.TryParse(ds.Tables[0].Rows[0]["PERCE_PATRO"].ToString(), out percPatr);
                    percAux = 0;
                    double.TryParse(ds.Tables[0].Rows[0]["PATRO_IPM"].ToString(), out percPatrIPM);
                    foreach (DataRow regAux in ds.Tables[0].Rows)
                    {
                        percAux = 0;
                        double.TryParse(regAux["PERCE_PATRO"].ToString(), out percAux);
                        // A current value of 0 adopts the row's value: 0, 20, 20 gives 20, but 20,
                        // 0 gives 999999, and so does 20, 22.
                        if (percPatr == 0) percPatr = percAux;
                        if (percAux != percPatr) percPatr = 999999;
                        percAux = 0;
                        double.TryParse(regAux["PATRO_IPM"].ToString(), out percAux);
                        if (percPatrIPM == 0) percPatrIPM = percAux;
                        if (percAux != percPatrIPM) percPatrIPM = 999999;
                    }
                }
                ds.Dispose(); ds = null;
                // With no payroll for the month, chavFol is 0, so the lookup asks for CODIG_FOLHA
                // 0.
                return getTblInc(chavFol, false);
       }

        #region "Property Public"

        /// <summary>
        /// The properties return the field objects, so setIncidFol sets each Value on them before
        /// inserir.
        /// </summary>
        public IntSYRELINField ChavFol {
            get { return chavFol; }
            set { chavFol = value; }
        }

        public IntSYRELINField ChavEvto
        {
            get { return chavEvto; }
            set { chavEvto = value; }
        }

        public IntSYRELINField EvtVinc
        {
            get { return evtVinc; }
            set { evtVinc = value; }
        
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

        public CharSYRELINField AplicDecim
        {
            get { return aplicDecim; }
            set { aplicDecim = value; }

        }
        public CharSYRELINField AplicFeria
        {
            get { return aplicFeria; }
            set { aplicFeria = value; }

        }
        #endregion //"Property Public"

    }
     
}
