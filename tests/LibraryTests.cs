/*
 * Checks the library pieces on their own: Scale reading pitch files, ColorMatrix recolouring a
 * bitmap, and Fourier finding a sine's frequency bin. ScaleFile writes each scale text into a new
 * temporary folder and returns its path.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using Xunit;

namespace AudioPaint.Tests
{
    public class LibraryTests
    {
        private static string ScaleFile(string name, string text)
        {
            string file = Path.Combine(Ui.TempFolder(), name);
            File.WriteAllText(file, text);
            return file;
        }

        [Fact]
        public void ScaleReadsCentsRatiosAndPlainPitches()
        {
            // Cents keep their point where the decimal separator is a comma.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The culture is swapped for this thread only and put back in finally, even if Load
            // throws, so later code runs in the culture it started with.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            Scale scale = new Scale();
            try
            {
                // Lines starting with ! are skipped, and the count may have a leading space; the
                // three pitches are given in cents, as a ratio and as a plain number.
                Assert.True(scale.Load(ScaleFile("test.scl", "! test.scl\n!\nFifths and octave\n 3\n!\n700.0\n3/2\n2\n")));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal("Fifths and octave", scale.Description);
            Assert.Equal(3, scale.NumPitches);
            // 700 cents is 2^(700/1200), about 1.4983.
            Assert.Equal(1.4983f, scale.Pitches[0], 3);
            Assert.Equal(1.5f, scale.Pitches[1], 5);
            Assert.Equal(2f, scale.Pitches[2], 5);

            // The same Scale reads a second file from its first line.
            bool second = false;
            Ui.Answer(() => second = scale.Load(ScaleFile("octave.scl", "Octave\n1\n2/1\n")));
            Assert.True(second);
            Assert.Equal("Octave", scale.Description);
            Assert.Equal(2f, scale.Pitches[0], 5);
        }

        [Fact]
        public void ScaleRefusesAZeroRatioTooManyPitchesAndOtherFiles()
        {
            bool zeroRatio = true;
            // A denominator of 0 is refused, with a message.
            Ui.Answer(() => zeroRatio = new Scale().Load(ScaleFile("zero.scl", "Zero\n2\n2/1\n3/0\n")), Ui.Message());
            Assert.False(zeroRatio);

            bool tooMany = true;
            // The count says 1, but three pitch lines follow.
            Ui.Answer(() => tooMany = new Scale().Load(ScaleFile("many.scl", "Many\n1\n2/1\n3/1\n4/1\n")), Ui.Message());
            Assert.False(tooMany);

            // A .txt file is refused outright, called without any step to answer a message.
            Assert.False(new Scale().Load(ScaleFile("fifth.txt", "Fifth\n1\n3/2\n")));
        }

        [Fact]
        public void ColorMatrixAppliesItsMatrixToACopy()
        {
            Bitmap red = new Bitmap(4, 3);
            using (Graphics g = Graphics.FromImage(red))
                g.Clear(Color.Red);

            // Swaps the red and blue parts.
            ColorMatrix matrix = new ColorMatrix();
            matrix.Matrix = new float[][]
            {
                new float[] { 0, 0, 1, 0, 0 },
                new float[] { 0, 1, 0, 0, 0 },
                new float[] { 1, 0, 0, 0, 0 },
                new float[] { 0, 0, 0, 1, 0 },
                new float[] { 0, 0, 0, 0, 1 },
            };
            Bitmap blue = matrix.Apply(red);

            Assert.Equal(Color.FromArgb(255, 0, 0, 255).ToArgb(), blue.GetPixel(2, 1).ToArgb());
            // Apply returns a new bitmap and leaves the red one as it was.
            Assert.Equal(Color.Red.ToArgb(), red.GetPixel(2, 1).ToArgb());
            Assert.Throws<ArgumentNullException>(() => matrix.Apply(null));
        }

        [Fact]
        public void FourierPutsASineInItsBin()
        {
            Assert.True(Fourier.UnitTest());

            float[] x = new float[512];
            for (int i = 0; i < x.Length; i++)
                x[i] = (float)Math.Sin(2 * Math.PI * 32 * i / x.Length);
            Assert.True(Fourier.FFT(ref x, 512, Fourier.FourierDirection.Forward));
            for (int k = 1; k < 256; k++)
            {
                // Bin k is read as a real part at 2k and an imaginary part at 2k+1 of the same
                // array.
                float magnitude = (float)Math.Sqrt(x[2 * k] * x[2 * k] + x[2 * k + 1] * x[2 * k + 1]);
                Assert.True(k == 32 ? magnitude > 0.2f : magnitude < 0.01f, "bin " + k + ": " + magnitude);
            }

            float[] odd = new float[500];
            // A length of 500, unlike 512, makes FFT return false.
            Assert.False(Fourier.FFT(ref odd, 500, Fourier.FourierDirection.Forward));
        }
    }
}
