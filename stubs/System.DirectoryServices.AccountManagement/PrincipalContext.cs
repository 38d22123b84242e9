// Stand-in for System.DirectoryServices.AccountManagement, whose calls work on Windows only. It
// answers from this machine's own account database: /etc/passwd and /etc/group.
namespace System.DirectoryServices.AccountManagement
{
    /// <summary>
    /// Both context types read the same local database; there is no directory server here.
    /// </summary>
    public class PrincipalContext : IDisposable
    {
        public PrincipalContext(ContextType contextType)
        {
            ContextType = contextType;
        }

        public ContextType ContextType { get; }

        public void Dispose()
        {
        }
    }
}
