using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// The Model API for a profile used in a loft.
    /// Provides an interface for the user interface to manipulate the underlying profile (boundary).
    /// </summary>
    public interface IUILoftSection : ILoftSection
    {
        /// <summary>
        /// The nominal body and face the section refers to.
        /// </summary>
        INominalBody AdjacentNomBody { get; set; }
        INominalFace NominalFace { get; set; }
        /// <summary>
        /// Whether the section should be oriented.
        /// </summary>
        bool Orient { get; set; }

        /// <summary>
        /// Number of points in the section profile.
        /// </summary>
        int PointsCount { get; }

        /// <summary>
        /// Creates the transform to the section frame
        /// </summary>
        /// <returns>Returns true if creation was successful, otherwise false</returns>
        bool CreateTransformToFrame();

        /// <summary>
        /// Gets / sets the selected physical point.
        /// </summary>
        Pair<object, Point3D>? SelectedPhysicalPoint { get; set; }

        /// <summary>
        /// Sets the selected physical point.
        /// </summary>
        /// <param name="selObj">Can be a MasterVertex, a MasterEdge or a MasterFace or null</param>
        bool SetSelectedPhysicalPoint(object selObj);

        /// <summary>
        /// Finds a boundary face that is coincident with this edge
        /// </summary>
        /// <returns>Pair.First is null if fail</returns>
        Pair<IFace, bool> FindSectionFace();
    }
}
