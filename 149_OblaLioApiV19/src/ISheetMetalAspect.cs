using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Sheet metal view of a part: per-kind feature collections, plus the lookups from a design
    /// face to the feature it carries and to the face opposite it.
    /// </summary>
    public interface ISheetMetalAspect : IAspect<IPart>
    {
        /// <summary>
        /// Maps a face back to the sheet metal feature built on it.
        /// </summary>
        ISheetMetalFeature GetFeature(IDesignFace desFace);

        ICollection<IBend> Bends { get; }
        ICollection<ISheetMetalForm> Forms { get; }
        ICollection<IBead> Beads { get; }
        ICollection<IGusset> Gussets { get; }
        ICollection<IHemBend> Hems { get; }
        ICollection<IMarker> Markers { get; }
        ICollection<ICrossBreak> CrossBreaks { get; }
        ICollection<ISheetMetalCorner> Corners { get; }

        /// <summary>
        /// For a face that's a substrate for some sheet metal feature <paramref name="desFace"/>,
        /// returns the colinear opposite face or null if it doesn't exist
        /// </summary>
        IDesignFace GetOppositeFace(IDesignFace desFace);

        /// <summary>
        /// Returns false when the note can't be applied; the out parameter then holds no usable
        /// substrate.
        /// </summary>
        bool TryApplyNote(INote note, Lettering type, out IDesignFace substrate);
        ICollection<ILightweightNote> LightweightNotes { get; }
    }
}
