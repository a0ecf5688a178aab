using System;
using System.Windows.Forms;

namespace AssinadorXML
{
    static class Program
    {
        /// <summary>
        /// Starts the signer with the batch table Folha passes (frmESocial abrAssinador), or with "" so the form asks for the file.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new FrmPrincipal(args.Length > 0 ? args[0] : ""));
        }
    }
}
