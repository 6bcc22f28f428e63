// Stand-in for ZetaLongPaths (long-path file and folder helpers).
// Small working replacement over System.IO, written from the callers in 005_M4: the members they
// call, with the System.IO meaning (paths have no length limit on this platform).
using System.IO;
using System.Linq;

namespace ZetaLongPaths
{
    public interface IZlpFileSystemInfo
    {
        string Name { get; }
        string Extension { get; }
    }

    public class ZlpFileInfo : IZlpFileSystemInfo
    {
        private readonly FileInfo _info;

        public ZlpFileInfo(string path) { _info = new FileInfo(path); }

        public string Name => _info.Name;
        public string FullName => _info.FullName;
        public string Extension => _info.Extension;

        public void CopyTo(string destinationPath, bool overwriteExisting) => File.Copy(FullName, destinationPath, overwriteExisting);
    }

    public class ZlpDirectoryInfo : IZlpFileSystemInfo
    {
        private readonly DirectoryInfo _info;

        public ZlpDirectoryInfo(string path) { _info = new DirectoryInfo(path); }

        public string Name => _info.Name;
        public string FullName => _info.FullName;
        public string Extension => _info.Extension;
        public bool Exists => Directory.Exists(_info.FullName);
        public ZlpDirectoryInfo Parent => _info.Parent == null ? null : new ZlpDirectoryInfo(_info.Parent.FullName);

        public void Create() => Directory.CreateDirectory(FullName);

        public ZlpFileInfo[] GetFiles(string pattern) =>
            Directory.GetFiles(FullName, pattern).Select(f => new ZlpFileInfo(f)).ToArray();

        public ZlpDirectoryInfo[] GetDirectories() =>
            Directory.GetDirectories(FullName).Select(d => new ZlpDirectoryInfo(d)).ToArray();

        /// <summary>The sub-folders and files, folders first.</summary>
        public IZlpFileSystemInfo[] GetFileSystemInfos() =>
            GetDirectories().Cast<IZlpFileSystemInfo>().Concat(Directory.GetFiles(FullName).Select(f => new ZlpFileInfo(f))).ToArray();
    }

    public static class ZlpPathHelper
    {
        public static string Combine(string path1, string path2) => Path.Combine(path1, path2);
    }

    public static class ZlpIOHelper
    {
        public static bool DirectoryExists(string path) => Directory.Exists(path);
        public static void CreateDirectory(string path) => Directory.CreateDirectory(path);
        public static void DeleteDirectory(string path, bool recursive) => Directory.Delete(path, recursive);

        public static ZlpDirectoryInfo[] GetDirectories(string path, string pattern) =>
            Directory.GetDirectories(path, pattern).Select(d => new ZlpDirectoryInfo(d)).ToArray();

        public static ZlpFileInfo[] GetFiles(string path, SearchOption searchOption) =>
            Directory.GetFiles(path, "*", searchOption).Select(f => new ZlpFileInfo(f)).ToArray();
    }
}
