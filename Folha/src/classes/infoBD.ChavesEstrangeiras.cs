/*
 * Builds a list of foreign-key relationships between database tables as an array of ForeignK
 * objects, with every value written as a literal in the code. The single method, getAllFK, fills a
 * fixed 81-slot array in index order, one braced block per relationship. Each block sets a
 * constraint name, the referencing table and column, the referenced table and column, and for some
 * entries a delete or update rule as full clause text. No database, file or shared field is read
 * or written, so the result depends on nothing but this code and can be requested at any time, in
 * any order relative to other calls.
 */
using System;
using Componentes.SYRELIN.Bases;


namespace Folha.classes
{
    public partial class infoBD
    {


        /// <summary>
        /// Allocates a fresh array and fresh ForeignK and String[] objects on every call, so a
        /// caller that edits or reorders what it gets back cannot affect what the next call
        /// returns. Every slot from 0 to 80 is assigned before the return, so the array holds no
        /// null elements. No two entries share a Nome value. OnDelete and OnUpdate are assigned
        /// only where a rule is wanted; the other entries leave them at whatever ForeignK itself
        /// starts them with.
        /// </summary>
        public static ForeignK[] getAllFK()
        {
            // The length must equal the last index used plus one. Adding an entry at fks[81]
            // without raising this to 82 throws IndexOutOfRangeException at run time. Raising it
            // without filling the new slot hands callers a trailing null element.
            ForeignK[] fks = new ForeignK[81];
            {
                // Each inner brace pair is only a scope that groups one entry; it declares no
                // locals. CpoOrig and CpoRef are arrays, and in every entry here each holds
                // exactly one column name.
                fks[0] = new ForeignK();
                fks[0].Nome = "FK_AFAST_VINCU";
                fks[0].TblOrig = "AFAST_MATERNIDADE";
                fks[0].CpoOrig = new String[] { "CODIG_VINCU" };
                fks[0].TblRef = "SERVI_VINCU";
                fks[0].CpoRef = new String[] { "CODIG_VINCU" };
            }
            {
                fks[1] = new ForeignK();
                fks[1].Nome = "FK_AVALI_SERV";
                fks[1].TblOrig = "AVALIACAO";
                fks[1].CpoOrig = new String[] { "CODIG_VINCU" };
                fks[1].TblRef = "SERVI_VINCU";
                fks[1].CpoRef = new String[] { "CODIG_VINCU" };
                // Of the 20 entries whose TblRef is SERVI_VINCU (indexes 0, 1, 9, 15, 17, 22, 28,
                // 45, 54, 56, 57, 59, 61, 68, 71, 74, 75, 77, 78 and 79), only this one and
                // indexes 56 and 57 carry ON DELETE CASCADE. Deleting a SERVI_VINCU row therefore
                // removes its AVALIACAO rows, while the other referencing tables get no delete
                // rule from this list.
                fks[1].OnDelete = "ON DELETE CASCADE";
            }
            {
                fks[2] = new ForeignK();
                fks[2].Nome = "FK_AVALI_TPAVA";
                fks[2].TblOrig = "AVALIACAO";
                // The origin and referenced column names need not match: AVALIACAO.TIPO_AVALI
                // points at TIPO_AVALIACAO.CODIG_TPAVA.
                fks[2].CpoOrig = new String[] { "TIPO_AVALI" };
                fks[2].TblRef = "TIPO_AVALIACAO";
                fks[2].CpoRef = new String[] { "CODIG_TPAVA" };
            }
            {
                fks[3] = new ForeignK();
                fks[3].Nome = "FK_AVERB_FOLHA";
                fks[3].TblOrig = "AVERB_FOLHA";
                fks[3].CpoOrig = new String[] { "CODIG_FOLHA" };
                fks[3].TblRef = "FOLHA";
                fks[3].CpoRef = new String[] { "CODIG_FOLHA" };
            }
            {
                fks[4] = new ForeignK();
                fks[4].Nome = "FK_CARGO_PROGR";
                fks[4].TblOrig = "CARGO";
                // PROGRESSAO.CHAVE_PROGR is referenced from CARGO here, from ITENS_PROGR at index
                // 10 and from NIVEL at index 14. Only the ITENS_PROGR entry sets delete and update
                // rules.
                fks[4].CpoOrig = new String[] { "TABEL_PROGR" };
                fks[4].TblRef = "PROGRESSAO";
                fks[4].CpoRef = new String[] { "CHAVE_PROGR" };
            }
            {
                fks[5] = new ForeignK();
                fks[5].Nome = "FK_CARGO_RPM";
                fks[5].TblOrig = "CARGO";
                fks[5].CpoOrig = new String[] { "CODIG_RPMCG" };
                fks[5].TblRef = "RPMCARGO";
                fks[5].CpoRef = new String[] { "CODIG_CARGO" };
                // Only an update rule is set here. A changed RPMCARGO.CODIG_CARGO value is carried
                // into CARGO.CODIG_RPMCG, but deleting a RPMCARGO row has no rule from this entry.
                fks[5].OnUpdate = "ON UPDATE CASCADE";
            }
            {
                fks[6] = new ForeignK();
                fks[6].Nome = "FK_CONTA_UG";
                fks[6].TblOrig = "CONTA_UG";
                fks[6].CpoOrig = new String[] { "CODIG_UNGES" };
                fks[6].TblRef = "UN_GESTORA";
                fks[6].CpoRef = new String[] { "CODIG_UNGES" };
                // CONTA_UG gets both rules, while SECRETARIA's link to the same UN_GESTORA key at
                // index 30 gets only ON UPDATE CASCADE. A key change on UN_GESTORA therefore
                // reaches both tables, but a delete removes only the CONTA_UG rows.
                fks[6].OnDelete = "ON DELETE CASCADE";
                fks[6].OnUpdate = "ON UPDATE CASCADE";
            }
            {
                fks[7] = new ForeignK();
                fks[7].Nome = "FK_CONV_EVEN";
                fks[7].TblOrig = "CONVENIADO";
                fks[7].CpoOrig = new String[] { "CODIG_EVENT" };
                fks[7].TblRef = "TIPO_EVENTO";
                fks[7].CpoRef = new String[] { "CODIG_TIPEV" };
            }
            {
                fks[8] = new ForeignK();
                fks[8].Nome = "FK_FERIA_RESUM";
                fks[8].TblOrig = "FERIAS";
                fks[8].CpoOrig = new String[] { "CODIG_RESUM" };
                fks[8].TblRef = "RESUMO_FOLHA";
                fks[8].CpoRef = new String[] { "CODIG_RESUM" };
                // ON DELETE SET NULL keeps the FERIAS row and clears its CODIG_RESUM when the
                // RESUMO_FOLHA row goes, so that column has to accept nulls. The update rule
                // alongside it carries key changes instead of clearing the value.
                fks[8].OnDelete = "ON DELETE SET NULL";
                fks[8].OnUpdate = "ON UPDATE CASCADE";
            }
            {
                fks[9] = new ForeignK();
                fks[9].Nome = "FK_FERIA_VINCU";
                fks[9].TblOrig = "FERIAS";
                fks[9].CpoOrig = new String[] { "CODIG_VINCU" };
                fks[9].TblRef = "SERVI_VINCU";
                fks[9].CpoRef = new String[] { "CODIG_VINCU" };
            }
            {
                fks[10] = new ForeignK();
                fks[10].Nome = "FK_ITENS_PROGR";
                fks[10].TblOrig = "ITENS_PROGR";
                fks[10].CpoOrig = new String[] { "CODIG_PROGR" };
                fks[10].TblRef = "PROGRESSAO";
                fks[10].CpoRef = new String[] { "CHAVE_PROGR" };
                // Deleting a PROGRESSAO row removes its ITENS_PROGR rows, and changing its
                // CHAVE_PROGR value rewrites CODIG_PROGR in them.
                fks[10].OnDelete = "ON DELETE CASCADE";
                fks[10].OnUpdate = "ON UPDATE CASCADE";
            }
            {
                fks[11] = new ForeignK();
                fks[11].Nome = "FK_ITENS_RESUM";
                fks[11].TblOrig = "ITENS_RESUMO";
                fks[11].CpoOrig = new String[] { "CODIG_RESUM" };
                fks[11].TblRef = "RESUMO_FOLHA";
                fks[11].CpoRef = new String[] { "CODIG_RESUM" };
                // ITENS_RESUMO is one of four RESUMO_FOLHA children given both cascade rules; the
                // others are RECIBO (16), REFER_RESUMO (18) and RESCISAO (21).
                fks[11].OnDelete = "ON DELETE CASCADE";
                fks[11].OnUpdate = "ON UPDATE CASCADE";
            }
            {
                fks[12] = new ForeignK();
                fks[12].Nome = "FK_ITENS_TPEVT";
                fks[12].TblOrig = "ITENS_RESUMO";
                fks[12].CpoOrig = new String[] { "CODIG_EVENT" };
                // ITENS_RESUMO references two parents. Only the RESUMO_FOLHA link above has rules;
                // this link to TIPO_EVENTO has none.
                fks[12].TblRef = "TIPO_EVENTO";
                fks[12].CpoRef = new String[] { "CODIG_TIPEV" };
            }
            {
                fks[13] = new ForeignK();
                fks[13].Nome = "FK_CN_CARGO";
                fks[13].TblOrig = "CARGO_NIVEL";
                fks[13].CpoOrig = new String[] { "CODIG_CARGO" };
                fks[13].TblRef = "CARGO";
                fks[13].CpoRef = new String[] { "CODIG_CARGO" };
                // CARGO_NIVEL is referenced to both CARGO (here) and NIVEL (index 55), and both
                // links cascade deletes and updates. Deleting either a CARGO row or a NIVEL row
                // removes the CARGO_NIVEL rows that name it.
                fks[13].OnDelete = "ON DELETE CASCADE";
                fks[13].OnUpdate = "ON UPDATE CASCADE";
            }
            {
                fks[14] = new ForeignK();
                fks[14].Nome = "FK_NIV_TABPROG";
                fks[14].TblOrig = "NIVEL";
                fks[14].CpoOrig = new String[] { "TABEL_PROGR" };
                fks[14].TblRef = "PROGRESSAO";
                fks[14].CpoRef = new String[] { "CHAVE_PROGR" };
            }
            {
                fks[15] = new ForeignK();
                fks[15].Nome = "FK_PORTA_VINC";
                fks[15].TblOrig = "PORTARIA";
                fks[15].CpoOrig = new String[] { "CODIG_VINCU" };
                fks[15].TblRef = "SERVI_VINCU";
                fks[15].CpoRef = new String[] { "CODIG_VINCU" };
            }
            {
                fks[16] = new ForeignK();
                fks[16].Nome = "FK_RECIB_RESUM";
                fks[16].TblOrig = "RECIBO";
                fks[16].CpoOrig = new String[] { "CODIG_RESUM" };
                fks[16].TblRef = "RESUMO_FOLHA";
                fks[16].CpoRef = new String[] { "CODIG_RESUM" };
                fks[16].OnDelete = "ON DELETE CASCADE";
                fks[16].OnUpdate = "ON UPDATE CASCADE";
            }
            {
                fks[17] = new ForeignK();
                fks[17].Nome = "FK_RECIB_SERVVIN";
                fks[17].TblOrig = "RECIBO";
                fks[17].CpoOrig = new String[] { "CODIG_VINCU" };
                fks[17].TblRef = "SERVI_VINCU";
                fks[17].CpoRef = new String[] { "CODIG_VINCU" };
            }
            {
                fks[18] = new ForeignK();
                fks[18].Nome = "FK_REFER_RESUM";
                fks[18].TblOrig = "REFER_RESUMO";
                fks[18].CpoOrig = new String[] { "CODIG_RESUM" };
                fks[18].TblRef = "RESUMO_FOLHA";
                fks[18].CpoRef = new String[] { "CODIG_RESUM" };
                fks[18].OnDelete = "ON DELETE CASCADE";
                fks[18].OnUpdate = "ON UPDATE CASCADE";
            }
            {
                fks[19] = new ForeignK();
                fks[19].Nome = "FK_REFER_TIPOEV";
                fks[19].TblOrig = "REFER_RESUMO";
                fks[19].CpoOrig = new String[] { "CODIG_EVENT" };
                fks[19].TblRef = "TIPO_EVENTO";
                fks[19].CpoRef = new String[] { "CODIG_TIPEV" };
            }
            {
                fks[20] = new ForeignK();
                fks[20].Nome = "FK_RESCI_DESLI";
                fks[20].TblOrig = "RESCISAO";
                fks[20].CpoOrig = new String[] { "DESLI_RESCI" };
                fks[20].TblRef = "DESLIGAMENTO";
                // The referenced column CODIG_DESLIG differs in name from the origin column
                // DESLI_RESCI. Only key updates are cascaded into RESCISAO.
                fks[20].CpoRef = new String[] { "CODIG_DESLIG" };
                fks[20].OnUpdate = "ON UPDATE CASCADE";
            }
            {
                fks[21] = new ForeignK();
                fks[21].Nome = "FK_RESCI_RESUM";
                fks[21].TblOrig = "RESCISAO";
                fks[21].CpoOrig = new String[] { "CODIG_RESUM" };
                fks[21].TblRef = "RESUMO_FOLHA";
                fks[21].CpoRef = new String[] { "CODIG_RESUM" };
                fks[21].OnDelete = "ON DELETE CASCADE";
                fks[21].OnUpdate = "ON UPDATE CASCADE";
            }
            {
                fks[22] = new ForeignK();
                fks[22].Nome = "FK_RESCI_SERVI";
                fks[22].TblOrig = "RESCISAO";
                fks[22].CpoOrig = new String[] { "CODIG_VINCU" };
                fks[22].TblRef = "SERVI_VINCU";
                fks[22].CpoRef = new String[] { "CODIG_VINCU" };
            }
            {
                fks[23] = new ForeignK();
                fks[23].Nome = "FK_RESUMO_FOLHA";
                fks[23].TblOrig = "RESUMO_FOLHA";
                fks[23].CpoOrig = new String[] { "CODIG_FOLHA" };
                fks[23].TblRef = "FOLHA";
                fks[23].CpoRef = new String[] { "CODIG_FOLHA" };
                // This link starts a chain of cascades. Deleting one FOLHA row deletes its
                // RESUMO_FOLHA rows through this entry, and each of those deletes its
                // ITENS_RESUMO, RECIBO, REFER_RESUMO and RESCISAO rows (11, 16, 18, 21). The same
                // delete sets CODIG_RESUM to null in FERIAS and VENDA (8, 40). WEB_RESUMO (50) and
                // AVERB_FOLHA (3) get no rule from this list.
                fks[23].OnDelete = "ON DELETE CASCADE";
                fks[23].OnUpdate = "ON UPDATE CASCADE";
            }
            {
                fks[24] = new ForeignK();
                fks[24].Nome = "FK_RESUMO_FUNCAO";
                fks[24].TblOrig = "RESUMO_FOLHA";
                // RESUMO_FOLHA also points at CARGO, SECAO, SECRETARIA, SETOR and SERVI_VINCU in
                // entries 24 to 28, each through a column named differently from the referenced
                // key and none with a rule.
                fks[24].CpoOrig = new String[] { "FUNCA_SERVI" };
                fks[24].TblRef = "CARGO";
                fks[24].CpoRef = new String[] { "CODIG_CARGO" };
            }
            {
                fks[25] = new ForeignK();
                fks[25].Nome = "FK_RESUMO_SECAO";
                fks[25].TblOrig = "RESUMO_FOLHA";
                fks[25].CpoOrig = new String[] { "SECAO_SERVI" };
                fks[25].TblRef = "SECAO";
                fks[25].CpoRef = new String[] { "CODIG_SECAO" };
            }
            {
                fks[26] = new ForeignK();
                fks[26].Nome = "FK_RESUMO_SECRE";
                fks[26].TblOrig = "RESUMO_FOLHA";
                fks[26].CpoOrig = new String[] { "EMPRE_SERVI" };
                fks[26].TblRef = "SECRETARIA";
                fks[26].CpoRef = new String[] { "CODIG_SECRE" };
            }
            {
                fks[27] = new ForeignK();
                fks[27].Nome = "FK_RESUMO_SETOR";
                fks[27].TblOrig = "RESUMO_FOLHA";
                fks[27].CpoOrig = new String[] { "SETOR_SERVI" };
                fks[27].TblRef = "SETOR";
                fks[27].CpoRef = new String[] { "CODIG_SETOR" };
            }
            {
                fks[28] = new ForeignK();
                fks[28].Nome = "FK_RESUMO_VINCU";
                fks[28].TblOrig = "RESUMO_FOLHA";
                fks[28].CpoOrig = new String[] { "CODIG_VINCU" };
                fks[28].TblRef = "SERVI_VINCU";
                fks[28].CpoRef = new String[] { "CODIG_VINCU" };
            }
            {
                fks[29] = new ForeignK();
                fks[29].Nome = "FK_SECRE_UNCONT";
                fks[29].TblOrig = "SECRETARIA";
                fks[29].CpoOrig = new String[] { "UNCON_SECRE" };
                fks[29].TblRef = "UNID_CONTROLE";
                // SECRETARIA is the origin of five links (29, 30, 53, 67 and this one). Only the
                // two to UNID_CONTROLE and UN_GESTORA carry key updates into it.
                fks[29].CpoRef = new String[] { "CODIG_CONTR" };
                fks[29].OnUpdate = "ON UPDATE CASCADE";
            }
            {
                fks[30] = new ForeignK();
                fks[30].Nome = "FK_SECRE_UNGES";
                fks[30].TblOrig = "SECRETARIA";
                fks[30].CpoOrig = new String[] { "GESTO_SECRE" };
                fks[30].TblRef = "UN_GESTORA";
                fks[30].CpoRef = new String[] { "CODIG_UNGES" };
                fks[30].OnUpdate = "ON UPDATE CASCADE";
            }
            {
                fks[31] = new ForeignK();
                fks[31].Nome = "FK_SERVI_VINCU_CARGO";
                fks[31].TblOrig = "SERVI_VINCU";
                // SERVI_VINCU holds two columns that both reference CARGO.CODIG_CARGO: CODIG_CARGO
                // here and FUNCA_SERVI at index 33. The same pattern repeats in MOV_FUNCAO (46)
                // and RESUMO_FOLHA (24).
                fks[31].CpoOrig = new String[] { "CODIG_CARGO" };
                fks[31].TblRef = "CARGO";
                fks[31].CpoRef = new String[] { "CODIG_CARGO" };
            }
            {
                fks[32] = new ForeignK();
                fks[32].Nome = "FK_SERVI_VINCU_EMPRE";
                fks[32].TblOrig = "SERVI_VINCU";
                fks[32].CpoOrig = new String[] { "CODIG_EMPRE" };
                fks[32].TblRef = "SECRETARIA";
                fks[32].CpoRef = new String[] { "CODIG_SECRE" };
            }
            {
                fks[33] = new ForeignK();
                fks[33].Nome = "FK_SERVI_VINCU_FUNCA";
                fks[33].TblOrig = "SERVI_VINCU";
                fks[33].CpoOrig = new String[] { "FUNCA_SERVI" };
                fks[33].TblRef = "CARGO";
                fks[33].CpoRef = new String[] { "CODIG_CARGO" };
            }
            {
                fks[34] = new ForeignK();
                fks[34].Nome = "FK_SERVI_VINCU_SECAO";
                fks[34].TblOrig = "SERVI_VINCU";
                fks[34].CpoOrig = new String[] { "SECAO_SERVI" };
                fks[34].TblRef = "SECAO";
                fks[34].CpoRef = new String[] { "CODIG_SECAO" };
            }
            {
                fks[35] = new ForeignK();
                fks[35].Nome = "FK_SERVI_VINCU_SERVI";
                fks[35].TblOrig = "SERVI_VINCU";
                fks[35].CpoOrig = new String[] { "CODIG_SERVI" };
                fks[35].TblRef = "SERVIDOR";
                fks[35].CpoRef = new String[] { "CODIG_SERVI" };
            }
            {
                fks[36] = new ForeignK();
                fks[36].Nome = "FK_SERVI_VINCU_SETOR";
                fks[36].TblOrig = "SERVI_VINCU";
                fks[36].CpoOrig = new String[] { "CODIG_SETOR" };
                fks[36].TblRef = "SETOR";
                fks[36].CpoRef = new String[] { "CODIG_SETOR" };
            }
            {
                fks[37] = new ForeignK();
                fks[37].Nome = "FK_SETOR_RPM";
                fks[37].TblOrig = "SETOR";
                fks[37].CpoOrig = new String[] { "CODIG_RPMST" };
                fks[37].TblRef = "RPM_SETOR";
                fks[37].CpoRef = new String[] { "CODIG_SETOR" };
                // RPM_SETOR.CODIG_SETOR is referenced from SETOR here with update cascading, and
                // from CARGO at index 64 with no rule.
                fks[37].OnUpdate = "ON UPDATE CASCADE";
            }
            {
                fks[38] = new ForeignK();
                fks[38].Nome = "FK_TPEV_RPMEVT";
                fks[38].TblOrig = "TIPO_EVENTO";
                // TIPO_EVENTO is referenced by several tables, and is itself the origin of two
                // links: this one to RPM_EVENTO, which cascades updates, and one to CONTEXTR_TPEVT
                // at index 60, which has no rule.
                fks[38].CpoOrig = new String[] { "EVVIN_TIPEV" };
                fks[38].TblRef = "RPM_EVENTO";
                fks[38].CpoRef = new String[] { "CODIG_RPMEV" };
                fks[38].OnUpdate = "ON UPDATE CASCADE";
            }
            {
                fks[39] = new ForeignK();
                fks[39].Nome = "FK_VENDA_FORNE";
                fks[39].TblOrig = "VENDA";
                fks[39].CpoOrig = new String[] { "FORNE_VENDA" };
                fks[39].TblRef = "FORNECEDOR";
                // The referenced key is FORNECEDOR.CNPJ_FORNE rather than a column starting with
                // CODIG_, so the key naming pattern seen elsewhere is not a rule this list relies
                // on.
                fks[39].CpoRef = new String[] { "CNPJ_FORNE" };
            }
            {
                fks[40] = new ForeignK();
                fks[40].Nome = "FK_VENDA_RESUM";
                fks[40].TblOrig = "VENDA";
                fks[40].CpoOrig = new String[] { "CODIG_RESUM" };
                fks[40].TblRef = "RESUMO_FOLHA";
                fks[40].CpoRef = new String[] { "CODIG_RESUM" };
                // Unlike FERIAS at index 8, VENDA gets SET NULL on delete but no update rule. A
                // changed CODIG_RESUM value on RESUMO_FOLHA is therefore not carried into VENDA by
                // this entry.
                fks[40].OnDelete = "ON DELETE SET NULL";
            }
            {
                fks[41] = new ForeignK();
                fks[41].Nome = "FK_SETOR_SECRE";
                fks[41].TblOrig = "SETOR_SECRE";
                fks[41].CpoOrig = new String[] { "CODIG_SECRE" };
                fks[41].TblRef = "SECRETARIA";
                fks[41].CpoRef = new String[] { "CODIG_SECRE" };
            }
            {
                fks[42] = new ForeignK();
                fks[42].Nome = "FK_SETOR_SETOR";
                fks[42].TblOrig = "SETOR_SECRE";
                fks[42].CpoOrig = new String[] { "CODIG_SETOR" };
                fks[42].TblRef = "SECAO";
                fks[42].CpoRef = new String[] { "CODIG_SECAO" };
            }
            {
                fks[43] = new ForeignK();
                fks[43].Nome = "FK_SECRERPMCARGO";
                fks[43].TblOrig = "SECRERPMCARGO";
                fks[43].CpoOrig = new String[] { "CODIG_RPMCG" };
                // RPMCARGO.CODIG_CARGO is referenced from CARGO (5), SECRERPMCARGO (here) and
                // EVENT_RPMCARGO (70). Only this entry lacks ON UPDATE CASCADE.
                fks[43].TblRef = "RPMCARGO";
                fks[43].CpoRef = new String[] { "CODIG_CARGO" };
            }
            {
                fks[44] = new ForeignK();
                fks[44].Nome = "FK_SECRESECRE";
                fks[44].TblOrig = "SECRERPMCARGO";
                fks[44].CpoOrig = new String[] { "CODIG_SECRE" };
                fks[44].TblRef = "SECRETARIA";
                fks[44].CpoRef = new String[] { "CODIG_SECRE" };
            }
            {
                fks[45] = new ForeignK();
                fks[45].Nome = "FK_MOVFCSV";
                fks[45].TblOrig = "MOV_FUNCAO";
                fks[45].CpoOrig = new String[] { "CODIG_VINCU" };
                fks[45].TblRef = "SERVI_VINCU";
                fks[45].CpoRef = new String[] { "CODIG_VINCU" };
            }
            {
                fks[46] = new ForeignK();
                fks[46].Nome = "FK_MOVCARG";
                fks[46].TblOrig = "MOV_FUNCAO";
                fks[46].CpoOrig = new String[] { "FUNCA_SERVI" };
                fks[46].TblRef = "CARGO";
                fks[46].CpoRef = new String[] { "CODIG_CARGO" };
            }
            {
                fks[47] = new ForeignK();
                fks[47].Nome = "FK_PLANOUO_UO";
                fks[47].TblOrig = "PLANOUO";
                fks[47].CpoOrig = new String[] { "UNORC_PLANO" };
                fks[47].TblRef = "SECRETARIA";
                fks[47].CpoRef = new String[] { "CODIG_SECRE" };
            }
            {
                fks[48] = new ForeignK();
                fks[48].Nome = "FK_PLANOUOPLANFOL";
                fks[48].TblOrig = "PLANOUO";
                fks[48].CpoOrig = new String[] { "ELEME_PLANO" };
                fks[48].TblRef = "PLANOFOLHA";
                fks[48].CpoRef = new String[] { "CODIG_PLANO" };
            }
            {
                fks[49] = new ForeignK();
                fks[49].Nome = "FK_PLANOUOPJTATV";
                fks[49].TblOrig = "PLANOUO";
                fks[49].CpoOrig = new String[] { "PJATV_PLANO" };
                fks[49].TblRef = "PROJATIV";
                fks[49].CpoRef = new String[] { "CODIG_PJATV" };
            }
            {
                fks[50] = new ForeignK();
                fks[50].Nome = "FK_WEBRS_RESUM";
                fks[50].TblOrig = "WEB_RESUMO";
                fks[50].CpoOrig = new String[] { "CODIG_RESUM" };
                fks[50].TblRef = "RESUMO_FOLHA";
                fks[50].CpoRef = new String[] { "CODIG_RESUM" };
            }
            {
                fks[51] = new ForeignK();
                fks[51].Nome = "FK_WEBMSGUSER";
                fks[51].TblOrig = "WEB_MENSA";
                fks[51].CpoOrig = new String[] { "CODIG_MENSA" };
                // The origin here is WEB_MENSA and the referenced table is WEBMSG_FUNCI, with the
                // same column name on both sides.
                fks[51].TblRef = "WEBMSG_FUNCI";
                fks[51].CpoRef = new String[] { "CODIG_MENSA" };
            }
            {
                fks[52] = new ForeignK();
                fks[52].Nome = "FK_ITEM_FILTRO";
                fks[52].TblOrig = "ITEM_FILTRO";
                fks[52].CpoOrig = new String[] { "CHAVE_FILTRO" };
                fks[52].TblRef = "FILTRO";
                fks[52].CpoRef = new String[] { "CHAVE_FILTRO" };
                // Only the delete rule is set. Removing a FILTRO row removes its ITEM_FILTRO rows,
                // but changing CHAVE_FILTRO on FILTRO is not carried over by this entry.
                fks[52].OnDelete = "ON DELETE CASCADE";
            }
            {
                fks[53] = new ForeignK();
                fks[53].Nome = "FK_UO_UOVINC";
                fks[53].TblOrig = "SECRETARIA";
                fks[53].CpoOrig = new String[] { "UOVIN_SECRE" };
                // TblOrig and TblRef name the same table, so a SECRETARIA row's UOVIN_SECRE holds
                // the CODIG_SECRE of another row in SECRETARIA. No delete or update rule is set.
                fks[53].TblRef = "SECRETARIA";
                fks[53].CpoRef = new String[] { "CODIG_SECRE" };
            }
            {
                fks[54] = new ForeignK();
                fks[54].Nome = "FK_VINCEX_VINCU";
                fks[54].TblOrig = "SERVI_VINCU_EX";
                // The origin column CODIG_VINEX in SERVI_VINCU_EX points at
                // SERVI_VINCU.CODIG_VINCU.
                fks[54].CpoOrig = new String[] { "CODIG_VINEX" };
                fks[54].TblRef = "SERVI_VINCU";
                fks[54].CpoRef = new String[] { "CODIG_VINCU" };
            }
            {
                fks[55] = new ForeignK();
                fks[55].Nome = "FK_CN_NIVEL";
                fks[55].TblOrig = "CARGO_NIVEL";
                fks[55].CpoOrig = new String[] { "CODIG_NIVEL" };
                fks[55].TblRef = "NIVEL";
                fks[55].CpoRef = new String[] { "CODIG_NIVEL" };
                fks[55].OnDelete = "ON DELETE CASCADE";
                fks[55].OnUpdate = "ON UPDATE CASCADE";
            }
            {
                fks[56] = new ForeignK();
                fks[56].Nome = "FK_EVDEST_VINC_ORIG";
                fks[56].TblOrig = "EVENT_DEST";
                fks[56].CpoOrig = new String[] { "MATRI_ORIGE" };
                fks[56].TblRef = "SERVI_VINCU";
                fks[56].CpoRef = new String[] { "CODIG_VINCU" };
                // EVENT_DEST references SERVI_VINCU through two columns, MATRI_ORIGE here and
                // MATRI_DESTI at index 57, and both cascade. Deleting one SERVI_VINCU row removes
                // every EVENT_DEST row that names it on either side.
                fks[56].OnDelete = "ON DELETE CASCADE";
                fks[56].OnUpdate = "ON UPDATE CASCADE";
            }
            {
                fks[57] = new ForeignK();
                fks[57].Nome = "FK_EVDEST_VINC_DEST";
                fks[57].TblOrig = "EVENT_DEST";
                fks[57].CpoOrig = new String[] { "MATRI_DESTI" };
                fks[57].TblRef = "SERVI_VINCU";
                fks[57].CpoRef = new String[] { "CODIG_VINCU" };
                fks[57].OnDelete = "ON DELETE CASCADE";
                fks[57].OnUpdate = "ON UPDATE CASCADE";
            }
            {
                fks[58] = new ForeignK();
                fks[58].Nome = "FK_EVTFX_TPEVT";
                fks[58].TblOrig = "EVEN_FIXO";
                // EVEN_FIXO references both TIPO_EVENTO (here) and SERVI_VINCU (59), neither with
                // a rule.
                fks[58].CpoOrig = new String[] { "CODIG_EVENT" };
                fks[58].TblRef = "TIPO_EVENTO";
                fks[58].CpoRef = new String[] { "CODIG_TIPEV" };
            }
            {
                fks[59] = new ForeignK();
                fks[59].Nome = "FK_EVTFX_VINCU";
                fks[59].TblOrig = "EVEN_FIXO";
                fks[59].CpoOrig = new String[] { "CODIG_VINCU" };
                fks[59].TblRef = "SERVI_VINCU";
                fks[59].CpoRef = new String[] { "CODIG_VINCU" };
            }
            {
                fks[60] = new ForeignK();
                fks[60].Nome = "FK_CTEXTTPEVT";
                fks[60].TblOrig = "TIPO_EVENTO";
                // The column name EXTRA_TIPEV is the same on both sides. The origin is
                // TIPO_EVENTO, which is also the referenced table of many other entries.
                fks[60].CpoOrig = new String[] { "EXTRA_TIPEV" };
                fks[60].TblRef = "CONTEXTR_TPEVT";
                fks[60].CpoRef = new String[] { "EXTRA_TIPEV" };
            }
            {
                fks[61] = new ForeignK();
                fks[61].Nome = "FK_CAT_VINCU";
                fks[61].TblOrig = "CAT";
                fks[61].CpoOrig = new String[] { "CODIG_VINCU" };
                fks[61].TblRef = "SERVI_VINCU";
                fks[61].CpoRef = new String[] { "CODIG_VINCU" };
            }
            {
                fks[62] = new ForeignK();
                fks[62].Nome = "FK_CS_CARGO";
                fks[62].TblOrig = "CARGO_SALARIO";
                fks[62].CpoOrig = new String[] { "CODIG_CARGO" };
                fks[62].TblRef = "CARGO";
                fks[62].CpoRef = new String[] { "CODIG_CARGO" };
            }
            {
                fks[63] = new ForeignK();
                fks[63].Nome = "FK_OBS_SERVI";
                fks[63].TblOrig = "OBS_SERVIDOR";
                fks[63].CpoOrig = new String[] { "CODIG_SERVI" };
                fks[63].TblRef = "SERVIDOR";
                fks[63].CpoRef = new String[] { "CODIG_SERVI" };
            }
            {
                fks[64] = new ForeignK();
                fks[64].Nome = "FK_CARGO_RPMSETOR";
                fks[64].TblOrig = "CARGO";
                fks[64].CpoOrig = new String[] { "CODIG_RPMST" };
                fks[64].TblRef = "RPM_SETOR";
                fks[64].CpoRef = new String[] { "CODIG_SETOR" };
            }
            {
                fks[65] = new ForeignK();
                fks[65].Nome = "FK_PSDEP_EVEN";
                fks[65].TblOrig = "PENSAO_DEP";
                fks[65].CpoOrig = new String[] { "CODIG_EVENT" };
                fks[65].TblRef = "TIPO_EVENTO";
                fks[65].CpoRef = new String[] { "CODIG_TIPEV" };
            }
            {
                fks[66] = new ForeignK();
                fks[66].Nome = "FK_PSDEP_DEPEN";
                fks[66].TblOrig = "PENSAO_DEP";
                fks[66].CpoOrig = new String[] { "CODIG_DEPEN" };
                fks[66].TblRef = "DEPENDENTE";
                fks[66].CpoRef = new String[] { "CODIG_DEPEN" };
            }
            {
                fks[67] = new ForeignK();
                fks[67].Nome = "FK_UNORC_LOTAC";
                fks[67].TblOrig = "SECRETARIA";
                fks[67].CpoOrig = new String[] { "LOTAC_SECRE" };
                fks[67].TblRef = "LOTACAO";
                fks[67].CpoRef = new String[] { "CODIG_LOTAC" };
            }
            {
                fks[68] = new ForeignK();
                fks[68].Nome = "FK_SV_SIAO";
                fks[68].TblOrig = "SERVI_VINCU_SIAP";
                fks[68].CpoOrig = new String[] { "CODIG_VINCU" };
                fks[68].TblRef = "SERVI_VINCU";
                fks[68].CpoRef = new String[] { "CODIG_VINCU" };
            }
            {
                fks[69] = new ForeignK();
                fks[69].Nome = "FK_EVENTRPMCG_EVT";
                fks[69].TblOrig = "EVENT_RPMCARGO";
                fks[69].CpoOrig = new String[] { "CODIG_EVENT" };
                fks[69].TblRef = "TIPO_EVENTO";
                fks[69].CpoRef = new String[] { "CODIG_TIPEV" };
                // EVENT_RPMCARGO's two links, here and at index 70, both cascade key updates from
                // TIPO_EVENTO and RPMCARGO, and neither sets a delete rule.
                fks[69].OnUpdate = "ON UPDATE CASCADE";
            }
            {
                fks[70] = new ForeignK();
                fks[70].Nome = "FK_EVENTRPMCG_RPMCG";
                fks[70].TblOrig = "EVENT_RPMCARGO";
                fks[70].CpoOrig = new String[] { "CODIG_RPMCG" };
                fks[70].TblRef = "RPMCARGO";
                fks[70].CpoRef = new String[] { "CODIG_CARGO" };
                fks[70].OnUpdate = "ON UPDATE CASCADE";
            }
            {
                fks[71] = new ForeignK();
                fks[71].Nome = "FK_USUAR_SV";
                fks[71].TblOrig = "USUARIO";
                fks[71].CpoOrig = new String[] { "CODIG_VINCU" };
                fks[71].TblRef = "SERVI_VINCU";
                fks[71].CpoRef = new String[] { "CODIG_VINCU" };
            }
            {
                fks[72] = new ForeignK();
                fks[72].Nome = "FK_ESOC_INSTI";
                fks[72].TblOrig = "ESOCIAL";
                fks[72].CpoOrig = new String[] { "CODIG_INSTI" };
                fks[72].TblRef = "INSTITUICAO";
                fks[72].CpoRef = new String[] { "CODIG_INSTI" };
            }
            {
                fks[73] = new ForeignK();
                fks[73].Nome = "FK_ITENS_ESAVUL";
                fks[73].TblOrig = "ITEM_ESAVUL";
                fks[73].CpoOrig = new String[] { "CHAVE_AVULS" };
                fks[73].TblRef = "ESOCIAL_AVUL";
                fks[73].CpoRef = new String[] { "CHAVE_AVULS" };
                // Deleting an ESOCIAL_AVUL row removes its ITEM_ESAVUL rows. ESOCIAL_AVUL's own
                // link to INSTITUICAO at index 76 has no rule.
                fks[73].OnDelete = "ON DELETE CASCADE";
                fks[73].OnUpdate = "ON UPDATE CASCADE";
            }
            {
                fks[74] = new ForeignK();
                fks[74].Nome = "FK_CATAGNOC_VINCU";
                fks[74].TblOrig = "CAT_AGNOCIV";
                fks[74].CpoOrig = new String[] { "CODIG_VINCU" };
                fks[74].TblRef = "SERVI_VINCU";
                fks[74].CpoRef = new String[] { "CODIG_VINCU" };
            }
            {
                fks[75] = new ForeignK();
                fks[75].Nome = "FK_MONSA_VINCU";
                fks[75].TblOrig = "MONIT_SAUDE";
                fks[75].CpoOrig = new String[] { "CODIG_VINCU" };
                fks[75].TblRef = "SERVI_VINCU";
                fks[75].CpoRef = new String[] { "CODIG_VINCU" };
            }
            {
                fks[76] = new ForeignK();
                fks[76].Nome = "FK_ESOCAV_INSTI";
                fks[76].TblOrig = "ESOCIAL_AVUL";
                fks[76].CpoOrig = new String[] { "CODIG_INSTI" };
                fks[76].TblRef = "INSTITUICAO";
                fks[76].CpoRef = new String[] { "CODIG_INSTI" };
            }
            {
                fks[77] = new ForeignK();
                fks[77].Nome = "FK_FCESPEC_VINCU";
                fks[77].TblOrig = "FUNC_ESPEC";
                fks[77].CpoOrig = new String[] { "CODIG_VINCU" };
                fks[77].TblRef = "SERVI_VINCU";
                fks[77].CpoRef = new String[] { "CODIG_VINCU" };
            }
            {
                fks[78] = new ForeignK();
                fks[78].Nome = "FK_FCPENAL_VINCU";
                fks[78].TblOrig = "FUNC_PENAL";
                fks[78].CpoOrig = new String[] { "CODIG_VINCU" };
                fks[78].TblRef = "SERVI_VINCU";
                fks[78].CpoRef = new String[] { "CODIG_VINCU" };
            }
            {
                fks[79] = new ForeignK();
                fks[79].Nome = "FK_MODTRAB_VINCU";
                fks[79].TblOrig = "FUNC_MODTRAB";
                fks[79].CpoOrig = new String[] { "CODIG_VINCU" };
                fks[79].TblRef = "SERVI_VINCU";
                fks[79].CpoRef = new String[] { "CODIG_VINCU" };
            }
            {
                // Index 80 is the last slot, one below the array length of 81 set at the top.
                fks[80] = new ForeignK();
                fks[80].Nome = "FK_MODTRAB_MOD";
                fks[80].TblOrig = "FUNC_MODTRAB";
                fks[80].CpoOrig = new String[] { "CODIG_MODAL" };
                fks[80].TblRef = "MOD_TRABALHO";
                fks[80].CpoRef = new String[] { "CODIG_MODAL" };
            }
            // Returns the array that was just filled, holding 81 populated entries in index order.
            return fks;
        }


    }
}
