using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

namespace Obravo.Utilities.Network
{
    /// <summary>
    /// Names of the current user, host and domain, and a user's groups from the directory.
    /// </summary>
    public static class ActiveDirectory
    {
        /// <summary>
        /// User name of the running process
        /// </summary>
        public static string GetUserName()
        {
            return Environment.UserName;
        }

        /// <summary>
        /// Host name from DNS; the fully qualified form appends the domain name when there is one.
        /// </summary>
        /// <param name="fullyQualified">Whether to return the fully qualified name</param>
        public static string GetHostName(bool fullyQualified)
        {
            var hostName = Dns.GetHostName();
            if (!fullyQualified)
            {
                return hostName;
            }

            var domainName = GetDomainName();
            return string.IsNullOrEmpty(domainName) || hostName.EndsWith("." + domainName) ? hostName : hostName + "." + domainName;
        }

        /// <summary>
        /// DNS domain name of the machine, or an empty string when it has none
        /// </summary>
        public static string GetDomainName()
        {
            return IPGlobalProperties.GetIPGlobalProperties().DomainName;
        }

        /// <summary>
        /// The machine is taken to be in a domain when its domain name is not empty
        /// </summary>
        public static bool IsInDomain()
        {
            return !string.IsNullOrEmpty(GetDomainName());
        }

        /// <summary>
        /// Groups of the user, looked up in the domain when the machine is in one and in the
        /// machine's own accounts otherwise. A user that is not found has no groups.
        /// </summary>
        /// <param name="userName">User to look up</param>
        public static List<Principal> GetUserGroups(string userName)
        {
            using (var context = new PrincipalContext(IsInDomain() ? ContextType.Domain : ContextType.Machine))
            {
                var user = UserPrincipal.FindByIdentity(context, userName);
                if (user == null)
                {
                    return new List<Principal>();
                }

                // The groups are read before the context is closed.
                return user.GetGroups().ToList();
            }
        }
    }
}
