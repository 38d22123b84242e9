/*
 * Holds strings that outside callers can count, search and read by position, while only code in
 * this assembly can append to them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Obravo.Utilities.Extensions;

namespace CalneLix
{
    [ClassInterface(ClassInterfaceType.AutoDual), ProgId("CalneLix.MyStringList"), Guid("821E61A0-3603-4A6F-98E3-90149918F544"), ComVisible(false)]
    public class MyStringList
    {
        private List<string> _values;

        public MyStringList()
        {
            _values = new List<string>();
        }

        internal void Add(string value)
        {
            _values.Add(value);
        }

        public int Count { get { return _values.Count; } }

        /// <summary>
        /// Positions are 1-based, so index 1 reads _values[0]; an index that IsBetween rejects
        /// returns "" rather than throwing.
        /// </summary>
        public string ElementAt(int index) { return index.IsBetween(1, _values.Count) ? _values[index - 1] : ""; }

        public bool Contains(string value) { return _values.Contains(value); }
    }
}
