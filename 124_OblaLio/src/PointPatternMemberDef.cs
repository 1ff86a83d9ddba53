/*
 * Builds a pattern member definition from a percent value that is fixed at construction, and
 * produces PointPatternMember evaluations. It takes part in definition updates through a worker
 * key shared by every instance. Clone copies the percent through the copy constructor.
 * Serialization writes the percent under "percent" and tags the data with PointPatternMemberDef_v1
 * for SetObjectData to read back.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class PointPatternMemberDef : DefinitionWithUpdate, IPointPatternMemberDef, ISerializable
    {
        private double percent;

        public PointPatternMemberDef( IDefinition parent, double percent )
            : base( parent )
        {
            this.percent = percent;
        }

        protected PointPatternMemberDef( PointPatternMemberDef other )
            : base( other )
        {
            percent = other.percent;
        }

        public double Percent
        {
            get
            {
                return percent;
            }
        }

        public IPointPatternMember GetEvaluation( IEvalContext context )
        {
            return ( IPointPatternMember )base.GetEvaluation( context );
        }

        public sealed override IEvaluation CreateEvaluation( IEvalContext context )
        {
            return new PointPatternMember( context, this );
        }

        public sealed override IDefinition Clone()
        {
            return new PointPatternMemberDef( this );
        }

        #region Update Worker

        /// <summary>
        /// A single static key taken from the default worker that has no post-update step;
        /// UpdateWorkerKey returns it, and CreateDefinitionUpdateWorker builds the matching worker.
        /// </summary>
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }
        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get
            {
                return definitionUpdateWorkerKey;
            }
        }

        public override bool Update()
        {
            // The outcome depends only on the base update: a false from it is passed on, and this
            // class adds no update work of its own.
            if (!base.Update()) return false;
            return true;
        }

        #endregion

        #region Serialization framework

        protected internal PointPatternMemberDef( IDeserializationProxy proxy ) : base( proxy ) {}

        public new void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            base.GetObjectData( info, context );
            info.AddValue( "percent", percent );
            // Records PointPatternMemberDef_v1 as the type for this data; the "percent" key
            // matches the field that SetObjectData reads.
            DeserializationProxy.SetType( info, typeof( PointPatternMemberDef_v1 ) );
        }

        internal void SetObjectData( PointPatternMemberDef_v1 data )
        {
            percent = data.percent;
        }

        #endregion
    }
}
