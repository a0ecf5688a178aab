/*
 * Each method passes its receiver and arguments unchanged to a static helper in comum.Funcoes,
 * Funcao or Folha.classes.utils and returns that helper's result. Behaviour on null, empty or
 * malformed input is therefore exactly that of the helper, since no method here adds checks,
 * conversions or defaults beyond those shown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;

namespace comum
{
    /// <summary>
    /// Formas de extensão ("texto".StrToInt(), tbl.columExist("X"), lista.getTblDGV()...) das
    /// funções de comum.Funcoes, Funcao e utils, para os arquivos que usam "using comum".
    /// </summary>
    public static class Extensoes
    {
        public static int StrToInt(this string texto)
        {
            return Funcoes.StrToInt(texto);
        }

        public static int StrToIntDef(this string texto, int vlrPadrao)
        {
            return Funcoes.StrToIntDef(texto, vlrPadrao);
        }

        public static double StrToCurr(this string texto)
        {
            return Funcoes.StrToCurr(texto);
        }

        /// <summary>
        /// The default of 0 lets callers write "x".StrToCurrDef() when text that does not parse
        /// should count as zero.
        /// </summary>
        public static double StrToCurrDef(this string texto, double vlrPadrao = 0)
        {
            return Funcoes.StrToCurrDef(texto, vlrPadrao);
        }

        public static DateTime StrToDate(this string texto)
        {
            return Funcoes.StrToDate(texto);
        }

        public static string soNumero(this string texto)
        {
            return Funcao.soNumero(texto);
        }

        public static string fmtFone(this string telefone)
        {
            return Funcao.fmtFone(telefone);
        }

        /// <summary>
        /// Extends string only so that a message can be shown as "texto".msgErroSimpl(); it returns
        /// nothing.
        /// </summary>
        public static void msgErroSimpl(this string msg)
        {
            Funcao.msgErroSimpl(msg);
        }

        public static bool columExist(this DataTable tbl, string nomCol)
        {
            return Funcoes.columExist(tbl, nomCol);
        }

        public static void setCsvTbl(this DataTable tbl, string nomArq, char delim)
        {
            Funcoes.setCsvTbl(tbl, nomArq, delim);
        }

        public static string getHTMLTbl(this DataTable tbl, string nomArq)
        {
            return Funcoes.getHTMLTbl(tbl, nomArq);
        }

        /// <summary>
        /// global:: makes Folha resolve from the root namespace, so no namespace or type named
        /// Folha nested under comum can capture the name.
        /// </summary>
        public static DataRow getLinhaTBL(this DataTable tbl, string campo, string vlrLocaliz)
        {
            return global::Folha.classes.utils.getLinhaTBL(tbl, campo, vlrLocaliz);
        }

        public static DataRow getLinhaTBL(this DataTable tbl, string campo1, string campo2, string vlrLocaliz1, string vlrLocaliz2)
        {
            return global::Folha.classes.utils.getLinhaTBL(tbl, campo1, campo2, vlrLocaliz1, vlrLocaliz2);
        }

        public static DataTable getTblDGV(this DataGridView lista)
        {
            return global::Folha.classes.utils.getTblDGV(lista);
        }
    }
}
