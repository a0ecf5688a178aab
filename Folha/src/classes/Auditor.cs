namespace Folha.classes
{
    /// <summary>
    /// Kinds of change a user must be authorised for; the value is the level passed to
    /// frmLogin.Autoriza, the same levels frmCadastro uses (2 insert, 3 edit, 4 delete).
    /// </summary>
    public class Auditor
    {
        public enum TpAuditoria
        {
            Inclusao = 2,
            Alteracao = 3,
            Exclusao = 4
        }
    }
}
