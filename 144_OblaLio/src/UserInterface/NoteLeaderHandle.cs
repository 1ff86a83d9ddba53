#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections;
using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio.Collections;
using Design = OblaLio.Core.Design;
using System.Drawing;
#endregion

#pragma warning disable 0108

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Keeps track of its surrounding tag references and their current state.
    /// </summary>
    internal class NoteLeaderHandle: IInteractionHandler, IDrag, ISelectable, ICustomRender
    {
        // Private variables
        bool enabled = false;
        IInteractionContext currentContext;

        // This object's private member variables
        IHandleSite handleSite;
        IAnnotation annotation; // The note that we selected to create this dimension handle
        bool isDraggingTextHandles = false;
        TagReference selectedTag;
        TagReference preSelectedTag;
        List<TagReference> preselectedTagList; 
        AnnotationData noteData;
        IToolManager manager;

        /// <summary>
        /// A handle on the tags of annotation (noteData), shown by handleSite once enabled.
        /// </summary>
        public NoteLeaderHandle(IHandleSite handleSite, IInteractionContext currentContext, IAnnotation annotation, AnnotationData noteData, IToolManager manager)
        {
            this.handleSite = handleSite;
            this.currentContext = currentContext;
            this.annotation = annotation;
            this.noteData = noteData;
            this.manager = manager;
            this.preselectedTagList = new List<TagReference>();
        }

        /// <summary>
        /// Returns the current interaction context.
        /// </summary>    
        public IInteractionContext CurrentContext
        {
            get
            {
                return currentContext;
            }
        }

        public bool IsEnabled
        {
            get { return this.enabled; }
            set
            {
                // A repeated value is ignored, so the handle is never added to or removed from the
                // site twice.
                if (value == this.enabled)
                    return;
                this.enabled = value;
                if (value)
                    handleSite.AddHandle(this);
                else
                    handleSite.RemoveHandle(this);
            }
        }

        /// <summary>
        /// Returns whether we can preview an underline in response to the tag and ray.
        /// </summary>       
        public static bool CanPreviewUnderline(IAnnotationConnectPointTag tag, ICursorRay ray, INoteHandleBox handleBox)
        {
            if (!LeaderHelper.IsTagSuitableForUnderlinePreview(tag))
                return false;
            // The underline preview needs the cursor ray to hit the handle box as well as a
            // suitable tag.
            if (DrawMethods.Manager.GetExtension(handleBox).GetSelectionHit(handleBox, ray) == null)
                return false;
            return true;
        }

        /// <summary>
        /// This method should be valid when the tag is valid according to the contract for tag.
        /// Also returns if any tag should be previewed.
        /// </summary>        
        public static bool RenderRubberbandPreviewInsideNote(IGraphics view,
            double pixelSize, bool highLight, IAnnotation annotation, IAnnotationConnectPointTag tag, Point3D currentPoint)
        {
            // Draw line from inner point of tag to current point
            Direction annoNorm;
            // The Try results are ignored; if evaluation fails the line is built from the default
            // values left in the outputs.
            annotation.TryEvaluateNormal(tag, out annoNorm);
            Point3D innerPoint = Point3D.Origin;
            annotation.TryEvaluateInnerPoint(tag,out innerPoint);
            ILine tagRay = new Line(innerPoint, annoNorm);
            // Draws from the inner point to the foot of the perpendicular from currentPoint onto
            // the line through the inner point along the tag normal.
            Point3D[] points = new[] { innerPoint, tagRay.ProjectPoint(currentPoint).Point }; 
            view.DrawLine(points, -2.0f, Color.Black, false);
            return true;
        }

        /// <summary>
        /// Return annotation
        /// </summary>
        public IAnnotation Annotation
        {
            get { return this.annotation; }
        }

        public bool PreselectionHitListContains(TagReference tag)
        {
            if (tag == null)
                return false;
            // Compares the underlying tags, not the references, so a different TagReference for
            // the same tag still matches.
            foreach(TagReference thisTag in preselectedTagList)
            {
                if (thisTag.Tag.Equals(tag.Tag))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// When moving from selected state to unselected state we should call this.  Otherwise the smart tag will
        /// interpret a state with no selection but with preselections. If you only want to set the handle to selected,
        /// you need to update the smart tag as well.
        /// </summary>
        public void ResetSelectionAndPreselection()
        {
            this.preSelectedTag = null;
            this.selectedTag = null;
        }

        public TagReference PreSelectedTag
        {
            get
            {
                // A disabled handle reports no preselection, even if a tag is still stored.
                if (!IsEnabled)
                    return null;
                else
                    return preSelectedTag;
            }
        }

        /// <summary>
        /// Return selected tag
        /// </summary>
        public TagReference SelectedTag
        {
            get { return selectedTag; }
            set { selectedTag = value; }
        }

        /// <summary>
        /// Return selected or preselected tag
        /// </summary>
        public TagReference SelectedOrPreselectedTag
        {
            get 
            {
                // Preselection outranks selection, so hover feedback wins over the stored
                // selection.
                if (PreSelectedTag == null)
                    return this.selectedTag;
                else
                    return PreSelectedTag;
            }
        }

        /// <summary>
        /// Are we dragging the text handles
        /// </summary>
        public bool IsDraggingTextHandles
        {
            get { return isDraggingTextHandles; }
            set { isDraggingTextHandles = value; }
        }

        /// <summary>
        /// Draw an attachment segment
        /// </summary>
        void DrawAttachmentSegment(IGraphics view, IAnnotationConnectPointTag tag, Color color, float thickness)
        {
            TagReference tagRef = noteData.GetTagReference(tag);
            if (tagRef == null)
                return;
            // With inner-point mode no leader segment is drawn, only the attachment sprite.
            if (!noteData.UseInnerPoint)
                view.DrawLine(new[] { tagRef.OuterPoint, tagRef.AttachmentPoint }, thickness, color, false);
            SnapAnnotation.RenderSprite(view, "OblaLio.Resources.BallSmallWhite.png", tagRef.AttachmentPoint);
        }

        /// <summary>
        /// Draw a prehighlight for a segment
        /// </summary>
        void PrehighlightTag(IGraphics view, TagReference tagRef, Color color, float thickness)
        {
            if (!noteData.UseInnerPoint)
                view.DrawLine(new[] { tagRef.OuterPoint, tagRef.AttachmentPoint }, thickness, color, false);
            SnapAnnotation.RenderSprite(view, "OblaLio.Resources.BallLargeColoredHighlit.png", tagRef.AttachmentPoint);
        }

        private void RenderTags(
            IGraphics scene, IAnnotation annotation,
            ICollection<TagReference> tags,
            TagReference selectedTag, bool showPair, bool hideRest)
        {
            // Shows all the tags and how they're paired together
            if (!hideRest)
            {
                // Alpha 25 draws all tags and the top and bottom outlines as faint guides under
                // the highlighted tag.
                Color tagOutline = Color.FromArgb(25, Color.Black);
                foreach (IAnnotationConnectPointTag tag in noteData.ConnectTags)
                    DrawAttachmentSegment(scene, tag, tagOutline, 2);
                if (!noteData.UseInnerPoint)
                {
                    TagReference topLeft = noteData.GetTagReference(LeftBelowTopLine.StandardTag);
                    TagReference topRight = noteData.GetTagReference(RightBelowTopLine.StandardTag);
                    // Each outline line is drawn only when both of its end tags exist.
                    if (topRight != null && topLeft != null)
                        scene.DrawLine(new Point3D[] { topLeft.OuterPoint, topRight.OuterPoint }, -2f, tagOutline, false);
                    TagReference btmLeft = noteData.GetTagReference(LeftBelowBottomLine.StandardTag);
                    TagReference btmRight = noteData.GetTagReference(RightBelowBottomLine.StandardTag);
                    if (btmLeft != null && btmRight != null)
                        scene.DrawLine(new Point3D[] {btmLeft.OuterPoint, btmRight.OuterPoint }, -2f, tagOutline, false);
                }
            }

            // Change the color of our preselected tags

            if (selectedTag != null)
                PrehighlightTag(scene, selectedTag, Color.Blue, 3);

            // Color the tag's pair as a show-off
            if (showPair && selectedTag != null)
            {
                // Highlights the partner tag linked by AnnotationData.LinkPairedTagReferences.
                TagReference pairTag = selectedTag.PairTagReference;
                if (pairTag != null)
                    PrehighlightTag(scene, pairTag, Color.Blue, 3);
            }
        }

        IPlane GetAnnotationPlane()
        {
            // Casts to the framed view of the annotation; the plane passes through the frame
            // origin with the frame Z direction as its normal.
            IFramedEvaluation framedAnnotation = annotation;
            if (framedAnnotation != null)
                return new Plane(framedAnnotation.Frame.Origin, framedAnnotation.Frame.DirZ);
            else
                return null;
        }

        public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            // Compute the closest point on the first preselected note box to the ray   
            preSelectedTag = null;
            preselectedTagList.Clear();
            Point3D currentPoint;
            // The projected point is not used below; the hit is worked out from the attachment
            // points.
            GetAnnotationPlane().TryGetPointInPlane(cursorRay.Ray, out currentPoint);

            foreach (TagReference tag in noteData.Tags)
            {
                if (CursorRay.IsSelectPoint(cursorRay, tag.AttachmentPoint))
                    preselectedTagList.Add(tag);
            }
            // The first hit that is not an underline tag wins. Underline tags are collected into
            // the list but never preselected here.
            foreach (TagReference prospectiveTag in this.preselectedTagList)
            {
                // Avoid Preselect Underline
                if (prospectiveTag.Tag is LeftUnderlineBottomLine ||
                    prospectiveTag.Tag is LeftUnderlineTopLine ||
                    prospectiveTag.Tag is RightUnderlineBottomLine ||
                    prospectiveTag.Tag is RightUnderlineTopLine)
                    continue;
                preSelectedTag = prospectiveTag;
                // The hit parameter is the distance along the ray to the attachment point's
                // projection, which orders this hit among others.
                return new SelectionHit(this, prospectiveTag.AttachmentPoint,
                    cursorRay.Ray.ProjectPoint(prospectiveTag.AttachmentPoint).Param);
            }
            return SelectionHit.Empty;
        }

        public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
        {
            return SelectionHit.Empty;
        }

        public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay)
        {
            return this.GetHitListOrNull(renderer, cursorRay) ?? new SelectionHitList();
        }

        public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
        {
            SelectionHitList result = null;
            SelectionHit hit = this.GetFirstHit(renderer, cursorRay);
            // Returns null instead of an empty list when nothing was hit; GetHitList swaps that
            // null for an empty list.
            if (hit != null && !hit.IsEmpty)
                SelectionHitList.AddHit(ref result, hit);
            return result;
        }

        /// <summary>
        /// Renders text when active
        /// </summary>        
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            RenderTags(render, annotation, noteData.Tags, preSelectedTag, true, false);
            // Returns false after drawing.
            return false;
        }

        /// <summary>
        /// This tells us if we're currently dragging a leader tag
        /// </summary>        
        public void MouseDown(ILine cursorRay)
        {
            isDraggingTextHandles = true;
            // Mouse down commits the current preselection as the selection, which may be null.
            this.selectedTag = preSelectedTag;
            // Each mouse message reaches the tool state only when that state accepts handle
            // messages; the local drag flag is updated regardless.
            if (this.manager.CurrentState.CanAcceptHandleMessages)
                this.manager.CurrentState.MouseDown(cursorRay);
        }

        public bool MouseMoved(ILine cursorRay)
        {
            this.isDraggingTextHandles = true;
            if (this.manager.CurrentState.CanAcceptHandleMessages)
                this.manager.CurrentState.MouseMoved(cursorRay);
            return true;
        }

        public void EndDrag(ILine cursorRay)
        {
            this.isDraggingTextHandles = false;
            if (this.manager.CurrentState.CanAcceptHandleMessages)
                this.manager.CurrentState.EndDrag(cursorRay);
        }

        /// <summary>
        /// Used to abort a mouse operation
        /// </summary>
        public bool AbortMouseOperation()
        {
            this.isDraggingTextHandles = false;
            if (this.manager.CurrentState.CanAcceptHandleMessages)
                this.manager.CurrentState.AbortMouseOperation();
            return false;
        }

        /// <summary>
        /// Used to obtain the drag threshold parameters in pixels and milliseconds
        /// </summary>
        /// <param name="pixels">the amount of drag movement required</param>
        /// <param name="milliseconds">the hold time required</param>
        public void GetDragThresholdParameters(ref int pixels, ref int milliseconds)
        {
        }

        /// <summary>
        /// Mouse Operation
        /// </summary>
        public MouseOperation MouseOperation
        {
            get
            {
                // Reports Drag only between the drag-started or dragged events and completion or
                // abort.
                if (IsDragging)
                    return MouseOperation.Drag;
                else
                    return MouseOperation.None;
            }
        }

        /// <summary>
        /// Gets the collection of rendering to represent the handle.
        /// </summary>
        public ICollection<Point3D[]> GetRendering(
            IGraphics render,
            double pixelSize)
        {
            // Draws nothing here; drawing happens in Render.
            return EmptyCollection<Point3D[]>.Default;
        }
        /// <summary>
        /// Gets the collection of rendering to represent the handle.
        /// </summary>
        public ICollection<Point3D[]> GetRendering(
            IGraphics render,
            double pixelSize,
            out LineAppearance renderingType)
        {
            renderingType = LineAppearance.RubberbandLine;
            return EmptyCollection<Point3D[]>.Default;
        }

        /// <summary>
        /// Gets the bounding box for this rendering. 
        /// </summary>
        public Box GetRenderingBoundBox(
            Matrix trans)
        {
            return Box.Empty;
        }

        public IInteractionHandler GetSurvivor()
        {
            return null;
        }

        public bool UsesSnapManager
        {
            get { return true; }
        }

        bool dragging = false;

        /// <summary>
        /// Event fired when drag has started
        /// </summary>
        public event EventHandler DragStarted;

        /// <summary>
        /// Raises the DragStarted event.
        /// </summary>
        protected virtual void OnDragStarted(
            EventArgs e)
        {
            this.dragging = true;
            if (this.DragStarted != null)
                this.DragStarted(this, e);
        }

        /// <summary>
        /// Event fired when there is a dragging change
        /// </summary>
        public event DragEventHandler Dragged;

        /// <summary>
        /// Raises the Dragged event.
        /// </summary>
        protected virtual void OnDragged(
            DragEventArgs e)
        {
            this.dragging = true;
            if (this.Dragged != null)
                this.Dragged(this, e);
        }

        /// <summary>
        /// Event fired when mouse operation has completed
        /// </summary>
        public event EventHandler MouseOperationCompleted;

        /// <summary>
        /// Raises the MouseOpComplete event.
        /// </summary>
        protected virtual void OnMouseOperationCompleted(
            EventArgs e)
        {
            this.dragging = false;
            if (this.MouseOperationCompleted != null)
                this.MouseOperationCompleted(this, e);
        }

        /// <summary>
        /// Event fired when mouse operation has aborted
        /// </summary>
	    public event EventHandler MouseOperationAborted;

        /// <summary>
        /// Raises the MouseOpAborted event.
        /// </summary>
        protected virtual void OnMouseOperationAborted(
            EventArgs e)
        {
            this.dragging = false;
            if (this.MouseOperationAborted != null)
                this.MouseOperationAborted(this, e);
        }

        /// <summary>
        /// Tells if the object is being dragged
        /// </summary>
        public bool IsDragging
        {
            get { return this.dragging; }
            set { this.dragging = value; }
        }
    }

    /// <summary>
    /// Keeps track of tag information so as to have fast access to important attributes.
    /// </summary>
    public partial class TagReference
    {
        IAnnotationConnectPointTag tag;
        IAnnotation annotation;
        INoteHandleBox handleBox;
        IAnnotationConnectPointTag disambiguityTag;

        TagReference pairTagReference;
        TagReference disambiguityTagReference;
        Point3D innerPoint;
        Point3D outerPoint;
        Point3D attachmentPoint;

        public TagReference(IAnnotationConnectPointTag tag, IAnnotationConnectPointTag disambiguityTag, IAnnotation annotation, Point3D innerPoint, Point3D outerPoint, Point3D attachmentPoint, INoteHandleBox handleBox)
        {
            this.tag = tag;
            this.disambiguityTag = disambiguityTag;
            this.annotation = annotation;
            this.innerPoint = innerPoint;
            this.outerPoint = outerPoint;
            this.attachmentPoint = attachmentPoint;
            this.handleBox = handleBox;
        }

        /// <summary>
        /// Makes a tagReference with the given tag.  This function exemplifies how tags can be used appropriately.
        /// </summary>
        /// <param name="tag">Tag to create the TagReference with</param>
        /// <param name="annotation">Annotation the tag is attached to</param>
        /// <param name="length">length from the outer point to the attachment point</param>
        /// <returns>A TagReference of these parameters</returns>
        public static TagReference CreateTagReference(IAnnotationConnectPointTag tag, IAnnotation annotation, double length, bool useInnerPoint)
        {
            // Grab some of the direction data about the tag for later (actually only Normal is used later)
            Direction normal;
            // The Try results are ignored; a failed evaluation leaves default values in the
            // outputs.
            annotation.TryEvaluateNormal(tag, out normal);

            // This code grabs important geometric data about this note's points
            Point3D outerPoint;
            annotation.TryEvaluateOuterPoint(tag, out outerPoint);

            Point3D innerPoint;
            annotation.TryEvaluateInnerPoint(tag, out innerPoint);

            Point3D attachmentPoint;
            // Example: outer point (0,0,0), normal +X, length 2 gives an attachment at (2,0,0). In
            // inner-point mode the length is ignored.
            attachmentPoint = useInnerPoint ? innerPoint : outerPoint + normal * length;
            var boxes = annotation.GetChildren<INoteHandleBox>();

            // Zero or several handle boxes give null, so callers must handle a missing reference.
            if (boxes.Count == 1)
            {
                return new TagReference(tag, null ,annotation, innerPoint, outerPoint, attachmentPoint, boxes[0]);
            }
            else
            {
                return null;
            }
        }
        #region Accessors

        /// <summary>
        /// Get/Set reference to the tag's disambiguity tag's reference
        /// </summary>
        public TagReference DisambiguityTagReference
        {
            get { return this.disambiguityTagReference; }
            set { this.disambiguityTagReference = value; }
        }

        /// <summary>
        /// Get/Set reference to the tag's pair tag's reference
        /// </summary>
        public TagReference PairTagReference
        {
            get { return this.pairTagReference; }
            set { this.pairTagReference = value; }
        }

        /// <summary>
        /// Get/Set Handle Box. Note!! leaders and attachments are not boxes. They represent the leader or attachment
        /// boxes that the tag is traveling along. These points are just helpers for handle text placement
        /// </summary>
        public INoteHandleBox HandleBox
        {
            get { return this.handleBox; }
            set { this.handleBox = value; }
        }

        /// <summary>
        /// Get/Set the tag's disambiguity tag
        /// </summary>
        public IAnnotationConnectPointTag DisambiguityTag
        {
            get { return this.disambiguityTag; }
            set { this.disambiguityTag = value; }
        }

        /// <summary>
        /// Get/Set the reference's Tag
        /// </summary>
        public IAnnotationConnectPointTag Tag
        {
            get { return this.tag; }
            set { this.tag = value; }
        }

        /// <summary>
        /// Get/Set the annotation associated with this reference
        /// </summary>
        public IAnnotation Annotation
        {
            get { return this.annotation; }
            set { this.annotation = value; }
        }

        /// <summary>
        /// Get/Set inner point
        /// </summary>
        public Point3D InnerPoint
        {
            get { return this.innerPoint; }
            set { this.innerPoint = value; }
        }

        /// <summary>
        /// Get/Set outer point
        /// </summary>
        public Point3D OuterPoint
        {
            get { return this.outerPoint; }
            set { this.outerPoint = value; }
        }

        /// <summary>
        /// Get/Set attachment point
        /// </summary>
        public Point3D AttachmentPoint
        {
            get { return this.attachmentPoint; }
            set { this.attachmentPoint = value; }
        }

        #endregion

    }

    /// <summary>
    /// Keeps track of a bunch of TagReferences and how they're related
    /// </summary>
    public class AnnotationData
    {
        #region Private member variables

        IAnnotation annotation;
        /// <summary>
        /// Keyed by tag, so each tag has at most one reference; Tags and ConnectTags are live views
        /// of this dictionary.
        /// </summary>
        IDictionary<IAnnotationConnectPointTag, TagReference> tagsDictionary;
        bool useInnerPoint;
        #endregion

        /// <summary>
        /// The references of every connect point tag of the annotation (attached at the tag's outer
        /// point, or its inner point when useInnerPoint), with their disambiguation tags and pairs linked.
        /// </summary>
        public AnnotationData(IAnnotation annotation, bool useInnerPoint = false)
        {
            this.annotation = annotation;
            this.useInnerPoint = useInnerPoint;
            this.tagsDictionary = new Dictionary<IAnnotationConnectPointTag, TagReference>();
            foreach (IAnnotationConnectPointTag tag in annotation.ConnectPointTags)
            {
                TagReference tagReference = TagReference.CreateTagReference(tag, annotation, 0, useInnerPoint);
                if (tagReference == null)
                    continue;
                IAnnotationConnectPointTag disambiguationTag;
                if (annotation.TryGetDisambiguationTag(tag, out disambiguationTag))
                    tagReference.DisambiguityTag = disambiguationTag;
                this.tagsDictionary[tag] = tagReference;
            }
            LinkPairedTagReferences();
        }

        /// <summary>
        /// Only the given references, already linked, of the annotation of the first of them.
        /// </summary>
        public AnnotationData(IList<TagReference> tagReferences)
        {
            this.tagsDictionary = new Dictionary<IAnnotationConnectPointTag, TagReference>();
            foreach (TagReference tagReference in tagReferences)
            {
                if (tagReference == null)
                    continue;
                if (this.annotation == null)
                    this.annotation = tagReference.Annotation;
                this.tagsDictionary[tagReference.Tag] = tagReference;
            }
        }

        public bool UseInnerPoint
        {
            get { return this.useInnerPoint; }
        }

        /// <summary>
        /// Returns a collection of tags available
        /// </summary>
        public ICollection<TagReference> Tags
        {
            get { return this.tagsDictionary.Values; }
        }

        /// <summary>
        /// Returns a collection of tags available
        /// </summary>
        public ICollection<IAnnotationConnectPointTag> ConnectTags
        {
            get { return this.tagsDictionary.Keys; }
        }

        /// <summary>
        /// Gets a tagReference out of the dictionary of tag to tag reference
        /// </summary>
        public TagReference GetTagReference(IAnnotationConnectPointTag tag)
        {
            TagReference returnTagReference = null;
            // Returns null for a tag not present.
            tagsDictionary.TryGetValue(tag, out returnTagReference);
            return returnTagReference;
        }

        void TryLinkPairTags(TagReference one, TagReference two)
        {
            // A pair is linked only when both ends exist, and both directions are set so either
            // end finds the other.
            if (one == null || two == null)
                return;
            one.PairTagReference = two;
            two.PairTagReference = one;
        }

        /// <summary>
        /// Assign tagReferences their pairs. This function requires knowledge about the LDim algorithm. You can follow
        /// this approach or create other helper functions to set what you need.
        /// </summary>
        void LinkPairedTagReferences()
        {
            TagReference topLeft = GetTagReference(LeftBelowTopLine.StandardTag);
            TagReference topRight = GetTagReference(RightBelowTopLine.StandardTag);
            TagReference bottomLeft = GetTagReference(LeftBelowBottomLine.StandardTag);
            TagReference bottomRight = GetTagReference(RightBelowBottomLine.StandardTag);
            // The variable names cross sides: the Left underline tag is stored as topUnderRight.
            // Linking is symmetric, so the result is the same.
            TagReference topUnderRight = GetTagReference(LeftUnderlineTopLine.StandardTag);
            TagReference topUnderLeft = GetTagReference(RightUnderlineTopLine.StandardTag);
            TagReference bottomUnderRight = GetTagReference(LeftUnderlineBottomLine.StandardTag);
            TagReference bottomUnderLeft = GetTagReference(RightUnderlineBottomLine.StandardTag);
            TryLinkPairTags(topUnderLeft, topUnderRight);
            TryLinkPairTags(bottomUnderLeft, bottomUnderRight);
            TryLinkPairTags(topLeft, topRight);
            TryLinkPairTags(bottomLeft, bottomRight);

            // Try to link disambiguity tags
            foreach (TagReference tagRef in this.Tags)
            {
                if (tagRef.DisambiguityTag != null)
                {
                    // Gives null when the disambiguity tag has no reference in this note.
                    tagRef.DisambiguityTagReference = this.GetTagReference(tagRef.DisambiguityTag);
                }
            }
        }
    }
}
