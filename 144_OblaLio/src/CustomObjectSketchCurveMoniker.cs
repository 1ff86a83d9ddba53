/*
 * Identifies a custom object sketch curve by the moniker of its owning part together with the
 * trimmed curve to rebuild. Resolving first resolves the part moniker and then builds a fresh
 * curve on the result. Equality, hashing, resolvability and inter-document links all go to the
 * part moniker alone. Converting to another evaluation type copies both pieces into a new moniker
 * of that type.
 */
using System;
using System.Collections.Generic;

using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;

using OblaLio.IoC;

namespace OblaLio
{
	[System.Serializable]
	[System.Xml.Serialization.XmlType ("CustomObjectSketchCurveMoniker")]
	internal class CustomObjectSketchCurveMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
	{
		// This class represents a reference to a custom object sketch curve. These objects are part
		// instancing customer objects, so they resolve down to the part and then create the curve as
		// an overlay.

		//===========================================================================================
		// Members
		//===========================================================================================
		private readonly IMoniker<IEvaluation> partMoniker;
		/// <summary>
		/// Not used in equality or hashing, so two monikers on the same part with different curves
		/// compare equal.
		/// </summary>
		private readonly ITrimmedCurve trimmedCurve;

		//===========================================================================================
		// Serialization constructor
		//===========================================================================================

		private CustomObjectSketchCurveMoniker()
		{ }

		//===========================================================================================
		// Constructor
		//===========================================================================================

		public CustomObjectSketchCurveMoniker (IMoniker<IEvaluation> partMoniker, ITrimmedCurve trimmedCurve)
		{
			// Only the part moniker is required; a null trimmed curve is accepted and passed on to
			// every curve that Resolve builds.
			Argument.IsNotNull ("partMoniker", partMoniker);
			this.partMoniker = partMoniker;
			this.trimmedCurve = trimmedCurve;
		}

		//===========================================================================================
		// Equality
		//===========================================================================================

		#region public override bool Equals (object obj)

		public override bool Equals (object obj)
		{
			CustomObjectSketchCurveMoniker<TEvaluation> moniker = obj as CustomObjectSketchCurveMoniker<TEvaluation>;
			if (moniker == null)
				return false;
			// Compares only the part monikers, which matches GetHashCode, so equal monikers also
			// hash alike.
			return moniker.partMoniker.Equals (partMoniker);
		}

		#endregion

		#region public override int GetHashCode ()

		public override int GetHashCode ()
		{
			return partMoniker.GetHashCode ();
		}

		#endregion

		//===========================================================================================
		// Moniker
		//===========================================================================================

		#region public override IEvaluation Resolve (IEvalContext context)

		public override IEvaluation Resolve (IEvalContext context)
		{
			// Returns null when the part does not resolve in this context; otherwise every call
			// builds a new curve object instead of looking one up.
			IEvaluation eval = partMoniker.Resolve (context);
			if (eval == null)
				return null;
			return new CustomObjectSketchCurve (eval, trimmedCurve);
		}

		#endregion

		#region public override bool ResolvesTo (IEvaluation eval)

		public override bool ResolvesTo (IEvaluation eval)
		{
			// Matches only when the evaluation's moniker is this same generic moniker type over an
			// equal part moniker; a moniker of another class or another type argument gives false.
			return Equals (eval.Moniker);
		}

		#endregion

		#region public override ICollection<_IEvaluation_> ResolveSurvivors (IEvalContext context)

		public override ICollection<IEvaluation> ResolveSurvivors (IEvalContext context)
		{
			// These curves never report survivors; the result is always the shared empty
			// collection.
			return EmptyCollection<IEvaluation>.Default;
		}

		#endregion

		#region public override bool IsDirectlyResolvable (IDocument doc, IDefinition def)

		public override bool IsDirectlyResolvable (IDocument doc, IDefinition def)
		{
			// Direct resolvability is whatever the part moniker reports, because Resolve needs
			// nothing beyond the resolved part.
			return partMoniker.IsResolvable (doc, def);
		}

		#endregion

		//===========================================================================================
		// IInterDocRelated
		//===========================================================================================

		#region protected sealed override bool HasInterDocRelationshipCore

		protected sealed override bool HasInterDocRelationshipCore
		{
			// The null check covers instances made by the private serialization constructor, which
			// leaves the part moniker unset.
			get { return partMoniker != null && partMoniker.HasInterDocRelationship; }
		}

		#endregion

		#region public sealed override InterDocRelationship InterDocRelationship

		public sealed override InterDocRelationship InterDocRelationship
		{
			get { return partMoniker.InterDocRelationship; }
		}

		#endregion

		//===========================================================================================
		// IConvertibleMoniker
		//===========================================================================================

		#region public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation> ()

		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation> ()
		{
			// The new moniker keeps the same part moniker and curve, so it compares equal in
			// content but under the other type argument.
			return new CustomObjectSketchCurveMoniker<TOtherEvaluation> (partMoniker, trimmedCurve);
		}

		#endregion

		#region public sealed override bool IsCanonical { get; }

		public sealed override bool IsCanonical
		{
			get { return true; }
		}

		#endregion

		//===========================================================================================
		// ToString
		//===========================================================================================

		#region public override string ToString ()

		public override string ToString ()
		{
			// The trimmed curve is left out of the text, so monikers that differ only in their
			// curve print the same.
			return "CustomObjectSketchCurveMoniker: partMoniker {" + partMoniker + "}";
		}

		#endregion
	}
}
