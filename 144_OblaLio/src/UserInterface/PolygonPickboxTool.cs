/*
 * Selects with a polygon pickbox built from successive clicks. The tool registers a
 * ClickClickPickboxPlugin and a Handler, and the handler, switched on and off with the tool,
 * forwards double-clicks to the plugin. The plugin's clickCount is 0 before the first vertex and 1
 * while the polygon is open, and each later click adds a vertex. The pickbox is applied and the
 * count reset either by a double-click or when the newest edge, projected into the view, crosses
 * an earlier one.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Implements a Tool that lets a user define a polygon pickbox by 2 or more clicks.
	/// </summary>
	class PolygonPickboxTool : BasePickboxTool, ICustomCursor
	{
		#region Interface

		public PolygonPickboxTool(IInteractionWindow window)
			: base(window)
		{
			// The filter comes from whichever tool was active, and the show delegate always allows
			// the pickbox.
			pickboxPlugin = new ClickClickPickboxPlugin(this, GetFilterFromActiveTool(window), delegate { return true; });
			RegisterPlugin(pickboxPlugin);
			handler = new Handler(this);
		}

		public override bool IsEnabled
		{
			get { return base.IsEnabled; }
			set
			{
				base.IsEnabled = value;
				// Keeping the handler in step with the tool means double-clicks are routed here
				// only while the tool is enabled.
				EnableHandler(handler, value);
			}
		}

		public void DoubleClick()
		{
			pickboxPlugin.DoubleClick();
		}

        public override string Hint
        {
            get { return HintResources.PolygonPickboxClickDrag; }
        }

        Cursor ICustomCursor.Cursor
        {
            get { return PickboxPlugin.PolygonCursor; }
        }

		#endregion

		#region Classes

		private class Handler : AbstractClickInteractionHandler, IMultipleClickInteractionHandler
		{
			private readonly PolygonPickboxTool tool;

			public Handler(PolygonPickboxTool tool)
                : base(tool.Window)
			{
				this.tool = tool;
			}

			bool IMultipleClickInteractionHandler.DoubleClick(MouseEventArgs e)
			{
				tool.DoubleClick();
				// True marks the double-click as handled; TripleClick returns false and leaves
				// triple-clicks unhandled.
				return true;
			}

			bool IMultipleClickInteractionHandler.TripleClick(MouseEventArgs e)
			{
				return false;
			}
		}

		public class ClickClickPickboxPlugin : PickboxPlugin
		{
			#region Interface

			public ClickClickPickboxPlugin(BasePickboxTool tool, PickBoxFilter filter, ShowPickboxDelegate showDelegate)
                : base(tool, filter, showDelegate, true)
			{
			}

			public void DoubleClick()
			{
				// Applies the polygon with the vertices it has so far and waits for a new first
				// click.
				ApplyPickbox(PickBox);
				clickCount = 0;
			}

			#endregion

			#region Overrides

			protected override bool WantMultipleClicks
			{
				get { return true; }
			}

			protected override bool TryGetSelectionMethod(Point3D cursorPoint, out PickboxSelectionMode newSelectionMethod, out PickBox.MatchMethod newMatchMethod)
			{
				newSelectionMethod = PickboxSelectionMode.Polygon;
				newMatchMethod = global::OblaLio.UserInterface.PickBox.MatchMethod.Inclusive;
				return true;
			}

			protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
			{
				base.Select(pickBox, originalSelection, pickboxSelection);

				// This way of implementing the Tool is interesting because it does not directly subclass InteractionTool.
				// That being the case, we do our own view cleanup further.
				Tool.CancelInteraction();
			}

			protected override bool HandleClick(ICursorRay cursorRay)
			{
				Point3D worldPoint;
				// A click that cannot be converted to a world point is still reported as handled,
				// so it is swallowed and no state changes.
				if (!TryConvertCursorRay(cursorRay, out worldPoint)) return true;

				if (clickCount == 0)
				{
					// The count advances only when a pickbox was created, so a failed first click
					// leaves the tool still waiting for a first click.
					if (TryCreatePickBox(cursorRay, worldPoint))
					{
						Window.RootContext.Preselection = null;
						Window.ActiveView.UpdateScene(UpdateSceneType.Pickbox, false, false);
						clickCount++;
					}
				}
				else
				{
					PickBox.Update(worldPoint);

					if (IsCrossing(PickBox, Window.ActiveView))
					{
						ApplyPickbox(PickBox);
						clickCount = 0;
					}
				}

				return true;
			}

			/// <summary>
			/// Fewer than 4 vertices never count as crossing. Zero-length projected edges are
			/// skipped. For example, vertices A, B, C, D give edges AB, BC and CD, and CD is tested
			/// against AB and BC.
			/// </summary>
			private static bool IsCrossing(IPickBox pickbox, GraphicsScene view)
			{
				var vertices = ((PolygonPickBox)pickbox).Vertices;
				if (vertices.Count < 4) 
					return false;
				var vertexCount = vertices.Count;
				var curves = new List<LineSegment>(vertexCount);
				for (var i = 0; i < vertices.Count - 1; i++)
				{
					var p0 = vertices[i];
					var p1 = vertices[(i + 1) % vertexCount];
					view.Project(ref p0);
					view.Project(ref p1);

					if (p0 == p1) continue;

					curves.Add(new LineSegment(p0, p1));
				}

				// At least three edges are needed, because the newest edge always touches its
				// neighbour at a shared vertex.
				if (curves.Count < 3) 
					return false;

				var lastCurve = curves[curves.Count - 1];
				for (var i = 0; i < curves.Count - 1; i++)
				{
					if (CurvesCross(curves[i], lastCurve))
					{
						return true;
					}
				}

				return false;
			}

			/// <summary>
			/// A crossing needs exactly one intersection point that is an endpoint of neither
			/// segment, so adjacent edges meeting at their shared vertex do not count.
			/// </summary>
			private static bool CurvesCross(LineSegment line1, LineSegment line2)
			{
				var curveCurveIntPoints = TrimHelper.IntersectCurves(line1, line2);
				if (curveCurveIntPoints.Count != 1) 
					return false;

				var intersectionPoint = curveCurveIntPoints.GetFirstMember();
				var evaluation1 = line1.ProjectPoint(intersectionPoint.Point);
				var evaluation2 = line2.ProjectPoint(intersectionPoint.Point);

				return IsEndpoint(line1, evaluation1.Point) == false && IsEndpoint(line2, evaluation2.Point) == false;
			}

			private static bool IsEndpoint(LineSegment line, Point3D point)
			{
				return point == line.StartPoint || point == line.EndPoint;
			}

			public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
			{
				if (clickCount == 1)
				{
					// interrupt finished selection.
					// should be handled in OnMouseUp.
					return;
				}

				base.OnMouseDown(eventArgs, cursorRay);
			}

			protected override bool IsValidMouseMove(MouseHandlerEventArgs eventArgs)
			{
				// Moves defer to the base before the first vertex and are always accepted while
				// the polygon is open.
				if (clickCount == 0)
				{
					return base.IsValidMouseMove(eventArgs);
				}
				if (clickCount == 1)
				{
					return true;
				}
				return false;
			}

			#endregion

			#region Data

			/// <summary>
			/// 0 before the first vertex and 1 while a polygon is open; it returns to 0 whenever
			/// the pickbox is applied.
			/// </summary>
			private int clickCount;

			#endregion
		}

		#endregion

		#region Data

		private readonly Handler handler;
		private readonly ClickClickPickboxPlugin pickboxPlugin;

		#endregion
	}
}
