/*
 * Holds user preferences (default folders, MRU count, playback mode and three flags) and keeps
 * them under a per-user registry key. Load reads each value back. When a value is missing it keeps
 * the current property value, or a fixed default for the flags. If the key does not exist, Load
 * changes nothing. Save writes every setting, creating the key if needed.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AudioPaint
{
    class Options
    {
        /// <summary>
        /// The path is relative to HKEY_CURRENT_USER and is shared by Load and Save, so each user
        /// has their own settings.
        /// </summary>
        private static string registryKey = @"SOFTWARE\Synoptic\AudioPaint\Options";

        private bool bNormalize;
        private bool bConfirmOpen;
        private bool bReopenLastProject;

        /// <summary>
        /// Stored in the registry as its integer value, for example PlayLoop as 2.
        /// </summary>
        public enum Playback
        {
            None,
            PlayOnce,
            PlayLoop
        }

        public string ProjectFolder
        {
            get { return projectFolder; }
            set { projectFolder = value; }
        }

        public string PictureFolder
        {
            get { return pictureFolder; }
            set { pictureFolder = value; }
        }

        public string SoundFolder
        {
            get { return soundFolder; }
            set { soundFolder = value; }
        }

        public string ScaleFolder
        {
            get { return scaleFolder; }
            set { scaleFolder = value; }
        }

        public bool ReopenLastProject
        {
            get { return bReopenLastProject; }
            set { bReopenLastProject = value; }
        }

        public bool ConfirmOpen
        {
            get { return bConfirmOpen; }
            set { bConfirmOpen = value; }
        }

        public bool Normalize
        {
            get
            {
                return bNormalize;
            }
            set { bNormalize = value; }
        }

        private string projectFolder;
        private string pictureFolder;
        private string soundFolder;
        private string scaleFolder;

        private int numMruEntries;

        public int NumMruEntries
        {
            get { return numMruEntries; }
            set { numMruEntries = value; }
        }

        private Playback playMode;

        public Playback PlayMode
        {
            get { return playMode; }
            set { playMode = value; }
        }

        public void Load()
        {
            RegistryKey o = Registry.CurrentUser.OpenSubKey(registryKey);

            if (o != null)
            {

                // The cast needs a DWORD value, which Save writes by passing an int; a missing
                // value keeps the current count.
                NumMruEntries = (int)o.GetValue("Max MRU", NumMruEntries);

                // The stored int is unboxed straight to Playback; when the value is missing, the
                // current PlayMode is the fallback.
                PlayMode = (Playback) o.GetValue("PlayMode", PlayMode);

                // Save stores booleans as strings such as "True", so they are read through
                // ToString and parsed; missing values default to true, true and false.
                Normalize = Boolean.Parse(o.GetValue("Normalize", true).ToString());
                ConfirmOpen = Boolean.Parse(o.GetValue("Confirm Open", true).ToString());
                ReopenLastProject = Boolean.Parse(o.GetValue("Open Last Project", false).ToString());

                ProjectFolder = (string)o.GetValue("Default Project Folder", ProjectFolder);
                PictureFolder = (string)o.GetValue("Default Picture Folder", PictureFolder);
                SoundFolder = (string)o.GetValue("Default Sound Folder", SoundFolder);
                ScaleFolder = (string)o.GetValue("Default Scale Folder", ScaleFolder);

                o.Close();
            }
        }

        public void Save()
        {
            // CreateSubKey opens the key with write access, creating it first if it is absent.
            RegistryKey o = Registry.CurrentUser.CreateSubKey(registryKey);

            if (o != null)
            {

                o.SetValue("Max MRU", NumMruEntries);
                // Written as an int so the registry holds a DWORD that Load can cast back to
                // Playback.
                o.SetValue("PlayMode", (int)PlayMode);

                o.SetValue("Normalize", Normalize);
                o.SetValue("Confirm Open", ConfirmOpen);
                o.SetValue("Open Last Project", ReopenLastProject);

                o.SetValue("Default Project Folder", ProjectFolder);
                o.SetValue("Default Picture Folder", PictureFolder);
                o.SetValue("Default Sound Folder", SoundFolder);
                o.SetValue("Default Scale Folder", ScaleFolder);

                o.Close();
            }
        }
    }
}
