/*
 * Marks a single point for imprinting. It holds the point, the evaluations the point belongs to
 * (evals), the target evaluations and a length tolerance. Update and UpdateProblemArea re-map both
 * collections in place after the model changes. Update follows survivors that still pass within
 * tolerance of the point, and UpdateProblemArea follows an id-keyed table of modified entities.
 * Hit testing, box selection, bounds and rendering all work from the point alone, and selection
 * points come from the targets whose parent is not among evals.
 */
namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using Collections;
    using Commands;
    using Geometry;

    internal class ImprintPointProblemArea : SphereProblemArea<IEvaluation>, IImprintPointProblemArea, IImprintProblemArea
    {
        private readonly Point3D point;
        /// <summary>
        /// Only the second constructor overrides this default; being readonly, it can change only
        /// during construction.
        /// </summary>
        private readonly double imprintTolerance = Accuracy.LengthAccuracy;
        /// <summary>
        /// This pixel radius sets both the hit-test sphere and the large spot; the base class
        /// receives the helper's own minimum instead.
        /// </summary>
        private const int minSphereRadiusPixels = 15;
        /// <summary>
        /// Both collections are kept by reference, so clearing and refilling them in Update or
        /// UpdateProblemArea also changes the caller's collections.
        /// </summary>
        private readonly ICollection<IEvaluation> targetEvals;
        private readonly ICollection<IEvaluation> evals;

        public ImprintPointProblemArea( UIObject parent, ICollection<IEvaluation> evals, Point3D point, ICollection<IEvaluation> targetEvals )
            : base( parent, evals, null, SphereProblemAreaHelper.MinSphereRadiusPixels, 55 )
        {
            this.point = point;
            this.targetEvals = targetEvals;
            this.evals = evals;
        }

        /// <summary>
        /// Chains to the first constructor and then replaces the default tolerance.
        /// </summary>
        public ImprintPointProblemArea( UIObject parent, ICollection<IEvaluation> evals, Point3D point, ICollection<IEvaluation> targetEvals, double imprintTolerance )
            : this( parent, evals, point, targetEvals )
        {
            this.imprintTolerance = imprintTolerance;
        }

        /// <summary>
        /// Yields one point per target whose parent is not in Evals. For example, with targets A
        /// (parent in Evals) and B (parent not in Evals), only B gives a point.
        /// </summary>
        public override System.Collections.Generic.ICollection<SelectionPoint> SelectionPoints
        {
            get
            {
                var selectionPoints = new List<SelectionPoint>();

                foreach ( var evaluation in TargetEvals )
                {
                    if ( !Evals.Contains( evaluation.Parent ) )
                    {
                        selectionPoints.Add( new SelectionPoint( evaluation, SelectionInfo ) );
                    }
                }
                return selectionPoints;
            }
        }

        public ICollection<IEvaluation> TargetEvals
        {
            get
            {
                return targetEvals;
            }
        }

        public ICollection<IEvaluation> Evals
        {
            get
            {
                return evals;
            }
        }

        /// <summary>
        /// Each evaluation from the walk is kept unconditionally when it is the original itself. A
        /// survivor is kept only if projecting the point onto it lands within the tolerance. The
        /// hash sets drop duplicates when two evaluations share a survivor, and a survivor that is
        /// not ISpatial makes the cast throw.
        /// </summary>
        public void Update()
        {
            var oldEvals = new HashSet<IEvaluation>();
            foreach ( var evaluation in evals )
            {
                foreach ( var child in evaluation.WalkSelfOrSurvivors )
                {
                    if ( child != evaluation )
                    {
                        Point3D oldPoint = ( (ISpatial) child ).ProjectPoint( point );
                        if ( oldPoint.IsInVicinity( point, imprintTolerance ) )
                        {
                            oldEvals.Add( child );
                        }
                    }
                    else
                    {
                        oldEvals.Add( child );
                    }
                }
            }
            // The set is filled completely before the collection is cleared, because changing
            // evals while it is being enumerated would throw.
            evals.Clear();
            evals.AddUnique( oldEvals );

            var newTargets = new HashSet<IEvaluation>();
            foreach ( var evaluation in targetEvals )
            {
                foreach ( var child in evaluation.WalkSelfOrSurvivors )
                {
                    if ( child != evaluation )
                    {
                        Point3D oldPoint = ( (ISpatial) child ).ProjectPoint( point );
                        if ( oldPoint.IsInVicinity( point, imprintTolerance ) )
                        {
                            newTargets.Add( child );
                        }
                    }
                    else
                    {
                        newTargets.Add( child );
                    }
                }
            }
            targetEvals.Clear();
            targetEvals.AddUnique( newTargets );
        }

        public double ImprintTolerance
        {
            get { return imprintTolerance; }

        }

        public bool IsFixed { get; set; }

        public Point3D Point
        {
            get
            {
                return point;
            }
        }

        public override bool ProvidesBoxSelection
        {
            get { return true; }
        }

        public override bool IsBoxSelected( PickBoxInfo pickBoxInfo )
        {
            return PickBoxHelper.SelectPoint( pickBoxInfo, point );
        }

        /// <summary>
        /// Each old entity is swapped for whatever GetModifiedEntity returns from the table. If two
        /// old entities map to the same one, the set keeps only one copy.
        /// </summary>
        public void UpdateProblemArea( Dictionary<int, List<IEvaluation>> idToEvalsInfo )
        {
            var tempModifiedEvals = new HashSet<IEvaluation>();

            foreach ( var oldEval in evals )
            {
                tempModifiedEvals.Add( ShareTopologyHelper.GetModifiedEntity( oldEval, idToEvalsInfo ) );
            }

            evals.Clear();
            evals.AddUnique( tempModifiedEvals );

            var newEvals = new HashSet<IEvaluation>();
            foreach ( var oldEval in targetEvals )
            {
                newEvals.Add( ShareTopologyHelper.GetModifiedEntity( oldEval, idToEvalsInfo ) );
            }
            targetEvals.Clear();
            targetEvals.AddUnique( newEvals );
        }

        /// <summary>
        /// Returns no hit for a dead area. The sphere radius is the pixel radius in model units;
        /// for example, a pixel size of 0.002 at the point gives 15 × 0.002 = 0.03.
        /// </summary>
        public override SelectionHit GetFirstHit( IGraphics graphics, ICursorRay cursorRay )
        {
            if ( !IsAlive )
            {
                return SelectionHit.Empty;
            }

            double newRadius;
            if ( ShowSphere( graphics, out newRadius ) )
            {
                if ( CursorRay.IsSelectSphere( cursorRay, point, newRadius ) )
                {
                    return new SelectionHit( this, point, cursorRay.Ray );
                }
            }
            else
            {
                if ( CursorRay.IsSelectPoint( cursorRay, point ) )
                {
                    return new SelectionHit( this, point, cursorRay.Ray );
                }
            }

            return SelectionHit.Empty;
        }

        /// <summary>
        /// A cube with half-width equal to the tolerance around the point. For example, point (1,
        /// 2, 3) with tolerance 0.01 gives corners (0.99, 1.99, 2.99) and (1.01, 2.01, 3.01).
        /// </summary>
        protected override Box ComputeSingleBodyBoundingBox()
        {
            return new Box( point.X - imprintTolerance, point.Y - imprintTolerance, point.Z - imprintTolerance,
                point.X + imprintTolerance, point.Y + imprintTolerance, point.Z + imprintTolerance );
        }

        protected override Box ComputeEvalsBoundingBox()
        {
            // Joining the same cube onto an empty box gives the evaluation bounds as that cube.
            return Box.Empty + new Box( point.X - imprintTolerance, point.Y - imprintTolerance, point.Z - imprintTolerance,
                point.X + imprintTolerance, point.Y + imprintTolerance, point.Z + imprintTolerance );
        }

        protected Color CustomProblemColor
        {
            get
            {
                // Alpha 80 keeps the colour translucent: dark green when excluded, red otherwise.
                return IsExcluded ? Color.FromArgb( 80, Color.FromArgb( 60, 128, 60 ) ) : Color.FromArgb( 80, Color.Red );
            }
        }

        protected Color CustomSelectedProblemColor
        {
            get
            {
                return IsExcluded ? Color.FromArgb( 200, Color.Green ) : Color.FromArgb( 200, Color.Red );
            }
        }

        public override bool Render( IGraphics graphics, double pixelSize, bool highlight )
        {
            if ( !IsAlive )
            {
                return true;
            }

            // The 15-pixel spot in the base colours is drawn first, then a 4-pixel spot in the
            // custom colours on top, so the small spot stays visible. Render returns true even for
            // a dead area.
            Color drawColor = ( Selected || highlight ) ? SelectedProblemColor : ProblemColor;
            graphics.DrawSpot( point, minSphereRadiusPixels, drawColor );

            Color drawCustomColor = ( Selected || highlight ) ? CustomSelectedProblemColor : CustomProblemColor;
            graphics.DrawSpot( point, 4, drawCustomColor );
            return true;
        }

        /// <summary>
        /// Converts the fixed pixel radius into model units using the pixel size at the point.
        /// </summary>
        private bool ShowSphere( IGraphics graphics, out double newRadius )
        {
            double scale = graphics.GetPixelSize( point );
            newRadius = minSphereRadiusPixels * scale;
            return true;
        }

        public override IProblemArea Clone()
        {
            // The copy has no parent and shares both collections with this instance. It gets the
            // default tolerance and an unset IsFixed.
            return new ImprintPointProblemArea( null, Evals, point, targetEvals );
        }
    }
}
