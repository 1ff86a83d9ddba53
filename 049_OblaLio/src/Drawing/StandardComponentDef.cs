/*
 * Defines a standard drawing component that refers to its source evaluation by moniker, and keeps
 * the usage count of an external configuration in step with that moniker. The count is raised in
 * the public constructor, moved across in the Source setter, and released in Delete. Serialization
 * writes the moniker under "source" and marks the v1 proxy type, whose data SetObjectData copies
 * back. Update fails when the source is missing or cannot be resolved, unless the parent drawing
 * is a format.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using OblaLio.Configurations;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Drawing
{
	// OblaLio.Drawing.StandardComponentDef
	[LightweightAttribute]
	[Serializable]
	public class StandardComponentDef : UsageCountedDefinition, ISerializable, IStandardComponentDef, IComponentDef, ITransformInstanceDef, IInstanceDef, IDefinition, ICloneable, IUsageCountUser, IInterDocRelationshipDefiningDef, IDefinitionWithUpdate, OblaLio.Collections.ILinkedListNode<IDefinitionWithUpdate>, IUsageCount
	{
		private IMoniker<IEvaluation> source;

		protected internal StandardComponentDef(IDeserializationProxy proxy) : base(proxy)
		{
		}

        public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// SetType records the v1 proxy type so that deserialization goes through
			// StandardComponentDef_v1. SetObjectData then reads its source field back.
			info.AddValue("source", (object)this.source);
			OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.StandardComponentDef_v1));
		}

		internal void SetObjectData(OblaLio.Serialization.StandardComponentDef_v1 data)
		{
			this.source = data.source;
		}

		public IMoniker<IEvaluation> RelationshipSource
		{
			get
			{
				return this.source;
			}
		}

		public IMoniker<IEvalSpace> Source
		{
			get
			{
				// The stored moniker is typed to IEvaluation and is converted to an IEvalSpace
				// moniker on every read. RelationshipSource returns it unconverted.
				return ((IMoniker)this.source).ConvertToTypedMoniker<IEvalSpace>();
			}

            set
            {
                // Setting the same moniker object makes no backup and no count change.
                if ((object)this.source == (object)value)
                {
                    return;
                }

                // The order matters: back up, release the count under the old moniker, replace it,
                // then count under the new one. Switching from configuration A to B gives A −1 and
                // B +1, and a side whose moniker is not an external configuration moniker changes
                // nothing.
                base.Backup();
                this.DecrementUsages();
                this.source = ((IMoniker)value).ConvertToTypedMoniker<IEvaluation>();
                this.IncrementUsages();
            }
		}

		public ObjectId SourceChangeUpdateState
		{
			get
			{
				return ((IDefinition)this).UpdateState;
			}
		}

        IInstance IInstanceDef.GetEvaluation(IEvalContext context)
        {
            return this.GetEvaluation(context);
        }

        ITransformInstance ITransformInstanceDef.GetEvaluation(IEvalContext context)
        {
            return this.GetEvaluation(context);
        }

		IComponent IComponentDef.GetEvaluation(IEvalContext context)
        {
            return this.GetEvaluation(context);
        }

        public OblaLio.Geometry.Matrix Transform
		{
			get
			{
				// Always the identity transform.
				return OblaLio.Geometry.Matrix.Identity;
			}
		}

		public StandardComponentDef(IDefinition parent, IMoniker<IEvaluation> source) : base(parent)
		{
			this.source = source;
			this.IncrementUsages();
		}

		protected StandardComponentDef(StandardComponentDef other) : base((UsageCountedDefinition)other)
		{
			this.source = other.source;
		}

		public IStandardComponent GetEvaluation(IEvalContext context)
		{
			return (IStandardComponent)base.GetEvaluation(context);
		}

		public IDrawingDef Parent
		{
			get
			{
				return (IDrawingDef)((IDefinition)this).Parent;
			}
			set
			{
				((IDefinition)this).Parent = (IDefinition)value;
			}
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new StandardComponent(context, this);
		}

		public sealed override IDefinition Clone()
		{
			return new StandardComponentDef(this);
		}

		public override bool Update()
		{
			if (!base.Update())
			{
				return false;
			}
			// After a successful base update, a null or unresolvable source fails the update. The
			// exception is when the parent is a DrawingDef marked as a format.
			if (this.source == null || !((IMoniker)this.source).IsResolvable(base.Document, null))
			{
				DrawingDef drawingDef = this.Parent as DrawingDef;
				if (drawingDef != null && drawingDef.IsFormat)
				{
					return true;
				}
				return false;
			}
			else
            {
                return true;
            }
		}

		public void IncrementUsages()
		{
			// Only external configuration monikers are counted; other kinds of source leave every
			// count alone.
			ExternalConfigurationMoniker<IEvaluation> externalConfigurationMoniker = this.source as ExternalConfigurationMoniker<IEvaluation>;
			if (externalConfigurationMoniker != null)
			{
				Definition.IncrementUsage(base.Document, externalConfigurationMoniker.ConfigurationMoniker);
			}
		}

		public void DecrementUsages()
		{
			ExternalConfigurationMoniker<IEvaluation> externalConfigurationMoniker = this.source as ExternalConfigurationMoniker<IEvaluation>;
			if (externalConfigurationMoniker != null)
			{
				Definition.DecrementUsage(base.Document, externalConfigurationMoniker.ConfigurationMoniker);
			}
		}

		public void Delete()
		{
			// Usages are released before the base deletion runs.
			this.DecrementUsages();
			base.Delete();
		}

		public string RelationshipType
		{
			get
            {
                // Always reports the drawing-view-model relationship type.
                return DocumentRelationshipType.DrawingViewModel;
            }
		}
	}
}
