namespace M4.M4Components.Portfolio_Panel.Helpers
{
    /// <summary>
    /// The one loader of custodial data collections the dialogs share.
    /// </summary>
    public class CustodialDataCollectionLoader
    {
        public static CustodialDataCollectionLoader GInstance { get; } = new CustodialDataCollectionLoader();

        private CustodialDataCollectionLoader()
        {
        }
    }
}
