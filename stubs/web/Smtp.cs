// Mail catcher of the stand-in (see Principal.cs): a small SMTP server that takes every message the program
// sends (any sender, recipient or login) and keeps it as a file <yyyyMMdd_HHmmss_fff>_<n>.eml in the e-mail folder.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ServWeb
{
    public class Smtp
    {
        private readonly int porta;
        private readonly string pasta;
        private static int conta = 0;

        public Smtp(int porta, string pasta)
        {
            this.porta = porta;
            this.pasta = pasta;
        }

        public void Atende()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, porta);
            l.Start();
            while (true)
            {
                TcpClient c = l.AcceptTcpClient();
                new Thread(() => conversa(c)) { IsBackground = true }.Start();
            }
        }

        private void conversa(TcpClient c)
        {
            try
            {
                using (c)
                using (NetworkStream ns = c.GetStream())
                using (StreamReader r = new StreamReader(ns, Encoding.ASCII))
                using (StreamWriter w = new StreamWriter(ns, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                {
                    w.WriteLine("220 localhost ESMTP");
                    string lin;
                    while ((lin = r.ReadLine()) != null)
                    {
                        string cmd = lin.Length >= 4 ? lin.Substring(0, 4).ToUpper() : lin.ToUpper();
                        if (cmd == "EHLO") { w.WriteLine("250-localhost"); w.WriteLine("250-AUTH LOGIN PLAIN"); w.WriteLine("250 8BITMIME"); }
                        else if (cmd == "AUTH")
                        {
                            // any login is accepted: LOGIN asks for user and password, PLAIN may come in the same line
                            if (lin.ToUpper().StartsWith("AUTH LOGIN"))
                            {
                                if (lin.Trim().Length <= 10) { w.WriteLine("334 VXNlcm5hbWU6"); r.ReadLine(); }
                                w.WriteLine("334 UGFzc3dvcmQ6"); r.ReadLine();
                            }
                            else if (lin.Trim().Length <= 10) { w.WriteLine("334 "); r.ReadLine(); }
                            w.WriteLine("235 2.7.0 Authentication successful");
                        }
                        else if (cmd == "DATA")
                        {
                            // DATA is taken at any point of the session, even with no MAIL or RCPT
                            // before it, where a standard SMTP server answers 503 bad sequence.
                            // The sender and recipients are never kept; only the message text is
                            // written to the folder.
                            w.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                            StringBuilder msg = new StringBuilder();
                            while ((lin = r.ReadLine()) != null && lin != ".")
                                msg.Append(lin.StartsWith("..") ? lin.Substring(1) : lin).Append("\r\n");
                            string nome = DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + "_" + Interlocked.Increment(ref conta) + ".eml";
                            File.WriteAllText(Path.Combine(pasta, nome), msg.ToString());
                            w.WriteLine("250 2.0.0 Ok: queued as " + nome);
                        }
                        else if (cmd == "QUIT") { w.WriteLine("221 Bye"); break; }
                        else if (cmd == "HELO" || cmd == "MAIL" || cmd == "RCPT" || cmd == "RSET" || cmd == "NOOP") w.WriteLine("250 Ok");
                        else w.WriteLine("502 Command not implemented");
                    }
                }
            }
            catch (IOException) { }
        }
    }
}
