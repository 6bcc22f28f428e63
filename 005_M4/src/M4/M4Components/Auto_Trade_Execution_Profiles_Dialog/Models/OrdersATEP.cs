/*
 * XML-serializable order-profile models: an OrdersATEP carries a unit, a name, account,
 * sub-account, profile and group text, and a list of GroupOfOrders, each pairing a confirmation
 * flag and a TypeOfOrders value with its own list of OrderInfo. The XmlElement attributes on the
 * lists make XmlSerializer write each item as a repeated element directly under its parent,
 * without a wrapping list element.
 */
using M4.Trading.Base.Entries;
using M4.Trading.Base.Enums;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace M4.M4Components.Auto_Trade_Execution_Profiles_Dialog.Models
{
    /// <summary>
    /// Represents a class for orders with specific conditions.
    /// </summary>
    [System.Serializable()]
    public class OrdersATEP
    {
        /// <summary>
        /// Unit.
        /// </summary>
        public decimal Unit { get; set; }

        /// <summary>
        /// These text fields start empty rather than null, so a new instance holds no null text
        /// until a caller assigns one.
        /// </summary>
        public string Name { get; set; } = "";
        public string Account { get; set; } = string.Empty;
        public string SubAccount { get; set; } = string.Empty;
        public string Profile { get; set; } = string.Empty;   
        public string Group { get; set; } = string.Empty;     

        /// <summary>
        /// Gets or sets the groups of orders.
        /// </summary>
        [XmlElement("GroupOfOrders")]
        public List<GroupOfOrders> GroupOfOrders { get; set; } = new List<GroupOfOrders>();

    }

    [System.Serializable()]
    public class GroupOfOrders
    {
        public bool Confirmation { get; set; }
        [XmlElement("TypeOfOrders")]
        public TypeOfOrders TypeOfOrders { get; set; }

        /// <summary>
        /// Initialized so an instance made by the parameterless constructor has a list the
        /// serializer can add elements to.
        /// </summary>
        [XmlElement("Orders")]
        public List<OrderInfo> Orders { get; set; } = new List<OrderInfo>();


        /// <summary>
        /// Stores the given list reference as it is, so later changes to the caller's list show up
        /// in this group.
        /// </summary>
        public GroupOfOrders(bool Confirmation, TypeOfOrders TypeOfOrders, List<OrderInfo> Orders)
        {

            this.Confirmation = Confirmation;
            this.TypeOfOrders = TypeOfOrders;
            this.Orders = Orders;
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor, and the constructor above means
        /// none would exist without this one.
        /// </summary>
        public GroupOfOrders()
        {

        }
    }


}
