using System;

namespace M4.M4Components.Portfolio_Panel.Helpers.Billing
{
    /// <summary>
    /// A settler that a stakeholder can be assigned to, as the service sends the list in XML.
    /// </summary>
    [Serializable]
    public class SettlerSetup
    {
        public int SettlerID { get; set; }
        public string Name { get; set; }
    }
}
