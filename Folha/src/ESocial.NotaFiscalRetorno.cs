/*
 * Builds the XML lines for a service-invoice request and handles parts of the eSocial send cycle,
 * as part of the partial ESocial class. getNFPmp finds the invoice taker by encrypted CNPJ,
 * decrypts the record and normalises its contact data. It then adds tags one at a time with
 * addTagDirect, naming each tag's parent, and finally renames its temporary tag names. tratRetorn
 * saves a send response beside the sent file, getXMLEnvRetor builds the lot-status query for a
 * protocol, and foiEnviado checks whether a receipt locks a record.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Folha.forms;
using comum;

namespace Folha
{
    public partial class ESocial : SYRELINClassBD
    {

        /// <summary>
        /// Shows an error and returns null when no taker record is found or no IBGE municipality
        /// code is found for it. Otherwise it returns a one-column table (LINHAO) of XML lines in
        /// emission order. regPlanNFs must carry CNPJ_RESPO, CHAVE_RPS, EMISSAO, VALOR_NF,
        /// DEDUCAO_NF, SERVICO_NF, CNAE_NF, HISTORICO_NF and DESCR_PESSO.
        /// </summary>
        public DataTable getNFPmp(DataRow regPlanNFs)
        {
            // The CNPJ is reduced with Funcao.soNumero and then encrypted before the comparison,
            // so it matches the form held in CF_PESSOA. The join on rps keeps only people who
            // appear as taker on some RPS.
            DataSet ds = utils.getDSWEB("select P.CNPJ_PESSO, P.DESCR_PESSO, P.FANTA_PESSO, P.LOGRA_PESSO, P.NRRES_PESSO, P.BAIRR_PESSO, " +
                "P.EMAIL_PESSO, P.TELEF_PESSO, MU.DESCR_MUNIC, MU.ESTAD_MUNIC, MU.CEP_MUNIC from CF_PESSOA P " +
                "join cf_municipio MU on P.CHAVE_MUNIC = MU.CHAVE_MUNIC join rps R on P.CNPJ_PESSO = R.CNPJ_TOMAD where P.CNPJ_PESSO = '" +
                Funcao.getEncript(Funcao.soNumero(regPlanNFs["CNPJ_RESPO"].ToString())) + "'", "Buscando os cadastros");

            DataRow rTomad = null;
            if (ds != null)
            {
                utils.inicParada("Aguarde, decriptografando dados...");
                // Only the first row is used, because the join on rps can return one row per
                // matching RPS. The row is taken before the decryption call replaces ds.
                rTomad = ds.Tables[0].Rows[0];
                ds = utils.getDsDecr(ds, false);
                ds.Tables[0].Columns.Add("CODIG_IBGE");
                // The municipality name and state are trimmed and upper-cased before the IBGE
                // lookup. An empty result stops the whole build at the check below.
                rTomad["CODIG_IBGE"] = getCodIBGEMunic(rTomad["DESCR_MUNIC"].ToString().Trim().ToUpper(), rTomad["ESTAD_MUNIC"].ToString().Trim().ToUpper());
                utils.finalParada();
                // finalParada has already run at this point, so returning here leaves no wait
                // notice open.
                if (rTomad["CODIG_IBGE"].ToString().Equals(""))
                {
                    Funcao.msgErroSimpl("Erro ao buscar o coldigo IBGE de: " + rTomad["DESCR_PESSO"].ToString());
                    return null;
                }

                // An empty email gets one of two fixed placeholders, chosen by whether the name
                // starts with "P". A list separated by ";" keeps only its first entry, so
                // "first;second" becomes "first".
                if (rTomad["EMAIL_PESSO"].ToString().Equals(""))
                {
                    if (rTomad["DESCR_PESSO"].ToString().StartsWith("P")) rTomad["EMAIL_PESSO"] = "pm@gmail.com";
                    else rTomad["EMAIL_PESSO"] = "cm@gmail.com";
                }
                else if (rTomad["EMAIL_PESSO"].ToString().Contains(";")) rTomad["EMAIL_PESSO"] = rTomad["EMAIL_PESSO"].ToString().Remove(rTomad["EMAIL_PESSO"].ToString().IndexOf(";"));

                // An empty phone becomes eleven 9s. Otherwise the digits are left-padded with
                // zeros to 11, so a 10-digit "1234567890" becomes "01234567890"; longer values are
                // not cut.
                if (rTomad["TELEF_PESSO"].ToString().Equals("")) rTomad["TELEF_PESSO"] = "99999999999";
                else rTomad["TELEF_PESSO"] = Funcao.soNumero(rTomad["TELEF_PESSO"].ToString()).PadLeft(11, '0');
            }
            else
            {
                // No wait notice was started on this branch, so there is none to close.
                Funcao.msgErroSimpl("Erro ao buscar o cadastro para a NFe!");
                return null;
            }

            utils.inicParada("Aguarde, montando o XML...");
            // Each addTagDirect call adds lines under the named parent tag; the numeric comments
            // give each tag's depth. The Id is "NF" plus CHAVE_RPS padded to seven digits, so 42
            // gives "NF0000042". Money values are formatted with "n", thousand dots are dropped,
            // and the comma becomes a dot; under a culture that writes 1234.5 as "1.234,50", this
            // yields "1234.50". Both DataEmissao and Competencia come from EMISSAO as yyyy-MM-dd.
            DataTable dtXML = new DataTable();
            dtXML.Columns.Add("LINHAO");
            //1
            addTagDirect(ref dtXML, "GerarNfseEnvio", "xmlns=\"http://www.abrasf.org.br/nfse.xsd\"", "", "");
            // Maps temporary tag names (DE) to the names that must appear in the output (PARA).
            // The mapping is applied to every line once the tree is complete.
            DataTable dtTrocaTag = new DataTable();
            dtTrocaTag.Columns.Add("DE");
            dtTrocaTag.Columns.Add("PARA");
            string aux = "";
            //2
            addTagDirect(ref dtXML, "Rps", "", "GerarNfseEnvio", "");
            //3
            addTagDirect(ref dtXML, "InfDeclaracaoPrestacaoServico", "Id = \"NF" + regPlanNFs["CHAVE_RPS"].ToString().PadLeft(7, '0') + "\"", "Rps", "");

            //4
            addTagDirect(ref dtXML, "Rps2", "", "InfDeclaracaoPrestacaoServico", "");
            // Rps2 stands in for the inner Rps, so it stays distinct from the outer Rps already
            // used as a parent name. It is turned back into Rps by the final renaming.
            dtTrocaTag.Rows.Add(new object[] { "Rps2", "Rps" });
            //5
            addTagDirect(ref dtXML, "IdentificacaoRps", "", "Rps2", "");
            //6
            addTagDirect(ref dtXML, "Numero", "", "IdentificacaoRps", regPlanNFs["CHAVE_RPS"].ToString());
            //6
            addTagDirect(ref dtXML, "Serie", "", "IdentificacaoRps", "A");
            //6
            addTagDirect(ref dtXML, "Tipo", "", "IdentificacaoRps", "1");
            //5
            addTagDirect(ref dtXML, "DataEmissao", "", "Rps2", Funcoes.StrToDate(regPlanNFs["EMISSAO"].ToString()).ToString("yyyy-MM-dd"));
            //5
            addTagDirect(ref dtXML, "Status", "", "Rps2", "1");
            //3
            addTagDirect(ref dtXML, "Competencia", "", "InfDeclaracaoPrestacaoServico", Funcoes.StrToDate(regPlanNFs["EMISSAO"].ToString()).ToString("yyyy-MM-dd"));
            //3
            addTagDirect(ref dtXML, "Servico", "", "InfDeclaracaoPrestacaoServico", "");
            //4
            addTagDirect(ref dtXML, "Valores", "", "Servico", "");
            //5
            addTagDirect(ref dtXML, "ValorServicos", "", "Valores", Funcoes.StrToCurr(regPlanNFs["VALOR_NF"].ToString()).ToString("n").Replace(".", "").Replace(",", "."));
            //5
            addTagDirect(ref dtXML, "ValorDeducoes", "", "Valores", Funcoes.StrToCurr(regPlanNFs["DEDUCAO_NF"].ToString()).ToString("n").Replace(".", "").Replace(",", "."));
            //5
            addTagDirect(ref dtXML, "ValorPis", "", "Valores", "");
            //5
            addTagDirect(ref dtXML, "ValorCofins", "", "Valores", "");
            //5
            addTagDirect(ref dtXML, "ValorInss", "", "Valores", "");
            //5
            addTagDirect(ref dtXML, "ValorIr", "", "Valores", "");
            //5
            addTagDirect(ref dtXML, "ValorCsll", "", "Valores", "");
            //5
            addTagDirect(ref dtXML, "OutrasRetencoes", "", "Valores", "");
            //5
            addTagDirect(ref dtXML, "ValTotTributos", "", "Valores", "");
            //5
            addTagDirect(ref dtXML, "ValorIss", "", "Valores", "");
            //5
            addTagDirect(ref dtXML, "Aliquota", "", "Valores", "");
            //5
            addTagDirect(ref dtXML, "DescontoIncondicionado", "", "Valores", "");
            //5
            addTagDirect(ref dtXML, "DescontoCondicionado", "", "Valores", "");
            //4
            addTagDirect(ref dtXML, "IssRetido", "", "Servico", "1");
            //4
            addTagDirect(ref dtXML, "ItemListaServico", "", "Servico", regPlanNFs["SERVICO_NF"].ToString());
            //4
            addTagDirect(ref dtXML, "CodigoCnae", "", "Servico", Funcao.soNumero(regPlanNFs["CNAE_NF"].ToString()));
            //4
            addTagDirect(ref dtXML, "CodigoTributacaoMunicipio", "", "Servico", "");
            //4
            addTagDirect(ref dtXML, "Discriminacao", "", "Servico", regPlanNFs["HISTORICO_NF"].ToString());
            //4
            addTagDirect(ref dtXML, "CodigoMunicipio", "", "Servico", rTomad["CODIG_IBGE"].ToString());
            //4
            addTagDirect(ref dtXML, "ExigibilidadeISS", "", "Servico", "1");
            //3
            addTagDirect(ref dtXML, "Prestador", "", "InfDeclaracaoPrestacaoServico", "");
            //4
            addTagDirect(ref dtXML, "CpfCnpj2", "", "Prestador", "");
            //5
            addTagDirect(ref dtXML, "Cnpj2", "", "CpfCnpj2", "07595701000160");

            // The provider's CpfCnpj and Cnpj are written under the suffix 2 and the taker's under
            // suffix 3. This keeps the two blocks apart while the tree is built, and both map back
            // to the same real names.
            dtTrocaTag.Rows.Add(new object[] { "CpfCnpj2", "CpfCnpj" });
            dtTrocaTag.Rows.Add(new object[] { "Cnpj2", "Cnpj" });

            //4
            addTagDirect(ref dtXML, "InscricaoMunicipal", "", "Prestador", "5426");

            //3
            addTagDirect(ref dtXML, "Tomador", "", "InfDeclaracaoPrestacaoServico", "");
            //4
            addTagDirect(ref dtXML, "IdentificacaoTomador", "", "Tomador", "");
            //5
            addTagDirect(ref dtXML, "CpfCnpj3", "", "IdentificacaoTomador", "");
            //6
            addTagDirect(ref dtXML, "Cnpj3", "", "CpfCnpj3", Funcao.soNumero(regPlanNFs["CNPJ_RESPO"].ToString()));

            // Same renaming for the taker's identification block.
            dtTrocaTag.Rows.Add(new object[] { "CpfCnpj3", "CpfCnpj" });
            dtTrocaTag.Rows.Add(new object[] { "Cnpj3", "Cnpj" });

            //5
            addTagDirect(ref dtXML, "InscricaoMunicipal", "", "IdentificacaoTomador", "");
            //4
            addTagDirect(ref dtXML, "RazaoSocial", "", "Tomador", regPlanNFs["DESCR_PESSO"].ToString());
            //4
            addTagDirect(ref dtXML, "Endereco", "", "Tomador", "");
            //5
            addTagDirect(ref dtXML, "Endereco", "", "Endereco", rTomad["LOGRA_PESSO"].ToString());
            // The street number is written as "S/N" unless Funcoes.StrToInt gives a value above
            // zero, so a zero also becomes "S/N".
            aux = "S/N";
            if (Funcoes.StrToInt(rTomad["NRRES_PESSO"].ToString()) > 0) aux = rTomad["NRRES_PESSO"].ToString();
            //5
            addTagDirect(ref dtXML, "Numero", "", "Endereco", aux);
            //5
            addTagDirect(ref dtXML, "Complemento", "", "Endereco", "");
            //5
            addTagDirect(ref dtXML, "Bairro", "", "Endereco", rTomad["BAIRR_PESSO"].ToString());
            //5
            addTagDirect(ref dtXML, "CodigoMunicipio", "", "Endereco", rTomad["CODIG_IBGE"].ToString());
            //5
            addTagDirect(ref dtXML, "Uf", "", "Endereco", rTomad["ESTAD_MUNIC"].ToString());
            //5
            addTagDirect(ref dtXML, "CodigoPais", "", "Endereco", "");
            //5
            addTagDirect(ref dtXML, "Cep", "", "Endereco", rTomad["CEP_MUNIC"].ToString());
            //4
            addTagDirect(ref dtXML, "Contato", "", "Tomador", "");
            //5
            addTagDirect(ref dtXML, "Telefone", "", "Contato", rTomad["TELEF_PESSO"].ToString());
            //5
            addTagDirect(ref dtXML, "Email", "", "Contato", rTomad["EMAIL_PESSO"].ToString());

            //3
            addTagDirect(ref dtXML, "RegimeEspecialTributacao", "", "InfDeclaracaoPrestacaoServico", "1");
            //3
            addTagDirect(ref dtXML, "OptanteSimplesNacional", "", "InfDeclaracaoPrestacaoServico", "1");
            //3
            addTagDirect(ref dtXML, "IncentivoFiscal", "", "InfDeclaracaoPrestacaoServico", "2");

            // The outer loop runs over the mappings and the inner loop over every line, replacing
            // both the opening and closing forms. Only exact "<Name>" and "</Name>" are matched,
            // which works because none of the temporary tags carries attributes.
            foreach (DataRow r2 in dtTrocaTag.Rows)
            {
                foreach (DataRow r in dtXML.Rows)
                {
                    r["LINHAO"] = r["LINHAO"].ToString().Replace("<" + r2["DE"].ToString() + ">", "<" + r2["PARA"].ToString() + ">");
                    r["LINHAO"] = r["LINHAO"].ToString().Replace("</" + r2["DE"].ToString() + ">", "</" + r2["PARA"].ToString() + ">");
                }
            }

            dtTrocaTag.Dispose();
            ds.Dispose();

            utils.finalParada();
            return dtXML;
        }

        /// <summary>
        /// Writes the response, indented by utils.getXMLIdent, to RetornoEnvio.xml in the folder of
        /// the sent file.
        /// </summary>
        public static void tratRetorn(string xmlRet, string arquivEnviado, int chavEsocial)
        {
            string cdResposta = Funcoes.getVlrTag("cdResposta", xmlRet);
            string descrResposta = Funcoes.getVlrTag("descResposta", xmlRet);
            string protEnv = Funcoes.getVlrTag("protocoloEnvio", xmlRet);

            // With append set to false, any earlier RetornoEnvio.xml in that folder is
            // overwritten. The text is written in the system's default encoding.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(Funcao.getDirArq(arquivEnviado) + "\\RetornoEnvio.xml", false, System.Text.Encoding.Default);
            sw.Write(utils.getXMLIdent(xmlRet, ""));
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Builds the query that asks eSocial for the processing result of a lot, identified by the
        /// protocol number returned on sending. addCabec runs first, so its lines come before the
        /// root tag.
        /// </summary>
        public static string getXMLEnvRetor(string nrProtoc)
        {
            string ret;
            DataTable dtXML = new DataTable();
            addCabec(ref dtXML);
            addTagDirect(ref dtXML, "eSocial", "xmlns=\"http://www.esocial.gov.br/schema/lote/eventos/envio/consulta/retornoProcessamento/v1_0_0\"", "", "");
            addTagDirect(ref dtXML, "consultaLoteEventos", "", "eSocial", "");
            addTagDirect(ref dtXML, "protocoloEnvio", "", "consultaLoteEventos", nrProtoc);
            // tblToStr turns the table into the returned string while showing the given wait
            // message. The table can then be disposed, since only the string leaves the method.
            ret = tblToStr(dtXML, "Aguarde, finalizando o arquivo!!!");
            dtXML.Dispose();
            return ret;
        }

        /// <summary>
        /// Returns the result of frmESocial.recibPodeRetif unchanged. A true result is treated as
        /// already sent, and when comMsg is set the user is told the record can no longer be
        /// changed or deleted.
        /// </summary>
        public static bool foiEnviado(string nrRecib, bool comMsg)
        {
            bool ret;
            ret = frmESocial.recibPodeRetif(nrRecib);
            if (ret && comMsg) Funcao.msgErroSimpl("Esse registro já foi enviado ao eSocial e não pode sofrer alteração ou exclusão!");
            return ret;
        }
    }
}
