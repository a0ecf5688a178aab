// Stand-in of the vendor's web services (see Principal.cs): the server's files folder. The client names a folder
// (diret) either as a full path of the server ("E:\Home\brarebex3\Web\wc\img"), from the server's root
// ("Dados\CtChq\<cnpj>\bkp"), or inside the institution's folder Dados\CtChq\<cnpj> ("2014", "bkpnew"); with no
// institution ("") inside the common folder Dados\CtChq; with PATH_DIRETO from the root.
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace ServWeb
{
    public static class Arquivos
    {
        public static string Caminho(string cnpj, string diret, string nomArq = "")
        {
            string d = (diret ?? "").Replace('\\', '/').Trim();
            Match abs = Regex.Match(d, "^[A-Za-z]:/(Home/[^/]+/)?");
            cnpj = cnpj ?? "";
            if (abs.Success)
                d = d.Substring(abs.Length);
            else if (!cnpj.Equals("PATH_DIRETO") && !d.StartsWith("Dados/", StringComparison.OrdinalIgnoreCase))
                d = "Dados/CtChq/" + (cnpj.Equals("") ? "" : Componentes.SYRELIN.Bases.Funcao.soNumero(cnpj) + "/") + d;
            string raiz = Path.GetFullPath(Principal.DirArquivos);
            string cam = Path.GetFullPath(Path.Combine(raiz, d.Trim('/'), (nomArq ?? "").Replace('\\', '/')));
            if (!cam.StartsWith(raiz))
                throw new Exception("Caminho fora da pasta do servidor: " + diret + " " + nomArq);
            return cam;
        }
    }
}
