/*
 * Maps one row of the REMUNERA table onto typed field objects and loads a row by institution,
 * payment competence and CPF. The constructor sets up the shared connection and the alias, then
 * binds each field to its column, so a new instance is ready for the base-class database routines.
 * getByCptPgto escapes its three arguments through sqlLit, runs the query and copies the first
 * matching row into the object it returns.
 */
using System;
using System.Data;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using System.Windows.Forms;
using auxVB;

namespace Folha
{
    public class RemunerMes : SYRELINClassBD
    {
        #region Atributos Privados
        private IntSYRELINField chavInsti = new IntSYRELINField("REMUNERA");
        private IntSYRELINField compet = new IntSYRELINField("REMUNERA");
        private IntSYRELINField compPgt = new IntSYRELINField("REMUNERA");
        private StrSYRELINField cpf = new StrSYRELINField("REMUNERA", "(14)");
        private StrSYRELINField idEnvio1 = new StrSYRELINField("REMUNERA", "(15)");
        private StrSYRELINField recESocial1 = new StrSYRELINField("REMUNERA", "(30)");
        private CharSYRELINField tipoPgto = new CharSYRELINField("REMUNERA");
        private StrSYRELINField idEnvio2 = new StrSYRELINField("REMUNERA", "(15)");
        private StrSYRELINField recESocial2 = new StrSYRELINField("REMUNERA", "(30)");
        #endregion Atributos Privados

        public RemunerMes()
        {
            ExecBco = new ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);
            StrApelid = "RM";
            atualCampos();
        }

        /// <summary>
        /// Returns null when no row matches or when the first row's COMPE_PGTO is empty. Otherwise
        /// it returns whatever object setValueClassBD leaves in rpmRem1, which starts out as this
        /// instance.
        /// </summary>
        public RemunerMes getByCptPgto(string chavInst, string cpf, string cptPgto)
        {
            RemunerMes rem = null;
            SYRELINClassBD rpmRem1 = this;
            // All three values are embedded as quoted literals, including the ones bound to
            // integer fields, so each passes through sqlLit first.
            string sql = "select * from REMUNERA where CODIG_INSTI = '" + sqlLit(chavInst) + "' and COMPE_PGTO = '" + sqlLit(cptPgto) + "' and CPF_REMUN = '" + sqlLit(cpf) + "'";
            DataSet objSetRem1 = ExecBco.ObjConexao.getDataSet(sql, ref ExecBco.Conn);
            if (objSetRem1.Tables[0].Rows.Count > 0)
                if (!objSetRem1.Tables[0].Rows[0]["COMPE_PGTO"].ToString().Equals(""))
                {
                    Funcao.setValueClassBD(ref rpmRem1, objSetRem1.Tables[0].Rows[0]);
                    rem = (RemunerMes)rpmRem1;
                }
            objSetRem1.Dispose();
            objSetRem1 = null;
            return rem;
        }

        #region Métodos Privados        
        /// <summary>
        /// Doubles each single quote so the value stays inside its literal, e.g. a'b becomes a''b.
        /// A null argument becomes an empty string.
        /// </summary>
        private static string sqlLit(string valor)
        {
            return valor == null ? "" : valor.Replace("'", "''");
        }

        private void atualCampos()
        {
            // CODIG_INSTI, COMPE_REMUN, COMPE_PGTO and CPF_REMUN are all flagged as primary key,
            // forming a four-column composite key. The remaining five fields are plain data
            // columns.
            chavInsti.NomField = "CODIG_INSTI";
            chavInsti.isChavPrim = true;

            compet.NomField = "COMPE_REMUN";
            compet.isChavPrim = true;

            compPgt.NomField = "COMPE_PGTO";
            compPgt.isChavPrim = true;

            cpf.NomField = "CPF_REMUN";
            cpf.isChavPrim = true;

            idEnvio1.NomField = "IDENT_ENVI1";

            recESocial1.NomField = "RECIB_ESOCI";

            tipoPgto.NomField = "TIPO_REMUN";

            idEnvio2.NomField = "IDENT_ENVI2";

            recESocial2.NomField = "RECIB_ESOCI_1210";

            // The array lists all nine declared fields, and Campos holds this set for the base
            // class.
            SYRELINField[] arrayCampos = { chavInsti, compet, compPgt, cpf, idEnvio1, recESocial1, tipoPgto, idEnvio2, recESocial2 };
            Campos = arrayCampos;
        }
        #endregion Métodos Privados

        /// <summary>
        /// Lookups go through getByCptPgto, and this override does nothing.
        /// </summary>
        public override void Consultar(string wherAux) { }

    }

}
