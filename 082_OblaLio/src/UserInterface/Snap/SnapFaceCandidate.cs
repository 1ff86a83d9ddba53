using System;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface.Snap
{
    /// <summary>
    /// The SnapFaceCandidate is an IBounded representation of an evaluation that is being snapped to.
    /// <remarks> This is used to get the bounding regions of a face, if one does not expose a way to do so normally. This is currently
    /// the way autodimensions use faces to figure out if a constraint can be placed.
    /// </remarks>
    /// </summary>
    public class SnapFaceCandidate : IBounded, IEquatable<SnapFaceCandidate>
    {
        /// <summary>
        /// Surface of face being snapped too.
        /// </summary>
        private ISurface surface;

        /// <summary>
        /// Is the face reversed? Only if we use the modeler face.
        /// </summary>
        private bool reversed;

        /// <summary>
        /// Bounding box of face being snapped too.
        /// </summary>
        private Box box;

        /// <summary>
        /// Mid point of face being snapped too.
        /// </summary>
        private Point3D midPoint;

        /// <summary>
        /// Normal of face being snapped too.
        /// </summary>
        private Direction normal;

        /// <summary>
        /// Constructs from a modeler face.
        /// </summary>
        /// <param name="face">The face being snapped too.</param>
        public SnapFaceCandidate(IFace face)
        {
            // Subdivision faces, whether direct or wrapped in a transformed face, get no surface,
            // so Surface may be null.
            if ((face is ISubDivFace) || ((face as TransformedFace)?.Master) is ISubDivFace)
                surface = null;
            else
                surface = ((IHasSurface)face).Surface;

            this.reversed = face.IsReversed;
            // The box is cached in the face's own space; GetBoundingBox later ignores its matrix
            // and always returns this box.
            this.box = face.GetBoundingBox(Matrix.Identity);
            // The midpoint and normal come from a single normal line, so they always describe the
            // same spot on the face.
            var normalLine = FaceGeometry.NormalLine(face);
            this.midPoint = normalLine.Origin;
            this.normal = normalLine.Direction;
        }

        /// <summary>
        /// Constructor to be used for cloning.
        /// </summary>
        private SnapFaceCandidate()
        {
        }

        /// <summary>
        /// Getter for our surface.
        /// </summary>
        public ISurface Surface
        {
            get { return surface; }
        }

        /// <summary>
        /// The midpoint of this modeler face.
        /// </summary>
        public Point3D MidPoint
        {
            get { return midPoint; }
        }

        /// <summary>
        /// The normals of this modeler face.
        /// </summary>
        public Direction Normal
        {
            get { return normal; }
        }

        /// <summary>
        /// Is our face reversed? 
        /// </summary>
        bool IsReversed
        {
            get { return reversed; }
        }

        /// <summary>
        /// Method to get the bounding box of this face.
        /// </summary>
        /// <param name="trans">Transform parameter for higher dimensionality. Not used n our current use.</param>
        /// <returns>Gets the box.</returns>
        public Box GetBoundingBox(Matrix trans)
        {
            return this.box;
        }

        /// <summary>
        /// This is used for creating a clone of this face. We must do this for transformation from model space to window space.
        /// </summary>
        /// <param name="transform">The transformation matrix.</param>
        /// <returns>Transformed copy of ourselves.</returns>
        public SnapFaceCandidate CreateTransformedCopy(Matrix transform)
        {
            // Every cached value goes through the same matrix, which keeps the copy consistent; a
            // null surface stays null.
            return new SnapFaceCandidate
            {
                surface = surface?.CreateTransformedCopy(transform),
                reversed = this.reversed,
                box = transform * this.box,
                midPoint = transform * this.midPoint,
                normal = transform * this.normal
            };
        }

        /// <summary>
        /// Checks our equality.
        /// </summary>
        /// <param name="snapFaceCandidate">Other candidate to check.</param>
        /// <returns>If both suface, reversed, box, midpoint, normal are the same.</returns>
        public bool Equals(SnapFaceCandidate snapFaceCandidate)
        {
            if (snapFaceCandidate == null) { return false; }
            // The static object.Equals treats two null surfaces as equal and otherwise uses the
            // surface's own equality.
            if (!Equals(this.surface, snapFaceCandidate.surface)) { return false; }
            if (!Equals(this.reversed, snapFaceCandidate.reversed)) { return false; }
            if (!Equals(this.box, snapFaceCandidate.box)) { return false; }
            if (!Equals(this.midPoint, snapFaceCandidate.midPoint)) { return false; }
            if (!Equals(this.normal, snapFaceCandidate.normal)) { return false; }

            return true;
        }

        /// <summary>
        /// Checks equality on this based on type.
        /// </summary>
        /// <param name="obj">Object type to check equality on.</param>
        /// <returns>Whether is the same.</returns>
        public override bool Equals(object obj)
        {
            if (this == obj) { return true; }
            return this.Equals(obj as SnapFaceCandidate);
        }

        /// <summary>
        /// The hash code of this face snap candidate.
        /// </summary>
        /// <returns>Hash code of this face snap candidate.</returns>
        public override int GetHashCode()
        {
            // Equals compares the box, midpoint and normal within tolerance (a Direction has no
            // hash at all), so only the reversed flag gives a consistent hash; Equals decides.
            return this.reversed.GetHashCode();
        }
    }
}
