/*
 * Deletes a span of characters from a string and inserts a replacement string at the span's start,
 * returning the new string.
 */
using System.Text;

namespace Obravo.Utilities
{
    public static class Strings
    {
        public static string Stuff(string text, int startReplacement, int charactersReplaced, string replacement)
        {
            var result = new StringBuilder(text);


            // Clamps the deleted count to the text's end: for a length of 6, a start of 4 and a
            // count of 5, the count becomes 2.
            if (charactersReplaced + startReplacement >= text.Length)
            {
                charactersReplaced = text.Length - startReplacement;
            }


            if (charactersReplaced != 0)
            {
                result.Remove(startReplacement, charactersReplaced);
            }

            result.Insert(startReplacement, replacement);

            return result.ToString();
        }


    }
}
