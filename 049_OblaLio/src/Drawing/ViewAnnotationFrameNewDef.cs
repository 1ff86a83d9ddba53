/*
 * Defines a view annotation frame: it holds a moniker to an orientation element and creates
 * ViewAnnotationFrameNew evaluations. The moniker is set by the constructor, copied on clone, and
 * serialized under "orientationElementMoniker" with the v1 proxy type, which SetObjectData reads
 * back. Update succeeds only when the base update does and the moniker resolves. It implements
 * usage counting with empty bodies, and its Source members throw.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Drawing
{
	// OblaLio.Drawing.ViewAnnotationFrameNewDef
	[Serializable]
	public class ViewAnnotationFrameNewDef : DefinitionWithUpdate, ISerializable, IDefinitionWithUpdate, IDefinition, ICloneable, OblaLio.Collections.ILinkedListNode<IDefinitionWithUpdate>, IViewAnnotationFrameNewDef, IAnnotationFrameDef, IComponentDef, ITransformInstanceDef, IInstanceDef, IUsageCountUser
	{
		protected internal ViewAnnotationFrameNewDef(IDeserializationProxy proxy) : base(proxy)
		{
		}

        public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("orientationElementMoniker", (object)this.orientationElementMoniker);
			OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.ViewAnnotationFrameNewDef_v1));
		}

        internal void SetObjectData(OblaLio.Serialization.ViewAnnotationFrameNewDef_v1 data)
		{
            // No null check is made here, unlike the public constructor; Update treats a null
            // moniker as failure.
            this.orientationElementMoniker = data.orientationElementMoniker;
		}

        public ViewAnnotationFrameNewDef(IDefinition parent, IMoniker<IOrientationElement> orientationElementMoniker) : base(parent)
		{
			// A null moniker is rejected at construction.
			Argument.IsNotNull("orientationElementMoniker", orientationElementMoniker);
			this.orientationElementMoniker = orientationElementMoniker;
		}

        protected ViewAnnotationFrameNewDef(ViewAnnotationFrameNewDef other) : base((DefinitionWithUpdate)other)
		{
			// A clone shares the same moniker object.
			this.orientationElementMoniker = other.orientationElementMoniker;
		}

		public IViewAnnotationFrameNew GetEvaluation(IEvalContext context)
		{
			return (IViewAnnotationFrameNew)base.GetEvaluation(context);
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new ViewAnnotationFrameNew(context, this);
		}

		public sealed override IDefinition Clone()
		{
			return new ViewAnnotationFrameNewDef(this);
		}

		public void Delete()
		{
			base.Delete();
		}

		static ViewAnnotationFrameNewDef()
		{
		}

		public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
		{
			// The worker does no post-update step. Its key, below, comes from the same worker type
			// so the two match.
			return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
		}

		public override DefinitionUpdateWorkerKey UpdateWorkerKey
		{
			get
			{
				return ViewAnnotationFrameNewDef.definitionUpdateWorkerKey;
			}
		}

		public override bool Update()
		{
			if (!base.Update())
			{
				return false;
			}
            var doc = this.Document;
			// Resolution is checked in the document with this definition passed as the second
			// argument. StandardComponentDef passes null there.
			return this.orientationElementMoniker != null && this.orientationElementMoniker.IsResolvable(doc, this);
		}

		IComponent IComponentDef.GetEvaluation(IEvalContext context)
		{
			return this.GetEvaluation(context);
		}

		ITransformInstance ITransformInstanceDef.GetEvaluation(IEvalContext context)
		{
			return this.GetEvaluation(context);
		}

		IInstance IInstanceDef.GetEvaluation(IEvalContext context)
		{
			return this.GetEvaluation(context);
		}

		IAnnotationFrame OblaLio.Annotations.IAnnotationFrameDef.GetEvaluation(IEvalContext context)
		{
			return this.GetEvaluation(context);
		}

		/// <summary>
		/// Both usage-count methods do nothing, because this definition holds no counted
		/// references.
		/// </summary>
		void IUsageCountUser.IncrementUsages()
		{
		}

		void IUsageCountUser.DecrementUsages()
		{
		}

		public IMoniker<IOrientationElement> OrientationElementMoniker
		{
			get
			{
				return this.orientationElementMoniker;
			}
		}

		public OblaLio.Geometry.Matrix Transform
		{
			get
			{
				// Always the identity transform.
				return Matrix.Identity;
			}
		}

		public IMoniker<IEvalSpace> Source
		{
			get
			{
				// Source is not supported for this definition: both get and set throw
				// InvalidOperationException.
				throw new InvalidOperationException();
			}
            set
            {
                throw new InvalidOperationException();
            }
		}

		public ObjectId SourceChangeUpdateState
		{
			get
			{
				// Reading the update state throws the not-supported exception built by Error for
				// this object.
				throw Error.NotSupportedException(this);
			}
		}

		private IMoniker<IOrientationElement> orientationElementMoniker;

		/// <summary>
		/// A static key shared by every instance, taken from the default worker with no post-update
		/// step.
		/// </summary>
		private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
	}
}
