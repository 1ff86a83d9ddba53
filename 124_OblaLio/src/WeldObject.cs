/*
 * Implements the evaluation side of a weld: it caches weld geometry, its weld points and the
 * weld's layer, and forwards each edit (parameters, transform, point moves and deletions) to the
 * WeldObjectDef definition before invalidating those caches. The Geometry getter is the hub: it
 * snapshots the weld's update state in a WeldGeometryUpdateState and compares it with the snapshot
 * taken when the cached geometry was built. Failing that, it tries the geometry stored on the
 * definition before calling the subclass's makeWeldGeometry. Each result and its snapshot are
 * handed back to the definition through RecordWeldGeometryUpdateState, while
 * SetUpdateStateAndGeometryFromDef seeds the cache from the definition. Subclasses supply the
 * occurrence type, the typed definition and the geometry builder.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    #region WeldObject

    /// <summary>
    /// The internal implementation of the behavior of an IWeldObject evaluation, 
    /// separated from the ultimate type for scalability purposes.
    /// </summary>
    public abstract class WeldObject : Evaluation, IWeldObject
    {
        #region preload hook

        /// <summary>
        /// Set only after a subscriber has received the event, so calls made before anyone
        /// subscribes leave it false and a later call can still raise the event.
        /// </summary>
        static bool weldLogged;

        /// <summary>
        /// Raised the first time a weld is encountered.
        /// </summary>
        public static event EventHandler WeldFirstEncountered;

        /// <summary>
        /// Raises WeldFirstEncountered once, in debug builds.
        /// </summary>
        [Conditional("DEBUG")]
        internal static void LogWeldFirstEncountered()
        {
            // The Conditional attribute removes calls to this method from builds without DEBUG
            // defined; once the event has been raised, later calls return here.
            if (weldLogged)
                return;

            var e = System.EventArgs.Empty;
            if (WeldFirstEncountered != null)
            {
                WeldFirstEncountered(null, e);
                weldLogged = true;
            }
        }
        #endregion

        #region constructors
        protected WeldObject(IEvalContext context, IDefinition def) : base(context, def)
        {
            // Each evaluation owns its own point cache; it starts unfilled and is populated by
            // RefreshCache when Geometry builds or adopts geometry.
            _points = new WeldPointCache(this);
        }

        #endregion

        #region IEvalulation Members

        /// <inheritdoc />
        public sealed override IOccurrence CreateOccurrence (IInstance instance)
        {
            // The cast requires a transform instance; any other IInstance implementation throws
            // InvalidCastException here.
            return CreateOcurrenceImp ((ITransformInstance)instance, this);
        }
        #endregion
        #region IWeldObject Members

        /// <inheritdoc />
        public IMoniker<IWeldObject> Moniker => GetMoniker<IWeldObject>(Context);

        /// <inheritdoc />
        public IMoniker<IWeldObject> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IWeldObject>(sourceContext);
        }

        /// <inheritdoc />
        public new IWeldObjectDef Definition => GetDefinitionImpl((IWeldObjectDef)base.Definition);

        /// <inheritdoc />
        public OblaLio.Modeler.AWeldData Parameters => WeldObjectDefinition.Parameters;

        /// <inheritdoc />
        public void UpdateParams(OblaLio.Modeler.AWeldData newData)
        {
            // The definition is changed first; TryResetCaches then drops the geometry and points
            // derived from the old parameters, so the next Geometry read rebuilds them.
            WeldObjectDefinition.UpdateParams(this, newData);
            TryResetCaches();
        }

        /// <inheritdoc />
        public void Transform(Matrix transform)
        {
            // need to handle this here in case Weld has no points.
            // (PointCloudWeld)
            if (transform.IsIdentity)
                return;
            WeldObjectDefinition.Transform(transform);
            TryResetCaches();
        }

        internal void SetPoint(IWeldPoint p0, Point3D newPos)
        {
            WeldObjectDefinition.SetPoint(p0, newPos);
            TryResetCaches();
        }

        internal void DeletePoint(IWeldPoint p0)
        {
            // Unlike TryResetCaches, this removes only the deleted point from the cache and keeps
            // weldGeometry; clearing the flag and resetting the snapshot to a default value, whose
            // null refList makes it empty, forces the next Geometry read to take a fresh snapshot
            // and decide whether the geometry still holds.
            WeldObjectDefinition.DeletePoint(p0);
            _points.Remove(p0);
            geometryIsUpToDate = false;
            lastGeometryUpdateState = default(WeldGeometryUpdateState);
        }
        #endregion

        #region IHasLayer Members

        protected IWeldObject Weld => this;

        /// <inheritdoc />
        public bool IsLayerReadOnly => false;

        /// <inheritdoc />
        public ILayer Layer
        {
            get
            {
                // Each read passes the cached layer to LayerHelper and stores whatever layer it
                // returns, so later reads start from the refreshed value.
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
            set
            {
                // Skips reassignment only when the definition already names a layer and that layer
                // equals the new value; with an empty LayerId the value is always assigned, even
                // if it equals the current layer.
                if (!Weld.Definition.LayerId.IsEmpty && Layer == value)
                    return;
                cachedLayer = LayerHelper.AssignLayer(value, this);
            }
        }

        bool IHasLayer.IsLocked
        {
            // The definition's own nullable lock wins; without one the layer's lock is used, and a
            // weld with neither reports locked.
            get => ((IHasLayerDef)Definition).IsLocked ?? Layer?.IsLocked ?? true;
            set => ((IHasLayerDef)Definition).IsLocked = value;
        }

        /// <inheritdoc />
        ILineStyle IHasLayer.LineStyle
        {
            // The weld supplies no line style or weight of its own: these getters return fixed
            // values and the setters ignore what they are given.
            get => null;
            set { }
        }

        /// <inheritdoc />
        LineWeight IHasLayer.LineWeight
        {
            get => LineWeight.None;
            set { }
        }

        private ILayer cachedLayer = null;

        #endregion

        #region IHasSuppressState Members

        public bool CanSuppress => true;

        #endregion

        #region Delay update opts
        /// <summary>
        /// Checks to see if an update is required, and performs it if it is.
        /// </summary>
        protected void CheckUpdate()
        {
            // Delegates to the cached-data state, which decides whether this evaluation needs
            // updating; Geometry calls this before reading any cache.
            cachedDataState.CheckUpdate(this);
        }

        private CachedDataStateInDefAndEval cachedDataState;
        #endregion
        #region related geometry checking
        /// <summary>
        /// The condition under which this either should or should not be updated represents a snapshot of the current state of 
        /// the related parts, which is all we have.
        /// </summary>
        [Serializable]
        private struct SingleRefUpdateState
        {
            public static readonly SingleRefUpdateState Empty = new SingleRefUpdateState();
            /// <summary>
            /// Snapshots one referenced evaluation: the persistent id of its definition's update
            /// state, resolved in the reference's own document, plus the transform from the master.
            /// An identity transform is replaced by Matrix.Identity before it is stored, and a null
            /// transform stays null.
            /// </summary>
            public SingleRefUpdateState(IEvaluation reference, Matrix transformFromMaster)
            {
                try
                {
                    var refDoc = reference.Context.Document;
                    masterUpdateState = refDoc.GetPersistentId(reference.Definition.UpdateState);
                    this.transformFromMaster = (transformFromMaster != null && transformFromMaster.IsIdentity) ? Matrix.Identity : transformFromMaster;
                }
                catch (Exception)
                {
                    // Any exception, including the NullReferenceException from a null reference
                    // argument, leaves the snapshot as the Empty value.
                    this = Empty;
                }
            }
            private PersistentId MasterUpdateState => masterUpdateState;

            #region members

            private readonly PersistentId masterUpdateState;
            private readonly Matrix transformFromMaster;
            #endregion

            private Matrix TransformFromMaster => transformFromMaster;

            /// <summary>
            /// Emptiness depends only on the master update id; the transform plays no part.
            /// </summary>
            public bool IsEmpty => masterUpdateState == PersistentId.Empty;

            /// <summary>
            /// XOR of the two field hashes, with a null transform contributing nothing.
            /// </summary>
            public override int GetHashCode()
            {
                var result = masterUpdateState.GetHashCode();
                if (transformFromMaster != null)
                    result ^= transformFromMaster.GetHashCode();

                return result;
            }

            public bool Equals(SingleRefUpdateState other)
            {
                // Both fields must match: the master's update state and the transform, each
                // compared with its type's own != operator.
                if (masterUpdateState != other.masterUpdateState)
                    return false;

                if (transformFromMaster != other.transformFromMaster)
                    return false;

                return true;
            }
            public override bool Equals(object obj)
            {
                return (obj is SingleRefUpdateState) && Equals((SingleRefUpdateState)obj);
            }
            public override string ToString()
            {
                try
                {
                    return String.Format("{0}, trans={1}", masterUpdateState.ToString(), transformFromMaster);
                }
                catch (Exception ex)
                {
                    return ex.Message;
                }
            }

            public static bool operator ==(SingleRefUpdateState a, SingleRefUpdateState b)
            {
                return a.Equals(b);
            }

            public static bool operator !=(SingleRefUpdateState a, SingleRefUpdateState b)
            {
                return !a.Equals(b);
            }
        }
        /// <summary>
        /// The condition under which the geometry should or should not be updated represents a snapshot of the current state of 
        /// the weld object parameters and any locations within the weld object definitions where the datum was used to create the object.
        /// </summary>
        [Serializable]
        public struct WeldGeometryUpdateState
        {
            public static readonly WeldGeometryUpdateState Empty = new WeldGeometryUpdateState();

            readonly SingleRefUpdateState[] refList;
            readonly ObjectId weldUpdateState;


            /// <summary>
            /// Snapshots the weld: a null parent gives an empty weld state and a null reference
            /// list; otherwise it records the definition's UpdateState and copies the gathered
            /// reference states into the refList array.
            /// </summary>
            public WeldGeometryUpdateState(IWeldObject parent)
            {
                try
                {
                    if (parent == null)
                    {
                        weldUpdateState = ObjectId.Empty;
                        refList = null;
                    }
                    else
                    {
                        var unowned = new List<SingleRefUpdateState>();

                        weldUpdateState = (parent.Definition as IDefinition).UpdateState;
                        refList = unowned.ToArray();
                    }
                }
                catch (Exception)
                {
                    // An exception while reading the definition leaves the Empty state instead of
                    // propagating out of the Geometry getter.
                    this = Empty;
                }
            }

            public bool IsEmpty
            {
                get
                {
                    // A snapshot counts as empty, and so is never accepted for reuse, when it has
                    // no reference entries, no weld update state, or any entry that is itself
                    // empty; for example, a default value with refList null is empty.
                    if (refList == null || refList.Length == 0 || weldUpdateState.IsEmpty)
                        return true;

                    foreach (var e in refList)
                    {
                        if (e.IsEmpty)
                            return true;
                    }
                    return false;
                }
            }
            /// <summary>
            /// XOR of the weld state hash and each entry's hash; it ignores entry order while
            /// Equals compares entries by position, which still gives equal values equal hashes.
            /// </summary>
            public override int GetHashCode()
            {
                var result = 0;
                result ^= weldUpdateState.GetHashCode();
                if (refList != null)
                    foreach (var s in refList)
                        result ^= s.GetHashCode();

                return result;
            }

            public bool Equals(WeldGeometryUpdateState other)
            {
                try
                {
                    if (weldUpdateState != other.weldUpdateState)
                        return false;

                    // Compares array references first: the same array or two nulls skip the
                    // element loop and count as equal; one null against an array is unequal;
                    // otherwise the lengths and then each entry, position by position, must match.
                    if (refList != other.refList)
                    {
                        if (refList == null || other.refList == null)
                            return false;
                        if (refList.Length != other.refList.Length)
                            return false;
                        for (var i = 0; i < refList.Length; i++)
                        {
                            if (refList[i] != other.refList[i])
                                return false;
                        }
                    }
                    return true;
                }
                catch (Exception)
                {
                    // An exception during comparison counts as a mismatch, which in Geometry makes
                    // the cached geometry be discarded.
                    return false;
                }
            }
            public static bool operator ==(WeldGeometryUpdateState a, WeldGeometryUpdateState b)
            {
                return a.Equals(b);
            }

            public static bool operator !=(WeldGeometryUpdateState a, WeldGeometryUpdateState b)
            {
                return !a.Equals(b);
            }

            public override bool Equals(object obj)
            {
                return (obj is WeldGeometryUpdateState) && Equals((WeldGeometryUpdateState)obj);
            }
            public override string ToString()
            {
                return String.Format("{0}, reflist.Length={1}", weldUpdateState, refList == null ? "null" : refList.Length.ToString());
            }
        }
        #endregion
        #region Update management

        /// <inheritdoc />
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
        }

        /// <inheritdoc />
        public new void Update()
        {
            // Only the flag is cleared after the base update, so the cached geometry is kept until
            // the next Geometry read compares snapshots and decides whether to discard it.
            base.Update();
            // need to recalculate geometry 
            geometryIsUpToDate = false;
        }

        /// <inheritdoc />
        public void UpdateCreatedInVersionToLatest()
        {
            WeldObjectDefinition.UpdateCreatedInVersionToLatest();
        }

        /// <summary>
        /// Clears static caches that are always invalid after handling a delta. 
        /// Individual weld types will need to create new methods that can detect which caches
        /// are actually dirty.
        /// </summary>
        public void TryResetCaches()
        {
            // Acts only when there is something to clear, and then drops the geometry, the
            // up-to-date flag, the snapshot and all cached points together so none of them
            // outlives the others.
            if (weldGeometry != null || geometryIsUpToDate)
            {
                weldGeometry = null;
                geometryIsUpToDate = false;
                lastGeometryUpdateState = default(WeldGeometryUpdateState);
                _points.Clear();
            }
        }

        #endregion

        #region WeldObject implementation tools

        /// <summary>
        /// Casts the typed definition returned by Definition to the concrete WeldObjectDef; if
        /// GetDefinitionImpl returns another type, every member that uses this throws
        /// InvalidCastException.
        /// </summary>
        WeldObjectDef WeldObjectDefinition => (WeldObjectDef)this.Definition;

        #endregion

        #region Geometry and Post Export Methods
        /// <summary>
        /// Must be overriden by base classes to return the implementation class
        /// for the instance.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <param name="weldObject">The weldObject.</param>
        protected abstract IOccurrence CreateOcurrenceImp(ITransformInstance instance, WeldObject weldObject);


        /// <summary>
        /// Must be overriden by base classes to return the implementation class
        /// for the parameters.
        /// </summary>
        protected abstract IWeldObjectDef GetDefinitionImpl(IWeldObjectDef definition);
        #endregion

        internal void SetUpdateStateAndGeometryFromDef(WeldGeometryUpdateState defUpdateState, IWeldGeometry defGeometry)
        {
            // The seed is ignored when the snapshot is empty or the geometry is missing or
            // invalid, so an unusable pair never replaces the current cache.
            if (defUpdateState.IsEmpty)
                return;

            if (defGeometry == null || !defGeometry.IsValid)
                return;

            lastGeometryUpdateState = defUpdateState;
            weldGeometry = defGeometry;
            geometryIsUpToDate = false; // everything still needs to be checked.
        }
        #region IWeldObject Geometry Members
        /// <inheritdoc />
        public IWeldGeometry Geometry
        {
            get
            {
                CheckUpdate(); // latest geometry relies on cached references
                bool allowCheckStored = true;
                // geometry maybe dirty because new weld points cube have been handled, a new definition has been loaded etc.
                if (weldGeometry != null)
                {
                    // Cached geometry is re-validated when it is not marked current or its
                    // snapshot is empty; for example, after Update() clears the flag, a fresh
                    // snapshot equal to the last one and geometry that is still valid leave the
                    // cache untouched.
                    if (!geometryIsUpToDate || lastGeometryUpdateState.IsEmpty)
                    {
                        var currentUpdateState = new WeldGeometryUpdateState(this);
                        if (!currentUpdateState.Equals(lastGeometryUpdateState) || !weldGeometry.IsValid)
                        {
                            // A stale cache also skips the stored-geometry lookup below and goes
                            // straight to makeWeldGeometry, with the new snapshot already
                            // recorded.
                            allowCheckStored = false;
                            weldGeometry = null;
                            _points.Clear();
                            lastGeometryUpdateState = currentUpdateState;
                        }
                    }
                }
                if (weldGeometry == null)
                {
                    bool recompute = true;
                    bool geometryIsRecomputed = false;
                    // Reached when there was no cached geometry at entry; the definition's stored
                    // geometry is reused only if its stored snapshot is non-empty and equals a
                    // fresh snapshot of this weld, and the geometry exists and is valid.
                    if (allowCheckStored)
                    {
                        lastGeometryUpdateState = new WeldGeometryUpdateState(this);
                        if (!(WeldObjectDefinition.StoredUpdateState.IsEmpty)
                            && lastGeometryUpdateState.Equals(WeldObjectDefinition.StoredUpdateState)
                            && WeldObjectDefinition.StoredGeometry != null
                            && WeldObjectDefinition.StoredGeometry.IsValid)
                        {
                            // save time by not recomputing.
                            weldGeometry = WeldObjectDefinition.StoredGeometry;
                            // Points are rebuilt from whichever geometry is adopted, so the point
                            // cache matches weldGeometry.
                            _points.RefreshCache(this, weldGeometry);
                            recompute = false;
                        }
                    }
                    // geometryIsRecomputed is never set to true in this getter, so
                    // makeWeldGeometry always receives false as recomputeGeom.
                    if (recompute)
                    {
                        // -- we're dependent on the definition being updated before recomputing.
                        weldGeometry = makeWeldGeometry(WeldObjectDefinition.Parameters, geometryIsRecomputed, WeldObjectDefinition.CreatedInVersion);
                        _points.RefreshCache(this, weldGeometry);
                    }
                }
                // Hands the snapshot and geometry to the definition on every read, including when
                // the cache was already current.
                WeldObjectDefinition.RecordWeldGeometryUpdateState(lastGeometryUpdateState, weldGeometry);
                geometryIsUpToDate = true;
                return weldGeometry;
            }
        }

        /// <summary>
        /// Implemented by child classes to create a weld geometry from the current weld parameters.
        /// </summary>
        protected abstract IWeldGeometry makeWeldGeometry(AWeldData parameters, bool recomputeGeom, BuildVersion.MajorReleaseVersions createdInVersion);

        private WeldGeometryUpdateState lastGeometryUpdateState;
        private IWeldGeometry weldGeometry;
        private WeldPointCache _points;

        private bool geometryIsUpToDate;
        #endregion

        #region IBounded Members

        /// <inheritdoc />
        public Box GetBoundingBox(Matrix transf)
        {
            // Reads Geometry, so asking for a bounding box can trigger a geometry rebuild; missing
            // or invalid geometry gives Box.Empty.
            var geom = Geometry;
            if (geom == null || !geom.IsValid)
                return Box.Empty;

            return geom.GetBoundingBox(transf);
        }
        #endregion

        public override IList<TChild> GetChildren<TChild>()
        {
            // True when TChild is IWeldPoint or one of its base types, such as object, so requests
            // for those types also receive the cached weld points after the base children.
            if (typeof(TChild).IsAssignableFrom(typeof(IWeldPoint)))
            {
                var points = _points.GetPoints();
                // The point cache is read as it stands, without calling Geometry, so before the
                // first geometry build it may be empty and only the base children are returned.
                if (points.Count > 0)
                    return OblaLio.Collections.CompoundList<TChild>.Create(base.GetChildren<TChild>(),
                        OblaLio.Collections.CollectionHelper.ToArray(points).Cast<TChild>().ToArray());
            }
            return base.GetChildren<TChild>();
        }

    }
    #endregion
}
