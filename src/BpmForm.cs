using System;
using System.Windows.Forms;

namespace AudioPaint
{
    /// <summary>
    /// Works out a duration from a tempo and a number of beats. The ranges keep the duration
    /// within the 0.1 to 1200 seconds that the audio settings accept.
    /// </summary>
    public class BpmForm : System.Windows.Forms.Form
    {
        private MainForm.BpmParam param = new MainForm.BpmParam();
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numTempo;
        private System.Windows.Forms.NumericUpDown numBeats;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        public MainForm.BpmParam Params
        {
            get { return param; }
            set
            {
                param = value;
                numTempo.Value = param.tempo;
                numBeats.Value = param.beats;
            }
        }

        /// <summary>
        /// The length in seconds of the chosen beats: 4 beats at 120 BPM last 2 seconds.
        /// </summary>
        public float Duration
        {
            get { return (float)(numBeats.Value * 60 / numTempo.Value); }
        }

        public BpmForm()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            param.tempo = numTempo.Value;
            param.beats = numBeats.Value;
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
            this.numTempo = new System.Windows.Forms.NumericUpDown();
            this.numBeats = new System.Windows.Forms.NumericUpDown();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numTempo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBeats)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Tempo (BPM)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Beats";
            // 
            // numTempo
            // 
            this.numTempo.Location = new System.Drawing.Point(96, 14);
            this.numTempo.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numTempo.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numTempo.Name = "numTempo";
            this.numTempo.Size = new System.Drawing.Size(80, 20);
            this.numTempo.TabIndex = 1;
            this.numTempo.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            // 
            // numBeats
            // 
            this.numBeats.Location = new System.Drawing.Point(96, 40);
            this.numBeats.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numBeats.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numBeats.Name = "numBeats";
            this.numBeats.Size = new System.Drawing.Size(80, 20);
            this.numBeats.TabIndex = 2;
            this.numBeats.Value = new decimal(new int[] {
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
            // BpmForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(196, 109);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.numBeats);
            this.Controls.Add(this.numTempo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BpmForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Duration from BPM";
            ((System.ComponentModel.ISupportInitialize)(this.numTempo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBeats)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
