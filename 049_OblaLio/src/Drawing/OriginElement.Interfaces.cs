/*
 * Defines an origin element as an evaluation and definition pair, each carrying a settable
 * collection of origin view relationships. Each relationship computes a model origin from a parent
 * evaluation, and the element exposes a read-only ModelOrigin.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Drawing
{
	public interface IOriginElement : IViewElement, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IViewElement>, IHasMoniker<IOriginElement>
	{
		#region Moniker
		new IMoniker<IOriginElement> Moniker { get; }
		IMoniker<IOriginElement> GetTargetMoniker(IEvalContext sourceContext);
		#endregion

		new IOriginElementDef Definition
		{
			get;
		}

		ICollection<IOriginViewRelationship> Relationships
		{
			get; set;
		}

		Point3D ModelOrigin { get; }
	}

	public interface IOriginElementDef : IViewElementDef, IDefinition, ICloneable, IUsageCounted, IUsageCountUser
	{
		new IOriginElement GetEvaluation(IEvalContext context);

		ICollection<IOriginViewRelationship> Relationships
		{
			get; set;
		}
	}

	public interface IOriginViewRelationship : IViewRelationship, IHasXmlUnknownData, IXmlUnknownDataEventProvider
	{
		/// <summary>
		/// Because the parent evaluation is an argument, one relationship object can be queried
		/// against different parents.
		/// </summary>
		Point3D ModelOrigin(IEvaluation parent);
	}
}
