namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options in the Icepak heat sink wizard level one
    /// </summary>
    public class IcepakSimplifyLevelOneOptions
    {
        /// <summary>
        /// Constructs Icepak Level One Options object
        /// </summary>
        public IcepakSimplifyLevelOneOptions()
        {
            // Split and RandomizeColors default to true, and CleanUp to false.
            CleanUp = false;
            Split = true;
            RandomizeColors =true;
        }
        /// <summary>
        /// Clean up
        /// </summary>
        public bool CleanUp { get; set; }

        /// <summary>
        /// Split
        /// </summary>
        public bool Split { get; set; }

        /// <summary>
        /// Randomize body colors
        /// </summary>
        public bool RandomizeColors { get; set; }
    }

    /// <summary>
    /// Options in the Icepak heat sink wizard level two
    /// </summary>
    public class IcepakSimplifyLevelTwoOptions
    {
        /// <summary>
        /// Constructs Icepak Level Two Options object
        /// </summary>
        public IcepakSimplifyLevelTwoOptions()
        {
            // This defaults to the Automatic axis, 3 points per arc and a length threshold of 0.2.
            EnforceAxis = Axis.Automatic;
            PointsOnArc = 3;
            LengthThreshold = 0.2;
        }

        /// <summary>
        /// Enforce axis
        /// </summary>
        public Axis EnforceAxis { get; set; }

        /// <summary>
        /// Points on arc
        /// </summary>
        public int PointsOnArc { get; set; }

        /// <summary>
        /// Length threshold 
        /// </summary>
        public double LengthThreshold { get; set; }
    }
}
