using System.Drawing;
using Individuation;
using Xunit;

namespace Enterprise.Tests
{
    public class ImageByteTests
    {
        [Fact]
        public void AnImageTurnedToBytesComesBackTheSame()
        {
            var bitmap = new Bitmap(4, 3);
            bitmap.SetPixel(0, 0, Color.Red);
            bitmap.SetPixel(3, 2, Color.Blue);
            byte[] photo = null;
            ImageByte.ImageToByteArray(ref photo, bitmap);
            Image image = null;
            ImageByte.ByteArrayToImage(photo, ref image);
            var back = (Bitmap)image;
            Assert.Equal(new Size(4, 3), back.Size);
            Assert.Equal(Color.Red.ToArgb(), back.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), back.GetPixel(3, 2).ToArgb());

            ImageByte.ByteArrayToImage(null, ref image);
            Assert.Null(image);
        }
    }
}
