/*
 * Maps an XML document through XmlSerializer: a root FAGroups element holds ListOfGroups, which
 * repeats Group elements. Each group has a name, a default method and a ListOfAccts that repeats
 * Account elements with an account string and a decimal amount. The two list containers also carry
 * a varName attribute. The classes hold no logic; they only pair each property with a private
 * backing field.
 */
namespace NTSocket.Entities
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

	/// <summary>
	/// Marks the root element as having no namespace and not nullable, so a missing root cannot be
	/// written as an xsi:nil element.
	/// </summary>
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
	public class FAGroups
	{
		private FAGroupsListOfGroups listOfGroupsField;

		public FAGroupsListOfGroups ListOfGroups
		{
			get
			{
				return this.listOfGroupsField;
			}
			set
			{
				this.listOfGroupsField = value;
			}
		}
	}

	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public class FAGroupsListOfGroups {
		
		private List<FAGroupsListOfGroupsGroup> groupField;

		private string varNameField;

		/// <summary>
		/// XmlElement with a name puts the list items directly under ListOfGroups as repeated Group
		/// elements, with no extra wrapper element. The list stays null when none are present.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("Group")]
		public List<FAGroupsListOfGroupsGroup> Group {
			get {
				return this.groupField;
			}
			set {
				this.groupField = value;
			}
		}
		
		/// <summary>
		/// Read from and written to an attribute on the ListOfGroups element, not a child element.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string varName {
			get {
				return this.varNameField;
			}
			set {
				this.varNameField = value;
			}
		}
	}
	
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public class FAGroupsListOfGroupsGroup {
		
		private string nameField;

		private string defaultMethodField;

		private FAGroupsListOfGroupsGroupListOfAccts listOfAcctsField;

		public string name {
			get {
				return this.nameField;
			}
			set {
				this.nameField = value;
			}
		}
		
		public string defaultMethod {
			get {
				return this.defaultMethodField;
			}
			set {
				this.defaultMethodField = value;
			}
		}
		
		public FAGroupsListOfGroupsGroupListOfAccts ListOfAccts {
			get {
				return this.listOfAcctsField;
			}
			set {
				this.listOfAcctsField = value;
			}
		}
	}
	
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public class FAGroupsListOfGroupsGroupListOfAccts {
		
		private List<FAGroupsListOfGroupsGroupListOfAcctsAccount> accountField;

		private string varNameField;

		/// <summary>
		/// Each account appears as a repeated Account element directly inside ListOfAccts.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("Account")]
		public List<FAGroupsListOfGroupsGroupListOfAcctsAccount> Account {
			get {
				return this.accountField;
			}
			set {
				this.accountField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string varName {
			get {
				return this.varNameField;
			}
			set {
				this.varNameField = value;
			}
		}
	}
	
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
	public class FAGroupsListOfGroupsGroupListOfAcctsAccount {
		
		private string acctField;

		/// <summary>
		/// A decimal, so it reads as 0 when the element is absent. amountSpecified tells that case
		/// apart from an explicit 0.
		/// </summary>
		private decimal amountField;

		private bool amountFieldSpecified;

		public string acct {
			get {
				return this.acctField;
			}
			set {
				this.acctField = value;
			}
		}
		
		public decimal amount {
			get {
				return this.amountField;
			}
			set {
				this.amountField = value;
			}
		}
		
		/// <summary>
		/// Follows XmlSerializer's Specified convention. amount is written only when this is true,
		/// and reading sets it true when the element is present. XmlIgnore keeps the flag itself
		/// out of the XML.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool amountSpecified {
			get {
				return this.amountFieldSpecified;
			}
			set {
				this.amountFieldSpecified = value;
			}
		}
	}

}
