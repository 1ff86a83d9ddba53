using System.Drawing;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Selectable handle at the start of one arrow of a drawing view's projection arrow, away from
    /// the axis; dragging it sets the arrows' length (DrawingView.ProjectionArrowLength).
    /// </summary>
    internal class ProjectionArrowLengthHandle : ImplicitEvaluation<IProjectionArrowLengthHandle>, IProjectionArrowLengthHandle
    {
        private readonly bool isLeft;

        public ProjectionArrowLengthHandle(IDrawingViewProjectionArrow parent, bool isLeft)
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
        /// The arrow's start, the end away from the axis.
        /// </summary>
        public Point3D Location
        {
            get
            {
                var data = Data;
                if (!data.IsValid)
                    return Point3D.Origin;
                return isLeft ? data.LeftArrowStart : data.RightArrowStart;
            }
        }

        private Point3D EndLocation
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
        /// The arrow from its start to its end on the axis; it is drawn at its document size, so
        /// pixelSize is not needed.
        /// </summary>
        public bool TryGetGeometry(double pixelSize, out Point3D[] arrow)
        {
            if (!Data.IsValid)
            {
                arrow = null;
                return false;
            }
            arrow = new Point3D[] { Location, EndLocation };
            return true;
        }

        /// <summary>
        /// From the arrow's start toward its end; false when the two coincide.
        /// </summary>
        public bool TryGetArrowDirection(out Direction arrowDir)
        {
            arrowDir = Direction.Zero;
            if (!Data.IsValid)
                return false;
            arrowDir = (EndLocation - Location).Direction;
            return !arrowDir.IsZero;
        }

        public override bool Equals(object obj)
        {
            ProjectionArrowLengthHandle that = obj as ProjectionArrowLengthHandle;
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
            return new ProjectionArrowLengthHandleMoniker<TEvaluation>(((IHasMoniker<IDrawingView>)Parent.Parent).GetTargetMoniker(sourceContext), isLeft);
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
        /// A hit when the cursor picks the handle's location, ordered by its parameter along the
        /// ray.
        /// </summary>
        public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
        {
            SelectionHitList list = null;
            if (Data.IsValid)
            {
                Point3D loc = Location;
                if (CursorRay.IsSelectPoint(cursorRay, loc))
                {
                    double distanceAlong = cursorRay.Ray.ProjectPoint(loc).Param;
                    SelectionHitList.AddHit(ref list, new SelectionHit(this, loc, distanceAlong));
                }
            }
            return list;
        }

        /// <summary>
        /// Nearest along the ray first, then the left handle before the right.
        /// </summary>
        public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other)
        {
            IProjectionArrowLengthHandle thatEval = other.TargetEvaluation as IProjectionArrowLengthHandle;
            if (thatEval == null)
                return 0;
            int compare = myDistanceAlong.CompareTo(other.DistanceAlong);
            if (compare != 0)
                return compare;
            return thatEval.IsLeft.CompareTo(IsLeft);
        }

        /// <summary>
        /// The arrow head at the handle's location, emphasized as the projection arrows' tips are
        /// drawn (their heads sit at the arrows' starts).
        /// </summary>
        public void Highlight(GraphicsScene graphicsScene, SelectionStyle selectionStyle)
        {
            DrawingScene drawingScene = graphicsScene as DrawingScene;
            var data = Data;
            if (drawingScene == null || !data.IsValid || data.ArrowView == null)
                return;
            Direction arrowDir;
            TryGetArrowDirection(out arrowDir);
            double lineWeight;
            double? secondaryLineWeight;
            double tipsLineWeight;
            LineStyleHelper.GetEffectiveLineWeightByObjectType((IEvaluation)data.ArrowView, UserDetailSettings.ProjectionArrowTipsType, LineWeight.Thick, null, out lineWeight, out secondaryLineWeight, out tipsLineWeight);
            drawingScene.DrawCrossSectionArrowLengthHandle(data.SectionPlane, true, arrowDir, data.ArrowSize, Location, lineWeight, selectionStyle, Color.Black);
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
