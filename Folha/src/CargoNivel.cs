/*
 * Maps the CARGO_NIVEL link table, whose two integer columns CODIG_CARGO and CODIG_NIVEL form a
 * composite key. ajustCargNivel reads every NIVEL row and takes the cargo code from its
 * CARGO_NIVEL column. For each pair that setVlrObjChave cannot find, it inserts a link row,
 * showing progress through classes.utils. setVlrObjChave first asks frmPrin for an in-memory
 * dataset and falls back to a direct query. It then loads the first matching row into the
 * instance.
 */
using System;
using System.Linq;
using Componentes.SYRELIN.Bases;
using System.Data;

namespace Folha
{
    public class CargoNivel:SYRELINClassBD
    {
        IntSYRELINField chavCargo = new IntSYRELINField("CARGO_NIVEL");
        IntSYRELINField chavNivel = new IntSYRELINField("CARGO_NIVEL");
        public CargoNivel()
        {
            base.ExecBco = new ExecBanco(classes.infoBD.ObjConexao, ref classes.infoBD.Conn);
            StrApelid = "CN";
            atualCampos();
        }

        private void atualCampos()
        {
            chavCargo.NomField = "CODIG_CARGO";
            chavCargo.isChavPrim = true;
            chavNivel.NomField = "CODIG_NIVEL";
            chavNivel.isChavPrim = true;

            SYRELINField[] Cpos = {chavCargo, chavNivel };
            base.Campos = Cpos;
        }

        public override void Consultar(string wherAux)
        {
            classes.Consulta consu = new classes.Consulta(this);
            consu.getConsulta();
            consu = null;
        }

        public static void ajustCargNivel()
        {
            try
            {
                classes.utils.inicParada("Aguarde, ajustando as Faixas Salariais");
                // Each NIVEL row supplies both key parts of a link row: its own CODIG_NIVEL, and
                // the cargo code stored in its CARGO_NIVEL column.
                string SQL = "select N.CODIG_NIVEL, N.CARGO_NIVEL from NIVEL N";
                DataSet dsNivel = global::Folha.classes.infoBD.ObjConexao.getDataSet(SQL, ref global::Folha.classes.infoBD.Conn);
                CargoNivel tCargNivel;
                foreach (DataRow r in dsNivel.Tables[0].Rows)
                {
                    classes.utils.cancParada(dsNivel.Tables[0].Rows.Count, false);                    
                    tCargNivel = new CargoNivel();
                    tCargNivel.ChavCargo.Value = r["CARGO_NIVEL"].ToString();
                    tCargNivel.ChavNivel.Value = r["CODIG_NIVEL"].ToString();

                    // A false result means no CARGO_NIVEL row matches the pair. For example, a
                    // NIVEL row with CODIG_NIVEL 3 and CARGO_NIVEL 7 and no link (7, 3) leads to
                    // inserting (7, 3); existing pairs are left untouched.
                    if (!tCargNivel.setVlrObjChave())
                    {
                        // The insert uses a new instance whose executor has ComMsgErro set to
                        // false before inserir is called.
                        tCargNivel = new CargoNivel();
                        tCargNivel.ExecBco.ComMsgErro = false;
                        tCargNivel.ChavCargo.Value = r["CARGO_NIVEL"].ToString();
                        tCargNivel.ChavNivel.Value = r["CODIG_NIVEL"].ToString();
                        tCargNivel.inserir();
                    }
                    tCargNivel = null;
                    
                }
                dsNivel.Dispose();
                dsNivel = null;
                classes.utils.finalParada();
            }
            catch
            {
                // Any exception ends the whole pass, so rows after the failing one are not
                // processed; finalParada still runs.
                classes.utils.finalParada();
            }
        }

        public override bool setVlrObjChave()
        {
            SYRELINClassBD classeAux = this;

            // Key values are concatenated into the filter as quoted text; for cargo 7 and nivel 3
            // the filter reads CODIG_CARGO = '7' and CODIG_NIVEL = '3'.
            string wherAux = "CODIG_CARGO = '" + ChavCargo.Value.ToString() + "' and CODIG_NIVEL = '" + ChavNivel.Value.ToString() + "'";
            DataSet dsTemp = global::Folha.classes.infoBD.frmPrin.getDSMemor2("CARGO_NIVEL", wherAux);
            // When getDSMemor2 returns null, the same filter is sent to the database through this
            // instance's connection.
            if (dsTemp == null)
            {
                string SQL = "select * from CARGO_NIVEL where " + wherAux;
                dsTemp = base.ExecBco.ObjConexao.getDataSet(SQL, ref base.ExecBco.Conn);
            }

            // With at least one row, the first one is copied into this instance's fields through
            // classeAux. Otherwise classeAux becomes null, which the return reports as false.
            if (dsTemp.Tables[0].Rows.Count > 0)
                Componentes.SYRELIN.Bases.Funcao.setValueClassBD(ref classeAux, dsTemp.Tables[0].Rows[0]);
            else
                classeAux = null;

            dsTemp.Dispose();

            return classeAux != null;
        }

        public IntSYRELINField ChavCargo
        {
            get
            {
                return chavCargo;
            }
            set
            {
                chavCargo = value;
            }
        }
        public IntSYRELINField ChavNivel
        {
            get
            {
                return chavNivel;
            }
            set
            {
                chavNivel = value;
            }
        }
    }
}
