/*
 * Builds a point pattern definition from a pattern base and a transform matrix, and produces
 * PointPattern evaluations through the base Definition class. The transform is fixed at
 * construction, while the pattern base can be reassigned later. Serialization writes both fields
 * under named keys and tags the data with PointPatternDef_v1, whose fields SetObjectData copies
 * back.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class PointPatternDef : Definition, IPointPatternDef
    {
        private PatternBase patternBase;
        private Matrix transform;

        public PointPatternDef( IDefinition parent, Matrix transform )
          : base( parent )
        {
            this.transform = transform;
        }

        protected PointPatternDef( PointPatternDef other )
          : base( other )
        {
            transform = other.transform;
            patternBase = other.patternBase;
        }

        public IPointPattern GetEvaluation( IEvalContext context )
        {
            // Relies on the base returning the object that CreateEvaluation built; the cast throws
            // if that object does not implement IPointPattern.
            return ( IPointPattern )base.GetEvaluation( context );
        }

        public Matrix Transform
        {
            get
            {
                return transform;
            }
        }

        public PatternBase PatternBase
        {
            get
            {
                return patternBase;
            }
            set
            {
                // Backup is called before the assignment, so the field still holds the old pattern
                // base when it runs.
                Backup();
                patternBase = value;
            }
        }

        public sealed override IEvaluation CreateEvaluation( IEvalContext context )
        {
            return new PointPattern( context, this );
        }

        public sealed override IDefinition Clone()
        {
            return new PointPatternDef( this );
        }

        #region Serialization framework

        protected internal PointPatternDef( IDeserializationProxy proxy ) : base( proxy ) {}

        public new void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            base.GetObjectData( info, context );
            info.AddValue( "patternBase", patternBase );
            info.AddValue( "transform", transform );
            // Records PointPatternDef_v1 as the type for this data, which matches the parameter
            // SetObjectData takes; the keys written above match that type's field names.
            DeserializationProxy.SetType( info, typeof( PointPatternDef_v1 ) );
        }

        internal void SetObjectData( PointPatternDef_v1 data )
        {
            patternBase = data.patternBase;
            transform = data.transform;

            foreach (ICurveTransformGeneratorDef def in GetChildren<ICurveTransformGeneratorDef>())
            {
            }
        }

        #endregion
    }
}
