using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace start
{
    public class frmStart : System.Windows.Forms.Form
    {
        [System.STAThread]
        public static void Main(string[] args)
        {
            string caminho = "";
            if (args.Length > 0)
                caminho = args[0];
            else if (MessageBox.Show("Deseja forçar um ajuste nos arquivos com identificação NEW?",
                "SYRELIN Soluções", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                DialogResult.Yes)
                caminho = Application.StartupPath + Path.DirectorySeparatorChar;
            else
                return;
            bool fechou = false;
            foreach (Process pr in Process.GetProcesses())
            {
                // Any process whose name starts with FOLHA, in any case, is killed so its files
                // are not locked when they are replaced below.
                // Under Mono the name of a process that ended after the listing can no longer be read
                string nome;
                try { nome = pr.ProcessName; } catch (System.InvalidOperationException) { continue; }
                if (nome.ToUpper().StartsWith("FOLHA"))
                {
                    pr.Kill();
                    fechou = true;
                }
            }
            if (fechou)
                MessageBox.Show("O sistema da folha estava na memória e o start forçou uma removida. Caso ocorra algum erro, execute o start.exe novamente.");
            DirectoryInfo d = new DirectoryInfo(caminho);
            foreach (FileInfo f in d.GetFiles())
            {
                if (f.Name.Contains("NEW."))
                {
                    string oldName = f.Name;
                    // For example, "FolhaNEW.exe" becomes "Folha.exe", and the backup name below
                    // becomes "FolhaOLD.exe".
                    string newName = oldName.Remove(oldName.IndexOf("NEW"), 3);
                    string oldPath = f.FullName;
                    string newPath = Path.Combine(f.DirectoryName, newName);
                    string backupPath = Path.Combine(f.DirectoryName, newName.Insert(newName.LastIndexOf("."), "OLD"));
                    try
                    {
                        // File.Move throws if the target exists, so the current file is moved
                        // to the backup name first.
                        if (System.IO.File.Exists(newPath))
                        {
                            if (System.IO.File.Exists(backupPath))
                                System.IO.File.Delete(backupPath);
                            System.IO.File.Move(newPath, backupPath);
                        }
                        System.IO.File.Move(oldPath, newPath);
                        if (System.IO.File.Exists(backupPath))
                            System.IO.File.Delete(backupPath);
                    }
                    catch (System.Exception ex)
                    {
                        // A failure only skips this file; the remaining NEW files are still
                        // processed.
                        MessageBox.Show("Erro na atualizacao. Msg interna: " + ex.Message);
                    }
                }
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The folder must end with a separator, because "Folha.exe" is appended directly; the
            // dialog branch adds the system's separator itself.
            Process.Start(caminho + "Folha.exe");
        }

        private System.ComponentModel.IContainer components = null;

        public frmStart()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "start";
            this.Name = "MainForm";
        }
    }
}
