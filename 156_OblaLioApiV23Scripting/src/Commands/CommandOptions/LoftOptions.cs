/*
 * Holds loft settings exposed to scripts: an extrusion type, a nested set of geometry command
 * options, and eight switches for blending, guides, ruling and tolerance.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class LoftOptions
    {
        [LocalizedParameter("ExtrudeType", "ScriptExtrudeType")]
        public ExtrudeType ExtrudeType { get; set; }

        /// <summary>
        /// The constructor creates a separate GeometryCommandOptions for each LoftOptions, so
        /// instances don't share it unless a script assigns the same object to several of them.
        /// </summary>
        [LocalizedParameter("GeometryCommandOptions", "ScriptGeometryCommandOptions")]
        public GeometryCommandOptions GeometryCommandOptions { get; set; }

        [LocalizedParameter("PeriodicBlend", "ScriptPeriodicBlend")]
        public bool PeriodicBlend { get; set; }

        [LocalizedParameter("RotationalBlend", "ScriptRotationalBlend")]
        public bool RotationalBlend { get; set; }

        [LocalizedParameter("ClockIt", "ScriptClockIt")]
        public bool ClockIt { get; set; }

        [LocalizedParameter("SheetMetalBlend", "ScriptSheetMetalBlend")]
        public bool SheetMetalBlend { get; set; }

        [LocalizedParameter("IsRuled", "ScriptIsRuled")]
        public bool IsRuled { get; set; }

        [LocalizedParameter("IsLocalGuide", "ScriptIsLocalGuide")]
        public bool IsLocalGuide { get; set; }

        [LocalizedParameter("NormalToCenterLine", "ScriptNormalToCenterLine")]
        public bool NormalToCenterLine { get; set; }

        [LocalizedParameter("TightSurfaceTolerance", "ScriptTightSurfaceTolerance")]
        public bool TightSurfaceTolerance { get; set; }

        /// <summary>
        /// NormalToCenterLine is the only switch that defaults to true. The other seven booleans
        /// start false and ExtrudeType starts at None.
        /// </summary>
        public LoftOptions()
        {
            GeometryCommandOptions = new GeometryCommandOptions(true);
            PeriodicBlend = false;
            RotationalBlend = false;
            ClockIt = false;
            SheetMetalBlend = false;
            IsRuled = false;
            IsLocalGuide = false;
            NormalToCenterLine = true;
            TightSurfaceTolerance = false;
            ExtrudeType = ExtrudeType.None;
        }
    }
}
