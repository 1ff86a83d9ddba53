using System;
using System.Threading;

namespace OblaLio.Section
{
    /// <summary>
    /// Opaque stamp of one computation of a planar section's cuts. Every computation draws a new
    /// stamp from one static counter, so two equal stamps mean the same set of cuts. The default
    /// value (id 0) is Empty and matches no computed section.
    /// </summary>
    public struct PlanarSectionUpdateState : IEquatable<PlanarSectionUpdateState>
    {
        private readonly int id;

        private PlanarSectionUpdateState(int id)
        {
            this.id = id;
        }

        private static int nextRuntimeId;

        internal static PlanarSectionUpdateState CreatePlanarSectionUpdateState()
        {
            // Interlocked keeps each stamp unique when sections are computed on several threads.
            return new PlanarSectionUpdateState(Interlocked.Increment(ref nextRuntimeId));
        }

        public static PlanarSectionUpdateState Empty
        {
            get { return new PlanarSectionUpdateState(); }
        }

        public bool Equals(PlanarSectionUpdateState other)
        {
            return id == other.id;
        }

        public override bool Equals(object obj)
        {
            return obj is PlanarSectionUpdateState && Equals((PlanarSectionUpdateState)obj);
        }

        public override int GetHashCode()
        {
            return id.GetHashCode();
        }

        public override string ToString()
        {
            return id.ToString();
        }

        public static bool operator ==(PlanarSectionUpdateState first, PlanarSectionUpdateState second)
        {
            return first.id == second.id;
        }

        public static bool operator !=(PlanarSectionUpdateState first, PlanarSectionUpdateState second)
        {
            return first.id != second.id;
        }
    }
}
