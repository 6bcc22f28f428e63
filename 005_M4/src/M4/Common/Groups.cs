/*
 * Maps a list of account groups to and from XML through XmlSerializer. The root holds repeated
 * Group elements. Each group has a name, a defaultMethod string and a ListOfAccts element; the
 * String children of ListOfAccts list the account names, and its varName attribute is read
 * alongside them.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace M4.Common
{
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class ListOfGroups
    {

        private System.Collections.Generic.List<ListOfGroupsGroup> groupField;

        /// <summary>
        /// Each Group element under the root becomes one entry, in document order, with no wrapping
        /// element around them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Group")]
        public System.Collections.Generic.List<ListOfGroupsGroup> Group
        {
            get
            {
                return this.groupField;
            }
            set
            {
                this.groupField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ListOfGroupsGroup
    {

        private string nameField;

        private ListOfGroupsGroupListOfAccts listOfAcctsField;

        private string defaultMethodField;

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

        /// <summary>
        /// One ListOfAccts child element per group; its String children give the accounts in the
        /// group.
        /// </summary>
        public ListOfGroupsGroupListOfAccts ListOfAccts
        {
            get
            {
                return this.listOfAcctsField;
            }
            set
            {
                this.listOfAcctsField = value;
            }
        }

        /// <summary>
        /// Kept as free text; nothing in these classes checks it against a set of values.
        /// </summary>
        public string defaultMethod
        {
            get
            {
                return this.defaultMethodField;
            }
            set
            {
                this.defaultMethodField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ListOfGroupsGroupListOfAccts
    {

        private System.Collections.Generic.List<string> stringField;

        private string varNameField;

        /// <summary>
        /// The XML element name is String with a capital S, and each such element's text becomes
        /// one entry in the list.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("String")]
        public System.Collections.Generic.List<string> String
        {
            get
            {
                return this.stringField;
            }
            set
            {
                this.stringField = value;
            }
        }

        /// <summary>
        /// varName is an attribute of ListOfAccts, so it stays apart from the String child
        /// elements.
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
}
