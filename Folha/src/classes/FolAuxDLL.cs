/*
 * Wraps the native FolAux.dll behind instance methods. The DllImport declarations bind its stdcall
 * exports, and since none sets CharSet, strings go across as ANSI. The public methods forward
 * their arguments to those exports. Some first build pipe-delimited KEY=VALUE strings, either from
 * the shared infoBD.ObjConexao connection or from WinForms dialog input. Others turn strings into
 * byte arrays through Funcoes.getZIP. The class has no fields, so anything kept between calls
 * lives in infoBD or inside the DLL.
 */
using comum;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Folha.forms;
using auxVB;
using Componentes.SYRELIN.Bases;

namespace Folha.classes
{
    public class FolAuxDLL
	{
        /// <summary>
        /// For a string return type, the marshaler copies the native result into a managed string
        /// and frees the native buffer with CoTaskMemFree.
        /// </summary>
        [DllImport("FolAux.dll", EntryPoint = "GetDecript", CallingConvention = CallingConvention.StdCall)]
        static extern string GetDecript(string texto);

        [DllImport("FolAux.dll", EntryPoint = "getRetConv", CallingConvention = CallingConvention.StdCall)]
        static extern void getRetConv(string caminBD, int codFolha, int codEvent, int codConven, string Compet);

        [DllImport("FolAux.dll", EntryPoint = "ImpAfast2010", CallingConvention = CallingConvention.StdCall)]
        static extern string ImpAfast2010(string camArqTXT, string paramet);

        [DllImport("FolAux.dll", EntryPoint = "ImpResc2010", CallingConvention = CallingConvention.StdCall)]
        static extern string ImpResc2010(string camArqTXT, string paramet);


        [DllImport("FolAux.dll", EntryPoint = "impCtChqGraf", CallingConvention = CallingConvention.StdCall)]
        static extern void impCtChqGraf(
            string StrCabec);

        /// <summary>
        /// Both byte arrays are passed as pointers to their first element. This export takes the
        /// port array before the report array.
        /// </summary>
        [DllImport("FolAux.dll", EntryPoint = "imprDiret", CallingConvention = CallingConvention.StdCall)]
        static extern void imprDiret(
            int PagIni,
            int PagFim,
            int TotPag,
            [MarshalAs(UnmanagedType.LPArray)]
            Byte[] Porta,
            [MarshalAs(UnmanagedType.LPArray)]
            Byte[] XML);

        /// <summary>
        /// The port is passed as a byte array produced by Funcoes.getZIP, not as a string.
        /// </summary>
        [DllImport("FolAux.dll", EntryPoint = "inicImp", CallingConvention = CallingConvention.StdCall)]
        static extern void inicImp(
            [MarshalAs(UnmanagedType.LPArray)]
            Byte[] Porta);

        [DllImport("FolAux.dll", EntryPoint = "escrLinh", CallingConvention = CallingConvention.StdCall)]
        static extern void escrLinh(string texto, string coluna2, bool ejetar);

        [DllImport("FolAux.dll", EntryPoint = "fechImpr", CallingConvention = CallingConvention.StdCall)]
        static extern void fechImpr();

        [DllImport("FolAux.dll", EntryPoint = "impGPS", CallingConvention = CallingConvention.StdCall)]
        static extern void impGPS(
            string StrCabec,
            string XML);

        [DllImport("FolAux.dll", EntryPoint = "impResVcAf", CallingConvention = CallingConvention.StdCall)]
        static extern void impResVcAf(
            string StrCabec);

        public FolAuxDLL()
        {
        }

        public void acesConven(string[] BD)
        {
        }
        
        public void impCpoConf()
        {
            string strcon = "PATH=" + infoBD.ObjConexao.Path + "|USER=" + infoBD.ObjConexao.Usuario + "|SENHA=" + infoBD.ObjConexao.Senha;
        }

        public void impRelFunc()
        {
            string strcon = "PATH=" + infoBD.ObjConexao.Path + "|USER=" + infoBD.ObjConexao.Usuario + "|SENHA=" + infoBD.ObjConexao.Senha;
        }

        #region procs

        /// <summary>
        /// Hands the text to the native GetDecript and returns its result unchanged, with no
        /// managed processing on either side.
        /// </summary>
        public string getDecript(string texto)
        {
            return GetDecript(texto);
        }

        public void RetConven(int codFolha, int codEvent, int codConven, string Compet)
        {
            // With Path p, Usuario u and Senha s, this produces "PATH=p|USER=u|SENHA=s", the
            // layout the DLL export receives as its first argument.
            string strcon = "PATH=" + infoBD.ObjConexao.Path + "|USER=" + infoBD.ObjConexao.Usuario + "|SENHA=" + infoBD.ObjConexao.Senha;

            getRetConv(strcon, codFolha, codEvent, codConven, Compet);
        }

        public void AfastCompet()
        {
            frmCompUC frmCUC = new frmCompUC();
            // Only an OK result reads the two edit boxes; any other result skips straight to
            // disposal.
            if (frmCUC.ShowDialog() == DialogResult.OK)
            {
                string strcon = "PATH=" + infoBD.ObjConexao.Path + "|USER=" + infoBD.ObjConexao.Usuario + "|SENHA=" + infoBD.ObjConexao.Senha;
                string strParam = "CODUC=" + frmCUC.edtCodUCImp.Text + "|COMPET=" + frmCUC.edtCompet.Text;
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is released here
            // on every path.
            frmCUC.Dispose();
        }

        public void impAfast2010(string camTXT, string tituRel)
        {
            // A title "X" becomes "TITULO=X", the single-key form of the parameter string.
            string strparam = "TITULO=" + tituRel;
            ImpAfast2010(camTXT, strparam);
        }

        public void impResc2010(string camTXT, string tituRel)
        {
            string strparam = "TITULO=" + tituRel;
            ImpResc2010(camTXT, strparam);
        }

        public void AfastPerInic()
        {
            Periodo perio = utils.getPeriod("Informe o período do Início dos Afastamentos:", DateTime.MinValue, DateTime.MinValue);

            string strcon = "PATH=" + infoBD.ObjConexao.Path + "|USER=" + infoBD.ObjConexao.Usuario + "|SENHA=" + infoBD.ObjConexao.Senha;
            // Both bounds are written as dd/MM/yyyy and joined with "|", following the same
            // KEY=VALUE layout as the connection string.
            string strParam = "DATA1=" + perio.Data1.ToString("dd/MM/yyyy") + "|DATA2=" + perio.Data2.ToString("dd/MM/yyyy");
        }

        public void AfastPerApp()
        {
            Periodo perio = utils.getPeriod("Informe o período da Inclusão no Sistema:", DateTime.MinValue, DateTime.MinValue);

            string strcon = "PATH=" + infoBD.ObjConexao.Path + "|USER=" + infoBD.ObjConexao.Usuario + "|SENHA=" + infoBD.ObjConexao.Senha;
            string strParam = "DATA1=" + perio.Data1.ToString("dd/MM/yyyy") + "|DATA2=" + perio.Data2.ToString("dd/MM/yyyy");
        }
        #endregion 

        #region Funcoes DORDADEX
        public void ImpCtChqGraf(string StrCabec)
        {
            impCtChqGraf(StrCabec);
        }

        public void ImprDiret(int PagIni, int PagFim, int TotPag, string XMLRpt, string Porta)
        {
            // The managed parameters are XMLRpt and then Porta, but the native call takes the port
            // first. Reordering these arguments would swap the port and report data.
            imprDiret(PagIni, PagFim, TotPag, Funcoes.getZIP(Porta), Funcoes.getZIP(XMLRpt));
        }

        public void InicImp(string porta)
        {
            inicImp(Funcoes.getZIP(porta));
        }

        /// <summary>
        /// The line goes through Funcao.RemoveAcento before reaching the DLL. The second argument
        /// is always the fixed literal "|1-79|10|0|", and callers only choose the text and the
        /// eject flag.
        /// </summary>
        public void EscrLinh(string linha, bool ejetar)
        {
            escrLinh(Funcao.RemoveAcento(linha), "|1-79|10|0|", ejetar);
        }

        public void FechImpr()
        {
            fechImpr();
        }
        #endregion

        #region Funcoes AUXAUX

        /// <summary>
        /// Both strings are forwarded unchanged, with no conversion to byte arrays, unlike
        /// ImprDiret.
        /// </summary>
        public void ImpGPS(string StrCabec, string xml)
        {
            impGPS(StrCabec, xml);
        }

        public void ImpResVcAf(string StrCabec)
        {
            impResVcAf(StrCabec);
        }
        #endregion
    }
}
