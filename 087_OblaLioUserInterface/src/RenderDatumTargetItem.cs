/*
 * Holds prepared render data for datum targets and hit-tests targets and their edit handles
 * against a cursor ray; the data covers the contour line chain, hatch lines, line weight and
 * visibility. GetDatumTargetItems gathers the part's direct datum targets plus those nested in
 * datum target set features. For each target it computes view-scaled line styling and hatching and
 * records visibility for one occurrence path. SelectDatumTargets walks the render list's part
 * items and builds each part's master-space ray once. It tests each visible, undeleted target and
 * its rectangle side, line point and circle point handles, and maps every hit through the part
 * item's transform.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
namespace OblaLio.UserInterface
{
	public class RenderDatumTargetItem
	{
		private IDatumTarget datumTarget;
		private bool visible;
		private LineStyleRenderingKey linestyleRenderingKey;
		/// <summary>
		/// Stays null unless the target is a rectangle or circle datum target point whose hatching
		/// was generated.
		/// </summary>
		private ICollection<Point3D[]> hatchLines;
		private ILineStyleRenderItem contourRendering;
		/// <summary>
		/// Model-scaled weight before division by the view scale; the contour chain is built with
		/// the view-divided value instead.
		/// </summary>
		private double lineWeight;
		public double LineWeight
		{
			get
			{
				return this.lineWeight;
			}
		}
		public IDatumTarget DatumTarget
		{
			get
			{
				return this.datumTarget;
			}
		}
		public ILineStyleRenderItem ContourRendering
		{
			get
			{
				return this.contourRendering;
			}
		}
		public bool IsVisible
		{
			get
			{
				return this.visible;
			}
		}
		public LineStyleRenderingKey LinestyleRenderingKey
		{
			get
			{
				return this.linestyleRenderingKey;
			}
		}
		public ICollection<Point3D[]> HatchLines
		{
			get
			{
				return this.hatchLines;
			}
		}
		public static SelectionHitList SelectDatumTargets(RenderList renderList, ICursorRay cursorRay)
		{
			SelectionHitList selectionHitList = new SelectionHitList();
			Matrix transformCache = Matrix.Identity;
			Matrix viewTransformCache = Matrix.Identity;
			IAbstractView abstractView = null;
			Matrix projectionCache = Matrix.Identity;
			// A direct cast, so a cursor ray of another type throws here rather than yielding
			// null.
			CursorRay viewRay = (CursorRay)cursorRay;
			Matrix inverseTransformCache = Matrix.Identity;
			foreach (RenderPartItem renderPartItem in renderList.datumTargetItems)
			{
				CursorRay masterRay = null;
				if (renderPartItem.DatumTargets != null)
				{
					Matrix masterTransform = null;
					foreach (RenderDatumTargetItem renderDatumTargetItem in renderPartItem.DatumTargets)
					{
						if (renderDatumTargetItem != null && renderDatumTargetItem.IsVisible)
						{
							IDatumTarget datumTarget = renderDatumTargetItem.DatumTarget;
							if (datumTarget != null && !datumTarget.IsDeleted)
							{
								// The occurrence is what each hit reports, while selection is
								// tested against the master target.
								IDatumTarget equivalentOccurrence = Occurrence.GetEquivalentOccurrence<IDatumTarget, IComponent>(renderPartItem.path, datumTarget);
								if (masterTransform == null)
								{
									masterTransform = TransformOcc.GetTransformFromMaster(equivalentOccurrence);
								}
								if (masterRay == null)
								{
									masterRay = renderPartItem.ComputeMasterRay(viewRay, ref transformCache, ref inverseTransformCache, ref viewTransformCache, ref abstractView, ref projectionCache);
								}
								Point3D pt;
								double t;
								// Testing uses the master target with an identity matrix, then
								// both pt and t are multiplied by the part item's Transform before
								// the hit is stored.
								if (DatumTargetDrawMethods.TrySelectDatumTarget(datumTarget, masterRay, renderDatumTargetItem.IsVisible, Matrix.Identity, out pt, out t))
								{
									selectionHitList.Add(new SelectionHit(equivalentOccurrence, renderPartItem.Transform * pt, renderPartItem.Transform * t));
								}
								// Handle tests pass true for visibility instead of the item's
								// flag, and only handles that are hit get mapped to their
								// occurrence.
								IList<IDatumTargetRectangleSideHandle> sideHandles = datumTarget.GetChildren<IDatumTargetRectangleSideHandle>();
								for (int i = 0; i < sideHandles.Count; i++)
								{
									IDatumTargetRectangleSideHandle datumTargetRectangleSideHandle = sideHandles[i];
									if (DatumTargetDrawMethods.TrySelectDatumTargetRectangleReference(datumTargetRectangleSideHandle, masterRay, true, Matrix.Identity, out pt, out t))
									{
										IDatumTargetRectangleSideHandle sideHandleOccurrence = Occurrence.GetEquivalentOccurrence<IDatumTargetRectangleSideHandle, IComponent>(renderPartItem.path, datumTargetRectangleSideHandle);
										selectionHitList.Add(new SelectionHit(sideHandleOccurrence, renderPartItem.Transform * pt, renderPartItem.Transform * t));
									}
								}
								IList<IDatumTargetLinePointHandle> linePointHandles = datumTarget.GetChildren<IDatumTargetLinePointHandle>();
								for (int j = 0; j < linePointHandles.Count; j++)
								{
									IDatumTargetLinePointHandle datumTargetLinePointHandle = linePointHandles[j];
									if (DatumTargetDrawMethods.TrySelectDatumTargetLinePointReference(datumTargetLinePointHandle, masterRay, true, Matrix.Identity, out pt, out t))
									{
										IDatumTargetLinePointHandle linePointHandleOccurrence = Occurrence.GetEquivalentOccurrence<IDatumTargetLinePointHandle, IComponent>(renderPartItem.path, datumTargetLinePointHandle);
										selectionHitList.Add(new SelectionHit(linePointHandleOccurrence, renderPartItem.Transform * pt, renderPartItem.Transform * t));
									}
								}
								IList<IDatumTargetCirclePointHandle> circlePointHandles = datumTarget.GetChildren<IDatumTargetCirclePointHandle>();
								for (int k = 0; k < circlePointHandles.Count; k++)
								{
									IDatumTargetCirclePointHandle datumTargetCirclePointHandle = circlePointHandles[k];
									if (DatumTargetDrawMethods.TrySelectDatumTargetCirclePointReference(datumTargetCirclePointHandle, masterRay, true, Matrix.Identity, out pt, out t))
									{
										IDatumTargetCirclePointHandle circlePointHandleOccurrence = Occurrence.GetEquivalentOccurrence<IDatumTargetCirclePointHandle, IComponent>(renderPartItem.path, datumTargetCirclePointHandle);
										selectionHitList.Add(new SelectionHit(circlePointHandleOccurrence, renderPartItem.Transform * pt, renderPartItem.Transform * t));
									}
								}
							}
						}
					}
				}
			}
			return selectionHitList;
		}
		internal static RenderDatumTargetItem[] GetDatumTargetItems(IEvaluation settingsEval, IPart part, IComponent[] path, IHasVisualOverride overrides, LineStyleRenderingKey lineStyleRenderingKey)
		{
			// Direct children come first, followed by the targets of each set feature in turn, so
			// the item array follows that order.
			List<IDatumTarget> targets = new List<IDatumTarget>(part.GetChildren<IDatumTarget>());
			IList<IDatumTargetSetFeature> datumTargetSets = part.GetChildren<IDatumTargetSetFeature>();
			for (int i = 0; i < datumTargetSets.Count; i++)
			{
				IDatumTargetSetFeature datumTargetSetFeature = datumTargetSets[i];
				IList<IDatumTarget> setTargets = datumTargetSetFeature.GetChildren<IDatumTarget>();
				for (int j = 0; j < setTargets.Count; j++)
				{
					IDatumTarget item = setTargets[j];
					targets.Add(item);
				}
			}
			RenderDatumTargetItem[] result;
			// Returns null instead of an empty array when no targets were found.
			if (targets == null || targets.Count <= 0)
			{
				result = null;
			}
			else
			{
				IDetailSettings detailSettings = null;
				double lineStyleTransformFromModelScale = LineStyleHelper.GetLineStyleTransformFromModelScale(part);
				int index = 0;
				RenderDatumTargetItem[] items = new RenderDatumTargetItem[targets.Count];
				foreach (IDatumTarget current in targets)
				{
					RenderDatumTargetItem renderDatumTargetItem = new RenderDatumTargetItem();
					renderDatumTargetItem.datumTarget = current;
					renderDatumTargetItem.linestyleRenderingKey = lineStyleRenderingKey;
					// Settings are fetched at most once per call, on the first target.
					if (detailSettings == null)
					{
						detailSettings = DetailSettingsHelper.GetSettings(settingsEval);
					}
					double weight;
					double? overrideWeight;
					double defaultLTScale;
					// Resolves the thin line weight with 0.00035 as the fallback, taking any
					// visual overrides into account.
					LineStyleHelper.GetEffectiveOverrideLineWeight(OblaLio.LineWeight.Thin, current, detailSettings, overrides, new double?(0.00035), false, out weight, out overrideWeight, out defaultLTScale);
					weight *= lineStyleTransformFromModelScale;
					renderDatumTargetItem.lineWeight = weight;
					// Example: a weight of 0.00035 with a model scale of 1 and a ViewScale of 2
					// stores 0.00035 in lineWeight, while the contour chain gets 0.000175.
					weight *= 1.0 / lineStyleRenderingKey.ViewScale;
					Point3D[] points;
					if (current.TryGetRenderingPolyline(out points))
					{
						// Point-style targets draw their outline with the area border line type;
						// other targets use the general datum target line type.
						string lineType = UserDetailSettings.DatumTargetLineType;
						if (current is IDatumTargetPoint)
						{
							lineType = UserDetailSettings.DatumTargetAreaBorderType;
						}
						// The contour is a single chain built from the rendering polyline, dashed
						// so that it starts and ends with a dash.
						renderDatumTargetItem.contourRendering = LineStyleHelper.GetLineChainsByLineType(current.Plane.DirZ, new Point3D[][]
						{
							points
						}, weight, defaultLTScale, null, detailSettings, lineType, DashedLineEndType.StartsAndEndsWithLineDash, null);
					}
					IDatumTargetPoint datumTargetPoint = current as IDatumTargetPoint;
					IFrame frame = current.Frame;
					if (datumTargetPoint != null && frame != null)
					{
						if (datumTargetPoint.DatumTargetPointType == DatumTargetPointType.Rectangle)
						{
							Point3D firstCorner;
							Point3D secondCorner;
							Point3D thirdCorner;
							Point3D fourthCorner;
							if (datumTargetPoint.TryGetRectangle(out firstCorner, out secondCorner, out thirdCorner, out fourthCorner))
							{
								ICollection<Point3D[]> rectangleHatch;
								// Hatch spacing is also divided by the view scale; for example, a
								// spacing of 2 at a ViewScale of 4 becomes 0.5.
								if (DatumTargetPoint.TryGenerateRectangleHatching(frame, firstCorner, secondCorner, thirdCorner, fourthCorner, datumTargetPoint.HatchAngle, datumTargetPoint.HatchSpacing * (1.0 / lineStyleRenderingKey.ViewScale), out rectangleHatch))
								{
									renderDatumTargetItem.hatchLines = rectangleHatch;
								}
							}
						}
						else
						{
							if (datumTargetPoint.DatumTargetPointType == DatumTargetPointType.Circle)
							{
								ICircle circle;
								if (datumTargetPoint.TryGetPointCircle(out circle))
								{
									ICollection<Point3D[]> circleHatch;
									if (DatumTargetPoint.TryGenerateCircleHatching(circle, datumTargetPoint.HatchAngle, datumTargetPoint.HatchSpacing * (1.0 / lineStyleRenderingKey.ViewScale), out circleHatch))
									{
										renderDatumTargetItem.hatchLines = circleHatch;
									}
								}
							}
						}
					}
					IDatumTarget equivalentOccurrence = Occurrence.GetEquivalentOccurrence<IDatumTarget, IComponent>(path, current);
					// Visibility depends only on the overrides for this path's occurrence, while
					// the styling above is computed from the master target.
					renderDatumTargetItem.visible = AppearanceHelper.IsVisible(equivalentOccurrence, overrides);
					items[index++] = renderDatumTargetItem;
				}
				result = items;
			}
			return result;
		}
	}
}
