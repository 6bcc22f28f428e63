// Stand-in for the account and position classes of the OEC (OpenECry / GAIN Capital) API that 005's
// GainCapitalDataFeed reads when it rebuilds accounts and positions (OnLoginComplete,
// OnBalanceChanged, OnAvgPositionChanged, OnDetailedPositionChanged).
using System.Collections.Generic;
using OEC.Data;

namespace OEC.API
{
    public class Currency
    {
        public string Name { get; internal set; }
    }

    public class Balance
    {
        public double Cash { get; internal set; }
        public double RealizedPnL { get; internal set; }
        public double OpenPnL { get; internal set; }
        public double NetLiq { get; internal set; }
    }

    public class Account
    {
        public string Name { get; internal set; }
        public AccountType Type { get; internal set; }
        public Currency BaseCurrency { get; } = new Currency { Name = "USD" };
        public Balance TotalBalance { get; } = new Balance();
        /// <summary>The average (not detailed) position of each contract traded.</summary>
        public List<Position> AvgPositions { get; } = new List<Position>();
        internal List<Position> DetailedPositions { get; } = new List<Position>();
    }

    public class PositionVolume
    {
        public int Volume { get; internal set; }
        public double Price { get; internal set; }
    }

    public class Position
    {
        /// <summary>The contract of the position.</summary>
        public Contract ID { get; internal set; }
        public bool Detailed { get; internal set; }
        public double MarketPrice { get; internal set; }
        public PositionVolume Net { get; } = new PositionVolume();
        public PositionVolume Prev { get; } = new PositionVolume();
        /// <summary>Open profit or loss at the market price.</summary>
        public double Gain { get; internal set; }
        /// <summary>Realized profit or loss.</summary>
        public double NetGain { get; internal set; }
        public Fills Fills { get; } = new Fills();
    }
}
