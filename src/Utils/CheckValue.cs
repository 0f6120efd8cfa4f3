/*
 * Extension method that reports whether a string parses as a float, discarding the parsed value.
 */
using System;
namespace NewEurovisionLyrics.Utils
{
    public static class CheckValue
    {
        public static bool IsNumeric(this String s)
        {
            float output;
            return float.TryParse(s, out output);
        }
    }
}
