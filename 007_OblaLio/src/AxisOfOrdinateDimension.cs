using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	[Serializable]
	public class AxisOfOrdinateDimension : DerivedGeometryBase, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IHasProjectedExtremes, IHasExtremes
	{
		/// <summary>
		/// The only state of the class. It stays null after the parameterless constructor, or when
		/// the copy constructor is given null. IsValid, IsDependentOn and the context-based remap
		/// check it for null before use.
		/// </summary>
		private readonly IMoniker<IBaseOrdinateDimension> ordinateDimensionMoniker;

		public IDerivedGeometry GetReversedCopy()
		{
			// No field is changed, so the result is a shallow clone that shares the moniker and is
			// equal to this object under EqualData.
			return (IDerivedGeometry)MemberwiseClone();
		}

		IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
		{
			return GetReversedCopy();
		}

		public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			// The context and predicate are ignored; with a moniker as the only state, the frozen
			// copy is the same shallow clone as the reversed one.
			return (IDerivedGeometry)MemberwiseClone();
		}

		IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			return GetFrozenCopy(context, freezePredicate);
		}

		public AxisOfOrdinateDimension(IBaseOrdinateDimension ordinateDimension)
		{
			// The calculated geometry is discarded here; only the moniker is kept, so each later
			// query resolves the dimension and calculates its geometry again.
			ordinateDimension.CalculateGeometry();
			ordinateDimensionMoniker = ordinateDimension.Moniker;
		}

		protected AxisOfOrdinateDimension(IMoniker<IBaseOrdinateDimension> dimensionMoniker)
		{
			ordinateDimensionMoniker = dimensionMoniker;
		}

		protected AxisOfOrdinateDimension(AxisOfOrdinateDimension other)
			: base(other)
		{
			if (other != null)
			{
				ordinateDimensionMoniker = other.ordinateDimensionMoniker;
			}
		}

		protected AxisOfOrdinateDimension(AxisOfOrdinateDimension other, IMoniker<IBaseOrdinateDimension> dimensionMoniker)
			: this(other)
		{
			// A null moniker keeps the one copied from other instead of clearing it.
			if (dimensionMoniker != null)
			{
				ordinateDimensionMoniker = dimensionMoniker;
			}
		}

		protected AxisOfOrdinateDimension()
		{
		}

		private static ILine GetDerivedGeometry(IBaseOrdinateDimension dimension)
		{
			if (dimension == null)
			{
				return null;
			}
			// Returns null when the dimension is missing or when its geometry is missing or not
			// valid, so callers get null instead of an exception for an unusable dimension.
			ILinearDimensionGeometry iLinearDimensionGeometry = dimension.CalculateGeometry();
			if (iLinearDimensionGeometry == null || !iLinearDimensionGeometry.IsValid)
			{
				return null;
			}
			return iLinearDimensionGeometry.GetExtensionLine(0);
		}

		public ILine GetDerivedGeometry(IEvalContext context)
		{
			if (context == null)
			{
				return null;
			}
			// A null context returns null without resolving. If the moniker resolves to null, the
			// static overload also returns null.
			return GetDerivedGeometry(ordinateDimensionMoniker.Resolve(context));
		}

		object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
		{
			return GetDerivedGeometry(context);
		}

		public ICollection<IEvaluation> Determinants(IEvalContext context)
		{
			return DerivedGeometryHelper.CreateSingleDeterminantCollection(context, ordinateDimensionMoniker);
		}

		public bool IsValid(IDocument doc)
		{
			if (ordinateDimensionMoniker == null)
			{
				return false;
			}
			return ordinateDimensionMoniker.IsResolvable(doc);
		}

		public bool IsDependentOn(IEvaluation eval)
		{
			IGeometric geometric = eval as IGeometric;
			if (geometric == null)
			{
				return false;
			}
			if (ordinateDimensionMoniker == null)
			{
				return false;
			}
			return ordinateDimensionMoniker.ResolvesTo(geometric);
		}

		IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			return GetDerivedGeometry(context);
		}

		protected override bool EqualData(IDerivedGeometry other)
		{
			AxisOfOrdinateDimension axisOfOrdinateDimension = other as AxisOfOrdinateDimension;
			if (axisOfOrdinateDimension == null)
			{
				return false;
			}
			// object.Equals treats two null monikers as equal, so two instances that both lack a
			// moniker compare equal.
			return object.Equals(ordinateDimensionMoniker, axisOfOrdinateDimension.ordinateDimensionMoniker);
		}

		public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			// The bounded geometry is the projected trimmed curve itself.
			return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
		}

		public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			// The lambda builds the projection and returns null at the first missing piece: the
			// resolved dimension, a valid calculated geometry, or the resolved projected trimmed
			// curve. When it runs depends on the base overload.
			return GetProjectedGeometry(context, plane, forcePaperSpace, () =>
			{
				IBaseOrdinateDimension baseOrdinateDimension = ordinateDimensionMoniker.Resolve(context);
				if (baseOrdinateDimension == null)
				{
					return null;
				}
				// Only the trimmed curve is projected, but an invalid calculated geometry still
				// blocks the projection.
				ILinearDimensionGeometry iLinearDimensionGeometry = baseOrdinateDimension.CalculateGeometry();
				if (iLinearDimensionGeometry == null || !iLinearDimensionGeometry.IsValid)
				{
					return null;
				}
				ITrimmedCurve resolvedProjectedTrimmedCurve = baseOrdinateDimension.ResolvedProjectedTrimmedCurve;
				if (resolvedProjectedTrimmedCurve == null)
				{
					return null;
				}
				return DerivedGeometryHelper.ProjectTrimmedCurve(resolvedProjectedTrimmedCurve, plane, implicitSplineProjections);
			});
		}

		public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
		{
			// The outputs are set first, so a false return still leaves Interval.Empty and 0.0 in
			// them.
			heightRange = Interval.Empty;
			defaultHeight = 0.0;
			IBaseOrdinateDimension baseOrdinateDimension = ordinateDimensionMoniker.Resolve(context);
			if (baseOrdinateDimension == null)
			{
				return false;
			}
			// The height comes from the dimension's ItemA, not from this axis. False is returned
			// if ItemA does not support projected extremes.
			IHasProjectedExtremes hasProjectedExtremes = baseOrdinateDimension.ItemA as IHasProjectedExtremes;
			if (hasProjectedExtremes == null)
			{
				return false;
			}
			return hasProjectedExtremes.TryGetProjectionReferenceHeight(context, plane, forcePaperSpace, out heightRange, out defaultHeight);
		}

		public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			// Origin is the output when false is returned; as with the height query, the answer
			// comes from the dimension's ItemA.
			extremePoint = Point3D.Origin;
			IBaseOrdinateDimension baseOrdinateDimension = ordinateDimensionMoniker.Resolve(context);
			if (baseOrdinateDimension == null)
			{
				return false;
			}
			IHasExtremes hasExtremes = baseOrdinateDimension.ItemA as IHasExtremes;
			if (hasExtremes == null)
			{
				return false;
			}
			return hasExtremes.TryGetExtremePoint(context, forcePaperSpace, dir1, dir2, dir3, out extremePoint);
		}

		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
		{
			// Adapts the geometry overload to the IDerivedObject signature; copy is null whenever
			// created is false.
			bool created = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out IDerivedGeometry geometryCopy);
			copy = geometryCopy;
			return created;
		}

		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
		{
			copy = null;
			if (ordinateDimensionMoniker == null)
			{
				return false;
			}
			IBaseOrdinateDimension baseOrdinateDimension = ordinateDimensionMoniker.Resolve(myOldContext);
			if (baseOrdinateDimension == null)
			{
				return false;
			}
			// The delegate maps the dimension found in the old context. A result that is not an
			// IBaseOrdinateDimension fails the copy, and the new moniker is taken from that result
			// for the new context.
			IBaseOrdinateDimension baseOrdinateDimension2 = remapDelegate(baseOrdinateDimension) as IBaseOrdinateDimension;
			if (baseOrdinateDimension2 == null)
			{
				return false;
			}
			copy = new AxisOfOrdinateDimension(baseOrdinateDimension2.GetTargetMoniker(myNewContext));
			return true;
		}

		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
		{
			bool created = TryCreateRemappedCopy(remapDelegate, out IDerivedGeometry geometryCopy);
			copy = geometryCopy;
			return created;
		}

		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
		{
			copy = null;
			// The moniker itself is remapped here, without resolving it. A null result, or one
			// that is not an IMoniker of IBaseOrdinateDimension, returns false.
			IMoniker<IBaseOrdinateDimension> moniker = remapDelegate(ordinateDimensionMoniker) as IMoniker<IBaseOrdinateDimension>;
			if (moniker == null)
			{
				return false;
			}
			copy = new AxisOfOrdinateDimension(moniker);
			return true;
		}
	}
}
