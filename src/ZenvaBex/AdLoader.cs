/*
 * Fetches two banner ads in the background and shows them as clickable image buttons on a status
 * strip. StartLoading starts a thread that calls Load on a text-file URL again and again until
 * both images arrive. Load reads four lines (image URL, link, image URL, link) and fills the
 * public ad fields. UpdateAdsToStatusStrip builds the two buttons from embedded logo resources and
 * uses the downloaded images only if they already exist when it runs, so calling it before loading
 * finishes leaves the logos in place. A click opens that ad's current link, or its default link if
 * none was loaded.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Net;
using System.IO;
using System.Threading;
using System.Reflection;

namespace ZenvaBex
{
    public class AdLoader
    {
        /// <summary>
        /// Default link for each ad. It stays unless the ad file supplies a valid http or https
        /// link.
        /// </summary>
        public string ad1text = "http://www.diaryvendor.example";
        public string ad2text = "http://www.diaryvendor.example";

        public Image ad1image;
        public Image ad2image;

        /// <summary>
        /// Set to true by the loader thread once both images are fetched; this ends the retry loop
        /// in LoadAds.
        /// </summary>
        public bool adsLoaded = false;

        private string adFileUrl;
        private Thread loader;

        public ToolStripButton button1;
        public ToolStripButton button2;
        /// <summary>
        /// Kept by UpdateAdsToStatusStrip so the click handlers can pass it as the parent to
        /// Help.ShowHelp. It is null until that method runs.
        /// </summary>
        protected StatusStrip statusStrip;

        public void UpdateAdsToStatusStrip(StatusStrip statusStrip, string elviviaLogoResource1, string elviviaLogoResource2)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();

            button1 = new ToolStripButton();
            button2 = new ToolStripButton();
            // Layout is suspended while both buttons are added and set up, and resumed near the
            // end of the method.
            statusStrip.SuspendLayout();
            statusStrip.Items.AddRange(new ToolStripItem[] { 
                button1,button2 });

            statusStrip.AutoSize = false;
            // The strip is fixed at 62 pixels high so the 60-pixel-high buttons fit.
            statusStrip.Size = new System.Drawing.Size(614, 62);

            // 
            // button1
            // 
            button1.AutoSize = false;
            button1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            // The embedded logo is the fallback image, shown unless a downloaded ad replaces it
            // below.
            Stream logoStream = assembly.GetManifestResourceStream(elviviaLogoResource1);
            button1.Image = System.Drawing.Image.FromStream(logoStream);
            button1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            // With no scaling, the image is drawn at its own size from the top-left of the 234 by
            // 60 button.
            button1.ImageScaling = ToolStripItemImageScaling.None;
            button1.ImageTransparentColor = System.Drawing.Color.Magenta;
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(234, 60);
            button1.Text = "button1";
            button1.Click += new System.EventHandler(button1_Click);

            // 
            // button2
            // 
            button2.AutoSize = false;
            button2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            logoStream = assembly.GetManifestResourceStream(elviviaLogoResource2);
            button2.Image = System.Drawing.Image.FromStream(logoStream);
            button2.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            button2.ImageScaling = ToolStripItemImageScaling.None;
            button2.ImageTransparentColor = System.Drawing.Color.Magenta;
            button2.Name = "button2";
            button2.Size = new System.Drawing.Size(234, 60);
            button2.Text = "button2";
            button2.Click += new System.EventHandler(button2_Click);

            // Downloaded ads replace the logos only if Load has already set them. A download that
            // finishes later does not change these buttons unless this method is called again.
            if(ad1image!=null)
                button1.Image = ad1image;

            if (ad2image != null)
                button2.Image = ad2image;

            statusStrip.ResumeLayout(false);


            this.statusStrip = statusStrip;
            statusStrip.Invalidate();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Only an absolute http or https link is opened; any other value of ad1text makes the
            // click do nothing.
            if (!IsWebLink(ad1text))
                return;
            try
            {
                // A failure to open the link is shown in a message box instead of escaping the
                // click handler.
                System.Windows.Forms.Help.ShowHelp(this.statusStrip, ad1text);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (!IsWebLink(ad2text))
                return;
            try
            {
                System.Windows.Forms.Help.ShowHelp(this.statusStrip, ad2text);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                MessageBox.Show("Error: " + ex.Message);
            }
        }


        /// <summary>
        /// Each call starts a new thread and overwrites the reference to any earlier one, so
        /// StopLoading reaches only the latest thread.
        /// </summary>
        public void StartLoading(string url)
        {
            this.adFileUrl = url;
            this.loader = new Thread(LoadAds);
            this.loader.Start();
        }

        public void StopLoading()
        {
            // Needs a prior StartLoading call, because loader stays null until then.
            this.loader.Abort();
        }

        protected void LoadAds()
        {
            try
            {
                // Retries with no pause until both images arrive. Any exception ends the loop
                // quietly and leaves adsLoaded false.
                while (!this.adsLoaded)
                {
                    this.adsLoaded = Load(this.adFileUrl);
                }
            }
            catch (Exception) { }
        }


        protected bool Load(string url)
        {
            // Both images are cleared first, so a failed attempt never keeps an image from an
            // older attempt.
            this.ad1image = null;
            this.ad2image = null;

            string[] lines = LoadTxtFileFromWeb(url);
            // The file needs at least four lines: image URL, link, image URL, link. Extra lines
            // are ignored. A null result (failed download) or a shorter file counts as a failure.
            if (lines != null && lines.Length >= 4)
            {
                this.ad1image = LoadImageFromWeb(lines[0]);
                // An invalid link line keeps the previous link, but the image on the line above is
                // still used.
                if (IsWebLink(lines[1]))
                    this.ad1text = lines[1];

                this.ad2image = LoadImageFromWeb(lines[2]);
                if (IsWebLink(lines[3]))
                    this.ad2text = lines[3];

                // Success needs both images. If either one is missing, the whole attempt fails and
                // is retried.
                if (this.ad1image != null && this.ad2image != null)
                    return true;
            }
            return false;
        }

        private static bool IsWebLink(string text)
        {
            Uri uri;
            return Uri.TryCreate(text, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        private Image LoadImageFromWeb(string url)
        {
            try
            {
                // Any failure, from a bad URL to image data that can't be decoded, returns null
                // instead of throwing.
                HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(url);
                // The response is closed on a failure too, so no connection stays held.
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    Stream stream = httpWebResponse.GetResponseStream();
                    Image image = Image.FromStream(stream);
                    stream.Close();

                    return image;
                }
            }
            catch (Exception)
            { return null; }
        }


        private string[] LoadTxtFileFromWeb(string url)
        {
            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(url);
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                Stream stream = httpWebResponse.GetResponseStream();

                // read from the stream
                StringBuilder sb = new StringBuilder();
                byte[] receivedBytes = new byte[8192];

                int len = 0;

                do
                {
                    // Reads up to 8192 bytes per pass until Read returns 0 at the end of the
                    // stream.
                    len = stream.Read(receivedBytes, 0, receivedBytes.Length);
                    if (len != 0)
                    {
                        // Each chunk is decoded as ASCII on its own, so bytes above 127 become
                        // '?'.
                        sb.Append(Encoding.ASCII.GetString(receivedBytes, 0, len));
                    }

                } while (len > 0);
                stream.Close();
                httpWebResponse.Close();

                // Splitting on '\n' and removing '\r' handles both line endings. For example,
                // "a\r\nb\r\n" gives "a", "b" and a trailing empty string, three entries in all.
                string[] lines = sb.ToString().Split(new char[] { '\n' });
                for (int i = 0; i < lines.Length; i++)
                {
                    lines[i] = lines[i].Trim();
                    lines[i] = lines[i].Replace("\r", "");
                }

                return lines;
            }
            catch (Exception)
            { return null; }
        }
    }
}
