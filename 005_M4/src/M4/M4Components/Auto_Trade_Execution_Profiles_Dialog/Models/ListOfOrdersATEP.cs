using System.Xml.Serialization;

namespace M4.M4Components.Auto_Trade_Execution_Profiles_Dialog.Models
{
    /// <summary>
    /// Represents a list of orders for Auto Trade Execution Profiles.
    /// This class is used for XML serialization.
    /// </summary>
    [System.Serializable()]
    public class ListOfOrdersATEP
    {
        /// <summary>
        /// The name of the list of orders.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The orders of the list.
        /// </summary>
        [XmlElement("OrdersATEP")]
        public OrdersATEP Orders { get; set; }

    }
}
