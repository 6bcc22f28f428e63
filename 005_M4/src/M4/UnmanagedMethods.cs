using System;
using System.IO;
using System.Media;

namespace M4
{
    /// <summary>
    /// The system calls of the alerts: PlaySound plays a wave file as the system's PlaySound does
    /// with a file name (SND_FILENAME), without waiting for it to end; a name without extension is
    /// its .wav file, as there. Here it goes through the
    /// framework's sound player, which works where the system library is not there.
    /// </summary>
    public static class UnmanagedMethods
    {
        /// <summary>
        /// Starts playing the file; false when the file is missing or can't be played. The module
        /// handle and flags of the system call are accepted and not needed.
        /// </summary>
        public static bool PlaySound(string fileName, int module, uint flags)
        {
            if (!string.IsNullOrWhiteSpace(fileName) && !File.Exists(fileName) && Path.GetExtension(fileName) == "")
                fileName += ".wav";
            if (string.IsNullOrWhiteSpace(fileName) || !File.Exists(fileName))
                return false;
            try
            {
                new SoundPlayer(fileName).Play();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
