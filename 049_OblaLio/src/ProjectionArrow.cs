/*
 * Exposes each text label of a drawing view's projection arrow as its own selectable note.
 * ProjectionArrowNoteMoniker records the owning view's moniker and the label index. It resolves by
 * going from the view to its projection arrow and asking for the note at that index.
 * ProjectionArrowNote reads its text, frame, layer and scale from the parent arrow rather than
 * storing them, and it ignores edits to frame, text and layer. Its plane box is cached, Update
 * clears it, and CheckUpdate runs before the cache is read.
 */
using System;
using OblaLio.Annotations;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using System.Drawing;
using OblaLio.Drawing;
using OblaLio.UserInterface;
namespace OblaLio {

	[System.Serializable]
	public class ProjectionArrowNoteMoniker<TEvaluation> : Moniker<TEvaluation>
	where TEvaluation : class, IEvaluation {
		/// <summary>
		/// Moniker of the owning drawing view. Equality, hashing and resolution all use it together
		/// with index.
		/// </summary>
		IMoniker<IDrawingView> containerMoniker;
		int index;
		public ProjectionArrowNoteMoniker(IDrawingView drawingView, int index) : this(drawingView.Moniker, index) {
		}
		public ProjectionArrowNoteMoniker(IMoniker<IDrawingView> drawingViewMoniker, int index) {
			this.containerMoniker = drawingViewMoniker;
			this.index = index;
		}
		protected ProjectionArrowNoteMoniker() {
		}
		public override bool Equals(object obj) {
			ProjectionArrowNoteMoniker<TEvaluation> other = obj as ProjectionArrowNoteMoniker<TEvaluation>;
			if (other == null) {
				return false;
			}
			// Equals and GetHashCode both combine the view moniker and the index, so equal
			// monikers hash alike.
			return containerMoniker.Equals(other.containerMoniker) &&
				index.Equals(other.index);
		}
		public override int GetHashCode() {
			return containerMoniker.GetHashCode() ^ index.GetHashCode();
		}
		public override IEvaluation Resolve(IEvalContext context) {
			IDrawingView container = containerMoniker.Resolve(context);
			if (container != null) {
				IDrawingViewProjectionArrow mainNote = container.ProjectionArrow;
				if (mainNote != null) {
					return mainNote.GetNote(index);
				}
			}
			return null;
		}
		/// <summary>
		/// Resolves the note at the same index under each survivor view. The delegate yields null
		/// for a view that has no projection arrow.
		/// </summary>
		public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context) {
			return CollectionHelper.ConvertAll<IDrawingView, IEvaluation>(
				containerMoniker.ResolveSurvivors(context),
				delegate(IDrawingView view) {
					IDrawingViewProjectionArrow mainNote = view.ProjectionArrow;
					if (mainNote != null) {
						return mainNote.GetNote(index);
					}
					return null;
				});
		}
		public override bool ResolvesTo(IEvaluation eval) {
			IProjectionArrowNote note = eval as IProjectionArrowNote;
			if (note == null) {
				return false;
			}
			// A note's grandparent is its drawing view. This compares that view's moniker by
			// value with the stored one.
			return object.Equals(containerMoniker, note.Parent.Parent.Moniker) &&
				note.ImplicitEvalIndex == index;
		}
		/// <summary>
		/// Resolvability depends only on the view moniker.
		/// </summary>
		public override bool IsDirectlyResolvable(IDocument doc, IDefinition def) {
			return containerMoniker.IsResolvable(doc, def);
		}
		/// <summary>
		/// A null view moniker means there is no inter-document relationship.
		/// </summary>
		protected sealed override bool HasInterDocRelationshipCore {
			get {
				return
					containerMoniker != null &&
					containerMoniker.HasInterDocRelationship;
			}
		}
		public sealed override InterDocRelationship InterDocRelationship {
			get {
				return ((IMoniker)containerMoniker).InterDocRelationship;
			}
		}
		/// <summary>
		/// Keeps the same view and index and changes only the evaluation type.
		/// </summary>
		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>() {
			return new ProjectionArrowNoteMoniker<TOtherEvaluation>(containerMoniker, index);
		}
	}
	internal class ProjectionArrowNote : ImplicitChildNote<IProjectionArrowNote, IDrawingViewProjectionArrow>, IProjectionArrowNote, IHasLinkedVisibility, ISelectionHitComparable, ISelectable, IHighlightable {
		readonly int index;
		CachedDataState cachedDataState;
		BoxUV? cachedPlaneBox;
		public ProjectionArrowNote(IDrawingViewProjectionArrow parent, int index) : base(parent) {
			this.index = index;
		}
		/// <summary>
		/// Parent.Parent is the drawing view, so the moniker is built from the view and the index,
		/// not from the arrow.
		/// </summary>
		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext) {
			return new ProjectionArrowNoteMoniker<TEvaluation>(Parent.Parent, index);
		}
		public new IDrawingViewProjectionArrow Parent {
			get {
				return base.Parent;
			}
		}
		public int ImplicitEvalIndex {
			get {
				return index;
			}
		}
		/// <summary>
		/// Null when the arrow's data is invalid. The setter discards values because the text
		/// always comes from the arrow data.
		/// </summary>
		public override IText NoteText {
			get {
				var props = Parent.ProjectionArrowData;
				if (!props.IsValid) {
					return null;
				}
				return props.Text[index];
			}
			set {
			}
		}
		public override void Backup() {
		}
		public override INote PreviousNoteInTabOrder {
			get {
				return null;
			}
		}
		public override INote NextNoteInTabOrder {
			get {
				return null;
			}
		}
                public override Matrix TransformFromModel {
			get {
				return this.TransformToModel.Inverse;
			}
		}
		/// <summary>
		/// Built from the note frame and the model scale on every call, and TransformFromModel
		/// inverts this result.
		/// </summary>
		public override Matrix TransformToModel {
			get {
				return Annotation.CreateTransformToModel(TransformToModelScale, this.Frame);
			}
		}
                public override double TransformFromModelScale {
			get {
                                return Parent.TransformFromModelScale;
			}
		}
		/// <summary>
		/// Reciprocal of the parent's from-model scale; for example, a parent scale of 4 gives 0.25
		/// here.
		/// </summary>
		public override double TransformToModelScale {
			get {
                                return 1 / this.TransformFromModelScale;
			}
		}
		protected void CheckUpdate() {
			cachedDataState.CheckUpdate(this);
		}
		/// <summary>
		/// Declared with new, so callers holding the base type reach the base method instead. It
		/// adds the parent arrow's state while the parent exists and is not deleted, then adds the
		/// note text's state, so the recorded state covers both.
		/// </summary>
		public new void RecordUpdateState(IUpdateState state) {
			base.RecordUpdateState(state);
			if (Parent != null && !Parent.IsDeleted) {
				state.AddState(Parent.UpdateState);
			}
			OblaLio.Annotations.Note.RecordTextUpdateState(this, NoteText, state);
		}
		/// <summary>
		/// Also declared with new. Clearing cachedPlaneBox makes PlaneBox recompute on its next
		/// read.
		/// </summary>
		public new void Update() {
			base.Update();
			//Clear derived cached results.
			this.cachedPlaneBox = null;
		}
		public override IFrame Frame { 
			get {
				var props =Parent.ProjectionArrowData;
				if (!props.IsValid) {
					return OblaLio.Geometry.Frame.World;
				}
				// An index outside 0 to ArrowsCount - 1 falls back to the world frame; for
				// example, index 2 with two arrows gets the world frame.
				if (index > props.ArrowsCount - 1 || index < 0) {
					return OblaLio.Geometry.Frame.World;
				}
				else {
					return props.NoteFrames[index];
				}
			}
			set {
				//No action, annotation does not move with frame change
			}
		}
		VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType {
			get {
				return VisibilityLinkageType.DynamicTracking;
			}
		}
		bool IHasLinkedVisibility.HasSpecialVisibilityParent {
			get {
				return false;
			}
		}
		IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent {
			get {
				return null;
			}
		}
		/// <summary>
		/// Always reports the parent arrow's layer.
		/// </summary>
		public override ILayer Layer {
			get {
				return Parent.Layer;
			}
			set {
				//Ignore. We follow the layer of the owning projection arrow.
				return;
			}
		}
		public override BoxUV PlaneBox {
			get {
				// cachedDataState.CheckUpdate runs before the cached box is tested.
				this.CheckUpdate();
				if (!cachedPlaneBox.HasValue) {
	                                var note = this.NoteText;
                                        // Empty text gets a square box whose side is height.
                                        // Height defaults to 0.0035 times the scale, or to the
                                        // font size times the scale when the whole text has a font
                                        // size.
                                        if (note != null && note.TextLength == 0) {
                                                var scale = this.TransformToModelScale;
                                                var minX = scale * note.Origin.X;
                                                var minY = scale * note.Origin.Y;
                                                var height = 0.0035 * scale;
                                                        if (note.WholeTextIFontProperties != null) {
                                                                if (note.WholeTextIFontProperties.FontSize != null) {
                                                                        height = scale * note.WholeTextIFontProperties.FontSize.Value;
                                                                }
                                                        }
                                                        // The first paragraph's alignment places the square:
                                                        // right alignment ends it at the origin X, center
                                                        // alignment centers it there, and anything else
                                                        // starts it there. For scale 2, origin X 1 and
                                                        // default height 0.007, right alignment gives U from
                                                        // 1.993 to 2.
                                                        if (note.Paragraphs[0].Properties.TextAlign == OblaLio.Annotations.TextAlignType.Right)
                                                                cachedPlaneBox =new BoxUV(new Interval(minX - height, minX),
			                                         new Interval(minY, minY + height));
                                                        else if (note.Paragraphs[0].Properties.TextAlign == OblaLio.Annotations.TextAlignType.Center)
                                                                cachedPlaneBox = new BoxUV(new Interval(minX - height / 2, minX + height / 2),
                                                                                        new Interval(minY, minY + height));
                                                        else
                                                                cachedPlaneBox = new BoxUV(new Interval(minX, minX + height),
                                                                                        new Interval(minY, minY + height));
		        		        return cachedPlaneBox.Value;
		                        }
                                        // A missing text is cached as BoxUV.Empty.
                                        if (note == null) {
                                                cachedPlaneBox = BoxUV.Empty;
                                                return cachedPlaneBox.Value;
                                        }
                                        cachedPlaneBox = GetPlaneBox(this);
                        }

                        return cachedPlaneBox.Value;
		}
		}
		/// <summary>
		/// Builds the box from the text origin, width and height, each multiplied by the note's
		/// model scale. For example, scale 2, origin (1, 0), width 3 and height 1 give U from 2 to
		/// 8 and V from 0 to 2.
		/// </summary>
		public static BoxUV GetPlaneBox(INote note) {
                        double scale = note.TransformToModelScale;
                        IText text = note.NoteText;
                        double minX = scale * text.Origin.X;
                        double minY = scale * text.Origin.Y;
                        double width = scale * text.Width;
                        double height = scale * text.Height;
                        return new BoxUV(new Interval(minX, minX + width),
	                                 new Interval(minY, minY + height));
                }
                /// <summary>
                /// A hit on anything other than a projection arrow note compares as equal.
                /// Otherwise notes are ordered by index first and then by their owning drawing
                /// views.
                /// </summary>
                public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other) {
			IProjectionArrowNote otherNote = other.TargetEvaluation as IProjectionArrowNote;
			if (otherNote == null) {
				return 0;
			}
			int result = ImplicitEvalIndex.CompareTo(otherNote.ImplicitEvalIndex);
			if (result != 0) {
				return result;
			}
			return SelectionHit.CompareTypesAndIds(Parent.Parent, otherNote.Parent.Parent);
		}
		public override void SetFrame(IFrame frame, double? selectionEps) {
		}
		public override bool CanBeRotated {
			get {
				return false; //Prevent annotation rotation from GUI
			}
		}
		protected IProjectionArrowNote IProjectionArrowNote {
			get {
				return this;
			}
		}
		/// <summary>
		/// Projection arrow notes have no occurrences; null is returned for every instance.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance) {
			return null;
		}
		public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay) {
			return SelectionHitList.GetFirstHit(this.GetHitListOrNull(renderer, cursorRay));
		}
		public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay) {
			// Returns SelectionHit.Empty whatever hit is passed in.
			return SelectionHit.Empty;
		}
		public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay) {
			// Replaces a null hit list with an empty one.
			return this.GetHitListOrNull(renderer, cursorRay) ?? new SelectionHitList();
		}
		public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay) {
			//This could be compared to other hits, so we need a distance along as well as a distance to the hit point
                        var view = ((CursorRay)cursorRay).View;
                        SelectionHitList result = null;
			var props = Parent.ProjectionArrowData;
			// Returns null rather than an empty list when the arrow data is invalid or the note
			// box is missed; GetHitList converts that null into an empty list.
			if (!props.IsValid) {
				return result;
			}
			Point3D point;
			if (NoteDrawMethods.TrySelectNoteBox(this, cursorRay, 0.0, out point)) {
				double param = cursorRay.Ray.ProjectPoint(point).Param;
				SelectionHitList.AddHit(ref result, new SelectionHit(this, point, param));
			}

                        return result;
                }

		public void Highlight(GraphicsScene graphicsScene, SelectionStyle selectionStyle) {
			// The text setup scope is disposed when drawing ends, and the note is always drawn in
			// black whatever the selection style.
			using (graphicsScene.GraphicsTextSetup) {
				//Note IProjectionArrowNote is also an INote.
				graphicsScene.DrawNote(this, selectionStyle, Color.Black);
			}
		}
		public bool RenderingIsClipped {
			get {
				return false;
			}
		}
	}
}
