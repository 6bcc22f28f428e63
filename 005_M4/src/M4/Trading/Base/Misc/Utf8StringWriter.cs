using System.IO;
using System.Text;

namespace M4.Trading.Base.Misc
{
    /// <summary>
    /// A StringWriter that reports UTF-8, so serialized XML declares encoding="utf-8" rather than
    /// utf-16.
    /// </summary>
    public class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding => Encoding.UTF8;
    }
}
