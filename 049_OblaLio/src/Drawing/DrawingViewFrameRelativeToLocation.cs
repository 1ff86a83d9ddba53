/*
 * Builds and maintains annotation frames stored relative to a drawing view, so an annotation's
 * absolute position is derived from the view's current state. The base class keeps a moniker to
 * the view and resolves it in an evaluation context. It also reports the view as a determinant,
 * checks that the moniker still resolves, and remaps it when annotations are copied between
 * contexts, leaving the copy itself to CreateRemappedCopy. DrawingViewFrameRelativeToLocation
 * keeps a custom frame expressed relative to the view's placement position, turns it into an
 * absolute frame on evaluation and derives a new one when the annotation is placed at another
 * absolute frame. The static factory creates such frames below a view and converts a view-relative
 * frame into the proportional or offset form by first evaluating it to an absolute frame.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Annotations;

namespace OblaLio.Drawing
{
	/// <summary>
	/// Entry points that create view-relative frames or switch an existing one between the offset
	/// and proportional representations.
	/// </summary>
	public static class EvaluatedAnnotationFrameRelativeToViewFactory
	{
		
		///<returns>A frame relative to the bottom-left corner of the view</returns>
		///<remarks>Frames with offsets relative to the bottom of a drawing view
		/// are a good option for placing title and frame information</remarks>
		public static IEvaluatedAnnotationFrameRelativeToView CreateFrameOffsetFromViewBottom(IDrawingView view)
		{
			if (view == null || view.IsDeleted)
			{
				return null;
			}
			// Brings the view up to date so the bottom point and placement read by CreateBelowView
			// are current.
			view.Update();
			return DrawingViewFrameRelativeToLocation.CreateBelowView(view);
		}
		
		/// <summary>
		/// A null owner returns the input unchanged; otherwise the frame is evaluated to its
		/// absolute position, and null is returned if that evaluation or resolving its view fails.
		/// </summary>
		public static IEvaluatedAnnotationFrameRelativeToView ConvertToProportion(IAnnotation owner, IEvaluatedAnnotationFrameRelativeToView evaluatedFrame)
		{
			if (owner == null)
			{
				return evaluatedFrame;
			}
			if (evaluatedFrame == null)
			{
				return null;
			}
			IFrame frame = evaluatedFrame.EvaluatedObject(owner);
			if (frame == null)
			{
				return null;
			}
			IDrawingView view = evaluatedFrame.GetView(owner);
			if (view == null)
			{
				return null;
			}
			return DrawingViewFrameProportionateToBoundingBox.CreateAtFrame(owner, view, frame);
		}
		
		/// <summary>
		/// Unlike ConvertToProportion, a frame that cannot be evaluated is returned unchanged
		/// rather than replaced by null.
		/// </summary>
		public static IEvaluatedAnnotationFrameRelativeToView ConvertToOffset(IAnnotation owner, IEvaluatedAnnotationFrameRelativeToView evaluatedFrame)
		{
			if (owner == null)
			{
				return evaluatedFrame;
			}
			if (evaluatedFrame == null)
			{
				return null;
			}
			IFrame frame = evaluatedFrame.EvaluatedObject(owner);
			if (frame == null)
			{
				return evaluatedFrame;
			}
			return DrawingViewFrameRelativeToLocation.CreateAtFrame(owner, evaluatedFrame.GetView(owner), frame);
		}
		
	}
	
	[Serializable]
	[XmlType(IncludeInSchema=false)]
	public abstract class EvaluatedAnnotationFrameRelativeToViewBase : EvaluatedAnnotationFrameBase
	{
		/// <summary>
		/// Identifies the view the frame hangs on and is resolved per context rather than held as a
		/// live object; it stays null for instances made with the parameterless constructor.
		/// </summary>
		private IMoniker<IDrawingView> drawingViewMoniker;
		
		/// <summary>
		/// Subclasses return a copy that carries their own data but points at the given view
		/// moniker; both TryCreateRemappedCopy overloads use it.
		/// </summary>
		protected abstract IEvaluatedAnnotationFrame CreateRemappedCopy(IMoniker<IDrawingView> drawingViewMoniker);
		
		protected EvaluatedAnnotationFrameRelativeToViewBase(IDrawingView drawingView)
		{
			drawingViewMoniker = drawingView.Moniker;
		}
		
		protected EvaluatedAnnotationFrameRelativeToViewBase(IMoniker<IDrawingView> viewMoniker)
		{
			Argument.IsNotNull("viewMoniker", viewMoniker);
			drawingViewMoniker = viewMoniker;
		}
		
		protected EvaluatedAnnotationFrameRelativeToViewBase(EvaluatedAnnotationFrameRelativeToViewBase other)
			: base(other)
		{
			if (other != null)
			{
				drawingViewMoniker = other.drawingViewMoniker;
			}
		}
		
		/// <summary>
		/// A null viewMoniker keeps the moniker copied from other, which is how plain copies are
		/// made.
		/// </summary>
		protected EvaluatedAnnotationFrameRelativeToViewBase(EvaluatedAnnotationFrameRelativeToViewBase other, IMoniker<IDrawingView> viewMoniker)
			: this(other)
		{
			if (viewMoniker != null)
			{
				drawingViewMoniker = viewMoniker;
			}
		}
		
		protected EvaluatedAnnotationFrameRelativeToViewBase()
		{
		}
		
		protected IMoniker<IDrawingView> DrawingViewMoniker
		{
			get { return drawingViewMoniker; }
		}
		
		/// <summary>
		/// Returns null when there is no moniker, otherwise whatever the moniker resolves to in the
		/// context.
		/// </summary>
		protected IDrawingView GetView(IEvalContext context)
		{
			if (drawingViewMoniker == null)
			{
				return null;
			}
			return drawingViewMoniker.Resolve(context);
		}
		
		public IDrawingView GetView(IAnnotation owner)
		{
			if (owner == null)
			{
				return null;
			}
			return GetView(owner.Context);
		}
		
		/// <summary>
		/// Resolves the view in the old context, lets the delegate map it to its counterpart, then
		/// takes that counterpart's moniker in the new context; if any step fails, the method
		/// returns false and copy stays null.
		/// </summary>
		public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IEvaluatedAnnotationFrame copy)
		{
			copy = null;
			if (drawingViewMoniker == null)
			{
				return false;
			}
			IDrawingView view = drawingViewMoniker.Resolve(myOldContext);
			if (view == null)
			{
				return false;
			}
			IDrawingView newView = remapDelegate.Invoke(view) as IDrawingView;
			if (newView == null)
			{
				return false;
			}
			copy = CreateRemappedCopy(newView.GetTargetMoniker(myNewContext));
			return true;
		}
		
		/// <summary>
		/// Remaps the moniker itself instead of the resolved view; a delegate result that is not a
		/// view moniker returns false.
		/// </summary>
		public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IEvaluatedAnnotationFrame copy)
		{
			copy = null;
			if (drawingViewMoniker == null)
			{
				return false;
			}
			IMoniker<IDrawingView> newMoniker = remapDelegate.Invoke(drawingViewMoniker) as IMoniker<IDrawingView>;
			if (newMoniker == null)
			{
				return false;
			}
			copy = CreateRemappedCopy(newMoniker);
			return true;
		}
		
		/// <summary>
		/// Adds the resolved view to the base determinants, so the frame is reported as depending
		/// on it.
		/// </summary>
		protected override ICollection<IEvaluation> DoGetDeterminants(IAnnotation parent)
		{
			ICollection<IEvaluation> first = base.DoGetDeterminants(parent);
			ICollection<IEvaluation> second = LocalDeterminants(parent);
			return CombineDeterminantCollections(first, second);
		}
		
		/// <summary>
		/// Valid only if the base check passes and the view moniker still resolves in the document.
		/// </summary>
		public override bool IsValid(IDocument doc)
		{
			if (!base.IsValid(doc))
			{
				return false;
			}
			if (drawingViewMoniker == null)
			{
				return false;
			}
			return drawingViewMoniker.IsResolvable(doc, null);
		}
		
		/// <summary>
		/// Succeeds only when the base update succeeds and the moniker still resolves in the
		/// definition's document.
		/// </summary>
		public override bool Update(IAnnotationDef def)
		{
			if (!base.Update(def))
			{
				return false;
			}
			if (drawingViewMoniker == null)
			{
				return false;
			}
			return drawingViewMoniker.IsResolvable(def.Document, null);
		}
		
		public override bool IsDependentOn(IAnnotation owner, IEvaluation possibleDeterminant)
		{
			if (base.IsDependentOn(owner, possibleDeterminant))
			{
				return true;
			}
			IDrawingView view = possibleDeterminant as IDrawingView;
			if (view == null)
			{
				return false;
			}
			// A frame built with the parameterless constructor has no moniker and depends on no view.
			if (drawingViewMoniker == null)
			{
				return false;
			}
			// True only for the view this frame's moniker points at.
			return drawingViewMoniker.ResolvesTo(view);
		}
		
		/// <summary>
		/// Equal when the base fields match and both frames hold equal view monikers; subclasses
		/// add their own frame comparison on top.
		/// </summary>
		public override bool Equals(IEvaluatedAnnotationFrame other)
		{
			if (other == null)
			{
				return false;
			}
			if (this == other)
			{
				return true;
			}
			if (!base.Equals(other))
			{
				return false;
			}
			EvaluatedAnnotationFrameRelativeToViewBase otherDrawingViewFrame = other as EvaluatedAnnotationFrameRelativeToViewBase;
			return object.Equals(drawingViewMoniker, otherDrawingViewFrame.drawingViewMoniker);
		}
		
		/// <summary>
		/// Yields an empty collection when there is no owner or the view no longer resolves,
		/// otherwise a one-element collection holding the view.
		/// </summary>
		private ICollection<IEvaluation> LocalDeterminants(IAnnotation owner)
		{
			if (owner == null)
			{
				return EmptyCollection<IEvaluation>.Default;
			}
			IDrawingView view = drawingViewMoniker.Resolve(owner.Context);
			if (view == null)
			{
				return EmptyCollection<IEvaluation>.Default;
			}
			return CollectionHelper.Create<IEvaluation>(view);
		}

		public override void OnAnnotationUpdatedOutsideCommand(IAnnotation owner)
		{
			base.OnAnnotationUpdatedOutsideCommand(owner);
			if (owner != null)
			{
				owner.Update();
			}
		}

		/// <summary>
		/// View-relative frames report themselves as reference-relative, rotatable and translatable
		/// for every owner.
		/// </summary>
		protected override bool IsRelativeToReferenceCore(IAnnotation owner)
		{
			return true;
		}

		protected override bool CanBeRotatedCore(IAnnotation owner)
		{
			return true;
		}

		protected override bool CanBeTranslatedCore(IAnnotation owner)
		{
			return true;
		}
	}
	
	[Serializable]
	[XmlType(IncludeInSchema = true)]
	public class DrawingViewFrameRelativeToLocation : EvaluatedAnnotationFrameRelativeToViewBase, IEvaluatedAnnotationFrameRelativeToView, ICloneable<IEvaluatedAnnotationFrame>
	{
		
		/// <summary>
		/// The offset frame's origin is the view's bottom point minus its placement position, with
		/// world X and Y axes; for placement (0.10, 0.20) and bottom point (0.10, 0.15) the origin
		/// is (0, -0.05). Returns null if either point is unavailable.
		/// </summary>
		public static DrawingViewFrameRelativeToLocation CreateBelowView(IDrawingView view)
		{
			Point3D? bottomPoint = FrameRelativeToViewHelper.TryGetViewBottomPoint(view);
			Point3D? referencePoint = GetViewReferencePoint(view);
			if (!bottomPoint.HasValue || !referencePoint.HasValue)
			{
				return null;
			}
			IFrame offsetFrame = new OblaLio.Geometry.Frame((Point3D.Origin + (bottomPoint.Value - referencePoint.Value)).To2D, Direction.DirX, Direction.DirY);
			return new DrawingViewFrameRelativeToLocation(view, offsetFrame);
		}
		
		/// <summary>
		/// Starts from a frame sitting at the view's reference point and lets CopyAndSetForm derive
		/// the custom frame that reproduces absoluteFrame; the result is evaluated once against the
		/// owner before it is returned.
		/// </summary>
		public static IEvaluatedAnnotationFrameRelativeToView CreateAtFrame(IAnnotation owner, IDrawingView view, IFrame absoluteFrame)
		{
			IEvaluatedAnnotationFrame frame = new DrawingViewFrameRelativeToLocation(view).CopyAndSetForm(absoluteFrame, owner, null);
			if (frame == null)
			{
				return null;
			}
			IEvaluatedAnnotationFrameRelativeToView result = (IEvaluatedAnnotationFrameRelativeToView)frame;
			result.EvaluatedObject(owner);
			return result;
		}
		
		/// <summary>
		/// Frame relative to the view's placement position; World puts the annotation frame exactly
		/// at that position.
		/// </summary>
		private OblaLio.Geometry.Frame customFrame = OblaLio.Geometry.Frame.World;
		
		protected DrawingViewFrameRelativeToLocation()
		{
		}
		
		protected DrawingViewFrameRelativeToLocation(IDrawingView drawingView)
			: base(drawingView)
		{
		}
		
		protected DrawingViewFrameRelativeToLocation(IDrawingView drawingView, IFrame customFrame)
			: this(drawingView)
		{
			// A null custom frame keeps the World default.
			if (customFrame != null)
			{
				this.customFrame = OblaLio.Geometry.Frame.Create(customFrame);
			}
		}
		
		protected DrawingViewFrameRelativeToLocation(DrawingViewFrameRelativeToLocation other, IMoniker<IDrawingView> viewMoniker)
			: base(other, viewMoniker)
		{
			if (other != null)
			{
				customFrame = other.customFrame;
			}
		}
		
		/// <summary>
		/// Passing a null moniker keeps other's moniker and custom frame, which gives the plain
		/// copy that Clone uses.
		/// </summary>
		protected DrawingViewFrameRelativeToLocation(DrawingViewFrameRelativeToLocation other)
			: this(other, (IMoniker<IDrawingView>)null)
		{
		}
		
		protected DrawingViewFrameRelativeToLocation(DrawingViewFrameRelativeToLocation other, IFrame customFrame)
			: this(other)
		{
			if (customFrame != null)
			{
				this.customFrame = OblaLio.Geometry.Frame.Create(customFrame);
			}
		}
		
		/// <summary>
		/// Combines the frame's current absolute position, its current custom frame and the target
		/// absolute frame into a new custom frame; the copy keeps this frame's view moniker.
		/// </summary>
		protected override EvaluatedAnnotationFrameBase DoCopyAndSetForm(IFrame frame, IAnnotation owner, double? selectionEps)
		{
			IFrame frameRelative = FrameRelativeToViewHelper.GetCustomFrameFromAbsolute(EvaluatedObject(owner), customFrame, frame);
			return new DrawingViewFrameRelativeToLocation(this, frameRelative);
		}
		
		/// <summary>
		/// Places the custom frame at the view's placement position to yield the absolute frame.
		/// </summary>
		protected override IFrame DoGetEvaluatedObject(IAnnotation parent)
		{
			return FrameRelativeToViewHelper.GetAbsoluteFrameFromCustom(parent, GetViewReferencePoint(parent), customFrame);
		}
		
		protected override IEvaluatedAnnotationFrame CreateRemappedCopy(IMoniker<IDrawingView> drawingViewMoniker)
		{
			return new DrawingViewFrameRelativeToLocation(this, drawingViewMoniker);
		}
		
		/// <summary>
		/// Adds a custom-frame comparison on top of the base check; a frame of another type is
		/// never equal.
		/// </summary>
		public override bool Equals(IEvaluatedAnnotationFrame other)
		{
			if (!base.Equals(other))
			{
				return false;
			}
			DrawingViewFrameRelativeToLocation otherLocationFrame = other as DrawingViewFrameRelativeToLocation;
			return otherLocationFrame != null && FrameBase.CompareFrames(customFrame, otherLocationFrame.customFrame) == GeometryComparison.Equal;
		}
		
		IEvaluatedAnnotationFrame ICloneable<IEvaluatedAnnotationFrame>.Clone()
		{
			return new DrawingViewFrameRelativeToLocation(this);
		}
		
		private static Point3D? GetViewReferencePoint(IDrawingView drawingView)
		{
			if (drawingView == null)
			{
				return null;
			}
			// Only the 2D part of the placement position is used, taken with To2D.
			return drawingView.Placement.Position.To2D;
		}
		
		private Point3D? GetViewReferencePoint(IAnnotation owner)
		{
			if (owner == null)
			{
				return null;
			}
			return GetViewReferencePoint(GetView(owner.Context));
		}
		
	}
}
