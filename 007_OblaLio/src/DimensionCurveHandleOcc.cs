/*
 * Presents a dimension curve handle as an occurrence under a transform instance. Validity is read
 * from the master, and the parent is the occurrence that matches the master's parent. The parent
 * cannot be set through an occurrence.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio
{
    public class DimensionCurveHandleOcc : TransformOcc, IDimensionCurveHandleOcc
    {
        public DimensionCurveHandleOcc( ITransformInstance instance, IDimensionCurveHandle original ) : base( instance, original )
        {
        }

        public new IDimensionCurveHandle Master
        {
            get { return ( IDimensionCurveHandle )base.Master; }
        }

        public new IDimensionCurveHandle Original
        {
            get { return ( IDimensionCurveHandle )base.Original; }
        }

        /// <summary>
        /// Reads validity from the master. The cast throws InvalidCastException if the master does
        /// not also implement IValidEvaluation.
        /// </summary>
        public bool IsValid { get => ( ( IValidEvaluation )Master ).IsValid; }

        IDimensionPresentation IDimensionCurveHandle.Parent {
            get => this.GetEquivalentOccurrence<IDimensionPresentation>( this.Master.Parent );
            set => throw new NotSupportedException();
        }
        
        /// <summary>
        /// Passes this occurrence as the new one's original, so occurrences nest level by level.
        /// </summary>
        public override IOccurrence CreateOccurrence( IInstance instance )
        {
            return new DimensionCurveHandleOcc( ( ITransformInstance )instance, this );
        }
    }
}
