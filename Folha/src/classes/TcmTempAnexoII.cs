/*
 * Builds a PDF report with Root.Reports that lists temporary contracts from a DataTable, with a
 * declaration header and a signed closing block. The constructor sums REMUN_TOTAL into FTotDesp
 * before layout, because both the header wording and the closing text depend on it. geraAnexoII
 * lays out a nine-column table. Whenever the table layout needs a new container, Tlm_NewContainer
 * creates a page. On the first page it also writes the titles and the declaration paragraph, sets
 * FNomOrdResp and FRespDifer, and shrinks the container to leave room for them. After the table,
 * geraAnexoII asks for the signing date, adds the closing text and signer name, and numbers the
 * pages.
 */
using System;
using Componentes.SYRELIN.Bases;
using System.Data;
using Root.Reports;
using System.Drawing;
using System.Windows.Forms;

namespace Folha.classes
{
    public class TcmTempAnexoII : Report
    {
        private FontDef fontDef_Helvetica = null;
        //
        private double rPosLeft = 5.0, rPosRight = 195, rPosTop = 24, rPosBottom = 278;
        //Columns:
        private int FCodUG = 0;
        private string FUltCpt = "", FNomOrdResp = "", FTitRemun = "";                        
        /// <summary>
        /// FTamanDimPag1 is the space, in mm, reserved on page 1 for the declaration; it is reset
        /// to 0 once a container on a later page is created.
        /// </summary>
        private double FTotDesp = 0, FTamanDimPag1 = 60;
        /// <summary>
        /// Set by Tlm_NewContainer when the unit's manager registration differs from the
        /// institution's; geraAnexoII reports it after the table.
        /// </summary>
        private bool FRespDifer = false;
       

        public TcmTempAnexoII(DataTable tblComDados, int codUG, string ultCompet, string titRemun)
        {
            FTitRemun = titRemun;
            FCodUG = codUG;
            FUltCpt = ultCompet;
            FTotDesp = 0;
            // Every row must have REMUN_TOTAL; the values are summed and then rounded to 2
            // decimals.
            foreach (DataRow r in tblComDados.Rows) FTotDesp += comum.Funcoes.StrToCurr(r["REMUN_TOTAL"].ToString());
            FTotDesp = Math.Round(FTotDesp, 2);
            geraAnexoII(tblComDados);
        }
        private void geraAnexoII(DataTable tblComDados)
        {
            // Paired with utils.finalParada after the table; utils.cancParada is called once per
            // row in between.
            utils.inicParada("Aguarde, montando o PDF...");
            
            string dataAss = "", txtObs;
            int x = 0;
            
            fontDef_Helvetica = new FontDef(this, FontDef.StandardFont.Helvetica);
            FontProp FontDetail = new FontPropMM(fontDef_Helvetica, 1.2);
            FontProp FontHeader = new FontPropMM(fontDef_Helvetica, 1.2);
            FontHeader.bBold = true;

            TableLayoutManager tlmDetail;
            // Table rows go into containers that Tlm_NewContainer places on pages; each container
            // starts 254 mm tall.
            using (tlmDetail = new TableLayoutManager(FontHeader))
            {
                tlmDetail.rContainerHeightMM = rPosBottom - rPosTop;
				tlmDetail.tlmCellDef_Header.rAlignV = 0.5;                
                tlmDetail.tlmCellDef_Default.penProp_LineBottom = new PenProp(this, 0.05, Color.LightGray);
                tlmDetail.tlmHeightMode = TlmHeightMode.Variable;
                // Without this handler, the table's containers would not be added to any page.
                tlmDetail.eNewContainer += new TlmBase.NewContainerEventHandler(Tlm_NewContainer);
                TlmColumn col;
                // Nine columns at indices 0 to 8, matching the Add calls below; widths sum to 200
                // mm.
                col = new TlmColumnMM(tlmDetail, "Nº ORDEM", 10);
				col.tlmCellDef_Header.rAlignH = 0.5; col.tlmCellDef_Default.rAlignH = 0.5;
				col = new TlmColumnMM(tlmDetail, "NOME DO SERVIDOR", 43);
				col.tlmCellDef_Default.tlmTextMode = TlmTextMode.OneLineCutted;
				col = new TlmColumnMM(tlmDetail, "CPF/MF", 16);
				col.tlmCellDef_Header.rAlignH = 0.5; col.tlmCellDef_Default.rAlignH = 0.5;
				col = new TlmColumnMM(tlmDetail, "FUNÇÃO E LOTAÇÃO", 43);
                col.tlmCellDef_Default.tlmTextMode = TlmTextMode.OneLineCutted;
				col.tlmCellDef_Header.rAlignH = 0.5;
                col = new TlmColumnMM(tlmDetail, "VIGÊNCIA CONTRATUAL", 16);
				col.tlmCellDef_Header.rAlignH = 0.5; col.tlmCellDef_Default.rAlignH = 0.5;
				col = new TlmColumnMM(tlmDetail, "Nº DE CONTRATO", 18);
				col.tlmCellDef_Header.rAlignH = 0.5; col.tlmCellDef_Default.rAlignH = 0.5;

                col = new TlmColumnMM(tlmDetail, FTitRemun, 18);
				col.tlmCellDef_Header.rAlignH = 0.5; col.tlmCellDef_Default.rAlignH = 1;
                col = new TlmColumnMM(tlmDetail, "CARGO E REMUNERAÇÃO DO PARADIGMA", 18);
				col.tlmCellDef_Header.rAlignH = 0.5; col.tlmCellDef_Default.rAlignH = 1;
                col = new TlmColumnMM(tlmDetail, "DESPESAS COM ENCARGOS PREVIDENCIARIOS - DO CONTRATANTE E DO CONTRATADO", 18);
				col.tlmCellDef_Header.rAlignH = 0.5; col.tlmCellDef_Default.rAlignH = 1;
                // Zero-padding width for the order number: under 100 rows gives 2 digits, under
                // 1000 gives 3, otherwise 4; with 250 rows, "7" becomes "007".
                x = 4;
                if (tblComDados.Rows.Count < 100) x = 2;
                else if (tblComDados.Rows.Count < 1000) x = 3;

                foreach (DataRow r in tblComDados.Rows)
                {
                    utils.cancParada(tblComDados.Rows.Count, false);
                    // An empty end date is derived from the admission date, which is advanced one
                    // year less a day until it is not before the first day of FUltCpt; e.g.
                    // 15/03/2020 with "08/2022" goes to 14/03/2021, 13/03/2022, then 12/03/2023.
                    // The result is written back into the caller's DataTable.
                    if (r["FINAL_CONTR"].ToString().Equals(""))
                    {                        
                        r["FINAL_CONTR"] = comum.Funcoes.StrToDate(r["DTADM_SERVI"].ToString()).ToString("dd/MM/yyyy");
                        while (comum.Funcoes.StrToDate(r["FINAL_CONTR"].ToString()) < comum.Funcoes.StrToDate("01/" + FUltCpt))
                        {
                            r["FINAL_CONTR"] = comum.Funcoes.StrToDate(r["FINAL_CONTR"].ToString()).AddYears(1).AddDays(-1).ToString("dd/MM/yyyy");
                        }
                    }
                    tlmDetail.NewRow();
                    tlmDetail.Add(0, new RepString(FontDetail, r["INVISIVEL"].ToString().PadLeft(x, '0')));
                    tlmDetail.Add(1, new RepString(FontDetail, r["NOMES_SERVI"].ToString()));
                    tlmDetail.Add(2, new RepString(FontDetail, Funcao.FmtCNPJ_CPF(r["CPF_SERVI"].ToString())));
                    tlmDetail.Add(3, new RepString(FontDetail, r["DESCR_CARGO"].ToString() + " - " + r["DESCR_SECRE"].ToString()));
                    tlmDetail.Add(4, new RepString(FontDetail, r["FINAL_CONTR"].ToString()));
                    tlmDetail.Add(5, new RepString(FontDetail, r["CODIG_VINCU"].ToString()));
                    tlmDetail.Add(6, new RepString(FontDetail, r["REMUN_TOTAL"].ToString()));
                    tlmDetail.Add(7, new RepString(FontDetail, r["REMUN_PARADIGMA"].ToString()));
                    // Column 8 shows the sum of the two INSS values, formatted with "n" in the
                    // current culture.
                    tlmDetail.Add(8, new RepString(FontDetail, (comum.Funcoes.StrToCurr(r["INSS_CONSIGNADO"].ToString()) + comum.Funcoes.StrToCurr(r["INSS_PATRONAL"].ToString())).ToString("n")));
                }
                // When the table has reached 200 mm, blank rows are added, at most 201, until
                // rCurY_MM falls below 200, so the closing block positioned from rCurY_MM has
                // room.
                if (tlmDetail.rCurY_MM >= 200)
                {
                    for (int y = 0; y <= 200; y++)
                    {
                        tlmDetail.NewRow();
                        tlmDetail.Add(0, new RepString(FontDetail, ""));
                        tlmDetail.Add(1, new RepString(FontDetail, ""));
                        tlmDetail.Add(2, new RepString(FontDetail, ""));
                        tlmDetail.Add(3, new RepString(FontDetail, ""));
                        tlmDetail.Add(4, new RepString(FontDetail, ""));
                        tlmDetail.Add(5, new RepString(FontDetail, ""));
                        tlmDetail.Add(6, new RepString(FontDetail, ""));
                        tlmDetail.Add(7, new RepString(FontDetail, ""));
                        tlmDetail.Add(8, new RepString(FontDetail, ""));
                        if (tlmDetail.rCurY_MM < 200) break;
                    }
                }
                // A placeholder row appears only when there are no rows at all; rows summing to
                // zero get no placeholder.
                if (FTotDesp == 0 && tblComDados.Rows.Count == 0)
                {
                    tlmDetail.NewRow();
                    tlmDetail.Add(0, new RepString(FontDetail, "-"));
                    tlmDetail.Add(1, new RepString(FontDetail, "SEM MOVIMENTO"));
                    tlmDetail.Add(2, new RepString(FontDetail, "-"));
                    tlmDetail.Add(3, new RepString(FontDetail, "SEM MOVIMENTO"));
                    tlmDetail.Add(4, new RepString(FontDetail, "-"));
                    tlmDetail.Add(5, new RepString(FontDetail, "SEM MOVIMENTO"));
                    tlmDetail.Add(6, new RepString(FontDetail, "SEM MOVIMENTO"));
                    tlmDetail.Add(7, new RepString(FontDetail, "SEM MOVIMENTO"));
                    tlmDetail.Add(8, new RepString(FontDetail, "SEM MOVIMENTO"));
                }
            }
            utils.finalParada();
            // FRespDifer is only set during layout by the page-1 handler, so this check must
            // follow the table.
            if (FRespDifer) Funcao.msgInfoSimpl("Atenção!!!\nO responsável pela Instituição vinculada à Unidade Gestora atual, está diferente do informado em Cadastros/Unidades Gestora");
            
            
            dataAss = DateTime.Now.ToString("dd/MM/yyyy");
            dataAss = utils.inputQuery("Informe a data da assinatura do documento:", dataAss, false);
            // An invalid or cancelled date entry falls back to today's date.
            if (!Funcao.valData(dataAss)) dataAss = DateTime.Now.ToString("dd/MM/yyyy");
            
            
            txtObs = "Declaro, ainda, para os devidos fins, que nos termos das normativas vigentes, os referidos contratos temporários foram encaminhados ao TCM-PA, para fins de registro, ou estão sendo encaminhados, nesta oportunidade, juntamente com a documentação e informações obrigatórias, conforme previsto nos termos da Resolução nº 018/2018/TCM-PA.";
            
            using (ListLayoutManager tlmDetailVal1 = new ListLayoutManager(this))
            {
                PenProp penPropNone = new PenPropMM(this, 0), penPropNoneBot = new PenPropMM(this, 0);
                tlmDetailVal1.tlmColumnDef_Default.penProp_BorderH = penPropNone; tlmDetailVal1.tlmCellDef_Default.penProp_Line = penPropNoneBot;
                TlmColumn col1;
                col1 = new TlmColumnMM(tlmDetailVal1, 180);
                col1.tlmCellDef_Default.rAlignH = 0.0; col1.tlmCellDef_Default.rAlignV = 0.0;
                col1.tlmCellDef_Default.penProp_LineLeft = penPropNone;
                col1.tlmCellDef_Default.rIndentV_MM = 2;
                col1.tlmCellDef_Default.tlmTextMode = TlmTextMode.OneLineCutted;
                // The closing block's top is rPosTop + FTamanDimPag1 + the table's current Y + 12
                // on the current (last) page; e.g. on a one-page report with the table at 50 mm:
                // 24 + 60 + 50 + 12 = 146 mm.
                tlmDetailVal1.container_CreateMM(page_Cur, 14.1, rPosTop + FTamanDimPag1 + tlmDetail.rCurY_MM + 12);
                FontDetail = new FontPropMM(fontDef_Helvetica, 2.3);

                // The declaration about submitted contracts is printed only when there is a
                // positive total.
                if (FTotDesp > 0)
                {
                    tlmDetailVal1.NewRow();
                    col1.Add(new RepString(FontDetail, txtObs));
                }
                for (int y = 0; y <= 1; y++)
                {
                    tlmDetailVal1.NewRow();
                    col1.Add(new RepString(FontDetail, ""));
                }
                // Blank rows separate the text from the centred city and date line, and that line
                // from the signer's name.
                col1.tlmCellDef_Default.rAlignH = 0.5; col1.tlmCellDef_Default.rAlignV = 0.5;
                col1.Add(new RepString(FontDetail, comum.Funcoes.getPrimMaiusc(Empresa.Cidade, true, ' ', true) + "/" + comum.Funcoes.getPrimMaiusc(Empresa.Estado, true, ' ', true) + ", " + Funcao.getDatExtens(comum.Funcoes.StrToDate(dataAss)).ToLower() + "."));
                for (int y = 0; y <= 2; y++)
                {
                    tlmDetailVal1.NewRow();
                    col1.Add(new RepString(FontDetail, ""));
                }
                // FNomOrdResp is filled by Tlm_NewContainer on page 1; it stays empty if that
                // branch never ran.
                col1.Add(new RepString(FontDetail, FNomOrdResp));
            }

            FontDetail.rSizeMM = 1.5;
            // Numbering runs after all pages exist, so iPageCount is the final total; "n / total"
            // is right-aligned at x 205 mm, y 5 mm.
            foreach (Page p in enum_Page)
            {
                p.AddRT_MM(rPosRight + 10, 5, new RepString(FontDetail, p.iPageNo + " / " + iPageCount));
            }
        }
        /// <summary>
        /// Creates a page for each new table container and anchors the container so that its bottom
        /// sits at rPosBottom: y = 278 − height. On page 1 the height becomes 254 − 60 = 194, so
        /// the table starts at 84 mm; on later pages it starts at 24 mm.
        /// </summary>
        public void Tlm_NewContainer(object oSender, TlmBase.NewContainerEventArgs ea)
        {
            Page page = new Page(this);
            if (page_Cur.iPageNo == 1)
            {
                FontProp FontDetailCli;
                FontDetailCli = new FontPropMM(fontDef_Helvetica, 3);
                FontDetailCli.bBold = true;
                // The title reads monthly or four-monthly depending on whether FTitRemun contains
                // "MENSAL".
                if (!FTitRemun.Contains("MENSAL"))
                    page_Cur.AddCT_MM(rPosLeft + ((rPosRight - rPosLeft) / 2), rPosTop, new RepString(FontDetailCli, "ANEXO II – RELATÓRIO CONSOLIDADO QUADRIMESTRAL"));
                else
                    page_Cur.AddCT_MM(rPosLeft + ((rPosRight - rPosLeft) / 2), rPosTop, new RepString(FontDetailCli, "ANEXO II – RELATÓRIO CONSOLIDADO MENSAL"));
                page_Cur.AddCT_MM(rPosLeft + ((rPosRight - rPosLeft) / 2), rPosTop + 5, new RepString(FontDetailCli, "(RESOLUÇÃO Nº 018/2018/TCM-PA)"));

                // Uses the unit's own CNPJ when it is not empty, else the main company CNPJ; if no
                // institution is found for it, the main CNPJ is tried again.
                string cnpjunid = Empresa.CnpjPrinc;
                UnidGestor UG = new UnidGestor();
                UG.Chave.Value = FCodUG;
                UG.setVlrObjChave();
                if (!UG.Cnpj.Value.ToString().Equals("")) cnpjunid = UG.Cnpj.Value.ToString();
                Instituicao inst = new Instituicao();
                inst = inst.getInstit(cnpjunid);
                if (Funcao.chavNula(inst))
                {
                    inst = new Instituicao();
                    inst = inst.getInstit(Empresa.CnpjPrinc);
                }
                DateTime dt = comum.Funcoes.StrToDate("01/" + FUltCpt);
                // The four-month period comes from the competence month: months 1–4 give 1, 5–8
                // give 2, 9–12 give 3; e.g. "06/2023" gives 2.
                int qui = 1;
                if (dt.Month > 8)
                    qui = 3;
                else if (dt.Month > 4)
                    qui = 2;
                // A unit without a manager registration takes the institution's; a different one
                // is kept but flags FRespDifer.
                if (UG.MatGestor.Value.ToString().Equals("")) UG.MatGestor.Value = inst.MatOrdDesp.Value.ToString();
                else if (!UG.MatGestor.Value.ToString().Equals(inst.MatOrdDesp.Value.ToString())) FRespDifer = true;
                Servidor serv = new Servidor();
                serv = serv.getServidor(UG.MatGestor.Value.ToString());
                // If the unit's manager is not found, the institution's is tried; if that also
                // fails, an empty Servidor supplies blank name and contact fields.
                if (serv == null)
                {
                    serv = new Servidor();
                    serv = serv.getServidor(inst.MatOrdDesp.Value.ToString()) ?? serv;
                }

                FNomOrdResp = serv.Nome.Value.ToString();
                string txtObs = "A Unidade Gestora " + UG.Nome.Value.ToString() + ", através do ordenador de despesas, Sr(a). " + FNomOrdResp + ", (RG: " + serv.Rg_nr.Value.ToString() + ", CPF: " + Funcao.FmtCNPJ_CPF(serv.Cpf.Value.ToString()) + ", Endereço: " + serv.End_rua.Value.ToString() + ", " + serv.End_numer.Value.ToString() + " e e-mail: " + serv.Email.Value.ToString();
                if (!FTitRemun.Contains("MENSAL"))
                    txtObs += "), informa e declara que no " + qui.ToString() + "º quadrimestre, do exercício de " + dt.Year.ToString();
                else
                    txtObs += "), informa e declara que no mês " + FUltCpt;

                // A zero total yields the no-contracts wording; otherwise the amount is stated in
                // figures and in words.
                if (FTotDesp == 0)
                    txtObs += ", não celebrou ou manteve nenhuma contratação temporária.";
                else
                    txtObs += ", celebrou ou manteve a contratação temporária dos servidores abaixo enumerados, importando em uma despesa declarada, junto à prestação de contas, do montante de R$ " + FTotDesp.ToString("n") + " (" + comum.Funcoes.getExtenso(FTotDesp) + "), as quais respaldadas nos contratos temporários, igualmente referidos:";

                using (ListLayoutManager tlmDetailVal1 = new ListLayoutManager(this))
                {
                    PenProp penPropNone = new PenPropMM(this, 0), penPropNoneBot = new PenPropMM(this, 0);
                    tlmDetailVal1.tlmColumnDef_Default.penProp_BorderH = penPropNone; tlmDetailVal1.tlmCellDef_Default.penProp_Line = penPropNoneBot;
                    TlmColumn col1;
                    col1 = new TlmColumnMM(tlmDetailVal1, 180);
                    col1.tlmCellDef_Default.rAlignH = 0.0; col1.tlmCellDef_Default.rAlignV = 0.0;
                    col1.tlmCellDef_Default.penProp_LineLeft = penPropNone;
                    col1.tlmCellDef_Default.rIndentV_MM = 2;
                    col1.tlmCellDef_Default.tlmTextMode = TlmTextMode.OneLineCutted;
                    // The declaration paragraph starts at rPosTop + 15 = 39 mm, below the two
                    // title lines at 24 and 29 mm.
                    tlmDetailVal1.container_CreateMM(page_Cur, 14.1, rPosTop + 15);

                    FontDetailCli.rSizeMM = 2.3;
                    FontDetailCli.bBold = false;
                    tlmDetailVal1.NewRow();
                    col1.Add(new RepString(FontDetailCli, txtObs));
                }
                inst = null;serv = null;UG = null;
                Container CaC = ea.container;
                // Shrinks the first container by FTamanDimPag1 (60 mm) so the table starts below
                // the declaration.
                CaC.rHeightMM = CaC.rHeightMM - FTamanDimPag1;
            }
            else
                FTamanDimPag1 = 0;

            page_Cur.AddMM(rPosLeft, rPosBottom - ea.container.rHeightMM, ea.container);
        }
    }
}
