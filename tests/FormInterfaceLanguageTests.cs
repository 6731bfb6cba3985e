/*
 * Tests the language dialog against a temporary settings file, and the file writer on its own.
 * Each test gets a fresh file path that Dispose deletes afterwards. Dialog tests go through
 * ShowAndClick, which drives the modal dialog and its confirmation box without a user, and then
 * read the file back to check what was written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SlimIni;
using SlimInterface;
using Xunit;

// libgdiplus crashes when two tests build controls at the same time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SlimInterface.Tests
{
    public class FormInterfaceLanguageTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test has its own file. It is not
        /// created here, which lets tests check that nothing was written.
        /// </summary>
        readonly string IniPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".ini");

        public void Dispose()
        {
            // File.Delete does not throw when the file was never created.
            File.Delete(IniPath);
        }

        /// <summary>
        /// Shows the dialog as a caller does, picks a row and clicks a button once it is shown;
        /// a timer answers the confirmation box with the given answer. After a No, Cancel closes
        /// the dialog.
        /// </summary>
        DialogResult ShowAndClick(string lang, int pick, string button, DialogResult answer)
        {
            using (FormInterfaceLanguage dialog = new FormInterfaceLanguage(lang, IniPath))
            {
                // A Windows Forms timer ticks on the UI thread, so it still fires while the
                // confirmation box's modal loop runs inside PerformClick.
                Timer answerer = new Timer { Interval = 200 };
                answerer.Tick += (s, e) =>
                {
                    // The forms are copied first because setting DialogResult on a modal form
                    // closes it, which changes OpenForms during the loop.
                    foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>()))
                    {
                        if (f != dialog) f.DialogResult = answer;
                    }
                };
                dialog.Shown += (s, e) =>
                {
                    ((ListBox)dialog.Controls["listBoxLang"]).SelectedIndex = pick;
                    answerer.Start();
                    ((Button)dialog.Controls[button]).PerformClick();
                    answerer.Stop();
                    // After a No, the dialog is still open with no result, so ShowDialog would
                    // never return. Clicking button3 closes it.
                    if (dialog.Visible && dialog.DialogResult == DialogResult.None) ((Button)dialog.Controls["button3"]).PerformClick();
                };
                return dialog.ShowDialog();
            }
        }

        [Fact]
        public void CurrentCodePreselectsItsRow()
        {
            using (FormInterfaceLanguage dialog = new FormInterfaceLanguage("ar", IniPath))
            {
                // The row for ar is index 1, and a code with no row leaves nothing selected.
                Assert.Equal(1, ((ListBox)dialog.Controls["listBoxLang"]).SelectedIndex);
            }
            using (FormInterfaceLanguage dialog = new FormInterfaceLanguage("fr", IniPath))
            {
                Assert.Equal(-1, ((ListBox)dialog.Controls["listBoxLang"]).SelectedIndex);
            }
        }

        [Fact]
        public void OkAnsweredYesSavesTheChoiceAndClosesWithOk()
        {
            Assert.Equal(DialogResult.OK, ShowAndClick("he", 2, "button4", DialogResult.Yes));
            // Row 2 with a Yes creates the file with one section and one key, Language=en.
            Assert.Equal(new[] { "[User]", "Language=en" }, File.ReadAllLines(IniPath));
        }

        [Fact]
        public void OkAnsweredNoAndCancelWriteNothing()
        {
            Assert.Equal(DialogResult.Cancel, ShowAndClick("he", 1, "button4", DialogResult.No));
            Assert.False(File.Exists(IniPath));
            // Cancel writes nothing, even though the timer would answer Yes.
            Assert.Equal(DialogResult.Cancel, ShowAndClick("he", 1, "button3", DialogResult.Yes));
            Assert.False(File.Exists(IniPath));
        }

        [Fact]
        public void SavingReplacesTheOneValueAndKeepsTheRest()
        {
            // Language also sits under [Main], and only the one under [User] may change; blank
            // lines and the other sections must survive.
            File.WriteAllLines(IniPath, new[] { "[Main]", "Language=xx", "", "[User]", "Name=Dan", "Language=he", "", "[Other]", "Key=1" });
            Assert.Equal(DialogResult.OK, ShowAndClick("en", 1, "button4", DialogResult.Yes));
            Assert.Equal(new[] { "[Main]", "Language=xx", "", "[User]", "Name=Dan", "Language=ar", "", "[Other]", "Key=1" }, File.ReadAllLines(IniPath));
        }

        [Fact]
        public void IniWriteValueAddsAMissingKeyToItsSectionAndAMissingSectionAtTheEnd()
        {
            File.WriteAllLines(IniPath, new[] { "[User]", "Name=Dan", "", "[Other]", "Key=1" });
            IniFile ini = new IniFile(IniPath);
            // Language is missing from [User], so it goes right after Name=Dan, before the blank
            // line. [New] is missing, so it and Key=2 are appended, and Key=1 under [Other] is
            // left untouched.
            ini.IniWriteValue("User", "Language", "en");
            ini.IniWriteValue("New", "Key", "2");
            Assert.Equal(new[] { "[User]", "Name=Dan", "Language=en", "", "[Other]", "Key=1", "[New]", "Key=2" }, File.ReadAllLines(IniPath));
        }
    }
}
