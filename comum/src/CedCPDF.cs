/*
 * Builds a PDF income-and-withholding statement with Root.Reports, adding one page per row of
 * tblCed. Each page is a fixed form: fields from that row, from the shared regFixo row and from
 * the public CnpjInsti, DescInsti, Brasao and Assinat members. getCedCPDF is the entry point. It
 * creates the Report and both fonts, rewrites '#' as '.' in the input rows, then calls montVlrFixo
 * for each row. montVlrFixo places every box at absolute millimetre coordinates, moving down the
 * page through a running ry and calling addSubTit for section titles and addColVlrs for
 * title/value tables. Every helper draws with the shared FontProp FDrop, whose size, bold and
 * italic settings are changed before each string is added.
 */
using Root.Reports;
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace comum
{
    public class CedCPDF
    {
        /// <summary>
        /// Created in getCedCPDF as CourierNew at size 6, so every method that draws text needs
        /// getCedCPDF to have run first. FDrop is reused for nearly all text, and its rSizeMM,
        /// bBold and bItalic are changed just before each string is added.
        /// </summary>
        private FontDef FDef;
        private FontProp FDrop;

        /// <summary>
        /// Courier font used only by section 7, where FDrop2 is set to 1 mm so the longer padded
        /// lines fit their 93 and 92 mm columns.
        /// </summary>
        private FontDef FDef2;
        private FontProp FDrop2;
        private DataTable tblCed;
        private DataRow regFixo;
        /// <summary>
        /// Shown in section 1 of every page. getCedCPDF overwrites both values for each row when
        /// tblCed has a CNPJ_INSTI column. Otherwise whatever the caller set before calling
        /// getCedCPDF is used on all pages.
        /// </summary>
        public string CnpjInsti = "";
        public string DescInsti = "";
        /// <summary>
        /// Optional image streams drawn on every page when not null: Brasao at (16, 23.6) sized 10
        /// x 10 mm, and Assinat at (102, 294) sized 100 x 40 mm.
        /// </summary>
        public MemoryStream Brasao = null;
        public MemoryStream Assinat = null;

        /// <summary>
        /// Only keeps references to the rows; nothing is drawn until getCedCPDF. Both rows are
        /// later changed in place by the '#' replacement and by montVlrFixo.
        /// </summary>
        public CedCPDF(DataTable tblCed, DataRow regFixo)
        {
            this.tblCed = tblCed;
            this.regFixo = regFixo;
        }

        /// <summary>
        /// Draws a single line at x = 17 mm and y = Ry mm with FDrop's current size and weight, so
        /// callers set bBold before calling and reset it afterwards.
        /// </summary>
        void addSubTit(ref Page ObjPagPDF, string texto, double Ry)
        {
            RepString rep_Test = new RepString(FDrop, texto);
            ObjPagPDF.AddMM(17, Ry, rep_Test);
            rep_Test = null;
        }

        /// <summary>
        /// Draws a bordered table at x = 14.1 mm, y = ry, with a 150 mm title column and a 35 mm
        /// right-aligned value column, 185 mm wide in total. It adds one row per entry of tituls,
        /// so vlrs must have at least as many entries. Row heights come from the layout manager,
        /// and callers move ry on by fixed amounts matched to the row count, for example 32 mm
        /// after five rows.
        /// </summary>
        void addColVlrs(double ry, string[] tituls, string[] vlrs, ref Report objPDF, ref Page ObjPagPDF)
        {
            using (ListLayoutManager layMan = new ListLayoutManager(objPDF))
            {
                PenProp propTest2 = new PenPropMM(objPDF, 0.2);
                PenProp propTest3 = new PenPropMM(objPDF, 0.2);
                layMan.tlmColumnDef_Default.penProp_BorderH = propTest2;
                layMan.tlmCellDef_Default.penProp_Line = propTest3;

                TlmColumn coltitul = new TlmColumnMM(layMan, 150);
                coltitul.tlmCellDef_Default.rAlignH = 0;
                coltitul.tlmCellDef_Default.rAlignV = 0;
                coltitul.tlmCellDef_Default.penProp_LineLeft = propTest2;
                coltitul.tlmCellDef_Default.rIndentV_MM = 2;

                TlmColumn colVlrs = new TlmColumnMM(layMan, 35);
                colVlrs.tlmCellDef_Default.rAlignH = 1;
                colVlrs.tlmCellDef_Default.rAlignV = 0.5;
                colVlrs.tlmCellDef_Default.penProp_LineLeft = propTest2;
                colVlrs.tlmCellDef_Default.tlmTextMode = TlmTextMode.REMOVE_SOFTHYNENS;

                layMan.container_CreateMM(ObjPagPDF, 14.1, ry);

                // Each title is written at 1.7 mm and each value at 1.9 mm. When tituls is not
                // empty, FDrop is left at 1.9 mm after the loop.
                for (var i = 0; i < tituls.Length; i++)
                {
                    FDrop.rSizeMM = 1.7;
                    layMan.NewRow();
                    coltitul.Add(new RepString(FDrop, tituls[i]));
                    FDrop.rSizeMM = 1.9;
                    colVlrs.Add(new RepString(FDrop, vlrs[i]));
                }
            }
        }

        /// <summary>
        /// Fills one page for regCed in a fixed top-to-bottom order. The sections are: header,
        /// notice, source, beneficiary, then sections 3 to 8. Each box starts at the current ry,
        /// and ry is then raised by a constant rather than by a measured height. Changing the rows
        /// or font sizes of a section therefore means changing the step that follows it.
        /// </summary>
        void montVlrFixo(DataRow regCed, ref Report objPDF, ref Page ObjPagPDF)
        {
            FDrop.rSizeMM = 1.9;

            if (Brasao != null) ObjPagPDF.AddMM(16, 23.6, new RepImageMM(Brasao, 10, 10));
            if (Assinat != null) ObjPagPDF.AddMM(102, 294, new RepImageMM(Assinat, 100, 40));

            ListLayoutManager layMan = null;
            // ry is the vertical position in millimetres passed to container_CreateMM and
            // addSubTit. espaco is the value passed to every NewLine call in this method.
            double ry = 12;
            double espaco = 9;
            // ano is parsed from regFixo ANO_CALEN and stays 0 if parsing fails. It sets the two
            // years printed in the header and picks the layout of section 5.
            int ano = 0;
            double decOut = 0;
            string OpOutr = "";
            double Outr = 0;
            double OutrFer = 0;
            // The header has three columns of 15, 85 and 85 mm. The first spans x 14.1 to 29.1 mm
            // and is left empty, which leaves room for the 10 mm Brasao image placed at x 16.
            using (layMan = new ListLayoutManager(objPDF))
            {
                PenProp propTest2 = new PenPropMM(objPDF, 0.2);
                PenProp propTest3 = new PenPropMM(objPDF, 0.2);
                // A pen of width 0 is used on the boundary between colTitul and coltit1, so the
                // emblem cell and the first text column are not visibly split.
                PenProp propTest4 = new PenPropMM(objPDF, 0);
                layMan.tlmColumnDef_Default.penProp_BorderH = propTest2;
                layMan.tlmCellDef_Default.penProp_Line = propTest3;

                TlmColumn colTitul = new TlmColumnMM(layMan, 15);
                colTitul.tlmCellDef_Default.rAlignH = 0.5;
                colTitul.tlmCellDef_Default.rAlignV = 0.5;
                colTitul.tlmCellDef_Default.penProp_LineLeft = propTest2;
                colTitul.tlmCellDef_Default.penProp_LineRight = propTest4;

                TlmColumn coltit1 = new TlmColumnMM(layMan, 85);
                coltit1.tlmCellDef_Default.rAlignH = 0.5;
                coltit1.tlmCellDef_Default.rAlignV = 0.5;
                coltit1.tlmCellDef_Default.penProp_LineLeft = propTest4;
                coltit1.tlmCellDef_Default.tlmTextMode = TlmTextMode.REMOVE_SOFTHYNENS;

                TlmColumn coltit2 = new TlmColumnMM(layMan, 85);
                coltit2.tlmCellDef_Default.rAlignH = 0.5;
                coltit2.tlmCellDef_Default.rAlignV = 0.5;
                coltit2.tlmCellDef_Default.penProp_LineLeft = propTest2;
                coltit2.tlmCellDef_Default.tlmTextMode = TlmTextMode.REMOVE_SOFTHYNENS;

                layMan.container_CreateMM(ObjPagPDF, 14.1, ry);

                layMan.NewRow();

                // Bold is switched on and off per line so the lines alternate in weight; the flag
                // must be set before each RepString is created.
                FDrop.bBold = true;
                coltit1.Add(new RepString(FDrop, "Ministério da Fazenda"));
                coltit1.NewLine(espaco);

                FDrop.bBold = false;
                coltit1.Add(new RepString(FDrop, "Secretaria da Receita Federal do Brasil"));
                coltit1.NewLine(espaco);

                FDrop.bBold = true;
                coltit1.Add(new RepString(FDrop, "Imposto sobre a Renda da Pessoa Física"));
                coltit1.NewLine(espaco);

                FDrop.bBold = false;
                FDrop.bItalic = true;
                // Example: ANO_CALEN "2020" prints "Exercício de 2021" here and "Ano-calendário de
                // 2020" below. An unparsable value prints 1 and 0.
                int.TryParse(regFixo["ANO_CALEN"].ToString(), out ano);
                coltit1.Add(new RepString(FDrop, "Exercício de " + (ano + 1).ToString()));
                FDrop.bItalic = false;

                // This goes into the same layout row as the left column. Bold and italic were both
                // cleared just before, so these two lines are plain.
                coltit2.Add(new RepString(FDrop, "Comprovante de Rendimentos Pagos e de"));
                coltit2.NewLine(espaco);

                coltit2.Add(new RepString(FDrop, "Imposto sobre a Renda Retido na Fonte"));
                coltit2.NewLine(espaco);

                FDrop.bItalic = true;
                FDrop.bBold = true;
                coltit2.Add(new RepString(FDrop, "Ano-calendário de " + ano.ToString()));
            }

            // The header left FDrop bold and italic, so size and style are reset before the notice
            // box at ry 27.
            FDrop.rSizeMM = 1.9;

            ry = 27;
            FDrop.bItalic = false;
            FDrop.bBold = false;
            using (layMan = new ListLayoutManager(objPDF))
            {
                PenProp propTest2 = new PenPropMM(objPDF, 0.2);
                PenProp propTest3 = new PenPropMM(objPDF, 0.2);
                layMan.tlmColumnDef_Default.penProp_BorderH = propTest2;
                layMan.tlmCellDef_Default.penProp_Line = propTest3;

                TlmColumn colTitul = new TlmColumnMM(layMan, 155);
                colTitul.tlmCellDef_Default.rAlignH = 0;
                colTitul.tlmCellDef_Default.rAlignV = 0;
                colTitul.tlmCellDef_Default.penProp_LineLeft = propTest2;
                colTitul.tlmCellDef_Default.tlmTextMode = TlmTextMode.REMOVE_SOFTHYNENS;

                // The notice box starts at x 30 mm instead of 14.1 mm, and its single 155 mm
                // column lets the long text wrap inside it.
                layMan.container_CreateMM(ObjPagPDF, 30, ry);

                layMan.NewRow();
                colTitul.Add(new RepString(FDrop, "Verifique as condições e o prazo para a apresentação da Declaração do Imposto sobre a Renda da Pessoa Física para este ano-calendário no site da Secretaria da Receita Federal do Brasil na Internet, no endereço <www.receita.fazenda.gov.br>."));
            }

            // With ry at 27, the section 1 title lands at 38 mm. Every table below starts 1.7 mm
            // under its title.
            ry += 11;

            FDrop.bBold = true;
            FDrop.bItalic = false;
            addSubTit(ref ObjPagPDF, "1. FONTE PAGADORA PESSOA JURÍDICA", ry);

            FDrop.bBold = false;
            ry += 1.7;

            using (layMan = new ListLayoutManager(objPDF))
            {
                PenProp propTest2 = new PenPropMM(objPDF, 0.2);
                PenProp propTest3 = new PenPropMM(objPDF, 0.2);
                layMan.tlmColumnDef_Default.penProp_BorderH = propTest2;
                layMan.tlmCellDef_Default.penProp_Line = propTest3;

                TlmColumn colTitul = new TlmColumnMM(layMan, 150);
                colTitul.tlmCellDef_Default.rAlignH = 0;
                colTitul.tlmCellDef_Default.rAlignV = 0;
                colTitul.tlmCellDef_Default.penProp_LineLeft = propTest2;

                TlmColumn coltit1 = new TlmColumnMM(layMan, 35);
                coltit1.tlmCellDef_Default.rAlignH = 0;
                coltit1.tlmCellDef_Default.rAlignV = 0;
                coltit1.tlmCellDef_Default.penProp_LineLeft = propTest2;
                coltit1.tlmCellDef_Default.tlmTextMode = TlmTextMode.REMOVE_SOFTHYNENS;

                // Within each cell, a 1.5 mm label is followed by the value at 1.9 mm on a new
                // line.
                layMan.container_CreateMM(ObjPagPDF, 14.1, ry);
                FDrop.rSizeMM = 1.5;
                layMan.NewRow();
                colTitul.Add(new RepString(FDrop, "Nome Empresarial/Nome"));
                colTitul.NewLine(espaco);
                FDrop.rSizeMM = 1.9;
                colTitul.Add(new RepString(FDrop, DescInsti));


                FDrop.rSizeMM = 1.5;
                coltit1.Add(new RepString(FDrop, "CNPJ/CPF"));
                coltit1.NewLine(espaco);
                FDrop.rSizeMM = 1.9;
                // The CNPJ/CPF cell shows CnpjInsti as returned by Funcoes.FmtCNPJ_CPF.
                coltit1.Add(new RepString(FDrop, Funcoes.FmtCNPJ_CPF(CnpjInsti)));
            }

            // Worked positions: 38 + 1.7 = 39.7 for the section 1 table, and +10 gives the section
            // 2 title at 49.7 mm.
            ry += 10;

            FDrop.bBold = true;
            addSubTit(ref ObjPagPDF, "2. PESSOA FISICA BENEFICIÁRIA DOS RENDIMENTOS", ry);

            FDrop.bBold = false;
            ry += 1.7;

            // Two rows: CPF and full name side by side, then the nature of income under them. The
            // 35 and 150 mm columns give the same 185 mm width as addColVlrs.
            using (layMan = new ListLayoutManager(objPDF))
            {
                PenProp propTest2 = new PenPropMM(objPDF, 0.2);
                PenProp propTest3 = new PenPropMM(objPDF, 0.2);
                layMan.tlmColumnDef_Default.penProp_BorderH = propTest2;
                layMan.tlmCellDef_Default.penProp_Line = propTest3;

                TlmColumn colTitul = new TlmColumnMM(layMan, 35);
                colTitul.tlmCellDef_Default.rAlignH = 0;
                colTitul.tlmCellDef_Default.rAlignV = 0;
                colTitul.tlmCellDef_Default.penProp_LineLeft = propTest2;

                TlmColumn coltit1 = new TlmColumnMM(layMan, 150);
                coltit1.tlmCellDef_Default.rAlignH = 0;
                coltit1.tlmCellDef_Default.rAlignV = 0;
                coltit1.tlmCellDef_Default.penProp_LineLeft = propTest2;
                coltit1.tlmCellDef_Default.tlmTextMode = TlmTextMode.REMOVE_SOFTHYNENS;

                layMan.container_CreateMM(ObjPagPDF, 14.1, ry);
                FDrop.rSizeMM = 1.5;
                layMan.NewRow();
                colTitul.Add(new RepString(FDrop, "CPF"));
                colTitul.NewLine(espaco);
                FDrop.rSizeMM = 1.9;
                colTitul.Add(new RepString(FDrop, Funcoes.FmtCNPJ_CPF(regCed["CPF"].ToString())));

                FDrop.rSizeMM = 1.5;
                coltit1.Add(new RepString(FDrop, "Nome Completo"));
                coltit1.NewLine(espaco);
                FDrop.rSizeMM = 1.9;
                coltit1.Add(new RepString(FDrop, regCed["NOME"].ToString()));

                layMan.NewRow();
                FDrop.rSizeMM = 1.5;
                colTitul.Add(new RepString(FDrop, "Natureza dos Rendimentos"));
                FDrop.rSizeMM = 1.9;
                coltit1.Add(new RepString(FDrop, regCed["NATUR_REND"].ToString()));
            }
            // 51.4 + 14 puts the section 3 title at 65.4 mm and its table at 67.1 mm.
            ry += 14;

            FDrop.bBold = true;
            addSubTit(ref ObjPagPDF, "3. RENDIMENTOS TRIBUTÁVEIS, DEDUÇÕES E IMPOSTO RETIDO NA FONTE (Valores em Reais)", ry);

            FDrop.bBold = false;
            ry += 1.7;

            // Each amount goes through Funcoes.fmtNum, then double.Parse with the current culture,
            // then the "n" format. A result that double.Parse cannot read throws. Row 03 is always
            // printed as the literal "0,00".
            addColVlrs(ry,
                            new string[]{   "01. Total dos Rendimentos (Inclusive férias).",
                                            "02. Contribuição Previdenciária Oficial",
                                            "03. Contribuições a Entidades de Previdência Complementar e a Fundos de Aposentadoria Prog. Individual - FAPI",
                                            "04. Pensão Alimentícia (Preencher Também o Quadro 7)",
                                            "05. Imposto Sobre a Renda Retido na Fonte." },
                            new string[] { double.Parse(Funcoes.fmtNum(regCed["TOTAL_REND"].ToString())).ToString("n"), 
                                           double.Parse(Funcoes.fmtNum(regCed["TOTAL_INSS"].ToString())).ToString("n"),
                                           "0,00",
                                           double.Parse(Funcoes.fmtNum(regCed["TOTAL_PENSAO"].ToString())).ToString("n"),
                                           double.Parse(Funcoes.fmtNum(regCed["TOTAL_IRRF"].ToString())).ToString("n")
                                         },
                            ref objPDF, ref ObjPagPDF);

            // Five rows take 32 mm, so the section 4 title is at 99.1 mm.
            ry += 32;
            FDrop.bBold = true;
            addSubTit(ref ObjPagPDF, "4. RENDIMENTOS ISENTOS E NÃO TRIBUTAVÉIS (Valores em Reais)", ry);

            FDrop.bBold = false;
            ry += 1.7;

            // decOut stays 0 when the row has no TOTAL_DEDUC65 column. Here Funcoes.StrToCurr is
            // called without the 0 default used by the other amounts.
            if (Funcoes.columExist(regCed, "TOTAL_DEDUC65")) decOut = Funcoes.StrToCurr(regCed["TOTAL_DEDUC65"].ToString());
            OpOutr = "";
            Outr = 0;
            OutrFer = 0;

            // With a TOTAL_OUTROS column, row 06 shows TOTAL_FERIAS_IDENIZ and row 07 shows
            // TOTAL_OUTROS described by DESCR_OUTROS. Without it, TOTAL_FERIAS_IDENIZ moves to row
            // 07 under DESCR_FERIAS_IDENIZ, and row 06 shows 0 because OutrFer keeps its reset
            // value.
            if (Funcoes.columExist(regCed, "TOTAL_OUTROS"))
            {
                Outr = Funcoes.StrToCurrDef(Funcoes.fmtNum(regCed["TOTAL_OUTROS"].ToString()), 0);
                OutrFer = Funcoes.StrToCurrDef(Funcoes.fmtNum(regCed["TOTAL_FERIAS_IDENIZ"].ToString()), 0);
                OpOutr = regCed["DESCR_OUTROS"].ToString();
            }
            else
            {
                Outr = Funcoes.StrToCurrDef(Funcoes.fmtNum(regCed["TOTAL_FERIAS_IDENIZ"].ToString()), 0);
                OpOutr = regCed["DESCR_FERIAS_IDENIZ"].ToString();
            }

            // Rows 03 to 05 are fixed "0,00" strings. The label of row 07 is completed with OpOutr
            // chosen above.
            addColVlrs(ry,
                            new string[]{   "01. Parcela Isenta dos Proventos de Aposentadoria, Reserva Remunerada, Reforma e Pensão (65 anos ou mais)",
                                            "02. Diárias e Ajudas de Custo",
                                            "03. Pensão e Proventos de Aposentadoria ou Reforma por Moléstia Grave, Proventos de Aposentadoria ou Reforma por Acidente em Serviço.",
                                            "04. Lucros e Dividendos, Apurado a partir de 1996, pago por PJ (Lucro Real, Presumindo ou Arbitrado)",
                                            "05. Valores Pagos ao Titular ou Sócio da Microempresa ou Empresas de Pequeno Porte, Exceto Pró-Labore, Aluguéis ou Serviços Prestados.",
                                            "06. Indenizações Por Rescisão de Contrato de Trabalho, Inclusive a título de PDV e Acidente de trabalho.",
                                            "07. Outros " + OpOutr },
                            new string[] { decOut.ToString("n"), 
                                           Funcoes.StrToCurrDef(Funcoes.fmtNum(regCed["TOTAL_DIARIAS"].ToString()), 0).ToString("n"),
                                           "0,00", "0,00", "0,00",
                                           OutrFer.ToString("n"), Outr.ToString("n")
                                         },
                            ref objPDF, ref ObjPagPDF);

            
            
            // The seven rows, several of which wrap, take 43.5 mm, so the section 5 title lands at
            // 144.3 mm.
            ry += 43.5;

            FDrop.bBold = true;
            addSubTit(ref ObjPagPDF, "5. RENDIMENTOS SUJEITOS A TRIBUTAÇÃO EXCLUSIVA (RENDIMENTO LÍQUIDO) (Valores em Reais)", ry);

            FDrop.bBold = false;
            ry += 1.7;

            
            // A negative thirteenth-salary amount is written back into regCed as "0" before it is
            // formatted, so the page never shows a negative value.
            if(Funcoes.StrToCurrDef(regCed["DECIMO_LIQUIDO"].ToString(), 0) < 0) regCed["DECIMO_LIQUIDO"] = "0";

            // Calendar years up to 2013, and an unparsed year of 0, get two rows and a 15 mm step.
            // Later years add the IRRF_DECIMO row and step 21 mm, about 6 mm per extra row.
            if (ano <= 2013)
            {
                addColVlrs(ry,
                                new string[]{   "01. Décimo Terceiro Salário",
                                                "02. Outros"},
                                new string[] { double.Parse(Funcoes.fmtNum(regCed["DECIMO_LIQUIDO"].ToString())).ToString("n"), "0,00"},
                                ref objPDF, ref ObjPagPDF);

                ry += 15;
            }
            else
            {
                addColVlrs(ry,
                                new string[]{   "01. Décimo Terceiro Salário",
                                                "02. Imposto sobre a renda retido na fonte sobre 13º salário",
                                                "03. Outros"},
                                new string[] { double.Parse(Funcoes.fmtNum(regCed["DECIMO_LIQUIDO"].ToString())).ToString("n"),
                                               double.Parse(Funcoes.fmtNum(regCed["IRRF_DECIMO"].ToString())).ToString("n"),
                                               "0,00"
                                             },
                                ref objPDF, ref ObjPagPDF);

                ry += 21;
            }

            



            FDrop.bBold = true;
            addSubTit(ref ObjPagPDF, "6. RENDIMENTOS RECEBIDOS ACUMULADAMENTE – Art. 12-A da Lei nº 7.713, de 1988 (Sujeito à Tributação Exclusiva)", ry);

            FDrop.bBold = false;
            ry += 1.7;


            using (layMan = new ListLayoutManager(objPDF))
            {
                PenProp propTest2 = new PenPropMM(objPDF, 0.2);
                PenProp propTest3 = new PenPropMM(objPDF, 0.2);
                layMan.tlmColumnDef_Default.penProp_BorderH = propTest2;
                layMan.tlmCellDef_Default.penProp_Line = propTest3;

                TlmColumn colTitul = new TlmColumnMM(layMan, 150);
                colTitul.tlmCellDef_Default.rAlignH = 0;
                colTitul.tlmCellDef_Default.rAlignV = 0;
                colTitul.tlmCellDef_Default.penProp_LineLeft = propTest2;

                layMan.container_CreateMM(ObjPagPDF, 14.1, ry);

                FDrop.rSizeMM = 1.9;
                layMan.NewRow();
                // The spaces inside the string push "Quantidade de Meses" to the right. The effect
                // depends on FDrop being the monospaced Courier New font, so changing the font or
                // size moves that text.
                colTitul.Add(new RepString(FDrop, "Número do Processo:                                                                                                            Quantidade de Meses:                0,0"));
                layMan.NewRow();
                colTitul.Add(new RepString(FDrop, "Natureza do Rendimento:"));
            }

            // Two short separators are drawn on the process row. Each one is a thin line whose 3.8
            // or 3.7 mm width is turned vertical by the 90-degree rotation. They use fixed page
            // coordinates (x 150 and 115, y 164.5) that do not follow ry.
            PenPropMM PropLinh = new PenPropMM(objPDF, 0.2);

            RepLineMM line1 = new RepLineMM(PropLinh, 0, 0);
            line1.rHeightMM = 0.03;
            line1.rWidthMM = 3.8;
            line1.RotateTransform(90);
            ObjPagPDF.AddCB_MM(150, 164.5, line1);


            RepLineMM line2 = new RepLineMM(PropLinh, 0, 0);
            line2.rHeightMM = 0.03;
            line2.rWidthMM = 3.7;
            line2.RotateTransform(90);
            ObjPagPDF.AddCB_MM(115, 164.5, line2);

            FDrop.bBold = true;
            ry += 5;
            // addSubTit always places text at x 17 mm, so leading spaces are what move "Valores em
            // Reais" to the right edge.
            addSubTit(ref ObjPagPDF, "                                                                                                                                                                                                                                   Valores em Reais", ry);
            FDrop.bBold = false;

            ry += 4;

            // All six amounts in section 6 are fixed "0,00" strings; no field of regCed is read
            // here.
            addColVlrs(ry,
                            new string[]{   "01. Total dos Rendimentos Tributáveis (Inclusive Férias e Décimo Terceiro Salário).",
                                            "02. Exclusão: Despesas com Ação Judicial.",
                                            "03. Dedução: Contribuição Previdenciária Oficial.",
                                            "04. Dedução: Pensão Alimentícia (Preencher também o quadro 7).",
                                            "05. Imposto Sobre a Renda Retido na Fonte.",
                                            "06. Rendimentos Isentos de Pensão, Proventos de Apos. ou  Reforma por Moléstia Grave  ou Reforma por Acidente e, Serviço"},
                            new string[] {  "0,00",
                                            "0,00",
                                            "0,00",
                                            "0,00",
                                            "0,00",
                                            "0,00"
                                         },
                            ref objPDF, ref ObjPagPDF);

            // Six rows of section 6 take 38 mm before the section 7 title.
            ry += 38;
            FDrop.bBold = true;
            addSubTit(ref ObjPagPDF, "7. INFORMAÇÕES COMPLEMENTARES", ry);

            FDrop.bBold = false;
            ry += 1.7;

            FDrop2.rSizeMM = 1;

            using (layMan = new ListLayoutManager(objPDF))
            {
                PenProp propTest2 = new PenPropMM(objPDF, 0.2);
                // A row-line pen of width 0 makes the section 7 rows read as one box. Only the
                // column borders and the outer horizontal border are drawn at 0.2 mm.
                PenProp propTest3 = new PenPropMM(objPDF, 0);
                layMan.tlmColumnDef_Default.penProp_BorderH = propTest2;
                layMan.tlmCellDef_Default.penProp_Line = propTest3;

                TlmColumn coltit1 = new TlmColumnMM(layMan, 93);
                coltit1.tlmCellDef_Default.rAlignH = 0;
                coltit1.tlmCellDef_Default.rAlignV = 0;
                coltit1.tlmCellDef_Default.penProp_LineLeft = propTest2;
                coltit1.tlmCellDef_Default.rIndentV_MM = 2;

                TlmColumn colVlrs = new TlmColumnMM(layMan, 92);
                colVlrs.tlmCellDef_Default.rAlignH = 0;
                colVlrs.tlmCellDef_Default.rAlignV = 0.5;
                colVlrs.tlmCellDef_Default.penProp_LineLeft = propTest2;
                colVlrs.tlmCellDef_Default.penProp_LineRight = propTest2;

                layMan.container_CreateMM(ObjPagPDF, 14.1, ry);

                layMan.NewRow();

                Boolean PensAlim = false;

                // PensAlim is true only if the column PENS_DEPEN1 exists and its text is neither
                // empty nor "0,00". It controls whether the right-hand column shows the pension
                // beneficiary block at all.
                if (Funcoes.columExist(regCed, "PENS_DEPEN1")) if (!regCed["PENS_DEPEN1"].ToString().Equals("") && !regCed["PENS_DEPEN1"].ToString().Equals("0,00")) PensAlim = true;

                // A non-empty SETOR makes SECRETARIA print as "U.Orçamentária:", otherwise it
                // prints as "Lotação:". When SECRETARIA is empty, this row's left cell gets
                // nothing.
                if (!regCed["SECRETARIA"].ToString().Equals(""))
                {
                    if (!regCed["SETOR"].ToString().Equals("")) coltit1.Add(new RepString(FDrop2, "U.Orçamentária: " + regCed["SECRETARIA"].ToString()));
                    else coltit1.Add(new RepString(FDrop2, "Lotação: " + regCed["SECRETARIA"].ToString()));
                }
                
                if (PensAlim) colVlrs.Add(new RepString(FDrop2, "Beneficiários de pensão alimentícia:"));
                layMan.NewRow();

                // An empty string is still added when SETOR is blank, so the row exists in the
                // left column.
                if (!regCed["SETOR"].ToString().Equals("")) coltit1.Add(new RepString(FDrop2, "Depto: " + regCed["SETOR"].ToString()));
                else coltit1.Add(new RepString(FDrop2, ""));

                // Builds the beneficiary header by passing "CPF", "Nome" and "Valor" to
                // Funcoes.ajustEspacText with widths 16, 41 and 15. This relies on the monospaced
                // FDrop2 so that the labels line up over the value strings below.
                if (PensAlim) colVlrs.Add(new RepString(FDrop2, Funcoes.ajustEspacText('E', ' ', "CPF", 16) + "Nascimento  " + Funcoes.ajustEspacText('E', ' ', "Nome", 41) + Funcoes.ajustEspacText('D', ' ', "Valor", 15)));

                layMan.NewRow();

                // Seven rows, i = 1 to 7. The left cell pairs regFixo DESCi_INFOR with a value
                // from regCed, and the right cell may hold PENS_DEPENi. An empty string is added
                // when a description is empty, so every pass still produces exactly one row.
                for (var i = 1; i < 8; i++)
                {
                    String desc = "DESC" + i.ToString() + "_INFOR";
                    String camp = "CAMP" + i.ToString() + "_INFOR";
                    if (!regFixo[desc].ToString().Equals(""))
                    {
                        // CAMPi_INFOR holds the name of a regCed column. The description is passed
                        // through ajustEspacText with '.' and width 65, and that column's value,
                        // or "0,00" when no such column exists, is appended with width 20. The
                        // result is stored into regFixo before it is drawn.
                        regFixo[desc] = Funcoes.ajustEspacText('E', '.', regFixo[desc].ToString(), 65);

                        if(Funcoes.columExist(regCed, regFixo[camp].ToString())) regFixo[desc] += Funcoes.ajustEspacText('D', '.', regCed[regFixo[camp].ToString()].ToString(), 20);
                        else regFixo[desc] += Funcoes.ajustEspacText('D', '.', "0,00", 20);

                        coltit1.Add(new RepString(FDrop2, regFixo[desc].ToString()));
                    }
                    else coltit1.Add(new RepString(FDrop2, ""));

                    // A beneficiary line is added only when column PENS_DEPENi exists, PensAlim is
                    // set and the value is not "0,00". Otherwise that row's right cell stays
                    // empty.
                    bool PensDep1 = Funcoes.columExist(regCed, "PENS_DEPEN" + i.ToString());
                    
                    if (PensDep1 & PensAlim)
                    {
                        if (!regCed["PENS_DEPEN" + i.ToString()].ToString().Equals("0,00"))
                        {
                            colVlrs.Add(new RepString(FDrop2, regCed["PENS_DEPEN" + i.ToString()].ToString()));
                        }
                    }
                    
                    layMan.NewRow();
                }
            }

            // The header rows plus the seven information rows take 51 mm before section 8.
            ry += 51;
            FDrop.bBold = true;
            addSubTit(ref ObjPagPDF, "8.\tRESPONSÁVEL PELAS INFORMAÇÕES", ry);

            FDrop.bBold = false;
            ry += 1.7;

            using (layMan = new ListLayoutManager(objPDF))
            {
                PenProp propTest2 = new PenPropMM(objPDF, 0.2);
                PenProp propTest3 = new PenPropMM(objPDF, 0.2);
                layMan.tlmColumnDef_Default.penProp_BorderH = propTest2;
                layMan.tlmCellDef_Default.penProp_Line = propTest3;

                // Column widths 70 + 18 + 97 make 185 mm. The signature column therefore starts at
                // 14.1 + 70 + 18 = 102.1 mm, beside the x of 102 mm used for the Assinat image.
                TlmColumn colTitul = new TlmColumnMM(layMan, 70);
                colTitul.tlmCellDef_Default.rAlignH = 0;
                colTitul.tlmCellDef_Default.rAlignV = 0.5;
                colTitul.tlmCellDef_Default.penProp_LineLeft = propTest2;
                colTitul.tlmCellDef_Default.rIndentV_MM = 2;

                TlmColumn coltit1 = new TlmColumnMM(layMan, 18);
                coltit1.tlmCellDef_Default.rAlignH = 0;
                coltit1.tlmCellDef_Default.rAlignV = 0.5;
                coltit1.tlmCellDef_Default.penProp_LineLeft = propTest2;

                TlmColumn colTitul2 = new TlmColumnMM(layMan, 97);
                colTitul2.tlmCellDef_Default.rAlignH = 0;
                colTitul2.tlmCellDef_Default.rAlignV = 1;
                colTitul2.tlmCellDef_Default.penProp_LineLeft = propTest2;

                layMan.container_CreateMM(ObjPagPDF, 14.1, ry);
                FDrop.rSizeMM = 1.7;
                layMan.NewRow();
                colTitul.Add(new RepString(FDrop, "Nome"));
                colTitul.NewLine(espaco);
                FDrop.rSizeMM = 1.9;
                colTitul.Add(new RepString(FDrop, regFixo["RESPO_CEDUL"].ToString()));

                FDrop.rSizeMM = 1.7;
                coltit1.Add(new RepString(FDrop, "Data"));
                FDrop.rSizeMM = 1.9;
                coltit1.NewLine(espaco);
                // DATA_CEDUL is read by DateTime.Parse with the current culture and printed as
                // dd/MM/yyyy; text that cannot be parsed throws.
                coltit1.Add(new RepString(FDrop, DateTime.Parse(regFixo["DATA_CEDUL"].ToString()).ToString("dd/MM/yyyy")));

                FDrop.rSizeMM = 1.7;
                colTitul2.Add(new RepString(FDrop, "Assinatura"));
                FDrop.rSizeMM = 1.9;
            }

            // The approval line is drawn 12 mm below the section 8 table, in FDrop's non-bold
            // style at 1.7 mm.
            ry += 12;
            FDrop.rSizeMM = 1.7;
            addSubTit(ref ObjPagPDF, "Aprovado pela IN RFB nº 1.682, de 28 de dezembro de 2016.", ry);
        }

        /// <summary>
        /// Each call builds a new Report with its own fonts and returns it without saving, so the
        /// caller writes or shows it. An empty tblCed gives a Report with no pages.
        /// </summary>
        public Report getCedCPDF()
        {
            Report objPDF = new Root.Reports.Report(new PdfFormatter());

            FDef = new FontDef(objPDF, FontDef.StandardFont.CourierNew);
            FDrop = new FontProp(FDef, 6);

            FDef2 = new FontDef(objPDF, FontDef.StandardFont.Courier);
            FDrop2 = new FontProp(FDef2, 6);

            // Every field of regFixo, and below every field of each regCed, is overwritten with
            // its string form with '#' replaced by '.'. The caller's DataTable and row are changed
            // as a result.
            for (var i = 0; i < regFixo.Table.Columns.Count; i++) regFixo[i] = regFixo[i].ToString().Replace("#", ".");

            foreach (DataRow regCed in tblCed.Rows)
            {
                for (var i = 0; i < tblCed.Columns.Count; i++) regCed[i] = regCed[i].ToString().Replace("#", ".");
                // Each row gets its own Page of objPDF, which montVlrFixo fills through the ref
                // parameters.
                Page ObjPagPDF = new Page(objPDF);

                // When tblCed has a CNPJ_INSTI column, the source name and number are taken per
                // row, and the row must then also have DESCR_INSTI. Otherwise the values already
                // held in the public fields are reused.
                if (Funcoes.columExist(tblCed, "CNPJ_INSTI"))
                {
                    CnpjInsti = regCed["CNPJ_INSTI"].ToString();
                    DescInsti = regCed["DESCR_INSTI"].ToString();
                }

                montVlrFixo(regCed, ref objPDF, ref ObjPagPDF);
            }

            return objPDF;
        }
    }
}
