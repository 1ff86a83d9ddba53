namespace OblaLio.BlockModeler
{
    /// <summary>
    /// Global display switches for blocking, shared by every caller in the process.
    /// </summary>
    public class BlockingVisibility
    {
        public static bool ShowVertices = true;
        public static bool ShowWire = true;
        public static bool GhostBlockedGeometry = true;             // NOTE only works if ShowShaded is false

        // NOTE: for historical reasons, we manage the "shaded" state
        // using a stack-ish model.
        static int showShadedIndex = 0;
        /// <summary>
        /// Holds four levels; pushing past the last index throws IndexOutOfRangeException, and
        /// nothing here pops a level.
        /// </summary>
        static bool[] showShaded = new bool[4];

        // Underlying C++ code needs a way of querying "showShaded"
        public static bool ShowShaded
        {
            get
            {
                // Reads the current level, which starts false at index zero.
                return showShaded[showShadedIndex];
            }
        }

        // Optionally pushes a new level, then stores the setting and
        // returns the previous one.
        public static bool SetShowBlockVolumes(bool push, bool show)
        {
            // The value is captured before any push, so the returned setting is from the previous
            // level.
            bool old = showShaded[showShadedIndex];

            if (push)
            {
                showShadedIndex++;
            }
            showShaded[showShadedIndex] = show;

            return old;
        }

        // Determines whether "projected shapes" are used when displaying
        // block edges.
        static bool useProjectedShape = true;
        public static bool UseProjectedShape
        {
            get
            {
                return useProjectedShape;
            }
            set
            {
                useProjectedShape = value;
            }
        }

        // Central location for figuring out which projection to use
        public static uint GetCurrentProjectedEdgeShapeFlag()
        {
            if (IncubatorOptions.BlockingLite)
                return (uint)ProjectedShape.NoProjectedShapes;

            if (!UseProjectedShape)
                return (uint)ProjectedShape.NoProjectedShapes;
            if (!BlockingMeshSettings.AutoUpdate)
                return (uint)ProjectedShape.ShowOnlyOnMeshUpdate;
            if (!ShowShaded)
                return (uint)ProjectedShape.CalculateForFormalProjections;
            return (uint)ProjectedShape.CalculateForInformalProjections;
        }

        // Display blocks by body or not
        static bool displayBlocksByBody = false;
        public static bool DisplayBlocksByBody
        {
            get
            {
                return displayBlocksByBody;
            }
            set
            {
                displayBlocksByBody = value;
            }
        }
    }

}
