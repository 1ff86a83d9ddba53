/*
 * Presents a linear dimension inside a transformed instance and hands every geometry calculation
 * to the master dimension. Master and Original narrow the base values to ILinearDimension.
 * Monikers are built from this occurrence's own context or from one the caller passes.
 * CreateOccurrence chains a further occurrence onto this one.
 */
namespace OblaLio
{
    using OblaLio.Geometry;
    using System;
    
    public class LinearDimensionOcc : DimensionOcc, ILinearDimensionOcc
    {
        public LinearDimensionOcc(ITransformInstance instance, IDimension original) : 
                base(instance, original)
        {
        }
        
        public IMoniker<ILinearDimension> Moniker
        {
            get
            {
                return this.GetMoniker<ILinearDimension>(this.Context);
            }
        }
        
        /// <summary>
        /// The new occurrence takes this one as its original; the cast throws InvalidCastException
        /// if the instance is not an ITransformInstance.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new LinearDimensionOcc(((ITransformInstance)(instance)), this);
        }
        
        /// <summary>
        /// A direct cast, so a master of another type throws InvalidCastException instead of
        /// yielding null.
        /// </summary>
        public new ILinearDimension Master
        {
            get
            {
                return ((ILinearDimension)(base.Master));
            }
        }
        
        public new ILinearDimension Original
        {
            get
            {
                return ((ILinearDimension)(base.Original));
            }
        }
        
        public new ILinearDimensionDef Definition
        {
            get
            {
                return null;
            }
        }
        
        IMoniker<ILinearDimension> IHasMoniker<ILinearDimension>.Moniker
        {
            get
            {
                return this.Moniker;
            }
        }
        
        /// <summary>
        /// Same lookup as Moniker, but against the supplied context rather than this occurrence's
        /// Context.
        /// </summary>
        public IMoniker<ILinearDimension> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ILinearDimension>(sourceContext);
        }
        
        /// <summary>
        /// Each CalculateGeometry overload passes its arguments unchanged to the matching overload
        /// on Master, so the result is the master's geometry and no transform is applied at this
        /// level.
        /// </summary>
        public ILinearDimensionGeometry CalculateGeometry()
        {
            return this.Master.CalculateGeometry();
        }
        
        /// <summary>
        /// The matrices, views, trim flags and plane reach the master exactly as given, so the
        /// caller must supply them in the form the master expects.
        /// </summary>
        public ILinearDimensionGeometry CalculateGeometry(DimensionCalculationFlags flags, OblaLio.Geometry.Matrix m1, OblaLio.Geometry.Matrix m2, IAnnotationView view1, IAnnotationView view2, Boolean trimFirstReference, Boolean trimSecondReference, OblaLio.Geometry.IPlane plane)
        {
            return this.Master.CalculateGeometry(flags, m1, m2, view1, view2, trimFirstReference, trimSecondReference, plane);
        }
        
        public ILinearDimensionGeometry CalculateGeometry(RemapEvaluation RemapReferences)
        {
            return this.Master.CalculateGeometry(RemapReferences);
        }
    }
}
