using System;

namespace OblaLio.Sketch
{
    [Flags]
    public enum SketchCurveContainerType
    {
        /// <summary>
        /// Zero sets no flag, so a normal container tests false against every other member.
        /// </summary>
        Normal = 0,
        /// <summary>
        /// Single bit values, so kinds can be combined.
        /// </summary>
        Drafting = 1 << 0,
        DCubed = 1 << 1,
        /// <summary>
        /// A sketch of the application that is neither drafting nor DCubed, as older documents'
        /// non-drafting sketches are read.
        /// </summary>
        Application = 1 << 2,
        /// <summary>
        /// Other spellings callers use for a normal sketch: a part's own, non-drafting sketch.
        /// </summary>
        Default = Normal,
        Part = Normal,
        Draft = Drafting,
    }
}
