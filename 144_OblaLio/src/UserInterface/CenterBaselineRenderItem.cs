using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    internal class CenterBaselineRenderItem : AbstractRenderItem
    {
        private readonly IOffsetRelationship relationship;
        private readonly IPart part;

        public CenterBaselineRenderItem(IOffsetRelationship relationship, IPart part)
        {
            this.relationship = relationship;
            this.part = part;
        }

        /// <summary>
        /// Returns false without drawing when the relationship is deleted or is a translation;
        /// otherwise it draws the midplane and returns true.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (relationship.IsDeleted)
                return false;

            // select the baseline faces with highlight
            if (relationship.Type == OffsetRelationshipType.Translation)
                return false;

            // Drawn at an alpha of 100 out of 255, so the highlight stays translucent over the
            // model.
            Color selectionColor = Color.FromArgb(100, Color.Navy);

            // The midplane sheet is built inside the Intersection partition and disposed when this
            // block ends, so it never outlives one render call.
            using (new SetPartition(Partition.Intersection))
            using (var centerFace = CreateMidplaneFace(relationship))
            {
                ISolidBody renderedBody;
                bool ownsRenderedBody = false;
                // The midplane is built in master coordinates, so it has to be moved into this
                // occurrence before drawing.
                Matrix transform = TransformOcc.GetTransformFromMaster(part);
                if (transform.IsIdentity)
                {
                    // With an identity transform the temporary face is drawn as it is, and the
                    // using block disposes it.
                    renderedBody = centerFace;
                }
                else
                {
                    // Transforming in place would change the body the using block owns, so a copy
                    // is moved instead and disposed below.
                    renderedBody = centerFace.Copy(null);
                    renderedBody.Transform(transform);
                    ownsRenderedBody = true;
                }

                foreach (IFace face in renderedBody.Faces)
                    render.DrawModelerFace(face, selectionColor, false, false);

                // Only the transformed copy is disposed here; when no copy was made the same body
                // would otherwise be disposed twice.
                if (ownsRenderedBody)
                    renderedBody.Dispose();
            }

            return true;
        }

        /// <summary>
        /// Creates a modeler face with contents the same as the existing midplane or midsurface given
        /// an offset relationship that makes it thin.
        /// </summary>
        /// <param name="relationship">the relationship of the faces to be changed</param>
        /// <returns>A sheet body containing a copy of the midplane/midsurface as of the existing relationship</returns>
        private static ISolidBody CreateMidplaneFace(IOffsetRelationship relationship)
        {                    
            // could be a single face of faces, faces themselves have no offsets
            var body = relationship.FirstFace.Parent.Form.Body;
            // Only the first face is copied; the midplane comes from offsetting that copy, not
            // from the second face.
            var originalFirstFace = relationship.FirstFace.ModelerFace;
            
            // Grab the original face to make a copy
            var copiedBody = body.CopyFaces(CollectionHelper.Create(originalFirstFace), null);
            var firstFace = copiedBody.Faces.GetFirstMember();

            // we need to see which way the body is facing and offset it to the middle
            var faceDirection = OffsetRelationshipHelper.GetFaceDirection(relationship);
            
            // we need to adjust the sign we offset by
            var sign = 1;
            // For Negative and Centered directions the offset goes the other way, so that it heads
            // toward the far face.
            if (faceDirection == OffsetRelationshipHelper.FaceDirection.Negative || faceDirection == OffsetRelationshipHelper.FaceDirection.Centered)
                sign = -sign;

            var offsetList = new List<KeyValuePair<IFace, double>>();

            // Half the thickness puts the copy midway between the walls, for example an offset of
            // 4 moves it by 2 or by -2.
            offsetList.Add(new KeyValuePair<IFace, double>(firstFace, 0.5 * relationship.Offset * sign));

            // The offset is applied to the copy only, so the part's own body is never changed.
            copiedBody.OffsetFaces(offsetList, false, true, null, null);

            return copiedBody;
        }
    }
}
