// Stand-in for the Fund IQ data download client (FundDownload) that the portfolio panel's
// "FUND IQ Data" page calls; the Fund IQ service can't be had here. Plain: a run downloads
// nothing.
namespace M4.M4Components.Portfolio_Panel.Helpers
{
    public class FundDownload
    {
        public void Run(object funds, string initialDate, string finalDate, bool prices, bool dividends, string groups)
        {
        }
    }
}
