using Componentes.SYRELIN.Bases;
using Folha.classes;
using System.Windows.Forms;

namespace Folha
{
    /// <summary>
    /// Mapping of TIPO_AVALIACAO (evaluation types): a key and a description of up to 40
    /// characters.
    /// </summary>
    public class TipoAvaliacao : RPMClassBD
    {
        IntRPMField chave = new IntRPMField("TIPO_AVALIACAO");
        StrRPMField nome = new StrRPMField("TIPO_AVALIACAO", "(40)");
        
        public TipoAvaliacao()
        {
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        private void atualCampos()
        {
            chave.NomField = "CODIG_TPAVA";
            chave.isChavPrim = true;
            nome.NomField = "DESCR_TPAVA";

            RPMField[] campos = { chave, nome };
            Campos = campos;
        }

        /// <summary>
        /// Opens the generic search over the code and description; wherAux is not used.
        /// </summary>
        public override void Consultar(string wherAux)
        {
            Consulta cons = new Consulta(this);
            cons.getConsulta();
            cons = null;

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
    } // Fim - Classe TipoAvaliacao

}
