/*
 * Drives the audio settings dialog and the BPM and note dialogs it opens. The tests check which
 * results reach Program.mProject.Settings and the main window's remembered BpmParam and NoteParam.
 * Each step list follows the order of forms on screen. After each sub-dialog closes, control
 * returns to AudioSettingsForm, so it shows up again as the next step. Settings change only
 * through Ok on the settings dialog. Cancel, Escape and a refused Ok leave them as they were.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace AudioPaint.Tests
{
    public class SettingsDialogTests
    {
        [Fact]
        public void BpmAndNoteResultsReachTheSettingsThroughOk()
        {
            // Fresh BpmParam and NoteParam objects keep values from an earlier test out of the
            // final checks.
            Ui.Main.bpmParam = new MainForm.BpmParam();
            Ui.Main.noteParam = new MainForm.NoteParam();
            Program.mProject = new Project();

            // Ui.Answer matches each step to the top form's type name in order. If any listed
            // dialog fails to open, the final step count check fails.
            Ui.Answer(() => Ui.Menu("Audio Settings..."),
                ("AudioSettingsForm", f => Ui.Press(f, "from BPM...")),
                ("BpmForm", f =>
                {
                    Ui.Find<NumericUpDown>(f, "numTempo").Value = 90;
                    Ui.Find<NumericUpDown>(f, "numBeats").Value = 3;
                    Ui.Press(f, "Ok");
                }),
                ("AudioSettingsForm", f => Ui.Find<Button>(f, "btnNoteMin").PerformClick()),
                ("NoteForm", f =>
                {
                    Ui.Find<ComboBox>(f, "comboNote").SelectedIndex = 0;
                    Ui.Press(f, "Ok");
                }),
                ("AudioSettingsForm", f => Ui.Find<Button>(f, "btnNoteMax").PerformClick()),
                ("NoteForm", f =>
                {
                    Ui.Find<NumericUpDown>(f, "numOctave").Value = 5;
                    Ui.Press(f, "Cancel");
                }),
                ("AudioSettingsForm", f => Ui.Press(f, "Ok")));

            // 3 beats at 90 BPM last 2 seconds; C4 is 261.626 Hz, and Cancel keeps the maximum.
            Assert.Equal(2f, Program.mProject.Settings.duration, 0.001f);
            Assert.Equal(261.626f, Program.mProject.Settings.freqMin, 0.001f);
            // The Cancel on the second note dialog drops the octave of 5. So freqMax keeps 22050,
            // and noteParam keeps octave 4 from the accepted C.
            Assert.Equal(22050f, Program.mProject.Settings.freqMax);
            // The beat count entered in the BPM dialog is kept on the main window for the next
            // time the dialog opens.
            Assert.Equal(3, Ui.Main.bpmParam.beats);
            Assert.Equal(0, Ui.Main.noteParam.note);
            Assert.Equal(4, Ui.Main.noteParam.octave);
        }

        [Fact]
        public void CancelAndEscapeLeaveTheProjectSettingsAsTheyWere()
        {
            Program.mProject = new Project();
            Settings settings = Program.mProject.Settings;

            Ui.Answer(() => Ui.Menu("Audio Settings..."), ("AudioSettingsForm", f =>
            {
                // Casting the enum to an index relies on the combo box items being listed in the
                // enum's order.
                Ui.Find<ComboBox>(f, "comboScale").SelectedIndex = (int)Settings.FreqScale.Linear;
                Ui.Find<ComboBox>(f, "comboWaveform").SelectedIndex = (int)Settings.Waveform.Sample;
                Ui.Press(f, "Cancel");
            }));
            // Cancel keeps the very same Settings object, not just equal values. Exp and Sine are
            // the defaults a new Project starts with.
            Assert.Same(settings, Program.mProject.Settings);
            Assert.Equal(Settings.FreqScale.Exp, settings.freqScale);
            Assert.Equal(Settings.Waveform.Sine, settings.waveform);

            // Escape in a focused control reaches the form's Cancel button.
            Ui.Answer(() => Ui.Menu("Audio Settings..."), ("AudioSettingsForm", f =>
            {
                ComboBox scale = Ui.Find<ComboBox>(f, "comboScale");
                scale.SelectedIndex = (int)Settings.FreqScale.Linear;
                scale.Focus();
                // A key-down message for Escape is built against the combo box's handle.
                // PreProcessMessage lets the form's key handling see it as if it had been typed.
                Message escape = Message.Create(scale.Handle, 0x0100, (System.IntPtr)Keys.Escape, System.IntPtr.Zero);
                scale.PreProcessMessage(ref escape);
                // The form is already hidden inside this step, so Escape closed it without any
                // button being pressed.
                Assert.False(f.Visible);
            }));
            Assert.Equal(Settings.FreqScale.Exp, Program.mProject.Settings.freqScale);
        }

        [Fact]
        public void BrowseTakesOnlyReadableFilesAndOkChecksTheFades()
        {
            string folder = Ui.TempFolder();
            string scale = Path.Combine(folder, "fifth.scl");
            // The scale file holds a description line, a count of 1 and the ratio 3/2. Its
            // description line is what textScaleInfo is expected to show.
            File.WriteAllText(scale, "A fifth\n1\n3/2\n");
            string text = Path.Combine(folder, "text.wav");
            File.WriteAllText(text, "This is not a wave file at all.");
            string wave = Path.Combine(folder, "sample.wav");
            WaveFile sample = new WaveFile(wave);
            // Ten samples are enough for a sample file to be accepted as a waveform.
            sample.Left = sample.Right = new float[10];
            sample.Write(wave, 16);
            Program.mProject = new Project();

            Ui.Answer(() => Ui.Menu("Audio Settings..."),
                ("AudioSettingsForm", f =>
                {
                    Ui.Find<ComboBox>(f, "comboScale").SelectedIndex = (int)Settings.FreqScale.File;
                    Ui.Find<ComboBox>(f, "comboWaveform").SelectedIndex = (int)Settings.Waveform.Sample;
                    // Each Browse click opens a file dialog, which the next step answers.
                    Ui.Find<Button>(f, "btnBrowseScale").PerformClick();
                }),
                Ui.File(scale),
                ("AudioSettingsForm", f => Ui.Find<Button>(f, "btnBrowseWaveform").PerformClick()),
                Ui.File(text),
                Ui.Message(),
                ("AudioSettingsForm", f =>
                {
                    // After the text file is refused with a message, the waveform box stays empty.
                    // The scale chosen earlier is still shown.
                    Assert.Equal("", Ui.Find<TextBox>(f, "textWaveform").Text);
                    Assert.Equal("A fifth", Ui.Find<TextBox>(f, "textScaleInfo").Text);
                    Ui.Find<Button>(f, "btnBrowseWaveform").PerformClick();
                }),
                Ui.File(wave),
                ("AudioSettingsForm", f =>
                {
                    // Fades of 1.5 and 0.8 seconds do not fit in 2 seconds.
                    Ui.Find<NumericUpDown>(f, "m_numFadeIn").Value = 1.5m;
                    Ui.Find<NumericUpDown>(f, "m_numFadeOut").Value = 0.8m;
                    // With the 2 second default duration, 1.5 + 0.8 = 2.3 seconds do not fit. Ok
                    // shows a message and the settings dialog stays open for the next step.
                    Ui.Press(f, "Ok");
                }),
                Ui.Message(),
                ("AudioSettingsForm", f =>
                {
                    // The refused Ok has not yet applied even the scale choice.
                    Assert.Equal(Settings.FreqScale.Exp, Program.mProject.Settings.freqScale);
                    // 1.5 + 0.5 = 2.0 seconds fit exactly, so this Ok is accepted.
                    Ui.Find<NumericUpDown>(f, "m_numFadeOut").Value = 0.5m;
                    Ui.Press(f, "Ok");
                }));

            Settings settings = Program.mProject.Settings;
            Assert.Equal(Settings.FreqScale.File, settings.freqScale);
            Assert.Equal(scale, settings.scaleFile);
            Assert.Equal(Settings.Waveform.Sample, settings.waveform);
            Assert.Equal(wave, settings.waveFile);
            Assert.Equal(1.5f, settings.fadeIn);
            Assert.Equal(0.5f, settings.fadeOut);
        }
    }
}
