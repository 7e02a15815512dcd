using System;
using System.Windows.Forms;

namespace ZenvaBex.Forms
{
    /// <summary>
    /// Asks for the password of an encrypted diary; OK and Cancel close it with their result.
    /// </summary>
    public partial class PasswordForm : Form
    {
        public PasswordForm()
        {
            InitializeComponent();
        }

        public string GetPassword()
        {
            return textBox1.Text;
        }
    }
}
