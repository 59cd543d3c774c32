using System;
using System.Windows.Forms;

namespace WallFlype
{
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
            // This runs after InitializeComponent, so it replaces the designer's placeholder
            // "0.0.0"; the version shown comes only from here.
            label_VersionValue.Text = "1.0.0";
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        // Open the link to my blog when requested.
        private void linkLabel_BlogURL_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link is marked visited before opening, even if launching fails.
            linkLabel_BlogURL.LinkVisited = true;
            UniformOps.OpenWebPage("http://devblog.example");
        }

        // Open the default mail client and prepopulate the recipient and the subject lines.
        private void linkLabel_Email_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linkLabel_Email.LinkVisited = true;
            UniformOps.OpenEmail();
        }
    }
}
