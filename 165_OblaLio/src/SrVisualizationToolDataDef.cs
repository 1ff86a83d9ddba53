/*
 * Definition for a visualization tool that stores a frame plus visible and isActive flags and
 * creates SrVisualizationToolData evaluations for a context. Writing goes through GetObjectData,
 * which adds the three values under fixed keys and names SrVisualizationToolDataDef_v1 as the type
 * to read them back with; that proxy's data is later applied by SetObjectData. Clone goes through
 * the copy constructor, and updating uses the default worker with no post-update step.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.VisualizationTool;

namespace OblaLio
{
    [Serializable]
    public class SrVisualizationToolDataDef : DefinitionWithUpdate, ISrVisualizationToolDataDef
    {
        private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;

        protected IFrame frame;

        protected bool visible;

        protected bool isActive;

        public SrVisualizationToolDataDef(ISpecialResultsSolutionDef parent, IFrame frame) : base(parent)
        {
            this.frame = frame;
            // New definitions start visible; isActive keeps its default of false.
            visible = true;
        }

        protected SrVisualizationToolDataDef( SrVisualizationToolDataDef other ) : base( other )
        {
            if ( other == null )
            {
                throw new ArgumentNullException(nameof(other) );
            }

            // The clone refers to the same frame object as other, not to a copy of it.
            frame = other.frame;
            visible = other.visible;
            isActive = other.isActive;
        }

        protected internal override bool ShouldMerge(IDocument newDoc)
        {
            // Never merges into another document, whatever newDoc is.
            return false;
        }

        static SrVisualizationToolDataDef() {
            // The key and the worker from CreateDefinitionUpdateWorker both come from
            // DefaultDefinitionUpdateWorkerWithNoPostUpdate.
            definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        }

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker() {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey {
            get {
                return SrVisualizationToolDataDef.definitionUpdateWorkerKey;
            }
        }

        public override bool Update() {
            // Returns the base result unchanged: false when the base update fails, true otherwise.
            if ( !base.Update() )
            {
                return false;
            }
            return true;
        }

        public ISrVisualizationToolData GetEvaluation(IEvalContext context)
        {
            return (ISrVisualizationToolData)base.GetEvaluation( context );
        }

        public sealed override IEvaluation CreateEvaluation( IEvalContext context )
        {
            return new SrVisualizationToolData( context, this );
        }

        public sealed override IDefinition Clone() {
            return new SrVisualizationToolDataDef( this );
        }

        /// <summary>
        /// Sets none of the three fields itself; SetObjectData copies them from the proxy.
        /// </summary>
        protected internal SrVisualizationToolDataDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // These keys are what a reader of this data looks up, so renaming one leaves existing
            // stored data under the old key.
            info.AddValue("visible", visible);
            info.AddValue("frame", frame);
            info.AddValue("isActive", isActive);
            DeserializationProxy.SetType(info, typeof(SrVisualizationToolDataDef_v1));
        }

        internal new void SetObjectData(SrVisualizationToolDataDef_v1 data)
        {
            visible = data.visible;
            frame = data.frame;
            isActive = data.isActive;
        }

        public IFrame Frame
        {
            get => frame;
            set {
                // An equal frame is ignored only when a frame is already set; with no current
                // frame, any value, null included, is assigned and OnFrameChanged runs. Example:
                // with frame null, setting F assigns it and calls OnFrameChanged once; then
                // setting a frame whose geometry equals F does nothing.
                if ( frame != null && frame.CompareGeometry(value) == GeometryComparison.Equal ) {
                    return;
                }
                frame = value;
                 
                OnFrameChanged();
            }
        }

        public bool Visible
        {
            get => visible;
            set
            {
                // Assigns only on a change and raises no notification, unlike Frame.
                if (visible != value)
                {
                    visible = value;
                }
            }
        }

        public bool IsActive
        {
            get => isActive;
            set
            {
                if (isActive != value)
                {
                    isActive = value;
                }
            }
        }

        /// <summary>
        /// Empty hook called after Frame takes a new value; a subclass can override it to react.
        /// </summary>
        protected virtual void OnFrameChanged()
        {
        }
    }
}
