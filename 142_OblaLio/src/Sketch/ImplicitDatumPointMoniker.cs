/*
 * Identifies an implicit datum point by its parent's moniker together with the point's
 * coordinates. Resolve first resolves the parent in the given context and then builds a new
 * ImplicitDatumPoint from it and the stored point. Equality needs both parts to match, while the
 * hash uses only the parent moniker. Resolvability and inter-document relationships are taken from
 * the parent moniker.
 */
using System;
using System.Xml.Serialization;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
	[Serializable]
	[XmlType("ImplicitDatumLineMoniker")]
	internal class ImplicitDatumPointMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
	{
		/// <summary>
		/// The public constructor rejects null; the private parameterless one leaves it null.
		/// </summary>
		private readonly IMoniker<IEvaluation> partMoniker;
		private readonly Point3D Point;

		public override bool Equals(object obj)
		{
			ImplicitDatumPointMoniker<TEvaluation> mon = obj as ImplicitDatumPointMoniker<TEvaluation>;
			if (mon is null)
				return false;

			return (mon.partMoniker.Equals(partMoniker) && Point.Equals(mon.Point));
		}

		public override int GetHashCode()
		{
			// Points under the same parent share one hash code, and Equals then tells them apart
			// by coordinates, which keeps equal monikers hashing equally.
			return partMoniker.GetHashCode();
		}

		public override IEvaluation Resolve(IEvalContext context)
		{
			// Returns null when the parent cannot be resolved in this context; otherwise each call
			// makes a new object, so compare results by moniker, not by reference.
			IEvaluation baseEval = partMoniker.Resolve(context);
			if (baseEval is null)
				return null;

			return new ImplicitDatumPoint(baseEval, Point);
		}
		public override bool ResolvesTo(IEvaluation eval)
		{
			// eval must implement IHasMoniker<IEvaluation>; the match uses the Equals defined
			// above.
			return Equals(((IHasMoniker<IEvaluation>)eval).Moniker);
		}
		public override System.Collections.Generic.ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
		{
			// Always empty: no survivors are reported.
			return new System.Collections.Generic.List<IEvaluation>();
		}

		public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
		{
			return partMoniker.IsResolvable(doc, def);
		}
		protected sealed override bool HasInterDocRelationshipCore => (partMoniker != null && partMoniker.HasInterDocRelationship);
		public sealed override InterDocRelationship InterDocRelationship => partMoniker.InterDocRelationship;

		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
		{
			// Keeps the parent moniker and the point and changes only the type parameter.
			return new ImplicitDatumPointMoniker<TOtherEvaluation>(partMoniker, Point);
		}

		public sealed override bool IsCanonical => true;
		public override string ToString() => $"ImplicitDatumPointMoniker: partMoniker {{{partMoniker}, {Point} }}";
		/// <summary>
		/// Bypasses the null check in the public constructor.
		/// </summary>
		private ImplicitDatumPointMoniker()
		{
		}
		public ImplicitDatumPointMoniker(IMoniker<IEvaluation> partMoniker, Point3D point)
		{
			Argument.IsNotNull(nameof(partMoniker), partMoniker);

			this.partMoniker = partMoniker;

			Point = point;
		}
	}
}
