/*
 * Describes computed spot weld geometry as an array of pairs, each pairing one SpotWeldPoint with
 * an array of SpotWeldPoints. It adds start and end points and directions for the offset, count
 * and increment dimensions. It is equatable and bounded, keeps unknown XML data, and can make a
 * transformed copy for an occurrence.
 */
using System;
using System.ComponentModel;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	public interface ISpotWeldGeometry : IEquatable<ISpotWeldGeometry>, OblaLio.Geometry.IBounded, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		Pair<SpotWeldPoint, SpotWeldPoint[]>[] WeldPairs { get; }

		bool IsValid { get; }

		Point3D DimStartOffset_StartPt { get; }

		Point3D DimStartOffset_EndPt { get; }

		Direction DimStartOffset_Direction { get; }

		Point3D DimEndOffset_StartPt { get; }

		Point3D DimEndOffset_EndPt { get; }

		Direction DimEndOffset_Direction { get; }

		Point3D DimEdgeOffset_StartPt { get; }

		Point3D DimEdgeOffset_EndPt { get; }

		Direction DimEdgeOffset_Direction { get; }

		/// <summary>
		/// The count dimension has start and end points but, unlike the others, no direction.
		/// </summary>
		Point3D DimCount_StartPt { get; }

		Point3D DimCount_EndPt { get; }

		Point3D DimIncrement_StartPt { get; }

		Point3D DimIncrement_EndPt { get; }

		Direction DimIncrement_Direction { get; }

		double? Increment { get; }

		int? NumberOfPointsPerLoop { get; }

		[Browsable(false)]
		int TotalMatesGenerated { get; }

		[Browsable(false)]
		int? NumberOfPointsForFirstLoop { get; }

		[Browsable(false)]
		double? IncrementForFirstLoop { get; }

		ISpotWeldGeometry CreateTransformedCopy(IOccurrence occ);
	}
}
