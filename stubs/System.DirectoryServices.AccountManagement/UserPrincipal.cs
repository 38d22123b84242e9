// Stand-in for System.DirectoryServices.AccountManagement, whose calls work on Windows only. It
// answers from this machine's own account database: /etc/passwd and /etc/group.
using System.Linq;

namespace System.DirectoryServices.AccountManagement
{
    public class UserPrincipal : Principal
    {
        /// <summary>
        /// The user whose login name is identityValue, or null when there is none
        /// </summary>
        public static UserPrincipal FindByIdentity(PrincipalContext context, string identityValue)
        {
            var fields = AccountDatabase.Read(AccountDatabase.UserFile).FirstOrDefault(entry => entry.Length > 3 && entry[0] == identityValue);
            return fields == null ? null : new UserPrincipal { Name = fields[0], PrimaryGroupId = fields[3] };
        }
    }
}
