/*
 * Builds basic angular and linear dimension presentations from datum targets, datum reference
 * frames, planes and other geometric references, and sets up the first jogs of a foreshortened
 * radial dimension. Each creation method follows the same order. It checks its inputs, converts
 * every reference into dimension space with DrawingViewHelper.TryConvertToDimensionSpace, and
 * wraps the derived geometry in single- or multi-item DerivedGeometryPickResult collections. It
 * then converts those collections into the annotation frame of the caller's parent, resolves the
 * actual dimension parent from the first converted pick, and hands everything to
 * DimensionCreationHelper. A failed step makes the method return false, and the final helper's
 * result is returned as is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	public partial class DimensionUIHelper
	{
		/// <summary>
		/// Creates an angular dimension between two datum targets of one datum target set. Each leg
		/// is a line segment from the axis of the set's cylindrical face to a target's point, so
		/// the angle is measured about that axis.
		/// </summary>
		public static bool TryCreateAngularBasicDimensionFromDatumTargetSetFeature(IFramedEvaluation dimensionParent, IDatumTarget datumTargetMember, IDatumTarget nextDatumTargetMember, IEvaluation displayRootModel, IPlane annotationPlane, Point3D textPosition, bool forcePaperSpace, out IDimensionPresentation dimPresentation)
		{
			dimPresentation = null;
			// Both members must pass NominalHelper.IsAlive before any geometry is touched.
			if (!NominalHelper.IsAlive(datumTargetMember) || !NominalHelper.IsAlive(nextDatumTargetMember))
			{
				return false;
			}
			// The two targets must share the same parent object, so that they belong to one set
			// feature and one axis.
			if (datumTargetMember.Parent != nextDatumTargetMember.Parent)
			{
				return false;
			}
			Matrix matrix;
			IEvaluation evaluation;
			IEvaluation dimensionSpaceRoot;
			IDrawingView dimensionView;
			// The pattern match both checks the type and binds the converted target. The out
			// variables declared above are reused for the second member's conversion.
			if (!DrawingViewHelper.TryConvertToDimensionSpace(datumTargetMember, displayRootModel, out evaluation, out dimensionSpaceRoot, out matrix, out dimensionView) ||
			    !(evaluation is IDatumTarget datumTarget))
			{
				return false;
			}
			if (!(datumTarget.Parent is IDatumTargetSetFeature datumTargetSetFeature))
			{
				return false;
			}
			// Only success matters here; the axis target sets themselves are discarded.
			if (!datumTargetSetFeature.TryGetDatumAxisTargetsSets(out _))
			{
				return false;
			}
			// Only the first nominal face is examined, and it must carry cylinder geometry for an
			// axis to be derived from it.
			INominalFace firstMember = CollectionHelper.GetFirstMember(datumTargetSetFeature.NominalFaces);
			if (firstMember.GetGeometry<ICylinder>() is null)
			{
				return false;
			}
			AxisOfGeometric axisOfGeometric = AxisOfGeometric.TryCreate(firstMember);
			if (axisOfGeometric == null)
			{
				return false;
			}
			// A direct point geometry is tried first. If it fails, the first of all derived
			// geometries for the target is taken instead, and the method fails only when both
			// yield nothing.
			IDerivedGeometry firstPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(datumTarget, null);
			if (firstPointGeometry is null)
			{
				ICollection<DerivedGeometryPickResult> firstDerivedGeometries = GetAllDerivedGeometries(dimensionParent, datumTarget, displayRootModel, annotationPlane, textPosition);
				if (firstDerivedGeometries.Count > 0)
				{
					firstPointGeometry = CollectionHelper.GetFirstMember(firstDerivedGeometries).DimensionSpaceDerivedCurve;
				}
				if (firstPointGeometry is null)
				{
					return false;
				}
			}
			// This conversion overwrites evaluation, dimensionSpaceRoot, matrix and dimensionView.
			// Both pick results built below therefore carry the second member's evaluation, root,
			// context and view, and differ only in their curve and source member.
			if (!DrawingViewHelper.TryConvertToDimensionSpace(nextDatumTargetMember, displayRootModel, out evaluation, out dimensionSpaceRoot, out matrix, out dimensionView))
			{
				return false;
			}
			// A plain cast rather than a pattern match, because datumTarget is reassigned from the
			// first member to the second.
			datumTarget = evaluation as IDatumTarget;
			if (datumTarget is null)
			{
				return false;
			}
			IDerivedGeometry secondPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(datumTarget, null);
			if (secondPointGeometry is null)
			{
				ICollection<DerivedGeometryPickResult> secondDerivedGeometries = GetAllDerivedGeometries(dimensionParent, datumTarget, displayRootModel, annotationPlane, textPosition);
				if (secondDerivedGeometries.Count > 0)
				{
					secondPointGeometry = CollectionHelper.GetFirstMember(secondDerivedGeometries).DimensionSpaceDerivedCurve;
				}
				if (secondPointGeometry is null)
				{
					return false;
				}
			}
			// The `as` cast gives DerivedLineSegment.TryCreate the point geometry only when it is
			// an IDerivedProjectedTrimmedCurve. The segment joins the common axis to this target.
			DerivedGeometryPickResult firstPickResult = new DerivedGeometryPickResult(null, DerivedLineSegment.TryCreate(axisOfGeometric, firstPointGeometry as IDerivedProjectedTrimmedCurve), dimensionSpaceRoot, evaluation, evaluation.Context, datumTargetMember, dimensionView);
			ICollection<DerivedGeometryPickResult> firstDerivedGeoms = new DerivedGeometryPickResult[]
			{
				firstPickResult
			};
			DerivedGeometryPickResult secondPickResult = new DerivedGeometryPickResult(null, DerivedLineSegment.TryCreate(axisOfGeometric, secondPointGeometry as IDerivedProjectedTrimmedCurve), dimensionSpaceRoot, evaluation, evaluation.Context, nextDatumTargetMember, dimensionView);
			ICollection<DerivedGeometryPickResult> secondDerivedGeoms = new DerivedGeometryPickResult[]
			{
				secondPickResult
			};
			// The caller's parent is kept because dimensionParent is replaced below. Both the
			// frame conversions and the final call need the original.
			IFramedEvaluation originalDimensionParent = dimensionParent;
			// Both collections are converted against the caller's parent, and a null or empty
			// result for either one aborts.
			firstDerivedGeoms = TryConvertToViewAnnotationFrameSpace(dimensionParent, firstDerivedGeoms);
			if (firstDerivedGeoms is null || firstDerivedGeoms.Count < 1)
			{
				return false;
			}
			secondDerivedGeoms = TryConvertToViewAnnotationFrameSpace(dimensionParent, secondDerivedGeoms);
			if (secondDerivedGeoms is null || secondDerivedGeoms.Count < 1)
			{
				return false;
			}
			// The parent for the new dimension comes from the first converted pick, with the
			// original parent passed as context.
			dimensionParent = DemandDimensionParent(CollectionHelper.GetFirstMember(firstDerivedGeoms), originalDimensionParent);
			if (dimensionParent is null)
			{
				return false;
			}
			// The caller's annotation plane and forcePaperSpace flag pass straight through to the
			// angular creation.
			return DimensionCreationHelper.TryCreateAngularDimension(firstDerivedGeoms, secondDerivedGeoms, dimensionParent, originalDimensionParent, annotationPlane, textPosition, forcePaperSpace, out dimPresentation);
		}

		public static bool TryCreateAngularBasicDimensionFromDatumReferenceFrame(IEvaluation displayRootModel, IFramedEvaluation dimensionPresentationParent, IDatumReferenceFrameEval drf, AxisId direction, IEvaluation secondReference, Point3D textPosition, out IDimensionPresentation dimPresentation)
		{
			// Single-reference angular form. It delegates to the shared implementation with
			// distanceToAxis fixed to false.
			return DimensionUIHelper.TryCreateInnerBasicDimensionFromDatumReferenceFrameByType(DimensionType.Angular, displayRootModel, dimensionPresentationParent, drf, direction, false, secondReference, textPosition, out dimPresentation);
		}

		public static bool TryCreateAngularBasicDimensionFromDatumReferenceFrame(IEvaluation displayRootModel, IFramedEvaluation dimensionPresentationParent, IDatumReferenceFrameEval drf, AxisId direction, IEvaluation secondReference, IEvaluation thirdReference, Point3D textPosition, out IDimensionPresentation dimPresentation)
		{
			// Three-reference angular form: the angle lies between a datum reference frame axis
			// and the mid-plane of two parallel planes.
			dimPresentation = null;
			if (displayRootModel is null || drf is null || dimensionPresentationParent is null || secondReference is null || thirdReference is null)
			{
				return false;
			}
			IPlane dimensionPlane;
			if ((dimensionPlane = PlaneFactory.GetPlaneFromObject(dimensionPresentationParent)) == null)
			{
				return false;
			}
			IPlane secondPlane;
			if ((secondPlane = PlaneFactory.GetPlaneFromObject(secondReference)) == null)
			{
				return false;
			}
			IPlane thirdPlane;
			// The second and third plane normals must be parallel, and each must be perpendicular
			// to the dimension plane's normal. Then both planes, and so their mid-plane, contain
			// the view normal and appear as lines in the dimension plane.
			if ((thirdPlane = PlaneFactory.GetPlaneFromObject(thirdReference)) == null || !secondPlane.DirZ.IsParallelTo(thirdPlane.DirZ) || !secondPlane.DirZ.IsPerpendicularTo(dimensionPlane.DirZ) || !thirdPlane.DirZ.IsPerpendicularTo(dimensionPlane.DirZ))
			{
				return false;
			}
			Matrix matrix;
			IEvaluation evaluation;
			IEvaluation dimensionSpaceRoot;
			IDrawingView drawingObject;
			if (!DrawingViewHelper.TryConvertToDimensionSpace(drf, displayRootModel, out evaluation, out dimensionSpaceRoot, out matrix, out drawingObject) ||
			    !(evaluation is IDatumReferenceFrameEval datumReferenceFrameEval))
			{
				return false;
			}
			// The datum reference frame geometry is built with distanceToAxis false, because an
			// angle is measured against the axis direction itself.
			DerivedGeometryPickResult firstPickResult = new DerivedGeometryPickResult(null, new DatumReferenceFrameGeometry(datumReferenceFrameEval, direction, false), dimensionSpaceRoot, evaluation, evaluation.Context, drf, drawingObject);
			ICollection<DerivedGeometryPickResult> firstDerivedGeoms = new DerivedGeometryPickResult[]
			{
				firstPickResult
			};
			// The second and third conversions reuse the same out variables. The mid-plane pick
			// below therefore carries the third reference's evaluation, root, context and view.
			if (!DrawingViewHelper.TryConvertToDimensionSpace(secondReference, displayRootModel, out evaluation, out dimensionSpaceRoot, out matrix, out drawingObject))
			{
				return false;
			}
			PlaneOfGeometric secondPlaneGeometric;
			if ((secondPlaneGeometric = PlaneOfGeometric.TryCreate(evaluation as IGeometric)) == null)
			{
				return false;
			}
			if (!DrawingViewHelper.TryConvertToDimensionSpace(thirdReference, displayRootModel, out evaluation, out dimensionSpaceRoot, out matrix, out drawingObject))
			{
				return false;
			}
			PlaneOfGeometric thirdPlaneGeometric;
			if ((thirdPlaneGeometric = PlaneOfGeometric.TryCreate(evaluation as IGeometric)) == null)
			{
				return false;
			}
			// The mid-plane between the two converted planes forms the second leg, with its third
			// argument set to false.
			DerivedMidPlaneSegment derivedMidPlaneSegment = new DerivedMidPlaneSegment(secondPlaneGeometric, thirdPlaneGeometric, false);
			DerivedGeometryPickResult secondPickResult = new DerivedGeometryPickResult(null, derivedMidPlaneSegment, dimensionSpaceRoot, evaluation, evaluation.Context, thirdReference, drawingObject);
			ICollection<DerivedGeometryPickResult> secondDerivedGeoms = new DerivedGeometryPickResult[]
			{
				secondPickResult
			};
			firstDerivedGeoms = TryConvertToViewAnnotationFrameSpace(dimensionPresentationParent, firstDerivedGeoms);
			if (firstDerivedGeoms is null || firstDerivedGeoms.Count < 1)
			{
				return false;
			}
			secondDerivedGeoms = TryConvertToViewAnnotationFrameSpace(dimensionPresentationParent, secondDerivedGeoms);
			IFramedEvaluation framedEvaluation;
			// The remaining checks are chained with &&, so the first failure stops the chain. The
			// plane taken from the parent serves as the annotation plane, and paper space is not
			// forced.
			return secondDerivedGeoms is not null && secondDerivedGeoms.Count >= 1 && (framedEvaluation = DemandDimensionParent(CollectionHelper.GetFirstMember(firstDerivedGeoms), dimensionPresentationParent)) is not null && DimensionCreationHelper.TryCreateAngularDimension(firstDerivedGeoms, secondDerivedGeoms, framedEvaluation, dimensionPresentationParent, dimensionPlane, textPosition, false, out dimPresentation);
		}

		public static bool TryCreateBasicDimensionFromDatumReferenceFrame(IEvaluation displayRootModel, IFramedEvaluation dimensionPresentationParent, IDatumReferenceFrameEval drf, AxisId direction, bool distanceToAxis, IEvaluation secondReference, Point3D textPosition, out IDimensionPresentation dimPresentation)
		{
			// Single-reference linear form. It delegates to the shared implementation and passes
			// distanceToAxis through.
			return DimensionUIHelper.TryCreateInnerBasicDimensionFromDatumReferenceFrameByType(DimensionType.Linear, displayRootModel, dimensionPresentationParent, drf, direction, distanceToAxis, secondReference, textPosition, out dimPresentation);
		}

		public static bool TryCreateBasicDimensionFromDatumReferenceFrame(IEvaluation displayRootModel, IFramedEvaluation dimensionPresentationParent, IDatumReferenceFrameEval drf, AxisId direction, bool distanceToAxis, IEvaluation secondReference, IEvaluation thirdReference, Point3D textPosition, out IDimensionPresentation dimPresentation)
		{
			// Linear counterpart of the three-reference angular form. It uses the same plane
			// checks and mid-plane construction, but the datum reference frame geometry honours
			// distanceToAxis and the result is a two-pick linear dimension.
			dimPresentation = null;
			if (displayRootModel is null || drf is null || dimensionPresentationParent is null || secondReference is null || thirdReference is null)
			{
				return false;
			}
			IPlane dimensionPlane;
			if ((dimensionPlane = PlaneFactory.GetPlaneFromObject(dimensionPresentationParent)) == null)
			{
				return false;
			}
			IPlane secondPlane;
			if ((secondPlane = PlaneFactory.GetPlaneFromObject(secondReference)) == null)
			{
				return false;
			}
			IPlane thirdPlane;
			if ((thirdPlane = PlaneFactory.GetPlaneFromObject(thirdReference)) == null || !secondPlane.DirZ.IsParallelTo(thirdPlane.DirZ) || !secondPlane.DirZ.IsPerpendicularTo(dimensionPlane.DirZ) || !thirdPlane.DirZ.IsPerpendicularTo(dimensionPlane.DirZ))
			{
				return false;
			}
			Matrix matrix;
			IEvaluation evaluation;
			IEvaluation dimensionSpaceRoot;
			IDrawingView drawingObject;
			if (!DrawingViewHelper.TryConvertToDimensionSpace(drf, displayRootModel, out evaluation, out dimensionSpaceRoot, out matrix, out drawingObject) ||
			    !(evaluation is IDatumReferenceFrameEval datumReferenceFrameEval))
			{
				return false;
			}
			DerivedGeometryPickResult firstPickResult = new DerivedGeometryPickResult(null, new DatumReferenceFrameGeometry(datumReferenceFrameEval, direction, distanceToAxis), dimensionSpaceRoot, evaluation, evaluation.Context, drf, drawingObject);
			ICollection<DerivedGeometryPickResult> firstDerivedGeoms = new DerivedGeometryPickResult[]
			{
				firstPickResult
			};
			if (!DrawingViewHelper.TryConvertToDimensionSpace(secondReference, displayRootModel, out evaluation, out dimensionSpaceRoot, out matrix, out drawingObject))
			{
				return false;
			}
			PlaneOfGeometric secondPlaneGeometric;
			if ((secondPlaneGeometric = PlaneOfGeometric.TryCreate(evaluation as IGeometric)) == null)
			{
				return false;
			}
			if (!DrawingViewHelper.TryConvertToDimensionSpace(thirdReference, displayRootModel, out evaluation, out dimensionSpaceRoot, out matrix, out drawingObject))
			{
				return false;
			}
			PlaneOfGeometric thirdPlaneGeometric;
			if ((thirdPlaneGeometric = PlaneOfGeometric.TryCreate(evaluation as IGeometric)) == null)
			{
				return false;
			}
			DerivedMidPlaneSegment derivedMidPlaneSegment = new DerivedMidPlaneSegment(secondPlaneGeometric, thirdPlaneGeometric, false);
			DerivedGeometryPickResult secondPickResult = new DerivedGeometryPickResult(null, derivedMidPlaneSegment, dimensionSpaceRoot, evaluation, evaluation.Context, thirdReference, drawingObject);
			ICollection<DerivedGeometryPickResult> secondDerivedGeoms = new DerivedGeometryPickResult[]
			{
				secondPickResult
			};
			firstDerivedGeoms = TryConvertToViewAnnotationFrameSpace(dimensionPresentationParent, firstDerivedGeoms);
			if (firstDerivedGeoms is null || firstDerivedGeoms.Count < 1)
			{
				return false;
			}
			secondDerivedGeoms = TryConvertToViewAnnotationFrameSpace(dimensionPresentationParent, secondDerivedGeoms);
			IFramedEvaluation framedEvaluation;
			// The first pick gets no resolution instruction, the second is Persistent, and the
			// dimension is aligned to the plane's Z direction.
			return secondDerivedGeoms is not null && secondDerivedGeoms.Count >= 1 && (framedEvaluation = DemandDimensionParent(CollectionHelper.GetFirstMember(firstDerivedGeoms), dimensionPresentationParent)) is not null && DimensionCreationHelper.TryCreateTwoPickLinearDimension(framedEvaluation, dimensionPresentationParent, firstDerivedGeoms, secondDerivedGeoms, null, new ResolutionInstruction?(ResolutionInstruction.Persistent), dimensionPlane, textPosition, false, new AlignmentDirection?(AlignmentDirection.PlaneDirZ), out dimPresentation);
		}

		private static bool TryCreateInnerBasicDimensionFromDatumReferenceFrameByType(DimensionType type, IEvaluation displayRootModel, IFramedEvaluation dimensionPresentationParent, IDatumReferenceFrameEval drf, AxisId direction, bool distanceToAxis, IEvaluation secondReference, Point3D textPosition, out IDimensionPresentation dimPresentation)
		{
			// Shared body of both single-reference forms. The type argument decides between an
			// angular and a linear dimension at the end.
			dimPresentation = null;
			if (displayRootModel is null || drf is null || dimensionPresentationParent is null || secondReference is null)
			{
				return false;
			}
			IPlane planeFromObject = PlaneFactory.GetPlaneFromObject(dimensionPresentationParent);
			if (planeFromObject is null)
			{
				return false;
			}
			Matrix matrix;
			IEvaluation evaluation;
			IEvaluation dimensionSpaceRoot;
			IDrawingView dimensionView;
			if (!DrawingViewHelper.TryConvertToDimensionSpace(drf, displayRootModel, out evaluation, out dimensionSpaceRoot, out matrix, out dimensionView) ||
			    !(evaluation is IDatumReferenceFrameEval datumReferenceFrameEval))
			{
				return false;
			}
			// The first collection always holds exactly one pick: the datum reference frame
			// geometry along the given axis.
			DerivedGeometryPickResult firstPickResult = new DerivedGeometryPickResult(null, new DatumReferenceFrameGeometry(datumReferenceFrameEval, direction, distanceToAxis), dimensionSpaceRoot, evaluation, evaluation.Context, drf, dimensionView);
			ICollection<DerivedGeometryPickResult> source = new DerivedGeometryPickResult[]
			{
				firstPickResult
			};
			if (!DrawingViewHelper.TryConvertToDimensionSpace(secondReference, displayRootModel, out evaluation, out dimensionSpaceRoot, out matrix, out dimensionView))
			{
				return false;
			}
			// Datum targets and holes get their picks from GetAllDerivedGeometries, which works
			// from the original reference, parent, plane and text position. Every other reference
			// uses the model-space path with the converted evaluation, root, view and matrix.
			ICollection<DerivedGeometryPickResult> secondSource = (secondReference is IDatumTarget || secondReference is INominalHole) ? DimensionUIHelper.GetAllDerivedGeometries(dimensionPresentationParent, secondReference, displayRootModel, planeFromObject, textPosition) : DimensionCreationHelper.GetDerivedGeometriesForModelSpaceDatabaseReferences(secondReference, planeFromObject, evaluation, dimensionSpaceRoot, dimensionView, matrix, true);
			// For a straight edge, only picks whose curve is a CurveOfSegment are kept. For
			// example, 3 picks with 1 segment become a list of 1, and 2 picks that are both
			// segments leave the original collection in place. If no pick is a segment, an empty
			// list replaces the collection.
			if (secondReference is INominalEdge nominalEdge && nominalEdge.GetGeometry<ILine>() is not null)
			{
				List<DerivedGeometryPickResult> list = new List<DerivedGeometryPickResult>();
				foreach (DerivedGeometryPickResult derivedGeometryPickResult in secondSource)
				{
					if (derivedGeometryPickResult.DimensionSpaceDerivedCurve is CurveOfSegment)
					{
						list.Add(derivedGeometryPickResult);
					}
				}
				if (secondSource.Count != list.Count)
				{
					secondSource = list;
				}
			}
			source = TryConvertToViewAnnotationFrameSpace(dimensionPresentationParent, source);
			IFramedEvaluation dimensionParent;
			// When the second reference is a datum target, its collection skips frame conversion
			// and the emptiness check and is used as GetAllDerivedGeometries returned it. Every
			// other second collection must convert to at least one pick.
			if (source is null || source.Count < 1 || ((!(secondReference is IDatumTarget) && ((secondSource = TryConvertToViewAnnotationFrameSpace(dimensionPresentationParent, secondSource)) is null || secondSource.Count < 1)) || (dimensionParent = DemandDimensionParent(CollectionHelper.GetFirstMember(source), dimensionPresentationParent)) is null))
			{
				return false;
			}
			// Any type other than Linear produces an angular dimension.
			if (type != DimensionType.Linear)
			{
				return DimensionCreationHelper.TryCreateAngularDimension(source, secondSource, dimensionParent, dimensionPresentationParent, planeFromObject, textPosition, false, out dimPresentation);
			}
			// The linear case leaves the first pick's resolution unset, makes the second
			// Persistent and aligns the dimension to the plane's Z direction.
			return DimensionCreationHelper.TryCreateTwoPickLinearDimension(dimensionParent, dimensionPresentationParent, source, secondSource, null, new ResolutionInstruction?(ResolutionInstruction.Persistent), planeFromObject, textPosition, false, new AlignmentDirection?(AlignmentDirection.PlaneDirZ), out dimPresentation);
		}

		public static bool TryCreateLinearBasicDimensionBetweenTwoGeometricObjects(IEvaluation displayRootModel, IFramedEvaluation dimensionPresentationParent, IEvaluation firstReference, IEvaluation secondReference, Point3D textPosition, out IDimensionPresentation dimPresentation)
		{
			// Linear dimension between two arbitrary references. Both references go through the
			// model-space path, and both picks get Persistent resolution.
			dimPresentation = null;
			if (displayRootModel is null || dimensionPresentationParent is null || firstReference is null || secondReference is null)
			{
				return false;
			}
			IPlane planeFromObject;
			if ((planeFromObject = PlaneFactory.GetPlaneFromObject(dimensionPresentationParent)) == null)
			{
				return false;
			}
			Matrix matrix;
			IEvaluation evaluation;
			IEvaluation dimensionSpaceRoot;
			IDrawingView dimensionView;
			if (!DrawingViewHelper.TryConvertToDimensionSpace(firstReference, displayRootModel, out evaluation, out dimensionSpaceRoot, out matrix, out dimensionView))
			{
				return false;
			}
			ICollection<DerivedGeometryPickResult> source = DimensionCreationHelper.GetDerivedGeometriesForModelSpaceDatabaseReferences(firstReference, planeFromObject, evaluation, dimensionSpaceRoot, dimensionView, matrix, true);
			// Straight edges are narrowed to segment picks using the same keep-only-if-filtered
			// rule as in the shared implementation.
			if (firstReference is INominalEdge nominalEdge && nominalEdge.GetGeometry<ILine>() is not null)
			{
				List<DerivedGeometryPickResult> list = new List<DerivedGeometryPickResult>();
				foreach (DerivedGeometryPickResult derivedGeometryPickResult in source)
				{
					if (derivedGeometryPickResult.DimensionSpaceDerivedCurve is CurveOfSegment)
					{
						list.Add(derivedGeometryPickResult);
					}
				}
				if (source.Count != list.Count)
				{
					source = list;
				}
			}
			// Overwriting the out variables is harmless here, because the first collection was
			// already built from the first conversion.
			if (!DrawingViewHelper.TryConvertToDimensionSpace(secondReference, displayRootModel, out evaluation, out dimensionSpaceRoot, out matrix, out dimensionView))
			{
				return false;
			}
			ICollection<DerivedGeometryPickResult> secondSource = DimensionCreationHelper.GetDerivedGeometriesForModelSpaceDatabaseReferences(secondReference, planeFromObject, evaluation, dimensionSpaceRoot, dimensionView, matrix, true);
			if (secondReference is INominalEdge secondNominalEdge && secondNominalEdge.GetGeometry<ILine>() is not null)
			{
				List<DerivedGeometryPickResult> secondList = new List<DerivedGeometryPickResult>();
				foreach (DerivedGeometryPickResult secondPickResult in secondSource)
				{
					if (secondPickResult.DimensionSpaceDerivedCurve is CurveOfSegment)
					{
						secondList.Add(secondPickResult);
					}
				}
				if (secondSource.Count != secondList.Count)
				{
					secondSource = secondList;
				}
			}
			source = TryConvertToViewAnnotationFrameSpace(dimensionPresentationParent, source);
			if (source is null || source.Count < 1)
			{
				return false;
			}
			secondSource = TryConvertToViewAnnotationFrameSpace(dimensionPresentationParent, secondSource);
			IFramedEvaluation framedEvaluation;
			// Both collections must convert to at least one pick before the parent is resolved
			// from the first one and the dimension is created.
			return secondSource is not null && secondSource.Count >= 1 && (framedEvaluation = DemandDimensionParent(CollectionHelper.GetFirstMember(source), dimensionPresentationParent)) is not null && DimensionCreationHelper.TryCreateTwoPickLinearDimension(framedEvaluation, dimensionPresentationParent, source, secondSource, new ResolutionInstruction?(ResolutionInstruction.Persistent), new ResolutionInstruction?(ResolutionInstruction.Persistent), planeFromObject, textPosition, false, new AlignmentDirection?(AlignmentDirection.PlaneDirZ), out dimPresentation);
		}

		public static void AddForeshortenDimensionMenuItem(IInteractionWindow window, MenuEventArgs e)
		{
			// Only whether the selection holds foreshortenable dimensions matters here; the
			// collection itself is discarded.
			ICollection<IDimensionPresentation> source;
			if (DimensionUIHelper.TryGetForeshortenDimPresentsFromSelection(window.RootContext.Selection, out source))
			{
				// The item is inserted at index 0, so it appears first in the menu.
				e.InsertMenuItem(0, "ForeshortenDimension");
			}
		}

		/// <summary>
		/// Gives a radial dimension two starting jog vectors and a foreshortened center. It does so
		/// only when the dimension has no jogs yet and its display is valid. The pickLocation
		/// argument is not read.
		/// </summary>
		public static bool TryCreateInitialJogLocationsForForeshortenedRadialDim(Point3D pickLocation, IDimensionPresentation present)
		{
			if (present is null)
			{
				return false;
			}
			// A null or empty jog array both count as having no jogs. Any existing jogs are left
			// untouched, and the method reports false.
			if (present.StartExtensionLineJogArray is not null && present.StartExtensionLineJogArray.Length != 0)
			{
				return false;
			}
			IRadialDimensionDisplay radialDimensionDisplay;
			if ((radialDimensionDisplay = present.CalculateDisplay() as IRadialDimensionDisplay) is null || !radialDimensionDisplay.IsValid)
			{
				return false;
			}
			Point3D baseStart;
			Point3D baseEnd;
			Direction baseDirection;
			Direction offsetDirection;
			if (!DimensionPresentation.TryGetBaseFromRadialDisplay(radialDimensionDisplay, out baseStart, out baseEnd, out baseDirection, out offsetDirection))
			{
				return false;
			}
			// The jog length is a third of the base length. For example, a base from (0,0,0) to
			// (30,0,0) gives length 30 and jog 10.
			double jogLength = (baseStart - baseEnd).Magnitude / 3.0;
			// A zero-length base fails here, before the presentation is changed.
			if (Accuracy.LengthIsZero(jogLength))
			{
				return false;
			}
			Point3D midPoint = Point3D.GetMidPoint(baseStart, baseEnd);
			// The jog point moves from the midpoint by one jog length along the base and one along
			// the offset. With midpoint (15,0,0), base direction +X and offset +Y, it lands at
			// (25,10,0).
			Point3D jogPoint = midPoint + baseDirection * jogLength + offsetDirection * jogLength;
			// The center steps back off the offset by the same length. In the example above it
			// sits at (25,0,0), on the base line below the jog point.
			Point3D foreshortenedCenter = jogPoint - offsetDirection * jogLength;
			Vector firstJog;
			// Each vector is computed relative to baseStart. The midpoint's vector becomes the
			// first jog and the jog point's vector the second.
			DimensionPresentation.TryGetRadialVectorForLocation(midPoint, baseDirection, offsetDirection, baseStart, out firstJog);
			Vector secondJog;
			DimensionPresentation.TryGetRadialVectorForLocation(jogPoint, baseDirection, offsetDirection, baseStart, out secondJog);
			present.StartExtensionLineJogArray = new Vector[]
			{
				firstJog,
				secondJog
			};
			// The center is set after the jog array is assigned. Both changes are applied to the
			// presentation before true is returned.
			present.SetForeshortenedCenter(new Point3D?(foreshortenedCenter));
			return true;
		}
	}
}
