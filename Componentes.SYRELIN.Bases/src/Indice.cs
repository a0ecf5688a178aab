/*
 * Stores an Indice as a name, a table name and an array of field names, with no checks.
 */
namespace Componentes.SYRELIN.Bases
{
    public class Indice
    {
        private string nome;
        private string tabela;
        private string[] campo;

        public Indice()
        {
        }

        public string Nome
        {
            get { return nome; }
            set { nome = value; }
        }

        public string Tabela
        {
            get { return tabela; }
            set { tabela = value; }
        }

        public string[] Campo
        {
            get { return campo; }
            // Campo is null until set, and it keeps the given array reference rather than a copy.
            set { campo = value; }
        }
    }
}
