/*
 * A draggable stop that marks where a chamfer ends along one side of an edge. It moves along the
 * inherited Track, either by mouse drags or by a typed length. Each move updates DragLocation,
 * sets the modified flag, asks a PullFilletHandle parent to refresh its chamfer dimension, and
 * shows a curve-length child dimension whose edits come back through DimensionChanged.
 * AxisDirection depends on the chosen face side and on the current drag location, and it decides
 * whether the stop draws as a cone or a sphere. NoLineDimension is a fixed-length callout that
 * sends its edits to the same kind of handler.
 */
using System;
using System.Drawing;
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Core.Design;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Tools;
using OblaLio.UserInterface;
using DrawingColor = System.Drawing.Color;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// ChamferEdgeExtentHandle.
	/// Isolated part of a pull filleted edge, on each side of the edge.
	/// Start HandleType and End HandleType.
	/// A chamfer is generated on the specified side of the edge.
	/// </summary>
	internal class ChamferEdgeExtentHandle : TrackTransformHandle, DimensionChangedHandle
	{
		public enum HandleType
		{
			///<summary>
			/// Start
			///</summary>
			Start,

			///<summary>
			/// End
			///</summary>
			End
		}

		public enum AxisFaceType
		{
			///<summary>
			/// Left
			///</summary>
			Left,

			///<summary>
			/// Right
			///</summary>
			Right
		}

		public static AxisFaceType ReverseAxisFaceType(AxisFaceType type)
		{
			return type == AxisFaceType.Left ? AxisFaceType.Right : AxisFaceType.Left;
		}

		private readonly INominalEdge nomEdge;
		private readonly bool selectable;
		private readonly bool isStart;
		private bool modified;
		private AxisFaceType axisFaceType;
		private double apexOffset;
		private NoLineDimension apexOffsetDimension;
		// The pull handle this stop belongs to (the puller hands a stop kept for the same edge on to its new handle).
		private new TrackTransformHandle parent;

		/// <summary>
		/// A chamfer stop at the location on the edge, on the given side of it, belonging to the parent handle.
		/// </summary>
		public ChamferEdgeExtentHandle(IInteractionWindow window, TrackTransformHandle parentHandle, INominalEdge nomEdge, AxisFaceType axisFaceType, Point3D location, HandleType handleType, bool selectable)
			: base(window, location)
		{
			this.parent = parentHandle;
			this.nomEdge = nomEdge;
			this.axisFaceType = axisFaceType;
			this.isStart = handleType == HandleType.Start;
			this.selectable = selectable;
		}
		public AxisFaceType FaceType
		{
			get { return axisFaceType; }
		}

		public void FlipAxisFace()
		{
			axisFaceType = (axisFaceType == AxisFaceType.Left) ? AxisFaceType.Right : AxisFaceType.Left;
		}

		/// <summary>
		/// Finds the fin of the edge that lies on the given face; the face counts as left when that
		/// fin is not reversed. A face with no fin on the edge yields false, so callers treat it as
		/// right.
		/// </summary>
		private static bool IsLeft(IEdge edge, IFace face)
		{
			foreach (IFin fin in edge.Fins)
			{
				if (face == fin.Face)
				{
					return !fin.IsReversed;
				}
			}
			return false;
		}

		/// <summary>
		/// Starts at Left and, for a live edge, checks every modeler face whose surface type is not
		/// None; each such face overwrites the result, so the last one wins. Example: first face
		/// with an unreversed fin, then one with a reversed fin gives Right.
		/// </summary>
		public static AxisFaceType GetPreferredType(INominalEdge nomEdge)
		{
			AxisFaceType faceType = AxisFaceType.Left;
			if (NominalHelper.IsAlive(nomEdge))
			{
				IEdge edge = ((IDesignEdge)Occurrence.GetMaster(nomEdge)).ModelerEdge;
				foreach (IFace face in edge.Faces)
				{
					if (face.SurfaceType != SurfaceType.None)
					{
						faceType = (IsLeft(edge, face)) ? AxisFaceType.Left : AxisFaceType.Right;
					}
				}
			}
			return faceType;

		}
		/// <summary>
		/// Axis... is same to the side where there is an original face.
		/// That means perpendicular to the edge in the places it is tangency faces.
		/// </summary>
		public Direction AxisDirection
		{
			get
			{
				// Computed on each read from the current DragLocation, so the arrow direction
				// follows the stop while it is dragged.
				return TransformHelper.CalculateAxisDirection(nomEdge, axisFaceType == AxisFaceType.Left, DragLocation);
			}
		}

		/// <summary>
		/// Apex Offset.
		/// </summary>
		public double ApexOffset
		{
			get
			{
				return apexOffset;
			}
			set
			{
				apexOffset = value;
			}
		}

		/// <summary>
		/// ParentHandle.
		/// </summary>
		public TrackTransformHandle ParentHandle
		{
			get
			{
				return parent as TrackTransformHandle;
			}
			set
			{
				parent = value;
			}
		}

		/// <summary>
		/// Selected edge.
		/// </summary>
		public INominalEdge SelectEdge
		{
			get
			{
				return nomEdge;
			}
		}

		public bool Modified
		{
			get
			{
				return modified;
			}
		}

		/// <summary>
		/// Start or End type.
		/// </summary>
		public bool IsStart
		{
			get
			{
				return isStart;
			}
		}

		/// <summary>
		/// IsEnabled
		/// </summary>
		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
			set
			{
				// Forwards to the base only on a real change, so setting the same value twice has
				// no effect.
				if (value != IsEnabled)
				{
					base.IsEnabled = value;
				}
			}
		}

		public override bool IsAnchorHandle
		{
			get { return true; }
		}

		/// <summary>
		/// Handles built with selectable false never take selection.
		/// </summary>
		protected override bool SuppressHandleSelection(bool primaryView)
		{
			return !selectable;
		}

		/// <summary>
		/// Treats the value as an arc length measured from the shown dimension's base point, or
		/// from the track start if no dimension exists yet. A value that is not positive within
		/// accuracy becomes 0. If the curve cannot walk that length from the start parameter, the
		/// method returns without any change. The evaluated point is projected back onto the curve
		/// so the stop stays on it. Example: value 5 puts the stop 5 units along the track.
		/// </summary>
		public override void SetLocationFromValue(double value)
		{
			if (!Accuracy.LengthIsPositive(value))
				value = 0.0;
			Point3D startPos = Track.StartPoint;
			ChamferEdgeExtentDimension dimension = EdgeLengthDimension;
			if (dimension != null)
				startPos = dimension.BasePoint;
			double startParameter = ProjectOnTrack(startPos);
			double parameter;
			if (!Track.Curve.TryGetLengthParam(startParameter, value, out parameter))
				return;
			Point3D point = Track.Evaluate(parameter).Point;
			DragLocation = ((IHasCurve)Track.Curve).ProjectPoint(point).Point;
			Location = DragLocation;
			modified = true;
			ShowChamferDimension();
			ShowDimension();
		}

		/// <summary>
		/// Measures along the track with geodesic set to true. It subscribes its SetValue event to
		/// the owning handle's DimensionChanged and unsubscribes on dispose.
		/// </summary>
		private class ChamferEdgeExtentDimension : CurveLengthUIDimension
		{
			public ChamferEdgeExtentDimension(ChamferEdgeExtentHandle handle, ITrimmedCurve curve, Point3D basePoint, Point3D targetPoint, int offset)
					: base(handle, curve, offset, basePoint, targetPoint, true)
			{
				SetValue += Parent.DimensionChanged; ;
			}
			protected override void Dispose(bool disposing)
			{
				if (disposing)
				{
					SetValue -= Parent.DimensionChanged;
				}
				base.Dispose(disposing);
			}
			public ChamferEdgeExtentHandle Parent
			{
				get
				{
					return (ChamferEdgeExtentHandle)base.Parent;
				}
			}

			/// <summary>
			/// Reading the target always returns the handle's DragLocation, and it first copies
			/// that location into the base when they differ, so the dimension keeps following the
			/// stop.
			/// </summary>
			public override Point3D TargetPoint
			{
				get
				{
					if (Parent.DragLocation != base.TargetPoint)
					{
						base.TargetPoint = Parent.DragLocation;
					}
					return Parent.DragLocation;
				}
			}
		}


		/// <summary>
		/// Edits from the apex-offset dimension only store the offset. Any other edit is taken as a
		/// length: the stop moves to it, the scenes redraw, and a mouse-operation-completed event
		/// fires, so a typed value ends the same way as a drag.
		/// </summary>
		public void DimensionChanged(object sender, ValueChangedEventArgs<double> e)
		{
			if (sender == apexOffsetDimension)
			{
				apexOffset = e.NewValue;
				apexOffsetDimension.Length = e.NewValue;
				return;
			}
			SetLocationFromValue(e.NewValue);
			modified = true;
			Window.UpdateScenes();
			OnMouseOperationCompleted(new EventArgs());
		}

		/// <summary>
		/// On a straight track the parameter is clamped to the nearest end, so on [0,10] a value of
		/// 12 becomes 10. On any other curve a periodic parameter is first wrapped relative to Low,
		/// and anything still outside the interval snaps to Low. On a non-periodic [0,10], both -3
		/// and 12 become 0.
		/// </summary>
		public override bool TryGetParamOnTrack(ILine ray, out double param)
		{
			if (base.TryGetParamOnTrack(ray, out param))
			{
				if (Track.GetCurve<Geometry.ILine>() != null)
				{
					if (param < Track.Interval.Low)
						param = Track.Interval.Low;
					else if (param > Track.Interval.High)
						param = Track.Interval.High;
				}
				else
				{
					if (Track.Parameterization.IsPeriodic)
						param = Track.Curve.Parameterization.ClampAround(param, Track.Interval.Low);
					if (!Track.Interval.Contains(param))
						param = Track.Interval.Low;
				}
				return true;
			}
			return TryGetHelper.Failed(out param);
		}

		/// <summary>
		/// Uses the parameter of the closest point on the track curve.
		/// </summary>
		public override double ProjectOnTrack(Point3D point)
		{
			return Track.Curve.ProjectPoint(point).Param;
		}

		/// <summary>
		/// After the base moves the drag location, this redraws, marks the stop modified, and
		/// refreshes both dimensions on every move.
		/// </summary>
		public override bool MouseMoved(ILine cursorRay)
		{
			base.MouseMoved(cursorRay);
			Window.UpdateScenes();
			modified = true;
			ShowChamferDimension();
			ShowDimension();
			return true;
		}

		private void ShowChamferDimension()
		{
			// Only a PullFilletHandle parent is told; any other parent gets no chamfer refresh.
			var parentHandle = parent as PullFilletHandle;
			if (parentHandle != null)
			{
				parentHandle.ShowChamferDimension(false);
			}
		}
		/// <summary>
		/// Scans the child UI objects and returns the last dimension of this type, or null before
		/// the first one is shown.
		/// </summary>
		private ChamferEdgeExtentDimension EdgeLengthDimension
		{
			get
			{
				ChamferEdgeExtentDimension dimension = null;
				foreach (UIObject child in UIObjects)
				{
					if (child is ChamferEdgeExtentDimension)
					{
						dimension = child as ChamferEdgeExtentDimension;
					}
				}
				return dimension;
			}
		}

		/// <summary>
		/// The first call creates the dimension from the track start to the stop, with offset 3,
		/// and moves focus to it. Later calls retarget it and take focus back if it was lost.
		/// </summary>
		private void ShowDimension()
		{
			ChamferEdgeExtentDimension lengthDimension = EdgeLengthDimension;
			if (lengthDimension == null)
			{
				lengthDimension = new ChamferEdgeExtentDimension(this, Track, Track.StartPoint, DragLocation, 3);
				Add(lengthDimension);
				RootUIObject.AdvanceFocus();
			}
			else
			{
				lengthDimension.Update(DragLocation);
				if (!lengthDimension.HasFocus)
				{
					RootUIObject.SetFocus(lengthDimension);
				}
			}
		}

		public override void EndDrag(ILine cursorRay)
		{
			// Commits the dragged position as the resting location before the base ends the drag.
			Location = DragLocation;
			base.EndDrag(cursorRay);
		}

		public override void GoToValueInDrag(double value)
		{
			SetLocationFromValue(value);
		}

		/// <summary>
		/// The pickable geometry is a single point at the drag location, with no explicit hit
		/// radius.
		/// </summary>
		protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
		{
			hitRadius = null;
			return Geometry.TrimmedCurve.Create(new PointGeometryCurve(DragLocation));
		}

		public override bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			// The passed pixel size is replaced by one measured at the stop itself. With size = 5
			// pixels, the cone is 15 pixels long with a 7.5-pixel base and a sharp tip.
			pixelSize = render.GetPixelSize(DragLocation);
			DrawingColor color = ToolHelper.GetHandleColor(DrawingColor.Yellow, IsSelected, highLight);
			double size = pixelSize * 5;
			Direction dir = AxisDirection;
			if (!dir.IsZero)
			{
				render.DrawCone(DragLocation, DragLocation + 3 * size * dir,
					size * 1.5, 0, color, DepthBuffer.Always, false, false, false);
			}
			else
			{
				render.DrawSphere(DragLocation, size,
					color, DepthBuffer.Always,
					false, false, false);
			}
			return true;
		}

		/// <summary>
		/// True only when the window's active tool is a Tool whose focused handle is this stop.
		/// </summary>
		private bool IsSelected
		{
			get
			{
				Tool tool = Window.ActiveTool as Tool;
				if (tool == null)
				{
					return false;
				}
				return tool.FocusedHandle == this;
			}
		}
	}

	/// <summary>
	/// A callout dimension built from a fixed length instead of a curve, so Update only moves its
	/// target. Its value edits go to the parent's DimensionChanged, and it draws no dimension line.
	/// </summary>
	internal class NoLineDimension : CurveLengthUIDimension
	{
		public NoLineDimension(DimensionChangedHandle handle, double length, Point3D basePoint, Point3D targetPoint,
			int offset)
			: base(handle as UIObject, length, offset, basePoint, targetPoint)
		{
			SetValue += Parent.DimensionChanged; ;
			IsCalloutDimension = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				SetValue -= Parent.DimensionChanged;
			}
			base.Dispose(disposing);
		}

		public DimensionChangedHandle Parent
		{
			get { return (DimensionChangedHandle)base.Parent; }
		}

		public override bool DrawDimensionLine
		{
			get
			{
				return false;
			}
		}
	}

}
