using System;
using System.IO;
using System.Windows.Forms;

namespace AudioPaint
{
    static class Program
    {
        public static Project mProject = new Project();
        public static Options Options = new Options();
        public static GenerateForm generateForm;

        /// <summary>
        /// GenerateForm writes every sound here; callers copy it where it belongs.
        /// </summary>
        public static string tempWavFile = Path.Combine(Path.GetTempPath(), "AudioPaint.wav");

        [STAThread]
        static void Main()
        {
            // Options.Save throws on a null folder, so each folder starts in the user's documents,
            // and the flags start from the values Options.Load falls back to.
            string documents = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            Options.ProjectFolder = documents;
            Options.PictureFolder = documents;
            Options.SoundFolder = documents;
            Options.ScaleFolder = documents;
            Options.Normalize = true;
            Options.ConfirmOpen = true;
            Options.Load();

            Application.EnableVisualStyles();
            Application.Run(new MainForm());

            Options.Save();
        }
    }
}
