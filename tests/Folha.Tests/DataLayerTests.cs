/*
 * Runs the data layer against a new Firebird base. The first test takes a Setor row through
 * insert, read by key, change and delete. The second test queues the same insert twice in one
 * batch and expects the batch to fail with its error box, leaving no row behind. Both tests hold
 * BaseFirebird.Trava for the whole run because they reconnect and close the static infoBD
 * connection.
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
            // Every test that calls BaseFirebird.Conecta or uses infoBD.Conn locks the same
            // object, so tests run in parallel never swap the shared connection under one another.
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

                // A new instance with only the key set makes setVlrObjChave fetch the row from the
                // base. A true result and the matching description therefore come from the table,
                // not from the object that inserted them.
                Setor lido = new Setor();
                lido.fieldByName("CODIG_SETOR").Value = 7;
                Assert.True(lido.setVlrObjChave());
                Assert.Equal("EFETIVO", lido.fieldByName("DESCR_SETOR").Value.ToString().Trim());

                lido.fieldByName("DESCR_SETOR").Value = "COMISSIONADO";
                Assert.True(lido.alterar());
                Setor alterado = new Setor();
                alterado.fieldByName("CODIG_SETOR").Value = 7;
                Assert.True(alterado.setVlrObjChave());
                Assert.Equal("COMISSIONADO", alterado.fieldByName("DESCR_SETOR").Value.ToString().Trim());

                Assert.True(alterado.excluir());
                Setor excluido = new Setor();
                excluido.fieldByName("CODIG_SETOR").Value = 7;
                // After excluir, looking up key 7 must return false, which shows the row is gone.
                Assert.False(excluido.setVlrObjChave());
                infoBD.Conn.Close();
            }
        }

        [Fact]
        public void LoteDeInstrucoes_UmaFalha_NadaGravadoEOErroAvisado()
        {
            lock (BaseFirebird.Trava)
            {
                BaseFirebird.Conecta(BaseFirebird.NovaBase());
                infoBD.criTblAutom(new SYRELINClassBD[] { new Setor() });
                // the same sector queued twice on a connection of its own, then the batch run
                System.Data.IDbConnection conn = infoBD.ObjConexao.getConexao();
                ExecBanco exec = new ExecBanco(infoBD.ObjConexao, ref conn);
                System.Data.DataTable lote = new System.Data.DataTable();
                string ins = "insert into SETOR (CODIG_SETOR, DESCR_SETOR, CODIG_RPMST) values (7, 'EFETIVO', 1)";
                // With false, the call only adds the insert to lote and runs nothing yet.
                infoBD.procExecTrans(ref lote, exec, ins, false);
                using (Dialogos d = new Dialogos())
                {
                    // With true, the batch runs. The repeated insert of key 7 is expected to fail,
                    // and Dialogos answers the error box and keeps its text.
                    infoBD.procExecTrans(ref lote, exec, ins, true);
                    Assert.Contains("ERRO ENCONTRADO", d.Mensagens);
                }
                Setor setor = new Setor();
                setor.fieldByName("CODIG_SETOR").Value = 7;
                // The first insert is not found either, so the whole batch was undone, not only
                // the failing statement.
                Assert.False(setor.setVlrObjChave());
                infoBD.Conn.Close();
            }
        }
    }
}
