/*
 * Lists the extra fields registered in CAMPO_EXTRA for the table behind the record in FClasse,
 * pairing each field's description with the value that record currently holds, and lets the user
 * edit that value, create or rename a field, or delete one. The Shown event triggers the first
 * load through carrListCpo, and every handler that changes fields calls it again to rebuild the
 * grid. The edit, rename and delete handlers all act on listCpos.CurrentRow and read the key and
 * type from hidden grid columns.
 */
using System;
using System.Data;
using System.Windows.Forms;
using comum;
using Folha.classes;
using Componentes.SYRELIN.Bases;

namespace Folha.forms
{
    public partial class frmListCposExtras : frmDialogo
    {
        /// <summary>
        /// Record whose table is inspected: Campos[0].NomTable gives the table name, and its field
        /// values fill the value column. It is set once in the constructor.
        /// </summary>
        private SYRELINClassBD FClasse;

        //Listar os campos Extras
        private void carrListCpo()
        {
            // The filter uses the table name of the record's first field, so only extra fields of
            // that one table are listed.
            String sql = "select"+
                            " CAMPO_CAMPO, TIPO_CAMPO, DESCR_CAMPO"+
                          " from CAMPO_EXTRA where TABEL_CAMPO = '" + FClasse.Campos[0].NomTable + "'";

            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);

            // VALOR_CAMPO does not come from the query; it is added only to the in-memory table so
            // the grid can show the record's current value beside each field.
            ds.Tables[0].Columns.Add("VALOR_CAMPO");

            foreach(DataRow dr in ds.Tables[0].Rows)
            {
                // When the record's value is an empty string, the cell stays unset and shows
                // blank.
                if (!(FClasse.fieldByName(dr["CAMPO_CAMPO"].ToString(), true).Value.ToString().Equals("")))
                {
                    dr["VALOR_CAMPO"] = FClasse.fieldByName(dr["CAMPO_CAMPO"].ToString(), true).Value.ToString();
                    // Type "4" is the decimal type offered in the creation dialog; it is converted
                    // with StrToCurr and reformatted with the "n" format, giving the culture's
                    // group separators and decimal digits.
                    if (dr["TIPO_CAMPO"].ToString().Equals("4"))
                        dr["VALOR_CAMPO"] = Funcoes.StrToCurr(dr["VALOR_CAMPO"].ToString()).ToString("n");
                }
            }

            // Binding happens after filling, so the computed column is shown. The key and type
            // columns are hidden, but the edit, rename and delete handlers still read them from
            // CurrentRow.
            listCpos.DataSource = ds.Tables[0];
            listCpos.Columns["CAMPO_CAMPO"].Visible = false;
            listCpos.Columns["TIPO_CAMPO"].Visible = false;
            listCpos.Columns["DESCR_CAMPO"].HeaderText = "Campo";
            listCpos.Columns["DESCR_CAMPO"].Width = 200;
            listCpos.Columns["VALOR_CAMPO"].HeaderText = "Valor gravado";
            listCpos.Columns["VALOR_CAMPO"].Width = 400;
            
            // Editing and deleting need a current row, so both buttons are enabled only while the
            // grid has rows.
            btnOk.Enabled = listCpos.Rows.Count > 0;
            btnExcCampo.Enabled = listCpos.Rows.Count > 0;
            ds.Dispose();
        }
        
        /// <summary>
        /// The caller's title replaces the designer title.
        /// </summary>
        public frmListCposExtras(SYRELINClassBD classe, String titulJanela ) 
        {
            InitializeComponent();
            FClasse = classe;
            this.Text = titulJanela;
        }

        private void frmListCposExtras_Shown(object sender, EventArgs e)
        {
            carrListCpo();
        }

        /// <summary>
        /// Normalizes and validates a field description in place through ref. It uppercases the
        /// text, rejects an empty one, and fails when the first character is not A–Z, so an
        /// accented first letter also fails. It then strips leading non-letters and cuts the text
        /// to 30 characters. For example, "1abc" becomes "ABC" and returns false. Messages appear
        /// only when comMsg is true.
        /// </summary>
        public static bool descrOK(ref String descricao, Boolean comMsg)
        {
            descricao = descricao.ToUpper();
            bool retorno = !descricao.Equals("");

            if (retorno)
            {
                if (!"ABCDEFGHIJKLMNOPQRSTUVWXYZ".Contains(descricao[0].ToString()))
                {
                    retorno = false;
                    if (comMsg)
                        Funcao.msgErroSimpl("A descrição deverá ser iniciada com uma letra!");
                }
                int letrasEspeciais = 0;

                // Counts characters up to the first A–Z letter. For "123" the count is 3, and the
                // result becomes "".
                for (int x = 0; x < descricao.Length; x++)
                {
                    if(!"ABCDEFGHIJKLMNOPQRSTUVWXYZ".Contains(descricao[x].ToString()))
                        letrasEspeciais++;
                    else
                        break;
                }
                if (letrasEspeciais > 0)
                    descricao = descricao.Substring(letrasEspeciais);

                // Length is checked after stripping. A 35-letter text is cut to 30 but still
                // returns false, so callers drop it.
                if (descricao.Length > 30)
                {
                    retorno = false;
                    descricao = descricao.Substring(0, 30);
                    if (comMsg)
                        Funcao.msgErroSimpl("A descrição não poderá ultrapassar 30 caracteres!");
                }
            }
            return retorno;
        }

        /// <summary>
        /// Requires Autoriza(FClasse, 6). Renaming is disabled when there is no row to rename.
        /// </summary>
        private void btnNovCampo_Click(object sender, EventArgs e)
        {
            if (frmLogin.Autoriza(FClasse, 6))
            {
                frmOpcoes f = new frmOpcoes();
                f.rbOpcao_1.Text = "Criar um novo campo para inserção de dados";
                f.rbOpcao_2.Text = "Alterar a Descrição do campo atual";

                f.rbOpcao_2.Enabled = listCpos.Rows.Count > 0;

                if (f.ShowDialog() == DialogResult.OK)
                {
                    if (f.rbOpcao_1.Checked)
                    {
                        String descricao = utils.inputQuery("Informe o título que identificará o campo:", "");

                        if (descrOK(ref descricao, true))
                        {
                            // Text fields get length 60, and the other types keep 0. If no option
                            // is checked, the field is created as type "1" with length 0.
                            String tipo = "1";
                            int tamanho = 0;

                            frmOpcoes4 f4 = new frmOpcoes4();
                            f4.rbOpcao_1.Text = "Campo com informação de texto alfanumérico";
                            f4.rbOpcao_2.Text = "Campo contendo informação de Data com máscara 99/99/9999";
                            f4.rbOpcao_3.Text = "Campo contendo valor numérico sem casas decimais (1)";
                            f4.rbOpcao_4.Text = "Campo contendo valor numérico com casas decimais (1,00)";

                            if (f4.ShowDialog() == DialogResult.OK)
                            {
                                if (f4.rbOpcao_1.Checked)
                                    tamanho = 60;
                                else if (f4.rbOpcao_2.Checked)
                                    tipo = "2";
                                else if (f4.rbOpcao_3.Checked)
                                    tipo = "3";
                                else if (f4.rbOpcao_4.Checked)
                                    tipo = "4";

                                // The new field is registered first, then FClasse.Campos is
                                // rebuilt through a ref copy and assigned back, because
                                // carrListCpo looks up every listed field in FClasse by name.
                                CposExtras.addCpo(FClasse, tipo, tamanho, descricao);

                                SYRELINField[] cpos = FClasse.Campos;
                                CposExtras.addCpoExtras(ref cpos);
                                FClasse.Campos = cpos;

                                infoBD.verCposAutom(new SYRELINClassBD[] { FClasse });

                                carrListCpo();
                            }
                            f4.Dispose();
                        }
                    }
                    else
                    {
                        // Renaming only changes DESCR_CAMPO in CAMPO_EXTRA; the column itself
                        // keeps its name. Single quotes are doubled before the values are
                        // concatenated into the SQL.
                        listCpos.Focus();
                        String descricao = utils.inputQuery("Informe o novo título que identificará o campo:", 
                                            listCpos.CurrentRow.Cells["DESCR_CAMPO"].Value.ToString());

                        if (descrOK(ref descricao, true))
                        {
                            String sql = "update CAMPO_EXTRA set DESCR_CAMPO = '" + descricao.Replace("'", "''") + "'" +
                                            " where TABEL_CAMPO = '" + FClasse.Campos[0].NomTable + "'" +
                                            " and CAMPO_CAMPO = '" + listCpos.CurrentRow.Cells["CAMPO_CAMPO"].Value.ToString().Replace("'", "''") + "'";

                            if (FClasse.ExecBco.alterBD(sql)) 
                                carrListCpo();
                        }
                    }
                }
                f.Dispose();
            }

        }

        /// <summary>
        /// The Enabled check matters because a double-click calls this handler directly, even when
        /// the button is disabled.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!btnOk.Enabled)
                return;

            listCpos.Focus();

            String tipo = listCpos.CurrentRow.Cells["TIPO_CAMPO"].Value.ToString();
            String cpo = listCpos.CurrentRow.Cells["CAMPO_CAMPO"].Value.ToString();
            String vlrAtual = listCpos.CurrentRow.Cells["VALOR_CAMPO"].Value.ToString();

            // The returned text "CANCELOU" means the user cancelled the dialog.
            String vlr = utils.inputQueryCadast("Informe o novo valor para o campo:", vlrAtual, tipo).Trim();

            if (!vlr.Equals("CANCELOU"))
            {
                // Decimal input goes through fmtNum, StrToCurr and the "n" format, so the stored
                // text matches how carrListCpo displays it.
                if (tipo.Equals("4") && !vlr.Equals(""))
                    vlr = Funcoes.StrToCurr(Funcao.fmtNum(vlr)).ToString("n");

                // "VAZIO" appears only in the confirmation message; an empty value is still stored
                // as "".
                String vlrA = vlrAtual;
                if (vlrA.Equals("")) vlrA = "VAZIO";

                String vlrN = vlr;
                if (vlrN.Equals("")) vlrN = "VAZIO";

                if (MessageBox.Show("Deseja mesmo alterar o valor de: " + vlrA + " para: " + vlrN + "?",
                    "Sistemas Exemplo",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // The grid cell is updated only if alterar succeeds, which avoids a full
                    // reload.
                    FClasse.fieldByName(cpo, true).Value = vlr;
                    if (FClasse.alterar())
                        listCpos.CurrentRow.Cells["VALOR_CAMPO"].Value = vlr;
                    else
                        Funcao.msgErroSimpl("Houve um erro ao tentar salvar o campo");
                }
            }
        }

        private void listCpos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            btnOk_Click(null, null);
        }

        /// <summary>
        /// Loads the CAMPO_EXTRA record by table and field key, checks authorization on it, and
        /// asks for confirmation. It then deletes that record, and only if the delete succeeds does
        /// it drop the column, using DROP COLUMN on Firebird and DROP otherwise. The drop's result
        /// is not checked before reloading. carrListCpo re-enables the button when rows remain.
        /// </summary>
        private void btnExcCampo_Click(object sender, EventArgs e)
        {
            listCpos.Focus();

            CposExtras cpo = new CposExtras();

            cpo.Tabela.Value = FClasse.Campos[0].NomTable;
            cpo.Campo.Value = listCpos.CurrentRow.Cells["CAMPO_CAMPO"].Value.ToString();

            if (cpo.setVlrObjChave())
            {
                if (frmLogin.Autoriza(cpo, 6))
                {
                    if (MessageBox.Show("Deseja mesmo excluir o campo " + cpo.Descricao.Value?.ToString() + "?", 
                        "Sistemas Exemplo",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        btnExcCampo.Enabled = false;

                        String sql = cpo.montSQLExclusObj(cpo);

                        if (cpo.ExecBco.alterBD(sql))
                        {
                            if (cpo.ExecBco.ObjConexao.BancoDados == Conexao.Banco.Firebird)
                                sql = "ALTER TABLE " + cpo.Tabela.Value.ToString() + " DROP COLUMN " + cpo.Campo.Value.ToString();
                            else
                                sql = "ALTER TABLE " + cpo.Tabela.Value.ToString() + " DROP " + cpo.Campo.Value.ToString();

                            cpo.ExecBco.alterBD(sql);

                            carrListCpo();
                        }
                    }
                }
            }
        }
    }
}
