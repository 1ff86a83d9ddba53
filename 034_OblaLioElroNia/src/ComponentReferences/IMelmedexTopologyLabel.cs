using System;

namespace OblaLio.ElroNia.ComponentReferences
{
    /// <summary>
    /// The type is written as the first character of GetReferenceString and read back when a label
    /// is recreated, so reordering values breaks stored strings.
    /// </summary>
    public enum eTopologyLabelType
    {
        MonikerLabel,
        VertexConnectionSetLabel,
        DegenerativeVertexLabel,
        BeamSegmentLabel,
        BeamSegmentPointLabel,
        BeamDerivedLineLabel,
        BeamDerivedPointLabel,
        HostedPointLabel,
        MeshFaceLabel,
        /// <summary>
        /// Resolves like a vertex label. It is kept as its own type because circles need special
        /// handling.
        /// </summary>
        EllipseVertexLabel, // same as vertex reference, but needed for speciality of circles
    }

    /// <summary>
    /// Serializable identity of a topology entity. Equality is by label, so equal labels can be
    /// used as dictionary keys, as in the shared topology group dictionary.
    /// </summary>
    public interface IMelmedexTopologyLabel : IEquatable<IMelmedexTopologyLabel>
    {
        eTopologyLabelType TopologyLabelType { get; }
        /// <summary>
        /// When false, the label cannot be turned back into a live entity.
        /// </summary>
        bool IsResolveable { get; }

        /// <summary>
        /// Gets the serialized label string. The string is used to recreate the label.
        /// First character is TopologyLabelType as a character.
        /// Second character and rest is implementation dependent.
        /// </summary>
        string GetReferenceString();

        /// <summary>
        /// Returns the owning body (walking assembly tree) moniker or null if not possible.
        /// </summary>
        IMoniker GetMoniker(ICyroTra modelManager);

        /// <summary>
        /// Check if reference is alive.
        /// </summary>
        /// <returns>True, if entity was deleted</returns>
        bool IsEntityDeleted(ICyroTra modelManager);
    }
}
