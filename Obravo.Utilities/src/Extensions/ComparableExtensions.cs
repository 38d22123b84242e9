using System;

namespace Obravo.Utilities.Extensions
{
    public static class ComparableExtensions
    {
        /// <summary>
        /// Both bounds are included, so 1.IsBetween(1, 3) and 3.IsBetween(1, 3) are true.
        /// </summary>
        public static bool IsBetween<T>(this T value, T minimum, T maximum) where T : IComparable<T>
        {
            return value.CompareTo(minimum) >= 0 && value.CompareTo(maximum) <= 0;
        }
    }
}
