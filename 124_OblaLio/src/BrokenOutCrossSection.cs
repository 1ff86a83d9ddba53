/*
 * Evaluates a broken-out cross section: a plane placed Depth behind a point derived from a region,
 * turned by an orientation transform instance, plus a boundary curve carried onto that plane.
 * Create builds a definition from its inputs and evaluates it in the parent's context. The
 * evaluation keeps its inputs on the definition and caches derived values in fields. SectionPlane
 * combines CurrentAttachmentPoint, OrientationToPaper and Depth, and Plane, Frame, the geometry
 * queries and BoundaryCurveProjectionInModelSpace all build on it. Update clears these caches but
 * keeps the last plane, and when inputs cannot be evaluated each derived value falls back to the
 * last one stored on the definition.
 */
namespace OblaLio
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using OblaLio.Geometry;
    using OblaLio.Modeler;

    /// <summary>
    /// The moniker members differ only in the type argument passed to GetMoniker, and the planar
    /// and framed views all derive from SectionPlane.
    /// </summary>
    public class BrokenOutCrossSection : CrossSection, IBrokenOutCrossSection, IGeometric, IBounded, ITransformable, IScalable, IFramedEvaluation, IPlanarEvaluation
    {
        /// <summary>
        /// Set only after a subscriber has been notified, so while it stays true the event is not
        /// raised again for the life of the type.
        /// </summary>
        private static bool brokenOutSectionLogged = false;
        /// <summary>
        /// Raised with a null sender and empty arguments the first time
        /// LogBrokenOutCrossSectionFirstEncountered finds a subscriber.
        /// </summary>
        public static event EventHandler BrokenOutSectionSectionFirstEncountered;

        [Conditional("DEBUG")]
        internal static void LogBrokenOutCrossSectionFirstEncountered()
        {
            // NOTE: This code is compiled for only for debug configurations 
            if (brokenOutSectionLogged)
            {
                return;
            }

            // With no subscriber the flag stays false, so a handler attached later still receives
            // the first notification.
            if (BrokenOutSectionSectionFirstEncountered != null)
            {
                BrokenOutSectionSectionFirstEncountered(null, EventArgs.Empty);
                brokenOutSectionLogged = true;
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "API function")]
        public static IBrokenOutCrossSection Create(IEvaluation parent, CompositeCurve boundaryCurve, IDerivedPointGeometry boundaryAttachmentPoint, IMoniker<ITransformInstance> orientationMoniker, double depth)
        {
            // parent is checked before its Definition and Context are read.
            Argument.IsNotNull("parent", parent);
            // The definition is built from the parent's definition and the given inputs, then
            // evaluated in the parent's context; the caller receives that evaluation, not the
            // definition.
            return new BrokenOutCrossSectionDef(parent.Definition, boundaryCurve, boundaryAttachmentPoint, orientationMoniker, depth).GetEvaluation(parent.Context);
        }

        /// <summary>
        /// Boundary curve carried onto the section plane; built lazily and cleared by Update.
        /// </summary>
        private CompositeCurve cachedBoundaryCurveProjectionInModelSpace;
        /// <summary>
        /// Cache and key for Orientation: the last resolved transform instance and the moniker it
        /// came from, both passed by reference to the evaluation helper. Update does not clear
        /// either of them.
        /// </summary>
        private ITransformInstance cachedArrowOrientationElement;
        private IMoniker<ITransformInstance> lastArrowOrientationElementMoniker;
        /// <summary>
        /// Cached OrientationToPaper result; null means it has not been read since the last Update.
        /// </summary>
        private Matrix orientationTransform;
        /// <summary>
        /// Cached attachment point; no value means it must be derived again on the next read.
        /// </summary>
        private Point3D? currentAttachmentPoint;
        /// <summary>
        /// Cached section plane; null until SectionPlane computes it or restores it from the
        /// definition.
        /// </summary>
        private IPlane plane;
        /// <summary>
        /// Plane from the previous evaluation, kept across Update so that an equal new plane can be
        /// replaced by this instance.
        /// </summary>
        private IPlane previousPlane;

        protected internal BrokenOutCrossSection(IEvalContext context, IBrokenOutCrossSectionDef def) : base(context, def)
        {
        }

        #region IBasePlanarCrossSection Members
        /// <summary>
        /// Each interface gets its own moniker from GetMoniker with that interface as type
        /// argument; the Moniker properties use this evaluation's Context, the GetTargetMoniker
        /// methods the context passed in.
        /// </summary>
        IMoniker<IBasePlanarCrossSection> IHasMoniker<IBasePlanarCrossSection>.Moniker
        {
            get
            {
                return this.GetMoniker<IBasePlanarCrossSection>(Context);
            }
        }

        IMoniker<IBasePlanarCrossSection> IHasMoniker<IBasePlanarCrossSection>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBasePlanarCrossSection>(sourceContext);
        }

        IMoniker<IBasePlanarCrossSection> IBasePlanarCrossSection.Moniker
        {
            get
            {
                return this.GetMoniker<IBasePlanarCrossSection>(Context);
            }
        }

        IMoniker<IBasePlanarCrossSection> IBasePlanarCrossSection.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBasePlanarCrossSection>(sourceContext);
        }
        #endregion

        #region IBrokenOutCrossSection Members

        /// <summary>
        /// Occurrences wrap this section together with the instance, which must be an
        /// ITransformInstance or the cast throws InvalidCastException.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new BrokenOutCrossSectionOcc((ITransformInstance)instance, this);
        }

        public IMoniker<IBrokenOutCrossSection> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBrokenOutCrossSection>(sourceContext);
        }

        public IMoniker<IBrokenOutCrossSection> Moniker
        {
            get
            {
                return this.GetMoniker<IBrokenOutCrossSection>(Context);
            }
        }

        /// <summary>
        /// Narrows the base definition to the broken-out kind; every input property below reads and
        /// writes through it.
        /// </summary>
        public IBrokenOutCrossSectionDef Definition
        {
            get
            {
                return (IBrokenOutCrossSectionDef)(base.Definition);
            }
        }

        IBasePlanarCrossSectionDef IBasePlanarCrossSection.Definition
        {
            get
            {
                return (IBasePlanarCrossSectionDef)(base.Definition);
            }
        }
        #endregion

        #region IDatumBase Members

        /// <summary>
        /// Always reports a reference datum; assigned values are discarded.
        /// </summary>
        public DatumType Type
        {
            get
            {
                return DatumType.Reference;
            }
            set
            {
            }
        }


        /// <summary>
        /// Always false; the setter ignores its value.
        /// </summary>
        public bool CoverCurves
        {
            get
            {
                return false;
            }
            set
            {
            }
        }
        #endregion

        #region IGeometric Members

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get
            {
                return this.GetMoniker<IGeometric>(Context);
            }
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get
            {
                return this.GetMoniker<IGeometric>(Context);
            }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        public bool IsReversed
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Implementation of IQueriable<IGeometry>

        /// <summary>
        /// Succeeds exactly when SectionPlane yields a plane, including a plane restored from the
        /// definition.
        /// </summary>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = Plane;
            return geometry != null;
        }

        /// <summary>
        /// Null when there is no plane or when the plane is not a TGeometry.
        /// </summary>
        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return Plane as TGeometry;
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return Plane is TGeometry;
        }

        #endregion

        #region Implementation of IBounded

        /// <summary>
        /// Reports an empty box whatever transform is passed.
        /// </summary>
        public virtual Box GetBoundingBox(Matrix transf)
        {
            return Box.Empty;
        }

        #endregion

        #region Implementation of ITransformable

        /// <summary>
        /// Leaves the section unchanged; its plane depends only on attachment point, orientation
        /// and depth.
        /// </summary>
        public virtual void Transform(Matrix transform)
        {
        }

        #endregion

        #region Implementation of IScalable

        /// <summary>
        /// Makes no change, like Transform.
        /// </summary>
        public void Scale(NonUniformScale scale)
        {
        }


        #endregion
        #region IDatumPlanarBase Members
        IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.Moniker
        {
            get
            {
                return this.GetMoniker<IDatumPlanarBase>(Context);
            }
        }

        IMoniker<IDatumPlanarBase> IHasMoniker<IDatumPlanarBase>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IDatumPlanarBase>(sourceContext);
        }
        #endregion

        #region IPlanarEvaluation Members
        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker
        {
            get
            {
                return this.GetMoniker<IPlanarEvaluation>(Context);
            }
        }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        /// <summary>
        /// Same object as SectionPlane, so it follows the same caching and fallback rules.
        /// </summary>
        public IPlane Plane
        {
            get
            {
                return SectionPlane;
            }
        }

        /// <summary>
        /// Reports true without consulting the plane.
        /// </summary>
        public bool IsPlaneImmutable
        {
            get
            {
                return true;
            }
        }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker
        {
            get
            {
                return this.GetMoniker<IPlanarEvaluation>(Context);
            }
        }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IPlanarEvaluation>(sourceContext);
        }
        #endregion

        #region IFramedEvaluation Members
        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get
            {
                return this.GetMoniker<IFramedEvaluation>(Context);
            }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IFramedEvaluation>(sourceContext);
        }

        /// <summary>
        /// Builds a new Frame on each read from the plane's origin and axes; null when no plane is
        /// available.
        /// </summary>
        public IFrame Frame
        {
            get
            {
                IPlane plane = Plane;
                if (plane == null)
                    return null;
                return new Frame(plane.Origin, plane.DirX, plane.DirY);
            }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get
            {
                return this.GetMoniker<IFramedEvaluation>(Context);
            }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IFramedEvaluation>(sourceContext);
        }
        #endregion

        /// <summary>
        /// Extends the base state with the update states of every evaluation the attachment point
        /// is derived from and of the orientation instance, so those inputs are recorded together
        /// with the base entries.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);

            if (this.RegionAttachmentPoint != null)
            {
                // The cast needs the attachment point to implement IHasDeterminants; otherwise
                // InvalidCastException is thrown.
                foreach (IEvaluation eval in ((IHasDeterminants)this.RegionAttachmentPoint).Determinants(this.Context))
                {
                    state.AddState(eval.UpdateState);
                }
            }

            if (this.Orientation != null)
            {
                state.AddState(this.Orientation.UpdateState);
            }
        }

        public void Update()
        {
            // make sure previous plane is the plane before we reset it
            if (this.plane != null)
            {
                // Only a non-null plane is kept, so two Updates in a row still leave the last
                // computed plane as previousPlane.
                previousPlane = this.plane;
            }
            // Clearing these four caches makes the next read of each property derive it again; the
            // orientation instance cache is left to its moniker check.
            this.plane = null;
            this.orientationTransform = null;
            this.currentAttachmentPoint = null;
            this.cachedBoundaryCurveProjectionInModelSpace = null;

            // The base update runs only after this class's caches are already empty.
            base.Update();
        }

        public CompositeCurve BoundaryCurveProjectionInModelSpace
        {
            get
            {
                // No boundary curve means no projection, decided before any cache work.
                CompositeCurve boundaryCurve = this.BoundaryCurve;
                if (boundaryCurve == null)
                {
                    return null;
                }

                // CheckUpdate runs before the cache field is read; Update is what clears it.
                this.CheckUpdate();

                if (this.cachedBoundaryCurveProjectionInModelSpace == null)
                {
                    IPlane sectionPlane = this.SectionPlane;
                    // Without a plane the result is null and nothing is cached, so the next read
                    // tries again.
                    if (sectionPlane == null)
                        return null;
                    // The matrix is built from the plane's origin and axes and carries the curve
                    // from the section view's coordinates into model space.
                    Matrix matrix = Matrix.CreateTransformToFrame(sectionPlane.Origin, sectionPlane.DirX, sectionPlane.DirY);
                    this.cachedBoundaryCurveProjectionInModelSpace = boundaryCurve.CreateTransformedCopy(matrix);
                }
                return this.cachedBoundaryCurveProjectionInModelSpace;
            }
        }

        public ITransformInstance Orientation
        {
            get
            {
                // The cache field and the last moniker are passed by reference so the helper can
                // update both; the moniker is read from the definition on every call.
                return EvaluationHelper.GetCachedEvaluation(this.Context, this.Definition.OrientationMoniker, ref this.cachedArrowOrientationElement, ref this.lastArrowOrientationElementMoniker);
            }
        }

        public override string Name
        {
            get
            {
                // The name lives on the definition, not on the evaluation.
                return ((IHasName)this.Definition).Name;
            }
            set
            {
                ((IHasName)this.Definition).Name = value;
            }
        }

        /// <summary>
        /// The derived point that attaches the section to the donut hole
        /// </summary>
        public IDerivedPointGeometry RegionAttachmentPoint
        {
            get
            {
                return this.Definition.RegionAttachmentPoint;
            }
            set
            {
                this.Definition.RegionAttachmentPoint = value;
            }
        }


        /// <summary>
        /// The defining path of the broken out view, specified in the section view's coordinate system.
        /// </summary>
        public CompositeCurve BoundaryCurve
        {
            get
            {
                return this.Definition.BoundaryCurve;
            }
            set
            {
                this.Definition.BoundaryCurve = value;
            }
        }


        public Matrix OrientationToPaper
        {
            get
            {
                // CheckUpdate runs first, as in every cached property here.
                this.CheckUpdate();
                if (this.orientationTransform == null)
                {
                    // With a live orientation its transform is cached and also saved on the
                    // definition; without one the last saved transform is used, which may itself
                    // be null and leaves the cache empty for the next read.
                    if (this.Orientation != null)
                    {
                        this.orientationTransform = this.Orientation.Transform;
                        this.Definition.LastEvaluatedArrowViewOrientation = this.orientationTransform;
                    }
                    else
                    {
                        this.orientationTransform = this.Definition.LastEvaluatedArrowViewOrientation;
                    }
                }
                return this.orientationTransform;
            }
        }

        /// <summary>
        /// Gets or sets the distance between the donut hole plane and the section view plane.
        /// </summary>
        public double Depth
        {
            get
            {
                return this.Definition.Depth;
            }
            set
            {
                this.Definition.Depth = value;
            }
        }

        private Point3D? CurrentAttachmentPoint
        {
            get
            {
                this.CheckUpdate();
                if (!currentAttachmentPoint.HasValue)
                {
                    // Derived without the lifted form; a derived point's origin becomes the
                    // attachment point and is saved on the definition for later fallback.
                    IPointCurve point = this.RegionAttachmentPoint.GetDerivedGeometry(this.Context, /*useLifted*/ false);
                    if (point != null)
                    {
                        currentAttachmentPoint = point.Origin;
                        this.Definition.LastEvaluatedPoint = currentAttachmentPoint;
                    }
                    else
                    {
                        // When the point cannot be derived the last saved point is reused; if none
                        // was saved this stays empty and the next read tries again.
                        currentAttachmentPoint = this.Definition.LastEvaluatedPoint;
                    }
                }
                return currentAttachmentPoint;
            }
        }

        public IPlane SectionPlane
        {
            get
            {
                this.CheckUpdate();
                if (this.plane == null)
                {
                    // Reading these two properties can fill their own caches and update the values
                    // stored on the definition.
                    Point3D? attachmentPoint = this.CurrentAttachmentPoint;
                    Matrix orientation = this.OrientationToPaper;
                    if (orientation != null && attachmentPoint != null)
                    {
                        // Inverting the paper orientation maps paper X and Y back into model
                        // directions; auxDir, their cross product, is the plane normal.
                        Direction dirX = orientation.Inverse * Direction.DirX;
                        Direction dirY = orientation.Inverse * Direction.DirY;
                        Direction auxDir = Direction.Cross(dirX, dirY);
                        // The origin sits Depth behind the attachment point along the normal: with
                        // identity orientation, attachment point (2, 3, 5) and Depth 1, auxDir is
                        // (0, 0, 1) and the origin is (2, 3, 4).
                        this.plane = new Plane(attachmentPoint.Value - auxDir * Depth, dirX, dirY);
                    }

                    // This is done because in some cases the plane returned here is equal to the
                    // previous one but not identical. That will cause views to be redone needlessly.
                    if (this.plane != null)
                    {
                        if (OblaLio.Geometry.Plane.EqualForms(this.plane, this.previousPlane))
                        {
                            this.plane = this.previousPlane;
                        }
                        // Only a freshly computed plane is saved on the definition.
                        this.Definition.LastEvaluatedPlane = this.plane;
                    }
                    else
                    {
                        // If the orientation or the point is missing, the last saved plane is
                        // used; it can be null, and then the next read computes again.
                        this.plane = this.Definition.LastEvaluatedPlane;
                    }

                    // Recorded even within one evaluation, so the next computation compares
                    // against this result.
                    this.previousPlane = this.plane;
                }
                return this.plane;
            }
        }
    }
}
