/*
 * Checks host, user and domain names and group lookup against the machine the tests run on, so the
 * results depend on its setup.
 */
using System;
using System.Linq;
using System.Net;
using Obravo.Utilities.Network;
using Xunit;

namespace Obravo.Utilities.Tests
{
    public class ActiveDirectoryTests
    {
        [Fact]
        public void NamesTheUserHostAndDomain()
        {
            Assert.Equal(Environment.UserName, ActiveDirectory.GetUserName());
            Assert.Equal(Dns.GetHostName(), ActiveDirectory.GetHostName(false));

            var domain = ActiveDirectory.GetDomainName();
            Assert.Equal(domain != "", ActiveDirectory.IsInDomain());
            // An empty domain name means the machine is not in a domain, and the full host name is
            // then the plain one. Otherwise the domain is appended after a dot.
            Assert.Equal(domain == "" ? Dns.GetHostName() : Dns.GetHostName() + "." + domain, ActiveDirectory.GetHostName(true));
        }

        [Fact]
        public void ListsTheGroupsOfTheUser()
        {
            var groups = ActiveDirectory.GetUserGroups("root").Select(group => group.Name).ToList();

            Assert.Contains("root", groups);
            // An unknown user gives an empty list rather than an error.
            Assert.Empty(ActiveDirectory.GetUserGroups("no-such-user-here"));
        }
    }
}
