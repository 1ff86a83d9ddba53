/*
 * Builds and retrieves redline designs, pairing an evaluated RedlineDesign with its serializable
 * RedlineDesignDef. Create makes a new definition in the context's document and evaluates it; the
 * definition's CreateEvaluation is what constructs the design object. GetDesign instead looks up
 * the design already attached to a context. Monikers, parts and the root part are narrowed from
 * the base Design to redline types.
 */
using System;
using System.Collections.Generic;
using OblaLio.Serialization;
using xl = System.Xml.Serialization;

namespace OblaLio
{
    public class RedlineDesign : Design, IRedlineDesign
    {
        public static IRedlineDesign Create(IEvalContext context)
        {
            Argument.IsNotNull("context", context);
            // A new definition is made on every call, placed in Design.DocSection, and evaluated
            // through the explicit interface so the result is already typed as IRedlineDesign.
            return ((IRedlineDesignDef)new RedlineDesignDef(context.Document, Design.DocSection)).GetEvaluation(context);
        }

        public static IRedlineDesign GetDesign(IEvaluation obj)
        {
            Argument.IsNotNull("obj", obj);
            return GetDesign(obj.Context);
        }

        public static IRedlineDesign GetDesign(IEvalContext context)
        {
            Argument.IsNotNull("context", context);
            // The as-cast returns null, rather than throwing, when the context's design is not a
            // redline design.
            return Design.GetDesign(context) as IRedlineDesign;
        }

        protected internal RedlineDesign(IEvalContext context, IRedlineDesignDef def)
            : base(context, def)
        {
        }

        public IMoniker<IRedlineDesign> GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IRedlineDesign>(sourceContext);
        }

        public IMoniker<IRedlineDesign> Moniker
        {
            get
            {
                return base.GetMoniker<IRedlineDesign>(base.Context);
            }
        }

        public IRedlineDesignDef Definition
        {
            get
            {
                return (IRedlineDesignDef)base.Definition;
            }
        }

        public ICollection<IRedlinePart> Parts
        {
            get
            {
                return GetChildren<IRedlinePart>();
            }
        }

        public new IRedlinePart RootPart
        {
            get
            {
                // Null when the base root part is not an IRedlinePart.
                return base.RootPart as IRedlinePart;
            }
        }

        /// <summary>
        /// Sealed, so derived designs cannot override this; every call throws whatever instance is
        /// passed.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // not supported
            throw new System.Exception(OblaLio.Properties.Resources.CreateRedlineOccurrenceException);
        }
    }

	[Serializable]
    [xl::XmlType("RedlineDesign")]
    public class RedlineDesignDef : DesignDef, IRedlineDesignDef
    {
        public RedlineDesignDef(IDocument doc, DocSection section)
            : base(doc, section)
        {
        }

        protected RedlineDesignDef(DesignDef other)
            : base(other)
        {
        }

        protected internal RedlineDesignDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        IRedlineDesign IRedlineDesignDef.GetEvaluation(IEvalContext context)
        {
            // The cast throws if the evaluation produced is not an IRedlineDesign.
            return (IRedlineDesign)IDefinition.GetEvaluation(context);
        }

        public sealed override IDefinition Clone()
        {
            return new RedlineDesignDef(((DesignDef)this));
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            // Called by the evaluation machinery; this is where Create's RedlineDesign object is
            // built.
            return (IEvaluation)new RedlineDesign(context, ((IRedlineDesignDef)this));
        }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Written after the base data so the stored type points deserialization at
            // RedlineDesignDef_v1.
            DeserializationProxy.SetType(info, typeof(RedlineDesignDef_v1));
        }

        internal void SetObjectData(RedlineDesignDef_v1 data)
        { }
    }
}
