/*
 * Gathers datum targets for DWG export and supports placing new datum targets on faces.
 * CollectDatumTargets chooses the parts to scan from the window's context: each visible sheet view
 * with its scale, or else the design root with a line-style scale. It then turns each visible
 * datum target into curves tagged with a layer and a color. The creation methods share one path:
 * TryGetUVParam checks the face with a type-specific predicate through TryGetFace and projects the
 * cursor onto it in master space, then TryGetDatumTargetParents converts the face to model space,
 * and only then is the target created.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
	public static class DatumTargetHelper
	{
		/// <summary>
		/// Returns the shared empty list when any argument is null or when no part to scan is
		/// found. Each entry of viewParts pairs a part with the scale later passed to
		/// TryGetDWGExportCurves, so targets inside a drawing view are exported at that view's
		/// scale.
		/// </summary>
		public static IList<TranUtil.DatumTargetDWG> CollectDatumTargets(IInteractionWindow window, IDesignContext designContext, IPart rootPartMaster)
		{
			if (window == null || rootPartMaster == null || designContext == null)
			{
				return EmptyList<TranUtil.DatumTargetDWG>.Default;
			}
			IList<Pair<IPart, double>> viewParts = new List<Pair<IPart, double>>();
			IHasVisualOverride hasVisualOverride = null;
			if (window != null)
			{
				GraphicsScene activeView = window.ActiveView;
				if (activeView != null)
				{
					// The active view's visual overrides feed both the visibility test and the
					// color below; with no active view they stay null.
					hasVisualOverride = activeView.VisualOverrides;
				}
				// On a drawing sheet every visible view contributes its own root part, while any
				// other context contributes only the design's root part.
				IDrawingSheetContext drawingSheetContext = window.RootContext as IDrawingSheetContext;
				if (drawingSheetContext != null)
				{
					foreach (IDrawingView drawingView in drawingSheetContext.Sheet.VisibleViews)
					{
						viewParts.Add(new Pair<IPart, double>(drawingView.RootPart, drawingView.Scale));
					}
				}
				else
				{
					double lineStyleTransformFromModelScale = LineStyleHelper.GetLineStyleTransformFromModelScale(designContext.RootPart);
					viewParts.Add(new Pair<IPart, double>(designContext.RootPart, lineStyleTransformFromModelScale));
				}
			}
			if (viewParts.Count <= 0)
			{
				return EmptyList<TranUtil.DatumTargetDWG>.Default;
			}
			IList<TranUtil.DatumTargetDWG> datumTargets = new List<TranUtil.DatumTargetDWG>();
			IPresentation presentation = Presentation.GetPresentation(rootPartMaster);
			// A target with no layer of its own falls back to the default layer of the
			// presentation of rootPartMaster.
			ILayer defaultLayer = null;
			if (presentation != null)
			{
				defaultLayer = presentation.DefaultLayer;
			}
			foreach (Pair<IPart, double> pair in viewParts)
			{
				foreach (IDatumTarget datumTarget in pair.First.GetChildren<IDatumTarget>())
				{
					if (datumTarget != null && AppearanceHelper.IsVisible(datumTarget, hasVisualOverride))
					{
						ILayer layer = AppearanceHelper.GetLayer(datumTarget);
						if (layer == null)
						{
							layer = defaultLayer;
						}
						ICollection<ITrimmedCurve> curves;
						ICollection<ITrimmedCurve> geometryCurves;
						ICollection<ITrimmedCurve> centerlineCurves;
						// Targets whose export curves cannot be produced at this scale are skipped
						// rather than added empty.
						if (datumTarget.TryGetDWGExportCurves(pair.Second, out curves, out geometryCurves, out centerlineCurves))
						{
							Color color = AppearanceHelper.GetColor(datumTarget, hasVisualOverride);
							datumTargets.Add(new TranUtil.DatumTargetDWG(layer.Name, new Color?(color), curves, geometryCurves, centerlineCurves));
						}
					}
				}
			}
			return datumTargets;
		}

		/// <summary>
		/// Is a face valid for datum target attachment.
		/// </summary>
		public static bool IsNominalFaceValidForDatumTargetAttachment(INominalFace nominalFace, IDatumTarget datumTarget)
		{
			if (nominalFace == null || datumTarget == null)
			{
				return false;
			}
			// Only point, line and circle targets have a predicate, so any other kind of target
			// gets false here.
			Predicate<IFace> datumTargetFacePredicate = DatumTargetHelper.GetDatumTargetFacePredicate(datumTarget);
			if (datumTargetFacePredicate == null)
			{
				return false;
			}
			IFace modelerFace;
			Matrix transFromMaster;
			return DatumTargetHelper.TryGetFace(nominalFace, datumTargetFacePredicate, out modelerFace, out transFromMaster);
		}

		/// <summary>
		/// Get the datum target face predicate
		/// </summary>
		public static Predicate<IFace> GetDatumTargetFacePredicate(IDatumTarget datumTarget)
		{
			// Point and line targets accept any face, while circle targets need a cone or cylinder
			// surface.
			if (datumTarget is IDatumTargetPoint || datumTarget is IDatumTargetLine)
			{
				return new Predicate<IFace>(DatumTargetHelper.DatumTargetPointFacePredicate);
			}
			if (datumTarget is IDatumTargetCircle)
			{
				return new Predicate<IFace>(DatumTargetHelper.DatumTargetCirclePredicate);
			}
			return null;
		}

		private static bool DatumTargetPointFacePredicate(IFace face)
		{
			return face != null;
		}

		private static bool DatumTargetCirclePredicate(IFace face)
		{
			return face != null && (face.SurfaceType == SurfaceType.Cone || face.SurfaceType == SurfaceType.Cylinder);
		}

		/// <summary>
		/// Resolves the face through its occurrence master, so modelerFace lies in master
		/// coordinates and transFromMaster maps master to occurrence. Fails when the master has no
		/// modeler face or when the predicate rejects it.
		/// </summary>
		private static bool TryGetFace(INominalFace face, Predicate<IFace> predicate, out IFace modelerFace, out Matrix transFromMaster)
		{
			modelerFace = null;
			transFromMaster = Matrix.Identity;
			if (face == null || predicate == null)
			{
				return false;
			}
			INominalFace master = Occurrence.GetMaster<INominalFace>(face);
			transFromMaster = TransformOcc.GetTransformFromMaster(face);
			modelerFace = master.ModelerFace;
			return modelerFace != null && predicate(modelerFace);
		}

		/// <summary>
		/// Get the uv parameter of the face.
		/// uv parameter is projected on the surface
		/// </summary>
		public static bool TryGetUVParam(INominalFace face, Point3D cursorPosition, Predicate<IFace> predicate, out ParamUV paramUV, out double initialPointSize)
		{
			paramUV = default(ParamUV);
			initialPointSize = 0.0;
			IFace modelerFace;
			Matrix transFromMaster;
			if (!DatumTargetHelper.TryGetFace(face, predicate, out modelerFace, out transFromMaster))
			{
				return false;
			}
			// The suggested size is a tenth of the square root of the face area; for example, an
			// area of 400 gives 2. A face whose area is zero within tolerance fails.
			double area = modelerFace.Area;
			if (area > 0.0 && !Accuracy.EqualAreas(area, 0.0))
			{
				initialPointSize = Math.Sqrt(area) / 10.0;
			}
			else
			{
				return false;
			}
			// The cursor is in occurrence space, so the inverse transform moves it into the master
			// space of modelerFace before projecting; a failed projection returns false.
			cursorPosition = transFromMaster.Inverse * cursorPosition;
			ISurfaceEvaluation surfaceEvaluation = modelerFace.ProjectPointToSurface(cursorPosition);
			if (surfaceEvaluation == null)
			{
				return false;
			}
			paramUV = surfaceEvaluation.Param;
			return true;
		}

		/// <summary>
		/// Create a datum target line.
		/// </summary>
		public static bool TryCreateDatumLine(INominalFace nominalFace, Point3D cursorPosition, out IDatumTargetLine datumPoint)
		{
			datumPoint = null;
			if (nominalFace == null)
			{
				return false;
			}
			DrawingViewHelper.TryGetView(nominalFace);
			ParamUV paramUV;
			double initialPointSize;
			// The target is built on the model-space face returned by TryGetDatumTargetParents,
			// not on the face that was picked.
			if (!DatumTargetHelper.TryGetUVParam(nominalFace, cursorPosition, new Predicate<IFace>(DatumTargetHelper.DatumTargetPointFacePredicate), out paramUV, out initialPointSize))
			{
				return false;
			}
			IEvaluation targetParent;
			INominalFace databaseFace;
			if (!DatumTargetHelper.TryGetDatumTargetParents<INominalFace>(nominalFace, out targetParent, out databaseFace))
			{
				return false;
			}
			datumPoint = DatumTargetLine.Create(databaseFace, paramUV, 0.0);
			return datumPoint != null && datumPoint != null;
		}

		/// <summary>
		/// Create a datum target point.
		/// </summary>
		public static bool TryCreateDatumPoint(INominalFace nominalFace, Point3D cursorPosition, out IDatumTargetPoint datumPoint)
		{
			datumPoint = null;
			if (nominalFace == null)
			{
				return false;
			}
			DrawingViewHelper.TryGetView(nominalFace);
			ParamUV paramUV;
			double initialPointSize;
			if (!DatumTargetHelper.TryGetUVParam(nominalFace, cursorPosition, new Predicate<IFace>(DatumTargetHelper.DatumTargetPointFacePredicate), out paramUV, out initialPointSize))
			{
				return false;
			}
			IEvaluation targetParent;
			INominalFace databaseFace;
			if (!DatumTargetHelper.TryGetDatumTargetParents<INominalFace>(nominalFace, out targetParent, out databaseFace))
			{
				return false;
			}
			// The point is created with zero sizes and then gets the face-derived size for its
			// height, width and radius.
			datumPoint = DatumTargetPoint.Create(databaseFace, paramUV, 0.0, 0.0, 0.0, DatumTargetPointType.Point, false);
			datumPoint.Height = initialPointSize;
			datumPoint.Width = initialPointSize;
			datumPoint.Radius = initialPointSize;
			return datumPoint != null;
		}

		/// <summary>
		/// Create a datum target circle.
		/// </summary>
		public static bool TryCreateDatumCircle(INominalFace nominalFace, Point3D cursorPosition, out IDatumTargetCircle datumPoint)
		{
			datumPoint = null;
			if (nominalFace == null)
			{
				return false;
			}
			DrawingViewHelper.TryGetView(nominalFace);
			ParamUV paramUV;
			double initialPointSize;
			// The circle predicate limits placement to cone or cylinder faces.
			if (!DatumTargetHelper.TryGetUVParam(nominalFace, cursorPosition, new Predicate<IFace>(DatumTargetHelper.DatumTargetCirclePredicate), out paramUV, out initialPointSize))
			{
				return false;
			}
			IEvaluation targetParent;
			INominalFace databaseFace;
			if (!DatumTargetHelper.TryGetDatumTargetParents<INominalFace>(nominalFace, out targetParent, out databaseFace))
			{
				return false;
			}
			datumPoint = DatumTargetCircle.Create(databaseFace, paramUV, 0.0, DatumTargetCircleType.Standard);
			return datumPoint != null;
		}

		/// <summary>
		/// Overload for callers that only need the model-space reference; the model-space parent is
		/// discarded.
		/// </summary>
		public static bool TryGetDatumTargetParents<TEvaluation>(TEvaluation reference, out TEvaluation databaseReference) where TEvaluation : class, IEvaluation
		{
			IEvaluation targetParent;
			return DatumTargetHelper.TryGetDatumTargetParents<TEvaluation>(reference, out targetParent, out databaseReference);
		}

		/// <summary>
		/// Converts the reference to model space, then looks up the model space of that result.
		/// Returns true only when both are non-null, and databaseReference may already be set when
		/// false is returned.
		/// </summary>
		private static bool TryGetDatumTargetParents<TEvaluation>(TEvaluation reference, out IEvaluation targetParent, out TEvaluation databaseReference) where TEvaluation : class, IEvaluation
		{
			targetParent = null;
			databaseReference = default(TEvaluation);
			databaseReference = DrawingViewHelper.ConvertToModelSpace<TEvaluation>(reference);
			targetParent = Part.GetModelSpace(databaseReference);
			if (targetParent != null)
			{
				return databaseReference != null;
			}
			return false;
		}
	}
}
