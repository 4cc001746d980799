/*
 * Dialog that turns a chosen note name and octave into a frequency. Params copies a stored note
 * and octave into the two controls. Frequency is computed straight from the controls. The Ok click
 * writes the controls back into the stored value, so Cancel leaves Params as it was set.
 */
using System;
using System.Windows.Forms;

namespace AudioPaint
{
    /// <summary>
    /// Picks a frequency by note and octave in equal temperament, with A4 at 440 Hz. Octaves 0 to
    /// 9 keep it below the 22050 Hz that the audio settings accept.
    /// </summary>
    public class NoteForm : System.Windows.Forms.Form
    {
        private MainForm.NoteParam param = new MainForm.NoteParam();
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboNote;
        private System.Windows.Forms.NumericUpDown numOctave;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        public MainForm.NoteParam Params
        {
            get { return param; }
            set
            {
                param = value;
                // A note outside 0 to 11 or an octave outside 0 to 9 makes these controls throw
                // ArgumentOutOfRangeException.
                comboNote.SelectedIndex = param.note;
                numOctave.Value = param.octave;
            }
        }

        /// <summary>
        /// Each semitone is 2^(1/12) above the last, counted from A4: C4 gives 261.626 Hz.
        /// </summary>
        public float Frequency
        {
            // The exponent counts octaves from octave 4 plus semitones from A over twelve. A4
            // (index 9, octave 4) gives 2^0, or 440 Hz, while B9 (index 11, octave 9) gives 2^(5 +
            // 2/12), about 15804 Hz.
            get { return (float)(440.0 * Math.Pow(2.0, (comboNote.SelectedIndex - 9) / 12.0 + ((int)numOctave.Value - 4))); }
        }

        public NoteForm()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            param.note = comboNote.SelectedIndex;
            param.octave = (int)numOctave.Value;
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.comboNote = new System.Windows.Forms.ComboBox();
            this.numOctave = new System.Windows.Forms.NumericUpDown();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numOctave)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Note";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Octave";
            // 
            // comboNote
            // 
            this.comboNote.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboNote.FormattingEnabled = true;
            this.comboNote.Items.AddRange(new object[] {
            "C",
            "C#",
            "D",
            "D#",
            "E",
            "F",
            "F#",
            "G",
            "G#",
            "A",
            "A#",
            "B"});
            this.comboNote.Location = new System.Drawing.Point(96, 13);
            this.comboNote.Name = "comboNote";
            this.comboNote.Size = new System.Drawing.Size(80, 21);
            this.comboNote.TabIndex = 1;
            this.comboNote.SelectedIndex = 9;
            // 
            // numOctave
            // 
            this.numOctave.Location = new System.Drawing.Point(96, 40);
            this.numOctave.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numOctave.Name = "numOctave";
            this.numOctave.Size = new System.Drawing.Size(80, 20);
            this.numOctave.TabIndex = 2;
            this.numOctave.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(20, 74);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(101, 74);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // NoteForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(196, 109);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.numOctave);
            this.Controls.Add(this.comboNote);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NoteForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Frequency from Note";
            ((System.ComponentModel.ISupportInitialize)(this.numOctave)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
