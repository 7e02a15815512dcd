/*
 * Hosts one DiaryTabPage per open diary in a tab control and routes the menu commands to the
 * selected one. Construction shows the splash modally and, unless the splash ended the program,
 * fills the status strip from the splash's adLoader and sets the caption. Saving goes through Save
 * and SaveAs, which call each other until the page has a file name, and ConfirmClose builds on
 * Save both for closing one tab and for closing the window. Font, header and password commands
 * change fields of the page, then mark its settings changed and refresh its editor.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using RalriRel.Forms;
using ZenvaBex.Common;
using ZenvaBex.Data;

namespace ZenvaBex.Forms
{
    /// <summary>
    /// The main window: a tab for each open diary, shown after the splash, with the sponsors'
    /// banners in the status strip.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// AdFile is handed to the splash; the two logo names are embedded-resource paths passed on
        /// when the status strip is filled.
        /// </summary>
        public const string AdFile = "http://www.diaryvendor.example/ads.txt";
        public const string Logo1 = "ZenvaBex.Resources.Logo1.png";
        public const string Logo2 = "ZenvaBex.Resources.Logo2.png";

        /// <summary>
        /// Set when the splash's exit button ended the program, so the window must not be run.
        /// </summary>
        public bool exitRequested = false;

        public MainForm()
        {
            InitializeComponent();
            Splash splash = new Splash(AdFile, "ZenvaBex");
            splash.FormClosing += new FormClosingEventHandler(splash_FormClosing);
            // ShowDialog blocks until the splash closes, so splash_FormClosing has already set
            // exitRequested when it is tested; on exit the window is left without banners or
            // caption.
            splash.ShowDialog();
            if (exitRequested)
                return;
            splash.adLoader.UpdateAdsToStatusStrip(statusStrip1, Logo1, Logo2);
            UpdateCaption();
        }

        // The first diary is added once the window has its handle, so that its tab is placed in it.
        private void MainForm_Load(object sender, EventArgs e)
        {
            AddPage(new DiaryTabPage());
        }

        private void splash_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Assigned rather than accumulated, so only the reason of the final close counts; a
            // close by the user leaves it false and the window starts normally.
            exitRequested = e.CloseReason == CloseReason.ApplicationExitCall;
        }

        private void UpdateCaption()
        {
            Settings settings = Settings.GetInstance();
            // None means the question was never answered; the answer is saved so later starts skip
            // the question and go straight to the check or the plain caption.
            if (settings.UpdateCheck == DialogResult.None)
            {
                settings.UpdateCheck = MessageBox.Show("Look for a newer version of ZenvaBex at each start?",
                    "ZenvaBex", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                settings.SaveAppSettings();
            }
            // The first touch of VersionDetect asks the vendor's server.
            if (settings.UpdateCheck == DialogResult.Yes)
                VersionDetect.GetInstance().UpdateCaption(this, "ZenvaBex", Version.Number);
            else
                Text = "ZenvaBex v" + Version.Number;
        }

        private DiaryTabPage CurrentPage
        {
            // Null when no tab is selected or the tab is not a diary; each handler that uses it
            // tests for that.
            get { return tabControl1.SelectedTab as DiaryTabPage; }
        }

        private void AddPage(DiaryTabPage page)
        {
            page.Text = page.filename.Length > 0 ? page.filename : "New diary";
            tabControl1.TabPages.Add(page);
            tabControl1.SelectedTab = page;
        }

        /// <summary>
        /// Returns true when the diary was saved; SaveFile shows its own errors and keeps the diary
        /// changed after a failure.
        /// </summary>
        private bool Save(DiaryTabPage page)
        {
            // A page without a file name goes to SaveAs, which takes the name from the dialog and
            // calls back here; with the name now set, the second pass saves, so the recursion
            // stops after one round or when the dialog is cancelled.
            if (page.filename.Length == 0)
                return SaveAs(page);
            page.SaveFile();
            return !page.IsChanged();
        }

        private bool SaveAs(DiaryTabPage page)
        {
            saveFileDialog1.FileName = page.filename;
            if (saveFileDialog1.ShowDialog(this) != DialogResult.OK)
                return false;
            page.filename = saveFileDialog1.FileName;
            return Save(page);
        }

        /// <summary>
        /// Asks whether to save a changed diary; false means that it stays open.
        /// </summary>
        private bool ConfirmClose(DiaryTabPage page)
        {
            if (!page.IsChanged())
                return true;
            // The diary being asked about is brought to the front so the user sees which one the
            // question means.
            tabControl1.SelectedTab = page;
            switch (MessageBox.Show("Save changes to " + page.Text + "?", "ZenvaBex",
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    return Save(page);
                case DialogResult.No:
                    return true;
                default:
                    return false;
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pages are asked in tab order and the loop stops at the first refusal; diaries saved
            // before it stay saved, and no tab is removed here, the window simply stays open.
            foreach (DiaryTabPage page in tabControl1.TabPages)
            {
                if (!ConfirmClose(page))
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddPage(new DiaryTabPage());
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this) != DialogResult.OK)
                return;
            // The page is loaded before it joins the tabs, so a diary that fails to load is
            // disposed without ever being shown. Only I/O and access errors are caught; other
            // exceptions pass on.
            DiaryTabPage page = new DiaryTabPage();
            page.filename = openFileDialog1.FileName;
            bool loaded = false;
            try
            {
                loaded = page.LoadFile();
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                MessageBox.Show("Diary loading failed: " + ex.Message, "Error");
            }
            if (loaded)
                AddPage(page);
            else
                page.Dispose();
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentPage != null)
                Save(CurrentPage);
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentPage != null)
                SaveAs(CurrentPage);
        }

        private void closeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DiaryTabPage page = CurrentPage;
            // ConfirmClose runs first, so cancelling its prompt or a failed save leaves the tab in
            // place; the removed page is disposed explicitly because removal alone does not
            // dispose it.
            if (page != null && ConfirmClose(page))
            {
                // Focus leaves the page first: Mono fails when focus moves on from the last page removed.
                tabControl1.Focus();
                tabControl1.TabPages.Remove(page);
                page.Dispose();
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SettingsChanged(DiaryTabPage page)
        {
            page.settingsChanged = true;
            // Shows the header and, on an empty page, the default font as now set.
            page.UpdateRichEditor();
        }

        /// <summary>
        /// Shows the font dialog preset with the given font; true when a font was chosen.
        /// </summary>
        private bool ChooseFont(ref string fontName, ref int fontSize)
        {
            fontDialog1.Font = new Font(fontName, fontSize);
            if (fontDialog1.ShowDialog(this) != DialogResult.OK)
                return false;
            // The ref arguments are written only after OK, so Cancel leaves the page's font
            // settings untouched.
            fontName = fontDialog1.Font.Name;
            // Math.Round rounds halves to even: a 10.5-point choice is stored as 10, an 11.5-point
            // one as 12.
            fontSize = (int)Math.Round(fontDialog1.Font.SizeInPoints);
            return true;
        }

        private void defaultFontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DiaryTabPage page = CurrentPage;
            if (page != null && ChooseFont(ref page.defaultFontName, ref page.defaultFontSize))
                SettingsChanged(page);
        }

        private void headerFontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DiaryTabPage page = CurrentPage;
            if (page != null && ChooseFont(ref page.headerFontName, ref page.headerFontSize))
                SettingsChanged(page);
        }

        private void diaryToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Set each time the menu opens so the check mark follows whichever diary is selected;
            // with no diary it is cleared.
            showHeaderToolStripMenuItem.Checked = CurrentPage != null && CurrentPage.useHeader;
        }

        private void showHeaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DiaryTabPage page = CurrentPage;
            if (page == null)
                return;
            page.useHeader = !page.useHeader;
            SettingsChanged(page);
        }

        private void passwordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DiaryTabPage page = CurrentPage;
            if (page == null)
                return;
            // Cancelling the dialog keeps the password, the cipher flag and the settings flag as
            // they were.
            PasswordForm passwordForm = new PasswordForm();
            if (passwordForm.ShowDialog(this) != DialogResult.OK)
                return;
            // An empty password turns encryption off.
            page.password = passwordForm.GetPassword();
            page.isCiphered = page.password.Length > 0;
            SettingsChanged(page);
        }

        private void GoToPage(int step)
        {
            DiaryTabPage page = CurrentPage;
            if (page == null)
                return;
            DateTimeRtfList pages = page.GetPages();
            // Moves by step positions in the page list, and moves past either end are ignored.
            // With 3 pages and the current one at index 2, a step of +1 gives 3, which is not
            // below Count, so nothing changes; at index 0 a step of -1 gives -1, also ignored.
            int index = pages.IndexOf(page.GetCurrentPage()) + step;
            if (index >= 0 && index < pages.Count)
                page.SetPage(index);
        }

        private void previousPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GoToPage(-1);
        }

        private void nextPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GoToPage(1);
        }
    }
}
