/*
 * Defines an annotation frame tied to one drawing view, which it holds as a moniker. It produces
 * ViewAnnotationFrame evaluations, clones by sharing the moniker, and saves only that moniker,
 * restoring it through ViewAnnotationFrameDef_v1. Update succeeds only while the moniker still
 * resolves in the document. It answers the component and instance interfaces with fixed behavior:
 * an identity transform, a Source that throws, and usage counting that does nothing. Every typed
 * GetEvaluation is routed to the one that returns IViewAnnotationFrame.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Annotations; 
using OblaLio.Collections;

namespace OblaLio.Drawing
{
    [Serializable]
    public class ViewAnnotationFrameDef : DefinitionWithUpdate, ISerializable, IViewAnnotationFrameDef
    {
        /// <summary>
        /// Leaves viewMoniker unset until SetObjectData supplies it from the deserialized data.
        /// </summary>
        protected internal ViewAnnotationFrameDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("viewMoniker", viewMoniker);
            DeserializationProxy.SetType(info, typeof(ViewAnnotationFrameDef_v1));
        }

        internal void SetObjectData(ViewAnnotationFrameDef_v1 data)
        {
            this.viewMoniker = data.viewMoniker;
        }
      
        /// <summary>
        /// A null moniker is rejected here, so instances built this way start with a view
        /// reference.
        /// </summary>
        public ViewAnnotationFrameDef(IDefinition parent, IMoniker<IDrawingView> viewMoniker )
            : base(parent)
        {
            Argument.IsNotNull("viewMoniker", viewMoniker);
            this.viewMoniker = viewMoniker;
        }

        protected ViewAnnotationFrameDef(ViewAnnotationFrameDef other)
            : base(other)
        {
            this.viewMoniker = other.viewMoniker;
        }

        public new IViewAnnotationFrame GetEvaluation(IEvalContext context)
        {
            return (IViewAnnotationFrame)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new ViewAnnotationFrame(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new ViewAnnotationFrameDef(this);
        }

        new public void Delete()
        {
            base.Delete();
        }

        public IMoniker<IDrawingView> ViewMoniker
        {
            get
            {
                return viewMoniker;
            }
        }
        /// <summary>
        /// Set once in the static constructor to the key of the default update worker with no
        /// post-update, matching the worker that CreateDefinitionUpdateWorker returns.
        /// </summary>
        static readonly private DefinitionUpdateWorkerKey definitionUpdateWorkerKey;

        static ViewAnnotationFrameDef()
        {
            definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        }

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

        /// <summary>
        /// Fails when the base update fails, when the moniker is null, or when the moniker can't be
        /// resolved in this definition's document.
        /// </summary>
        public override bool Update()
        {
            if (!base.Update())
                return false;
            IDocument doc = Document;
            //Update fails if viewMoniker doesn't resolve.
            return viewMoniker != null && viewMoniker.IsResolvable(doc, this);
        }

        #region Fields 
        
        private IMoniker<IDrawingView> viewMoniker;

        #endregion

        #region IComponentDef Members
        /// <summary>
        /// The frame adds no transform of its own.
        /// </summary>
        public OblaLio.Geometry.Matrix Transform
        {
            get
            {
                return OblaLio.Geometry.Matrix.Identity;
            }
        }

        /// <summary>
        /// Reading or writing Source throws InvalidOperationException, and reading
        /// SourceChangeUpdateState throws a not-supported error.
        /// </summary>
        public IMoniker<IEvalSpace> Source
        {
            get
            {
                throw new System.InvalidOperationException();
            }
            set
            {
                throw new System.InvalidOperationException();
            }
        }

        public ObjectId SourceChangeUpdateState
        {
            get
            {
                throw Error.NotSupportedException(this);
            }
        }

        /// <summary>
        /// Each interface's GetEvaluation returns the same typed evaluation.
        /// </summary>
        IComponent IComponentDef.GetEvaluation(IEvalContext context)
        {
            return GetEvaluation(context);
        }

        ITransformInstance ITransformInstanceDef.GetEvaluation(IEvalContext context)
        {
            return GetEvaluation(context);
        }

        IInstance IInstanceDef.GetEvaluation(IEvalContext context)
        {
            return GetEvaluation(context);
        }

        IAnnotationFrame IAnnotationFrameDef.GetEvaluation(IEvalContext context)
        {
            return GetEvaluation(context);
        }

        /// <summary>
        /// Usage counts are not kept for this definition; both methods do nothing.
        /// </summary>
        void IUsageCountUser.IncrementUsages()
        {
        }

        void IUsageCountUser.DecrementUsages()
        {
        }

        #endregion IComponentDef Members
    }
}
