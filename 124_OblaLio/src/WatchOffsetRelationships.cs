/*
 * Brackets a block of part edits: the constructor collects the part's face relationships and
 * updates each offset relationship first, and Dispose hands that same collection to
 * OffsetRelationship.UpdateOffsets.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    public class WatchOffsetRelationships : Disposable
    {
        private IPart part;
        private ICollection<IFaceRelationship> relationships;

        public WatchOffsetRelationships(IPart part)
        {
            this.part = part;
            relationships = FaceRelationshipHelper.GetRelationships(part);

            foreach (var rel in relationships)
            {
                if (rel is IOffsetRelationship)
                    rel.Update();
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                OffsetRelationship.UpdateOffsets(part, relationships);
            }
            finally
            {
                // Runs in finally so base disposal still happens if UpdateOffsets throws.
                base.Dispose(disposing);
            }
        }
    }
}
