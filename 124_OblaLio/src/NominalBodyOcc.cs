/*
 * An occurrence of a nominal body placed under a transform instance, exposing a shared body at
 * another position. Most properties and edits pass straight to Master. Arguments that are
 * occurrences are first turned back into their masters. Geometric changes are converted between
 * occurrence space and master space with TransformFromMaster. Faces, Edges and SeparateFaces work
 * through Original and wrap the results as occurrences. Labelling and setting Parent are refused
 * with Occurrence.ErrorNotSupported.
 */
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    public class NominalBodyOcc : DesignBodyOcc, INominalBodyOcc, INominalBody, IHasLayer, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility, IHasColor, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasFillStyle, IHasMaterial, IHasMasterColor, ISkipClip, IClip, IHasSuppressState, IDesignBody, IHasMoniker<IDesignBody>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, IBoundedSpatial, IBounded, ISpatial, IHasExtremePoints, IHasMoniker<INominalBody>, ITransformable, IScalable, IHasModificationLock, IOccurrence<INominalBody>, IOccurrence, IHasMoniker<IOccurrence>, IDesignBodyOcc, IOccurrence<IDesignBody>, IOccurrence<IHasLayer>, ITransformOcc
    {
        public bool CanSuppress
        {
            get
            {
                return ((IHasSuppressState)Master).CanSuppress;
            }
        }
        /// <summary>
        /// The class has no fields of its own, so material, fill style, colours, styles and
        /// modification lock are read from and written to Master.
        /// </summary>
        public IMaterial OverrideMaterial
        {
            get
            {
                return ((IHasMaterial)Master).OverrideMaterial;
            }
            set
            {
                ((IHasMaterial)Master).OverrideMaterial = value;
            }
        }
        public IMaterial EffectiveMaterial
        {
            get
            {
                return ((IHasMaterial)Master).EffectiveMaterial;
            }
        }
        FillStyle? IHasFillStyle.OverrideFillStyle
        {
            get
            {
                return ((IHasFillStyle)Master).OverrideFillStyle;
            }
            set
            {
                ((IHasFillStyle)Master).OverrideFillStyle = value;
            }
        }
        Color? IHasMasterColor.MasterOverrideColor
        {
            get
            {
                return ((IHasMasterColor)Master).MasterOverrideColor;
            }
            set
            {
                ((IHasMasterColor)Master).MasterOverrideColor = value;
            }
        }
        public INominalBody CreateNewBody(IPart parent, ISolidBody modelerBody, LabelOptions labelOptions)
        {
            // The new body is built on the master, then mapped to the matching occurrence so the
            // caller stays in occurrence space.
            return GetEquivalentOccurrence<INominalBody>(Master.CreateNewBody(parent, modelerBody, labelOptions));
        }
        public void OnFacesSeparated(ICollection<INominalBody> createdBodies, IDictionary<INominalFace, INominalFace> faceToOriginal)
        {
            // A null map stays null for the master call. Otherwise keys and values are swapped for
            // their masters. If two entries map to the same master key, the dictionary indexer
            // keeps the later value rather than throwing.
            IDictionary<INominalFace, INominalFace> map = faceToOriginal == null ? null : new Dictionary<INominalFace, INominalFace>();
            if (faceToOriginal != null)
            {
                foreach (var keyValuePair in faceToOriginal)
                    map[Occurrence.GetMaster<INominalFace>(keyValuePair.Key)] = Occurrence.GetMaster<INominalFace>(keyValuePair.Value);
            }
            Master.OnFacesSeparated(Occurrence.GetMasters<INominalBody>(createdBodies), map);
        }
        public void TransferFaceProperties(INominalBody targetBody, INominalFace targetFace, IDictionary<INominalFace, INominalFace> faceToOriginal)
        {
            // Builds the map the same way as OnFacesSeparated, so the master receives only master
            // faces and bodies.
            IDictionary<INominalFace, INominalFace> map = faceToOriginal == null ? null : new Dictionary<INominalFace, INominalFace>();
            if (faceToOriginal != null)
            {
                foreach (var keyValuePair in faceToOriginal)
                    map[Occurrence.GetMaster<INominalFace>(keyValuePair.Key)] = Occurrence.GetMaster<INominalFace>(keyValuePair.Value);
            }
            Master.TransferFaceProperties(Occurrence.GetMaster<INominalBody>(targetBody), Occurrence.GetMaster<INominalFace>(targetFace), map);
        }
        public int EdgeColor
        {
            get
            {
                return Master.EdgeColor;
            }
            set
            {
                Master.EdgeColor = value;
            }
        }
        public RenderingStyle RenderingStyle
        {
            get
            {
                return Master.RenderingStyle;
            }
            set
            {
                Master.RenderingStyle = value;
            }
        }
        public FinishStyle FinishStyle
        {
            get
            {
                return Master.FinishStyle;
            }
            set
            {
                Master.FinishStyle = value;
            }
        }
        public ICollection<INominalFace> Faces
        {
            get
            {
                // Wraps each of Original's faces as an occurrence under this instance, so callers
                // get faces positioned like this body.
                return this.GetOccurrences<INominalFace>(Original.Faces);
            }
        }
        public ICollection<INominalEdge> Edges
        {
            get
            {
                return this.GetOccurrences<INominalEdge>(Original.Edges);
            }
        }
        public INominalForm Form
        {
            get
            {
                return Original.Form;
            }
        }
        public void LabelFace(IFace modFace, INominalFace nomFace)
        {
            // Labelling is refused here and is not passed on to the master.
            throw Occurrence.ErrorNotSupported;
        }
        public void LabelEdge(IEdge modEdge, INominalEdge nomEdge)
        {
            throw Occurrence.ErrorNotSupported;
        }
        public INominalBody SeparateFaces(ICollection<INominalFace> nomFaces, bool heal, CopyTracker copyTracker)
        {
            // Each face must be an INominalFaceOcc, or the cast throws InvalidCastException. The
            // split runs on the underlying originals, and the new body comes back wrapped as an
            // occurrence.
            ICollection<INominalFace> collection = CollectionHelper.ConvertAll<INominalFace, INominalFace>(nomFaces, (INominalFace nomFace) => ((INominalFaceOcc)nomFace).Original);
            return GetOccurrence<INominalBody>(Original.SeparateFaces(collection, heal, copyTracker));
        }
        public INominalBodyMaster GetMaster(out Matrix trans)
        {
            // Hands back the master together with the transform that places it here, so callers
            // can work in master space.
            trans = TransformFromMaster;
            return (INominalBodyMaster)Master;
        }
        public bool TryGetTransformChange(ChangeState sinceState, out Matrix trans)
        {
            // The master's change, seen through this copy's transform.
            bool result = Master.TryGetTransformChange(sinceState, out Matrix masterTrans);
            // Conjugation moves the master's change into occurrence space. With
            // TransformFromMaster a shift of +10 along x, a master rotation about its origin
            // becomes a rotation about x = 10 here. trans is set even when result is false.
            trans = TransformFromMaster * masterTrans * TransformFromMaster.Inverse;
            return result;
        }
        public bool TryGetVolume(out double volume)
        {
            if (Master.TryGetVolume(out volume))
            {
                // Passes the master's volume through the Matrix-by-double operator. On failure,
                // volume keeps whatever the master's call left in it.
                volume = TransformFromMaster * volume;
                return true;
            }
            else
                return false;
        }
        public bool IsLightweight
        {
            get
            {
                return Master.IsLightweight;
            }
        }
        public bool DeleteFaces(ICollection<INominalFace> faces)
        {
            return Master.DeleteFaces(Occurrence.GetMasters<INominalFace>(faces));
        }
        public bool DeleteEdges(ICollection<INominalEdge> edges, INominalBodyTracker nomBodyTracker = null)
        {
            return Master.DeleteEdges(Occurrence.GetMasters<INominalEdge>(edges), nomBodyTracker);
        }
        public void Transform(Matrix trans)
        {
            // Reverse conjugation: trans is given in occurrence space and is converted into master
            // space before the master is moved.
            var matrix = TransformFromMaster.Inverse * trans * TransformFromMaster;
            ((ITransformable)Master).Transform(matrix);
        }
        public void Scale(NonUniformScale scale)
        {
            // A null or unity scale returns at once without calling the master. Any other scale is
            // mapped into master space first.
            if (scale == null)
                return;
            if (scale.IsUnity)
                return;
            ((IScalable)Master).Scale(TransformFromMaster.Inverse * scale);
        }
        ModificationLockType IHasModificationLock.ModificationLock
        {
            get
            {
                return ((IHasModificationLock)Master).ModificationLock;
            }
            set
            {
                ((IHasModificationLock)Master).ModificationLock = value;
            }
        }
        public NominalBodyOcc(ITransformInstance instance, INominalBody original) : base(instance, original) { }
        /// <summary>
        /// Shadows the base members with typed views, so a base value of any other type makes these
        /// casts throw.
        /// </summary>
        public new INominalBody Original { get { return (INominalBody)base.Original; } }
        public new INominalBody Master { get { return (INominalBody)base.Master; } }
        public IMoniker<INominalBody> GetTargetMoniker(IEvalContext sourceContext)
        {
            // Builds the moniker relative to the caller's context, while Moniker below uses this
            // occurrence's own Context.
            return this.GetMoniker<INominalBody>(sourceContext);
        }
        public IMoniker<INominalBody> Moniker
        {
            get
            {
                return this.GetMoniker<INominalBody>(Context);
            }
        }
        public new INominalBodyDef Definition { get { return (INominalBodyDef)base.Definition; } }
        /// <summary>
        /// Parent can be read but not reassigned through an occurrence.
        /// </summary>
        public new IPart Parent { get { return (IPart)base.Parent; } set { throw Occurrence.ErrorNotSupported; } }
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Nests occurrences: the new occurrence takes this occurrence as its original, under
            // the given instance, which must be an ITransformInstance.
            return new NominalBodyOcc((ITransformInstance)instance, this);
        }
    }
}
