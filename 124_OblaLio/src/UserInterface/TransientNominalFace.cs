/*
 * Wraps an existing nominal face as transient geometry; its display box is the face's bounding box
 * under the identity matrix, taken once at construction, and geometry queries pass straight to the
 * face.
 */
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public class TransientNominalFace : TransientGeometryBase
    {
        private readonly INominalFace nominalFace;

        /// <summary>
        /// nominalFace must not be null, because its bounding box is read in the base call before
        /// the field is set.
        /// </summary>
        public TransientNominalFace(IEvaluation parent, INominalFace nominalFace, ITransientGeometryManager manager, ICollection<IEvaluation> derivedFrom)
            : base(parent, nominalFace.GetBoundingBox(Matrix.Identity), manager, derivedFrom)
        {
            this.nominalFace = nominalFace;
        }

        public INominalFace NominalFace
        {
            get { return nominalFace; }
        }

        public override TGeometry GetGeometry<TGeometry>()
        {
            return nominalFace.GetGeometry<TGeometry>();
        }

        public override bool IsGeometry<TGeometry>()
        {
            return nominalFace.IsGeometry<TGeometry>();
        }
    }
}
