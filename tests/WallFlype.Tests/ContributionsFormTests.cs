/*
 * Checks that ContributionsForm paints a black line under each of its two headings by showing the
 * form, processing pending messages and drawing it into a bitmap.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WallFlype;
using Xunit;

public class ContributionsFormTests
{
    [Fact]
    public void TheSeparatorsAreDrawnAtEachPaint()
    {
        var contributions = new ContributionsForm();
        contributions.Show();
        Application.DoEvents();

        var bitmap = new Bitmap(contributions.Width, contributions.Height);
        contributions.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));

        foreach (string heading in new[] { "label_Icon", "label_Images" })
        {
            // The pixel 18 below the heading's top, at x 150, must be black; Single fails if no
            // control or more than one has the name.
            int y = contributions.Controls.Find(heading, true).Single().Location.Y + 18;
            Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(150, y).ToArgb());
        }
        contributions.Close();
    }
}
