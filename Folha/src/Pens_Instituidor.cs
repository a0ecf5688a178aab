/*
 * Maps PENS_INSTI, which links a vínculo (CODIG_VINCU) to the vínculo of its instituidor
 * (CODIG_VINCU_INST). Each row also holds a death date, a concession date and a kinship category
 * stored as an integer. The constructor builds an ExecBanco on the shared infoBD connection and
 * then calls atualCampos, which sets column names and the key before Campos is filled.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    // Questao 22 SIAFIC eSocial

    public class Pens_Instituidor : SYRELINClassBD
    {
        private StrSYRELINField codVinc = new StrSYRELINField("PENS_INSTI", "(15)");
        private StrSYRELINField codVincInst = new StrSYRELINField("PENS_INSTI", "(15)");
        private DateTimeSYRELINField data_Obito = new DateTimeSYRELINField("PENS_INSTI");
        private DateTimeSYRELINField data_Conces = new DateTimeSYRELINField("PENS_INSTI");
        private IntSYRELINField catParent = new IntSYRELINField("PENS_INSTI");


        public Pens_Instituidor()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

            atualCampos();
        }

        private void atualCampos()
        {
            this.codVinc.NomField = "CODIG_VINCU";
            // CODIG_VINCU alone is the key, so in this mapping each vínculo has at most one
            // instituidor row.
            this.codVinc.isChavPrim = true;

            // Both vínculo codes are 15 characters wide, the same width used for CODIG_VINCU in
            // the other tables here.
            this.codVincInst.NomField = "CODIG_VINCU_INST";

            this.data_Obito.NomField = "DATA_OBITO";

            this.data_Conces.NomField = "DATA_CONCES";

            // The kinship category is kept as a plain integer under PAREN_INSTI, with no caption
            // or size set.
            this.catParent.NomField = "PAREN_INSTI";

            SYRELINField[] c = { codVinc, codVincInst, data_Obito, data_Conces, catParent };
            this.Campos = c;
        }


        public override void Consultar(string wherAux)
        {
            
        }


        public StrSYRELINField CodVinc
        {
            get { return codVinc; }
            set { codVinc = value; }
        }

        public StrSYRELINField CodVincInst
        {
            get { return codVincInst; }
            set { codVincInst = value; }
        }

        public DateTimeSYRELINField Data_Obito
        {
            get { return data_Obito; }
            set { data_Obito = value; }
        }

        public DateTimeSYRELINField Data_Conces
        {
            get { return data_Conces; }
            set { data_Conces = value; }
        }

        public IntSYRELINField CatParent
        {
            get { return catParent; }
            set { catParent = value; }
        }

    }   // Fim da Classe
}   // Fim do Namespace
