using Componentes.SYRELIN.Bases;
using comum.database;
using Folha.classes;

namespace Folha
{
    // Questao 27.3 SIAFIC eSocial

    public class Obs_Servidor : RPMClassBD
    {

        /// <summary>
        /// chavServi is created on OBS_SERVIDOR and stores the server code, so a server can have
        /// several notes under separate CHAVE_OBSER keys.
        /// </summary>
        private IntRPMField chave = new IntRPMField("OBS_SERVIDOR");
        private IntRPMField chavServi = new IntRPMField("OBS_SERVIDOR");
        /// <summary>
        /// Notes longer than 1000 characters do not fit the column.
        /// </summary>
        private StrRPMField observacao = new StrRPMField("OBS_SERVIDOR", "(1000)");

        public Obs_Servidor()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

            atualCampos();
        }

        private void atualCampos()
        {
            this.chave.NomField = "CHAVE_OBSER";
            this.chave.isChavPrim = true;

            this.chavServi.NomField = "CODIG_SERVI";
            this.observacao.NomField = "OBSER_OBSER";

            // Only CHAVE_OBSER is flagged as the primary key.
            RPMField[] c = { chave, chavServi, observacao };
            this.Campos = c;
        }


        public override void Consultar(string wherAux)
        {
            Consulta c = new Consulta(this);
            c.getConsulta();
        }

        public IntRPMField Chave
        {
            get { return chave; }
            set { chave = value; }
        }

        public IntRPMField ChavServi
        {
            get { return chavServi; }
            set { chavServi = value; }
        }

        public StrRPMField Observacao
        {
            get { return observacao; }
            set { observacao = value; }
        }

    }   // Fim da Classe
}   // Fim do Namespace
