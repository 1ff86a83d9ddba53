/*
 * Dragger for curve points of sketches seen in a 3D view. GetDraggers groups the evaluations by
 * native interaction context and builds one dragger per group that holds curve points. Each
 * dragger records the curves that move, so snapping ignores them, and keeps snap providers on
 * their original shapes. On top of these it adds shift and dynamic midpoint snaps from
 * DynamicMidPointProcessor, and while a mouse operation runs it draws the original curve shapes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Tools;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
	internal partial class ThreeDCurvePointDragger : DynamicMidPointProcessor, IDragger, ICustomRender, IShiftSnap
	{
		private readonly ICollection<ICurvePoint> curvePoints;
		private readonly IInteractionWindow window;
		private readonly INativeSpaceInteractionContext nativeContext;
		private readonly SketchDragContext dragContext;
		private readonly ILine startRay;
		private LazyList<ISnapProvider> sourceProviders;
		/// <summary>
		/// The distinct parent curves of the dragged points. Snapping skips them because they move.
		/// </summary>
		private readonly List<ISketchCurve> snapIgnoreList;

		/// <summary>
		/// The start ray is taken where the preselected point lies, when there is one. The drag
		/// context holds the curves of the sketches the points lie in; snapping ignores the curves
		/// that move, and their original shapes are the source snap targets.
		/// </summary>
		private ThreeDCurvePointDragger(IInteractionWindow window, ICollection<ICurvePoint> curvePoints, ICurvePoint preselectedDraggedCurvePoint, ILine startRay)
		{
			this.window = window;
			this.curvePoints = curvePoints;
			nativeContext = NativeContextHelper.GetContext<INativeSpaceInteractionContext, ICurvePoint>(window.RootContext, curvePoints);
			this.startRay = preselectedDraggedCurvePoint != null ? SketchMultiDragger.GetRealStartLocationForPreselectedCurvePoint(window, preselectedDraggedCurvePoint, startRay) : startRay;

			// Each parent curve is added once. Points without a parent curve are skipped. The
			// sketch containers of these curves are collected without duplicates.
			snapIgnoreList = new List<ISketchCurve>();
			Set<ISketchCurveContainer> containers = new Set<ISketchCurveContainer>();
			foreach (ICurvePoint curvePoint in curvePoints)
			{
				ISketchCurve curve = curvePoint.Parent;
				if (curve == null || snapIgnoreList.Contains(curve))
					continue;
				snapIgnoreList.Add(curve);
				if (curve.Parent != null)
					containers.Add(curve.Parent);
			}
			// The drag context spans every curve of every affected container, not only the moving
			// ones, and uses the sketching plane of the native context.
			IList<ISketchCurve>[] curveLists = containers.Select(container => container.SketchCurves).ToArray();
			dragContext = new SketchDragContext(CompoundList<ISketchCurve>.Create(curveLists), nativeContext.SketchingPlane);

			// One source snap provider per point, built on its parent curve at the point's
			// position. Points for which none can be made are skipped.
			sourceProviders = new LazyList<ISnapProvider>();
			foreach (ICurvePoint curvePoint in curvePoints)
			{
				ISnapProvider snapProvider = CreateCurveSnapProvider(nativeContext, curvePoint.Parent, curvePoint.Point);
				if (snapProvider != null)
					sourceProviders.Add(snapProvider);
			}
		}

		/// <summary>
		/// First finds the curve to shift snap to, then searches for a dynamic midpoint snap on
		/// that curve.
		/// </summary>
		public void ShiftSnap()
		{
			ISketchCurve sketchCurve = ShiftSnapCurve(nativeContext, dragContext, snapIgnoreList, SnapProviders);
			SearchDynamicMidPointSnapProvider(nativeContext, dragContext, sketchCurve, snapIgnoreList, SnapProviders);
		}

		public ICollection<IEvaluation> HandledEntities
		{
			get
			{
				return CollectionHelper.ConvertAll<ICurvePoint, IEvaluation>(curvePoints);
			}
		}

		public bool NoMultiDrag
		{
			get
			{
				return false;
			}
		}

		public bool UsesSnapManager
		{
			get
			{
				return true;
			}
		}

		public ICommand Drag(ILine ray)
		{
			return null;
		}

        /// <summary>
        /// Yields at most one dragger per native context. Contexts with no curve points give no
        /// dragger.
        /// </summary>
        public static ICollection<IDragger> GetDraggers(IInteractionWindow window, ICollection<IEvaluation> evals, ILine startRay)
        {
            List<IDragger> list = new List<IDragger>();
            foreach (KeyValuePair<IInteractionContext, List<Pair<IEvaluation, IEvaluation>>> keyValuePair in NativeContextHelper.GroupEvalsByNativeContext(window.RootContext, evals))
            {
                IDragger draggers = GetDraggers(window, keyValuePair.Key, keyValuePair.Value, startRay);
                if (draggers != null)
                    list.Add(draggers);
            }
            return list;
        }

        private static IDragger GetDraggers(IInteractionWindow window, IInteractionContext context, IEnumerable<Pair<IEvaluation, IEvaluation>> evals, ILine startRay)
        {
            List<ICurvePoint> list = new List<ICurvePoint>();
            ICurvePoint preselectedDraggedCurvePoint = null;
            foreach (Pair<IEvaluation, IEvaluation> pair in evals)
            {
                IEvaluation second = pair.Second;
                ICurvePoint p1 = second as ICurvePoint;
                ISketchCurve p2 = second as ISketchCurve;
                // A sketch curve whose geometry is a point curve is dragged through the curve
                // point at its start.
                if (p2 != null && p2.TrimmedCurve.Curve is IPointCurve)
                    p1 = p2.GetCurvePoint(p2.StartPoint);
                if (p1 != null)
                {
                    list.Add(p1);
                    // The point from the context's preselection is remembered so that the
                    // constructor can correct the start ray for it.
                    if (second == context.Preselection)
                        preselectedDraggedCurvePoint = p1;
                }
            }
            if (list.Count == 0)
                return null;
            return new ThreeDCurvePointDragger(window, list, preselectedDraggedCurvePoint, startRay);
        }

		public bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			foreach (Pair<IList<IInstance>, IGraphics> item in NativeContextHelper.GetTransformedGraphics(nativeContext, render))
			{
				// Draws only in the primary view and only while a mouse operation is running.
				// Original curve shapes are drawn as polylines with the drag region boundary
				// appearance before the dynamic intersections.
				if (item.Second.IsPrimaryView && window.MouseOperation != MouseOperation.None)
				{
					IList<ISnapProvider> snapProviders = SnapProviders;
					foreach (SketchMultiDragger.SnapOriginalCurveShape curveShape in snapProviders.OfType<SketchMultiDragger.SnapOriginalCurveShape>())
						item.Second.DrawLine((IList<Point3D>)curveShape.Curve.Curve.GetPolyline(curveShape.Curve.Parameterization.Range, PolylineAccuracy.Auto), LineAppearance.DragRegionBoundary);
					RenderDynamicIntersections(render, pixelSize, highLight, snapProviders);
				}
			}
			return true;
		}

		public IList<ISnapProvider> SnapProviders
		{
			get
			{
				// Built again on each read, combining the fixed source providers with the current
				// shift and dynamic ones.
				return AddShiftAndDynamicSnapProviders(sourceProviders);
			}
		}

		public bool IsValidForShiftDimensions
		{
			get
			{
				return true;
			}
		}
	}
}
