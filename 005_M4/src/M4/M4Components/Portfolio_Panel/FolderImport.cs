/*
 * Describes an import tree of plain data: a folder holds subfolders and portfolios, and a
 * portfolio holds accounts, then assets, sub-assets and symbols. Each symbol lists pairs of data
 * feed name and symbol. The classes carry no logic, so a tree is built by adding children to the
 * list of their parent. Every class is marked Serializable, so a whole tree can be stored or read
 * back as one object graph.
 */
using System;
using System.Collections.Generic;

namespace M4.M4Components.Portfolio_Panel
{
    [Serializable]
    public class FolderImport
    {
        public List<FolderImport> Folders { get; set; }
        public List<PortfolioImport> Portfolios { get; set; }
        public string Name { get; set; }

        public FolderImport(string name)
        {
            Name = name;
            Folders = new List<FolderImport>();
            Portfolios = new List<PortfolioImport>();
        }

        /// <summary>
        /// The parameterless constructor leaves Folders and Portfolios null, so code that builds or
        /// reads a tree through it must create both lists before adding children.
        /// </summary>
        public FolderImport()
        {
        }
    }
    
    [Serializable]
    public class PortfolioImport
    {
        public List<AccountImport> Accounts { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Holds plain feed names, whereas each SymbolImport keeps its own pairs of name and symbol
        /// in DataFeedNameList.
        /// </summary>
        public List<string> DataFeedNames { get; set; }

        public PortfolioImport(string name)
        {
            Name = name;
            Accounts = new List<AccountImport>();
            DataFeedNames = new List<string>();
        }

        public PortfolioImport()
        {
        }
    }

    [Serializable]
    public class AccountImport
    {
        public List<AssetImport> Assets { get; set; }
        public string Name { get; set; }

        public AccountImport(string name)
        {
            Name = name;
            Assets = new List<AssetImport>();
        }

        public AccountImport()
        {
        }
    }

    [Serializable]
    public class AssetImport
    {
        public List<SubAssetImport> SubAssets { get; set; }
        public string Name { get; set; }

        public AssetImport(string name)
        {
            Name = name;
            SubAssets = new List<SubAssetImport>();
        }

        public AssetImport()
        {
        }
    }

    [Serializable]
    public class SubAssetImport
    {
        public List<SymbolImport> Symbols { get; set; }
        public string Name { get; set; }

        public SubAssetImport(string name)
        {
            Name = name;
            Symbols = new List<SymbolImport>();
        }

        public SubAssetImport()
        {
        }
    }

    [Serializable]
    public class SymbolImport
    {
        public List<DataFeedImport> DataFeedNameList { get; set; }

        public int Decimals { get; set; }
        /// <summary>
        /// PipSize, PipFraction and TickSize are nullable so they can stay unset, while Decimals,
        /// Entry, Quantity and Multiplier read as zero when never assigned.
        /// </summary>
        public int? PipSize { get; set; }
        public int? PipFraction { get; set; }
        public double Entry { get; set; }
        public double? TickSize { get; set; }
        public double Quantity { get; set; }
        public double Multiplier { get; set; }
        public string Currency { get; set; }
        public string Account { get; set; }
        public string Category { get; set; }

        public string StraderName { get; set; }
        public string CustodianName { get; set; }
        public string Exchange { get; set; }

        public string ISIN { get; set; }
        public string CUSIP { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Unlike the other classes, this only constructor always creates DataFeedNameList, so a
        /// new symbol starts with an empty list.
        /// </summary>
        public SymbolImport()
        {
            DataFeedNameList = new List<DataFeedImport>();
        }
    }

    [Serializable]
    public class DataFeedImport
    {
        public string Name { get; set; }
        public string Symbol { get; set; }

        public DataFeedImport(string name, string symbol)
        {
            Name = name;
            Symbol = symbol;
        }

        /// <summary>
        /// Leaves Name and Symbol null until they are set.
        /// </summary>
        public DataFeedImport()
        {
        }
    }
}
