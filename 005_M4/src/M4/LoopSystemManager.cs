/*
 * Runs one loop trading system against live quotes for one symbol. SetSystem loads a system, stops
 * any run and seeds Values with a no-fill state for each condition. Run starts a background thread
 * on StartCalculations, which first loads history for every periodicity and interval the legs
 * need, then loops without end: it picks a side, follows forward links leg by leg and posts each
 * fulfilled leg through the _postData callback. CalculateLeg polls a leg's conditions every 500 ms
 * against the shared _historyData, which UpdateData extends from incoming quotes; quotes that
 * arrive while history loads are queued and replayed afterwards. Changes are announced through the
 * static LoopSystemUpdated event and PropertyChanged, and Stop resets the run state and aborts the
 * thread.
 */
using M4.Annotations;
using M4.Chart.ChartTools.TSIndicators.Custom;
using CommonObjects;
using M4.M4Components.IxreTia.Basics.Helpers;
using Modulus.TradeScript;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using M4.Properties;
using M4.M4Components.Auto_Trade_Execution_Profiles_Dialog.Models;

namespace M4
{
    /// <summary>
    /// Bound views learn of IsRunningImg and Side through PropertyChanged; all other changes reach
    /// listeners through the static LoopSystemUpdated event, which passes the sending manager.
    /// </summary>
    public class LoopSystemManager : INotifyPropertyChanged
    {
        /// <summary>
        /// Used only by CalculateScriptResult to evaluate a condition's formula text over a list of
        /// bars.
        /// </summary>
        private ScriptManager _scriptManager = new ScriptManager();

        private bool _isRunning;
        /// <summary>
        /// Backing field of LoopSide; null while no side has been chosen.
        /// </summary>
        private LoopSide? _side;
        /// <summary>
        /// Set only by SetSystem; while it is null, Run returns without starting anything.
        /// </summary>
        private LoopSystem _system;

        /// <summary>
        /// Set by SetSystem and when no history is loaded; StartCalculations reloads history only
        /// while it is true and clears it after a successful load.
        /// </summary>
        private bool _needNewData;
        /// <summary>
        /// True while StartCalculations is fetching history; during that time UpdateData queues
        /// quotes in _updatesCache instead of applying them.
        /// </summary>
        private bool _cacheData;
        /// <summary>
        /// Periodicity, then interval, then bars in time order (UpdateData appends at the end and
        /// reads Last()). Lookups lock this dictionary and work on one list locks that list,
        /// because the calculation thread and UpdateData callers use it at the same time.
        /// </summary>
        private Dictionary<ManagerPeriodicity, Dictionary<int, List<BarData>>> _historyData = new Dictionary<ManagerPeriodicity, Dictionary<int, List<BarData>>>();
        /// <summary>
        /// Quotes held back while _cacheData is set; they are replayed in arrival order before the
        /// next live quote.
        /// </summary>
        private readonly List<WrappedQuote> _updatesCache = new List<WrappedQuote>();

        private readonly IDataManager _dataManager;

        private ManagerSymbol _symbol;
        /// <summary>
        /// Receives one TradePanelData each time a leg is fulfilled.
        /// </summary>
        private readonly Action<TradePanelData> _postData;

        /// <summary>
        /// Thread running StartCalculations; null while stopped.
        /// </summary>
        private Thread _thread;

        /// <summary>
        /// Stays null until the first history load finishes, so UpdateData ignores quotes until
        /// then; afterwards it holds the latest quote time, which IsBarComplete measures against.
        /// </summary>
        private DateTime? _lastUpdateTime;
        /// <summary>
        /// Quotes added to the last bar of each tick interval, keyed by interval. Rebuilt after
        /// each history load with entries only for tick intervals, so other periodicities use the
        /// time test in IsBarComplete.
        /// </summary>
        private Dictionary<int, int> _ticksCount;
        /// <summary>
        /// Trade date of the newest bar the last CalculateLeg used; later evaluations read bars up
        /// to it (plus one after), so each leg test moves forward in time. Stop resets it to
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _lastCalculatedDate = DateTime.MinValue;
        /// <summary>
        /// Set while the queued quotes are replayed, so the recursive UpdateData calls apply each
        /// quote directly instead of queuing it again or starting a second replay.
        /// </summary>
        private bool _emptyingCache;

        /// <summary>
        /// Shared by all instances, so handlers tell managers apart by the first argument; Field
        /// marks state changes and Values marks changes to the condition grid.
        /// </summary>
        public static event Action<LoopSystemManager, LoopSystemUpdateKind> LoopSystemUpdated;

        /// <summary>
        /// Set true by Run and false by Stop; the calculation loops poll it to exit. Turning it off
        /// first resets RunnigStepIndex to -1, and only IsRunningImg is announced through
        /// PropertyChanged.
        /// </summary>
        public bool IsRunning
        {
            get => _isRunning;
            private set
            {
                if (value == _isRunning) return;

                if (!value)
                {
                    RunnigStepIndex = -1;
                }

                _isRunning = value;
                OnPropertyChanged(nameof(IsRunningImg));
            }
        }

        /// <summary>
        /// Status image for the running state; it refreshes because the IsRunning setter announces
        /// this name.
        /// </summary>
        [Obfuscation(Feature = "renaming")]
        public Image IsRunningImg => IsRunning ? Resources.Custom_Indicator_CHECK_OK : Resources.Custom_Indicators_NO_ENTRY;
        public OrdersATEP OrdersGroup { get; set; }
        /// <summary>
        /// Side currently being followed. A real change announces the Side display string and
        /// raises LoopSystemUpdated with Field; assigning the same value does nothing.
        /// </summary>
        public LoopSide? LoopSide
        {
            get => _side;
            set
            {
                if (value == _side) return;
                _side = value;
                OnPropertyChanged(nameof(Side));
                LoopSystemUpdated?.Invoke(this, LoopSystemUpdateKind.Field);
            }
        }

        /// <summary>
        /// "NONE" when no side is set, otherwise the enum name upper-cased, so Buy is shown as
        /// "BUY".
        /// </summary>
        [Obfuscation(Feature = "renaming")]
        public string Side => LoopSide == null ? "NONE" : LoopSide.ToString().ToUpper();

        private int _runningStepIndex;
        /// <summary>
        /// Index of the step whose links are being tested, or -1 when idle; LoopSystemUpdated is
        /// raised only when the value changes.
        /// </summary>
        public int RunnigStepIndex
        {
            get => _runningStepIndex;
            private set
            {
                if (_runningStepIndex != value)
                {
                    _runningStepIndex = value;
                    LoopSystemUpdated?.Invoke(this, LoopSystemUpdateKind.Field);
                }
            }
        }

        /// <summary>
        /// Step index, then leg index, then one result per condition. Stop legs are keyed after the
        /// regular legs (Legs.Count plus the stop's index), the same numbering CalculateLeg writes
        /// into.
        /// </summary>
        public Dictionary<int, Dictionary<int, List<LoopSystemResult>>> Values { get; }

        /// <summary>
        /// Setting a symbol discards all cached history, since those bars belong to the previous
        /// symbol; it does not stop a run or set _needNewData.
        /// </summary>
        public ManagerSymbol Symbol
        {
            get => _symbol;
            set
            {
                _symbol = value;
                _historyData = new Dictionary<ManagerPeriodicity, Dictionary<int, List<BarData>>>();
            }
        }

        /// <summary>
        /// Passed with every history request, script evaluation and indicator call.
        /// </summary>
        public string SelectedFeedKey { get; private set; }

        /// <summary>
        /// No system is loaded here, so Run does nothing until SetSystem is called; Values starts
        /// as a placeholder with one step, one leg and one BuyNoFill condition.
        /// </summary>
        public LoopSystemManager(string feedKey, IDataManager dataManager, ManagerSymbol symbol, Action<TradePanelData> postData)
        {
            SelectedFeedKey = feedKey;
            _dataManager = dataManager;
            _symbol = symbol;
            _postData = postData;
            Values = new Dictionary<int, Dictionary<int, List<LoopSystemResult>>>
            {
                {
                    0, new Dictionary<int, List<LoopSystemResult>>
                    {
                        { 0, new List<LoopSystemResult> { LoopSystemResult.BuyNoFill } },
                    }
                },
            };
        }

        /// <summary>
        /// Needs a system with at least one buy or sell step; otherwise it returns and IsRunning
        /// stays unchanged.
        /// </summary>
        public void Run()
        {
            if (_system == null || (_system.BuySteps.Count <= 0 && _system.SellSteps.Count <= 0))
                return;

            _thread = ThreadManager.Manager.StartNewBackgroundThread(StartCalculations);
            IsRunning = true;
            LoopSystemUpdated?.Invoke(this, LoopSystemUpdateKind.Field);
        }

        /// <summary>
        /// Runs on the background thread in two phases: an optional history load while _needNewData
        /// is set, then the endless side and leg loop below.
        /// </summary>
        private async void StartCalculations()
        {
            if (_needNewData == true)
            {
                // Built separately and published into _historyData only after every series has
                // loaded, so UpdateData keeps working on the old set meanwhile.
                var neededHistoryData = new Dictionary<ManagerPeriodicity, Dictionary<int, List<BarData>>>();

                // The buy steps are scanned, unless the system is not a buy loop. A system with both
                // loops also scans its sell steps below.
                var currentSteps = _system.BuySteps;
                if (_system.IsBuyLoop == false)
                {
                    currentSteps = _system.SellSteps;
                }

                if (currentSteps != null)
                {
                    for (var index = 0; index < currentSteps.Count; index++)
                    {
                        var step = currentSteps[index];

                        for (var legIndex = 0; legIndex < step.Legs.Count; legIndex++)
                        {
                            var leg = step.Legs[legIndex];
                            HandleLeg(leg);
                        }

                        for (var legIndex = 0; legIndex < step.Stops.Count; legIndex++)
                        {
                            var leg = step.Stops[legIndex];
                            HandleLeg(leg);
                        }
                    }
                }

                // A sell-only system already scanned its sell steps above, so this second pass
                // covers only systems with both loops.
                if (_system.IsBuyLoop && _system.IsSellLoop && _system.SellSteps != null)
                {
                    foreach (var step in _system.SellSteps)
                    {
                        foreach (var leg in step.Legs)
                        {
                            HandleLeg(leg);
                        }

                        foreach (var leg in step.Stops)
                        {
                            HandleLeg(leg);
                        }
                    }
                }

                // From here to the end of the load, UpdateData queues incoming quotes; they are
                // replayed once the new history is in place.
                _cacheData = true;
                // One end time is used for every request, so all series end at the same moment and
                // _lastUpdateTime starts from it.
                var endDate = DateTime.Now;
                foreach (var periodicity in neededHistoryData.Keys)
                {
                    var historicalData = neededHistoryData[periodicity];
                    foreach (var interval in historicalData.Keys)
                    {
                        var bars = historicalData[interval];
                        // GetHistory reuses a non-empty list already cached for the pair and
                        // otherwise requests 500 bars; AddRange copies the bars into the new list.
                        var result = await GetHistory(periodicity, interval, endDate);
                        bars.AddRange(result);
                        // Any empty series stops the whole system with a warning; _needNewData
                        // stays true, so the next Run tries the load again.
                        if (bars.Count == 0)
                        {
                            frmMain.GInstance.WriteWarningOutput($"Loop System {_system.Name}: Failed to get {interval} {periodicity} history for {_symbol}", OutputIcon.Warning, OutputType.Alerts);
                            Stop();
                            return;
                        }
                    }
                }

                _needNewData = false;
                _historyData = neededHistoryData;
                // Every tick interval starts at a count of zero.
                _ticksCount = new Dictionary<int, int>();
                lock (_historyData)
                {
                    if (_historyData.TryGetValue(ManagerPeriodicity.Tick, out var newHistoryData))
                    {
                        foreach (var interval in newHistoryData.Keys)
                        {
                            _ticksCount.Add(interval, 0);
                        }
                    }
                }
                // A non-null _lastUpdateTime lets UpdateData accept quotes; clearing _cacheData
                // afterwards makes the next quote replay the queue first.
                _lastUpdateTime = endDate;
                _cacheData = false;

                // Registers the series needed by a leg's conditions and by whichever risk levels
                // are enabled.
                void HandleLeg(LoopSystemLeg leg)
                {
                    foreach (var condition in leg.Conditions)
                    {
                        HandleCondition(condition.Periodicity, condition.Interval);
                    }

                    var rl1 = leg.RiskLevel1;
                    if (leg.RiskLevel1Enabled && rl1 != null)
                    {
                        HandleCondition(rl1.Periodicity, rl1.Interval);
                    }

                    var rl2 = leg.RiskLevel2;
                    if (leg.RiskLevel2Enabled && rl2 != null)
                    {
                        HandleCondition(rl2.Periodicity, rl2.Interval);
                    }
                }

                // A pair is registered once even if several conditions use it; for example, two
                // 5-minute conditions and a 5-minute risk level share one list. An interval of
                // zero or less adds the periodicity with no list, so nothing is fetched for it.
                void HandleCondition(ManagerPeriodicity periodicity, int interval)
                {
                    if (!neededHistoryData.TryGetValue(periodicity, out var inner))
                    {
                        inner = new Dictionary<int, List<BarData>>();
                        neededHistoryData.Add(periodicity, inner);
                    }

                    if (interval > 0 && inner.ContainsKey(interval) == false)
                    {
                        inner.Add(interval, new List<BarData>());
                    }
                }
            }

            // No series at all means nothing can be evaluated. A Symbol change empties
            // _historyData without setting _needNewData, and this branch sets it so the next Run
            // reloads.
            if (_historyData == null || _historyData.Count == 0)
            {
                _needNewData = true;
                Stop();
                return;
            }

            // Each pass picks a side, then follows forward links until a stop-loss leg fills or a
            // leg has no onward links, and then starts over; only IsRunning turning false ends it.
            while (true)
            {
                LoopSide? side = null;
            RunnigStepIndex = -1;
                var entryPrice = 0d;

                var highPrice = 0d;
                var lowPrice = 0d;

                var lastPrice = 0d;
                List<LegLinkInfo> forwardLinks = null;

                if (IsRunning == false) break;

                // With both loops enabled, first-step legs are tested alternately: leg 0 Buy, leg
                // 0 Sell, leg 1 Buy, leg 1 Sell and so on, until one of them fills and fixes the
                // side.
                if (_system.IsBuyLoop && _system.IsSellLoop)
                {
                    RunnigStepIndex = 0;
                    var tempSide = M4.LoopSide.Buy;
                    var runningStepIndex = 0;
                    var legIndex = 0;
                    while (side == null)
                    {
                        // Returning here ends the whole method, not just the side search.
                        if (IsRunning == false) return;

                        RunnigStepIndex = runningStepIndex = 0;
                        LoopSide = tempSide;
                        
                        // Awaits until every condition of the leg has produced a result or the
                        // system stops.
                        var firstStepCurrentResult = await CalculateLeg(tempSide, 0, legIndex, entryPrice);
                        // True once legIndex has passed the first buy step's regular legs; such a
                        // leg is a stop and cannot choose the side.
                        var hasNewLeft = legIndex >= _system.BuySteps[0].Legs.Count;
                        if (!hasNewLeft && GetConditionFulfillment(tempSide, firstStepCurrentResult.Value).IsFulFilled())
                        {
                            side = tempSide;
                            var currentStep = GetCurrentSteps(side.Value)[runningStepIndex];
                            var leg = currentStep.Legs[legIndex];
                            forwardLinks = leg.ForwardLinks;
                            // The first fill is posted with firstStep set, and its price becomes
                            // the entry, high, low and last price.
                            var td = GetTradePanelData(tempSide, firstStepCurrentResult, currentStep, leg.IsStopLoss, legIndex, leg, firstStep: true);
                            _postData(td);
                            lowPrice = highPrice = entryPrice = lastPrice = lastPrice = firstStepCurrentResult.FulFillmentPrice;
                            break;
                        }

                        // After the Sell test, the search moves to the next leg and goes back to
                        // Buy.
                        if (tempSide == M4.LoopSide.Buy)
                        {
                            tempSide = M4.LoopSide.Sell;
                        }
                        else
                        {
                            tempSide = M4.LoopSide.Buy;
                            legIndex++;

                            // When a stop leg was just tested and its result value is positive,
                            // the scan restarts from leg 0.
                            if (hasNewLeft)
                            {
                                var resultVal = firstStepCurrentResult.Value.Result;
                                if (resultVal > 0)
                                {
                                    legIndex = 0;
                                }
                            }

                            // Counts the stops as well, so the index runs through them before
                            // wrapping; with 3 legs and 2 stops it takes values 0 to 4.
                            var totalLegs = _system.BuySteps[0].Legs.Count + _system.BuySteps[0].Stops.Count;

                            if (legIndex >= totalLegs)
                            {
                                legIndex = 0;
                            }
                        }
                    }
                }
                else if (_system.IsBuyLoop || _system.IsSellLoop)
                {
                    // A single-loop system takes its side directly, with no first-step test.
                    side = _system.IsBuyLoop ? M4.LoopSide.Buy : M4.LoopSide.Sell;
                }

                LoopSide = side;

                // A system that is neither a buy nor a sell loop has no side, so this pass does
                // nothing and the outer loop begins another.
                if (side != null)
                {
                    var actualSide = side.Value;
                    var currentSteps = GetCurrentSteps(actualSide);

                    // After a dual-loop first fill, evaluation continues from that leg's forward
                    // links; otherwise links are built to every leg and stop of step 0.
                    if (forwardLinks != null && forwardLinks.Count > 0)
                    {
                        RunnigStepIndex = forwardLinks[0].StepIndex;
                    }
                    else
                    {
                        forwardLinks = new List<LegLinkInfo>();

                        var currentStep = currentSteps[0];
                        for (var index = 0; index < currentStep.Legs.Count; index++)
                        {
                            forwardLinks.Add(new LegLinkInfo
                            {
                                Side = actualSide,
                                StepIndex = 0,
                                LegIndex = index,
                                IsStopLoss = false,
                            });
                        }

                        for (var index = 0; index < currentStep.Stops.Count; index++)
                        {
                            forwardLinks.Add(new LegLinkInfo
                            {
                                Side = actualSide,
                                StepIndex = 0,
                                LegIndex = index,
                                IsStopLoss = true,
                            });
                        }

                        RunnigStepIndex = 0;
                    }

                    // Links are tested one per iteration; an unfulfilled link moves on to the next
                    // and the list wraps around.
                    var linkIndex = 0;

                    var restart = false;
                    while (restart == false)
                    {
                        if (IsRunning == false) break;

                        if (forwardLinks.Count == 0)
                        {
                            Stop();
                            return;
                        }

                        var link = forwardLinks[linkIndex];

                        var currentStep = currentSteps[link.StepIndex];

                        // Stop legs use the index after the regular legs; for example, with 3
                        // legs, stop 1 becomes leg index 4.
                        var legIndex = link.IsStopLoss ? currentStep.Legs.Count + link.LegIndex : link.LegIndex;

                        // Evaluation uses the link's side, while fulfillment below is judged
                        // against the side chosen for this cycle.
                        var result = await CalculateLeg(link.Side, link.StepIndex, legIndex, entryPrice);

                        var fullFilled = GetConditionFulfillment(actualSide, result.Value).IsFulFilled();
                        if (fullFilled)
                        {
                            // A fill on step 0 resets the entry; fills on later steps widen the
                            // high and low extremes.
                            if (link.StepIndex == 0)
                            {
                                //first step
                                lowPrice = highPrice = entryPrice = lastPrice = lastPrice = result.FulFillmentPrice;
                            }
                            else
                            {
                                if (result.High > highPrice)
                                {
                                    highPrice = result.High;
                                }

                                if (result.Low < lowPrice)
                                {
                                    lowPrice = result.Low;
                                }

                                lastPrice = result.FulFillmentPrice;
                            }

                            // Both are measured from the entry in the trade's direction. Buy entry
                            // 100, low 97, high 105 gives drawDown -3 and drawUp 5; Sell with the
                            // same prices gives -5 and 3.
                            double drawDown, drawUp;
                            if (side == M4.LoopSide.Buy)
                            {
                                drawDown = lowPrice - entryPrice;
                                drawUp = highPrice - entryPrice;
                            }
                            else
                            {
                                drawDown = entryPrice - highPrice;
                                drawUp = entryPrice - lowPrice;
                            }

                            var leg = legIndex < currentStep.Legs.Count ? currentStep.Legs[legIndex] : currentStep.Stops[legIndex - currentStep.Legs.Count];

                            // A stop-loss fill ends the cycle; a regular fill continues with that
                            // leg's own links, starting at the first.
                            if (link.IsStopLoss)
                            {
                                restart = true;
                            }
                            else
                            {
                                forwardLinks = leg.ForwardLinks;
                                linkIndex = 0;

                                if (forwardLinks.Count > 0)
                                {
                                    RunnigStepIndex = forwardLinks[0].StepIndex;
                                }
                            }

                            // The index passed here counts within Legs or within Stops, not the
                            // combined index used for evaluation.
                            var td = GetTradePanelData(actualSide, result, currentStep, link.IsStopLoss, link.LegIndex, leg);
                            td.DrawDown = drawDown;
                            td.DrawUp = drawUp;
                            _postData(td);
                        }
                        else
                        {
                            linkIndex++;
                            if (linkIndex >= forwardLinks.Count)
                            {
                                linkIndex = 0;
                            }
                        }

                        // A leg with no onward links ends the cycle, so the next pass chooses a
                        // side again.
                        if (forwardLinks == null || forwardLinks.Count == 0)
                        {
                            restart = true;
                        }
                    }

                    // Cleared so the next pass searches for its side from scratch.
                    side = null;
                    forwardLinks = null;
                }
            }
        }

        private void SendOrders(LoopSide actualSide, bool isStep1, bool isStopLoss)
        {
            if (actualSide == M4.LoopSide.Buy)
            {
                if (isStopLoss)
                {
                }
            }
            else
            {
                if (isStopLoss)
                {
                }
            }
        }

        /// <summary>
        /// Clearing IsRunning first makes the polling loops exit; the side, step index and
        /// _lastCalculatedDate are reset so the next run evaluates from the earliest bars.
        /// _needNewData is not touched, so loaded history is reused.
        /// </summary>
        public void Stop()
        {
            IsRunning = false;
            RunnigStepIndex = -1;
            LoopSide = null;
            _lastCalculatedDate = DateTime.MinValue;
            if (_thread != null)
            {
                _thread.Abort();
                _thread = null;
            }
            LoopSystemUpdated?.Invoke(this, LoopSystemUpdateKind.Field);
        }

        /// <summary>
        /// A null wrapper or one that does not unwrap leaves the current system running and
        /// untouched.
        /// </summary>
        public void SetSystem(ItemWrapper systemItem)
        {
            if (systemItem == null) return;

            var system = StoreSecurity.GetWrappedObject<LoopSystem>(systemItem);
            if (system == null) return;

            Stop();
            _system = system;
            _needNewData = true;
            // A system with both loops seeds Values from its buy steps.
            var side = system.IsBuyLoop ? M4.LoopSide.Buy : M4.LoopSide.Sell;

            Values.Clear();
            var steps = GetCurrentSteps(side);
            // Without steps, Values stays empty and no Values event is raised.
            if (steps == null) return;

            var result = side == M4.LoopSide.Buy ? LoopSystemResult.BuyNoFill : LoopSystemResult.SellNoFill;
            for (var index = 0; index < steps.Count; index++)
            {
                var dic = new Dictionary<int, List<LoopSystemResult>>();
                Values.Add(index, dic);
                var step = steps[index];
                for (var legIndex = 0; legIndex < step.Legs.Count; legIndex++)
                {
                    // One no-fill entry per condition; a leg with 3 conditions gets a list of
                    // three.
                    var list = Enumerable.Repeat(result, step.Legs[legIndex].Conditions.Count).ToList();

                    dic.Add(legIndex, list);
                }

                for (var legIndex = 0; legIndex < step.Stops.Count; legIndex++)
                {
                    // Stops are keyed after the regular legs, matching how CalculateLeg addresses
                    // them.
                    var value = step.Legs.Count + legIndex;
                    var list = Enumerable.Repeat(result, step.Stops[legIndex].Conditions.Count).ToList();
                    dic.Add(value, list);
                }
            }
            LoopSystemUpdated?.Invoke(this, LoopSystemUpdateKind.Values);
        }

        /// <summary>
        /// Called once for each live quote; it extends the last bar of every loaded series or opens
        /// a new one.
        /// </summary>
        public void UpdateData(WrappedQuote pu)
        {
            if (_lastUpdateTime == null) return;
            if (_cacheData == true && _emptyingCache == false)
            {
                _updatesCache.Add(pu);
                return;
            }

            // The queued quotes are applied before the current one, so bars see quotes in arrival
            // order.
            if (_cacheData == false && _updatesCache.Count > 0 && _emptyingCache == false)
            {
                _emptyingCache = true;
                for (var i = 0; i < _updatesCache.Count; i++)
                {
                    UpdateData(_updatesCache[i]);
                }
                _updatesCache.Clear();
                _emptyingCache = false;
            }
            // Set before the bar tests, so IsBarComplete judges each bar against this quote's
            // time.
            _lastUpdateTime = pu.Timestamp;
            List<ManagerPeriodicity> keys;

            // The keys are copied under the lock so the loop below does not hold it while bars are
            // updated.
            lock (_historyData)
            {
                keys = _historyData.Keys.ToList();
            }

            for (var index = 0; index < keys.Count; index++)
            {
                var periodicity = keys[index];
                Dictionary<int, List<BarData>> bars;
                lock (_historyData)
                {
                    _historyData.TryGetValue(periodicity, out bars);
                }

                if (bars == null || bars.Count == 0) continue;

                var intervals = bars.Keys.ToList();
                for (var j = 0; j < bars.Keys.Count; j++)
                {
                    var interval = intervals[j];
                    var intervalBars = bars[interval];

                    lock (intervalBars)
                    {
                        // Each list holds at least one bar, since an empty fetch stops the system
                        // before history is published.
                        var bar = intervalBars.Last();

                        // Tick trace with interval 3: a quote opens a bar at count 0, the next
                        // three raise the count to 3, and the fifth quote opens a new bar. For
                        // time bars, if ToSeconds gives 60 and the interval is 5, a bar at 10:00
                        // takes quotes until 10:04:59 and a quote at 10:05:00 opens a new bar.
                        if (IsBarComplete(periodicity, interval, bar) == false || bar.TradeDate == pu.Timestamp)
                        {
                            if (periodicity == ManagerPeriodicity.Tick)
                            {
                                lock (_ticksCount)
                                {
                                    _ticksCount[interval]++;
                                }
                            }

                            RealtimeHelper.UpdateBar(bar, pu.Last, pu.Volume, pu.AdditionalFields);
                        }
                        else
                        {
                            if (periodicity == ManagerPeriodicity.Tick)
                            {
                                lock (_ticksCount)
                                {
                                    _ticksCount[interval] = 0;
                                }
                            }

                            var b = BarFactory.Create(pu);
                            // The new bar's time is rounded to the periodicity, so later
                            // elapsed-time checks measure from the bar's start.
                            b.TradeDate = HistoricalHelper.RoundTime(b.TradeDate, periodicity);
                            intervalBars.Add(b);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Returns the system's list for that side as it stands, which may be null.
        /// </summary>
        private List<IxreTiaStep> GetCurrentSteps(LoopSide side)
        {
            var currentSteps = side == M4.LoopSide.Buy ? _system.BuySteps : _system.SellSteps;
            return currentSteps;
        }

        /// <summary>
        /// The image is looked up by the leg's image name.
        /// </summary>
        private TradePanelData GetTradePanelData(LoopSide side, LegCalculationResult legResult, IxreTiaStep step, bool isStopLoss, int legIndex, LoopSystemLeg leg, bool firstStep = false)
        {
            return new TradePanelData(_system.Name, _symbol,
                GetImageByStepName(leg.LegImage),
                legResult.FulFillmentPrice, 0, 0,
                legResult.RiskLevel, legResult.FulFillmentDate, side, step, isStopLoss, legIndex, leg, firstStep);
        }

        /// <summary>
        /// Buy needs Result 1, and then ReverseResult -1 gives BuyTrue while any other value gives
        /// BuyFalse; otherwise the result is BuyNoFill. Sell mirrors this: ReverseResult -1 is
        /// needed, and then Result 1 gives SellTrue. For example, Buy with Result 1 and
        /// ReverseResult 0 gives BuyFalse.
        /// </summary>
        private LoopSystemResult GetConditionFulfillment(LoopSide side, Chart.ChartTools.TSIndicators.Base.TSIndicatorResult value)
        {
            var result = LoopSystemResult.SellError;
            switch (side)
            {
                case M4.LoopSide.Buy:
                    if (value.Result == 1)
                        result = value.ReverseResult != -1 ? LoopSystemResult.BuyFalse : LoopSystemResult.BuyTrue;
                    else
                        result = LoopSystemResult.BuyNoFill;

                    break;
                case M4.LoopSide.Sell:
                    if (value.ReverseResult == -1)
                        result = value.Result != 1 ? LoopSystemResult.SellFalse : LoopSystemResult.SellTrue;
                    else
                        result = LoopSystemResult.SellNoFill;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(side), side, null);
            }
            return result;
        }

        /// <summary>
        /// Evaluates every condition of a leg one after another, in rounds, until each has produced a
        /// result or the system stops. It records each condition's state in Values, advances
        /// _lastCalculatedDate and, on a fill, computes the risk level.
        /// </summary>
        private async Task<LegCalculationResult> CalculateLeg(LoopSide side, int stepIndex, int legIndex, double entryPrice)
        {
            var result = new LegCalculationResult();
            var results = new List<Chart.ChartTools.TSIndicators.Base.TSIndicatorResult>();
            var step = GetCurrentSteps(side)[stepIndex];
            DateTime? maxDate = null;

            // Indexes at or past Legs.Count address stops, as in StartCalculations.
            var leg = legIndex < step.Legs.Count ? step.Legs[legIndex] : step.Stops[legIndex - step.Legs.Count];

            var isDataWaited = false;
            // Each round rebuilds results from scratch; a round in which any condition adds
            // nothing repeats after a 500 ms wait. A leg with no conditions skips the loop.
            while (results.Count < leg.Conditions.Count)
            {
                if (IsRunning == false) break;

                var taskss = new List<Task>();
                // Each round gathers a fresh result for every condition.
                results.Clear();

                for (var currentConditionIndex = 0; currentConditionIndex < leg.Conditions.Count; currentConditionIndex++)
                {
                    // Conditions run one after another, so a later condition sees the maxDate an
                    // earlier one set.
                    await CalculateCondition(currentConditionIndex);
                }

                async Task CalculateCondition(int currentConditionIndex)
                {
                    var scrCondition = leg.Conditions[currentConditionIndex];

                    // If the condition is "Price Offset", then there is no script - calculate the offset right here
                    if (scrCondition.IsOffset)
                    {
                        BarData offsetBar = null;
                        // Reads bars up to _lastCalculatedDate plus the next one, so Last() is the
                        // first bar past that date when one exists.
                        var lastData = GetHistoricalData(scrCondition, _lastCalculatedDate).Last();
                        // Only a bar newer than the last evaluated one is tested; otherwise this
                        // condition adds nothing and the round repeats.
                        if (lastData.TradeDate > _lastCalculatedDate)
                        {
                            // A positive offset needs a rise of at least that much from the entry,
                            // a negative one a fall. Entry 100 with offset 2 fills at 102.5
                            // (difference 2.5); offset -2 fills at 97 (difference -3).
                            var priceDif = RelativeStrengthExtensions.Calculate(scrCondition.PriceField, lastData) - entryPrice;
                            if (scrCondition.OffsetValue > 0)
                            {
                                if (priceDif >= (double)scrCondition.OffsetValue)
                                {
                                    offsetBar = lastData;
                                }
                            }
                            else
                            {
                                if (priceDif <= (double)scrCondition.OffsetValue)
                                {
                                    offsetBar = lastData;
                                }
                            }

                            if (offsetBar != null)
                            {
                                result.FulFillmentPrice = offsetBar.ClosePrice;
                                result.High = Math.Max(result.High, offsetBar.HighPrice);
                                result.Low = Math.Min(result.Low, offsetBar.LowPrice);

                                // Offset exceeded, finish the Leg
                                var res = new Chart.ChartTools.TSIndicators.Base.TSIndicatorResult { ReverseResult = 0, Result = 0 };
                                // Builds a result in the shape GetConditionFulfillment reads for
                                // the side.
                                if (side == M4.LoopSide.Buy)
                                    res.Result = 1;
                                else if (side == M4.LoopSide.Sell)
                                    res.ReverseResult = -1;
                                results.Add(res);
                                Values[stepIndex][legIndex][currentConditionIndex] = GetConditionFulfillment(side, res);
                                if (isDataWaited)
                                {
                                    LoopSystemUpdated?.Invoke(this, LoopSystemUpdateKind.Values);
                                }
                            }
                            else
                            {
                                // Offset not yet exceeded, this condition is NoFill for now
                                var res = new Chart.ChartTools.TSIndicators.Base.TSIndicatorResult { ReverseResult = 0, Result = 0 };
                                if (side == M4.LoopSide.Buy)
                                    res.Result = -1;
                                else if (side == M4.LoopSide.Sell)
                                    res.ReverseResult = 1;
                                results.Add(res);
                                Values[stepIndex][legIndex][currentConditionIndex] = GetConditionFulfillment(side, res);
                                if (isDataWaited)
                                {
                                    LoopSystemUpdated?.Invoke(this, LoopSystemUpdateKind.Values);
                                }
                            }

                            // maxDate tracks the newest bar used in this leg evaluation and
                            // becomes _lastCalculatedDate afterwards.
                            if (maxDate == null || maxDate < lastData.TradeDate)
                            {
                                maxDate = lastData.TradeDate;
                                if (maxDate == null || maxDate < lastData.TradeDate)
                                {
                                    results.Clear();
                                }
                            }
                        }

                        return;
                    }

                    // An empty formula adds no result, so the leg keeps waiting.
                    var formulaText = await StoreSecurity.GetWrappedObject<RelativeStrengthFormula>(scrCondition.Formula).GetFormula();
                    if (string.IsNullOrEmpty(formulaText)) return;
                    var maxBars = Script.GetMaxBars(formulaText);

                    var vals = new List<BarData>();

                    // If the loop system is being resumed, continue counting from the last calculated date
                    if (maxDate == null)
                    {
                        var values = GetHistoricalData(scrCondition, _lastCalculatedDate, maxBars);
                        if (values == null) return;
                        vals = values;

                        if (vals.Count > 0)
                            maxDate = vals.Last().TradeDate;
                    }
                    else
                    {
                        var values = GetHistoricalData(scrCondition, maxDate.Value, maxBars);
                        if (values == null) return;
                        vals = values;

                        // When too few bars end at maxDate, it tries again from
                        // _lastCalculatedDate; if that is enough, maxDate moves and results are
                        // cleared, which forces another round so earlier conditions are recomputed
                        // on the new date.
                        if (vals.Count < maxBars)
                        {
                            var valuesHalfMax = GetHistoricalData(scrCondition, _lastCalculatedDate, maxBars);
                            if (valuesHalfMax == null) return;
                            vals = valuesHalfMax;
                            if (vals.Count >= maxBars)
                            {
                                maxDate = vals.Last().TradeDate;
                                results.Clear();
                                return;
                            }
                        }
                    }

                    // Too few bars, or a still-forming last bar under close-based validation,
                    // leaves the condition without a result and makes the round repeat.
                    if (vals.Count < maxBars || scrCondition.ValidationBasis == ConditionValidationBasis.Close && IsBarComplete(scrCondition.Periodicity, scrCondition.Interval, vals.Last()) == false)
                    {
                        return;
                    }

                    if (IsRunning == false) return;

                    // Each evaluated condition overwrites the fill price, so the last one to get
                    // this far decides it.
                    result.FulFillmentPrice = vals.Last().ClosePrice;
                    result.High = Math.Max(result.High, vals.Max(b => b.HighPrice));
                    result.Low = Math.Min(result.Low, vals.Min(b => b.LowPrice));

                    // Each bar's close is replaced by the price the condition selects, so the
                    // script sees that value as the close.
                    var newValues = new List<BarData>();
                    foreach (var v in vals)
                    {
                        var val = RelativeStrengthExtensions.Calculate(scrCondition.PriceField, v);
                        newValues.Add(BarFactory.Create(v.TradeDate, v.OpenPrice, v.HighPrice, v.LowPrice, val, v.Volume));
                    }

                    var fullFilled = CalculateScriptResult(side, formulaText, newValues);

                    results.Add(fullFilled);
                    Values[stepIndex][legIndex][currentConditionIndex] = GetConditionFulfillment(side, fullFilled);
                    if (isDataWaited)
                    {
                        LoopSystemUpdated?.Invoke(this, LoopSystemUpdateKind.Values);
                    }
                }

                await Task.WhenAll(taskss);

                // After the first wait, isDataWaited is set, so later condition updates raise
                // Values events as soon as they happen.
                async Task WaitForData()
                {
                    isDataWaited = true;
                    await Task.Delay(500);
                    Application.DoEvents();
                }

                await WaitForData();
            }

            LoopSystemUpdated?.Invoke(this, LoopSystemUpdateKind.Values);

            // Advances the shared date so the next leg starts from the bar this one ended on.
            if (maxDate != null)
            {
                _lastCalculatedDate = maxDate.Value;
            }

            // A leg is fulfilled only when every condition produced a result and all agree: Result
            // 1 for Buy, ReverseResult -1 for Sell. Leaving early on Stop leaves results short, so
            // the leg is not fulfilled.
            var fullFill = false;
            switch (side)
            {
                case M4.LoopSide.Buy:
                    if (results.Any(r => r.Result != 1) || results.Count != leg.Conditions.Count)
                    {
                        result.Value.Result = -1;
                    }
                    else
                    {
                        result.Value.Result = 1;
                        fullFill = true;
                    }
                    break;
                case M4.LoopSide.Sell:
                    if (results.Any(r => r.ReverseResult != -1) || results.Count != leg.Conditions.Count)
                    {
                        result.Value.ReverseResult = 1;
                    }
                    else
                    {
                        result.Value.ReverseResult = -1;
                        fullFill = true;
                    }
                    break;
            }

            if (fullFill)
            {
                result.FulFillmentDate = _lastCalculatedDate;

                // RiskLevel1 takes precedence over RiskLevel2. Its formula is always run as Buy,
                // its bars stop at the fill date with no bar after it, and the risk level is the
                // script's last Result.
                if (leg.RiskLevel1Enabled && leg.RiskLevel1 != null)
                {
                    var formulaText = await StoreSecurity.GetWrappedObject<RelativeStrengthFormula>(leg.RiskLevel1.Formula).GetFormula();
                    var maxBars = Script.GetMaxBars(formulaText);
                    var history = GetHistoricalData(leg.RiskLevel1, _lastCalculatedDate, maxBars, false);
                    if (history != null && history.Count >= maxBars)
                    {
                        var values = new List<BarData>();
                        foreach (var h in history)
                        {
                            var val = RelativeStrengthExtensions.Calculate(leg.RiskLevel1.PriceField, h);
                            values.Add(BarFactory.Create(h.TradeDate, val, h.Volume));
                        }

                        var riskLevel = CalculateScriptResult(M4.LoopSide.Buy, formulaText, values).Result;
                        if (riskLevel != null)
                        {
                            result.RiskLevel = riskLevel.Value;
                        }
                    }
                }
                else if (leg.RiskLevel2Enabled && leg.RiskLevel2 != null)
                {
                    // Reads up to 200 bars ending at the fill date; if fewer exist,
                    // GetHistoricalData extends forward from the first one.
                    var values = GetHistoricalData(leg.RiskLevel2, _lastCalculatedDate, 200, false);
                    if (values != null)
                    {
                        result.RiskLevel = TasdkHelper.Indicator(leg.RiskLevel2.DefaultIndicator, Symbol.Name, SelectedFeedKey, values, leg.RiskLevel2.PriceField);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Evaluates the formula over the bars and keeps its last value. Missing fields get side
        /// defaults: Buy turns a null Result into -1 and Sell into 1, and ReverseResult becomes 0.
        /// On an exception, a warning is written and whatever result exists so far is returned.
        /// </summary>
        private Chart.ChartTools.TSIndicators.Base.TSIndicatorResult CalculateScriptResult(LoopSide side, string formulaText, List<BarData> values)
        {
            var result = new Chart.ChartTools.TSIndicators.Base.TSIndicatorResult();
            try
            {
                result = _scriptManager.GetSeries(formulaText, Symbol.Name, SelectedFeedKey, values).GetResultLastValue();

                switch (side)
                {
                    case M4.LoopSide.Buy:
                        result.Result = result.Result ?? -1;
                        result.ReverseResult = result.ReverseResult ?? 0;
                        break;
                    case M4.LoopSide.Sell:
                        result.Result = result.Result ?? 1; 
                        result.ReverseResult = result.ReverseResult ?? 0;
                        break;
                }
            }
            catch (Exception ex)
            {
                frmMain.GInstance.WriteWarningOutput(ex.Message, OutputIcon.Warning, OutputType.Alerts);
            }

            return result;
        }

        /// <summary>
        /// Returns null when the series is not loaded. With bars dated 1 to 10 and lastDate 5,
        /// addNext gives bars 1 to 6; with maxBars 8 that is too few, so it takes 8 bars from bar
        /// 1, giving 1 to 8.
        /// </summary>
        private List<BarData> GetHistoricalData(LoopSystemLegCondition condition, DateTime lastDate, int? maxBars = null, bool addNext = true)
        {
            List<BarData> bars = null;

            bool TryGetHistoricalData()
            {
                bool result;
                lock (_historyData)
                {
                    result = _historyData.TryGetValue(condition.Periodicity, out var val) 
                             && val.TryGetValue(condition.Interval, out bars);
                }

                return result;
            }

            if (!TryGetHistoricalData() || bars == null) return null;

            List<BarData> historicalData;
            lock (bars)
            {
                // ToList builds a new list under the list's lock, so later appends by UpdateData
                // do not change what the caller holds.
                historicalData = bars.Where(b => b.TradeDate <= lastDate).ToList();
                if (addNext)
                {
                    if (historicalData.Count != bars.Count)
                    {
                        // The next bar is added unless it has the same date as the last one
                        // selected; with no bars at or before lastDate, the first bar is taken.
                        if (historicalData.Count == 0 || historicalData.Last().TradeDate != bars[historicalData.Count].TradeDate)
                        {
                            historicalData.Add(bars[historicalData.Count]);
                        }
                    }
                }

                if (maxBars != null)
                {
                    if (historicalData.Count < maxBars)
                    {
                        var firstVal = historicalData.First();
                        historicalData = bars.Where(b => b.TradeDate >= firstVal.TradeDate).Take(maxBars.Value).ToList();
                    }
                }
            }

            return historicalData;
        }

        /// <summary>
        /// Reuses a non-empty list already cached for the pair; otherwise it requests 500 bars
        /// ending at endDate.
        /// </summary>
        private async Task<List<BarData>> GetHistory(ManagerPeriodicity periodicity, int interval, DateTime endDate)
        {
            lock (_historyData)
            {
                if (_historyData.TryGetValue(periodicity, out var bars) && bars.TryGetValue(interval, out var history)
                    && history.Count > 0)
                {
                    return history;
                }
            }
            
            var result = await _dataManager.GetHistoryAsync(SelectedFeedKey, _symbol, periodicity, interval, 500, null, endDate);
            return result.Data;
        }

        /// <summary>
        /// Tick bars are complete once their count reaches the interval. Time bars are incomplete
        /// only while the last update lies between 0 and the bar's length after its start, so any
        /// other case, and having no update yet, counts as complete.
        /// </summary>
        private bool IsBarComplete(ManagerPeriodicity periodicity, int interval, BarData bar)
        {
            var result = true;
            if (periodicity == ManagerPeriodicity.Tick && _ticksCount.TryGetValue(interval, out var ticks))
            {
                var completed = ticks >= interval;
                return completed;
            }

            if (_lastUpdateTime != null)
            {
                var barTimeSpan = periodicity.ToSeconds() * interval;
                var difference = (long)(_lastUpdateTime.Value - bar.TradeDate).TotalSeconds;
                if (difference >= 0 && difference < barTimeSpan)
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Trims the name and tries it as given, then with "Buy" appended, so "Active" finds
        /// "ActiveBuy"; a blank name or no match returns null.
        /// </summary>
        private Image GetImageByStepName(string name)
        {
            if (!string.IsNullOrWhiteSpace(name))
            {
                name = name.Trim();
                if (_stepNamesImages.TryGetValue(name, out var img))
                {
                    return img;
                }

                name = name + "Buy";
                if (_stepNamesImages.TryGetValue(name, out img))
                {
                    return img;
                }
            }

            return null;
        }

        private readonly Dictionary<string, Image> _stepNamesImages = new Dictionary<string, Image>
        {
            {"PreActiveBuy", Resources._1B_PreActive_Buy},
            {"DismissedBuy", Resources._2B_Dismissed_Buy},
            {"ActiveBuy", Resources._3B_Active_Buy},
            {"HalfClosureBuy", Resources._4B_HalfClosure_Buy},
            {"ThirdClosureBuy", Resources._5B_ThirdClosure_Buy},
            {"TwoThirdsClosureBuy", Resources._6B_TwoThirdsClosure_Buy},
            {"FullClosureBuy", Resources._7B_FullClosure_Buy},
            {"StopEllectedBuy", Resources._8B_StopEllected_Buy},
            {"PendingPreActiveBuy", Resources._9B_PendingPreActive_Buy},
            {"PendingActiveBuy", Resources._10B_PendingActive_Buy},
            {"PendingHalfClosureBuy", Resources._11B_PendingHalfClosure_Buy},
            {"PendingThirdClosureBuy", Resources._12B_PendingThirdClosure_Buy},
            {"PendingTwoThirdsClosureBuy", Resources._13B_PendingTwoThirdsClosure_Buy},
            {"PendingFull_ClosureBuy", Resources._14B_PendingFull_Closure_Buy},
            {"PendingStopBuy", Resources._15B_PendingStop_Buy},
            {"PreActiveSell", Resources._1A_PreActive_Sell},
            {"DismissedSell", Resources._2A_Dismissed_Sell},
            {"ActiveSell", Resources._3A_Active_Sell},
            {"HalfClosureSell", Resources._4A_HalfClosure_Sell},
            {"ThirdClosureSell", Resources._5A_ThirdClosure_Sell},
            {"TwoThirdsClosureSell", Resources._6A_TwoThirdsClosure_Sell},
            {"FullClosureSell", Resources._7A_FullClosure_Sell},
            {"StopEllectedSell", Resources._8A_StopEllected_Sell},
            {"PendingPreActiveSell", Resources._9A_PendingPreActive_Sell},
            {"PendingActiveSell", Resources._10A_PendingActive_Sell},
            {"PendingHalfClosureSell", Resources._11A_PendingHalfClosure_Sell},
            {"PendingThirdClosureSell", Resources._12A_PendingThirdClosure_Sell},
            {"PendingTwoThirdsClosureSell", Resources._13A_PendingTwoThirdsClosure_Sell},
            {"PendingFull_ClosureSell", Resources._14A_PendingFull_Closure_Sell},
            {"PendingStopSell", Resources._15A_PendingStop_Sell},
            {"Milestone1", Resources._16_Milestone_1},
            {"Milestone2", Resources._17_Milestone_2},
            {"Milestone3", Resources._18_Milestone_3},
            {"Milestone4", Resources._19_Milestone_4},
            {"Milestone5", Resources._20_Milestone_5},
        };
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Only IsRunningImg and Side are announced through this method.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
