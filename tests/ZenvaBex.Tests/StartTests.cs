/*
 * Tests start-up: the splash and its ad loader, banner buttons in a status strip, the version
 * caption and the per-user settings file. The constructor serves an in-memory set of files over
 * HttpListener on a loopback port, and a background thread answers each request. Put can change
 * the files while a test is waiting, so both sides lock the dictionary. Dispose closes the
 * listener, which makes the blocked GetContext throw; the empty catch then ends the serving
 * thread. WaitFor polls while pumping the message loop, so splash timers and events keep running.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RalriRel.Forms;
using ZenvaBex.Common;
using ZenvaBex.Data;
using ZenvaBex.Forms;
using Xunit;

namespace ZenvaBex.Tests
{
    public class StartTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// The keys are URL paths such as "/ads.txt", matched against each request's AbsolutePath.
        /// </summary>
        private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
        private readonly string root;

        // Serves the files on a free loopback port, as the vendor's host would.
        public StartTests()
        {
            // Port 0 lets the system pick a free port; the probe is stopped so HttpListener can
            // then bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            root = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(root);
            listener.Start();
            // A background thread does not keep the test process alive after the tests end.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    byte[] body;
                    lock (files)
                        files.TryGetValue(context.Request.Url.AbsolutePath, out body);
                    // A path with no stored body gets a 404 with nothing written.
                    context.Response.StatusCode = body == null ? 404 : 200;
                    if (body != null)
                        context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }
            catch (Exception) { }
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Put(string path, byte[] body)
        {
            lock (files)
                files[path] = body;
        }

        private static byte[] Png(Color color)
        {
            // Every banner is 234 by 60 in one solid colour, so any pixel, such as (0, 0), shows
            // which image arrived.
            using (Bitmap bitmap = new Bitmap(234, 60))
            using (MemoryStream stream = new MemoryStream())
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                    graphics.Clear(color);
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        private void PutAdFile(params string[] lines)
        {
            // Lines are joined with CRLF and end with one; the order is image URL, link, image
            // URL, link.
            Put("/ads.txt", Encoding.ASCII.GetBytes(string.Join("\r\n", lines) + "\r\n"));
        }

        private static void WaitFor(Func<bool> condition, int milliseconds)
        {
            // Returns when the condition holds or the time runs out; callers assert afterwards, so
            // a timeout shows up as a failed assertion.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void SplashClosesEarlyOnceBothBannersLoaded()
        {
            Put("/one.png", Png(Color.Red));
            Put("/two.png", Png(Color.Blue));
            PutAdFile(root + "one.png", "http://one.example/", root + "two.png", "https://two.example/");
            // The caption is "Starting " plus the name that is passed in.
            Splash splash = new Splash(root + "ads.txt", "ZenvaBex");
            Assert.Equal("Starting ZenvaBex", splash.Text);
            splash.Show();
            // Either a hidden or a disposed splash counts as closed early.
            WaitFor(() => splash.IsDisposed || !splash.Visible, 10000);

            Assert.False(splash.Visible);
            Assert.True(splash.adLoader.adsLoaded);
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)splash.adLoader.ad1image).GetPixel(0, 0).ToArgb());
            Assert.Equal("http://one.example/", splash.adLoader.ad1text);
            Assert.Equal("https://two.example/", splash.adLoader.ad2text);
        }

        [Fact]
        public void AdFileNeedsFourLinesAndBothImages()
        {
            Put("/one.png", Png(Color.Red));
            // With only two lines and one image, the loader must not report success.
            PutAdFile(root + "one.png", "http://one.example/");
            AdLoader loader = new AdLoader();
            loader.StartLoading(root + "ads.txt");
            Thread.Sleep(500);
            Assert.False(loader.adsLoaded);

            // A link that is not http or https keeps the default link.
            PutAdFile(root + "one.png", "file:///etc/passwd", root + "two.png", "javascript:alert(1)");
            Thread.Sleep(500);
            Assert.False(loader.adsLoaded);
            Put("/two.png", Png(Color.Blue));
            // The same loader succeeds once two.png exists, without another StartLoading call, so
            // it keeps retrying.
            WaitFor(() => loader.adsLoaded, 5000);
            loader.StopLoading();
            Assert.True(loader.adsLoaded);
            // Both rejected links were replaced with the default link.
            Assert.Equal("http://www.diaryvendor.example", loader.ad1text);
            Assert.Equal("http://www.diaryvendor.example", loader.ad2text);
        }

        [Fact]
        public void BannersShowInTheStatusStripAndOpenOnlyWebLinks()
        {
            string viewed = Path.Combine(Path.GetTempPath(), "zenvabex-viewed-" + Guid.NewGuid().ToString("N"));
            string viewer = viewed + ".sh";
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$1\" >> " + viewed + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
            // MONO_HELP_VIEWER points at a script that appends its first argument to the viewed
            // file, so the file lists the links that were opened.
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            try
            {
                AdLoader loader = new AdLoader();
                Bitmap banner = new Bitmap(new MemoryStream(Png(Color.Blue)));
                loader.ad2image = banner;
                StatusStrip strip = new StatusStrip();
                // Only ad2image is set, so button 1 falls back to the first placeholder logo.
                loader.UpdateAdsToStatusStrip(strip, MainForm.Logo1, MainForm.Logo2);

                Assert.Equal(new[] { loader.button1, loader.button2 }, new[] { strip.Items[0], strip.Items[1] });
                // The first download did not finish, so the placeholder logo shows.
                Assert.Equal(new Size(234, 60), loader.button1.Image.Size);
                Assert.Same(banner, loader.button2.Image);

                loader.ad1text = "file:///etc/passwd";
                // Clicking a file link must open nothing, so only the web link below reaches the
                // script.
                loader.button1.PerformClick();
                loader.ad2text = "http://two.example/";
                loader.button2.PerformClick();
                WaitFor(() => File.Exists(viewed), 5000);
                // The extra wait gives a late second write time to show up before the file is
                // read.
                Thread.Sleep(200);
                Assert.Equal("http://two.example/\n", File.ReadAllText(viewed));
            }
            finally
            {
                File.Delete(viewer);
                File.Delete(viewed);
            }
        }

        [Fact]
        public void CaptionNamesAnotherVersionOnlyWhenTheServerGaveOne()
        {
            Form form = new Form();
            VersionDetect detect = VersionDetect.GetInstance();
            // GetInstance returns a shared instance, and the test sets availableVersion back to
            // empty afterwards.
            detect.availableVersion = "1.01";
            // Version.Number appears in the caption as "v1.00".
            detect.UpdateCaption(form, "ZenvaBex", Version.Number);
            Assert.Equal("ZenvaBex v1.00 (Get v1.01 from http://www.diary-vendor.example)", form.Text);
            // An empty available version means the server gave none, so the caption holds just the
            // name and version.
            detect.availableVersion = "";
            detect.UpdateCaption(form, "ZenvaBex", Version.Number);
            Assert.Equal("ZenvaBex v1.00", form.Text);
        }

        [Fact]
        public void UpdateCheckIsKeptInTheSettingsFile()
        {
            string file = Path.Combine(Application.UserAppDataPath, "ZenvaBex.config");
            // The real per-user settings file is deleted so that the test starts from a missing
            // file.
            File.Delete(file);
            Settings missing = new Settings();
            Assert.False(missing.LoadAppSettings());
            // When loading finds no file, LoadAppSettings returns false and UpdateCheck keeps
            // None.
            Assert.Equal(DialogResult.None, missing.UpdateCheck);

            Settings settings = new Settings();
            settings.UpdateCheck = DialogResult.No;
            settings.SaveAppSettings();
            Settings read = new Settings();
            // A new Settings object reads back the value saved by another one, so the value goes
            // through the file.
            Assert.True(read.LoadAppSettings());
            Assert.Equal(DialogResult.No, read.UpdateCheck);
        }
    }
}
