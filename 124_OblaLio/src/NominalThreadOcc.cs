using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents an occurrence of <see cref="INominalThread"/>.
    /// </summary>
    public class NominalThreadOcc : NominalBodyOcc, INominalThreadOcc
    {
        /// <summary>
        /// Initialize a new instance of <see cref="NominalThreadOcc"/>.
        /// </summary>
        /// <param name="instance">Parent instance.</param>
        /// <param name="original">Original <see cref="INominalThread"/>.</param>
        public NominalThreadOcc(ITransformInstance instance, INominalThread original)
            : base(instance, original)
        {
        }

        /// <summary>
        /// Original <see cref="INominalThread"/>, which this is an occurrence of, or null if not an occurrence.
        /// </summary>
        public new INominalThread Original
        {
            get
            {
                return (INominalThread)base.Original;
            }
        }

        /// <summary>
        /// Immediate <see cref="INominalThread"/> master, including the original being occurred, other occurrences derived from the original, clipped, suppressed, and derived versions.
        /// </summary>
        public new INominalThread Master
        {
            get
            {
                return (INominalThread)base.Master;
            }
        }
             

        /// <summary>
        /// Immediate <see cref="IMoniker{INominalThread}"/> occurrence.
        /// </summary>
        /// <param name="sourceContext"><see cref="IEvalContext"/> of the source instance.</param>
        /// <returns><see cref="IMoniker{INominalThread}"/> occurrence.</returns>
        public IMoniker<INominalThread> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<INominalThread>(sourceContext);
        }

        /// <summary>
        /// <see cref="IMoniker"/> of the occurrence, or null if the occurrence doesn't exist in the current context(as when the placeholder is suppressed).
        /// </summary>
        public new IMoniker<INominalThread> Moniker
        {
            get
            {
                // Uses this occurrence's own context. It is null when the occurrence does not
                // exist there.
                return this.GetMoniker<INominalThread>(this.Context);
            }
        }

        /// <summary>
        /// Definition that controls the appearance and operation of this occurrence.
        /// </summary>
        public new INominalThreadDef Definition
        {
            get
            {
                return (INominalThreadDef)base.Definition;
            }
        }

        /// <summary>
        /// Set <see cref="Occurrence.Parent"/>.
        /// </summary>
        /// <exception cref="System.NotSupportedException">Setting <see cref="Occurrence.Parent"/> is not supported.</exception>
        public new IPart Parent
        {
            get
            {
                return base.Parent;
            }
            set
            {
                // The parent is fixed by the instance, so any assignment throws.
                throw Occurrence.ErrorNotSupported;
            }
        }

        /// <summary>
        /// Create an occurrence of this.
        /// </summary>
        /// <param name="instance"><see cref="IInstance"/> used to get the <see cref="Occurrence.Context"/>.</param>
        /// <returns>Occurrence of this with context derived from the <see cref="Occurrence.Context"/> of <paramref name="instance"/>.</returns>
        /// <remarks>Normally, <see cref="Occurrence.GetOccurrence(IInstance)"/> should be called instead of this method, since it verifies that an occurrence isn't already known.</remarks>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be a transform instance. Any other instance type throws on this
            // cast.
            return new NominalThreadOcc((ITransformInstance)instance, this);
        }

        #region Internal members
        private INominalThreadMaster ThreadMaster
        {
            get
            {
                // This throws if the master does not implement the master interface. Display
                // curves depend on this cast.
                return (INominalThreadMaster)this.Master;
            }
        }

        #endregion

        #region InternalNominalThread members



        /// <summary>
        /// Get the thread type, as determined by the filters.
        /// </summary>
        public NominalThreadType ThreadType
        {
            get
            {
                // Type, depth type and state flags are not lengths, so they pass through from the
                // master unscaled.
                return this.Master.ThreadType;
            }
        }

        /// <summary>
        /// Gets the type of thread affected (external or internal).
        /// </summary>
        public NominalThreadType EffectiveThreadType
        {
            get
            {
                return this.Master.EffectiveThreadType;
            }
        }

        /// <summary>
        /// Get whether the thread has been completely satisfied.
        /// </summary>
        public bool IsSatisfied
        {
            get
            {
                return this.Master.IsSatisfied;
            }
        }

        /// <summary>
        /// Get whether the thread is blind.  In cases where the thread is vague this will always be false.
        /// </summary>
        public bool IsBlind
        {
            get
            {
                return this.Master.IsBlind;
            }
        }

        /// <summary>
        /// Get whether the threaded surfaces are inner facing the axis.  In cases where the thread is vague this will always be false.
        /// </summary>
        public bool IsInner
        {
            get
            {
                return this.Master.IsInner;
            }
        }

        /// <summary>
        /// The blind depth, if this a blind thread with a fixed depth; otherwise null.
        /// </summary>
        public double? Depth
        {
            get
            {
                // The depth is stored in master units and is mapped through the instance transform
                // on every read, so it tracks the current placement.
                return this.TransformFromMaster.CreateTransformedCopy(this.Master.Depth);
            }
            set
            {
                if (!value.HasValue)
                {
                    this.Master.Depth = null;
                }
                else
                {
                    // Master values are in master units, so the placed value is divided by the
                    // instance scale. With a scale of 2, setting 10 stores 5, which reads back as
                    // 10. A null value clears the master depth and is not scaled.
                    this.Master.Depth = value.Value / this.TransformFromMaster.Scale;
                }
            }
        }


        /// <summary>
        /// With this thread we could have a sizing by either diameter sizing, units sizing, or neither if the head insufficient.
        /// </summary>
        public bool TryGetOuterDiameter(out double diameter)
        {
            if (!this.Master.TryGetOuterDiameter(out diameter))
            {
                return false;
            }

            // Scaling happens only after the master reports a size. On failure the out value is
            // passed back as the master gave it, unscaled.
            diameter = this.TransformFromMaster * diameter;
            return true;
        }

        /// <summary>
        /// With this thread we could have a sizing by either diameter sizing, units sizing, or neither if the head insufficient.
        /// </summary>
        public bool TryGetInnerDiameter(out double diameter)
        {
            if (!this.Master.TryGetInnerDiameter(out diameter))
            {
                return false;
            }

            // Same rule as the outer diameter: scale only after the master succeeds.
            diameter = this.TransformFromMaster * diameter;
            return true;
        }


        /// <summary>
        /// Get the depth type for this thread.
        /// </summary>
        public NominalThreadDepthType DepthType
        {
            get
            {
                return this.Master.DepthType;
            }
        }

        /// <summary>
        /// Gets or sets the size choice of this thread.
        /// </summary>
        public INominalThreadSizeChoice SizeChoice
        {
            get
            {
                return this.Master.SizeChoice;
            }

            set
            {
                // The size is written to the master, so it applies to the source thread rather
                // than to this occurrence alone.
                this.Master.SizeChoice = value;
            }
        }

        /// <summary>
        /// Get the SizeChoice as a specific type if available.
        /// </summary>
        public TNominalThreadSizeChoice GetSizeChoice<TNominalThreadSizeChoice>() where TNominalThreadSizeChoice : class, INominalThreadSizeChoice
        {
            // Returns null when the current size choice is not of the requested type.
            return (this.Master.SizeChoice as TNominalThreadSizeChoice);
        }

        /// <summary>
        /// Get the offset needed from the half way point between the start and end to align the 
        /// seed face with the circles.
        /// 
        /// The rest of the thread will be spaced relative to this offset.  
        /// </summary>
        public double EffectiveOffset
        {
            get
            {
                // Offsets are lengths, so they scale with the instance. A master offset of 0.5
                // under a scale of 2 reads as 1.0.
                return this.TransformFromMaster * this.Master.EffectiveOffset;
            }
        }

        /// <summary>
        /// Get the StartPointForDepth, if available.
        /// </summary>
        public Point3D? StartPointForDepth
        {
            get
            {
                // A null start point stays null. Otherwise the point is moved into placed
                // coordinates.
                return this.TransformFromMaster.CreateTransformedCopy(this.Master.StartPointForDepth);
            }
        }

        /// <summary>
        /// Get the candidate list of geometry that are threadable bodies.  The geometries in the pairs are IBody or IFace.
        /// The bool is whether that geometry is 'reversed'.
        /// </summary>
        public IList<KeyValuePair<IGeometric, bool?>> ThreadGeometryCandidates
        {
            get
            {
                // Candidates come from the original, not the master, so each key is a geometry of
                // the original that can be mapped into this instance.
                IList<KeyValuePair<IGeometric, bool?>> geoList = this.Original.ThreadGeometryCandidates;
                LazyList<KeyValuePair<IGeometric, bool?>> returnVal = new LazyList<KeyValuePair<IGeometric, bool?>>(geoList.Count);
                foreach (KeyValuePair<IGeometric, bool?> item in geoList)
                {
                    // Only the geometry is mapped. The reversed flag is kept as is, and list order
                    // matches the original.
                    returnVal.Add(new KeyValuePair<IGeometric, bool?>(this.GetOccurrence<IGeometric>(item.Key), item.Value));
                }

                return returnVal.List;
            }
        }

        /// <summary>
        /// Get the LastSeedThreadedEdge, if available.
        /// </summary>
        public INominalEdge LastSeedThreadedEdge
        {
            get
            {
                return this.GetOccurrence<INominalEdge>(this.Original.LastSeedThreadedEdge);
            }
        }

        /// <summary>
        /// Get the LastSeedThreadedFace, if available.  This only the case if the seed was set to a face.
        /// </summary>
        public INominalFace LastSeedThreadedFace
        {
            get
            {
                return this.GetOccurrence<INominalFace>(this.Original.LastSeedThreadedFace);
            }
        }

        /// <summary>
        /// Walk the faces being affected by the thread in a helical 
        /// manner.  Also note that these faces are in the order going outward to inner.
        /// This is important because in cases where the thread is sliced across multiple cylinders, we may be defining the axis of rotation.
        /// This enumeration provides the ability to deal with this.
        /// </summary>
        public IEnumerable<INominalFace> WalkThreadedFaces
        {
            get
            {
                // Enumeration is lazy and keeps the original's outward-to-inner order, which
                // callers rely on to find the axis.
                foreach (INominalFace face in this.Original.WalkThreadedFaces)
                {
                    yield return this.GetOccurrence<INominalFace>(face);
                }
            }
        }

        /// <summary>
        /// Get the threaded body.
        /// </summary>
        public INominalBody ThreadedBody
        {
            get
            {
                return this.GetOccurrence<INominalBody>(this.Original.ThreadedBody);
            }
        }

        /// <summary>
        /// Get the face type for the face.  This means that it is one of 
        /// the narrow set of face types on a body that can be threaded.
        /// </summary>
        public bool TryGetFaceType(IDesignFace desFace, out NominalThreadFaceType faceType)
        {
            // The master only knows its own faces, so a placed face is mapped back to its master
            // before the lookup.
            return this.Master.TryGetFaceType(Occurrence.GetMaster<IDesignFace>(desFace), out faceType);
        }

        /// <summary>
        /// Get a specific face on the threaded body, or fail if it's out of range.
        /// </summary>
        public INominalFace DemandFace(NominalThreadFaceIndex index)
        {
            // The index is resolved on the original and the result is mapped into this instance.
            // An out-of-range index fails in the original.
            return this.GetOccurrence<INominalFace>(this.Original.DemandFace(index));
        }

        /// <summary>
        /// Get the edge type for the edge.  This means that it is one of 
        /// the narrow set of edge types on a body that can be threaded.
        /// </summary>
        public bool TryGetEdgeType(IDesignEdge desEdge, out NominalThreadEdgeType edgeType)
        {
            // Placed edges are mapped back to the master's edges before the lookup, as for faces.
            return this.Master.TryGetEdgeType(Occurrence.GetMaster<IDesignEdge>(desEdge), out edgeType);
        }

        /// <summary>
        /// Get a specific edge on the threaded body, or fail if it's out of range.
        /// </summary>
        public INominalEdge DemandEdge(NominalThreadEdgeIndex index)
        {
            return this.GetOccurrence<INominalEdge>(this.Original.DemandEdge(index));
        }

        /// <summary>
        /// Get the displayable curves given a view direction, and the particular standard
        /// that we want to use to build the form of the shape.
        /// </summary>
        /// <param name="viewTransform"></param>
        /// <param name="std"></param>
        /// <param name="includeOuter">If true, this will return the analytic form of the outer profile without a rotation. This will be redundant if the thread is axisymmetric (non-tapered or non-scripted).  If false, it will not be returned.</param>
        /// <returns>The curves of a local representation of the nominal thread.  You must transform
        /// these curve yourself using the local transformation of the occurrence.
        /// </returns>
        public ICollection<NominalThreadEdgeDisplay> GetDisplayCurves(Matrix viewTransform, ThreadDisplayStandard std, bool includeOuter)
        {
            Matrix trans = this.TransformFromMaster;
            // The view is composed with the instance transform so the master builds curves for how
            // this occurrence is seen, in the master's own frame.
            Matrix view = viewTransform * trans;
            ICollection<NominalThreadEdgeDisplay> returnVal = this.ThreadMaster.GetDisplayCurves(view, std, includeOuter);
            // Null, empty or identity results need no mapping and are returned as the master
            // produced them, with no copy.
            if (returnVal == null || returnVal.Count < 1 || trans.IsIdentity)
            {
                return returnVal;
            }

            // we need to retransform the elements in the data structure.
            List<NominalThreadEdgeDisplay> finalData = new List<NominalThreadEdgeDisplay>(returnVal.Count);
            foreach (NominalThreadEdgeDisplay current in returnVal)
            {
                // Each curve is copied into placed coordinates. The master's collection is left
                // untouched because other occurrences may share it.
                finalData.Add(current.CreateTransformedCopy(trans));
            }

            return finalData;
        }

        /// <summary>
        /// Get the master, if we need access to them.
        /// </summary>
        public INominalThreadMaster GetMaster()
        {
            return (INominalThreadMaster)this.Master;
        }

        /// <summary>
        /// Get the master, if we need access to them.
        /// </summary>
        public INominalThreadMaster GetMaster(out Matrix trans)
        {
            // This is the same transform the scaled members use, so callers can map master results
            // themselves.
            trans = this.TransformFromMaster;
            return (INominalThreadMaster)this.Master;
        }
        #endregion

        #region IVersionedEvaluation Members

        /// <summary>
        /// Gets the build version Nominal thread is created in
        /// </summary>
        public BuildVersion.MajorReleaseVersions CreatedInVersion
        {
            get
            {
                return ((IVersionedEvaluation)this.Master).CreatedInVersion;
            }
        }

        VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType
        {
            get 
            { 
                // Visibility linkage is not geometric, so the original's value is used unchanged.
                return ((IHasLinkedVisibility)this.Original).LinkedVisibilityType;
            }
        }

        bool IHasLinkedVisibility.HasSpecialVisibilityParent
        {
            get 
            { 
                return ((IHasLinkedVisibility)this.Original).HasSpecialVisibilityParent;
            }
        }

        IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent
        {
            get 
            {
                // The visibility parent is read from the original and mapped into this instance.
                return this.GetOccurrence<IHasVisibility>(((IHasLinkedVisibility)this.Original).SpecialVisibilityParent);
            }
        }

        #endregion
    }
}
