/*
 * Rewrites line breaks in a script to Environment.NewLine. Breaks already in that form are first
 * reduced to "\n" so they are not doubled, and then every "\n" is expanded; a lone "\r" is left as
 * it is.
 */
namespace M4
{
    public class ScriptHelper
    {
        public static string Normalize(string script)
        {
            return script
                .Replace(System.Environment.NewLine, "\n")
                .Replace("\n", System.Environment.NewLine);

        }
    }
}
