/*
 * Maps the INSTITUICAO table onto SYRELIN field objects and offers two ways to reach institution
 * records. The constructor connects ExecBco to the shared infoBD connection and runs atualCampos.
 * That method names each column, flags CODIG_INSTI as primary key and gathers all twenty fields
 * into Campos. getInstit queries the table through infoBD and copies the first row into this
 * instance. The static getInstSelec returns the institution keys the user chose. It takes them
 * from values saved in the main form or, when none are saved, from a selection dialog, and then
 * saves that dialog's result.
 */
#region

using System.Data;
using System.Windows.Forms;

using Componentes.SYRELIN.Bases;

using Folha.classes;
using Folha.forms;

#endregion

namespace Folha {
    /// <summary>
    /// Description of Instituicao.
    /// </summary>
    public class Instituicao : SYRELINClassBD {
        /// <summary>
        /// Every field gets only the table name here. Column names come from atualCampos, so no
        /// field has a column name before the constructor has run.
        /// </summary>
        private IntSYRELINField chave = new IntSYRELINField("INSTITUICAO");
        private CharSYRELINField tipoUG = new CharSYRELINField("INSTITUICAO");
        private StrSYRELINField cnae = new StrSYRELINField("INSTITUICAO", "(7)");
        private StrSYRELINField chavAnter = new StrSYRELINField("INSTITUICAO", "(20)");

        // Variaveis
        private StrSYRELINField end_bairro = new StrSYRELINField("INSTITUICAO", "(19)");
        private StrSYRELINField end_cep = new StrSYRELINField("INSTITUICAO", "(8)");
        private StrSYRELINField cnpj = new StrSYRELINField("INSTITUICAO", "(14)");
        private IntSYRELINField end_numer = new IntSYRELINField("INSTITUICAO");
        private StrSYRELINField end_rua = new StrSYRELINField("INSTITUICAO", "(40)");
        private StrSYRELINField end_estado = new StrSYRELINField("INSTITUICAO", "(2)");
        private StrSYRELINField natJurid = new StrSYRELINField("INSTITUICAO", "(4)");
        private StrSYRELINField matOrdDesp = new StrSYRELINField("INSTITUICAO", "(15)");
        private IntSYRELINField orgaoTCM = new IntSYRELINField("INSTITUICAO");
        private StrSYRELINField telefone = new StrSYRELINField("INSTITUICAO", "(11)");
        private StrSYRELINField nome = new StrSYRELINField("INSTITUICAO", "(100)");
        private StrSYRELINField codMunic = new StrSYRELINField("INSTITUICAO", "(7)");
        private StrSYRELINField matChefRH = new StrSYRELINField("INSTITUICAO", "(15)");
        private IntSYRELINField fpas = new IntSYRELINField("INSTITUICAO");
        private DateTimeSYRELINField leiCarg_data = new DateTimeSYRELINField("INSTITUICAO");
        private StrSYRELINField leiCarg_numer = new StrSYRELINField("INSTITUICAO", "(10)");

        /// <summary>
        /// ExecBco is set before atualCampos, so an instance has both its connection and its field
        /// list as soon as it is built.
        /// </summary>
        public Instituicao() {
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        private void atualCampos() {
            chave.NomField = "CODIG_INSTI";
            chave.isChavPrim = true;
            nome.NomField = "NOMES_INSTI";
            cnpj.NomField = "CNPJ_INSTI";
            end_rua.NomField = "LOGRA_INSTI";
            end_numer.NomField = "NUMER_INSTI";
            end_bairro.NomField = "BAIRR_INSTI";
            end_estado.NomField = "ESTAD_INSTI";
            end_cep.NomField = "CEP_INSTI";
            telefone.NomField = "FONE_INSTI";
            codMunic.NomField = "CDMUN_INSTI";
            cnae.NomField = "CNAE_INSTI";
            natJurid.NomField = "NTJUR_INSTI";
            fpas.NomField = "FPAS_INSTI";
            matOrdDesp.NomField = "ORDEN_INSTI";
            matChefRH.NomField = "CHFRH_INSTI";
            orgaoTCM.NomField = "ORGAO_INSTI";
            tipoUG.NomField = "TIPOS_GESTO";
            leiCarg_numer.NomField = "NRATO_INSTI";
            leiCarg_data.NomField = "DTATO_INSTI";
            chavAnter.NomField = "CHAVE_ANTER";
            // Fields are listed in the order they take in Campos; keep a new field in both the
            // names above and this array.
            SYRELINField[] fieldsWebCab = new SYRELINField[] {
                                                         chave, nome, cnpj, end_rua, end_numer, end_bairro, end_estado,
                                                         end_cep, telefone, codMunic, cnae, natJurid, fpas, matOrdDesp,
                                                         matChefRH, orgaoTCM, tipoUG, leiCarg_numer, leiCarg_data,
                                                         chavAnter
                                                     };
            // Campos now refers to the array. Clearing the local variable next only drops this
            // extra reference and does not empty Campos.
            Campos = fieldsWebCab;
            fieldsWebCab = null;
        }

        /// <summary>
        /// wherAux is not passed on, unlike in Secao, so a filter given by the caller has no effect
        /// on the Consulta.
        /// </summary>
        public override void Consultar(string wherAux) {
            Consulta consulta = new Consulta(this);
            consulta.getConsulta();
            consulta = null;
        }

        /// <summary>
        /// An empty cnpj reads the whole table; otherwise only its digits are compared. In both
        /// cases the record with the lowest CODIG_INSTI is loaded into this instance.
        /// </summary>
        public Instituicao getInstit(string cnpj) {
            // classBD is a base-typed alias of this, because setValueClassBD takes its target by
            // ref as SYRELINClassBD and this cannot be passed by ref. The cast at the return
            // assumes it still refers to an Instituicao.
            SYRELINClassBD classBD = this;
            string auxSQL = "select *" + "  from INSTITUICAO";
            // cnpj must not be null, because Equals is called on it. Only the exact empty string
            // skips the filter, so a cnpj made of spaces still adds a where clause.
            if (!cnpj.Equals(""))
                auxSQL += " where CNPJ_INSTI = '" + Funcao.soNumero(cnpj) + "'";
            // Sorting by CODIG_INSTI makes row 0 the lowest code. With an empty cnpj, or several
            // rows sharing a CNPJ, the chosen record is therefore predictable.
            auxSQL += " order by CODIG_INSTI";
            DataSet ds = infoBD.ObjConexao.getDataSet(auxSQL, ref infoBD.Conn);
            bool isTrue = false;
            // An empty first column is treated as no record, and null is returned.
            if (ds.Tables[0].Rows.Count > 0)
                if (!ds.Tables[0].Rows[0][0].ToString().Equals(""))
                    isTrue = true;
            // The DataSet is disposed on both branches before the method returns.
            if (isTrue) {
                Funcao.setValueClassBD(ref classBD, ds.Tables[0].Rows[0]);
                ds.Dispose();
                // no primeiro registro do dataset
                return (Instituicao) classBD;
            } else {
                ds.Dispose();
                return null;
            }
        }

        /// <summary>
        /// Reads the saved choice from INSTI_COD, keys joined by semicolons, and INSTI_SELEC, where
        /// "1" means all were picked; the dialog opens only when nothing is saved yet.
        /// </summary>
        public static string[] getInstSelec(ref bool selecTudo, string cnpjPadrao) {
            string[] chavInstSel = null;
            // A null INSTI_COD is the only case that opens the dialog. Any non-null text, even an
            // empty one, is split and returned as it is.
            string strInsti = infoBD.frmPrin.getVlrVar("INSTI_COD");
            if (strInsti != null) {
                // For example, "3;7" gives the keys "3" and "7".
                chavInstSel = strInsti.Split(';');
                // INSTI_SELEC is read only when INSTI_COD exists. Both are written together below,
                // so a missing INSTI_SELEC here would make Equals fail on null.
                strInsti = infoBD.frmPrin.getVlrVar("INSTI_SELEC");
                if (strInsti.Equals("1")) selecTudo = true;
                else selecTudo = false;
            }
            if (chavInstSel == null) {
                // cnpjPadrao is used only here, handed to the dialog. When a saved selection
                // exists, it is ignored.
                frmListInst frmInsti = new frmListInst(cnpjPadrao);
                // If the dialog is cancelled, chavInstSel stays null and selecTudo keeps the value
                // the caller passed in.
                if (frmInsti.ShowDialog() == DialogResult.OK) {
                    chavInstSel = frmInsti.ChavIinstSel;
                    selecTudo = frmInsti.SelecTudo;

                    // Joins the keys with semicolons, e.g. keys 3 and 7 give "3;7;", then the last
                    // one is removed to give "3;7".
                    string s = "";
                    for (int i = 0; i < chavInstSel.Length; i++)
                        s += chavInstSel[i] + ";";
                    // With no key picked, s stays empty and nothing is saved, so the dialog will
                    // appear again next time.
                    if (s.Length > 1) {
                        // With a single key, "3;" has length 2 and becomes "3". The value "2"
                        // saved for a partial choice is read back as false above.
                        s = s.Remove(s.Length - 1);
                        infoBD.frmPrin.setVlrVar("INSTI_COD", s);
                        if (selecTudo) infoBD.frmPrin.setVlrVar("INSTI_SELEC", "1");
                        else infoBD.frmPrin.setVlrVar("INSTI_SELEC", "2");
                    }
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here whether the user confirmed or cancelled.
                frmInsti.Dispose();
            }
            return chavInstSel;
        }

        // Métodos de acesso aos campos da tabela
        public StrSYRELINField LeiCarg_numer {
            get { return leiCarg_numer; }
            set { leiCarg_numer = value; }
        }

        /// <summary>
        /// Each property hands out the field object itself. Setting a new one replaces the field
        /// but not its entry in the array that atualCampos gave to Campos.
        /// </summary>
        public DateTimeSYRELINField LeiCarg_data {
            get { return leiCarg_data; }
            set { leiCarg_data = value; }
        }

        public CharSYRELINField TipoUG {
            get { return tipoUG; }
            set { tipoUG = value; }
        }

        public StrSYRELINField MatOrdDesp {
            get { return matOrdDesp; }
            set { matOrdDesp = value; }
        }

        public StrSYRELINField MatChefRH {
            get { return matChefRH; }
            set { matChefRH = value; }
        }

        public StrSYRELINField CodMunic {
            get { return codMunic; }
            set { codMunic = value; }
        }

        public StrSYRELINField Cnae {
            get { return cnae; }
            set { cnae = value; }
        }

        public StrSYRELINField NatJurid {
            get { return natJurid; }
            set { natJurid = value; }
        }

        public IntSYRELINField Fpas {
            get { return fpas; }
            set { fpas = value; }
        }

        public IntSYRELINField OrgaoTCM {
            get { return orgaoTCM; }
            set { orgaoTCM = value; }
        }

        public IntSYRELINField Chave {
            get { return chave; }
            set { chave = value; }
        }

        public StrSYRELINField Nome {
            get { return nome; }
            set { nome = value; }
        }

        public StrSYRELINField Cnpj {
            get { return cnpj; }
            set { cnpj = value; }
        }

        public StrSYRELINField End_rua {
            get { return end_rua; }
            set { end_rua = value; }
        }

        public IntSYRELINField End_numer {
            get { return end_numer; }
            set { end_numer = value; }
        }

        public StrSYRELINField End_bairro {
            get { return end_bairro; }
            set { end_bairro = value; }
        }

        public StrSYRELINField End_estado {
            get { return end_estado; }
            set { end_estado = value; }
        }

        public StrSYRELINField End_cep {
            get { return end_cep; }
            set { end_cep = value; }
        }

        public StrSYRELINField Telefone {
            get { return telefone; }
            set { telefone = value; }
        }

        public StrSYRELINField ChavAnter {
            get { return chavAnter; }
            set { chavAnter = value; }
        }
    }
}
