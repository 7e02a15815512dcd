/*
 * Downloads the newest published version string once, when the class is first used, and keeps it
 * in one shared instance. UpdateCaption puts the application name and version in a form's title.
 * It adds a download notice when the fetched version differs from the running one. Any failure
 * during the request leaves the stored version empty, which suppresses the notice.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Windows.Forms;

namespace ZenvaBex.Common {
	class VersionDetect {
		protected static VersionDetect	versionDetect = new VersionDetect ();

		public string	availableVersion = "";

		protected VersionDetect () {
			try {
				HttpWebRequest	versionRequest = (HttpWebRequest) WebRequest.Create ("https://www.diary-vendor.example/integration/diary/version.php");
				HttpWebResponse versionResponse = (HttpWebResponse) versionRequest.GetResponse ();
				Stream			responseStream = versionResponse.GetResponseStream ();
				StringBuilder	sb = new StringBuilder ();
				byte[]			receivedBytes = new byte[8192];
				int				count = 0;

				do {
					count = responseStream.Read (receivedBytes, 0, receivedBytes.Length);

					if (count != 0) {
						sb.Append (Encoding.ASCII.GetString (receivedBytes, 0, count));
					}
				}
				while (count > 0);
				responseStream.Close ();
				versionResponse.Close ();

				// Line breaks are stripped and then whitespace, so a trailing newline from the
				// response cannot make matching versions look different.
				availableVersion = sb.ToString ().Trim (new char[] {'\n','\r'}).Trim ();
			} catch (Exception) {
			}
		}

		public static VersionDetect GetInstance () {
			return versionDetect;
		}

		public void UpdateCaption (Form form, string applicationName, string currentVersion) {
			form.Text = applicationName + " v" + currentVersion;
			// Exact string comparison, so "1.0" and "1.0.0" count as different.
			if (currentVersion != availableVersion && availableVersion.Length > 0) {
				form.Text += " (Get v"+availableVersion+" from http://www.diary-vendor.example)";
			}
		}
	}
}
