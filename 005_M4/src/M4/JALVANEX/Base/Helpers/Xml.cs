/*
 * Binds the @version and @encoding attributes that Json.NET emits for an XML declaration.
 */
using Newtonsoft.Json;
using System;
using System.Text;

namespace M4.JALVANEX.Base.Helpers
{
    public class Xml
    {
        [JsonProperty("@version")]
        public string Version { get; set; }
        [JsonProperty("@encoding")]
        public string Encoding { get; set; }
    }
}
