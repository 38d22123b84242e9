using System;
using System.Collections.Generic;
using System.Text;
using Obravo.Utilities.Resources;

namespace Obravo.Utilities
{
    /// <summary>
    /// This class is used to management enumerated types
    /// </summary>
    /// <typeparam name="T">Enumerated type</typeparam>
    public class EnumStateManager<T> where T : struct, IConvertible
    {
        /// <summary>
        /// Internal global dictionary with ids and values
        /// </summary>
        private Dictionary<uint, T> _dictionary;

        /// <summary>
        /// Count the numerations
        /// </summary>
        public long Count { get { return _dictionary.Count; } }

        /// <summary>
        /// Current position inside the Enumerations
        /// </summary>
        private long _currentPosition = -1;

        /// <summary>
        /// Constructor
        /// </summary>
        public EnumStateManager()
        {
            // The struct, IConvertible constraint also admits primitive types such as int, so this
            // runtime check is what limits T to enumerations.
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException(string.Format(Texts.EnumStateManager_EnumerationMustBeAnEnumeratedType, typeof(T).Name));
            }
            InitializeData();
        }

        /// <summary>
        /// Initialize all the structures
        /// </summary>
        private void InitializeData()
        {
            _dictionary = new Dictionary<uint, T>();

            // Names are read in the order Enum.GetNames returns them, which sorts by the
            // underlying value taken as unsigned. That order decides the cycling order, not the
            // declaration order.
            foreach (string name in Enum.GetNames(typeof(T)))
            {
                Enum.TryParse(name, out T localEnum);
                // Each value is converted to uint. Negative underlying values or values above
                // uint.MaxValue make ToUInt32 throw an OverflowException.
                uint id = localEnum.ToUInt32(null);
                // Two names with the same value, such as an alias, are rejected because the
                // dictionary is keyed by value and each value may appear only once.
                if (_dictionary.ContainsKey(id))
                {
                    throw new ArgumentException(string.Format(Texts.EnumStateManager_EnumerationCannotHaveDuplicatedIds, name, id));
                }
                _dictionary.Add(id, localEnum);
            }
            // For an empty enumeration the position stays at -1. GetCurrent then finds no match
            // and throws, so MoveNext and MovePrevious cannot be used.
            if (_dictionary.Count > 0)
            {
                Reset();
            }
        }

        /// <summary>
        /// Reset to its initial state
        /// </summary>
        public void Reset()
        {
            _currentPosition = 0;
        }

        /// <summary>
        /// Get the current enumerated value in the list
        /// </summary>
        /// <returns></returns>
        public T GetCurrent()
        {
            // The position is an index into the dictionary's values. It is found by walking them
            // in insertion order, so each call takes time in proportion to the number of values.
            long i = 0;
            foreach (T instance in _dictionary.Values)
            {
                if (_currentPosition == i)
                {
                    return instance;
                }
                i++;
            }
            throw new Exception(string.Format(Texts.EnumStateManager_CurrentPositionHaveAndInvalidValue, "_currentPosition"));
        }

        /// <summary>
        /// Move to the next enumerated state
        /// </summary>
        public T MoveNext()
        {
            // The value at the current position is returned and the position moves afterwards. For
            // an enum A, B, C at A, the first call returns A and leaves the position on B.
            T actual = GetCurrent();
            _currentPosition++;
            // The position wraps to 0 after the last value, so the values cycle without end.
            if (_currentPosition >= _dictionary.Count)
            {
                // If it is over all the values then moves to the first one
                _currentPosition = 0;
            }
            return actual;
        }

        /// <summary>
        /// Move to the previous enumerated state
        /// </summary>
        public T MovePrevious()
        {
            // This returns the current value before stepping back, matching MoveNext. From the
            // first value the position wraps to the last one.
            T actual = GetCurrent();
            _currentPosition--;
            if (_currentPosition < 0)
            {
                // If it is less than zero then get the last value
                _currentPosition += _dictionary.Count;
            }
            return actual;
        }

        /// <summary>
        /// Print out all the elements in this class
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder result = new StringBuilder();

            foreach (KeyValuePair<uint, T> pair in _dictionary)
            {
                // Each line shows the numeric value in brackets followed by the name, with "\n" as
                // the line ending on every platform.
                result.Append(string.Format("[{0}] {1}\n", pair.Key, pair.Value));
            }
            return result.ToString();
        }
    }
}
