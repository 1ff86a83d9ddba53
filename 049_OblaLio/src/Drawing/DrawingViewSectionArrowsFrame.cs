/*
 * Computes where a note that labels one end of a cross-section arrow sits on a drawing sheet.
 * DoGetEvaluatedObject resolves the arrow through the stored moniker, takes its left or right
 * upper contour end point, pushes it along the contour direction by initialOffset, centres the
 * note there and shifts it by the origin of customFrame. DoCopyAndSetForm turns a frame chosen by
 * the user into a new customFrame that holds the gap from the computed position, so the next
 * evaluation lands on the chosen frame. The remap, update, validity and dependency methods all
 * work through the same arrow moniker, and fail with false, an empty collection or Frame.World
 * when it cannot be resolved.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Drawing
{
    [Serializable]
    public class DrawingViewSectionArrowsFrame : EvaluatedAnnotationFrameBase, IDrawingViewSectionArrowsFrame
    {
        /// <summary>
        /// Resolved against the owner's context on each evaluation, so the note follows the arrow's
        /// current geometry.
        /// </summary>
        private IMoniker<ICrossSectionArrow> arrowMoniker;
        private bool isLeft; // true means that arrow frame for left arrow and false for right in other way
        /// <summary>
        /// Distance from the chosen end point along the contour direction; a positive value moves
        /// the note outward, away from the arrow's other end.
        /// </summary>
        private double initialOffset;

        public bool IsLeft
        {
            get
            {
                return isLeft;
            }
        }

        public double InitialOffset
        {
            get
            {
                return initialOffset;
            }
        }

        /// <summary>
        /// Its origin is added in X and Y to the computed position and its axes become the result's
        /// axes; it holds the user's displacement.
        /// </summary>
        private IFrame customFrame = Frame.World;

        /// <summary>
        /// Stores only the arrow's moniker, not the arrow, and leaves customFrame at Frame.World.
        /// </summary>
        public DrawingViewSectionArrowsFrame(ICrossSectionArrow arrow, bool isLeft, double initialOffset)
        {
            arrowMoniker = arrow.Moniker;
            this.isLeft = isLeft;
            this.initialOffset = initialOffset;
        }

        /// <summary>
        /// Used by the copy and remap methods; the given frame is passed through Frame.Create
        /// rather than kept as given.
        /// </summary>
        protected DrawingViewSectionArrowsFrame(
            IMoniker<ICrossSectionArrow> arrowMoniker,
            IFrame customFrame,
            bool isLeft,
            double initialOffset)
        {
            Argument.IsNotNull("arrowMoniker", arrowMoniker);
            Argument.IsNotNull("customFrame", customFrame);
            this.arrowMoniker = arrowMoniker;
            if (customFrame != null)
                this.customFrame = Frame.Create(customFrame);
            this.isLeft = isLeft;
            this.initialOffset = initialOffset;
        }

        /// <summary>
        /// Used by Clone; the new instance is given the same moniker and customFrame references as
        /// other.
        /// </summary>
        protected DrawingViewSectionArrowsFrame(DrawingViewSectionArrowsFrame other)
            : base(other)
        {
            if (other != null)
            {
                this.arrowMoniker = other.arrowMoniker;
                this.customFrame = other.customFrame;
                this.isLeft = other.isLeft;
                this.initialOffset = other.initialOffset;
            }
        }

        /// <summary>
        /// Leaves arrowMoniker null and customFrame at Frame.World.
        /// </summary>
        protected DrawingViewSectionArrowsFrame()
        {
        }

        protected override EvaluatedAnnotationFrameBase DoCopyAndSetForm(
            IFrame frame,
            IAnnotation owner,
            double? selectionEps)
        {
            IFrame evaluatedObject = this.EvaluatedObject(owner);

            // The new custom origin is the old one plus the user's move. Example: the arrow places
            // the note at (10,5) and the old custom origin is (1,1), so evaluated is (11,6); a
            // frame at (12,8) gives (1+12-11, 1+8-6) = (2,3), and the next evaluation yields
            // (10+2, 5+3) = (12,8). Z is forced to 0 and the axes come from frame.
            IFrame newWorldFrame = new Frame(new Point3D(
                                                    customFrame.Origin.X + frame.Origin.X - evaluatedObject.Origin.X,
                                                    customFrame.Origin.Y + frame.Origin.Y - evaluatedObject.Origin.Y,
                                                    0), frame.DirX, frame.DirY);

            return new DrawingViewSectionArrowsFrame(arrowMoniker, newWorldFrame, isLeft, initialOffset);
        }

        /// <summary>
        /// Falls back to Frame.World for a null owner, an owner that is not an INote, an
        /// unresolvable or invalid arrow, or an arrow without data.
        /// </summary>
        protected override IFrame DoGetEvaluatedObject(IAnnotation owner)
        {
            if (owner == null)
                return Frame.World;
            // make sure arrow is resolvable
            INote note = owner as INote;
            if (note == null)
                return Frame.World;
            ICrossSectionArrow arrow = arrowMoniker.Resolve(owner.Context);
            if (arrow == null || !arrow.IsValid)
                return Frame.World;

            CrossSectionArrowData data = arrow.Data;
            if (data == null)
                return Frame.World;

            Point3D upperLeftContourEndPoint = data.UpperLeftContourEndPoint;
            Point3D upperRightContourEndPoint = data.UpperRightContourEndPoint;
            // The default direction points from the right end toward the left end.
            Direction dir = (upperLeftContourEndPoint - upperRightContourEndPoint).Direction;

            bool isComposite = data.IsComposite;
            // For a composite arrow the direction comes from the first curve for the left note and
            // the last curve for the right note, negated; it applies only if both end curves are
            // lines, otherwise the default stays.
            if (isComposite)
            {
                // in this case we have to take the first segment
                var crvs = data.Curves;
                if(crvs!=null && crvs.Length!=0)
                {
                    var firstCurve = crvs[0];
                    var lastCurve  = crvs[crvs.Length - 1];
                    var firstLine = firstCurve.GetCurve<ILine>();
                    var lastLine = lastCurve.GetCurve<ILine>();
                    if(firstLine != null && lastLine != null)
                    {
                        // for left arrow current line is just the first :-)
                        if (isLeft)
                        {
                            dir = -firstLine.Direction;
                        }
                        else // for right another one
                        {
                            dir = -lastLine.Direction;
                        }
                    }
                }
            }

            // Example: left end (0,0), right end (10,0), dir (-1,0) and offset 2 place the left
            // point at (-2,0) and the right point at (12,0).
            Point3D evaluatedFramePt = isLeft
                ? upperLeftContourEndPoint + initialOffset * dir
                : upperRightContourEndPoint - initialOffset * dir;

            double width = owner.Width;
            // Height is the distance between the text's base and top lines, taken as an absolute
            // value so that their order does not matter.
            double height = Math.Abs(note.NoteText.NominalBaseLineOffset - note.NoteText.NominalTopLineOffset);
            // Moves X left by half the width and Y up by half the height. With width 4, height 2,
            // point (12,0) and a custom origin of (0,0), the origin is (10,1). Z comes from the
            // left end only for a composite left note; every other case uses the right end's Z.
            return new Frame(new Point3D(
                                 customFrame.Origin.X + evaluatedFramePt.X - width / 2.0,
                                 customFrame.Origin.Y + evaluatedFramePt.Y + height / 2.0,
                                 isComposite && isLeft ? upperLeftContourEndPoint.Z : upperRightContourEndPoint.Z),
                             customFrame.DirX,
                             customFrame.DirY);
        }

        /// <summary>
        /// Resolves the arrow in the old context, maps it through the delegate, and takes its
        /// moniker in the new context. Fails if any step yields null. Keeps customFrame, side and
        /// offset, so the user's displacement survives the copy.
        /// </summary>
        public override bool TryCreateRemappedCopy(
            IEvalContext myOldContext,
            IEvalContext myNewContext,
            RemapEvaluation remapDelegate,
            out IEvaluatedAnnotationFrame copy)
        {
            copy = null;
            if (arrowMoniker == null)
                return false;
            // we do custom in order to keep the same drawing view for arrow (sheet)
            ICrossSectionArrow arrow = arrowMoniker.Resolve(myOldContext);
            if (arrow == null)
                return false;
            ICrossSectionArrow newArrow = remapDelegate(arrow) as ICrossSectionArrow;
            if (newArrow == null)
                return false;

            copy = new DrawingViewSectionArrowsFrame(newArrow.GetTargetMoniker(myNewContext), customFrame, isLeft, initialOffset);
            return true;
        }

        /// <summary>
        /// Maps the moniker directly, without resolving the arrow; a result that is not an arrow
        /// moniker makes the copy fail.
        /// </summary>
        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IEvaluatedAnnotationFrame copy)
        {
            copy = null;
            if (arrowMoniker == null)
                return false;
            // we do custom in order to keep the same drawing view for arrow (sheet)
            var newMoniker = remapDelegate(arrowMoniker) as IMoniker<ICrossSectionArrow>;
            if (newMoniker == null)
                return false;

            copy = new DrawingViewSectionArrowsFrame(newMoniker, customFrame, isLeft, initialOffset);
            return true;
        }

        protected override ICollection<IEvaluation> DoGetDeterminants(IAnnotation parent)
        {
            // we have very important to call core method in order to support moving of annotation together with reference point
            ICollection<IEvaluation> evaluationsFromCore = base.DoGetDeterminants(parent);
            // Adds the arrow itself as a determinant, so changes to the arrow re-evaluate this
            // frame.
            ICollection<IEvaluation> ourEvaluations = LocalDeterminants(parent);
            return CombineDeterminantCollections(evaluationsFromCore, ourEvaluations);
        }

        public override bool IsValid(IDocument doc)
        {
            if (!base.IsValid(doc))
                return false;
            if (arrowMoniker == null)
                return false;
            // Valid only when the base is valid and the arrow can still be resolved in doc.
            return arrowMoniker.IsResolvable(doc);
        }

        public override bool Update(IAnnotationDef def)
        {
            bool result = base.Update(def);
            if (!result)
                return false;

            if (arrowMoniker == null)
                return false;

            // update parent - set the def of the view of arrow
            IDocument doc = def.Document;
            IDefinition arrowDef;
            // A resolvable arrow can move the annotation's definition to the arrow's parent when
            // the annotation sits on a different sheet. Unresolvable returns false; any other
            // status falls through and returns true.
            var status = Moniker.TryResolveDefinition(arrowMoniker, doc, out arrowDef);
            switch (status)
            {
                case ExplicitMonikerResolveStatus.Resolvable:
                    var crossSectionArrowDef = arrowDef as ICrossSectionArrowDef;
                    if (crossSectionArrowDef == null)
                        break;
                    var sheetDef = def.Parent as IDrawingSheetDef;
                    var arrowSheetDef = crossSectionArrowDef.Parent;
                    if (sheetDef != null && arrowSheetDef != null && sheetDef != arrowSheetDef)
                    {
                        def.Parent = arrowSheetDef;
                    }
                    break;
                case ExplicitMonikerResolveStatus.Unresolvable:
                    return false;
            }

            return true;
        }

        public override bool IsDependentOn(IAnnotation owner, IEvaluation possibleDeterminant)
        {
            if (base.IsDependentOn(owner, possibleDeterminant))
                return true;
            // Besides the base's determinants, depends only on the exact arrow the moniker
            // resolves to.
            ICrossSectionArrow arrow = possibleDeterminant as ICrossSectionArrow;
            if (arrow == null)
                return false;
            if (arrowMoniker == null)
                return false;
            return arrowMoniker.ResolvesTo(arrow);
        }

        public override bool Equals(IEvaluatedAnnotationFrame other)
        {
            if (ReferenceEquals(this, other))
                return true;
            if (!base.Equals(other))
                return false;
            var c = other as DrawingViewSectionArrowsFrame;
            if (c == null)
                return false;
            // Offsets are compared within tolerance. customFrame is not compared here, so only the
            // base comparison can tell apart two frames that differ only by the user's
            // displacement.
            return arrowMoniker.Equals(c.arrowMoniker) &&
                   isLeft == c.isLeft &&
                   Accuracy.EqualDoubles(initialOffset, c.initialOffset);
        }

        /// <summary>
        /// Returns a new instance built by the copy constructor.
        /// </summary>
        public IEvaluatedAnnotationFrame Clone()
        {
            return new DrawingViewSectionArrowsFrame(this);
        }

        #region Private methods

        /// <summary>
        /// Yields either the single resolved arrow or an empty collection, never null.
        /// </summary>
        private ICollection<IEvaluation> LocalDeterminants(IAnnotation owner)
        {
            if (owner == null)
                return EmptyCollection<IEvaluation>.Default;

            if (arrowMoniker == null)
                return EmptyCollection<IEvaluation>.Default;

            var arrow = arrowMoniker.Resolve(owner.Context);
            if (arrow == null)
                return EmptyCollection<IEvaluation>.Default;

            return CollectionHelper.Create<IEvaluation>(arrow);
        }

        #endregion Private methods

        /// <summary>
        /// This override and the two below return true for every owner: the placement counts as
        /// relative to the reference and can be rotated and translated.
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
}
