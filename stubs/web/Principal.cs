// Stand-in of the vendor's web services, which are not reachable from here (a replacement written for this
// project from the client proxies in Folha/src/WebReferences and their callers). One HttpListener answers:
//  - SOAP 1.1 document/literal (namespace http://tempuri.org/) at <any folder>/servico.asmx, cf2.asmx, cf3.asmx,
//    cfFolWeb.asmx and wsInterfaceAtendimento.asmx (Soap.cs), doing the work on the MariaDB web base
//    (BaseWeb.cs, schema in brarebex3.sql) and in a files folder;
//  - GET of a file of the files folder (the new version, AtualFolha.exe, under download/) and the slip list
//    page listBolet.aspx?cnpj_insti= (Util.dll's getHtmRelBolet).
// The files the server holds from the start (stubs/web/arquivos: blank workbooks ExcelVazio.xls/.xlsx, the empty
// Access base Auxiliar.zip) are copied into its files folder when missing.
// A mail catcher (Smtp.cs) takes the e-mails the program and envSenhEmail send and keeps each one as a file.
// Use: mono ServWeb.exe [data folder, default /var/lib/folhaweb] ; http://localhost:1889/wc/... and SMTP port 2525;
// files go to <data folder>/arquivos, e-mails to <data folder>/emails. The database settings are in ServWeb.xml
// (namBanco, pathBanco = server, userBanco/passBanco encrypted with the code's Funcao.getEncript).
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace ServWeb
{
    public static class Principal
    {
        public const int PortaHttp = 1889;
        public const int PortaSmtp = 2525;
        /// <summary>Root of the server's files (its "E:\Home\brarebex3" folder).</summary>
        public static string DirArquivos;
        public static string DirEmails;
        public static string ArqConfig;

        public static void Main(string[] args)
        {
            string dados = args.Length > 0 ? args[0] : "/var/lib/folhaweb";
            DirArquivos = Path.Combine(dados, "arquivos");
            DirEmails = Path.Combine(dados, "emails");
            Directory.CreateDirectory(DirArquivos);
            Directory.CreateDirectory(DirEmails);
            string modelo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "arquivos");
            foreach (string arq in Directory.GetFiles(modelo, "*", SearchOption.AllDirectories))
            {
                string dest = Path.Combine(DirArquivos, arq.Substring(modelo.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(dest));
                if (!File.Exists(dest)) File.Copy(arq, dest);
            }
            ArqConfig = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServWeb.xml");
            BaseWeb.Carrega(ArqConfig);

            new Thread(() => new Smtp(PortaSmtp, DirEmails).Atende()) { IsBackground = true }.Start();

            HttpListener http = new HttpListener();
            http.Prefixes.Add("http://+:" + PortaHttp + "/");
            http.Start();
            Console.WriteLine("ServWeb: http://localhost:" + PortaHttp + "/wc/, SMTP " + PortaSmtp + ", dados em " + dados);
            while (true)
            {
                HttpListenerContext ctx = http.GetContext();
                ThreadPool.QueueUserWorkItem(o => atende(ctx));
            }
        }

        private static void atende(HttpListenerContext ctx)
        {
            try
            {
                string caminho = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath);
                if (ctx.Request.HttpMethod == "POST" && caminho.EndsWith(".asmx", StringComparison.OrdinalIgnoreCase))
                    Soap.Atende(Path.GetFileNameWithoutExtension(caminho), ctx);
                else if (caminho.EndsWith("listBolet.aspx", StringComparison.OrdinalIgnoreCase))
                    responde(ctx, 200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(listBolet(ctx.Request.QueryString["cnpj_insti"] ?? "")));
                else
                {
                    string arq = Arquivos.Caminho("PATH_DIRETO", caminho.TrimStart('/'));
                    if (File.Exists(arq))
                        responde(ctx, 200, "application/octet-stream", File.ReadAllBytes(arq));
                    else
                        responde(ctx, 404, "text/plain", Encoding.UTF8.GetBytes("não encontrado: " + caminho));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                try { responde(ctx, 500, "text/plain", Encoding.UTF8.GetBytes(ex.Message)); } catch { }
            }
        }

        public static void responde(HttpListenerContext ctx, int status, string tipo, byte[] corpo)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = tipo;
            ctx.Response.ContentLength64 = corpo.Length;
            ctx.Response.OutputStream.Write(corpo, 0, corpo.Length);
            ctx.Response.Close();
        }

        /// <summary>The institution's slips (open ones with their bank slip link, paid ones with the date), as the vendor's page lists them.</summary>
        private static string listBolet(string cnpj)
        {
            System.Data.IDbConnection conn = null;
            Util.Conexao cx = new Util.Conexao(ArqConfig);
            return "<html><head><meta charset='utf-8'><title>Boletos</title></head><body>" +
                   cx.getHtmRelBolet(false, cnpj, ref conn).ToString() + "</body></html>";
        }
    }
}
