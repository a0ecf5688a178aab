using System;
using System.CodeDom.Compiler;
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
            var res = new CSharpCodeProvider().CompileAssemblyFromSource(
                new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(dir, "FolhaNEW.exe") },
                "class P { static void Main() { System.IO.File.WriteAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, \"iniciou.txt\"), \"ok\"); } }");
            Assert.False(res.Errors.HasErrors);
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
    }
}
