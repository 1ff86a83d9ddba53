/*
 * A scale handle dragged in the plane of the group frame that measures the change of distance from
 * the circle origin. Its outline, tc, is built from the group's HandleData: an ellipse from the
 * streamline radii, a circle of the particle emitter radius, or a ScaleX by ScaleY rectangle for
 * LIC data. The outline is rebuilt on every Render and GetLineChain call, serves both drawing and
 * hit-testing, and ProjectOnTrack needs one of those calls to have built it first. MouseDown
 * records where the drag starts on the outline, and DragValue is the distance dragged, signed by
 * whether the radius grew. A hit on any other handle of the group takes precedence over this one.
 */
using OblaLio.UserInterface;
using System.Drawing;
using System;
using OblaLio.Geometry;
using System.Linq;
using OblaLio.Modeler;

namespace OblaLio.Disco.Handles
{
	internal class SpecialResultsScaleHandle : TranslateHandleOnPlane, ISpecialResultsHandle, IHasHandleGroup, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag
	{
		private double length;

		private SpecialResultsHandleGroup handleGroup;

		/// <summary>
		/// startPoint, startVector and startRadius are set in MouseDown from the drag start
		/// projected onto the outline.
		/// </summary>
		private Point3D startPoint;

		private Vector startVector;

		private double startRadius;

		/// <summary>
		/// Keeps its last value when HandleData matches none of the three data kinds.
		/// </summary>
		private ITrimmedCurve tc;

		public SpecialResultsHandleGroup HandleGroup => handleGroup;

		/// <summary>
		/// The base gets a circle centred at origin with length as its radius, lying in the frame's
		/// X/Y plane, and the Z handle axis.
		/// </summary>
		public SpecialResultsScaleHandle(SpecialResultsHandleGroup handleGroup, IInteractionWindow window, Point3D origin, double length)
			: base(window, new Circle(origin, handleGroup.Frame.DirX, handleGroup.Frame.DirY, length), HandleAxis.Z)
		{
			this.handleGroup = handleGroup;
			this.length = length;
		}

		public bool MouseInHandle { get; set; }

		public bool AllowPreselection => false;

		public override double ProjectOnTrack(Point3D point)
		{
			return tc.ProjectPoint(point).Param;
		}

		public event EventHandler MouseUp;

		public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
			base.OnMouseUp(eventArgs, cursorRay);
			if (MouseUp != null)
			{
				MouseUp(this, eventArgs);
			}
		}

		/// <summary>
		/// A cursor ray that misses the plane returns here without resetting anything or starting a
		/// drag.
		/// </summary>
		public override void MouseDown(ILine cursorRay)
		{
			if (!TryGetParamOnPlane(cursorRay, out ParamUV uv))
			{
				return;
			}
			ResetDragVariables(uv);
			// The start point is snapped onto the outline, so startRadius is the outline's
			// distance from the circle origin at that spot, not the distance of the press point.
			startPoint = tc.ProjectPoint(StartLocation).Point;
			startVector = startPoint - Circle.Origin;
			startRadius = startVector.Magnitude;
			OnDragStarted(EventArgs.Empty);
		}

		public Vector AbsoluteDragVector => DragLocation - Circle.Origin;

		public double AbsoluteRadius => AbsoluteDragVector.Magnitude;

		/// <summary>
		/// The change in plane coordinates from the start point to the current drag location,
		/// returned as {dU, dV}.
		/// </summary>
		public double[] DeltaInPlane
		{
			get
			{
				ParamUV paramUV = ProjectOnPlane(startPoint);
				ParamUV paramUV2 = ProjectOnPlane(DragLocation);
				return new double[2]
				{
					paramUV2.U - paramUV.U,
					paramUV2.V - paramUV.V
				};
			}
		}

		/// <summary>
		/// The comparison of the start point's U and V with zero, from Accuracy.CompareDoubles,
		/// which tells which side of each plane axis the drag began on.
		/// </summary>
		public int[] GetSigns()
		{
			ParamUV paramUV = ProjectOnPlane(startPoint);
			return new int[2]
			{
				Accuracy.CompareDoubles(paramUV.U, 0.0),
				Accuracy.CompareDoubles(paramUV.V, 0.0)
			};
		}

		private int GetSign()
		{
			// Positive when the drag location is farther from the origin than startRadius,
			// negative when it is nearer.
			return Accuracy.CompareDoubles((DragLocation - Circle.Origin).Magnitude - startRadius, 0.0);
		}

		public Vector StartVector => startPoint - Circle.Origin;

		public Vector DragVector => DragLocation - startPoint;

		/// <summary>
		/// For example, with a start radius of 10, dragging 3 units straight outward gives 3 and
		/// dragging 3 units inward gives -3. The magnitude is the straight distance from the start
		/// point, not the change in radius.
		/// </summary>
		public override double DragValue => (double)GetSign() * DragVector.Magnitude;

		protected override double DefaultLineChainScale => 1.85f;

		private void UpdateTrimmedCurve()
		{
			IStreamlinesHandleData streamlinesHandleData = handleGroup.HandleData as IStreamlinesHandleData;
			if (streamlinesHandleData != null)
			{
				Ellipse c;
				// When YRadius is the larger radius, the directions and radii are swapped, so the
				// first direction always carries the larger radius.
				if (streamlinesHandleData.XRadius >= streamlinesHandleData.YRadius)
				{
					c = new Ellipse(handleGroup.Frame.Origin, handleGroup.Frame.DirX, handleGroup.Frame.DirY, streamlinesHandleData.XRadius, streamlinesHandleData.YRadius);
				}
				else
				{
					c = new Ellipse(handleGroup.Frame.Origin, handleGroup.Frame.DirY, handleGroup.Frame.DirX, streamlinesHandleData.YRadius, streamlinesHandleData.XRadius);
				}
				tc = TrimmedCurve.Create(c);
			}
			// The three type checks are independent, so if HandleData matched more than one kind,
			// the last match sets tc.
			IParticlesHandleData particlesHandleData = handleGroup.HandleData as IParticlesHandleData;
			if (particlesHandleData != null)
			{
				Circle c2 = new Circle(handleGroup.Frame.Origin, handleGroup.Frame.DirX, handleGroup.Frame.DirY, particlesHandleData.EmitterRadius);
				tc = TrimmedCurve.Create(c2);
			}
			ILICHandleData iLICHandleData = handleGroup.HandleData as ILICHandleData;
			if (iLICHandleData != null)
			{
				Direction dirX = handleGroup.Frame.DirX;
				Direction dirY = handleGroup.Frame.DirY;
				double halfWidth = iLICHandleData.ScaleX / 2.0;
				double halfHeight = iLICHandleData.ScaleY / 2.0;
				// The corners run top-left, top-right, bottom-right, bottom-left in frame X/Y. For
				// example, ScaleX 4 and ScaleY 2 give half sizes 2 and 1.
				Point3D[] array = new Point3D[4]
				{
					handleGroup.Frame.Origin - halfWidth * dirX + halfHeight * dirY,
					handleGroup.Frame.Origin + halfWidth * dirX + halfHeight * dirY,
					handleGroup.Frame.Origin + halfWidth * dirX - halfHeight * dirY,
					handleGroup.Frame.Origin - halfWidth * dirX - halfHeight * dirY
				};
				Line line = Line.Create(array[0], dirX);
				Line line2 = Line.Create(array[1], dirY);
				Line line3 = Line.Create(array[2], dirX);
				Line line4 = Line.Create(array[3], dirY);
				// Each side is trimmed between the parameters of its two corners; taking Min and
				// Max keeps the interval ordered whichever way the line runs.
				double param = line.ProjectPoint(array[0]).Param;
				double param2 = line.ProjectPoint(array[1]).Param;
				ITrimmedCurve i = TrimmedCurve.Create(line, new Interval(Math.Min(param, param2), Math.Max(param, param2)));
				param = line2.ProjectPoint(array[1]).Param;
				param2 = line2.ProjectPoint(array[2]).Param;
				ITrimmedCurve i2 = TrimmedCurve.Create(line2, new Interval(Math.Min(param, param2), Math.Max(param, param2)));
				param = line3.ProjectPoint(array[2]).Param;
				param2 = line3.ProjectPoint(array[3]).Param;
				ITrimmedCurve i3 = TrimmedCurve.Create(line3, new Interval(Math.Min(param, param2), Math.Max(param, param2)));
				param = line4.ProjectPoint(array[3]).Param;
				param2 = line4.ProjectPoint(array[0]).Param;
				ITrimmedCurve i4 = TrimmedCurve.Create(line4, new Interval(Math.Min(param, param2), Math.Max(param, param2)));
				// The four sides are joined into one trimmed curve whose SubCurves GetFirstHit
				// walks.
				tc = BaseCompositeCurveHelper<CompositeCurve>.CreateSingleTrimmedCurve(new ITrimmedCurve[4]
				{
					i,
					i2,
					i3,
					i4
				}, true);
			}
		}

		public override bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			if (!HandleGroup.RenderPersistentHandles)
			{
				return false;
			}
			// LIC outlines are drawn only while the group is in its zone or pinned.
			if (HandleGroup.HandleData is ILICHandleData && !HandleGroup.IsInZone && !HandleGroup.Pinned)
			{
				return false;
			}
			// With the minimal move widget set, nothing is drawn but the method still reports
			// true.
			if (!GraphicsSceneContext.MinimalMoveWidgetForSr)
			{
				Point3D origin = base.Transformation * Circle.Origin;
				pixelSize = render.GetPixelSize(origin);
				Color color = highLight ? Color.LightGoldenrodYellow : Color.DarkOrange;
				UpdateTrimmedCurve();
				if (tc != null)
				{
					// The line is two pixels wide at the pixel size measured at the origin.
					render.DrawPolyline(tc.GetPolyline(), false, color, (float)(pixelSize * 2.0), true);
				}
			}
			return true;
		}

		protected override bool SuppressHandleSelection(bool primaryView)
		{
			// For LIC data outside the zone, selection is not suppressed here, whether or not
			// Render shows the outline.
			if (HandleGroup.HandleData is ILICHandleData && !HandleGroup.IsInZone)
			{
				return false;
			}
			return !HandleGroup.RenderPersistentHandles;
		}

		public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
		{
			if (SuppressHandleSelection(renderer.IsPrimaryView))
			{
				return SelectionHit.Empty;
			}
			// If any other child handle is under the cursor, this handle reports no hit.
			foreach (TransformHandle childrenHandle in HandleGroup.ChildrenHandles)
			{
				if (childrenHandle != this)
				{
					SelectionHit firstHit = childrenHandle.GetFirstHit(renderer, cursorRay);
					if (firstHit != null && !firstHit.IsEmpty)
					{
						return SelectionHit.Empty;
					}
				}
			}
			ITrimmedCurve lineChain = GetLineChain(renderer, renderer.PixelSize, DefaultLineChainScale, out var hitRadius);
			if (lineChain == null)
			{
				return SelectionHit.Empty;
			}
			// A composite outline such as the LIC rectangle is tested one side at a time, and a
			// single curve is tested directly. Both tests use the cursor ray's own HitRadius, not
			// the hitRadius computed above.
			if (lineChain.SubCurves.Any())
			{
				foreach (ITrimmedCurve subCurve in lineChain.SubCurves)
				{
					if (subCurve.Curve.TryIntersectLine(subCurve.Interval, cursorRay.Ray, cursorRay.HitRadius, out var hitPoint))
					{
						return new SelectionHit(this, hitPoint, cursorRay.Ray);
					}
				}
				return SelectionHit.Empty;
			}
			if (lineChain.Curve.TryIntersectLine(lineChain.Interval, cursorRay.Ray, cursorRay.HitRadius, out var point))
			{
				return new SelectionHit(this, point, cursorRay.Ray);
			}
			return SelectionHit.Empty;
		}

		protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
		{
			Point3D point = base.Transformation * Circle.Origin;
			pixelSize = render.GetPixelSize(point);
			// Here hitRadius only guards against zero size: a zero value returns null, which
			// GetFirstHit turns into no hit.
			hitRadius = 0.05 * TranslateHandle.GetLineLength(length, render, pixelSize, scale) * SpecialResultsHandleHelper.OverallScale;
			if (Accuracy.EqualDoubles(hitRadius.Value, 0.0))
			{
				return null;
			}
			UpdateTrimmedCurve();
			return tc;
		}

		/// <summary>
		/// Pressing the handle passes selection handling to the host window.
		/// </summary>
		public void StartClick(ILine cursorRay)
		{
			((IHostWindow)base.Window).HandleSelection();
		}

		public void Click(ILine cursorRay)
		{
		}

		public bool IsClicked => false;
	}
}
