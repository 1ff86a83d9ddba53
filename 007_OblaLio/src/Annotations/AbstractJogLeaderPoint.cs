/*
 * A leader point whose position is derived from another point in the same parent's point list: its
 * location is that point's location plus Distance times OffsetDirection. Subclasses store the
 * index, distance and direction, and this class turns them into a position. TrySetPoint goes the
 * other way, turning a wanted position into a direction and distance. The computed location is
 * cached until Update clears it.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Annotations
{
    public abstract class AbstractJogLeaderPoint : AnnotationLeaderPoint, IAbstractJogLeaderPoint
    {
        /// <summary>
        /// Holds the last computed location; null means it must be recomputed from the determinant
        /// on the next read.
        /// </summary>
        private Point3D? cachedLocation;

        protected internal AbstractJogLeaderPoint(IEvalContext context, IAbstractJogLeaderPointDef def)
         : base(context, def)
        {
        }

        public IMoniker<IAbstractJogLeaderPoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IAbstractJogLeaderPoint>(sourceContext);
        }

        public IMoniker<IAbstractJogLeaderPoint> Moniker
        {
            get { return this.GetMoniker<IAbstractJogLeaderPoint>(this.Context); }
        }

        public IAbstractJogLeaderPointDef Definition
        {
            get { return (IAbstractJogLeaderPointDef)base.Definition; }
        }

        private IList<Pair<IAnnotationLeaderPoint, Point3D>> BackupDependentPoints()
        {
            int selfIndex = this.Index;

            foreach (IAnnotationLeaderPoint point in this.Parent.Points)
            {
                IAbstractJogLeaderPoint jogPoint = point as IAbstractJogLeaderPoint;

                if (jogPoint == null)
                    continue;

                if (jogPoint.DeterminantIndex == selfIndex)
                {}
            }

            return EmptyArray<Pair<IAnnotationLeaderPoint, Point3D>>.Default;
        }

        private void RestoreDependentPoints(IList<Pair<IAnnotationLeaderPoint, Point3D>> backups)
        {
            if (backups == null)
                return;

            foreach (Pair<IAnnotationLeaderPoint, Point3D> entry in backups)
            {
                IAbstractJogLeaderPoint jogPoint = entry.First as IAbstractJogLeaderPoint;

                if (jogPoint == null)
                    continue;
            }
        }

        public bool TrySetPoint(Point3D value)
        {
            IList<Pair<IAnnotationLeaderPoint, Point3D>> dependentPoints = this.BackupDependentPoints();

            // Without a determinant there is nothing to measure from, so the move is refused and
            // nothing changes.
            IAnnotationLeaderPoint target = this.Determinant;

            if (target == null)
                return false;

            Point3D oldValue = target.Location;
            Vector diff = value - oldValue;

            // A zero offset has no direction, so the stored direction and distance are left as
            // they are.
            if (diff == Vector.Zero)
                return false;

            this.OffsetDirection = diff.Direction;

            // Reads the direction back from the subclass rather than reusing diff.Direction, so
            // Distance is measured along whichever direction the subclass actually kept.
            Direction offsetDirection = this.OffsetDirection;

            // Example: with the determinant at (0,0,0) and value (3,4,0), diff is (3,4,0) and
            // Distance becomes its projection onto the stored direction.
            this.Distance = Vector.Dot(offsetDirection, diff);

            this.RestoreDependentPoints(dependentPoints);

            return true;
        }

        public abstract int DeterminantIndex { get; }
        public abstract double Distance { get; set;}
        public abstract Direction OffsetDirection { get; set;}

        public IAnnotationLeaderPoint Determinant
        {
            get
            {
                int deterIndex = this.DeterminantIndex;

                // An out-of-range index yields null rather than throwing, and IsValid and Location
                // both depend on that null.
                if (deterIndex < 0 || deterIndex >= this.Parent.Points.Count)
                    return null;

                return this.Parent.Points[deterIndex];
            }
        }

        public override System.Collections.Generic.ICollection<IEvaluation> Determinants
        {
            get { return CollectionHelper.CreateNonNull<IEvaluation>(this.Determinant); }
        }

        public override Point3D Location
        {
            get
            {
                this.CheckUpdate();

                if (this.cachedLocation.HasValue)
                    return this.cachedLocation.Value;

                IAnnotationLeaderPoint determinant = this.Determinant;

                // With no determinant the origin is returned and nothing is cached, so a later
                // read tries again.
                if (determinant == null)
                    return Point3D.Origin;

                Point3D result = determinant.Location;

                this.cachedLocation = result + this.Distance * this.OffsetDirection;

                return this.cachedLocation.Value;
            }
        }

        public override Direction Direction
        {
            // The point has no direction of its own, so the zero direction is returned.
            get { return Direction.Zero; }
        }

        public override bool IsValid
        {
            get { return this.Determinant != null; }
        }

        public override AttachmentDirectionType NaturalDirectionType
        {
            get { return AttachmentDirectionType.Normal; }
        }

        public void Update()
        {
            base.Update();
            // The cache is cleared after the base update, so the next Location read recomputes
            // from the current determinant.
            this.cachedLocation = null;
        }
    }
}
