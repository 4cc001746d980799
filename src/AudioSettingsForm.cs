/*
 * Implements a modal dialog for editing the project's audio settings on a working copy. Load
 * clones the project settings and fills the controls from them. The two combo handlers write the
 * scale and waveform choices back into the copy and re-enable the matching file controls. OK
 * checks the inputs, copies every control value into the copy and assigns it to the project.
 * Cancel and Escape close without assigning anything, so edits made so far are dropped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AudioPaint
{
    public class AudioSettingsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Working copy of the project settings, created in Load. The combo handlers change it
        /// before OK, so it must stay separate from Program.mProject.Settings until the user
        /// confirms.
        /// </summary>
        private Settings settings;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboRightChannel;
        private System.Windows.Forms.ComboBox comboLeftChannel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboInterpolation;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numMinFrequency;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numMaxFrequency;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numDuration;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textScaleFile;
        private System.Windows.Forms.ComboBox comboScale;
        private System.Windows.Forms.Label labelScaleFile;
        private System.Windows.Forms.Button btnBrowseScale;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Button btnBrowseWaveform;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.Label labelWaveform;
        private System.Windows.Forms.ComboBox comboWaveform;
        private System.Windows.Forms.TextBox textWaveform;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnNoteMax;
        private System.Windows.Forms.Button btnNoteMin;
        private System.Windows.Forms.Button btnBPM;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox textScaleInfo;
        private System.Windows.Forms.Label labelScaleInfo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown m_numFadeOut;
        private System.Windows.Forms.NumericUpDown m_numFadeIn;

        public AudioSettingsForm()
        {
            InitializeComponent();
        }

        private void AudioSettingsForm_Load(object sender, EventArgs e)
        {
            // Cloning keeps the project's own settings untouched if the user cancels, even though
            // the combo handlers write into this copy right away.
            settings = Program.mProject.Settings.Clone();

            // Assigning a NumericUpDown value outside its Minimum/Maximum throws
            // ArgumentOutOfRangeException, so stored values must fit the ranges set in
            // InitializeComponent.
            numDuration.Value = (decimal)settings.duration;
            m_numFadeIn.Value = (decimal)settings.fadeIn;
            m_numFadeOut.Value = (decimal)settings.fadeOut;
            numMinFrequency.Value = (decimal)settings.freqMin;
            numMaxFrequency.Value = (decimal)settings.freqMax;
            // Combo indices map to enum values by position, so each combo's item order must match
            // its enum's order. Setting SelectedIndex here can raise the scale and waveform change
            // handlers, which only write the same value back.
            comboInterpolation.SelectedIndex = (int)settings.interpolation;
            comboLeftChannel.SelectedIndex = (int)settings.routingLeft;
            comboRightChannel.SelectedIndex = (int)settings.routingRight;
            comboScale.SelectedIndex = (int)settings.freqScale;
            comboWaveform.SelectedIndex = (int)settings.waveform;
            textScaleFile.Text = settings.scaleFile;
            textWaveform.Text = settings.waveFile;

            // Called after the text boxes are filled, because the scale info is read from the path
            // in textScaleFile.
            UpdateScaleFileControls();
            UpdateWaveFileControls();
        }

        /// <summary>
        /// Enables the scale file controls only in File mode; the note buttons get the opposite
        /// state. It also refreshes the scale description whenever a path is present.
        /// </summary>
        private void UpdateScaleFileControls()
        {
            bool enabled = false;

            if(settings.freqScale == Settings.FreqScale.File)
                enabled = true;

            labelScaleFile.Enabled = enabled;
            textScaleFile.Enabled = enabled;
            btnBrowseScale.Enabled = enabled;
            labelScaleInfo.Enabled = enabled;
            textScaleInfo.Enabled = enabled;

            btnNoteMin.Enabled = !enabled;
            btnNoteMax.Enabled = !enabled;

            // The description is reloaded even when the file controls are disabled. If Load fails,
            // the previous info text stays.
            if(textScaleFile.Text != null && textScaleFile.Text != "")
            {
                Scale scale = new Scale();

                if(scale.Load(textScaleFile.Text))
                    textScaleInfo.Text = scale.Description;
            }
        }

        /// <summary>
        /// Enables the sample file controls only when the waveform is Sample; the stored path is
        /// kept either way.
        /// </summary>
        private void UpdateWaveFileControls()
        {
            bool enabled = false;

            if(settings.waveform == Settings.Waveform.Sample)
                enabled = true;

            labelWaveform.Enabled = enabled;
            textWaveform.Enabled = enabled;
            btnBrowseWaveform.Enabled = enabled;
        }

        /// <summary>
        /// Each failed check shows a warning and returns, leaving the dialog open and the project
        /// unchanged. The checks run in order: sample file, scale file, fade in, fade out, then the
        /// combined fades.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (textWaveform.Text == "" && comboWaveform.SelectedIndex == (int)Settings.Waveform.Sample) {
                MessageBox.Show("You need to select a sample file, or switch back to a sine waveform.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if(textScaleFile.Text == "" && comboScale.SelectedIndex == (int)Settings.FreqScale.File) {
                MessageBox.Show("You need to select a scale file, or switch back to a linear or exponential scale.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Comparisons use float and strict greater-than, so a fade equal to the duration
            // passes.
            if ((float)m_numFadeIn.Value > (float)numDuration.Value) {
                MessageBox.Show("The fade in section must be shorter than the duration of the whole sound.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if ((float)m_numFadeOut.Value > (float)numDuration.Value) {
                MessageBox.Show("The fade out section must be shorter than the duration of the whole sound.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Catches fades that fit one at a time but not together. For example, duration 1.0,
            // fade in 0.6 and fade out 0.5 pass both checks above, but 1.1 > 1.0 stops here. Fades
            // of 0.5 and 0.5 sum to exactly 1.0 and are accepted.
            if ((float)m_numFadeIn.Value + (float)m_numFadeOut.Value > (float)numDuration.Value) {
                MessageBox.Show("The sum of the fade in and fade out sections must be shorter than the duration of the whole sound.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            settings.duration = (float)numDuration.Value;
            settings.fadeIn = (float)m_numFadeIn.Value;
            settings.fadeOut = (float)m_numFadeOut.Value;
            settings.freqMin = (float)numMinFrequency.Value;
            settings.freqMax = (float)numMaxFrequency.Value;
            settings.interpolation = (Settings.Interpolation)comboInterpolation.SelectedIndex;
            settings.waveform = (Settings.Waveform)comboWaveform.SelectedIndex;
            settings.routingLeft = (Settings.Routing)comboLeftChannel.SelectedIndex;
            settings.routingRight = (Settings.Routing)comboRightChannel.SelectedIndex;
            settings.freqScale = (Settings.FreqScale)comboScale.SelectedIndex;
            settings.scaleFile = textScaleFile.Text;
            settings.waveFile = textWaveform.Text;

            // Only this line hands the edited copy to the project.
            Program.mProject.Settings = settings;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnBrowseScale_Click(object sender, EventArgs e)
        {
            // The shared dialog is reset on each use because the waveform browse uses it with a
            // different folder and filter.
            openFileDialog.InitialDirectory = Program.Options.ScaleFolder;
            openFileDialog.FileName = "";
            openFileDialog.Filter = "Scale files|*.scl|All files|*.*";

            if(openFileDialog.ShowDialog() == DialogResult.OK) 
            {
                Scale scale = new Scale();

                // The path is accepted only if the scale loads. On failure nothing changes and no
                // message is shown.
                if(scale.Load(openFileDialog.FileName)) 
                {
                    textScaleFile.Text = openFileDialog.FileName;
                    textScaleInfo.Text = scale.Description;
                }
            }
        }

        private void comboScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes straight into the working copy so UpdateScaleFileControls sees the new mode
            // before OK is pressed.
            settings.freqScale = (Settings.FreqScale)comboScale.SelectedIndex;
            UpdateScaleFileControls();
        }

        private void btnBrowseWaveform_Click(object sender, EventArgs e)
        {
            openFileDialog.InitialDirectory = Program.Options.SoundFolder;
            openFileDialog.FileName = "";
            openFileDialog.Filter = "Wave files|*.wav|All files|*.*";

            if(openFileDialog.ShowDialog() == DialogResult.OK) {
                // Only the header is read here; the path is stored only when ReadHeader returns
                // Result.Success.
                WaveFile file = new WaveFile(openFileDialog.FileName);

                if(file.ReadHeader() == Result.Success)
                    textWaveform.Text = openFileDialog.FileName;
                else
                    MessageBox.Show("The wave file has a an unsupported format or resolution!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void comboWaveform_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Like the scale combo handler, this updates the working copy first so the enable test
            // in UpdateWaveFileControls uses the new value.
            settings.waveform = (Settings.Waveform)comboWaveform.SelectedIndex;
            UpdateWaveFileControls();
        }

        private void AudioSettingsForm_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // This sees Escape only while the form itself has the focus; from a control,
            // CancelButton takes it. Either way it closes without saving, like Cancel.
            if(e.KeyValue == (int)Keys.Escape)
                Close();
        }

        /// <summary>
        /// Requires Application.OpenForms[0] to be a MainForm, or the cast throws. The BPM
        /// parameters are seeded from it and written back only on OK, so they carry over between
        /// dialogs.
        /// </summary>
        private void btnBPM_Click(object sender, EventArgs e)
        {
            BpmForm bpm = new BpmForm();

            bpm.Params = ((MainForm)Application.OpenForms[0]).bpmParam;

            if(bpm.ShowDialog() == DialogResult.OK) {
                ((MainForm)Application.OpenForms[0]).bpmParam = bpm.Params;
                // Setting Value throws if the computed duration is outside numDuration's range.
                numDuration.Value = (decimal)bpm.Duration;
            }
        }

        /// <summary>
        /// Both note buttons share MainForm.noteParam, so the last note chosen for either bound
        /// becomes the starting point for the next one.
        /// </summary>
        private void btnNoteMax_Click(object sender, EventArgs e)
        {
            NoteForm note = new NoteForm();

            note.Params = ((MainForm)Application.OpenForms[0]).noteParam;

            if(note.ShowDialog() == DialogResult.OK) 
            {
                ((MainForm)Application.OpenForms[0]).noteParam = note.Params;
                // Value throws if the note frequency exceeds the control's maximum of 22050.
                numMaxFrequency.Value = (decimal)note.Frequency;
            }
        }

        private void btnNoteMin_Click(object sender, EventArgs e)
        {
            NoteForm note = new NoteForm();

            note.Params = ((MainForm)Application.OpenForms[0]).noteParam;
            
            if(note.ShowDialog() == DialogResult.OK) {
                ((MainForm)Application.OpenForms[0]).noteParam = note.Params;
                numMinFrequency.Value = (decimal)note.Frequency;
            }
        }

        /// <summary>
        /// Disposes the designer component container, if any, before the base form cleans up its
        /// controls.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Builds and lays out the controls, sets the numeric ranges and combo items, and wires the
        /// event handlers. KeyPreview lets the form see keys before its controls do. CancelButton
        /// maps Escape to btnCancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboRightChannel = new System.Windows.Forms.ComboBox();
            this.comboLeftChannel = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboInterpolation = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.numMinFrequency = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.numMaxFrequency = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numDuration = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textScaleInfo = new System.Windows.Forms.TextBox();
            this.textScaleFile = new System.Windows.Forms.TextBox();
            this.btnNoteMax = new System.Windows.Forms.Button();
            this.btnNoteMin = new System.Windows.Forms.Button();
            this.comboScale = new System.Windows.Forms.ComboBox();
            this.labelScaleInfo = new System.Windows.Forms.Label();
            this.labelScaleFile = new System.Windows.Forms.Label();
            this.btnBrowseScale = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.btnBrowseWaveform = new System.Windows.Forms.Button();
            this.labelType = new System.Windows.Forms.Label();
            this.labelWaveform = new System.Windows.Forms.Label();
            this.comboWaveform = new System.Windows.Forms.ComboBox();
            this.textWaveform = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnBPM = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.m_numFadeOut = new System.Windows.Forms.NumericUpDown();
            this.m_numFadeIn = new System.Windows.Forms.NumericUpDown();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMinFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDuration)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_numFadeOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_numFadeIn)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(509, 333);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(419, 333);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboRightChannel);
            this.groupBox1.Controls.Add(this.comboLeftChannel);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(317, 91);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Channel Routing";
            // 
            // comboRightChannel
            // 
            this.comboRightChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRightChannel.FormattingEnabled = true;
            this.comboRightChannel.Items.AddRange(new object[] {
            "None",
            "Red",
            "Green",
            "Blue",
            "Hue",
            "Saturation",
            "Brightness"});
            this.comboRightChannel.Location = new System.Drawing.Point(108, 54);
            this.comboRightChannel.Name = "comboRightChannel";
            this.comboRightChannel.Size = new System.Drawing.Size(119, 21);
            this.comboRightChannel.TabIndex = 1;
            // 
            // comboLeftChannel
            // 
            this.comboLeftChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLeftChannel.FormattingEnabled = true;
            this.comboLeftChannel.Items.AddRange(new object[] {
            "None",
            "Red",
            "Green",
            "Blue",
            "Hue",
            "Saturation",
            "Brightness"});
            this.comboLeftChannel.Location = new System.Drawing.Point(108, 26);
            this.comboLeftChannel.Name = "comboLeftChannel";
            this.comboLeftChannel.Size = new System.Drawing.Size(119, 21);
            this.comboLeftChannel.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Right Channel";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Left Channel";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Interpolation";
            // 
            // comboInterpolation
            // 
            this.comboInterpolation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboInterpolation.FormattingEnabled = true;
            this.comboInterpolation.Items.AddRange(new object[] {
            "None",
            "Linear",
            "Quadratic"});
            this.comboInterpolation.Location = new System.Drawing.Point(91, 29);
            this.comboInterpolation.Name = "comboInterpolation";
            this.comboInterpolation.Size = new System.Drawing.Size(113, 21);
            this.comboInterpolation.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Min. Frequency";
            // 
            // numMinFrequency
            // 
            this.numMinFrequency.DecimalPlaces = 3;
            this.numMinFrequency.Location = new System.Drawing.Point(102, 28);
            this.numMinFrequency.Maximum = new decimal(new int[] {
            22050,
            0,
            0,
            0});
            this.numMinFrequency.Name = "numMinFrequency";
            this.numMinFrequency.Size = new System.Drawing.Size(81, 20);
            this.numMinFrequency.TabIndex = 10;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 57);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Max. Frequency";
            // 
            // numMaxFrequency
            // 
            this.numMaxFrequency.DecimalPlaces = 3;
            this.numMaxFrequency.Location = new System.Drawing.Point(102, 54);
            this.numMaxFrequency.Maximum = new decimal(new int[] {
            22050,
            0,
            0,
            0});
            this.numMaxFrequency.Name = "numMaxFrequency";
            this.numMaxFrequency.Size = new System.Drawing.Size(81, 20);
            this.numMaxFrequency.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 97);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Scale";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(17, 62);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Duration";
            // 
            // numDuration
            // 
            this.numDuration.DecimalPlaces = 3;
            this.numDuration.Location = new System.Drawing.Point(91, 59);
            this.numDuration.Maximum = new decimal(new int[] {
            1200,
            0,
            0,
            0});
            this.numDuration.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numDuration.Name = "numDuration";
            this.numDuration.Size = new System.Drawing.Size(113, 20);
            this.numDuration.TabIndex = 10;
            this.numDuration.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(186, 31);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(20, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Hz";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(186, 57);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(20, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Hz";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textScaleInfo);
            this.groupBox2.Controls.Add(this.textScaleFile);
            this.groupBox2.Controls.Add(this.numMaxFrequency);
            this.groupBox2.Controls.Add(this.btnNoteMax);
            this.groupBox2.Controls.Add(this.btnNoteMin);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.comboScale);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.numMinFrequency);
            this.groupBox2.Controls.Add(this.labelScaleInfo);
            this.groupBox2.Controls.Add(this.labelScaleFile);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.btnBrowseScale);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Location = new System.Drawing.Point(342, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(310, 304);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Frequency Scale";
            // 
            // textScaleInfo
            // 
            this.textScaleInfo.Location = new System.Drawing.Point(64, 153);
            this.textScaleInfo.Multiline = true;
            this.textScaleInfo.Name = "textScaleInfo";
            this.textScaleInfo.ReadOnly = true;
            this.textScaleInfo.Size = new System.Drawing.Size(235, 136);
            this.textScaleInfo.TabIndex = 11;
            // 
            // textScaleFile
            // 
            this.textScaleFile.Location = new System.Drawing.Point(64, 121);
            this.textScaleFile.Name = "textScaleFile";
            this.textScaleFile.ReadOnly = true;
            this.textScaleFile.Size = new System.Drawing.Size(154, 20);
            this.textScaleFile.TabIndex = 11;
            // 
            // btnNoteMax
            // 
            this.btnNoteMax.Location = new System.Drawing.Point(218, 52);
            this.btnNoteMax.Name = "btnNoteMax";
            this.btnNoteMax.Size = new System.Drawing.Size(75, 23);
            this.btnNoteMax.TabIndex = 7;
            this.btnNoteMax.Text = "from Note...";
            this.btnNoteMax.UseVisualStyleBackColor = true;
            this.btnNoteMax.Click += new System.EventHandler(this.btnNoteMax_Click);
            // 
            // btnNoteMin
            // 
            this.btnNoteMin.Location = new System.Drawing.Point(218, 26);
            this.btnNoteMin.Name = "btnNoteMin";
            this.btnNoteMin.Size = new System.Drawing.Size(75, 23);
            this.btnNoteMin.TabIndex = 7;
            this.btnNoteMin.Text = "from Note...";
            this.btnNoteMin.UseVisualStyleBackColor = true;
            this.btnNoteMin.Click += new System.EventHandler(this.btnNoteMin_Click);
            // 
            // comboScale
            // 
            this.comboScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboScale.FormattingEnabled = true;
            this.comboScale.Items.AddRange(new object[] {
            "Linear",
            "Exponential",
            "Scale File"});
            this.comboScale.Location = new System.Drawing.Point(64, 93);
            this.comboScale.Name = "comboScale";
            this.comboScale.Size = new System.Drawing.Size(119, 21);
            this.comboScale.TabIndex = 1;
            this.comboScale.SelectedIndexChanged += new System.EventHandler(this.comboScale_SelectedIndexChanged);
            // 
            // labelScaleInfo
            // 
            this.labelScaleInfo.AutoSize = true;
            this.labelScaleInfo.Location = new System.Drawing.Point(18, 155);
            this.labelScaleInfo.Name = "labelScaleInfo";
            this.labelScaleInfo.Size = new System.Drawing.Size(25, 13);
            this.labelScaleInfo.TabIndex = 0;
            this.labelScaleInfo.Text = "Info";
            // 
            // labelScaleFile
            // 
            this.labelScaleFile.AutoSize = true;
            this.labelScaleFile.Location = new System.Drawing.Point(18, 125);
            this.labelScaleFile.Name = "labelScaleFile";
            this.labelScaleFile.Size = new System.Drawing.Size(23, 13);
            this.labelScaleFile.TabIndex = 0;
            this.labelScaleFile.Text = "File";
            // 
            // btnBrowseScale
            // 
            this.btnBrowseScale.Location = new System.Drawing.Point(224, 120);
            this.btnBrowseScale.Name = "btnBrowseScale";
            this.btnBrowseScale.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseScale.TabIndex = 7;
            this.btnBrowseScale.Text = "Browse...";
            this.btnBrowseScale.UseVisualStyleBackColor = true;
            this.btnBrowseScale.Click += new System.EventHandler(this.btnBrowseScale_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            // 
            // btnBrowseWaveform
            // 
            this.btnBrowseWaveform.Location = new System.Drawing.Point(228, 56);
            this.btnBrowseWaveform.Name = "btnBrowseWaveform";
            this.btnBrowseWaveform.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseWaveform.TabIndex = 7;
            this.btnBrowseWaveform.Text = "Browse...";
            this.btnBrowseWaveform.UseVisualStyleBackColor = true;
            this.btnBrowseWaveform.Click += new System.EventHandler(this.btnBrowseWaveform_Click);
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(11, 33);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(31, 13);
            this.labelType.TabIndex = 0;
            this.labelType.Text = "Type";
            // 
            // labelWaveform
            // 
            this.labelWaveform.AutoSize = true;
            this.labelWaveform.Location = new System.Drawing.Point(14, 61);
            this.labelWaveform.Name = "labelWaveform";
            this.labelWaveform.Size = new System.Drawing.Size(23, 13);
            this.labelWaveform.TabIndex = 0;
            this.labelWaveform.Text = "File";
            // 
            // comboWaveform
            // 
            this.comboWaveform.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboWaveform.FormattingEnabled = true;
            this.comboWaveform.Items.AddRange(new object[] {
            "Sine Wave",
            "Sample File"});
            this.comboWaveform.Location = new System.Drawing.Point(62, 29);
            this.comboWaveform.Name = "comboWaveform";
            this.comboWaveform.Size = new System.Drawing.Size(126, 21);
            this.comboWaveform.TabIndex = 1;
            this.comboWaveform.SelectedIndexChanged += new System.EventHandler(this.comboWaveform_SelectedIndexChanged);
            // 
            // textWaveform
            // 
            this.textWaveform.BackColor = System.Drawing.SystemColors.Control;
            this.textWaveform.Location = new System.Drawing.Point(62, 57);
            this.textWaveform.Name = "textWaveform";
            this.textWaveform.ReadOnly = true;
            this.textWaveform.Size = new System.Drawing.Size(160, 20);
            this.textWaveform.TabIndex = 11;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.comboWaveform);
            this.groupBox3.Controls.Add(this.textWaveform);
            this.groupBox3.Controls.Add(this.btnBrowseWaveform);
            this.groupBox3.Controls.Add(this.labelType);
            this.groupBox3.Controls.Add(this.labelWaveform);
            this.groupBox3.Location = new System.Drawing.Point(12, 112);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(317, 90);
            this.groupBox3.TabIndex = 12;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Waveform";
            // 
            // btnBPM
            // 
            this.btnBPM.Location = new System.Drawing.Point(214, 57);
            this.btnBPM.Name = "btnBPM";
            this.btnBPM.Size = new System.Drawing.Size(75, 23);
            this.btnBPM.TabIndex = 7;
            this.btnBPM.Text = "from BPM...";
            this.btnBPM.UseVisualStyleBackColor = true;
            this.btnBPM.Click += new System.EventHandler(this.btnBPM_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.comboInterpolation);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.btnBPM);
            this.groupBox4.Controls.Add(this.m_numFadeOut);
            this.groupBox4.Controls.Add(this.m_numFadeIn);
            this.groupBox4.Controls.Add(this.numDuration);
            this.groupBox4.Location = new System.Drawing.Point(12, 211);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(317, 145);
            this.groupBox4.TabIndex = 12;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Misc";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(17, 114);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(51, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Fade Out";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(17, 88);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(43, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "Fade In";
            // 
            // m_numFadeOut
            // 
            this.m_numFadeOut.DecimalPlaces = 3;
            this.m_numFadeOut.Location = new System.Drawing.Point(91, 111);
            this.m_numFadeOut.Maximum = new decimal(new int[] {
            1200,
            0,
            0,
            0});
            this.m_numFadeOut.Name = "m_numFadeOut";
            this.m_numFadeOut.Size = new System.Drawing.Size(113, 20);
            this.m_numFadeOut.TabIndex = 10;
            this.m_numFadeOut.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // m_numFadeIn
            // 
            this.m_numFadeIn.DecimalPlaces = 3;
            this.m_numFadeIn.Location = new System.Drawing.Point(91, 85);
            this.m_numFadeIn.Maximum = new decimal(new int[] {
            1200,
            0,
            0,
            0});
            this.m_numFadeIn.Name = "m_numFadeIn";
            this.m_numFadeIn.Size = new System.Drawing.Size(113, 20);
            this.m_numFadeIn.TabIndex = 10;
            this.m_numFadeIn.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // AudioSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(664, 370);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AudioSettingsForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Audio Settings";
            this.Load += new System.EventHandler(this.AudioSettingsForm_Load);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.AudioSettingsForm_PreviewKeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMinFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDuration)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_numFadeOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_numFadeIn)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
