/*
 * Copies local price history to the Talnetor service, or deletes matching prices from it, using
 * the symbols, date range and client held in the shared fields. Schedule_DoWork and
 * Schedule_DoWorkDeleteFromTalnetor each walk through symbols in order. For each symbol they check
 * that Talnetor knows the asset, load local bars through _dataManager and compare their trade
 * dates with the prices Talnetor already stores. Uploading sends only the local bars Talnetor
 * lacks, through Test in concurrent batches, while deleting removes stored prices that also exist
 * locally. Both set DownloadingData while running, drive ctlProgressBar2 and end with a message
 * naming the start time, end time and symbols handled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using CommonObjects;
using Telerik.WinControls;
using Telerik.WinControls.UI;


namespace M4
{
    public partial class ctlSymbolsTreePanel : UserControl
    {
        /// <summary>
        /// Static, so each list is shared by every panel instance.
        /// </summary>
        public static readonly List<string> LiveProviders = new List<string>();
        public static readonly List<string> DownloadedDataProviders = new List<string>();
        // The state of a Talnetor upload or delete run (Schedule_DoWork, Schedule_DoWorkDeleteFromTalnetor).
        private List<StructuredSymbol> symbols = new List<StructuredSymbol>();
        private string symbolsText = "";
        private string startTime;
        private DateTime initialDate, finalDate;
        private Data_Feed.Talnetor.TalnetorApi talnetor;

        /// <summary>
        /// Ends the suspended update of the tree element and refreshes edited items; off the UI
        /// thread it goes through trvPortfolios.Invoke so the control is touched only on its own
        /// thread.
        /// </summary>
        private void EndTreeViewUpdate()
        {
            if (InvokeRequired)
            {
                trvPortfolios.Invoke(new MethodInvoker(() =>
                {
                    trvPortfolios.TreeViewElement.EndUpdate(true, RadTreeViewElement.UpdateActions.ItemEdited);
                }));
            }
            else
            {
                trvPortfolios.TreeViewElement.EndUpdate(true, RadTreeViewElement.UpdateActions.ItemEdited);
            }
        }

        /// <summary>
        /// Carries the panel that raised a checked-symbols update.
        /// </summary>
        public class CheckedSymbolsUpdatedArgs
        {
            public ctlSymbolsTreePanel Sender;
            public CheckedSymbolsUpdatedArgs(ctlSymbolsTreePanel sender)
            {
                Sender = sender;
            }
        }

        /// <summary>
        /// Being async void, the handler hands control back to the worker at its first await, and
        /// the rest, finally included, runs as the awaited calls finish. A failure for one symbol
        /// is logged and the loop moves on, but a missing Talnetor asset ends the whole run.
        /// </summary>
        private async void Schedule_DoWork(object o, System.ComponentModel.DoWorkEventArgs args)
        {
            try
            {
                this.DownloadingData = true;
                foreach (var symbol in symbols)
                {
                    try
                    {

                        this.ctlProgressBar2.SetText("Talnetor\\" + symbol.Name);
                        // Each name is prefixed with ", ", and the finally strips the leading
                        // separator.
                        symbolsText += ", " + symbol.Name;
                        // If Source is not a PortfolioSymbol, the cast gives null, the next line
                        // throws, and the inner catch logs it before the next symbol.
                        var portfolioSymbol = symbol.Source as PortfolioSymbol;
                        var assets = await talnetor.GetAssets(portfolioSymbol.STraderName);
                        if (assets == null || assets.Count == 0)
                        {
                            RadMessageBox.Show($"Talnetor doesn't have {portfolioSymbol.STraderName}", "Quote List", MessageBoxButtons.OK, RadMessageIcon.Error);
                            // The worker runs this off the UI thread, so the button is set on its own thread.
                            this.Invoke(new MethodInvoker(() => this.btnScheduleDownload.Enabled = true));
                            // Break, not continue: symbols after the missing one are not
                            // processed.
                            break;
                        }

                        var mqsBars = await this._dataManager.GetHistory(symbol);
                        // A symbol with no local history has nothing to upload and is skipped.
                        if (mqsBars == null || mqsBars.Count == 0)
                            continue;



                        var talnetorAssetPrices = await talnetor.GetAssetPrices( DateTime.MinValue, DateTime.Now, symbol.StraderName);

                        // A bar counts as present when its TradeDate equals the Date of any stored
                        // price, so only exact date matches are left out of the upload.
                        var barsPresentInTalnetor = mqsBars.Where(x => talnetorAssetPrices.Select(y => y.Date).Contains(x.TradeDate));
                        var barsNotPresentinTalnetor = mqsBars.Except(barsPresentInTalnetor);

                        // Both ends of the range are inclusive.
                        var list = barsNotPresentinTalnetor.Where(x => x.TradeDate>= initialDate && x.TradeDate <= finalDate);

                        this.ctlProgressBar2.SetStepsCount(list.Count());

                        // Uploads run in batches of 350; the calls in one batch run together and
                        // all finish before the next batch starts. For 800 bars, Ceiling(800/350)
                        // gives 3 batches of 350, 350 and 100.
                        var steps =(int) Math.Ceiling(list.Count() / (double)350);
                        for (int i = 0; i < steps; i++)
                        {
                            await Task.WhenAll(list.Skip(i * 350).Take(350).Select(async data =>
                            {                               
                                await this.Test(data, talnetor, symbol);
                            }));                            
                        }
                       
                    }
                    catch(Exception ex)
                    {
                        // Logs the error and goes on with the next symbol.
                        frmMain.GInstance.WriteOutput(ex);
                    }
                    
                }
            }
            catch(Exception e) { 
                frmMain.GInstance.WriteOutput(e);
            }
            finally { 
                this.DownloadingData = false;
                this.ctlProgressBar2.Reset();
                // Substring(1) drops the leading comma and Trim drops the space, so ", A, B"
                // becomes "A, B".
                this.symbolsText= this.symbolsText.Substring(1).Trim();
                // Shows the start time, then the end time in en-US short date and time form, then
                // the symbols tried.
                RadMessageBox.Show(startTime + " - " + DateTime.Now.ToString("g",CultureInfo.GetCultureInfo("en-US")) + ". Symbols " + symbolsText + " were  import to Talnetor", "Quote List", MessageBoxButtons.OK, RadMessageIcon.Error);
            }
        }


        private delegate void OnTreeUpdate();

        /// <summary>
        /// Mirrors Schedule_DoWork but removes prices from Talnetor instead of adding them; the
        /// same break on a missing asset, skip on empty history and per-symbol logging apply.
        /// </summary>
        private async void Schedule_DoWorkDeleteFromTalnetor(object o, System.ComponentModel.DoWorkEventArgs args)
        {
            try
            {
                this.DownloadingData = true;
                foreach (var symbol in symbols)
                {                  
                    try
                    {

                        this.ctlProgressBar2.SetText("Talnetor\\" + symbol.Name);
                        symbolsText += ", " + symbol.Name;
                        var portfolioSymbol = symbol.Source as PortfolioSymbol;
                        var assets = await talnetor.GetAssets(portfolioSymbol.STraderName);
                        if (assets == null || assets.Count == 0)
                        {
                            RadMessageBox.Show($"Talnetor doesn't have {portfolioSymbol.STraderName}", "Quote List", MessageBoxButtons.OK, RadMessageIcon.Error);
                            this.Invoke(new MethodInvoker(() => this.btnScheduleDownload.Enabled = true));
                            break;
                        }

                        var mqsBars = await this._dataManager.GetHistory(symbol);
                        if (mqsBars == null || mqsBars.Count == 0)
                            continue;


                        // Prices for the whole period up to now are fetched, and only those inside
                        // initialDate and finalDate that match a local bar date are deleted below.
                        var talnetorAssetPrices = await talnetor.GetAssetPrices(DateTime.MinValue, DateTime.Now, symbol.StraderName);

                        var barsInTalnetorAndMQS = mqsBars.Where(x => talnetorAssetPrices.Select(y => y.Date).Contains(x.TradeDate));
                        // A stored price is deleted only if its date lies inside initialDate to
                        // finalDate inclusive and a local bar has the same trade date.
                        var pricesToDelete = talnetorAssetPrices.Where(y => y.Date >= initialDate && y.Date <= finalDate && barsInTalnetorAndMQS.Any(x => x.TradeDate == y.Date)).ToList();

                        // The step count is the number of stored prices selected for deletion.
                        this.ctlProgressBar2.SetStepsCount(pricesToDelete.Count());

                        // With int.MaxValue as the batch size, any nonempty list gives one batch:
                        // 500 prices give Ceiling(500/2147483647) = 1, so every delete for the
                        // symbol runs concurrently, while an empty list gives no batch.
                        var steps = (int) Math.Ceiling(pricesToDelete.Count() / (double)int.MaxValue);
                        for (int i = 0; i < steps; i++)
                        {
                            await Task.WhenAll(pricesToDelete.Skip(i * int.MaxValue).Take(int.MaxValue).Select(async data =>
                            {
                                await this.DeleteAssetPrice(data.AssetId, data.Date, talnetor);
                            }));
                            
                        }
                    }
                    catch (Exception ex)
                    {
                        frmMain.GInstance.WriteOutput(ex);
                    }
                }
            }
            catch (Exception e)
            {
                frmMain.GInstance.WriteOutput(e);
            }
            finally
            {
                this.DownloadingData = false;
                this.ctlProgressBar2.Reset();
                this.symbolsText = this.symbolsText.Substring(1).Trim();

                // Same summary as the upload, shown with the information icon.
                RadMessageBox.Show(startTime + " - " + DateTime.Now.ToString("g", CultureInfo.GetCultureInfo("en-US")) + ". Symbols " + symbolsText + " were  delete from Talnetor", "Quote List", MessageBoxButtons.OK, RadMessageIcon.Info);
            }
        }
    }
}
