using System.Drawing;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Selectable handle along one of the two arrows of a drawing view's projection arrow;
    /// dragging it offsets that arrow sideways (DrawingView.ProjectionArrowLeftSideOffset /
    /// ProjectionArrowRightSideOffset).
    /// </summary>
    internal class ProjectionArrowSideOffsetHandle : ImplicitEvaluation<IProjectionArrowSideOffsetHandle>, IProjectionArrowSideOffsetHandle
    {
        private readonly bool isLeft;

        public ProjectionArrowSideOffsetHandle(IDrawingViewProjectionArrow parent, bool isLeft)
            : base(parent)
        {
            this.isLeft = isLeft;
        }

        public new IDrawingViewProjectionArrow Parent
        {
            get { return (IDrawingViewProjectionArrow)base.Parent; }
            set { throw ErrorNotSupported; }
        }

        public bool IsLeft
        {
            get { return isLeft; }
        }

        private DrawingView.CachedProjectionArrowData Data
        {
            get { return Parent.ProjectionArrowData; }
        }

        /// <summary>
        /// The arrow's start, away from the axis.
        /// </summary>
        public Point3D StartLocation
        {
            get
            {
                var data = Data;
                if (!data.IsValid)
                    return Point3D.Origin;
                return isLeft ? data.LeftArrowStart : data.RightArrowStart;
            }
        }

        /// <summary>
        /// The arrow's end, on the line that joins the two arrows.
        /// </summary>
        public Point3D EndLocation
        {
            get
            {
                var data = Data;
                if (!data.IsValid)
                    return Point3D.Origin;
                return isLeft ? data.LeftArrowEnd : data.RightArrowEnd;
            }
        }

        public IPlane Plane
        {
            get
            {
                var data = Data;
                return data.IsValid ? data.SectionPlane : null;
            }
        }

        /// <summary>
        /// From the arrow's start toward its end; false when the two coincide.
        /// </summary>
        public bool TryGetArrowDirection(out Direction arrowDir)
        {
            arrowDir = Direction.Zero;
            if (!Data.IsValid)
                return false;
            arrowDir = (EndLocation - StartLocation).Direction;
            return !arrowDir.IsZero;
        }

        public override bool Equals(object obj)
        {
            ProjectionArrowSideOffsetHandle that = obj as ProjectionArrowSideOffsetHandle;
            if (that == null)
                return false;
            return Equals(that.Parent, Parent) && that.isLeft == isLeft;
        }

        public override int GetHashCode()
        {
            return Parent.GetHashCode() ^ isLeft.GetHashCode();
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new ProjectionArrowSideOffsetHandleMoniker<TEvaluation>(((IHasMoniker<IDrawingView>)Parent.Parent).GetTargetMoniker(sourceContext), isLeft);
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
        /// A hit when the cursor picks the arrow between its start and end, ordered by the picked
        /// point's parameter along the ray.
        /// </summary>
        public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
        {
            SelectionHitList list = null;
            if (Data.IsValid)
            {
                Point3D[] arrow = new Point3D[] { StartLocation, EndLocation };
                Point3D point;
                if (CursorRay.IsSelectPolyline(cursorRay, arrow, out point))
                {
                    double distanceAlong = cursorRay.Ray.ProjectPoint(point).Param;
                    SelectionHitList.AddHit(ref list, new SelectionHit(this, point, distanceAlong));
                }
            }
            return list;
        }

        /// <summary>
        /// Nearest along the ray first, then the left handle before the right.
        /// </summary>
        public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other)
        {
            IProjectionArrowSideOffsetHandle thatEval = other.TargetEvaluation as IProjectionArrowSideOffsetHandle;
            if (thatEval == null)
                return 0;
            int compare = myDistanceAlong.CompareTo(other.DistanceAlong);
            if (compare != 0)
                return compare;
            return thatEval.IsLeft.CompareTo(IsLeft);
        }

        public void Highlight(GraphicsScene graphicsScene, SelectionStyle selectionStyle)
        {
            DrawingScene drawingScene = graphicsScene as DrawingScene;
            if (drawingScene != null)
                drawingScene.DrawProjectionArrowSideOffsetHandle(this, selectionStyle, Color.Black);
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }

        public override void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            // A change to the arrow marks the handle stale.
            if (Parent != null && !Parent.IsDeleted)
                state.AddState(Parent.UpdateState);
        }
    }
}
