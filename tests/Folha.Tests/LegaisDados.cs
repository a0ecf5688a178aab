using System.IO;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;

namespace Folha.Tests
{
    /// <summary>
    /// A fresh base through the program's new-base path, with the institution, its units and two
    /// registered employees, saved through the program's own classes (for the legal files and eSocial).
    /// </summary>
    public static class LegaisDados
    {
        public const string Cnpj = "11222333000181";

        public static string NovaBaseComServidores()
        {
            string path = BaseFirebird.NovaBase();
            string cfg = Path.Combine(Application.StartupPath, "configura.xml");
            File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "TblIniciais.xml"), Path.Combine(Application.StartupPath, "TblIniciais.xml"), true);
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, "modelosHtml"));
            File.WriteAllText(cfg, "<configura><config><Banco>FIREBIRD</Banco><MULTI_BANCO>N</MULTI_BANCO><TpServidor>0</TpServidor>" +
                "<namBanco>FOLHA</namBanco><pathBanco>" + path + "</pathBanco><userBanco>" + Funcao.getEncript("SYSDBA") +
                "</userBanco><passBanco>" + Funcao.getEncript("masterkey") + "</passBanco><SUPORTE>N</SUPORTE></config></configura>");
            BaseFirebird.Conecta(path);
            using (new Dialogos())
            {
                string opc = "";
                infoBD.atuaBD(0, new Configuracao().ExecBco);
                infoBD.execTblInic(ref opc);
            }
            Cadastra();
            return path;
        }

        /// <summary>Institution, managing and budget units, sections, cargo and two employees with their bonds.</summary>
        public static void Cadastra()
        {
            if (infoBD.frmPrin == null) infoBD.frmPrin = new frmPrincipal();
            grava(new Instituicao(), "CODIG_INSTI", 1, "NOMES_INSTI", "PREFEITURA MUNICIPAL DE TESTE", "CNPJ_INSTI", Cnpj,
                "CNAE_INSTI", "8411600", "NTJUR_INSTI", "1244", "FPAS_INSTI", "582", "CDMUN_INSTI", "3550308", "ESTAD_INSTI", "SP",
                "LOGRA_INSTI", "RUA DAS FLORES", "NUMER_INSTI", "100", "BAIRR_INSTI", "CENTRO", "CEP_INSTI", "01001000",
                "FONE_INSTI", "1133334444", "CHFRH_INSTI", "1", "TIPOS_GESTO", "3");
            grava(new UnidGestor(), "CODIG_UNGES", 1, "DESCR_UNGES", "PREFEITURA", "CNPJ_UNGES", Cnpj, "CODIG_INSTI", 1, "TIPOS_UNGES", "03");
            grava(new UnidOrcam(), "CODIG_SECRE", 1, "DESCR_SECRE", "SECRETARIA DE ADMINISTRACAO", "GESTO_SECRE", 1, "SITUA_SECRE", "1");
            grava(new Setor(), "CODIG_SETOR", 2, "DESCR_SETOR", "EFETIVO", "CODIG_RPMST", 2, "CATEG_SEFIP", 1);
            grava(new Secao(), "CODIG_SECAO", 1, "DESCR_SECAO", "ADMINISTRACAO", "SITUA_SECAO", "1");
            grava(new Cargo(), "CODIG_CARGO", 1, "DESCR_CARGO", "AGENTE ADMINISTRATIVO", "CBO_CARGO", 411005, "VALOR_CARGO", 2000.0,
                "CODIG_RPMCG", 16, "CODIG_RPMST", 999, "ATIVO_CARGO", "1");
            string[,] pessoas = { { "1", "MARIA DA SILVA", "52998224725", "10/05/1980", "2", "12345678901" },
                                  { "2", "JOSE DE SOUZA", "11144477735", "20/08/1975", "1", "10987654321" } };
            for (int i = 0; i < 2; i++)
            {
                grava(new Servidor(), "CODIG_SERVI", int.Parse(pessoas[i, 0]), "NOMES_SERVI", pessoas[i, 1], "CPF_SERVI", pessoas[i, 2],
                    "DTNAS_SERVI", pessoas[i, 3], "SEXO_SERVI", pessoas[i, 4], "PASEP_SERVI", pessoas[i, 5], "RACOR_SERVI", "2",
                    "CIVIL_SERVI", "1", "GRINS_SERVI", "9", "NACIO_SERVI", "10", "MAE_SERVI", "ANA " + pessoas[i, 1],
                    "LOGRA_SERVI", "RUA A", "NRRES_SERVI", "10", "BAIRR_SERVI", "CENTRO", "CIDAD_SERVI", "SAO PAULO", "ESTAD_SERVI", "SP",
                    "CEP_SERVI", "01001000", "MUNIC_ENDER", "3550308", "CIDAD_NASCI", "SAO PAULO", "ESTAD_NASCI", "SP", "MUNIC_NATUR", "3550308",
                    "BANCO_SERVI", "1", "AGENC_SERVI", "1234", "CONTA_SERVI", "5678" + i, "NUMER_CTPS", "123" + i, "SERIE_CTPS", "1");
                grava(new ServiVincul(), "CODIG_VINCU", pessoas[i, 0], "CODIG_SERVI", int.Parse(pessoas[i, 0]), "CODIG_EMPRE", 1,
                    "CODIG_SETOR", 2, "SECAO_SERVI", 1, "CODIG_CARGO", 1, "FUNCA_SERVI", 1, "SITUA_SERVI", "1",
                    "DTADM_SERVI", "01/02/2010", "POSSE_SERVI", "01/02/2010", "QTHOR_MES", 200.0, "TPPRE_VINCU", "1", "VINCU_PRINC", "1");
            }
            Empresa.CnpjPrinc = "";
            frmPrincipal.carrDadInsti("");
        }

        private static void grava(SYRELINClassBD obj, params object[] cpos)
        {
            obj.fieldByName((string)cpos[0]).Value = cpos[1];
            bool existe = obj.setVlrObjChave();
            for (int i = 0; i < cpos.Length; i += 2)
                obj.fieldByName((string)cpos[i]).Value = cpos[i + 1];
            if (existe) obj.alterar(); else obj.inserir();
        }
    }
}
