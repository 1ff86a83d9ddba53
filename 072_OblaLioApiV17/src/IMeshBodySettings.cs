/*
 * Declares the public contract for per-body mesh settings, made up of nullable numeric, boolean
 * and shape settings, enum-valued options, read-only body and sweep-face collections, and the
 * SetSweepSourceFaces and Apply operations.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V17.Geometry;
using Point = System.Windows.Point;
using OblaLio.Api.V17.Extensibility;



namespace OblaLio.Api.V17
{
namespace Analysis {
/// <summary>
/// Also an IKeepAliveObject, so callers can reach a lifetime lease through an implementation such
/// as MeshSettingsGeneral.
/// </summary>
public interface IMeshBodySettings: IDocObject, IKeepAliveObject
{
	/// <summary>
	/// These settings are nullable, so null is a value callers can read and write.
	/// </summary>
	System.Nullable<ElementShape> FaceElementShape { get; set; }
	System.Nullable<ElementShape> SolidElementShape { get; set; }
	System.Nullable<double> ElementSize { get; set; }
	System.Nullable<double> DefeaturingTolerance { get; set; }
	System.Nullable<double> GrowthRate { get; set; }
	System.Nullable<SizeFunction> SizeFunction { get; set; }
	System.Nullable<double> CurvatureMinimumSize { get; set; }
	System.Nullable<double> CurvatureNormalAngle { get; set; }
	System.Nullable<double> ProximityMinimumSize { get; set; }
	System.Nullable<bool> RemoveSmallHoles { get; set; }
	System.Nullable<double> HoleRemovalTolerance { get; set; }
	System.Nullable<bool> ForceStraightEdgeSides { get; set; }
	/// <summary>
	/// These enum settings always hold a value.
	/// </summary>
	ProximitySizeFunctionSources ProximitySizeFunctionSources { get; set; }
	ProximityDirection ProximityDirection { get; set; }
	MeshBasedDefeaturing MeshBasedDefeaturing { get; set; }
	MidsideNodes MidsideNodes { get; set; }
	PatchConformingTriangleSurfaceMesher PatchConformingTriangleSurfaceMesher { get; set; }
	BlockingDecomposition BlockingDecomposition { get; set; }
	System.Nullable<uint> NumberOfCellsAcrossGap { get; set; }
	/// <summary>
	/// Bodies and SweepSourceFaces have only getters; SetSweepSourceFaces is the only member
	/// declared here for changing the sweep faces.
	/// </summary>
	System.Collections.Generic.ICollection<IDesignBody> Bodies { get; }
	System.Collections.Generic.ICollection<IDesignFace> SweepSourceFaces { get; }
	void SetSweepSourceFaces(System.Collections.Generic.ICollection<IDocObject> selectedFaces);
	/// <summary>
	/// Apply takes no arguments and returns nothing.
	/// </summary>
	void Apply();
}
}
}
