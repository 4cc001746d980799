/*
 * Drives the Batch Processor dialog end to end and checks the waves it writes by their size and
 * header bytes. Pictures resets the shared Program state to a fresh project making 0.1 s sounds
 * and a new sound folder. AddFolder fills the dialog's tree from the picture folder. Each test
 * starts from these two.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace AudioPaint.Tests
{
    public class BatchTests
    {
        /// <summary>
        /// 44100 * 0.1f comes to 4410 frames, and each 16 bit stereo frame takes 4 bytes after the
        /// 44 byte header.
        /// </summary>
        private static readonly long frames = (long)(44100 * 0.1f);

        /// <summary>
        /// A folder with two pictures, and a project that makes short sounds.
        /// </summary>
        private static string Pictures()
        {
            string folder = Ui.TempFolder();
            Ui.Picture(6, 4, Color.Black, 1, Color.White).Save(Path.Combine(folder, "a.png"));
            Ui.Picture(6, 4, Color.Black, 2, Color.Red).Save(Path.Combine(folder, "b.png"));
            Program.mProject = new Project();
            Program.mProject.Settings.duration = 0.1f;
            Program.Options.SoundFolder = Ui.TempFolder();
            return folder;
        }

        /// <summary>
        /// Empties the tree, then adds the folder through Add Folder, whose dialog the next step
        /// answers.
        /// </summary>
        private static (string, Action<Form>) AddFolder(string folder)
        {
            return ("BatchProcessorForm", f =>
            {
                Ui.Press(f, "Clear");
                // The folder browser is a private field, reached by reflection; its SelectedPath
                // is set to the test folder before Add Folder opens it.
                FieldInfo dialog = typeof(BatchProcessorForm).GetField("folderBrowserDialog", BindingFlags.Instance | BindingFlags.NonPublic);
                ((FolderBrowserDialog)dialog.GetValue(f)).SelectedPath = folder;
                Ui.Press(f, "Add Folder");
            });
        }

        [Fact]
        public void AWavePerPictureGoesBesideEachPictureAndTheChoicesAreKept()
        {
            string folder = Pictures();
            string[] nodes = null;
            Ui.Answer(() => Ui.Menu("Batch Processor..."), AddFolder(folder), ("DialogForm", f => Ui.Press(f, "OK")),
                ("BatchProcessorForm", f =>
                {
                    TreeView tree = Ui.Find<TreeView>(f, "treeView");
                    // The folder is the first top node, with one child per picture in name order.
                    nodes = new[] { tree.Nodes[0].Nodes[0].Text, tree.Nodes[0].Nodes[1].Text };
                    Ui.Find<RadioButton>(f, "radioWavePerPicture").Checked = true;
                    Ui.Find<RadioButton>(f, "radioUsePictureName").Checked = true;
                    Ui.Find<CheckBox>(f, "checkSaveInPicFolder").Checked = true;
                    Ui.Press(f, "Generate");
                }));
            Assert.Equal(new[] { "a.png", "b.png" }, nodes);
            // Each picture gets its own wave beside it: 44 + 4410 * 4 = 17684 bytes.
            Assert.Equal(44 + frames * 4, new FileInfo(Path.Combine(folder, "a.wav")).Length);
            Assert.Equal(44 + frames * 4, new FileInfo(Path.Combine(folder, "b.wav")).Length);

            // The next opening finds the tree and the choices as they were left; a picture inside
            // the folder is removed, and no wave is made for it.
            Ui.Answer(() => Ui.Menu("Batch Processor..."), ("BatchProcessorForm", f =>
            {
                TreeView tree = Ui.Find<TreeView>(f, "treeView");
                Assert.Equal(2, tree.Nodes[0].Nodes.Count);
                Assert.True(Ui.Find<CheckBox>(f, "checkSaveInPicFolder").Checked);
                tree.SelectedNode = tree.Nodes[0].Nodes[1];
                // Removes b.png, the selected second child, leaving a.png alone under the folder.
                Ui.Press(f, "Remove");
                Assert.Equal("a.png", tree.Nodes[0].Nodes[0].Text);
                Assert.Equal(1, tree.Nodes[0].Nodes.Count);
                Ui.Find<RadioButton>(f, "radioUseBaseName").Checked = true;
                Ui.Find<TextBox>(f, "textBaseName").Text = "take";
                Ui.Press(f, "Generate");
            }));
            // Waves named from the base name are numbered from 0, and with one picture left only
            // take0.wav exists.
            Assert.True(File.Exists(Path.Combine(folder, "take0.wav")));
            Assert.False(File.Exists(Path.Combine(folder, "take1.wav")));
        }

        [Fact]
        public void StitchedWavesMakeOneBatchWaveWhereTheUserSaysWithOneHeader()
        {
            string folder = Pictures();
            string target = Path.Combine(Ui.TempFolder(), "all.wav");
            byte[] one = null;
            Ui.Answer(() => Ui.Menu("Batch Processor..."), AddFolder(folder), ("DialogForm", f => Ui.Press(f, "OK")),
                ("BatchProcessorForm", f =>
                {
                    Ui.Find<RadioButton>(f, "radioStitchWaves").Checked = true;
                    Ui.Press(f, "Generate");
                }),
                ("DialogForm", f =>
                {
                    // Read while the save dialog for the batch is open, when the temp file holds
                    // the last generated wave.
                    one = File.ReadAllBytes(Program.tempWavFile);
                    Ui.File(target).Item2(f);
                }));

            byte[] batch = File.ReadAllBytes(target);
            // Two waves of 4410 frames at 4 bytes each: 35280 data bytes under a single header.
            long data = frames * 4 * 2;
            Assert.Equal(44 + data, batch.Length);
            Assert.Equal(36 + data, BitConverter.ToUInt32(batch, 4));
            Assert.Equal(data, BitConverter.ToUInt32(batch, 40));
            // In the 44 byte header, offset 22 holds the channel count and offset 24 the sample
            // rate.
            Assert.Equal(2, BitConverter.ToUInt16(batch, 22));
            Assert.Equal(44100u, BitConverter.ToUInt32(batch, 24));
            // The second picture's wave is the last one generated, and ends the batch.
            for (int i = 44; i < one.Length; i++)
                Assert.Equal(one[i], batch[i + frames * 4]);
            // No temporary batch wave is left behind in the sound folder.
            Assert.False(File.Exists(Path.Combine(Program.Options.SoundFolder, "tempbatch0.wav")));
        }
    }
}
