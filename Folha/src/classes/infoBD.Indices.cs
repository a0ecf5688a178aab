/*
 * Defines three fixed index entries, each a name, table and key column, and copies string arrays
 * into new DataTable rows by column position.
 */
using System.Data;
using Componentes.SYRELIN.Bases;

namespace Folha.classes
{
    public partial class infoBD
    {
        public static Indice[] getAllIdx()
        {
            // Sized for exactly three entries; another index needs a larger array or its
            // assignment throws.
            Indice[] indices = new Indice[3];
            // PORTARIA (codigo vinculo)
            indices[0] = new Indice();
            indices[0].Nome = "ID_PORTA_CPF";
            indices[0].Tabela = "PORTARIA";
            indices[0].Campo = new string[] { "CODIG_VINCU" };
            // RECIBO
            indices[1] = new Indice();
            indices[1].Nome = "ID_RECI_CPF";
            indices[1].Tabela = "RECIBO";
            indices[1].Campo = new string[] { "CODIG_VINCU" };
            //SERVIDOR
            indices[2] = new Indice();
            indices[2].Nome = "ID_SERV_CPF";
            indices[2].Tabela = "SERVIDOR";
            indices[2].Campo = new string[] { "CPF_SERVI" };
            // retorna os Indices cadastrados.
            return indices;
        }

        // completa o registro para ser incluso em uma tabela do RPM
        private static void setRegRPM(DataTable tbl, string[] registro)
        {
            DataRow row = tbl.NewRow();
            // Columns fill by position, so registro may not exceed the table's column count;
            // shorter arrays leave trailing columns at their defaults.
            for (int i = 0; i < registro.Length; i = checked(i + 1))
                row[i] = registro[i];
            tbl.Rows.Add(row);
        }
    }
}
