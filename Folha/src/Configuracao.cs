/*
 * Maps the CONFIGURACAO table onto SYRELIN field objects so the shared SYRELINClassBD base can
 * work with it. Each private field is created with only the table name, gets its column name in
 * atualCampos, and is gathered into Campos, with CHAVE_CONFIG flagged as the primary key. The
 * constructor sets ExecBco on the shared infoBD connection and then builds that list, so an
 * instance is ready for Consultar as soon as it exists. Consultar hands the whole object to a new
 * Consulta. The public properties expose the field objects themselves, not their values.
 */
#region

using Componentes.SYRELIN.Bases;

using Folha.classes;

#endregion

namespace Folha {
    /// <summary>
    /// Description of configuracao.
    /// </summary>
    public class Configuracao : SYRELINClassBD {
        /// <summary>
        /// chave is the only field flagged as primary key. Every field here receives just the table
        /// name, so it has no column name until atualCampos runs.
        /// </summary>
        private IntSYRELINField chave = new IntSYRELINField("CONFIGURACAO");
        private CharSYRELINField antDecMat = new CharSYRELINField("CONFIGURACAO");
        private CharSYRELINField antSalFut = new CharSYRELINField("CONFIGURACAO");
        private StrSYRELINField confMax = new StrSYRELINField("CONFIGURACAO", "(15)");
        private StrSYRELINField dirAtual = new StrSYRELINField("CONFIGURACAO", "(80)");
        private IntSYRELINField diaFecWC = new IntSYRELINField("CONFIGURACAO");
        private CharSYRELINField jtSitDemais = new CharSYRELINField("CONFIGURACAO");

        // Variaveis
        private IntSYRELINField orgaPrinc = new IntSYRELINField("CONFIGURACAO");
        private StrSYRELINField versBD = new StrSYRELINField("CONFIGURACAO", "(20)");
        private StrSYRELINField versEXE = new StrSYRELINField("CONFIGURACAO", "(20)");
        private StrSYRELINField mens1 = new StrSYRELINField("CONFIGURACAO", "(50)");
        private StrSYRELINField mens2 = new StrSYRELINField("CONFIGURACAO", "(50)");

        /// <summary>
        /// Unlike Secao, no StrApelid is set, and Consultar ignores the filter it is given.
        /// </summary>
        public Configuracao() {
            // ExecBco has to be set before any query runs through this instance. atualCampos does
            // not use it, so the two steps do not depend on each other's order.
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        /// <summary>
        /// orgaPrinc gets a column name and is included in Campos, so it is part of the field
        /// list used with this record.
        /// </summary>
        private void atualCampos() {
            chave.NomField = "CHAVE_CONFIG";
            chave.isChavPrim = true;
            dirAtual.NomField = "DIRAT_CONFIG";
            jtSitDemais.NomField = "UNIR_CONTTEMP";
            versBD.NomField = "VERSA_BANCO";
            // Sets the column through the property, which refers to the same field object as
            // versEXE.
            VersEXE.NomField = "VERSA_EXECU";
            confMax.NomField = "CONFIGMAX";
            orgaPrinc.NomField = "ORGAO_PRINC";
            mens1.NomField = "MENS1_CTCHQ";
            mens2.NomField = "MENS2_CTCHQ";
            antSalFut.NomField = "ANTEC_SALAR_FERIA";
            antDecMat.NomField = "ANTEC_DECIM_MATER";
            diaFecWC.NomField = "DIAFC_WEBCA";
            // The array holds the field objects present at this moment. If a property setter later
            // assigns a new object, the field changes but this array still points at the old one.
            Campos = new SYRELINField[] {
                                        chave, dirAtual, jtSitDemais, versBD, confMax, orgaPrinc, mens1, mens2, antSalFut,
                                        antDecMat, versEXE, diaFecWC
                                    };
        }

        /// <summary>
        /// wherAux is never read. The query runs through a new Consulta built on this instance, and
        /// the local reference is dropped once getConsulta returns.
        /// </summary>
        public override void Consultar(string wherAux) {
            Consulta consulta = new Consulta(this);
            consulta.getConsulta();
            consulta = null;
        }

        // Métodos de acesso
        public IntSYRELINField DiaFecWC {
            get { return diaFecWC; }
            set { diaFecWC = value; }
        }

        /// <summary>
        /// Each property returns the field object itself, so callers change its value and metadata
        /// directly on the shared object.
        /// </summary>
        public StrSYRELINField VersEXE {
            get { return versEXE; }
            set { versEXE = value; }
        }

        public CharSYRELINField JtSitDemais {
            get { return jtSitDemais; }
            set { jtSitDemais = value; }
        }

        public IntSYRELINField Chave {
            get { return chave; }
            set { chave = value; }
        }

        public StrSYRELINField DirAtual {
            get { return dirAtual; }
            set { dirAtual = value; }
        }

        public StrSYRELINField VersBD {
            get { return versBD; }
            set { versBD = value; }
        }

        public StrSYRELINField ConfMax {
            get { return confMax; }
            set { confMax = value; }
        }

        public IntSYRELINField OrgaPrinc {
            get { return orgaPrinc; }
            set { orgaPrinc = value; }
        }

        public StrSYRELINField Mens1 {
            get { return mens1; }
            set { mens1 = value; }
        }

        public StrSYRELINField Mens2 {
            get { return mens2; }
            set { mens2 = value; }
        }

        public CharSYRELINField AntSalFut {
            get { return antSalFut; }
            set { antSalFut = value; }
        }

        public CharSYRELINField AntDecMat {
            get { return antDecMat; }
            set { antDecMat = value; }
        }
    }
}
