/*
 * Keeps three take-off vectors for a loft edge, at its start, middle and end, plus a separate set
 * of default vectors. The constructors or setters fill the current vectors; SetDefaults then
 * assigns them to the defaults, so the defaults hold whatever was current at its last call. A
 * TakeOffLocation value picks which vector the indexed get and set methods read or write, and
 * GetParam turns a location into a number between 0 and 1.
 */
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public class LoftEdgeTakeOffVectors
    {
        /// <summary>
        /// The values 0, 1 and 2 are explicit, so an int can be cast to a location; the switch
        /// statements below have default branches for values outside these three.
        /// </summary>
        public enum TakeOffLocation
        {
            start = 0,
            middle = 1,
            end = 2,
        }

        private Vector atStart;
        private Vector atMiddle;
        private Vector atEnd;
        /// <summary>
        /// The default fields are written only by SetDefaults; neither constructor assigns them.
        /// </summary>
        private Vector defaultStart;
        private Vector defaultMiddle;
        private Vector defaultEnd;

        #region Constructors
        /// <summary>
        /// All three current vectors start as Vector.Zero.
        /// </summary>
        public LoftEdgeTakeOffVectors()
        {
            atStart = Vector.Zero;
            atMiddle = Vector.Zero;
            atEnd = Vector.Zero;
        }
        public LoftEdgeTakeOffVectors(Vector atTheStart, Vector atTheMiddle, Vector atTheEnd)
        {
            atStart = atTheStart;
            atMiddle = atTheMiddle;
            atEnd = atTheEnd;
        }
        #endregion
        /// <summary>
        /// Must be called after the current vectors are set. Later assignments through AtStart,
        /// AtMiddle or AtEnd replace only the current fields, and the defaults keep the earlier
        /// values until this is called again.
        /// </summary>
        public void SetDefaults()
        {
            defaultStart = atStart;
            defaultMiddle = atMiddle;
            defaultEnd = atEnd;
        }

        // Getters/Setters Default
        public OblaLio.Geometry.Vector DefaultStart
        {
            get
            {
                return defaultStart;
            }
        }
        public OblaLio.Geometry.Vector DefaultMiddle
        {
            get
            {
                return defaultMiddle;
            }
        }
        public OblaLio.Geometry.Vector DefaultEnd
        {
            get
            {
                return defaultEnd;
            }
        }

        // Getters/Setters
        public OblaLio.Geometry.Vector AtStart
        {
            get
            {
                return atStart;
            }
            set
            {
                atStart = value;
            }
        }
        public OblaLio.Geometry.Vector AtMiddle
        {
            get
            {
                return atMiddle;
            }
            set
            {
                atMiddle = value;
            }
        }
        public OblaLio.Geometry.Vector AtEnd
        {
            get
            {
                return atEnd;
            }
            set
            {
                atEnd = value;
            }
        }
        // Get default vector values at each profile end
        public OblaLio.Geometry.Vector GetDefaultAtLocation(TakeOffLocation location)
        {
            switch (location)
            {
                case TakeOffLocation.start:
                    {
                        return defaultStart;
                    }
                case TakeOffLocation.middle:
                    {
                        return defaultMiddle;
                    }
                case TakeOffLocation.end:
                    {
                        return defaultEnd;
                    }
                // A location outside the enum falls back to the start default here, while
                // GetAtLocation returns Vector.Zero in the same case.
                default:
                    {
                        return defaultStart;
                    }
            }
        }
        // Getters with index
        public OblaLio.Geometry.Vector GetAtLocation(TakeOffLocation location)
        {
            switch (location)
            {
                case TakeOffLocation.start:
                    {
                        return AtStart;
                    }
                case TakeOffLocation.middle:
                    {
                        return AtMiddle;
                    }
                case TakeOffLocation.end:
                    {
                        return AtEnd;
                    }
                // For an undefined location, a zero vector is returned instead of any stored
                // value.
                default:
                    {
                        var temp = Vector.Zero;
                        return temp;
                    }
            }
        }
        // Setters with index
        public bool SetAtLocation(TakeOffLocation location, OblaLio.Geometry.Vector vector)
        {
            switch (location)
            {
                case TakeOffLocation.start:
                    {
                        AtStart = vector;
                        return true;
                    }
                case TakeOffLocation.middle:
                    {
                        AtMiddle = vector;
                        return true;
                    }
                case TakeOffLocation.end:
                    {
                        AtEnd = vector;
                        return true;
                    }
                // An undefined location leaves every vector unchanged and returns false; each
                // named location returns true after its assignment.
                default:
                    {
                        return false;
                    }
            }
        }
        // Other utilities
        public static double GetParam(LoftEdgeTakeOffVectors.TakeOffLocation takeOffLocation)
        {
            // Start gives 0.0, middle 0.5 and end 1.0, so (TakeOffLocation)1 yields 0.5; any other
            // value gives 0.0, the same as start.
            switch (takeOffLocation)
            {
                case TakeOffLocation.start:
                    return 0.0;
                case TakeOffLocation.middle:
                    return 0.5;
                case TakeOffLocation.end:
                    return 1.0;
                default:
                    return 0.0;
            }
        }
    }
}
