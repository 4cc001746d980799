/*
 * Wraps a float matrix that a caller sets through Matrix before calling Apply. Apply draws the
 * source bitmap into a new bitmap of the same size through a GDI+ color matrix, so each pixel's
 * color is recomputed and the source is left unchanged.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing;

namespace AudioPaint
{
    public class ColorMatrix
    {
        public ColorMatrix()
        {
        }

        virtual public float[][] Matrix { get; set; }

        virtual public Bitmap Apply(Bitmap OriginalImage)
        {
            if (OriginalImage == null)
                throw new ArgumentNullException("OriginalImage");

            Bitmap bmp = new Bitmap(OriginalImage.Width, OriginalImage.Height);

            using (Graphics G = Graphics.FromImage(bmp))
            {
                // Matrix is read here on every call, so it must already hold the rows of the 5x5
                // GDI+ color matrix.
                System.Drawing.Imaging.ColorMatrix matrix = new System.Drawing.Imaging.ColorMatrix(Matrix);
                using (ImageAttributes att = new ImageAttributes())
                {
                    att.SetColorMatrix(matrix);
                    G.DrawImage(OriginalImage,
                                new Rectangle(0, 0, OriginalImage.Width, OriginalImage.Height),
                                0, 0, OriginalImage.Width, OriginalImage.Height, GraphicsUnit.Pixel, att);
                }
            }

            return bmp;
        }
    }
}
