/*
 * Holds one dated entry as RTF, kept either in the rtf field or, once GetRichTextEditor has run,
 * in an editor that then supplies the current text. AppendToXml writes a text element holding the
 * date's ticks and the RTF, both encrypted with the password when cipher is set.
 */
using System.Xml;
using System.Windows.Forms;
using System;

namespace ZenvaBex
{
    public class DateTimeRtf {
		public DateTime date;
		public string rtf = "";
		public ElviviaRichTextEditor editor = null;

        protected string GetRtf () {
            if (editor != null) {
                return editor.richTextBox1.Rtf;
            } else {
                return rtf;
            }
        }

        protected string GetPlainText () {
            if (editor != null) {
                return editor.richTextBox1.Text;
            } else {
                // With no editor yet, a temporary RichTextBox turns the stored RTF into plain text
                // and is disposed after reading.
                using (RichTextBox rtb = new RichTextBox ()) {
                    rtb.Rtf = rtf;
                    return rtb.Text;
                }
            }
        }

		public void AppendToXml (XmlDocument doc, XmlNode parentNode, bool cipher, string password) {
            // An entry with no plain text writes no element at all, even if its RTF carries
            // formatting.
            if (GetPlainText().Length == 0) {
                return;
            }
			XmlNode	textNode = doc.CreateElement ("text");
			parentNode.AppendChild (textNode);

			XmlNode	dateNode = doc.CreateElement ("date");
			if (cipher) {
				dateNode.InnerText = Cipher.Encrypt (date.Ticks.ToString (), password);
			} else {
				dateNode.InnerText = date.Ticks.ToString ();
			}
			textNode.AppendChild (dateNode);

			XmlNode	rtfNode = doc.CreateElement ("rtf");
			if (cipher) {
				rtfNode.InnerText = Cipher.Encrypt (GetRtf(), password);
			} else {
				rtfNode.InnerText = GetRtf();
			}
			textNode.AppendChild (rtfNode);
		}

        public ElviviaRichTextEditor GetRichTextEditor() {
            if (editor == null) {
                editor = new ElviviaRichTextEditor();
                editor.Dock = DockStyle.Fill;
                editor.Location = new System.Drawing.Point(10, 10);
                // The rtf field only seeds a newly created editor; later edits live in the editor,
                // and the field is not updated.
                editor.richTextBox1.Rtf = rtf;
            }
            return editor;
        }
	}
}
