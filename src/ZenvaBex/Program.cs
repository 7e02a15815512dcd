using System;
using System.Windows.Forms;
using ZenvaBex.Forms;

namespace ZenvaBex
{
    static class Program
    {
        /// <summary>
        /// The main window shows the splash first; it is not run when the splash ended the program.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm mainForm = new MainForm();
            if (!mainForm.exitRequested)
                Application.Run(mainForm);
        }
    }
}
