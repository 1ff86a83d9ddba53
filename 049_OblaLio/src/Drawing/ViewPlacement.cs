/*
 * Defines the placement element of a drawing view. The element and its definition both hold an
 * ordered list of placement relationships and a settable user position. The element adds a
 * read-only Position and an alignment type. Each relationship projects points, reports snap
 * distances and tests parallelism against a parent evaluation.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Drawing
{
	public interface IPlacementElement : IViewElement, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IViewElement>, IHasMoniker<IPlacementElement>
	{
		#region Moniker

		new IMoniker<IPlacementElement> Moniker { get; }
		IMoniker<IPlacementElement> GetTargetMoniker(IEvalContext sourceContext);
		#endregion

		new IPlacementElementDef Definition
		{
			get;
		}

		IDrawingView Parent
		{
			get; set;
		}

		IList<IPlacementViewRelationship> Relationships
		{
			get; set;
		}

		Point3D UserPosition
		{
			get; set;
		}

		Point3D Position { get; }

        DrawingViewAlignmentType AlignmentType { get; }
	}

	public interface IPlacementElementDef : IViewElementDef, IDefinition, ICloneable, IUsageCounted, IUsageCountUser
	{
		new IPlacementElement GetEvaluation(IEvalContext context);

		IList<IPlacementViewRelationship> Relationships
		{
			get; set;
		}

		Point3D UserPosition
		{
			get; set;
		}
	}

	/// <summary>
	/// XmlFallback names StubPlacementViewRelationship for this interface during XML serialization,
	/// and the unknown-data interfaces carry unread content.
	/// </summary>
	[XmlFallback(typeof(StubPlacementViewRelationship))]
	public interface IPlacementViewRelationship : IViewRelationship, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		Point3D ProjectPoint(IEvaluation parent, Point3D userPoint);
		/// <summary>
		/// The second overload adds a through point, which the snap and parallel queries below also
		/// take.
		/// </summary>
		Point3D ProjectPoint(IEvaluation parent, Point3D throughPoint, Point3D userPoint);
		IEnumerable<SnapDistance> SnapDistances(IEvaluation parent, Point3D throughPoint, Point3D userPoint);
		bool IsParallelTo(IEvaluation thisParent, IPlacementViewRelationship otherRelationship, IEvaluation otherParent);
	}
}
