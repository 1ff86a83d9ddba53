/*
 * Detects which faces and edges of a nominal body were created, modified or deleted between
 * successive checks. A tracker takes a baseline at construction: the master body's change state,
 * and for each face and edge the update state of its master object. Each CheckForUpdates call
 * compares the body's current children against that baseline through UpdateStateMap.CheckUpdate
 * and returns the differences in a MelmedexBodyUpdateChangeCollection. It then makes the current
 * state the new baseline, so a change is reported once. MelmedexTopologyChangeCollection holds the
 * created, modified and deleted sets for one topology type.
 */
using System.Collections.Generic;
using System.Linq;
using Melmedex.Common.Interop.MelmedexBRep;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.CyroTra.BRep
{
    /// <summary>
    /// Class that tracks updates made to the state of a given nominal body.
    /// </summary>
    public class MelmedexBodyUpdateTracker : OblaLio.ElroNia.BRep.IMelmedexBodyUpdateTracker
    {
        #region ctor

        /// <summary>
        /// The body change state is read from the master, so an occurrence is checked against its
        /// master's definition, while the map keys are the children of the body as passed.
        /// </summary>
        public MelmedexBodyUpdateTracker(IDocument document, INominalBody nominalBody)
        {
            this.Document = document;
            this.NominalBody = nominalBody;

            _bodyChangeState = NominalBodyMaster.Definition.ChangeState;

            _faceUpdateStates = new UpdateStateMap<INominalFace>();
            _edgeUpdateStates = new UpdateStateMap<INominalEdge>();

            _faceUpdateStates.ResetBaseline(this.NominalBody.GetChildren<INominalFace>());
            _edgeUpdateStates.ResetBaseline(this.NominalBody.GetChildren<INominalEdge>());
        }

        /// <summary>
        /// Copies each map entry into new maps, so checking updates on the copy leaves the source's
        /// baseline unchanged; the body, face and edge objects themselves are shared.
        /// </summary>
        public MelmedexBodyUpdateTracker(MelmedexBodyUpdateTracker that)
        {
            this.Document = that.Document;
            this.NominalBody = that.NominalBody;

            _bodyChangeState = that._bodyChangeState;

            _faceUpdateStates = new UpdateStateMap<INominalFace>(that._faceUpdateStates);
            _edgeUpdateStates = new UpdateStateMap<INominalEdge>(that._edgeUpdateStates);
        }

        #endregion

        #region IMelmedexBodyUpdateTracker Members

        public IDocument Document
        {
            get; private set;
        }

        public INominalBody NominalBody
        {
            get; private set;
        }

        public INominalBody NominalBodyMaster
        {
            get { return OblaLio.Occurrence.GetMaster(NominalBody); }
        }

        /// <summary>
        /// Checks for update
        /// </summary>
        /// <returns>Returns a collection of changes if there are changes to the specified body
        /// otherwise it returns an empty collection</returns>
        public OblaLio.ElroNia.BRep.IMelmedexBodyUpdateChangeCollection CheckForUpdates()
        {
            // A deleted body yields this empty collection and leaves every part of the baseline
            // untouched.
            var updates = new MelmedexBodyUpdateChangeCollection(this.NominalBody);

            if (!this.NominalBody.IsDeleted)
            {
                var nominalBodyMaster = this.NominalBodyMaster;

                ChangeState prevChangeState = _bodyChangeState;
                // The stored change state advances on every check of a live body, including the
                // early return below, so the next transform query is relative to this call.
                _bodyChangeState = nominalBodyMaster.Definition.ChangeState;

                Matrix transformChange;
                bool changed = nominalBodyMaster.Definition.TryGetTransformChange(prevChangeState, out transformChange);
                // When a transform change is reported and it equals the identity, the face and
                // edge maps are neither compared nor re-baselined, and the empty collection is
                // returned.
                if (changed && transformChange == Matrix.Identity)
                    return updates;

                MelmedexTopologyChangeCollection<INominalFace> faceChanges;
                // Wrapping the children in a HashSet makes CheckUpdate's membership test a hash
                // lookup and ensures no item is passed twice to ResetBaseline.
                _faceUpdateStates.CheckUpdate(new HashSet<INominalFace>(this.NominalBody.GetChildren<INominalFace>()), out faceChanges);
                updates.FaceChanges = faceChanges;

                MelmedexTopologyChangeCollection<INominalEdge> edgeChanges;
                _edgeUpdateStates.CheckUpdate(new HashSet<INominalEdge>(this.NominalBody.GetChildren<INominalEdge>()), out edgeChanges);
                updates.EdgeChanges = edgeChanges;
            }

            return updates;
        }

        #endregion

        #region Incubation Methods

        /// <summary>
        /// Only the face and edge maps are compared; the body change state, the document and the
        /// body are not part of the comparison.
        /// </summary>
        public bool IsEqual(MelmedexBodyUpdateTracker that)
        {
            // Check Face Updates
            if (!CollectionHelper.Equals<KeyValuePair<INominalFace, ObjectId>>(_faceUpdateStates, that._faceUpdateStates))
                return false;
            // Check Edge Updates
            if (!CollectionHelper.Equals<KeyValuePair<INominalEdge, ObjectId>>(_edgeUpdateStates, that._edgeUpdateStates))
                return false;

            return true;
        }

        #endregion

        #region Private Members

        private ChangeState _bodyChangeState;
        private UpdateStateMap<INominalFace> _faceUpdateStates;
        private UpdateStateMap<INominalEdge> _edgeUpdateStates;

        #endregion
    }

    /// <summary>
    /// Class used to store the data obtained from checking update for a body
    /// </summary>
    public class MelmedexBodyUpdateChangeCollection : OblaLio.ElroNia.BRep.IMelmedexBodyUpdateChangeCollection
    {
        #region ctor

        public MelmedexBodyUpdateChangeCollection(INominalBody nominalBody)
        {
            this.NominalBody = nominalBody;
            this.FaceChanges = new MelmedexTopologyChangeCollection<INominalFace>();
            this.EdgeChanges = new MelmedexTopologyChangeCollection<INominalEdge>();
        }

        #endregion

        #region IModelingBodyUpdateChanges Members

        /// <summary>
        /// True when CheckForUpdates found at least one face or edge created, modified or deleted;
        /// it stays false for a deleted body or an unchanged one.
        /// </summary>
        public bool IsValid
        {
            get { return FaceChanges.Any() || EdgeChanges.Any(); }
        }

        #endregion
        #region Public Members

        /// <summary>
        /// Nominal Face data on changes
        /// </summary>
        public MelmedexTopologyChangeCollection<INominalFace> FaceChanges
        {
            get; set;
        }

        /// <summary>
        /// Nominal Edge data on changes
        /// </summary>
        public MelmedexTopologyChangeCollection<INominalEdge> EdgeChanges
        {
            get; set;
        }

        /// <summary>
        /// The owner body of the changes
        /// </summary>
        public INominalBody NominalBody
        {
            get; private set;
        }


        #endregion
    }

    /// <summary>
    /// Groups items of one topology type into created, modified and deleted sets; when filled by
    /// UpdateStateMap.CheckUpdate, each item lands in at most one set.
    /// </summary>
    public class MelmedexTopologyChangeCollection<T>
    {
        #region ctor

        public MelmedexTopologyChangeCollection()
        {
            CreatedTopology = new HashSet<T>();
            ModifedTopology = new HashSet<T>();
            DeletedTopology = new HashSet<T>();
        }
        #endregion

        #region Public Members

        /// <summary>
        /// Collection containing created topology
        /// </summary>
        public ICollection<T> CreatedTopology
        {
            get;
            set;
        }

        /// <summary>
        /// Collection containing modified topology
        /// </summary>
        public ICollection<T> ModifedTopology
        {
            get;
            set;
        }

        /// <summary>
        /// Collection containing deleted topology
        /// </summary>
        public ICollection<T> DeletedTopology
        {
            get;
            set;
        }

        /// <summary>
        /// Queries if there are any changes in the three collections of topologies.
        /// </summary>
        public bool Any()
        {
            return CreatedTopology.Any() || ModifedTopology.Any() || DeletedTopology.Any();
        }

        public int Count
        {
            get
            {
                // Sums the three set sizes, so an item placed in more than one set would count
                // once per set.
                return CreatedTopology.Count + ModifedTopology.Count + DeletedTopology.Count;
            }
        }
        #endregion
    }

    /// <summary>
    /// Maps each tracked item to the update state its master object had at the last baseline; a
    /// state is compared only by inequality, so any difference counts as a modification.
    /// </summary>
    class UpdateStateMap<T> : Dictionary<T, ObjectId> where T : IEvaluation
    {
        #region ctor

        public UpdateStateMap() { }

        internal UpdateStateMap(UpdateStateMap<T> that)
        {
            foreach (var kvp in that)
            {
                this.Add(kvp.Key, kvp.Value);
            }
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Replaces the whole baseline; Dictionary.Add throws if objects contains the same item
        /// twice.
        /// </summary>
        public void ResetBaseline(ICollection<T> objects)
        {
            this.Clear();

            foreach (var obj in objects)
            {
                // See if obj is an occurrence
                var masterObj = OblaLio.Occurrence.GetMaster((IEvaluation)obj);
                // If an occurrence use the master object's update state
                this.Add(obj, masterObj.Definition.UpdateState);
            }
        }

        /// <summary>
        /// Worked example: baseline {A:s1, B:s2} and new items {A, C}, with A's master now at s3,
        /// gives Modified {A}, Created {C}, Deleted {B}. An item whose state is unchanged appears
        /// in no set, and the baseline is then rebuilt from iNewItems.
        /// </summary>
        public void CheckUpdate(ICollection<T> iNewItems, out MelmedexTopologyChangeCollection<T> oTopoChanges)
        {
            oTopoChanges = new MelmedexTopologyChangeCollection<T>();

            // Check the update state of the input items
            foreach (var item in iNewItems)
            {
                ObjectId prevState;
                // If items found in updateState's baseline
                if (this.TryGetValue(item, out prevState))
                {
                    if (OblaLio.Occurrence.GetMaster((IEvaluation)item).Definition.UpdateState != prevState)
                    {
                        oTopoChanges.ModifedTopology.Add(item);
                        this.Remove(item);
                    }
                }
                else
                {
                    oTopoChanges.CreatedTopology.Add(item);
                }
            }

            // Check for deleted items
            foreach (var kvp in this)
            {
                // Any key absent from the new items was in the baseline but is gone now; Contains
                // is a hash lookup when iNewItems is the HashSet CheckForUpdates passes.
                if (!iNewItems.Contains(kvp.Key))
                {
                    oTopoChanges.DeletedTopology.Add(kvp.Key);
                }
            }

            // Reset baseline
            this.ResetBaseline(iNewItems);
        }

        #endregion
    }
}
