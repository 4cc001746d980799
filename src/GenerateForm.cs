using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace AudioPaint
{
    /// <summary>
    /// Once shown, turns the main window's picture into Program.tempWavFile with the project's
    /// settings, then closes itself. Each pixel row is one oscillator, the bottom row the lowest,
    /// and the picture's width spans the duration. Abort stops the work and sets Aborted.
    /// </summary>
    public class GenerateForm : System.Windows.Forms.Form
    {
        private bool bAborted;
        private string fileName = "";
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelFile;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Button btnAbort;

        /// <summary>
        /// The text shown for the picture being generated.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set
            {
                fileName = value;
                labelFile.Text = value;
            }
        }

        public bool Aborted
        {
            get { return bAborted; }
        }

        public GenerateForm()
        {
            InitializeComponent();
        }

        private void GenerateForm_Shown(object sender, EventArgs e)
        {
            this.Refresh();

            // A failure has shown its message already; like an abort, it leaves no wave to use.
            if (!Generate())
                bAborted = true;

            Close();
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            bAborted = true;
        }

        private bool Generate()
        {
            Settings settings = Program.mProject.Settings;
            float sampleRate = 44100;
            Image picture = ((MainForm)Application.OpenForms[0]).PictureBox.Picture;
            int width = picture.Width;
            int height = picture.Height;

            // Exponential and scale-file rows are ratios above the lowest, which 0 Hz cannot be, so
            // they then start at 20 Hz, the lowest audible pitch.
            float low = settings.freqMin > 0 ? settings.freqMin : 20f;
            Scale scale = new Scale();
            if (settings.freqScale == Settings.FreqScale.File && (!scale.Load(settings.scaleFile) || scale.NumPitches == 0))
            {
                MessageBox.Show("The scale file could not be read:" + "\n" + settings.scaleFile, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The steps of each oscillator through one period of its wave, per sample. Row 0 is the
            // top of the picture.
            double[] step = new double[height];
            for (int y = 0; y < height; y++)
            {
                int k = height - 1 - y;
                float t = height > 1 ? (float)k / (height - 1) : 0f;
                double freq;

                if (settings.freqScale == Settings.FreqScale.Linear)
                    freq = settings.freqMin + (settings.freqMax - settings.freqMin) * t;
                else if (settings.freqScale == Settings.FreqScale.Exp)
                    freq = low * Math.Pow(settings.freqMax / low, t);
                else
                {
                    // Row k plays degree k of the scale; the last pitch is the period that repeats.
                    int n = scale.NumPitches;
                    freq = low * Math.Pow(scale.Pitches[n - 1], k / n) * (k % n == 0 ? 1f : scale.Pitches[k % n - 1]);
                }
                step[y] = freq / sampleRate;
            }

            // One period of the waveform, read with linear interpolation.
            float[] table;
            if (settings.waveform == Settings.Waveform.Sample)
            {
                WaveFile sample = new WaveFile(settings.waveFile);
                if (sample.ReadAll() != Result.Success)
                {
                    MessageBox.Show("The sample file could not be read:" + "\n" + settings.waveFile, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                table = sample.Data;
            }
            else
            {
                table = new float[4096];
                for (int i = 0; i < table.Length; i++)
                    table[i] = (float)Math.Sin(2.0 * Math.PI * i / table.Length);
            }

            // The loudness of each pixel on each channel, read once so the picture is unlocked
            // before the long loop below.
            Bitmap bmp = (Bitmap)picture;
            BitmapData bits = ImageAccess.LockImage(bmp);
            int pixelSize = ImageAccess.GetPixelSize(bits);
            if (pixelSize == 0)
            {
                // Paletted and 16 bit pictures are read from a 32 bit copy.
                ImageAccess.UnlockImage(bmp, bits);
                bmp = new Bitmap(picture);
                bits = ImageAccess.LockImage(bmp);
                pixelSize = ImageAccess.GetPixelSize(bits);
            }
            float[] levelLeft = new float[width * height];
            float[] levelRight = new float[width * height];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    Color c = ImageAccess.GetPixel(bits, x, y, pixelSize);
                    levelLeft[y * width + x] = Level(c, settings.routingLeft);
                    levelRight[y * width + x] = Level(c, settings.routingRight);
                }
            }
            ImageAccess.UnlockImage(bmp, bits);

            // The same frame count as StitchWaves in BatchProcessorForm reckons with.
            long frames = (long)(sampleRate * settings.duration);
            long fadeIn = (long)(sampleRate * settings.fadeIn);
            long fadeOut = (long)(sampleRate * settings.fadeOut);
            float[] left = new float[frames];
            float[] right = new float[frames];
            double[] phase = new double[height];
            float peak = 0;

            for (long t = 0; t < frames; t++)
            {
                // Each frame blends the loudness of up to three columns around its place in the
                // picture.
                double pos = (double)t * width / frames;
                int col = (int)pos;
                double f = pos - col;
                int c0 = col, c1 = col, c2 = col;
                float w0 = 0, w1 = 1, w2 = 0;

                if (settings.interpolation == Settings.Interpolation.Linear)
                {
                    // A straight line between the centres of two columns.
                    double u = pos - 0.5;
                    c0 = (int)Math.Floor(u);
                    c1 = c0 + 1;
                    w1 = (float)(u - c0);
                    w0 = 1 - w1;
                }
                else if (settings.interpolation == Settings.Interpolation.Quadratic)
                {
                    // A quadratic B-spline: a smooth curve through the neighbouring columns.
                    c0 = col - 1;
                    c2 = col + 1;
                    w0 = (float)((1 - f) * (1 - f) / 2);
                    w1 = (float)(0.5 + f - f * f);
                    w2 = (float)(f * f / 2);
                }
                c0 = Math.Max(0, Math.Min(width - 1, c0));
                c1 = Math.Max(0, Math.Min(width - 1, c1));
                c2 = Math.Max(0, Math.Min(width - 1, c2));

                float sumLeft = 0, sumRight = 0;
                for (int y = 0; y < height; y++)
                {
                    int row = y * width;
                    float l = w0 * levelLeft[row + c0] + w1 * levelLeft[row + c1] + w2 * levelLeft[row + c2];
                    float r = w0 * levelRight[row + c0] + w1 * levelRight[row + c1] + w2 * levelRight[row + c2];

                    double p = phase[y] * table.Length;
                    int i0 = Math.Min((int)p, table.Length - 1);
                    float v = table[i0] + (table[(i0 + 1) % table.Length] - table[i0]) * (float)(p - i0);
                    sumLeft += l * v;
                    sumRight += r * v;

                    phase[y] += step[y];
                    phase[y] -= Math.Floor(phase[y]);
                }

                // Both fades run linearly from silence on the first and last frame.
                float gain = 1;
                if (t < fadeIn)
                    gain = (float)t / fadeIn;
                if (frames - 1 - t < fadeOut)
                    gain = Math.Min(gain, (float)(frames - 1 - t) / fadeOut);

                left[t] = sumLeft * gain;
                right[t] = sumRight * gain;
                peak = Math.Max(peak, Math.Max(Math.Abs(left[t]), Math.Abs(right[t])));

                if (t % 4410 == 0)
                {
                    progressBar.Value = (int)(100 * t / frames);
                    Application.DoEvents();
                    if (bAborted)
                        return false;
                }
            }

            // Without normalizing, WaveFile holds what passes full scale at full scale.
            if (Program.Options.Normalize && peak > 0)
            {
                for (long t = 0; t < frames; t++)
                {
                    left[t] /= peak;
                    right[t] /= peak;
                }
            }

            WaveFile wave = new WaveFile(Program.tempWavFile);
            wave.Left = left;
            wave.Right = right;
            if (wave.Write(Program.tempWavFile, 16) != Result.Success)
            {
                MessageBox.Show("The sound could not be written:" + "\n" + Program.tempWavFile, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The loudness, 0 to 1, that a routing takes from a pixel's colour.
        /// </summary>
        private static float Level(Color c, Settings.Routing routing)
        {
            switch (routing)
            {
                case Settings.Routing.Red:
                    return c.R / 255f;
                case Settings.Routing.Green:
                    return c.G / 255f;
                case Settings.Routing.Blue:
                    return c.B / 255f;
                case Settings.Routing.Hue:
                    return c.GetHue() / 360f;
                case Settings.Routing.Saturation:
                    return c.GetSaturation();
                case Settings.Routing.Brightness:
                    return c.GetBrightness();
                default:
                    return 0f;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelFile = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.btnAbort = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelFile
            // 
            this.labelFile.AutoEllipsis = true;
            this.labelFile.Location = new System.Drawing.Point(12, 12);
            this.labelFile.Name = "labelFile";
            this.labelFile.Size = new System.Drawing.Size(360, 20);
            this.labelFile.TabIndex = 0;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 38);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(360, 20);
            this.progressBar.TabIndex = 1;
            // 
            // btnAbort
            // 
            this.btnAbort.Location = new System.Drawing.Point(297, 68);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(75, 23);
            this.btnAbort.TabIndex = 2;
            this.btnAbort.Text = "Abort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // GenerateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 101);
            this.ControlBox = false;
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GenerateForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Generating";
            this.Shown += new System.EventHandler(this.GenerateForm_Shown);
            this.ResumeLayout(false);

        }
    }
}
