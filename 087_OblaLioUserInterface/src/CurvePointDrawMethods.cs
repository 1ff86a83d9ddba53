/*
 * Draws segment points as sprites and hit-tests them against the cursor ray. Draw picks a triangle
 * sprite for midpoints and a ball sprite otherwise, each with a highlit variant, and chooses a
 * colour. When highlighting, it may also outline the neighbouring edge or the owning sketch curve
 * and mark the other spline points, and it draws the point itself last. GetSelectionHit works in
 * master space when the point is a transformed occurrence and can fall back to the crosshair at a
 * sketch curve's origin point. One shared instance is reached through Instance, which edge points
 * also use.
 */
using OblaLio.Geometry;
namespace OblaLio.UserInterface
{
	[OblaLio.Extension(typeof(OblaLio.ISegmentPoint))]
	internal class CurvePointDrawMethods : IDrawMethods
	{
		/// <summary>
		/// Private so that the only instance is the shared one returned by Instance.
		/// </summary>
		private CurvePointDrawMethods()
		{
		}
		public static CurvePointDrawMethods Instance
		{
			get
			{
				return OblaLio.Singleton<CurvePointDrawMethods>.Instance;
			}
		}
		public void Draw(DrawMethodsParams data){
			// The master is what gets drawn; the occurrence is only used for colour and, in
			// HighlightCurve, for finding the sketch container.
			OblaLio.IEvaluation iEvaluation = data.Master;
			GraphicsScene scene = data.Scene;
			SelectionStyle selectionStyle = data.SelectionStyle;
			OblaLio.ISegmentPoint pt = (OblaLio.ISegmentPoint)iEvaluation;
			string oblaLio;
			if (pt.Evaluation is MidPoint)
			{
				// Null when the active tool does not implement IShouldRenderMidpoints.
				bool? renderMidPoints = (scene.HostWindow.ActiveTool as IShouldRenderMidpoints)?.ShouldRenderMidPoints;
				// Midpoints are skipped only when the tool explicitly answers false; a null answer
				// or true keeps drawing them.
				if (!(renderMidPoints == null || renderMidPoints.GetValueOrDefault()))
				{
					return;
				}
				oblaLio = (selectionStyle.IsHighlight ? CurvePointDrawMethods.HighlitMidPointSpriteName : CurvePointDrawMethods.MidPointSpriteName);
			}
			else
			{
				oblaLio = (selectionStyle.IsHighlight ? CurvePointDrawMethods.HighlitPointSpriteName : CurvePointDrawMethods.PointSpriteName);
			}
			// The secondary selection colour is used when the style is secondary, or when
			// highlighting while the next selection would be secondary; otherwise the point's own
			// colour is used, taken from the occurrence or else the master, with the scene's
			// visual overrides.
			System.Drawing.Color color = (selectionStyle.IsHighlight && (scene.HostWindow.NextSelectionType & SelectionType.Secondary) != SelectionType.None || selectionStyle.IsSecondary) ? GraphicsScene.SecondarySelectionColor : AppearanceHelper.GetColor((OblaLio.IHasColor)((OblaLio.ISegmentPoint)data.Occurrence ?? (OblaLio.ISegmentPoint)data.Master), data.Scene.VisualOverrides);
			OblaLio.IDesignEdge edge = pt.Parent as OblaLio.IDesignEdge;
			// Highlighting a point on a design edge also draws that edge as a neighbouring edge
			// when adjacent display is on.
			if (edge != null && selectionStyle.IsHighlight && scene.IsShowAdjacentEnabled)
			{
				scene.DrawDesignEdge(edge, new SelectionStyle(SelectionType.NeighboringEdge));
			}
			var curveEvaluation = (ICurveEvaluation)pt;
			bool parentPreselected = false;
			// The parent counts as preselected when the preselection is the parent itself or an
			// occurrence whose master is the parent.
			var preselection = ((IHasSelection)((IHasRootContext)scene.HostWindow).RootContext).Preselection;
			if (preselection != null)
			{
				var occurrencePreselection = preselection as OblaLio.IOccurrence;
				if (occurrencePreselection != null)
				{
					if (occurrencePreselection.Master == pt.Parent)
					{
						parentPreselected = true;
					}
				}
				else if (preselection == pt.Parent)
				{
					parentPreselected = true;
				}
			}
			// The curve outline and extra vertex sprites are shown only for a highlighted point
			// whose parent is not a design edge and is not already preselected.
			if (selectionStyle.IsHighlight && !parentPreselected && edge == null)
			{
				OblaLio.Sketch.ISketchCurve sketchCurve = pt.Parent as OblaLio.Sketch.ISketchCurve;
				if (sketchCurve != null)
				{
					HighlightCurve(sketchCurve, data, selectionStyle, color);
				}
				OblaLio.Geometry.ITrimmedCurve trimmedCurve;
				if (pt.Parent.TryGetTrimmedCurve(out trimmedCurve))
				{
					var spline = ((OblaLio.Geometry.IHasGeometry)trimmedCurve).GetGeometry<OblaLio.Geometry.ISpline>();
					if (spline != null)
					{
						System.Collections.Generic.List<Point3D> vertexPoints = new System.Collections.Generic.List<Point3D>();
						foreach (Point3D ptTemp in spline.GetPoints())
						{
							// The point being drawn is left out here because it gets its own,
							// possibly different, sprite at the end.
							if (ptTemp != curveEvaluation.Point)
							{
								vertexPoints.Add(ptTemp);
							}
						}
						SnapAnnotation.RenderSprites(scene, PointSpriteName, vertexPoints, OblaLio.Geometry.Vector.Zero, color);
					}
				}
			}
			// Drawn last so the point's sprite lands over the edge, curve and vertex sprites drawn
			// before it.
			SnapAnnotation.RenderSprite(scene, oblaLio, curveEvaluation.Point, OblaLio.Geometry.Vector.Zero, color);
		}
		private const string MidPointSpriteName = "OblaLio.Resources.TriangleSmallColored.png";
		private const string HighlitMidPointSpriteName = "OblaLio.Resources.TriangleSmallColoredHighlit.png";
		public const string HighlitPointSpriteName = "OblaLio.Resources.BallSmallColoredHighlit.png";
		public const string PointSpriteName = "OblaLio.Resources.BallSmallColored.png";
		/// <summary>
		/// Draws a two-pass outline of the sketch curve from the polyline held in the scene's
		/// sketch item for its container; nothing is drawn when the scene has no item for that
		/// container.
		/// </summary>
		private void HighlightCurve(OblaLio.Sketch.ISketchCurve curve, DrawMethodsParams data, SelectionStyle selectionStyle, System.Drawing.Color color)
		{
			OblaLio.Geometry.Matrix identity = OblaLio.Geometry.Matrix.Identity;
			OblaLio.ITransformOcc transformOcc = data.Occurrence as OblaLio.ITransformOcc;
			if (transformOcc != null)
			{
				identity = transformOcc.TransformFromMaster;
			}
			GraphicsScene scene = data.Scene;
			OblaLio.Sketch.ISketchCurveContainer sketchCurveContainer = (data.Occurrence == null) ? ((OblaLio.IEvaluation)curve).GetParent<OblaLio.Sketch.ISketchCurveContainer>() : data.Occurrence.GetParent<OblaLio.Sketch.ISketchCurveContainer>();
			RenderSketchItem renderSketchItem;
			if (scene.TryGetSketchItem(sketchCurveContainer, out renderSketchItem))
			{
				ObjectLineStyleData rendering = renderSketchItem.sketchLineStyleRenderingData.GetRendering(curve);
				OblaLio.ColorHls color2 = (OblaLio.ColorHls)color;
				Point3D[] polyline = rendering.ObjectPolylineData.Polyline;
				// A near-grey colour (saturation below 0.0001) gets its hue set to 120; any other
				// colour keeps its hue and is set to saturation 0.875.
				if (color2.Saturation < 0.0001)
				{
					color2.Hue = 120f;
				}
				else
				{
					color2.Saturation = 0.875f;
				}
				// Both polyline passes must be drawn between BeginThickLine and EndThickLine.
				DxWrapper.Gx.Device.BeginThickLine(false, false, false);
				color2.Light = 0.75f;
				color = System.Drawing.Color.FromArgb(255, (System.Drawing.Color)color2);
				// First pass is opaque with lightness 0.75 and thickness value -4; the second pass
				// is drawn over it with a smaller magnitude.
				DxWrapper.Gx.Device.DrawThickPolyLine(polyline, -4.0, color);
				float thickness;
				// Beam polylines get a light, partly transparent (alpha 200) inner line and others
				// a dark opaque one; primary or secondary selection uses -2 for both, otherwise
				// -1.75 for beams and -1 for others.
				if (rendering.ObjectPolylineData.IsBeam)
				{
					color2.Light = 0.95f;
					color = System.Drawing.Color.FromArgb(200, (System.Drawing.Color)color2);
					thickness = (selectionStyle.IsPrimaryOrSecondary ? -2f : -1.75f);
				}
				else
				{
					color2.Light = 0.1f;
					color = System.Drawing.Color.FromArgb(255, (System.Drawing.Color)color2);
					thickness = (selectionStyle.IsPrimaryOrSecondary ? -2f : -1f);
				}
				DxWrapper.Gx.Device.DrawThickPolyLine(polyline, (double)thickness, color);
				DxWrapper.Gx.Device.EndThickLine();
			}
		}
		public SelectionHit GetSelectionHit(OblaLio.IEvaluation subject, ICursorRay cursorRay)
		{
			// Hit-tests without restricting the point to a plane.
			return GetSelectionHit(subject, cursorRay, null);
		}
		/// <summary>
		/// Returns a hit at the world-space point, SelectionHit.Empty when the point lies off the
		/// given master-space plane, and null when neither the point nor its crosshair is picked.
		/// </summary>
		public SelectionHit GetSelectionHit(OblaLio.IEvaluation subject, ICursorRay cursorRay, OblaLio.Geometry.IPlane masterSpacePlane)
		{
			OblaLio.ISegmentPoint pt = (OblaLio.ISegmentPoint)subject;
			CursorRay cursayRay = (CursorRay)cursorRay;
			OblaLio.ITransformOcc transformOcc = pt as OblaLio.ITransformOcc;
			OblaLio.ISegmentPoint pointMaster;
			Matrix m;
			if (transformOcc != null)
			{
				m = transformOcc.TransformFromMaster;
				pointMaster = (OblaLio.ISegmentPoint)((OblaLio.IOccurrence)transformOcc).Master;
			}
			else
			{
				m = Matrix.Identity;
				pointMaster = pt;
			}
			Point3D point = ((ICurveEvaluation)pointMaster).Point;
			// The plane test uses the untransformed master point because the plane is given in
			// master space.
			if (masterSpacePlane != null && !((ISpatial)masterSpacePlane).ContainsPoint(point))
			{
				return SelectionHit.Empty;
			}
			Point3D point3D = m * point;
			if (CursorRay.IsSelectPoint(cursayRay, point3D))
			{
				// The hit parameter is where the point projects onto the cursor ray.
				double param = ((IHasCurve)cursayRay.Ray).ProjectPoint(point3D).Param;
				return new SelectionHit(pt, point3D, param);
			}
			// The origin point of a sketch curve can also be picked by its crosshair, sized from
			// the view's cross size.
			if (pointMaster.Evaluation is OriginPoint && pointMaster.Parent is OblaLio.Sketch.ISketchCurve)
			{
				System.Collections.Generic.IList<Point3D[]> crossHairPolyline = SketchRenderingHelper.GetCrossHairPolyline(pointMaster.Parent, cursayRay.View.GetCrossSize());
				// The crosshair polylines are in master space, so the ray is moved there by the
				// inverse transform and the hit point is moved back by m; the parameter is taken
				// on the master-space ray.
				cursayRay = m.Inverse * cursayRay;
				foreach (Point3D[] pts in crossHairPolyline)
				{
					if (CursorRay.IsSelectPolyline(cursayRay, pts, out point3D))
					{
						double param2 = ((IHasCurve)cursayRay.Ray).ProjectPoint(point3D).Param;
						return new SelectionHit(pt, m * point3D, param2);
					}
				}
			}
			return null;
		}
		/// <summary>
		/// The points of the edge that can be picked at the curve point origin: the edge's own point
		/// there, when it has one that is not deleted.
		/// </summary>
		internal System.Collections.Generic.IEnumerable<OblaLio.IEdgePoint> GetSelectablePoints(IGraphics renderer, OblaLio.IDesignEdge edge, ITrimmedCurveEvaluation origin, bool? perpendicular)
		{
			OblaLio.IEdgePoint point = edge.GetCurvePoint(origin);
			if (point != null && !point.IsDeleted)
				yield return point;
		}
		public bool QuickRejectChildren(OblaLio.IEvaluation subject, ICursorRay cursorRay)
		{
			return false;
		}
		public bool RenderingIsClipped
		{
			get
			{
				return false;
			}
		}
	}
}
