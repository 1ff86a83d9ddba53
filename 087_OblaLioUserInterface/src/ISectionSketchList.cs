using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Represents a collection of 'virtual' view cross sections of volume bodies (solid and sheetbodies excluding surfaces).
    /// </summary>
    public interface ISectionSketchList : IList<ISectionSketch>
    {
        /// <summary>
        /// Marks the cross sections stale so they are rebuilt before they are next used.
        /// </summary>
        void Invalidate();

        /// <summary>
        /// One body occurrence can map to several section sketches, which is why a multi-value
        /// dictionary is used.
        /// </summary>
        IMultiValueDictionary<INominalBody, ISectionSketch> BodyOccToSketchOcc { get; }

        /// <summary>
        /// Represents the top level of the assembly that may not be part of the drawings hierarchy.
        /// Needed to allow open assemblies need their own drawing
        /// </summary>
        IEnumerable<IPart> RootParts { get; }
    }
}
