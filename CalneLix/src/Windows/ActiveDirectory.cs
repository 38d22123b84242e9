/*
 * Passes user, host, domain and group queries straight to the aliased DSActiveDirectory helper,
 * turning the group list into a MyStringList for callers.
 */
using System.Runtime.InteropServices;
using Obravo.Utilities.Network;
using DSActiveDirectory = Obravo.Utilities.Network.ActiveDirectory;

namespace CalneLix.Windows
{
    [ClassInterface(ClassInterfaceType.AutoDual), ProgId("CalneLix.ActiveDirectory"), Guid("AE3DC540-9763-47C4-8BDC-E228E98DF024")]
    public class ActiveDirectory
    {
        public string GetUserName() { return DSActiveDirectory.GetUserName(); }

        public string GetHostName() { return DSActiveDirectory.GetHostName(false); }

        public string GetDomainName() { return DSActiveDirectory.GetDomainName(); }

        public bool IsInDomain() { return DSActiveDirectory.IsInDomain(); }

        /// <summary>
        /// Copies only each group's Name, in the order the helper returns them; an empty group list
        /// yields an empty MyStringList.
        /// </summary>
        public MyStringList GetUserGroups(string userName)
        {
            var groups = DSActiveDirectory.GetUserGroups(userName);
            var list = new MyStringList();
            foreach (var group in groups)
            {
                list.Add(group.Name);
            }
            return list;
        }
    }
}
