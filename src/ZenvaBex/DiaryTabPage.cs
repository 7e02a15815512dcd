/*
 * Hosts one diary as a tab: a month calendar on the left, a splitter, and a panel that shows the
 * rich text editor for the selected date. Each visited or loaded date has a DateTimeRtf entry in
 * texts, and its editor is built from the stored RTF the first time that date is shown. A date
 * change runs OnDateChanged, which bolds the date being left if it holds text, and then
 * UpdateRichEditor swaps in the new date's editor. LoadFile and SaveFile move settings and pages
 * between these fields and an XML file whose pages may be enciphered with a password.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Security.Cryptography;
using ZenvaBex.Forms;

namespace ZenvaBex
{
   public class DiaryTabPage : TabPage
   {
   
      private const int WM_SETREDRAW = 11; // Windows Message - SetReDraw
      /// <summary>
      /// Rich edit messages are offsets from WM_USER, so 0x400 + 59 and 0x400 + 69 give the get and
      /// set event mask codes.
      /// </summary>
      private const int WM_USER = 0x400;
      private const int EM_GETEVENTMASK = (WM_USER + 59);
      private const int EM_SETEVENTMASK = (WM_USER + 69);
      
      /// <summary>
      /// The return value matters only for EM_GETEVENTMASK, where it is the mask that StartRedraw
      /// later restores.
      /// </summary>
      [DllImport("user32", CharSet=CharSet.Auto)]
      private extern static IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, IntPtr lParam);
      
      /// <summary>
      /// Holds one entry per date that has been loaded or shown, and UpdateRichEditor adds an entry
      /// for any new selected date.
      /// </summary>
      protected DateTimeRtfList texts = new DateTimeRtfList();
      [NonSerialized]
      public ElviviaRichTextEditor editor;
      public string filename = "";
      /// <summary>
      /// Stays empty for a diary that is not enciphered, and is passed unchanged to RestoreFromXml
      /// and AppendToXml.
      /// </summary>
      public string password = "";
      public string defaultFontName = "Arial";
      public int defaultFontSize = 10;
      public string headerFontName = "Arial";
      public int headerFontSize = 10;
      [NonSerialized]
      private IntPtr eventMask = IntPtr.Zero;
      private Panel placeholder;
      private Splitter splitter1;
      private ElviviaMonthCalendar monthCalendar1;
      /// <summary>
      /// The page last shown, which OnDateChanged reads to decide whether the date being left gets
      /// bolded.
      /// </summary>
      private DateTimeRtf previous = null;
      public bool isCiphered = false;
      public bool useHeader = true;
      /// <summary>
      /// Cleared by a successful SaveFile together with the undo history.
      /// </summary>
      public bool settingsChanged = false;
      
      /// <summary>
      /// Any page whose editor still has undo history counts as a change, so after SaveFile clears
      /// the undos this reports only settings changes.
      /// </summary>
      public bool IsChanged() {
         return (this.CanUndo() || settingsChanged);
      }
      
      public DateTimeRtfList GetPages() {
         return texts;
      }
      
      public DateTimeRtf GetCurrentPage() {
         return previous;
      }

      protected void StopRedraw() {
         SendMessage(this.Handle,WM_SETREDRAW,0,IntPtr.Zero);
         eventMask = SendMessage(this.Handle, EM_GETEVENTMASK, 0, IntPtr.Zero);
      }

      protected void StartRedraw() {
         SendMessage(this.Handle, EM_SETEVENTMASK, 0, eventMask);
         SendMessage(this.Handle,WM_SETREDRAW,1,IntPtr.Zero); // WM_SETREDRAW 1:True
      }
      
      public DiaryTabPage()
      {
         BackColor = System.Drawing.Color.White;      
         // This editor never goes into the panel, because the UpdateRichEditor call at the end of
         // the constructor replaces it with the selected page's editor.
         editor = new ElviviaRichTextEditor();
         
         splitter1 = new System.Windows.Forms.Splitter();
         this.monthCalendar1 = new ZenvaBex.ElviviaMonthCalendar();
         // 
         // monthCalendar1
         // 
         this.monthCalendar1.Dock = System.Windows.Forms.DockStyle.Left;
         this.monthCalendar1.Location = new System.Drawing.Point(0, 49);
         this.monthCalendar1.Name = "monthCalendar1";
         this.monthCalendar1.Size = new System.Drawing.Size(195, 333);
         this.monthCalendar1.TabIndex = 3;
         // 
         // splitter1
         // 
         this.splitter1.Location = new System.Drawing.Point(195, 49);
         this.splitter1.Name = "splitter1";
         this.splitter1.Size = new System.Drawing.Size(3, 333);
         this.splitter1.TabStop = false;
         this.splitter1.TabIndex = 4;
         // 
         // editor
         // 
         this.placeholder = new Panel();
         this.placeholder.Dock = System.Windows.Forms.DockStyle.Fill;
         this.placeholder.Location = new System.Drawing.Point(198, 49);
         this.placeholder.Name = "editor";
         this.placeholder.Size = new System.Drawing.Size(464, 333);
         this.placeholder.TabIndex = 5;
         
         // Docking lays controls out in reverse order of addition, so adding the Fill panel first
         // lets the calendar and the splitter take their space before it fills the rest.
         this.Controls.Add(this.placeholder);
         this.Controls.Add(this.splitter1);
         this.Controls.Add(this.monthCalendar1);
         this.monthCalendar1.DateChanged += 
            new ZenvaBex.DateChangedEventHandler(OnDateChanged);
            
         // Creates the page for the calendar's initial selection, so texts and previous are filled
         // from construction on.
         UpdateRichEditor();
      }
      
      public  void SetSelectionHeader() {
         editor.label1.Text = GetSelectionHeader();
         editor.label1.Visible = useHeader;
         editor.label1.Font = new System.Drawing.Font(headerFontName, headerFontSize);
      }
      
    /// <summary>
    /// Removes the weekday from the culture's long date pattern. For example "dddd, MMMM d, yyyy"
    /// becomes ", MMMM d, yyyy" and then "MMMM d, yyyy" after the comma is trimmed; "dddd" is
    /// replaced before "ddd" so that no stray "d" is left over.
    /// </summary>
    public static string CorrectedLongDatePattern(CultureInfo cultureInfo)
        {
            DateTimeFormatInfo format = cultureInfo.DateTimeFormat;

            string result = format.LongDatePattern.Replace("dddd", "").Replace("ddd", "").Trim();
            return result.Trim(new Char[]{',','.'}).Trim();
    }

      
      /// <summary>
      /// Builds the weekday name with its first letter upper-cased, so "monday" becomes "Monday",
      /// then joins it with " - " to the date in the pattern without a weekday.
      /// </summary>
      public string GetSelectionHeader() {
         string prefix;
         prefix = (this.monthCalendar1.monthCalendar1.SelectionStart).ToString("dddd");
         if (prefix != null && prefix.Length > 0) prefix = char.ToUpper(prefix[0]) + prefix.Substring(1);
         return  prefix + " - " + this.monthCalendar1.monthCalendar1.SelectionStart.ToString(CorrectedLongDatePattern(Thread.CurrentThread.CurrentCulture));
      }
      
      public void SetPage(int index) {
         // The index must lie inside texts, or the list indexer throws.
         this.monthCalendar1.monthCalendar1.SelectionStart = texts[index].date;
      }
      
      /// <summary>
      /// Shows the page whose date equals the calendar selection, creating the page if it is
      /// missing. Painting stops first so that removing and adding the editor does not flicker.
      /// </summary>
      public void UpdateRichEditor() {
         StopRedraw();
         
         this.placeholder.Controls.Remove(this.editor);
         
         DateTimeRtf found = null;
         // Linear search on exact DateTime equality, so a stored date with a time part never
         // matches a selection and produces a second page for that day.
         foreach (DateTimeRtf page in texts) {
            if (page.date == this.monthCalendar1.monthCalendar1.SelectionStart) {
               found = page;
               break;
            }
         }
         
         if (found == null) {
            found = new DateTimeRtf();
            found.date = this.monthCalendar1.monthCalendar1.SelectionStart;
            texts.Add(found);
         }
         
         previous = found;
         
         // The editor is built from the stored RTF only once; after that it keeps the live text,
         // which is what SaveFile and CanUndo read.
         if (found.editor == null) {
            found.editor = new ElviviaRichTextEditor();
            found.editor.Dock = System.Windows.Forms.DockStyle.Fill;
            found.editor.Location = new System.Drawing.Point(10, 10);
            found.editor.richTextBox1.Rtf = found.rtf;
         }
         // Runs both for new pages and for pages whose RTF holds no text. Selection change events
         // are turned off while the default font is set, so that this setup step does not act as a
         // user edit.
         if (found.editor.richTextBox1.Text.Length == 0) {
            found.editor.DisableSelectionChange();
            found.editor.SetDefaultFontName(defaultFontName);
            found.editor.SetDefaultFontSize(defaultFontSize);
            found.editor.EnableSelectionChange();
         }
         this.editor = found.editor;
         this.placeholder.Controls.Add(this.editor);
      
         SetSelectionHeader();   
         
         StartRedraw();
         this.Refresh();
      }

      public void OnDateChanged(object sender, DateRangeEventArgs e) {
         // At this point editor still belongs to the page being left, because UpdateRichEditor
         // runs afterwards. So the old date is bolded only if it holds text. Dates whose text is
         // later deleted are not unbolded here.
         if (editor != null && editor.richTextBox1 != null && previous != null &&
            editor.richTextBox1.Text.Length > 0 &&
            !this.monthCalendar1.monthCalendar1.BoldedDates.Contains(previous.date))
            this.monthCalendar1.BoldDate(previous.date);
            
         UpdateRichEditor();
      }
      
      /// <summary>
      /// Returns false if the password prompt is cancelled or if XML, format or decryption errors
      /// occur. In those cases texts is already cleared and editor is null, since UpdateRichEditor
      /// runs only on success.
      /// </summary>
      public bool LoadFile() {
         this.placeholder.Controls.Remove(this.editor);
         this.editor = null;
         foreach (DateTimeRtf item in texts)
            if (item.editor != null)
               item.editor.Dispose();
         texts.Clear();
         try {
            // Load the XML
            XmlDocument doc = new XmlDocument();
            doc.Load(filename);

            // A settings node that is missing keeps the field's current value. An unparsable size
            // or flag throws FormatException, which is caught below.
            XmlNode defaultFontNameNode = doc.SelectSingleNode(
                    "/ebdiary/settings/default_font_name");
            if (defaultFontNameNode != null)
            { defaultFontName = defaultFontNameNode.InnerText; }

            XmlNode defaultFontSizeNode = doc.SelectSingleNode(
                    "/ebdiary/settings/default_font_size");
            if (defaultFontSizeNode != null)
            { defaultFontSize = int.Parse(defaultFontSizeNode.InnerText); }

            XmlNode headerFontNameNode = doc.SelectSingleNode(
                    "/ebdiary/settings/header_font_name");
            if (headerFontNameNode != null)
            { headerFontName = headerFontNameNode.InnerText; }

            XmlNode headerFontSizeNode = doc.SelectSingleNode(
                    "/ebdiary/settings/header_font_size");
            if (headerFontSizeNode != null)
            { headerFontSize = int.Parse(headerFontSizeNode.InnerText); }

            XmlNode useHeaderNode = doc.SelectSingleNode(
                    "/ebdiary/settings/use_header");
            if (useHeaderNode != null)
            { useHeader = bool.Parse(useHeaderNode.InnerText); }

            XmlNode isCipheredNode = doc.SelectSingleNode(
                    "/ebdiary/settings/ciphered");
            if (isCipheredNode != null)
            { isCiphered = bool.Parse(isCipheredNode.InnerText); }
            
            // Reset so that loading a plain diary does not keep a password left from an earlier
            // enciphered one.
            this.password = "";
            if (this.isCiphered) {
               PasswordForm passwordForm = new PasswordForm();
               if (passwordForm.ShowDialog() != DialogResult.OK)
                  return false;
                  
               this.password = passwordForm.GetPassword();
            }
            texts.RestoreFromXml(doc,isCiphered,password);
            
            // Every loaded date is bolded, including pages whose text is empty.
            foreach (DateTimeRtf item in texts)
               this.monthCalendar1.BoldDate(item.date);
         }
         catch (XmlException ex) {
             System.Windows.Forms.MessageBox.Show("Diary loading failed: " + ex.Message, "Error");
             return false;
         }
         catch (System.FormatException ex) {
             System.Windows.Forms.MessageBox.Show("Diary loading failed: " + ex.Message, "Error");
             return false;
         }
         catch (System.Security.Cryptography.CryptographicException) {
             System.Windows.Forms.MessageBox.Show("Invalid password for encrypted diary.", "Error");
             return false;
         }
 
         UpdateRichEditor();
         
         return true;
      }
      
      /// <summary>
      /// Writes to a temporary file beside the diary, then deletes the diary and moves the
      /// temporary file into its place. The diary is therefore only replaced once the new file is
      /// completely written. On failure the temporary file is removed while the diary is still
      /// there, and the undo state is kept, so IsChanged stays true.
      /// </summary>
      public void SaveFile() {
         string temporaryFile = "";
         try {
            XmlDocument doc = new XmlDocument();

            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0",
                "UTF-8", "yes");

            doc.AppendChild(dec);

            // Add our node:
            XmlNode rootNode = doc.CreateElement("ebdiary");
            doc.AppendChild(rootNode);

            XmlNode settingsNode = doc.CreateElement("settings");
            rootNode.AppendChild(settingsNode);
            
            XmlNode defaultFontNameNode = doc.CreateElement("default_font_name");
            defaultFontNameNode.InnerText = defaultFontName;
            settingsNode.AppendChild(defaultFontNameNode);

            XmlNode defaultFontSizeNode = doc.CreateElement("default_font_size");
            defaultFontSizeNode.InnerText = defaultFontSize.ToString();
            settingsNode.AppendChild(defaultFontSizeNode);

            XmlNode useHeaderNode = doc.CreateElement("use_header");
            useHeaderNode.InnerText = useHeader.ToString();
            settingsNode.AppendChild(useHeaderNode);

            XmlNode headerFontNameNode = doc.CreateElement("header_font_name");
            headerFontNameNode.InnerText = headerFontName;
            settingsNode.AppendChild(headerFontNameNode);

            XmlNode headerFontSizeNode = doc.CreateElement("header_font_size");
            headerFontSizeNode.InnerText = headerFontSize.ToString();
            settingsNode.AppendChild(headerFontSizeNode);

            XmlNode isCipheredNode = doc.CreateElement("ciphered");
            isCipheredNode.InnerText = isCiphered.ToString();
            settingsNode.AppendChild(isCipheredNode);
            
            texts.AppendToXml(doc,rootNode,isCiphered,password);

            // For "notes.ebdiary" this gives "notes.~ebdiary" in the same folder. With a bare file
            // name the folder is empty and the name is relative to the current directory.
            temporaryFile = Path.Combine(Path.GetDirectoryName(filename),Path.GetFileNameWithoutExtension(filename) + ".~ebdiary");
            // If the user declines, the method returns without saving or any message, and the
            // change state stays as it was.
            if (File.Exists(temporaryFile))
               if (MessageBox.Show("Temporary file " + temporaryFile + " has to be removed before saving. Continue?", "ZenvaBex", MessageBoxButtons.YesNo) == DialogResult.Yes)
                  File.Delete(temporaryFile);
               else
                  return;

            doc.Save(temporaryFile);
            File.Delete(filename);
            File.Move(temporaryFile,filename);
            // The tab title is set to the full path of the saved file.
            this.Text = filename;
            texts.ClearUndos();
            this.settingsChanged = false;
         }
            catch (System.Exception e) {
               // The cleanup is wrapped in its own try because File.Delete can throw as well. That
               // second failure is reported together with the name of the file to remove by hand.
               try {
                  // Once the diary is deleted, the temporary file holds the only copy and stays.
                  if (temporaryFile.Length > 0 && File.Exists(temporaryFile) && File.Exists(filename))
                     File.Delete(temporaryFile);
                  MessageBox.Show("Saving failed. " + e.Message, "Error");
               } catch (System.Exception e1) { 
                  MessageBox.Show("Saving failed. " + e1.Message + " Please remove file " + temporaryFile + " manually.","Error");
               }
       }
      }
      
      /// <summary>
      /// Only pages whose editor has been built can report undo history; pages that were loaded but
      /// never shown are skipped.
      /// </summary>
      public bool CanUndo() {
         foreach (DateTimeRtf item in texts)
            if (item.editor != null && item.editor.richTextBox1.CanUndo)
               return true;
         return false;
      }
      
      public bool CanRedo() {
         foreach (DateTimeRtf item in texts)
            if (item.editor != null && item.editor.richTextBox1.CanRedo)
               return true;
         return false;
      }

   
   }
}
