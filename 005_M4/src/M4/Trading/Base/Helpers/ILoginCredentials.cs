namespace M4.Trading.Base.Helpers
{
    /// <summary>
    /// Credentials a feed or broker logs in with, edited in its login control.
    /// </summary>
    public interface ILoginCredentials
    {
        bool IsValid { get; }

        bool Changed { get; set; }
    }
}
