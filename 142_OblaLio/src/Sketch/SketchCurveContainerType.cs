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
        // Other spellings callers use: a layout or drafting container is Drafting, a solver one
        // DCubed, every other kind of sketch or container Normal.
        Sketch = Normal,
        ModelSketch = Normal,
        WorkSketch = Normal,
        Primary = Normal,
        Document = Normal,
        Model = Normal,
        File = Normal,
        Generic = Normal,
        Detached = Normal,
        UnmajoredCurveContainer = Normal,
        Layout = Drafting,
        LayoutCurveContainer = Drafting,
        SectionSketch = Drafting,
        DraftingSketch = Drafting,
        DCM = DCubed,
        DCMAndDrafting = Drafting | DCubed,
    }
}
