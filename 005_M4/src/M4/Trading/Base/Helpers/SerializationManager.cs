/*
 * Converts objects of one class type to and from XML text, optionally under a custom root element
 * name, and to and from bytes. Failures never escape as exceptions from the conversion itself. The
 * XML methods report the error to the main form's warning output and return null or an empty
 * string. The static binary methods fail silently, returning an empty array or null. The same root
 * name must be used for writing and reading, because a serializer built with a root name expects
 * that element.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace M4.Trading.Base.Helpers
{
    public class SerializationManager<T> where T : class, new()
    {
        #region Private member(s)

        /// <summary>
        /// When null, the serializer uses its own root name for T. Otherwise this name overrides it
        /// for both reading and writing.
        /// </summary>
        private readonly string _root;

        #endregion Private member(s)

        public SerializationManager(string root = null)
        {
            _root = root;
        }

        #region Public method(s)

        public T FromXml(string xml)
        {
            // Because T is a class, this is null, which is also what callers get for empty input
            // or a failed parse.
            var value = default(T);

            if (string.IsNullOrEmpty(xml))
            {
                return value;
            }

            try
            {
                // A new serializer is built on every call, and with a custom root it accepts only
                // documents whose root element has that name.
                var serializer = _root != null
                    ? new XmlSerializer(typeof(T), new XmlRootAttribute(_root))
                    : new XmlSerializer(typeof(T));

                using (var stringReader = new StringReader(xml))
                {
                    value = (T)serializer.Deserialize(stringReader);
                }
            }
            catch (Exception e)
            {
                NotifyError(string.Format("An error occured when trying to deserialize object with type {0}. {1}.", typeof(T), e.Message));
            }

            return value;
        }

        public string ToXml(T value)
        {
            // Stays empty if serialization throws, so callers read an empty result as failure.
            var xml = string.Empty;

            try
            {
                var serializer = _root != null
                    ? new XmlSerializer(typeof(T), new XmlRootAttribute(_root))
                    : new XmlSerializer(typeof(T));

                using (var stringWriter = new StringWriter())
                {
                    serializer.Serialize(stringWriter, value);
                    xml = stringWriter.ToString();
                }
            }
            catch (Exception e)
            {
                NotifyError(string.Format("Can't serialize object with type {0}. {1}.", typeof(T), e.Message));
            }

            return xml;
        }

        #endregion Public method(s)

        #region Private method(s)

        /// <summary>
        /// Warnings go to the main form's output as alerts. A call on a null frmMain.GInstance
        /// would throw from inside the caller's catch block and reach the caller.
        /// </summary>
        private void NotifyError(string message)
        {
            frmMain.GInstance.WriteWarningOutput(message, OutputIcon.Warning, OutputType.Alerts);
        }

        #endregion Private method(s)
        #region STATIC METHODS

        public static byte[] SerializeBinary(T value)
        {
            // An empty array, not null, comes back when BinarySerialize throws, so a failure looks
            // like an empty payload.
            var data = new byte[0];
            try
            {
                data = value.BinarySerialize();
            }
            catch { }
            return data;
        }
        public static T DeserializeBinary(byte[] data)
        {
            T value = default(T);
            try
            {
                using (var ms = new MemoryStream(data))
                {
                    // A null array makes MemoryStream throw, which is caught. Data holding some
                    // other type gives null through the as-cast instead of an exception.
                    value = new BinaryFormatter().Deserialize(ms) as T;
                }
            }
            catch { }
            return value;
        }

        #endregion
    }
}
