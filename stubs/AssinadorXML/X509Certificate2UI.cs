// Stand-in for System.Security.Cryptography.X509Certificates.X509Certificate2UI, whose SelectFromCollection
// Mono does not implement: the certificate window AssinadorXML opens to choose the signing certificate.
// It lists the collection it is given (subject, issuer, validity) and returns the one chosen, or an empty
// collection when the window is cancelled. Compiled into AssinadorXML.exe only (AssinadorXML.csproj).
using System.Windows.Forms;

namespace System.Security.Cryptography.X509Certificates
{
    public static class X509Certificate2UI
    {
        /// <summary>
        /// This stub checks no arguments: a null collection fails only at the foreach with
        /// NullReferenceException, and any flag other than MultiSelection acts as single selection.
        /// The public class throws ArgumentNullException and ArgumentException in those cases.
        /// </summary>
        public static X509Certificate2Collection SelectFromCollection(X509Certificate2Collection certificates, string title, string message, X509SelectionFlag selectionFlag)
        {
            X509Certificate2Collection escolhidos = new X509Certificate2Collection();
            using (Form frm = new Form())
            {
                frm.Text = title;
                frm.Size = new Drawing.Size(640, 320);
                frm.StartPosition = FormStartPosition.CenterScreen;
                ListView lista = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false,
                                                MultiSelect = selectionFlag == X509SelectionFlag.MultiSelection };
                lista.Columns.Add("Emitido para", 220);
                lista.Columns.Add("Emitido por", 220);
                lista.Columns.Add("Válido até", 120);
                foreach (X509Certificate2 cert in certificates)
                    lista.Items.Add(new ListViewItem(new string[] { cert.GetNameInfo(X509NameType.SimpleName, false),
                        cert.GetNameInfo(X509NameType.SimpleName, true), cert.NotAfter.ToString("dd/MM/yyyy") }) { Tag = cert });
                frm.Load += (s, e) => { if (lista.Items.Count > 0) lista.Items[0].Selected = true; };
                Panel rodape = new Panel { Dock = DockStyle.Bottom, Height = 36 };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 460, Top = 6 };
                Button canc = new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel, Left = 545, Top = 6 };
                rodape.Controls.AddRange(new Control[] { ok, canc });
                frm.Controls.Add(lista);
                frm.Controls.Add(new Label { Text = message, Dock = DockStyle.Top, Height = 24 });
                frm.Controls.Add(rodape);
                frm.AcceptButton = ok;
                frm.CancelButton = canc;
                if (frm.ShowDialog() == DialogResult.OK)
                    foreach (ListViewItem item in lista.SelectedItems)
                        escolhidos.Add((X509Certificate2)item.Tag);
            }
            return escolhidos;
        }
    }
}
