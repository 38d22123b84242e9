// Stand-in for System.DirectoryServices.AccountManagement, whose calls work on Windows only. It
// answers from this machine's own account database: /etc/passwd and /etc/group.
namespace System.DirectoryServices.AccountManagement
{
    public class GroupPrincipal : Principal
    {
    }
}
