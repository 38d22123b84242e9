// Stand-in for System.DirectoryServices.AccountManagement, whose calls work on Windows only. It
// answers from this machine's own account database: /etc/passwd and /etc/group.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.DirectoryServices.AccountManagement
{
    internal static class AccountDatabase
    {
        internal const string UserFile = "/etc/passwd";
        internal const string GroupFile = "/etc/group";

        /// <summary>
        /// The colon-separated fields of each entry, skipping blank lines and comments
        /// </summary>
        internal static IEnumerable<string[]> Read(string path)
        {
            return File.ReadLines(path).Where(line => line.Length > 0 && !line.StartsWith("#")).Select(line => line.Split(':'));
        }
    }
}
