/*
 * Integer SYRELINField whose table-taking constructor records the table name and starts Value at
 * 0.
 */
namespace Componentes.SYRELIN.Bases
{
	/// <summary>
	/// Summary description for IntSYRELINField.
	/// </summary>
	public class IntSYRELINField : SYRELINField
	{
		int valor = 0;

		public IntSYRELINField()
		{

		}

		public IntSYRELINField(string tabela)
		{
			NomTable = tabela;
			Value = valor;
		}
	}
}
