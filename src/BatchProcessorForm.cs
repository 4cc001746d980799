using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace AudioPaint
{
    public partial class BatchProcessorForm : Form
    {
        MainForm.BatchParam param;
        public MainForm.BatchParam Params
        {
            get
            {
                return param;
            }

            set
            {
                param = value;
                radioStitchWaves.Checked = param.bStitch;
                radioWavePerPicture.Checked = !param.bStitch;

                radioUseBaseName.Checked = param.bBaseName;
                radioUsePictureName.Checked = !param.bBaseName;

                checkSaveInPicFolder.Checked = param.bInPicFolder;

                textBaseName.Text = param.baseName;


                // The CheckedChanged handlers fired by the lines above may leave the text box in
                // the wrong state. Here it is set from both options: it is enabled only for one
                // wave per picture with a base name.
                if (radioStitchWaves.Checked || (radioUsePictureName.Checked == true))
                {
                    textBaseName.Enabled = false;
                }
                else
                {
                    textBaseName.Enabled = true;
                }

                
            }
        }

        int numGenerated;
        bool bAborted;

        public BatchProcessorForm()
        {
            InitializeComponent();
        }

        private void BatchProcessorForm_Load(object sender, EventArgs e)
        {

        }

        private void BatchProcessorForm_Shown(object sender, EventArgs e)
        {
            // This paints the form before the possibly slow tree restore below.
            this.Refresh();
            this.Cursor = Cursors.WaitCursor;
            System.Windows.Forms.Cursor.Show();

            // we restore the tree with the last saved nodes
            if (param.nodes != null)
            {
                TreeNode n;
                foreach (TreeNode t in param.nodes)
                {

                    // A TreeNode can belong to only one TreeView, so the saved nodes are cloned,
                    // with their whole subtrees, before being added.
                    n = (TreeNode)t.Clone();

                    treeView.Nodes.Add(n);
                    n.ExpandAll();
                }
            }


            this.Cursor = Cursors.Arrow;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Generate replaces the project picture and the main picture box for each file. The
            // user's picture is kept here and put back afterwards.
            string tempPicture = Program.mProject.Picture;


            // we set this to 0 to prepare for file generation
            numGenerated = 0;

            // we generate from the tree

                GenerateNode(null);

            String s;

            // if we use stitch mode we open the temporary batch file and save it to anywhere we want

            if ((! bAborted) && (radioStitchWaves.Checked == true))
            {
               

                // we copy the resulting temp batch file to where the user wants

                s = Program.Options.SoundFolder + "\\" + "Batch.wav";

                // StitchWaves writes to the same path as s. The save dialog then copies it,
                // overwriting any existing file; it is not offered when StitchWaves fails.
                bool bStitched = StitchWaves();

                saveFileDialog.InitialDirectory = Program.Options.SoundFolder;
                saveFileDialog.Filter = "Wave files|*.wav|All files|*.*";

                if (bStitched && saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    File.Copy(s, saveFileDialog.FileName, true);
                }
                else
                {
                    // we delete the temporary batch file anyway
                    try
                    {
                        File.Delete(s);
                    }
                    catch
                    {
                    }
                }
            }

            // we restore the temp image and file names for the next generation

            MainForm mf = (MainForm)Application.OpenForms[0];

            // we load the temp file and restore the former picture file
            if (tempPicture != "")
            {

                mf.PictureBox.Picture = Image.FromFile(tempPicture);
            }
            else
            {
                mf.PictureBox.Picture = null;
            }
            Program.mProject.Picture = tempPicture;

            // Options and the tree are saved on both Generate and Cancel.
            SaveParams();
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            SaveParams();
            Close();
        }

        private void SaveParams()
        {
            param.baseName = textBaseName.Text;
            param.bBaseName = radioUseBaseName.Checked;
            param.bInPicFolder = checkSaveInPicFolder.Checked;
            param.bStitch = radioStitchWaves.Checked;
            // This keeps the collection itself, not a copy. The Shown handler clones from it next
            // time.
            param.nodes = treeView.Nodes;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            treeView.Nodes.Clear();
            pictureBox.Image = null;
        }

        private void btnAddFile_Click(object sender, EventArgs e)
        {
            openFileDialog.FileName = "";
            openFileDialog.InitialDirectory = Program.Options.PictureFolder;
            openFileDialog.Filter = "Image Files(*.BMP;*.JPG;*.GIF;*.PNG)|*.BMP;*.JPG;*.GIF;*.PNG" + "|BMP files|*.bmp|JPG files|*.jpg|PNG files|*.png|GIF files|*.gif|All files|*.*";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                
                TreeNode n;

                foreach(string s in openFileDialog.FileNames)
                {
                    n = new TreeNode(s, (int)TreeIcon.Picture, (int)TreeIcon.Picture);
                    n.Tag = s;
                    treeView.Nodes.Add(n);
                }
            }
        }

        private void btnAddFolder_Click(object sender, EventArgs e)
        {
            folderBrowserDialog.Description = "Select the folder of pictures to add.";
            if(folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                AddPicturesFromFolder(null, folderBrowserDialog.SelectedPath);
                this.Cursor = Cursors.Arrow;
            }
        }

        private void AddPicturesFromFolder(TreeNode parentNode, string path)
        {
            // treeView_AfterSelect previews only nodes with the picture icon.
            TreeNode folderNode = new TreeNode(path, (int)TreeIcon.Folder, (int)TreeIcon.Folder);
            folderNode.Tag = path;

            // we add pictures to that node of the tree

            string[] fileNames = Directory.GetFiles(path);

            foreach (string fileName in fileNames)
            {
                try
                {
                    // Loading the file serves as the image test. Non-image files throw and are
                    // skipped by the empty catch.
                    using (Image.FromFile(fileName))
                    {
                        // we add a file node
                        String s = fileName.Substring(fileName.LastIndexOf(Path.DirectorySeparatorChar) + 1);

                        TreeNode n = new TreeNode(s, (int)TreeIcon.Picture, (int)TreeIcon.Picture);
                        n.Tag = fileName;
                        folderNode.Nodes.Add(n);
                        folderNode.ExpandAll();
                    }
                }
                catch
                {
                }
            }

            // Subfolders are scanned after the files, so in each folder node the pictures come
            // before the subfolders. This sets generation order.
            string[] folderNames = Directory.GetDirectories(path);
            // we recursively add pictures to those new nodes
            foreach (string directory in folderNames)
            {
                AddPicturesFromFolder(folderNode, directory);
            }

            // we actually add the new node to the tree we display
            if (parentNode != null)
            {
                // Nested folders show only their last path segment and the root shows the full
                // path. Tag always holds the full path.
                String s = path.Substring(path.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                folderNode.Text = s;

                parentNode.Nodes.Add(folderNode);
            }
            else
            {
                treeView.Nodes.Add(folderNode);
            }

            folderNode.ExpandAll();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (treeView.SelectedNode != null)
            {
                treeView.SelectedNode.Remove();
            }
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (treeView.SelectedNode != null)
            {
                // The previous preview is released once the new one is shown.
                Image previous = pictureBox.Image;

                // Picture nodes carry their full file path in Tag.
                if (treeView.SelectedNode.ImageIndex == (int)TreeIcon.Picture)
                {
                    // we select a valid picture node
                    pictureBox.Image = Image.FromFile((string)treeView.SelectedNode.Tag);
                }
                else
                {
                    // we select a directory node
                    pictureBox.Image = null;
                }

                if (previous != null)
                    previous.Dispose();
            }
        }

        private void radioStitchWaves_CheckedChanged(object sender, EventArgs e)
        {
            bool b = true;
            if (radioStitchWaves.Checked == true)
                b = false;

            checkSaveInPicFolder.Enabled = b;
            radioUseBaseName.Enabled = b;
            radioUsePictureName.Enabled = b;
            textBaseName.Enabled = b && radioUseBaseName.Checked;

        }

        private void radioUseBaseName_CheckedChanged(object sender, EventArgs e)
        {
            bool b = false;
            if (radioUseBaseName.Checked == true)
                b = true;

            textBaseName.Enabled = b;
        }

        private void GenerateNode(TreeNode node)
        {
            if (bAborted == true)
            {
                // if we already aborted a generation, we skip right away
                return;
            }

            // Null starts from the roots. Tree order sets both the numbering and the order of
            // stitched waves.
            if (node == null)
            {
                foreach (TreeNode n in treeView.Nodes)
                {
                    GenerateNode(n);
                }
            }
            else
            {
                // A node with no children is taken as a picture. An empty folder node also lands
                // here, but Generate skips it because Image.FromFile fails on a folder path.
                if (node.Nodes.Count == 0)
                {
                    // we generate the picture described by the file into name
                    Generate((string)node.Tag);
                }
                else
                {
                    foreach (TreeNode n in node.Nodes)
                    {
                        GenerateNode(n);
                    }
                }
            }
        }

       
        

        private void Generate(string name)
        {
            MainForm mf = (MainForm)Application.OpenForms[0];
            
            // we load the next file and generate it

            try
            {
                mf.PictureBox.Picture = Image.FromFile(name);
            }
            catch
            {
                // we skip this file
                return;
            }

            // we open and set the current picture
            Program.mProject.Picture = name;

            // generate must be shown once more to show the oscillators count
            Program.generateForm = new GenerateForm();
            if (Program.mProject.Picture == "")
            {
                // The oscillator count shown is the picture height, one oscillator per pixel row.
                Program.generateForm.FileName = "unnamed" + "    (" + mf.PictureBox.Picture.Height + " oscillators" + ")";
            }
            else
            {
                Program.generateForm.FileName = Program.mProject.Picture.Substring(Program.mProject.Picture.LastIndexOf(Path.DirectorySeparatorChar) + 1) + "    (" + mf.PictureBox.Picture.Height + " oscillators" + ")";
            }

            // This is modal: the next line runs only after the generation has finished or been
            // aborted.
            Program.generateForm.ShowDialog();

            // we stop if generation aborted

            if (Program.generateForm.Aborted == true)
            {
                // Once set, every later GenerateNode call returns at once, and btnOk_Click skips
                // stitching.
                bAborted = true;
                return;
            }


            // we copy the temp to the right place and give it the right name

            String targetName;
            String directory;
            String shortFileName;

            targetName = name;

            // we get the directory name with its trailing separator
            directory = targetName.Substring(0, targetName.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            shortFileName = targetName.Substring(targetName.LastIndexOf(Path.DirectorySeparatorChar) + 1);

            // In stitch mode each wave goes to tempbatchN.wav in the sound folder, numbered in
            // generation order. StitchWaves joins them in that order.
            if(radioStitchWaves.Checked == true)
            {
                // we copy the wav file in the temp folder
                targetName = Program.Options.SoundFolder + "\\" + "tempbatch" + numGenerated.ToString() + ".wav";

                
            }
            else 
            {
                // radioWavePerPicture is TRUE

                if (checkSaveInPicFolder.Checked == true)
                {

                    if (radioUseBaseName.Checked == true)
                    {
                        // E.g. C:\pics\ + picture + 0 + .wav gives C:\pics\picture0.wav.
                        targetName = directory + textBaseName.Text + numGenerated.ToString() + ".wav";
                    }
                    else if (radioUsePictureName.Checked == true)
                    {
                        // Swaps the extension in place, e.g. C:\pics\a.png becomes C:\pics\a.wav.
                        targetName = targetName.Substring(0, targetName.LastIndexOf(".") + 1) + "wav";
                    }

                }
                else
                {
                    // we use the Sounds folder in options

                    if (radioUseBaseName.Checked == true)
                    {
                        targetName = Program.Options.SoundFolder + "\\" + textBaseName.Text + numGenerated.ToString() + ".wav";
                    }
                    else if (radioUsePictureName.Checked == true)
                    {
                        targetName = Program.Options.SoundFolder + "\\" + shortFileName.Substring(0, shortFileName.LastIndexOf(".") + 1) + "wav";
                    }
                }
            }

            // we save the temp wav file under its new name & path

            File.Copy(Program.tempWavFile, targetName, true);

            // The counter only moves after a successful copy. Skipped or aborted pictures take no
            // number, so base names and tempbatch indices stay contiguous from 0. StitchWaves
            // reads indices 0 to numGenerated-1.
            numGenerated++;
        }

        // this function assemble the temporary batch$.wav files generated and
        // actually create a Batch.wav

        private bool StitchWaves()
        {
            String s = Program.Options.SoundFolder + "\\Batch.wav";

            FileStream fs = null;
            BinaryWriter bw = null;

            try
            {
                // FileMode.Create overwrites any Batch.wav left from a previous run.
                fs = new FileStream(s, FileMode.Create);
                bw = new BinaryWriter(fs);
            }
            catch
            {
                MessageBox.Show("Unable to create the resulting wave file ! Make sure a file with that name is not already used by another application.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // we delete all temporary batch files
                for (int i = 0; i < numGenerated; i++)
                {
                    s = Program.Options.SoundFolder + "\\" + "tempbatch" + i.ToString() + ".wav";
                    try
                    {
                        File.Delete(s);
                    }
                    catch
                    {
                    }

                }

                return false;
            }

            

            // then, for each temporary wave that has been generated, we add contents to it

            // we write the RIFF header

            char[] riffchunkID = { 'R', 'I', 'F', 'F' };
            char[] riffformat = { 'W', 'A', 'V', 'E' };
            char[] fmtchunkid = { 'f', 'm', 't', ' ' };
            char[] datachunkId = { 'd', 'a', 't', 'a' };

            // we have No* generated waves of NoSins*(SampleRate*Duration) samples, each sample being on 4 bytes (16 bit stereo)

            float duration = Program.mProject.Settings.duration;
            float sampleRate = 44100;
            // Example: a duration of 2.0 gives 88200 frames per wave, and with 3 waves numSamples
            // is 264600. Each frame is 4 bytes (16-bit stereo), so each wave holds 352800 data
            // bytes.
            long numSamples = (long)(sampleRate * duration) * numGenerated;
            int blockAlign = 4;
            long wavesDataSize = ((long)(sampleRate * duration) * blockAlign);

            bw.Write(riffchunkID);
            // The RIFF size counts everything after its own 8 bytes: 36 more header bytes plus the
            // data. For the example above that is 1058400 + 36.
            bw.Write((uint)(numSamples * blockAlign + 36));
            bw.Write(riffformat);

            // then we write the fmt chunk

            // chunkId was fmt (TRAILING SPACE ! ! ! )

            bw.Write(fmtchunkid);
            // A PCM fmt chunk body is always 16 bytes long.
            bw.Write((uint)16);
            // PCM
            bw.Write((ushort)1);
            bw.Write((ushort)2);
            bw.Write((uint)sampleRate);
            // This is the byte rate: 44100 * 4 = 176400 bytes per second.
            bw.Write((uint)(sampleRate * blockAlign));
            bw.Write((ushort)blockAlign);
            bw.Write((ushort)16);

            // datachunk comes next ...

            bw.Write(datachunkId);
            bw.Write((uint)(numSamples * blockAlign));

            // Then we write the samples blocks one after another...
            for (int i = 0; i < numGenerated; i++)
            {
                // for each temp batch file, we open it
                String tempGen = Program.Options.SoundFolder + "\\" + "tempbatch" + i.ToString() + ".wav";

                FileStream ftemp = null;

                try
                {
                    ftemp = new FileStream(tempGen, FileMode.Open, FileAccess.Read);
                }
                catch
                {
                    // one temp wav file was corrupted or could not be opened, so we skip it
                    continue;
                }

                BinaryReader brtemp = null;

                try
                {
                    brtemp = new BinaryReader(ftemp);
                }
                catch
                {
                    // one temp wav file  could not be opened for reading, so we skip it
                    continue;
                }

                // we skip the wav header
                brtemp.BaseStream.Seek(44, SeekOrigin.Begin);

                // we read all the samples

                Byte[] temp;

                try
                {
                    // ReadBytes returns fewer bytes if the temp wave ends early. Each temp wave is
                    // read as if it had a 44-byte header followed by exactly wavesDataSize bytes.
                    temp = brtemp.ReadBytes((int)wavesDataSize);
                }
                catch
                {
                    // one temp wav file  could not be fully read, so we skip it
                    continue;
                }

                // The reader and stream are closed before the delete below, which would otherwise
                // fail while the file is still open.
                brtemp.Close();
                ftemp.Close();

                // and we write them in the final big file

                bw.Write(temp);

                // we delete the temp file

                try
                {
                    File.Delete(tempGen);
                }
                catch
                {
                }
            }

            bw.Close();
            fs.Close();
            return true;
        }
    }
}
