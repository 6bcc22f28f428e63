/*
 * Revalues each account's holdings and cash from the latest prices in _SymbolsSubscribed, then
 * carries the totals through portfolio and display-currency conversion into a suggested order size
 * and resulting allocation. Accounts run in parallel, and each one follows a fixed chain:
 * converted holding and cash values, then account totals, portfolio values, translated values,
 * amount, units, needed quantity, adjusted size and actual allocation. Every symbol whose price is
 * read has its IsUpdate flag cleared. The pass also reads the cmbCurrency and numSymbolLast
 * controls and the _existingAlloc and _resultsOriginal fields.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

#endregion

namespace M4.Trading.Forms.TalnetorSD {
    public partial class TalnetorSuitabilityDialog: Telerik.WinControls.UI.RadForm {

        /// <summary>
        /// Changes the Account objects and their holding and cash rows in place, so callers read
        /// the results from the same list afterwards.
        /// </summary>
        private void UpdateData(List<Account> accounts, bool isGroup) {
            // One iteration runs per account index, and iterations can run at the same time on
            // different threads; they share the Symbol objects in _SymbolsSubscribed.
            Parallel.For(0, accounts.Count, i => {

                // Sets this worker thread's culture to en-US, which governs the culture-sensitive
                // StartsWith comparisons further down.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                Symbol symbol, feedSymbol, translationSymbol;
                // Each holding takes its price from the symbol named by DataFeedSymbol and its FX
                // rate from the symbol named by TranslationSymbol; the first exact name match
                // wins, and a missing match keeps the value from the previous pass.
                foreach(CustodialAccountRIC ric in accounts[i].RICs) {
                    feedSymbol = _SymbolsSubscribed.FirstOrDefault(x => x.Name == ric.DataFeedSymbol);
                    if(feedSymbol != null) {
                        ric.Last = feedSymbol.Last;
                        feedSymbol.IsUpdate = false;
                    }

                    translationSymbol = _SymbolsSubscribed.FirstOrDefault(x => x.Name == ric.TranslationSymbol);
                    if(translationSymbol != null) {
                        ric.FX = translationSymbol.Last;
                        translationSymbol.IsUpdate = false;
                    }
                    // When the holding's currency matches the account currency, FX is forced to 1
                    // whatever the translation symbol quotes, so no conversion is applied below.
                    if(ric.CCY == ric.Acct_CCY) {
                        ric.FX = 1;
                    }
                    if(feedSymbol != null || translationSymbol != null) {
                        lock(accounts[i]) {
                            accounts[i].isUpdateRIC = true;
                        }
                        // Worked example: Quantity 200, Multiplier 1 and Last 12.5 give Posy_Value
                        // 2500. If only the translation symbol matched, Last is the one kept from
                        // an earlier pass.
                        ric.Posy_Value = ric.Quantity * ric.Multiplier *  ric.Last;
                        // An FX of 1 copies the position value. Otherwise MathOperator picks the
                        // conversion, for example "/" with FX 1.25 turns 2500 into 2000; "/" with
                        // FX 0 gives 0 instead of dividing, and an unrecognised operator leaves
                        // Acct_Value as it was.
                        if(ric.FX == 1) {
                            ric.Acct_Value = ric.Posy_Value;
                        } else {
                            switch(ric.MathOperator) {
                                case "*":
                                ric.Acct_Value = ric.Posy_Value * ric.FX;
                                break;
                                case "/":
                                if(ric.FX == 0) {
                                    ric.Acct_Value = 0;
                                    break;
                                }

                                ric.Acct_Value = ric.Posy_Value / ric.FX;
                                break;
                                case "+":
                                ric.Acct_Value = ric.Posy_Value + ric.FX;
                                break;
                                case "-":
                                ric.Acct_Value = ric.Posy_Value - ric.FX;
                                break;
                            }
                        }
                    } else {
                        // A holding with neither symbol subscribed is valued at 0, so it adds
                        // nothing to the account totals.
                        ric.Acct_Value = 0;
                        accounts[i].isUpdateRIC = true;
                    }

                }
                // For each cash line, Last holds the translation rate taken from its symbol. A
                // rate of 1 copies Value; otherwise MathOperator applies, for example Value 1000
                // with "*" and rate 0.9 gives 900.
                foreach(CustodialAccountCash cash in accounts[i].Cashes) {
                    symbol = _SymbolsSubscribed.FirstOrDefault(x => x.Name == cash.TranslationSymbol);
                    if(symbol != null) {
                        cash.Last = symbol.Last;
                        symbol.IsUpdate = false;
                    }

                    // The cash flag is raised for every cash line, whether or not a symbol
                    // matched.
                    lock(accounts[i]) {
                        accounts[i].isUpdateCash = true;
                    }
                    if(cash.Last == 1) {
                        cash.TranslationValue = cash.Value;
                        continue;
                    }
                    switch(cash.MathOperator) {
                        case "*":
                        cash.TranslationValue = cash.Value * cash.Last;
                        break;
                        case "/":
                        if(cash.Last == 0) {
                            cash.TranslationValue = 0;
                            break;
                        }

                        cash.TranslationValue = cash.Value / cash.Last;
                        break;
                        case "+":
                        cash.TranslationValue = cash.Value + cash.Last;
                        break;
                        case "-":
                        cash.TranslationValue = cash.Value - cash.Last;
                        break;
                    }
                }
                // The portfolio symbol name comes from _resultsOriginal at the same index, so that
                // list must line up entry for entry with accounts and be at least as long.
                symbol = _SymbolsSubscribed.FirstOrDefault(x => x.Name == _resultsOriginal[i].PortfolioSymbol);
                if(symbol != null) {
                    accounts[i].PortfolioLast = symbol.Last;
                    symbol.IsUpdate = false;
                }
                // An account currency that begins with the portfolio currency forces a rate of 1;
                // this overrides the quoted price just read.
                if(accounts[i].AccountCCY.StartsWith(accounts[i].PortfolioCCY)) {
                    accounts[i].PortfolioLast = 1;
                }
                // AccountValue and AccountCash are totalled here from this pass's converted cash
                // and holding values; cash is summed first because the account value includes it.
                accounts[i].AccountCash = accounts[i].Cashes.Sum(x => x.TranslationValue);
                accounts[i].AccountValue = accounts[i].RICs.Sum(x => x.Acct_Value) + accounts[i].AccountCash;
                // A portfolio rate of 1 copies the account totals. Otherwise the account's
                // MathOperator converts value and cash together; "/" by 0 sets both to 0, and an
                // unrecognised operator keeps the previous portfolio values.
                if(accounts[i].PortfolioLast == 1) {
                    accounts[i].PortfolioValue = accounts[i].AccountValue;
                    accounts[i].PortfolioCash = accounts[i].AccountCash;
                } else {
                    switch(accounts[i].MathOperator) {
                        case "*":
                        accounts[i].PortfolioValue = accounts[i].AccountValue * accounts[i].PortfolioLast;
                        accounts[i].PortfolioCash = accounts[i].AccountCash * accounts[i].PortfolioLast;
                        break;
                        case "/":
                        if(accounts[i].PortfolioLast == 0) {
                            accounts[i].PortfolioValue = 0;
                            accounts[i].PortfolioCash = 0;
                            break;
                        }

                        accounts[i].PortfolioValue = accounts[i].AccountValue / accounts[i].PortfolioLast;
                        accounts[i].PortfolioCash = accounts[i].AccountCash / accounts[i].PortfolioLast;
                        break;
                        case "+":
                        accounts[i].PortfolioValue = accounts[i].AccountValue + accounts[i].PortfolioLast;
                        accounts[i].PortfolioCash = accounts[i].AccountCash + accounts[i].PortfolioLast;
                        break;
                        case "-":
                        accounts[i].PortfolioValue = accounts[i].AccountValue - accounts[i].PortfolioLast;
                        accounts[i].PortfolioCash = accounts[i].AccountCash - accounts[i].PortfolioLast;
                        break;
                    }
                }
                if(!string.IsNullOrWhiteSpace(accounts[i].Operator)) {
                    // Removes the brackets and the leading operator sign to get the symbol name,
                    // for example "*[ABC]" becomes "ABC". The Operator text needs at least one
                    // character besides the brackets, otherwise Substring throws.
                    string symbolHeader = accounts[i].Operator.Replace("[", "").Replace("]", "").Substring(1);
                    Symbol operatorSymbol = _SymbolsSubscribed.FirstOrDefault(x => x.Name == symbolHeader);
                    if(operatorSymbol != null) {
                        // The colour compares the stored price with the new quote before storing
                        // it: Lime when the quote is at or below the old price, Red when it is
                        // above. A null stored price also gives Red, because a lifted comparison
                        // with null is false.
                        if(accounts[i].OperatorPrice >= operatorSymbol.Last) {
                            accounts[i].OperatorColor = Color.Lime;
                        } else {
                            accounts[i].OperatorColor = Color.Red;
                        }

                        accounts[i].OperatorPrice = operatorSymbol.Last;
                    }
                }
                // The first character of Operator decides whether the portfolio figures are
                // multiplied or divided by the operator price; any other first character keeps the
                // earlier translated values. Accounts with no operator whose portfolio currency
                // equals the currency chosen in cmbCurrency take the portfolio figures unchanged.
                if(accounts[i].OperatorPrice != null && accounts[i].PortfolioValue != null && accounts[i].PortfolioCash != null) {
                    if(accounts[i].Operator.StartsWith("*")) {
                        accounts[i].TranslatedValue = accounts[i].PortfolioValue * accounts[i].OperatorPrice;
                        accounts[i].TranslatedCash = accounts[i].PortfolioCash * accounts[i].OperatorPrice;
                    }else if(accounts[i].Operator.StartsWith("/")) {
                        accounts[i].TranslatedValue = accounts[i].PortfolioValue / accounts[i].OperatorPrice;
                        accounts[i].TranslatedCash = accounts[i].PortfolioCash / accounts[i].OperatorPrice;
                    }
                }else if(cmbCurrency.SelectedItem != null && string.IsNullOrWhiteSpace(accounts[i].Operator) && accounts[i].PortfolioCCY == cmbCurrency.SelectedItem.Text) {
                    accounts[i].TranslatedValue = accounts[i].PortfolioValue;
                    accounts[i].TranslatedCash = accounts[i].PortfolioCash;
                }


                if(accounts[i].TranslatedValue != null && accounts[i].Decimal1 != null) {
                    // Decimal1 is a percentage of the translated value, for example 5 on 50000
                    // gives Amount1 2500.
                    accounts[i].Amount1 = (accounts[i].TranslatedValue * accounts[i].Decimal1 ) / 100;
                }

                // Units1 is the amount divided by the price in numSymbolLast, for example 2500 /
                // 25 = 100; a zero price skips this and keeps the earlier Units1.
                if(accounts[i].Amount1 != null && numSymbolLast.Value != 0m) {
                    accounts[i].Units1 = accounts[i].Amount1 / Convert.ToDouble(numSymbolLast.Value);
                }


                // The existing allocation sums Quantity over the holdings whose RIC equals
                // _existingAlloc, and only for accounts that opted in; otherwise it is null, which
                // also makes Needed null.
                if(!string.IsNullOrWhiteSpace(_existingAlloc) && accounts[i].ExistingAllocSelect == true) {
                    accounts[i].ExistingAlloc = accounts[i].RICs.Where(x => x.RIC == _existingAlloc).Sum(x => x.Quantity);
                } else {
                    accounts[i].ExistingAlloc = null;
                }

                if(accounts[i].Units1 != null && accounts[i].ExistingAlloc != null) {
                    // Worked example: 100 target units minus 40 already held gives Needed 60.
                    accounts[i].Needed = accounts[i].Units1 - accounts[i].ExistingAlloc;
                } else {
                    accounts[i].Needed = null;
                }

                if(accounts[i].Needed != null && !string.IsNullOrWhiteSpace(accounts[i].Size)) {
                    // Rounding is by lots of 100 for the board-lot options. For Needed 250.4:
                    // upper integer 251, lower integer 250, upper board lot 300, lower board lot
                    // 200. A null Needed or a blank Size keeps the earlier AdjSize.
                    if(accounts[i].Size.Contains("Upper integer")) {
                        accounts[i].AdjSize = Math.Ceiling((double)accounts[i].Needed);
                    } else if(accounts[i].Size.Contains("Lower integer")) {
                        accounts[i].AdjSize = Math.Floor((double)accounts[i].Needed);
                    } else if(accounts[i].Size.Contains("Upper Board Lot")) {
                        accounts[i].AdjSize = (int)Math.Ceiling((double)accounts[i].Needed / 100) * 100;
                    } else if(accounts[i].Size.Contains("Lower Board Lot")) {
                        accounts[i].AdjSize = (int)Math.Floor((double)accounts[i].Needed / 100) * 100;
                    } else {
                        accounts[i].AdjSize = null;
                    }
                }

                if(accounts[i].AdjSize != null && accounts[i].ExistingAlloc != null && accounts[i].TranslatedValue != null) {
                    // The result is a fraction, not a percentage like Decimal1: (60 + 40) * 25 /
                    // 50000 = 0.05. A zero translated value gives 0 instead of dividing.
                    accounts[i].ActualAlloc = accounts[i].TranslatedValue == 0 ? 0 : ( ((accounts[i].AdjSize + accounts[i].ExistingAlloc) * (double)numSymbolLast.Value) / accounts[i].TranslatedValue);
                }

                // Totals are rebuilt from this pass's converted cash and holding values; cash
                // must be summed before the account value, which includes it.
                accounts[i].isUpdateCash = false;
                accounts[i].AccountCash = accounts[i].Cashes.Sum(x => x.TranslationValue);
                // The holding and cash flags raised during this pass are cleared here, at the end
                // of the account's update.
                accounts[i].isUpdateRIC = false;
                accounts[i].AccountValue = accounts[i].RICs.Sum(x => x.Acct_Value) + accounts[i].AccountCash;

            });
        }
    }
}
