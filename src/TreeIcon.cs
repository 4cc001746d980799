/*
 * Names two icon kinds, folder and picture, for tree entries.
 */
using System.Windows.Forms;
using ScalablePictureBox;

namespace AudioPaint
{
    enum TreeIcon {Folder, Picture}
}
