/*
 * Builds eSocial event content as rows of a DataTable and maps internal codes to the codes eSocial
 * expects. getS1299 assembles the period-closing event from a FechaMesESocial record, then writes
 * this.chave and a derived receipt value back to that record and saves it. The other methods
 * translate service-link, leave and dismissal codes, test whether a date falls on or after the
 * obligation start date, and append an address block to a table being built. Each tag is added
 * with the name of its parent tag, and the code adds parents before their children.
 */
using Componentes.SYRELIN.Bases;
using comum;
using Folha.classes;
using System;
using System.Data;

namespace Folha
{
    public partial class ESocial : SYRELINClassBD
    {
		public DataTable getS1299(ref string idEvto, string DataSeq, FechaMesESocial fechMes, bool tem1210)
		{
			// With FInsti unset nothing is built and null is returned, so callers must handle a
			// null table.
			if (FInsti == null)
				return null;
			DataTable vlrAntConv = new DataTable();
			// idEvto is a ref parameter, so the caller receives the id produced by getID and also
			// used as the root event tag's attribute.
			idEvto = getID(DataSeq);
			addCabec(ref vlrAntConv);
			addTagDirect(ref vlrAntConv, "eSocial", "xmlns=\"http://www.esocial.gov.br/schema/evt/evtFechaEvPer/" + getVersEsoc() + "\"", "", "");
			addTagDirect(ref vlrAntConv, "evtFechaEvPer", idEvto, "eSocial", "");

			// MES_FECHA goes through getCptByCptInt, then is prefixed with "01/" and parsed as a
			// date only to reformat it as yyyy-MM.
			string perApur = getCptByCptInt(Funcoes.StrToInt(fechMes.fieldByName("MES_FECHA", false).Value.ToString()));
			string perApurAux = Funcoes.StrToDate("01/" + perApur).ToString("yyyy-MM");
			// For TIPO_FECHA "2" the period is only the first four characters of MES_FECHA; a
			// shorter value would make Substring throw.
			if (fechMes.fieldByName("TIPO_FECHA", false).Value.ToString().Equals("2"))
				perApurAux = fechMes.fieldByName("MES_FECHA", false).Value.ToString().Substring(0,4);
			
			// Names and values are paired by position, so both arrays must keep the same order;
			// indGuia is sent empty.
			addIdeEventoPers(ref vlrAntConv, "evtFechaEvPer", new string[] {
						"indApuracao",
						"perApur",
						"indGuia",
						"tpAmb",
						"procEmi",
						"verProc" }, new string[] {
						fechMes.fieldByName("TIPO_FECHA", false).Value.ToString(),
						perApurAux,
						"",
						"1",
						"1",
						infoBD.getVersao()});
			addIdeEmpregador(ref vlrAntConv, "evtFechaEvPer");
			addTagDirect(ref vlrAntConv, "infoFech", "", "evtFechaEvPer", "");
			// evtRemun is always flagged S, evtPgtos follows tem1210, and the last three flags are
			// always N.
			addTagDirect(ref vlrAntConv, "evtRemun", "", "infoFech", "S");
			if (tem1210)
				addTagDirect(ref vlrAntConv, "evtPgtos", "", "infoFech", "S");
			else
				addTagDirect(ref vlrAntConv, "evtPgtos", "", "infoFech", "N");
			addTagDirect(ref vlrAntConv, "evtComProd", "", "infoFech", "N");
			addTagDirect(ref vlrAntConv, "evtContratAvNP", "", "infoFech", "N");
			addTagDirect(ref vlrAntConv, "evtInfoComplPer", "", "infoFech", "N");
			
            // Write-back runs only after the table is complete; the record gets this.chave and its
            // getTxtProcessand result and is saved through alterBD before returning.
            fechMes.fieldByName("CODIG_ESOCI", false).Value = this.chave.Value.ToString();
			fechMes.fieldByName("RECIB_ESOCI", false).Value = getTxtProcessand(this.chave.Value.ToString());
            fechMes.ExecBco.alterBD(fechMes.montSQLAlterObj(fechMes));
            return vlrAntConv;
        }

		
		/// <summary>
		/// Precedence: CarVinc "19" gives 771, otherwise TipoSessEsoial 1, 2 or 3 gives 410, 401 or
		/// 304. Only when no code is set yet does CODIG_RPMST decide, defaulting to 306, which is
		/// also the result when reg is null. tipoProvimento starts as "99" and changes only in the
		/// CODIG_RPMST branch: "2" gives 301 and "1", "4" gives 302 and "2", while "3" keeps 306
		/// but sets "7".
		/// </summary>
		private string getCodCatTB01(DataRow reg, ref string tipoProvimento, ServiVincul sv)
		{
			string cod = "";
			tipoProvimento = "99";
			if (sv.CarVinc.Value.ToString().Equals("19"))
                cod = "771";
			else
				if (sv.SvExtra != null)
				if (sv.SvExtra.TipoSessEsoial.Value.ToString().Equals("1"))
					cod = "410";
				else
					if (sv.SvExtra.TipoSessEsoial.Value.ToString().Equals("2"))
					cod = "401";
				else
						if (sv.SvExtra.TipoSessEsoial.Value.ToString().Equals("3"))
					cod = "304";
			if (cod.Equals(""))
			{
                cod = "306";
                if (reg != null)
                {
                    if (reg["CODIG_RPMST"].ToString().Equals("1") || reg["CODIG_RPMST"].ToString().Equals("7"))
                        cod = "303";
                    else
                    {
                        if (reg["CODIG_RPMST"].ToString().Equals("2"))
                        {
                            cod = "301";
                            tipoProvimento = "1";
                        }
                        if (reg["CODIG_RPMST"].ToString().Equals("3"))
                            tipoProvimento = "7";
                        if (reg["CODIG_RPMST"].ToString().Equals("4"))
                        {
                            cod = "302";
                            tipoProvimento = "2";
                        }
                        if (reg["CODIG_RPMST"].ToString().Equals("8"))
                            cod = "101";
                        if (reg["CODIG_RPMST"].ToString().Equals("9"))
                            cod = "901";
                    }
                }
            }
			return cod;
		}

        /// <summary>
        /// The TipoAfastam record's TBL18_TIPAF value wins when the lookup succeeds and the value
        /// is non-empty. Otherwise the fixed switch applies, e.g. 40 gives "03", and codes not
        /// listed return an empty string.
        /// </summary>
        public static string getCodAfastEsoc(int codAfRPM)
		{
			string res = "";
			TipoAfastam reAfast = new TipoAfastam();
			reAfast.fieldByName("CODIG_TIPAF", false).Value = codAfRPM.ToString();
            if (reAfast.setVlrObjChave())
                if (!reAfast.fieldByName("TBL18_TIPAF", false).Value.ToString().Equals(""))
                    res = reAfast.fieldByName("TBL18_TIPAF", false).Value.ToString();
            reAfast = null;

            if (res.Equals(""))
            {
                switch (codAfRPM)
                {
                    case 1:
                        res = "05"; break;
                    case 10:
                        res = "01"; break;
                    case 20:
                        res = "01"; break;
                    case 30:
                        res = "01"; break;
                    case 40:
                        res = "03"; break;
                    case 50:
                        res = "17"; break;
                    case 52:
                        res = "20"; break;
                    case 60:
                        res = "29"; break;
                    case 79:
                        res = "36"; break;
                    case 82:
                        res = "10"; break;
                    case 85:
                        res = "07"; break;
                    case 86:
                        res = "13"; break;
                    case 87:
                        res = "24"; break;
                    case 89:
                        res = "22"; break;
                    case 90:
                        res = "11"; break;
                    case 92:
                        res = "06"; break;
                }
            }
			return res;
		}

		/// <summary>
		/// Several source codes share a result (20 and 21 give 07, 95 and 96 give 40); codes not
		/// listed return an empty string.
		/// </summary>
		public static string getCodDeslig(int codDeslRPM)
		{
			string res = "";
			switch (codDeslRPM)
			{
				case 10:
					res = "01"; break;
				case 11:
					res = "02"; break;
				case 12:
					res = "06"; break;
				case 20:
					res = "07"; break;
				case 21:
					res = "07"; break;
				case 22:
					res = "25"; break;
				case 40:
					res = "30"; break;
				case 60:
					res = "10"; break;
				case 75:
					res = "18"; break;
				case 79:
					res = "19"; break;
				case 80:
					res = "20"; break;
				case 90:
					res = "33"; break;
				case 95:
					res = "40"; break;
				case 96:
					res = "40"; break;
				case 97:
					res = "23"; break;
				case 98:
					res = "01"; break;
			}
			return res;
		}

		/// <summary>
		/// Returns a dd/MM/yyyy string that ehAposObrigat parses; one principal CNPJ gets a
		/// different start date than every other company.
		/// </summary>
		public static string getDatObrgSocial()
		{
			if (Empresa.CnpjPrinc.Equals("11222333000181"))
				return "01/10/2022";
			return "22/11/2021";
		}

		private bool ehAposObrigat(DateTime dataLcto)
		{
			// The comparison is inclusive, so an entry dated exactly on the start date counts as
			// after it.
			return (dataLcto >= Funcoes.StrToDate(getDatObrgSocial()));
		}

		private void tagEnder2200(ref DataTable tblAux, DataRow reg, string tagAux)
		{
			// The street type is AV when LOGRA_SERVI starts with "A" and R otherwise; a number
			// that StrToIntDef turns into 0 or less is sent as S/N.
			string tpLograd = "R";
			if (reg["LOGRA_SERVI"].ToString().StartsWith("A"))
				tpLograd = "AV";
			string nrLograd = reg["NRRES_SERVI"].ToString();
			if (Funcoes.StrToIntDef(nrLograd, 0) <= 0) nrLograd = "S/N";

			addTagDirect(ref tblAux, "endereco", "", tagAux, "");
			addTagDirect(ref tblAux, "brasil", "", "endereco", "");
			addTagDirect(ref tblAux, "tpLograd", "", "brasil", tpLograd);
			addTagDirect(ref tblAux, "dscLograd", "", "brasil", reg["LOGRA_SERVI"].ToString().Trim());
			addTagDirect(ref tblAux, "nrLograd", "", "brasil", nrLograd);
			// complemento is always "CASA", and the CEP left by soNumero is right-padded with
			// zeros to eight characters, so five characters gain three zeros.
			addTagDirect(ref tblAux, "complemento", "", "brasil", "CASA");
			addTagDirect(ref tblAux, "bairro", "", "brasil", reg["BAIRR_SERVI"].ToString().Trim());
			addTagDirect(ref tblAux, "cep", "", "brasil", Funcao.soNumero(reg["CEP_SERVI"].ToString()).PadRight(8, '0'));
			addTagDirect(ref tblAux, "codMunic", "", "brasil", reg["MUNIC_ENDER"].ToString());
			addTagDirect(ref tblAux, "uf", "", "brasil", reg["ESTAD_SERVI"].ToString());
		}
	}
}
