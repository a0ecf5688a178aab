/*
 * Describes the UO_DIARIA data as three field objects: a key flagged isChavPrim, a description and
 * a linked unit number, each with a NomField and an ApelidField label. The constructor builds
 * ExecBco from infoBD and then fills Campos through atualCampos. Consultar passes its wherAux
 * filter to a Consulta built over this instance.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    public class UODiaria : SYRELINClassBD
    {
        private IntSYRELINField chave = new IntSYRELINField("UO_DIARIA");
        private StrSYRELINField nome = new StrSYRELINField("UO_DIARIA", "(60)");
        private IntSYRELINField unidOrcam = new IntSYRELINField("UO_DIARIA");

        public UODiaria()
            : base()
        {
            // No StrApelid or StrTitul is set for this class, unlike Portaria.
            this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }

        private void atualCampos()
        {
            this.chave.NomField = "CODIG_UO";
            this.chave.isChavPrim = true;
            this.chave.ApelidField = "Código da Unidade";
            this.nome.NomField = "DESCR_UO";
            this.nome.ApelidField = "Descrição da Unidade";
            this.unidOrcam.NomField = "SECRE_UO";
            this.unidOrcam.ApelidField = "UO Vinculada";

            SYRELINField[] aux = { this.chave, this.nome, this.unidOrcam };
            this.Campos = aux;
        }

        public override void Consultar(string wherAux)
        {
            Consulta c = new Consulta(this);
            c.WherAux = wherAux;
            c.getConsulta();
        }

        /// <summary>
        /// Replacing a field through a setter leaves Campos holding the object from atualCampos.
        /// </summary>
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
        public IntSYRELINField UnidOrcam
        {
            get { return unidOrcam; }
            set { unidOrcam = value; }
        }
    }    
}
