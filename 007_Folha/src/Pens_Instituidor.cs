using Componentes.SYRELIN.Bases;
using comum.database;
using Folha.classes;

namespace Folha
{
    // Questao 22 SIAFIC eSocial

    public class Pens_Instituidor : RPMClassBD
    {
        /// <summary>
        /// Like PensaoMorte, this table is keyed by the bond alone, so each bond holds one pension
        /// founder record.
        /// </summary>
        private StrRPMField codVinc = new StrRPMField("PENS_INSTI", "(15)");
        /// <summary>
        /// CODIG_VINCU_INST is another bond code with the same 15-character size as the key. It is
        /// not declared as a key or a link, so nothing here checks that the bond exists.
        /// </summary>
        private StrRPMField codVincInst = new StrRPMField("PENS_INSTI", "(15)");
        private DateTimeRPMField data_Obito = new DateTimeRPMField("PENS_INSTI");
        private DateTimeRPMField data_Conces = new DateTimeRPMField("PENS_INSTI");
        /// <summary>
        /// PAREN_INSTI is stored as an integer code; this class does not check which values are
        /// allowed.
        /// </summary>
        private IntRPMField catParent = new IntRPMField("PENS_INSTI");


        public Pens_Instituidor()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

            atualCampos();
        }

        private void atualCampos()
        {
            this.codVinc.NomField = "CODIG_VINCU";
            this.codVinc.isChavPrim = true;

            this.codVincInst.NomField = "CODIG_VINCU_INST";

            this.data_Obito.NomField = "DATA_OBITO";

            this.data_Conces.NomField = "DATA_CONCES";

            this.catParent.NomField = "PAREN_INSTI";

            // Both dates are independent fields; their order is not checked here.
            RPMField[] c = { codVinc, codVincInst, data_Obito, data_Conces, catParent };
            this.Campos = c;
        }


        /// <summary>
        /// This override is empty, so no lookup screen opens for this table.
        /// </summary>
        public override void Consultar(string wherAux)
        {
            
        }


        public StrRPMField CodVinc
        {
            get { return codVinc; }
            set { codVinc = value; }
        }

        public StrRPMField CodVincInst
        {
            get { return codVincInst; }
            set { codVincInst = value; }
        }

        public DateTimeRPMField Data_Obito
        {
            get { return data_Obito; }
            set { data_Obito = value; }
        }

        public DateTimeRPMField Data_Conces
        {
            get { return data_Conces; }
            set { data_Conces = value; }
        }

        public IntRPMField CatParent
        {
            get { return catParent; }
            set { catParent = value; }
        }

    }   // Fim da Classe
}   // Fim do Namespace
