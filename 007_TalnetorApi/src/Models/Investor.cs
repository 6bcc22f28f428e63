/*
 * Maps one investor record from JSON by key, keeping contact details, flags and defaults on a
 * single flat type with no behaviour of its own. Many fields whose shape the payload does not fix
 * are typed object or List<object>, so Newtonsoft fills them with whatever it builds for the JSON
 * value, such as a string, a number or a JObject. Code reading those fields must check the runtime
 * type. Dates are split between the non-nullable SetupDate and the nullable InceptionDate and
 * ClientSince.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Talnetor.Api.Models
{
    #region Classes

    public class Investor
    {
        [JsonProperty("ContactId")]
        public long ContactId { get; set; }

        /// <summary>
        /// The property is named Id but binds to the key InvestorId, so code and JSON use different
        /// names. It is a long, while InvestorAccount and AssetOrder hold InvestorId as an int.
        /// </summary>
        [JsonProperty("InvestorId")]
        public long Id { get; set; }

        [JsonProperty("PortfolioName")]
        public string PortfolioName { get; set; }

        [JsonProperty("FirstName")]
        public string FirstName { get; set; }

        [JsonProperty("MiddleName")]
        public string MiddleName { get; set; }

        [JsonProperty("LastName")]
        public string LastName { get; set; }

        [JsonProperty("Nickname")]
        public string Nickname { get; set; }

        [JsonProperty("ContactType")]
        public string ContactType { get; set; }

        [JsonProperty("ContactStatus")]
        public string ContactStatus { get; set; }

        [JsonProperty("ContactCategory")]
        public string ContactCategory { get; set; }

        [JsonProperty("IsActive")]
        public bool IsActive { get; set; }

        [JsonProperty("IsActiveToReports")]
        public bool IsActiveToReports { get; set; }

        [JsonProperty("InterfaceCode")]
        public string InterfaceCode { get; set; }

        /// <summary>
        /// SetupDate is a non-nullable DateTimeOffset, unlike InceptionDate and ClientSince below.
        /// An absent key leaves DateTimeOffset.MinValue, and a JSON null fails deserialization.
        /// </summary>
        [JsonProperty("SetupDate")]
        public DateTimeOffset SetupDate { get; set; }

        [JsonProperty("AlwaysCheck")]
        public bool AlwaysCheck { get; set; }

        [JsonProperty("InvestorType")]
        public string InvestorType { get; set; }

        [JsonProperty("Currency")]
        public string Currency { get; set; }

        [JsonProperty("Country")]
        public string Country { get; set; }

        [JsonProperty("CountryCode")]
        public string CountryCode { get; set; }

        [JsonProperty("CalendarCode")]
        public string CalendarCode { get; set; }

        [JsonProperty("UmbrellaType")]
        public string UmbrellaType { get; set; }

        /// <summary>
        /// Each Compute flag is a plain bool, so an absent key reads as false, and the type alone
        /// cannot tell an omitted flag from one sent as false.
        /// </summary>
        [JsonProperty("ComputeEquities")]
        public bool ComputeEquities { get; set; }

        [JsonProperty("ComputeFIncome")]
        public bool ComputeFIncome { get; set; }

        [JsonProperty("ComputeFunds")]
        public bool ComputeFunds { get; set; }

        [JsonProperty("ComputeFutures")]
        public bool ComputeFutures { get; set; }

        [JsonProperty("ComputeOptions")]
        public bool ComputeOptions { get; set; }

        [JsonProperty("ComputeUserAssets")]
        public bool ComputeUserAssets { get; set; }

        [JsonProperty("ComputeCash")]
        public bool ComputeCash { get; set; }

        [JsonProperty("ComputePerformance")]
        public bool ComputePerformance { get; set; }

        [JsonProperty("ComputePeriodicFees")]
        public bool ComputePeriodicFees { get; set; }

        [JsonProperty("ComputeCompliance")]
        public bool ComputeCompliance { get; set; }

        /// <summary>
        /// With type object, Newtonsoft keeps a JSON string or number as that primitive and a JSON
        /// object as a JObject, so the runtime type of the value varies with the payload.
        /// </summary>
        [JsonProperty("DefaultBroker")]
        public object DefaultBroker { get; set; }

        [JsonProperty("DefaultCustodian")]
        public object DefaultCustodian { get; set; }

        [JsonProperty("InceptionDate")]
        public DateTimeOffset? InceptionDate { get; set; }

        [JsonProperty("Index")]
        public string Index { get; set; }

        [JsonProperty("ROIMethod")]
        public string RoiMethod { get; set; }

        [JsonProperty("ComputingFrequency")]
        public object ComputingFrequency { get; set; }

        /// <summary>
        /// InitialPrice is a long, so it holds only whole numbers, unlike the double prices in
        /// Asset.
        /// </summary>
        [JsonProperty("InitialPrice")]
        public long InitialPrice { get; set; }

        [JsonProperty("RegisterId")]
        public string RegisterId { get; set; }

        [JsonProperty("ClientSince")]
        public DateTimeOffset? ClientSince { get; set; }

        [JsonProperty("SalesAdvisor")]
        public string SalesAdvisor { get; set; }

        [JsonProperty("RelationshipAdvisor")]
        public string RelationshipAdvisor { get; set; }

        [JsonProperty("AccountManager")]
        public string AccountManager { get; set; }

        [JsonProperty("Salutation")]
        public object Salutation { get; set; }

        [JsonProperty("JobTitle")]
        public string JobTitle { get; set; }

        [JsonProperty("Company")]
        public object Company { get; set; }

        [JsonProperty("Spouse")]
        public object Spouse { get; set; }

        [JsonProperty("Gender")]
        public object Gender { get; set; }

        [JsonProperty("DateBirth")]
        public object DateBirth { get; set; }

        [JsonProperty("MaritalStatus")]
        public object MaritalStatus { get; set; }

        [JsonProperty("MaritalAnniversary")]
        public object MaritalAnniversary { get; set; }

        [JsonProperty("DateDeath")]
        public object DateDeath { get; set; }

        /// <summary>
        /// These lists stay null when their key is absent. A JSON object inside one becomes a
        /// JObject element, which is read through the JToken API of Newtonsoft.
        /// </summary>
        [JsonProperty("Phone")]
        public List<object> Phone { get; set; }

        [JsonProperty("Document")]
        public List<object> Document { get; set; }

        [JsonProperty("Address")]
        public List<object> Address { get; set; }

        [JsonProperty("Email")]
        public List<object> Email { get; set; }

        [JsonProperty("Web")]
        public List<object> Web { get; set; }
    }
    #endregion
}
