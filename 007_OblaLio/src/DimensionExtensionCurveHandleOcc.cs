/*
 * Presents a dimension extension-line handle as an occurrence under a transform instance, taking
 * its start/end flag and validity from the master. The parent is the occurrence that matches the
 * master's parent. Extension-line points are fetched from that parent, and the flag decides
 * whether the start or the end line is used.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio
{
    public class DimensionExtensionCurveHandleOcc : TransformOcc, IDimensionExtensionCurveHandleOcc
    {
        public DimensionExtensionCurveHandleOcc( ITransformInstance instance, IDimensionExtensionCurveHandle original ) : base( instance, original )
        {
        }
        
        /// <summary>
        /// Read from the master on every access rather than stored here.
        /// </summary>
        public bool IsStartExtension { get => Master.IsStartExtension; }

        public bool IsValid { get => ( ( IValidEvaluation )Master ).IsValid; }

        #region Occurrences
        
        public new IDimensionExtensionCurveHandle Master
        {
            get { return ( IDimensionExtensionCurveHandle )base.Master; }
        }
        
        public new IDimensionExtensionCurveHandle Original
        {
            get { return ( IDimensionExtensionCurveHandle )base.Original; }
        }
        
        /// <summary>
        /// Maps the master's parent to its equivalent occurrence in this occurrence's context.
        /// Assigning through this property always throws NotSupportedException.
        /// </summary>
        public IDimensionGraphics Parent {
            get => this.GetEquivalentOccurrence<IDimensionGraphics>( this.Master.Parent );
            set => throw new NotSupportedException();
        }
        
        #endregion

        #region Methods
        
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new DimensionExtensionCurveHandleOcc( ( ITransformInstance )instance, this );
        }
        
        /// <summary>
        /// The result and the chains value come straight from the parent's Try call. A start handle
        /// reads the start extension line, and any other handle reads the end line.
        /// </summary>
        public bool TryGetExtensionLineChains( out Point3D[] chains )
        {
            if (this.IsStartExtension)
            {
                return this.Parent.TryGetStartExtensionLine(out chains);
            }
            return this.Parent.TryGetEndExtensionLine(out chains);
        }
        
        #endregion

    }
}
