/*
 * Holds a set of options: duration, fade times, a frequency range and its scale, interpolation, a
 * channel routing for each side, the waveform and file names. The constructor fills the defaults,
 * and Clone copies every field at once.
 */
using System.IO;
using System.Windows.Forms;

namespace AudioPaint
{
    class Settings
    {
        public Settings()
        {
            duration = 2f;
            fadeIn = 0f;
            fadeOut = 0f;
            freqMin = 0f;
            freqMax = 22050f;
            freqScale = FreqScale.Exp;
            interpolation = Interpolation.Quadratic;
            routingLeft = Routing.Red;
            routingRight = Routing.Green;
            waveform = Waveform.Sine;
            // scaleFile is not set here, so a new instance holds an empty waveFile but a null
            // scaleFile.
            waveFile = "";
        }

        /// <summary>
        /// A copy that can be changed without touching this one.
        /// </summary>
        public Settings Clone()
        {
            // MemberwiseClone copies fields one by one. Every field here is a value type or a
            // string, and strings cannot be changed in place, so editing the copy never changes
            // the original.
            return (Settings)MemberwiseClone();
        }

        public enum Waveform
        {
            Sine = 0,
            Sample = 1
        }

        public enum Fading
        {
            Linear = 0,
            Exp = 1,
            Sine = 2
        }

        public enum Interpolation
        {
            None = 0,
            Linear = 1,
            Quadratic = 2
        }

        public enum Routing
        {
            None = 0,
            Red = 1,
            Green = 2,
            Blue = 3,
            Hue = 4,
            Saturation = 5,
            Brightness = 6
        }

        public enum FreqScale
        {
            Linear = 0,
            Exp = 1,
            File = 2
        }


        #region Bindable Variables

        public float duration;

        public float fadeIn;
        public float fadeOut;

        public float freqMin;
        public float freqMax;

        public FreqScale freqScale;
        public Interpolation interpolation;

        public Routing routingLeft;
        public Routing routingRight;

        public Waveform waveform;

        public string waveFile;
        /// <summary>
        /// Stays null until assigned, unlike waveFile.
        /// </summary>
        public string scaleFile;

        #endregion
    }
}
