using System;


namespace OblaLio.Sketch
{
    [Flags]
    public enum SketchEntityStatus
    {
        /// <summary>
        /// Only negative member, so it sits apart from the 0 to 11 range of the others.
        /// </summary>
        SketchEntityStatusNotDCubed = -1,
        /// <summary>
        /// Zero is the default value of an uninitialised status.
        /// </summary>
        SketchEntityStatusUnknown = 0,
        SketchEntityStatusFixed = 1,
        SketchEntityStatusFrozen = 2,
        SketchEntityStatusOverDefined = 3,
        SketchEntityStatusNonAlgebraic = 4,
        SketchEntityStatusNotConsistent = 5,
        SketchEntityStatusNotConsistentDimensions = 6,
        SketchEntityStatusNotConsistentOther = 7,
        SketchEntityStatusNotConsistentUnknown = 8,
        SketchEntityStatusNotChanged = 9,
        SketchEntityStatusWellDefined = 10,
        SketchEntityStatusUnderDefined = 11,
        /// <summary>
        /// The notes editor's spellings (144 NotesEditInteractionHandler.5): a curve the solver does not
        /// hold is out of the sketch; a curve the user fixed is the user's, which a dimension does not move.
        /// </summary>
        OutOfSketch = SketchEntityStatusNotDCubed,
        User = SketchEntityStatusFixed,
    }
}
