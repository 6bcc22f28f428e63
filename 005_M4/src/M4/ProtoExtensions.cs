using System.IO;
using ProtoBuf;

namespace M4
{
    /// <summary>
    /// Protocol buffer helpers: the bytes an object is stored as in an ItemWrapper, a cache file or
    /// an organizer package (read back with Serializer.Deserialize).
    /// </summary>
    public static class ProtoExtensions
    {
        public static byte[] ProtoSerialize<T>(this T obj)
        {
            using (var stream = new MemoryStream())
            {
                Serializer.Serialize(stream, obj);
                return stream.ToArray();
            }
        }
    }
}
