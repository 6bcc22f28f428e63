using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace M4
{
    /// <summary>
    /// Copies and byte images of [Serializable] objects, made with the binary formatter.
    /// </summary>
    public static class ObjectExtensions
    {
        public static byte[] BinarySerialize<T>(this T value)
        {
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, value);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// A copy sharing no objects with the source; null gives null.
        /// </summary>
        public static T DeepCopy<T>(this T source)
        {
            if (source == null)
                return default(T);
            using (var stream = new MemoryStream(source.BinarySerialize()))
                return (T)new BinaryFormatter().Deserialize(stream);
        }
    }
}
