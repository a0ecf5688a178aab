using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    /// <summary>
    /// Per-model setting keyed by model code and field name, holding one character for the
    /// configuration type.
    /// </summary>
    public class ModelConfig : RPMClassBD
    {
        private IntRPMField chavModel = new IntRPMField("MODEL_CONFI");

        private StrRPMField campModel = new StrRPMField("MODEL_CONFI","(30)");

        private CharRPMField tpConf = new CharRPMField("MODEL_CONFI");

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
            // Because both columns form the key, each model may have only one row per field.
            this.campModel.isChavPrim = true;
            this.tpConf.NomField = "CONFI_MODEL";
            // Key columns come first, in the same order as they are declared.
            this.Campos=new RPMField[] { this.chavModel,this.campModel,tpConf};
        }
        public override void Consultar(string wherAux)
        {
            Consulta c = new Consulta(this);

            c.getConsulta();
            c = null;
        }


        public IntRPMField ChavModel
        {
            get { return chavModel; }
            set { chavModel = value; }
        }

        public StrRPMField CampModel
        {
            get { return campModel; }
            set { campModel = value; }
        }

        public CharRPMField TpConf
        {
            get { return tpConf; }
            set { tpConf = value; }
        }
    }
}
