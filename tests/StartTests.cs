/*
 * Runs the program's own Main twice, to check the main window's menu layout and opening a picture.
 * It also checks that options changed in one run are read back at the next start. Start calls the
 * private Main through reflection inside Ui.Answer. So the MainForm that Main shows, which is not
 * Ui.Main, is answered as an ordinary step, and each step list must close it.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace AudioPaint.Tests
{
    public class StartTests
    {
        private static void Start(params (string, System.Action<Form>)[] steps)
        {
            // Main is private and static, so it is looked up with NonPublic and Static binding
            // flags and invoked with no arguments.
            MethodInfo main = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            Ui.Answer(() => main.Invoke(null, null), steps);
        }

        [Fact]
        public void MainWindowOpensAPictureAndOptionsComeBackAtTheNextStart()
        {
            string folder = Ui.TempFolder();
            string picture = Path.Combine(folder, "start.png");
            new Bitmap(8, 6).Save(picture);
            string items = "";
            string original = null;

            Start(("MainForm", f =>
            {
                MainForm form = (MainForm)f;
                foreach (ToolStripMenuItem menu in form.MainMenuStrip.Items)
                    foreach (ToolStripItem item in menu.DropDownItems)
                        items += menu.Text + ">" + item.Text + ";";
                // The file dialog opens while this step is still running. It is answered by the
                // Ui.File step that follows.
                Ui.Menu("Open Picture...", form);
                Assert.Equal(6, form.PictureBox.Picture.Height);
                Assert.Equal(picture, Program.mProject.Picture);

                // The user's real picture folder is kept so that the second run can put it back.
                original = Program.Options.PictureFolder;
                Program.Options.PictureFolder = folder;
                Program.Options.Normalize = false;
                form.Close();
            }), Ui.File(picture));
            // Separators show up as items with empty text, such as "&File>;".
            Assert.Equal("&File>&New Project;&File>&Open Project...;&File>&Save Project...;&File>;&File>Open &Picture...;"
                + "&File>Open &Wave as Picture...;&File>;&File>E&xit;&Sound>&Audio Settings...;&Sound>&Generate...;&Sound>&Batch Processor...;", items);

            // A blank Options object means the values read in the second run can only come from
            // what the first run stored when it closed.
            Program.Options = new Options();
            string pictureFolder = null;
            bool normalize = true;
            Start(("MainForm", f =>
            {
                pictureFolder = Program.Options.PictureFolder;
                normalize = Program.Options.Normalize;
                // The user's own options are put back.
                Program.Options.PictureFolder = original;
                Program.Options.Normalize = true;
                Ui.Menu("Exit", f);
            }));
            // Both values changed before the first window closed came back at the next start.
            Assert.Equal(folder, pictureFolder);
            Assert.False(normalize);
        }
    }
}
