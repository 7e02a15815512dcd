/*
 * Shows a startup window while an AdLoader loads from the given file, and closes it when loading
 * finishes or the progress bar fills. The constructor starts the timer and the Load handler starts
 * loading; each tick then advances the bar. FormClosing cancels any close while the bar is below
 * its maximum, so every exit path fills the bar first.
 */
using System;
using System.Windows.Forms;
using ZenvaBex;

namespace RalriRel.Forms
{
    public partial class Splash : System.Windows.Forms.Form
    {
        public AdLoader adLoader = new AdLoader();
        public string adFile = "";

        public Splash(string adFile, string application)
        {
            InitializeComponent();
            this.adFile = adFile;
            this.Text = "Starting " + application;
            timer1.Enabled = true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// With a 125 ms interval and a maximum of 120 at step 1, the bar fills after 120 ticks, or
        /// 15 seconds, if adsLoaded never becomes true.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
          this.progressBar1.PerformStep();

          if (adLoader.adsLoaded) { 
            adLoader.StopLoading();
            this.progressBar1.Value = this.progressBar1.Maximum; 
          }

          if (this.progressBar1.Value >= this.progressBar1.Maximum)
             Close();
        }

        private void Splash_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (progressBar1.Value < progressBar1.Maximum)
            {
               e.Cancel = true;
               return;     
            }
            adLoader.StopLoading();
        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            // Filling the bar first keeps Splash_FormClosing from cancelling the close that
            // Application.Exit asks of this form.
            progressBar1.Value = progressBar1.Maximum;
            System.Windows.Forms.Application.Exit();
        }

        private void Splash_Load(object sender, EventArgs e)
        {
            this.adLoader.StartLoading(adFile);
        }
    }
}
