using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZenvaBex
{
    /// <summary>
    /// The page of one day: a header label, a strip with the font name and size of the selection,
    /// and the text box. Choosing a name or size in the strip sets the font of the selected text.
    /// </summary>
    public partial class ElviviaRichTextEditor : UserControl
    {
        private bool followSelection = true;
        // True while the boxes are filled from the selection, so that filling them sets no font.
        private bool showingSelection = false;

        public ElviviaRichTextEditor()
        {
            InitializeComponent();
            foreach (FontFamily family in FontFamily.Families)
                fontNameBox.Items.Add(family.Name);
            foreach (int size in new int[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 24, 28, 36, 48, 72 })
                fontSizeBox.Items.Add(size.ToString());
            ShowFont(richTextBox1.Font);
            // Mono's RichTextBox gives all its text the box's font when its handle is created, so
            // the handle is made before any RTF is set.
            CreateControl();
        }

        public void DisableSelectionChange()
        {
            followSelection = false;
        }

        public void EnableSelectionChange()
        {
            followSelection = true;
        }

        public void SetDefaultFontName(string fontName)
        {
            richTextBox1.Font = new Font(fontName, richTextBox1.Font.Size);
            ShowFont(richTextBox1.Font);
        }

        public void SetDefaultFontSize(int fontSize)
        {
            richTextBox1.Font = new Font(richTextBox1.Font.FontFamily, fontSize);
            ShowFont(richTextBox1.Font);
        }

        private void ShowFont(Font font)
        {
            showingSelection = true;
            // A selection of several fonts has no font; the boxes are then left empty.
            fontNameBox.Text = font == null ? "" : font.Name;
            fontSizeBox.Text = font == null ? "" : font.Size.ToString();
            showingSelection = false;
        }

        private void richTextBox1_SelectionChanged(object sender, EventArgs e)
        {
            if (followSelection)
                ShowFont(richTextBox1.SelectionFont);
        }

        private void SetSelectionFont()
        {
            float size;
            if (showingSelection || fontNameBox.Text.Length == 0
                || !float.TryParse(fontSizeBox.Text, out size) || size <= 0)
                return;
            Font current = richTextBox1.SelectionFont;
            richTextBox1.SelectionFont = new Font(fontNameBox.Text, size,
                current == null ? FontStyle.Regular : current.Style);
            richTextBox1.Focus();
        }

        private void fontBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetSelectionFont();
        }

        private void fontBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                SetSelectionFont();
        }
    }
}
