using System;
using System.Reflection;
using System.Windows.Forms;

namespace Folha.Tests
{
    /// <summary>Answers the modal windows a step opens (option dialogs and message boxes), as a user would, and records their texts.</summary>
    public sealed class Dialogos : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 100 };
        public string Mensagens = "";

        public Dialogos()
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (!f.Modal) continue;
                    // Mono's message box draws its text itself (field msgbox_text)
                    FieldInfo texto = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Mensagens += (texto != null ? texto.GetValue(f) : f.Text) + "\n";
                    f.DialogResult = DialogResult.OK;
                    break;
                }
            };
            timer.Start();
        }

        public static object Chama(object alvo, string metodo, params object[] args)
        {
            Type t = alvo as Type ?? alvo.GetType();
            return t.GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance)
                .Invoke(alvo is Type ? null : alvo, args);
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
