/*
 * Maps the two-column table PENALIDADE, a penalty code and description, to a SYRELINClassBD
 * object. The constructor builds an ExecBanco on the shared infoBD connection, then atualCampos
 * sets column names, the key and captions before filling Campos. Consultar hands the object to a
 * Consulta.
 */
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;

using Folha.classes;

namespace Folha
{
    // Tabela de Penalidade - Questao 4 SIAFIC eSocial

    public class Penalidade : SYRELINClassBD
    {

        private IntSYRELINField chave = new IntSYRELINField("PENALIDADE");
        private StrSYRELINField nome = new StrSYRELINField("PENALIDADE", "(40)");

        public Penalidade()
        {
            // infoBD.Conn goes by reference, so the shared connection held in infoBD is the one
            // used.
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

            atualCampos();
        }

        private void atualCampos()
        {
            this.chave.NomField = "CODIG_PENAL";
            this.chave.isChavPrim = true;
            this.chave.ApelidField = "Cod da Penalidade";

            this.nome.NomField = "DESCR_PENAL";
            this.nome.ApelidField = "Desc da Penalidade";

            // The key and description are the only entries in Campos.
            SYRELINField[] c = { chave, nome };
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

        public StrSYRELINField Nome
        {
            get { return nome; }
            set { nome = value; }
        }

    }   // Fim da Classe

}   // Fim do Namespace
