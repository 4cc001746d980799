/*
 * Generates waves from small painted pictures and checks the returned samples for pitch, channel
 * routing, interpolation, fades, normalizing and failure handling. Generate sets the picture, a
 * fresh project with the given settings and the Normalize option. It then shows a new GenerateForm
 * while the given steps answer the forms it opens, and returns the interleaved samples, or null
 * when the generation was aborted. Peak measures one channel over a range of frames; at 44100 Hz,
 * 8820 frames are 0.2 s and 22050 frames are 0.5 s.
 */
using System;
using System.Drawing;
using System.IO;
using Xunit;

namespace AudioPaint.Tests
{
    public class GenerateTests
    {
        private static Settings Linear(float freqMin, float freqMax, float duration)
        {
            Settings settings = new Settings();
            settings.freqScale = Settings.FreqScale.Linear;
            settings.freqMin = freqMin;
            settings.freqMax = freqMax;
            settings.duration = duration;
            return settings;
        }

        /// <summary>
        /// Generates as BatchProcessorForm does, and gives the interleaved samples of the wave.
        /// </summary>
        private static short[] Generate(Bitmap picture, Settings settings, bool normalize, params (string, Action<System.Windows.Forms.Form>)[] steps)
        {
            Ui.Main.PictureBox.Picture = picture;
            Program.mProject = new Project();
            Program.mProject.Settings = settings;
            Program.Options.Normalize = normalize;
            Program.generateForm = new GenerateForm();
            Ui.Answer(() => Program.generateForm.ShowDialog(), steps);
            // Null comes only from Aborted, so the missing-file cases below expect their error to
            // abort the generation.
            return Program.generateForm.Aborted ? null : Ui.Samples(Program.tempWavFile);
        }

        /// <summary>
        /// The loudest sample of the left or right channel between two frames.
        /// </summary>
        private static int Peak(short[] samples, int channel, int from, int to)
        {
            int peak = 0;
            for (int i = from; i < to; i++)
                peak = Math.Max(peak, Math.Abs((int)samples[2 * i + channel]));
            return peak;
        }

        [Fact]
        public void GenerateSavesAWaveAtTheBrightRowsFrequency()
        {
            Ui.Main.PictureBox.Picture = null;
            // With no picture, the menu command ends at a message, which Ui.Message answers.
            Ui.Answer(() => Ui.Menu("Generate..."), Ui.Message());

            // With 11 rows over 0 to 10000 Hz, the rows sit 1000 Hz apart, so the bright row,
            // index 3 from the top, is expected at 7000 Hz.
            Ui.Main.PictureBox.Picture = Ui.Picture(8, 11, Color.Black, 3, Color.White);
            Program.mProject = new Project();
            Program.mProject.Settings = Linear(0, 10000, 1);
            string file = Path.Combine(Ui.TempFolder(), "row.wav");
            Ui.Answer(() => Ui.Menu("Generate..."), Ui.File(file));

            Assert.Equal("unnamed    (11 oscillators)", Program.generateForm.FileName);
            // One second of 16 bit stereo at 44100 Hz is 176400 bytes after the header.
            Assert.Equal(44 + 44100 * 4, new FileInfo(file).Length);
            Assert.Equal(7000, Ui.StrongestFrequency(file), 11.0);
        }

        [Fact]
        public void AbortStopsTheGeneration()
        {
            // 400 rows over 60 seconds keep the generation running long enough for Abort to land.
            Generate(Ui.Picture(50, 400, Color.White, 0, Color.White), Linear(100, 10000, 60), true, ("GenerateForm", f => Ui.Press(f, "Abort")));
            Assert.True(Program.generateForm.Aborted);
        }

        [Fact]
        public void RoutingTakesEachChannelFromItsColourPart()
        {
            Bitmap blue = Ui.Picture(4, 3, Color.Black, 1, Color.Blue);
            Settings settings = Linear(500, 1500, 0.2f);
            // Taken two at a time as left and right: Red and Blue, Hue and None, Saturation and
            // Brightness.
            Settings.Routing[] routings = { Settings.Routing.Red, Settings.Routing.Blue, Settings.Routing.Hue, Settings.Routing.None,
                Settings.Routing.Saturation, Settings.Routing.Brightness };
            // Blue has hue 240 of 360, full saturation and half brightness.
            float[] levels = { 0, 1, 2 / 3f, 0, 1, 0.5f };

            for (int i = 0; i < routings.Length; i += 2)
            {
                settings.routingLeft = routings[i];
                settings.routingRight = routings[i + 1];
                short[] samples = Generate(blue, settings, false);
                // Normalize is off, so each peak sits between 99% of its level and one step above
                // it; the 8820 frames are the whole 0.2 s.
                Assert.InRange(Peak(samples, 0, 0, 8820), levels[i] * 32767 * 0.99, levels[i] * 32767 + 1);
                Assert.InRange(Peak(samples, 1, 0, 8820), levels[i + 1] * 32767 * 0.99, levels[i + 1] * 32767 + 1);
            }
        }

        [Fact]
        public void ExponentialAndScaleFileRowsSound()
        {
            // The default settings run from 0 Hz on an exponential scale.
            Settings settings = new Settings();
            settings.duration = 0.5f;
            short[] samples = Generate(Ui.Picture(8, 16, Color.White, 0, Color.White), settings, false);
            Assert.Equal(22050 * 2, samples.Length);
            Assert.InRange(Peak(samples, 0, 0, 22050), 1000, 32767);
            Assert.Contains(samples, s => s < -1000);

            // The top row of four is degree 3 of a fifth and octave: one octave and a fifth up.
            string scale = Path.Combine(Ui.TempFolder(), "fifth.scl");
            File.WriteAllText(scale, "Fifth\n2\n3/2\n2/1\n");
            settings = Linear(1000, 1000, 0.5f);
            settings.freqScale = Settings.FreqScale.File;
            settings.scaleFile = scale;
            // Scale degrees 0 to 3 give 1000, 1500, 2000 and 3000 Hz.
            Generate(Ui.Picture(8, 4, Color.Black, 0, Color.White), settings, true);
            Assert.Equal(3000, Ui.StrongestFrequency(Program.tempWavFile), 11.0);
        }

        [Fact]
        public void InterpolationMovesLoudnessInStepsLinesOrCurves()
        {
            Bitmap picture = new Bitmap(2, 1);
            picture.SetPixel(0, 0, Color.Black);
            picture.SetPixel(1, 0, Color.White);
            Settings settings = Linear(1000, 1000, 1);

            // The black column fills the first half second, the white one the second.
            settings.interpolation = Settings.Interpolation.None;
            short[] samples = Generate(picture, settings, false);
            // Without interpolation, the black half is exactly silent and the white half is loud
            // at once.
            Assert.Equal(0, Peak(samples, 0, 0, 22050));
            Assert.InRange(Peak(samples, 0, 22050, 44100), 32000, 32767);

            settings.interpolation = Settings.Interpolation.Linear;
            samples = Generate(picture, settings, false);
            // Linear loudness rises from frame 11025 to 33075, the middles of the two columns; at
            // frame 17000 it is (17000 - 11025) / 22050, about 0.27.
            Assert.Equal(0, Peak(samples, 0, 0, 11025));
            Assert.InRange(Peak(samples, 0, 16000, 17000), 0.25 * 32767, 0.28 * 32767);

            settings.interpolation = Settings.Interpolation.Quadratic;
            samples = Generate(picture, settings, false);
            // The quadratic curve is already audible at 0.18 to 0.2 s, where Linear is still
            // silent.
            Assert.InRange(Peak(samples, 0, 8000, 9000), 0.05 * 32767, 0.1 * 32767);
        }

        [Fact]
        public void FadesStartAndEndInSilence()
        {
            Settings settings = Linear(1000, 1000, 1);
            // Each fade lasts a quarter second, or 11025 frames.
            settings.fadeIn = 0.25f;
            settings.fadeOut = 0.25f;
            short[] samples = Generate(Ui.Picture(4, 1, Color.White, 0, Color.White), settings, false);

            Assert.Equal(0, samples[0]);
            Assert.Equal(0, samples[2 * 44099]);
            Assert.InRange(Peak(samples, 0, 0, 441), 0, 0.05 * 32767);
            // Frames 5400 to 5700 surround frame 5512, halfway through the fade in, where the
            // level is near one half.
            Assert.InRange(Peak(samples, 0, 5400, 5700), 0.45 * 32767, 0.55 * 32767);
            Assert.InRange(Peak(samples, 0, 20000, 24000), 32000, 32767);
            Assert.InRange(Peak(samples, 0, 43659, 44100), 0, 0.05 * 32767);
        }

        [Fact]
        public void NormalizeBringsTheLoudestSampleToFullScale()
        {
            // Grey 64 has level 64/255, about 0.25, giving a peak near 8224 without normalizing
            // and 32767 with it.
            Bitmap grey = Ui.Picture(4, 1, Color.FromArgb(64, 64, 64), 0, Color.FromArgb(64, 64, 64));
            Assert.Equal(32767, Peak(Generate(grey, Linear(1000, 1000, 0.2f), true), 0, 0, 8820));
            Assert.InRange(Peak(Generate(grey, Linear(1000, 1000, 0.2f), false), 0, 0, 8820), 64 / 255f * 32767 * 0.99, 64 / 255f * 32767 + 1);
        }

        [Fact]
        public void SampleWaveformAndUnreadableFiles()
        {
            string folder = Ui.TempFolder();
            string sample = Path.Combine(folder, "dc.wav");
            WaveFile dc = new WaveFile(sample);
            dc.Left = dc.Right = new float[] { 0.5f, 0.5f, 0.5f, 0.5f };
            // Four samples of 0.5 make a one-period wave held at 16384.
            dc.Write(sample, 16);

            // A wave whose one period is constant gives a constant sound.
            Settings settings = Linear(1000, 1000, 0.1f);
            settings.waveform = Settings.Waveform.Sample;
            settings.waveFile = sample;
            short[] samples = Generate(Ui.Picture(4, 1, Color.White, 0, Color.White), settings, false);
            Assert.All(samples, s => Assert.InRange(s, 16383, 16384));

            settings.waveFile = Path.Combine(folder, "missing.wav");
            // A missing sample file brings an error message and no wave.
            Assert.Null(Generate(Ui.Picture(4, 1, Color.White, 0, Color.White), settings, false, Ui.Message()));

            settings.waveform = Settings.Waveform.Sine;
            settings.freqScale = Settings.FreqScale.File;
            settings.scaleFile = Path.Combine(folder, "missing.txt");
            Assert.Null(Generate(Ui.Picture(4, 1, Color.White, 0, Color.White), settings, false, Ui.Message()));
        }
    }
}
