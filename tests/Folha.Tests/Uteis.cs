using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using Folha.classes;
using Folha.forms;

namespace Folha.Tests
{
    /// <summary>Helpers the test classes share: a value read from the base, a field typed, Salvar clicked, a PDF's text.</summary>
    public static class Uteis
    {
        /// <summary>The first column of the first row (trimmed) on infoBD's connection, or null.</summary>
        public static string valor(string sql)
        {
            DataSet ds = infoBD.ObjConexao.getDataSet(sql, ref infoBD.Conn);
            return ds.Tables[0].Rows.Count == 0 ? null : ds.Tables[0].Rows[0][0].ToString().Trim();
        }

        /// <summary>A field of the form typed as a user types it: focused, then its text.</summary>
        public static void texto(Control frm, string nome, string v)
        {
            Control c = frm.Controls.Find(nome, true)[0];
            c.Focus();
            c.Text = v;
        }

        /// <summary>A field typed key by key as the keyboard sends the keys (WM_CHAR), so that the field's MaxLength holds.</summary>
        public static void digita(Control frm, string nome, string v)
        {
            Control c = frm.Controls.Find(nome, true)[0];
            c.Focus();
            c.Text = "";
            System.Reflection.MethodInfo wndProc = typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            foreach (char k in v)
                wndProc.Invoke(c, new object[] { Message.Create(c.Handle, 0x0102, (IntPtr)k, IntPtr.Zero) });
        }

        /// <summary>Salvar of a register form clicked as a user clicks it: the focus is on the Salvar button.</summary>
        public static void salvar(Form frm)
        {
            frmCadastro cad = (frmCadastro)frm;
            cad.btnSalvar.Focus();
            cad.BtnSalvarClick(cad.btnSalvar, EventArgs.Empty);
        }

        /// <summary>
        /// FolAux.dll (stubs/FolAux) beside Folha.exe, as bin/ ships it: the test host runs a shadow copy of Folha.exe
        /// (in a folder the runner removes), and Mono looks for the library there.
        /// </summary>
        public static void folAux()
        {
            string dest = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(frmPrincipal).Assembly.Location), "FolAux.dll");
            if (!System.IO.File.Exists(dest)) System.IO.File.Copy(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FolAux.dll"), dest);
        }

        /// <summary>
        /// Whether Mono's file dialog f may be answered now. Its file view makes the thumbnails of the folder's images on a
        /// thread that holds a lock while it hands each one to the window, and closing the dialog takes that lock: a dialog
        /// answered while they are made waits for ever (as in the test host's folder, with its images, where the dialog opens
        /// on a machine that has never used one). The thread is told to stop, and the dialog is answered on a later tick.
        /// </summary>
        public static bool arquivoPronto(Form f)
        {
            System.Reflection.BindingFlags bf = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            foreach (Control c in Atendente.todos(f))
            {
                object miniaturas = c.GetType().Name == "MWFFileView" ? c.GetType().GetField("thumbCreator", bf).GetValue(c) : null;
                if (miniaturas == null) continue;
                System.Reflection.FieldInfo parado = miniaturas.GetType().GetField("stopped", bf);
                if ((bool)parado.GetValue(miniaturas)) continue;
                parado.SetValue(miniaturas, true);
                return false;
            }
            return true;
        }

        /// <summary>The text of a PDF as pdftotext reads it, in its layout.</summary>
        public static string pdfTexto(string pdf)
        {
            using (Process p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false }))
            {
                string txt = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return txt;
            }
        }
    }
}
