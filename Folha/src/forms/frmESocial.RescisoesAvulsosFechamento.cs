/*
 * Lists pending eSocial events and records month closings. addTblRescisoes and addTblCadAvuls
 * build an SQL template with a "_CAMPOS_" placeholder and run it once as a count. Each then
 * appends a row to the caller's table holding the display order, event code, label, count, a type
 * flag, the template itself, an empty column and a type-of-retification value. addRegFechaMes
 * derives the competence and next closing order and inserts a FECHA_FOLHA record when
 * setVlrObjChave returns false. All queries go through the shared infoBD connection.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using System.Data.Common;
using Folha.classes;
using comum;

namespace Folha.forms
{
    public partial class frmESocial : frmDialogo
    {
        /// <summary>
        /// codTbl selects the join path. "S-2299-S" counts terminations straight from the bond
        /// tables. Any other code joins through RESUMO_FOLHA and FOLHA, so only terminations linked
        /// to a payroll summary are counted.
        /// </summary>
        private void addTblRescisoes(ref DataTable tblList, string ordemExib, string codTbl, bool ehREtif)
        {
            utils.inicParada("Aguarde, verificando a tabela " + codTbl);
            string sql = "select _CAMPOS_ from SERVI_VINCU SV join RESCISAO RC on SV.CODIG_VINCU = RC.CODIG_VINCU " +
                "join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI left join SERVI_VINCU_EX SVEX on SV.CODIG_VINCU = SVEX.CODIG_VINEX " +
                "join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO";
            if (codTbl.Equals("S-2299-S"))
            {
                if (Empresa.EhMultESoc)
                    sql += " join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES";
                sql += " " + this.getWereRescisao(ehREtif, codTbl);
            }
            else
            {
                sql += " join RESUMO_FOLHA RF on RC.CODIG_RESUM = RF.CODIG_RESUM";
                if (Empresa.EhMultESoc)
                    sql += " join SECRETARIA SEC on RF.EMPRE_SERVI = SEC.CODIG_SECRE join UN_GESTORA UG on SEC.GESTO_SECRE = UG.CODIG_UNGES";
                sql += " join FOLHA F on RF.CODIG_FOLHA = F.CODIG_FOLHA " + this.getWereRescisao(ehREtif, codTbl);
            }
            // Only this count query replaces "_CAMPOS_"; the stored template keeps the placeholder
            // so later code can substitute its own column list.
            DataSet dRead = infoBD.ObjConexao.getDataSet(sql.Replace("_CAMPOS_", "count(RC.CODIG_RESCI) as QTDE"), ref infoBD.Conn);
            int qtdeIni = 0;
            // qtdeIni stays 0 when the query returns no row or a value that is not a positive
            // integer.
            if (dRead.Tables[0].Rows.Count > 0)
                if (Funcoes.StrToIntDef(dRead.Tables[0].Rows[0]["QTDE"].ToString(), 0) > 0)
                    qtdeIni = Funcoes.StrToIntDef(dRead.Tables[0].Rows[0]["QTDE"].ToString(), 0);
            string msg = "Desligamento";
            if (codTbl.Equals("S-2399"))
                msg = "Trabalhador Sem Vínculo de Emprego/Estatutário - Término";
            else if (codTbl.Equals("S-2299-S")) msg = "Desligamento sem remuneração associada";
            // The last column gets "1" when ehREtif is true and "2" otherwise, and ehREtif also
            // appends " (A Retificar)" to the label.
            string chTpt = "2";
            if (ehREtif)
            {
                chTpt = "1";
                msg += " (A Retificar)";
            }
            // S-2299 e S-2399 aparecem mesmo sem registros, exceto na retificação
            bool ehParaSerExibido = "|S-2299|S-2399|".Contains("|" + codTbl + "|") && !ehREtif;
            // With zero records, S-2399 outside retification is still added with count "0", while
            // S-2299-S is skipped.
            if ( qtdeIni > 0 | ehParaSerExibido)
                tblList.Rows.Add(new object[] { ordemExib, codTbl, msg, qtdeIni.ToString(), "2", sql, "", chTpt });

            dRead.Dispose();
            utils.finalParada();
        }

        /// <summary>
        /// Appends a row with type flag "1" even when the count is zero, unlike addTblRescisoes.
        /// </summary>
        private void addTblCadAvuls(ref DataTable tblList, string ordemExib, string codTbl, string txtExib)
        {
            int qtdeIni = 0;
            // Counts avulso records not yet receipted whose key starts with codTbl, with quotes
            // doubled for the literal. A null codTbl becomes an empty prefix, which matches every
            // non-null key.
            string sql = "select _CAMPOS_ from ESOCIAL_AVUL where CHAVE_AVULS like '" +
                      (codTbl ?? "").Replace("'", "''") + "%' and RECIB_ESOCI is null";
            if (Empresa.EhMultESoc)
                sql += " and CODIG_INSTI = '" + FInsti.Chave.Value.ToString().Replace("'", "''") + "'";
            DataSet dRead = infoBD.ObjConexao.getDataSet(sql.Replace("_CAMPOS_", "count(CHAVE_AVULS) as QTDE"), ref infoBD.Conn);
            if (dRead.Tables[0].Rows.Count > 0)
                if (Funcoes.StrToIntDef(dRead.Tables[0].Rows[0]["QTDE"].ToString(), 0) > 0)
                    qtdeIni = Funcoes.StrToIntDef(dRead.Tables[0].Rows[0]["QTDE"].ToString(), 0);

            dRead.Dispose();
            tblList.Rows.Add(new object[] { ordemExib, codTbl, txtExib, qtdeIni.ToString(), "1", sql, "", "" });
        }

        /// <summary>
        /// ehAPrimeira true fixes the order at 1 without querying existing closings.
        /// </summary>
        private void addRegFechaMes(bool ehAPrimeira)
        {
            bool isAlterar = false;
            string tptFolh = "1";
            // A competence starting with "13" is treated as a type "2" closing; anything else is
            // type "1".
            if (this.edtMes1200.Text.StartsWith("13"))
                tptFolh = "2";
            string cptoFechamento = getCptNumeric(this.edtMes1200.Text);

            int ordenNumber = 1;
            if (!ehAPrimeira)
            {
                // The new order is one more than the highest existing order for the same
                // competence and type, so a max of 3 gives 4. The checked addition throws instead
                // of wrapping past int.MaxValue.
                string qry = "select max(ORDEM_FECHA) as MAIOR from FECHA_FOLHA where MES_FECHA = '" + (cptoFechamento ?? "").Replace("'", "''") + "' and TIPO_FECHA = '" + tptFolh + "'";
                DataSet results = infoBD.ObjConexao.getDataSet(qry, ref infoBD.Conn);
                if (results.Tables[0].Rows.Count > 0) ordenNumber = Funcoes.StrToInt(results.Tables[0].Rows[0][0].ToString());
                results.Dispose();
                ordenNumber = checked(ordenNumber + 1);
            }
            FechaMesESocial objFechaM = new FechaMesESocial();
            objFechaM.fieldByName("CODIG_INSTI", false).Value = FInsti.Chave.Value.ToString();
            objFechaM.fieldByName("MES_FECHA", false).Value = cptoFechamento;
            objFechaM.fieldByName("TIPO_FECHA", false).Value = tptFolh;
            objFechaM.fieldByName("ORDEM_FECHA", false).Value = ordenNumber.ToString();

            // When setVlrObjChave returns false, a fresh object with the same four key values is
            // built and its insert SQL executed. A true result causes no write here.
            if (!objFechaM.setVlrObjChave())
            {
                objFechaM = new FechaMesESocial();
                objFechaM.fieldByName("CODIG_INSTI", false).Value = FInsti.Chave.Value.ToString();
                objFechaM.fieldByName("MES_FECHA", false).Value = cptoFechamento;
                objFechaM.fieldByName("TIPO_FECHA", false).Value = tptFolh;
                objFechaM.fieldByName("ORDEM_FECHA", false).Value = ordenNumber.ToString();
                objFechaM.ExecBco.alterBD(objFechaM.montSQLInsercObj(objFechaM, ref isAlterar));
            }
            objFechaM = null;
        }

    }
}
