/*
 * Holds one broker account's identity and money figures. Set copies a fresh report into an
 * existing object, and Equals and CompareTo match and sort accounts by Id alone.
 */
using System;
using System.ComponentModel;
using M4.Trading.Base.Enums;


namespace M4.Trading.Base.Entries
{
    public class AccountInfo : IEquatable<AccountInfo>, IComparable<AccountInfo>
    {
        public AccountInfo()
        {

        }
        public AccountInfo(string id)
        {
            Id = id;
        }

        public string Id { get; set; }
        [Browsable(false)]
        public string Name { get; set; }
        public decimal OpenPL { get; set; }
        public decimal RealizedPL { get; set; }
        public decimal UnRealizedPL { get; set; }
        public decimal TotalPL { get; set; }

        public decimal BuyingPower { get; set; }
        public decimal CashValue { get; set; }
        public decimal SettledCash { get; set; }
        public decimal AccruedCash { get; set; }
        public decimal NetLiq { get; set; }

        public string Currency { get; set; }
        public string AccountType { get; set; }
        [Browsable(false)]
        public string Comment { get; set; }

        [Browsable(false)]
        public string Alias { get; set; }
        /// <summary>
        /// Account returns Id, so both names always hold the same value.
        /// </summary>
        [Browsable(false)]
        public string Account => Id;
        /// <summary>
        /// Casting decimal to double can drop the low digits of very precise amounts.
        /// </summary>
        [Browsable(false)]
        public double ValueDecimal => (double)NetLiq;
        [Browsable(false)]
        public double CashDecimal => (double)CashValue;

        /// <summary>
        /// Copies the fields listed here in place, which keeps references to this object valid.
        /// SettledCash, AccruedCash and Alias are not copied and keep their current values.
        /// </summary>
        public void Set(AccountInfo acc)
        {
            Id = acc.Id;
            Name = acc.Name;
            BuyingPower = acc.BuyingPower;
            CashValue = acc.CashValue;
            RealizedPL = acc.RealizedPL;
            UnRealizedPL = acc.UnRealizedPL;
            Currency = acc.Currency;
            AccountType = acc.AccountType;
            Comment = acc.Comment;
            OpenPL = acc.OpenPL;
            TotalPL = acc.TotalPL;
            NetLiq = acc.NetLiq;
        }

        /// <summary>
        /// Only Id is compared, so two reports of the same account with different balances are
        /// equal. A null other gives false.
        /// </summary>
        public bool Equals(AccountInfo other)
        {
            return other != null && Id.Equals(other.Id);
        }

        /// <summary>
        /// A null other sorts before this account; otherwise the order is the culture-aware string
        /// order of Id.
        /// </summary>
        public int CompareTo(AccountInfo other)
        {
            if (other == null) return 1;
            return Id.CompareTo(other.Id);
        }
    }
}
