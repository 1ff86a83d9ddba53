using OblaLio.Geometry;
using System;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Embodiment of bounded surface including associated loops and other geometry relationships.
    /// </summary>
    public interface IFaceGeometry
    {
        /// <summary>
        /// Returns a reference to the face that this geometry belongs to.
        /// </summary>
        IFace Face { get;}

        /// <summary>
        /// Returns the surface that describes the geometric shape of the face.
        /// </summary>
        ISurface Surface { get;}
        /// <summary>
        /// Returns true if the face outward sense is opposite the outward surface sense.
        /// </summary>
        bool IsReversed { get;}
        /// <summary>
        /// Returns if this FaceGeometry extends past or to the UV boundaries of the underlying surface
        /// </summary>
        bool ExtendFlag { get; }
        /// <summary>
        /// Returns flag to whether or not we have purposely fixed the edges and vertices associated with this face already (such as some surface placement operation).
        /// </summary>
        bool FixEdgesVertices { get; set; }

    }

    /// <summary>
    /// A face geometry that replaces another one, carrying the mappings from the old points and UV
    /// parameters to the new ones.
    /// </summary>
    public interface IFaceGeometryReplacement : IFaceGeometry
    {
        /// <summary>
        /// Maps a point on the replaced geometry to the matching point on this one.
        /// </summary>
        System.Func<Point3D, Point3D> PointMapping { get; }
        /// <summary>
        /// Maps a UV parameter on the replaced geometry to the matching parameter on this one.
        /// </summary>
        System.Func<ParamUV, ParamUV> ParamMapping { get; }
    }
}
