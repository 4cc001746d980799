// Stand-in for the outside ScalablePictureBox control, which no package registry serves. It shows
// its Picture scaled to fit, keeping the proportions, and has only the member the program uses.
using System.Drawing;
using System.Windows.Forms;

namespace ScalablePictureBox
{
    public class ScalablePictureBox : UserControl
    {
        private PictureBox pictureBox;

        public ScalablePictureBox()
        {
            pictureBox = new PictureBox();
            pictureBox.Dock = DockStyle.Fill;
            pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            Controls.Add(pictureBox);
        }

        public Image Picture
        {
            get { return pictureBox.Image; }
            set { pictureBox.Image = value; }
        }
    }
}
