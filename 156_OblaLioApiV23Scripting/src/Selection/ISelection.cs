using System;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Unsupported;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a collection of objects from the application.
	/// </summary>
	[ScriptIntellisenseUsage(UsageFilter.Pythonic)]
	public interface ISelection : IScriptSelection
	{
		/// <summary>
		/// Represents the number of items in this selection.  Returns zero if accessed
		/// against a hidden selection or an exception if the count is inaccessible due to hidden/invisible selection items.
		/// </summary>
		int Count { get; }

		/// <summary>
		/// Returns whether or not this selection is completely visible, i.e. all the items in this selection are visible.
		/// </summary>
		/// <returns>Whether or not this selection is completely visible, i.e. all the items in this selection are visible</returns>
		bool IsValid();

		/// <summary>
		/// Converts this selection to the specified geometry type.
		/// Throws an exception if the selection is inaccessible due hidden/invisible selection items.
		/// </summary>
		/// <param name="geometryType">The desired geometry type.</param>
		/// <returns>A selection with the specified geometry type.</returns>
		[ArgumentTypeCast("GeometryType.Cone", typeof(IConeSelection))]
		[ArgumentTypeCast("GeometryType.Cylinder", typeof(ICylinderSelection))]
		[ArgumentTypeCast("GeometryType.Plane", typeof(IPlaneSelection))]
		[ArgumentTypeCast("GeometryType.Torus", typeof(ITorusSelection))]
		[ArgumentTypeCast("GeometryType.Sphere", typeof(ISphereSelection))]
		[ArgumentTypeCast("GeometryType.Circle", typeof(ICircleSelection))]
		[ArgumentTypeCast("GeometryType.Ellipse", typeof(IEllipseSelection))]
		[ArgumentTypeCast("GeometryType.Helix", typeof(IHelixSelection))]
		[ArgumentTypeCast("GeometryType.Line", typeof(ILineSelection))]
		[ArgumentTypeCast("GeometryType.Curve", typeof(ICurveSelection))]
		[ScriptIntellisenseCustomUsage("Convert")]
		ISelection ConvertByShape(GeometryType geometryType);

		/// <summary>
		/// Converts this selection to a selection of loops.
		/// Throws an exception if the selection is inaccessible due 
		/// hidden/invisible selection items, or if the selection consists
		/// of objects that do not support this conversion.
		/// </summary>
		/// <returns>The converted selection.</returns>
		[ScriptIntellisenseCustomUsage("Convert")]
		ILoopSelection ConvertToLoops();

		/// <summary>
		/// Converts this selection to a selection of edges.
		/// Throws an exception if the selection is inaccessible due 
		/// hidden/invisible selection items, or if the selection consists
		/// of objects that do not support this conversion.
		/// </summary>
		/// <returns>The converted selection.</returns>
		[ScriptIntellisenseCustomUsage("Convert")]
		IEdgeSelection ConvertToEdges();

		/// <summary>
		/// Converts this selection to a selection of curves.
		/// Throws an exception if the selection is inaccessible due 
		/// hidden/invisible selection items, or if the selection consists
		/// of objects that do not support this conversion.
		/// </summary>
		/// <returns>The converted selection.</returns>
		[ScriptIntellisenseCustomUsage("Convert")]
		ISketchCurveSelection ConvertToCurves();

		/// <summary>
		/// Converts this selection to a selection of Sketch Constraints.
		/// Throws an exception if the selection is inaccessible due 
		/// hidden/invisible selection items, or if the selection consists
		/// of objects that do not support this conversion.
		/// </summary>
		/// <returns>The converted selection.</returns>
		[ScriptIntellisenseCustomUsage("Convert")]
		ISketchConstraintSelection ConvertToSketchConstraints();

		/// <summary>
		/// Converts this selection to a selection of faces.
		/// Throws an exception if the selection is inaccessible due 
		/// hidden/invisible selection items, or if the selection consists
		/// of objects that do not support this conversion.
		/// </summary>
		/// <returns>The converted selection.</returns>
		[ScriptIntellisenseCustomUsage("Convert")]
		IFaceSelection ConvertToFaces();

		/// <summary>
		/// Converts this selection to a selection of bodies.
		/// Throws an exception if the selection is inaccessible due 
		/// hidden/invisible selection items, or if the selection consists
		/// of objects that do not support this conversion.
		/// </summary>
		/// <returns>The converted selection.</returns>
		[ScriptIntellisenseCustomUsage("Convert")]
		IBodySelection ConvertToBodies();

		/// <summary>
		/// Converts this selection to a selection of components.
		/// Throws an exception if the selection is inaccessible due 
		/// hidden/invisible selection items, or if the selection consists
		/// of objects that do not support this conversion.
		/// </summary>
		/// <returns>The converted selection.</returns>
		[ScriptIntellisenseCustomUsage("Convert")]
		IComponentSelection ConvertToComponents();

		/// <summary>
		/// Converts this selection to a selection of parts.
		/// Throws an exception if the selection is inaccessible due 
		/// hidden/invisible selection items, or if the selection consists
		/// of objects that do not support this conversion.
		/// </summary>
		/// <returns>The converted selection.</returns>
		[ScriptIntellisenseCustomUsage("Convert")]
		IPartSelection ConvertToParts();

		/// <summary>
		/// Converts this selection to a selection of adjacent objects.
		/// Throws an exception if the selection is inaccessible due 
		/// hidden/invisible selection items, or if the selection consists
		/// of objects that do not support this conversion.
		/// </summary>
		/// <returns>The converted selection.</returns>
		[ScriptIntellisenseCustomUsage("Convert")]
		ISelection ConvertToAdjacent();

		/// <summary>
		/// Returns a selection containing all the faces in the current selection.
		/// </summary>
		/// <returns>A selection containing all the faces in the current selection.</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IFaceSelection FilterFaces();

		/// <summary>
		/// Returns a subset of the current selection containing all the edges in the current selection.
		/// </summary>
		/// <returns>A subset of the current selection containing all the edges in the current selection.</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		ICurveSelection FilterEdges();

		/// <summary>
		/// Returns a selection containing all the bodies in the current selection.
		/// </summary>
		/// <returns>A selection containing all the bodies in the current selection.</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IBodySelection FilterBodies();

		/// <summary>
		/// Returns a selection containing all the components in the current selection.
		/// </summary>
		/// <returns>A selection containing all the components in the current selection.</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IComponentSelection FilterComponents();

		/// <summary>
		/// Returns a selection of objects with the specified name.
		/// </summary>
		/// <param name="name">The specified name.</param>
		/// <returns>The resulting selection.</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		ISelection FilterByName(string name);

		/// <summary>
		/// Returns a selection of objects with the specified regular expression name pattern.
		/// </summary>
		/// <param name="pattern">The regular expression pattern like in <see cref="System.Text.RegularExpressions.Regex"/>.</param>
		/// <returns>The resulting selection.</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		ISelection FilterByRegexName(string pattern);

		/// <summary>
		/// Returns the children of the current selection that are visible.
		/// </summary>
		/// <returns>The visible items of the current selection.</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		ISelection FilterByVisible();

		/// <summary>
		/// Returns the children of the current selection that are hidden.
		/// </summary>
		/// <returns>The hidden items of the current selection.</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		ISelection FilterByHidden();

		/// <summary>
		/// Returns a subset of the current selection containing all the parts in the current selection.
		/// </summary>
		/// <returns>A subset of the current selection containing all the parts in the current selection.</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		IPartSelection FilterParts();

		/// <summary>
		/// Returns a selection of objects that fall within or intersect the given box.
		/// </summary>
		/// <param name="box">The box to test against.</param>
		/// <returns>The resulting selection.</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		ISelection FilterByBoundingBox(Box box);

		/// <summary>
		/// Returns a selection of objects that fall within or intersect the given sphere.
		/// </summary>
		/// <param name="center">The center of the sphere to test against.</param>
		/// <param name="radius">The radius of the sphere to test against.</param>
		/// <returns>The resulting selection.</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		ISelection FilterByBoundingSphere(Point center, double radius);
	}
}
