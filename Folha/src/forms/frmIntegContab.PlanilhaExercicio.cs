/*
 * Builds an annual expense spreadsheet from payroll integration data. For one competence month,
 * getTblEmpenByCpt queries the project/activity, sector, employer and payroll combinations. It
 * passes each combination to getTblsLctoPgtEmpen and sums the results into one table keyed by
 * project/activity and element. The button handler calls it for each month of a chosen year, with
 * one column per month. It groups labelled element rows under a header row for each
 * project/activity, then exports the grid to Excel and opens the file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using comum;
using Folha;
using Componentes.SYRELIN.Bases;
using Folha.classes;
using Microsoft.CSharp;

namespace Folha.forms {
  public partial class frmIntegContab : frmDialogo {

    private DataTable getTblEmpenByCpt(String compet, bool mesRefer) {
      utils.inicParada("Processando o mês: "+compet);
      // With mesRefer true the month filter uses the payroll competence; otherwise it uses the
      // accounting competence, which is what the annual report passes.
      String s1 = "F.COMPE_FOLHA";
      if (!mesRefer) {
        s1 = "F.COMPE_CONTA";
      }
      DataTable v = new System.Data.DataTable();

      String x;
      x = "select PJATUO.CODIG_PJATV, PJATUO.PRINC_PJATV, RF.SETOR_SERVI, "+
        "       RF.EMPRE_SERVI, F.CODIG_FOLHA "+
        "from INTEG_RESUMO RF "+
        "     join INTEG_FOLHA F "+
        "       on RF.CODIG_FOLHA = F.CODIG_FOLHA "+
        "     join INTEG_SECRETARIA SEC "+
        "       on RF.EMPRE_SERVI = SEC.CODIG_SECRE "+
        "     join INTEG_SETOR ST "+
        "       on RF.SETOR_SERVI = ST.CODIG_SETOR "+
        "     join INTEG_PRJATIV_UO PJATUO "+
        "       on SEC.CODIG_SECRE = PJATUO.CODIG_SECRE "+
        "where "+s1+" = '"+frmESocial.getCptNumeric(compet).Replace("'", "''")+"' "+
        "group by PJATUO.CODIG_PJATV, PJATUO.PRINC_PJATV, RF.SETOR_SERVI, "+
        "         RF.EMPRE_SERVI, F.CODIG_FOLHA";
      DataSet s = this.FIntResum.getDataSet(x);

      v.Columns.Add("PROJ_ATIV");
      v.Columns.Add("ORDEM");
      v.Columns.Add("ELEMENTO");
      v.Columns.Add("DESCRICAO");
      v.Columns.Add("VALOR");
      DataTable[] vClc;
      DataRow vLin;
      String vEls;
      foreach (DataRow vR in s.Tables[0].Rows) {
        utils.cancParada(s.Tables[0].Rows.Count, false);
        vClc = this.getTblsLctoPgtEmpen(Funcoes.StrToInt(vR["CODIG_PJATV"].ToString()),
          vR["PRINC_PJATV"].ToString().Equals("1"),
          Funcoes.StrToInt(vR["EMPRE_SERVI"].ToString()),
          Funcoes.StrToInt(vR["SETOR_SERVI"].ToString()), "2",
          vR["CODIG_FOLHA"].ToString()
        );
        foreach (DataRow vR1 in vClc[0].Rows) {
          vEls = vR1["ELEMENTO"].ToString();
          // Elements longer than nine characters are cut to nine and end in ".00", so
          // "3.1.90.11.01.02" becomes "3.1.90.11.00" and all its sub-elements share one row.
          if (vEls.Length > 9)
            vEls = vEls.Substring(0, 9) + ".00";
          // An existing row for this project/activity and element accumulates the value; otherwise
          // a new row is created.
          vLin = utils.getLinhaTBL(v, "PROJ_ATIV", "ELEMENTO",
            vR["CODIG_PJATV"].ToString(), vEls
          );
          if (vLin != null)
            vLin["VALOR"] = (Funcoes.StrToCurr(vLin["VALOR"].ToString()) +
              Funcoes.StrToCurr(vR1["VALOR"].ToString())).ToString();
          else {
            vLin = v.NewRow();
            vLin["PROJ_ATIV"] = vR["CODIG_PJATV"].ToString();
            // Elements whose digits start with 319013 get ORDEM 2, so they sort after the other
            // elements of the same project/activity.
            if (Funcao.soNumero(vEls).StartsWith("319013"))
              vLin["ORDEM"] = "2";
            else
              vLin["ORDEM"] = "1";
            vLin["ELEMENTO"] = vEls;
            vLin["DESCRICAO"] = vR1["DESCRICAO"].ToString();
            vLin["VALOR"] = vR1["VALOR"].ToString();
            v.Rows.Add(vLin);
          }
        }
        vClc = null;
      }

      // All columns are untyped, so the sort compares them as strings; ToTable returns a copy in
      // that order.
      v.DefaultView.Sort = "PROJ_ATIV, ORDEM, ELEMENTO";

      utils.finalParada();
      return v.DefaultView.ToTable();
    }

    private void btnPlanTotExerc_Click(object sender, EventArgs e) {
      this.btnPlanTotExerc.Enabled = false;
      SaveFileDialog vArq = new SaveFileDialog();
      vArq.FileName = "RelAnual.xls";
      if (vArq.ShowDialog() == DialogResult.OK) {
        String vExer = utils.inputQuery("Informe o exercício:", DateTime.Now.Year.ToString(), false);
        DataTable v, F = new DataTable();
        F.Columns.Add("FOPAG");
        F.Columns.Add("PROJ_ATIV");
        String c, fop, pjat;
        DataRow L;
        Boolean x = false;
        if (Funcoes.StrToInt(vExer) > 0) {
          // Each month is read in turn, from 1 to 12.
          for (int i = 1; i <= 12; i++) {
            c = i.ToString().PadLeft(2, '0') + "/" + vExer.ToString();
            v = getTblEmpenByCpt(c, false);
            // The loop stops at the first month with no rows, so later months are never read; data
            // through June yields columns JAN to JUN.
            if (v.Rows.Count == 0) break;
            // The column name is the month's abbreviation in the current culture, upper-cased.
            c = Funcoes.StrToDate("01/" + c).ToString("MMM").ToUpper();
            if (!Funcoes.columExist(F, c))
              F.Columns.Add(c);
            foreach (DataRow r in v.Rows) {
              x = false;
              fop = r["ELEMENTO"].ToString();
              if (Funcao.soNumero(r["ELEMENTO"].ToString()).StartsWith("319004")) { //CONTRATAÇÃO POR TEMPO DETERMINADO
                fop += " Contratação por tempo determinado";
              } else if (Funcao.soNumero(r["ELEMENTO"].ToString()).StartsWith("319011")) { //VENCIMENTOS E VANTAGENS FIXAS - PESSOAL CIVIL
                fop += " Vencimentos e vant. fixas pessoal civil";
              } else if (Funcao.soNumero(r["ELEMENTO"].ToString()).StartsWith("319016")) {
                fop += " Horas extras";
              } else if (Funcao.soNumero(r["ELEMENTO"].ToString()).StartsWith("339046")) {
                fop += " Auxilio Alimentação";
              } else if (Funcao.soNumero(r["ELEMENTO"].ToString()).StartsWith("339049")) {
                fop += " Auxilio Transporte";
              } else if (Funcao.soNumero(r["ELEMENTO"].ToString()).StartsWith("319013")) { //Obrigações Patronais
                fop += " Obrigaçãoes patronais";
              } else if (Funcao.soNumero(r["ELEMENTO"].ToString()).Equals("3")) {
                x = true;
              } else if (Funcao.soNumero(r["ELEMENTO"].ToString()).Equals("4")) {
                x = true;
              }
              if (!x) {
                // When this label and project/activity already have a row, only the current
                // month's cell is set.
                L = utils.getLinhaTBL(F, "FOPAG", "PROJ_ATIV", fop, r["PROJ_ATIV"].ToString());
                if (L != null)
                  L[c] = r["VALOR"].ToString();
                else {
                  pjat = pjat = Funcoes.FmtPjtAtiv(r["PROJ_ATIV"].ToString());
                  DataRow H = utils.getLinhaTBL(F, "PROJ_ATIV", pjat);
                  // A project/activity not seen before gets a header row holding its formatted
                  // code in both columns; the detail row is then appended after it.
                  if (H == null) F.Rows.Add(new Object[] { pjat, pjat });
                  L = F.NewRow();
                  L["FOPAG"] = fop;
                  L["PROJ_ATIV"] = r["PROJ_ATIV"].ToString();
                  L[c] = r["VALOR"].ToString();
                  if (H == null) F.Rows.Add(L);
                  else {
                    // The new row goes after the header and after any detail rows already carrying
                    // the same raw project/activity code, keeping each group together.
                    int k = F.Rows.IndexOf(H) + 1;
                    while (k < F.Rows.Count && F.Rows[k]["PROJ_ATIV"].ToString().Equals(r["PROJ_ATIV"].ToString())) k++;
                    F.Rows.InsertAt(L, k);
                  }
                }
              }
            }
            v.Dispose();
          }
        }
        // PROJ_ATIV is only used for grouping and is dropped before export. Header rows stay
        // recognisable through the formatted code in FOPAG.
        F.Columns.Remove("PROJ_ATIV");
        // Runs even when the year is not a positive number, which exports a sheet with only the
        // FOPAG column.
        ModelPers.getExcelTbl(F, vArq.FileName, true,
          "|JAN|FEV|MAR|ABR|MAI|JUN|JUL|AGO|SET|OUT|NOV|DEZ|", true,
          new String[]{"RELATÓRIO DESPESA ANUAL", "Exercício: "+ vExer.ToString()}
        );
        utils.abreArquiv(vArq.FileName);
        F.Dispose();
      }
      // The button is re-enabled whether or not a file was chosen.
      this.btnPlanTotExerc.Enabled = true;
      vArq.Dispose();
    }

    protected override void Dispose(bool disposing) {
      // Designer components are released only on an explicit dispose, not from a finalizer.
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
