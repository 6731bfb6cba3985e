/*
 * Translates the visible text of Windows Forms controls into Hebrew, Arabic or English using
 * embedded resource tables chosen by a two-letter code. The constructor picks a ResourceManager,
 * and ChangeInterfaceLanguage walks a control tree, feeding each caption, header, item and tooltip
 * through GetLangVal, which replaces text word by word. For any other code both methods return
 * text unchanged. Texts are overwritten in place, so each call starts from whatever the controls
 * currently show.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using SlimIni;
using System.Resources;
using System.Reflection;

namespace SlimInterface
{
    public class InterfaceLanguage
    {
        string Lang = "";
        /// <summary>
        /// Stays null for any code other than he, ar or en; both translating methods check it
        /// first.
        /// </summary>
        System.Resources.ResourceManager man = null;
        public InterfaceLanguage(string lang)
        {
            Lang = lang;
            switch (Lang)
            {
                case "he":
                    // The base name must match an embedded resource in this assembly; if none is
                    // found, GetString throws MissingManifestResourceException on the first
                    // lookup, not here.
                    man = new System.Resources.ResourceManager("SlimInterface.LangHebrew", Assembly.GetExecutingAssembly());
                    break;
                case "ar":
                    man = new System.Resources.ResourceManager("SlimInterface.LangArabic", Assembly.GetExecutingAssembly());
                    break;
                case "en":
                    man = new System.Resources.ResourceManager("SlimInterface.LangEnglish", Assembly.GetExecutingAssembly());
                    break;
            }
        }
        public void ChangeInterfaceLanguage(Control container)
        {
            if (man == null) return;
            foreach (Control c in container.Controls)
            {
                // GroupBox, TabPage and UserControl also pass the recursion test below, so both
                // their own caption and their children are translated.
                if (c is Label || c is Button || c is CheckBox || c is RadioButton || c is GroupBox || c is TabPage || c is UserControl)
                {
                    c.Text = GetLangVal(c.Text);
                }
                if (c is ComboBox)
                {
                    ComboBox cc = (ComboBox)c;
                    // Items of a data-bound ComboBox cannot be replaced directly, so only lists
                    // filled by hand are translated.
                    if (cc.DataSource == null)
                    {
                        if (cc.Items.Count > 0)
                        {
                            for (int i = 0; i < cc.Items.Count; i++)
                            {
                                cc.Items[i] = GetLangVal(cc.Items[i].ToString());
                            }
                        }
                    }
                }
                if (c is DataGridView)
                {
                    DataGridView gv = (DataGridView)c;
                    if (gv.Columns.Count > 0)
                    {
                        for (int i = 0; i < gv.Columns.Count; i++)
                        {
                            gv.Columns[i].HeaderText = GetLangVal(gv.Columns[i].HeaderText);
                        }
                    }
                }
                if (c is ContextMenuStrip)
                {
                    ContextMenuStrip cm = (ContextMenuStrip)c;
                    for (int i = 0; i < cm.Items.Count; i++)
                    {
                        if (cm.Items[i] is ToolStripMenuItem) cm.Items[i].Text = GetLangVal(cm.Items[i].Text);
                    }
                }
                if (c is ToolStrip)
                {
                    ToolStrip st = (ToolStrip)c;
                    foreach (ToolStripItem tsi in st.Items)
                    {
                        tsi.Text = GetLangVal(tsi.Text);
                        if (tsi.ToolTipText != null)  tsi.ToolTipText = GetLangVal(tsi.ToolTipText);
                        // Only one level of drop-down items is visited; nested submenus keep their
                        // text.
                        if (tsi is ToolStripDropDownButton)
                        {
                            ToolStripDropDownButton tstsi = (ToolStripDropDownButton)tsi;
                            for (int i = 0; i < tstsi.DropDownItems.Count; i++)
                            {
                                if (tstsi.DropDownItems[i] is ToolStripMenuItem)
                                {
                                    tstsi.DropDownItems[i].Text = GetLangVal(tstsi.DropDownItems[i].Text);
                                    if (tstsi.DropDownItems[i].ToolTipText != null) tstsi.DropDownItems[i].ToolTipText = GetLangVal(tstsi.DropDownItems[i].ToolTipText);
                                }
                            }
                        }
                    }
                }
                if (c is ListView)
                {
                    ListView lv = (ListView)c;
                    for (int i = 0; i < lv.Columns.Count; i++)
                    {
                        lv.Columns[i].Text = GetLangVal(lv.Columns[i].Text);
                    }
                }
                // Recursion reaches controls inside containers; a TabControl holds its TabPages as
                // child controls, so the pages are visited through it.
                if (c is Panel || c is GroupBox || c is TabControl || c is TabPage || c is ToolStrip || c is UserControl)
                {
                    ChangeInterfaceLanguage(c);
                }
            }

            // The title is translated after the children, and only when the container passed in is
            // the form itself.
            if (container is Form)
            {
                Form frm = (Form)container;
                frm.Text = GetLangVal(frm.Text);
            }
        }
        /// <summary>
        /// Splits the text on single spaces, looks each word up as a resource key, and rejoins the
        /// pieces with one space, keeping any word that has no entry. Example: if key A maps to X
        /// and B has none, "A B" becomes "X B". Keys therefore hold single words, and a phrase is
        /// never looked up whole.
        /// </summary>
        public string GetLangVal(string ControlText)
        {
            if (man == null) return ControlText;
            string ReturnControlText = ControlText;
            string ReturnControlTextLocal = "";
            string FullWord = "";
            string Symbol = "";
            for (int i = 0; i < ControlText.Length; i++)
            {
                if (ControlText.Substring(i, 1) != " ")
                {
                    FullWord = FullWord + ControlText.Substring(i, 1);
                }
                else
                {
                    Symbol = man.GetString(FullWord);
                    if (Symbol != null) ReturnControlTextLocal = ReturnControlTextLocal + Symbol + " "; else ReturnControlTextLocal = ReturnControlTextLocal + FullWord + " ";
                    FullWord = "";
                }
            }
            // The last word has no trailing space, so it is looked up after the loop and appended
            // without one.
            if (FullWord != "")
            {
                Symbol = man.GetString(FullWord);
                if (Symbol != null)
                {
                    ReturnControlTextLocal = ReturnControlTextLocal + Symbol;
                }
                else ReturnControlTextLocal = ReturnControlTextLocal + FullWord;
            }
            if (ReturnControlTextLocal != null)
            {
                // A blank result falls back to the original, so empty input comes back as is.
                if (ReturnControlTextLocal.Trim() != "")
                {
                    ReturnControlText = ReturnControlTextLocal;
                }
            }
            return ReturnControlText;
        }
        public string GetCopyRightStr(string ProdName, bool RTL)
        {
            // The right-to-left branch returns a fixed string with only the product name inserted;
            // the other branch sends a differently ordered phrase through GetLangVal word by word,
            // product name included.
            string returnStr = "";
            if (RTL) returnStr = "הופק באמצעות תוכנת (" + ProdName + ")  , כל הזכויות שמורות © אורנים פתרונות תוכנה , אתר הבית www.oranim.example";
            else returnStr = GetLangVal("www.oranim.example : כל הזכויות שמורות © אורנים - פתרונות תוכנה , אתר הבית , (" + ProdName + ") הופק באמצעות תוכנת");
            return returnStr;
        }
    }
}
