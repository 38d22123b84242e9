namespace Obravo.Utilities.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Extension form of Strings.Stuff, with the same rules.
        /// </summary>
        public static string Stuff(this string text, int startReplacement, int charactersReplaced, string replacement)
        {
            return Strings.Stuff(text, startReplacement, charactersReplaced, replacement);
        }
    }
}
