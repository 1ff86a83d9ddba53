namespace OblaLio.Commands
{
    /// <summary>
    /// How a fill works: whether the fill area is extended to the faces around it, whether a patch
    /// blends into them (rather than the faces around healing over the gap), whether laminar edges
    /// are zipped together (within the zip options' angle and distance), whether a single face is
    /// untrimmed, and whether a patch may span several faces.
    /// </summary>
    public class FillOptions
    {
        public FillOptions()
            : this(false, false, false)
        {
        }

        public FillOptions(bool autoExtendFillArea, bool patchBlend, bool zipLaminarEdges)
        {
            AutoExtendFillArea = autoExtendFillArea;
            PatchBlend = patchBlend;
            ZipLaminarEdges = zipLaminarEdges;
            ZipOptions = FixGapsOptions.Default;
        }

        /// <summary>The default options (a new set each time, so changing one changes no other).</summary>
        public static FillOptions Default
        {
            get { return new FillOptions(); }
        }

        public bool AutoExtendFillArea { get; set; }

        public bool PatchBlend { get; set; }

        public bool ZipLaminarEdges { get; set; }

        public bool UntrimSingleFace { get; set; }

        public bool AllowMultiFacePatch { get; set; }

        /// <summary>The angle and distance within which laminar edges are zipped.</summary>
        public FixGapsOptions ZipOptions { get; set; }
    }
}
