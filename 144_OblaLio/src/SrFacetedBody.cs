/*
 * Wraps one source body for faceted results and exposes its faces, its bounding box, its fluid
 * flags and an id taken from the body table. Change detection compares the master definition's
 * update state, the smart-fluid flag, the component transform and visibility with snapshots taken
 * by ResetNeedUpdate. Reading Faces refreshes those snapshots and then rebuilds the faces through
 * the geometry helper, picking nominal-body or mesh facetting by the body's runtime type. Equality
 * and hashing combine the wrapped body with its current Id.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UserInterface;

namespace OblaLio {
    internal class SrFacetedBody : ISrFacetedBody {
        private IEvaluation body;    // Original body.
        /// <summary>
        /// Last id found in the body table; it is returned unchanged once the body is no longer
        /// alive.
        /// </summary>
        private uint id;
        /// <summary>
        /// These snapshots are written only by ResetNeedUpdate, and NeedUpdate and VisibleChanged
        /// compare live values against them.
        /// </summary>
        private ObjectId lastUpdateState;
        private bool lastVisibleState;
        private bool lastSmartFluidState;
        private Matrix lastTransform;
        /// <summary>
        /// Once the body is not alive, this keeps returning the last box computed.
        /// </summary>
        private Box cachedBoundingBox;

        public SrFacetedBody(IEvaluation body, bool activeInSolution, bool inverted) {
            this.body = body;
            ActiveInSolution = activeInSolution;
            Inverted = inverted;
        }

        public IEvaluation Body => body;

        public bool Inverted { get; set; }
        public bool ActiveInSolution { get; set; }

        public uint Id {
            get {
                // While the body is alive, its id is looked up in the root part definition's
                // table. A miss returns 0 without overwriting the cached id, so a dead body still
                // reports the last id that was found.
                IPart part = SpecialResultsFoundation.ApolloHelper.GetDocRootPart(body.Context.Document);
                if (NominalHelper.IsAlive(body)) {
                    uint bodyId;
                    if (SpecialResultsBodyTable.TryGetBodyId(part.Definition, body, out bodyId))
                        id = bodyId;
                    else
                        return 0;
                }

                return id;
            }
        }

        public bool IsSourceBodyDeleted => ((IDeleteStateProvider) body).IsDeleted;

        public IEnumerable<ISrFacetedFace> Faces {
            get {
                // Snapshots are refreshed before the faces are built, so the change flags read
                // false afterwards until the body changes again. The faces themselves are rebuilt
                // on every read and are not cached.
                if (NeedUpdate || VisibleChanged)
                    ResetNeedUpdate();

                if (((IDeleteStateProvider) body).IsDeleted)
                    return new HashSet<ISrFacetedFace>();

                if (body is INominalBody)
                    return SrFacetedGeometryHelper.GenerateFacetedFaces(this);

                if (body is IMesh)
                    return SrFacetedGeometryHelper.GenerateFacetedFacesFromMesh(this);

                return new HashSet<ISrFacetedFace>();
            }
        }

        public bool NeedUpdate {
            get {
                if (BodyMaster.Definition.UpdateState != lastUpdateState)
                    return true;

                if (SrFacetedGeometryHelper.IsSmartFluid(body) != lastSmartFluidState)
                    return true;

                if (SrFacetedGeometryHelper.GetCompTransform(body) != lastTransform)
                    return true;

                return false;
            }
        }

        public bool VisibleChanged => IsVisible != lastVisibleState;

        private void ResetNeedUpdate() {
            lastUpdateState = BodyMaster.Definition.UpdateState;
            lastVisibleState = IsVisible;
            lastTransform = SrFacetedGeometryHelper.GetCompTransform(body);
            lastSmartFluidState = SrFacetedGeometryHelper.IsSmartFluid(body);
        }

        public bool IsFluid => IsInternalFluid || IsExternalFluid;
        public bool IsInternalFluid => SpecialResultsBodyHelper.IsInternalFluid(body);
        public bool IsExternalFluid => SpecialResultsBodyHelper.IsExternalFluid(body);
        public bool IsTrueEnclosure => SpecialResultsBodyHelper.IsTrueEnclosure(body);
        public bool IsSmartFluid => SpecialResultsBodyHelper.IsSmartFluid(body);

        public Box BoundingBox {
            get {
                if (NominalHelper.IsAlive(body)) {
                    // The box is recomputed when it is still empty or when any tracked state
                    // differs from its snapshot.
                    if (cachedBoundingBox.IsEmpty || NeedUpdate)
                        cachedBoundingBox = SrFacetedGeometryHelper.GetBoundingBox(body);
                }

                return cachedBoundingBox;
            }
        }

        public bool IsVisible => SrFacetedGeometryHelper.IsVisible(body);
        private IEvaluation BodyMaster => Occurrence.GetMaster<IEvaluation>(body);

        public override bool Equals(object obj) {
            SrFacetedBody other = obj as SrFacetedBody;
            if (other == null)
                return false;
            // Because Id is read live, this result and GetHashCode can change when the body table
            // changes.
            if (other.Body.Equals(body) && other.Id == Id)
                return true;

            return false;
        }

        public override int GetHashCode() {
            return body.GetHashCode() ^ Id.GetHashCode();
        }
    }
}
