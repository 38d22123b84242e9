// Stand-in for System.DirectoryServices.AccountManagement, whose calls work on Windows only. It
// answers from this machine's own account database: /etc/passwd and /etc/group.
using System.Collections;
using System.Collections.Generic;

namespace System.DirectoryServices.AccountManagement
{
    public class PrincipalSearchResult<T> : IEnumerable<T>
    {
        private readonly List<T> _results;

        internal PrincipalSearchResult(List<T> results)
        {
            _results = results;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _results.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
