/*
 * Creates redline parts under a design and reads their base part back. Create rejects occurrence
 * parents, evaluates a new RedlinePartDef in the parent's context, then attaches a
 * RedlineComponent tying the result to basePart. BasePart recovers that link from the first child
 * component.
 */
using System;
using OblaLio.Properties;

namespace OblaLio
{
    public class RedlinePart : Part, IRedlinePart
    {
        public static IRedlinePart Create(IDesign parent, IPart basePart)
        {
            Argument.IsNotNull("parent", parent);
            if (parent is IDesignOcc)
                throw new Exception(Resources.CreateRedlineOccurrenceException);


            IRedlinePartDef def = new RedlinePartDef(parent.Definition);
            IRedlinePart redline = def.GetEvaluation(parent.Context);

            RedlineComponent.Create(redline, basePart);
            return redline;
        }

        protected internal RedlinePart(IEvalContext context, IRedlinePartDef def)
            : base(context, def)
        { }

        public IPartOcc BasePart
        {
            get
            {
                // Only the first redline component is read; with no component, BasePart returns
                // null.
                foreach (IRedlineComponent comp in GetChildren<IRedlineComponent>())
                    return comp.SourceOccurrence;
                return null;
            }
        }
       
        public IMoniker<IRedlinePart> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IRedlinePart>(sourceContext);
        }

        public IMoniker<IRedlinePart> Moniker
        {
            get { return GetMoniker<IRedlinePart>(Context); }
        }

        public IRedlinePartDef Definition
        {
            // The cast holds because the constructor only accepts an IRedlinePartDef.
            get { return (IRedlinePartDef)base.Definition; }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Redline parts can't be placed as occurrences; this matches the rule Create applies
            // to occurrence parents.
            throw new Exception(Resources.CreateRedlineOccurrenceException);
        }
    }
}
