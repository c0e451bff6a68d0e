/*
 * Builds the form, takes the image of its only PictureBox, and checks that the bitmap is 500×400
 * and black at two fixed points.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Beton.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void DrawsAxesAndConcreteCurve()
        {
            using (var form = new Form1())
            {
                var picture = form.Controls.OfType<PictureBox>().Single();
                var bitmap = (Bitmap)picture.Image;

                Assert.Equal(new Size(500, 400), bitmap.Size);
                Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(60, 320).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(160, 170).ToArgb());
                // A point away from the drawn lines must have alpha 0, so nothing opaque is
                // painted there.
                Assert.Equal(0, bitmap.GetPixel(300, 250).A);
            }
        }
    }
}
