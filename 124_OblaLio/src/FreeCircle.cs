/*
 * Wraps one fixed circle as a derived geometry that depends on nothing, together with an optional
 * resolution instruction held in an extensible enum wrapper. The circle is built once in the
 * public constructor from a center, a radius and a plane's DirZ, and the copy constructors pass
 * the same reference on. The instruction is the only state that can make the object unusable: when
 * it holds an unknown value, IsValid is false and the geometry getters that check it return null
 * or an empty array. Trimmed, projected and bounded views are all computed on demand from the
 * stored circle through TrimmedCircle.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Xml.Serialization;
using System;
using System.Collections.Generic;

namespace OblaLio
{
	[Serializable]
	public class FreeCircle : DerivedGeometryBase, IDerivedCircleGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IDerivedTrimmedCurveGeometry, IHasExtremes, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry, IHasProjectedExtremes, IHasResolutionInstruction, IStaticDerivedGeometry
	{
		private readonly ICircle freeCircle;

		/// <summary>
		/// Null means no instruction; a wrapped value with HasUnknownValue set marks the object
		/// invalid.
		/// </summary>
		private ExtensibleEnum<ResolutionInstruction>? resolutionInstruction;

		/// <summary>
		/// Keeps the same circle through the protected copy constructor and changes only the
		/// instruction, which is unwrapped to the plain enum and passed through
		/// DerivedGeometryBase.ReverseResolutionInstruction; with no instruction, null is passed
		/// in.
		/// </summary>
		public IDerivedGeometry GetReversedCopy()
		{
			FreeCircle freeCircle = this;
			ExtensibleEnum<ResolutionInstruction>? resolutionInstruction = this.resolutionInstruction;
			return new FreeCircle(freeCircle, DerivedGeometryBase.ReverseResolutionInstruction(resolutionInstruction.HasValue ? new ResolutionInstruction?((ResolutionInstruction)resolutionInstruction.GetValueOrDefault()) : null));
		}

		IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
		{
			return GetReversedCopy();
		}

		/// <summary>
		/// A shallow MemberwiseClone keeping the same circle and instruction; the context and
		/// predicate are not used, as the object reports no determinants to freeze.
		/// </summary>
		public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			return (IDerivedGeometry)MemberwiseClone();
		}

		IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			return GetFrozenCopy(context, freezePredicate);
		}

		/// <summary>
		/// Converts between the stored wrapper and the plain enum by explicit casts in both
		/// directions, mapping null to null both ways.
		/// </summary>
		public ResolutionInstruction? ResolutionInstruction
		{
			get
			{
				ExtensibleEnum<ResolutionInstruction>? resolutionInstruction = this.resolutionInstruction;
				if (resolutionInstruction.HasValue)
				{
					return (ResolutionInstruction)resolutionInstruction.GetValueOrDefault();
				}
				return null;
			}
			set
			{
				FreeCircle freeCircle = this;
				ResolutionInstruction? resolutionInstruction = value;
				if (resolutionInstruction.HasValue)
				{
					freeCircle.resolutionInstruction = (ExtensibleEnum<ResolutionInstruction>)resolutionInstruction.GetValueOrDefault();
				}
				else
				{
					freeCircle.resolutionInstruction = null;
				}
			}
		}

		/// <summary>
		/// Returns null for a negative radius or a missing plane, while a zero radius passes:
		/// radius -1 gives null, radius 0 with a plane builds a circle with no instruction.
		/// </summary>
		public static FreeCircle TryCreate(Point3D center, double radius, IPlane? plane)
		{
			if (radius < 0.0)
			{
				return null;
			}
			if ((object)plane == null)
			{
				return null;
			}
			return new FreeCircle(center, radius, plane, null);
		}

		/// <summary>
		/// Only the plane's DirZ reaches the Circle, so planes differing only in origin give the
		/// same circle; DirZ is read from the plane, so it must not be null here, a case TryCreate
		/// screens out.
		/// </summary>
		public FreeCircle(Point3D center, double radius, IPlane? plane, ResolutionInstruction? resolutionInstruction)
		{
			freeCircle = new Circle(center, plane.DirZ, radius);
			this.resolutionInstruction = ((!resolutionInstruction.HasValue) ? ((ExtensibleEnum<ResolutionInstruction>?)null) : new ExtensibleEnum<ResolutionInstruction>?((ExtensibleEnum<ResolutionInstruction>)resolutionInstruction.GetValueOrDefault()));
		}

		protected FreeCircle(FreeCircle other)
			: base(other)
		{
			freeCircle = other.freeCircle;
			resolutionInstruction = other.resolutionInstruction;
		}

		/// <summary>
		/// Used by GetReversedCopy: shares the other object's circle but takes a new instruction,
		/// wrapped as in the public constructor.
		/// </summary>
		protected FreeCircle(FreeCircle other, ResolutionInstruction? resolutionInstruction)
			: base(other)
		{
			freeCircle = other.freeCircle;
			this.resolutionInstruction = ((!resolutionInstruction.HasValue) ? ((ExtensibleEnum<ResolutionInstruction>?)null) : new ExtensibleEnum<ResolutionInstruction>?((ExtensibleEnum<ResolutionInstruction>)resolutionInstruction.GetValueOrDefault()));
		}

		/// <summary>
		/// Leaves both fields null, so GetDerivedGeometry then returns null.
		/// </summary>
		protected FreeCircle()
		{
		}

		/// <summary>
		/// Builds a new trimmed curve from the circle on every read; nothing is cached.
		/// </summary>
		private ITrimmedCurve TrimmedCircle => TrimmedCurve.Create(freeCircle);

		object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
		{
			return GetDerivedGeometry(context, forcePaperSpace);
		}

		/// <summary>
		/// Empty because the circle is fixed data; IsDependentOn likewise returns false, and the
		/// remap overloads have nothing to map.
		/// </summary>
		public ICollection<IEvaluation> Determinants(IEvalContext context)
		{
			return EmptyCollection<IEvaluation>.Default;
		}

		/// <summary>
		/// False only when an instruction is present and holds an unknown value; the document is
		/// not consulted.
		/// </summary>
		public bool IsValid(IDocument? doc)
		{
			if (resolutionInstruction.HasValue)
			{
				if (resolutionInstruction.Value.HasUnknownValue)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Survivors are always empty and the result is exactly IsValid.
		/// </summary>
		public bool IsValidOrGetSurvivors(IDocument? doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors)
		{
			survivors = EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;
			return IsValid(doc);
		}

		public bool IsDependentOn(IEvaluation eval)
		{
			return false;
		}

		IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			return GetDerivedGeometry(context, forcePaperSpace);
		}

		/// <summary>
		/// Ignores the given plane and returns the unprojected circle, or null under an unknown
		/// instruction.
		/// </summary>
		ICircle IDerivedCircleGeometry.GetDerivedGeometryByPlane(IEvalContext context, IPlane plane)
		{
			return GetDerivedGeometry(context, forcePaperSpace: false);
		}

		/// <summary>
		/// Circles are compared with object.Equals and the nullable wrappers with the lifted ==, so
		/// two missing instructions match while a missing and a present one do not.
		/// </summary>
		protected override bool EqualData(IDerivedGeometry other)
		{
			if (other is FreeCircle freeCircle && ((object)this.freeCircle).Equals((object)freeCircle.freeCircle))
			{
				return resolutionInstruction == freeCircle.resolutionInstruction;
			}
			return false;
		}

		/// <summary>
		/// Returns the stored circle itself rather than a copy.
		/// </summary>
		public ICircle? GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			if (resolutionInstruction.HasValue)
			{
				if (resolutionInstruction.Value.HasUnknownValue)
				{
					return null;
				}
			}
			return freeCircle;
		}

		/// <summary>
		/// An unknown instruction yields an empty array, not null; otherwise DerivedGeometryHelper
		/// builds the side curves from the plain circle.
		/// </summary>
		public ITrimmedCurve[] GetProjectedSideCurves(IEvalContext context, IPlane plane)
		{
			if (resolutionInstruction.HasValue)
			{
				if (resolutionInstruction.Value.HasUnknownValue)
				{
					return EmptyArray<ITrimmedCurve>.Default;
				}
			}
			return DerivedGeometryHelper.GetProjectedSideCurves(freeCircle, plane);
		}

		ITrimmedCurve? IDerivedTrimmedCurveGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			if (resolutionInstruction.HasValue)
			{
				if (resolutionInstruction.Value.HasUnknownValue)
				{
					return null;
				}
			}
			return TrimmedCircle;
		}

		public IBoundedSpatial? GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
		}

		/// <summary>
		/// The check and projection run in a delegate handed to the inherited overload with
		/// forcePaperSpace; it returns null under an unknown instruction, else TrimmedCircle
		/// projected by DerivedGeometryHelper.
		/// </summary>
		public ITrimmedCurve? GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			return GetProjectedGeometry(context, plane, forcePaperSpace, delegate
			{
				if (resolutionInstruction.HasValue)
				{
					if (resolutionInstruction.Value.HasUnknownValue)
					{
						return (ITrimmedCurve)null;
					}
				}
				return DerivedGeometryHelper.ProjectTrimmedCurve(TrimmedCircle, plane, implicitSplineProjections);
			});
		}

		/// <summary>
		/// Reads no instruction and works on TrimmedCircle directly, as TryGetExtremePoint also
		/// does.
		/// </summary>
		public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
		{
			return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(TrimmedCircle, plane, out heightRange, out defaultHeight);
		}

		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
		{
			bool result = TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out IDerivedGeometry copy2);
			copy = copy2;
			return result;
		}

		/// <summary>
		/// Uses the copy constructor, so circle and instruction carry over; contexts and delegate
		/// are unused and the result is always true.
		/// </summary>
		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
		{
			copy = new FreeCircle(this);
			return true;
		}

		public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			return BoundedSpatialHelper.TryGetExtremePoint((IHasExtremePoints)TrimmedCircle, dir1, dir2, dir3, out extremePoint);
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
			copy = new FreeCircle(this);
			return true;
		}
	}
}
