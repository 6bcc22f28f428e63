using System;
using System.Security.Cryptography;
using System.Text;

namespace M4.Properties
{
    /// <summary>
    /// A feed's or broker's password as the user's settings file keeps it: protected for the current
    /// user, so the file doesn't show it. A password saved before in plain text, which can't be
    /// unprotected, reads as it is, and is protected at the next save.
    /// </summary>
    internal static class SettingsPassword
    {
        public static string Protect(string password)
        {
            if (string.IsNullOrEmpty(password)) return password;
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser));
        }

        public static string Unprotect(string saved)
        {
            if (string.IsNullOrEmpty(saved)) return saved;
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(saved), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception ex) when (ex is FormatException || ex is CryptographicException)
            {
                return saved;
            }
        }
    }
}
