/*
 * A draggable point handle in the interaction window that slides over its constraint objects under
 * the cursor and reports where it lands. MouseDown selects it and starts PreviewLocation at
 * DragLocation. Each MouseMoved takes the first view hit on a constraint, may snap to datum
 * geometry or to edge and sketch-curve end points, then copies the result into DragLocation.
 * EndDrag deselects the handle and commits the position. DragLocationChanged sends
 * WrapAlignmentEventArgs marked Partial during moves when UpdateOnMouseMove is set, and marked
 * Force at the end of a drag.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using System.Linq;
using Point = System.Windows.Point;
using Color = System.Drawing.Color;

namespace OblaLio.Tools
{
	internal class AlignmentPointHandle : UIObject, ISelectionHitComparable, IPreviewRender
	{
		private const int SelectedHandleSize = 12;

		private const int UnselectedHandleSize = 6;

	    /// <summary>
	    /// Objects the handle may slide on; view hits whose target is not in this collection are
	    /// ignored while dragging.
	    /// </summary>
	    private ICollection<IEvaluation> Constraints { get; set; }

		/// <summary>
		/// A handle in the window's UI tree that moves over the constraint objects. The wrap
		/// handler makes one on the geometry (isGeometryHandle true) and one on the target (false);
		/// both behave alike, the snapping flags the caller sets tell them apart.
		/// </summary>
		public AlignmentPointHandle(IInteractionWindow window, ICollection<IEvaluation> constraints, bool isGeometryHandle)
			: base(window.RootUIObject)
		{
			Constraints = constraints;
		}

		public bool IsSelected { get; private set; }

		public bool IsMouseOver { get; private set; }

		public Point3D DragLocation { get; set; }

		public Point3D PreviewLocation { get; set; }

		public bool UpdateOnMouseMove { get; set; }

		public bool SnapToEdgeEndPoints { get; set; }

		public bool SnapToDatumPoints { get; set; }

		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
            set
			{
				bool newValue = value;
				// Returns early when the value is unchanged, so the base setter is only called on
				// an actual change.
				if (newValue == IsEnabled)
				{
					return;
				}
				base.IsEnabled = newValue;
			}
		}


        public event EventHandler DragLocationChanged;

		public override bool AbortMouseOperation()
		{
			base.OnMouseOperationAborted(EventArgs.Empty);
			return true;
		}

		public override MouseOperation MouseOperation => MouseOperation.Preview;


        public override void MouseDown(ILine cursorRay)
		{
			IsSelected = true;
			// Starting the preview at the committed location means a click with no movement
			// commits the same point at EndDrag.
			PreviewLocation = DragLocation;
		}

		public override bool MouseMoved(ILine cursorRay)
		{
			// Dragging does nothing when every constraint is a datum point or coordinate system,
			// or when the collection is empty, so both locations stay unchanged.
			if (Constraints.Any((IEvaluation e) => !(e is IDatumPoint) && !(e is ICoordinateSystem)))
			{
				SelectionHit hit = Window.ActiveView.GetSelectionHitList(Window.ActiveView.CursorRay, new SelectionHitListParams(false, true, false))
					.FirstOrDefault((SelectionHit h) => Constraints.Contains<object>(h.Target));
				if (hit == null)
				{
					// With no constraint under the cursor, the handle keeps its last position
					// instead of jumping.
					return true;
				}
				PreviewLocation = hit.RefinedPoint;
				var hitlists = Window.ActiveView.GetSelectionHitList(Window.ActiveView.CursorRay, new SelectionHitListParams(false, true, false));
				// Each datum line or point hit overwrites the preview, so the last such hit in the
				// list wins over the constraint hit.
				foreach (SelectionHit selectionHit in hitlists)
				{
					if (SnapToDatumPoints && null != selectionHit)
					{
						if (selectionHit.Target is IDatumLine || selectionHit.Target is IDatumPoint)
						{
							PreviewLocation = selectionHit.RefinedPoint;
						}
					}
				}
				// End-point snapping tests the constraint hit and runs after the datum loop, so an
				// end point overrides a datum snap.
				if (SnapToEdgeEndPoints && null != hit)
				{
					if(hit.Target is INominalEdge || hit.Target is ISketchCurve)
					{
						INominalEdge IEdge = null;
                        if ((IEdge = hit.Target as INominalEdge) != null)
						{
							// Snaps when the hit lies within LengthAccuracy times 1000 of an end;
							// the start point is tested first, so on an edge shorter than that
							// tolerance the start point wins.
							if (Point3D.GetDistanceOfTwoPoints(hit.RefinedPoint, IEdge.ModelerEdge.StartPoint) < Accuracy.LengthAccuracy * 1000.0)
							{
                                PreviewLocation = IEdge.ModelerEdge.StartPoint;
							}
							else if (Point3D.GetDistanceOfTwoPoints(hit.RefinedPoint, IEdge.ModelerEdge.EndPoint) < Accuracy.LengthAccuracy * 1000.0)
							{
                                PreviewLocation = IEdge.ModelerEdge.EndPoint;
							}
						}
						ISketchCurve sketchCurve = null;
						if((sketchCurve = hit.Target as ISketchCurve) != null)
                        {
							if (Point3D.GetDistanceOfTwoPoints(hit.RefinedPoint, sketchCurve.StartPoint) < Accuracy.LengthAccuracy * 1000.0)
							{
								PreviewLocation = sketchCurve.StartPoint;
							}
							else if (Point3D.GetDistanceOfTwoPoints(hit.RefinedPoint, sketchCurve.EndPoint) < Accuracy.LengthAccuracy * 1000.0)
							{
								PreviewLocation = sketchCurve.EndPoint;
							}
						}
				    }
				}
				DragLocation = PreviewLocation;
				// Mid-drag notification is opt-in and marked partial, while EndDrag sends the
				// forced final one whenever there are subscribers.
				if(UpdateOnMouseMove && DragLocationChanged != null)
                {
					DragLocationChanged(this, new WrapAlignmentEventArgs(true, false));
				}
			}
			return true;
		}

        public override void EndDrag(ILine cursorRay)
		{
			IsSelected = false;
			DragLocation = PreviewLocation;
			if(DragLocationChanged != null)
            {
				DragLocationChanged(this, new WrapAlignmentEventArgs(false, true));
			}
		}

		public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
		{
			// The hit test and the mouse-over flag follow DragLocation, not the preview.
			if (CursorRay.IsSelectPoint(cursorRay, DragLocation))
			{
				IsMouseOver = true;
				return new SelectionHit(this, DragLocation, cursorRay.Ray);
			}
			IsMouseOver = false;
			return SelectionHit.Empty;
		}

		public override bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			Color fillColor = ToolHelper.GetHandleColor(Color.Yellow, IsSelected, highLight);
			// The radius scales with pixelSize, so the sphere keeps the same on-screen size at any
			// zoom.
			render.DrawSphere(DragLocation, pixelSize * 5.0, fillColor, DepthBuffer.Write , false, false, false);
			return true;
		}

		public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other)
		{
			// Returns -1 whatever the distances or the other hit are.
			return -1;
		}

		public void RenderPreview(IGraphics render, double pixelSize)
		{
		}

		/// <summary>
		/// The handle counts as a preview only while it is held, between MouseDown and EndDrag.
		/// </summary>
		public bool IsPreview => IsSelected;
    }
}
