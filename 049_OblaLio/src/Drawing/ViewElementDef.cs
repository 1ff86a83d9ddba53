/*
 * Provides the abstract base for definitions of sketch elements in a drawing view, plus an
 * attribute and a static check that mark element types to keep when their view is deleted. It
 * narrows the inherited evaluation to IViewElement, makes derived types supply their own Clone,
 * and limits automatic deletion of unused definitions to those with no drawing view definition as
 * parent.
 */
using System;
using OblaLio.Serialization;
using OblaLio.Annotations;
using System.Runtime.Serialization;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Marks an evaluated IViewElement which should not be deleted with the view
    /// which created it.  Examples are car grids and dimension placeholders.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class PreserveWhenViewIsDeletedAttribute : Attribute
    {
    }
    /// <summary>
    /// A base class for managing sketch elements in a view.
    /// </summary>
    [Serializable]
    [Lightweight]
	public abstract class ViewElementDef : UsageCountedDefinition, IDefinitionWithUpdate, IViewElementDef
	{
        public IViewElement GetEvaluation(IEvalContext context)
        {
            return (IViewElement) base.GetEvaluation(context);
        }

        public override IDefinition Clone()
        {
            throw Error.AbstractMemberException(this);
        }

        public override bool Update()
        {
            if (!base.Update())
                return false;
            return true;
        }
        protected override bool DeleteWhenUnused
        {
            get
            {
                if (!base.DeleteWhenUnused)
                    return false;
                // Deletion on zero usage is allowed only when the base allows it and GetParent
                // finds no IDrawingViewDef, so elements placed under a view definition are not
                // removed here.
                return IDefinition.GetParent<IDrawingViewDef>() == null;
            }
        }
        public static bool PreserveWhenViewIsDeleted(IViewElementDef element)
        {
            if (element == null)
                return false;
            // IsDefined with inherit set to true also matches types derived from a marked class.
            return element.GetType().IsDefined(typeof(PreserveWhenViewIsDeletedAttribute), true);
        }

        public ViewElementDef(IDefinition parent) : base(parent)
        {
        }
        protected ViewElementDef(ViewElementDef other) : base(other)
        {
        }
        protected internal ViewElementDef(IDeserializationProxy proxy) : base(proxy)
        {
        }
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The serialized data is tagged with ViewElementDef_v1, so deserialization goes
            // through that type.
            DeserializationProxy.SetType(info, typeof(ViewElementDef_v1));
        }
        internal void SetObjectData(ViewElementDef_v1 data)
        {
        }

        public virtual void IncrementUsages()
        {
        }
        public virtual void DecrementUsages()
        {
        }
    }
}
