// Stand-in for QuickFIX/n (namespace QuickFix): SessionSettings read from a settings file
// (client.cfg): a [DEFAULT] section and one [SESSION] section per session, key=value lines,
// '#' comments. Each session takes the defaults it does not set itself.
using System;
using System.Collections.Generic;
using System.IO;

namespace QuickFix
{
    public class SessionSettings
    {
        internal readonly List<Dictionary<string, string>> Sessions = new List<Dictionary<string, string>>();

        public SessionSettings(string file)
        {
            var defaults = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, string> section = null;
            foreach (var text in File.ReadAllLines(file))
            {
                var line = text.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                if (line.Equals("[DEFAULT]", StringComparison.OrdinalIgnoreCase))
                    section = defaults;
                else if (line.Equals("[SESSION]", StringComparison.OrdinalIgnoreCase))
                    Sessions.Add(section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase));
                else if (section != null && line.Contains("="))
                    section[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
            }
            foreach (var session in Sessions)
                foreach (var pair in defaults)
                    if (!session.ContainsKey(pair.Key))
                        session[pair.Key] = pair.Value;
        }

        internal static SessionID IdOf(Dictionary<string, string> session)
        {
            // A session section that lacks one of these keys throws KeyNotFoundException here;
            // QuickFIX/n's SessionSettings rejects such a section with a ConfigError.
            return new SessionID(session["BeginString"], session["SenderCompID"], session["TargetCompID"]);
        }

        internal Dictionary<string, string> Get(SessionID id)
        {
            return Sessions.Find(s => IdOf(s).Equals(id));
        }
    }
}
