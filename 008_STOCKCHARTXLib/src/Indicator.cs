/*
 * Numbers the technical indicators for COM clients under a fixed GUID. The values are implicit, so
 * each member's number is its position counting from 0. Inserting, removing or reordering members
 * shifts every later number. Any number already stored or passed across COM would then name a
 * different indicator.
 */
using System;
using System.Runtime.InteropServices;

namespace STOCKCHARTXLib
{
	[Guid("F24289D5-3AD6-466D-9555-94EF8CCE00D6")]
	public enum Indicator
	{
		/// <summary>
		/// Starts the implicit numbering at 0, so indExponentialMovingAverage is 1, and so on down
		/// the list.
		/// </summary>
		indSimpleMovingAverage,
		indExponentialMovingAverage,
		indTimeSeriesMovingAverage,
		indTriangularMovingAverage,
		indVariableMovingAverage,
		indVIDYA,
		indWellesWilderSmoothing,
		indWeightedMovingAverage,
		indWilliamsPctR,
		indWilliamsAccumulationDistribution,
		indVolumeOscillator,
		indVerticalHorizontalFilter,
		indUltimateOscillator,
		indTrueRange,
		indTRIX,
		indRainbowOscillator,
		indPriceOscillator,
		indParabolicSAR,
		indMomentumOscillator,
		indMACD,
		indEaseOfMovement,
		indDirectionalMovementSystem,
		indDetrendedPriceOscillator,
		indChandeMomentumOscillator,
		indChaikinVolatility,
		indAroon,
		indAroonOscillator,
		indLinearRegressionRSquared,
		indLinearRegressionForecast,
		indLinearRegressionSlope,
		indLinearRegressionIntercept,
		indPriceVolumeTrend,
		indPerformanceIndex,
		indCommodityChannelIndex,
		indChaikinMoneyFlow,
		indWeightedClose,
		indVolumeROC,
		indTypicalPrice,
		indStandardDeviation,
		indPriceROC,
		indMedian,
		indHighMinusLow,
		indBollingerBands,
		indFractalChaosBands,
		indHighLowBands,
		indMovingAverageEnvelope,
		indSwingIndex,
		indAccumulativeSwingIndex,
		indComparativeRelativeStrength,
		indMassIndex,
		indMoneyFlowIndex,
		indNegativeVolumeIndex,
		indOnBalanceVolume,
		indPositiveVolumeIndex,
		indRelativeStrengthIndex,
		indTradeVolumeIndex,
		indStochasticOscillator,
		indStochasticMomentumIndex,
		indFractalChaosOscillator,
		indPrimeNumberOscillator,
		indPrimeNumberBands,
		indHistoricalVolatility,
		indMACDHistogram,
		indElderRayBullPower,
		indElderRayBearPower,
		indElderForceIndex,
		indElderThermometer,
		indEhlerFisherTransform,
		indKeltnerChannel,
		indMarketFacilitationIndex,
		indSchaffTrendCycle,
		indQStick,
		indSTARC,
		indCenterOfGravity,
		indCoppockCurve,
		indChandeForecastOscillator,
		indGopalakrishnanRangeIndex,
		indIntradayMomentumIndex,
		indKlingerVolumeOscillator,
		indPrettyGoodOscillator,
		indRAVI,
		indRandomWalkIndex,
		indTwiggsMoneyFlow,
		indVolumeWeightedMovingAverage,
		indTrueStrengthIndex,
		indSkewness,
		indKurtosis,
		indAccumulationDistribution,
		indMACDOne,
		indMACDHistogramOne,
		indStochasticOscillatorOne,
		indAverageTrueRange,
		indTimeSeriesForecast,
		/// <summary>
		/// indCustomIndicator is 93, the last visible member.
		/// </summary>
		indCustomIndicator,
		/// <summary>
		/// LastIndicator is 94, equal to the count of members above it, so a loop from 0 to below
		/// LastIndicator visits each indicator once. The FHidden flag keeps it out of type-library
		/// browsers, but it is still a valid value.
		/// </summary>
		[TypeLibVar((short)TypeLibVarFlags.FHidden)]
		LastIndicator
	}
}
