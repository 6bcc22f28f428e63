using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;

namespace M4
{
    /// <summary>
    /// File, folder, compression and text helpers shared by the program's parts.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Creates the folder when missing; true when it was created, false when it was there.
        /// </summary>
        public static bool CreateDirectoryIfNotExist(string path)
        {
            if (string.IsNullOrWhiteSpace(path) || Directory.Exists(path))
                return false;
            Directory.CreateDirectory(path);
            return true;
        }

        public static void DeletDirectoryIfExist(string path, bool recursive)
        {
            if (!string.IsNullOrWhiteSpace(path) && Directory.Exists(path))
                Directory.Delete(path, recursive);
        }

        /// <summary>
        /// Creates the folder when missing; false when it still does not exist.
        /// </summary>
        public static bool EnsureDirectoryCreated(string path)
        {
            try
            {
                CreateDirectoryIfNotExist(path);
            }
            catch (Exception)
            {
            }
            return !string.IsNullOrWhiteSpace(path) && Directory.Exists(path);
        }

        /// <summary>
        /// Creates the file's folder and an empty file when missing; false when the file can't be made.
        /// </summary>
        public static bool EnsureFileCreated(this string path)
        {
            try
            {
                CreateDirectoryIfNotExist(Path.GetDirectoryName(path));
                if (!File.Exists(path))
                    File.WriteAllBytes(path, new byte[0]);
            }
            catch (Exception)
            {
            }
            return !string.IsNullOrWhiteSpace(path) && File.Exists(path);
        }

        /// <summary>
        /// The files of a folder that match any of the patterns, each once; empty for a missing folder.
        /// </summary>
        public static List<string> GetFilesFromDirectory(string folder, IEnumerable<string> patterns, SearchOption searchOption)
        {
            var result = new List<string>();
            if (string.IsNullOrWhiteSpace(folder) || !Directory.Exists(folder))
                return result;
            foreach (var pattern in patterns ?? new[] { "*.*" })
            {
                foreach (var file in Directory.GetFiles(folder, pattern, searchOption))
                {
                    if (!result.Contains(file))
                        result.Add(file);
                }
            }
            return result;
        }

        /// <summary>
        /// The first lines of a text file (all of them for 0), each split at the separator.
        /// </summary>
        public static async Task<List<List<string>>> ReadSeparatedFile(string filePath, char separator, int lines = 0)
        {
            var result = new List<List<string>>();
            using (var reader = new StreamReader(filePath))
            {
                string line;
                while ((lines <= 0 || result.Count < lines) && (line = await reader.ReadLineAsync()) != null)
                {
                    if (line.Trim().Length == 0)
                        continue;
                    result.Add(line.Split(separator).Select(s => s.Trim()).ToList());
                }
            }
            return result;
        }

        /// <summary>
        /// The value, or the default when the value is blank.
        /// </summary>
        public static string GetValue(string value, string defaultValue)
        {
            return string.IsNullOrWhiteSpace(value) ? defaultValue : value;
        }

        public static bool IsNumeric(string text)
        {
            return double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out _);
        }

        /// <summary>
        /// GZip-compresses the data.
        /// </summary>
        public static byte[] Compress(byte[] data)
        {
            using (var output = new MemoryStream())
            {
                using (var gzip = new GZipStream(output, CompressionMode.Compress))
                    gzip.Write(data, 0, data.Length);
                return output.ToArray();
            }
        }

        /// <summary>
        /// Expands data made by Compress.
        /// </summary>
        public static byte[] Decompress(byte[] data)
        {
            using (var input = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                input.CopyTo(output);
                return output.ToArray();
            }
        }

        /// <summary>
        /// A news filter tree node of the data server as the news panel shows it.
        /// </summary>
        public static NodeStructure ToM4NodeStructure(DataServer.NodeStructure node)
        {
            var result = new NodeStructure(node.Name);
            foreach (var child in node.Childs ?? new DataServer.NodeStructure[0])
                result.Childs.Add(ToM4NodeStructure(child));
            return result;
        }

        /// <summary>
        /// A news headline of the data server as the news panel shows it.
        /// </summary>
        public static NewsHeader ToM4NewsHeader(DataServer.NewsHeader header)
        {
            var result = new NewsHeader { Tag = header.Tag };
            result.ViewItem.AddRange(header.ViewItem ?? new string[0]);
            result.FullItem.AddRange(header.FullItem ?? new object[0]);
            return result;
        }
    }
}
