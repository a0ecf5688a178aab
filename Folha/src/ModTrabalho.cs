/*
 * Maps the two-column table MOD_TRABALHO, a code and a description of the work modality, to a
 * SYRELINClassBD object. The constructor builds an ExecBanco on the shared infoBD connection, then
 * atualCampos binds each field to its column, marks the key and fills Campos. Consultar hands the
 * object to a Consulta.
 */
using System.Windows.Forms;

using Componentes.SYRELIN.Bases;

using Folha.classes;

namespace Folha
{
    // Tabela de Modalidade de trabalho - Questao 3 SIAFIC eSocial

    public class ModTrabalho : SYRELINClassBD
    {

        private IntSYRELINField chave = new IntSYRELINField("MOD_TRABALHO");
        private StrSYRELINField nome = new StrSYRELINField("MOD_TRABALHO", "(40)");

        public ModTrabalho()
        {
            // infoBD.Conn is passed by reference, so ExecBanco can read and replace the connection
            // kept in infoBD itself.
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

            atualCampos();
        }

        private void atualCampos()
        {
            this.chave.NomField = "CODIG_MODAL";
            this.chave.isChavPrim = true;
            // ApelidField carries the caption shown for the column, separate from its database
            // name.
            this.chave.ApelidField = "Cod da Modalidade";

            this.nome.NomField = "DESCR_MODAL";
            this.nome.ApelidField = "Desc da Modalidade";

            // Only fields placed in this array become part of Campos.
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
