/*
 * Converts between System.Drawing images and in-memory byte arrays, handing results back through
 * ref parameters. Encoding saves the image into a MemoryStream as PNG or BMP and takes the
 * stream's bytes, and decoding reads such bytes back into a new Bitmap.
 */
using System.Linq;
using System.Drawing;
using System.IO;

namespace Individuation
{
    public class ImageByte
    {

         public static void ImageToByteArray(ref byte[] photo, Image iphoto)
        {
            using (var ms = new MemoryStream()) 
            { 
                // PNG here, while the other two encoders write BMP, so the same image gives
                // different bytes depending on which method is used.
                iphoto.Save(ms, System.Drawing.Imaging.ImageFormat.Png); 
                photo = ms.ToArray(); 
            } 
        }
        public static void BitmapToByte(ref byte[] photo, Bitmap bitmap)
        { 
            MemoryStream ms = new MemoryStream(); 
            bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp); 
            photo = ms.ToArray(); 
        }

        public static void ImageToByte(ref byte[] photo, Image image)
        {
            MemoryStream ms = new MemoryStream();
            image.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
            photo = ms.ToArray();
        }

        public static void ByteArrayToImage(byte[] photo, ref Image iphoto)
        {
            if (photo!= null)
            {
                using (var ms = new MemoryStream(photo))
                using (var bmp = new Bitmap(ms))
                {
                    // A Bitmap built on a stream needs that stream kept open, so it is copied into
                    // an independent Bitmap that stays usable after the stream and source are
                    // disposed.
                    iphoto = new Bitmap(bmp);
                }
            }
            else
            {
                // A null array gives a null image instead of an exception.
                iphoto = null;
            }
        }
    }
}
