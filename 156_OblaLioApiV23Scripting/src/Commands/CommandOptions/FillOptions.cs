/*
 * Collects fill settings for scripts and turns them into the internal
 * OblaLio.Commands.FillOptions. GetOptions copies the five flags and wraps the gap angle and gap
 * distance into a new FixGapsOptions used for zipping.
 */
using OblaLio.Api.V23.Geometry;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class FillOptions : CommandOptionsBase
    {
        [LocalizedParameter("AutoExtendFillArea", "ScriptAutoExtend")]
        public bool AutoExtendFillArea { get; set; }

        [LocalizedParameter("PatchBlend", "ScriptPatchBlend")]
        public bool PatchBlend { get; set; }

        [LocalizedParameter("ZipLaminarEdges", "ScriptZipLaminarEdges")]
        public bool ZipLaminarEdges { get; set; }

        /// <summary>
        /// Angle and distance together form the gap tolerance passed on as ZipOptions. Both start
        /// from FixGapsOptions.Default.
        /// </summary>
        [ValueParameter("GapAngle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptGapAngle")]
        public double GapAngle { get; set; }

        [ValueParameter("GapDistance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptGapDistance")]
        public double GapDistance { get; set; }

        [LocalizedParameter("UntrimSingleFace", "ScriptUntrimSingleFace")]
        public bool UntrimSingleFace { get; set; }

        [LocalizedParameter("AllowMultiFacePatch", "ScriptAllowMultiFacePatch")]
        public bool AllowMultiFacePatch { get; set; }

        /// <summary>
        /// A shared, mutable static instance: setting a property on Default changes what every
        /// reader of Default sees.
        /// </summary>
        public static FillOptions Default = new FillOptions(false, false, false);

        public FillOptions(bool autoExtendFillArea, bool patchBlend, bool zipLaminarEdges)
        {
            AutoExtendFillArea = autoExtendFillArea;
            PatchBlend = patchBlend;
            ZipLaminarEdges = zipLaminarEdges;
            // The gap defaults are read as each object is built, so they follow
            // FixGapsOptions.Default as it stands at that moment.
            GapAngle = OblaLio.Commands.FixGapsOptions.Default.Angle;
            GapDistance = OblaLio.Commands.FixGapsOptions.Default.Distance;
            // Single-face untrimming starts on and multi-face patches start off, whatever the
            // constructor arguments are.
            UntrimSingleFace = true;
            AllowMultiFacePatch = false;
        }

        public FillOptions() : this(false, false, false)
        {
        }

        /// <summary>
        /// A new internal object is built on every call, so later changes to this instance don't
        /// reach options already handed to a command.
        /// </summary>
        internal OblaLio.Commands.FillOptions GetOptions()
        {
            OblaLio.Commands.FillOptions commandOptions = new OblaLio.Commands.FillOptions()
            {
                AutoExtendFillArea = AutoExtendFillArea,
                PatchBlend = PatchBlend,
                ZipLaminarEdges = ZipLaminarEdges,
                UntrimSingleFace = UntrimSingleFace,
                AllowMultiFacePatch = AllowMultiFacePatch,
                ZipOptions = new OblaLio.Commands.FixGapsOptions(GapAngle, GapDistance)
            };
            return commandOptions;
        }
    }
}
