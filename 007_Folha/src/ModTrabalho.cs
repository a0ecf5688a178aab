using System.Windows.Forms;

using Componentes.SYRELIN.Bases;

using comum.database;
using Folha.classes;

namespace Folha
{
    // Tabela de Modalidade de trabalho - Questao 3 SIAFIC eSocial

    public class ModTrabalho : RPMClassBD
    {

        /// <summary>
        /// The string passed to each field is the table it maps to; the column name is only set
        /// later in atualCampos.
        /// </summary>
        private IntRPMField chave = new IntRPMField("MOD_TRABALHO");
        private StrRPMField nome = new StrRPMField("MOD_TRABALHO", "(40)");

        /// <summary>
        /// The connection is opened before atualCampos runs, so the field list is always complete
        /// once the constructor returns.
        /// </summary>
        public ModTrabalho()
        {
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);

            atualCampos();
        }

        private void atualCampos()
        {
            this.chave.NomField = "CODIG_MODAL";
            this.chave.isChavPrim = true;
            this.chave.ApelidField = "Cod da Modalidade";

            this.nome.NomField = "DESCR_MODAL";
            this.nome.ApelidField = "Desc da Modalidade";

            // The order of this array is the column order the base class works with.
            RPMField[] c = { chave, nome };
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

        public StrRPMField Nome
        {
            get { return nome; }
            set { nome = value; }
        }

    }   // Fim da Classe

}   // Fim do Namespace
