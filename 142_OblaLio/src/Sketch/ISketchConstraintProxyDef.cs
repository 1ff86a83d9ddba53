#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using System;
	using System.Collections.Generic;

	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	/// <summary>
	/// Definition of a constraint proxy. As a linked-list node of IDefinitionWithUpdate it takes
	/// part in an ordered chain of definitions that get updated.
	/// </summary>
	public interface ISketchConstraintProxyDef : IGenericConstraintProxyDef, IGenericDCMProxyDef, IDefinition, ICloneable, IDefinitionWithUpdate, ILinkedListNode<IDefinitionWithUpdate>
	{
		/// <summary>
		/// ConstraintType of the IGenericConstraintProxy, just a speed-up, because constant is requested more often at runtime.
		/// </summary>
		ConstraintType ConstraintType { get; }

		/// <summary>
		/// Gets the monikers of the sketch geometry which this dimension is describing along with
		/// their associated nullable help point.
		/// </summary>
		/// <remarks>For 3 point angle constraints, where <see cref="ConstraintType"/> is
		/// <see cref="OblaLio.Sketch.ConstraintType.Angle"/>, centre point is <see
		/// cref="IList{T}.this"/>[0].</remarks>
		IList<Pair<IMoniker<IEvaluation>, Point3D?>> SelectionObjects { get; set; }
	}
}
#pragma warning restore 1591
