/*
 * Carries the scripting settings for the fill command and turns them into the internal fill
 * options through GetOptions. The parameterless constructor chains to the three-flag one, which
 * also copies the gap angle and distance from the internal FixGapsOptions defaults, so the gap
 * settings always start equal to those defaults.
 */
#pragma warning disable 1591
namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    using SCUserInterface = global::OblaLio.Commands;

    /// <summary>
    /// Options for Fill command
    /// </summary>
    public class FillOptions
    {
        /// <summary>
        /// One shared instance: changing a property on FillOptions.Default changes it for every
        /// later reader of this field, and the field itself can be reassigned.
        /// </summary>
        public static FillOptions Default = new FillOptions(false, false, false);

        /// <inheritdoc cref="SCUserInterface.FillOptions.AutoExtendFillArea"/>
        public bool AutoExtendFillArea { get; set; }

        /// <inheritdoc cref="SCUserInterface.FillOptions.PatchBlend"/>
        public bool PatchBlend { get; set; }

        /// <inheritdoc cref="SCUserInterface.FillOptions.ZipLaminarEdges"/>
        public bool ZipLaminarEdges { get; set; }

        /// <inheritdoc cref="SCUserInterface.FixGapsOptions.Angle"/>
        public double GapAngle { get; set; }

        /// <inheritdoc cref="SCUserInterface.FixGapsOptions.Distance"/>
        public double GapDistance { get; set; }

        /// <inheritdoc cref="SCUserInterface.FillOptions.UntrimSingleFace"/>
        public bool UntrimSingleFace { get; set; }

        /// <inheritdoc cref="SCUserInterface.FillOptions.AllowMultiFacePatch"/>
        public bool AllowMultiFacePatch { get; set; }

        /// <summary>
        /// Create an instance of FillOptions
        /// </summary>
        public FillOptions(bool autoExtendFillArea, bool patchBlend, bool zipLaminarEdges)
        {
            AutoExtendFillArea = autoExtendFillArea;
            PatchBlend = patchBlend;
            ZipLaminarEdges = zipLaminarEdges;
            // The default angle and distance are read once here, so a later change to the internal
            // defaults does not reach an existing instance.
            GapAngle = SCUserInterface.FixGapsOptions.Default.Angle;
            GapDistance = SCUserInterface.FixGapsOptions.Default.Distance;
            UntrimSingleFace = true;
            AllowMultiFacePatch = false;
        }

        /// <summary>
        /// Create an instance of FillOptions with default values
        /// </summary>
        public FillOptions() : this(false, false, false)
        {
        }

        /// <summary>
        /// Builds a new internal object on each call and packs the two gap values into a fresh
        /// FixGapsOptions, so editing the result leaves this instance unchanged.
        /// </summary>
        internal SCUserInterface.FillOptions GetOptions()
        {
            return new SCUserInterface.FillOptions
            {
                AutoExtendFillArea = AutoExtendFillArea,
                PatchBlend = PatchBlend,
                ZipLaminarEdges = ZipLaminarEdges,
                UntrimSingleFace = UntrimSingleFace,
                AllowMultiFacePatch = AllowMultiFacePatch,
                ZipOptions = new SCUserInterface.FixGapsOptions(GapAngle, GapDistance)
            };
        }
    }
}
