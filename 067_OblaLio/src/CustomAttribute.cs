/*
 * Base for typed custom attributes: Name reads and writes the definition's name, while Value, Type
 * and Copy throw unless a subclass supplies them, and CopyAll duplicates attributes between
 * evaluations.
 */
using System;

namespace OblaLio
{
    /// <summary>
    /// Represents custom attached attributes on model items.
    /// </summary>
    public abstract class CustomAttribute : Evaluation, ICustomAttribute
    {
        protected internal CustomAttribute(IEvalContext context, ICustomAttributeDef def) : base(context, def)
        {
        }

        public static void CopyAll(IEvaluation srcEval, IEvaluation dstEval)
        {
            IEvaluation newParent = Occurrence.GetMaster(dstEval);
            // Both ends are first resolved to their masters, so the copies hang off the
            // destination's master, not an occurrence.
            foreach (ICustomAttribute attribute in Occurrence.GetMaster(srcEval).GetChildren<ICustomAttribute>())
                attribute.Copy(newParent);
        }

        new public ICustomAttributeDef Definition => (ICustomAttributeDef)base.Definition;

        public string Name { get => Definition.Name; set => Definition.Name = value; }
        /// <summary>
        /// Reached only when a subclass gives no own Value.
        /// </summary>
        public object Value { get => throw Error.AbstractMemberException(this); set => throw Error.AbstractMemberException(this); }
        public Type Type => throw Error.AbstractMemberException(this);
        public ICustomAttribute Copy(IEvaluation newParent) => throw Error.AbstractMemberException(this);
    }
}
