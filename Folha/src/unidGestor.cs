/*
 * Maps the UN_GESTORA record onto SYRELINClassBD field objects and adds lookups that return a
 * loaded UnidGestor. getUGbyUC, getUGbyUO and getUGbyCNPJ each build a WHERE fragment and call
 * getUG. getUG reads the first row of UN_GESTORA joined to SECRETARIA, falls back to the table's
 * only row when that finds nothing, and fills in a CNPJ from Empresa when needed. getUGbyCons
 * instead lets the user pick a record in a frmConsSimples dialog unless there is exactly one, then
 * loads it by key through setVlrObjChave.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Folha.forms;

namespace Folha
{
    public class UnidGestor : SYRELINClassBD
    {
        IntSYRELINField chave = new IntSYRELINField("UN_GESTORA");
        StrSYRELINField nome = new StrSYRELINField("UN_GESTORA", "(100)");
        StrSYRELINField cnpj = new StrSYRELINField("UN_GESTORA", "(14)");
        IntSYRELINField orgaoTCM = new IntSYRELINField("UN_GESTORA");
        StrSYRELINField chavAnter = new StrSYRELINField("UN_GESTORA", "(20)");
        StrSYRELINField matGestor = new StrSYRELINField("UN_GESTORA", "(15)");
        IntSYRELINField chavInsti = new IntSYRELINField("UN_GESTORA");
        IntSYRELINField limContr = new IntSYRELINField("UN_GESTORA");
        StrSYRELINField tipoUG = new StrSYRELINField("UN_GESTORA", "(2)");

        public UnidGestor()
        {
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        private void atualCampos()
        {
            chave.NomField = "CODIG_UNGES";
            chave.isChavPrim = true;
            chave.PermZerar = true;
            tipoUG.NomField = "TIPOS_UNGES";
            nome.NomField = "DESCR_UNGES";
            cnpj.NomField = "CNPJ_UNGES";
            orgaoTCM.NomField = "ORGAO_UNGES";
            chavAnter.NomField = "CHAVE_ANTER";
            matGestor.NomField = "MATRI_UNGES";
            chavInsti.NomField = "CODIG_INSTI";
            limContr.NomField = "MAXCT_UNGES";

            // Campos lists tipoUG third although it is declared last; this array, not the
            // declaration order, decides the order Campos holds.
            SYRELINField[] campos = { chave, nome, tipoUG, cnpj, orgaoTCM, chavAnter, matGestor, chavInsti, limContr };
            Campos = campos;
        }

        public override void Consultar(string wherAux)
        {
            Consulta cons = new Consulta(this);
            cons.getConsulta();
            cons = null;
        }

        /// <summary>
        /// sqlWhere is appended verbatim after where, so callers supply the whole condition. The
        /// method returns null when, after both queries, Funcao.chavNula still reports true for the
        /// result.
        /// </summary>
        private UnidGestor getUG(string sqlWhere)
        {
            UnidGestor ugAux = new UnidGestor();
            // ugRPM is typed SYRELINClassBD because setValueClassBD takes it by ref; the result is
            // cast back to UnidGestor after each call.
            SYRELINClassBD ugRPM = ugAux;
            string sql = "select UG.* from UN_GESTORA UG join SECRETARIA SEC on UG.CODIG_UNGES = SEC.GESTO_SECRE where " + sqlWhere;
            DataSet dtsAux = (infoBD.ObjConexao).getDataSet(sql, ref infoBD.Conn);
            // Only the first row is used, and it is skipped when its first column converts to an
            // empty string.
            if (dtsAux.Tables[0].Rows.Count > 0)
                if (!dtsAux.Tables[0].Rows[0][0].ToString().Equals(""))
                {
                    Funcao.setValueClassBD(ref ugRPM, dtsAux.Tables[0].Rows[0]);
                    ugAux = (UnidGestor)ugRPM;
                }
            dtsAux.Dispose();
            dtsAux = null;

            // Fallback: the row is loaded only when UN_GESTORA holds exactly one row. Its Cnpj is
            // then overwritten with Empresa.CnpjPrinc and alterar is called. Zero rows or two or
            // more rows leave ugAux unloaded.
            if (Funcao.chavNula(ugAux))
            {
                sql = "select UG.* from UN_GESTORA UG";
                dtsAux = (infoBD.ObjConexao).getDataSet(sql, ref infoBD.Conn);
                if (dtsAux.Tables[0].Rows.Count == 1)
                    if (!dtsAux.Tables[0].Rows[0][0].ToString().Equals(""))
                    {
                        Funcao.setValueClassBD(ref ugRPM, dtsAux.Tables[0].Rows[0]);
                        ugAux = (UnidGestor)ugRPM;
                        ugAux.Cnpj.Value = Empresa.CnpjPrinc;
                        ugAux.alterar();
                    }
                dtsAux.Dispose();
                dtsAux = null;
            }

            // When a record was found but its CNPJ is empty, Empresa.Cnpj is set on the returned
            // object only; alterar is not called for that change.
            if (Funcao.chavNula(ugAux))
                ugAux = null;
            else
                if (ugAux.cnpj.Value.ToString().Equals(""))
                    ugAux.cnpj.Value = Empresa.Cnpj;
            return ugAux;
        }

        public UnidGestor getUGbyUC(int codUC)
        {
            // codUC is quoted as a string, so for example 12 gives SEC.UNCON_SECRE = '12'.
            return getUG("SEC.UNCON_SECRE = '" + codUC.ToString() + "'");
        }

        public UnidGestor getUGbyUO(int codUO)
        {
            return getUG("SEC.CODIG_SECRE = '" + codUO.ToString() + "'");
        }

        public UnidGestor getUGbyCNPJ(string cnpj)
        {
            // The CNPJ goes through Funcao.soNumero before being quoted into the condition on
            // CNPJ_UNGES.
            return getUG("UG.CNPJ_UNGES = '" + Funcao.soNumero(cnpj) + "'");
        }

        public UnidGestor getUGbyCons(string titCons, string textDescr, string vlrPadr)
        {
            UnidGestor ugAux = null;
            int codUG = 0;
            // The key is aliased GESTO_SECRE, so both the single-row read and the grid column
            // setup below use that name.
            string sql = "select UG.CODIG_UNGES as GESTO_SECRE, UG.DESCR_UNGES from UN_GESTORA UG";
            DataSet dts = (infoBD.ObjConexao).getDataSet(sql, ref infoBD.Conn);
            // With exactly one record the dialog is skipped and that record's code is used
            // directly.
            if (dts.Tables[0].Rows.Count == 1)
                codUG = comum.Funcoes.StrToInt(dts.Tables[0].Rows[0]["GESTO_SECRE"].ToString());
            else
            {
                frmConsSimples frmAux = new frmConsSimples(null, titCons, vlrPadr);
                frmAux.listaCons.DataSource = dts.Tables[0];
                frmAux.listaCons.Columns["GESTO_SECRE"].HeaderText = "Código";
                frmAux.listaCons.Columns["GESTO_SECRE"].Width = 50;
                frmAux.listaCons.Columns["DESCR_UNGES"].HeaderText = textDescr;
                frmAux.listaCons.Columns["DESCR_UNGES"].Width = 400;
                // If the dialog is not confirmed, codUG stays 0 and the method returns null.
                if (frmAux.ShowDialog() == DialogResult.OK)
                    codUG = comum.Funcoes.StrToInt(frmAux.listaCons.CurrentRow.Cells["GESTO_SECRE"].Value.ToString());
                frmAux.Dispose();
            }
            dts.Dispose();
            if (codUG > 0)
            {
                // The returned object gets only its key set before setVlrObjChave is called on it.
                ugAux = new UnidGestor();
                ugAux.chave.Value = codUG.ToString();
                ugAux.setVlrObjChave();
            }
            return ugAux;
        }

        public IntSYRELINField Chave
        {
            get { return chave; }
            set { chave = value; }
        }

        public StrSYRELINField TipoUG
        {
            get { return tipoUG; }
            set { tipoUG = value; }
        }

        public StrSYRELINField Nome
        {
            get { return nome; }
            set { nome = value; }
        }
        public StrSYRELINField Cnpj
        {
            get { return cnpj; }
            set { cnpj = value; }
        }
        public IntSYRELINField OrgaoTCM
        {
            get { return orgaoTCM; }
            set { orgaoTCM = value; }
        }
        public StrSYRELINField ChavAnter
        {
            get { return chavAnter; }
            set { chavAnter = value; }
        }
        public StrSYRELINField MatGestor
        {
            get { return matGestor; }
            set { matGestor = value; }
        }
        public IntSYRELINField ChavInsti
        {
            get { return chavInsti; }
            set { chavInsti = value; }
        }
        public IntSYRELINField LimContr
        {
            get { return limContr; }
            set { limContr = value; }
        }
    } // Final da classe UnidGestor
}
