/*
 * Checks how InterfaceLanguage turns Hebrew captions into another language. BuildWindow puts the
 * same few words in many kinds of controls, Captions reads them back in a fixed order, and each
 * test compares that list, or single strings from GetLangVal and GetCopyRightStr, with the
 * expected text. The expectations show word-level replacement that keeps unknown text, no change
 * for he or an unknown code, and two places whose captions stay as they are.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using SlimInterface;
using Xunit;

namespace SlimInterface.Tests
{
    public class InterfaceLanguageTests
    {
        /// <summary>
        /// A window whose captions are Hebrew words of the tables, in every kind of place that
        /// ChangeInterfaceLanguage looks at, and in two that it leaves alone.
        /// </summary>
        static Form BuildWindow()
        {
            Form form = new Form { Text = "שינוי שפת הממשק לתוכנה" };
            Panel panel = new Panel();
            panel.Controls.Add(new Label { Name = "label", Text = "אישור" });
            form.Controls.Add(panel);
            form.Controls.Add(new Button { Name = "button", Text = "ביטול" });
            ToolStrip strip = new ToolStrip { Name = "strip" };
            strip.Items.Add(new ToolStripButton { Text = "אישור", ToolTipText = "יציאה מהתוכנה" });
            ToolStripDropDownButton drop = new ToolStripDropDownButton { Text = "ביטול" };
            drop.DropDownItems.Add(new ToolStripMenuItem { Text = "יציאה מהתוכנה" });
            strip.Items.Add(drop);
            form.Controls.Add(strip);
            ComboBox combo = new ComboBox { Name = "combo" };
            combo.Items.AddRange(new object[] { "אישור", "ביטול" });
            form.Controls.Add(combo);
            DataGridView grid = new DataGridView { Name = "grid" };
            grid.Columns.Add("c", "הממשק");
            form.Controls.Add(grid);
            ListView list = new ListView { Name = "list" };
            list.Columns.Add("תוכנה");
            form.Controls.Add(list);
            // The label inside this ContainerControl keeps its Hebrew caption in the English
            // result, unlike the one inside the Panel.
            ContainerControl other = new ContainerControl { Name = "other" };
            other.Controls.Add(new Label { Name = "inner", Text = "אישור" });
            form.Controls.Add(other);
            // Its own BindingContext lets the DataSource fill Items before the combo sits on a
            // form, so Captions can read a data-bound item, which the English result expects
            // untranslated.
            ComboBox bound = new ComboBox { Name = "bound", BindingContext = new BindingContext(), DataSource = new List<string> { "אישור" } };
            form.Controls.Add(bound);
            return form;
        }

        /// <summary>
        /// The order here must match the expected arrays position for position: entry 11 is the
        /// inner label and entry 12 the bound item.
        /// </summary>
        static string[] Captions(Form form)
        {
            ToolStrip strip = (ToolStrip)form.Controls["strip"];
            ToolStripDropDownButton drop = (ToolStripDropDownButton)strip.Items[1];
            ComboBox combo = (ComboBox)form.Controls["combo"];
            return new[]
            {
                form.Text,
                form.Controls[0].Controls["label"].Text,
                form.Controls["button"].Text,
                strip.Items[0].Text,
                strip.Items[0].ToolTipText,
                drop.Text,
                drop.DropDownItems[0].Text,
                combo.Items[0].ToString(),
                combo.Items[1].ToString(),
                ((DataGridView)form.Controls["grid"]).Columns[0].HeaderText,
                ((ListView)form.Controls["list"]).Columns[0].Text,
                form.Controls["other"].Controls["inner"].Text,
                ((ComboBox)form.Controls["bound"]).Items[0].ToString(),
            };
        }

        [Fact]
        public void WindowComesOutInEnglish()
        {
            using (Form form = BuildWindow())
            {
                new InterfaceLanguage("en").ChangeInterfaceLanguage(form);
                // Column headers are translated too: the grid column and the list column come out
                // as interface and for Software.
                Assert.Equal(new[]
                {
                    "Change the language of the interface for the program", "OK", "Cancel", "OK", "Exit the program",
                    "Cancel", "Exit the program", "OK", "Cancel", "interface", "for Software", "אישור", "אישור",
                }, Captions(form));
            }
        }

        [Fact]
        public void HebrewAndUnknownCodesChangeNothing()
        {
            // he is the source language and fr is unknown, so both the captions and a plain string
            // come back unchanged.
            foreach (string lang in new[] { "he", "fr" })
            {
                using (Form form = BuildWindow())
                {
                    string[] before = Captions(form);
                    InterfaceLanguage language = new InterfaceLanguage(lang);
                    language.ChangeInterfaceLanguage(form);
                    Assert.Equal(before, Captions(form));
                    Assert.Equal("אישור ביטול", language.GetLangVal("אישור ביטול"));
                }
            }
        }

        [Fact]
        public void TextReplacesKnownWordsAndKeepsTheRest()
        {
            InterfaceLanguage language = new InterfaceLanguage("en");
            // Spacing is kept exactly: the double space, the unknown xyz and the trailing space
            // pass through, while a two-word phrase is replaced as a whole.
            Assert.Equal("OK  xyz Exit the program ", language.GetLangVal("אישור  xyz יציאה מהתוכנה "));
            // Empty input gives empty output.
            Assert.Equal("", language.GetLangVal(""));
        }

        [Fact]
        public void CopyRightLine()
        {
            InterfaceLanguage language = new InterfaceLanguage("en");
            // The flag chooses the wording, not the code given to the constructor: true gives the
            // Hebrew line and false the English one, whose parts run in reverse order with the
            // product name in parentheses at the end. Program passes true for he and ar.
            Assert.Equal("הופק באמצעות תוכנת (Prod)  , כל הזכויות שמורות © אורנים פתרונות תוכנה , אתר הבית www.oranim.example", language.GetCopyRightStr("Prod", true));
            Assert.Equal("www.oranim.example : All rights reserved © Oranim - Solutions for Software , Home page , (Prod) Produced with the program", language.GetCopyRightStr("Prod", false));
        }
    }
}
