/*
 * Checks the directory wrapper against the account data of the machine that runs the tests,
 * comparing its answers with the platform's own user and host names.
 */
using System;
using CalneLix.Windows;
using Xunit;

namespace CalneLix.Tests
{
    public class ActiveDirectoryTests
    {
        [Fact]
        public void AnswersNamesAndGroupsForComCallers()
        {
            var directory = new ActiveDirectory();

            Assert.Equal(Environment.UserName, directory.GetUserName());
            Assert.Equal(Obravo.Utilities.Network.ActiveDirectory.GetHostName(false), directory.GetHostName());
            Assert.Equal(directory.GetDomainName() != "", directory.IsInDomain());

            var groups = directory.GetUserGroups("root");
            Assert.True(groups.Contains("root"));
            // The group list counts from 1: position 1 must be root, positions 0 and Count + 1,
            // just outside it, give an empty string instead of throwing, and an unknown user gives
            // an empty list.
            Assert.Equal("root", groups.ElementAt(1));
            Assert.Equal("", groups.ElementAt(0));
            Assert.Equal("", groups.ElementAt(groups.Count + 1));
            Assert.Equal(0, directory.GetUserGroups("no-such-user-here").Count);
        }
    }
}
