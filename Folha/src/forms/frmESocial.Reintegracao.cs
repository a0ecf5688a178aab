/*
 * Records a reintegration for a looked-up employee through a chain of prompts: the return date
 * (proposed as the admission date), the start of financial effects, a check that this registration
 * has no reintegration on that date, a type from a fixed list and, for types 1 and 2, a process
 * number or amnesty law. A failed or cancelled step leaves a date or the type blank, which stops
 * every later step, so a REINTEGRA row is inserted only when all answers are valid.
 */
using Folha.classes;
using Componentes.SYRELIN.Bases;
using comum;
using System;
using System.Linq;
using System.Data;

namespace Folha.forms
{
    public partial class frmESocial : frmDialogo
    {
        private void reintegra()
        {
            Servidor lServi = new Servidor();
            lServi.Consultar("");

            if (!Funcao.chavNula(lServi))
            {
                ServiVincul lSerVin;

                lSerVin = new ServiVincul();
                lSerVin.CodVincul.Value = lServi.Matricula.Value.ToString();

                string lDatRein = "";
                string lDatEfFi = "";

                // If the link record is not loaded, lDatRein stays empty, valData fails and
                // nothing more is asked.
                if (lSerVin.setVlrObjChave())
                    lDatRein = utils.inputQuery("Informe a data do efetivo retorno do servidor:", Funcoes.StrToDate(lSerVin.Admissao.Value.ToString()).ToString("dd/MM/yyyy"));

                // Verifica se já existe cadastro de reintegração nessa data
                if (Funcao.valData(lDatRein))
                {
                    lDatEfFi = utils.inputQuery("Informe o início dos efeitos financeiros:", lDatRein);

                    DataSet ds;

                    // Apostrophes in the registration code are doubled so it fits inside the
                    // quoted SQL literal, and the date is written in the database's own format.
                    ds = infoBD.ObjConexao.getDataSet("select CODIG_REINT from REINTEGRA where CODIG_VINCU = '" + lSerVin.CodVincul.Value.ToString().Replace("'", "''") + "' and DATA_REINT = '" + FInsti.ExecBco.getFormDatSQL(Funcoes.StrToDate(lDatRein)) + "'", ref global::Folha.classes.infoBD.Conn);
                    if (ds.Tables[0].Rows.Count > 0)
                        if (!ds.Tables[0].Rows[0][0].ToString().Equals(""))
                        {
                            // Blanking the date makes the check below fail, so a second
                            // reintegration on the same date is never saved.
                            lDatRein = "";
                            Funcao.msgErroSimpl("Já existe uma reintegração cadastrada para essa matrícula com essa data!");
                        }

                    ds.Dispose();
                }

                // The financial-effects date is validated only here; an empty or invalid answer
                // ends the flow without saving.
                if (Funcao.valData(lDatRein) && (Funcao.valData(lDatEfFi)))
                {
                    DataTable dt = new DataTable();

                    dt.Columns.Add("CODIGO");
                    dt.Columns.Add("DESCRICAO");

                    // Codes 7 and 8 are absent, so the list offers 1 to 6 and 9.
                    dt.Rows.Add(new object[] { "1", "Reintegração por decisão judicial" });
                    dt.Rows.Add(new object[] { "2", "Reintegração por anistia legal" });
                    dt.Rows.Add(new object[] { "3", "Reversão de servidor público" });
                    dt.Rows.Add(new object[] { "4", "Recondução de servidor público" });
                    dt.Rows.Add(new object[] { "5", "Reinclusão de militar" });
                    dt.Rows.Add(new object[] { "6", "Revisão de reforma de militar" });
                    dt.Rows.Add(new object[] { "9", "Outros" });

                    string lQtDias = "";
                    string lTipRein = utils.getChaveConsSimples("Informe o tipo de reintegração", "CODIGO", "DESCRICAO", dt, ref lQtDias);
                    dt.Dispose();

                    string lNumRed = "";

                    // For judicial decisions the process number is required and, after trimming,
                    // limited to 20 characters; a blank or longer answer clears the type.
                    if (lTipRein.Equals("1"))
                    {
                        lNumRed = utils.inputQuery("Informe o número do processo judicial (20 caracteres):", "").Trim();
                        if (lNumRed.Equals(""))
                            lTipRein = "";
                        else
                            if (lNumRed.Length > 20)
                            {
                                Funcao.msgErroSimpl("O campo numero do processo não pode ultrapassar os 20 caracteres");
                                lTipRein = "";
                            }
                    }
                    else
                        if (lTipRein.Equals("2"))
                        {
                            lNumRed = utils.inputQuery("Informe a Lei de Anistia com o numero e ano de publicação:", "").Trim();
                            if (lNumRed.Equals(""))
                                lTipRein = "";
                        }

                    // Only a positive numeric type code reaches the insert.
                    if (Funcoes.StrToInt(lTipRein) > 0)
                    {
                        Reintegra lRein = new Reintegra();

                        // The key comes from the sequence generator for the CODIG_REINT field.
                        lRein.fieldByName("CODIG_REINT", false).Value = infoBD.getSequencial(lRein.fieldByName("CODIG_REINT", false), null);
                        // The registration number is the same value used for the duplicate check
                        // above.
                        lRein.fieldByName("CODIG_VINCU", false).Value = lServi.Matricula.Value.ToString();
                        lRein.fieldByName("TIPO_REINT", false).Value = lTipRein;
                        lRein.fieldByName("DATA_REINT", false).Value = lDatRein;
                        lRein.fieldByName("DATA_FINAN", false).Value = lDatEfFi;
                        // Holds the process number for type 1, the amnesty law for type 2, and
                        // stays empty for the other types.
                        lRein.fieldByName("PROCE_REINT", false).Value = lNumRed;


                        lRein.inserir();

                        lRein = null;
                    }

                    lSerVin = null;
                }
            }

            lServi = null;
        }
    }
}
