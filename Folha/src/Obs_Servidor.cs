/*
 * Maps OBS_SERVIDOR, which holds free-text notes of up to 1000 characters tied to a servidor
 * through CODIG_SERVI. The constructor builds an ExecBanco on the shared infoBD connection. Then
 * atualCampos names the columns and sets Campos, and Consultar passes the object to a Consulta.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    // Questao 27.3 SIAFIC eSocial

    public class Obs_Servidor : SYRELINClassBD
    {

        private IntSYRELINField chave = new IntSYRELINField("OBS_SERVIDOR");
        private IntSYRELINField chavServi = new IntSYRELINField("OBS_SERVIDOR");
        private StrSYRELINField observacao = new StrSYRELINField("OBS_SERVIDOR", "(1000)");

        public Obs_Servidor()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

            atualCampos();
        }

        private void atualCampos()
        {
            this.chave.NomField = "CHAVE_OBSER";
            // Only CHAVE_OBSER is the key, so the same servidor code may appear in several rows,
            // one per note.
            this.chave.isChavPrim = true;

            this.chavServi.NomField = "CODIG_SERVI";
            this.observacao.NomField = "OBSER_OBSER";

            SYRELINField[] c = { chave, chavServi, observacao };
            this.Campos = c;
        }


        public override void Consultar(string wherAux)
        {
            Consulta c = new Consulta(this);
            c.getConsulta();
        }

        public IntSYRELINField Chave
        {
            get { return chave; }
            set { chave = value; }
        }

        public IntSYRELINField ChavServi
        {
            get { return chavServi; }
            set { chavServi = value; }
        }

        public StrSYRELINField Observacao
        {
            get { return observacao; }
            set { observacao = value; }
        }

    }   // Fim da Classe
}   // Fim do Namespace
