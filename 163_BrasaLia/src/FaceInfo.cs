using DxWrapper;
using FaceInfoInternal = OblaLio.FaceInfoInternal;

namespace BrasaLia
{
    /// <summary>
    /// Application-provided information about the rendering representation of a face.
    /// </summary>
    public class FaceInfo : FaceInfoInternal
    {
        /// <summary>
        /// MemberwiseClone copies this field into clones as it is.
        /// </summary>
        internal ObjectId updateState;

        internal void Clear()
        {
            ClearInternal();
        }

        // The views of the face's blocks by index, as the scene reads them (always block 0): a face info holds one
        // block of each kind, so the index passes through to the views FaceInfoInternal gives.
        internal OblaLio.Modeler.FacetsIndices GetFacetsIndices(int index)
        {
            return GetFacetsIndices();
        }

        internal OblaLio.Modeler.FacetsVertices GetFacetsVertices(int index)
        {
            return GetFacetsVertices();
        }

        internal OblaLio.Modeler.EdgesIndices GetEdgesIndices(int index)
        {
            return GetEdgesIndices();
        }

        internal OblaLio.Modeler.EdgesRanges GetEdgesRanges(int index)
        {
            return GetEdgesRanges();
        }

        /// <summary>
        /// Creates a new BrasaLia.FaceInfo object.
        /// </summary>
        public FaceInfo()
        {
        }

        /// <summary>
        /// Creates a new BrasaLia.FaceInfo object.
        /// </summary>
        public FaceInfo(ObjectId id)
        {
            updateState = id;
        }

        /// <summary>
        /// The clone starts as a shallow copy; CloneInternal(false) then handles the inherited
        /// state.
        /// </summary>
        internal FaceInfo Clone()
        {
            var other = (FaceInfo)MemberwiseClone();
            other.CloneInternal(false);
            return other;
        }

        /// <summary>
        /// Same as Clone, except CloneInternal is given true, so modifiable arrays are handled
        /// differently.
        /// </summary>
        internal FaceInfo CloneAndCopyModifiableArrays()
        {
            var other = (FaceInfo)MemberwiseClone();
            other.CloneInternal(true);
            return other;
        }
    }
}
