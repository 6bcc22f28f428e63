/*
 * Holds one portfolio symbol's descriptive and position fields, with the numeric details kept as
 * text, in a protobuf-serializable form. CopyParams overwrites this instance's symbol and position
 * fields from another instance. ToManagerSymbol parses the numeric text fields, copies the rest
 * across, and returns a typed ManagerSymbol.
 */
using System;
using CommonObjects;

namespace M4
{
    [ProtoBuf.ProtoContract, Serializable]
    public class PortfolioAdvisorSymbol : ILocalData, ISource
    {
        [ProtoBuf.ProtoMember(1)]
        public string Name;
        [ProtoBuf.ProtoMember(2)]
        public string Description;
        [ProtoBuf.ProtoMember(3)]
        public string Decimals;
        [ProtoBuf.ProtoMember(4)]
        public string FilePath;
        [ProtoBuf.ProtoMember(5)]
        public TimePeriod TimePeriod { get; set; }
        [ProtoBuf.ProtoMember(6)]
        public string ProviderName;
        [ProtoBuf.ProtoMember(7)]
        public string PipSize;
        [ProtoBuf.ProtoMember(8)]
        public string PipFraction;
        [ProtoBuf.ProtoMember(9)]
        public string TickSize;
        [ProtoBuf.ProtoMember(10)]
        public double Entry;
        [ProtoBuf.ProtoMember(10)]
        public double Quantity;
        [ProtoBuf.ProtoMember(10)]
        public double Amount;
        [ProtoBuf.ProtoMember(10)]
        public double Multiplier;
        [ProtoBuf.ProtoMember(10)]
        public CurrencyType Currency;
        [ProtoBuf.ProtoMember(11)]
        public string STraderName;
        [ProtoBuf.ProtoMember(12)]
        public string CustodianName;
        [ProtoBuf.ProtoMember(13)]
        public string Exchange;
        [ProtoBuf.ProtoMember(14)]
        public string ISIN;
        [ProtoBuf.ProtoMember(15)]
        public string CUSIP;
        /// <summary>
        /// Joins Name and ProviderName with one space. A null ProviderName is formatted as empty,
        /// so Name "ABC" alone gives "ABC " with a trailing space.
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0} {1}", this.Name, ProviderName);
        }
        /// <summary>
        /// Copies every field except FilePath, TimePeriod and ProviderName, which keep this
        /// instance's values. other must not be null.
        /// </summary>
        public void CopyParams(PortfolioAdvisorSymbol other)
        {
            Name = other.Name;
            Description = other.Description;
            Decimals = other.Decimals;
            PipSize = other.PipSize;
            PipFraction = other.PipFraction;
            TickSize = other.TickSize;
            Entry = other.Entry;
            Quantity = other.Quantity;
            Amount = other.Amount;
            Multiplier = other.Multiplier;
            Currency = other.Currency;
            STraderName = other.STraderName;
            CustodianName = other.CustodianName;
            Exchange = other.Exchange;
            ISIN = other.ISIN;
            CUSIP = other.CUSIP;
        }

        public ManagerSymbol ToManagerSymbol()
        {
            ManagerSymbol symbol = new ManagerSymbol(Name);
            // Each numeric text field is parsed only when it is non-empty, so a null or empty
            // value leaves the ManagerSymbol's own value untouched. Text that is not a whole
            // number, such as "2.5" for Decimals, PipSize or PipFraction, throws FormatException
            // under the current culture.
            if (!String.IsNullOrEmpty(Decimals))
            {
                symbol.Decimals = Convert.ToInt32(Decimals);
            }
            // TickSize is the only field parsed as a double, so "0.25" is accepted here although
            // the same text would throw for the integer fields.
            if (!String.IsNullOrEmpty(TickSize))
            {
                symbol.TickSize = Convert.ToDouble(TickSize);
            }
            if (!String.IsNullOrEmpty(PipSize))
            {
                symbol.PipSize = Convert.ToInt32(PipSize);
            }
            if (!String.IsNullOrEmpty(PipFraction))
            {
                symbol.PipFraction = Convert.ToInt32(PipFraction);
            }
            symbol.Entry = Entry;
            symbol.Quantity = Quantity;
            symbol.Multiplier = Multiplier;
            symbol.Currency = Currency;
            symbol.StraderName = STraderName;
            symbol.CustodianName = CustodianName;
            symbol.Exchange = Exchange;
            symbol.ISIN = ISIN;
            symbol.CUSIP = CUSIP;
            return symbol;
        }
    }
}
