namespace OblaLio.Api.V16
{
    /// <summary>
    /// A part, master or occurrence, as the V16 scripting's commands take and return it (the
    /// content of a component, the profile of beams, the target part of a command).
    /// </summary>
    public interface IPart : IDocObject
    {
        /// <summary>
        /// The master part (the part itself if it is no occurrence).
        /// </summary>
        Part Master { get; }

        /// <summary>
        /// The part's own bodies.
        /// </summary>
        System.Collections.Generic.ICollection<IDesignBody> Bodies { get; }

        /// <summary>
        /// The part's own components.
        /// </summary>
        System.Collections.Generic.ICollection<IComponent> Components { get; }

        /// <summary>
        /// The part's own coordinate systems.
        /// </summary>
        System.Collections.Generic.ICollection<ICoordinateSystem> CoordinateSystems { get; }

        /// <summary>
        /// The part's own datum features.
        /// </summary>
        System.Collections.Generic.ICollection<IDatumFeature> DatumFeatures { get; }

        /// <summary>
        /// The part's own beams.
        /// </summary>
        System.Collections.Generic.ICollection<IBeam> Beams { get; }

        /// <summary>
        /// The part's own datum lines.
        /// </summary>
        System.Collections.Generic.ICollection<IDatumLine> DatumLines { get; }

        /// <summary>
        /// The part's own datum planes.
        /// </summary>
        System.Collections.Generic.ICollection<IDatumPlane> DatumPlanes { get; }

        /// <summary>
        /// The part's own datum points.
        /// </summary>
        System.Collections.Generic.ICollection<IDatumPoint> DatumPoints { get; }

        /// <summary>
        /// The part's own mesh bodies.
        /// </summary>
        System.Collections.Generic.ICollection<IDesignMesh> Meshes { get; }
    }
}
