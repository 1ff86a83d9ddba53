using System;
using System.Diagnostics;
using System.Drawing;
using System.Collections.Generic;
using System.Threading;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Modeler;

namespace OblaLio
{
    #region Datum Target

    /// <summary>
    /// Represents a datum target
    /// Datum targets are commonly used for shaft and bore datum features. In such cases the datum target provides the
    /// computation of the specified point, line or region used for datum establishment.This may be the point on the
    /// cylinder surface that is radially outward from the center axis(for a point type), the diametral element of the
    /// cylinder surface(for a line type)or a portion of the circular area of a cylinder (for a circle type). Other
    /// general shapes may also be used for datum targets for parts whose datum features cannot be regarded as commonly
    /// shaped features
    /// </summary>
    public abstract class DatumTarget : Evaluation, IDatumTarget
    {

        #region Constructors

        /// <summary>
        /// Initiates a new instance of DatumTarget
        /// </summary>
        /// <param name="context">Context for the definition.</param>
        /// <param name="definition">Definition to associate with this datum target.</param>
        protected internal DatumTarget(IEvalContext context, IDatumTargetDef definition)
            : base(context, definition)
        {
        }
        #endregion

        #region Methods

        /// Set initial color for the target.
        protected static void InitializeColor(IDatumTarget target)
        {
            // The creation colour from the detail settings is stored as an override on the
            // definition. A later change to the settings does not recolour targets that already
            // exist.
            IDetailSettings settings = DetailSettingsHelper.GetSettings(target);
            target.MasterOverrideColor = settings.AnnotationCreationColor;
        }


        /// <inheritdoc/>
        public IMoniker<IDatumTarget> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IDatumTarget>(sourceContext);
        }

        #endregion

        #region Events


        /// <summary>
        /// This event is raised when a DatumTarget is first encountered, allowing extensions to update
        /// their state when DatumTarget extension features are created
        /// </summary>
        /// <remarks>
        /// When a DatumTarget is first encountered, this event is raised only once, prior to the first DatumTarget
        /// being created.  It allows extensions with DatumTarget extension features to ensure that their
        /// types exist in a consistent state when they can start to be created.
        /// </remarks>
        public static event EventHandler DatumTargetFirstEncountered;


        // One-time logging
        private static bool datumTargetLogged;

#region Debug logging

        /// <summary>
        /// Raises DatumTargetFirstEncountered once, if it has subscribers.
        /// </summary>
        [Conditional("DEBUG")]
        public static void LogDatumTargetFirstEncountered()
        {
            // Because of the Conditional attribute, calls to this method are removed from builds
            // without DEBUG.
            if (datumTargetLogged)
                return;

            if (DatumTargetFirstEncountered != null)
            {
                DatumTargetFirstEncountered(null, EventArgs.Empty);
                // The flag is set only when a subscriber was actually notified. If no one is
                // listening, a later call can still raise the event.
                datumTargetLogged = true;
            }
        }

#endregion

        #endregion

        #region Properties

        /// <summary>
        /// Moniker for this datum target
        /// </summary>
        public IMoniker<IDatumTarget> Moniker
        {
            get
            {
                return GetMoniker<IDatumTarget>(this.Context);
            }
        }

        /// <summary>
        /// The definition used to create this datum target.
        /// </summary>
        public IDatumTargetDef Definition
        {
            get { return ((IDatumTargetDef)base.Definition); }
        }

        /// <summary>
        /// Name of this instance
        /// </summary>
        public string Name
        {
            get
            {
                if (!NominalHelper.IsAlive(this))
                {
                    // A target that is no longer alive reports "?" and never touches its parent or
                    // caches.
                    return "?"; // return something not null, just in case
                }

                // This must run before the cache is read, so that a relevant state change clears a
                // stale name first.
                CheckUpdate();

                if (cachedName == null)
                {
                    IDatumTargetSetFeature parent = this.Parent as IDatumTargetSetFeature;
                    if (NominalHelper.IsAlive(parent))
                    {
                        // The datum feature is cached in a field through the out parameter, so the
                        // lookup on the parent runs only while the cached feature is not alive.
                        // This field is also what RecordUpdateState later checks.
                        if (NominalHelper.IsAlive(this.datumFeature) || parent.TryGetDatumFeature(out this.datumFeature))
                        {
                            // One pass names every living sibling, not just this one, so later
                            // siblings find their name already cached. The counter grows only for
                            // living targets: with label "A" and targets live, dead, live, the
                            // live ones become "A1" and "A2".
                            int indexer = 0;
                            foreach (IDatumTarget target in parent.GetChildren<IDatumTarget>())
                            {
                                if (NominalHelper.IsAlive(target))
                                {
                                    DatumTarget dt = target as DatumTarget;
                                    dt.cachedName = this.datumFeature.Label + (++indexer).ToString();
                                }
                            }
                        }
                    }

                    // With no living parent or no datum feature, the empty string is cached. It is
                    // not recomputed until Update clears the cache.
                    if (cachedName == null)
                    {
                        cachedName = string.Empty;
                    }
                }
                return cachedName;
            }
            set
            {
                // reserved for future use
            }
        }


        /// <summary>
        /// Specifies if the layer of this target is read only.
        /// </summary>
        public bool IsLayerReadOnly
        {
            get
            {
                return false;
            }
        }


        /// <summary>
        /// Specifies the layer for this target.
        /// </summary>
        public ILayer Layer
        {
            get
            {
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
            set
            {
                // The early return needs both a stored layer id and the same layer. With an empty
                // LayerId, assignment always happens even when the layer already matches. Reading
                // Layer here also refreshes the cached layer.
                if (!Definition.LayerId.IsEmpty && (Layer == value))
                    return;

                cachedLayer = LayerHelper.AssignLayer(value, this);
            }
        }


        bool IHasLayer.IsLocked
        {
            // Reads return the effective lock, which may come from the layer, but writes always go
            // to the definition. A value written here therefore replaces any layer-derived lock.
            get { return ((IHasLocking)this).EffectiveLocking; }
            set { ((IHasLayerDef)Definition).IsLocked = value; }
        }


        ILineStyle IHasLayer.LineStyle
        {
            // Line style is never provided, and values assigned to it are discarded.
            get { return null; }
            set { } // read-only
        }


        LineWeight IHasLayer.LineWeight
        {
            get
            {
                return ((IHasLineWeight)this).EffectiveLineWeight;
            }
            set { ((IHasLayerDef)IDatumTarget.Definition).LineWeight = value; }
        }


        /// <summary>
        /// Returns this typed as the interface, so members implemented explicitly, such as
        /// OverrideLineWeight, can be reached as IDatumTarget.Member.
        /// </summary>
        protected IDatumTarget IDatumTarget
        {
            get { return this; }
        }


        bool? IHasLocking.OverrideLocking
        {
            get { return ((IHasLockingDef)Definition).OverrideLocking; }
            set { ((IHasLockingDef)Definition).OverrideLocking = value; }
        }

        bool IHasLocking.EffectiveLocking
        {
            get
            {
                // A lock state stored on the definition wins over the layer. When it is null, the
                // layer's lock is used, and a target with no layer counts as unlocked.
                var locked = ((IHasLayerDef)Definition).IsLocked;
                if (locked == null)
                {
                    if (((IHasLayer)this).Layer == null)
                        return false;

                    return ((IHasLayer)this).Layer.IsLocked;
                }
                else
                {
                    return locked.GetValueOrDefault();
                }
            }
        }


        Color? IHasMasterColor.MasterOverrideColor
        {
            get { return ((IHasMasterColorDef)Definition).MasterOverrideColor; }
            set { ((IHasMasterColorDef)Definition).MasterOverrideColor = value; }
        }

        LineWeight IHasLineWeight.EffectiveLineWeight
        {
            get
            {
                // A valid override line weight wins. Otherwise the default comes from the detail
                // settings for the annotation type.
                var overriden = IDatumTarget.OverrideLineWeight;
                if (overriden.IsValid)
                    return overriden;

                var settings = DetailSettingsHelper.GetSettings(this);
                return LineWeight.GetDefaultLineweight(settings, UserDetailSettings.AnnotationType);
            }
        }

        LineWeight IHasLineWeight.OverrideLineWeight
        {
            get { return ((IHasLineWeightDef)IDatumTarget.Definition).OverrideLineWeight; }
            set { ((IHasLineWeightDef)IDatumTarget.Definition).OverrideLineWeight = value; }
        }

        bool IHasLineWeight.IsReadOnly
        {
            get { return false; }
        }



        /// <summary>
        /// Call before accessing cached information
        /// Checks to see if the update includes a relevant state update and updates if so
        /// </summary>
        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }
        #endregion

////////////////////////////////////////////////////////////////////////////////////////////////////

        #region Implementation

        /// <inheritdoc/>
        public override void RecordUpdateState(IUpdateState state)
        {
            // Until a datum feature has been found, which happens only in the Name getter, the
            // parent's update state is not recorded and the rename check is skipped.
            if (!NominalHelper.IsAlive(this.datumFeature))
            {
                // if the target is not going to update, nothing to do
                base.RecordUpdateState(state);
                return;
            }

            // Recording can lead back into this method through the parent's state or through
            // Update. The flag makes the nested call return without recording anything.
            if (this.recordUpdateStateInProgress)
                // Re-entrance, don't infinitely recurse
                return;

            bool needToUpdate = false;
            try
            {
                this.recordUpdateStateInProgress = true;

                base.RecordUpdateState(state);
                // Adding the parent's state ties this target's updates to changes in its datum
                // target set.
                state.AddState(this.Parent.UpdateState);

                if (cachedName != null)
                {
                    if (NominalHelper.IsAlive(this.datumFeature))
                    {
                        // Trigger an Update if a renaming is necessary
                        if (!cachedName.StartsWith(this.datumFeature.Label))
                            needToUpdate = true;
                    }
                }

            }
            finally
            {
                // Update runs inside finally while the re-entrance flag is still set, so a
                // RecordUpdateState triggered by Update returns early. The flag is reset even if
                // recording throws.
                if (needToUpdate)
                    Update();

                this.recordUpdateStateInProgress = false;
            }
        }

        #endregion


        #region Properties

        /// <summary>
        /// Face attached to this datum target
        /// </summary>
        public abstract INominalFace Face { get; }

        /// <summary>
        /// Location of this target on its face
        /// </summary>
        public abstract ParamUV ParamUV { get; set; }

        /// <summary>
        /// Rotation of this target about the face normal
        /// </summary>
        public abstract double Rotation { get; set; }

        /// <summary>
        /// Plane of this datum target
        /// </summary>
        public abstract IPlane Plane { get; }

        /// <summary>
        /// Frame of this datum target
        /// </summary>
        public abstract IFrame Frame { get; }
        #endregion

        #region Methods


        /// <summary>
        /// Returns true if this datum target is dependent on eval
        /// </summary>
        /// <param name="eval">Evaluation to test against this datum target</param>
        /// <returns>Returns true if dependent</returns>
        public abstract bool IsDependentOn(IEvaluation eval);

        /// <summary>
        /// Attempts to provide a coordinate for drawing a dimension to this datum target
        /// </summary>
        public abstract bool TryGetAttachmentPoint(out Point3D origin);

        /// <summary>
        /// Gets the bounding box where this datum target lives after undergoing the specified transformation
        /// </summary>
        /// <param name="transf">Transform to consider when testing bounds</param>
        /// <returns>Bounding Box</returns>
        public abstract Box GetBoundingBox(Matrix transf);

        /// <summary>
        /// Transforms this datum target
        /// </summary>
        /// <param name="trans">Transform to apply</param>
        public abstract void Transform(Matrix trans);

        #endregion

        #region Internal Methods

        /// <inheritdoc/>
        public virtual bool TryGetRenderingPolyline(out Point3D[] polyline)
        {
            polyline = null;
            return false;
        }

        /// <inheritdoc/>
        public virtual bool TryGetDWGExportCurves(double hatchScale, out ICollection<ITrimmedCurve> borderCurves, out ICollection<ITrimmedCurve> lineCurves, out ICollection<ITrimmedCurve> otherCurves)
        {
            // Implement this in a sub-class to get the desired behavior.
            borderCurves = lineCurves = otherCurves = EmptyCollection<ITrimmedCurve>.Default;
            return false;
        }


        /// <summary>
        /// Size of the point on the screen. Uses the detail settings
        /// when the definition does not specify a size.
        /// </summary>
        public double PointSize
        {
            get
            {
                // A null size on the definition means the detail settings decide. The setter
                // always stores an explicit value, after which the settings no longer apply.
                double? pointSize = Definition.PointSize;
                if (pointSize != null)
                {
                    return pointSize.Value;
                }
                return DetailSettingsHelper.GetSettings(this).DatumTargetPointSize;
            }
            set
            {
                Definition.PointSize = value;
            }
        }


        /// <inheritdoc/>
        public virtual void Update()
        {
            // Both caches are cleared after the base update, so the next Name or IsValid read
            // recomputes from current state.
            base.Update();
            cachedIsValid = null;
            cachedName = null;
        }


        /// <summary>
        /// Creation version of this datum target
        /// </summary>
        protected BuildVersion.MajorReleaseVersions CreatedInVersion
        {
            get { return ((IVersionedDefinition)this.Definition).CreatedInVersion; }
        }

        public bool IsPlaneImmutable { get { return false; } }

        #endregion

        #region IPlanarEvaluation Members

        /// <inheritdoc/>
        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker
        {
            get { return GetMoniker<IPlanarEvaluation>(this.Context); }
        }

        /// <inheritdoc/>
        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        /// <inheritdoc/>
        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker
        {
            get { return GetMoniker<IPlanarEvaluation>(this.Context); }
        }

        /// <inheritdoc/>
        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        #endregion

        #region IFramedEvaluation Members

        /// <inheritdoc/>
        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get { return GetMoniker<IFramedEvaluation>(this.Context); }
        }

        /// <inheritdoc/>
        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        /// <inheritdoc/>
        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get { return GetMoniker<IFramedEvaluation>(this.Context); }
        }

        /// <inheritdoc/>
        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        #endregion

        /// <inheritdoc/>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance, otherwise the cast throws.
            return new DatumTargetOcc((ITransformInstance)instance, this);
        }


        /// <summary>
        /// Copy datum targets of a NominalBody for a new nominal body (and its parent's datum targets), and create a lookup table
        /// to go the other way. Creating a new datum target does not copy occurrences of the datum targets.
        /// </summary>
        /// <param name="nomBody">The result of a copy operation, the nominal body whose parent's datum targets should be copied.</param>
        /// <param name="copyBody">The original body, whose IDatumTargets are to be copied</param>
        /// <param name="datumTargetsMap">The dictionary to collate the copied datum targets alongside their old counterpart datum targets.</param>
        public static void CopyNominalBodyDatumTargets(INominalBody nomBody, INominalBody copyBody,
                                                        CopyTracker copyTracker, out Dictionary<IDatumTarget, IDatumTarget> datumTargetsMap)
        {
            // The map is always created, so callers get an empty map when nothing is copied. Keys
            // are the source targets and values are their copies.
            datumTargetsMap = new Dictionary<IDatumTarget, IDatumTarget>();

            // Targets come from the parent of nomBody, and each is copied only if its face has a
            // counterpart found through the copy tracker.
            foreach (IDatumTarget dt in nomBody.Parent.GetChildren<IDatumTarget>())
            {
                ICollection<OblaLio.INominalFace> newFaces = null;

                List<INominalFace> copiedFaces = new List<INominalFace>();
                copiedFaces.Add(dt.Face);

                if (OblaLio.NominalBody.TryGetNewFaces(nomBody, copyBody, copyTracker, copiedFaces, out newFaces))
                {
                    IDatumTargetPoint dtPoint = dt as IDatumTargetPoint;
                    // Types are tested in the order point, line, circle, and the first match
                    // decides. A target of any other type is neither copied nor entered in the
                    // map.
                    IDatumTargetLine dtLine = (dtPoint == null) ? dt as IDatumTargetLine : null;
                    IDatumTargetCircle dtCircle = (dtPoint == null && dtLine == null) ? dt as IDatumTargetCircle : null;

                    IDatumTarget newDt = null;

                    if (dtPoint != null)
                    {
                        // Only the first of the new faces is used, and the UV location is carried
                        // over unchanged.
                        newDt = DatumTargetPoint.Create(CollectionHelper.GetFirstMember(newFaces), dt.ParamUV, dtPoint.Radius,
                                                        dtPoint.Width, dtPoint.Height, dtPoint.DatumTargetPointType, false);
                    }
                    else if (dtLine != null)
                    {
                        newDt = DatumTargetLine.Create(CollectionHelper.GetFirstMember(newFaces), dt.ParamUV, dtLine.Rotation);
                    }
                    else if (dtCircle != null)
                    {
                        newDt = DatumTargetCircle.Create(CollectionHelper.GetFirstMember(newFaces), dt.ParamUV, dtCircle.Rotation, dtCircle.DatumTargetCircleType);
                    }

                    if (newDt != null)
                    {
                        datumTargetsMap[dt] = newDt;

                        IDatumTargetOcc dto = newDt as IDatumTargetOcc;
                        if (dto != null)
                        {
                            IDatumTarget master = dto.Master;
                        }
                    }
                }
            }
        }


        #region Variables

        private bool recordUpdateStateInProgress;
        private string cachedName;
        private IDatumFeature datumFeature;
        private ILayer cachedLayer;
        private CachedDataState cachedDataState = new CachedDataState();

        #endregion



        #region IValidEvaluation Members

        /// <summary>
        /// Indicates whether the Evaluation is valid.
        /// </summary>
        /// <remarks>
        /// Evaluations that obey the Valid property must cache that result.
        /// </remarks>
        public bool IsValid
        {
            get
            {
                CheckUpdate();

                // Validity is computed once and kept until Update. A target is valid exactly when
                // it has a frame.
                if (!cachedIsValid.HasValue)
                {
                    cachedIsValid = Frame != null;
                }
                return cachedIsValid.Value;
            }
        }

        #endregion



        #region IDeleteParent Members

        /// <inheritdoc/>
        public virtual bool HandleChildDeletion(IEvaluation child)
        {
            // Deleting any child deletes this target itself. Returning true reports the deletion
            // as handled.
            Delete();
            return true;
        }

        #endregion

        private System.Nullable<bool> cachedIsValid;

    }
    #endregion

    /// <summary>
    /// Occurrence of a datum target
    /// </summary>
    class DatumTargetOcc : TransformOcc, IDatumTargetOcc
    {
        #region Constructors

        /// <summary>
        /// Initiates a new instance of DatumTargetOcc
        /// </summary>
        /// <param name="instance">Instance that this will be a part of</param>
        /// <param name="original">Original for this occurrence</param>
        public DatumTargetOcc(ITransformInstance instance, IDatumTarget original)
            : base(instance, original)
        {
        }
        #endregion

        #region Methods


        /// <summary>
        /// Point size is shared with the master, so setting it on one occurrence affects every
        /// occurrence of that master.
        /// </summary>
        public double PointSize { get { return Master.PointSize; } set { Master.PointSize = value; } }

        /// <inheritdoc/>
        public bool HandleChildDeletion(IEvaluation child)
        {
            return ((IDeleteParent)Master).HandleChildDeletion(child);
        }

        #endregion

        #region Properties

        /// <inheritdoc/>
        IHasLayer IOccurrence<IHasLayer>.Master { get { return Master; } }
        /// <inheritdoc/>
        IHasLayer IOccurrence<IHasLayer>.Original { get { return Original; } }
        /// <inheritdoc/>
        IHasVisibility IOccurrence<IHasVisibility>.Master { get { return Master; } }
        /// <inheritdoc/>
        IHasVisibility IOccurrence<IHasVisibility>.Original { get { return Original; } }


        /// <summary>
        /// Face that this occurrence was applied to.
        /// </summary>
        public INominalFace Face
        {
            get
            {
                // The face comes from the original and is mapped into this occurrence, while
                // ParamUV and Rotation read and write the master directly.
                return GetOccurrence(Original.Face);
            }
        }

        /// <summary>
        /// Location of this target on its face, when applicable.
        /// </summary>
        public ParamUV ParamUV
        {
            get { return Master.ParamUV; }
            set { Master.ParamUV = value; }
        }


        /// <inheritdoc/>
        public bool IsDependentOn(IEvaluation eval)
        {
            IOccurrence occ = eval as IOccurrence;
            if (occ == null)
                return false;

            // Dependency is judged between originals, so an evaluation that is not an occurrence
            // never counts as a dependency.
            return Original.IsDependentOn(occ.Original);
        }


        /// <inheritdoc/>
        public void Transform(Matrix transform)
        {
            ((ITransformable)Master).Transform(transform);
        }

        /// <inheritdoc/>
        public virtual bool TryGetDWGExportCurves(double hatchScale, out ICollection<ITrimmedCurve> borderCurves, out ICollection<ITrimmedCurve> lineCurves, out ICollection<ITrimmedCurve> otherCurves)
        {
            borderCurves = lineCurves = otherCurves = EmptyCollection<ITrimmedCurve>.Default;
            ICollection<ITrimmedCurve> masterBorderCurves, masterLineCurves, masterOtherCurves;
            if (Master.TryGetDWGExportCurves(hatchScale, out masterBorderCurves, out masterLineCurves, out masterOtherCurves))
            {
                // TransformFromMaster maps master coordinates into this occurrence, and each curve
                // from the master is rebuilt with it.
                Matrix trans = TransformFromMaster;
                // Null entries in the master collections stay null and are not transformed.
                borderCurves = CollectionHelper.ConvertAll<ITrimmedCurve, ITrimmedCurve>(
                    masterBorderCurves, delegate (ITrimmedCurve input) { return input == null ? null : TrimmedCurve.Create(input, trans); });
                lineCurves = CollectionHelper.ConvertAll<ITrimmedCurve, ITrimmedCurve>(
                    masterLineCurves, delegate (ITrimmedCurve input) { return input == null ? null : TrimmedCurve.Create(input, trans); });
                otherCurves = CollectionHelper.ConvertAll<ITrimmedCurve, ITrimmedCurve>(
                    masterOtherCurves, delegate (ITrimmedCurve input) { return input == null ? null : TrimmedCurve.Create(input, trans); });
                // Success requires all three converted collections to exist, even if the master
                // reported success.
                return borderCurves != null && lineCurves != null && otherCurves != null;
            }
            return false;
        }

        /// <inheritdoc/>
        public bool TryGetRenderingPolyline(out Point3D[] polyline)
        {
            // Each master point p becomes TransformFromMaster * p. On failure, polyline is left as
            // the master call set it.
            if (Master.TryGetRenderingPolyline(out polyline))
            {
                Matrix trans = TransformFromMaster;
                List<Point3D> result = new List<Point3D>();
                foreach (Point3D point in polyline)
                {
                    result.Add(trans * point);
                }
                polyline = result.ToArray();
                return true;
            }
            return false;
        }


        /// <inheritdoc/>
        public bool TryGetAttachmentPoint(out Point3D origin)
        {
            if (Master.TryGetAttachmentPoint(out origin))
            {
                // The master's attachment point is moved into this occurrence's coordinates. On
                // failure, origin keeps the master's value.
                origin = TransformFromMaster * origin;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Plane of the master, transformed into this occurrence
        /// </summary>
        public IPlane Plane
        {
            get
            {
                IPlane plane = ((IPlanarEvaluation)Master).Plane;
                if (plane != null)
                {
                    // The result is a transformed copy, and the master's plane is not changed.
                    return plane.CreateTransformedCopy(TransformFromMaster);
                }

                return null;
            }
        }

        /// <inheritdoc/>
        public double Rotation
        {
            get { return Master.Rotation; }
            set { Master.Rotation = value; }
        }

        public bool IsPlaneImmutable { get { return ((IPlanarEvaluation)Master).IsPlaneImmutable; } }
        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker { get { return GetMoniker<IPlanarEvaluation>(this.Context); } }
        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        { return GetMoniker<IPlanarEvaluation>(sourceContext); }
        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker
        { get { return GetMoniker<IPlanarEvaluation>(this.Context); } }
        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        { return GetMoniker<IPlanarEvaluation>(sourceContext); }
        #endregion

        public Box GetBoundingBox(Matrix trans)
        {
            // The occurrence transform is applied first and the caller's after it. A master point
            // p is boxed at trans * (TransformFromMaster * p).
            return Master.GetBoundingBox(trans * TransformFromMaster);
        }


        /// <summary>
        /// Derived items are not available on an occurrence, and reading them always throws.
        /// </summary>
        public IList<IDerivedGeometry> Items
        { get { throw new NotSupportedException(); } }

        public IMoniker<IDatumTarget> Moniker
        {
            get { return GetMoniker<IDatumTarget>(this.Context); }
        }
        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        { get { return GetMoniker<IFramedEvaluation>(this.Context); } }

        /// <summary>
        /// Creates an occurrence of this occurrence.
        /// </summary>
        /// <param name="instance">The instance that will own the newly created occurrence.</param>
        /// <returns>The occurrence.</returns>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new DatumTargetOcc((ITransformInstance)instance, this);
        }

        IMoniker<IDatumTarget> IHasMoniker<IDatumTarget>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetTargetMoniker(sourceContext);
        }
        IDatumTarget IOccurrence<IDatumTarget>.Original { get { return Original; } }
        /// <summary>
        /// Evaluation on which this occurrence is based
        /// </summary>
        public new IDatumTarget Master
        {
            get { return ((IDatumTarget)base.Master); }
        }

        /// <summary>
        /// Evaluation on which this occurrence is based
        /// </summary>
        public new IDatumTarget Original
        {
            get { return ((IDatumTarget)base.Original); }
        }
        IDatumTarget IOccurrence<IDatumTarget>.Master { get { return Master; } }

        /// <summary>
        /// The definition is not available because DatumTargetOcc is a None-Definition Evaluation.
        /// This member exist here exclusively to meet the requirements of the IDatumTarget interface.
        /// </summary>
        public IDatumTargetDef Definition { get { return null; } }



        IMoniker<IDatumTarget> IHasMoniker<IDatumTarget>.Moniker { get { return Moniker; } }
        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        { return GetMoniker<IFramedEvaluation>(sourceContext); }
        public IMoniker<IDatumTarget> GetTargetMoniker(IEvalContext sourceContext)
        { return GetMoniker<IDatumTarget>(sourceContext); }
        #region IFramedEvaluation Members

        /// <inheritdoc/>
        public IFrame Frame
        {
            get
            {
                IFrame frame = ((IFramedEvaluation)Master).Frame;
                if (frame != null)
                {
                    // The result is a transformed copy, and a null master frame gives a null frame
                    // here.
                    return frame.CreateTransformedCopy(TransformFromMaster);
                }

                return null;
            }
        }

        /// <inheritdoc/>
        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get { return GetMoniker<IFramedEvaluation>(this.Context); }
        }

        /// <inheritdoc/>
        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        #endregion
        #region IValidEvaluation Members

        /// <inheritdoc/>
        public bool IsValid { get { return ((IValidEvaluation)Master).IsValid; } }

        #endregion


        #region IVisible


        /// <summary>
        /// The Layer used for this target.
        /// </summary>
        public ILayer Layer { get { return ((IHasLayer)Master).Layer; } set { ((IHasLayer)Master).Layer = value; } }

        /// <summary>
        /// Indicates if the Layer of this Target can be modified.
        /// </summary>
        public bool IsLayerReadOnly { get { return ((IHasLayer)Master).IsLayerReadOnly; } }

        /// <summary>
        /// Gets or sets the lock state of the object.  
        /// Locked objects can be shown or hidden, but not modified.
        /// </summary> 
        /// <remarks> If the layer is locked, this will also be locked.  
        /// If this property is set and Layer is non-null, the Layer is unlocked, and this property is false, 
        /// the Effective Lock state will be unlocked, despite the locked status of the Layer.
        /// </remarks>
        public bool IsLocked { get { return ((IHasLayer)Master).IsLocked; } set { ((IHasLayer)Master).IsLocked = value; } }

        /// <summary>
        /// The LineStyle used for the Target.
        /// </summary>
        public ILineStyle LineStyle { get { return ((IHasLayer)Master).LineStyle; } set { ((IHasLayer)Master).LineStyle = value; } }

        /// <summary>
        /// The LineWeight used for the Target.
        /// </summary>
        public LineWeight LineWeight { get { return ((IHasLayer)Master).LineWeight; } set { ((IHasLayer)Master).LineWeight = value; } }


        /// <summary>
        /// Lock, colour and line-weight state are all held by the master, so changes made through
        /// any occurrence apply to the master and to every occurrence of it.
        /// </summary>
        public bool? OverrideLocking { get { return ((IHasLocking)Master).OverrideLocking; } set { ((IHasLocking)Master).OverrideLocking = value; } }
        public bool EffectiveLocking { get { return ((IHasLocking)Master).EffectiveLocking; } }


        public Color? MasterOverrideColor { get { return ((IHasMasterColor)Master).MasterOverrideColor; } set { ((IHasMasterColor)Master).MasterOverrideColor = value; } }

        public LineWeight OverrideLineWeight { get { return ((IHasLineWeight)Master).OverrideLineWeight; } set { ((IHasLineWeight)Master).OverrideLineWeight = value; } }
        public LineWeight EffectiveLineWeight { get { return ((IHasLineWeight)Master).EffectiveLineWeight; } }
        public bool IsReadOnly { get { return ((IHasLineWeight)Master).IsReadOnly; } }

        /// <summary>
        /// The name is the master's, so all occurrences of a target show the same name.
        /// </summary>
        public string Name { get { return ((IHasName)Master).Name; } set { ((IHasName)Master).Name = value; } }

        #endregion
    }

}
