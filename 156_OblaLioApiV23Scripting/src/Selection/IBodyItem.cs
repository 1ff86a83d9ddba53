using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Selection
{
    /// <summary>
    /// ISelectionItem created from modeler body corresponding to design body
    /// </summary>
    public interface IBodyItem: ISelectionItem
    {
        ///<summary>Returns the master master for this object. If this objct is itself a master, this method returns this object.</summary>
        /// <returns>the master object</returns>
        IBodyItem Master { get; }
        /// <summary>
        /// Return a transformation that maps it's master to this selection.
        /// </summary>
        /// <returns>transformation</returns>
        Matrix TransformToMaster { get; }
        /// <summary> Get the parent selection item </summary>
        ///<returns>Parent IPartItem item</returns>
        IPartItem Parent { get; }
        /// <summary> Get the underlying IDesignBody </summary>
        /// <returns> IDesignBody </returns>
        IDesignBody Body { get; }
        /// <summary> Gets the name of the body </summary>
        /// <returns> name </returns>
        string Name { get; }
        /// <summary> Gets the faces of the body </summary>
        /// <returns> IFaceSelection </returns>
        IFaceSelection Faces { get; }
        /// <summary> Gets the edges of the body </summary>
        /// <returns> IEdgeSelection </returns>
        IEdgeSelection Edges { get; }

        /// <summary> Returns the Volume of the body </summary>
        /// <returns> volume: double </returns>
        double Volume { get; }
        /// <summary> Returns a bounding box for the body </summary>
        /// <returns> trimmed box </returns>
        Box BoundingBox { get; }
        /// <summary>
        /// Find the closest point on the body.
        /// </summary>
        /// <param name="point">The point to project.</param>
        /// <returns>The closest point.</returns>
        Point ProjectPoint(Point point);
        /// <summary>
        /// Find the bounding box of the body.
        /// </summary>
        /// <param name="trans">The transform to apply to the body.</param>
        /// <returns>The bounding box.</returns>
        Box GetBoundingBox(Matrix trans);

        /// <summary>
        /// Get the body geometry.
        /// </summary>
        /// <returns>The trimmed space.</returns>
        ITrimmedSpace Shape { get; }
    }
}
