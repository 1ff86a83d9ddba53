using ScFillOptions = OblaLio.Commands.FillOptions;
using ScFixGapsOptions = OblaLio.Commands.FixGapsOptions;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Determines the options used when running <see cref="IDesignFace.Fill(FillOptions)"/>.
    /// </summary>
    public class FillOptions : CommandOptionsBase
    {
        /// <summary>
        /// If there are gaps around the boundary of the face patch during Fill, it will automatically extend the this face to delete the gap.
        /// </summary>
        public bool AutoExtendFillArea { get; set; }

        /// <summary>
        /// During patching, there can also be disconnect in the slope of tangent surface or curvature, this patch blend option will remove the slope and/or curvature disconnect by forcing the patch surface to be tangent to the adjacent surface and/or curvature. 
        /// </summary>
        public bool PatchBlend { get; set; }

        /// <summary>
        /// If the selected face has more than one loop. Turning on this option will zip up the laminar edges (i.e. edges touching two bodies)
        /// </summary>
        public bool ZipLaminarEdges { get; set; }

        /// <summary>
        /// If there is gap between two faces, the angle tolerance to zip up the gap if the nearby faces tangent to each other  
        /// </summary>
        public double GapAngle { get; set; }

        /// <summary>
        /// If there is gap between two faces, the distance tolerance to zip up the gap if the nearby faces tangent to each other 
        /// </summary>
        public double GapDistance { get; set; }
        
        /// <summary>
        /// Allow untrim a face on detected fillable face
        /// </summary>
        public bool UntrimSingleFace { get; set; }

        /// <summary>
        /// Allow multiple patches to be created,if False then none or just one patch can be created
        /// </summary>
        public bool AllowMultiFacePatch { get; set; }
        
        /// <summary>
        /// Constructor for FillOptions.
        /// </summary>
        /// <param name="autoExtendFillArea">If there are gaps around the boundary of the face patch during Fill, it will automatically extend the this face to delete the gap.</param>
        /// <param name="patchBlend">During patching, there can also be disconnect in the slope of tangent surface or curvature, this patch blend option will remove the slope and/or curvature disconnect by forcing the patch surface to be tangent to the adjacent surface and/or curvature.</param>
        /// <param name="zipLaminarEdges">If the selected face has more than one loop. Turning on this option will zip up the laminar edges (i.e. edges touching two bodies)</param>
        public FillOptions(bool autoExtendFillArea, bool patchBlend, bool zipLaminarEdges)
        {
            AutoExtendFillArea = autoExtendFillArea;
            PatchBlend = patchBlend;
            ZipLaminarEdges = zipLaminarEdges;

            // The gap tolerances start from the core FixGaps defaults, not from the constructor
            // arguments; callers tune them through GapAngle and GapDistance.
            GapAngle =  ScFixGapsOptions.Default.Angle;
            GapDistance =  ScFixGapsOptions.Default.Distance;
            // UntrimSingleFace is on and AllowMultiFacePatch is off even in the parameterless and
            // Default forms, so Default is not all-false.
            UntrimSingleFace = true;
            AllowMultiFacePatch = false;
        }

        /// <summary>
        /// Constructor for FillOptions.
        /// </summary>
        public FillOptions() : this(false, false, false)
        {
        }

        /// <summary>
        /// Builds a fresh core options object on every call, so changes made to this instance after
        /// the call do not reach an already converted object.
        /// </summary>
        internal ScFillOptions GetOptions()
        {
            // GapAngle and GapDistance are passed only as a new FixGapsOptions in ZipOptions; they
            // have no separate core fields.
            return new ScFillOptions
            {
                AutoExtendFillArea = AutoExtendFillArea,
                PatchBlend = PatchBlend,
                ZipLaminarEdges = ZipLaminarEdges,
                UntrimSingleFace = UntrimSingleFace,
                AllowMultiFacePatch = AllowMultiFacePatch,
                ZipOptions = new ScFixGapsOptions(GapAngle, GapDistance),
            };
        }

        /// <summary>
        /// Default Fill options
        /// </summary>
        public static FillOptions Default = new FillOptions(false, false, false);
    }
}
