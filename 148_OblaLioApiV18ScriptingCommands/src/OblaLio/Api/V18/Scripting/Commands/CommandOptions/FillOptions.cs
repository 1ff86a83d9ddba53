using ScFillOptions = OblaLio.Commands.FillOptions;
using ScFixGapsOptions = OblaLio.Commands.FixGapsOptions;

namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options that are used by the Fill command.
    /// </summary>
    public class FillOptions
    {
        /// <summary>
        /// FillOptions constructor
        /// </summary>
        public FillOptions(bool autoExtendFillArea, bool patchBlend, bool zipLaminarEdges)
        {
            AutoExtendFillArea = autoExtendFillArea;
            PatchBlend = patchBlend;
            ZipLaminarEdges = zipLaminarEdges;
            // The gap tolerances start from the core FixGaps defaults; single faces may be untrimmed
            // and one patch at most is made, as in the other API versions.
            GapAngle = ScFixGapsOptions.Default.Angle;
            GapDistance = ScFixGapsOptions.Default.Distance;
            UntrimSingleFace = true;
            AllowMultiFacePatch = false;
        }

        /// <summary>
        /// FillOptions constructor
        /// </summary>
        public FillOptions() : this(false, false, false)
        {
        }

        /// <summary>
        /// Extend the faces around the fill area to close gaps around the patch
        /// </summary>
        public bool AutoExtendFillArea { get; set; }

        /// <summary>
        /// Make the patch tangent to the faces around it
        /// </summary>
        public bool PatchBlend { get; set; }

        /// <summary>
        /// Zip up laminar edges
        /// </summary>
        public bool ZipLaminarEdges { get; set; }

        /// <summary>
        /// Angle tolerance of the gaps zipped up
        /// </summary>
        public double GapAngle { get; set; }

        /// <summary>
        /// Distance tolerance of the gaps zipped up
        /// </summary>
        public double GapDistance { get; set; }

        /// <summary>
        /// Allow untrimming a single face
        /// </summary>
        public bool UntrimSingleFace { get; set; }

        /// <summary>
        /// Allow several patches
        /// </summary>
        public bool AllowMultiFacePatch { get; set; }

        /// <summary>
        /// The command's fill options (a new set on each call).
        /// </summary>
        internal ScFillOptions GetOptions()
        {
            return new ScFillOptions
            {
                AutoExtendFillArea = AutoExtendFillArea,
                PatchBlend = PatchBlend,
                ZipLaminarEdges = ZipLaminarEdges,
                UntrimSingleFace = UntrimSingleFace,
                AllowMultiFacePatch = AllowMultiFacePatch,
                ZipOptions = new ScFixGapsOptions(GapAngle, GapDistance)
            };
        }
    }
}
