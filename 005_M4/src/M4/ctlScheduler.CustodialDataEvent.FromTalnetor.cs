/*
 * Matches rows of loaded custodial files against transactions fetched from the Talnetor client,
 * and filters row lists by a single column condition. getInformationFromTalnetor fetches the
 * transactions for the range between _minDate and _maxDate. It then checks every row of every file
 * in _filedata against each transaction, using the template definitions flagged
 * VerificationCriteria, and it calls getInformationFromConstants once a row's criteria pass. Rows
 * that pass are marked in place, and blank numeric cells and blank numeric constants are
 * overwritten with "0" along the way, so later checks see the changed data. FilterRow and
 * stringToCustodialColumn stand alone and touch no shared state.
 */
using CommonObjects;
using M4.M4Components.Portfolio_Panel;
using Talnetor.Api.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls.Data;
using static M4.ctlScheduler;
using System.Collections.Concurrent;
using NLog;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Telerik.WinControls;
using GroupFileName = M4.M4Components.Portfolio_Panel.GroupFileName;
using Newtonsoft.Json.Serialization;
using System.Net.Http;
using Formatting = Newtonsoft.Json.Formatting;
using ZetaLongPaths;
using System.ComponentModel;
using System.Net.Http.Headers;
using System.Web;
using M4.M4Components.Portfolio_Panel.Helpers;
using M4.Data_Feed.Talnetor;

namespace M4
{
    using System.ServiceModel.Activation;
    using Telerik.WinControls.UI;

    public partial class ctlScheduler
    {
        public partial class CustodialDataEvent : SchedulerEvent
        {
            /// <summary>
            /// Returns the rows of fileDictionary that satisfy one filter, comparing the row's
            /// Value under the column key filter.Property with the filter value as text. Each
            /// listed operator builds a new list through PLINQ. Because AsParallel is used without
            /// AsOrdered, the result is not guaranteed to keep the input order. A row without the
            /// key throws KeyNotFoundException, and PLINQ rethrows that wrapped in an
            /// AggregateException.
            /// </summary>
            private List<Dictionary<string, ValueAndTalnetorProperty>> FilterRow(List<Dictionary<string, ValueAndTalnetorProperty>> fileDictionary, CustodialFilter filter)
            {
                // The filter's FilterType is turned into a FilterOperator through ToCurrencyType.
                // Any operator not listed below reaches default.
                switch (filter.FilterType.ToCurrencyType<FilterOperator>())
                {
                    case FilterOperator.Contains:
                        // Contains is an ordinal, case-sensitive substring test: a Value of
                        // "ABC123" is kept for "BC1" but dropped for "bc1". A row whose Value is
                        // null throws here and in the other text cases, except IsNull and
                        // IsNotNull.
                        return fileDictionary.AsParallel().Where(x => x[filter.Property].Value.Contains(Convert.ToString(filter.FilterValue))).ToList();
                    case FilterOperator.NotContains:
                        // This is the exact complement of Contains, so a row is kept whenever the
                        // filter text does not occur in it with the same case.
                        return fileDictionary.AsParallel().Where(x => !x[filter.Property].Value.Contains(Convert.ToString(filter.FilterValue))).ToList();
                    case FilterOperator.StartsWith:
                        // String.StartsWith(string) compares under the current culture, unlike
                        // Contains and ==, which are ordinal. Results for non-ASCII text can
                        // therefore differ between these cases.
                        return fileDictionary.AsParallel().Where(x => x[filter.Property].Value.StartsWith(Convert.ToString(filter.FilterValue))).ToList();
                    case FilterOperator.EndsWith:
                        // EndsWith uses the same current-culture comparison as StartsWith.
                        return fileDictionary.AsParallel().Where(x => x[filter.Property].Value.EndsWith(Convert.ToString(filter.FilterValue))).ToList();
                    case FilterOperator.IsEqualTo:
                        // Plain string equality: exact and case-sensitive, so "abc" and "ABC" do
                        // not match, and a trailing space makes the values unequal.
                        return fileDictionary.AsParallel().Where(x => x[filter.Property].Value == Convert.ToString(filter.FilterValue)).ToList();
                    case FilterOperator.IsNotEqualTo:
                        // This keeps every row whose Value differs from the filter text in any
                        // character or case, including rows whose Value is null.
                        return fileDictionary.AsParallel().Where(x => x[filter.Property].Value != Convert.ToString(filter.FilterValue)).ToList();
                    case FilterOperator.IsNull:
                        // IsNull also treats empty and whitespace-only values as null, so a cell
                        // holding "   " is kept.
                        return fileDictionary.AsParallel().Where(x => string.IsNullOrWhiteSpace(x[filter.Property].Value)).ToList();
                    case FilterOperator.IsNotNull:
                        // IsNotNull keeps only rows with at least one non-whitespace character.
                        return fileDictionary.AsParallel().Where(x => !string.IsNullOrWhiteSpace(x[filter.Property].Value)).ToList();
                    default:
                        // The default case returns the same list instance that was passed in, not
                        // a copy, so later changes to the result also change the caller's list.
                        return fileDictionary;
                }
            }

            /// <summary>
            /// Marks each file row that agrees with some transaction in [_minDate, _maxDate], by
            /// setting its "Talnetor Status" entry to null. A row passes when every template
            /// definition flagged VerificationCriteria matches and every constant matches. The work
            /// is transactions × files × rows × criteria; for example, 200 transactions, 3 files of
            /// 500 rows and 4 criteria make 1,200,000 checks. Rows are never removed, so one row
            /// can be marked by several transactions, and marking it again has no further effect.
            /// </summary>
            public async Task getInformationFromTalnetor()
            {
                // The status text is set before the awaited fetch, so the progress bar shows what
                // is running while the request is outstanding.
                ProgressBar.SetText("Filtering using Talnetor");
                _logger.Info("Filtering using Talnetor");
                // When no transactions come back, the loops below do nothing and no row is marked.
                var transactions = await _talnetor.GetTransactionInfoAsync(_minDate, _maxDate);
                foreach (Transaction i in transactions)
                {
                    // Each transaction is logged through its ToString before it is compared with
                    // the rows.
                    _logger.Info(i.ToString());
                    // Each entry of _filedata carries a FileDictionary: a list of rows, each a
                    // dictionary from column key to a ValueAndTalnetorProperty.
                    foreach (var j in _filedata)
                    {
                        foreach (var h in j.FileDictionary)
                        {
                            // add starts true for every pairing of transaction and row, and any
                            // failed criterion sets it to false. Nothing sets it back to true, so
                            // one failure rejects the row for this transaction. With no flagged
                            // definitions, only the constants decide.
                            var add = true;
                            // Only definitions with VerificationCriteria take part in matching.
                            // m.typeProperty is the column key in the file row, and
                            // m.talnetorProperty names the Transaction field. A talnetorProperty that
                            // matches none of the names below is ignored and does not block a
                            // match.
                            foreach (var m in _templateDefinitions.Where(x => x.VerificationCriteria))
                            {
                                // The try covers one criterion at a time. Any exception it throws,
                                // such as a missing column key, a null cell value or an unparsable
                                // number or date, ends the whole method in the catch below.
                                try
                                {
                                    // Text criteria lower-case both sides with ToLower under the
                                    // current culture: transaction "AB12" matches cell "ab12". A
                                    // null transaction field counts as a mismatch, while a null
                                    // cell value throws and lands in the catch.
                                    if (m.talnetorProperty == "InvestorId")
                                    {
                                        if (i.InvestorId != null && i.InvestorId.ToLower() == h[m.typeProperty].Value.ToLower())
                                        {
                                            // continue moves on to the next criterion m of the
                                            // same row, not to the next row.
                                            continue;
                                        }
                                        else
                                        {
                                            add = false;
                                            // break leaves the criteria loop with add false, so
                                            // later criteria are not evaluated and the row is not
                                            // marked for this transaction.
                                            break;
                                        }
                                    }
                                    // TransactionType uses the same rule as InvestorId: equal
                                    // after lower-casing, and null on the transaction side fails.
                                    if (m.talnetorProperty == "TransactionType")
                                    {
                                        if (i.TransactionType != null && i.TransactionType.ToLower() == h[m.typeProperty].Value.ToLower())
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            add = false;
                                            break;
                                        }
                                    }
                                    // Symbol uses the same case-insensitive equality, so "abc" in
                                    // the cell matches a transaction symbol "ABC".
                                    if (m.talnetorProperty == "Symbol")
                                    {
                                        if (i.Symbol != null && i.Symbol.ToLower() == h[m.typeProperty].Value.ToLower())
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            add = false;
                                            break;
                                        }
                                    }
                                    // Currency is a prefix test, not equality: a cell "us" matches
                                    // a transaction currency "USD". An empty cell matches any
                                    // non-null currency, because every string starts with the
                                    // empty string.
                                    if (m.talnetorProperty == "Currency")
                                    {
                                        if (i.Currency != null && i.Currency.ToLower().StartsWith(h[m.typeProperty].Value.ToLower()))
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            add = false;
                                            break;
                                        }
                                    }
                                    // InstrumentType is compared with case-insensitive equality,
                                    // and a null value on the transaction side rejects the row.
                                    if (m.talnetorProperty == "InstrumentType")
                                    {
                                        if (i.InstrumentType != null && i.InstrumentType.ToLower() == h[m.typeProperty].Value.ToLower())
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            add = false;
                                            break;
                                        }
                                    }
                                    // Description is compared the same way as the other text
                                    // fields.
                                    if (m.talnetorProperty == "Description")
                                    {
                                        if (i.Description != null && i.Description.ToLower() == h[m.typeProperty].Value.ToLower())
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            add = false;
                                            // On a Description mismatch the loop continues instead
                                            // of breaking. add stays false, so the row is still
                                            // rejected, but the remaining criteria still run. They
                                            // can rewrite blank numeric cells to "0" or throw into
                                            // the catch.
                                            continue;
                                        }
                                    }
                                    // Broker uses case-insensitive equality and fails on a null
                                    // transaction value.
                                    if (m.talnetorProperty == "Broker")
                                    {
                                        if (i.Broker != null && i.Broker.ToLower() == h[m.typeProperty].Value.ToLower())
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            add = false;
                                            break;
                                        }
                                    }
                                    // Exchange uses case-insensitive equality and fails on a null
                                    // transaction value.
                                    if (m.talnetorProperty == "Exchange")
                                    {
                                        if (i.Exchange != null && i.Exchange.ToLower() == h[m.typeProperty].Value.ToLower())
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            add = false;
                                            break;
                                        }
                                    }
                                    // Note must equal the cell text after lower-casing both sides,
                                    // and a null note on the transaction rejects the row.
                                    if (m.talnetorProperty == "Note")
                                    {
                                        if (i.Note != null && i.Note.ToLower() == h[m.typeProperty].Value.ToLower())
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            add = false;
                                            break;
                                        }
                                    }

                                    // InvestorAccount uses case-insensitive equality and fails on
                                    // a null transaction value.
                                    if (m.talnetorProperty == "InvestorAccount")
                                    {
                                        if (i.InvestorAccount != null && i.InvestorAccount.ToLower() == h[m.typeProperty].Value.ToLower())
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            add = false;
                                            break;
                                        }
                                    }
                                    // Date criteria fail when the transaction date is null or the
                                    // cell is blank. Otherwise the cell is cut at the first space
                                    // or 'T', and the first piece is parsed with
                                    // m.TypeDateTemplate after "DateTime - " is removed. For
                                    // example, a template "DateTime - yyyy-MM-dd" gives the format
                                    // "yyyy-MM-dd".
                                    if (m.talnetorProperty == "TransactionDate")
                                    {
                                        // Both sides are reduced to ToShortDateString under the
                                        // current culture, so only the calendar day counts. A
                                        // transaction at any time of day matches a cell for that
                                        // day. A cell that does not fit the format throws
                                        // FormatException into the catch.
                                        if (i.TransactionDate != null && !string.IsNullOrWhiteSpace(h[m.typeProperty].Value) && i.TransactionDate.Value.ToShortDateString() == DateTime.ParseExact(h[m.typeProperty].Value.Split(new[] { ' ', 'T' })[0], m.TypeDateTemplate.Replace("DateTime - ", ""), CultureInfo.InvariantCulture).ToShortDateString())
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            add = false;
                                            break;
                                        }
                                    }
                                    // SettlementDate follows the same split, parse and day-only
                                    // comparison as TransactionDate, using the same definition's
                                    // TypeDateTemplate.
                                    if (m.talnetorProperty == "SettlementDate")
                                    {
                                        if (i.SettlementDate != null && !string.IsNullOrWhiteSpace(h[m.typeProperty].Value) && i.SettlementDate.Value.ToShortDateString() == DateTime.ParseExact(h[m.typeProperty].Value.Split(new[] { ' ', 'T' })[0], m.TypeDateTemplate.Replace("DateTime - ", ""), CultureInfo.InvariantCulture).ToShortDateString())
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            add = false;
                                            break;
                                        }
                                    }
                                    // OriginalTradeDate follows the same day-only rules. A blank
                                    // cell or a null transaction date rejects the row before any
                                    // parsing.
                                    if (m.talnetorProperty == "OriginalTradeDate")
                                    {
                                        if (i.OriginalTradeDate != null && !string.IsNullOrWhiteSpace(h[m.typeProperty].Value) && i.OriginalTradeDate.Value.ToShortDateString() == DateTime.ParseExact(h[m.typeProperty].Value.Split(new[] { ' ', 'T' })[0], m.TypeDateTemplate.Replace("DateTime - ", ""), CultureInfo.InvariantCulture).ToShortDateString())
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            add = false;
                                            break;
                                        }
                                    }
                                    if (m.talnetorProperty == "Amount")
                                    {
                                        if (string.IsNullOrWhiteSpace(h[m.typeProperty].Value))
                                        {
                                            // A blank cell is written back as "0" into the row
                                            // itself. The change remains after this method and is
                                            // seen by later transactions and by any other user of
                                            // the row.
                                            h[m.typeProperty].Value = "0";
                                        }
                                        // Any '-' in the cell sends it through this branch, and
                                        // Substring(1) drops the first character. A cell "-150"
                                        // therefore matches an Amount of 150 here.
                                        if (h[m.typeProperty].Value.Contains("-"))
                                        {
                                            if (i.Amount == Convert.ToDouble(h[m.typeProperty].Value.Substring(1), _nfi))
                                            {
                                                continue;
                                            }
                                        }
                                        // When the unsigned test fails, the full text is compared
                                        // as well, so "-150" also matches an Amount of -150. A
                                        // cell "150" matches only 150.
                                        if (i.Amount == Convert.ToDouble(h[m.typeProperty].Value, _nfi))
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            add = false;
                                            break;
                                        }
                                    }
                                    // FXRate has no sign handling: a blank cell becomes "0" and
                                    // then matches only an FXRate of exactly 0.
                                    if (m.talnetorProperty == "FXRate")
                                    {
                                        if (string.IsNullOrWhiteSpace(h[m.typeProperty].Value))
                                        {
                                            h[m.typeProperty].Value = "0";
                                        }
                                        // Exact equality means "1.2500" matches 1.25 after
                                        // parsing, but any difference in the last digit of the
                                        // stored double fails.
                                        if (i.FXRate == Convert.ToDouble(h[m.typeProperty].Value, _nfi))
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            add = false;
                                            break;
                                        }
                                    }
                                    // Commission uses the same blank-to-"0" rewrite and exact
                                    // double comparison. Unlike Amount, a cell "-5" matches only
                                    // -5.
                                    if (m.talnetorProperty == "Commission")
                                    {
                                        if (string.IsNullOrWhiteSpace(h[m.typeProperty].Value))
                                        {
                                            h[m.typeProperty].Value = "0";
                                        }
                                        if (i.Commission == Convert.ToDouble(h[m.typeProperty].Value, _nfi))
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            add = false;
                                            break;
                                        }
                                    }
                                    // Quantity follows the same numeric rule: the blank-to-"0"
                                    // rewrite, parsing with _nfi and exact equality.
                                    if (m.talnetorProperty == "Quantity")
                                    {
                                        if (string.IsNullOrWhiteSpace(h[m.typeProperty].Value))
                                        {
                                            h[m.typeProperty].Value = "0";
                                        }
                                        if (i.Quantity == Convert.ToDouble(h[m.typeProperty].Value, _nfi))
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            add = false;
                                            break;
                                        }
                                    }
                                    // Price is compared exactly after parsing, so rounding in the
                                    // file that the transaction does not share causes a mismatch.
                                    if (m.talnetorProperty == "Price")
                                    {
                                        if (string.IsNullOrWhiteSpace(h[m.typeProperty].Value))
                                        {
                                            h[m.typeProperty].Value = "0";
                                        }
                                        if (i.Price == Convert.ToDouble(h[m.typeProperty].Value, _nfi))
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            add = false;
                                            break;
                                        }
                                    }
                                    // OtherFees: a blank cell is stored back as "0" and must equal
                                    // the transaction's OtherFees exactly.
                                    if (m.talnetorProperty == "OtherFees")
                                    {
                                        if (string.IsNullOrWhiteSpace(h[m.typeProperty].Value))
                                        {
                                            h[m.typeProperty].Value = "0";
                                        }
                                        if (i.OtherFees == Convert.ToDouble(h[m.typeProperty].Value, _nfi))
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            add = false;
                                            break;
                                        }
                                    }
                                    // CostBasis uses the same numeric rule, with no sign or
                                    // tolerance handling.
                                    if (m.talnetorProperty == "CostBasis")
                                    {
                                        if (string.IsNullOrWhiteSpace(h[m.typeProperty].Value))
                                        {
                                            h[m.typeProperty].Value = "0";
                                        }
                                        if (i.CostBasis == Convert.ToDouble(h[m.typeProperty].Value, _nfi))
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            add = false;
                                            break;
                                        }
                                    }
                                    // NetTradePrice uses the same numeric rule.
                                    if (m.talnetorProperty == "NetTradePrice")
                                    {
                                        if (string.IsNullOrWhiteSpace(h[m.typeProperty].Value))
                                        {
                                            h[m.typeProperty].Value = "0";
                                        }
                                        if (i.NetTradePrice == Convert.ToDouble(h[m.typeProperty].Value, _nfi))
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            add = false;
                                            break;
                                        }
                                    }

                                    // AccruedInterest uses the same numeric rule. A blank cell
                                    // matches only when the transaction's value is exactly 0.
                                    if (m.talnetorProperty == "AccruedInterest")
                                    {
                                        if (string.IsNullOrWhiteSpace(h[m.typeProperty].Value))
                                        {
                                            h[m.typeProperty].Value = "0";
                                        }
                                        if (i.AccruedInterest == Convert.ToDouble(h[m.typeProperty].Value, _nfi))
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            add = false;
                                            break;
                                        }
                                    }

                                    // ToInvestorAccount uses case-insensitive equality and fails
                                    // on a null transaction value.
                                    if (m.talnetorProperty == "ToInvestorAccount")
                                    {
                                        if (i.ToInvestorAccount != null && i.ToInvestorAccount.ToLower() == h[m.typeProperty].Value.ToLower())
                                        {
                                            continue;
                                        } else {
                                            add = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception exception)
                                {
                                    // The full exception text is shown in a modal RadMessageBox.
                                    RadMessageBox.Show(exception.ToString(), "Error message", MessageBoxButtons.OK, RadMessageIcon.Error);
                                    // The return leaves getInformationFromTalnetor itself, not
                                    // just this row. Rows already marked stay marked, and the
                                    // remaining rows and transactions are not examined.
                                    return;
                                }
                            }
                            // Constants are checked only when the row criteria passed, because &&
                            // short-circuits. Their result depends only on transaction i, so it is
                            // the same for every row paired with that transaction.
                            if (add && !getInformationFromConstants(i))
                            {
                                add = false;
                            }
                            // With no flagged definitions and all constants passing, every row of
                            // every file is marked for that transaction.
                            if (add)
                            {
                                // A null "Talnetor Status" is the marker that the row was found. The
                                // entry is replaced, or added if missing, through the dictionary
                                // indexer.
                                h["Talnetor Status"] = null;
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Returns whether transaction satisfies every entry in _constants. Here typeProperty
            /// holds the expected value itself rather than a column key. The method stops with
            /// false at the first mismatch and returns true when all entries pass or _constants is
            /// empty. Entries whose talnetorProperty is not one of the names below are skipped.
            /// </summary>
            private bool getInformationFromConstants(Transaction transaction)
            {
                foreach (var j in _constants)
                {
                    if (j.talnetorProperty == "InvestorId")
                    {
                        // Text constants use the same rules as the row criteria: ToLower on both
                        // sides, and a null transaction field is a mismatch. A null constant
                        // throws, and since getInformationFromTalnetor calls this outside its try,
                        // that exception leaves getInformationFromTalnetor.
                        if (transaction.InvestorId != null && transaction.InvestorId.ToLower() == j.typeProperty.ToLower())
                        {
                            // continue moves on to the next constant. A false result from any
                            // later entry still rejects the transaction.
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // TransactionType must equal the constant after lower-casing both sides, and a
                    // null transaction value returns false.
                    if (j.talnetorProperty == "TransactionType")
                    {
                        if (transaction.TransactionType != null && transaction.TransactionType.ToLower() == j.typeProperty.ToLower())
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // Symbol constants compare case-insensitively, so "abc" matches a transaction
                    // symbol "ABC".
                    if (j.talnetorProperty == "Symbol")
                    {
                        if (transaction.Symbol != null && transaction.Symbol.ToLower() == j.typeProperty.ToLower())
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // Currency is again a prefix test: a constant "eu" matches "EUR", and an empty
                    // constant matches any non-null currency.
                    if (j.talnetorProperty == "Currency")
                    {
                        if (transaction.Currency != null && transaction.Currency.ToLower().StartsWith(j.typeProperty.ToLower()))
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // InstrumentType uses case-insensitive equality and returns false on a null
                    // transaction value.
                    if (j.talnetorProperty == "InstrumentType")
                    {
                        if (transaction.InstrumentType != null && transaction.InstrumentType.ToLower() == j.typeProperty.ToLower())
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // Unlike the row criteria, a Description mismatch among the constants returns
                    // false at once.
                    if (j.talnetorProperty == "Description")
                    {
                        if (transaction.Description != null && transaction.Description.ToLower() == j.typeProperty.ToLower())
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // Broker uses case-insensitive equality and returns false on a null
                    // transaction value.
                    if (j.talnetorProperty == "Broker")
                    {
                        if (transaction.Broker != null && transaction.Broker.ToLower() == j.typeProperty.ToLower())
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // Exchange uses case-insensitive equality and returns false on a null
                    // transaction value.
                    if (j.talnetorProperty == "Exchange")
                    {
                        if (transaction.Exchange != null && transaction.Exchange.ToLower() == j.typeProperty.ToLower())
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // Note uses case-insensitive equality and returns false on a null transaction
                    // value.
                    if (j.talnetorProperty == "Note")
                    {
                        if (transaction.Note != null && transaction.Note.ToLower() == j.typeProperty.ToLower())
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    // InvestorAccount uses case-insensitive equality and returns false on a null
                    // transaction value.
                    if (j.talnetorProperty == "InvestorAccount")
                    {
                        if (transaction.InvestorAccount != null && transaction.InvestorAccount.ToLower() == j.typeProperty.ToLower())
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // Date constants are read with DateTime.Parse under the current culture, not
                    // with a template as the row dates are. Only the day is compared after
                    // ToShortDateString, so a time in the constant is ignored. Text that does not
                    // parse throws FormatException out of this method.
                    if (j.talnetorProperty == "TransactionDate")
                    {
                        if (transaction.TransactionDate != null && transaction.TransactionDate.Value.ToShortDateString() == DateTime.Parse(j.typeProperty).ToShortDateString())
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // SettlementDate uses the same culture-dependent parse and day-only
                    // comparison.
                    if (j.talnetorProperty == "SettlementDate")
                    {
                        if (transaction.SettlementDate != null && transaction.SettlementDate.Value.ToShortDateString() == DateTime.Parse(j.typeProperty).ToShortDateString())
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // OriginalTradeDate uses the same culture-dependent parse and day-only
                    // comparison.
                    if (j.talnetorProperty == "OriginalTradeDate")
                    {
                        if (transaction.OriginalTradeDate != null && transaction.OriginalTradeDate.Value.ToShortDateString() == DateTime.Parse(j.typeProperty).ToShortDateString())
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // Numeric constants are parsed with _nfi and compared with exact double
                    // equality. Text that cannot be parsed throws out of this method.
                    if (j.talnetorProperty == "Amount")
                    {
                        if (string.IsNullOrWhiteSpace(j.typeProperty))
                        {
                            // A blank constant is overwritten with "0" on the constant object
                            // itself, so every later call sees "0" instead of blank.
                            j.typeProperty = "0";
                        }
                        // Constants get no sign handling: "-150" matches only an Amount of -150,
                        // while a row cell "-150" also matches 150.
                        if (transaction.Amount == Convert.ToDouble(j.typeProperty, _nfi))
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (j.talnetorProperty == "FXRate")
                    {
                        if (string.IsNullOrWhiteSpace(j.typeProperty))
                        {
                            j.typeProperty = "0";
                        }
                        // FXRate: a blank constant becomes "0" and then matches only an FXRate of
                        // exactly 0.
                        if (transaction.FXRate == Convert.ToDouble(j.typeProperty, _nfi))
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (j.talnetorProperty == "Commission")
                    {
                        if (string.IsNullOrWhiteSpace(j.typeProperty))
                        {
                            j.typeProperty = "0";
                        }
                        // Commission uses the same rewrite of blank to "0" and exact comparison.
                        if (transaction.Commission == Convert.ToDouble(j.typeProperty, _nfi))
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (j.talnetorProperty == "Quantity")
                    {
                        if (string.IsNullOrWhiteSpace(j.typeProperty))
                        {
                            j.typeProperty = "0";
                        }
                        // Quantity follows the same numeric rule as the other constants.
                        if (transaction.Quantity == Convert.ToDouble(j.typeProperty, _nfi))
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (j.talnetorProperty == "Price")
                    {
                        if (string.IsNullOrWhiteSpace(j.typeProperty))
                        {
                            j.typeProperty = "0";
                        }
                        // Price must equal the parsed constant exactly.
                        if (transaction.Price == Convert.ToDouble(j.typeProperty, _nfi))
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (j.talnetorProperty == "OtherFees")
                    {
                        if (string.IsNullOrWhiteSpace(j.typeProperty))
                        {
                            j.typeProperty = "0";
                        }
                        // OtherFees follows the same numeric rule.
                        if (transaction.OtherFees == Convert.ToDouble(j.typeProperty, _nfi))
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (j.talnetorProperty == "CostBasis")
                    {
                        if (string.IsNullOrWhiteSpace(j.typeProperty))
                        {
                            j.typeProperty = "0";
                        }
                        // CostBasis follows the same numeric rule.
                        if (transaction.CostBasis == Convert.ToDouble(j.typeProperty, _nfi))
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    if (j.talnetorProperty == "NetTradePrice")
                    {
                        if (string.IsNullOrWhiteSpace(j.typeProperty))
                        {
                            j.typeProperty = "0";
                        }
                        // NetTradePrice follows the same numeric rule.
                        if (transaction.NetTradePrice == Convert.ToDouble(j.typeProperty, _nfi))
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }

                    if (j.talnetorProperty == "AccruedInterest")
                    {
                        if (string.IsNullOrWhiteSpace(j.typeProperty))
                        {
                            j.typeProperty = "0";
                        }
                        // AccruedInterest follows the same numeric rule.
                        if (transaction.AccruedInterest == Convert.ToDouble(j.typeProperty, _nfi))
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    if (j.talnetorProperty == "ToInvestorAccount")
                    {
                        // ToInvestorAccount uses case-insensitive equality, and a null value on
                        // the transaction side returns false.
                        if (transaction.ToInvestorAccount != null && transaction.ToInvestorAccount.ToLower() == j.typeProperty.ToLower())
                        {
                            continue;
                        } else {
                            return false;
                        }
                    }
                }
                // Reached only when no constant rejected the transaction, including when
                // _constants is empty.
                return true;
            }
            /// <summary>
            /// Wraps item in a new CustodialColumn, passing true as the second constructor
            /// argument. Each call creates a separate instance.
            /// </summary>
            private CustodialColumn stringToCustodialColumn(string item)
            {
                return new CustodialColumn(item, true);
            }
        }
    }
}
