using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.CSharp;
using Xunit;

namespace Folha.Tests
{
    public class StartTests
    {
        [Fact]
        public void Main_RenamesNewFilesAndStartsFolha()
        {
            string dir = BaseFirebird.Temporario("start_");
            Directory.CreateDirectory(dir);
            // the new Folha.exe only leaves a mark in its folder, so the test sees that start.exe ran it
            Compila(Path.Combine(dir, "FolhaNEW.exe"),
                "class P { static void Main() { System.IO.File.WriteAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, \"iniciou.txt\"), \"ok\"); } }");
            File.WriteAllText(Path.Combine(dir, "Folha.exe"), "velho");
            File.WriteAllText(Path.Combine(dir, "Reports.dll"), "velho");
            File.WriteAllText(Path.Combine(dir, "ReportsNEW.dll"), "novo");

            start.frmStart.Main(new[] { dir + Path.DirectorySeparatorChar });

            Assert.Equal("novo", File.ReadAllText(Path.Combine(dir, "Reports.dll")));
            Assert.False(File.Exists(Path.Combine(dir, "ReportsNEW.dll")));
            Assert.False(File.Exists(Path.Combine(dir, "FolhaNEW.exe")));
            string marca = Path.Combine(dir, "iniciou.txt");
            for (int i = 0; i < 100 && !File.Exists(marca); i++)
                Thread.Sleep(100);
            Assert.True(File.Exists(marca), "start.exe did not start the renamed Folha.exe");
        }

        [Fact]
        public void Main_SemArgumentoUsaAPropriaPasta()
        {
            // start.exe with no argument asks first and works on its own folder: a copy of it in a folder of the test,
            // run by a program there that answers the question Sim
            string dir = BaseFirebird.Temporario("start_");
            Directory.CreateDirectory(dir);
            File.Copy(typeof(start.frmStart).Assembly.Location, Path.Combine(dir, "start.exe"));
            // the new Folha.exe, once renamed and started, writes down the folder it runs from (where its libraries and configura.xml are)
            Compila(Path.Combine(dir, "FolhaNEW.exe"),
                "class P { static void Main() { System.IO.File.WriteAllText(\"iniciou.txt\", System.AppDomain.CurrentDomain.BaseDirectory); } }");
            Compila(Path.Combine(dir, "responde.exe"), "using System.Windows.Forms; class R { static void Main() { var t = new Timer { Interval = 100 };" +
                " t.Tick += (s, e) => { if (Application.OpenForms.Count > 0) Application.OpenForms[0].DialogResult = DialogResult.Yes; }; t.Start();" +
                " start.frmStart.Main(new string[0]); } }", "System.dll", "System.Windows.Forms.dll", Path.Combine(dir, "start.exe"));

            Process.Start(new ProcessStartInfo("mono", "responde.exe") { WorkingDirectory = dir, UseShellExecute = false }).WaitForExit(30000);

            string marca = Path.Combine(dir, "iniciou.txt");
            for (int i = 0; i < 100 && !File.Exists(marca); i++)
                Thread.Sleep(100);
            Thread.Sleep(200);
            Assert.Equal(dir, File.ReadAllText(marca).TrimEnd(Path.DirectorySeparatorChar));
        }

        private static void Compila(string exe, string fonte, params string[] refs)
        {
            var par = new CompilerParameters(refs) { GenerateExecutable = true, OutputAssembly = exe };
            Assert.False(new CSharpCodeProvider().CompileAssemblyFromSource(par, fonte).Errors.HasErrors);
        }
    }
}
