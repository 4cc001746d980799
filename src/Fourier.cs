using System;
using System.Windows.Forms;
using System.Drawing;

namespace AudioPaint
{
    public class Fourier
    {
        public Fourier()
        {
        }

        public enum FourierDirection
        {
            Forward = 1,
            Backward = -1
        }

        #region Windows

        public enum WindowType
        {
            Rectangular,
            Triangular,
            Hamming,
            Hanning,
            Blackman
        }

        /// <summary>
        /// Scales the first N-1 samples in place; the last sample is left unscaled. Each shape is
        /// centred on m = N/2, so the weight is largest there. For example, with N = 8, pd = pi/4
        /// and m = 4, Hanning gives weight 1 at i = 4 and 0 at i = 0.
        /// </summary>
        public static void Window(ref float[] data, int N, WindowType type)
        {
            int i;
            int m = N >> 1;
            float pd = (float)(2.0 * Math.PI / N);

            switch (type)
            {
                default:
                case WindowType.Rectangular:
                    // Do nothing.
                    break;
                case WindowType.Triangular:
                    for (i = 0; i < N - 1; i++)
                    {
                        // The weight is 1 at the centre and 0 at the edges. For N = 8, i = 0 gives
                        // 1 - 2*4/8 = 0.
                        data[i] *= 1.0f - 2.0f * Math.Abs((float)(i - m) / N);
                    }
                    break;
                case WindowType.Hamming:
                    for (i = 0; i < N - 1; i++)
                    {
                        data[i] *= (float)(0.54f + 0.46f * Math.Cos(pd * (i - m)));
                    }
                    break;
                case WindowType.Hanning:
                    for (i = 0; i < N - 1; i++)
                    {
                        data[i] *= (float)(0.5 + 0.5 * Math.Cos(pd * (i - m)));
                    }
                    break;
                case WindowType.Blackman:
                    for (i = 0; i < N - 1; i++)
                    {
                        data[i] *= (float)(0.42f + 0.50 * Math.Cos(pd * (i - m)) + 0.08f * Math.Cos(2 * pd * (i - m)));
                    }
                    break;
            }
        }

        #endregion

        public static bool IsPowerOf2(uint N)
        {
            // A float compare on a logarithm: N = 0 gives -infinity, which casts to an int it
            // never equals, so the result is false. Large N may suffer rounding error.
            double temp = Math.Log(N) / Math.Log(2.0);
            if (temp == (int)temp) return true;
            return false;
        }

        /// <summary>
        /// Bitreverse bit-ordering
        /// </summary>
        /// <param name="x">Data to be shuffled</param>
        /// <param name="N">number of elements to shuffle total</param>
        private static void bitreverse(ref float[] x, uint N)
        {
            // Works on interleaved complex pairs: i and j step by 2 and swap (re, im) together,
            // and N counts floats, not complex values.
            uint n = N >> 1;
            uint i = 0, j = 0, k;
            float xt, yt;

            for (; i < N; i += 2)
            {
                if (j > i)
                {
                    // Swap values
                    xt = x[j];  yt = x[j + 1];  // top 
                    x[j] = x[i];  x[j + 1] = x[i + 1];
                    x[i] = xt;  x[i + 1] = yt;
                }
                k = n;
                // This is the usual reversed-counter carry: drop each high bit of j that is set,
                // then add the first clear one.
                for (; ((k <= j)) && (k >= 2); j -= k, k >>= 1) ;
                j += k;
            }
        }

        /// <summary>
        /// Test bit reverse for accuracy;
        /// </summary>
        /// <returns></returns>
        public static bool UnitTest()
        {
            bool passed = true;

            float[] x = new float[8];

            // Reverse a set of 4 complex values
            for (int i = 0; i < 8; i++)
            {
                x[i] = i;
            }

            // Get the array bit reversed
            bitreverse(ref x, 8);

            // Test known values
            if (x[0] != 0) passed = false;
            // With four complex values, pair 1 (floats 2,3) swaps with pair 2 (floats 4,5); pairs
            // 0 and 3 stay put.
            if (x[1] != 1) passed = false;
            if (x[2] != 4) passed = false;
            if (x[3] != 5) passed = false;
            if (x[4] != 2) passed = false;
            if (x[5] != 3) passed = false;
            if (x[6] != 6) passed = false;
            if (x[7] != 7) passed = false;


            // Clear it out
            x = new float[512];

            // Generate a sine wave sampled at 11.025khz and place it into our FFT buffer
            float frequency = 11025;
            float SampleRate = 44100;
            for (int i = 0; i < 256; i++)
            {
                // Only the shuffle results set "passed"; the two transform runs below are never
                // checked.
                x[i * 2] = (float)Math.Sin(2.0 * Math.PI * i * frequency / SampleRate);
                x[(i * 2) + 1] = 0; // This is completely imaginary.
            }

            // Run the FFT
            CFFT(ref x, 256, FourierDirection.Forward);

            // Clear it out
            x = new float[512];

            // Generate a sine wave sampled at 11.025khz and place it into our FFT buffer
            frequency = 11025;
            SampleRate = 44100;
            for (int i = 0; i < 512; i++)
            {
                x[i] = (float)Math.Sin(2.0 * Math.PI * i * frequency / SampleRate);
            }

            // Run the FFT
            FFT(ref x, 512, FourierDirection.Forward);

            return passed;

        }

        /// <summary>
        /// Fast fourier transform.
        ///   The buffer will be shuffled with the bitreverse method.
        /// </summary>
        /// <param name="x">Data to be transformed.  Will be shuffled by bit reversal</param>
        /// <param name="NC">Number of complex elements in the buffer (2 floats per complex element)</param>
        /// <param name="forward">-Forward or +Backward</param>
        /// <returns>True if successful</returns>
        public static bool CFFT(
            ref float[] x,
            uint NC,
            FourierDirection forward)
        {
            uint n;
            float wjr, wji, wpr, wpi, wr, wi, wt, wt1, wt2;
            uint i, j, k;
            uint ND;
            // N counts floats: two for each complex element.
            uint N = NC << 1;

            // Make sure the count is a power of two
            if (!IsPowerOf2(NC)) return false;

            // Reorganize the array.
            bitreverse(ref x, N);

            // Deep magic
            for (k = 2; k < N; k = ND)
            {
                // Calculate the scaling factor
                ND = k << 1;

                // Calculate the trigonometric factors
                if (forward == FourierDirection.Forward)
                    wt = (float)(2.0 * Math.PI / k);
                else
                    wt = (float)(2.0 * Math.PI / -(int)k);

                wt2 = (float)Math.Sin(wt);
                // wpr = cos(wt) - 1, written through sin^2 to keep precision for small angles.
                // Together with wpi the twiddle factor then advances by recurrence without calling
                // cos in the inner loop.
                wpr = -2.0f * (float)Math.Pow(Math.Sin(0.5 * wt), 2);
                wpi = wt2;

                wr = 1.0f;
                wi = 0.0f;

                // Calculate the FFT
                for (n = 0; n < k; n += 2)
                {
                    i = n;
                    // Butterflies at spacing k, in blocks of ND = 2k floats.
                    while (i < N)
                    {
                        j = i + k;
                        wjr = wr * x[j] - wi * x[j + 1];
                        wji = wr * x[j + 1] + wi * x[j];

                        x[j] = x[i] - wjr;
                        x[j + 1] = x[i + 1] - wji;

                        x[i] += wjr;
                        x[i + 1] += wji;

                        i += ND;
                    }
                    wt1 = wr;
                    wr += wr * wpr - wi * wpi;

                    wi += wi * wpr + wt1 * wpi;
                }

            }

            // This rescales the transform based on backward/forward direction.
            if (forward == FourierDirection.Forward)
                wt = 1 / (float)N;
            else
                wt = 2;

            // Forward output is divided by the float count N (2*NC), not by NC. Backward output is
            // doubled, which together gives a factor of 1/NC on a round trip.
            for (i = 0; i < N; i++)
                x[i] *= wt;

            return true;
        }

        /// <summary>
        /// Fast fourier transform.
        ///   The buffer will be shuffled with the bitreverse method.
        ///   This utilized a real transform which generally provides twice the speed.
        /// </summary>
        /// <param name="x">Data to be transformed.  Will be shuffled by bit reversal</param>
        /// <param name="N">Number of real elements in the buffer</param>
        /// <param name="forward">-Forward or +Backward</param>
        /// <returns>True if successful</returns>
        public static bool FFT(
                    ref float[] x,
                    uint N,
                    FourierDirection forward)
        {

            // Verify it's a power of two
            if (!IsPowerOf2(N)) return false;

            uint i, nn, ho, u, au, av;
            float c1, c2;

            // From here on N is the number of complex pairs packed from the real input. For
            // example, 512 reals give 256 pairs.
            N >>= 1;

            // The step is pi/N and not 2*pi/N, because the split spans the full real length 2N.
            float Theta = (float)Math.PI / N;
            float Wjr = 1, Wji = 0, Hr, Hi, Rtwjr, Iwjr;
            float Cr, Wpr, Wpi;

            c1 = 0.5f;

            float fr, fi;

            // Transform and set constants based on direction
            if (forward == FourierDirection.Forward)
            {
                c2 = -0.5f;
                // The forward direction runs the complex transform first and then untangles it.
                // The backward direction untangles first and runs the complex transform last.
                CFFT(ref x, N, forward);
                fr = x[0];
                fi = x[1];
            }
            else
            {
                c2 = 0.5f;
                Theta = -Theta;
                // In the backward direction the packed Nyquist term sits in x[1] and is moved into
                // fr. Clearing x[1] lets the i == 0 case rebuild the pair.
                fr = x[1];
                fi = 0;
                x[1] = 0;
            }


            Wpr = -2.0f * (float)Math.Pow(Math.Sin(0.5 * Theta), 2);
            Wpi = (float)Math.Sin(Theta);

            // Works from both ends of the buffer toward the middle
            nn = (N << 1) + 1;

            // Index i runs to N/2 inclusive, so the middle bin pairs with itself.
            for (i = 0; i <= N >> 1; i++)
            {
                ho = i << 1;
                u = ho + 1;
                // au and av are the mirrored pair from the far end: for i = 1 and N = 4, au = 9 -
                // 3 = 6 and av = 7.
                au = nn - u;
                av = au + 1;
                if (i == 0)
                {
                    // Bin 0 pairs with the slot kept in fr/fi instead of a mirrored index.
                    Hr = c1 * (x[ho] + fr);
                    Hi = c1 * (x[u] - fi);
                    Rtwjr = -c2 * (x[u] + fi);
                    Iwjr = c2 * (x[ho] - fr);
                    x[ho] = Hr + Wjr * Rtwjr - Wji * Iwjr;
                    x[u] = Hi + Wjr * Iwjr + Wji * Rtwjr;
                    fr = Hr - Wjr * Rtwjr + Wji * Iwjr;
                    fi = -Hi + Wjr * Iwjr + Wji * Rtwjr;
                }
                else
                {
                    Hr = c1 * (x[ho] + x[au]);
                    Hi = c1 * (x[u] - x[av]);
                    Rtwjr = -c2 * (x[u] + x[av]);
                    Iwjr = c2 * (x[ho] - x[au]);
                    x[ho] = Hr + Wjr * Rtwjr - Wji * Iwjr;
                    x[u] = Hi + Wjr * Iwjr + Wji * Rtwjr;
                    x[au] = Hr - Wjr * Rtwjr + Wji * Iwjr;
                    x[av] = -Hi + Wjr * Iwjr + Wji * Rtwjr;
                }
                Cr = Wjr;
                Wjr = Cr * Wpr - Wji * Wpi + Wjr;
                Wji = Wji * Wpr + Cr * Wpi + Wji;
            }

            // Put the array back to a valid state.
            if (forward == FourierDirection.Forward)
                x[1] = fr;
            else
                CFFT(ref x, N, forward);

            return true;
        }


        /// <summary>
        /// The data to create a sonogram
        /// </summary>
        public class AnalysisParams
        {
            public WindowType window;
            public WindowSize windowSize;
            public WindowOverlap overlap;
            public float minThreshold;
            public float maxThreshold;
            public AnalysisPalette palette;
        }

        /// <summary>
        /// The size of the analysis window
        /// </summary>
        public enum WindowSize
        {
            Points32,
            Points64,
            Points128,
            Points256,
            Points512,
            Points1024,
            Points2048,
            Points4096,
        }

        /// <summary>
        /// Overlap of the analysis window
        /// </summary>
        public enum WindowOverlap
        {
            None = 0,
            Sizteenth = 1,
            Eighth = 2,
            Quarter = 3,
            Half = 4,
        }

        public enum AnalysisPalette
        { 
            BlackAndWhite = 0,
            Sonogram1 = 1,
            Sonogram2 = 2,
        }

        /// <summary>
        /// Creates a fourier sonogram of a wav file.
        /// </summary>
        /// <param name="fileName">Name of WAV file to open</param>
        /// <param name="param">Analysis parameters</param>
        /// <returns></returns>
        public static Bitmap CreateSonogram(string fileName, ref AnalysisParams param)
        {
            // Runs the self-test on every call and ignores its result.
            UnitTest();

            WaveFile wav = new WaveFile(fileName);
            if (wav.ReadAll() != Result.Success) return null;

            // Figure out the overlap needed there in the data set.
            int window = 1 << ((int)param.windowSize + 5);   // 1 << 5 is 32.
            // The value is a divisor, not a fraction: a block starts every window/overlap samples.
            // For example, Half with window 1024 gives a step of 512.
            int overlap = 1;
            if (param.overlap == WindowOverlap.Sizteenth)
                overlap = 16;
            else if (param.overlap == WindowOverlap.Eighth)
                overlap = 8;
            else if (param.overlap == WindowOverlap.Quarter)
                overlap = 4;
            else if (param.overlap == WindowOverlap.Half)
                overlap = 2;

            // Compute the resulting size of the spectrogram
            int iXSize = (int)((long)wav.Samples * overlap / window - (overlap - 1) + 1);
            // A real transform of window points yields window/2 usable bins, one for each pixel
            // row.
            int iYSize = window / 2;

            Bitmap bmp = new Bitmap(iXSize, iYSize);
            Graphics g = Graphics.FromImage(bmp);

            // Fill the entire buffer with a background color.
            g.FillRectangle(Brushes.Aqua, 0, 0, iXSize, iYSize);
            g.Dispose();
            
            // Our array of computed magnitudes
            float[] intensities = new float[window * iXSize / 2];

            // Window of data to analyze
            float[] fftdata = new float[window];

            // Keep track of logical locations in buffers
            int iCountX = 0;
            int iCountT = 0;

            // Create 1 vertical line of pixels at a time
            for (int x = 0; x < iXSize; x++)
            {
                // Each block starts one overlap step after the previous one
                iCountT = x * (window / overlap);

                // Read a block of data of the correct size
                for (int i = 0; i < window; i++)
                {
                    // Reading past the end pads the block with zeros, so the final columns hold a
                    // partial block.
                    if (iCountT >= wav.Data.Length)
                        fftdata[i] = 0;
                    else
                    {
                        fftdata[i] = wav.Data[iCountT];
                        // This scales the samples into 16-bit range before the transform.
                        fftdata[i] = fftdata[i] * short.MaxValue;
                    }
                    iCountT++;
                }

                // Windows the input data
                Window(ref fftdata, window, param.window);

                // Fourier transforms the data
                FFT(ref fftdata, (uint)window, FourierDirection.Forward);

                // Get the magnitude from the transform
                intensities[iCountX] = (float)Math.Sqrt(fftdata[0] * fftdata[0]) * 2;
                iCountX++;
                for (int iY = 1; iY < window / 2; iY++)
                {
                    // R^2 + Im^2 = MAG^2
                    float a = fftdata[iY * 2];
                    float b = fftdata[iY * 2 + 1];
                    intensities[iCountX] = (float)Math.Sqrt(a * a + b * b);
                    iCountX++;
                }
            }

            // Gets the max point
            float iMax = 0;
            // If every magnitude is 0, iMax stays 0 and the division below yields NaN.
            for (int i = 0; i < intensities.Length; i++)
            {
                if (intensities[i] > iMax)
                    iMax = intensities[i];
            }

            // Normalizes based on max amplitude
            for (int i = 0; i < intensities.Length; i++)
            {
                intensities[i] = intensities[i] / iMax;
            }


            // Creates the palatte we going to select colors from
            Color[] pal = new Color[256];
            // Sonogram1 and Sonogram2 are built identically. Each runs black, blue, magenta, red,
            // yellow in four ramps of 64 steps.
            switch (param.palette)
            {
                case (AnalysisPalette.Sonogram1):
                    // The Sonogram's version of the rainbow palette
                    for (int i = 0; i < 64; i++)
                    pal[i] = Color.FromArgb(0, 0, (byte)(i * 4));

                    for (int i = 0; i < 64; i++)
                        pal[i + 64] = Color.FromArgb((byte)(i * 4), 0, 255);

                    for (int i = 0; i < 64; i++)
                        pal[i + 128] = Color.FromArgb(255, 0, (byte)(255 - i * 4));

                    for (int i = 0; i < 64; i++)
                        pal[i + 192] = Color.FromArgb(255, (byte)(i * 4), 0);
                    break;
                case (AnalysisPalette.Sonogram2):
                    for (int i = 0; i < 64; i++)
                        pal[i] = Color.FromArgb(0, 0, (byte)( i * 4));

                    for (int i = 0; i < 64; i++)
                        pal[i + 64] = Color.FromArgb((byte)( i * 4), 0, 255);

                    for (int i = 0; i < 64; i++)
                        pal[i + 128] = Color.FromArgb(255, 0, (byte)(255 - i * 4));

                    for (int i = 0; i < 64; i++)
                        pal[i + 192] = Color.FromArgb(255, (byte)(i * 4), 0);

                    break;
                case (AnalysisPalette.BlackAndWhite):
                    // Make a grayscale palette
                    for (int i = 0; i < 256; i++)
                    {
                        pal[i] = Color.FromArgb(i, i, i);
                    }
                    break;
            }
            iCountX = 0;
            for (int iX = 0; iX < iXSize; iX++)
            {
                for (int iY = 0; iY < iYSize; iY++)
                {
                    // Normalised values lie in 0..1, so v lies in 0..255. A value of 1.0 maps to
                    // 255.
                    byte v = (byte)(intensities[iCountX] * 255);

                    // Rows are flipped so that low frequencies appear at the bottom.
                    bmp.SetPixel(iX, iYSize - iY - 1, pal[v]);
                    iCountX++;
                }
            }
            return bmp;
        }

    }
}
