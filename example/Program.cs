using System;
using System.Windows.Forms;
using SlimInterface;

namespace Example
{
    /// <summary>
    /// Plays the caller's part: prints the copyright line in the given language, opens the
    /// language dialog on the given settings file and tells whether the choice was saved.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: mono Example.exe he|ar|en SETTINGS_FILE");
                return 2;
            }
            string lang = args[0];
            Console.WriteLine(new InterfaceLanguage(lang).GetCopyRightStr("Example", lang == "he" || lang == "ar"));
            using (FormInterfaceLanguage dialog = new FormInterfaceLanguage(lang, args[1]))
            {
                Console.WriteLine(dialog.ShowDialog() == DialogResult.OK ? "Saved to " + args[1] : "Not saved");
            }
            return 0;
        }
    }
}
