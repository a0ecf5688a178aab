/*
 * Records one extra log entry in LOG_EXTRA with a table, a column and a previous value, plus user
 * and admin columns. The constructor picks the log connection when infoBD.ConnLog is not null. The
 * static addLogExt fills in the key and the user columns before inserting, so callers only need to
 * set Tabela, Campo and VlrAnter.
 */
using System;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha
{
    public class LogExtra : SYRELINClassBD
    {
        private StrSYRELINField chave = new StrSYRELINField("LOG_EXTRA", "(30)");

        private StrSYRELINField tabela = new StrSYRELINField("LOG_EXTRA", "(30)");

        private StrSYRELINField campo = new StrSYRELINField("LOG_EXTRA", "(20)");

        private StrSYRELINField vlrAnter = new StrSYRELINField("LOG_EXTRA", "(100)");

        private StrSYRELINField usuarLog = new StrSYRELINField("LOG_EXTRA", "(30)");

        private StrSYRELINField admLog = new StrSYRELINField("LOG_EXTRA", "(30)");




        public LogExtra()
        {
            // When ConnLog is null, log rows are written through the same main connection that the
            // other record classes in this document use.
            if (infoBD.ConnLog == null)
                this.ExecBco = new ExecBanco(infoBD.ObjConexao, ref infoBD.Conn);
            else
                this.ExecBco = new ExecBanco(infoBD.ObjConeLog, ref infoBD.ConnLog);
            atualCampos();
        }
        private void atualCampos()
        {
            this.chave.NomField = "CODIG_LOGEX";
            this.chave.isChavPrim = true;
            this.tabela.NomField = "TABEL_LOGEX";
            this.campo.NomField = "CAMPO_LOGEX";
            this.vlrAnter.NomField = "VLANT_LOGEX";
            this.usuarLog.NomField = "USUAR_LOGEX";
            this.admLog.NomField = "ADM_AUTOR";

            this.Campos = new SYRELINField[] { this.chave, this.tabela, campo, vlrAnter, usuarLog, admLog };

        }
        public override void Consultar(string wherAux)
        {
        }

        public static void addLogExt(LogExtra logExt)
        {
            // A key set by the caller is kept. Only an empty key is replaced by the current local
            // time with milliseconds, which is 23 characters followed by a space and the current
            // culture's AM/PM designator.
            if (logExt.chave.Value.Equals(""))
                logExt.chave.Value = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff tt");
            // Both columns are overwritten on every call with the user and admin stored on
            // infoBD.ObjConexao, each passed through Funcao.getEncript, so any values the caller
            // set are lost.
            logExt.usuarLog.Value = Funcao.getEncript(infoBD.ObjConexao.UsuarLog.ToString());
            logExt.admLog.Value = Funcao.getEncript(infoBD.ObjConexao.AdmLog.ToString());
            logExt.inserir();
        }

        public StrSYRELINField Chave
        {
            get { return chave; }
            set { chave = value; }
        }

        public StrSYRELINField Tabela
        {
            get { return tabela; }
            set { tabela = value; }
        }

        public StrSYRELINField Campo
        {
            get { return campo; }
            set { campo = value; }
        }

        public StrSYRELINField VlrAnter
        {
            get { return vlrAnter; }
            set { vlrAnter = value; }
        }

        public StrSYRELINField UsuarLog
        {
            get { return usuarLog; }
            set { usuarLog = value; }
        }


        public StrSYRELINField AdmLog
        {
            get { return admLog; }
            set { admLog = value; }
        }
    }
}
