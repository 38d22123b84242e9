/*
 * Tests the Stuff string helper, in both its static and extension forms, and the inclusive
 * IsBetween extension.
 */
using Obravo.Utilities;
using Obravo.Utilities.Extensions;
using Xunit;

namespace Obravo.Utilities.Tests
{
    public class StringsTests
    {
        [Fact]
        public void StuffReplacesASpan()
        {
            // Stuff takes a zero-based start and a length: from index 1, the two characters "bc"
            // become "XY".
            Assert.Equal("aXYde", Strings.Stuff("abcde", 1, 2, "XY"));
            Assert.Equal("aXYde", "abcde".Stuff(1, 2, "XY"));
        }

        [Fact]
        public void StuffCutsASpanRunningPastTheEndAndInsertsForAnEmptySpan()
        {
            // A length running past the end cuts to the end, and a length of 0 inserts without
            // removing anything.
            Assert.Equal("abcZ", "abcde".Stuff(3, 10, "Z"));
            Assert.Equal("a-bc", "abc".Stuff(1, 0, "-"));
        }

        [Fact]
        public void IsBetweenIncludesBothBounds()
        {
            Assert.True(1.IsBetween(1, 3));
            Assert.True(3.IsBetween(1, 3));
            Assert.False(0.IsBetween(1, 3));
            Assert.False(4.IsBetween(1, 3));
        }
    }
}
