namespace Folha.forms
{
    /// <summary>
    /// Register of one item (event) of a payroll summary, opened by ItemFolha.Cadastrar.
    /// frmCadEventPadr does the work for ItemFolha objects (summary key, event type, extra info,
    /// net-pay check); frmCadastro closes this form when the description is left blank.
    /// </summary>
    public class frmItemFolha : frmCadEventPadr
    {
        public frmItemFolha()
            : base()
        {
            this.Name = "frmItemFolha";
            this.Text = "Evento na folha";
        }
    }
}
