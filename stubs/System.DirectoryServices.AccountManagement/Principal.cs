// Stand-in for System.DirectoryServices.AccountManagement, whose calls work on Windows only. It
// answers from this machine's own account database: /etc/passwd and /etc/group.
using System.Collections.Generic;
using System.Linq;

namespace System.DirectoryServices.AccountManagement
{
    public abstract class Principal
    {
        public string Name { get; internal set; }

        /// <summary>
        /// Numeric id of the primary group; only users have one
        /// </summary>
        internal string PrimaryGroupId { get; set; }

        /// <summary>
        /// The group whose id is the primary group, then every group that lists this name as a
        /// member, in the order of /etc/group
        /// </summary>
        public PrincipalSearchResult<Principal> GetGroups()
        {
            var groups = new List<Principal>();
            foreach (var fields in AccountDatabase.Read(AccountDatabase.GroupFile).Where(fields => fields.Length > 2))
            {
                var members = fields.Length > 3 ? fields[3].Split(',') : new string[0];
                if (fields[2] == PrimaryGroupId || members.Contains(Name))
                {
                    groups.Add(new GroupPrincipal { Name = fields[0] });
                }
            }
            return new PrincipalSearchResult<Principal>(groups);
        }
    }
}
