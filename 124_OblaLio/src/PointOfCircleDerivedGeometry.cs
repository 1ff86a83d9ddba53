using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// <para>Class that provides the center point of a circle, derived from a nested <see cref="IDerivedProjectedTrimmedCurve"/>. </para>
	/// <para>The point is projection dependent: it is evaluated from the circular arc obtained by projecting the nested trimmed curve onto the requested plane. </para>
	/// </summary>
	[Serializable]
	public class PointOfCircleDerivedGeometry : DerivedGeometryBase, IDerivedProjectedTrimmedCurve, IDerivedTrimmedCurveGeometry, IHasExtremes, ICopyRemappable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>
	{
		/// <summary>
		/// The nested curve derivation that every query here delegates to. Only the constructors
		/// set it, and copies share the same reference.
		/// </summary>
		private readonly IDerivedGeometry trimmedGeometry;

		public IDerivedGeometry GetReversedCopy()
		{
			// MemberwiseClone is a shallow copy, so the clone shares the same nested
			// trimmedGeometry instance.
			return (IDerivedGeometry)this.MemberwiseClone();
		}

		IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
		{
			return this.GetReversedCopy();
		}

		public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			return (IDerivedGeometry)this.MemberwiseClone();
		}

		IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			return this.GetFrozenCopy(context, freezePredicate);
		}

		/// <summary>
		/// Transforms the specified <see cref="IDerivedProjectedTrimmedCurve"/> with the specified transformation matrices where the <paramref name="transformToPlane0"/> is required to be a rigid transformation (<see cref="OblaLio.Geometry.Matrix.IsRigidTransform"/>) but the <paramref name="transformToPlane1"/> is not.
		/// <para> Only <paramref name="derivedTrimmedCurve"/> forms valid as arguemnts for this method are <see cref="DiaRadCircularArcDerivedGeometry"/> and <see cref="DiaRadCircularSemiArcDerivedGeometry"/>, other derived geometries are invalid and nullify the result. </para>
		/// </summary>
		/// <param name="derivedTrimmedCurve"> The input <see cref="IDerivedProjectedTrimmedCurve"/>. </param>
		/// <param name="transformToPlane0"> <see cref="OblaLio.Geometry.Matrix"/> transformation to apply to the result trimmed curve geometry (typically from 2d to 3d) of method's evaluation and to the <paramref name="plane"/>. </param>
		/// <param name="transformToPlane1"> <see cref="OblaLio.Geometry.Matrix"/> transformation; currently not applied. </param>
		/// <param name="plane"> <see cref="OblaLio.Geometry.IPlane"/> to project onto (aligned to sheet plane or the derived geometry's plane for instance). </param>
		/// <param name="forcePaperSpace"> If <see langword="true"/> forces paper space of drawing sheet bodies during evaluations. </param>
		/// <param name="context"> Required context in which to evaluate the derived geometry. </param>
		/// <returns> The projected trimmed curve geometry if it forms a periodic curve or <see langword="null"/> otherwise. </returns>
		public static ITrimmedCurve GetDiaRadTrimmedCurve(IDerivedProjectedTrimmedCurve derivedTrimmedCurve, Matrix transformToPlane0, Matrix transformToPlane1, IPlane plane, bool forcePaperSpace, IEvalContext context)
		{
			// A missing plane or context gives null rather than an exception; callers treat null
			// as "no arc available".
			if (plane is null || context is null)
			{
				return null;
			}
			else if (derivedTrimmedCurve is null)
			{
				return null;
			}

			//apply inverse of rigid transform to plane ...
			Matrix m2_1inv = transformToPlane0.Inverse;
			// The plane is first moved back by the inverse of transformToPlane0. The projected
			// curve can then be pushed forward by transformToPlane0 below and land on the
			// requested plane.
			IPlane plane_r = plane.CreateTransformedCopy(m2_1inv);

			//construct trimmed curve
			ITrimmedCurve trimmed_curve = derivedTrimmedCurve.GetProjectedGeometry(context, plane_r, true, forcePaperSpace);
			//null in case of unevaluatable CurveDerivedGeometry
			if (trimmed_curve is null)
			{
				// The nested derivation could not be evaluated on this plane, so there is no
				// circle to work from.
				return null;
			}

			ITrimmedCurve transformed_curve = null;
			// TrimmedCurve.Create can throw, for example an ArgumentException on "radius" when the
			// transform collapses the circle below tolerance. Both catch blocks leave
			// transformed_curve null, so any failure ends in the null check below rather than
			// propagating.
			try
			{
				transformed_curve = TrimmedCurve.Create(trimmed_curve, transformToPlane0);
			}
			catch (ArgumentException ae)
			{
				//Error: Distance of vertices on the created circle smaller than 'tolerance'!
				if ("radius".Equals(ae.ParamName))
				{
					//attempt to transform a paper space curve with huge scale to model space 
				}
			}
			catch (Exception)
			{
				//Other exception:
				//Attempt failed...
			}
			// Only a periodic parameterization is accepted. A projection that degenerates to an
			// open curve such as a line is rejected with null.
			if (transformed_curve is null || !transformed_curve.Parameterization.IsPeriodic)
			{
				return null;
			}

			return transformed_curve;
		}

		/// <summary>
		/// Transforms the specified <see cref="IDerivedProjectedTrimmedCurve"/> with the specified transformation matrices where the <paramref name="transformToPlane0"/> is required to be a rigid transformation (<see cref="OblaLio.Geometry.Matrix.IsRigidTransform"/>) but the <paramref name="transformToPlane1"/> is not.
		/// <para> Only <paramref name="derivedTrimmedCurve"/> forms valid as arguemnts for this method are <see cref="DiaRadCircularArcDerivedGeometry"/> and <see cref="DiaRadCircularSemiArcDerivedGeometry"/>, other derived geometries are invalid and nullify the result. </para>
		/// </summary>
		/// <param name="derivedTrimmedCurve"> The input <see cref="IDerivedProjectedTrimmedCurve"/>. </param>
		/// <param name="transformToPlane0"> <see cref="OblaLio.Geometry.Matrix"/> transformation to apply to the result trimmed curve geometry (typically from 2d to 3d) of method's evaluation and to the <paramref name="plane"/>. </param>
		/// <param name="transformToPlane1"> <see cref="OblaLio.Geometry.Matrix"/> transformation; currently not applied. </param>
		/// <param name="plane"> <see cref="OblaLio.Geometry.IPlane"/> to project onto (aligned to sheet plane or the derived geometry's plane for instance). </param>
		/// <param name="forcePaperSpace"> If <see langword="true"/> forces paper space of drawing sheet bodies during evaluations. </param>
		/// <param name="context"> Required context in which to evaluate the derived geometry. </param>
		/// <returns> The projected trimmed curve geometry if it forms an arc in 3d (due to the <paramref name="transformToPlane0"/> input) or <see langword="null"/> otherwise. </returns>
		public static Arc GetDiaRadArc(IDerivedProjectedTrimmedCurve derivedTrimmedCurve, Matrix transformToPlane0, Matrix transformToPlane1, IPlane plane, bool forcePaperSpace, IEvalContext context)
		{
			//result including dirX
			ITrimmedCurve trimmed_curve = GetDiaRadTrimmedCurve(derivedTrimmedCurve, transformToPlane0, transformToPlane1, plane, forcePaperSpace, context);
			if (trimmed_curve is null)
			{
				return null;
			}
			// The arc centre comes from the geometry's origin; a curve without one cannot give a
			// centre.
			IHasOrigin ho = trimmed_curve.GetGeometry<IHasOriginGeometry>();
			if (ho is null)
			{
				return null;
			}
			// A curve that has an origin but is not an ICircle is rejected here, so only true
			// circles become arcs.
			ICircle circle = trimmed_curve.GetCurve<ICircle>();
			if (circle is null)
			{
				return null;
			}
			// Start and end come from the trimmed curve, so the arc keeps the projected span. DirZ
			// of the circle fixes the arc's sense.
			return new Arc(center: ho.Origin, start: trimmed_curve.StartPoint, end: trimmed_curve.EndPoint, axis: circle.DirZ);
		}

		/// <summary>
		/// Attempts to create a new <see cref="PointOfCircleDerivedGeometry"/> from the <paramref name="trimCurveGeometry"/>. The <paramref name="sheetPlane"/> is used to get a hand on the target point geometry to perform the check the transformation completency.
		/// <para> Only <paramref name="trimCurveGeometry"/> forms valid as arguemnts for this method are <see cref="DiaRadCircularArcDerivedGeometry"/> and <see cref="DiaRadCircularSemiArcDerivedGeometry"/> (<see cref="IDerivedProjectedTrimmedCurve"/>s), other derived geometries are invalid and this method returns <see langword="null"/>. </para>
		/// </summary>
		/// <param name="context"> Required context in which to evaluate the derived geometries. </param>
		/// <param name="trimCurveGeometry"> The input <see cref="IDerivedGeometry"/> for <see cref="PointOfCircleDerivedGeometry"/>. (Must be a valid curve-derivation input for <see cref="PointOfCircleDerivedGeometry"/>. </param>
		/// <param name="sheetPlane"> The used <see cref="IPlane"/> in this derivation to trim the input curve is the sheet plane. In the derived Point 3d object, the plane is preserved. </param>
		/// <returns> A not <see langword="null"/> <see cref="PointOfCircleDerivedGeometry"/> if all premisses are met or <see langword="null"/>otherwise. </returns>
		public static PointOfCircleDerivedGeometry TryCreate(IEvalContext context, IDerivedGeometry trimCurveGeometry, IPlane sheetPlane)
		{
			// Any missing input yields null instead of a half-built object.
			if (context is null || trimCurveGeometry is null || sheetPlane is null)
			{
				return null;
			}
			if (!trimCurveGeometry.IsValid(context.Document))
			{
				return null;
			}
			// The input is evaluated once on the sheet plane with identity transforms. Creation
			// therefore requires that it yields a circular arc now. An input that is not an
			// IDerivedProjectedTrimmedCurve casts to null, and the check fails for it.
			if (GetDiaRadArc(trimCurveGeometry as IDerivedProjectedTrimmedCurve, Matrix.Identity, Matrix.Identity, sheetPlane, false, context) == null)
			{
				return null;
			}

			//return a ptr to the new template
			return new PointOfCircleDerivedGeometry(trimCurveGeometry);
		}

		/// <summary>
		/// Constructor for a PointOfCircleDerivedGeometry wrapping the specified nested trimmed curve geometry.
		/// <para> Only projected trimmed curves present AS IDerivedProjectedTrimmedCurve forms valid as arguemnts for this constructor, other derived geometries are invalid; use arguments reference'd by <see cref="TryCreate(IEvalContext, IDerivedGeometry, IPlane)"/>. </para>
		/// </summary>
		/// <param name="trimmedGeometry"> The nested trimmed curve geometry from which the circle is derived. </param>
		public PointOfCircleDerivedGeometry(IDerivedGeometry trimmedGeometry)
		{
			// No validation happens here; TryCreate is the checked entry point.
			this.trimmedGeometry = trimmedGeometry;
		}


		///Copy-Constructor
		public PointOfCircleDerivedGeometry(PointOfCircleDerivedGeometry other)
			: base(other)
		{
			this.trimmedGeometry = other.trimmedGeometry;
		}

		protected PointOfCircleDerivedGeometry()
		{
		}



		#region IDerivedObject Members

		object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
		{
			return this.GetDerivedGeometry(context, forcePaperSpace);
		}

		public ICollection<IEvaluation> Determinants(IEvalContext context)
		{
			return this.trimmedGeometry.Determinants(context);
		}

		public bool IsValid(IDocument doc)
		{
			return this.trimmedGeometry.IsValid(doc);
		}

		#endregion
		#region IHasDeterminants Members

		public bool IsDependentOn(IEvaluation eval)
		{
			return this.trimmedGeometry.IsDependentOn(eval);
		}

		#endregion
		#region IDerivedGeometry Members

		IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			var retTC = this.GetDerivedGeometry(context, forcePaperSpace);
			if (retTC != null)
			{
				// The evaluated trimmed curve's underlying curve is returned, not the centre
				// point. The centre is only produced by GetProjectedGeometry.
				return retTC.Curve; //reference to the circle
			}
			return null;
		}

		public ITrimmedCurve GetDerivedGeometry(IEvalContext context, bool forcePaperSpace)
		{
			// A nested derivation that is not a trimmed-curve derivation yields null.
			if (!(this.trimmedGeometry is IDerivedTrimmedCurveGeometry createdDerivedGeometry))
			{
				return null;
			}
			return createdDerivedGeometry.GetDerivedGeometry(context, forcePaperSpace);
		}
		public bool IsValidOrGetSurvivors(IDocument doc, out ICollection<IDerivedTrimmedCurveGeometry> survivors)
		{
			survivors = EmptyCollection<IDerivedTrimmedCurveGeometry>.Default;

			// A nested derivation that is not a trimmed-curve derivation is reported valid, with
			// an empty survivor collection.
			if (!(this.trimmedGeometry is IDerivedTrimmedCurveGeometry derivedTrimmedCurve))
			{
				return true;
			}
			return derivedTrimmedCurve.IsValidOrGetSurvivors(doc, out survivors);
		}

		#endregion
		#region IDerivedBoundedGeometry Members

		public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
		}

		public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace)
		{
			// The base overload receives a factory that builds the projected result on demand.
			return this.GetProjectedGeometry(context, plane, forcePaperSpace, () =>
			{
				// The arc is rebuilt on the given plane with identity transforms. Its origin
				// becomes a point curve, so the projection of this object is the circle's centre.
				Arc outerCircleCurve = GetDiaRadArc(this.trimmedGeometry as IDerivedProjectedTrimmedCurve, Matrix.Identity, Matrix.Identity, plane, forcePaperSpace, context);
				if (outerCircleCurve is null)
				{
					return null;
				}
				ITrimmedCurve circle_in = TrimmedCurve.Create(new PointGeometryCurve(outerCircleCurve.Origin));
				return circle_in;
			});
		}


		public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight)
		{
			return DerivedGeometryHelper.TryGetDefaultProjectedReferenceHeight(this, forcePaperSpace, context, plane, out heightRange, out defaultHeight);
		}
		#endregion

		#region DerivedGeometryBase Members

		protected override bool EqualData(IDerivedGeometry other)
		{
			// Two instances are equal only when both are this type and their nested derivations
			// compare equal.
			if (!(other is PointOfCircleDerivedGeometry otherPointsOfCircleFromDDGeometry))
			{
				return false;
			}

			return this.trimmedGeometry.Equals(otherPointsOfCircleFromDDGeometry.trimmedGeometry);
		}

		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
		{
			bool retbool = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out IDerivedGeometry outcopy);
			copy = outcopy;
			return retbool;
		}
		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy)
		{
			copy = null;
			// A copy is made only if the nested derivation remaps successfully and still is a
			// trimmed-curve derivation. Otherwise copy stays null and false is returned.
			if (!this.trimmedGeometry.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out IDerivedGeometry originnalCopy))
			{
				return false;
			}

			if (!(originnalCopy is IDerivedTrimmedCurveGeometry castedDerivedTrimmedCurveGeometryCopy))
			{
				return false;
			}

			// The copy is a new instance built from the remapped nested curve and does not clone
			// this object.
			copy = new PointOfCircleDerivedGeometry(castedDerivedTrimmedCurveGeometryCopy);

			return true;
		}

		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
		{
			bool retbool = this.TryCreateRemappedCopy(remapDelegate, out IDerivedGeometry outcopy);
			copy = outcopy;
			return retbool;
		}
		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy)
		{
			copy = null;
			// Same rule as the context-based overload: the nested remap must succeed and must
			// yield a trimmed-curve derivation.
			if (!this.trimmedGeometry.TryCreateRemappedCopy(remapDelegate, out IDerivedGeometry originnalCopy))
			{
				return false;
			}

			if (!(originnalCopy is IDerivedTrimmedCurveGeometry castedDerivedTrimmedCurveGeometryCopy))
			{
				return false;
			}

			copy = new PointOfCircleDerivedGeometry(castedDerivedTrimmedCurveGeometryCopy);

			return true;
		}

		#endregion

		public bool TryGetExtremePoint(IEvalContext context, bool forcePaperSpace, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			// Point3D.Origin is only a placeholder when false is returned. Extremes come from the
			// nested derivation when it supports them.
			extremePoint = Point3D.Origin;
			if (!(this.trimmedGeometry is IHasExtremes))
			{
				return false;
			}
			IHasExtremes converted = this.trimmedGeometry as IHasExtremes;
			return converted.TryGetExtremePoint(context, forcePaperSpace, dir1, dir2, dir3, out extremePoint);
		}
	}
}
