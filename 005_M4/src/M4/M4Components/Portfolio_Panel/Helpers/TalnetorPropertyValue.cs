using System;

namespace M4.M4Components.Portfolio_Panel.Helpers
{
    /// <summary>
    /// One allowed value of a Talnetor property (e.g. Property "TransactionType", Value "Buy"), as
    /// the service sends the list of them in XML.
    /// </summary>
    [Serializable]
    public class TalnetorPropertyValue
    {
        public string Property { get; set; }
        public string Value { get; set; }
    }
}
