/*
 * Tests reading a member or method name out of a lambda, with or without an instance argument.
 */
using System;
using System.Collections.Generic;
using Obravo.Utilities;
using Xunit;

namespace Obravo.Utilities.Tests
{
    public class MemberNameTests
    {
        [Fact]
        public void NamesTheOutermostMemberOrMethodOfEachForm()
        {
            var text = "abc";
            var list = new List<int>();

            Assert.Equal("Clear", MemberName.For(list, l => l.Clear()));
            Assert.Equal("Add", MemberName.For<List<int>>(l => l.Add(1)));
            Assert.Equal("WriteLine", MemberName.For(() => Console.WriteLine()));
            Assert.Equal("Length", MemberName.For(text, s => s.Length));
            // For a chain such as d.Date.Day, the last member accessed is the one named.
            Assert.Equal("Day", MemberName.For<DateTime, int>(d => d.Date.Day));
            Assert.Equal("Now", MemberName.For(() => DateTime.Now));
        }

        [Fact]
        public void RefusesOtherExpressions()
        {
            // An expression whose top node is an operator rather than a member or call is refused.
            // The error's Data carries the expression's text.
            var error = Assert.Throws<ArgumentException>(() => MemberName.For(() => 1 + DateTime.Now.Day));
            Assert.Equal("(1 + DateTime.Now.Day)", error.Data["Expression"]);
        }
    }
}
