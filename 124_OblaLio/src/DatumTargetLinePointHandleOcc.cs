/*
 * Presents a datum-target-line point handle as an occurrence seen through a transform instance.
 * Most queries are forwarded to the master handle. The location is resolved by the parent
 * datum-target line, which receives this occurrence itself. Parent is read-only here.
 */
using System;

using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents a DatumTargetLinePointHandleOcc object.
    /// Contents are the same as DatumTargetLinePointHandle object, but used to identify an Occurrence within an API.
    /// </summary>
    public class DatumTargetLinePointHandleOcc : TransformOcc, IDatumTargetLinePointHandleOcc
    {
        public DatumTargetLinePointHandleOcc(ITransformInstance instance, IDatumTargetLinePointHandle original) : base(instance, original)
        {
        }


        #region IDatumTargetLinePointHandleOcc
        public new IDatumTargetLinePointHandle Original
        {
            get { return (IDatumTargetLinePointHandle)base.Original; }
        }

        public new IDatumTargetLinePointHandle Master
        {
            get { return (IDatumTargetLinePointHandle)base.Master; }
        }

        /// <summary>
        /// Applies the matrix to Master rather than to any state held by this occurrence; the cast
        /// throws InvalidCastException if Master is not ITransformable.
        /// </summary>
        public void Transform(Matrix trans)
        {
            ((ITransformable)Master).Transform(trans);
        }

        public bool TryGetLocation(out Point3D location)
        {
            // Passes this occurrence, not Master, so the parent line can resolve the location for
            // this particular occurrence.
            return Parent.TryGetPointHandleLocation(this, out location);
        }

        public int ImplicitEvalIndex
        {
            get { return((IHasImplicitEvalIndex<int>)Master).ImplicitEvalIndex; }
        }

        #endregion


        #region Generic
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The new occurrence takes this occurrence as its original, so occurrences can nest;
            // instance must be an ITransformInstance or the cast throws.
            return new DatumTargetLinePointHandleOcc((ITransformInstance)instance, this);
        }

        IComparable IHasImplicitEvalIndex.ImplicitEvalIndex 
        { 
            // Boxes the same int index the typed property returns, so it can be compared as an
            // IComparable.
            get { return (IComparable)((IHasImplicitEvalIndex<int>)Master).ImplicitEvalIndex; } 
        }

        public bool IsValid
        {
            get { return ((IValidEvaluation)Master).IsValid; } 
        }
        #endregion

        public IDatumTargetLine Parent
        {
            get { return (IDatumTargetLine)base.Parent; }
            // Parent comes from the underlying instance; assigning it always throws
            // ErrorNotSupported.
            set { throw ErrorNotSupported; }
        }
    }
}
