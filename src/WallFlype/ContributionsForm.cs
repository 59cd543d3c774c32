using System;
using System.Drawing;
using System.Windows.Forms;

namespace WallFlype
{
    public partial class ContributionsForm : Form
    {
        public ContributionsForm()
        {
            InitializeComponent();
        }

        // Draw lines that notates the categories of contribution.
        private void DrawSeparators(Graphics g)
        {
            Pen p = new Pen(Color.Black, 1);

            // Adding 18 puts each line just below its 16-px-tall heading, e.g. the Icon heading at
            // Y 42 gives a line at Y 60.
            int y1 = label_Icon.Location.Y + 18, y2 = label_Images.Location.Y + 18;
            // X 20 to 282 leaves 10 px before the right edge of the 292-wide client area.
            g.DrawLine(p, 20, y1, 282, y1);   // First separator
            g.DrawLine(p, 20, y2, 282, y2);   // Second separator
            p.Dispose();
        }

        // Open the given URL leading to the home page of a contributor.
        private void linkLabel_ImageArtist_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linkLabel_ImageArtist.LinkVisited = true;
            UniformOps.OpenWebPage("http://www.image-artist.example/");
        }

        private void linkLabel_IconArtist_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linkLabel_IconArtist.LinkVisited = true;
            UniformOps.OpenWebPage("http://icon-artist.example/");
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        // Perform all drawing activities each time the form is painted.
        private void ContributionsForm_Paint(object sender, PaintEventArgs e)
        {
            // Drawing is part of each paint because a repaint would paint over lines drawn once.
            DrawSeparators(e.Graphics);
        }

        // Open the default mail client and prepopulate the recipient and the subject lines.
        private void linkLabel_Email_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            linkLabel_Email.LinkVisited = true;
            UniformOps.OpenEmail();
        }
    }
}
