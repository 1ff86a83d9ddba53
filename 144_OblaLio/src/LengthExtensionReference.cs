/*
 * Picks out one extension line of the linear dimension built from a wrapped derived geometry item,
 * chosen by index and alignment direction. Determinant, validity, dependency and extreme-point
 * queries are forwarded to the wrapped item. GetProjectedGeometry builds a planar length dimension
 * from the item and trims the extension line at index. Copy methods clone the object, flip its
 * alignment, or remap the wrapped item and rebuild a reference with the same index and alignment.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	[Serializable]
	public partial class LengthExtensionReference : DerivedGeometryBase, IDerivedProjectedTrimmedCurve, IHasExtremes
	{
		/// <summary>
		/// Source geometry that every query delegates to; the explicit casts to IHasDeterminants,
		/// ICheckIsValid and ICopyRemappable throw InvalidCastException if it lacks those
		/// interfaces.
		/// </summary>
		private IDerivedGeometry item;
		/// <summary>
		/// Which extension line of the built dimension to use; passed unchanged to GetExtensionLine
		/// and GetExtensionReferenceInterval and kept by every copy.
		/// </summary>
		private int index;
		/// <summary>
		/// Null means no alignment was given; EqualData compares it with ==, so two nulls count as
		/// equal.
		/// </summary>
		private ExtensibleEnum<AlignmentDirection>? alignmentDirection;

		public IDerivedGeometry GetOppositeCopy()
		{
			// Keeps this object's base state and index, and the same item; only the alignment is
			// replaced by its reversed value.
			return new LengthExtensionReference(this, item, DerivedGeometryBase.ReverseAlignmentDirection((AlignmentDirection?)alignmentDirection));
		}

		public IDerivedGeometry GetReversedCopy()
		{
			// Reversal leaves this reference unchanged: the shallow clone shares the same item
			// instance.
			return (IDerivedGeometry)MemberwiseClone();
		}

		IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
		{
			return GetReversedCopy();
		}

		public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			// Context and predicate are ignored; the shallow clone shares the item, so nothing is
			// evaluated or frozen.
			return (IDerivedGeometry)MemberwiseClone();
		}

		IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			return GetFrozenCopy(context, freezePredicate);
		}

		/// <summary>
		/// Used by GetOppositeCopy: base state and index come from other, while item and alignment
		/// come from the arguments.
		/// </summary>
		protected LengthExtensionReference(LengthExtensionReference other, IDerivedGeometry item, AlignmentDirection? alignmentDirection)
			: base(other)
		{
			index = other.index;
			this.item = item;
			this.alignmentDirection = (ExtensibleEnum<AlignmentDirection>?)alignmentDirection;
		}

		/// <summary>
		/// The extension reference of the item at the given index, with the given alignment.
		/// </summary>
		public LengthExtensionReference(IDerivedGeometry item, int index, AlignmentDirection? alignmentDirection)
		{
			this.item = item;
			this.index = index;
			this.alignmentDirection = (ExtensibleEnum<AlignmentDirection>?)alignmentDirection;
		}

		/// <summary>
		/// Leaves item null, index zero and alignment null.
		/// </summary>
		protected LengthExtensionReference()
		{

		}

		object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
		{
			return GetDerivedGeometry(context, forcePaperSpace);
		}

		public ICollection<IEvaluation> Determinants(IEvalContext context)
		{
			return ((IHasDeterminants)item).Determinants(context);
		}

		public bool IsValid(IDocument doc)
		{
			return ((ICheckIsValid)item).IsValid(doc);
		}

		public bool IsDependentOn(IEvaluation eval)
		{
			return ((IHasDeterminants)item).IsDependentOn(eval);
		}

		/// <summary>
		/// Returns the wrapped item's whole geometry; only GetProjectedGeometry narrows it to one
		/// extension line.
		/// </summary>
		public IGeometry GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			return item.GetDerivedGeometry(context, forcePaperSpace);
		}

		protected override bool EqualData(IDerivedGeometry other)
		{
			// Only another LengthExtensionReference can be equal, and item, index and alignment
			// must all match; item.Equals throws NullReferenceException if item is null.
			LengthExtensionReference lengthExtensionReference = other as LengthExtensionReference;
			if (lengthExtensionReference == null)
			{
				return false;
			}
			if (item.Equals(lengthExtensionReference.item) && index == lengthExtensionReference.index && alignmentDirection == lengthExtensionReference.alignmentDirection)
			{
				return true;
			}
			return false;
		}

		public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			// Bounded geometry is just the projected extension line, so both entry points share
			// one path.
			return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
		}

		public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			// The delegate goes to the base-class overload, which decides when it runs; it returns
			// null whenever the extension line cannot be produced.
			return GetProjectedGeometry(context, plane, forcePaperSpace, delegate
			{
				// The ExtensionLineGap setting divided by ten; used only on the older path when
				// the reference interval is zero.
				double gap = ((IUserDetailSettings)(object)DetailSettingsHelper.GetSettings(context)).ExtensionLineGap / 10.0;
				if (!(item is IDerivedProjectedTrimmedCurve derivedProjectedTrimmedCurve))
				{
					return null;
				}
				IDerivedProjectedTrimmedCurve derivedProjectedTrimmedCurve2 = derivedProjectedTrimmedCurve;
				Matrix coordinateSystem = Matrix.Identity;
				Matrix textOrientationMatrix = Matrix.Identity;
				IPlane targetPlane = plane;
				AlignmentDirection? value = (AlignmentDirection?)alignmentDirection;
				// Builds the full planar length dimension from the item with identity coordinate
				// and text matrices; a result that is not linear or not valid gives null.
				if (!(DimensionCreationHelper.CreatePlanarLengthDimensionGeometry(derivedProjectedTrimmedCurve2, coordinateSystem, textOrientationMatrix, targetPlane, value, context, forcePaperSpace) is ILinearDimensionGeometry linearDimensionGeometry) || !((IDimensionGeometryData)linearDimensionGeometry).IsValid)
				{
					return null;
				}
				Interval extensionReferenceInterval = ((IHasExtensionGeometry)linearDimensionGeometry).GetExtensionReferenceInterval(index);
				ICurve extensionLine = ((IHasExtensionGeometry)linearDimensionGeometry).GetExtensionLine(index);
				// Objects whose CreatedInVersion is 82 or more get a zero-length trim at parameter
				// 0; older ones use the interval-based trim below.
				if ((int)CreatedInVersion >= 82)
				{
					if (extensionLine == null)
					{
						return null;
					}
					return new TrimmedCurve(extensionLine, new Interval(0.0, 0.0));
				}
				if (extensionLine == null)
				{
					return null;
				}
				// Example: ExtensionLineGap 20 with a zero reference interval trims the line to
				// [0, 2]; a nonzero interval is used as given.
				return extensionReferenceInterval.IsZero ? new TrimmedCurve(extensionLine, new Interval(0.0, gap)) : new TrimmedCurve(extensionLine, extensionReferenceInterval);
			});
		}

		public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
		{
			return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(this, forcePaperSpace, context, plane, out heightRange, out defaultHeight);
		}

		public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			// The out value must be set even when false is returned because the item has no
			// extremes.
			extremePoint = Point3D.Origin;
			if (!(item is IHasExtremes hasExtremes))
			{
				return false;
			}
			return hasExtremes.TryGetExtremePoint(context, forcePaperSpace, dir1, dir2, dir3, out extremePoint);
		}

		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
		{
			// Exposes the IDerivedGeometry result through the IDerivedObject signature.
			bool result = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out IDerivedGeometry copy2);
			copy = copy2;
			return result;
		}

		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
		{
			copy = null;
			// Succeeds only if the item remaps and the copy is still an
			// IDerivedProjectedTrimmedCurve; index and alignment carry over unchanged.
			if (!((ICopyRemappable<IDerivedGeometry>)item).TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out IDerivedGeometry copy2))
			{
				return false;
			}
			if (!(copy2 is IDerivedProjectedTrimmedCurve remappedItem))
			{
				return false;
			}
			int remappedIndex = this.index;
			AlignmentDirection? value = (AlignmentDirection?)alignmentDirection;
			copy = new LengthExtensionReference(remappedItem, remappedIndex, value);
			return true;
		}

		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
		{
			bool result = TryCreateRemappedCopy(remapDelegate, out IDerivedGeometry copy2);
			copy = copy2;
			return result;
		}

		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
		{
			copy = null;
			// Unlike the context-based overload, any remapped IDerivedGeometry is accepted without
			// an IDerivedProjectedTrimmedCurve check.
			if (!((ICopyRemappable<IDerivedGeometry>)item).TryCreateRemappedCopy(remapDelegate, out IDerivedGeometry copy2))
			{
				return false;
			}
			IDerivedGeometry remappedItem = copy2;
			int remappedIndex = this.index;
			AlignmentDirection? value = (AlignmentDirection?)alignmentDirection;
			copy = new LengthExtensionReference(remappedItem, remappedIndex, value);
			return true;
		}
	}
}
