using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;

using OblaLio.Serialization;

namespace OblaLio
{
    // class to represent simulated datums as a data bean
    internal class SimulatedDatums<T>
    {
        // max number of simulated primary, secondary and tertiary datums put together (default = 3)
        private readonly T[] simulatedDatums = new T[3];

        // default constructor to create an object
        internal SimulatedDatums()
        {
        }

        // constructor to initialize from a collection.
        // populates primary, secondary and tertiary values.
        internal SimulatedDatums(IEnumerable<T> collection)
        {
            // Starts at -1 so the pre-increment gives index 0 for the first item.
            int simulatedDatumsCount = -1;
            // copying the collection attributes
            foreach (var iterator in collection)
            {
                // if number of simulated datums is greater than 3
                if ((++simulatedDatumsCount) > 2)
                {
                    // Items past the third are ignored; a shorter collection leaves the rest at
                    // default.
                    return;
                }

                simulatedDatums[simulatedDatumsCount] = iterator;
            }
        }

        // gets element at index: 0 -> primary, 1 -> secondary, 2 -> tertiary
        internal T this[int index]
        {
            get
            {
                // invalid argument
                if (index < 0 || index >= simulatedDatums.Length)
                    return default(T);
                return simulatedDatums[index];
            }
        }

        // returns count of none null simulated datums collection
        internal int Count
        {
            get
            {
                // Counts non-null slots, so a null in the middle is skipped rather than ending the
                // count.
                int primaryCount = simulatedDatums[0] == null ? 0 : 1;
                int secondaryCount = simulatedDatums[1] == null ? 0 : 1;
                int tertiaryCount = simulatedDatums[2] == null ? 0 : 1;

                return primaryCount + secondaryCount + tertiaryCount;
            }
        }

        // removes the first simulated datum (primary datum) and shifts other datum attributes causing no null object in between
        internal void RemoveFirst()
        {
            // Shifts secondary to primary and tertiary to secondary; the tertiary slot is always
            // emptied.
            simulatedDatums[0] = simulatedDatums[1];
            simulatedDatums[1] = simulatedDatums[2];
            simulatedDatums[2] = default(T);
        }
    }
}
