/*
 * Dialog that lets the user pick the interface language from three fixed list entries and saves
 * the choice to an INI file. The constructor preselects the entry matching the current code and
 * then translates its own captions through InterfaceLanguage. The confirm handler asks for
 * confirmation, maps the selected entry back to a code and writes it under section User, key
 * Language.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

using SlimIni;

namespace SlimInterface
{
    public class FormInterfaceLanguage : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ListBox listBoxLang;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button3;
        private InterfaceLanguage GlobLang;
        private SlimIni.IniFile Settingsini;
        public FormInterfaceLanguage(string Lang, string _iniFile)
        {
            InitializeComponent();
            switch (Lang)
            {
                // Indices 0, 1 and 2 follow the order of the list items added in
                // InitializeComponent; any other code leaves nothing selected.
                case "he": listBoxLang.SelectedIndex = 0; break;
                case "ar": listBoxLang.SelectedIndex = 1; break;
                case "en": listBoxLang.SelectedIndex = 2; break;
            }
            Settingsini = new IniFile(_iniFile);
            GlobLang = new InterfaceLanguage(Lang);
            // Must run after InitializeComponent so the controls exist; with an unsupported code
            // the captions stay as designed.
            GlobLang.ChangeInterfaceLanguage(this);
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // Prompt and title pass through GetLangVal, so the Hebrew source words act as lookup
            // keys; the choice is saved only when the user answers Yes.
            if (MessageBox.Show(GlobLang.GetLangVal("השינויים שבחרת מחייבים שהתוכנה תיסגר , האם ברצונך להמשיך ?"), GlobLang.GetLangVal("יציאה מהתוכנה"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading) == DialogResult.Yes)
            {
                string Lang = "";
                switch (listBoxLang.SelectedIndex)
                {
                    case 0: Lang = "he"; break;
                    case 1: Lang = "ar"; break;
                    case 2: Lang = "en"; break;
                }
                Settingsini.IniWriteValue("User", "Language", Lang);
                // OK tells the caller a new language was stored, while the cancel button closes
                // without writing anything.
                this.DialogResult = DialogResult.OK;
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInterfaceLanguage));
            this.listBoxLang = new System.Windows.Forms.ListBox();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.listBoxLang.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.listBoxLang.FormattingEnabled = true;
            this.listBoxLang.ItemHeight = 24;
            this.listBoxLang.Items.AddRange(new object[] {
            "עברית",
            "العربية",
            "English"});
            this.listBoxLang.Location = new System.Drawing.Point(12, 48);
            this.listBoxLang.Name = "listBoxLang";
            this.listBoxLang.Size = new System.Drawing.Size(250, 124);
            this.listBoxLang.TabIndex = 0;
            // 
            // button4
            // 
            this.button4.Image = ((System.Drawing.Image)(resources.GetObject("button4.Image")));
            this.button4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button4.Location = new System.Drawing.Point(12, 192);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(97, 36);
            this.button4.TabIndex = 15;
            this.button4.Text = "אישור";
            this.button4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button3.Location = new System.Drawing.Point(165, 192);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(97, 36);
            this.button3.TabIndex = 16;
            this.button3.Text = "ביטול";
            this.button3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // FormInterfaceLanguage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(279, 257);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.listBoxLang);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInterfaceLanguage";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "שינוי שפת הממשק לתוכנה";
            this.ResumeLayout(false);

        }

    }
}
