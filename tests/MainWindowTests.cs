/*
 * Round-trips a project through Save and Open, refuses project files that fail to load, and turns
 * a wave file into a sonogram picture, all through the main window's menus. Each test puts a fresh
 * Project into the shared Program.mProject. Ui.Answer then fills in each file dialog and closes
 * each message box that a menu click opens. Every assertion reads the state that the click left in
 * Program.mProject or in Ui.Main's picture box.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace AudioPaint.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void ASavedProjectOpensWithItsSettingsAndPicture()
        {
            string folder = Ui.TempFolder();
            // The picture name holds a non-ASCII character, so the path stored in the project must
            // come back unchanged for the check on Picture below to pass.
            string picture = Path.Combine(folder, "projet\u00e9.png");
            // The 5 by 7 size lets the height check after opening show that the picture file was
            // really loaded.
            new Bitmap(5, 7).Save(picture);
            string file = Path.Combine(folder, "saved.xml");

            Program.mProject = new Project();
            Program.mProject.Picture = picture;
            Settings settings = Program.mProject.Settings;
            settings.duration = 3.5f;
            settings.fadeOut = 0.5f;
            settings.freqScale = Settings.FreqScale.Linear;
            settings.freqMin = 100;
            settings.routingRight = Settings.Routing.Brightness;
            settings.interpolation = Settings.Interpolation.None;
            // Saved where the decimal separator is a comma and opened where it is a point.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The finally block restores the thread's culture, so later tests are not left running
            // under German or US number formats.
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                // The only step types the path into the save dialog and presses Save. Saving under
                // a comma culture and opening under a point culture makes the test fail if the
                // numbers' text depends on the current culture.
                Ui.Answer(() => Ui.Menu("Save Project..."), Ui.File(file));

                // New Project must clear the picture and bring duration back to its 2 second
                // default. This proves the values checked later come from the file and are not
                // left over from before.
                Ui.Menu("New Project");
                Assert.Null(Ui.Main.PictureBox.Picture);
                Assert.Equal(2f, Program.mProject.Settings.duration);

                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                Ui.Answer(() => Ui.Menu("Open Project..."), Ui.File(file));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            // After opening, the project is named by the path it was read from.
            Assert.Equal(file, Program.mProject.Name);
            Assert.Equal(picture, Program.mProject.Picture);
            Assert.Equal(7, Ui.Main.PictureBox.Picture.Height);
            settings = Program.mProject.Settings;
            Assert.Equal(3.5f, settings.duration);
            Assert.Equal(0.5f, settings.fadeOut);
            Assert.Equal(Settings.FreqScale.Linear, settings.freqScale);
            Assert.Equal(100f, settings.freqMin);
            Assert.Equal(Settings.Routing.Brightness, settings.routingRight);
            Assert.Equal(Settings.Interpolation.None, settings.interpolation);
        }

        /// <summary>
        /// Each refused file is answered by a file step and then a message step. Checking that
        /// Program.mProject is the same object shows the open project was not replaced.
        /// </summary>
        [Fact]
        public void AnotherVersionOrBrokenXmlIsRefusedAndTheProjectStays()
        {
            string folder = Ui.TempFolder();
            Project open = new Project();
            Program.mProject = open;

            string version = Path.Combine(folder, "version.xml");
            // A wrong version with otherwise well-formed XML is one kind of refusal.
            File.WriteAllText(version, "<file type=\"AudioPaint Project\" version=\"2.0\"><duration time=\"9\"/></file>");
            Ui.Answer(() => Ui.Menu("Open Project..."), Ui.File(version), Ui.Message());
            Assert.Same(open, Program.mProject);

            string broken = Path.Combine(folder, "broken.xml");
            // A missing closing tag makes the XML itself unreadable.
            File.WriteAllText(broken, "<file type=\"AudioPaint Project\" version=\"3.0\"><duration time=\"9\"/>");
            Ui.Answer(() => Ui.Menu("Open Project..."), Ui.File(broken), Ui.Message());
            Assert.Same(open, Program.mProject);
            // Duration is still 2 and not the 9 from the files, so nothing was applied partly
            // before a file was refused.
            Assert.Equal(2f, open.Settings.duration);

            // A value that does not parse is refused too, and the picture stays.
            string word = Path.Combine(folder, "word.xml");
            File.WriteAllText(word, "<file type=\"AudioPaint Project\" version=\"3.0\"><duration time=\"four\"/></file>");
            Image shown = new Bitmap(3, 3);
            Ui.Main.PictureBox.Picture = shown;
            Ui.Answer(() => Ui.Menu("Open Project..."), Ui.File(word), Ui.Message());
            Assert.Same(open, Program.mProject);
            Assert.Same(shown, Ui.Main.PictureBox.Picture);
        }

        [Fact]
        public void AWaveOpensAsAnUnnamedSonogram()
        {
            string file = Path.Combine(Ui.TempFolder(), "tone.wav");
            WaveFile tone = new WaveFile(file);
            tone.Left = new float[44100];
            for (int i = 0; i < tone.Left.Length; i++)
                tone.Left[i] = (float)Math.Sin(2 * Math.PI * 1000 * i / 44100);
            tone.Right = tone.Left;
            // The tone is one second of 1000 Hz in both channels, written as 16 bit.
            tone.Write(file, 16);
            Program.mProject = new Project();
            // A named picture beforehand lets the test see that opening a wave clears the name to
            // an empty string.
            Program.mProject.Picture = "old.png";

            Ui.Answer(() => Ui.Menu("Open Wave as Picture..."), Ui.File(file));

            // 512 points give 256 rows of 86 Hz, the lowest at the bottom; the brightest colour of
            // the palette is the yellow at its top.
            Bitmap sonogram = (Bitmap)Ui.Main.PictureBox.Picture;
            Assert.Equal(256, sonogram.Height);
            int[] yellow = new int[256];
            for (int y = 0; y < 256; y++)
                for (int x = 0; x < sonogram.Width; x++)
                    yellow[y] += sonogram.GetPixel(x, y).G;
            // 1000 Hz falls in bin 1000 × 512 / 44100 ≈ 11.6, rounded to 12. Counted from the
            // bottom of 256 rows, that is row 255 − 12 = 243, which should hold the most green.
            Assert.Equal(255 - (int)Math.Round(1000 * 512 / 44100.0), Array.IndexOf(yellow, yellow.Max()));
            Assert.Equal("", Program.mProject.Picture);

            string text = Path.Combine(Path.GetDirectoryName(file), "text.wav");
            File.WriteAllText(text, "This is not a wave file at all.");
            // A file that is not a wave is refused with a message, and the sonogram already shown
            // stays.
            Ui.Answer(() => Ui.Menu("Open Wave as Picture..."), Ui.File(text), Ui.Message());
            Assert.Same(sonogram, Ui.Main.PictureBox.Picture);

            // A wave shorter than one analysis window is refused the same way.
            string brief = Path.Combine(Path.GetDirectoryName(file), "brief.wav");
            // 100 samples are fewer than the 512 points of one window.
            tone.Left = tone.Right = new float[100];
            tone.Write(brief, 16);
            Ui.Answer(() => Ui.Menu("Open Wave as Picture..."), Ui.File(brief), Ui.Message());
            Assert.Same(sonogram, Ui.Main.PictureBox.Picture);
            Assert.Equal("", Program.mProject.Picture);
        }
    }
}
