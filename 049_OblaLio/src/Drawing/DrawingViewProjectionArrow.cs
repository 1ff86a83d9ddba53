using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    /// <summary>
    /// The projection arrow of a drawing view: the implicit annotation container the view hands out
    /// at index DrawingView.ProjectionArrowContainer. Its geometry is the view's
    /// CachedProjectionArrowData; it holds one note per arrow, a length handle per arrow, and a
    /// side offset handle per arrow when there are two.
    /// </summary>
    internal class DrawingViewProjectionArrow : ImplicitAnnotationContainer, IDrawingViewProjectionArrow
    {
        private readonly IProjectionArrowNote[] notes = new IProjectionArrowNote[2];
        private IProjectionArrowLengthHandle leftLengthHandle;
        private IProjectionArrowLengthHandle rightLengthHandle;
        private IProjectionArrowSideOffsetHandle leftSideHandle;
        private IProjectionArrowSideOffsetHandle rightSideHandle;

        public DrawingViewProjectionArrow(IDrawingView parent)
            : base(parent, DrawingView.ProjectionArrowContainer)
        {
        }

        public new IDrawingView Parent
        {
            get { return (IDrawingView)base.Parent; }
            set { throw ErrorNotSupported; }
        }

        public DrawingView.CachedProjectionArrowData ProjectionArrowData
        {
            get { return Parent.ProjectionArrowData; }
        }

        public double ProjectionNoteOffset
        {
            get { return Parent.ProjectionNoteOffset; }
        }

        /// <summary>
        /// The arrow follows the layer of its view.
        /// </summary>
        public override ILayer Layer
        {
            get { return Parent.Layer; }
            set { }
        }

        /// <summary>
        /// Deleting the arrow is handled by its view, which hides it.
        /// </summary>
        public override void Delete()
        {
            Parent.HandleChildDeletion(this);
        }

        /// <summary>
        /// Deleting a note or a handle of the arrow deletes the arrow.
        /// </summary>
        public override bool HandleChildDeletion(IEvaluation child)
        {
            Delete();
            return true;
        }

        /// <summary>
        /// One note per arrow: null outside 0 to ArrowsCount - 1 or when the arrow data is invalid.
        /// </summary>
        public IProjectionArrowNote GetNote(int index)
        {
            var data = ProjectionArrowData;
            if (!data.IsValid || index < 0 || index >= data.ArrowsCount || index >= notes.Length)
                return null;
            if (notes[index] == null)
                notes[index] = new ProjectionArrowNote(this, index);
            return notes[index];
        }

        public IProjectionArrowLengthHandle GetArrowLengthHandle(bool isLeft)
        {
            if (isLeft)
                return leftLengthHandle ?? (leftLengthHandle = new ProjectionArrowLengthHandle(this, true));
            return rightLengthHandle ?? (rightLengthHandle = new ProjectionArrowLengthHandle(this, false));
        }

        public IProjectionArrowSideOffsetHandle GetArrowSideHandle(bool isLeft)
        {
            if (isLeft)
                return leftSideHandle ?? (leftSideHandle = new ProjectionArrowSideOffsetHandle(this, true));
            return rightSideHandle ?? (rightSideHandle = new ProjectionArrowSideOffsetHandle(this, false));
        }

        /// <summary>
        /// The notes, the length handles of the arrows there are, and the side offset handles,
        /// which apply only to two arrows; each kind only for a TChild that can hold it.
        /// </summary>
        public override IList<TChild> GetChildren<TChild>()
        {
            var data = ProjectionArrowData;
            if (!data.IsValid)
                return EmptyList<TChild>.Default;

            var children = new List<TChild>();
            if (typeof(TChild).IsAssignableFrom(typeof(IProjectionArrowNote)))
            {
                for (int i = 0; i < data.ArrowsCount; i++)
                {
                    var note = GetNote(i);
                    if (note != null)
                        children.Add((TChild)note);
                }
            }
            if (typeof(TChild).IsAssignableFrom(typeof(IProjectionArrowLengthHandle)))
            {
                children.Add((TChild)GetArrowLengthHandle(true));
                if (data.ArrowsCount == 2)
                    children.Add((TChild)GetArrowLengthHandle(false));
            }
            if (data.ArrowsCount == 2 && typeof(TChild).IsAssignableFrom(typeof(IProjectionArrowSideOffsetHandle)))
            {
                children.Add((TChild)GetArrowSideHandle(true));
                children.Add((TChild)GetArrowSideHandle(false));
            }
            return children;
        }

        public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            return SelectionHitList.GetFirstHit(GetHitListOrNull(renderer, cursorRay));
        }

        public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
        {
            return SelectionHit.Empty;
        }

        public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay)
        {
            return GetHitListOrNull(renderer, cursorRay) ?? new SelectionHitList();
        }

        /// <summary>
        /// A hit on the contour between two arrows, or on the arrow itself when there is one; the
        /// arrows of two are their side offset handles' to pick.
        /// </summary>
        public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
        {
            var data = ProjectionArrowData;
            if (!data.IsValid)
                return null;

            SelectionHitList hits = null;
            var chains = data.ArrowsCount == 1 ? data.LeftArrowChains : data.ContourChains;
            if (chains == null)
                return null;
            foreach (ICollection<Point3D[]> chain in chains)
            {
                foreach (Point3D[] polyline in chain)
                {
                    Point3D hitPoint;
                    if (CursorRay.IsSelectPolyline(cursorRay, polyline, out hitPoint))
                    {
                        double distanceAlong = cursorRay.Ray.ProjectPoint(hitPoint).Param;
                        SelectionHitList.AddHit(ref hits, new SelectionHit(this, hitPoint, distanceAlong));
                    }
                }
            }
            return hits;
        }

        /// <summary>
        /// Nearest first, then by the owning views' types and ids; a hit on anything else counts
        /// as equal.
        /// </summary>
        public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other)
        {
            IDrawingViewProjectionArrow otherArrow = other.TargetEvaluation as IDrawingViewProjectionArrow;
            if (otherArrow == null)
                return 0;
            int cmp = myDistanceAway.CompareTo(other.DistanceAway);
            if (cmp != 0)
                return cmp;
            return SelectionHit.CompareTypesAndIds(Parent, otherArrow.Parent);
        }

        public void Highlight(GraphicsScene graphicsScene, SelectionStyle selectionStyle)
        {
            DrawingScene drawingScene = graphicsScene as DrawingScene;
            if (drawingScene != null)
                drawingScene.RenderProjectionArrow(this, selectionStyle);
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }
    }
}
