/*
 * Tests a manager that steps through an enum's values in declared order and wraps at both ends,
 * and checks which enum types it refuses.
 */
using System;
using Obravo.Utilities;
using Xunit;

namespace Obravo.Utilities.Tests
{
    public class EnumStateManagerTests
    {
        public enum Light { Red, Amber, Green }

        /// <summary>
        /// Two names share one value, which the manager refuses.
        /// </summary>
        public enum Aliased { First = 1, Second = 1 }

        /// <summary>
        /// An enum with no values, so there is no current value to move from.
        /// </summary>
        public enum Empty { }

        [Fact]
        public void CyclesThroughTheValuesBothWays()
        {
            var manager = new EnumStateManager<Light>();

            Assert.Equal(3, manager.Count);
            // MoveNext returns the value it is on and then steps. Three calls give Red, Amber and
            // Green and leave it back on Red.
            Assert.Equal(Light.Red, manager.MoveNext());
            Assert.Equal(Light.Amber, manager.MoveNext());
            Assert.Equal(Light.Green, manager.MoveNext());
            Assert.Equal(Light.Red, manager.GetCurrent());

            // MovePrevious also returns the current value first, then wraps from Red to Green.
            Assert.Equal(Light.Red, manager.MovePrevious());
            Assert.Equal(Light.Green, manager.GetCurrent());
            manager.Reset();
            Assert.Equal(Light.Red, manager.GetCurrent());
            // ToString lists each value as its index and name, one per line, ending each with
            // "\n".
            Assert.Equal("[0] Red\n[1] Amber\n[2] Green\n", manager.ToString());
        }

        [Fact]
        public void RefusesTypesThatAreNotEnumerations()
        {
            var error = Assert.Throws<ArgumentException>(() => new EnumStateManager<int>());
            Assert.Equal("Enumeration 'Int32' should be an Enumerated Type", error.Message);
        }

        [Fact]
        public void RefusesTwoNamesForOneValue()
        {
            var error = Assert.Throws<ArgumentException>(() => new EnumStateManager<Aliased>());
            // The error names the second of the duplicated names and the value they share.
            Assert.Equal("Enumeration 'Second' cannot have duplicated numeration '1'.", error.Message);
        }

        [Fact]
        public void AnEmptyEnumerationHasNoCurrentValue()
        {
            var manager = new EnumStateManager<Empty>();
            // Assert.Throws needs the exact type, so this confirms the error is a plain Exception.
            var error = Assert.Throws<Exception>(() => manager.MoveNext());
            Assert.Equal("La variable '_currentPosition' está en un estado no válido.", error.Message);
        }
    }
}
