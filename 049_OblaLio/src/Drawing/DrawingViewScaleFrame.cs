using System;
using System.Xml.Serialization;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Drawing
{
	///<remarks>We need an "Evaluated" and "Unevaluated" version of this so evaluated annotations and
	///unevaluated annotation definitions can save specifications for their frame.
	///(Unevaluated annotation definitions need their evaluated representation to be stored with them
	///so the clipboard buffer which holds annotation definitions can represent in-view annotations)</remarks>
	
	// Not very sophisticated, it's like saying "bottom-left corner is this position relative to the drawing" 
	// plus a transform specified in the local coordinates of the view
	[Serializable]
	[XmlType(IncludeInSchema = true)]
	public class DrawingViewScaleFrame : EvaluatedAnnotationFrameRelativeToViewBase, IEvaluatedAnnotationFrameRelativeToView, ICloneable<IEvaluatedAnnotationFrame>
	{
		
		/// <summary>
		/// The frame starts as the world frame, so the annotation begins at the reference point
		/// under the view.
		/// </summary>
		public static DrawingViewScaleFrame CreateBelowView(IDrawingView view)
		{
			return new DrawingViewScaleFrame(view);
		}
		
		public static IEvaluatedAnnotationFrameRelativeToView CreateAtFrame(IAnnotation owner, IDrawingView view, IFrame absoluteFrame)
		{
			// CopyAndSetForm turns the absolute frame into a custom frame relative to the view, so
			// the annotation stays at its current place.
			return (DrawingViewScaleFrame)new DrawingViewScaleFrame(view).CopyAndSetForm(absoluteFrame, owner, null);
		}
		
		/// <summary>
		/// Stored in the local coordinates of the view, relative to the view's bottom point; see
		/// DoGetEvaluatedObject.
		/// </summary>
		private IFrame customFrame = OblaLio.Geometry.Frame.World;
		
		protected DrawingViewScaleFrame()
		{
		}
		
		protected DrawingViewScaleFrame(IDrawingView drawingView)
			: base(drawingView)
		{
		}
		
		protected DrawingViewScaleFrame(DrawingViewScaleFrame other, IMoniker<IDrawingView> viewMoniker)
			: base(other, viewMoniker)
		{
			if (other != null)
			{
				customFrame = other.customFrame;
			}
		}
		
		protected DrawingViewScaleFrame(DrawingViewScaleFrame other)
			: this(other, (IMoniker<IDrawingView>)null)
		{
		}
		
		/// <summary>
		/// A null customFrame keeps the frame copied from the other instance. A non-null one is
		/// copied through Frame.Create rather than shared.
		/// </summary>
		protected DrawingViewScaleFrame(DrawingViewScaleFrame other, IFrame customFrame)
			: this(other)
		{
			if (customFrame != null)
			{
				this.customFrame = OblaLio.Geometry.Frame.Create(customFrame);
			}
		}
		
		/// <summary>
		/// The updated representation is an offset frame (DrawingViewFrameRelativeToLocation), so
		/// after an update this frame type is replaced.
		/// </summary>
		protected override IEvaluatedAnnotationFrame GetUpdatedRepresentation(IFrame frame, IAnnotation owner)
		{
			return DrawingViewFrameRelativeToLocation.CreateAtFrame(owner, GetView(owner), frame);
		}
		
		protected override EvaluatedAnnotationFrameBase DoCopyAndSetForm(IFrame frame, IAnnotation owner, double? selectionEps)
		{
			// Reads the current absolute frame first, so the new custom frame reproduces the
			// target frame from the same reference.
			IFrame frameRelative = FrameRelativeToViewHelper.GetCustomFrameFromAbsolute(EvaluatedObject(owner), customFrame, frame);
			return new DrawingViewScaleFrame(this, frameRelative);
		}
		
		protected override IFrame DoGetEvaluatedObject(IAnnotation parent)
		{
			IFrame result = FrameRelativeToViewHelper.GetAbsoluteFrameFromCustom(parent, GetViewReferencePoint(parent), customFrame);
			return result;
		}
		
		protected override IEvaluatedAnnotationFrame CreateRemappedCopy(IMoniker<IDrawingView> drawingViewMoniker)
		{
			return new DrawingViewScaleFrame(this, drawingViewMoniker);
		}
		
		public override bool Equals(IEvaluatedAnnotationFrame other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
			DrawingViewScaleFrame otherScaleFrame = other as DrawingViewScaleFrame;
			return otherScaleFrame != null && FrameBase.CompareFrames(customFrame, otherScaleFrame.customFrame) == GeometryComparison.Equal;
		}
		
		IEvaluatedAnnotationFrame ICloneable<IEvaluatedAnnotationFrame>.Clone()
		{
			return new DrawingViewScaleFrame(this);
		}
		
		/// <summary>
		/// The reference is the bottom point of the owner's view. It is null when there is no owner
		/// or no such point.
		/// </summary>
		private Point3D? GetViewReferencePoint(IAnnotation owner)
		{
			if (owner == null)
			{
				return null;
			}
			return FrameRelativeToViewHelper.TryGetViewBottomPoint(GetView(owner.Context));
		}
		
	}
}
