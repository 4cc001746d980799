using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;

namespace AudioPaint
{
    public class ImageAccess
    {
        #region Internal Functions used for image processing

        /// <summary>
        /// returns the number of bytes per pixel
        /// doesn't take paletted pixel formats into account
        /// </summary>
        /// <param name="Data">BitmapData structure which you recevie via the LockBits()</param>
        /// <returns>the number of bytes per pixel</returns>
        internal static int GetPixelSize(BitmapData Data)
        {
            // A return value of 0 makes GetPixel and SetPixel read or write the same address for
            // every x, so callers must reject it.
            if (Data == null)
                throw new ArgumentNullException("Data");

            if (Data.PixelFormat == PixelFormat.Format24bppRgb)
                return 3;
            // All three 32-bit formats are stored as B, G, R, A, four bytes per pixel.
            if (Data.PixelFormat == PixelFormat.Format32bppArgb ||
                 Data.PixelFormat == PixelFormat.Format32bppPArgb ||
                 Data.PixelFormat == PixelFormat.Format32bppRgb)
                return 4;

            // not allowed - the rest are 16bit / paletted formats
            return 0;
        }

        /// <summary>
        /// get the color value of a pixel
        /// </summary>
        /// <param name="Data">locked data of our image</param>
        /// <param name="x">0 based x coordinate</param>
        /// <param name="y">0 based y coordinate</param>
        /// <param name="PixelSizeInBytes">size of a pixel in bytes</param>
        /// <returns>the color of the pixel</returns>
        internal static unsafe Color GetPixel(BitmapData Data, int x, int y, int PixelSizeInBytes)
        {
            // The check is compiled only into debug builds. Nothing checks x and y against the
            // bitmap bounds, so out-of-range coordinates read memory outside the image.
            Debug.Assert(Data != null, "Image Data is null.");

            // base address
            byte* p = (byte*)(void*)Data.Scan0;

            // move pointer
            p += (y * Data.Stride) + (x * PixelSizeInBytes);
            // GDI+ stores pixels in B, G, R (and A) order, so the bytes are read in reverse to
            // build the color. For 24-bit pixels the alpha is always 255.
            if (PixelSizeInBytes == 3) // no alpha blending
                return Color.FromArgb(*(p + 2), *(p + 1), *(p + 0));
            return Color.FromArgb(*(p + 3), *(p + 2), *(p + 1), *(p + 0));
        }

        /// <summary>
        /// sets the color value of a pixel
        /// </summary>
        /// <param name="Data">locked data of our image</param>
        /// <param name="x">0 based x coordinate</param>
        /// <param name="y">0 based y coordinate</param>
        /// <param name="PixelColor">the color we set</param>
        /// <param name="PixelSizeInBytes">size of a pixel in bytes</param>
        internal static unsafe void SetPixel(BitmapData Data, int x, int y, Color PixelColor, int PixelSizeInBytes)
        {
            if (Data == null)
                throw new ArgumentNullException("Data");

            // base address
            byte* p = (byte*)(void*)Data.Scan0;

            // move pointer
            p += (y * Data.Stride) + (x * PixelSizeInBytes);
            // For 24-bit pixels PixelColor.A is dropped. For Format32bppRgb the fourth byte is
            // written even though that format has no alpha channel.
            if (PixelSizeInBytes == 3) // no alpha blending
            {
                *(p + 2) = PixelColor.R; // red
                *(p + 1) = PixelColor.G; // green
                *(p + 0) = PixelColor.B; // blue
            }
            else
            {
                *(p + 3) = PixelColor.A; // alpha
                *(p + 2) = PixelColor.R; // red
                *(p + 1) = PixelColor.G; // green
                *(p + 0) = PixelColor.B; // blue
            }
        }

        /// <summary>
        /// The whole bitmap is locked in its own pixel format. UnlockImage must be called before
        /// the bitmap is used again, even if an exception occurs.
        /// </summary>
        internal static BitmapData LockImage(Bitmap Image)
        {
            if (Image == null)
                throw new ArgumentNullException("Image");
            // "The BitmapData class contains attributes of a Bitmap object or part of a Bitmap object. 
            // An instance of this class is returned by the LockBits method of the Bitmap class."
            return Image.LockBits(
                    new Rectangle(0, 0, Image.Width, Image.Height),
                    ImageLockMode.ReadWrite,
                    Image.PixelFormat);

        }

        internal static void UnlockImage(Bitmap Image, BitmapData ImageData)
        {
            if (Image == null)
                throw new ArgumentNullException("Image");
            if (ImageData == null)
                throw new ArgumentNullException("ImageData");
            // great now unlock it
            Image.UnlockBits(ImageData);
        }

        /// <summary>
        /// Normalizes/Translates a pixel back to a range from 0 to 1
        /// </summary>
        /// <param name="Color">The color to normalize</param>
        /// <returns>The normalized color</returns>
        internal static float GetHeight(Color Color)
        {
            // Only the red channel is used, so a picture is read as grayscale: for example, R =
            // 128 gives 128 / 255, about 0.502. Green and blue are ignored.
            return (Color.R / 255.0f);
        }

        /// <summary>
        /// Normalizes/Translates a pixel back to a range from 0 to 1
        /// </summary>
        /// <returns>The normalized color</returns>
        internal static float GetHeight(int x, int y, BitmapData BlackAndWhiteData, int BlackAndWhitePixelSize)
        {
            if (BlackAndWhiteData == null)
                throw new ArgumentNullException("BlackAndWhiteData");

            Color Color = GetPixel(BlackAndWhiteData, x, y, BlackAndWhitePixelSize);

            return GetHeight(Color);
        }

        #endregion
    }
}
