/*
 * Maps MODEL_CONFI rows, each pairing a model code and a field name with a single-character
 * setting. The constructor binds the shared connection and lists the three fields in Campos, and
 * Consultar runs a Consulta over them.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    public class ModelConfig : SYRELINClassBD
    {
        private IntSYRELINField chavModel = new IntSYRELINField("MODEL_CONFI");

        private StrSYRELINField campModel = new StrSYRELINField("MODEL_CONFI","(30)");

        private CharSYRELINField tpConf = new CharSYRELINField("MODEL_CONFI");

        public ModelConfig()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            this.atualCampos();
        }
        private void atualCampos()
        {
            this.chavModel.NomField = "CODIG_MODEL";
            this.chavModel.isChavPrim = true;
            this.campModel.NomField = "CAMPO_MODEL";
            // Marking CAMPO_MODEL as key as well makes the key composite, so each model code can
            // hold one setting per field name.
            this.campModel.isChavPrim = true;
            this.tpConf.NomField = "CONFI_MODEL";
            this.Campos=new SYRELINField[] { this.chavModel,this.campModel,tpConf};
        }
        public override void Consultar(string wherAux)
        {
            Consulta c = new Consulta(this);

            c.getConsulta();
            c = null;
        }


        public IntSYRELINField ChavModel
        {
            get { return chavModel; }
            set { chavModel = value; }
        }

        public StrSYRELINField CampModel
        {
            get { return campModel; }
            set { campModel = value; }
        }

        public CharSYRELINField TpConf
        {
            get { return tpConf; }
            set { tpConf = value; }
        }
    }
}
