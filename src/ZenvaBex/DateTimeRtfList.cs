/*
 * Holds a diary's dated rich-text entries in a list that is re-sorted after every Add, and saves
 * them to and loads them from XML. Saving writes a texts element and lets each entry append
 * itself. Loading reads /ebdiary/texts/text nodes and decrypts their date and rtf children with
 * the password when the file is ciphered.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZenvaBex
{
    public class DateTimeRtfList : List<DateTimeRtf>
    {
        public void AppendToXml(XmlDocument doc, XmlNode parentNode, bool cipher, string password)
        {
            XmlNode n = doc.CreateElement("texts");
            parentNode.AppendChild(n);
            foreach (DateTimeRtf dt in this)
            {
                dt.AppendToXml(doc, n, cipher, password);
            }
        }

        public void RestoreFromXml(XmlDocument doc, bool isCiphered, string password)
        {
            // Loaded entries are added to whatever the list already holds; the list is not cleared
            // first.
            XmlNodeList nl = doc.SelectNodes("/ebdiary/texts/text");
            foreach (XmlNode node in nl)
            {
                DateTimeRtf dt = new DateTimeRtf();
                if (isCiphered)
                {
                    string dateStr = Cipher.Decrypt(node.SelectSingleNode("date").InnerText, password);
                    string rtfStr = Cipher.Decrypt(node.SelectSingleNode("rtf").InnerText, password);
                    // The date is stored as a tick count, so "0" restores DateTime.MinValue, and a
                    // non-numeric value throws FormatException.
                    dt.date = new DateTime(Int64.Parse(dateStr));
                    dt.rtf = rtfStr;
                }
                else
                {
                    dt.date = new DateTime(Int64.Parse(node.SelectSingleNode("date").InnerText));
                    dt.rtf = node.SelectSingleNode("rtf").InnerText;
                }
                // Restored entries start with no editor attached.
                dt.editor = null;
                Add(dt);
            }
        }

        /// <summary>
        /// This hides List.Add, so sorting happens only when Add is called through a
        /// DateTimeRtfList reference. Calls through a List&lt;DateTimeRtf&gt; reference, or
        /// AddRange, leave the order unchanged.
        /// </summary>
        new public void Add(DateTimeRtf item)
        {
            base.Add(item);

            // Sort the list after a new item was added.
            this.Sort(new DateTimeRtfComparer());
        }

        public void ClearUndos()
        {
            // Only entries with an open editor have undo history to clear; the others are skipped.
            foreach (DateTimeRtf dt in this)
                if (dt.editor != null)
                    dt.editor.richTextBox1.ClearUndo();
        }
    }
}
