using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Collections;

using SyreNor.TransferObjects;
using SyreNor.Utilities;

namespace SyreNor.Processing
{
    /// <summary>
    /// This class is a wrapper for the OblaLio DesignBody class. 
    /// To prevent modifications to the design task this class stores a copy of the OblaLio DesignBody.
    /// </summary>
    internal class ProcessingDesignBody
    {
        #region Private Fields

        private IDesignBody _designBody;
        private Body _modelerBody;
        private bool _wasBodyCopied;

        private bool _wasClosed;

        private IDictionary<IDesignFace, Face> _oldFaceToNewFace;
        private IDictionary<IDesignEdge, Edge> _oldEdgeToNewEdge;

        private IDictionary<Face, Face> _oldModelerFaceToNewModelerFace;
        private IDictionary<Edge, Edge> _oldModelerEdgeToNewModelerEdge;

        private List<ProcessingDesignBody> _baffles = new List<ProcessingDesignBody>();

        #endregion

        #region Constructor

        /// <summary>
        /// This is the default constructor.
        /// </summary>
        /// <param name="parentPart">The parent part of the DesignBody.</param>
        /// <param name="designBody">The OblaLio DesignBody.</param>
        /// <param name="isShared">Indicates whether the DesignBody belongs to a shared topology.</param>
        public ProcessingDesignBody(IPart parentPart, IDesignBody designBody, bool isShared)
        {
            this._designBody = designBody;
            this.ParentPart = parentPart;

            // copy the shape
            IDictionary<Face, Face> oldFaceToNewFace;
            IDictionary<Edge, Edge> oldEdgeToNewEdge;

            // The copy yields the old-to-new face and edge maps, which are the only link from the
            // document's faces and edges to the working copy; every mapping below is built from
            // them.
            this._modelerBody = this._designBody.Master.Shape.Copy(out oldFaceToNewFace, out oldEdgeToNewEdge);
            // Set before the transform so HasBodyCopy reports true as long as the copied body is
            // not deleted.
            this._wasBodyCopied = true;

            // apply the transformation
            this._modelerBody.Transform(AppliedTransform);

            // store the old-to-new mappings
            this._oldFaceToNewFace = new Dictionary<IDesignFace, Face>();
            this._oldModelerFaceToNewModelerFace = new Dictionary<Face, Face>();
            // Two maps are kept per face: one keyed by the design face occurrence in this body's
            // context, one keyed by the master modeler face. Add throws if two modeler faces
            // resolve to the same occurrence.
            foreach (KeyValuePair<Face, Face> pair in oldFaceToNewFace)
            {
                // GetOccurrence turns the master's design face into the face as seen through this
                // body, so lookups by a face picked on the body itself succeed.
                this._oldFaceToNewFace.Add(this._designBody.Master.GetDesignFace(pair.Key).GetOccurrence(this._designBody), pair.Value);
                this._oldModelerFaceToNewModelerFace.Add(pair.Key, pair.Value);
            }
            this._oldEdgeToNewEdge = new Dictionary<IDesignEdge, Edge>();
            this._oldModelerEdgeToNewModelerEdge = new Dictionary<Edge, Edge>();
            foreach (KeyValuePair<Edge, Edge> pair in oldEdgeToNewEdge)
            {
                this._oldEdgeToNewEdge.Add(this._designBody.Master.GetDesignEdge(pair.Key).GetOccurrence(this._designBody), pair.Value);
                this._oldModelerEdgeToNewModelerEdge.Add(pair.Key, pair.Value);
            }
            this.SCParentPart = this._designBody.Parent;
            this.Name = this._designBody.Master.Name;
            this.DoNotFuse = false;
            this.IsBaffleSystem = false;
            this.HasExternalShells = false;

            // store whether the shape is closed
            this._wasClosed = this._modelerBody.IsClosed;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// this property provides access to the underlying DesignBody
        /// </summary>
        public IDesignBody DesignBody
        {
            get { return this._designBody; }
        }

        /// <summary>
        /// this property is the Shape of the DesignBody
        /// </summary>
        public Body Body
        {
            get
            {
                // Falls back to the master shape when no copy exists or the copy has been deleted;
                // that shape is untransformed and is not covered by the face and edge mappings.
                if (HasBodyCopy)
                    return this._modelerBody;
                else
                    return this._designBody.Master.Shape;
            }
            set
            {
                // Assigning a body clears both design mappings, so GetMappedFace and GetMappedEdge
                // return null afterwards; the modeler-to-modeler face map is left as it was.
                this._modelerBody = value;
                this._oldFaceToNewFace = new Dictionary<IDesignFace, Face>();
                this._oldEdgeToNewEdge = new Dictionary<IDesignEdge, Edge>();
            }
        }

        /// <summary>
        /// this property indicates whether this design body has a copy
        /// </summary>
        public bool HasBodyCopy
        {
            get
            {
                // check if copy already existed and couldn't be deleted, e.g. if it is a link
                return this._wasBodyCopied && !this._modelerBody.IsDeleted;
            }
            set
            {
                this._wasBodyCopied = value;
            }
        }

        /// <summary>
        /// this property is the part that this DesignBody is a part of
        /// </summary>
        public IPart ParentPart
        {
            get;
            private set;
        }

        /// <summary>
        /// this property is the part that this body is attached to in the Structure tree
        /// </summary>
        public IPart SCParentPart
        {
            get;
            private set;
        }

        /// <summary>
        /// this property is the name of the body
        /// </summary>
        public string Name
        {
            get;
            private set;
        }

        /// <summary>
        /// this property indicates whether the body is on its own subtracted DesignPart
        /// </summary>
        public Boolean IsSubtractedSolid
        {
            get;
            set;
        }

        /// <summary>
        /// this property indicates whether the body should not be fused with another body
        /// </summary>
        public Boolean DoNotFuse
        {
            get;
            set;
        }

        /// <summary>
        /// this property indicates whether the body is a baffle
        /// </summary>
        public Boolean IsBaffleSystem
        {
            get;
            set;
        }

        /// <summary>
        /// this property indicates whether the body has external shells
        /// </summary>
        public Boolean HasExternalShells
        {
            get;
            set;
        }

        /// <summary>
        /// this property indicates whether the body is closed
        /// </summary>
        public Boolean IsClosed
        {
            get
            {
                // A baffle counts as closed even when its sheet geometry is open.
                if (IsBaffleSystem)
                    return true;

                return this._wasClosed;
            }
        }

        /// <summary>
        /// this property indicates the volume of the body
        /// </summary>
        public Double Volume
        {
            get
            {
                try
                {
                    // Volume and area come from the working copy only for subtracted solids;
                    // otherwise they come from the design body's own shape. Any failure, such as a
                    // cast failure or an unsupported shape, reports 0.0 instead of throwing.
                    return IsSubtractedSolid ? this._modelerBody.Volume : ((IHasTrimmedSpace)this._designBody).Shape.Volume;
                }
                catch (Exception)
                {
                    return 0.0;
                }
            }
        }

        /// <summary>
        /// this property indicates the surface area of the body
        /// </summary>
        public Double SurfaceArea
        {
            get
            {
                try
                {
                    return IsSubtractedSolid ? this._modelerBody.SurfaceArea : ((IHasTrimmedSpace)this._designBody).Shape.SurfaceArea;
                }
                catch (Exception)
                {
                    return 0.0;
                }
            }
        }

        /// <summary>
        /// this property indicates the transformation that is applied to the body
        /// </summary>
        public Matrix AppliedTransform
        {
            get
            {
                // With no parent part, only a mirroring body transform is undone; otherwise the
                // body stays in place.
                if (this.ParentPart == null)
                {
                    if (GeneralUtilities.IsMirror(this._designBody.TransformToMaster))
                        return this._designBody.TransformToMaster.Inverse;
                    else
                        return OblaLio.Api.V23.Geometry.Matrix.Identity;
                }
                else
                {
                    // When the parent is mirrored, only the body's own transform is undone, and
                    // the parent transform is not composed in. Otherwise the parent-to-master
                    // transform is combined with the inverse of the body-to-master transform.
                    if (GeneralUtilities.IsMirror(this.ParentPart.TransformToMaster))
                        return this._designBody.TransformToMaster.Inverse;
                    else
                        return this.ParentPart.TransformToMaster * this._designBody.TransformToMaster.Inverse;
                }
            }
        }

        public TransferShareTopologyGroupsInfo ShareTopologyGroupsInfo { get; set; }

        /// <summary>
        /// this property indicates the number of mapped faces
        /// </summary>
        public int MappedFaceCount
        {
            get { return this._oldFaceToNewFace.Count; }
        }

        /// <summary>
        /// this property indicates the number of mapped edges
        /// </summary>
        public int MappedEdgeCount
        {
            get { return this._oldEdgeToNewEdge.Count; }
        }

        /// <summary>
        /// this property is the collection of DesignBody/Body (new) face mappings
        /// </summary>
        public IDictionary<IDesignFace, Face> FaceMappings
        {
            get 
            {
                Dictionary<IDesignFace, Face> face2NewFace = new Dictionary<IDesignFace, Face>();

                foreach (KeyValuePair<IDesignFace, Face> item in this._oldFaceToNewFace)
                {
                    face2NewFace.Add(item.Key, item.Value);
                }

                // Baffle mappings are merged in recursively. Add throws if a baffle maps a design
                // face that is already present.
                foreach (ProcessingDesignBody baffleBody in this._baffles)
                {
                    foreach (KeyValuePair<IDesignFace, Face> item in baffleBody.FaceMappings)
                    {
                        face2NewFace.Add(item.Key, item.Value);    
                    }
                }

                return face2NewFace;
            }
        }

        /// <summary>
        /// this property is the collection of Body/Body (new) face mappings
        /// </summary>
        public IDictionary<Face, Face> ModelerFaceMappings
        {
            get
            {
                // This returns the live dictionary rather than a copy. It still refers to faces of
                // the first copy, since neither recopy method updates it.
                return this._oldModelerFaceToNewModelerFace;
            }
        }

        /// <summary>
        /// The master body's edges and their edges in the first copy, as ModelerFaceMappings holds
        /// the faces.
        /// </summary>
        public IDictionary<Edge, Edge> ModelerEdgeMappings
        {
            get { return this._oldModelerEdgeToNewModelerEdge; }
        }

        /// <summary>
        /// this property is the collection of DesignBody/Body (new) edge mappings
        /// </summary>
        public IDictionary<IDesignEdge, Edge> EdgeMappings
        {
            get 
            {
                Dictionary<IDesignEdge, Edge> edge2NewEdge = new Dictionary<IDesignEdge, Edge>();

                foreach (KeyValuePair<IDesignEdge, Edge> item in this._oldEdgeToNewEdge)
                {
                    edge2NewEdge.Add(item.Key, item.Value);
                }

                foreach (ProcessingDesignBody baffleBody in this._baffles)
                {
                    foreach (KeyValuePair<IDesignEdge, Edge> item in baffleBody.EdgeMappings)
                    {
                        edge2NewEdge.Add(item.Key, item.Value);
                    }
                }

                return edge2NewEdge;
            }
        }

        /// <summary>
        /// this method returns a copy of the underlying modeler body and updates the old to new mappings
        /// </summary>
        /// <returns>copy of the underlying modeler body</returns>
        public Body ModelerBodyCopyWithUpdatedMappings()
        {
            IDictionary<Face, Face> currentFaceToNewFace;
            IDictionary<Edge, Edge> currentEdgeToNewEdge;
            // Each stored target must exist in the new copy's maps; the indexer throws
            // KeyNotFoundException otherwise. This can happen after the Body setter replaced the
            // body without refreshing the mappings.
            Body copiedBody = this.Body.Copy(out currentFaceToNewFace, out currentEdgeToNewEdge);

            Dictionary<IDesignFace, Face> newOldFaceToNewFace = new Dictionary<IDesignFace, Face>();
            foreach (KeyValuePair<IDesignFace, Face> mapping in this._oldFaceToNewFace)
            {
                IDesignFace key = mapping.Key;
                Face currentFace = mapping.Value;
                Face newFace = currentFaceToNewFace[currentFace];

                newOldFaceToNewFace.Add(key, newFace);
            }
            this._oldFaceToNewFace = newOldFaceToNewFace;

            Dictionary<IDesignEdge, Edge> newOldEdgeToNewEdge = new Dictionary<IDesignEdge, Edge>();
            foreach (KeyValuePair<IDesignEdge, Edge> mapping in this._oldEdgeToNewEdge)
            {
                IDesignEdge key = mapping.Key;
                Edge currentEdge = mapping.Value;
                Edge newEdge = currentEdgeToNewEdge[currentEdge];

                newOldEdgeToNewEdge.Add(key, newEdge);
            }
            this._oldEdgeToNewEdge = newOldEdgeToNewEdge;

            return copiedBody;
        }

        /// <summary>
        /// this method returns a copy of the underlying modeler body
        /// </summary>
        /// <returns>copy of the underlying modeler body and the mappings between the current</returns>
        public ModelerBodyCopy ModelerBodyCopyWithStoredMappings()
        {
            IDictionary<Face, Face> currentFaceToNewFace;
            IDictionary<Edge, Edge> currentEdgeToNewEdge;
            // Stored mappings are left untouched here; the returned maps are current-to-new and
            // are applied later by SetBodyFromCopy.
            Body copiedBody = this.Body.Copy(out currentFaceToNewFace, out currentEdgeToNewEdge);

            return new ModelerBodyCopy()
            {
                Body = copiedBody,
                NewFaceMappings = currentFaceToNewFace,
                NewEdgeMappings = currentEdgeToNewEdge
            };
        }

        /// <summary>
        /// this method changes the copied modeler body using a new copy
        /// </summary>
        /// <param name="modelerBodyCopy">A copy of a modeler body with new mappings</param>
        public void SetBodyFromCopy(ModelerBodyCopy modelerBodyCopy, bool updateBody = true)
        {
            // With updateBody false, only the mappings are advanced, so the caller must already
            // have placed the copied body.
            if (updateBody)
            {
                this._modelerBody = modelerBodyCopy.Body;
                this._wasBodyCopied = true;
            }

            Dictionary<IDesignFace, Face> newOldFaceToNewFace = new Dictionary<IDesignFace, Face>();
            foreach (KeyValuePair<IDesignFace, Face> mapping in this._oldFaceToNewFace)
            {
                IDesignFace key = mapping.Key;
                Face currentFace = mapping.Value;
                Face newFace;
                // Faces missing from the new mapping, for example ones consumed by an operation on
                // the copy, are dropped silently rather than throwing.
                if (modelerBodyCopy.NewFaceMappings.TryGetValue(currentFace, out newFace))
                {
                    newOldFaceToNewFace.Add(key, newFace);
                }
            }
            this._oldFaceToNewFace = newOldFaceToNewFace;

            Dictionary<IDesignEdge, Edge> newOldEdgeToNewEdge = new Dictionary<IDesignEdge, Edge>();
            foreach (KeyValuePair<IDesignEdge, Edge> mapping in this._oldEdgeToNewEdge)
            {
                IDesignEdge key = mapping.Key;
                Edge currentEdge = mapping.Value;
                Edge newEdge;
                if (modelerBodyCopy.NewEdgeMappings.TryGetValue(currentEdge, out newEdge))
                {
                    newOldEdgeToNewEdge.Add(key, newEdge);
                }
            }
            this._oldEdgeToNewEdge = newOldEdgeToNewEdge;
        }

        /// <summary>
        /// this method returns a mapped face for a design face
        /// </summary>
        /// <param name="designFace">design face</param>
        /// <returns>mapped face</returns>
        public Face GetMappedFace(IDesignFace designFace)
        {
            if (this._oldFaceToNewFace.ContainsKey(designFace))
                return this._oldFaceToNewFace[designFace];
            
            return null;
        }

        /// <summary>
        /// this method returns a mapped edge for a design edge
        /// </summary>
        /// <param name="designEdge">design edge</param>
        /// <returns>mapped edge</returns>
        public Edge GetMappedEdge(IDesignEdge designEdge)
        {
            if (this._oldEdgeToNewEdge.ContainsKey(designEdge))
                return this._oldEdgeToNewEdge[designEdge];

            return null;
        }

        /// <summary>
        /// this method returns a collection of connected faces that are generated by clicking on a face of this body
        /// </summary>
        /// <returns>collection of connected design faces</returns>
        public IEnumerable<FaceCollection> WalkConnectedFaces()
        {
            ICollection<DesignFace> allDesignFaces = this._designBody.Master.Faces;
            if (!this._wasClosed)
            {
                // For open bodies, faces are split into connected groups; each face is visited
                // once because whole groups are marked done. Closed bodies are returned as a
                // single group.
                Set<DesignFace> done = new Set<DesignFace>(allDesignFaces.Count);
                foreach (DesignFace designFace in allDesignFaces)
                {
                    if (!done.Contains(designFace))
                    {
                        FaceCollection connectedDesignFaces = DesignBodyUtilities.GetConnectedFaces(designFace);
                        yield return connectedDesignFaces;
                        done.AddRange(connectedDesignFaces.Faces);
                    }
                }
            }
            else
            {
                yield return new FaceCollection(allDesignFaces);
            }
        }

        /// <summary>
        /// this method adds a baffle body to this body
        /// </summary>
        /// <param name="baffleBody">baffle body</param>
        public void AddBaffle(ProcessingDesignBody baffleBody)
        {
            // The baffle gets a fresh copy so its mappings point into a body it alone owns.
            baffleBody._modelerBody = baffleBody.ModelerBodyCopyWithUpdatedMappings();
            // Marking the host as copied only matters if its copy is still not deleted, because
            // HasBodyCopy also checks that.
            this.HasBodyCopy = true;
            this._baffles.Add(baffleBody);
        }

        /// <summary>
        /// this property returns a list of Modeler bodies
        /// </summary>
        public List<Body> BaffleBodies
        {
            get { return this._baffles.Select(baffleBody => baffleBody.Body).ToList(); }
        }

        /// <summary>
        /// this property returns a list of design bodies
        /// </summary>
        public List<ProcessingDesignBody> Baffles
        {
            get
            {
                // This returns the live list, so changes made by a caller affect FaceMappings and
                // EdgeMappings.
                return this._baffles;
            }
        }

        #endregion
    }
}
