/*
 * Maps the SECRERPMCARGO link table, whose two integer columns together form the primary key
 * pairing a secretariat code with an RPM cargo code. The constructor binds both fields, and
 * Consultar opens a Consulta over this instance. The static taAcessivel decides whether a cargo
 * may be used under a secretariat. It reads the secretariat row joined to its links, and for
 * secretariats flagged in FUNDE_SECRE it also loads the cargo through RPMCargo to test its Fundeb
 * flag.
 */
using System;
using Folha.classes;
using Componentes.SYRELIN.Bases;
using System.Data.OracleClient;
using System.Data;
using auxVB;
using System.Windows.Forms;

namespace Folha
{
    class SecRPMCargo : SYRELINClassBD
    {
        #region Atributos Privados

        private IntSYRELINField secret = new IntSYRELINField("SECRERPMCARGO");
        private IntSYRELINField chavRPMCarg = new IntSYRELINField("SECRERPMCARGO");

        #endregion Atributos Privados

        public SecRPMCargo()
        {
            ExecBco = new ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);
            StrApelid = "SECRPMCG";
            atualCampos();
        }

        private void atualCampos()
        {
            secret.NomField = "CODIG_SECRE";
            secret.isChavPrim = true;

            chavRPMCarg.NomField = "CODIG_RPMCG";
            chavRPMCarg.isChavPrim = true;

            SYRELINField[] arrayCampos = { 
                secret, chavRPMCarg
            };
            Campos = arrayCampos;
        }

        public override void Consultar(string wherAux)
        {
            Consulta con = new Consulta(this);
            con.getConsulta();
            con = null;
        }

        public static bool taAcessivel(int codSecret, int codRPMCarg)
        {
            // With the checklist switch off, every pair is accepted without querying the database.
            if (!frmPrincipal.AtivCkList) return true;
            bool taAce = true;
            bool isFnd = false;
            // The left join yields one row per linked cargo, or a single row with an empty
            // CODIG_RPMCG when the secretariat has no links.
            string sql = "select SRPM.CODIG_RPMCG, SEC.SITUA_SECRE, SEC.FUNDE_SECRE from SECRETARIA SEC left join SECRERPMCARGO SRPM on SEC.CODIG_SECRE = SRPM.CODIG_SECRE where SEC.CODIG_SECRE = " + codSecret.ToString();
            DataSet objSetSR = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            // An unknown secretariat returns no rows. That leaves taAce true and isFnd false, so
            // the result is true.
            if (objSetSR.Tables[0].Rows.Count > 0)
            {
                isFnd = objSetSR.Tables[0].Rows[0]["FUNDE_SECRE"].ToString().Equals("1");
                if (objSetSR.Tables[0].Rows[0]["SITUA_SECRE"].ToString().Equals("1"))
                {
                    // A non-empty CODIG_RPMCG means the secretariat has a link list, and the cargo
                    // must appear in it. An empty one means no restriction. An inactive
                    // secretariat, where SITUA_SECRE is not "1", is refused outright.
                    if (!objSetSR.Tables[0].Rows[0]["CODIG_RPMCG"].ToString().Equals(""))
                    {
                        DataRow linha = utils.getLinhaTBL(objSetSR.Tables[0], "CODIG_RPMCG", codRPMCarg.ToString());
                        taAce = (linha != null);
                        linha = null;
                    }
                    else taAce = true;
                }
                else taAce = false;
            }
            objSetSR.Dispose();
            objSetSR = null;
            // Example: an active secretariat with FUNDE_SECRE "1" and the cargo linked still
            // yields false unless the cargo's Fundeb value is "1".
            if (taAce & isFnd)
            {
                RPMCargo cargo = new RPMCargo();
                cargo.Chave.Value = codRPMCarg.ToString();
                cargo.setVlrObjChave();
                taAce = cargo.Fundeb.Value.ToString().Equals("1");
                cargo = null;
            }
            return taAce;
        }

        #region Métodos Públicos

        public IntSYRELINField Secret { get { return secret; } set { secret = value; } }

        public IntSYRELINField ChavRPMCarg { get { return chavRPMCarg; } set { chavRPMCarg = value; } }

        #endregion Métodos Públicos

    }
}
