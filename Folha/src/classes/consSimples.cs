/*
 * Base for the lookup classes in this namespace, adding a picker dialog and a name search on top
 * of SYRELINConsSimples. Consultar turns an array of lookup items into a DataTable and shows it in
 * frmConsSimples. When the user confirms, it writes the chosen code and text back into this
 * instance. getNome searches the same kind of array for this instance's Chave. Both methods branch
 * on ToString() matching full class names, which is how NivelCarg, auxCtaUG, VinculRais and
 * CatSIOPEspec get their extra columns, sorting or widths.
 */
using System;
using Componentes.SYRELIN.Bases;
using System.Data;

namespace Folha.classes
{
    public abstract class ConsSimples : SYRELINConsSimples
    {
		public override void Consultar(SYRELINConsSimples[] objetos, string vlrPadr)
		{
                // Renaming or moving a class, or overriding ToString, makes these name comparisons
                // fail and silently drops that class's special handling.
                bool ehNivCarg = ToString().Equals("Folha.classes.NivelCarg");
                global::Folha.forms.frmConsSimples consulta = new global::Folha.forms.frmConsSimples(null, "ConsSimples", "");
                // Columns are added without a type, so they hold strings, and any sorting on
                // CODIGO is by text rather than by number.
                DataTable tblCons = new DataTable();
                tblCons.Columns.Add("CODIGO");
                tblCons.Columns.Add("DESCRICAO");
                if (ehNivCarg)
                    tblCons.Columns.Add("VALOR");
                else if (ToString().Equals("Folha.classes.auxCtaUG"))
                    tblCons.Columns.Add("AGENCIA");

                // A null array gives an empty grid, and the OK button is then disabled.
                if (objetos != null)
                {
                    for (int x = 0; x < objetos.Length; x++)
                    {
                        DataRow row = tblCons.NewRow();
                        row["CODIGO"] = objetos[x].Chave;
                        row["DESCRICAO"] = objetos[x].Nome;
                        // The cast assumes every element of the array has the same type as this
                        // instance.
                        if (ehNivCarg)
                            row["VALOR"] = ((NivelCarg)objetos[x]).Valor.ToString("n");
                        else if (ToString().Equals("Folha.classes.auxCtaUG"))
                            row["AGENCIA"] = ((auxCtaUG)objetos[x]).Agenc;
                        tblCons.Rows.Add(row);
                    }
                }
                // VinculRais is ordered by code text, CatSIOPEspec keeps array order, and every
                // other class is ordered by description. Because CODIGO holds strings, the
                // VinculRais codes stay in numeric order only because all of them have two digits;
                // a code 5 would sort after 40.
                if(ToString().Equals("Folha.classes.VinculRais"))
                    tblCons.DefaultView.Sort = "CODIGO";
                else
                    if (!ToString().Equals("Folha.classes.CatSIOPEspec"))
                        tblCons.DefaultView.Sort = "DESCRICAO";
                tblCons = tblCons.DefaultView.ToTable();
                consulta.listaCons.DataSource = tblCons;
                // Column indexes follow the order in which columns were added: 0 is the code, 1
                // the description and 2 the optional extra column.
                consulta.listaCons.Columns[0].HeaderText = "CÓDIGO";
			    consulta.listaCons.Columns[0].Width = 60;
                consulta.listaCons.Columns[1].HeaderText = "DESCRIÇÃO";
                if (ehNivCarg)
                {
                    consulta.listaCons.Columns[1].Width = 250;
                    consulta.listaCons.Columns[2].Width = 70;
                    consulta.listaCons.Columns[2].DefaultCellStyle.Alignment
                        = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                }
                else if (ToString().Equals("Folha.classes.auxCtaUG"))
                {
                    consulta.listaCons.Columns[1].Width = 250;
                    consulta.listaCons.Columns[2].Width = 70;
                }
                else
                {
                    if (ToString().Equals("Folha.classes.VinculRais"))
                    {
                        consulta.Width = 800;
                        consulta.listaCons.Columns[1].Width = 700;
                    }
                    else
                        consulta.listaCons.Columns[1].Width = TamDesc;
                }

                consulta.btnOk.Enabled = consulta.listaCons.Rows.Count > 0;
                // vlrPadr must not be null, since Trim is called on it; a non-blank value is
                // passed to utils.posDGV together with column index 2.
                if (!vlrPadr.Trim().Equals(""))
                    utils.posDGV(consulta.listaCons, 2, vlrPadr);

                if (ToString().Equals("Folha.classes.CatSIOPEspec"))
                    consulta.Width = 800;

                if (consulta.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // On OK, Chave is parsed from the code cell; for auxCtaUG, Nome receives the
                    // agency cell instead of the description.
                    Chave = Convert.ToInt32(consulta.listaCons.CurrentRow.Cells["CODIGO"].Value.ToString());
                    if (ToString().Equals("Folha.classes.auxCtaUG"))
                        Nome = consulta.listaCons.CurrentRow.Cells["AGENCIA"].Value.ToString();
                    else
                        Nome = consulta.listaCons.CurrentRow.Cells["DESCRICAO"].Value.ToString();
                    // The grid text was produced with the "n" format, so it carries the current
                    // culture's group separators; it passes through Funcao.fmtNum and then
                    // StrToCurr before being stored in Valor.
                    if (ehNivCarg)
                        ((NivelCarg)this).Valor = comum.Funcoes.StrToCurr(
                            Funcao.fmtNum(consulta.listaCons.CurrentRow.Cells["VALOR"].Value.ToString()));
                }
                // Dispose runs whether or not the user confirmed, but not if an exception is
                // thrown above.
                consulta.Dispose();
		}

        public override string getNome(SYRELINConsSimples[] objetos)
        {
            // A null array returns empty text. Otherwise the first element with a matching Chave
            // wins and any later duplicates are ignored; when nothing matches, the result is also
            // empty text.
            if (objetos == null)//se nao passa matriz
                return "";
            else
            {
                string nom = "";
                foreach (SYRELINConsSimples o in objetos)
                {
                    if (o.Chave == Chave)
                    {
                        if (ToString().Equals("Folha.classes.auxCtaUG"))
                            nom = ((auxCtaUG)o).Agenc;
                        else
                            nom = o.Nome;
                        break;
                    }
                }
                return nom;
            }
        }
	
    }
}
