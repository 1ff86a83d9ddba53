/*
 * Views a nominal face through a transform instance. The color override members forward unchanged
 * to the master face. The topology collections map the original's adjacent faces and edges into
 * occurrences under this instance. ModelerFace wraps the master's modeler face in a
 * TransformedFace unless the transform from the master is the identity. Parent can be read, but
 * assigning it throws.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// A pair of an instance and a contained face.
    /// </summary>
    public class NominalFaceOcc : DesignFaceOcc, INominalFaceOcc, IHasParentColorOverride     
    {
        #region IHasColorOverride Support

        IHasColor IHasParentColorOverride.Parent
        {
            get { return Parent; }
        }

        bool IHasParentColorOverride.CanOverrideColor
        {
            // The master decides, so an occurrence allows a face color override exactly when its
            // master face does.
            get { return ((IHasParentColorOverride)Master).CanOverrideColor; }
        }

        System.Drawing.Color? IHasParentColorOverride.GetOverrideColor(IHasVisualOverride hasVisualOverride)
        {
            return ((IHasParentColorOverride)Master).GetOverrideColor(hasVisualOverride);
        }

        void IHasParentColorOverride.UpdateOverrideColor(System.Drawing.Color faceColor, System.Drawing.Color bodyColor, IHasVisualOverride hasVisualOverride)
        {
            ((IHasParentColorOverride)Master).UpdateOverrideColor(faceColor, bodyColor, hasVisualOverride);
        }
        #endregion

        public ICollection<INominalFace> AdjacentFaces
        {
            get { return this.GetOccurrences(Original.AdjacentFaces); }
        }

        public ICollection<INominalEdge> Edges
        {
            get { return this.GetOccurrences(Original.Edges); }
        }

        public OblaLio.Modeler.IFace ModelerFace
        {
            get
            {
                // With an identity transform, the master's modeler face itself is returned.
                // Otherwise a new TransformedFace is built on every read, so two reads do not
                // return the same object.
                if (TransformFromMaster != Matrix.Identity)
                {
                    OblaLio.Modeler.IFace face = new TransformedFace(((IDesignFace)Master).ModelerFace, TransformFromMaster);
                    return face;
                }
                return ((IDesignFace)Master).ModelerFace;
            }
        }

        /// <summary>
        /// Maps the original's face point into this occurrence's context rather than creating a new
        /// one.
        /// </summary>
        public IFacePoint GetFacePoint()
        {
            // Guarantee that the same FacePoint will be passed back for a given instance
            return GetOccurrence(Original.GetFacePoint());
        }

        public NominalFaceOcc(ITransformInstance instance, INominalFace original)
            : base(instance, original)
        {
        }

        #region INominalFace Support

        public new INominalFace Original
        {
            get { return (INominalFace)base.Original; }
        }

        public new INominalFace Master
        {
            get { return (INominalFace)base.Master; }
        }

        /// <summary>
        /// The master's area is returned as it is, without applying TransformFromMaster.
        /// </summary>
        public double Area
        {
            get { return Master.Area; }
        }

        public IMoniker<INominalFace> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<INominalFace>(sourceContext);
        }

        public IMoniker<INominalFace> Moniker
        {
            get { return this.GetMoniker<INominalFace>(Context); }
        }

        public new INominalFaceDef Definition
        {
            get { return (INominalFaceDef)base.Definition; }
        }

        public new INominalBody Parent
        {
            get { return (INominalBody)base.Parent; }
            // Assigning a parent is not allowed and always throws Occurrence.ErrorNotSupported.
            set { throw Occurrence.ErrorNotSupported; }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // This occurrence is passed as the original, so a face occurrence can itself be placed
            // under further instances.
            return new NominalFaceOcc((ITransformInstance)instance, this);
        }
        #endregion
    }
}
