using System.IO;

namespace M4
{
    /// <summary>
    /// File descriptions for the folder browser.
    /// </summary>
    public static class ShellHelper
    {
        /// <summary>
        /// The kind of a file as a file manager names it from its extension, e.g. "CSV File";
        /// "File" for a file without one.
        /// </summary>
        public static string GetFileType(string path)
        {
            var extension = Path.GetExtension(path);
            return string.IsNullOrEmpty(extension) ? "File" : extension.TrimStart('.').ToUpperInvariant() + " File";
        }
    }
}
