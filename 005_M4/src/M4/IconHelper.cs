using System.Drawing;
using M4.Properties;

namespace M4
{
    /// <summary>
    /// The icons of the program's windows and of the folder and file trees. On this platform there
    /// is no shell to ask for a path's own icon, so folders and files get the standard ones.
    /// </summary>
    public static class IconHelper
    {
        public enum IconSize
        {
            Large,
            Small
        }

        public enum FolderType
        {
            Open,
            Closed
        }

        /// <summary>
        /// The icon of the program's forms.
        /// </summary>
        public static Icon ProgramIcon
        {
            get { return Resources.InstrumentPanel_Icon ?? SystemIcons.Application; }
        }

        public static Icon GetFolderIcon(IconSize size, FolderType folderType, string path)
        {
            return Sized(folderType == FolderType.Open ? SystemIcons.WinLogo : SystemIcons.Application, size);
        }

        public static Icon GetFileIcon(string path, IconSize size, bool linkOverlay)
        {
            return Sized(SystemIcons.Application, size);
        }

        private static Icon Sized(Icon icon, IconSize size)
        {
            return new Icon(icon, size == IconSize.Small ? new Size(16, 16) : new Size(32, 32));
        }
    }
}
