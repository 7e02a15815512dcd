/*
 * Tests the diary's pages, editors, calendar, header and saved files through DiaryTabPage, plus
 * the dated-text list and the Cipher helper. xUnit builds a new instance for each test, so each
 * test gets its own temp folder: the constructor creates it and Dispose deletes it along with
 * every diary saved in it. The assembly attribute stops tests from running in parallel, and some
 * tests here change the thread culture or use shown forms. GoTo moves a page to a day as a
 * calendar click would, and BoldedDates reads the calendar's bold days.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZenvaBex.Tests
{
    public class DiaryTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" format is 32 hex digits with no dashes, so each test gets a folder name
        /// that no other test uses.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "zenvabex-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// A fixed day, so the header test can expect exact weekday and date text; other tests use
        /// AddDays from it to get nearby days.
        /// </summary>
        private static readonly DateTime Sunday = new DateTime(2024, 12, 15);

        public DiaryTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        // Goes to a day as a click on the calendar does: the day becomes a page and is selected.
        private static void GoTo(DiaryTabPage page, DateTime date)
        {
            // An existing page for the date is reused, so a second visit gets the same DateTimeRtf
            // and no duplicate is made; == needs the time of day to match as well.
            DateTimeRtf day = page.GetPages().FirstOrDefault(p => p.date == date);
            if (day == null)
            {
                day = new DateTimeRtf();
                day.date = date;
                page.GetPages().Add(day);
            }
            // The index is looked up after Add because the list is kept in date order, so a new
            // day need not be last.
            page.SetPage(page.GetPages().IndexOf(day));
        }

        /// <summary>
        /// Single throws unless the page holds exactly one calendar control.
        /// </summary>
        private static DateTime[] BoldedDates(DiaryTabPage page)
        {
            return page.Controls.OfType<ElviviaMonthCalendar>().Single().monthCalendar1.BoldedDates;
        }

        [Fact]
        public void SavedDiaryOpensWithItsTextsDatesAndSettings()
        {
            DiaryTabPage page = new DiaryTabPage();
            // A new page opens on a page for its own current date, which this test uses as today.
            DateTime today = page.GetCurrentPage().date;
            Assert.False(page.IsChanged());
            page.editor.richTextBox1.SelectedText = "Written today";
            page.editor.richTextBox1.SelectAll();
            // Making all of the text 18 points lets the reopened diary show that formatting is
            // saved, not only the words.
            page.editor.richTextBox1.SelectionFont = new System.Drawing.Font("DejaVu Sans", 18);
            Assert.True(page.IsChanged());
            GoTo(page, today.AddDays(-3));
            page.editor.richTextBox1.SelectedText = "Written before";
            // Moving from three days back to yesterday leaves yesterday blank, and the node count
            // below shows that blank days are not saved.
            GoTo(page, today.AddDays(-1));
            page.defaultFontName = "DejaVu Serif";
            page.defaultFontSize = 12;
            page.headerFontSize = 14;
            page.useHeader = false;
            page.filename = Path.Combine(folder, "diary.ebdiary");
            page.SaveFile();

            Assert.False(page.IsChanged());
            Assert.False(File.Exists(Path.Combine(folder, "diary.~ebdiary")));
            XmlDocument doc = new XmlDocument();
            doc.Load(page.filename);
            // The visited blank day is not written.
            Assert.Equal(2, doc.SelectNodes("/ebdiary/texts/text").Count);

            DiaryTabPage opened = new DiaryTabPage();
            opened.filename = page.filename;
            Assert.True(opened.LoadFile());
            Assert.Equal("DejaVu Serif", opened.defaultFontName);
            Assert.Equal(12, opened.defaultFontSize);
            Assert.Equal(14, opened.headerFontSize);
            Assert.False(opened.useHeader);
            Assert.False(opened.isCiphered);
            // Only the two written days come back, in ascending order, even though today was
            // written first.
            Assert.Equal(new[] { today.AddDays(-3), today }, opened.GetPages().Select(p => p.date).ToArray());
            // The page that was current at saving was blank and not stored, so the reopened diary
            // shows today.
            Assert.Equal(today, opened.GetCurrentPage().date);
            Assert.StartsWith("Written today", opened.editor.richTextBox1.Text);
            opened.editor.richTextBox1.SelectAll();
            Assert.Equal(18, opened.editor.richTextBox1.SelectionFont.Size);
            Assert.Contains(today.AddDays(-3), BoldedDates(opened));
            Assert.Contains(today, BoldedDates(opened));
            // Loading a file does not count as a change.
            Assert.False(opened.IsChanged());
        }

        [Fact]
        public void EncryptedDiaryHidesItsTextAndNeedsThePassword()
        {
            DiaryTabPage page = new DiaryTabPage();
            page.editor.richTextBox1.SelectedText = "Secret words";
            page.password = "open sesame";
            page.isCiphered = true;
            page.filename = Path.Combine(folder, "secret.ebdiary");
            page.SaveFile();

            string file = File.ReadAllText(page.filename);
            Assert.DoesNotContain("Secret words", file);
            // The day's tick count is not in the file, so dates are encrypted as well as texts;
            // only the ciphered flag stays readable.
            Assert.DoesNotContain(page.GetCurrentPage().date.Ticks.ToString(), file);
            Assert.Contains("<ciphered>True</ciphered>", file);

            XmlDocument doc = new XmlDocument();
            doc.Load(page.filename);
            DateTimeRtfList texts = new DateTimeRtfList();
            // The list can be read without a page by passing the ciphered flag and the password.
            texts.RestoreFromXml(doc, true, "open sesame");
            Assert.Equal(page.GetCurrentPage().date, texts.Single().date);
            Assert.Contains("Secret words", texts.Single().rtf);
            // A password one letter short throws instead of returning garbled text.
            Assert.Throws<CryptographicException>(() => new DateTimeRtfList().RestoreFromXml(doc, true, "open sesam"));
        }

        [Fact]
        public void HeaderShowsTheWeekdayAndLongDateOfTheCulture()
        {
            // The caller's culture is restored in finally, so a failed assertion cannot leave
            // later tests in de-DE.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                DiaryTabPage page = new DiaryTabPage();
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                GoTo(page, Sunday);
                Assert.Equal("Sunday - December 15, 2024", page.editor.label1.Text);
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                // The header is built from the culture at call time, so it changes to German after
                // the switch without moving to another day.
                Assert.Equal("Sonntag - 15. Dezember 2024", page.GetSelectionHeader());
                // The de-DE long date pattern starts with the weekday; the corrected pattern drops
                // it because the header already shows the weekday before the dash.
                Assert.Equal("d. MMMM yyyy", DiaryTabPage.CorrectedLongDatePattern(new CultureInfo("de-DE")));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void EachDayKeepsItsEditorAndIsBoldedWhenLeftWithText()
        {
            DiaryTabPage page = new DiaryTabPage();
            // The size is set before Sunday is first visited, so the new editor for that day
            // starts at 16 points.
            page.defaultFontSize = 16;
            GoTo(page, Sunday);
            ElviviaRichTextEditor sundayEditor = page.editor;
            // An empty page starts in the diary's default font.
            Assert.Equal(16, sundayEditor.richTextBox1.Font.Size);
            sundayEditor.richTextBox1.SelectedText = "Sunday";
            // Each day gets its own editor object; leaving Sunday with text makes it bold in the
            // calendar.
            GoTo(page, Sunday.AddDays(1));
            Assert.NotSame(sundayEditor, page.editor);
            Assert.Contains(Sunday, BoldedDates(page));
            // Leaving an empty day bolds nothing.
            GoTo(page, Sunday.AddDays(2));
            Assert.DoesNotContain(Sunday.AddDays(1), BoldedDates(page));

            GoTo(page, Sunday);
            // Coming back gives the same editor, so its undo history is kept, which CanUndo shows.
            Assert.Same(sundayEditor, page.editor);
            Assert.True(page.editor.richTextBox1.CanUndo);
            Assert.Equal(Sunday, page.GetCurrentPage().date);
        }

        [Fact]
        public void PagesAreInDateOrderAndSetPageShowsTheChosenOne()
        {
            DiaryTabPage page = new DiaryTabPage();
            GoTo(page, Sunday.AddDays(5));
            GoTo(page, Sunday);
            GoTo(page, Sunday.AddDays(2));
            DateTimeRtfList pages = page.GetPages();
            // OrderBy is stable, so this holds only if the list is in ascending date order even
            // though the days were visited as +5, 0, +2.
            Assert.Equal(pages.Select(p => p.date).OrderBy(d => d), pages.Select(p => p.date));

            // The list is [Sunday, +2, +5] and the current page is +2 at index 1, so index + 1
            // shows +5 and index - 1 shows Sunday.
            int index = pages.IndexOf(page.GetCurrentPage());
            page.SetPage(index + 1);
            Assert.Equal(Sunday.AddDays(5), page.GetCurrentPage().date);
            page.SetPage(index - 1);
            Assert.Equal(Sunday, page.GetCurrentPage().date);
        }

        [Fact]
        public void HeaderFollowsTheDiarySettings()
        {
            using (Form form = new Form())
            {
                // The page sits in a tab control on a shown form because a control reports Visible
                // as true only when its parents are visible.
                DiaryTabPage page = new DiaryTabPage();
                TabControl tabs = new TabControl();
                tabs.TabPages.Add(page);
                form.Controls.Add(tabs);
                form.Show();
                Assert.True(page.editor.label1.Visible);
                page.useHeader = false;
                page.headerFontSize = 20;
                // The new settings are applied when SetSelectionHeader runs.
                page.SetSelectionHeader();
                Assert.False(page.editor.label1.Visible);
                Assert.Equal(20, page.editor.label1.Font.Size);
            }
        }

        [Fact]
        public void FontBoxesFollowTheSelectionAndSetItsFont()
        {
            ElviviaRichTextEditor editor = new ElviviaRichTextEditor();
            // The size box is found by its name anywhere in the editor; Single requires exactly
            // one match.
            ComboBox size = (ComboBox)editor.Controls.Find("fontSizeBox", true).Single();
            editor.richTextBox1.SelectedText = "Some words";
            editor.richTextBox1.SelectAll();
            // Picking "18" in the box resizes the selected text.
            size.SelectedIndex = size.Items.IndexOf("18");
            Assert.Equal(18, editor.richTextBox1.SelectionFont.Size);

            editor.richTextBox1.Select(editor.richTextBox1.TextLength, 0);
            editor.richTextBox1.SelectedText = " more";
            // The box follows the selection and shows the size of the first two characters, which
            // are still 18.
            editor.richTextBox1.Select(0, 2);
            Assert.Equal("18", size.Text);
            editor.DisableSelectionChange();
            editor.SetDefaultFontSize(9);
            editor.richTextBox1.Select(1, 1);
            // After DisableSelectionChange and SetDefaultFontSize(9), the box reads 9 for a
            // character that was 18 before.
            Assert.Equal("9", size.Text);
        }

        [Fact]
        public void RestoreFromXmlFailsOnADateThatIsNoNumber()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<ebdiary><texts><text><date>yesterday</date><rtf></rtf></text></texts></ebdiary>");
            // Dates are read as numbers, so a date written as a word throws FormatException; the
            // file is not ciphered, so the password is empty.
            Assert.Throws<FormatException>(() => new DateTimeRtfList().RestoreFromXml(doc, false, ""));
        }

        [Fact]
        public void CipherNeedsTheSamePasswordAndAnUnalteredText()
        {
            // Text with non-ASCII letters comes back unchanged after the round trip.
            string encrypted = Cipher.Encrypt("Grüße, diary", "pass");
            Assert.Equal("Grüße, diary", Cipher.Decrypt(encrypted, "pass"));
            // A random salt and IV make each encryption of the same text different.
            Assert.NotEqual(encrypted, Cipher.Encrypt("Grüße, diary", "pass"));
            // Passwords are case sensitive: "Pass" does not open what "pass" locked.
            Assert.Throws<CryptographicException>(() => Cipher.Decrypt(encrypted, "Pass"));
            byte[] altered = Convert.FromBase64String(encrypted);
            altered[40] ^= 1;
            // Flipping one bit in one byte of the decoded data makes decryption throw instead of
            // returning changed text.
            Assert.Throws<CryptographicException>(() => Cipher.Decrypt(Convert.ToBase64String(altered), "pass"));
            // Input that is valid Base64 but short also throws CryptographicException and not some
            // other exception type.
            Assert.Throws<CryptographicException>(() => Cipher.Decrypt("c2hvcnQ=", "pass"));
        }
    }
}
