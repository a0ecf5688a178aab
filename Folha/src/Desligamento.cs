/*
 * Maps a reason table onto the SYRELIN field base. The constructor creates the database executor
 * and then calls atualCampos, which names the key and description columns and registers both as
 * the field array. Consultar opens the generic Consulta screen over this object.
 */
using comum;

using Folha.classes;
using Componentes.SYRELIN.Bases;
using static Componentes.SYRELIN.Bases.Tipos;

namespace Folha
{
    /// <summary>
    /// Lookup table of termination reasons, a key and a description, as used by Rescisao.Deslig.
    /// </summary>
    public class Desligamento : SYRELINClassBD
    {
        private IntSYRELINField chave = new IntSYRELINField("DESLIGAMENTO");
        private StrSYRELINField nome = new StrSYRELINField("DESLIGAMENTO", "(190)");
        ////////////////////////////////////////////////////////////////////////////
        public Desligamento()
        {
            // No SqlPadrao, alias or title is set here, unlike in Rescisao.
            ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            atualCampos();
        }
        ////////////////////////////////////////////////////////////////////////////
        private void atualCampos()
        {
            chave.NomField = "CODIG_DESLIG";
            // Only the key column is marked as primary key; the description is a plain column.
            chave.isChavPrim = true;
            nome.NomField = "DESCR_DESLIG";

            // The order of this array is the field order the base class works with.
            SYRELINField[] c = { chave, nome };
            this.Campos = c;
        }
        ////////////////////////////////////////////////////////////////////////////
        public override void Consultar(string wherAux)
        {
            // wherAux is not passed on, so the screen gets no extra filter from the caller.
            Consulta con = new Consulta(this);
            con.getConsulta();
            con = null;
        }
        ////////////////////////////////////////////////////////////////////////////
        public IntSYRELINField Chave
        {
            get { return this.chave; }
            set { this.chave = value; }
        }
        public StrSYRELINField Nome
        {
            get { return this.nome; }
            set { this.nome = value; }
        }
    }
}
