/*
 * Presents a datum callout note as it appears under a transformed instance, answering most queries
 * from the master note. Results that carry a position, the circle and the upper text midpoint, are
 * mapped into this occurrence's frame with TransformFromMaster. Position, lines and evaluation
 * index come back from the master unchanged. CreateOccurrence wraps this occurrence in a further
 * one.
 */
namespace OblaLio.Annotations
{
    using OblaLio.Collections;
    using OblaLio.Geometry;

    using System;
    using System.Collections.Generic;

    public class DatumCalloutNoteOcc : NoteOcc, IDatumCalloutNoteOcc
    {
        public DatumCalloutNoteOcc(ITransformInstance instance, IDatumCalloutNote original)
            : base(instance, original)
        {
        }
             
        public DatumCalloutTextPosition EffectivePosition
        {
            get { return Master.EffectivePosition; }
        }

        public bool TryGetCircle(out ICircle c)
        {
            // The transform is applied only on success; on failure c is returned as the master
            // left it.
            if (Master.TryGetCircle(out c))
            {
                c = c.CreateTransformedCopy(this.TransformFromMaster);
                return true;
            }

            return false;
        }

        public bool TryGetUpperTextMidPoint(out Point3D pt)
        {
            if (Master.TryGetUpperTextMidPoint(out pt))
            {
                // The point is mapped by multiplying it with the master-to-occurrence transform.
                pt = TransformFromMaster * pt;
                return true;
            }

            return false;
        }

        public bool TryGetLines(out IList<LineSegment> lines)
        {
            return Master.TryGetLines(out lines);
        }
     
        public new IDatumCallout Parent
        {
            get { return (IDatumCallout)base.Parent; }
        }

        public Pair<int, bool> ImplicitEvalIndex
        {
            // Throws InvalidCastException if the master does not implement the generic index
            // interface.
            get { return ((IHasImplicitEvalIndex<Pair<int, bool>>)Master).ImplicitEvalIndex; }
        }

        public new IDatumCalloutNote Original
        {
            get { return (IDatumCalloutNote)base.Original; }
        }

        public new IDatumCalloutNote Master
        {
            get { return (IDatumCalloutNote)base.Master; }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The cast throws InvalidCastException when the instance is not an ITransformInstance.
            return new DatumCalloutNoteOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Returns the same pair, boxed as a non-generic IComparable.
        /// </summary>
        IComparable IHasImplicitEvalIndex.ImplicitEvalIndex
        {
            get { return ImplicitEvalIndex; }
        }
    }
}
