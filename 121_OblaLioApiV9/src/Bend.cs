/*
 * Wraps sheet metal bend features for the public API in two layers. Bend wraps a master
 * ISheetMetalBase, and BendGeneral wraps an occurrence ISheetMetalBaseOcc and forwards bend
 * allowance reads and writes to its master Bend. Both reuse the feature-level Wrap and Unwrap
 * helpers and narrow the results with casts. Their collection overloads map each element through
 * the single-item versions. Both nested Creator classes throw for any subject because the types
 * are abstract.
 */
using System;
using System.Collections.Generic;

using OblaLio.Api.V9.Modeler;
using OblaLio.Commands.SheetMetal;
using OblaLio.Collections;
using OblaLio.Geometry;

using OblaLio.Modeler;
using OblaLio.SheetMetal;

namespace OblaLio.Api.V9
{
	/// <summary>
	/// Represents an sheet metal bend feature in a part.
	/// </summary>
	/// <seealso cref="SheetMetalHoleGeneral"/>
	internal abstract class BendGeneral : SheetMetalFeatureGeneral, IBend
	{
		internal BendGeneral(ISheetMetalBaseOcc subject) : base(subject)
		{ }

		/// <summary>
		/// Returns base.RawSubject unchanged under the narrower declared type; no cast is needed
		/// because it already converts to ISheetMetalBaseOcc.
		/// </summary>
		internal new ISheetMetalBaseOcc RawSubject { get { return base.RawSubject; } }

		/// <summary>
		/// Resolves the wrapped occurrence through the static Unwrap, passing "this" as the
		/// argument name, and casts it back to the occurrence type the constructor accepted.
		/// </summary>
		ISheetMetalBaseOcc Subject { get { return (ISheetMetalBaseOcc)Unwrap("this", this); } }

		[Extension(typeof(ISheetMetalBaseOcc))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			/// <summary>
			/// Throws for every subject, since BendGeneral is abstract and cannot be built here.
			/// </summary>
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				throw new NotImplementedException("abstract class");
			}
		}

		/// <summary>
		/// Delegates to the feature-level wrap and casts to IBend; a wrapper that does not
		/// implement IBend makes the cast throw InvalidCastException.
		/// </summary>
		internal static new IBend Wrap(ISheetMetalBase subject)
		{
			return (IBend)SheetMetalFeatureGeneral.Wrap(subject);
		}

		internal static new ICollection<IBend> Wrap(ICollection<ISheetMetalBase> subjects)
		{ return CollectionHelper.ToArray(subjects, Wrap); }

		/// <summary>
		/// Casting to ICollection selects the collection overload of ToArray, and each element goes
		/// through the single-item Wrap.
		/// </summary>
		internal static new IList<IBend> Wrap(IList<ISheetMetalBase> subjects)
		{ return CollectionHelper.ToArray((ICollection<ISheetMetalBase>)subjects, Wrap); }

		internal static new ISheetMetalBase Unwrap(string argName, IBend wrapper)
		{
			return SheetMetalFeatureGeneral.Unwrap(argName, wrapper);
		}

		/// <summary>
		/// The anonymous delegate captures argName, so every element is unwrapped under the same
		/// argument name.
		/// </summary>
		internal static new ICollection<ISheetMetalBase> Unwrap(string argName, ICollection<IBend> wrappers)
		{ return CollectionHelper.ToArray(wrappers, delegate(IBend wrapper) { return Unwrap(argName, wrapper); }); }

		internal static new IList<ISheetMetalBase> Unwrap(string argName, IList<IBend> wrappers)
		{ return CollectionHelper.ToArray((ICollection<IBend>)wrappers, delegate(IBend wrapper) { return Unwrap(argName, wrapper); }); }

		public Moniker<IBend> Moniker { get { return Moniker<IBend>.GetMoniker(Subject); } }

		public new IBend Original { get { return (IBend)base.Original; } }

		public new Bend Master { get { return (Bend)base.Master; } }

		public new IBend GetOccurrence(IList<Instance> instancePath) { return (IBend)base.GetOccurrence(instancePath); }

		public new IBend GetOccurrence(Instance instance) { return (IBend)base.GetOccurrence(instance); }

		public new IBend GetOccurrence(IDocObject companionOcc) { return (IBend)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// Calculates the bend allowance for this bend.
        /// </summary>
        /// <returns>The allowance (not including the outer radius).</returns>
        public double BendAllowance { get { return Master.BendAllowance; } }

		/// <summary>
		/// Reads and writes go straight to the master Bend, so this occurrence wrapper keeps no
		/// value of its own and a set changes the master.
		/// </summary>
		public double? BendAllowanceOverride
		{
			get { return Master.BendAllowanceOverride; }
			set { Master.BendAllowanceOverride = value; }
		}
	}

	/// <summary>
	/// Represents an sheet metal bend feature in a part.
	/// </summary>
	/// <seealso cref="SheetMetalHole"/>
	public abstract class Bend : SheetMetalFeature, IBend
	{
		internal Bend(ISheetMetalBase subject) : base(subject)
		{ }

		ISheetMetalBase Subject { get { return Unwrap("this", this); } }

        [Extension(typeof(ISheetMetalBase))]
		internal class Creator : WrapperCreator<IEvaluation, IDocObject>
		{
			public override IDocObject CreateWrapper(IEvaluation subject)
			{
				throw new NotImplementedException("abstract class");
			}
		}

		internal static new Bend Wrap(ISheetMetalBase subject)
		{
			return (Bend)SheetMetalFeature.Wrap(subject);
		}

		internal static new ICollection<Bend> Wrap(ICollection<ISheetMetalBase> subjects)
		{ return CollectionHelper.ToArray(subjects, Wrap); }

		internal static new IList<Bend> Wrap(IList<ISheetMetalBase> subjects)
		{ return CollectionHelper.ToArray((ICollection<ISheetMetalBase>)subjects, Wrap); }

		internal static new ISheetMetalBase Unwrap(string argName, Bend wrapper)
		{
			return SheetMetalFeature.Unwrap(argName, wrapper);
		}

		internal static new ICollection<ISheetMetalBase> Unwrap(string argName, ICollection<Bend> wrappers)
		{ return CollectionHelper.ToArray(wrappers, delegate(Bend wrapper) { return Unwrap(argName, wrapper); }); }

		internal static new IList<ISheetMetalBase> Unwrap(string argName, IList<Bend> wrappers)
		{ return CollectionHelper.ToArray((ICollection<Bend>)wrappers, delegate(Bend wrapper) { return Unwrap(argName, wrapper); }); }

		public Moniker<Bend> Moniker { get { return Moniker<Bend>.GetMoniker(Subject); } }

		Moniker<IBend> IBend.Moniker { get { return Moniker<IBend>.GetMoniker(Subject); } }

		/// <summary>
		/// A master is its own master and has no original, whereas BendGeneral resolves both
		/// through its base.
		/// </summary>
		Bend IBend.Master { get { return this; } }

		IBend IBend.Original { get { return null; } }

		public new IBend GetOccurrence(IList<Instance> instancePath) { return (IBend)base.GetOccurrence(instancePath); }

		public new IBend GetOccurrence(Instance instance) { return (IBend)base.GetOccurrence(instance); }

		public new IBend GetOccurrence(IDocObject companionOcc) { return (IBend)base.GetOccurrence(companionOcc); }

		/// <summary>
		/// Looks up the sheet metal behavior of the parent of the subject; a part without one
		/// throws InvalidOperationException instead of returning null.
		/// </summary>
		internal ISheetMetalBehavior Behavior()
		{
			ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(((IEvaluation)Subject).Parent);
			if (behavior == null)
				throw new InvalidOperationException("The part is not a sheet metal part.");
			return behavior;
		}

		/// <summary>
		/// Only subjects that are ISheetMetalJunction are accepted, and that check runs before
		/// Behavior(), so a non-junction fails with Error.OperationFailed even in a part with no
		/// sheet metal behavior. The geometry search uses the sheet thickness, and a failed search
		/// throws rather than returning null.
		/// </summary>
		internal SheetMetalJunctionGeometry GetJunctionGeometry()
		{
			ISheetMetalJunction subj = Subject as ISheetMetalJunction;
			if(subj == null)
				throw Error.OperationFailed;
			SheetMetalJunctionGeometry geom = SheetMetalJunctionGeometry.Find(subj, Behavior().Thickness);
			if (geom == null)
				throw new InvalidOperationException("It was not possible to obtain geometry information near the sheet metal bend.");
			return geom;
		}

		public abstract double BendAllowance { get; }

		public abstract double? BendAllowanceOverride { get; set;}
	}
}
