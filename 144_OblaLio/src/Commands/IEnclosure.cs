using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// The shape of an enclosure around bodies and meshes (a box, cylinder or sphere with a
    /// cushion around them, or a custom shape), from which the enclosure body is made.
    /// </summary>
    public interface IEnclosure
    {
        /// <summary>The kind of shape.</summary>
        EnclosureType EnclosureType { get; }

        /// <summary>The scripting's name for <see cref="EnclosureType"/>.</summary>
        EnclosureType Type { get; }

        /// <summary>The frame the shape is placed in; null for a custom shape.</summary>
        IFrame Frame { get; }

        /// <summary>The cushion around the contributing bodies; null for a custom shape.</summary>
        IEnclosureCushion Cushion { get; }

        /// <summary>The body whose shape a custom shape enclosure takes; null for the others.</summary>
        INominalBody CustomShape { get; }

        /// <summary>
        /// A new solid body of the enclosure's shape (not yet hollowed by the contributing bodies),
        /// or null when the shape can't be made.
        /// </summary>
        ISolidBody CreateBody(IProgressTrackerTask progressTask = null);
    }
}
