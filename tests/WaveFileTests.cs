/*
 * Writes and reads wave files through WaveFile and checks the samples, the format description and
 * the Result code reported for each kind of problem. The Wave helper builds files by hand with a
 * 16-byte fmt chunk at 22050 Hz. It writes the data chunk's size apart from the bytes, so a file
 * can claim more data than it holds. Written files come back as one signal, with the stereo
 * channels averaged.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

namespace AudioPaint.Tests
{
    public class WaveFileTests
    {
        /// <summary>
        /// A wave file with a 16-byte fmt chunk and the given data chunk.
        /// </summary>
        private static string Wave(ushort format, ushort channels, ushort bits, uint dataSize, byte[] data)
        {
            string file = Path.Combine(Ui.TempFolder(), "test.wav");
            using (BinaryWriter bw = new BinaryWriter(File.Create(file)))
            {
                bw.Write(Encoding.ASCII.GetBytes("RIFF"));
                // The RIFF size counts everything after its own field: 4 bytes of "WAVE", 8 + 16
                // for the fmt chunk and 8 for the data chunk header, which makes 36 plus the data.
                bw.Write(36 + dataSize);
                bw.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                bw.Write(16);
                bw.Write(format);
                bw.Write(channels);
                bw.Write(22050);
                // The byte rate, for example 22050 × 1 × 16 / 8 = 44100 for 16-bit mono.
                bw.Write(22050 * channels * bits / 8);
                bw.Write((ushort)(channels * bits / 8));
                bw.Write(bits);
                bw.Write(Encoding.ASCII.GetBytes("data"));
                // The declared size need not match data.Length, which lets a test claim 400 bytes
                // while writing 40.
                bw.Write(dataSize);
                bw.Write(data);
            }
            return file;
        }

        [Fact]
        public void WrittenWaveReadsBackWithItsSamplesAndDescription()
        {
            float[] signal = new float[1000];
            for (int i = 0; i < signal.Length; i++)
                signal[i] = (float)Math.Sin(i * 0.05);
            string file = Path.Combine(Ui.TempFolder(), "out.wav");
            WaveFile written = new WaveFile(file);
            written.Left = signal;
            written.Right = signal;
            Assert.Equal(Result.Success, written.Write(file, 16));
            // The 44-byte header plus 1000 frames × 2 channels × 2 bytes.
            Assert.Equal(44 + 4000, new FileInfo(file).Length);

            WaveFile read = new WaveFile(file);
            Assert.Equal(Result.Success, read.ReadAll());
            Assert.Equal("PCM, 16 bit, stereo, 44100 Hz", read.GetFormatDescription());
            Assert.Equal(written.GetFormatDescription(), read.GetFormatDescription());
            Assert.Equal(signal.Length, read.Samples);
            for (int i = 0; i < signal.Length; i++)
                Assert.Equal(signal[i], read.Data[i], 0.0001f);
        }

        [Fact]
        public void StereoDataIsOneSignalOfBothChannels()
        {
            string file = Path.Combine(Ui.TempFolder(), "stereo.wav");
            WaveFile written = new WaveFile(file);
            written.Left = new float[] { 0.5f, 0.5f, 0.5f };
            written.Right = new float[] { 0f, -0.5f, 0.5f };
            written.Write(file, 16);

            WaveFile read = new WaveFile(file);
            Assert.Equal(Result.Success, read.ReadAll());
            Assert.Equal(3, read.Samples);
            Assert.Equal(3, read.Data.Length);
            // Each value is the mean of the two channels: (0.5 + 0) / 2 = 0.25, (0.5 − 0.5) / 2 =
            // 0, and 0.5. Rounding to three places hides the 16-bit rounding.
            Assert.Equal(new[] { 0.25f, 0f, 0.5f }, Array.ConvertAll(read.Data, v => (float)Math.Round(v, 3)));
        }

        [Fact]
        public void EightBitMonoIsReadAroundItsMiddle()
        {
            WaveFile read = new WaveFile(Wave(1, 1, 8, 3, new byte[] { 0, 128, 255 }));
            Assert.Equal(Result.Success, read.ReadAll());
            Assert.Equal("PCM, 8 bit, mono, 22050 Hz", read.GetFormatDescription());
            // 8-bit samples are unsigned around 128 and scaled by 1/128: 0 gives −1, 128 gives 0
            // and 255 gives 127/128.
            Assert.Equal(new[] { -1f, 0f, 127f / 128f }, read.Data);
        }

        [Fact]
        public void EveryProblemIsReportedAsAResult()
        {
            string folder = Ui.TempFolder();
            Assert.Equal(Result.FileDoesNotExist, new WaveFile(Path.Combine(folder, "none.wav")).ReadAll());

            string text = Path.Combine(folder, "text.wav");
            File.WriteAllText(text, "This is not a wave file at all.");
            Assert.Equal(Result.WrongFileType, new WaveFile(text).ReadAll());

            // A format code other than 1 and a 24-bit PCM file are both refused from the header
            // alone.
            Assert.Equal(Result.UnsupportedFormat, new WaveFile(Wave(3, 1, 32, 4, new byte[4])).ReadHeader());
            Assert.Equal(Result.UnsupportedFormat, new WaveFile(Wave(1, 1, 24, 3, new byte[3])).ReadHeader());
            // ReadData called before ReadHeader reports HeaderNotRead, even on a valid file.
            Assert.Equal(Result.HeaderNotRead, new WaveFile(Wave(1, 1, 16, 4, new byte[4])).ReadData());
            Assert.Equal(Result.CanNotReadData, new WaveFile(Wave(1, 1, 16, 400, new byte[40])).ReadAll());
            // A data chunk of zero bytes reads as NoData rather than as a failed read.
            Assert.Equal(Result.NoData, new WaveFile(Wave(1, 2, 16, 0, new byte[0])).ReadAll());

            WaveFile nothing = new WaveFile(text);
            // Writing with no Left or Right signal set reports NoData.
            Assert.Equal(Result.NoData, nothing.Write(Path.Combine(folder, "nothing.wav"), 16));
            nothing.Left = nothing.Right = new float[1];
            // A folder that does not exist makes the file impossible to create.
            Assert.Equal(Result.CanNotCreateFile, nothing.Write(Path.Combine(folder, "missing", "x.wav"), 16));
        }
    }
}
