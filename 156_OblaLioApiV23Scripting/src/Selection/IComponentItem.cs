using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Unsupported;
using OblaLio.Commands;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Selection
{
    /// <summary>
    /// ISelectionItem created from IOccurrence corresponding to IComponent
    /// </summary>
    public interface IComponentItem: ISelectionItem
    {
        /// <summary>
        /// Returns the master component for this object. If this object itself is a master, this method returns this object.
        /// </summary>
        IComponentItem Master { get; }
        /// <summary>
        /// Return a transformation that maps it's master to this selection.
        /// </summary>
        Matrix TransformToMaster { get; }
        /// <summary> Gets the IComponent of this item </summary>
        IComponent Component { get; }
        /// <summary> Gets the ISelectionItem of the Part for the Component </summary>
        /// <returns> IPartItem </returns>
        IPartItem Parent { get; }
        /// <summary> Gets the ISelectionItem of the Part for the Component </summary>
        IPartItem Part { get; }
        /// <summary> Gets the Name Property of the Part for the Component </summary>
        string PartName { get; }
        /// <summary> Gets the Name Property of the Component </summary>
        string InstanceName { get; }

        /// <summary> Gets the child components </summary>
        IComponentSelection Components { get; }

        /// <summary> Gets the bodies of a component </summary>
        IBodySelection Bodies { get; }

        /// <summary> Gets the faces of the component </summary>
        IFaceSelection Faces { get; }

        /// <summary> Gets the edges of the component </summary>
        IEdgeSelection Edges { get; }

    }
}
