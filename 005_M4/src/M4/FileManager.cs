using System.IO;
using System.Text;

namespace M4
{
    /// <summary>
    /// Reads and writes one file. A missing file reads as empty; saving creates its folder.
    /// </summary>
    public class FileManager : IFileManager
    {
        private readonly string _path;

        public FileManager(string path)
        {
            _path = path;
        }

        /// <summary>
        /// Opens an existing file for reading while other writers may still hold it.
        /// </summary>
        public static FileStream CreateReadStream(string path)
        {
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }

        public string LoadXml()
        {
            return File.Exists(_path) ? File.ReadAllText(_path, Encoding.UTF8) : string.Empty;
        }

        public void SaveXml(string xml)
        {
            CreateFolder();
            File.WriteAllText(_path, xml ?? string.Empty, Encoding.UTF8);
        }

        public byte[] LoadBytes()
        {
            return File.Exists(_path) ? File.ReadAllBytes(_path) : new byte[0];
        }

        public void SaveBytes(byte[] bytes)
        {
            CreateFolder();
            File.WriteAllBytes(_path, bytes);
        }

        private void CreateFolder()
        {
            var folder = Path.GetDirectoryName(_path);
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
        }
    }
}
