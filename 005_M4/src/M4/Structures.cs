/*
 * Defines the data shapes for portfolio and advisor-portfolio trees: directories nest child
 * directories and hold portfolios, which hold named categories of symbols. Every type is marked
 * both [Serializable] and [ProtoContract]. The ProtoMember numbers fix the protobuf field tags, so
 * changing them stops stored data from reading back correctly. Clear walks a tree depth-first,
 * emptying each list and setting it to null, and PortfolioSymbol keeps numeric settings as strings
 * until it builds a ManagerSymbol.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using CommonObjects;
using ProtoBuf;

namespace M4
{
    [Serializable]
    [ProtoContract]
    public class PortfoliosDirectory
    {
        [ProtoMember(1)]
        public string Name;

        /// <summary>
        /// Starts as an empty list, unlike the advisor directory, so a new directory can be filled
        /// without null checks.
        /// </summary>
        [ProtoMember(2)]
        public List<PortfoliosDirectory> ChildDirectories = new List<PortfoliosDirectory>();

        [ProtoMember(3)]
        public List<Portfolio> Portfolios = new List<Portfolio>();

        /// <summary>
        /// Clears children before emptying and nulling its own lists; the null checks make a second
        /// call harmless.
        /// </summary>
        public void Clear()
        {
            if (ChildDirectories != null)
            {
                foreach (var childDirectory in ChildDirectories)
                {
                    childDirectory.Clear();
                }
                ChildDirectories.Clear();

                ChildDirectories = null;
            }

            if (Portfolios != null)
            {
                foreach (var portfolio in Portfolios)
                {
                    portfolio.Clear();
                }
                Portfolios.Clear();

                Portfolios = null;
            }
        }
        /// <summary>
        /// Uses the runtime type, so a derived instance is written with a serializer for that type.
        /// </summary>
        public string ToXML()
        {
            using (var stringwriter = new StringWriter())
            {
                var serializer = new XmlSerializer(this.GetType());
                serializer.Serialize(stringwriter, this);
                return stringwriter.ToString();
            }
        }

        /// <summary>
        /// Reads XML of the shape ToXML produces back into a directory tree; malformed XML makes
        /// Deserialize throw.
        /// </summary>
        public static PortfoliosDirectory LoadFromXMLString(string xmlText)
        {
            using (var stringReader = new StringReader(xmlText))
            {
                var serializer = new XmlSerializer(typeof(PortfoliosDirectory));
                return serializer.Deserialize(stringReader) as PortfoliosDirectory;
            }
        }
    }

    [Serializable]
    [ProtoContract]
    public class Portfolio
    {
        [ProtoMember(1)]
        public string Name;

        [ProtoMember(2)]
        public List<PortfolioCategory> Categories;

        public void Clear()
        {
            if (Categories != null)
            {
                foreach (var category in Categories)
                {
                    category.Clear();
                }
                Categories.Clear();
                Categories = null;
            }
        }
    }

    [Serializable]
    [ProtoContract]
    public class PortfolioCategory
    {
        [ProtoMember(1)]
        public string Name;

        [ProtoMember(2)]
        public List<PortfolioSymbol> Symbols;

        public void Clear()
        {
            if (Symbols != null)
            {
                Symbols.Clear();
                Symbols = null;
            }
        }
    }

    [Serializable]
    [ProtoContract]
    public class PortfolioSymbol : ILocalData, ISource
    {
        [ProtoMember(1)]
        public string Name;

        [ProtoMember(2)]
        public string Description;

        [ProtoMember(3)]
        public string Decimals;

        [ProtoMember(4)]
        public string FilePath;

        [ProtoMember(5)]
        public TimePeriod TimePeriod { get; set; }

        [ProtoMember(6)]
        public string ProviderName;

        [ProtoMember(7)]
        public string PipSize;

        [ProtoMember(8)]
        public string PipFraction;

        [ProtoMember(9)]
        public string TickSize;

        [ProtoMember(10)]
        public string STraderName;

        public override string ToString()
        {
            return $"{Name} {ProviderName}";
        }

        /// <summary>
        /// Copies name, description and tick settings only; FilePath, TimePeriod and ProviderName
        /// keep their current values.
        /// </summary>
        public void CopyParams(PortfolioSymbol other)
        {
            Name = other.Name;
            Description = other.Description;
            Decimals = other.Decimals;
            PipSize = other.PipSize;
            PipFraction = other.PipFraction;
            TickSize = other.TickSize;
            STraderName = other.STraderName;
        }

        /// <summary>
        /// Null or empty numeric strings leave the ManagerSymbol's own values. Other strings are
        /// parsed with Convert under the current culture, and non-numeric text throws
        /// FormatException. For example, Decimals "2" sets 2, while PipSize "0.5" throws because it
        /// is parsed as an integer.
        /// </summary>
        public ManagerSymbol ToManagerSymbol()
        {
            var result = new ManagerSymbol(Name);

            if (!string.IsNullOrEmpty(Decimals))
                result.Decimals = Convert.ToInt32(Decimals);

            if (!string.IsNullOrEmpty(TickSize))
                result.TickSize = Convert.ToDouble(TickSize);

            if (!string.IsNullOrEmpty(PipSize))
                result.PipSize = Convert.ToInt32(PipSize);

            if (!string.IsNullOrEmpty(PipFraction))
                result.PipFraction = Convert.ToInt32(PipFraction);

            result.StraderName = STraderName;

            return result;
        }
    }

    [Serializable]
    [ProtoContract]
    public class PortfolioAdvisorDirectory
    {
        [ProtoMember(1)]
        public string Name;


        /// <summary>
        /// Unlike in PortfoliosDirectory, these lists start null, so callers must create them
        /// before adding.
        /// </summary>
        [ProtoMember(2)]
        public List<PortfolioAdvisorDirectory> ChildDirectories;

        [ProtoMember(3)]
        public List<PortfolioAdvisor> Portfolios;
        public void Clear()
        {
            if (ChildDirectories != null)
            {
                foreach (var childDirectory in ChildDirectories)
                {
                    childDirectory.Clear();
                }
                ChildDirectories.Clear();

                ChildDirectories = null;
            }

            if (Portfolios != null)
            {
                foreach (var portfolio in Portfolios)
                {
                    portfolio.Clear();
                }
                Portfolios.Clear();

                Portfolios = null;
            }
        }
    }

    [Serializable]
    [ProtoContract]
    public class PortfolioAdvisor
    {
        [ProtoMember(1)]
        public string AccountName;

        [ProtoMember(2)]
        public List<PortfolioAdvisorCategory> Categories;

        [ProtoMember(3)]
        public string Id;

        /// <summary>
        /// Kept as a string and never parsed here.
        /// </summary>
        [ProtoMember(4)]
        public string Date;

        public void Clear()
        {
            if (Categories != null)
            {
                foreach (var category in Categories)
                {
                    category.Clear();
                }
                Categories.Clear();
                Categories = null;
            }
        }
    }

    [Serializable]
    [ProtoContract]
    public class PortfolioAdvisorCategory
    {
        [ProtoMember(1)]
        public string Name;

        [ProtoMember(2)]
        public List<PortfolioAdvisorSymbol> Symbols;

        public void Clear()
        {
            if (Symbols != null)
            {
                Symbols.Clear();
                Symbols = null;
            }
        }
    }
}
