/*
 * Runs one Setor record through the whole data-layer cycle on a fresh database. The table is
 * created from the class's metadata, and a row is inserted. It is then read back by its key,
 * changed, read again and deleted. Each step is checked through the bool the call returns.
 */
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Xunit;

namespace Folha.Tests
{
    public class DataLayerTests
    {
        [Fact]
        public void Setor_TabelaCriadaPelaMetadata_InsereLeAlteraExclui()
        {
            // Holding BaseFirebird.Trava keeps this body from running while another test that
            // takes the same lock is connected.
            lock (BaseFirebird.Trava)
            {
                BaseFirebird.Conecta(BaseFirebird.NovaBase());
                infoBD.criTblAutom(new SYRELINClassBD[] { new Setor() });
                Assert.True(infoBD.tblExisteBD("SETOR"));

                Setor setor = new Setor();
                setor.fieldByName("CODIG_SETOR").Value = 7;
                setor.fieldByName("DESCR_SETOR").Value = "EFETIVO";
                setor.fieldByName("CODIG_RPMST").Value = 1;
                Assert.True(setor.inserir());

                Setor lido = new Setor();
                lido.fieldByName("CODIG_SETOR").Value = 7;
                // Only the key field is set, and setVlrObjChave fills the other fields from the
                // stored row. It returns true when the row is found.
                Assert.True(lido.setVlrObjChave());
                Assert.Equal("EFETIVO", lido.fieldByName("DESCR_SETOR").Value.ToString().Trim());

                lido.fieldByName("DESCR_SETOR").Value = "COMISSIONADO";
                Assert.True(lido.alterar());
                // A new object is read back, so the check sees what alterar wrote to the table
                // rather than the values still held by lido.
                Setor alterado = new Setor();
                alterado.fieldByName("CODIG_SETOR").Value = 7;
                Assert.True(alterado.setVlrObjChave());
                Assert.Equal("COMISSIONADO", alterado.fieldByName("DESCR_SETOR").Value.ToString().Trim());

                Assert.True(alterado.excluir());
                Setor excluido = new Setor();
                excluido.fieldByName("CODIG_SETOR").Value = 7;
                // After excluir the same key finds no row, so setVlrObjChave returns false.
                Assert.False(excluido.setVlrObjChave());
                infoBD.Conn.Close();
            }
        }
    }
}
