/*
 * Runs a modal lookup for a SYRELINClassBD record and copies the chosen row back into it.
 * getConsulta picks the SQL text and grid column list from the object's ToString() name. It then
 * loads the user's saved search-column index through ConfConsul and opens frmConsulta, passing
 * this instance. exibDados fills that dialog's grid for a search argument, and clickOK accepts the
 * selected row and closes the dialog with OK. The fields sql, campos, indxCpo and frmCons are
 * shared by all of these, so getConsulta must run first and the other two only while its dialog is
 * open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Folha.forms;
using comum;
using Componentes.SYRELIN.Bases;
using System.Drawing;

namespace Folha.classes
{
    /// <summary>
    /// Holds the state of one lookup. An instance can be reused, but each getConsulta call whose
    /// object type has a case in the switch replaces sql and campos.
    /// </summary>
    public class Consulta
    {
        /// <summary>
        /// Record being looked up. Its ToString() selects the switch case in getConsulta, and
        /// clickOK writes the chosen row into it.
        /// </summary>
        private SYRELINClassBD objeto;
        /// <summary>
        /// Dialog created anew in each getConsulta call and disposed in its finally block.
        /// exibDados, clickOK and the row colour handlers all go through it, so they only work
        /// while that dialog exists.
        /// </summary>
        private frmConsulta frmCons;
        /// <summary>
        /// Column definitions. Nome is the SQL column name, with the table alias where the query
        /// uses one, and goes into filters and order by. Display is the header and Tamanho the
        /// width. Nome must be upper case, because getCampExibir compares it with the upper-cased
        /// grid column name.
        /// </summary>
        private campConsulta[] campos;
        /// <summary>
        /// Index into campos of the column that is searched and sorted by. It starts at 1, is
        /// replaced by the user's stored value, and is reset to 0 when it does not fit campos, so a
        /// one-column list such as Filtro uses its only column.
        /// </summary>
        private int indxCpo = 1;
        /// <summary>
        /// sql is the base statement, which exibDados copies before adding conditions. wherAux is
        /// an extra condition ANDed into every search; it must stay non-null because exibDados
        /// calls Equals on it.
        /// </summary>
        private string sql, wherAux = "";
        /// <summary>
        /// When true, clickOK also calls objeto.setVlrObjChave after the row values are copied.
        /// Only the switch in getConsulta assigns it, and only ever to true.
        /// </summary>
        private Boolean setObjChave = false;

        /// <summary>
        /// Only stores the object; the query and columns are set later by getConsulta or
        /// addCposConsult.
        /// </summary>
        public Consulta(SYRELINClassBD obj)
        {
            this.objeto = obj;
        }

        /// <summary>
        /// Maps a grid column name back to its campConsulta. It compares the upper-cased name with
        /// each Nome after any alias prefix up to the first dot is dropped, so the grid column
        /// CODIG_CARGO matches C.CODIG_CARGO. The first match wins, and null means the column is
        /// not listed, which makes exibDados hide it.
        /// </summary>
        private campConsulta getCampExibir(String campo)
        {
            campo = campo.ToUpper();
            campConsulta ret = null;
            String v;
            for (int i = 0; i < campos.Length; i++)
            {
                v = campos[i].Nome;
                // IndexOf > 0 means a dot that is not the first character; a name such as
                // C.DESCR_CARGO becomes DESCR_CARGO.
                if (v.IndexOf(".") > 0)
                    v = v.Substring(v.IndexOf(".") + 1);
                if (campo.Equals(v))
                {
                    ret = campos[i];
                    break;
                }
            }
            // The DESCR_DESLIG width is widened to 800 here, overriding the 300 given in the
            // Desligamento case. The change is made on the shared campos entry, so it also holds
            // for later searches.
            if (ret != null && campo.Equals("DESCR_DESLIG"))
                ret.Tamanho = 800;
            return ret;
        }

        /// <summary>
        /// Colours a whole Servidor row from its SITUA_SERVI value: 2 gives red text, 3 green, and
        /// anything else leaves the current colour. The test runs when the visible CODIG_VINCU cell
        /// is formatted and reads the SITUA_SERVI cell of the same row. That is why SITUA_SERVI
        /// stays in the query and in campos even though exibDados hides it.
        /// </summary>
        private void auxFormLinConsServ(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (frmCons.listaCons.Columns[e.ColumnIndex].Name.ToUpper() == "CODIG_VINCU" && e.Value != null)
            {
                if (frmCons.listaCons.Rows[e.RowIndex].Cells["SITUA_SERVI"].Value.ToString().Equals("2"))
                    frmCons.listaCons.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
                else if (frmCons.listaCons.Rows[e.RowIndex].Cells["SITUA_SERVI"].Value.ToString().Equals("3"))
                    frmCons.listaCons.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Green;
            }
        }
        /// <summary>
        /// Cargo rows whose ATIVO_CARGO cell holds 2 get red text. The column is kept in campos
        /// with width 0 so that its value is present in the grid for this check.
        /// </summary>
        private void auxFormLinConsCarg(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (frmCons.listaCons.Columns[e.ColumnIndex].Name.ToUpper() == "ATIVO_CARGO" && e.Value != null)
                if (frmCons.listaCons.Rows[e.RowIndex].Cells["ATIVO_CARGO"].Value.ToString().Equals("2"))
                    frmCons.listaCons.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
        }
        /// <summary>
        /// TipoEvento rows whose TIPO_TIPEV value is exactly D get red text, and the comparison is
        /// case-sensitive. Unlike the other two handlers, it reads the formatted cell's own value
        /// rather than another cell of the row.
        /// </summary>
        private void auxFormLinConsEvt(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (frmCons.listaCons.Columns[e.ColumnIndex].Name.ToUpper() == "TIPO_TIPEV" && e.Value != null)
            {
                if (e.Value.ToString() == "D")
                    frmCons.listaCons.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Supplies the query and columns for object types that have no case in getConsulta's
        /// switch. For a type that has a case, the switch overwrites both, so this call has no
        /// lasting effect there. If neither sets campos, getConsulta fails when it reads
        /// campos.Length.
        /// </summary>
        public void addCposConsult(String sql, campConsulta[] campos)
        {
            this.sql = sql;
            this.campos = campos;
        }

        /// <summary>
        /// Runs the whole lookup and returns objeto filled from the chosen row when the dialog ends
        /// with OK, or null when it is cancelled. The steps are: pick sql and campos by type name,
        /// read or create the user's stored search column, clamp indxCpo, open the dialog with the
        /// row colour handler for the type, and save a changed search column only on OK. The
        /// connection's UsuarLog is zeroed for the whole call and restored in finally, also when an
        /// exception leaves the method.
        /// </summary>
        public SYRELINClassBD getConsulta()
        {
            // u keeps the logged user so it can be restored afterwards and used as the ConfConsul
            // key; it stays 0 when there is no connection.
            int u = 0;
            if (infoBD.ObjConexao != null)
            {
                u = infoBD.ObjConexao.UsuarLog;
                infoBD.ObjConexao.UsuarLog = 0;
            }
            try
            {
                // The cases key on objeto.ToString(). A type with no case keeps whatever sql and
                // campos were set before, for example by addCposConsult.
                switch (objeto.ToString())
                {
                    case "Folha.Secao":
                        // select * returns every column of SECAO; exibDados hides the ones that
                        // are not listed in campos.
                        sql = "select * from SECAO";
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_SECAO";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_SECAO";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.Servidor":
                        // The left join keeps every SERVIDOR row, even one with no SERVI_VINCU
                        // match, whose CODIG_VINCU and SITUA_SERVI then come back null. A SERVIDOR
                        // with several matches appears once per match.
                        sql = "select S.CODIG_SERVI, SV.CODIG_VINCU, S.CPF_SERVI, S.NOMES_SERVI, SV.SITUA_SERVI, S.PASEP_SERVI from SERVIDOR S left join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI where S.CODIG_SERVI <> 999999";
                        // When Empresa.WherUsuar is set, the query is rebuilt with joins to
                        // SECRETARIA, SECAO and CARGO under the aliases SEC, SC and FC. Its where
                        // clause is then that text alone, without the S.CODIG_SERVI test of the
                        // default query.
                        if (!Empresa.WherUsuar.Equals(""))
                            sql = "select S.CODIG_SERVI, SV.CODIG_VINCU, S.CPF_SERVI, S.NOMES_SERVI, SV.SITUA_SERVI, S.PASEP_SERVI from SERVIDOR S left join SERVI_VINCU SV on S.CODIG_SERVI = SV.CODIG_SERVI"
                            + " left join SECRETARIA SEC on SV.CODIG_EMPRE = SEC.CODIG_SECRE left join SECAO SC on SV.SECAO_SERVI = SC.CODIG_SECAO left join CARGO FC on SV.FUNCA_SERVI = FC.CODIG_CARGO where " + Empresa.WherUsuar;
                        // Servidor is one of the types whose accepted row is also passed through
                        // objeto.setVlrObjChave in clickOK.
                        setObjChave = true;
                        campos = new campConsulta[5];
                        campos[0] = new campConsulta();
                        // Among all the cases, only this matrícula column sets AssumKey.
                        campos[0].AssumKey = true;
                        campos[0].Nome = "CODIG_VINCU";
                        campos[0].Display = "MATRÍCULA";
                        campos[0].Tamanho = 80;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "CPF_SERVI";
                        campos[1].Display = "CPF";
                        campos[1].Tamanho = 90;
                        campos[2] = new campConsulta();
                        campos[2].Nome = "NOMES_SERVI";
                        campos[2].Display = "NOME";
                        campos[2].Tamanho = 310;
                        campos[3] = new campConsulta();
                        campos[3].Nome = "PASEP_SERVI";
                        campos[3].Display = "PASEP";
                        campos[3].Tamanho = 90;
                        campos[4] = new campConsulta();
                        // SITUA_SERVI has no header, width 0 and OpcCons false. It is listed so
                        // that getCampExibir finds it and the column stays in the grid for
                        // auxFormLinConsServ; exibDados then hides it explicitly after the column
                        // loop.
                        campos[4].Nome = "SITUA_SERVI";
                        campos[4].Display = "";
                        campos[4].Tamanho = 0;
                        campos[4].OpcCons = false;
                        break;
                    case "Folha.Instituicao":
                        sql = "select CODIG_INSTI, NOMES_INSTI from INSTITUICAO";
                        // Each case that sets setObjChave makes clickOK call objeto.setVlrObjChave
                        // after the grid row has been copied.
                        setObjChave = true;
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_INSTI";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "NOMES_INSTI";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.Municipio":
                        sql = "select CODIG_MUNIC, DESCR_MUNIC from MUNICIPIO";
                        setObjChave = true;
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_MUNIC";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_MUNIC";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.NaturJurid":
                        sql = "select CODIG_NATJU, DESCR_NATJU from NATU_JURID";
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_NATJU";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_NATJU";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.UnidControl":
                        sql = "select * from UNID_CONTROLE";
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_CONTR";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_CONTR";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.UnidGestor":
                        // CNPJ_UNGES, ORGAO_UNGES and MATRI_UNGES are selected but not listed, so
                        // they are in the grid's data but hidden.
                        sql = "select CODIG_UNGES, DESCR_UNGES, CNPJ_UNGES, ORGAO_UNGES, MATRI_UNGES from UN_GESTORA";
                        setObjChave = true;
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_UNGES";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_UNGES";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.UnidOrcam":
                        sql = "select CODIG_SECRE, DESCR_SECRE from SECRETARIA";
                        setObjChave = true;
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_SECRE";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_SECRE";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.TipoAvaliacao":
                        sql = "select CODIG_TPAVA, DESCR_TPAVA from TIPO_AVALIACAO";
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_TPAVA";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_TPAVA";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.Setor":
                        sql = "select CODIG_SETOR, DESCR_SETOR from SETOR";
                        setObjChave = true;
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_SETOR";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_SETOR";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.Cargo":
                        // Grouping gives one row per cargo, with the highest VALOR_SALAR as
                        // VALOR_CARGO; a cargo with no salary row keeps a null value through the
                        // left join. exibDados inserts its where clause just before this group by.
                        // The max(CS.INICI_SALAR) column has no alias and no campConsulta, so it
                        // is hidden.
                        sql = "select C.CODIG_CARGO, C.DESCR_CARGO, C.ATIVO_CARGO, max(CS.VALOR_SALAR) as VALOR_CARGO, max(CS.INICI_SALAR) from CARGO C left join CARGO_SALARIO CS on C.CODIG_CARGO = CS.CODIG_CARGO group by C.CODIG_CARGO, C.DESCR_CARGO, C.ATIVO_CARGO";
                        setObjChave = true;
                        campos = new campConsulta[4];
                        campos[0] = new campConsulta();
                        // The C. prefix is needed because CODIG_CARGO exists in both joined
                        // tables. The name is used as written in the filter and order by, while
                        // getCampExibir drops the prefix to match the grid column.
                        campos[0].Nome = "C.CODIG_CARGO";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "C.DESCR_CARGO";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 290;
                        campos[2] = new campConsulta();
                        campos[2].Nome = "VALOR_CARGO";
                        campos[2].Display = "VALOR";
                        campos[2].Tamanho = 100;
                        // Right alignment and the standard n numeric format string make exibDados
                        // show the value right-aligned with group separators and decimals.
                        campos[2].Alinham = Componentes.SYRELIN.Bases.Tipos.Align.rigth;
                        campos[2].Formato = "n";
                        campos[3] = new campConsulta();
                        // Kept only for auxFormLinConsCarg, with width 0 and OpcCons false, as
                        // SITUA_SERVI is for Servidor.
                        campos[3].Nome = "ATIVO_CARGO";
                        campos[3].Display = "";
                        campos[3].Tamanho = 0;
                        campos[3].OpcCons = false;
                        break;
                    case "Folha.Nivel":
                        // NIVEL is also read with select *; only the three listed columns stay
                        // visible, and VALOR_NIVEL gets the same right-aligned numeric display as
                        // VALOR_CARGO.
                        sql = "select * from NIVEL";
                        campos = new campConsulta[3];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_NIVEL";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_NIVEL";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        campos[2] = new campConsulta();
                        campos[2].Nome = "VALOR_NIVEL";
                        campos[2].Display = "VALOR";
                        campos[2].Tamanho = 100;
                        campos[2].Alinham = Componentes.SYRELIN.Bases.Tipos.Align.rigth;
                        campos[2].Formato = "n";
                        break;
                    case "Folha.Cbo":
                        sql = "select CODIG_CBO, DESCR_CBO from CBO";
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_CBO";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_CBO";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.Progressao":
                        sql = "select CHAVE_PROGR, SIGLA_PROGR from PROGRESSAO";
                        setObjChave = true;
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CHAVE_PROGR";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "SIGLA_PROGR";
                        campos[1].Display = "SIGLA";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.TipoEvento":
                        // TIPO_TIPEV is shown in a narrow TP column and also decides which rows
                        // auxFormLinConsEvt paints red.
                        sql = "select CODIG_TIPEV, TIPO_TIPEV, DESCR_TIPEV from TIPO_EVENTO";
                        setObjChave = true;
                        campos = new campConsulta[3];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_TIPEV";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "TIPO_TIPEV";
                        campos[1].Display = "TP";
                        campos[1].Tamanho = 25;
                        campos[2] = new campConsulta();
                        campos[2].Nome = "DESCR_TIPEV";
                        campos[2].Display = "DESCRIÇÃO";
                        campos[2].Tamanho = 300;
                        break;
                    case "Folha.RPMEvento":
                        sql = "select CODIG_RPMEV, DESCR_RPMEV from RPM_EVENTO";
                        setObjChave = true;
                        campos = new campConsulta[3];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_RPMEV";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_RPMEV";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        // ESOCIAL is not a column of RPM_EVENTO. exibDados adds it to the result
                        // table after the query runs and fills it from the ESocial tables.
                        campos[2] = new campConsulta();
                        campos[2].Nome = "ESOCIAL";
                        campos[2].Display = "E Social";
                        campos[2].Tamanho = 300;
                        break;
                    case "Folha.Rescisao":
                        // The inner joins keep only rescisões whose CODIG_VINCU has matching
                        // SERVI_VINCU and SERVIDOR rows. The left join to RESUMO_FOLHA adds no
                        // selected column.
                        sql = "select RC.CODIG_RESCI, RC.CODIG_VINCU, S.NOMES_SERVI, RC.DATA_RESCI"
                            + " from RESCISAO RC left join RESUMO_FOLHA RF on RC.CODIG_RESUM = RF.CODIG_RESUM join SERVI_VINCU SV on RC.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI";
                        setObjChave = true;
                        campos = new campConsulta[4];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "RC.CODIG_RESCI";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "RC.CODIG_VINCU";
                        campos[1].Display = "MATRÍCULA";
                        campos[1].Tamanho = 80;
                        campos[2] = new campConsulta();
                        campos[2].Nome = "NOMES_SERVI";
                        campos[2].Display = "NOME";
                        campos[2].Tamanho = 300;
                        campos[3] = new campConsulta();
                        campos[3].Nome = "RC.DATA_RESCI";
                        campos[3].Display = "DATA";
                        campos[3].Tamanho = 70;
                        break;
                    case "Folha.Desligamento":
                        sql = "select CODIG_DESLIG, DESCR_DESLIG from DESLIGAMENTO";
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_DESLIG";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_DESLIG";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.Banco":
                        sql = "select CODIG_BANCO, DESCR_BANCO from BANCO";
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_BANCO";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_BANCO";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.Usuario":
                        // NOMES_USUAR is shown only after exibDados passes each value through
                        // Funcao.getDecript, which is why a search on that column drops the typed
                        // argument.
                        sql = "select CODIG_USUAR, NOMES_USUAR from USUARIO";
                        campos = new campConsulta[2];
                        setObjChave = true;
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_USUAR";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "NOMES_USUAR";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.Remessa":
                        // REMESSA has no description column; the two listed columns are
                        // BANCO_REMES and CONVE_REMES, and every other column returned by select *
                        // is hidden.
                        sql = "select * from REMESSA";
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "BANCO_REMES";
                        campos[0].Display = "BANCO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "CONVE_REMES";
                        campos[1].Display = "CONVENIO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.Conveniado":
                        sql = "select * from CONVENIADO";
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_CONVE";
                        campos[0].Display = "CÓDIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_CONVE";
                        campos[1].Display = "CONVENIADO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.ConvenExcel":
                        sql = "select * from CONVENEXCEL";
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_CONVE";
                        campos[0].Display = "CÓDIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_CONVE";
                        campos[1].Display = "CONVENIADO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.RPMSetor":
                        sql = "select * from RPM_SETOR";
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_SETOR";
                        campos[0].Display = "CÓDIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_SETOR";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.RPMCargo":
                        sql = "select * from RPMCARGO";
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_CARGO";
                        campos[0].Display = "CÓDIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_CARGO";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.Recibo":
                        // EXERC_RECIB is listed with a narrow 50 width, so all five selected
                        // columns are visible.
                        sql = "select RC.NRREC_RECIB, RC.CODIG_VINCU, S.NOMES_SERVI, RC.DATAS_RECIB, RC.EXERC_RECIB from RECIBO RC join SERVI_VINCU SV on RC.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI";
                        setObjChave = true;
                        campos = new campConsulta[5];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "RC.NRREC_RECIB";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "RC.CODIG_VINCU";
                        campos[1].Display = "MATRÍCULA";
                        campos[1].Tamanho = 80;
                        campos[2] = new campConsulta();
                        campos[2].Nome = "NOMES_SERVI";
                        campos[2].Display = "NOME";
                        campos[2].Tamanho = 300;
                        campos[3] = new campConsulta();
                        campos[3].Nome = "RC.DATAS_RECIB";
                        campos[3].Display = "DATA";
                        campos[3].Tamanho = 70;
                        campos[4] = new campConsulta();
                        campos[4].Nome = "RC.EXERC_RECIB";
                        campos[4].Display = "EXERC.";
                        campos[4].Tamanho = 50;
                        break;
                    case "Folha.Historico":
                        // Both text lines get a 400 width, making this one of the widest lists.
                        sql = "select CODIG_HISTO, LINH1_HISTO, LINH2_HISTO from HISTORICO";
                        campos = new campConsulta[3];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_HISTO";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "LINH1_HISTO";
                        campos[1].Display = "LINHA 1";
                        campos[1].Tamanho = 400;
                        campos[2] = new campConsulta();
                        campos[2].Nome = "LINH2_HISTO";
                        campos[2].Display = "LINHA 2";
                        campos[2].Tamanho = 400;
                        break;
                    case "Folha.Portaria":
                        // EXERC_PORTA is selected but not listed, so it is hidden; HIST1_PORTA is
                        // shown with a 500 width.
                        sql = "select P.CODIG_PORTA, P.CODIG_VINCU, S.NOMES_SERVI, P.DATAS_PORTA, P.EXERC_PORTA, P.HIST1_PORTA from PORTARIA P join SERVI_VINCU SV on P.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI";
                        setObjChave = true;
                        campos = new campConsulta[5];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "P.CODIG_PORTA";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "P.CODIG_VINCU";
                        campos[1].Display = "MATRÍCULA";
                        campos[1].Tamanho = 80;
                        campos[2] = new campConsulta();
                        campos[2].Nome = "NOMES_SERVI";
                        campos[2].Display = "NOME";
                        campos[2].Tamanho = 230;
                        campos[3] = new campConsulta();
                        campos[3].Nome = "P.DATAS_PORTA";
                        campos[3].Display = "DATA";
                        campos[3].Tamanho = 90;
                        campos[4] = new campConsulta();
                        campos[4].Nome = "P.HIST1_PORTA";
                        campos[4].Display = "HISTORICO LINHA 1";
                        campos[4].Tamanho = 500;
                        break;
                    case "Folha.Especialidade":
                        // SIOPE_ESPEC is selected but not listed, so it stays hidden in the grid.
                        sql = "select CODIG_ESPEC, DESCR_ESPEC, SIOPE_ESPEC from ESPECIALIDADE";
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_ESPEC";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_ESPEC";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.Penalidade":
                        sql = "select CODIG_PENAL, DESCR_PENAL from PENALIDADE";
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_PENAL";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_PENAL";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.ModTrabalho":
                        sql = "select CODIG_MODAL, DESCR_MODAL from MOD_TRABALHO";
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_MODAL";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_MODAL";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.CartaCons":
                        // EXERC_CARTA and TIPO_CARTA are selected but not listed, so only key,
                        // matrícula, name and date are visible.
                        sql = "select C.CHAVE_CARTA, C.CODIG_VINCU, S.NOMES_SERVI, C.DATA_CARTA, C.EXERC_CARTA, C.TIPO_CARTA from CARTA_CONS C join SERVI_VINCU SV on C.CODIG_VINCU = SV.CODIG_VINCU join SERVIDOR S on SV.CODIG_SERVI = S.CODIG_SERVI";
                        setObjChave = true;
                        campos = new campConsulta[4];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "C.CHAVE_CARTA";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "C.CODIG_VINCU";
                        campos[1].Display = "MATRÍCULA";
                        campos[1].Tamanho = 80;
                        campos[2] = new campConsulta();
                        campos[2].Nome = "NOMES_SERVI";
                        campos[2].Display = "NOME";
                        campos[2].Tamanho = 300;
                        campos[3] = new campConsulta();
                        campos[3].Nome = "C.DATA_CARTA";
                        campos[3].Display = "DATA";
                        campos[3].Tamanho = 70;
                        break;
                    case "Folha.ModelPers":
                        sql = "select * from MODEL_PERSO";
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CHAVE_MODEL";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_MODEL";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.ProjAtiv":
                        sql = "select * from PROJATIV";
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_PJATV";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_PJATV";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.PlanoFolha":
                        sql = "select * from PLANOFOLHA";
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_PLANO";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_PLANO";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.WebMsg":
                        sql = "select * from WEB_MENSA";
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_MENSA";
                        campos[0].Display = "CÓDIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "MENSA_MENSA";
                        campos[1].Display = "MENSAGEM";
                        campos[1].Tamanho = 500;
                        break;
                    case "Folha.Filtro":
                        // Only TITUL_FILTRO is listed, so CHAVE_FILTRO is hidden and the default
                        // indxCpo of 1 is clamped to 0 further down.
                        sql = "select CHAVE_FILTRO, TITUL_FILTRO from FILTRO";
                        setObjChave = true;
                        campos = new campConsulta[1];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "TITUL_FILTRO";
                        campos[0].Display = "FILTRO";
                        campos[0].Tamanho = 370;
                        break;
                    case "Folha.Mascara":
                        sql = "select CHAVE_MASCA, OBSER_MASCA from MASCARA";
                        setObjChave = true;
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CHAVE_MASCA";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "OBSER_MASCA";
                        campos[1].Display = "OBSERVACAO";
                        campos[1].Tamanho = 500;
                        break;
                    case "Folha.UODiaria":
                        sql = "select * from UO_DIARIA";
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_UO";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_UO";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.ContExtTpEvt":
                        sql = "select EXTRA_TIPEV, DESCR_EXTRA from CONTEXTR_TPEVT";
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "EXTRA_TIPEV";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_EXTRA";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        break;
                    case "Folha.EscSiope":
                        sql = "select CODIG_ESCOL, DESCR_ESCOL from ESCSIOPE";
                        campos = new campConsulta[2];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_ESCOL";
                        campos[0].Display = "CODIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_ESCOL";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 500;
                        break;
                    case "Folha.Lotacao":
                        // LOTACAO shows four columns; any other column returned by select * is
                        // hidden.
                        sql = "select * from LOTACAO";
                        campos = new campConsulta[4];
                        campos[0] = new campConsulta();
                        campos[0].Nome = "CODIG_LOTAC";
                        campos[0].Display = "CÓDIGO";
                        campos[0].Tamanho = 70;
                        campos[1] = new campConsulta();
                        campos[1].Nome = "DESCR_LOTAC";
                        campos[1].Display = "DESCRIÇÃO";
                        campos[1].Tamanho = 300;
                        campos[2] = new campConsulta();
                        campos[2].Nome = "SIGLA_LOTAC";
                        campos[2].Display = "SIGLA";
                        campos[2].Tamanho = 150;
                        campos[3] = new campConsulta();
                        campos[3].Nome = "SECRE_LOTAC";
                        campos[3].Display = "SECRETÁRIO(A)";
                        campos[3].Tamanho = 250;
                        break;
                }
                // int.TryParse writes 0 to id when the text is not a number, so the initial 1 does
                // not survive a failed parse.
                int id = 1;
                ConfConsul cc = null;
                // The stored index is used only when there is a connection and a logged user (u >
                // 0). With a connection but no user, cc is set back to null and nothing is read or
                // saved. Without a connection, indxCpo keeps its current value.
                if (infoBD.ObjConexao != null)
                {
                    cc = new ConfConsul();
                    if (u > 0)
                    {
                        cc.ChavUsuar.Value = u;
                        // The stored configuration is keyed by user and by the table name of
                        // objeto's first field.
                        cc.Tabela.Value = objeto.Campos[0].NomTable;
                        // A false return from setVlrObjChave is taken to mean there is no stored
                        // record for this user and table.
                        Boolean err = !cc.setVlrObjChave();
                        int.TryParse(cc.Index.Value.ToString(), out id);
                        // With no record, a new one is inserted holding the current indxCpo,
                        // normally 1, so the next lookup finds a row to update. Otherwise the
                        // stored index becomes indxCpo.
                        if (err)
                        {
                            cc.ChavUsuar.Value = u;
                            cc.Tabela.Value = objeto.Campos[0].NomTable;
                            cc.Index.Value = indxCpo;
                            cc.inserir();
                        }
                        else indxCpo = id;
                    }
                    else
                    {
                        // Without a logged user, the search column always starts at index 1.
                        indxCpo = 1;
                        cc = null;
                    }

                }
                // An index past the end of campos falls back to the first column; for Filtro, with
                // one column, 1 becomes 0.
                if (indxCpo >= campos.Length)
                    indxCpo = 0;
                // The dialog is given this instance, so it can reach exibDados, clickOK and the
                // properties below.
                frmCons = new frmConsulta(this);
                // The initial search text comes from objeto.ArgInicCons, which must not be null
                // because it is trimmed.
                frmCons.edtArgumento.Text = objeto.ArgInicCons.Trim();
                // Only Servidor, Cargo and TipoEvento get a row colour handler. It is attached to
                // this new dialog, which is disposed when the call ends.
                if (objeto.ToString().Equals("Folha.Servidor"))
                    frmCons.OnCelFormat += auxFormLinConsServ;
                else if (objeto.ToString().Equals("Folha.Cargo"))
                    frmCons.OnCelFormat += auxFormLinConsCarg;
                else if (objeto.ToString().Equals("Folha.TipoEvento"))
                    frmCons.OnCelFormat += auxFormLinConsEvt;
                // ShowDialog blocks until clickOK sets DialogResult.OK or the dialog is closed
                // some other way.
                if (frmCons.ShowDialog() == DialogResult.OK)
                {
                    if (cc != null)
                    {
                        // cc.Index still holds the value read or inserted before the dialog
                        // opened. A change of IndxCpo during the dialog is therefore detected here
                        // and saved with alterar. A cancelled lookup never saves it.
                        int.TryParse(cc.Index.Value.ToString(), out id);
                        if (id != indxCpo)
                        {
                            cc.Index.Value = indxCpo;
                            cc.alterar();
                        }
                    }
                    return objeto;
                }
                else
                    return null;
            }
            finally
            {
                // Disposing in finally frees the dialog on every way out of the try, including
                // both returns.
                frmCons.Dispose();
                // UsuarLog gets back the value saved in u at the start.
                if (infoBD.ObjConexao != null)
                    infoBD.ObjConexao.UsuarLog = u;
            }
        }

        /// <summary>
        /// Runs one search for argumento against campos[indxCpo], binds the result to the dialog's
        /// grid, and returns the number of rows fetched. The statement is built on a local copy of
        /// the base sql. The argument condition goes at the end or before GROUP BY, WherAux is
        /// merged into the WHERE, and an order by on the search column is appended. Result columns
        /// not listed in campos are hidden, and OK is enabled only when rows came back.
        /// </summary>
        public int exibDados(String argumento)
        {
            String sql = this.sql;
            // Searches on NOMES_USUAR ignore the argument, because the stored names are readable
            // only after Funcao.getDecript, which runs on the grid further down; such a search
            // lists every user.
            if (objeto.ToString().Equals("Folha.Usuario") && campos[indxCpo].Nome.Equals("NOMES_USUAR"))
                argumento = "";
            // Single quotes are doubled because the argument is placed inside a SQL string
            // literal.
            argumento = argumento.Replace("'", "''");
            // t is where the argument condition is inserted: the end of the statement, or the
            // position just before GROUP BY. For Cargo this is the space before group by, so the
            // condition follows the join's on clause directly.
            int t = sql.Length, ret, idx;
            campConsulta aux;
            if (sql.ToUpper().IndexOf("GROUP BY") > 0)
                t = sql.ToUpper().IndexOf("GROUP BY") - 1;
            // decode true means a like search. It becomes false only on Oracle, when the search
            // column maps to a field whose ToString() does not contain StrSYRELINField; an exact
            // match is then used instead.
            Boolean decode = true;
            if (objeto.ExecBco.ObjConexao.BancoDados == Conexao.Banco.Oracle)
            {
                // The field is found because the search column's Nome ends with the field name, so
                // an alias prefix such as C. does not prevent the match. The first matching field
                // decides.
                foreach (SYRELINField c in objeto.Campos)
                    if (campos[indxCpo].Nome.EndsWith(c.NomField))
                    {
                        if (!c.ToString().Contains("StrSYRELINField"))
                            decode = false;
                        break;
                    }
            }
            if (!argumento.Trim().Equals(""))
            {
                // A plus sign used with an exact-match column is reported to the user, and the
                // argument is then passed through Funcao.soNumero before it is used.
                if (!decode && argumento.Contains("+"))
                {
                    Funcao.msgErroSimpl("Esse SGDB não aceita consulta com o '+' em campo numérico.");
                    argumento = Funcao.soNumero(argumento);
                }
                // Without a plus sign the condition is a prefix match: for column CODIG_SECAO and
                // argument 12 it reads CODIG_SECAO like '12%'.
                if (argumento.IndexOf("+") < 0)
                {
                    // WHERE is searched for in the upper-cased text, so a lower-case where in the
                    // base statement is also found, and the new condition is joined to it with
                    // and.
                    if (sql.ToUpper().IndexOf("WHERE") >= 0)
                        sql = sql.Insert(t, " and " + campos[indxCpo].Nome + " like '" + argumento + "%'");
                    else
                        sql = sql.Insert(t, " where " + campos[indxCpo].Nome + " like '" + argumento + "%'");
                    // For an exact match, the like '12%' condition from the example above becomes
                    // = '12'.
                    if (!decode)
                        sql = sql.Replace("like", "=").Replace("%", "");
                }
                else
                {
                    // Repeated plus signs are collapsed into one. An argument that is only a plus
                    // sign adds no condition, so every row is listed.
                    while (argumento.IndexOf("++") >= 0)
                        argumento = argumento.Remove(argumento.IndexOf("++"), 1);
                    if (!argumento.Trim().Equals("+"))
                    {
                        // A trailing plus is dropped. With a single term, such as ab+ becoming ab,
                        // no plus remains, and the term is wrapped below into like ('%ab%'), which
                        // matches anywhere in the value rather than at the start.
                        if (argumento.IndexOf("+") == argumento.Length - 1)
                            argumento = argumento.Remove(argumento.Length - 1);
                        idx = argumento.IndexOf("+");
                        while (idx >= 0)
                        {
                            idx = argumento.IndexOf("+");
                            argumento = argumento.Insert(idx, "%') and " + campos[indxCpo].Nome + " like ('%");
                            idx = argumento.IndexOf("+");
                            argumento = argumento.Remove(idx, 1);
                        }
                        argumento = argumento.Insert(0, "('%");
                        argumento += "%')";
                        if (sql.ToUpper().IndexOf("WHERE") >= 0)
                            sql = sql.Insert(t, " and " + campos[indxCpo].Nome + " like " + argumento);
                        else
                            sql = sql.Insert(t, " where " + campos[indxCpo].Nome + " like " + argumento);
                    }
                }
            }
            // WherAux applies to every search. When a WHERE exists, the condition goes right after
            // WHERE and its space (t + 6), followed by and, so the existing conditions still
            // apply: where A like 'x%' becomes where  COND and A like 'x%'.
            if (!wherAux.Equals(""))
            {
                t = sql.ToUpper().IndexOf("WHERE");
                if (sql.ToUpper().IndexOf("WHERE") >= 0)
                    sql = sql.Insert(t + 6, " " + wherAux + " and ");
                else
                {
                    // Without a WHERE, the condition goes before GROUP BY, or else before ORDER
                    // BY, or else at the end. The test t > 0 rejects the -1 that IndexOf returns
                    // when a keyword is missing.
                    t = sql.ToUpper().IndexOf("GROUP BY");
                    if (t < 0)
                        t = sql.ToUpper().IndexOf("ORDER BY");
                    if (t > 0)
                        sql = sql.Insert(t, "where " + wherAux + " ");
                    else
                        sql += " where " + wherAux;
                }
            }
            // Rows are always sorted by the search column; Servidor adds SITUA_SERVI as a second
            // key for rows with equal values.
            sql += " order by " + campos[indxCpo].Nome;
            if (objeto.ToString().Equals("Folha.Servidor"))
                sql += ", SITUA_SERVI";
            // The query runs on objeto's connection, which getDataSet receives by ref.
            System.Data.DataSet dts = objeto.ExecBco.ObjConexao.getDataSet(sql, ref objeto.ExecBco.Conn);
            // For RPMEvento, the ESOCIAL column is added if the result lacks it and then filled
            // row by row. getCodEvtSub derives a code from CODIG_RPMEV, and that code is looked up
            // in the Código column of the table returned by ESocial.getTbl3. The cell becomes the
            // code, a hyphen and the found row's second column; rows with an empty code or no
            // match leave the cell unset.
            if (objeto.ToString().Equals("Folha.RPMEvento"))
            {
                if (!Funcoes.columExist(dts.Tables[0], "ESOCIAL"))
                    dts.Tables[0].Columns.Add("ESOCIAL");
                int tipTbl = 0;
                DataTable tbl = ESocial.getTbl3(ref tipTbl);
                DataRow linTbl;
                String codEvtSub;
                foreach (DataRow row in dts.Tables[0].Rows)
                {
                    codEvtSub = ESocial.getCodEvtSub(row["CODIG_RPMEV"].ToString());
                    if (!codEvtSub.Equals(""))
                    {
                        linTbl = utils.getLinhaTBL(tbl, "Código", codEvtSub);
                        if (linTbl != null)
                            row["ESOCIAL"] = codEvtSub + "-" + linTbl[1].ToString();
                    }
                }
            }
            // The grid is bound to the first table of the DataSet. ret is that table's row count;
            // the later hiding and decrypting do not change it.
            frmCons.listaCons.DataSource = dts.Tables[0];
            ret = dts.Tables[0].Rows.Count;
            // Each grid column is matched to campos through getCampExibir. Unlisted columns are
            // hidden, and listed ones get their header, width, alignment and format. Left
            // alignment is the default and needs no change, and an empty Formato keeps the grid's
            // default format.
            for (int i = 0; i < frmCons.listaCons.Columns.Count; i++)
            {
                aux = getCampExibir(frmCons.listaCons.Columns[i].Name);
                if (aux == null)
                    frmCons.listaCons.Columns[i].Visible = false;
                else
                {
                    frmCons.listaCons.Columns[i].HeaderText = aux.Display;
                    // a width under the minimum (0 for the hidden columns) counts as the minimum, as in .NET
                    frmCons.listaCons.Columns[i].Width = Math.Max(aux.Tamanho, frmCons.listaCons.Columns[i].MinimumWidth);
                    if (aux.Alinham != Tipos.Align.left)
                    {
                        switch (aux.Alinham)
                        {
                            case Tipos.Align.center:
                                frmCons.listaCons.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter; break;
                            case Tipos.Align.rigth:
                                frmCons.listaCons.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight; break;
                        }
                    }
                    if (!aux.Formato.Equals(""))
                        frmCons.listaCons.Columns[i].DefaultCellStyle.Format = aux.Formato;
                }
            }
            // SITUA_SERVI is hidden after the loop, because its campos entry, listed for the
            // colour handler, left it visible.
            if (objeto.ToString().Equals("Folha.Servidor"))
                frmCons.listaCons.Columns["SITUA_SERVI"].Visible = false;
            frmCons.listaCons.Show();
            // For NOMES_USUAR searches, each shown name is replaced by Funcao.getDecript of the
            // stored value, written back into the cells of the bound rows.
            if (objeto.ToString().Equals("Folha.Usuario") && campos[indxCpo].Nome.Equals("NOMES_USUAR"))
            {
                for (int i = 0; i < frmCons.listaCons.Rows.Count; i++)
                    frmCons.listaCons.Rows[i].Cells["NOMES_USUAR"].Value = Funcao.getDecript(frmCons.listaCons.Rows[i].Cells["NOMES_USUAR"].Value.ToString());
            }
            dts = null;
            // OK is enabled only when the search returned rows, and clickOK uses this flag to
            // decide whether there is anything to return.
            frmCons.btnOk.Enabled = frmCons.listaCons.Rows.Count > 0;
            return ret;
        }

        /// <summary>
        /// Accepts the grid's selected row. With OK disabled it only shows a message, and the
        /// dialog stays open. Otherwise utils.setVlrObj_DataGridView fills objeto, passed by ref,
        /// from the grid, and setObjChave adds a call to objeto.setVlrObjChave. The dialog then
        /// closes with OK, so getConsulta returns objeto.
        /// </summary>
        public void clickOK()
        {
            if (!frmCons.btnOk.Enabled)
                MessageBox.Show("Não existe retorno para essa consulta!!!", "SYRELIN Soluções", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            else
            {
                utils.setVlrObj_DataGridView(frmCons.listaCons, ref objeto);
                if (setObjChave)
                    objeto.setVlrObjChave();
                // DialogResult is set to OK before Close so that ShowDialog in getConsulta reports
                // OK rather than Cancel.
                frmCons.DialogResult = DialogResult.OK;
                frmCons.Close();
            }
        }

        /// <summary>
        /// Extra SQL condition for exibDados, inserted into the statement text exactly as given.
        /// Set it before searching, and never to null.
        /// </summary>
        public String WherAux
        {
            get { return this.wherAux; }
            set { this.wherAux = value; }
        }
        /// <summary>
        /// Setting this replaces the column list, but getConsulta's switch still overwrites it for
        /// every type it lists.
        /// </summary>
        public campConsulta[] Campos
        {
            get { return this.campos; }
            set { this.campos = value; }
        }
        /// <summary>
        /// Search column index. A value changed while the dialog is open is what getConsulta
        /// compares with the stored one and saves on OK. exibDados uses it to index campos
        /// directly, so it must stay within campos.
        /// </summary>
        public int IndxCpo
        {
            get { return this.indxCpo; }
            set { this.indxCpo = value; }
        }
        /// <summary>
        /// Record the lookup fills. Replacing it changes which switch case a later getConsulta call
        /// picks and where clickOK writes the row.
        /// </summary>
        public SYRELINClassBD Objeto
        {
            get { return this.objeto; }
            set { this.objeto = value; }
        }
    }
}
