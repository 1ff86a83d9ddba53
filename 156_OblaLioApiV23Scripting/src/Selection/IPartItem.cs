using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Unsupported;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a selection item that is a part.
	/// </summary>
	public interface IPartItem : ISelectionItem
	{
		/// <summary>
		/// Represents the part master of this part.
		/// Throws an exception if the underlying part is inaccessible due to hidden/invisible selection items.
		/// </summary>
		IPartItem Master { get; }

		/// <summary>
		/// Represents a matrix that transforms this part to its master.  The inverse
		/// of this matrix transforms from the master to this part.
		/// Throws an exception if the underlying part is inaccessible due to hidden/invisible selection items.
		/// </summary>
		Matrix TransformToMaster { get; }

		/// <summary>
		/// Represents the component to which this part belongs or null if it is a top-level component.
		/// Throws an exception if the underlying part is inaccessible due to hidden/invisible selection items.
		/// </summary>
		IComponentItem Parent { get; }

		/// <summary>
		/// Represents the part that owns this object.
		/// Throws an exception if the underlying part is inaccessible due to hidden/invisible selection items.
		/// </summary>
		IPart Part { get; }

		/// <summary>
		/// Represents the name of this part.
		/// Throws an exception if the underlying part is inaccessible due to hidden/invisible selection items.
		/// </summary>
		string Name { get; }
		
		/// <summary>
		/// Represents a selection of the child components of this part.
		/// Throws an exception if the underlying part is inaccessible due to hidden/invisible selection items.
		/// </summary>
		IComponentSelection Components { get; }

		/// <summary>
		/// Represents a selection of the child bodies of this part.
		/// Throws an exception if the underlying part is inaccessible due to hidden/invisible selection items.
		/// </summary>
		IBodySelection Bodies { get; }

		/// <summary>
		/// Represents a selection of all the faces in this part.
		/// Throws an exception if the underlying part is inaccessible due to hidden/invisible selection items.
		/// </summary>
		IFaceSelection Faces { get; }

		/// <summary>
		/// Represents a selection of all the edges in this part.
		/// Throws an exception if the underlying part is inaccessible due to hidden/invisible selection items.
		/// </summary>
		IEdgeSelection Edges { get; }
	}
}
