#region

using Componentes.SYRELIN.Bases;

using Folha.classes;

#endregion

namespace Folha {
    /// <summary>
    /// Description of configuracao.
    /// </summary>
    public class Configuracao : RPMClassBD {
        private IntRPMField chave = new IntRPMField("CONFIGURACAO");
        private CharRPMField antDecMat = new CharRPMField("CONFIGURACAO");
        private CharRPMField antSalFut = new CharRPMField("CONFIGURACAO");
        private StrRPMField confMax = new StrRPMField("CONFIGURACAO", "(15)");
        private StrRPMField dirAtual = new StrRPMField("CONFIGURACAO", "(80)");
        private IntRPMField diaFecWC = new IntRPMField("CONFIGURACAO");
        private CharRPMField jtSitDemais = new CharRPMField("CONFIGURACAO");

        // Variaveis
        private IntRPMField orgaPrinc = new IntRPMField("CONFIGURACAO");
        private StrRPMField versBD = new StrRPMField("CONFIGURACAO", "(20)");
        private StrRPMField versEXE = new StrRPMField("CONFIGURACAO", "(20)");
        private StrRPMField mens1 = new StrRPMField("CONFIGURACAO", "(50)");
        private StrRPMField mens2 = new StrRPMField("CONFIGURACAO", "(50)");

        /// <summary>
        /// Unlike Secao, no StrApelid is set, and Consultar ignores the filter it is given.
        /// </summary>
        public Configuracao() {
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        /// <summary>
        /// orgaPrinc gets a column name but is left out of Campos, so it is not part of the field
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
            Campos = new RPMField[] {
                                        chave, dirAtual, jtSitDemais, versBD, confMax, mens1, mens2, antSalFut,
                                        antDecMat, versEXE, diaFecWC
                                    };
        }

        public override void Consultar(string wherAux) {
            Consulta consulta = new Consulta(this);
            consulta.getConsulta();
            consulta = null;
        }

        // Métodos de acesso
        public IntRPMField DiaFecWC {
            get { return diaFecWC; }
            set { diaFecWC = value; }
        }

        public StrRPMField VersEXE {
            get { return versEXE; }
            set { versEXE = value; }
        }

        public CharRPMField JtSitDemais {
            get { return jtSitDemais; }
            set { jtSitDemais = value; }
        }

        public IntRPMField Chave {
            get { return chave; }
            set { chave = value; }
        }

        public StrRPMField DirAtual {
            get { return dirAtual; }
            set { dirAtual = value; }
        }

        public StrRPMField VersBD {
            get { return versBD; }
            set { versBD = value; }
        }

        public StrRPMField ConfMax {
            get { return confMax; }
            set { confMax = value; }
        }

        public IntRPMField OrgaPrinc {
            get { return orgaPrinc; }
            set { orgaPrinc = value; }
        }

        public StrRPMField Mens1 {
            get { return mens1; }
            set { mens1 = value; }
        }

        public StrRPMField Mens2 {
            get { return mens2; }
            set { mens2 = value; }
        }

        public CharRPMField AntSalFut {
            get { return antSalFut; }
            set { antSalFut = value; }
        }

        public CharRPMField AntDecMat {
            get { return antDecMat; }
            set { antDecMat = value; }
        }
    }
}
