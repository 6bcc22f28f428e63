/*
 * Maps a list of allocation profiles to and from XML through XmlSerializer. The root holds
 * repeated AllocationProfile elements, and each profile has a name, a byte type and a
 * ListOfAllocations element. That element carries a varName attribute and repeated Allocation
 * elements, each pairing an account string with a decimal amount. The nesting of the classes
 * follows the nesting of the XML elements, and each class name joins the names of its enclosing
 * elements.
 */
using System.Collections.Generic;

namespace M4.Common
{
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class ListOfAllocationProfiles
    {

        private System.Collections.Generic.List<ListOfAllocationProfilesAllocationProfile> allocationProfileField;

        /// <summary>
        /// Repeated AllocationProfile elements sit directly under the root with no wrapping
        /// element, and each becomes one entry in document order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("AllocationProfile")]
        public System.Collections.Generic.List<ListOfAllocationProfilesAllocationProfile> AllocationProfile
        {
            get
            {
                return this.allocationProfileField;
            }
            set
            {
                this.allocationProfileField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ListOfAllocationProfilesAllocationProfile
    {

        private string nameField;

        /// <summary>
        /// Held as a byte, so the XML text must parse to a whole number from 0 to 255.
        /// </summary>
        private byte typeField;

        private ListOfAllocationProfilesAllocationProfileListOfAllocations listOfAllocationsField;

        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public byte type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        /// <summary>
        /// An element, not an attribute: the allocations of a profile sit inside one
        /// ListOfAllocations child element.
        /// </summary>
        public ListOfAllocationProfilesAllocationProfileListOfAllocations ListOfAllocations
        {
            get
            {
                return this.listOfAllocationsField;
            }
            set
            {
                this.listOfAllocationsField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ListOfAllocationProfilesAllocationProfileListOfAllocations
    {

        private System.Collections.Generic.List<ListOfAllocationProfilesAllocationProfileListOfAllocationsAllocation> allocationField;

        private string varNameField;

        [System.Xml.Serialization.XmlElementAttribute("Allocation")]
        public System.Collections.Generic.List<ListOfAllocationProfilesAllocationProfileListOfAllocationsAllocation> Allocation
        {
            get
            {
                return this.allocationField;
            }
            set
            {
                this.allocationField = value;
            }
        }

        /// <summary>
        /// varName is read from an attribute of the ListOfAllocations element, while each
        /// Allocation is a child element beside it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string varName
        {
            get
            {
                return this.varNameField;
            }
            set
            {
                this.varNameField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ListOfAllocationProfilesAllocationProfileListOfAllocationsAllocation
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create each Allocation while
        /// reading.
        /// </summary>
        public ListOfAllocationProfilesAllocationProfileListOfAllocationsAllocation() { }
        /// <summary>
        /// Builds an allocation in code in one step through the properties; for example, passing
        /// "A1" and 25.5m gives acct A1 and amount 25.5.
        /// </summary>
        public ListOfAllocationProfilesAllocationProfileListOfAllocationsAllocation(string Acct, decimal Amount)
        {
            this.acct = Acct;
            this.amount = Amount;
        }
        private string acctField;

        /// <summary>
        /// Decimal holds base-ten amounts such as 0.1 exactly, unlike double.
        /// </summary>
        private decimal amountField;

        public string acct
        {
            get
            {
                return this.acctField;
            }
            set
            {
                this.acctField = value;
            }
        }

        public decimal amount
        {
            get
            {
                return this.amountField;
            }
            set
            {
                this.amountField = value;
            }
        }
    }
}
