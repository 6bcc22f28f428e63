using System;
using System.Drawing;
using CommonObjects;

namespace M4
{
    /// <summary>
    /// One signal of a running loop trading system, as the Trade Panel lists it (its columns are
    /// generated from these properties) and as the quote lists trade it: the leg that was
    /// fulfilled, at what price and time, on which side and with what size.
    /// </summary>
    public class TradePanelData
    {
        private readonly ManagerSymbol _symbol;

        /// <summary>
        /// Set for a signal computed from local data, which is traded whatever its age.
        /// </summary>
        public bool isLocalData;

        public TradePanelData(string systemName, ManagerSymbol symbol, Image image, double fulFillmentPrice, double drawDown,
            double drawUp, double riskLevel, DateTime dateTime, LoopSide side, IxreTiaStep step, bool isStopLoss, int legIndex,
            LoopSystemLeg leg, bool firstStep)
        {
            _symbol = symbol;
            SystemName = systemName;
            Symbol = symbol?.Name;
            Image = image;
            FulFillmentPrice = fulFillmentPrice;
            DrawDown = drawDown;
            DrawUp = drawUp;
            RiskLevel = riskLevel;
            DateTime = dateTime;
            Side = side == LoopSide.Buy ? TradeSide.LONG : TradeSide.SHORT;
            Step = step?.FulfillmentMessage;
            IsStopLoss = isStopLoss;
            LegIndex = legIndex;
            Leg = leg?.Description;
            TradeSize = leg?.TradeSize ?? 0;
            IsFirstStep = firstStep;
            isLocalData = symbol?.Source is ILocalData;
        }

        public Image Image { get; }

        public string SystemName { get; }

        public string SystemSource { get; set; }

        public string Symbol { get; }

        public TradeSide Side { get; }

        public DateTime DateTime { get; }

        public double FulFillmentPrice { get; }

        public int TradeSize { get; }

        public double RiskLevel { get; }

        public double DrawDown { get; set; }

        public double DrawUp { get; set; }

        public string Step { get; }

        public string Leg { get; }

        public int LegIndex { get; }

        public bool IsFirstStep { get; }

        public bool IsStopLoss { get; }

        public ManagerSymbol GetSymbolObject()
        {
            return _symbol;
        }
    }
}
