// Stand-in for the licence service (M4.modulusfe.platform.Service, ValidateLicenseKey2): it always
// refuses. Every call ends in the SOAP fault "License key does not exist", which frmMain.CheckLicense
// handles; no key, setting or argument makes it pass.
namespace WebServices
{
    public static class LicenseService
    {
        public const string Refusal = "License key does not exist";

        public static SoapHost Start(string url)
        {
            return new SoapHost(url, (operation, args) => { throw new System.InvalidOperationException(Refusal); });
        }
    }
}
