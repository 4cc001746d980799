using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AudioPaint.Tests
{
    /// <summary>
    /// Drives the program's windows as a user would: the main window stays open as the first form,
    /// and each dialog that a call opens is answered on a timer tick.
    /// </summary>
    static class Ui
    {
        private static MainForm main;

        public static MainForm Main
        {
            get
            {
                if (main == null || main.IsDisposed)
                {
                    main = new MainForm();
                    main.Show();
                }
                return main;
            }
        }

        /// <summary>
        /// Makes the call and answers the dialogs it opens, each with the next step whose form type
        /// it is. A dialog still open after 30 seconds is closed, so that no test waits on it.
        /// </summary>
        public static void Answer(Action call, params (string form, Action<Form> act)[] steps)
        {
            int next = 0;
            bool late = false;
            Exception error = null;
            List<Form> busy = new List<Form>();
            DateTime deadline = DateTime.Now.AddSeconds(30);
            Timer timer = new Timer();
            timer.Interval = 20;
            timer.Tick += delegate
            {
                Form top = Application.OpenForms[Application.OpenForms.Count - 1];
                if (top == main)
                    return;
                if (DateTime.Now > deadline)
                {
                    late = true;
                    top.Close();
                }
                else if (!busy.Contains(top) && next < steps.Length && top.GetType().Name == steps[next].form)
                {
                    Action<Form> act = steps[next++].act;
                    busy.Add(top);
                    top.BeginInvoke(new Action(delegate
                    {
                        try { act(top); }
                        catch (Exception ex) { error = error ?? ex; }
                        finally { busy.Remove(top); }
                    }));
                }
            };
            timer.Start();
            try
            {
                call();
            }
            finally
            {
                timer.Dispose();
            }
            if (error != null)
                throw error;
            Assert.False(late, "A dialog was left open.");
            Assert.Equal(steps.Length, next);
        }

        /// <summary>
        /// A step that types a path into a file dialog and presses its Open or Save button.
        /// </summary>
        public static (string, Action<Form>) File(string path)
        {
            return ("DialogForm", f =>
            {
                foreach (Control c in f.Controls)
                    if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
                        c.Text = path;
                Press(f, "Open", "Save");
            });
        }

        /// <summary>
        /// A step that closes a message box.
        /// </summary>
        public static (string, Action<Form>) Message()
        {
            return ("MessageBoxForm", f => f.Close());
        }

        /// <summary>
        /// Clicks the first button, at any depth, that shows one of the texts.
        /// </summary>
        public static bool Press(Control parent, params string[] texts)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button && Array.IndexOf(texts, c.Text) >= 0)
                {
                    ((Button)c).PerformClick();
                    return true;
                }
                if (Press(c, texts))
                    return true;
            }
            return false;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Clicks an item of a main window's menus, by its text.
        /// </summary>
        public static void Menu(string text, Form form = null)
        {
            foreach (ToolStripMenuItem menu in (form ?? Main).MainMenuStrip.Items)
                foreach (ToolStripItem item in menu.DropDownItems)
                    if (item.Text.Replace("&", "") == text)
                    {
                        item.PerformClick();
                        return;
                    }
            throw new ArgumentException(text);
        }

        public static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// The interleaved 16 bit samples after a generated wave's 44-byte header.
        /// </summary>
        public static short[] Samples(string file)
        {
            byte[] bytes = System.IO.File.ReadAllBytes(file);
            short[] samples = new short[(bytes.Length - 44) / 2];
            Buffer.BlockCopy(bytes, 44, samples, 0, samples.Length * 2);
            return samples;
        }

        /// <summary>
        /// The frequency of the strongest bin in 4096 samples from the middle of a wave file.
        /// </summary>
        public static double StrongestFrequency(string file)
        {
            WaveFile wave = new WaveFile(file);
            Assert.Equal(Result.Success, wave.ReadAll());
            float[] x = new float[4096];
            Array.Copy(wave.Data, (wave.Samples - x.Length) / 2, x, 0, x.Length);
            Fourier.FFT(ref x, (uint)x.Length, Fourier.FourierDirection.Forward);
            int best = 1;
            for (int k = 1; k < x.Length / 2; k++)
                if (x[2 * k] * x[2 * k] + x[2 * k + 1] * x[2 * k + 1] > x[2 * best] * x[2 * best] + x[2 * best + 1] * x[2 * best + 1])
                    best = k;
            return best * 44100.0 / x.Length;
        }

        /// <summary>
        /// A picture of the given size in one colour, with one row in another.
        /// </summary>
        public static Bitmap Picture(int width, int height, Color back, int row, Color line)
        {
            Bitmap bmp = new Bitmap(width, height);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    bmp.SetPixel(x, y, y == row ? line : back);
            return bmp;
        }
    }
}
