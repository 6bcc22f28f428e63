/*
 * Maps an XML document of account and alias pairs for XmlSerializer. The root ListOfAccountAliases
 * holds repeated AccountAlias elements, and each is read into a ListOfAccountAliasesAccountAlias
 * whose account and alias child elements fill its two fields.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace M4.Common
{
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class ListOfAccountAliases
    {

        private System.Collections.Generic.List<ListOfAccountAliasesAccountAlias> accountAliasField;

        /// <summary>
        /// XmlElement with a name and no wrapper makes every AccountAlias element a direct child of
        /// the root, added to this list in document order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("AccountAlias")]
        public System.Collections.Generic.List<ListOfAccountAliasesAccountAlias> AccountAlias
        {
            get
            {
                return this.accountAliasField;
            }
            set
            {
                this.accountAliasField = value;
            }
        }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ListOfAccountAliasesAccountAlias
    {
        /// <summary>
        /// SoapIgnore keeps FamilyId out of SOAP-encoded serialization only; under plain
        /// XmlSerializer it maps like the other public properties.
        /// </summary>
        [SoapIgnore]public string FamilyId { get; set; }
        private string accountField;

        private string aliasField;

        public string account
        {
            get
            {
                return this.accountField;
            }
            set
            {
                this.accountField = value;
            }
        }

        public string alias
        {
            get
            {
                return this.aliasField;
            }
            set
            {
                this.aliasField = value;
            }
        }
    }
}
