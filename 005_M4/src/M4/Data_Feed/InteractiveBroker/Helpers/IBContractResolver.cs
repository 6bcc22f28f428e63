/*
 * Resolves Interactive Brokers contracts for a symbol key through an EClientSocket, keeps the
 * resolved ones in a process-wide cache, and converts between display descriptions and the IB
 * codes for security types, exchanges and currencies. GetContract is the main entry: it checks the
 * cache, then calls ResolveContract, which goes through ResolveAllContracts. That dispatcher picks
 * either a direct contract-details request or a pattern search, which filters matches with
 * DoesMatch and fetches details for each hit. Each request takes an id from the wrapper,
 * subscribes a handler to a wrapper event, sends the request and returns a task that the handler
 * completes; a continuation then unsubscribes. The code tables are filled once in the static
 * constructor and only read afterwards.
 */
using IBApi;
using M4.Data_Feed.Basics.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace M4.Data_Feed.InteractiveBroker.Helpers
{
    /// <summary>
    /// Static extension helpers on EClientSocket, so every caller shares the same contract cache
    /// and code tables.
    /// </summary>
    public static class IBContractResolver
    {
        /// <summary>
        /// Pairs an IB code (Name) with its human-readable text (Description); the lookup methods
        /// below search these pairs in either direction.
        /// </summary>
        private class NameDescriptionItem
        {
            /// <summary>
            /// The code sent to or received from IB, such as "STK" or "USD"; the first entry of
            /// each table has an empty code.
            /// </summary>
            public string Name { get; }
            /// <summary>
            /// The display text returned by the GetAvailable methods and accepted by the GetXxxName
            /// methods.
            /// </summary>
            public string Description { get; }

            /// <summary>
            /// Both values are stored as given and never change afterwards, so the tables can be
            /// shared freely between static methods.
            /// </summary>
            public NameDescriptionItem(string name, string description)
            {
                Name = name;
                Description = description;
            }
        }

        /// <summary>
        /// Collection to store all resolved contracts
        /// </summary>
        private static readonly List<Contract> _contracts;

        /// <summary>
        /// Collection to store all security types recognized by IB
        /// </summary>
        private static readonly List<NameDescriptionItem> _securityTypes;

        /// <summary>
        /// Collection to store all global exchanges recognized by IB
        /// </summary>
        private static readonly List<NameDescriptionItem> _exchanges;

        /// <summary>
        /// Collection to store all currencies recognized by IB
        /// </summary>
        private static readonly List<NameDescriptionItem> _currencies;

        /// <summary>
        /// Runs once before first use of the class, so the tables and the cache are ready before
        /// any method reads them.
        /// </summary>
        static IBContractResolver()
        {
            // Entry order matters: GetContract tries these codes in exactly this order and stops
            // at the first hit, and GetAvailableSecurityTypes returns descriptions in this same
            // order. The leading empty code means any type, because IsMatchOrEmpty treats a blank
            // filter as matching everything.
            _securityTypes = [
                new NameDescriptionItem(string.Empty, "All Instrument Types"),
                new NameDescriptionItem("BOND", "Bond"),
                new NameDescriptionItem("CMDTY", "Commodity (Physical)"),
                new NameDescriptionItem("CFD", "Contract for Difference (CFD)"),
                new NameDescriptionItem("CASH", "Forex"),
                new NameDescriptionItem("FOP", "Futures Options"),
                new NameDescriptionItem("FUTGRP", "Futures"),
                new NameDescriptionItem("FUND", "Mutual Fund"),
                new NameDescriptionItem("OPT", "Option"),
                new NameDescriptionItem("STK", "Stock"),
                new NameDescriptionItem("IOPT", "Structured Product"),
                new NameDescriptionItem("WAR", "Warrants"),
                ];
            // Starts empty; GetContract is the only code that adds to it, and only contracts with
            // a ConId not already present.
            _contracts = [];

            // The leading empty code stands for all currencies, so mapping "All Currencies"
            // through GetCurrencyName yields a blank filter that DoesMatch ignores.
            _currencies = [
                new NameDescriptionItem("", "All Currencies"),
                new NameDescriptionItem("AUD", "Australian Dollar (AUD)"),
                new NameDescriptionItem("GBP", "British Pound (GBP)"),
                new NameDescriptionItem("CAD", "Canadian Dollar (CAD)"),
                new NameDescriptionItem("CNH", "Chinese Yuan (CNH)"),
                new NameDescriptionItem("DKK", "Danish Kroner (DKK)"),
                new NameDescriptionItem("EUR", "Euro (EUR)"),
                new NameDescriptionItem("HKD", "Hong Kong Dollar (HKD)"),
                new NameDescriptionItem("INR", "Indian Rupee (INR)"),
                new NameDescriptionItem("ILS", "Israeli New Shekel (ILS)"),
                new NameDescriptionItem("JPY", "Japanese Yen (JPY)"),
                new NameDescriptionItem("KRW", "Korean Won (KRW)"),
                new NameDescriptionItem("MXN", "Mexican Peso (MXN)"),
                new NameDescriptionItem("NZD", "New Zealand Dollar (NZD)"),
                new NameDescriptionItem("NOK", "Norwegian Krone (NOK)"),
                new NameDescriptionItem("SEK", "Swedish Krona (SEK)"),
                new NameDescriptionItem("CHF", "Swiss Franc (CHF)"),
                new NameDescriptionItem("USD", "U.S. Dollar (USD)")];

            // Region labels such as "_AF" with "Africa" sit in the same flat list as real
            // exchanges, so GetAvailableExchanges returns them too and GetExchangeName("Africa")
            // returns "_AF". The leading empty code means all exchanges.
            _exchanges = [
                new NameDescriptionItem("", "All Exchanges"),
                new NameDescriptionItem("_AF", "Africa"),
                new NameDescriptionItem("JSE", "Johannesburg Securities Exchange (JSE)"),
                new NameDescriptionItem("_AS", "Asia/Pacific"),
                new NameDescriptionItem("ADX", "Australian Derivatives Exchange (ADX)"),
                new NameDescriptionItem("ASX", "Australian Securities Exchange (ASX)"),
                new NameDescriptionItem("BSEI", "Bombay Stock Exchange (BSEI)"),
                new NameDescriptionItem("HKMEX", "Hong Kong Mercantile Exchange (HKMEX)"),
                new NameDescriptionItem("HKFE", "Hong Kong Stock Exchange - Derivatives (HKFE)"),
                new NameDescriptionItem("JASDAQ", "JASDAQ Securities Exchange (JASDAQ)"),
                new NameDescriptionItem("KSE", "Korea Stock Exchange (KSE)"),
                new NameDescriptionItem("KOSDAQ", "Kosdaq Securities Exchange Inc (KOSDAQ)"),
                new NameDescriptionItem("NSE", "National Stock Exchange of India Limited (NSE)"),
                new NameDescriptionItem("OSE.JPN", "Osaka Securities Exchange (OSE.JPN)"),
                new NameDescriptionItem("OSEJ", "Osaka Securities Exchange 2 (OSEJ)"),
                new NameDescriptionItem("OSEJPN", "Osaka Stock Exchange - new (OSEJPN)"),
                new NameDescriptionItem("SHSE", "Shanghai Stock Exchange (SHSE)"),
                new NameDescriptionItem("SZSE", "Shenzhen Stock Exchange (SZSE)"),
                new NameDescriptionItem("SGX", "Singapore Exchange (SGX)"),
                new NameDescriptionItem("SGXCME", "Singapore Exchange - CME (SGXCME)"),
                new NameDescriptionItem("SEHK", "Stock Exchange of Hong Kong (SEHK)"),
                new NameDescriptionItem("TAIFEX", "Taiwan Futures Exchange (TAIFEX)"),
                new NameDescriptionItem("TAI", "Taiwan Stock Exchange (TAI)"),
                new NameDescriptionItem("TIFFE", "Tokyo Financial Exchange (TIFFE)"),
                new NameDescriptionItem("TSE.JPN", "Tokyo Stock Exchange (TSE.JPN)"),
                new NameDescriptionItem("TSEJ", "Tokyo Stock Exchange 2 (TSEJ)"),
                new NameDescriptionItem("_EU", "Europe"),
                new NameDescriptionItem("ATH", "Athens Stock Exchange (ATH)"),
                new NameDescriptionItem("BATEDK", "BATS Trading Limited Denmark (BATEDK)"),
                new NameDescriptionItem("BATEEN", "BATS Trading Limited EN (BATEEN)"),
                new NameDescriptionItem("BATEFI", "BATS Trading Limited Finland (BATEFI)"),
                new NameDescriptionItem("BATEDE", "BATS Trading Limited Germany (BATEDE)"),
                new NameDescriptionItem("BATEIT", "BATS Trading Limited Italy (BATEIT)"),
                new NameDescriptionItem("BATENO", "BATS Trading Limited Norway (BATENO)"),
                new NameDescriptionItem("BATESW", "BATS Trading Limited Sweden (BATESW)"),
                new NameDescriptionItem("BATECH", "BATS Trading Limited Switzerland (BATECH)"),
                new NameDescriptionItem("BATEUK", "BATS Trading Limited UK (BATEUK)"),
                new NameDescriptionItem("BDP", "Bolsa de derivados do Portugal (BDP)"),
                new NameDescriptionItem("BRA", "Bratislava Stock Exchange (BRA)"),
                new NameDescriptionItem("BVB", "Bucharest Stock Exchange (BVB)"),
                new NameDescriptionItem("BUX", "Budapest Stock Exchange (BUX)"),
                new NameDescriptionItem("CHIXAT", "CHI-X Europe Ltd Austria (CHIXAT)"),
                new NameDescriptionItem("CHIXEN", "CHI-X Europe Ltd Clearnet (CHIXEN)"),
                new NameDescriptionItem("CHIXDE", "CHI-X Europe Ltd Clearstream (CHIXDE)"),
                new NameDescriptionItem("CHIXUK", "CHI-X Europe Ltd Crest (CHIXUK)"),
                new NameDescriptionItem("CHIXDK", "CHI-X Europe Ltd Denmark (CHIXDK)"),
                new NameDescriptionItem("CHIXFI", "CHI-X Europe Ltd Finland (CHIXFI)"),
                new NameDescriptionItem("CHIXIT", "CHI-X Europe Ltd Italy (CHIXIT)"),
                new NameDescriptionItem("CHIXNO", "CHI-X Europe Ltd Norway (CHIXNO)"),
                new NameDescriptionItem("CHIXSW", "CHI-X Europe Ltd Sweden (CHIXSW)"),
                new NameDescriptionItem("CYSE", "Cyprus Stock Exchange (CYSE)"),
                new NameDescriptionItem("EDXNO", "EDX Norway (EDXNO)"),
                new NameDescriptionItem("DTB", "Eurex Germany (DTB)"),
                new NameDescriptionItem("SOFFEX", "Eurex Switzerland (SOFFEX)"),
                new NameDescriptionItem("FTA", "Euronext Amsterdam - Derivatives (FTA)"),
                new NameDescriptionItem("AEB", "Euronext Amsterdam - Stocks (AEB)"),
                new NameDescriptionItem("BELFOX", "Euronext Brussels - Derivatives (BELFOX)"),
                new NameDescriptionItem("ENEXT.BE", "Euronext Brussels - Stocks (ENEXT.BE)"),
                new NameDescriptionItem("BVL", "Euronext Lisbon - Stocks (BVL)"),
                new NameDescriptionItem("MONEP", "Euronext Paris - Equity/Index Derivatives (MONEP)"),
                new NameDescriptionItem("MATIF", "Euronext Paris - Interest Rate/Commodity Derivatives (MATIF)"),
                new NameDescriptionItem("SBF", "Euronext Paris - Stocks (SBF)"),
                new NameDescriptionItem("EUSETSNL", "EUROSETS Dutch Trading Service (EUSETSNL)"),
                new NameDescriptionItem("FWB", "Frankfurt Stock Exchange (FWB)"),
                new NameDescriptionItem("ICAP", "ICAP Inter Dealer Broker (ICAP)"),
                new NameDescriptionItem("ISED", "Irish Stock Exchange (ISED)"),
                new NameDescriptionItem("IST", "Istanbul Stock Exchange (IST)"),
                new NameDescriptionItem("IDEM", "Italian Exchange - Derivatives (IDEM)"),
                new NameDescriptionItem("BVME", "Italian Exchange - Stocks (BVME)"),
                new NameDescriptionItem("LIFFE_NF", "LIFFE Commodities (LIFFE_NF)"),
                new NameDescriptionItem("LSSF", "LIFFE Single Stock Futures Division (LSSF)"),
                new NameDescriptionItem("LJSE", "Ljubljana Stock Exchange (LJSE)"),
                new NameDescriptionItem("LIFFE", "London International Financial Futures Exchange (LIFFE)"),
                new NameDescriptionItem("LME", "London Metals Exchange (LME)"),
                new NameDescriptionItem("LSE", "London Stock Exchange (LSE)"),
                new NameDescriptionItem("LUX", "Luxembourg Stock Exchange (LUX)"),
                new NameDescriptionItem("BM", "Madrid Stock Exchange (BM)"),
                new NameDescriptionItem("BTM", "Malta Stock Exchange (BTM)"),
                new NameDescriptionItem("MEFF_RF", "Mercado Espanol de Futuros Financieros Renta Fija (MEFF_RF)"),
                new NameDescriptionItem("MEFF", "Mercado Espanol de Futuros Financieros Renta Variable (MEFF)"),
                new NameDescriptionItem("MICEX", "Moscow Interbank Currency Exchange (MICEX)"),
                new NameDescriptionItem("RTS", "Moscow Stock Exchange (RTS)"),
                new NameDescriptionItem("NUROAT", "NASDAQ OMX Europe Austria (NUROAT)"),
                new NameDescriptionItem("NURODK", "NASDAQ OMX Europe Denmark (NURODK)"),
                new NameDescriptionItem("NUROEN", "NASDAQ OMX Europe EN (NUROEN)"),
                new NameDescriptionItem("NUROFI", "NASDAQ OMX Europe Finland (NUROFI)"),
                new NameDescriptionItem("NURODE", "NASDAQ OMX Europe Germany (NURODE)"),
                new NameDescriptionItem("NUROIT", "NASDAQ OMX Europe Italy (NUROIT)"),
                new NameDescriptionItem("NURONO", "NASDAQ OMX Europe Norway (NURONO)"),
                new NameDescriptionItem("NUROSW", "NASDAQ OMX Europe Sweden (NUROSW)"),
                new NameDescriptionItem("NUROCH", "NASDAQ OMX Europe Switzerland (NUROCH)"),
                new NameDescriptionItem("NUROUK", "NASDAQ OMX Europe UK (NUROUK)"),
                new NameDescriptionItem("OMC", "OMX Nordic Exchange - Danish Derivatives (OMC)"),
                new NameDescriptionItem("CPH", "OMX Nordic Exchange - Danish Stocks (CPH)"),
                new NameDescriptionItem("HEX", "OMX Nordic Exchange - Finnish Stocks (HEX)"),
                new NameDescriptionItem("OMH", "OMX Nordic Exchange - Helsinki Derivatives (OMH)"),
                new NameDescriptionItem("ICEX", "OMX Nordic Exchange - Iceland Stocks (ICEX)"),
                new NameDescriptionItem("VVPB", "OMX Nordic Exchange - Lithuanian Stocks (VVPB)"),
                new NameDescriptionItem("OMS", "OMX Nordic Exchange - Swedish Derivatives (OMS)"),
                new NameDescriptionItem("SFB", "OMX Nordic Exchange - Swedish Stocks (SFB)"),
                new NameDescriptionItem("RFB", "OMX Riga Stock Exchange (RFB)"),
                new NameDescriptionItem("OMLX", "Oslo Exchange - Derivatives (OMLX)"),
                new NameDescriptionItem("OSE", "Oslo Exchange - Stocks (OSE)"),
                new NameDescriptionItem("PRA", "Prague Stock Exchange (PRA)"),
                new NameDescriptionItem("MEFFRV", "Spanish Futures & Options Exchange (MEFFRV)"),
                new NameDescriptionItem("OMSB", "Stockholm Binary Options Exchange (OMSB)"),
                new NameDescriptionItem("SWB", "Stuttgart Stock Exchange (SWB)"),
                new NameDescriptionItem("EBS", "SWX Swiss Exchange (EBS)"),
                new NameDescriptionItem("TIQSSWB", "TIQS Stuttgart (TIQSSWB)"),
                new NameDescriptionItem("TRQXAT", "Turquoise Europe - Austria (TRQXAT)"),
                new NameDescriptionItem("TRQXDK", "Turquoise Europe - Denmark (TRQXDK)"),
                new NameDescriptionItem("TRQXEN", "Turquoise Europe - EN (TRQXEN)"),
                new NameDescriptionItem("TRQXFI", "Turquoise Europe - Finland (TRQXFI)"),
                new NameDescriptionItem("TRQXDE", "Turquoise Europe - Germany (TRQXDE)"),
                new NameDescriptionItem("TRQXIR", "Turquoise Europe - Ireland (TRQXIR)"),
                new NameDescriptionItem("TRQXIT", "Turquoise Europe - Italy (TRQXIT)"),
                new NameDescriptionItem("TRQXNO", "Turquoise Europe - Norway (TRQXNO)"),
                new NameDescriptionItem("TRQXES", "Turquoise Europe - Spain (TRQXES)"),
                new NameDescriptionItem("TRQXSK", "Turquoise Europe - Sweden (TRQXSK)"),
                new NameDescriptionItem("TRQXSE", "Turquoise Europe - Sweden 2 (TRQXSE)"),
                new NameDescriptionItem("TRQXCH", "Turquoise Europe - Switzerland (TRQXCH)"),
                new NameDescriptionItem("TRQXUK", "Turquoise Europe - United Kingdom (TRQXUK)"),
                new NameDescriptionItem("OTOB", "Vienna Exchange - Futures & Options (OTOB)"),
                new NameDescriptionItem("VSE", "Vienna Exchange - Stocks (VSE)"),
                new NameDescriptionItem("VSEW", "Vienna Exchange - Warrants (VSEW)"),
                new NameDescriptionItem("VIRTX", "VIRT-X (VIRTX)"),
                new NameDescriptionItem("VIRTXUK", "VIRT-X UK (VIRTXUK)"),
                new NameDescriptionItem("WSE", "Warsaw Stock Exchange (WSE)"),
                new NameDescriptionItem("WINNER", "Winterfloods Securities Limited (WINNER)"),
                new NameDescriptionItem("IBIS", "Xetra (IBIS)"),
                new NameDescriptionItem("XETIEN", "Xetra International Market - Euronext Segment (XETIEN)"),
                new NameDescriptionItem("XETIFI", "Xetra International Market - Finland Segment (XETIFI)"),
                new NameDescriptionItem("XETIIT", "Xetra International Market - Italy Segment (XETIIT)"),
                new NameDescriptionItem("XETIES", "Xetra International Market - Spanish Segment (XETIES)"),
                new NameDescriptionItem("ZSE.HRV", "Zagreb Stock Exchange (ZSE.HRV)"),
                new NameDescriptionItem("_NA", "North America"),
                new NameDescriptionItem("AMEX", "American Stock Exchange (AMEX)"),
                new NameDescriptionItem("AMEXB", "American Stock Exchange - Binary Options (AMEXB)"),
                new NameDescriptionItem("ARCAEDGE", "ArcaEdge Alternative Trading (ARCAEDGE)"),
                new NameDescriptionItem("ATD", "Automated Trade Desk (ATD)"),
                new NameDescriptionItem("BATS", "BATS Trading (BATS)"),
                new NameDescriptionItem("BEX", "Boston Equities Exchange (BEX)"),
                new NameDescriptionItem("BOX", "Boston Options Exchange (BOX)"),
                new NameDescriptionItem("BSE", "Boston Stock Exchange (BSE)"),
                new NameDescriptionItem("BTRADE", "bTrade ECN (BTRADE)"),
                new NameDescriptionItem("CFE", "CBOE Futures Exchange (CFE)"),
                new NameDescriptionItem("CBSX", "CBOE Stock Exchange (CBSX)"),
                new NameDescriptionItem("CHIX_CA", "CHI-X Canada ATS Limited (CHIX_CA)"),
                new NameDescriptionItem("CBOT", "Chicago Board of Trade (CBOT)"),
                new NameDescriptionItem("CBOE", "Chicago Board Options Exchange (CBOE)"),
                new NameDescriptionItem("CBOEB", "Chicago Board Options Exchange - Binary Options (CBOEB)"),
                new NameDescriptionItem("CME", "Chicago Mercantile Exchange (CME)"),
                new NameDescriptionItem("CHX", "Chicago Stock Exchange (CHX)"),
                new NameDescriptionItem("CSE", "Cincinnati Stock Exchange (CSE)"),
                new NameDescriptionItem("CMEEOS", "CME Advanced Option System (CMEEOS)"),
                new NameDescriptionItem("CSFBCROSS", "CSFB CrossFinder (CSFBCROSS)"),
                new NameDescriptionItem("EDGEA", "Direct Edge ECN (EDGEA)"),
                new NameDescriptionItem("DRCTEDGE", "Direct Edge ECN LLC (DRCTEDGE)"),
                new NameDescriptionItem("DRCTIOI", "Direct Edge Indication Of Interest (DRCTIOI)"),
                new NameDescriptionItem("ECBOT", "Electronic Chicago Board of Trade (ECBOT)"),
                new NameDescriptionItem("GLOBEX", "Electronic Chicago Mercantile Exchange (GLOBEX)"),
                new NameDescriptionItem("ELX", "ELX Futures (ELX)"),
                new NameDescriptionItem("IDEAL", "IB Forex (IDEAL)"),
                new NameDescriptionItem("IDEALPRO", "IB Forex PRO (IDEALPRO)"),
                new NameDescriptionItem("VALUE", "IB Value Exchange (VALUE)"),
                new NameDescriptionItem("IDEALFX", "IDEAL Currency Dealing (IDEALFX)"),
                new NameDescriptionItem("IDEALCAD", "IDEAL for Canadian Stocks (IDEALCAD)"),
                new NameDescriptionItem("IBBOND", "Interactive Brokers Bond (IBBOND)"),
                new NameDescriptionItem("ICEUS", "IntercontinentalExchange (ICEUS)"),
                new NameDescriptionItem("IPE", "IntercontinentalExchange - IPE Division (IPE)"),
                new NameDescriptionItem("NYBOT", "IntercontinentalExchange - NYBOT Division (NYBOT)"),
                new NameDescriptionItem("NYFE", "IntercontinentalExchange - NYFE Division (NYFE)"),
                new NameDescriptionItem("BASKET", "Internal Basket Stocks (BASKET)"),
                new NameDescriptionItem("ISE", "International Securities Exchange (ISE)"),
                new NameDescriptionItem("ISLAND", "Island ECN (ISLAND)"),
                new NameDescriptionItem("VALUBOND", "Knight BondPoint - Corporate Bonds (VALUBOND)"),
                new NameDescriptionItem("VALUBONDM", "Knight BondPoint - Municipal Bonds (VALUBONDM)"),
                new NameDescriptionItem("NITEECN", "Knight Trading ECN (NITEECN)"),
                new NameDescriptionItem("NITE", "Knight Trading OTCBB and Pink Sheets (NITE)"),
                new NameDescriptionItem("VALUBONDG", "Knight ValueBond - Government Bonds (VALUBONDG)"),
                new NameDescriptionItem("LAVA", "Lava Trading (LAVA)"),
                new NameDescriptionItem("DARK1", "Liquidnet (DARK1)"),
                new NameDescriptionItem("MEXDER", "Mexican Derivatives Exchange (MEXDER)"),
                new NameDescriptionItem("MEXI", "Mexican Stock Exchange (MEXI)"),
                new NameDescriptionItem("CDE", "Montreal Exchange (CDE)"),
                new NameDescriptionItem("MNTRL", "Montreal Stock Exchange (MNTRL)"),
                new NameDescriptionItem("MUNICENTR", "MuniCenter (MUNICENTR)"),
                new NameDescriptionItem("MUNICENTM", "MuniCenter Municipal Bonds (MUNICENTM)"),
                new NameDescriptionItem("FUNDSERV", "Mutual Fund Holding Venue (FUNDSERV)"),
                new NameDescriptionItem("NASDAQOM", "Nasdaq Options Market (NASDAQOM)"),
                new NameDescriptionItem("NASDAQ", "Nasdaq Stock Exchange (NASDAQ)"),
                new NameDescriptionItem("NSX", "National Stock Exchange (NSX)"),
                new NameDescriptionItem("NYMEX", "New York Mercantile Exchange (NYMEX)"),
                new NameDescriptionItem("NYMEXF", "New York Mercantile Exchange - Floor (NYMEXF)"),
                new NameDescriptionItem("NYSE", "New York Stock Exchange (NYSE)"),
                new NameDescriptionItem("NYSENAsd", "new York Stock Exchange - Nasdaq Stocks (NYSENASD)"),
                new NameDescriptionItem("ARCA", "NYSE Arca (ARCA)"),
                new NameDescriptionItem("NYSELIFFE", "NYSE Liffe US (NYSELIFFE)"),
                new NameDescriptionItem("OMEGA", "OMEGA ATS (OMEGA)"),
                new NameDescriptionItem("ONE", "OneChicago (ONE)"),
                new NameDescriptionItem("ONEEFP", "OneChicago EFP (ONEEFP)"),
                new NameDescriptionItem("OTCBB", "OTC Bulletin Board (OTCBB)"),
                new NameDescriptionItem("PSE", "Pacific Exchange (PSE)"),
                new NameDescriptionItem("PBOT", "Philadelphia Board of Trade (PBOT)"),
                new NameDescriptionItem("PHLX", "Philadelphia Stock Exchange (PHLX)"),
                new NameDescriptionItem("PINK", "Pink Sheets (PINK)"),
                new NameDescriptionItem("PURE", "Pure Trading (PURE)"),
                new NameDescriptionItem("AQS", "Quadriserv (AQS)"),
                new NameDescriptionItem("SUNTRADE", "SunTrading"),
                new NameDescriptionItem("SURGE", "Surge Trading (SURGE)"),
                new NameDescriptionItem("TSE", "Toronto Stock Exchange (TSE)"),
                new NameDescriptionItem("TRACKECN", "TrackECN (TRACKECN)"),
                new NameDescriptionItem("TRADEWEB", "TradeWeb - Corporate Bonds (TRADEWEB)"),
                new NameDescriptionItem("TRADEWEBG", "TradeWeb - Government Bonds (TRADEWEBG)"),
                new NameDescriptionItem("TRADEWEBM", "TradeWeb - Municipal Bonds (TRADEWEBM)"),
                new NameDescriptionItem("TRIACT", "TriAct Canada (TRIACT)"),
                new NameDescriptionItem("VENTURE", "TSX Venture Exchange (VENTURE)"),
                new NameDescriptionItem("_SA", "South America"),
                new NameDescriptionItem("BMF", "Bolsa de Mercadorias and Futuros (BMF)"),
                new NameDescriptionItem("BOVESPA", "Bolsa de Valores de San Paulo (BOVESPA)")];
        }

        /// <summary>
        /// Chooses the lookup path from its arguments, checked in order: a conId always wins and
        /// goes to a details request, even when a match pattern is set; otherwise a non-blank
        /// MatchPattern starts a symbol search; otherwise the options alone drive a details
        /// request. With both arguments null it throws. The method is not async, so a "Not
        /// connected" exception from the chosen path is thrown directly to the caller rather than
        /// stored in the returned task.
        /// </summary>
        public static Task<List<ContractDetails>> ResolveAllContracts(this EClientSocket client, SymbolSearchOptions searchOptions, int? conId = null)
        {
            if (conId != null)
            {
                // searchOptions may be null here; the details path then sends a contract holding
                // only the ConId.
                return ResolveAllContractsDetails(client, searchOptions, conId);
            }

            if (searchOptions != null)
            {
                if (!string.IsNullOrWhiteSpace(searchOptions.MatchPattern))
                {
                    // Whitespace-only patterns fall through to the plain details request instead
                    // of starting a search.
                    return ResolveAllContractsMatch(client, searchOptions);
                }

                return ResolveAllContractsDetails(client, searchOptions, conId);
            }

            throw new Exception("Cannot find contracts: invalid parameters.");
        }

        /// <summary>
        /// Sends one reqContractDetails request and returns a task that completes with the list the
        /// wrapper reports for this request id. The connection check comes first, so nothing is
        /// subscribed or requested when it fails.
        /// </summary>
        private static Task<List<ContractDetails>> ResolveAllContractsDetails(this EClientSocket client, SymbolSearchOptions parameters, int? conId = null)
        {
            var res = new TaskCompletionSource<List<ContractDetails>>();

            // The null-conditional keeps a null client from throwing here; it then leaves wrapper
            // null, and the check below reports "Not connected".
            var wrapper = client?.Wrapper as IBEWrapper;
            if (wrapper == null || client.IsConnected() == false)
            {
                var errorMsg = "Not connected";
                throw new Exception(errorMsg);
            }

            // Each call takes its own request id, which is what lets the handler below pick its
            // own reply out of the shared event.
            var reqId = wrapper.AddContractSubscription();

            // handler for received contracts
            Action<int, List<ContractDetails>> contractDetailsHandler = (int id, List<ContractDetails> details) =>
            {
                // The wrapper raises ContractsReceived for every outstanding request, so replies
                // for other ids are ignored; the task stays pending until a reply with this id
                // arrives.
                if (reqId != id)
                {
                    return;
                }

                // TrySetResult rather than SetResult, so a second event with the same id is
                // ignored instead of throwing.
                res.TrySetResult(details);
            };
            // The handler is attached before the request is sent below, so a reply that arrives at
            // once is not missed.
            wrapper.ContractsReceived += contractDetailsHandler;

            // Detaches the handler once the task completes or fails, so handlers from finished
            // requests do not build up on the wrapper.
            res.Task.ContinueWith((c) =>
            {
                wrapper.ContractsReceived -= contractDetailsHandler;
            });


            // The query contract is built from the options; blank fields act as wildcards on the
            // IB side, so empty options plus a ConId ask for that single contract.
            var symbol = new IBApi.Contract();
            if (parameters != null)
            {
                symbol.LocalSymbol = parameters.LocalSymbol;
                symbol.Symbol = parameters.Symbol;
                symbol.Exchange = parameters.Exchange;
                symbol.Currency = parameters.Currency;
                symbol.SecType = parameters.InstrumentType;
            }

            // Applied after the options, so an explicit conId always ends up in the request even
            // when options are also given.
            if (conId != null)
            {
                symbol.ConId = conId.Value;
            }

            client.reqContractDetails(reqId, symbol);

            return res.Task;
        }

        /// <summary>
        /// Searches IB by pattern, keeps only the returned contracts that pass DoesMatch against
        /// the same options, and returns the combined details of all kept contracts. Like the
        /// details path, it checks the connection before subscribing and throws "Not connected" if
        /// the check fails.
        /// </summary>
        private static Task<List<ContractDetails>> ResolveAllContractsMatch(this EClientSocket client, SymbolSearchOptions parameters)
        {
            var res = new TaskCompletionSource<List<ContractDetails>>();

            var wrapper = client.Wrapper as IBEWrapper;
            if (client.IsConnected() == false || wrapper == null)
            {
                var errorMsg = "Not connected";
                throw new Exception(errorMsg);
            }

            // One id for the search itself; each follow-up details request inside the handler
            // takes its own id.
            var reqId = wrapper.AddContractSubscription();

            // The handler is async, so the event raiser does not wait for it. The task completes
            // after every matching contract has been resolved in turn, or fails at the first failed lookup.
            Action<int, ContractDescription[]> matchingSymbols = async (requestId, contractDescriptions) =>
            {
                // Ignores search results meant for other requests that share the same event.
                if (reqId != requestId)
                {
                    return;
                }
                // An empty or null description array completes the task with an empty list rather
                // than null.
                var result = new List<ContractDetails>();

                if (contractDescriptions != null && contractDescriptions.Length > 0)
                {
                    foreach (var contractDescr in contractDescriptions)
                    {
                        var contract = contractDescr.Contract;
                        // The pattern search can return contracts that differ from the other
                        // option fields, such as exchange or currency; only those that pass
                        // DoesMatch are expanded into full details.
                        if (DoesMatch(parameters, contract))
                        {
                            try
                            {
                                // Options are passed as null, so the request carries only the
                                // ConId and the filter fields are not sent again; lookups run one
                                // after another, not in parallel.
                                var contractDetails = await ResolveAllContractsDetails(client, null, contract.ConId);
                                result.AddRange(contractDetails);
                            }
                            catch (Exception ex)
                            {
                                // The first failed lookup fails the whole search, and the details
                                // already collected are dropped.
                                res.TrySetException(ex);
                                return;
                            }
                        }
                    }
                }
                res.TrySetResult(result);
            };
            wrapper.MatchingSymbolsReceived += matchingSymbols;
            // Same cleanup as the details path: the search handler is removed once the task is
            // settled.
            res.Task.ContinueWith((c) =>
            {
                wrapper.MatchingSymbolsReceived -= matchingSymbols;
            });

            // Sent last, after the handler is attached, for the same reason as in the details
            // path.
            client.reqMatchingSymbols(reqId, parameters.MatchPattern);

            return res.Task;
        }

        /// <summary>
        /// Looks up by local symbol and security type, or by ConId, and returns the Contract of the
        /// first detail entry, or null when IB returns no entries. Because MatchPattern is left
        /// unset, this always takes the details path. Exceptions from ResolveAllContracts reach the
        /// caller through the await.
        /// </summary>
        private async static Task<Contract> ResolveContract(this EClientSocket client, string symbol, string securityType, int? conId = null)
        {
            var contractDetails = await client.ResolveAllContracts(new SymbolSearchOptions()
            {
                LocalSymbol = symbol,
                InstrumentType = securityType
            }, conId);
            if (contractDetails != null && contractDetails.Count > 0)
            {
                return contractDetails[0].Contract;
            }
            return null;
        }

        /// <summary>
        /// Turns a key of the form "NAME" or "NAME_ID" into a contract, using the cache first and
        /// IB lookups second. It never returns null: when every lookup fails, it returns a bare
        /// contract that holds only the local symbol.
        /// </summary>
        public async static Task<Contract> GetContract(this EClientSocket client, string symbol)
        {
            // Only the first two parts are used. "ABC_42" gives name "ABC" and conId 42; "ABC" or
            // "ABC_x" gives conId null, since "x" does not parse; "A_B_7" gives name "A" and conId
            // null, because the second part is "B".
            var keyParts = symbol.Split('_');
            var symbolName = keyParts[0];
            int? conId = null;
            if (keyParts.Length > 1)
            {
                if (int.TryParse(keyParts[1], out var id))
                {
                    conId = id;
                }
            }

            IBApi.Contract ret;
            // A parsed ConId is matched against the cache by id only; without one, the cache is
            // searched by exact LocalSymbol.
            if (conId != null)
            {
                ret = _contracts.Find(x => x.ConId == conId);
            }
            else
            {
                ret = _contracts.Find(x => x.LocalSymbol == symbolName);
            }

            if (ret == null)
            {
                if (conId != null)
                {
                    // Empty symbol and type mean the ConId alone identifies the contract.
                    ret = await ResolveContract(client, string.Empty, string.Empty, conId);
                }

                if (ret == null)
                {
                    // After a failed ConId lookup, or when no id was given, the name is tried as
                    // forex first and then against every type.
                    ret = await ResolveContract(client, symbolName, "CASH");
                }

                if (ret == null)
                {
                    // Tries each code in table order, starting with the empty "all types" code,
                    // and stops at the first lookup that returns a contract. A name that matches
                    // nothing costs one request per entry, on top of the earlier ones.
                    foreach (var currSectype in _securityTypes)
                    {
                        ret = await ResolveContract(client, symbolName, currSectype.Name);
                        if (ret != null)
                        {
                            break;
                        }
                    }
                }

                if (ret != null)
                {
                    // Resolved contracts are cached by ConId, so two keys that resolve to the same
                    // contract add only one entry.
                    if (!_contracts.Exists(x => x.ConId == ret.ConId))
                    {
                        _contracts.Add(ret);
                    }
                }
            }

            // The placeholder is built after caching and is never added to the cache, so later
            // calls for the same key repeat all the lookups.
            if (ret == null)
            {
                ret = new IBApi.Contract()
                {
                    LocalSymbol = symbolName
                };
            }

            return ret;
        }

        /// <summary>
        /// Returns a new array of descriptions in table order, beginning with "All Currencies"; the
        /// codes themselves are not exposed.
        /// </summary>
        public static string[] GetAvailableCurrencies()
        {
            return _currencies.Select(currency => currency.Description).ToArray();
        }

        /// <summary>
        /// Descriptions in the same order GetContract uses to try types, beginning with "All
        /// Instrument Types".
        /// </summary>
        public static string[] GetAvailableSecurityTypes()
        {
            return _securityTypes.Select(secType => secType.Description).ToArray();
        }

        /// <summary>
        /// Includes the region labels alongside the exchanges, in declared order.
        /// </summary>
        public static string[] GetAvailableExchanges()
        {
            return _exchanges.Select(exchange => exchange.Description).ToArray();
        }

        /// <summary>
        /// Maps a description back to its code with an exact, case-sensitive comparison: "Forex"
        /// gives "CASH", "All Instrument Types" gives the empty code, and unknown text gives null.
        /// </summary>
        public static string? GetSecurityTypeName(string instrumentType)
        {
            var sec = _securityTypes.Find(secType => secType.Description == instrumentType);
            if (sec != null)
            {
                return sec.Name;
            }
            return null;
        }

        /// <summary>
        /// The reverse of GetSecurityTypeName: "STK" gives "Stock"; an unknown code gives null. The
        /// empty code maps to "All Instrument Types".
        /// </summary>
        public static string? GetSecurityTypeDescription(string instrumentType)
        {
            var sec = _securityTypes.Find(secType => secType.Name == instrumentType);
            if (sec!= null)
            {
                return sec.Description;
            }
            return null;
        }

        /// <summary>
        /// Description to code, with null for unknown text; "All Exchanges" yields the empty code,
        /// which the filters treat as no filter.
        /// </summary>
        public static string? GetExchangeName(string exchange)
        {
            var sec = _exchanges.Find(ex => ex.Description == exchange);
            return sec?.Name;
        }

        /// <summary>
        /// Description to code, such as "Euro (EUR)" giving "EUR"; the full description text must
        /// match exactly, so "EUR" alone gives null.
        /// </summary>
        public static string? GetCurrencyName(string currency)
        {
            var sec = _currencies.Find(cur => cur.Description== currency);
            return sec?.Name;
        }

        /// <summary>
        /// A contract passes only if every filled-in option field equals the contract's field; the
        /// checks stop at the first mismatch. With all five option fields blank, every contract
        /// passes.
        /// </summary>
        internal static bool DoesMatch(SymbolSearchOptions searchOptions, Contract contract)
        {
            if (!IsMatchOrEmpty(searchOptions.Symbol, contract.Symbol))
            {
                return false;
            }
            if (!IsMatchOrEmpty(searchOptions.LocalSymbol, contract.LocalSymbol))
            {
                return false;
            }
            if (!IsMatchOrEmpty(searchOptions.InstrumentType, contract.SecType))
            {
                return false;
            }
            if (!IsMatchOrEmpty(searchOptions.Exchange, contract.Exchange))
            {
                return false;
            }
            if (!IsMatchOrEmpty(searchOptions.Currency, contract.Currency))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A blank or whitespace filter matches anything; otherwise the comparison is exact and
        /// case-sensitive. For example, "" against "NASDAQ" is true, "usd" against "USD" is false,
        /// and "USD" against null is false.
        /// </summary>
        internal static bool IsMatchOrEmpty(string value, string other)
        {
            return string.IsNullOrWhiteSpace(value) || value == other;
        }

    }
}
